// Stand-in for the AutoUpdater.NET library, whose package is not served here. It holds only the
// two members that SuperBuscaServer calls and does their work: it reads the update feed, compares
// its version with the running program's and, where the feed's is newer, offers the update.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        /// <summary>
        /// Where set, the user is only told of the update, with an OK, and it is installed.
        /// </summary>
        public static bool Mandatory { get; set; }

        /// <summary>
        /// Returns at once; the feed at url is read in the background and, like a BackgroundWorker's
        /// result, compared and offered on the calling thread's synchronization context where it has one.
        /// </summary>
        public static void Start(string url)
        {
            BackgroundWorker leitura = new BackgroundWorker();
            leitura.DoWork += (sender, e) =>
            {
                using (WebClient web = new WebClient()) e.Result = web.DownloadString(url);
            };
            leitura.RunWorkerCompleted += (sender, e) => Verificar(url, e);
            leitura.RunWorkerAsync();
        }

        static void Verificar(string url, RunWorkerCompletedEventArgs leitura)
        {
            try
            {
                if (leitura.Error != null)
                {
                    throw leitura.Error;
                }
                XmlDocument feed = new XmlDocument();
                feed.LoadXml((string)leitura.Result);
                Version nova = new Version(feed.SelectSingleNode("//item/version").InnerText.Trim());
                Version atual = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
                if (nova <= atual)
                {
                    return;
                }
                string texto = "Há uma nova versão disponível: " + nova + ". A versão em uso é " + atual + ".";
                if (Mandatory)
                {
                    MessageBox.Show(texto, "Atualização disponível", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (MessageBox.Show(texto + "\nDeseja atualizar agora?", "Atualização disponível", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                Uri instalador = new Uri(new Uri(url), feed.SelectSingleNode("//item/url").InnerText.Trim());
                string arquivo = Path.Combine(Path.GetTempPath(), Path.GetFileName(instalador.LocalPath));
                using (WebClient web = new WebClient()) web.DownloadFile(instalador, arquivo);
                Process.Start(arquivo);
                Environment.Exit(0);
            }
            catch (Exception e)
            {
                Console.WriteLine("Falha ao verificar a atualização: " + e.Message);
            }
        }
    }
}
