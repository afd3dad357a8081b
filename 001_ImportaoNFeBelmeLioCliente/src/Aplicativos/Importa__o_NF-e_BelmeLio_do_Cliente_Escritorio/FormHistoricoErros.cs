/*
 * Shows note errors and communication errors on two tabs, and passes its button clicks and its
 * Enter and Escape key presses out through public delegate fields, so whatever subscribes to them
 * does the real handling. A controller fills both grids through the getters that expose the
 * embedded user controls. The delete-errors button is shown or hidden once, at construction, from
 * the INI setting.
 */
using System;
using System.Windows.Forms;
using ComunicadorWeb.WebServiceFederal.Escritorio.UserControls;
using ServicoComunicadorWeb;

namespace ComunicadorWeb.WebServiceFederal.Escritorio
{
    public partial class FormHistoricoErros : Form
    {
        /// <summary>
        /// Subscribers assign these delegates. The form only raises them and has no logic of its
        /// own for closing, deleting or keys.
        /// </summary>
        public EventHandler clicouBotaoFechar;
        public EventHandler clicouBotaoExcluirErros;
        public KeyEventHandler teclouEnter;
        public KeyEventHandler teclouEsc;

        public FormHistoricoErros()
        {
            InitializeComponent();

            // The delete-errors button is visible only when ControleINI.isExibeJanelaSQL() returns
            // true. The designer already hides it, so the else branch restates that default.
            if (ControleINI.isExibeJanelaSQL())
            {
                btn_excluirErros.Visible = true;
            }
            else
            {
                btn_excluirErros.Visible = false;
            }
        }

        /// <summary>
        /// Método que retorna o datagrid com os erros encontrados e que podem ser eliminados
        /// </summary>
        public ErrosNotas getDataGridErrosNotas()
        {
            return this.errosNotas;
        }

        /// <summary>
        /// Método que retorna o datagrid com os erros de comunicação encontrados na base
        /// </summary>
        public ErrosComunicacao getDataGridErrosComunicacao()
        {
            return this.errosComunicacao;
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            this.clicouBotaoFechar(sender, e);
        }

        /// <summary>
        /// Enter and Escape are forwarded with the form as sender and the same KeyEventArgs, so a
        /// subscriber can set SuppressKeyPress on it. All other keys are ignored.
        /// </summary>
        private void FormHistoricoErros_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                if (this.teclouEnter != null)
                {
                    this.teclouEnter(this, e);
                }
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                if (this.teclouEsc != null)
                {
                    this.teclouEsc(this, e);
                }
            }
        }

        private void btn_excluirErros_Click(object sender, EventArgs e)
        {
            if (this.clicouBotaoExcluirErros != null)
            {
                this.clicouBotaoExcluirErros(sender, e);
            }
        }
    }
}
