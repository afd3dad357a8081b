/*
 * Edits a date in a dd/MM/yyyy masked text box, changing the day, month or year under the caret by
 * one step when the user presses the Up or Down arrow or clicks the spin buttons beside it. Each
 * entry point first saves the caret position in iiPosicaoCursorAtual. getCampoSelecionado maps
 * that position to a field, alterarValorData checks that the text is a valid date and calls the
 * matching day, month or year method, and atualizarValorCampo writes the result and reselects the
 * same field. Typed characters are discarded, so the date changes only through these steps.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ComunicadorWeb.ComunicadorWeb.UserControls
{
    public partial class DateTimePickerPB : UserControl
    {
        #region Atributos
        /// <summary>
        /// Character positions in the mask: the day is at 0 to 2, the month at 3 to 5 and the year
        /// at 6 to 10. Each range includes the caret position just after its last digit, e.g. a
        /// caret at 2 still counts as the day.
        /// </summary>
        private const int                INICIO_CAMPO_DIA        = 0; 
        private const int                FIM_CAMPO_DIA           = 2; 
        private const int                INICIO_CAMPO_MES        = 3;  
        private const int                FIM_CAMPO_MES           = 5; 
        private const int                INICIO_CAMPO_ANO        = 6; 
        private const int                FIM_CAMPO_ANO           = 10;
        private const string             DIA                     = "D";
        private const string             MES                     = "M";
        private const string             ANO                     = "A";
        
        /// <summary>
        /// Operation codes passed to alterarValorData; only SOMAR adds, and every other value
        /// subtracts.
        /// </summary>
        private const int                SOMAR                   = 1;
        private const int                SUBTRAIR                = 0;

        /// <summary>
        /// Caret position saved by the event handlers; selecionaCampoAlterado reads it again after
        /// the text is replaced, so the same field stays highlighted.
        /// </summary>
        private int                      iiPosicaoCursorAtual;
        #endregion

        public DateTimePickerPB()
        {
            InitializeComponent();
            inicializarNumericUpDown();
        }

        /// <summary>
        /// The wide range lets the spinner be clicked many times in one direction before Value
        /// stops changing and no further event fires.
        /// </summary>
        private void inicializarNumericUpDown()
        {
            seletorUpDown.Maximum = 2500;
            seletorUpDown.Minimum = -2500;
        }

        /// <summary>
        /// The caret is read from the text box, so the field changed is the one last chosen there.
        /// </summary>
        private void onTrocouValorNumberedUpDown(object sender, EventArgs e)
        {
            setPosicaoAtualInstancia(campoData.SelectionStart);

            NumericUpDown oUpDown = (NumericUpDown)sender;
            int liValMaximo = Convert.ToInt32(oUpDown.Value);
            // Text is taken as the number shown before this change and Value as the new one: Text
            // 0 and Value 1 means an up click and adds one unit, Text 1 and Value 0 subtracts, and
            // equal values also subtract.
            int liValMinimo = Convert.ToInt32(oUpDown.Text);                

            // Se o valor for máximo, significa que o usuário clicou pra cima
            // , então, incrementa ou decrementa o valor da data
            // Ex. 01/01/2007 ==> 02/01/2007 se campo selecionado for dia
            if (liValMaximo > liValMinimo)
            {
                this.alterarValorData(getCampoSelecionado(), SOMAR);
            }
            else
                this.alterarValorData(getCampoSelecionado(), SUBTRAIR); 
        }

        #region Navegação pela data
        /// <summary>
        /// Returns null for a position outside all three ranges, which makes alterarValorData and
        /// selecionaCampoAlterado do nothing.
        /// </summary>
        private String getCampoSelecionado()
        {
            String lsCampoSelecionado = null;

            if ((iiPosicaoCursorAtual >= INICIO_CAMPO_DIA) &
                (iiPosicaoCursorAtual <= FIM_CAMPO_DIA))
            {
                lsCampoSelecionado = DIA;
            }
            else if ((iiPosicaoCursorAtual >= INICIO_CAMPO_MES) &
                     (iiPosicaoCursorAtual <= FIM_CAMPO_MES))
            {
                lsCampoSelecionado = MES;
            }
            else if ((iiPosicaoCursorAtual >= INICIO_CAMPO_ANO) &
                     (iiPosicaoCursorAtual <= FIM_CAMPO_ANO))
            {
                lsCampoSelecionado = ANO;
            }

            return lsCampoSelecionado;
        }

        /// <summary>
        /// Leaves the text untouched when it does not parse as a date, e.g. while the mask still
        /// has empty places, so getValor, which would throw on such text, is reached only with a
        /// valid date.
        /// </summary>
        private void alterarValorData(String asCampoAlterar, int aiOperacao)
        {
            DateTime ldtDataValida;
            if (!DateTime.TryParse(campoData.Text.Replace("/", "-"), out ldtDataValida))
                return;

            switch (asCampoAlterar)
            {
                case DIA:
                    this.alterarValorDataDia(aiOperacao);
                    break;

                case MES:
                    this.alterarValorDataMes(aiOperacao);
                    break;

                case ANO:
                    this.alterarValorDataAno(aiOperacao);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// AddDays rolls over month and year ends, e.g. 31/01/2007 plus one day gives 01/02/2007.
        /// </summary>
        private void alterarValorDataDia(int aiOperacao)
        {
            DateTime ldtEditarData = this.getValor();
            String lsDiaAtual = campoData.Text;            
            int liDiaAtual = Convert.ToInt32(lsDiaAtual.Substring(0, 2));
            int incrementarDecrementar = 0;

            if (aiOperacao == SOMAR)
            {
                incrementarDecrementar = 1;
            }
            else
                incrementarDecrementar = -1;
            
            liDiaAtual += incrementarDecrementar;

            ldtEditarData = ldtEditarData.AddDays(incrementarDecrementar);
            this.atualizarValorCampo(ldtEditarData);
        }

        /// <summary>
        /// AddMonths keeps the day when it exists in the new month and otherwise uses that month's
        /// last day, e.g. 31/01/2007 plus one month gives 28/02/2007.
        /// </summary>
        private void alterarValorDataMes(int aiOperacao)
        {
            DateTime ldtEditarData = this.getValor();
            int incrementarDecrementar = 0;

            if (aiOperacao == SOMAR)
            {
                incrementarDecrementar = 1;
            }
            else
                incrementarDecrementar = -1;
            
            ldtEditarData = ldtEditarData.AddMonths(incrementarDecrementar);
            this.atualizarValorCampo(ldtEditarData);
        }

        /// <summary>
        /// AddYears moves 29 February to 28 February in a non-leap year, e.g. 29/02/2008 plus one
        /// year gives 28/02/2009.
        /// </summary>
        private void alterarValorDataAno(int aiOperacao)
        {
            DateTime ldtEditarData = this.getValor();
            int incrementarDecrementar = 0;

            if (aiOperacao == SOMAR)
            {
                incrementarDecrementar = 1;
            }
            else
                incrementarDecrementar = -1;
            
            ldtEditarData = ldtEditarData.AddYears(incrementarDecrementar);
            this.atualizarValorCampo(ldtEditarData);
        }

        /// <summary>
        /// "yyy" prints at least three year digits, so a four-digit year such as 2007 fills the
        /// mask's four places.
        /// </summary>
        private void atualizarValorCampo(DateTime adtNovaData)
        {
            String lsNovoValor = adtNovaData.ToString("dd/MM/yyy");
            campoData.Text = lsNovoValor;
            selecionaCampoAlterado();
        }

        private void setPosicaoAtualInstancia(int aiPosicao)
        {
            this.iiPosicaoCursorAtual = aiPosicao;
        }

        /// <summary>
        /// Throws FormatException when the text is not a date; alterarValorData checks with
        /// TryParse before any of its paths call this.
        /// </summary>
        public DateTime getValor()
        {
            String lsValorAtual = campoData.Text;

            DateTime ldtData = DateTime.Parse(lsValorAtual.Replace("/", "-"));

            return ldtData;
        }

        /// <summary>
        /// Selects two characters for the day or month and four for the year, starting at the
        /// field's first position.
        /// </summary>
        public void selecionaCampoAlterado()
        {
            campoData.Focus();

            switch (getCampoSelecionado())
            {
                case DIA:
                    campoData.Select(INICIO_CAMPO_DIA, 2);
                    break;
                    
                case MES:
                    campoData.Select(INICIO_CAMPO_MES, 2);
                    break;

                case ANO:
                    campoData.Select(INICIO_CAMPO_ANO, 4);
                    break;

                default:
                    break;
            } 
        }
        #endregion

        #region Eventos de controle do campo

        /// <summary>
        /// Up and Down act on the field under the caret; other keys reach the text box as usual.
        /// </summary>
        private void onKeyDown(Object sender, KeyEventArgs e)
        {
            setPosicaoAtualInstancia(campoData.SelectionStart);

            switch (e.KeyCode)
            {  
                // Seta cima (amplia a data)
                case Keys.Up:
                    this.alterarValorData(getCampoSelecionado(), SOMAR);
                    break;

                // Seta baixo (reduz data)
                case Keys.Down:
                    this.alterarValorData(getCampoSelecionado(), SUBTRAIR); 
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Marking every key press as handled discards typed characters, so digits cannot be
        /// entered by typing.
        /// </summary>
        private void onKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void onPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

        }
        #endregion
    }
}
