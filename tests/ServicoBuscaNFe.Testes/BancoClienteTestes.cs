/*
 * Tests the client-mode data layer against a new SQLite file. xUnit builds a new instance for
 * every test, so each test gets its own temp folder and database, and Dispose disconnects before
 * deleting the folder. The tests cover three things: saving the same record twice updates one row,
 * a repeated NSU error refreshes its date, and a failed save returns false and writes to the error
 * log.
 */
using System;
using System.IO;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using Xunit;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// Camada de dados no modo cliente: banco SQLite novo preparado pela propria conexao, gravado e lido
    /// pelo ControleBancoCW atraves das classes Dados*
    /// </summary>
    public class BancoClienteTestes : IDisposable
    {
        private readonly string isPasta;
        private readonly ControleBancoCW icControleBanco;

        public BancoClienteTestes()
        {
            isPasta = Path.Combine(Path.GetTempPath(), "busca_nfe_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(isPasta);
            var loConexao = new ConexaoSQLite(Path.Combine(isPasta, "Contabil.db"));
            loConexao.conectar();
            icControleBanco = new ControleBancoCW(loConexao);
        }

        public void Dispose()
        {
            icControleBanco.iConexao.desconectar();
            Directory.Delete(isPasta, true);
        }

        /// <summary>
        /// Fills every field the round-trip test reads back; only the key changes between callers.
        /// </summary>
        private static DadosGEConsultaWebServiceBelmeLioCatalogo novaNota(string asChave)
        {
            return new DadosGEConsultaWebServiceBelmeLioCatalogo
            {
                chaveNota = asChave,
                cnpjEmitente = "11222333000181",
                cnpjDestinatario = "44555666000199",
                dataEmissao = new DateTime(2026, 11, 30, 14, 25, 10),
                dataHoraRecebimento = new DateTime(2026, 12, 1, 8, 0, 0),
                situacaoNota = 1,
                tipoNota = 1,
                modeloNota = 55,
                nsuNota = 123456789012345m,
                realizarDownload = "S",
                xmlNota = new byte[] { 1, 2, 3 }
            };
        }

        [Fact]
        public void notaGravadaNoCatalogoELidaDeVoltaComSeusValores()
        {
            var loNota = novaNota("35261111222333000181550010000000011000000011");
            Assert.True(icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(loNota));

            loNota.cstatManifesto = 135;
            // Saving the same object again with cstatManifesto changed must update the existing
            // row; Assert.Single below proves no second row was inserted.
            Assert.True(icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(loNota));

            // The filter is plain SQL text added after the SELECT.
            var loLista = icControleBanco.getListaDadosGEConsultaWebServiceBelmeLioCatalogo("WHERE CHAVE_NOTA = '" + loNota.chaveNota + "'");
            Assert.Single(loLista);
            var loLida = loLista[0];
            // catalogo is never set on the object, so a positive value shows the database assigned
            // it.
            Assert.True(loLida.catalogo > 0);
            Assert.Equal(new DateTime(2026, 11, 30, 14, 25, 10), loLida.dataEmissao);
            Assert.Equal(123456789012345m, loLida.nsuNota);
            Assert.Equal(55, loLida.modeloNota);
            Assert.Equal(135, loLida.cstatManifesto);
            Assert.Equal(new byte[] { 1, 2, 3 }, loLida.xmlNota);
            // Fields never set must come back as null, not as empty strings.
            Assert.Null(loLida.nomeLote);
            Assert.Null(loLida.xMotivoManifesto);
        }

        [Fact]
        public void erroNSURepetidoAtualizaADataPeloSQLDoEscritorio()
        {
            var loErro = new DadosGEConsultaWebServiceBelmeLioErrosNSU
            {
                certificadoDigital = "ABCDEF",
                nsuNota = 42,
                modeloNota = 55,
                dataErro = new DateTime(2020, 1, 1)
            };
            icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosNSU(loErro);
            // a segunda vez executa "UPDATE BETHADBA.... SET DATA_ERRO = CURRENT DATE"
            icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioErrosNSU(loErro);

            var loLido = icControleBanco.getDadosGEConsultaWebServiceBelmeLioErrosNSU("WHERE NSU_NOTA = 42");
            // The refreshed date comes from the database's current date, so it is compared with
            // today's UTC date rather than the 2020 value that was set.
            Assert.Equal(DateTime.UtcNow.Date, loLido.dataErro.Date);
            // Confirms the second save did not add a row: the table still has exactly one.
            Assert.Equal(1, icControleBanco.getCount(DadosGEConsultaWebServiceBelmeLioErrosNSU.isTabela));
        }

        [Fact]
        public void falhaAoGravarNoCatalogoRetornaFalsoERegistraNoLogDeErros()
        {
            // These fields are static and stay changed for later tests in the same process.
            Servico.DadosAplicacao.isCaminhoLogAplicacao = isPasta;
            ControleLog.isGeracaoLog = ControleLog.GERAR_LOG_ERROS;
            // Dropping the catalog table makes the next save fail inside ControleBancoCW.
            icControleBanco.iConexao.executaSQL("DROP TABLE BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO");

            Assert.False(icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCatalogo(novaNota("352611")));

            // Reads the first exception log file in the folder; the message must include the key
            // that failed.
            string lsLog = File.ReadAllText(Directory.GetFiles(isPasta, ControleLog.isNomeArquivoLogException + "*")[0]);
            Assert.Contains("ERRO CRÍTICO ao salvar nota no catálogo de consulta (GECONSULTA). Chave: 352611", lsLog);
        }
    }
}
