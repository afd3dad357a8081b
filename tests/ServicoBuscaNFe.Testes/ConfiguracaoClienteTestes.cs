/*
 * Drives the client main window the way a user would, on the test thread. A WinForms timer ticks
 * while modal dialogs pump messages, so responderJanelas can handle each dialog without another
 * thread. The company dialog is filled by whatever iPreencherEmpresa holds at that moment; every
 * other modal gets "No". xUnit creates a new instance per test: the constructor deletes the
 * database, starts the timer and opens the application, and Dispose stops the timer before
 * closing. The AmbienteSefaz fixture is created once for the class and is only needed for the
 * certificate it installs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComunicadorWeb.Controles.Busca.Cliente;
using ComunicadorWeb.UserControles.Busca.Modelos;
using ComunicadorWeb.WebServiceFederal.Cliente.Configuracao;
using ComunicadorWeb.WebServiceFederal.Cliente.UserControls;
using ImportacaoNFeBelmeLio;
using ServicoComunicadorWeb.ComunicadorWeb;
using ServicoComunicadorWeb.WebServiceFederal;
using Xunit;

namespace ServicoBuscaNFe.Testes
{
    /// <summary>
    /// Configurações do cliente gravadas pela janela principal como o usuário as grava: as empresas (Incluir, a janela
    /// da empresa, o botão da grid, Gravar) e a guia Geral (Gravar e abrir de novo). As janelas modais são respondidas
    /// por um timer da própria thread: a da empresa é preenchida e gravada, as mensagens recebem "Não" (no host dos testes
    /// não há assembly de entrada, a pasta do programa auxiliar da inicialização automática: depois de "Dados gravados"
    /// vem a mensagem de erro do Gravar, também respondida).
    /// Precisa de display (Xvfb) e do certificado A1 que o AmbienteSefaz põe no repositório do Mono.
    /// </summary>
    public class ConfiguracaoClienteTestes : IClassFixture<AmbienteSefaz>, IDisposable
    {
        private const string CNPJ_FILIAL = "11222333000262";
        /// <summary>
        /// The masked box may add formatting, so the second test strips non-digits before comparing
        /// against this value.
        /// </summary>
        private const string CODIGO_ESCRITORIO = "0000000001238";

        /// <summary>
        /// A Windows Forms timer ticks on the thread that owns the message loop, so Tick also fires
        /// while a ShowDialog call is blocking the test code.
        /// </summary>
        private readonly Timer ioTimer = new Timer { Interval = 100 };
        /// <summary>
        /// HashSet.Add returns false for a form seen before. This stops the 100 ms ticks from
        /// answering the same dialog twice while it is still closing.
        /// </summary>
        private readonly HashSet<Form> ilRespondidas = new HashSet<Form>();
        /// <summary>
        /// Must be set before the company dialog opens. incluir sets it, and the edit in the first
        /// test replaces it.
        /// </summary>
        private Action<FormConfiguracao> iPreencherEmpresa;
        private FormAplicacao ioAplicacao;
        private FormPrincipal iJanela;

        public ConfiguracaoClienteTestes(AmbienteSefaz aoAmbiente)
        {
            File.Delete(Path.Combine(UtilsCW.getCaminhoExe(), "Contabil.db"));
            ioTimer.Tick += responderJanelas;
            ioTimer.Start();
            abrir();
        }

        public void Dispose()
        {
            ioTimer.Dispose();
            fechar();
        }

        private void abrir()
        {
            FuncoesConfiguracao.preCarregarGlobais();
            ioAplicacao = new FormAplicacao(new string[0]);
            Assert.True(ioAplicacao.inicializarAplicacaoGeral());
            iJanela = ioAplicacao.ControleTelaCliente.getFormPrincipal();
        }

        private void fechar()
        {
            iJanela.Dispose();
            ioAplicacao.desconectarAplicacao();
        }

        private void responderJanelas(object sender, EventArgs e)
        {
            // ToList takes a snapshot first, because answering closes forms and would change
            // OpenForms during the loop.
            foreach (Form loJanela in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && ilRespondidas.Add(f)).ToList())
            {
                FormConfiguracao loEmpresa = loJanela as FormConfiguracao;
                if (loEmpresa == null)
                {
                    // Setting DialogResult on a modal form closes it and returns that result to
                    // ShowDialog.
                    loJanela.DialogResult = DialogResult.No;
                    continue;
                }
                iPreencherEmpresa(loEmpresa);
                // Calls the save handler directly. If the dialog is still visible afterwards, it
                // is closed so ShowDialog returns.
                loEmpresa.EventoGravar(loEmpresa, EventArgs.Empty);
                if (loEmpresa.Visible)
                    loEmpresa.Close();
            }
        }

        private T controle<T>(Control aPai) where T : Control
        {
            // Searches depth-first in Controls order: each child counts if it is a T, otherwise
            // the first match inside it counts. The result is null when nothing matches.
            return aPai.Controls.Cast<Control>().SelectMany(c => new[] { c as T ?? controle<T>(c) }).FirstOrDefault(c => c != null);
        }

        private void gravar()
        {
            // Only the first MaskedTextBox found gets the code. It is set on every save, before
            // Gravar is clicked.
            controle<MaskedTextBox>(iJanela).Text = CODIGO_ESCRITORIO;
            iJanela.getBotoes().getBotaoGravar().PerformClick();
        }

        private void incluir(string asCNPJ, string asNome)
        {
            iPreencherEmpresa = f =>
            {
                f.aprPreencherNomeEmp(asNome);
                f.aprPreencherCNPJ(asCNPJ);
                f.aprPreencherImportarNotasViaWebServiceEntrada(true);
                ComboBox loCertificados = (ComboBox)f.aprObterControleFocoCertificadoDigital();
                // Selects the certificate whose text starts with the name followed by a space.
                // First throws if the fixture's certificate is missing from the list.
                loCertificados.SelectedItem = loCertificados.Items.Cast<object>().First(c => c.ToString().StartsWith(AmbienteSefaz.NOME_CERTIFICADO + " "));
            };
            TabControl loGuias = controle<TabControl>(iJanela);
            // Switches to the Configurações tab first, then clicks the Incluir button inside it.
            loGuias.SelectedTab = loGuias.TabPages.Cast<System.Windows.Forms.TabPage>().Single(p => p.Text == "Configurações");
            controle<UCBotoesIncluirExcluirLinha>(iJanela).Controls.Cast<Button>().Single(b => b.Text == "Incluir").PerformClick();
        }

        [Fact]
        public void empresaIncluidaEEditadaNaMesmaSessaoGravadaUmaVezComAEdicaoEComOCertificadoQueOMotorAcha()
        {
            incluir(AmbienteSefaz.CNPJ, "MATRIZ");
            incluir(CNPJ_FILIAL, "FILIAL");
            // Both companies are included in the same session and saved with a single Gravar.
            gravar();

            iPreencherEmpresa = f => f.aprPreencherNomeEmp("FILIAL EDITADA");
            UCDataGrid loGrid = controle<UCDataGrid>(iJanela);
            // Moving the current cell to row 1 makes clicouBotaoEmpresa open the second company;
            // the next assert confirms that row holds the filial.
            loGrid.getGrid().CurrentCell = loGrid.getGrid()[DataGridConfiguracoes.COLUNA_BOTAO_EMPRESA, 1];
            Assert.Equal(CNPJ_FILIAL, loGrid.getDataGridRowCell(1, DataGridConfiguracoes.COLUNA_CNPJ));
            loGrid.clicouBotaoEmpresa(loGrid.getGrid(), EventArgs.Empty);
            gravar();

            var loEmpresas = ioAplicacao.iControleBancoCW.getListaDadosEFImportadorXMLBelmeLioCliente("ORDER BY SEQUENCIAL");
            // Exactly two rows in SEQUENCIAL order show the edit updated the filial instead of
            // adding a third company.
            Assert.Equal(new[] { "MATRIZ", "FILIAL EDITADA" }, loEmpresas.Select(d => d.nomeEmpresa).ToArray());
            ControleCertificadoWebServiceFederal lcCertificados = new ControleCertificadoWebServiceFederal();
            lcCertificados.carregaListaCertificados(1);
            // The certificate name saved through the dialog must resolve after the list is loaded,
            // with argument 1 passed to both calls.
            Assert.NotNull(lcCertificados.getCertificadoLista(1, loEmpresas[1].certificadoDigital));
        }

        [Fact]
        public void gravarDaGuiaGeralLidoDeVoltaAoAbrirDeNovo()
        {
            UCHorarioDownloadNotasCliente loDownload = controle<UCHorarioDownloadNotasCliente>(iJanela);
            loDownload.getRadioButtonSim().Checked = true;
            loDownload.getTextBoxDownloadNotasHoraInicial().Value = DateTime.Today.AddHours(8);
            loDownload.getTextBoxDownloadNotasHoraFinal().Value = DateTime.Today.AddHours(18);
            // "D" with 9 and 17 hours sets the sending schedule that isEntregouBoxESelecionado
            // checks later.
            controle<UCHorarioEnvioNotasCliente>(iJanela).setDadosControles("D", DateTime.Today.AddHours(9), DateTime.Today.AddHours(17));
            gravar();
            fechar();
            // A new FormAplicacao reloads everything from the saved database and INI, so the
            // checks below read persisted values.
            abrir();

            loDownload = controle<UCHorarioDownloadNotasCliente>(iJanela);
            Assert.True(loDownload.getRadioButtonSim().Checked);
            // Only the times of day are compared, because the date part of the pickers may differ
            // after reopening.
            Assert.Equal(new[] { TimeSpan.FromHours(8), TimeSpan.FromHours(18) },
                         new[] { loDownload.getTextBoxDownloadNotasHoraInicial().Value.TimeOfDay, loDownload.getTextBoxDownloadNotasHoraFinal().Value.TimeOfDay });
            Assert.True(controle<UCHorarioEnvioNotasCliente>(iJanela).isEntregouBoxESelecionado());
            Assert.Equal(CODIGO_ESCRITORIO, UtilsCW.removeNaoNumeros(controle<MaskedTextBox>(iJanela).Text));
        }
    }
}
