using System;
using System.IO;
using System.Linq;
using System.Threading;
using ServicoComunicadorWeb;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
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
            string lsPasta = Path.Combine(ioAmbiente.isPasta, "cliente_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lsPasta);
            Servico.DadosAplicacao.isCaminhoLogAplicacao = lsPasta;
            Servico.DadosAplicacao.isConexao = Path.Combine(lsPasta, "Contabil.db");
            Servico.DadosAplicacao.ibEscritorio = false;
            ControleLog.isGeracaoLog = ControleLog.GERAR_LOG_APLICACAO_E_ERROS;

            var loConexao = new ConexaoSQLite(Servico.DadosAplicacao.isConexao);
            loConexao.conectar();
            icControleBanco = new ControleBancoCW(loConexao);
            icControleBanco.salvarDadosGEConsultaWebServiceBelmeLioCliente(new DadosGEConsultaWebServiceBelmeLioCliente { codigo = 1, codigoIdentificador = "123", horarioDownloadXML = "I", envioBoxe = "F" });
            foreach (string lsCNPJ in new[] { AmbienteSefaz.CNPJ, AmbienteSefaz.CNPJ_REJEITADO })
            {
                icControleBanco.salvarDadosEFImportadorXMLBelmeLioClienteCNPJ(new DadosEFImportadorXMLBelmeLioCliente
                {
                    cnpj = lsCNPJ, nomeEmpresa = "EMPRESA " + lsCNPJ, tinsEmp = 1,
                    certificadoDigital = AmbienteSefaz.NOME_CERTIFICADO, certificadoDigitalSaida = AmbienteSefaz.NOME_CERTIFICADO,
                    certificadoDigitalA3 = "N", certificadoDigitalA3Saida = "N",
                    importarNotasViaWebServiceEntrada = "S", importarNotasViaWebServiceSaida = "S",
                    importarCTeViaWebServiceEntrada = "S", importarCTeViaWebServiceSaida = "S"
                });
            }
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

        private System.Collections.Generic.List<DadosGEConsultaWebServiceBelmeLioCatalogo> notas(string asChave)
        {
            return icControleBanco.getListaDadosGEConsultaWebServiceBelmeLioCatalogo("WHERE CHAVE_NOTA = '" + asChave + "'");
        }

        /// <summary>Inicia o processo como o servico, espera a condicao e interrompe</summary>
        private void rodarMotorAte(Func<bool> aCondicao)
        {
            Assert.True(ControleThreadsCW.iniciarProcesso().ibSucesso);
            DateTime ldtLimite = DateTime.Now.AddSeconds(60);
            while (!aCondicao() && DateTime.Now < ldtLimite)
                Thread.Sleep(250);
            ControleThreadsCW.interromperProcesso();
        }

        [Fact]
        public void cicloBaixaOsDocumentosGuardaONSUContinuaDeleEManifestaOResumo()
        {
            rodarMotorAte(() => empresa().ultimoNSUEnviado == 6 && empresa().ultimoNSUEnviadoSaida == 6 && empresa().ultimoNSUEnviadoCTeEntrada == 8
                               && icControleBanco.getCount(DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela) >= 9);

            for (int i = 1; i <= 3; i++)
                Assert.Contains(notas(AmbienteSefaz.chaveNFe(i, AmbienteSefaz.CNPJ_FORNECEDOR)), n => n.tipoNota == 1 && n.xmlNota != null && n.xmlNota.Length > 0);
            Assert.Contains(notas(AmbienteSefaz.chaveNFe(2, AmbienteSefaz.CNPJ_FORNECEDOR)), n => n.situacaoNota == 3);
            Assert.Contains(notas(AmbienteSefaz.chaveNFe(6, AmbienteSefaz.CNPJ)), n => n.tipoNota == 2);
            foreach (int liCTe in new[] { 7, 8 })
                Assert.Contains(notas(AmbienteSefaz.chaveCTe(liCTe)), n => n.modeloNota == 2 && n.xmlNota != null && n.xmlNota.Length > 0);
            var loResumo = notas(AmbienteSefaz.chaveNFe(4, AmbienteSefaz.CNPJ_FORNECEDOR)).Single();
            Assert.Equal(0, loResumo.situacaoManifestacao);
            Assert.NotNull(icControleBanco.getDadosGEConsultaWebServiceBelmeLioErrosComunicacao("WHERE CNPJ_DESTINATARIO = '" + AmbienteSefaz.CNPJ_REJEITADO + "' AND CODIGO_SITUACAO = 593"));

            // o proximo ciclo pergunta a partir do NSU guardado (137, nada novo) e manifesta a ciencia do resumo
            int liNotas = icControleBanco.getCount(DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela);
            rodarMotorAte(() => notas(loResumo.chaveNota).Single().cstatManifesto == 135);

            Assert.Equal(135, notas(loResumo.chaveNota).Single().cstatManifesto);
            Assert.Equal("S", notas(loResumo.chaveNota).Single().realizarDownload);
            Assert.Equal(liNotas, icControleBanco.getCount(DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela));
            Assert.True(File.Exists(Path.Combine(ioAmbiente.isPasta, "sefaz", "eventos", loResumo.chaveNota + "_210210.xml")));
        }
    }
}
