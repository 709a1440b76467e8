/*
 * Starts the splash form and the main form on two separate threads, each running its own message
 * loop. The picture can therefore show while the main form initialises. Main returns as soon as
 * both threads have started.
 */
using System;
using System.Windows.Forms;

namespace DCON_Utility
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [MTAThread]
        static void Main()
        {
            System.Threading.ThreadStart myThreadFun1 = new System.Threading.ThreadStart(App1);
            System.Threading.ThreadStart myThreadFun2 = new System.Threading.ThreadStart(StartUpMain);
            System.Threading.Thread Thread1 = new System.Threading.Thread(myThreadFun1);
            System.Threading.Thread Thread2 = new System.Threading.Thread(myThreadFun2);
            // The splash thread gets the highest priority, so it is scheduled ahead of the main
            // form's thread.
            Thread1.Priority = System.Threading.ThreadPriority.Highest;
            Thread1.Start();
            Thread2.Start();
        }

        // Mono's GDI+ is not safe for two threads making fonts at once, so the main form is made
        // only once the splash form stands.
        private static readonly System.Threading.ManualResetEvent splashMade = new System.Threading.ManualResetEvent(false);

        public static void App1()
        {
            frmBMP splash = new frmBMP();
            splashMade.Set();
            Application.Run(splash);
        }

        public static void StartUpMain()
        {
            splashMade.WaitOne();
            Application.Run(new frmMain());
        }
    }
}
