/*
 * Drives a Selenium browser through three web portals to look up an existing quote or calculation
 * by the number passed in Dado. Each class follows the same path in NavegarCia. It writes a
 * throwaway Login.htm whose form posts to the portal, opens and submits it, and deletes it. It
 * then logs in with Usuario and Senha and branches on Ramo being 531 or 114 to reach a search page
 * and submit the number. Settings come from the parms list stored on the instance through get, and
 * where a link opens a new window the current handles are saved in vars first so waitForWindow can
 * diff against that snapshot.
 */
namespace SuperBuscaEmissao {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OpenQA.Selenium;
    using System.Threading;
    using OpenQA.Selenium.Interactions;
    using OpenQA.Selenium.Remote;
    using Scripts;

    /// <summary>
    /// Portal flow where the login form sits in a second window opened from the home page, and both
    /// Ramo paths reach their search page through a menu and then an embedded frame.
    /// </summary>
    internal class SuperBuscaEmitirTokio : BaseScript {
        IJavaScriptExecutor js;
        /// <summary>
        /// Per-run scratch state recreated by NavegarCia. It holds the WindowHandles snapshot taken
        /// before a new window opens and the handle later picked by waitForWindow, so waitForWindow
        /// must only run after that snapshot is stored.
        /// </summary>
        public IDictionary<String, Object> vars { get; private set; }

