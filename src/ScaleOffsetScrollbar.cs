using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace TalvaLor
{
    /// <summary>
    /// Class to show a vertical slider
    /// Control to fit on the side of the Graph control
    /// Sets contraint of axis and moves the graph along this constraint
    /// Reads axis constraints of the graph and calulates how much scrolling is needed to show all the data
    /// </summary>
    public class ScaleOffsetScrollbar : UserControl
    {
        #region Private member variables

        /// <summary>
        /// Data range the scale is stretched around; GetScaleMin and GetScaleMax derive the axis
        /// limits from it.
        /// </summary>
        protected double rangemin;
        protected double rangemax;

        /// <summary>
        /// Grip positions as fractions of the control height, 0 at the bottom edge and 1 at the
        /// top; p2 is kept above p1.
        /// </summary>
        protected Double p2; // top            
        protected Double p1; // bottom          

        // graphic stuff
        // top and bottom regions for mouse pointing
        protected Rectangle r2;
        protected Rectangle r1;
        // Thumb rectangle which dragging
        protected Rectangle thumbRect;
        /// <summary>
        /// Which part is being dragged; set on mouse down and cleared on mouse up.
        /// </summary>
        protected MoveType movetype;
        // store the last mouse position when it was previously move
        protected Point lastMouse;

        #endregion

        #region Event Definition
        /// <summary>
        /// Raised with null event args whenever a drag, a track click or a double click moves a
        /// grip.
        /// </summary>
        public event EventHandler ValueChanged;
        #endregion
        /// <summary>
        /// sets the range of the data
        /// </summary>
        public Double RangeMin
        {
            set
            {
                rangemin = value;
                Refresh();
            }
            get 
            {
                return rangemin;
            }
        }
        /// <summary>
        /// sets the range of the data
        /// </summary>
        public Double RangeMax
        {
            set
            {
                rangemax= value;
                Refresh();
            }
            get 
            {
                return rangemax;
            }
        }
        /// <summary>
        /// Returns the value of the minimum scale value
        /// </summary>
        public Double ScaleMin
        {
            get 
            {
                return GetScaleMin();
            }
        }
        /// <summary>
        /// Returns the value of the maximum scale value
        /// </summary>
        public Double ScaleMax
        {
            get 
            {
                return GetScaleMax();
            }
        }
        /// <summary>
        /// Sets the value of the bottom slider
        /// </summary>
        public Double GripMin
        {
            // No clamping here; keep the value within 0..1 and below GripMax, since the scale
            // calculation divides by GripMax minus GripMin.
            set
            {
                p1 = value;
                RecalculateThumbEdges();
                Refresh();
            }
            get 
            {
                return p1;
            }
        }
        /// <summary>
        /// Sets the value of the top slider
        /// </summary>
        public Double GripMax
        {
            // Same rule as GripMin: keep within 0..1 and above GripMin.
            set
            {
                p2 = value;
                RecalculateThumbEdges();
                Refresh();
            }
            get 
            {
                return p2;
            }
        }
       /// <summary>
       /// Constructor for the slider
       /// Set defaults and adds all the event handlers.
       /// </summary>
        public ScaleOffsetScrollbar()
        {
            Width = 20;
            Height = 100;
            rangemin = 0;
            rangemax = 100;
            p2 = 0.75;      // top                              
            p1 = 0.25;     // bottom   

            // InitializeComponent runs after the Width and Height assignments, so its 73 x 475
            // size is what applies until the host sizes the control.
            InitializeComponent();

            this.MouseDown += new MouseEventHandler(ScaleOffsetScrollbar_MouseDown);
            this.MouseUp += new MouseEventHandler(ScaleOffsetScrollbar_MouseUp);
            this.MouseMove += new MouseEventHandler(ScaleOffsetScrollbar_MouseMove);
            this.DoubleClick += new EventHandler(ScaleOffsetScrollbar_DoubleClick);


            // Resize events raised while sizing ran before the grips were set, so the hit
            // rectangles are rebuilt here.
            RecalculateThumbEdges();
            Refresh();

        }


        /// <summary>
        /// returns the all the shading to the data
        /// </summary>
        private void ScaleOffsetScrollbar_DoubleClick(object sender, EventArgs e)
        {
            // Grips at the edges give ScaleMin = RangeMin and ScaleMax = RangeMax before rounding,
            // so the whole data range is shown.
            p2 = 1;
            p1 = 0;
            RecalculateThumbEdges();

            Refresh();

            if (ValueChanged != null)
                ValueChanged(this, null);
        }

        /// <summary>
        /// resize the slider and recalculates the thumb limits
        /// </summary>
        protected override void OnResize(EventArgs e)
        {            
            // Rebuild the hit rectangles before base handling so anything reacting to the resize
            // sees edges for the new size.
            RecalculateThumbEdges();            
            base.OnResize(e);
        }

        /// <summary>
        /// Drag the top and bottom slider positions
        /// Snap to min and max
        /// prevent sliders passing each other
        /// </summary>
        private void ScaleOffsetScrollbar_MouseMove(object sender, MouseEventArgs e)
        {
            switch (movetype)
            {
                // move either slider
                // calculate the differnece between the sliders based on the mouse movement and the height of the control
                // Snap the slider if it passes min and max positions
                // prevent sliders passing

                case MoveType.None:
                        // change the mouse cursor
                        if (r2.Contains(e.Location) || r1.Contains(e. Location))
                            Cursor = System.Windows.Forms.Cursors.SizeNS;
                        else
                            Cursor = System.Windows.Forms.Cursors.Default;
                        break;
                    
                case MoveType.TopScale:
                        // Screen Y grows downward, so moving the mouse down lowers p2. With Height
                        // 200, a 10 px move down takes p2 from 0.75 to 0.7.
                        double m2 = e.Y - lastMouse.Y;

                        // Rounding to 3 places keeps grips on a 0.001 grid, so the equality test
                        // below treats moves under about a thousandth of the height as no change.
                        Double newp2 = Math.Round(p2 - m2 / Height, 3);

                        // check scale overflow                
                        if (newp2 > 1)
                            newp2 = 1;

                        // Keeps the thumb at least 0.11 of the height tall so the two 10 px grips
                        // and the scale divisor never collapse.
                        if (newp2 != p2 && (newp2 - p1) > 0.11) // check there is a change
                        {
                            p2 = newp2;
                         
                            RecalculateThumbEdges();

                            Refresh();
                            // lastMouse moves only when a change is applied, so small mouse steps
                            // add up until they shift the grip.
                            lastMouse = e.Location;

                            // Signal event
                            if (ValueChanged != null)
                                ValueChanged(this, null);
                        }
                        break;
                    
                case MoveType.Move:
                        // move
                        double m = e.Y - lastMouse.Y;
                        // Moving the whole thumb shifts both grips by the same amount, keeping the
                        // gap p2 - p1 and so the zoom unchanged.
                        Double newP1 = Math.Round(p1 - m / Height, 3);
                        Double newP2;

                        if (newP1 < 0)
                            newP1 = 0;

                        newP2 = Math.Round(newP1 + (p2 - p1), 3);
               
                        // If the top would pass 1, the thumb is pinned to the top and the bottom
                        // recomputed from the same gap.
                        if (newP2 > 1)
                        {
                            newP2 = 1;
                            newP1 = Math.Round(newP2 - (p2 - p1), 3);
                        }

                        // When the thumb is already pinned at an end and pushed further, neither
                        // grip changes, so no event is raised.
                        if (newP1 != p1 && newP2 != p2)
                        {
                            p1 = newP1;
                            p2 = newP2;

                            RecalculateThumbEdges();

                            Refresh();
                            lastMouse = e.Location;

                            if (ValueChanged != null)
                                ValueChanged(this, null);
                        }
                        break;
                   
                case MoveType.BottomScale:
                        m = e.Y - lastMouse.Y;

                        newP1 = Math.Round(p1 - m / Height, 3);


                        if (newP1 < 0)
                            newP1 = 0;

                        // Same 0.11 minimum gap as the top grip, measured from the new bottom.
                        if (newP1 != p1 && (p2 - newP1) > 0.11) 
                        {
                            p1 = newP1;


                            RecalculateThumbEdges();

                            Refresh();
                            lastMouse = e.Location;

                            if (ValueChanged != null)
                                ValueChanged(this, null);
                        }
                        break;                   
            }
        }

        /// <summary>
        ///  Calulates the thumb boundaries
        /// </summary>
        private void RecalculateThumbEdges()
        {
            // With Height 100, p2 0.75 and p1 0.25: the top grip spans y 25 to 35, the bottom grip
            // y 65 to 75, and thumbRect the 30 px between them.
            int t = (this.Height - (int)(Height * p2)); 
            int th = 10;
            r2 = new Rectangle(0, t, Width, th);

            // The bottom grip sits just above the p1 line, inside the thumb.
            t = (this.Height - (int)(Height * p1)) - 10; 
            th = 10;
            r1 = new Rectangle(0, t, Width, th);          

            thumbRect = new Rectangle(0, r2.Top + 10,  Width, r1.Top - (r2.Top + 10));
        }

        /// <summary>
        /// reset the mouse position
        /// </summary>
        private void ScaleOffsetScrollbar_MouseUp(object sender, MouseEventArgs e)
        {
            movetype = MoveType.None;

        }

        /// <summary>
        /// Return the mouse position for the mouse move methods
        /// </summary>
        private void ScaleOffsetScrollbar_MouseDown(object sender, MouseEventArgs e)
        {
            // A press on a grip resizes the range on that side; a press between the grips drags
            // the whole thumb.
            if (r2.Contains(e.Location))
            {
                movetype = MoveType.TopScale;
            }
            else if (r1.Contains(e.Location))
            {
                movetype = MoveType.BottomScale;
            }
            else  if (thumbRect.Contains(e.Location))
            {                
                movetype = MoveType.Move;
            }
            // move thumb to upper or lower position when click on slider. NOT thumb 
            // snaps thumb to control size and only if it does not overlap
            else
            {

                Point p = e.Location;

                // Clicking the track above or below the thumb pages it by 0.05 of the height at
                // its current size; the step shrinks at the edge so the thumb stops at 0 or 1.
                if (p.Y < thumbRect.Y)
                {
                    // move up
                    Double newp2 = p2 + 0.05f;

                    if (newp2 > 1)
                        newp2 = 1;

                    // p1 moves by the clamped step, not by 0.05, so the gap stays fixed when the
                    // top is pinned.
                    Double newp1 = p1 + (newp2 - p2);

                    if (newp1 != p1 && newp2 != p2)
                    {
                        p1 = newp1;
                        p2 = newp2;

                        RecalculateThumbEdges();

                        Refresh();
                        lastMouse = e.Location;

                        if (ValueChanged != null)
                            ValueChanged(this, null);
                    }
                }
                else 
                    if (e.Location.Y > (thumbRect.Y + thumbRect.Height))
                    {
                        // move down
                        Double newp1 = p1 - 0.05f;

                        if (newp1 < 0)
                            newp1 = 0;

                        Double newp2 = p2 - (p1 - newp1);

                        if (newp1 != p1 && newp2 != p2)
                        {
                            p1 = newp1;
                            p2 = newp2;

                            RecalculateThumbEdges();

                            Refresh();
                            lastMouse = e.Location;

                            if (ValueChanged != null)
                                ValueChanged(this, null);
                        }
                    }
              
            }
            // Always recorded so a drag starting with this press measures from here.
            lastMouse = e.Location;
         }


        /// <summary>
        /// Custom Draw
        /// </summary>
        private void ScaleOffsetScrollbar_Paint(object sender, PaintEventArgs e)
        {
            // slider border
            Rectangle r = new Rectangle(0, 0, Width-1, Height-1);
            e.Graphics.DrawRectangle(Pens.Silver, r);
            
            // thumb
            int ytop = (int)(this.Height - (Height * p2));
            // Thumb height in pixels; Height 100 with p1 0.25 and p2 0.75 gives 50.
            int h = (int)(Height * (p2 - p1));
            Rectangle thumbtrim = new Rectangle(0, ytop, Width - 1, h - 1);
            LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 10), new Point(Width, 10), Color.White, Color.Silver);
            e.Graphics.FillRectangle(brush, thumbtrim);

            // thumb border
            e.Graphics.DrawRectangle(Pens.DarkGray, thumbtrim);

            // gripper lines   
            brush.Dispose();
            brush = new LinearGradientBrush(new Point(0,10), new Point(Width, 10), Color.DarkGray, Color.LightGray);
       
                // upper gripper        
            for(int i = 0; i < 3; i++)
            {
                // Three 2 px bars, 3 px apart, starting 4 px below the thumb top, mark the upper
                // grip.
                Rectangle gripper = new Rectangle((int)Math.Round((double)thumbtrim.Width / 3), thumbtrim.Y+3 * i + 4, (int)Math.Round((double)thumbtrim.Width / 2), 2);
                e.Graphics.FillRectangle(brush, gripper);
            }
            thumbtrim.Height = 10;
            // The rectangle is reused to mark the bottom 10 px of the thumb for the lower grip
            // bars.
            thumbtrim.Location = new Point(1, ytop + h - 11);

                // lower gripper
            for (int i = 0; i < 3; i++)
            {
                Rectangle gripper = new Rectangle((int)Math.Round((double)thumbtrim.Width / 3), thumbtrim.Y+3 * i -2, (int)Math.Round((double)thumbtrim.Width / 2), 2);
                e.Graphics.FillRectangle(brush, gripper); 
                
                
            }
            brush.Dispose();

        }

        /// <summary>
        /// Round down values 
        /// </summary>
        protected double RoundDown(double v)
        {
            // Lowers the value by half a unit in the third decimal before rounding, so 12.3456
            // becomes 12.345 where Math.Round would give 12.346.
            v = Math.Round(v * 10000);
            v -= 5;
            return Math.Round(v / 10000, 3);        
        }

        /// <summary>
        /// Calulates the value based on the constraints provided by the user
        /// </summary>
        protected double GetScaleMin()
        {
            double signal = rangemax -rangemin;

            // Full axis span that makes the data range fill the thumb. Range 0 to 100 with p1 0.25
            // and p2 0.75 gives 200, so the axis runs from -50 (before RoundDown) to 150.
            double height = signal / (p2 - p1);

            return RoundDown(rangemin - (height * p1));
        }

        /// <summary>
        /// Calulates the value based on the constraints provided by the user
        /// Rounds the value up to the next integer size
        /// </summary>
        protected double GetScaleMax()
        {
            double signal = rangemax - rangemin;

            double height = signal / (p2 - p1);

            // Rounded to the nearest whole number; Math.Round's default sends halves to the even
            // neighbour.
            return Math.Round(rangemax + (height * (1 - p2)));
        }

        #region Designer Generated Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Drag mode chosen on mouse down: the top grip, the bottom grip, the whole thumb, or none.
        /// </summary>
        protected enum MoveType
        {
            None,
            TopScale,
            Move,
            BottomScale
        }

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScaleOffsetScrollbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ScaleOffsetScrollbar";
            this.Size = new System.Drawing.Size(73, 475);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ScaleOffsetScrollbar_Paint);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
