using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SuperBuscaServer;
using Xunit;

namespace SuperBusca.Tests
{
    /// <summary>
    /// The update check of SuperBuscaServer against a feed on 127.0.0.1 (the address in this
    /// project's App.config) whose version is not newer, so no message is shown.
    /// </summary>
    public class ServerTests : IDisposable
    {
        static readonly HttpListener listener = new HttpListener();
        static int pedidos;
        static readonly Thread threadDaInterface;
        static readonly Control interfaceGrafica;

        static ServerTests()
        {
            listener.Prefixes.Add("http://127.0.0.1:18765/instalador/");
            listener.Start();
            new Thread(Servir) { IsBackground = true }.Start();
            // Locals, not the static fields: the thread would wait for this constructor to end.
            ManualResetEventSlim pronto = new ManualResetEventSlim();
            Control controle = null;
            threadDaInterface = new Thread(() =>
            {
                controle = new Control();
                controle.CreateControl();
                pronto.Set();
                Application.Run();
            }) { IsBackground = true };
            threadDaInterface.SetApartmentState(ApartmentState.STA);
            threadDaInterface.Start();
            pronto.Wait();
            interfaceGrafica = controle;
        }

        /// <summary>
        /// Each test makes the program's context on threadDaInterface, which runs a message loop as
        /// Main's does. Mono does not end a second thread's loop, so the one thread serves the class.
        /// </summary>
        public ServerTests()
        {
            pedidos = 0;
            interfaceGrafica.Invoke((Action)(() => new Program.CustomApplicationContext()));
        }

        static void Servir()
        {
            byte[] feed = Encoding.UTF8.GetBytes("<item><version>0.0.0.1</version><url>Setup.exe</url></item>");
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext contexto = listener.GetContext();
                    Interlocked.Increment(ref pedidos);
                    contexto.Response.OutputStream.Write(feed, 0, feed.Length);
                    contexto.Response.Close();
                }
                catch (Exception) { }
            }
        }

        bool Esperar(int quantos)
        {
            for (int i = 0; i < 100 && Volatile.Read(ref pedidos) < quantos; i++) Thread.Sleep(100);
            return Volatile.Read(ref pedidos) >= quantos;
        }

        public void Dispose()
        {
            // Set back to an hour (the handler may still be re-arming it), and let a check under way
            // reach the feed before the next test counts. The listener stays open: closing it while
            // it waits crashes Mono's test host.
            Program._timer.Interval = 3600000;
            Thread.Sleep(500);
        }

        [Fact]
        public void CriarOContextoPedeOFeedUmaVezEArmaOTimerDeUmaHora()
        {
            Assert.True(Esperar(1));
            Thread.Sleep(500);
            Assert.Equal(1, pedidos);
            Assert.Equal(3600000, Program._timer.Interval);
            Assert.False(Program._timer.AutoReset);
            Assert.True(Program._timer.Enabled);
        }

        [Fact]
        public void OTimerPedeOFeedDeNovoNaInterfaceEVoltaAArmar()
        {
            Assert.True(Esperar(1));
            int disparo = 0;
            Program._timer.Elapsed += (sender, e) => disparo = Thread.CurrentThread.ManagedThreadId;

            Program._timer.Interval = 200;

            // The timer fires once per enabling: a third request shows that the handler armed it again.
            Assert.True(Esperar(3));
            Assert.True(Program._timer.Enabled);
            // The check, and so the update message, runs on the thread of the message loop.
            Assert.Equal(threadDaInterface.ManagedThreadId, disparo);
        }
    }
}
