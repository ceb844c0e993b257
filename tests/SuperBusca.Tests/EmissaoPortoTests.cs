/*
 * Each test runs one insurer routine through the shared Portais fixture and asserts the title of
 * the page it ends on; the expected title repeats the Dado value, so a pass shows the parameter
 * reached the last page.
 */
using Xunit;

namespace SuperBusca.Tests
{
    /// <summary>
    /// The Tokio, SOMPO and Bradesco routines, run through the start against the stand-in portals.
    /// </summary>
    public class EmissaoPortoTests : IClassFixture<Portais>
    {
        readonly Portais portais;

        public EmissaoPortoTests(Portais portais)
        {
            this.portais = portais;
        }

        [Theory]
        [InlineData("531", "Auto")]
        [InlineData("114", "Residencial")]
        public void TokioAbreACotacaoDoRamo(string ramo, string produto)
        {
            // For ramo 531 the Dado is 33531 and the expected title is "Tokio Auto - Cotação
            // 33531".
            portais.TerminaNaPagina("Tokio " + produto + " - Cotação 33" + ramo, "Script=SuperBuscaEmitirTokio", "Ramo=" + ramo, "Dado=33" + ramo);
        }

        [Theory]
        [InlineData("531", "Auto - Cálculo")]
        [InlineData("114", "Residencial - Pedido")]
        public void SOMPOAbreACotacaoDoRamo(string ramo, string pagina)
        {
            portais.TerminaNaPagina("SOMPO " + pagina + " 44" + ramo, "Script=SuperBuscaEmitirSOMPO", "Ramo=" + ramo, "Dado=44" + ramo);
        }

        /// <summary>
        /// Only ramo 531 expects the CPD 123456 before the Suc 002 in the branch part of the title.
        /// </summary>
        [Theory]
        [InlineData("531", "Auto - Cotação", "123456/002 - Campinas")]
        [InlineData("114", "Residencial - Cálculo", "002 - Campinas")]
        public void BradescoAbreACotacaoDoRamoNaSucursal(string ramo, string pagina, string sucursal)
        {
            portais.TerminaNaPagina("Bradesco " + pagina + " 66" + ramo + " - Sucursal " + sucursal,
                "Script=SuperBuscaEmitirBradesco", "Ramo=" + ramo, "CPD=123456", "Suc=002", "Dado=66" + ramo);
        }
    }
}