        /// <summary>
        /// Runs the whole scripted session on the caller's driver, and any Ramo other than 531 or
        /// 114 stops once the menu is open. None of these lookups is guarded, so a missing element
        /// ends the method with Selenium's exception.
        /// </summary>
        public void NavegarCia(List<KeyValue> parms, ref IWebDriver driver) {
                // 1
            String urlCia = "https://www.tokiomarine.com.br/";
            this.parms = parms;
            // Launch page template: a form named meu_form with one submit button named Enviar,
            // posting to the #URL placeholder that the next line replaces with the portal address.
            String filetext = "<html xmlns='http://www.w3.org/1999/xhtml'><TITLE>Acessando o site da seguradora</TITLE><head></head><body><head><style>button{cursor:pointer;border: 0px none;background-color: transparent;padding: 0px 0px 0px 0px;}button.img{border: 0px none;}</style></head><body><form style='text-align: center;' name='meu_form' method='POST' action='#URL'><button type='submit' name='Enviar'> <img src='https://www.calcportal.example/img/SC_acessando.png' style='margin-top: -15%;' </button></form></body></html>";
            filetext = filetext.Replace("#URL", urlCia);
            String nameHtmlFile = @"Login.htm";
            // The file goes into the directory given by PathChromeDriver under a fixed name, so a
            // later run overwrites the same file.
            String htmlFile = @get("PathChromeDriver") + "\\" + nameHtmlFile; 
            System.IO.File.WriteAllText(htmlFile, filetext);
            this.js = (IJavaScriptExecutor) driver;
            vars = new Dictionary<String, Object>();
            
            String urlFile2 = @get("PathChromeDriver").Replace("\\","/") + "/" + nameHtmlFile; 
            driver.Navigate().GoToUrl("file:///" + urlFile2);
            // Submitting the form sends a POST to the portal address, so the browser leaves the
            // local file for the portal's page.
            driver.FindElement(By.Name("meu_form")).FindElement(By.Name("Enviar")).Click();

            // The local file is only needed until the form is submitted, so it is removed right
            // after the click.
            System.IO.File.Delete(htmlFile); 

            // Fixed pauses stand in for page-load waits throughout; if a page is slower than the
            // pause, the next FindElement throws.
            Thread.Sleep(3000);
            // 2 
            vars["WindowHandles"] = driver.WindowHandles;
            // 3
            driver.FindElement(By.CssSelector("li:nth-child(3) > .mr-md-4 > span > b")).Click();
            // 4 
            vars["win7908"] = waitForWindow(2000, ref driver);
            // 5 
            driver.SwitchTo().Window(vars["win7908"].ToString());
            // 6 
            driver.FindElement(By.Id("idToken1")).Click();
            // 7 
            driver.FindElement(By.Id("idToken1")).SendKeys(@get("Usuario"));
            // 8 
            driver.FindElement(By.Id("idToken2")).Click();
            // 9 
            driver.FindElement(By.Id("idToken2")).SendKeys(@get("Senha"));
            // 10 
            driver.FindElement(By.Id("loginButton_0")).Click();
            // 11 
            Thread.Sleep(2000);
            // After the login button, the welcome element and then the menu toggle are clicked,
            // with pauses so the menu is open before the Ramo branch picks an entry.
            driver.FindElement(By.CssSelector(".icons-welcome")).Click();
            Thread.Sleep(1000);
            // 12
            driver.FindElement(By.CssSelector("#layout_242 > .menu-toggle")).Click();
            Thread.Sleep(1000);

            // 13  
            if(get("Ramo")=="531")  {

                driver.FindElement(By.LinkText("Individual")).Click();
                Thread.Sleep(1000);
                //14
                driver.FindElement(By.LinkText("Consultar Cotações")).Click();
                Thread.Sleep(2000);
                // 15
                driver.SwitchTo().Frame(0);
                // 16
                driver.FindElement(By.LinkText("Consulta Cpf/Cnpj ou Cálculo")).Click();
                Thread.Sleep(2000);
                // These lookups run inside the first frame selected above by index 0; the number
                // from Dado is typed into the cotacao field and the active tab's button is
                // pressed.
                driver.FindElement(By.Id("cotacao")).Click();
                driver.FindElement(By.Id("cotacao")).SendKeys(@get("Dado"));
                driver.FindElement(By.CssSelector(".active .btn")).Click();
                // The same button is looked up again after the click and the pointer is moved over
                // it with an Actions chain.
                IWebElement element1 = driver.FindElement(By.CssSelector(".active .btn"));
                Actions builder1 = new Actions(driver);
                builder1.MoveToElement(element1).Perform();
            } else if(get("Ramo")=="114"){
                driver.FindElement(By.LinkText("Residencial")).Click();
                Thread.Sleep(1000);
                // Link located by its position in the submenu rather than by its text, so it
                // depends on the menu's layout.
                driver.FindElement(By.XPath("//*[@id=\"item_0_subitem_1_0\"]/div[2]/div[1]/ul/li[2]/a")).Click();
                Thread.Sleep(2000);
                // 15
                driver.SwitchTo().Frame(0);
                // 16
                driver.FindElement(By.LinkText("Consulta Cpf/Cnpj ou Cálculo")).Click();
                // From here the steps match the 531 branch: frame 0, the same search link, the
                // cotacao field and the active button.
                Thread.Sleep(2000);
                driver.FindElement(By.Id("cotacao")).Click();
                driver.FindElement(By.Id("cotacao")).SendKeys(@get("Dado"));
                driver.FindElement(By.CssSelector(".active .btn")).Click();
                IWebElement element2 = driver.FindElement(By.CssSelector(".active .btn"));
                Actions builder2 = new Actions(driver);
                builder2.MoveToElement(element2).Perform();
            }
        }
        /// <summary>
        /// Sleeps for timeout milliseconds, then compares the current window handles with the
        /// snapshot in vars["WindowHandles"] and returns the first handle that is new. For example,
        /// snapshot [A] and now [A, B] gives B.
        /// </summary>
        public string waitForWindow(int timeout, ref IWebDriver driver) {
            try {
                System.Threading.Thread.Sleep(timeout);
            } catch (Exception e) {
                Console.WriteLine("{0} Exception caught.", e);
            }
            // Handles are strings, so Except compares them by value even though both lists are
            // typed as object.
            var whNow = driver.WindowHandles.ToList<object>();
            // The cast works because IReadOnlyCollection is covariant; if no snapshot was stored,
            // the dictionary indexer throws KeyNotFoundException.
            var whThen = ((IReadOnlyCollection<object>)vars["WindowHandles"]).ToList();
            if(whNow.Count > whThen.Count) {
                return whNow.Except(whThen).First().ToString();
            } else {
                // With no extra window, for example snapshot [A] and now [A], the first handle the
                // driver lists is returned.
                return whNow.First().ToString();
            }
        }
    }

    /// <summary>
    /// Portal flow where login happens on the first page after an optional consent button, and each
    /// Ramo opens its tool from a list of links in a new window.
    /// </summary>
    internal class SuperBuscaEmitirSOMPO : BaseScript {
        IJavaScriptExecutor js;
        public IDictionary<String, Object> vars { get; private set; }

