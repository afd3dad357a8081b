/*
 * Two small panels for the startup settings. QuadroInicializacaoTipo wraps inherited members of
 * InicializacaoTipo in getter and setter names and relays its value-change notification.
 * QuadroConexaoBanco holds a single drop-down list of connections, built in code.
 */
namespace ComunicadorWeb.UserControles.Busca
{
    using System;
    using System.Windows.Forms;
    using global::ComunicadorWeb.Visual.UserControls;
    using ImportacaoNFeBelmeLio;

    /// <summary> quadro do tipo de inicialização (automática ou manual) da guia Inicialização </summary>
    public class QuadroInicializacaoTipo : InicializacaoTipo
    {
        /// <summary>
        /// Adding or removing a handler here goes straight to the inherited onTrocouValor event, so
        /// subscribers fire whenever that event is raised.
        /// </summary>
        public event EventHandler Inicializacao_Tipo_Alterado
        {
            add { onTrocouValor += value; }
            remove { onTrocouValor -= value; }
        }

        public void habilitaInicializacaoTipo()
        {
            Enabled = true;
        }

        public void deabilitaInicializacaoTipo()
        {
            Enabled = false;
        }

        public void setSelectedValue(string asTipoInicializacao)
        {
            definirValores(asTipoInicializacao);
        }

        public string getSelectedValue()
        {
            return getTipoInicializacao();
        }

        /// <summary> inicialização automática: o processo inicia depois do logon do usuário </summary>
        public string getIniciarServicoAutomatico()
        {
            // Returns the after-logon text only when the selected type equals the automatic
            // constant. Any other value, including manual, yields an empty string.
            return getTipoInicializacao() == TIPO_INICIALIZACAO_AUTOMATICA ? MensagensInterfaceTexto.eIniciarDepoisLogon() : "";
        }

        public override void resetar()
        {
            // Resetting always selects the manual startup type.
            definirValores(TIPO_INICIALIZACAO_MANUAL);
        }
    }

    /// <summary> quadro da conexão com o banco de dados </summary>
    public class QuadroConexaoBanco : UserControlBase
    {
        private ComboBox icmbConexao;

        public QuadroConexaoBanco()
        {
            icmbConexao = new ComboBox();
            // DropDownList style lets the user pick only a listed connection, not type a free
            // name.
            icmbConexao.DropDownStyle = ComboBoxStyle.DropDownList;
            icmbConexao.SetBounds(0, 0, 300, 21);
            Controls.Add(icmbConexao);
            Size = new System.Drawing.Size(300, 21);
        }

        public ComboBox getCmbConexao()
        {
            return icmbConexao;
        }

        /// <summary>
        /// Returns the same combo box as getCmbConexao, so callers using either name work on one
        /// control.
        /// </summary>
        public ComboBox getComboboxImportacao()
        {
            return icmbConexao;
        }
    }
}
