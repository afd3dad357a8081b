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
        }
    }
}
