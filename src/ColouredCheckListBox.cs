namespace TalvaLor {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Forms.VisualStyles;
    public class ColouredCheckListBox : System.Windows.Forms.ListBox	{
		/// <summary>
		/// Check state is stored by position and not by item, so inserting or removing items shifts
		/// it. Any index of 100 or more throws in SetItemChecked and OnDrawItem.
		/// </summary>
		private bool[] ItemChecked = new bool[100];

		protected int lastSelected = -1;
		private Color[] ListColours;
		public event EventHandler<ItemCheckEventArgs> ItemTick;
		public Color[] ListOfColours { get { return ListColours; } }

		
		public ColouredCheckListBox() {	
			// There are 23 slots; GetColour returns pink for items past the end.
			ListColours = new Color[23]{Color.Black,
				Color.Crimson,Color.Blue,Color.DarkOliveGreen,Color.DarkOrange,Color.DarkCyan,Color.DarkViolet,Color.IndianRed,
				Color.MediumPurple,Color.DarkSalmon,Color.Maroon,Color.DarkSeaGreen,Color.DarkOrange,Color.DarkSalmon,Color.DarkSlateGray,
				Color.BlueViolet,Color.Brown,Color.CadetBlue,Color.Chartreuse,Color.Coral,Color.Crimson,Color.DarkCyan,Color.DarkGreen};
			DrawMode = DrawMode.OwnerDrawFixed;
		}
		
		
		protected override void OnMouseClick(MouseEventArgs e) {
			// Perfrom automatic checking and unchecking of clicked item in the same way that
			// CheckListbox works.
			const int BOX_OFFSET = 1;
			int clickedIndex;
			CheckState old;
			int checkSize = 2;
			CheckBoxState state;
			Rectangle textRect;
			int boxTop;
			Rectangle checkRect;
			bool isChecked;
			
			// Discover the index of the item present at the click coordinates.
			clickedIndex = this.IndexFromPoint(e.Location);
			if(clickedIndex != -1) {
				// The old state is captured here because ItemChecked is toggled below.
				old = (ItemChecked[clickedIndex] == true ? CheckState.Checked : CheckState.Unchecked);
				
				// Find the current display areas for the item.
				textRect = this.GetItemRectangle(clickedIndex);
				// Define appearance of the check box.
				{	// OnDrawItem draws the glyph at this size with or without visual styles
					state =	(ItemChecked[clickedIndex] == true ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
					// Replicate calculation of offset from bounds of item...really you should let Windows do this for you!
					using(Graphics g = this.CreateGraphics())
						checkSize = CheckBoxRenderer.GetGlyphSize(g, state).Width;
				}
				// Set the top of the check box halfway down the display area, ensuring the box
				// is always displayed fully on the ListBox regardless of the value of checkHeight.
				boxTop = Math.Max((textRect.Height - checkSize) >> 1, 0);
				if(boxTop + checkSize > textRect.Height)
					boxTop = textRect.Height - checkSize;
				checkRect = new Rectangle((textRect.X + BOX_OFFSET), (textRect.Y + boxTop), checkSize, checkSize);
							
				// Build a checkbox rectangle at the location of the cursor in relation to the bounding rectangle.
				// Take into account and handle a right to left layout if necessary.
				if(RightToLeft == RightToLeft.Yes)
					checkRect.X = textRect.X + textRect.Width - checkSize - BOX_OFFSET;
					
				//force colour chouce on channel regardless of where we click
					SelectedIndex = clickedIndex;
					// For our checkbox to have been clicked the mouse cursor must be on top of the checkbox.
					if(checkRect.Contains(e.Location)) {
						// Yes it was clicked so toggle its checked status.
						if(ItemTick != null)
							ItemTick(this,new ItemCheckEventArgs(clickedIndex, (ItemChecked[clickedIndex] == true ? CheckState.Unchecked : CheckState.Checked), old));
						isChecked = ItemChecked[clickedIndex];
						SetItemChecked(clickedIndex, !isChecked);
					}

			}
			
			base.OnMouseClick(e); // Always allow the base object to have and handle the event.
		}

		public void SetItemChecked(int index, bool value) {
		 	ItemChecked[index] = value;
		 	this.Invalidate();
		}
		public void SetItemCheckState(int index, CheckState check) {
		 	// New CheckState of checked?
		 	SetItemChecked(index, check == CheckState.Checked);
		}
		protected override void OnKeyPress(KeyPressEventArgs e) {
			// Every key is swallowed, so the base list gets no key-press handling at all.
			e.Handled = true;
			if((e.KeyChar == ' ') && (SelectedIndex >= 0)) {
				// Space toggles only when someone listens to ItemTick. Here the state changes
				// before the event, the reverse of the mouse path.
				if(ItemTick != null) {
					CheckState old = (ItemChecked[this.SelectedIndex] == true ? CheckState.Checked : CheckState.Unchecked);
					// Toggle checked status as though it where clicked.
					SetItemChecked(SelectedIndex, !ItemChecked[SelectedIndex]);
					ItemTick(this,new ItemCheckEventArgs(SelectedIndex, (old == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked), old));
				}
			}
		 }

		
		protected override void OnDrawItem(DrawItemEventArgs e) {
			// Get the size of a CheckBox for the DrawItem. Useful when using Visual styles.
			Size checkGlyphSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, CheckBoxState.MixedNormal);
			
			// Calc reposition of the bounds of the CheckBox when drawn in the top corner of the item.
			int checkVertOffset = ((e.Bounds.Height - checkGlyphSize.Width) / 2);
			
			e.DrawBackground();
			
			// Ensure the indexing is valid i.e. there are items present int he ListBox to display!
			if((e.Index >= 0) && (e.Index < Items.Count)) {
				bool isChecked = ItemChecked[e.Index];
			
				// Render the CheckBox onto the display Graphics at the correct checked state.
				CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point((RightToLeft == RightToLeft.Yes ? e.Bounds.Right - checkGlyphSize.Width - 1 : checkVertOffset), e.Bounds.Top + checkVertOffset),
				                              (isChecked == true ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal));
			
			
			
				using(StringFormat sf = new StringFormat() { LineAlignment = StringAlignment.Center }) {
					// Obtain a brush of the correct colour from the list
					using(Brush brush = new SolidBrush(GetColour(e.Index))){
					    // Offset the text by the height of the bounds i.e. dououble the default horizontal offset; right to left, the box takes the right end instead.
						e.Graphics.DrawString(Items[e.Index].ToString(), this.Font, 
						                      brush, new Rectangle((RightToLeft == RightToLeft.Yes ? e.Bounds.X : e.Bounds.Height), e.Bounds.Top, e.Bounds.Width - e.Bounds.Height, e.Bounds.Height),sf);
				    }
				}
			}
		}
		public string ColoursToString() {
			string temp = "";
			for (int a=0; a < ListColours.Length; a++) {
				// Colours are saved as comma-separated ToArgb integers, the form ColoursFromString
				// reads.
				temp += ListColours[a].ToArgb().ToString();
				if (a < ListColours.Length - 1)
					temp += ',';
			}
			return temp;
			
		}
		public Color[] ColoursFromString(string str) {
			// A new array is returned and ListColours stays unchanged. More than 23 entries
			// throws, fewer leave Color.Empty at the end, and any non-integer entry, including an
			// empty string, makes Parse throw.
			Color[] cols = new Color[23];
			string[] tempstr = str.Split(',');
			for (int i = 0; i < tempstr.Length; i++) {
				cols[i] = Color.FromArgb(Int32.Parse(tempstr[i]));
			}
			return cols;
		}
		public Color GetColour(int Index)
		{
			if((Index >= 0) && (Index < Items.Count) && (Index < ListColours.Length)) {
				return ListColours[Index];	
			} return Color.Pink;
		}
		
		public void SetColour(int Index, Color Colour)
		{	

			// Out-of-range indexes are ignored silently.
			if((Index >= 0) && (Index < Items.Count) && (Index < ListColours.Length)) {
				ListColours[Index] = Colour;
				this.Invalidate();
			}
		}

	}
}
