/*
 * Holds a list of ZedGraph box objects and a colour, both set only through write-only properties;
 * the constructor starts with an empty list.
 */
using System.Collections.Generic;

namespace TalvaLor
{
    /// <summary>
    /// Sets the plot shading to the graph 
    /// </summary>
    public class Shading
    {
        private ZedGraph.GraphPane APane;

        private List<ZedGraph.BoxObj> boxList;
     
        private System.Drawing.Color colour;

        public List<ZedGraph.BoxObj> BoxList
        {
            set
            {
                // Stores the caller's list reference, so later changes the caller makes to it show
                // here.
                boxList = value;
            }
        }

        public System.Drawing.Color Colour
        {
            set
            {
                colour = value;
            }
        }

        public Shading()
        {            
            boxList = new List<ZedGraph.BoxObj>();
        }                
    }
}
