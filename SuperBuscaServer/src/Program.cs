using AutoUpdaterDotNET;
using System;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;

namespace SuperBuscaServer
{
    static class Program
    {
        /// <summary>
        /// Holding the timer in a static field keeps it reachable between ticks.
        /// </summary>
        public static System.Timers.Timer _timer;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // A context with no form keeps the message loop running without showing a window.
            Application.Run(new CustomApplicationContext());
        }
        public class CustomApplicationContext : ApplicationContext
        {
            string assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            public CustomApplicationContext()
            {
                AtualizarVersao();
            }
            public static void AtualizarVersao()
            {
                // Made here, on the UI thread: the update checks report back on this thread, and the
                // timer, which raises Elapsed on a pool thread, hands its checks to it.
                Control controle = new Control();
                controle.CreateControl();
                AutoUpdater.Start(System.Configuration.ConfigurationManager.AppSettings["UrlAtualizacao"]);
                AutoUpdater.Mandatory = true;
                Program._timer = new System.Timers.Timer();
                // With AutoReset off, the timer fires once per enabling, so checks recur only
                // because the handler re-enables it.
                Program._timer.AutoReset = false;
                // The interval is in milliseconds: 3600000 ms = 60 × 60 × 1000, one hour.
                Program._timer.Interval = 3600000;
                Program._timer.SynchronizingObject = controle;
                Program._timer.Elapsed += VerificarAtualizacao;
                Program._timer.Enabled = true;
            }
            private static void VerificarAtualizacao(Object sender, ElapsedEventArgs e)
            {
                Program._timer.Enabled = false;
                AutoUpdater.Start(System.Configuration.ConfigurationManager.AppSettings["UrlAtualizacao"]);
                // Re-enabling restarts the hour-long countdown from the end of this check.
                Program._timer.Enabled = true;
            }
        }
    }
}
