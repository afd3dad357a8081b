namespace ConexoesDBODBC
{
    using System;
    using System.Windows.Forms;
    using global::ComunicadorWeb.UserControles.Busca;
    using global::ComunicadorWeb.Controles.Busca.Cliente;

    /// <summary> quadro da conexão ODBC do escritório (guia Geral): a lista das conexões do sistema contábil </summary>
    public class UserControlConexaoBanco : QuadroConexaoBanco
    {
        public UserControlConexaoBanco()
        {
            Label llbConexao = new Label();
            llbConexao.Text = "Conexão:";
            llbConexao.SetBounds(0, 3, 60, 16);
            this.getCmbConexao().Left = 64;
            this.Controls.Add(llbConexao);
            this.Width = 364;

            this.relacionarEventoComHandlerAlterouValor(this);
        }

        public ComboBox getDropDownList()
        {
            return this.getCmbConexao();
        }
    }

    /// <summary> botões Gravar, Fechar e Encerrar da janela do escritório </summary>
    public class UserControlOpcoesRadioButtons : UCBotoesGravarFecharEncerrar
    {
        public event EventHandler onClicouBotaoGravar
        {
            add { this.BotaoClicouGravar += value; }
            remove { this.BotaoClicouGravar -= value; }
        }

        public event EventHandler onClicouBotaoFechar
        {
            add { this.BotaoClicouFechar += value; }
            remove { this.BotaoClicouFechar -= value; }
        }

        public event EventHandler onClicouBotaoEncerrar
        {
            add { this.BotaoClicouEncerrar += value; }
            remove { this.BotaoClicouEncerrar -= value; }
        }

        /// <summary> há alterações na janela ainda não gravadas (o botão Gravar está habilitado) </summary>
        public bool ibAlterouValor
        {
            get { return this.getBotaoGravar().EnabledCW; }
        }
    }
}
