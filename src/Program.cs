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
            StartSplash(splashWorker);

            MainForm mainForm = new MainForm();
            splashWorker.RequestStop();
            Application.Run(mainForm);
        }

        /// <summary>
        /// Runs the splash on a thread of its own and returns once it is drawn and waiting:
        /// libgdiplus can't draw text on two threads at once, so the main window is built after it
        /// </summary>
        internal static Thread StartSplash(SplashWorker splashWorker)
        {
            Thread splashThread = new Thread(splashWorker.DoWork);
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.Start();
            while (splashThread.IsAlive && (splashThread.ThreadState & ThreadState.WaitSleepJoin) == 0)
                Thread.Sleep(10);
            return splashThread;
        }
    }
}
