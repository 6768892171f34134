/*
 * Shows the current gear in a small labelled control. Setting Value maps a gear code to display
 * text: "0" is R, "1" is N, "2" to "7" are gears 1 to 6, "15" is Unknown, and anything else blanks
 * the label. These codes are the same set DataString.FromString accepts for the gear field.
 */
using System;
using System.Windows.Forms;

namespace TalvaLor
{
    public partial class Gear : UserControl
    {

        public string Value
        {
            set { SetValue(value); }

        }

        public Gear()
        {
            InitializeComponent();
            // "--" matches no case, so a new control shows an empty label instead of the
            // designer's "---".
            Value = "--";
        }

        protected void SetValue(string val)
        {
            string gear;
            switch (val)
            {
                case "0":
                    gear = "R";
                    break;
                case "1":
                    gear = "N";
                    break;
                case "2":
                    gear = "1";
                    break;
                case "3":
                    gear = "2";
                    break;
                case "4":
                    gear = "3";
                    break;
                case "5":
                    gear = "4";
                    break;
                case "6":
                    gear = "5";
                    break;
                case "7":
                    gear = "6";
                    break;
                case "15":
                    gear = "Unknown";
                    break;
                default:
                    gear = "";
                    break;
            }
            // Updates and repaints only when the text actually changes, which avoids a redraw each
            // time the same gear is set again.
            if (!GearName.Text.Equals(gear))
            {
                GearName.Text = gear;
                GearName.Refresh();
            }
        }
    }
}
