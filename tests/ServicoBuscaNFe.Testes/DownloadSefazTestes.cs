/*
 * Integration tests that run the service engine's threads against a simulated SEFAZ, then check
 * the database rows and files they leave behind. Each test instance opens a client database
 * connection through the shared AmbienteSefaz fixture, and Dispose clears the log setting and
 * disconnects. The helpers query the company, the rejection error and the catalog rows for a key.
 * The first test waits until the NSU counters and catalog reach their targets, then runs another
 * cycle to see the manifestation. The second test runs the A3 path with downloads switched off in
 * the INI, and restores the INI afterwards.
 */
using System;
using System.IO;
using System.Linq;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.ComunicadorWeb;
using Xunit;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// Download de NF-e e CT-e, entradas e saidas, e manifestacao, pelas threads do motor contra o SefazSimulado
    /// </summary>
    public class DownloadSefazTestes : IClassFixture<AmbienteSefaz>, IDisposable
    {
        private readonly AmbienteSefaz ioAmbiente;
        private readonly ControleBancoCW icControleBanco;

        public DownloadSefazTestes(AmbienteSefaz aoAmbiente)
        {
            ioAmbiente = aoAmbiente;
            // Every helper queries through this controller, whose connection is closed in Dispose.
            icControleBanco = ioAmbiente.prepararCliente();
        }

        public void Dispose()
        {
            ControleLog.isGeracaoLog = "";
            icControleBanco.iConexao.desconectar();
        }

        private DadosEFImportadorXMLBelmeLioCliente empresa()
        {
            return icControleBanco.getDadosEFImportadorXMLBelmeLioCliente("WHERE CNPJ = '" + AmbienteSefaz.CNPJ + "'");
        }

        private DadosGEConsultaWebServiceBelmeLioErrosComunicacao erroRejeitado()
        {
            // Returns null until the engine has stored the error for the rejected CNPJ, so the
            // first test can use it as a wait condition.
            return icControleBanco.getDadosGEConsultaWebServiceBelmeLioErrosComunicacao("WHERE CNPJ_DESTINATARIO = '" + AmbienteSefaz.CNPJ_REJEITADO + "' AND CODIGO_SITUACAO = 593");
        }

        private System.Collections.Generic.List<DadosGEConsultaWebServiceBelmeLioCatalogo> notas(string asChave)
        {
            // May return an empty list. Callers that use Single expect exactly one row for the
            // key.
            return icControleBanco.getListaDadosGEConsultaWebServiceBelmeLioCatalogo("WHERE CHAVE_NOTA = '" + asChave + "'");
        }

        [Fact]
        public void cicloBaixaOsDocumentosGuardaONSUContinuaDeleEManifestaOResumo()
        {
            // o erro da empresa recusada pela SEFAZ pode vir depois dos NSU da outra: espera tambem por ele
            AmbienteSefaz.rodarMotorAte(() => empresa().ultimoNSUEnviado == 6 && empresa().ultimoNSUEnviadoSaida == 6 && empresa().ultimoNSUEnviadoCTeEntrada == 8
                               && icControleBanco.getCount(DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela) >= 9 && erroRejeitado() != null);

            // NF-e 1 to 3 from the supplier must be stored as tipoNota 1 with a non-empty XML.
            for (int i = 1; i <= 3; i++)
                Assert.Contains(notas(AmbienteSefaz.chaveNFe(i, AmbienteSefaz.CNPJ_FORNECEDOR)), n => n.tipoNota == 1 && n.xmlNota != null && n.xmlNota.Length > 0);
            Assert.Contains(notas(AmbienteSefaz.chaveNFe(2, AmbienteSefaz.CNPJ_FORNECEDOR)), n => n.situacaoNota == 3);
            Assert.Contains(notas(AmbienteSefaz.chaveNFe(6, AmbienteSefaz.CNPJ)), n => n.tipoNota == 2);
            foreach (int liCTe in new[] { 7, 8 })
                Assert.Contains(notas(AmbienteSefaz.chaveCTe(liCTe)), n => n.modeloNota == 2 && n.xmlNota != null && n.xmlNota.Length > 0);
            // Single throws when the summary key has no row or more than one, so a duplicate
            // catalog entry fails the test here.
            var loResumo = notas(AmbienteSefaz.chaveNFe(4, AmbienteSefaz.CNPJ_FORNECEDOR)).Single();
            Assert.Equal(0, loResumo.situacaoManifestacao);
            Assert.NotNull(erroRejeitado());

            // o proximo ciclo pergunta a partir do NSU guardado (137, nada novo) e manifesta a ciencia do resumo
            int liNotas = icControleBanco.getCount(DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela);
            AmbienteSefaz.rodarMotorAte(() => notas(loResumo.chaveNota).Single().cstatManifesto == 135);

            Assert.Equal(135, notas(loResumo.chaveNota).Single().cstatManifesto);
            Assert.Equal("S", notas(loResumo.chaveNota).Single().realizarDownload);
            Assert.Equal(liNotas, icControleBanco.getCount(DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela));
            // The manifestation event is written as the key plus _210210 under sefaz/eventos in
            // the fixture folder.
            Assert.True(File.Exists(Path.Combine(ioAmbiente.isPasta, "sefaz", "eventos", loResumo.chaveNota + "_210210.xml")));
        }

        /// <summary>
        /// Baixar XMLs da guia A3 (ControleThreadsCW.iniciarProcessoA3) com o download de notas desligado no INI:
        /// os CT-e da empresa baixam, e as NF-e de entrada nao, nem na segunda passada
        /// </summary>
        [Fact]
        public void execucaoA3ComDownloadDeNotasDesligadoNaoBaixaAsNFeDeEntrada()
        {
            DadosEFImportadorXMLBelmeLioCliente loEmpresa = empresa();
            loEmpresa.certificadoDigitalA3 = "S";
            // Saved with the A3 flag so that iniciarProcessoA3 handles this company.
            icControleBanco.salvarDadosEFImportadorXMLBelmeLioClienteCNPJ(loEmpresa);
            // Original INI text kept so that the finally block can put it back.
            string lsINI = File.ReadAllText(UtilsCW.getCaminhoINI());
            // Switches off the download and manifestation threads for this run only.
            File.AppendAllText(UtilsCW.getCaminhoINI(), "ThreadDownload=0\nThreadManifestacao=0\n");
            // Marked as started for the call. The finally block resets it even if the call throws,
            // so later tests see it false.
            Servico.DadosAplicacao.ibIniciado = true;
            try
            {
                ControleThreadsCW.iniciarProcessoA3(AmbienteSefaz.CNPJ);
            }
            finally
            {
                Servico.DadosAplicacao.ibIniciado = false;
                File.WriteAllText(UtilsCW.getCaminhoINI(), lsINI);
            }

            // The CT-e counter reaches 8 while the NF-e entry counter stays at 0, showing that
            // only CT-e were fetched.
            Assert.Equal(8, empresa().ultimoNSUEnviadoCTeEntrada);
            Assert.Single(notas(AmbienteSefaz.chaveCTe(7)));
            Assert.Empty(notas(AmbienteSefaz.chaveNFe(1, AmbienteSefaz.CNPJ_FORNECEDOR)));
            Assert.Equal(0, empresa().ultimoNSUEnviado);
        }
    }
}
