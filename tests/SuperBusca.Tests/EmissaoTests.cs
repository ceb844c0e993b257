/*
 * Each test runs a routine through the shared Portais fixture; the successful ones assert the
 * final page title, while two check the failure paths of the start: a routine that throws, and a
 * Script that names no routine.
 */
using Xunit;

namespace SuperBusca.Tests
{
    /// <summary>
    /// The HDI, Liberty, Mitsui and Zurich routines, run through the start against the stand-in portals.
    /// </summary>
    public class EmissaoTests : IClassFixture<Portais>
    {
        readonly Portais portais;

        public EmissaoTests(Portais portais)
        {
            this.portais = portais;
        }

        [Fact]
        public void HDIAbreACotacao()
        {
            portais.TerminaNaPagina("HDI - Cotação 4711", "Script=SuperBuscaEmitirHDI", "Dado=4711");
        }

        /// <summary>
        /// With no Metodo argument the start invokes NavegarCia, which is expected to stop on the
        /// login page.
        /// </summary>
        [Fact]
        public void LibertyNavegarCiaAbreOLoginAntigo()
        {
            portais.TerminaNaPagina("Liberty - Meu Espaço Corretor - Login", "Script=SuperBuscaEmitirLiberty", "Dado=1");
        }

        /// <summary>
        /// For CiaIRB 51851 the expected title is "Aliro - Cotação 9051851 - Agência 0101 -
        /// Centro".
        /// </summary>
        [Theory]
        [InlineData("5185", "Liberty")]
        [InlineData("51851", "Aliro")]
        [InlineData("51852", "Affinity")]
        public void LibertyNavegarCiaNovoAbreACotacaoDoProdutoNaPrimeiraAgencia(string ciaIRB, string produto)
        {
            portais.TerminaNaPagina(produto + " - Cotação 90" + ciaIRB + " - Agência 0101 - Centro",
                "Script=SuperBuscaEmitirLiberty", "Metodo=NavegarCiaNovo", "CiaIRB=" + ciaIRB, "Dado=90" + ciaIRB);
        }

        [Fact]
        public void RotinaQueFalhaTerminaComErro()
        {
            // No product link for this CiaIRB: the routine stays on the menu page and finds no "Acessar".
            var resultado = portais.Executar("Script=SuperBuscaEmitirLiberty", "Metodo=NavegarCiaNovo", "CiaIRB=1", "Dado=1");
            // Exit code 1 comes from the start catching the routine's TargetInvocationException,
            // and no title is printed because that print follows the invocation.
            Assert.Equal(1, resultado.Item1);
            Assert.Contains("Erro: ", resultado.Item2);
            Assert.DoesNotContain("Título: ", resultado.Item2);
        }

        [Theory]
        [InlineData("531", "Auto")]
        [InlineData("114", "Residencial")]
        public void MitsuiAbreACotacaoDoRamo(string ramo, string produto)
        {
            portais.TerminaNaPagina("Mitsui " + produto + " - Cotação 77" + ramo, "Script=SuperBuscaEmitirMitisui", "Ramo=" + ramo, "Dado=77" + ramo);
        }

        [Theory]
        [InlineData("531", "Zurich Auto - Cálculo")]
        [InlineData("114", "Zurich Residencial - Cotação")]
        public void ZurichAbreACotacaoDoRamo(string ramo, string pagina)
        {
            portais.TerminaNaPagina(pagina + " 55" + ramo, "Script=SuperBuscaEmitirZurich", "Ramo=" + ramo, "Dado=55" + ramo);
        }

        [Fact]
        public void ScriptQueNaoEhRotinaTerminaComErroSemAbrirONavegador()
        {
            // The start returns 1 as soon as its class lookup finds no BaseScript routine, before
            // any ChromeDriver is created.
            var resultado = portais.Executar("Script=SuperBuscaEmitirNenhuma");
            Assert.Equal(1, resultado.Item1);
            Assert.Contains("Rotina não encontrada", resultado.Item2);
        }
    }
}
