using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using Scripts;

namespace SuperBuscaEmissao
{
    /// <summary>
    /// Runs one insurer routine: Script= names its class, Metodo= the method (NavegarCia where it
    /// is absent), each ArgumentoChrome= is one Chromium argument, every other Chave=Valor is a
    /// parameter handed to the routine.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            List<KeyValue> parms = new List<KeyValue>();
            ChromeOptions options = new ChromeOptions();
            string script = "", metodo = "NavegarCia";
            foreach (string arg in args)
            {
                int igual = arg.IndexOf('=');
                string chave = arg.Substring(0, igual), valor = arg.Substring(igual + 1);
                if (chave == "Script") script = valor;
                else if (chave == "Metodo") metodo = valor;
                else if (chave == "ArgumentoChrome") options.AddArgument(valor);
                else parms.Add(new KeyValue(chave, valor));
            }

            Type tipo = typeof(Program).Assembly.GetType("SuperBuscaEmissao." + script);
            MethodInfo navegar = tipo != null && typeof(BaseScript).IsAssignableFrom(tipo) ? tipo.GetMethod(metodo) : null;
            if (navegar == null)
            {
                Console.WriteLine("Rotina não encontrada: Script=" + script + " Metodo=" + metodo);
                return 1;
            }
            BaseScript rotina = (BaseScript)Activator.CreateInstance(tipo);
            rotina.parms = parms;

            IWebDriver driver = new ChromeDriver(ChromeDriverService.CreateDefaultService(rotina.get("PathChromeDriver")), options);
            try
            {
                navegar.Invoke(rotina, new object[] { parms, driver });
                // A routine may end on the click that opens its last page: let that page start loading,
                // so that the title below is read once it has loaded.
                Thread.Sleep(2000);
                Console.WriteLine("Título: " + driver.Title);
                Console.WriteLine("Endereço: " + driver.Url);
                Console.WriteLine("Tecle Enter para fechar o navegador.");
                Console.ReadLine();
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Erro: " + e.InnerException.Message);
                return 1;
            }
            finally
            {
                driver.Quit();
            }
        }
    }
}
