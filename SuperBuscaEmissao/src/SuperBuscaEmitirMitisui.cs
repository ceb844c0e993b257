/*
 * Drives an already open Selenium browser into a web portal and opens a stored quote by its
 * number. NavegarCia first writes a temporary local page whose form POSTs to the login URL, opens
 * it, submits it and deletes it. It then fills in the user and password read through get and, for
 * Ramo 531 or 114, walks a menu to the quote search, looks up the Dado value and selects the
 * result. NavegarCia also creates the vars dictionary that waitForWindow reads, so NavegarCia must
 * run first. Fixed Thread.Sleep pauses give each page time to load, and any element still missing
 * makes FindElement throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Scripts.Comum;
using Scripts;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using OpenQA.Selenium.Interactions;
using System.Threading;
using System.IO;

namespace SuperBuscaEmissao
{
    class SuperBuscaEmitirMitisui: BaseScript
    {
        private IJavaScriptExecutor js;
        /// <summary>
        /// Replaced by an empty dictionary on every NavegarCia call, so it is null before the first
        /// call; waitForWindow expects a caller to have stored a window handle list under the key
        /// WindowHandles.
        /// </summary>
        public IDictionary<string, object> vars { get; private set; }
        /// <summary>
        /// Ends on the selected quote when Ramo is 531 or 114, and on the page shown after login
        /// for any other value; a missing element at any step throws out of the method.
        /// </summary>
        public void NavegarCia(List<KeyValue> parms, ref IWebDriver driver)
        {
            string urlCia = "https://www4.msig.com.br/kitonline/login.aspx";
            this.parms = parms;

            // The page's only form POSTs to #URL, so clicking its button opens the login page as a
            // form submission rather than by a direct GoToUrl.
            string conteudoX = "<html xmlns='http://www.w3.org/1999/xhtml'>" +
                                "<TITLE>Acessando o site da seguradora</TITLE>" +
                                "<head>" +
                                "</head>" +
                                "<body><head><style>button{cursor:pointer;border: 0px none;background-color: transparent;padding: 0px 0px 0px 0px;}button.img{border: 0px none;}</style></head><body>" +
                                "<form style='text-align: center;' name='meu_form' method='POST' action='#URL'>" +
                                "<button type='submit' name='Enviar'> <img src='https://www.portal.example/img/acessando.png' style='margin-top: -15%;' </button>" +
                                "</form>" +
                                "</body>" +
                                "</html>";
            conteudoX = conteudoX.Replace("#URL", urlCia);
            string nameHtmlFile = "Login.htm";
            // The file is written into the folder read from PathChromeDriver, joined with a
            // Windows separator for the file system call.
            string htmlFile = get("PathChromeDriver") + "\\" + nameHtmlFile;
            System.IO.File.WriteAllText(htmlFile, conteudoX);

            js = (IJavaScriptExecutor)driver;

            vars = new Dictionary<string, object>();
            string pathDriveBS = get("PathChromeDriver").Replace("\\", "/") + "/" + nameHtmlFile;
            driver.Navigate().GoToUrl("file:///" + pathDriveBS);

            driver.FindElement(By.Name("meu_form")).FindElement(By.Name("Enviar")).Click();
            // The browser has already opened the page, so only the disk copy is removed; every run
            // writes and deletes the same Login.htm name.
            System.IO.File.Delete(htmlFile);

            Thread.Sleep(1000);
            driver.FindElement(By.Id("txtUsuario")).Click();
            driver.FindElement(By.Id("txtUsuario")).SendKeys(get("Usuario"));
            driver.FindElement(By.Id("txtSenha")).Click();
            driver.FindElement(By.CssSelector(".td-50:nth-child(2)")).Click();
            driver.FindElement(By.Id("txtSenha")).SendKeys(get("Senha"));
            // The three-second pause lets the page after login load before the branches below open
            // the menu.
            driver.FindElement(By.Id("btLogin")).Click();
            Thread.Sleep(3000);
           

            // Only the exact strings 531 and 114 match; any other value skips both branches.
            if (get("Ramo") == "531")
            {
                driver.FindElement(By.XPath("//*[@id=\"ctl00_ctl00_Image1\"]")).Click(); //MENU
                Thread.Sleep(500);
                driver.FindElement(By.XPath("//*[@id=\"ctl00_ctl00_menuProdutos\"]/li[1]/a/span")).Click(); //auto
                Thread.Sleep(500);
                driver.FindElement(By.XPath("//*[@id=\"ctl00_ctl00_menuProdutos\"]/li[1]/ul/li/a/span")).Click(); //Consulta Cotação
                Thread.Sleep(3000);
                driver.FindElement(By.Id("btConsultar")).Click();
                Thread.Sleep(1000);
                // The dropdown is set to the quote-number option before the value is typed, so the
                // search runs on that field.
                driver.FindElement(By.Id("ddlSelCampo")).Click();
                // Picks the option of ddlSelCampo with this exact text.
                driver.FindElement(By.Id("ddlSelCampo")).FindElement(By.XPath(".//option[. = 'Número de Cotação']")).Click();
                driver.FindElement(By.Id("txtValorPesquisado")).Click();
                driver.FindElement(By.Id("txtValorPesquisado")).SendKeys(get("Dado"));
                driver.FindElement(By.Id("btPesquisar")).Click();
                Thread.Sleep(1000);
                // With several result rows, FindElement takes the first btSelContrato in document
                // order.
                driver.FindElement(By.XPath("//*[@id=\"btSelContrato\"]")).Click();
                Thread.Sleep(2000);
            }
            else if (get("Ramo") == "114")
            {
                driver.FindElement(By.XPath("//*[@id=\"ctl00_ctl00_Image1\"]")).Click(); //MENU
                Thread.Sleep(500);
                // Same sequence as the 531 branch, except that the second menu entry, li[2], is
                // opened.
                driver.FindElement(By.XPath("//*[@id=\"ctl00_ctl00_menuProdutos\"]/li[2]/a/span")).Click(); //Residencial
                Thread.Sleep(500);
                driver.FindElement(By.XPath("//*[@id=\"ctl00_ctl00_menuProdutos\"]/li[2]/ul/li/a/span")).Click(); //Consulta Cotação
                Thread.Sleep(3000);
                driver.FindElement(By.Id("btConsultar")).Click();
                Thread.Sleep(1000);
                driver.FindElement(By.Id("ddlSelCampo")).Click();
                driver.FindElement(By.Id("ddlSelCampo")).FindElement(By.XPath(".//option[. = 'Número de Cotação']")).Click();
                driver.FindElement(By.Id("txtValorPesquisado")).Click();
                driver.FindElement(By.Id("txtValorPesquisado")).SendKeys(get("Dado"));
                driver.FindElement(By.Id("btPesquisar")).Click();
                Thread.Sleep(1000);
                driver.FindElement(By.XPath("//*[@id=\"btSelContrato\"]")).Click();
                Thread.Sleep(2000);
            }

        }
        /// <summary>
        /// Waits timeout milliseconds, then compares the current window handles with the list saved
        /// in vars["WindowHandles"] and returns a handle to switch to.
        /// </summary>
        public string waitForWindow(int timeout, ref IWebDriver driver)
        {
            try
            {
                // A negative timeout other than -1 makes Thread.Sleep throw
                // ArgumentOutOfRangeException, which is logged so the handle check still runs; -1
                // waits forever.
                Thread.Sleep(timeout);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("{0} Exception caught.", e);
            }
            var whNow = driver.WindowHandles.ToList();
            // A missing key throws KeyNotFoundException, and a stored value of another type makes
            // the cast fail.
            var whThen = ((IReadOnlyCollection<object>)vars["WindowHandles"]).ToList();
            if (whNow.Count > whThen.Count)
            {
                // Example: saved {A}, current {A, B} returns B; with several new windows, the
                // first in Except order is returned.
                return whNow.Except(whThen).First().ToString();
            }
            else
            {
                // With no new window, the first current handle is returned; an empty handle list
                // would make First throw.
                return whNow.First().ToString();
            }
        }
    }
}
