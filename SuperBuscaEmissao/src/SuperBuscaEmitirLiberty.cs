/*
 * Drives a Chrome session with Selenium into an insurer's broker portals. Each entry point writes
 * a small HTML page whose form posts to a portal address, opens it from disk, submits it and
 * deletes it, which leaves the browser on the portal page. NavegarCia stops there. NavegarCiaNovo
 * goes on to sign in, open a product link chosen by "CiaIRB", switch to the window that link
 * opened, pick an agency, search for the quote under "Dado" and open it. The window switch works
 * because NavegarCiaNovo saves the handles in vars before the click, and waitForWindow compares
 * against them.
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
    /// Liberty has two entry points: NavegarCia only opens the old login page, NavegarCiaNovo signs
    /// in to the new portal and opens quote "Dado".
    /// </summary>
    class SuperBuscaEmitirLiberty : BaseScript
    {
        private IJavaScriptExecutor js;
        /// <summary>
        /// A new dictionary is created on every call to either entry point, which replaces anything
        /// an earlier call stored.
        /// </summary>
        public IDictionary<string, object> vars { get; private set; }
        public void NavegarCia(List<KeyValue> parms, ref IWebDriver driver)
        {
            string urlCia = "https://meuespacocorretor.libertyseguros.com.br/Inicio/login.aspx";
            this.parms = parms;

            // Submitting this form sends the browser to the address put in place of "#URL", using
            // POST.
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
            // The file path joins the folder with a backslash, and the file URL below joins it
            // with forward slashes, so both name the same Login.htm.
            string htmlFile = get("PathChromeDriver") + "\\" + nameHtmlFile;
            System.IO.File.WriteAllText(htmlFile, conteudoX);

            js = (IJavaScriptExecutor)driver;

            vars = new Dictionary<string, object>();
            string pathDriveBS = get("PathChromeDriver").Replace("\\", "/") + "/" + nameHtmlFile;
            driver.Navigate().GoToUrl("file:///" + pathDriveBS);

            driver.FindElement(By.Name("meu_form")).FindElement(By.Name("Enviar")).Click();
            // The file is removed right after the submit, and each later call writes the same file
            // name again.
            System.IO.File.Delete(htmlFile);
        }
        /// <summary>
        /// Which product link is used depends on "CiaIRB" ("5185", "51851", "51852"); with any
        /// other value no link is clicked and waitForWindow returns the first open window.
        /// </summary>
        public void NavegarCiaNovo(List<KeyValue> parms, ref IWebDriver driver)
        {
            string urlCia = "https://novomeuespacocorretor.libertyseguros.com.br/home";
            this.parms = parms;

            // Same template as NavegarCia, but pointing at the newer portal address.
            string conteudoX = "<html xmlns='http://www.w3.org/1999/xhtml'>" +
                                "<TITLE>Acessando o site da seguradora</TITLE>" +
                                "<head>" +
                                "</head>" +
                                "<body><head><style>button{cursor:pointer;border: 0px none;background-color: transparent;padding: 0px 0px 0px 0px;}button.img{border: 0px none;}</style></head><body>" +
                                "<form style='text-align: center;' name='meu_form' method='POST' action='#URL'>" +
                                "<button type='submit' name='Enviar'> <img src='https://www.portal.example/img/acessando.png' </button>" +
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
            System.IO.File.Delete(htmlFile);

            // Each fixed sleep waits for the next page; the following FindElement throws if its
            // element has not appeared by then.
            Thread.Sleep(1000);
            driver.FindElement(By.LinkText("Entrar no novo Meu Espaço Corretor")).Click();
            Thread.Sleep(2000);
            // Credentials come from the "Usuario" and "Senha" values. The password field is
            // clicked to focus it before typing, and the form is sent with its submit label.
            driver.FindElement(By.Name("username")).SendKeys(get("Usuario"));
            driver.FindElement(By.Id("1-password")).Click();
            driver.FindElement(By.Id("1-password")).SendKeys(get("Senha"));
            driver.FindElement(By.CssSelector(".auth0-label-submit")).Click();
            Thread.Sleep(5000);
            // Opens the product menu, so the quote links tested below can be found.
            driver.FindElement(By.CssSelector(".product-menu > .coh-menu-list-item > .coh-link")).Click();
            Thread.Sleep(2000);

            // The handles are saved before the link click so waitForWindow can tell which window
            // the click opened.
            vars["WindowHandles"] = driver.WindowHandles;
            // At most one branch runs, and "CiaIRB" is read again for each test. For example,
            // "51851" fails the first comparison and clicks the second link.
            if (get("CiaIRB") == "5185")
            {
                driver.FindElement(By.LinkText("Consultar cotação - Liberty")).Click();
            }
            else if (get("CiaIRB") == "51851")
            {
                driver.FindElement(By.LinkText("Consultar cotação - Aliro")).Click();
            }
            else if (get("CiaIRB") == "51852")
            {
                driver.FindElement(By.LinkText("Consultar cotação - Affinity")).Click();
            }

            // After a two-second wait, the handle returned is the newly opened window if the click
            // opened one, and the first open handle otherwise.
            vars["win6937"] = waitForWindow(2000, ref driver);
            Thread.Sleep(2000);
            // All following steps run in the window found above.
            driver.SwitchTo().Window(vars["win6937"].ToString());

            // Picks the first agency that is not the "Selecione" placeholder; if the list is
            // absent or selection fails, the routine goes on with whatever is selected.
            try
            {
                IWebElement element = driver.FindElement(By.Id("ddlAgency"));
                if ((element) != null)
                {
                    element.Click();
                    // The XPath starts with "//", so it searches the whole page; it still only
                    // matches options of ddlAgency.
                    IList<IWebElement> AllDropDownList =element.FindElements(By.XPath("//*[@id=\"ddlAgency\"]/option"));
                    // Each option text is logged until the first non-placeholder is found. With
                    // options Selecione, 0012, 0034, the loop logs two texts and clicks 0012.
                    int count = AllDropDownList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        Comum.log("AllDropDownList[i].Text= ["+ AllDropDownList[i].Text+"]");
                        if (AllDropDownList[i].Text != "Selecione")
                        {
                            AllDropDownList[i].Click();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //Não conseguiu selecionar a agencia
            }


            // Clicking Acessar goes on with whichever agency is selected at this point, including
            // none if the block above failed.
            driver.FindElement(By.Id("Acessar")).Click();
            Thread.Sleep(3000);
            // The query-type list is a styled dropdown, so its span is clicked to open it before
            // its .active-result entries can be picked.
            driver.FindElement(By.CssSelector("#cboTipoConsulta_chosen span")).Click();
            // Picks the first entry of the query-type list.
            driver.FindElement(By.CssSelector(".active-result:nth-child(1)")).Click();
            driver.FindElement(By.Id("txtCotacaoCodigo")).Click();
            // The quote value from "Dado" is typed into the code field after a click focuses it.
            driver.FindElement(By.Id("txtCotacaoCodigo")).SendKeys(get("Dado"));
            Thread.Sleep(1000);
            driver.FindElement(By.Id("btnConsultar")).Click();
            Thread.Sleep(2000);
            // Selects the radio button in the first result row; if no row is found, this throws.
            IWebElement element2 = driver.FindElement(By.XPath("//*[@id=\"GridConsultaCotacaoAuto\"]/tbody/tr/td[1]/input"));
            if ((element2) != null)
            {
                element2.Click();
            }
            Thread.Sleep(1000);
            // Each button is looked up only after the previous click and a pause; if it has not
            // appeared by then, FindElement throws.
            driver.FindElement(By.Id("btnBotoesConsulta")).Click();
            Thread.Sleep(2000);
            driver.FindElement(By.Id("btnBotoesConsultaCotacao")).Click();
            Thread.Sleep(2000);
            // The pointer is only moved over the coverage button, not clicked, and the routine
            // ends there.
            IWebElement element3 = driver.FindElement(By.XPath("//*[@id=\"btnShowModalCoberturas\"]"));
            // MoveToElement only queues the move, and Perform sends it to the browser.
            Actions actions = new OpenQA.Selenium.Interactions.Actions(driver);
            actions.MoveToElement(element3);
            actions.Perform();
        }

        /// <summary>
        /// Sleeps for timeout milliseconds, then checks whether more windows are open than were
        /// saved in vars["WindowHandles"]. If so, it returns the first handle that is not in the
        /// saved list. For example, saved [W1] and now [W1, W2] returns W2. In this file,
        /// NavegarCiaNovo stores that list just before the call.
        /// </summary>
        public string waitForWindow(int timeout, ref IWebDriver driver)
        {
            try
            {
                // The timeout is in milliseconds, as Thread.Sleep takes it, and gives a new window
                // time to open before the handles are compared.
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
                // With no new window, the first handle is returned, which can be the window
                // already in use.
                return whNow.First().ToString();
            }
        }
    }
}
