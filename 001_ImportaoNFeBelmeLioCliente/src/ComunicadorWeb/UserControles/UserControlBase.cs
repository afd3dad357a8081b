namespace ComunicadorWeb.UserControles
{
    using System;
    using System.Windows.Forms;

    /// <summary> base dos quadros das telas: avisa quando o usuário altera algum valor </summary>
    public class UserControlBase : UserControl
    {
        public event EventHandler onTrocouValor;

        /// <summary> liga os eventos de alteração dos campos do controle (e dos que ele contém) ao aviso onTrocouValor </summary>
        protected void relacionarEventoComHandlerAlterouValor(Control aControle)
        {
            foreach (Control loControle in aControle.Controls)
            {
                if (loControle is RadioButton)
                    ((RadioButton)loControle).CheckedChanged += onAlterouValor;
                else if (loControle is CheckBox)
                    ((CheckBox)loControle).CheckedChanged += onAlterouValor;
                else if (loControle is DateTimePicker)
                    ((DateTimePicker)loControle).ValueChanged += onAlterouValor;
                else if (loControle is ComboBox)
                    ((ComboBox)loControle).SelectedIndexChanged += onAlterouValor;
                else if (loControle is TextBoxBase)
                    loControle.TextChanged += onAlterouValor;

                relacionarEventoComHandlerAlterouValor(loControle);
            }
        }

        private void onAlterouValor(object sender, EventArgs e)
        {
            if (onTrocouValor != null)
                onTrocouValor(this, e);
        }

        /// <summary> volta os campos aos valores padrões </summary>
        public virtual void resetar()
        {
            resetarValoresPadroes();
        }

        /// <summary> os valores padrões dos campos (nome usado pelos quadros do primeiro commit) </summary>
        public virtual void resetarValoresPadroes()
        {
        }

        /// <summary> estado padrão do quadro (ControleBotaoCW, QuadroPeriodoEnvioCW) </summary>
        public virtual void setDefault()
        {
        }

        /// <summary> repassa o evento de um botão do quadro a quem o tratou </summary>
        protected void relacionarEventoComHandler(object sender, EventArgs e, EventHandler aHandler)
        {
            if (aHandler != null)
                aHandler(sender, e);
        }

        /// <summary> inicialização dos controles criados pelo designer: liga os avisos de alteração </summary>
        protected void customInitializeComponent(Control aControle)
        {
            relacionarEventoComHandlerAlterouValor(aControle);
        }

        /// <summary> habilita os controles do quadro para a edição dos valores carregados </summary>
        protected void carregarControles(Control aControle)
        {
            foreach (Control loControle in aControle.Controls)
            {
                loControle.Enabled = true;
                carregarControles(loControle);
            }
        }

        /// <summary> volta ao estado padrão os quadros contidos neste </summary>
        protected void setDefaultControles(Control aControle)
        {
            foreach (Control loControle in aControle.Controls)
            {
                if (loControle is UserControlBase)
                    ((UserControlBase)loControle).setDefault();
                else
                    setDefaultControles(loControle);
            }
        }
    }
}
