/*
 * Exercises the migration of old tab-separated banco_*.DB files next to the executable into a
 * SQLite Contabil.db. The constructor removes any Contabil.db, writes one-line banco_geral and
 * banco_certificados files and opens the new database. migrar creates the migration window, forces
 * its handle and calls its background worker body by reflection, after which the tests read the
 * migration status and the migrated rows. Dispose closes the connection and deletes every file the
 * tests create, including banco_catalogo.DB, which only the second test writes.
 */
using System;
using System.IO;
using System.Reflection;
using ComunicadorWeb.Controles;
using ComunicadorWeb.WebServiceFederal.Cliente;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.ComunicadorWeb;
using Xunit;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// Migração de uma instalação antiga: os arquivos banco_*.DB ao lado do executável vão para o Contabil.db pela
    /// janela de migração que o início abre (a etapa de trabalho dela, sem o reinício da aplicação ao terminar)
    /// </summary>
    public class MigracaoTestes : IDisposable
    {
        /// <summary>
        /// The old files are written to the executable's own folder, so the tests of this class
        /// share that folder and clean it up in Dispose.
        /// </summary>
        private readonly string isPasta = UtilsCW.getCaminhoExe();
        private readonly ControleBancoCW icControleBanco;

        public MigracaoTestes()
        {
            // Deleting Contabil.db first gives each test an empty database.
            File.Delete(Path.Combine(isPasta, "Contabil.db"));
            // Tab-separated rows; the assertions read back D, 08:00 and the identifier from
            // banco_geral, and the certificate name, the CNPJ and 5 from banco_certificados.
            File.WriteAllText(Path.Combine(isPasta, "banco_geral.DB"), "D\t08:00\t18:00\tF\t\t\tM\t0\tN\t\t\t\t\t1230000000019\n");
            File.WriteAllText(Path.Combine(isPasta, "banco_certificados.DB"), AmbienteSefaz.NOME_CERTIFICADO + "\t\t\t\t" + AmbienteSefaz.CNPJ + "\t5\t\tN\tN\t\t\t\t\t1\t\n");
            var loConexao = new ConexaoSQLite(Path.Combine(isPasta, "Contabil.db"));
            loConexao.conectar();
            icControleBanco = new ControleBancoCW(loConexao);
        }

        public void Dispose()
        {
            icControleBanco.iConexao.desconectar();
            foreach (string lsArquivo in new[] { "Contabil.db", "banco_geral.DB", "banco_certificados.DB", "banco_catalogo.DB" })
                File.Delete(Path.Combine(isPasta, lsArquivo));
        }

        private void migrar()
        {
            using (frm_migracaoDados loJanela = new frm_migracaoDados(icControleBanco))
            {
                // Reading Handle forces the window handle to be created, and the assertion checks
                // it was.
                Assert.NotEqual(IntPtr.Zero, loJanela.Handle);
                // bgwMigracao_DoWork is a private instance method declared on formMigracao;
                // calling it with null sender and arguments runs the migration synchronously on
                // this thread.
                typeof(formMigracao).GetMethod("bgwMigracao_DoWork", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(loJanela, new object[] { null, null });
            }
        }

        [Fact]
        public void bancosAntigosDaPastaDoExecutavelVaoParaOBancoDoCliente()
        {
            migrar();

            DadosSituacaoBancoCliente loSituacao = icControleBanco.getDadosSituacaoBancoCliente();
            // All six table status fields must read X after the migration.
            Assert.Equal(new[] { "X", "X", "X", "X", "X", "X" }, new[] { loSituacao.situacaoGEConsultaWebServiceBelmeLio, loSituacao.situacaoEFImportadorXMLBelmeLio,
                loSituacao.situacaoGEConsultaWebServiceBelmeLioCatalogo, loSituacao.situacaoGEConsultaWebServiceBelmeLioComunicacao,
                loSituacao.situacaoGEConsultaWebServiceBelmeLioErrosComunicacao, loSituacao.situacaoGEConsultaWebServiceBelmeLioErrosNotas });
            var loConfiguracao = icControleBanco.getDadosGEConsultaWebServiceBelmeLioCliente();
            Assert.Equal("D", loConfiguracao.horarioDownloadXML);
            Assert.Equal("08:00", loConfiguracao.horarioDownloadXMLInicio);
            Assert.Equal("1230000000019", loConfiguracao.codigoIdentificador);
            var loEmpresa = icControleBanco.getDadosEFImportadorXMLBelmeLioCliente("WHERE CNPJ = '" + AmbienteSefaz.CNPJ + "'");
            Assert.Equal(AmbienteSefaz.NOME_CERTIFICADO, loEmpresa.certificadoDigital);
            // ultimoNSUEnviado comes from the 5 in the certificates line.
            Assert.Equal(5, loEmpresa.ultimoNSUEnviado);
        }

        [Fact]
        public void catalogoRetomadoDepoisDaPrimeiraNotaGuardaEmCadaNotaOSeuXML()
        {
            // a migracao anterior parou depois da primeira das 3 notas; as outras tabelas ja foram migradas
            string lsCatalogo = "";
            // Each line is one catalogue row with the key, the issuer and the recipient, and an
            // nfeProc body holding its own number i, so each migrated row can be matched to its
            // XML.
            for (int i = 1; i <= 3; i++)
                lsCatalogo += "\t" + AmbienteSefaz.chaveNFe(i, AmbienteSefaz.CNPJ_FORNECEDOR) + "\t" + AmbienteSefaz.CNPJ_FORNECEDOR + "\t" + AmbienteSefaz.CNPJ +
                    "\t\t\t\t\t1\t\t\tS\t140\t\t\t<nfeProc versao=\"4.00\"><nNF>" + i + "</nNF></nfeProc>\tN\t\t\t1\n";
            File.WriteAllText(Path.Combine(isPasta, "banco_catalogo.DB"), lsCatalogo);
            // Only the catalogue status differs from X, so the catalogue is the table left to
            // resume.
            icControleBanco.salvarDadosSituacaoBancoCliente(new DadosSituacaoBancoCliente
            {
                situacaoGEConsultaWebServiceBelmeLio = "X", situacaoEFImportadorXMLBelmeLio = "X", situacaoGEConsultaWebServiceBelmeLioCatalogo = "1/3",
                situacaoGEConsultaWebServiceBelmeLioComunicacao = "X", situacaoGEConsultaWebServiceBelmeLioErrosComunicacao = "X", situacaoGEConsultaWebServiceBelmeLioErrosNotas = "X"
            });

            migrar();

            // Resuming must bring the catalogue status to X.
            Assert.Equal("X", icControleBanco.getDadosSituacaoBancoCliente().situacaoGEConsultaWebServiceBelmeLioCatalogo);
            // Notes 2 and 3 must each come back with their own XML, decoded with Encoding.Default;
            // note 1 is not checked because its row counts as already migrated.
            for (int i = 2; i <= 3; i++)
                Assert.Equal("<nfeProc versao=\"4.00\"><nNF>" + i + "</nNF></nfeProc>", System.Text.Encoding.Default.GetString(icControleBanco.getListaDadosGEConsultaWebServiceBelmeLioCatalogo(
                    "WHERE CHAVE_NOTA = '" + AmbienteSefaz.chaveNFe(i, AmbienteSefaz.CNPJ_FORNECEDOR) + "'")[0].xmlNota));
        }
    }
}
