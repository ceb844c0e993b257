using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace SuperBusca.Tests
{
    /// <summary>
    /// Starts the stand-in portals (stubs/portais/servidor.py) on a free port and runs
    /// SuperBuscaEmissao.exe against them, as the README's start command does, with headless Chromium.
    /// </summary>
    public class Portais : IDisposable
    {
        readonly int porta;
        readonly Process servidor;

        public Portais()
        {
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(raiz, "stubs", "portais", "servidor.py"))) raiz = Path.GetDirectoryName(raiz.TrimEnd('/'));
            servidor = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(raiz, "stubs", "portais", "servidor.py") + "\" " + porta) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", porta).Close(); return; }
                catch (SocketException) { Thread.Sleep(200); }
            }
        }

        /// <summary>
        /// Runs the start with these arguments, a chromedriver folder of its own and the Chromium
        /// arguments that reach the stand-ins; answers its exit code and what it printed.
        /// </summary>
        public Tuple<int, string> Executar(params string[] argumentos)
        {
            string pasta = Path.Combine(Path.GetTempPath(), "superbusca-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            Process.Start("ln", "-s /usr/bin/chromedriver " + pasta).WaitForExit();
            string[] comuns =
            {
                "PathChromeDriver=" + pasta, "Usuario=corretor", "Senha=segredo",
                "ArgumentoChrome=--headless", "ArgumentoChrome=--no-sandbox", "ArgumentoChrome=--ignore-certificate-errors",
                "ArgumentoChrome=--host-resolver-rules=MAP * 127.0.0.1:" + porta,
            };
            ProcessStartInfo inicio = new ProcessStartInfo("mono",
                string.Join(" ", new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SuperBuscaEmissao.exe") }.Concat(comuns).Concat(argumentos).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            inicio.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process emissao = Process.Start(inicio))
            {
                // Enter at once: the start prints where the routine ended, then quits the browser.
                emissao.StandardInput.Close();
                string saida = emissao.StandardOutput.ReadToEnd();
                emissao.WaitForExit();
                Directory.Delete(pasta, true);
                return Tuple.Create(emissao.ExitCode, saida);
            }
        }

        /// <summary>
        /// Runs the start with these arguments and asserts that it ended well on the page with this title.
        /// </summary>
        public void TerminaNaPagina(string titulo, params string[] argumentos)
        {
            var resultado = Executar(argumentos);
            Assert.True(resultado.Item1 == 0, resultado.Item2);
            Assert.Contains("Título: " + titulo + "\n", resultado.Item2);
        }

        public void Dispose()
        {
            servidor.Kill();
        }
    }
}
