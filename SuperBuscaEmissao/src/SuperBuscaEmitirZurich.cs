/*
 * Drives an already open Selenium browser into a partner portal and searches a quote number held
 * in Dado. NavegarCia writes a temporary local page whose form POSTs to the login URL, submits it,
 * deletes the file and then logs in with the Usuario and Senha values. It then takes one of two
 * routes chosen by Ramo: 531 opens a calculation search, and 114 opens a document search and
 * expands the result. NavegarCia also creates the vars dictionary that waitForWindow reads, so it
 * must be called first.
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
    class SuperBuscaEmitirZurich: BaseScript
    {
        private IJavaScriptExecutor js;
        /// <summary>
        /// Replaced by an empty dictionary on each NavegarCia call; waitForWindow needs a caller to
        /// have stored a window handle list under WindowHandles.
        /// </summary>
        public IDictionary<string, object> vars { get; private set; }
        public void NavegarCia(List<KeyValue> parms, ref IWebDriver driver)
        {
            string urlCia = "https://espacoparceiros.zurich.com.br/Login/Index?ReturnUrl=%2fLogin%2fLogOut";
            this.parms = parms;

            // The form POSTs to #URL, so clicking its button reaches the login page as a form
            // submission.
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
            string htmlFile = get("PathChromeDriver") + "\\" + nameHtmlFile;
            System.IO.File.WriteAllText(htmlFile, conteudoX);

            js = (IJavaScriptExecutor)driver;

            vars = new Dictionary<string, object>();
            string pathDriveBS = get("PathChromeDriver").Replace("\\", "/") + "/" + nameHtmlFile;
            driver.Navigate().GoToUrl("file:///" + pathDriveBS);

            driver.FindElement(By.Name("meu_form")).FindElement(By.Name("Enviar")).Click();
            // Only the disk copy goes; the browser already has the page open.
            System.IO.File.Delete(htmlFile);

            Thread.Sleep(3000);
            driver.FindElement(By.Name("txtUsuario")).Click();
            driver.FindElement(By.Name("txtUsuario")).SendKeys(get("Usuario"));
            driver.FindElement(By.Name("txtPassword")).Click();
            driver.FindElement(By.Name("txtPassword")).SendKeys(get("Senha"));
            Thread.Sleep(500);
            driver.FindElement(By.CssSelector(".hero-form-submit__btn")).Click();
            // Long pause for the landing page, whose tiles are then picked by position.
            Thread.Sleep(9000);

            if (get("Ramo") == "531")
            {
                // nth-child(1) selects the first tile in its parent, so a change in tile order
                // opens another product.
                driver.FindElement(By.CssSelector(".box-item:nth-child(1) .box-item__title")).Click();
                Thread.Sleep(4000);
                driver.FindElement(By.Id("btnAbrirCalc")).Click();
                Thread.Sleep(1000);
                driver.FindElement(By.Id("txtNumeroCalculo")).Click();
                driver.FindElement(By.Id("txtNumeroCalculo")).SendKeys(get("Dado"));
                driver.FindElement(By.Id("btnPesquisar")).Click();
                // After the search click, the pointer is moved onto the search button and then
                // onto the body element, leaving it on the body when the method returns.
                IWebElement element = driver.FindElement(By.Id("btnPesquisar"));
                Actions actions1 = new Actions(driver);
                actions1.MoveToElement(element).Perform();
               
                IWebElement element2 = driver.FindElement(By.TagName("body"));
                Actions actions2 = new Actions(driver);
                actions2.MoveToElement(element2, 0, 0).Perform();

            }
            else if(get("Ramo")== "114")
            {
                // Uses the sixth tile instead of the first.
                driver.FindElement(By.CssSelector(".box-item:nth-child(6) .box-item__title")).Click();

                Thread.Sleep(4000);
                driver.FindElement(By.LinkText("Consulta")).Click();
                Thread.Sleep(500);
                driver.FindElement(By.LinkText("Consulta Documentos")).Click();
                // Ten-second wait for the document search page before its accordion is expanded.
                Thread.Sleep(10000);
                driver.FindElement(By.CssSelector(".accordion-title")).Click();
                Thread.Sleep(1000);
                driver.FindElement(By.Id("Cotacao")).Click();
                Thread.Sleep(1000);
                driver.FindElement(By.Id("Cotacao")).SendKeys(get("Dado"));
                Thread.Sleep(1000);
                driver.FindElement(By.Id("btn-submit-form")).Click();
                // Eight seconds for the search results to load before the closed-section check.
                Thread.Sleep(8000);

                // Optional step: if no closed accordion title exists, FindElement throws and the
                // empty catch ignores it, so the method ends normally either way.
                try
                {
                    IWebElement btnAberto = driver.FindElement(By.CssSelector(".closed .accordion-title"));
                    if (btnAberto!=null)
                    {
                        btnAberto.Click();
                        Thread.Sleep(1000);
                    }
                }
                catch (Exception)
                {
                   
                }
            }

            
        }
        /// <summary>
        /// Sleeps timeout milliseconds, then returns the first handle missing from
        /// vars["WindowHandles"]; for example, saved {A} and current {A, B} give B, and with no new
        /// window it returns the first current handle.
        /// </summary>
        public string waitForWindow(int timeout, ref IWebDriver driver)
        {
            try
            {
                // A negative timeout other than -1 throws ArgumentOutOfRangeException, which is
                // logged before the handles are compared.
                Thread.Sleep(timeout);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("{0} Exception caught.", e);
            }
            var whNow = driver.WindowHandles.ToList();
            var whThen = ((IReadOnlyCollection<object>)vars["WindowHandles"]).ToList();
            if (whNow.Count > whThen.Count)
            {
                return whNow.Except(whThen).First().ToString();
            }
            else
            {
                return whNow.First().ToString();
            }
        }
    }
}