        /// <summary>
        /// Same launch-page sequence as the first class, followed by a login form whose fields are
        /// found by id through XPath.
        /// </summary>
        public void NavegarCia(List<KeyValue> parms, ref IWebDriver driver) {
            String urlCia = "https://robocotadores.sompo.com.br/RoboCotadores_Th/Login.aspx";
            this.parms = parms;
            String filetext = "<html xmlns='http://www.w3.org/1999/xhtml'><TITLE>Acessando o site da seguradora</TITLE><head></head><body><head><style>button{cursor:pointer;border: 0px none;background-color: transparent;padding: 0px 0px 0px 0px;}button.img{border: 0px none;}</style></head><body><form style='text-align: center;' name='meu_form' method='POST' action='#URL'><button type='submit' name='Enviar'> <img src='https://www.calcportal.example/img/SC_acessando.png' style='margin-top: -15%;' </button></form></body></html>";
            filetext = filetext.Replace("#URL", urlCia);
            String nameHtmlFile = @"Login.htm";
            String htmlFile = @get("PathChromeDriver") + "\\" + nameHtmlFile; 
            System.IO.File.WriteAllText(htmlFile, filetext);
            this.js = (IJavaScriptExecutor) driver;
            vars = new Dictionary<String, Object>();
            
            String urlFile2 = @get("PathChromeDriver").Replace("\\","/") + "/" + nameHtmlFile; 
            driver.Navigate().GoToUrl("file:///" + urlFile2);
            driver.FindElement(By.Name("meu_form")).FindElement(By.Name("Enviar")).Click();

            System.IO.File.Delete(htmlFile); 

            Thread.Sleep(2000);
            //Clicar "Estou de acordo"
            try{
                // The consent button may not appear; FindElement then throws and the empty catch
                // lets the login continue.
                IWebElement btnOk =    driver.FindElement(By.XPath("//*[@id=\"onetrust-accept-btn-handler\"]")); 
                if (btnOk != null) {
                btnOk.Click();
                }
            }catch(Exception ex) {}
            Thread.Sleep(1000);

            //preencher login
            IWebElement inputLogin = driver.FindElement(By.XPath("//*[@id=\"inputLogin\"]")); //inputLogin
            if (inputLogin != null) {
                inputLogin.Click();
                inputLogin.SendKeys(@get("Usuario"));
            }

            //preencher senha
            IWebElement inputPassword = driver.FindElement(By.XPath("//*[@id=\"inputPassword\"]"));
            if (inputPassword != null) {
                inputPassword.Click();
                inputPassword.SendKeys(@get("Senha"));
            }

            //Clicar em login
            IWebElement btnLogin = driver.FindElement(By.XPath("//*[@id=\"wt33_SompoWeb_Theme_wt12_block_OutSystemsUIWeb_wt13_block_wtContent_wtContent_wtMainContent_OutSystemsUIWeb_wt32_block_wtColumn2_OutSystemsUIWeb_wt17_block_wtContent_wtAcessarButton\"]"));
                // Login button located by its full generated id; the long pause that follows gives
                // the page with the tool list time to load.
                if (btnLogin != null){
                    btnLogin.Click();
                }
            // Both branches save the handle snapshot just before clicking a tool link, so
            // waitForWindow can spot the window that click opens. If none opens, the first listed
            // handle is used and later lookups run there.
            Thread.Sleep(7000);            
            
            // 13  
            if(get("Ramo")=="531")  {
                // 2 
                vars["WindowHandles"] = driver.WindowHandles;
                // 3
               driver.FindElement(By.XPath("//*[@id=\"RoboCotadores_Th_wt2_block_SompoWeb_Theme_wt12_block_OutSystemsUIWeb_wt13_block_wtContent_wtContent_wtMainContent_wtListRecordsCotadores_ctl00_wt1\"]/div")).Click();
                // 4 
                vars["win3479"] = waitForWindow(3000, ref driver);
                // 5 
                driver.SwitchTo().Window(vars["win3479"].ToString());
                // Inside the new window, the fourth list item opens a search form; Dado goes into
                // NumCalculo and btnFiltrar submits it.
                Thread.Sleep(2000);
                driver.FindElement(By.CssSelector("li:nth-child(4) span")).Click();
                Thread.Sleep(2000);
                IWebElement numCalculo = driver.FindElement(By.Id("NumCalculo"));
                if(numCalculo != null) {
                    numCalculo.Click();
                    numCalculo.SendKeys(@get("Dado"));
                }
                driver.FindElement(By.Id("btnFiltrar")).Click();
            }else if(get("Ramo")=="114") {
                 // 2 
                vars["WindowHandles"] = driver.WindowHandles;
                // 3
                driver.FindElement(By.CssSelector("#RoboCotadores_Th_wt2_block_SompoWeb_Theme_wt12_block_OutSystemsUIWeb_wt13_block_wtContent_wtContent_wtMainContent_wtListRecordsCotadores_ctl08_wt1 > .Itens")).Click();
                // 4 
                vars["win6104"] = waitForWindow(3000, ref driver);
                // 5 
                driver.SwitchTo().Window(vars["win6104"].ToString());
                // In the tool's window, the consultation menu is opened before the consulta_ramo
                // select becomes usable.
                Thread.Sleep(2000);
                driver.FindElement(By.Id("menuconsulta")).Click();
                Thread.Sleep(2000);
                driver.FindElement(By.Id("consulta_ramo")).Click();
                {
                    var dropdown = driver.FindElement(By.Id("consulta_ramo"));
                    // The relative XPath searches only inside this select and matches an option
                    // whose full text is exactly Residencial.
                    dropdown.FindElement(By.XPath(".//option[. = 'Residencial']")).Click();
                }
                // The code from Dado goes into codigoPedido, and the first default-styled button
                // submits the search.
                driver.FindElement(By.Id("codigoPedido")).Click();
                driver.FindElement(By.Id("codigoPedido")).SendKeys(@get("Dado"));
                driver.FindElement(By.CssSelector(".btn-default:nth-child(1)")).Click();
                Thread.Sleep(2000);
            } 
        }
        /// <summary>
        /// Same logic as the first class's waitForWindow: it returns the new handle compared with
        /// the vars snapshot, or the first listed handle when nothing was added.
        /// </summary>
        public string waitForWindow(int timeout, ref IWebDriver driver) {
            try {
                System.Threading.Thread.Sleep(timeout);
            } catch (Exception e) {
                Console.WriteLine("{0} Exception caught.", e);
            }
            var whNow = driver.WindowHandles.ToList<object>();
            var whThen = ((IReadOnlyCollection<object>)vars["WindowHandles"]).ToList();
            if(whNow.Count > whThen.Count) {
                return whNow.Except(whThen).First().ToString();
            } else {
                return whNow.First().ToString();
            }
        }
    }

