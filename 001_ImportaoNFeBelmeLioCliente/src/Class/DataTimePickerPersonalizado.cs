using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 랫
{
    /// <summary>
    ///     Componentes genérico que configura o layout de um datetimepicker.
    /// </summary>
    public class DataTimePickerPersonalizado : UserControl
    {
        /// <summary>
        ///     Muda o local de manipulação do texto dentro do mask control dessa classe.
        ///     ------------------ [DD/__/____] = 0 a 2.
        ///     ------------------ [__/MM/____] = 3 a 5.
        ///     ------------------ [__/__/AAAA] = 6 a 10.
        /// </summary>
        private int posicaoCursor;
        /// <summary>
        /// These are the same bounds as the literals in ObterCampoSelecionado and the Select calls
        /// in SelecionarCampo, so change them together.
        /// </summary>
        private const int InicioDia = 0;
        private const int FimDia = 2;
        private const int InicioMes = 3;
        private const int FimMes = 5;
        private const int InicioAno = 6;
        private const int FimAno = 10;

        private const string CampoDia = "D";
        private const string CampoMes = "M";
        private const string CampoAno = "A";

        /// <summary>
        /// AlterarDia, AlterarMes and AlterarAno treat any value other than Incrementar as a step
        /// down.
        /// </summary>
        private const int Incrementar = 1;
        private const int Decrementar = 0;

        private IContainer components;
        private MaskedTextBox realMaskedTextBox;
        private NumericUpDown realNumericUpDown;

        public DataTimePickerPersonalizado()
        {
            InitializeComponent();

            this.ConfigurarLimites();
        }

        /// <summary>
        ///     Configura a base de seleção do UpDown para +-2500.
        /// </summary>
        private void ConfigurarLimites()
        {
            // The wide range lets the spinner step many times either way. At a limit the value
            // stops changing, ValueChanged no longer fires, and the date stops moving.
            realNumericUpDown.Maximum = 2500;
            realNumericUpDown.Minimum = -2500;
        }

        /// <summary>
        ///     Altera o campo selecionado da data conforme o botão de subir ou descer.
        /// </summary>
        private void realNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The caret is read before DefinirData rewrites Text, because the rewrite moves the
            // selection.
            this.DefinirPosicaoCursor(realMaskedTextBox.SelectionStart);

            var t = (NumericUpDown)sender;

            var current = Convert.ToInt32(t.Value);
            // Text is compared as the value before the change. For example, Value 1 against Text
            // "0" is read as a step up.
            var text = Convert.ToInt32(t.Text);

            if (current > text)
            {
                this.AlterarCampo(this.ObterCampoSelecionado(), Incrementar);
            }
            else
            {
                this.AlterarCampo(this.ObterCampoSelecionado(), Decrementar);
            }
        }

        /// <summary>
        ///     Retorna qual o campo está sendo manipulado.
        /// </summary>
        /// <returns>Dia, mês ou ano</returns>
        private string ObterCampoSelecionado()
        {
            // Stays null when the caret is past position 10. AlterarCampo and SelecionarCampo then
            // do nothing.
            string campoSelecionado = null;

            if ((posicaoCursor >= 0) & (posicaoCursor <= 2))
            {
                campoSelecionado = b.af.럏랤();
            }
            else if ((posicaoCursor >= 3) & (posicaoCursor <= 5))
            {
                campoSelecionado = b.af.럏럗();
            }
            else if ((posicaoCursor >= 6) & (posicaoCursor <= 10))
            {
                campoSelecionado = b.af.럏랺();
            }

            return campoSelecionado;
        }

        private void AlterarCampo(string campo, int tipo)
        {
            if (campo == b.af.럏랤())
            {
                this.AlterarDia(tipo);
            }
            else if (campo == b.af.럏럗())
            {
                this.AlterarMes(tipo);
            }
            else if (campo == b.af.럏랺())
            {
                this.AlterarAno(tipo);
            }
        }

        /// <summary>
        ///     Modifica a string da data e retorna o cursor a posição que o mesmo estava antes do movimento do usuário.
        /// </summary>
        private void AlterarDia(int type)
        {
            // An empty or unparsable text falls back to today, so stepping starts from today.
            var date = this.ObterData();
            var newTypeValue = 0;

            if (type == Incrementar)
            {
                newTypeValue = 1;
            }
            else
            {
                newTypeValue = -1;
            }

            // AddDays rolls over month and year; on day 31, one day more gives day 1 of the next
            // month. Stepping past DateTime.MinValue or MaxValue throws.
            date = date.AddDays(newTypeValue);

            this.DefinirData(date);
        }

        /// <summary>
        ///     Modifica a string da data e retorna o cursor a posição que o mesmo estava antes do movimento do usuário.
        /// </summary>
        private void AlterarMes(int type)
        {
            var date = this.ObterData();
            var newTypeValue = 0;

            if (type == Incrementar)
            {
                newTypeValue = 1;
            }
            else
            {
                newTypeValue = -1;
            }

            // AddMonths clamps the day: day 31 plus one month gives the last day of a shorter
            // month.
            date = date.AddMonths(newTypeValue);

            this.DefinirData(date);
        }

        /// <summary>
        ///     Modifica a string da data e retorna o cursor a posição que o mesmo estava antes do movimento do usuário.
        /// </summary>
        private void AlterarAno(int type)
        {
            var date = this.ObterData();
            var newTypeValue = 0;

            if (type == Incrementar)
            {
                newTypeValue = 1;
            }
            else
            {
                newTypeValue = -1;
            }

            // AddYears turns 29 February into 28 February in a non-leap year.
            date = date.AddYears(newTypeValue);

            this.DefinirData(date);
        }

        /// <summary>
        ///     Formata a data e chama a alteração.
        /// </summary>
        /// <param name="date"></param>
        private void DefinirData(DateTime date)
        {
            // The output format must fit the mask so that the positions 0-2, 3-5 and 6-10 still
            // hold day, month and year.
            var dataParam = date.ToString(b.af.럏랍());

            realMaskedTextBox.Text = dataParam;

            // posicaoCursor is unchanged, so the same part stays selected for the next arrow
            // press.
            this.SelecionarCampo();
        }

        /// <summary>
        ///     Recebe um inteiro que será setado quando as ações do teclado acontecerem.
        /// </summary>
        /// <param name="selectionStart"></param>
        private void DefinirPosicaoCursor(int selectionStart)
        {
            posicaoCursor = selectionStart;
        }

        public DateTime ObterData()
        {
            DateTime data;
            // Parses with the current culture. Any failure returns today instead of throwing.
            if (DateTime.TryParse(realMaskedTextBox.Text.Replace(b.af.렁랧(), b.af.럏랩()), out data))
            {
                return data;
            }
            return DateTime.Today;
        }

        /// <summary>
        ///     Trata em qual parte da data o usuário está no momento do teclado.
        /// </summary>
        public void SelecionarCampo()
        {
            // Focus comes first so that the selection that follows is visible.
            realMaskedTextBox.Focus();
            var map = this.ObterCampoSelecionado();

            if (map == b.af.럏랤())
            {
                // Selection lengths are 2 for the day, 2 for the month and 4 for the year.
                realMaskedTextBox.Select(0, 2);
            }
            else if (map == b.af.럏럗())
            {
                realMaskedTextBox.Select(3, 2);
            }
            else if (map == b.af.럏랺())
            {
                realMaskedTextBox.Select(6, 4);
            }
        }

        /// <summary>
        ///     Altera o campo selecionado da data com as setas do teclado.
        /// </summary>
        private void realMaskedTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Up and Down change the date; all other keys get the default handling.
            this.DefinirPosicaoCursor(realMaskedTextBox.SelectionStart);

            switch (e.KeyCode)
            {
                case Keys.Up:
                    this.AlterarCampo(this.ObterCampoSelecionado(), Incrementar);
                    break;
                case Keys.Down:
                    this.AlterarCampo(this.ObterCampoSelecionado(), Decrementar);
                    break;
            }
        }

        /// <summary>
        ///     Bloqueia a digitação direta na data.
        /// </summary>
        private void realMaskedTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every typed character is swallowed, so the date changes only through the arrow keys
            // and the spinner.
            e.Handled = true;
        }

        private void realMaskedTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.realMaskedTextBox = new MaskedTextBox();
            this.realNumericUpDown = new NumericUpDown();
            ((ISupportInitialize)(this.realNumericUpDown)).BeginInit();
            this.SuspendLayout();
            //
            // realMaskedTextBox
            //
            this.realMaskedTextBox.InsertKeyMode = InsertKeyMode.Insert;
            this.realMaskedTextBox.Location = new Point(0, 0);
            this.realMaskedTextBox.Mask = b.af.럏람();
            this.realMaskedTextBox.Name = b.af.럏렂();
            this.realMaskedTextBox.Size = new Size(82, 20);
            this.realMaskedTextBox.TabIndex = 2;
            this.realMaskedTextBox.ValidatingType = typeof(DateTime);
            this.realMaskedTextBox.KeyDown += new KeyEventHandler(this.realMaskedTextBox_KeyDown);
            this.realMaskedTextBox.KeyPress += new KeyPressEventHandler(this.realMaskedTextBox_KeyPress);
            this.realMaskedTextBox.PreviewKeyDown += new PreviewKeyDownEventHandler(this.realMaskedTextBox_PreviewKeyDown);
            //
            // realNumericUpDown
            //
            this.realNumericUpDown.Location = new Point(67, 0);
            this.realNumericUpDown.Name = b.af.럏렅();
            this.realNumericUpDown.Size = new Size(17, 20);
            this.realNumericUpDown.TabIndex = 3;
            this.realNumericUpDown.ValueChanged += new EventHandler(this.realNumericUpDown_ValueChanged);
            //
            // DataTimePickerPersonalizado
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.realNumericUpDown);
            this.Controls.Add(this.realMaskedTextBox);
            this.Name = b.af.럏럫();
            this.Size = new Size(82, 20);
            ((ISupportInitialize)(this.realNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
