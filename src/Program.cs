using System;
using System.Threading;
using System.Windows.Forms;

namespace TalvaLor
{
    static class Program
    {
        /// <summary>
        /// Shows the splash on a thread of its own while the main window loads
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SplashWorker splashWorker = new SplashWorker();
            Thread splashThread = new Thread(splashWorker.DoWork);
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.Start();
            // libgdiplus can't draw text on two threads at once: build the main window once the splash is drawn and waiting
            while (splashThread.IsAlive && (splashThread.ThreadState & ThreadState.WaitSleepJoin) == 0)
                Thread.Sleep(10);

            MainForm mainForm = new MainForm();
            splashWorker.RequestStop();
            Application.Run(mainForm);
        }
    }
}
