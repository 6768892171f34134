/*
 * Shows the current value of the channel chosen in the drop-down in large text, with Min and Max
 * readouts underneath. Callers push readings through Value, Min and Max, and the control formats
 * each one with the current number of decimal places at the moment it is set. Changing
 * NoOfDecPlaces does not reformat text already shown, so set it before pushing values. Changes to
 * the drop-down selection are passed on through ChannelIndexChanged.
 */
namespace TalvaLor {
	using System;
	using System.Windows.Forms;

    public partial class ChannelValues : UserControl	{
		protected double min;
		protected double max;
		public event EventHandler<EventArgs> ChannelIndexChanged;
		private int noOfDecPlaces;

		public ChannelValues() {		
			InitializeComponent();
			ChannelValue.Text = "--";
			noOfDecPlaces = 0;
			// These are sentinels: min starts at MaxValue and max at MinValue, so the first real
			// SetMin or SetMax differs from the stored value and is displayed. SetMin and SetMax
			// show an empty label for these sentinel values.
			min = Double.MaxValue;
			max = Double.MinValue;
		}
		public object Value { set { SetValue(value); } }
		
		public double Min { get { return min; } set { SetMin(value); } }
		
		public double Max { get { return max; } set { SetMax(value); } }

		public int ChosenItem { get { return ChannelValuesBox.SelectedIndex; } set { SetChosenItem(value); } }

		public int NoOfDecPlaces { set { setDecPlaces(value); } }
		
		protected void setDecPlaces(int val) {
			noOfDecPlaces = val;
		}
		
		protected void SetValue(object Objval) {
			string text;
			if(Objval is double) {
				double val = (double)Objval;
				// NaN and infinities skip rounding because casting them to decimal throws. They
				// are passed straight to ToString instead.
				if(!Double.IsNaN(val) && !Double.IsInfinity(val))
					val = (double)Math.Round((decimal)val, noOfDecPlaces);
				// For example, 3.14159 with 2 places rounds to 3.14 and prints as "3.14".
				text = val.ToString("F" + noOfDecPlaces);
				// Text is replaced and repainted only when it changes, which avoids redundant
				// repaints on repeated identical readings. Objects that are neither double nor
				// string are ignored.
				if(!ChannelValue.Text.Equals(text)) {
					ChannelValue.Text = text;
					this.Refresh();
				}
				
			} else if(Objval is string) {	
				text = Objval.ToString();
				if(!ChannelValue.Text.Equals(text)) {
				   ChannelValue.Text = text;
				   ChannelValue.Refresh();
				}
			}
			
			
		}
		protected void SetMin(double val) {
			// The comparison uses the unrounded stored value, and that is also what Min returns.
			if(val != min) {
			   min = val;
			   if(Double.IsNaN(val) || Double.IsInfinity(val) || (val == Double.MaxValue) || (val == Double.MinValue)) {
				   	MinValue.Text = "";
			   } else {
					val = (double)Math.Round((decimal)val, noOfDecPlaces);
					MinValue.Text = val.ToString("F" + noOfDecPlaces);
				}
			   MinValue.Refresh();
			}
		}
		
		
		protected void SetMax(double val) {
			if(val != max) {
				max = val;
				if(Double.IsNaN(val) || Double.IsInfinity(val) || (val == Double.MaxValue) || (val == Double.MinValue)) {
				   	MaxValue.Text = "";
				} else {
				   	val = (double)Math.Round((decimal)val, noOfDecPlaces);
				   	MaxValue.Text = val.ToString("F" + noOfDecPlaces);
				}
				MaxValue.Refresh();
			}
		}
		
		protected void SetChosenItem(int val) {
			ChannelValuesBox.SelectedIndex = val;
		}
		
		private void ChannelValues_Resize(object sender, EventArgs e) {
			// The left panel takes half the width, and the right panel fills what remains.
			BottomLeftPanel.Width = BottomPanel.ClientSize.Width / 2;
		}
		
		private void ChannelValuesBox_SelectedIndexChanged(object sender, EventArgs e) {
			// Raised with the combo box as sender.
			if(ChannelIndexChanged != null)
				ChannelIndexChanged(sender,e);
		}	
	}
}
