/*
 * Shared test helpers. They write log lines and files in a fixed layout, reset and save the
 * settings, show the main form and find controls and tool strip items by name. They also call a
 * control's protected event methods and then pump messages, so the window reacts as it does to
 * real input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalvaLor.Tests
{
    /// <summary>
    /// Logs written for a test, the main window as the program builds it, and the user's mouse and keys
    /// </summary>
    internal static class TestHelpers
    {
        /// <summary>
        /// A sample line: time, lap, gear, gear volts, rpm, throttle, then the on/off columns and the analogue paddle
        /// </summary>
        public static string Sample(int time, int lap, int gear, double rpm, int emergency = 0, int upActuator = 0, int throttle = 50)
        {
            // Invariant culture keeps the decimal point a dot, so a fractional rpm can't put an
            // extra comma into the comma-separated line.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{0},{1},{2},1.50,{3},{6},0,0,120,1,12.5,0,0,0,0,0,0,0,0,{4},{5},0,0,0,0,2.5", time, lap, gear, rpm, emergency, upActuator, throttle);
        }

        public static string WriteLog(string car, IEnumerable<string> samples)
        {
            // A new folder for each log keeps tests apart, while each log keeps the name run.gsv
            // that the title and dialog checks expect.
            string folder = Path.Combine(Path.GetTempPath(), "shiftview-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "run.gsv");
            // Header keys and values go on alternate lines, then an ecuConfig section, a comment
            // line and DATA:, after which each sample takes one line.
            List<string> lines = new List<string> { "DATE:", "11/12/2026", "TIME:", "10:30", "CAR:", car, "EVENT:", "Test day",
                "NOTES:", "Dry", "[ecuConfig]", "upTime=30", "; comment", "DATA:" };
            lines.AddRange(samples);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Default settings, then the given ones saved, as a user's earlier session leaves them
        /// </summary>
        public static void ResetSettings(Action<Properties.Settings> change = null)
        {
            foreach (SettingsProperty property in Properties.Settings.Default.Properties)
            {
                // Each default's text is converted by its type's converter in invariant culture;
                // the test's changes then go on top, and Save stores them for the next MainForm to
                // load.
                Properties.Settings.Default[property.Name] = TypeDescriptor.GetConverter(property.PropertyType)
                    .ConvertFromInvariantString((string)property.DefaultValue);
            }
            if (change != null)
                change(Properties.Settings.Default);
            Properties.Settings.Default.Save();
        }

        public static MainForm ShowMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single throws on no match or on several.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static ToolStripItem FindItem(Control parent, string stripName, string itemName)
        {
            // Tool strip items aren't controls, so Controls.Find can't reach them and the items
            // are walked instead, drop-down menus included.
            return AllItems(Find<ToolStrip>(parent, stripName).Items).Single(i => i.Name == itemName);
        }

        private static IEnumerable<ToolStripItem> AllItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                if (menu != null)
                {
                    foreach (ToolStripItem child in AllItems(menu.DropDownItems))
                        yield return child;
                }
            }
        }

        /// <summary>
        /// Calls a control's protected On... method, as the window system does
        /// </summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            // The method is looked up on Control by the exact argument type; Invoke still runs a
            // subclass's override.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
            Application.DoEvents();
        }

        public static void Click(Control control, System.Drawing.PointF at)
        {
            int x = (int)Math.Round(at.X), y = (int)Math.Round(at.Y);
            // The move comes before the press, so state that depends on hovering is already at the
            // point.
            Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }
    }
}
