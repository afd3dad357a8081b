/*
 * Builds a small catalogue in a new SQLite database through the engine's CatalogoCW and checks
 * which keys each history grid's SQL returns. The constructor creates a temporary folder, turns
 * office mode off, opens Contabil.db there and saves the company row for the CNPJ; Dispose closes
 * the connection and deletes the folder. chaves applies a grid's filter for that CNPJ, November
 * 2026 and the NF-e model, then runs the generated SQL on the same connection.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using ComunicadorWeb.WebServiceFederal.Escritorio.UserControls;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.WebServiceFederal;
using Xunit;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// Guias da janela Histórico: as grids das notas por situação sobre um catálogo gravado pelo CatalogoCW do motor
    /// </summary>
    public class HistoricoTestes : IDisposable
    {
        private readonly string isPasta = Path.Combine(Path.GetTempPath(), "busca_nfe_historico_" + Guid.NewGuid().ToString("N"));
        private readonly ControleBancoCW icControleBanco;

        public HistoricoTestes()
        {
            Directory.CreateDirectory(isPasta);
            // ibEscritorio is static; setting it false keeps this test in client mode even if an
            // earlier test left it on.
            Servico.DadosAplicacao.ibEscritorio = false;
            var loConexao = new ConexaoSQLite(Path.Combine(isPasta, "Contabil.db"));
            loConexao.conectar();
            icControleBanco = new ControleBancoCW(loConexao);
            icControleBanco.salvarDadosEFImportadorXMLBelmeLioClienteCNPJ(new DadosEFImportadorXMLBelmeLioCliente { cnpj = AmbienteSefaz.CNPJ, tinsEmp = 1 });
        }

        public void Dispose()
        {
            icControleBanco.iConexao.desconectar();
            Directory.Delete(isPasta, true);
        }

        private static XmlDocument xml(string asXML)
        {
            XmlDocument loXML = new XmlDocument();
            loXML.LoadXml(asXML);
            return loXML;
        }

        private string[] chaves(GridHistoricoBase aGrid)
        {
            // Calls through dynamic bind definirArgumentosSQL and prepararSQL at run time on the
            // concrete grid type rather than on GridHistoricoBase.
            dynamic loGrid = aGrid;
            // The range covers November 2026; the summary's dhEmi of 24 November falls inside it.
            loGrid.definirArgumentosSQL(AmbienteSefaz.CNPJ, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30), ConstantesBelmeLio.MODELO_NFE);
            loGrid.prepararSQL();
            using (var loDados = icControleBanco.executeQuery(aGrid.getSQLConsultar(), DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
                return loDados.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["CHAVE_NOTA"]).ToArray();
        }

        [Fact]
        public void notasDoMotorNasGuiasDeEntradasSaidasEOResumoNaoBaixadoAguardandoDownload()
        {
            string lsResumo = AmbienteSefaz.chaveNFe(4, AmbienteSefaz.CNPJ_FORNECEDOR);
            CatalogoCW lcCatalogo = new CatalogoCW(icControleBanco.iConexao);
            lcCatalogo.setDadosImportacao(AmbienteSefaz.CNPJ, AmbienteSefaz.CNPJ, ConstantesBelmeLio.TIPO_NOTA_ENTRADA, 0, ConstantesBelmeLio.MODELO_NFE);
            // setDadosImportacao sets the CNPJ, note type and model used by the insert calls that
            // follow, so it is called again before the output note is inserted.
            lcCatalogo.insereProcNFeCatalogo(xml(AmbienteSefaz.nfeProc(1, AmbienteSefaz.CNPJ_FORNECEDOR, AmbienteSefaz.CNPJ, "")), 1);
            // The summary carries only the resNFe fields, without a full note, which is why its
            // key is expected in the awaiting-download grid.
            lcCatalogo.insereResNFeCatalogo(xml("<resNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><chNFe>" + lsResumo + "</chNFe><CNPJ>" + AmbienteSefaz.CNPJ_FORNECEDOR +
                "</CNPJ><dhEmi>2026-11-24T10:00:00-03:00</dhEmi><tpNF>1</tpNF><dhRecbto>2026-11-24T10:05:00-03:00</dhRecbto><cSitNFe>1</cSitNFe></resNFe>"), 4);
            lcCatalogo.setDadosImportacao(AmbienteSefaz.CNPJ, AmbienteSefaz.CNPJ, ConstantesBelmeLio.TIPO_NOTA_SAIDA, 0, ConstantesBelmeLio.MODELO_NFE);
            // Note 6 is issued by the company itself and carries an autXML block naming its CNPJ.
            lcCatalogo.insereProcNFeCatalogo(xml(AmbienteSefaz.nfeProc(6, AmbienteSefaz.CNPJ, AmbienteSefaz.CNPJ_FORNECEDOR, "<autXML><CNPJ>" + AmbienteSefaz.CNPJ + "</CNPJ></autXML>")), 6);

            // Each grid must return exactly one key: note 1 under downloaded entries, the summary
            // under awaiting download, and note 6 under downloaded outputs.
            Assert.Equal(new[] { AmbienteSefaz.chaveNFe(1, AmbienteSefaz.CNPJ_FORNECEDOR) }, chaves(new NFeEntradaBaixadas()));
            Assert.Equal(new[] { lsResumo }, chaves(new NFeEntradaAguardandoDownload()));
            Assert.Equal(new[] { AmbienteSefaz.chaveNFe(6, AmbienteSefaz.CNPJ) }, chaves(new NFeSaidaBaixadas()));
        }
    }
}
