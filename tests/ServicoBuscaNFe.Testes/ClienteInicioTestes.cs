/*
 * Starts the client as a fresh install and checks the result. It deletes the database and INI next
 * to the executable, preloads the configuration globals, runs inicializarAplicacaoGeral, then
 * verifies the new database, the open connection, the shared screen controller, and the seven tabs
 * of the visible main window. The finally block disposes the window and disconnects even when an
 * assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ImportacaoNFeBelmeLio;
using ServicoComunicadorWeb.ComunicadorWeb;
using Xunit;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// Início do cliente numa instalação nova (sem INI e sem banco ao lado do executável): FormAplicacao prepara
    /// a configuração e o banco e o controle da tela monta a janela principal com as guias. Precisa de display (Xvfb).
    /// </summary>
    public class ClienteInicioTestes
    {
        [Fact]
        public void InicioNumaInstalacaoNovaMontaAJanelaPrincipalComAsGuias()
        {
            string lsPasta = UtilsCW.getCaminhoExe();
            // File.Delete does not throw when the file is absent, so a clean or reused folder both
            // work.
            File.Delete(Path.Combine(lsPasta, "Contabil.db"));
            File.Delete(UtilsCW.getCaminhoINI());

            // Both preloads run before FormAplicacao is constructed.
            FuncoesConfiguracao.preCarregarIndexMDB();
            FuncoesConfiguracao.preCarregarGlobais();
            FormAplicacao loAplicacao = new FormAplicacao(new string[0]);

            Assert.True(loAplicacao.inicializarAplicacaoGeral());
            try
            {
                Assert.True(File.Exists(Path.Combine(lsPasta, "Contabil.db")));
                Assert.True(loAplicacao.iConexao.ibConectada);
                Assert.NotNull(loAplicacao.ControleTelaCliente);
                // The controller from the property and from getControleTelaBusca must be the same
                // instance.
                Assert.Same(loAplicacao.ControleTelaCliente, loAplicacao.getControleTelaBusca());

                Form loJanela = loAplicacao.ControleTelaCliente.getFormPrincipal();
                Assert.True(loJanela.Visible);
                Assert.Equal("Busca NF-e Cliente - 7.11", loJanela.Text);

                TabControl loGuias = loJanela.Controls.OfType<TabControl>().Single();
                Assert.Equal(new[] { "Geral", "Configurações", "Inicialização", "Conexão", "Download do XML com Certificado A3", "Histórico", "Comunicação" },
                             loGuias.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                // Each tab must have at least one control.
                Assert.All(loGuias.TabPages.Cast<TabPage>(), p => Assert.NotEmpty(p.Controls));
            }
            finally
            {
                loAplicacao.ControleTelaCliente.getFormPrincipal().Dispose();
                loAplicacao.desconectarAplicacao();
            }
        }
    }
}
