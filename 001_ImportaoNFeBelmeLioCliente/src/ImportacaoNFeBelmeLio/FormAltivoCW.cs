/*
 * Builds the main window: a tray NotifyIcon that shows the window again on double-click, and the
 * button panel placed at the right edge. With KeyPreview on, the form sees key presses first.
 * Return and Escape are forwarded to the public delegateChamaIniciar and delegateChamaSair fields,
 * and closing is forwarded to delegateSair. A hidden Ctrl+Shift+Alt+S shortcut opens the database
 * configuration dialog with the ControleBancoCW that setControleBancoCW stored earlier. The public
 * icon methods let the owner swap the tray icon between active and inactive, or hide it.
 */
using System;
using System.Windows.Forms;

using ComunicadorWeb.Controles;
using Microsoft.Win32;
using System.Security.Cryptography;
using ServicoComunicadorWeb.BancoCW;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using System.Data.Odbc;
using System.ComponentModel;
using ServicoComunicadorWeb.ComunicadorWeb;
using ComunicadorIconeCW = ComunicadorWeb.Properties.Resources;
using FomularioConfiguracaoBancoDados = ComunicadorWeb.WebServiceFederal.Cliente.formSQL;
using MensagensDesignerTexto = ImportacaoNFeBelmeLio.MensagensInterfaceTexto;

namespace ImportacaoNFeBelmeLio
{
    /// <summary>
    /// Classe formulário principal.
    /// </summary>
    public class FormularioAplicacaoPrincipal : System.Windows.Forms.Form 
    {
        /// <summary>
        /// Holds the NotifyIcon, so disposing the form also disposes the tray icon.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NotifyIcon componenteNotificacao;
        private ControleBotaoCW painelPrincipal;
        /// <summary>
        /// Stays null until setControleBancoCW is called, and the configuration dialog receives
        /// whatever value it holds at that moment.
        /// </summary>
        private ControleBancoCW iControleBancoCW;

        #region delegate

        /// <summary>
        /// These are plain public fields rather than events, so assigning one replaces any earlier
        /// handler.
        /// </summary>
        public KeyEventHandler delegateChamaIniciar;
        public KeyEventHandler delegateChamaSair;
        public FormClosingEventHandler delegateSair;

        #endregion

        #region construtores

        public FormularioAplicacaoPrincipal()
        {
            InitializeComponent();
        }
        #endregion

        #region eventos

        /// <summary>
        /// Evento que maximiza a tela de visibilidade do usuário
        /// </summary>
        private void notifyIconMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Maximizando tela;
            this.Refresh();
            // Shows the form again after it has been hidden, then brings it to the front.
            Show();
            this.Activate();
        }

        /// <summary>
        /// KeyPreview = true lets this run even while a child button has focus. The shortcut
        /// applies only when cwBoxE is false and localizarCaminhoBanco returns true. Return and
        /// Escape are tested separately, so one key press triggers at most one of them.
        /// </summary>
        private void formularioAplicacaoPrincipalKeyDown(object sender, KeyEventArgs e)
        {
            //CONFIGURAÇÃO DO BANCO DE DADOS PARA INTEGRAÇÃO
            if (!FuncoesBasicas.cwBoxE && e.Control && e.Shift && e.Alt && e.KeyCode == Keys.S && FuncoesConfiguracao.localizarCaminhoBanco())
            {
                FomularioConfiguracaoBancoDados form;
                // The dialog is modal and owned by this form. It gets iControleBancoCW even if
                // that is still null.
                form = new FomularioConfiguracaoBancoDados(iControleBancoCW);
                form.ShowDialog(this);
            }

            if (e.KeyCode == Keys.Return)
            {
                if (delegateChamaIniciar != null)
                {
                    delegateChamaIniciar(this, e);
                }
            }

            if (e.KeyCode == Keys.Escape)
            {
                if (delegateChamaSair != null)
                {
                    delegateChamaSair(this, e);
                }
            }
        }

        private void formularioAplicacaoPrincipalFormClosing(object sender, FormClosingEventArgs e)
        {
            // The closing event args are passed on, so the handler can cancel the close through
            // e.Cancel.
            if (delegateSair != null)
            {
                delegateSair(this, e);
            }
        }

        private void formularioAplicacaoPrincipalShown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called by FormAplicacao after a successful connection outside the cwBoxE mode.
        /// </summary>
        public void setControleBancoCW(ControleBancoCW controle)
        {
            this.iControleBancoCW = controle;
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Libera da memória todos os recursos ocupados na tela principal.
        /// </summary>
        /// <param name="disposing">Atributo de liberação de recusros.</param> 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Instanciar as classes da tela principal.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormularioAplicacaoPrincipal));
            this.componenteNotificacao = new System.Windows.Forms.NotifyIcon(this.components);
            this.painelPrincipal = new ControleBotaoCW();
            this.SuspendLayout();
            this.componenteNotificacao.BalloonTipText = MensagensInterfaceTexto.telaPrincipalBalloonTipText();
            this.componenteNotificacao.BalloonTipTitle = MensagensInterfaceTexto.telaPrincipalBalloonTipTitle();
            this.componenteNotificacao.Icon = ComunicadorIconeCW.getIconeSendImportAtivo();
            this.componenteNotificacao.Text = MensagensInterfaceTexto.telaPrincipalText();
            this.componenteNotificacao.Visible = true;
            this.componenteNotificacao.MouseDoubleClick += notifyIconMouseDoubleClick;
            // 
            // panelPrincipal
            // 
            this.painelPrincipal.Location = new System.Drawing.Point(700, 26);
            this.painelPrincipal.Name = MensagensDesignerTexto.telaPrincipalPP();
            this.painelPrincipal.Size = new System.Drawing.Size(79, 85);
            this.painelPrincipal.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(781, 477);
            this.Controls.Add(this.painelPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(MensagensDesignerTexto.telaPrincipalThis())));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = MensagensDesignerTexto.telaPrincipalFormularioAplicacaoPrincipal();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = MensagensInterfaceTexto.telaPrincipalText();
            this.FormClosing += formularioAplicacaoPrincipalFormClosing;
            this.Shown += formularioAplicacaoPrincipalShown;
            this.KeyDown += formularioAplicacaoPrincipalKeyDown;
            this.ResumeLayout(false);
        }
        #endregion

        #region getters e setters

        public NotifyIcon getNotifyIcon()
        {
            return this.componenteNotificacao;
        }

        /// <summary>
        /// Only the tray icon changes. The window's own Icon keeps the value loaded from resources.
        /// </summary>
        public void defineIconeInativo()
        {
            this.componenteNotificacao.Icon = ComunicadorIconeCW.getIconeSendImportInativo();
        }

        /// <summary>
        /// Hides the tray icon without disposing it.
        /// </summary>
        public void ocultarIconeNotificacao() {
            this.componenteNotificacao.Visible = false;
        }

        public void defineIconeAtivo()
        {
            this.componenteNotificacao.Icon = ComunicadorIconeCW.getIconeSendImportAtivo();
        }

        public ControleBotaoCW getPanelTela()
        {
            return this.painelPrincipal;
        }

        #endregion
    }
}