    /// <summary>
    /// Portal flow with a two-step login, user first and then password, followed by closing any of
    /// several pop-ups before the Ramo branch.
    /// </summary>
    internal class SuperBuscaEmitirBradesco : BaseScript {
        IJavaScriptExecutor js;
        public IDictionary<String, Object> vars { get; private set; }

        /// <summary>
        /// Most steps after login sit in try blocks with empty catches, so a missing element is
        /// skipped and the run carries on. Only the unguarded lookups can end the method with an
        /// exception.
        /// </summary>
        public void NavegarCia(List<KeyValue> parms, ref IWebDriver driver) {
            String urlCia = "https://wwws.bradescoseguros.com.br/100Corretor/br/home/default.asp?site=bs";
            this.parms = parms;
            String filetext = "<html xmlns='http://www.w3.org/1999/xhtml'><TITLE>Acessando o site da seguradora</TITLE><head></head><body><head><style>button{cursor:pointer;border: 0px none;background-color: transparent;padding: 0px 0px 0px 0px;}button.img{border: 0px none;}</style></head><body><form style='text-align: center;' name='meu_form' method='POST' action='#URL'><button type='submit' name='Enviar'> <img src='https://www.calcportal.example/img/SC_acessando.png' style='margin-top: -15%;' </button></form></body></html>";
            filetext = filetext.Replace("#URL", urlCia);
            String nameHtmlFile = @"Login.htm";
            String htmlFile = @get("PathChromeDriver") + "\\" + nameHtmlFile; 
            System.IO.File.WriteAllText(htmlFile, filetext);
            this.js = (IJavaScriptExecutor) driver;
            vars = new Dictionary<String, Object>();
            
            String urlFile2 = @get("PathChromeDriver").Replace("\\","/") + "/" + nameHtmlFile; 
            driver.Navigate().GoToUrl("file:///" + urlFile2);
            driver.FindElement(By.Name("meu_form")).FindElement(By.Name("Enviar")).Click();

            System.IO.File.Delete(htmlFile); 

            // The login starts on the user field; the headline is clicked between focusing that
            // field and typing into it.
            Thread.Sleep(1000);
            // 3 click id=CpfCnpjOuUsuario
            driver.FindElement(By.Id("CpfCnpjOuUsuario")).Click();
            // 4 click css
            driver.FindElement(By.CssSelector(".headline")).Click(); //Logar CpfCnpjOuUsuario
            //5 CpfCnpjOuUsuario
            driver.FindElement(By.Id("CpfCnpjOuUsuario")).SendKeys(@get("Usuario"));
            Thread.Sleep(250);
            //6 navegacao-Login-Proximo
            driver.FindElement(By.Id("tag_Home_Login-proximo")).Click();

            // After the next button the password panel appears; the label is clicked twice before
            // the senha field is filled.
            Thread.Sleep(1000);
            driver.FindElement(By.CssSelector(".show-hide-pnegnovo > label:nth-child(4)")).Click();
            driver.FindElement(By.CssSelector(".show-hide-pnegnovo > label:nth-child(4)")).Click();
            driver.FindElement(By.Id("senha")).Click();
            driver.FindElement(By.Id("senha")).SendKeys(@get("Senha"));
            Thread.Sleep(250);
            driver.FindElement(By.Id("tag_Home_Login-entrar")).Click();
            // Long pause after the enter button, so the post-login page and its pop-ups have
            // loaded before the closing attempts.
            Thread.Sleep(7000);

            // Reused by every optional step below; each step overwrites it before use.
            IWebElement elemento;

            // Three optional pop-up close buttons are tried in turn; each one that is absent
            // throws and is skipped by its empty catch.
            try {
                elemento = driver.FindElement(  By.CssSelector("#modal-comunicacao-de881faa-917a-4175-b3c9-fd914cb3c23e .icon-nav-fechar"));
                if(elemento != null) {
                    elemento.Click();
                    Thread.Sleep(1000);
                }
            }catch(Exception ex) {}

            try {
                elemento = driver.FindElement(By.XPath("/html/body/main/div[4]/div[6]/section/div/div[2]/div/div/div[1]/button"));
                if(elemento != null) {
                    elemento.Click();
                    Thread.Sleep(1000);
                }
            }catch(Exception ex) {}

            try {
                    elemento = driver.FindElement(By.CssSelector("#modal-comunicacao-2cd04508-6d8e-4dcb-8343-15df8aecfe3d .icon-nav-fechar"));
                if(elemento != null) {
                    elemento.Click();
                    Thread.Sleep(500);
                }
            }catch(Exception ex) {}

            if(get("Ramo")=="531") {
                try {
                    // Opens the quote search and moves into its iframe. If either step fails, the
                    // later lookups run in the outer page and their exceptions are swallowed by
                    // their own try blocks.
                    elemento = driver.FindElement(By.Id("auto-consultarcotacoes"));
                    if(elemento != null) {
                        elemento.Click();
                         Thread.Sleep(2000);
                        driver.SwitchTo().Frame( driver.FindElement(By.XPath("/html/body/main/div[4]/div/section/div/iframe")));
                        Thread.Sleep(2000);
                    }
                } catch(Exception ex) {}
                try {
                        elemento = driver.FindElement(By.Id("sucursalCorretor"));
                        if(elemento != null) {
                            elemento.Click();
                            // Options of the sucursalCorretor select are scanned in order, and
                            // each is logged together with the CPD and Suc values.
                            IList<IWebElement> dropDownList = elemento.FindElements(By.XPath(".//option"));
                            int AllDropDownListLength = dropDownList.Count;
                            for (int i = 0; i < AllDropDownListLength; i++)
                            {
                                Comum.log("AllDropDownList[i].Text=" + dropDownList[i].Text + " CPD=" + get("CPD") +"/ Suc=" +get("Suc")); 
                                Comum.log("AllDropDownList[i].Text="+dropDownList[i].Text.Contains(get("CPD") +"/" +get("Suc")));
                                // Picks the first option whose text contains CPD/Suc. For example,
                                // CPD 123 and Suc 45 look for 123/45; with no match nothing is
                                // clicked and the select keeps its current value.
                                if (dropDownList[i].Text.Contains(get("CPD") +"/" +get("Suc")))
                                {
                                    dropDownList[i].Click();
                                    break;
                                }
                            }
                        }
                    } catch(Exception ex) {}
                    try {
                        // Sets the search filter to Número Cotação before the number is typed
                        // below.
                        elemento = driver.FindElement(By.Id("filtroDePesquisa"));
                        if(elemento != null) {
                            //filtroDePesquisa
                            driver.FindElement(By.Id("filtroDePesquisa")).Click();
                            var dropdown = driver.FindElement(By.Id("filtroDePesquisa"));
                            dropdown.FindElement(By.XPath(".//option[. = 'Número Cotação']")).Click();
                        }
                    } catch(Exception ex) {}
                try{
                    // Types Dado into the quote number field and submits; this block runs even if
                    // the filter step above failed.
                    elemento = driver.FindElement(By.Id("input-filtro-searchfield-num-cot"));
                    if(elemento != null) {
                        //input-filtro-searchfield-num-cot
                        driver.FindElement(By.Id("input-filtro-searchfield-num-cot")).Click();
                        driver.FindElement(By.Id("input-filtro-searchfield-num-cot")).SendKeys(@get("Dado"));
                        driver.FindElement(By.Id("btn-filtro-submit")).Click();
                        Thread.Sleep(1000);
                    }
                }catch(Exception ex) {}

            } else if(get("Ramo")=="114") {
                try {
                    // Three menu levels are clicked in order, each optional and followed by a
                    // pause so the next level can render.
                    elemento = driver.FindElement(By.Id("re"));
                    if(elemento != null) {
                        elemento.Click();
                        Thread.Sleep(500);
                    }
                }catch(Exception ex) {}
                
                try {
                    elemento = driver.FindElement(By.Id("re-cotacoes"));
                    if(elemento != null) {
                        elemento.Click();
                        Thread.Sleep(500);
                    }
                }catch(Exception ex) {}

                try {
                    elemento = driver.FindElement(By.Id("re-cotacoes-residencialsobmedida"));
                    if(elemento != null) {
                        elemento.Click();
                        Thread.Sleep(3000);
                    }
                }catch(Exception ex) {}

                // Unlike the steps around it, this frame switch is not guarded, so a missing
                // iframe ends the method with an exception.
                driver.SwitchTo().Frame( driver.FindElement(By.XPath("/html/body/main/div[5]/div/section/div/iframe")));

                try {
                    elemento = driver.FindElement(By.Id("nav-link-dd-C"));
                    if(elemento != null) {
                        elemento.Click();
                        Thread.Sleep(1000);
                    }
                }catch(Exception ex) {}

                // Inside the frame, the calculation search is opened and Dado is typed into
                // formConsulta:cdCalculo.
                driver.FindElement(By.LinkText("Consultar cálculo")).Click();
                Thread.Sleep(1500);
                driver.FindElement(By.Id("formConsulta:cdCalculo")).Click();
                driver.FindElement(By.Id("formConsulta:cdCalculo")).SendKeys(@get("Dado"));

               Thread.Sleep(500);
               try {
                        elemento = driver.FindElement(By.Id("formConsulta:cdSucursal"));
                        if(elemento != null) {
                            elemento.Click();
                            // This XPath begins with //, so it searches the whole page rather than
                            // only inside elemento, and it matches the options of that same select
                            // by id.
                            IList<IWebElement> dropDownList = elemento.FindElements(By.XPath("//*[@id=\"formConsulta:cdSucursal\"]/option"));
                            int AllDropDownListLength = dropDownList.Count;
                            for (int i = 0; i < AllDropDownListLength; i++)
                            {
                                Comum.log("AllDropDownList[i].Text=" + dropDownList[i].Text +" Suc="+get("Suc")+ " Contains="+dropDownList[i].Text.Contains(get("Suc") + " - ")); 
                                // Picks the first option whose text contains Suc followed by
                                // space, dash, space; for example Suc 45 looks for "45 - ".
                                // Contains matches anywhere in the text, so when several options
                                // match, their order decides.
                                if (dropDownList[i].Text.Contains(get("Suc") + " - "))
                                {
                                    dropDownList[i].Click();
                                    break;
                                }
                            }
                        }
                 } catch(Exception ex) {}


                // Submits the calculation search whether or not an option was matched in the
                // select above.
                driver.FindElement(By.Id("formConsulta:btnConsultar")).Click();
            }
        }

        /// <summary>
        /// Same logic as the other classes' waitForWindow; it depends on a WindowHandles snapshot
        /// already stored in vars.
        /// </summary>
        public string waitForWindow(int timeout, ref IWebDriver driver) {
            try {
                System.Threading.Thread.Sleep(timeout);
            } catch (Exception e) {
                Console.WriteLine("{0} Exception caught.", e);
            }
            var whNow = driver.WindowHandles.ToList<object>();
            var whThen = ((IReadOnlyCollection<object>)vars["WindowHandles"]).ToList();
            if(whNow.Count > whThen.Count) {
                return whNow.Except(whThen).First().ToString();
            } else {
                return whNow.First().ToString();
            }
        }
    }

}
