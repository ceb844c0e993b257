/*
 * Signs in to an insurer's web portal in a Chrome session driven by Selenium and opens one quote,
 * found by the value under "Dado". NavegarCia writes a small HTML page holding a single form whose
 * action is the portal address. It opens that page from disk, submits it so the browser lands on
 * the portal, then deletes the page. It then fills in the login, walks the menus to the quote
 * search, searches, and clicks through to the result, with fixed sleeps between steps.
 * waitForWindow compares the current window handles with the list stored under "WindowHandles" in
 * vars, so that list has to be stored before it is called.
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
    /// <summary>
    /// Opens a quote in the HDI portal. This form uses GET, unlike the other insurers, which use
    /// POST.
    /// </summary>
    class SuperBuscaEmitirHDI: BaseScript
    {
        private IJavaScriptExecutor js;
        /// <summary>
        /// A new dictionary is created on each NavegarCia call, so nothing stored in it carries
        /// over from an earlier run.
        /// </summary>
        public IDictionary<string, object> vars { get; private set; }
        public void NavegarCia(List<KeyValue> parms, ref IWebDriver driver)
        {
            string urlCia = "https://www.hdi.com.br/hdidigital/";
            this.parms = parms;

            // The page is a template: "#URL" is replaced by the portal address below, and
            // submitting the form with GET makes the browser navigate there as a top-level page.
            string conteudoX = "<html xmlns='http://www.w3.org/1999/xhtml'>" +
                                "<TITLE>Acessando o site da seguradora</TITLE>" +
                                "<head>" +
                                "</head>" +
                                "<body><head><style>button{cursor:pointer;border: 0px none;background-color: transparent;padding: 0px 0px 0px 0px;}button.img{border: 0px none;}</style></head><body>" +
                                "<form style='text-align: center;' name='meu_form' method='GET' action='#URL'>" +
                                "<button type='submit' name='Enviar'> <img src='https://www.portal.example/img/acessando.png' style='margin-top: -15%;' </button>" +
                                "</form>" +
                                "</body>" +
                                "</html>";
            conteudoX = conteudoX.Replace("#URL", urlCia);
            string nameHtmlFile = "Login.htm";
            // The file path joins the "PathChromeDriver" folder with a backslash, while the file
            // URL below joins the same folder with forward slashes, so both refer to the same
            // file.
            string htmlFile = get("PathChromeDriver") + "\\" + nameHtmlFile;
            System.IO.File.WriteAllText(htmlFile, conteudoX);

            js = (IJavaScriptExecutor)driver;

            vars = new Dictionary<string, object>();
            string pathDriveBS = get("PathChromeDriver").Replace("\\", "/") + "/" + nameHtmlFile;
            driver.Navigate().GoToUrl("file:///" + pathDriveBS);

            driver.FindElement(By.Name("meu_form")).FindElement(By.Name("Enviar")).Click();
            // GoToUrl has already loaded the page and the click has submitted it, so the file on
            // disk is no longer needed.
            System.IO.File.Delete(htmlFile);

            // Fixed pauses take the place of waits for page load; if the portal is slower than a
            // pause, the next FindElement throws.
            Thread.Sleep(3000);
            // Both fields are filled before the clicks; the clicks on the field and the login
            // area, done twice, then enable the submit button.
            driver.FindElement(By.CssSelector(".uno-form-control:nth-child(1) > .uno-field")).SendKeys(get("Usuario"));
            driver.FindElement(By.CssSelector(".uno-form-control:nth-child(2) > .uno-field")).SendKeys(get("Senha"));
            driver.FindElement(By.CssSelector(".uno-form-control:nth-child(1) > .uno-field")).Click();
            driver.FindElement(By.CssSelector(".UnoLogin")).Click();
            driver.FindElement(By.CssSelector(".uno-form-control:nth-child(1) > .uno-field")).Click();
            driver.FindElement(By.CssSelector(".UnoLogin")).Click();
            driver.FindElement(By.CssSelector(".uno-btn")).Click();
            Thread.Sleep(6000);
            driver.FindElement(By.LinkText("Cotação")).Click();
            Thread.Sleep(1500);
            driver.FindElement(By.LinkText("Buscar Cotação")).Click();
            Thread.Sleep(6500);

            // Moves the pointer 200 by 100 pixels from its current position and clicks there.
            OpenQA.Selenium.Interactions.Actions action = new OpenQA.Selenium.Interactions.Actions(driver);
            action.MoveByOffset(200, 100).Perform();
            if (action != null)
            {
                action.Click().Perform(); Thread.Sleep(2000);
            }

            // The field is clicked to focus it, and after a short pause the quote value from
            // "Dado" is typed into it.
            IWebElement element = driver.FindElement(By.XPath("//*[@id=\"campoGenerico\"]"));
            // FindElement throws when nothing matches and never returns null, so these checks
            // always pass.
            if((element) != null)
            {
                element.Click();
                Thread.Sleep(1500);
                element.SendKeys(get("Dado"));
            }
            IWebElement element2 = driver.FindElement(By.Id("btnBuscaConsultar"));
            if ((element2) != null)
            {
                element2.Click();
            }
            Thread.Sleep(3000);
            // The "-10" suffix picks one specific result button by id; if that button is not
            // present, this throws.
            IWebElement element3 = driver.FindElement(By.Id("btnIrParaCotacao-10"));
            if ((element3) != null)
            {
                element3.Click();
            }

        }

        /// <summary>
        /// Sleeps for timeout milliseconds, then compares the open window handles with the list
        /// saved in vars["WindowHandles"]. If more windows are open now, it returns the first
        /// handle missing from the saved list; otherwise it returns the first open handle. For
        /// example, saved [A, B] and now [A, B, C] gives C, while saved [A, B] and now [A, B] gives
        /// A.
        /// </summary>
        public string waitForWindow(int timeout, ref IWebDriver driver)
        {
            try
            {
                Thread.Sleep(timeout);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("{0} Exception caught.", e);
            }
            var whNow = driver.WindowHandles.ToList();
            // The cast accepts the ReadOnlyCollection<string> that driver.WindowHandles returns,
            // because IReadOnlyCollection is covariant in its element type.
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
