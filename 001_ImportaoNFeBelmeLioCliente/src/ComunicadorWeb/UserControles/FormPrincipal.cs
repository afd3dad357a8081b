namespace ComunicadorWeb.UserControles.Busca.Modelos
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using global::ComunicadorWeb.Controles.Busca.Cliente;
    using ServicoComunicadorWeb.BancoComunicadorWeb;

    /// <summary>
    /// Janela principal do Busca NF-e: as guias são criadas pelo controle da tela; à direita os botões
    /// Gravar, Fechar e Encerrar. Fechada, a janela fica no ícone da bandeja (duplo clique a exibe de novo).
    /// </summary>
    public class FormPrincipal : Form
    {
        private IContainer components;
        private NotifyIcon notifyIconSystemTray;
        private UCBotoesGravarFecharEncerrar iucBotoes;
        private ControleBancoCW iControleBancoCW;

        public FormPrincipal()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPrincipal));
            this.notifyIconSystemTray = new NotifyIcon(this.components);
            this.iucBotoes = new ConexoesDBODBC.UserControlOpcoesRadioButtons();
            this.SuspendLayout();
            // 
            // notifyIconSystemTray
            // 
            this.notifyIconSystemTray.BalloonTipText = "O Busca NF-e continua em execução. Para exibir a janela, dê um duplo clique neste ícone.";
            this.notifyIconSystemTray.BalloonTipTitle = "Busca NF-e";
            this.notifyIconSystemTray.Icon = global::ComunicadorWeb.Properties.Resources.gray;
            this.notifyIconSystemTray.Text = "Busca NF-e";
            this.notifyIconSystemTray.Visible = true;
            this.notifyIconSystemTray.MouseDoubleClick += new MouseEventHandler(this.onDuploCliqueBandeja);
            // 
            // iucBotoes
            // 
            this.iucBotoes.Location = new Point(700, 26);
            this.iucBotoes.Name = "iucBotoes";
            this.iucBotoes.TabIndex = 1;
            // 
            // FormPrincipal
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(781, 477);
            this.Controls.Add(this.iucBotoes);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormPrincipal";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Busca NF-e";
            this.ResumeLayout(false);
        }

        /// <summary> o controle da tela recebe só o Esc (KeyDown) e o Enter (KeyPress; KeyUp ao soltar), como na FormularioAplicacaoPrincipal </summary>
        public new event KeyEventHandler KeyDown;
        public new event KeyEventHandler KeyPress;
        public new event KeyEventHandler KeyUp;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape && this.KeyDown != null)
                this.KeyDown(this, e);
            if (e.KeyCode == Keys.Return && this.KeyPress != null)
                this.KeyPress(this, e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Return && this.KeyUp != null)
                this.KeyUp(this, e);
        }

        private void onDuploCliqueBandeja(object sender, MouseEventArgs e)
        {
            this.Refresh();
            this.Show();
            this.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // o NotifyIcon(IContainer) do Mono não entra no container: sem isto o finalizador o tira da bandeja e o processo demora ~40 s a sair
                this.notifyIconSystemTray.Dispose();
            }
            base.Dispose(disposing);
        }

        public NotifyIcon getSystemTrayIcon()
        {
            return this.notifyIconSystemTray;
        }

        public UCBotoesGravarFecharEncerrar getBotoes()
        {
            return this.iucBotoes;
        }

        /// <summary> ícone da bandeja do escritório (azul com o processo iniciado) </summary>
        public NotifyIcon notifyIconBlueSystemTray
        {
            get { return this.notifyIconSystemTray; }
        }

        /// <summary> botões Gravar, Fechar e Encerrar da janela do escritório </summary>
        public ConexoesDBODBC.UserControlOpcoesRadioButtons getBotoesGravarFecharEncerrar()
        {
            return (ConexoesDBODBC.UserControlOpcoesRadioButtons)this.iucBotoes;
        }

        /// <summary> a janela do escritório abre maximizada </summary>
        public void maximizarTela()
        {
            this.WindowState = FormWindowState.Maximized;
        }

        public void setBlueSystemTrayIcon()
        {
            this.notifyIconSystemTray.Icon = global::ComunicadorWeb.Properties.Resources.blue;
        }

        public void setControleBancoCW(ControleBancoCW aControleBancoCW)
        {
            this.iControleBancoCW = aControleBancoCW;
        }

        public void setGreenSystemTrayIcon()
        {
            this.notifyIconSystemTray.Icon = global::ComunicadorWeb.Properties.Resources.green;
        }

        public void setGraySystemTrayIcon()
        {
            this.notifyIconSystemTray.Icon = global::ComunicadorWeb.Properties.Resources.gray;
        }
    }
}
