using System;
using System.Windows.Forms;

namespace TalvaLor
{
    /// <summary>
    /// Window shown while the main window loads
    /// </summary>
    public partial class Splash : Form
    {
        public Splash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the splash; its thread has no message loop, so it is drawn here
        /// </summary>
        public void ShowMe()
        {
            Show();
            Application.DoEvents();
        }
    }
}
