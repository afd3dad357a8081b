/*
 * Base for screen controllers that build their layout in code. It stacks controls in a column from
 * (6, 6) with 10-pixel gaps and keeps a running next-X, next-Y and previous-Y. The column restarts
 * whenever a control goes to a tab page with a different title from the last one. Subclasses call
 * the add methods in display order, because each call places its control from the counters and
 * then advances them. The message methods only pass their arguments to ControleMensagens.
 */
namespace ComunicadorWeb.Controles
{
    using System;
    using System.Windows.Forms;

    public abstract class ControleTelaBase
    {
        private const int COMPONENTE_POSICAO_INICIAL_X = 6;
        private const int COMPONENTE_POSICAO_INICIAL_Y = 6;
        private const int DISTANCIA_X_ENTRE_COMPONENTES = 10;
        private const int DISTANCIA_Y_ENTRE_COMPONENTES = 10;
        /// <summary>
        /// Grows by width plus 10 on each add; only adicionarComponenteVertical reads it for
        /// placement.
        /// </summary>
        private int iiProximoComponentePosicaoX;
        private int iiProximoComponentePosicaoY;
        /// <summary>
        /// Y of the control most recently added by a stacking method. adicionarComponenteVertical
        /// uses it to put a control beside that one.
        /// </summary>
        private int iiAnteriorComponentePosicaoY;
        /// <summary>
        /// Title of the tab that last received a control. It starts as null, so the first tab add
        /// always resets the counters.
        /// </summary>
        private string isUltimaTabRecebeuComponente;

        /// <summary>
        /// Fills the counters only while they are still zero, then creates the TabControl through
        /// the ref parameter. The control is placed at X 6 and the running Y with the given width
        /// and height.
        /// </summary>
        protected void criarTabControlPrincipal(ref TabControl aTabControl, int aiPosicaoX, int aiPosicaoY, int aiLargura, int aiAltura)
        {
            if(iiProximoComponentePosicaoX == 0)
                iiProximoComponentePosicaoX = COMPONENTE_POSICAO_INICIAL_X;

            if(iiProximoComponentePosicaoY == 0)
                iiProximoComponentePosicaoY = COMPONENTE_POSICAO_INICIAL_Y;

            aTabControl = new TabControl();
            aTabControl.SetBounds(COMPONENTE_POSICAO_INICIAL_X, iiProximoComponentePosicaoY, aiLargura, aiAltura);
        }

        protected virtual void adicionarTabPage(TabPage aTabPageAdicionar, string asNome, TabControl aTabControl)
        {
            aTabPageAdicionar.Text = asNome;
            aTabControl.TabPages.Add(aTabPageAdicionar);
        }

        /// <summary>
        /// Tabs are told apart only by their Text, so two tabs with the same title share one
        /// column. Example: the first control, 200x100, lands at (6, 6). Next Y becomes 6+100+10 =
        /// 116 and next X becomes 6+200+10 = 216.
        /// </summary>
        protected virtual void adicionarComponente(UserControl aUserControl, TabPage aTabPage)
        {
            string lsNomeTabUltimaTabRecebeuComponente = aTabPage.Text;
            if (!lsNomeTabUltimaTabRecebeuComponente.Equals(isUltimaTabRecebeuComponente))
            {
                iiProximoComponentePosicaoX = COMPONENTE_POSICAO_INICIAL_X;
                iiProximoComponentePosicaoY = COMPONENTE_POSICAO_INICIAL_Y;
            }

            aUserControl.SetBounds(COMPONENTE_POSICAO_INICIAL_X, iiProximoComponentePosicaoY, aUserControl.Width, aUserControl.Height);
            setUltimaTabRecebeuComponente(lsNomeTabUltimaTabRecebeuComponente);

            aTabPage.Controls.Add(aUserControl);

            atualizaPosicaoProximosComponentes(aUserControl.Width, aUserControl.Height);
        }

        protected virtual void adicionarComponente(DataGridView aDataGridView, TabPage aTabPage)
        {
            string lsNomeTabUltimaTabRecebeuComponente = aTabPage.Text;
            if (!lsNomeTabUltimaTabRecebeuComponente.Equals(isUltimaTabRecebeuComponente))
            {
                iiProximoComponentePosicaoX = COMPONENTE_POSICAO_INICIAL_X;
                iiProximoComponentePosicaoY = COMPONENTE_POSICAO_INICIAL_Y;
            }

            aDataGridView.SetBounds(COMPONENTE_POSICAO_INICIAL_X, iiProximoComponentePosicaoY, aDataGridView.Width, aDataGridView.Height);
            setUltimaTabRecebeuComponente(lsNomeTabUltimaTabRecebeuComponente);

            aTabPage.Controls.Add(aDataGridView);

            atualizaPosicaoProximosComponentes(aDataGridView.Width, aDataGridView.Height);
        }

        /// <summary>
        /// Placed 349 pixels below the running Y, so with Y at 6 the control lands at 355. The
        /// counters then advance as usual.
        /// </summary>
        protected virtual void adicionarComponenteAposGrid(UserControl aUserControl, TabPage aTabPage)
        {
            string lsNomeTabUltimaTabRecebeuComponente = aTabPage.Text;
            if (!lsNomeTabUltimaTabRecebeuComponente.Equals(isUltimaTabRecebeuComponente))
            {
                iiProximoComponentePosicaoX = COMPONENTE_POSICAO_INICIAL_X;
                iiProximoComponentePosicaoY = COMPONENTE_POSICAO_INICIAL_Y;
            }

            aUserControl.SetBounds(COMPONENTE_POSICAO_INICIAL_X, iiProximoComponentePosicaoY + 349, aUserControl.Width, aUserControl.Height);
            setUltimaTabRecebeuComponente(lsNomeTabUltimaTabRecebeuComponente);

            aTabPage.Controls.Add(aUserControl);

            atualizaPosicaoProximosComponentes(aUserControl.Width, aUserControl.Height);
        }

        /// <summary>
        /// Always placed at Y 349+61 = 410, whatever the running Y is, but the counters still
        /// advance.
        /// </summary>
        protected virtual void adicionarComponenteAposGridCertificadoDigital(UserControl aUserControl, TabPage aTabPage)
        {
            string lsNomeTabUltimaTabRecebeuComponente = aTabPage.Text;
            if (!lsNomeTabUltimaTabRecebeuComponente.Equals(isUltimaTabRecebeuComponente))
            {
                iiProximoComponentePosicaoX = COMPONENTE_POSICAO_INICIAL_X;
                iiProximoComponentePosicaoY = COMPONENTE_POSICAO_INICIAL_Y;
            }

            aUserControl.SetBounds(COMPONENTE_POSICAO_INICIAL_X, 349 + 61, aUserControl.Width, aUserControl.Height);
            setUltimaTabRecebeuComponente(lsNomeTabUltimaTabRecebeuComponente);

            aTabPage.Controls.Add(aUserControl);

            atualizaPosicaoProximosComponentes(aUserControl.Width, aUserControl.Height);
        }

        /// <summary>
        /// For a form, not a tab page, so it never checks or updates the last tab. The only
        /// initialisation is setting Y to 6 when it is still zero.
        /// </summary>
        protected void adicionarComponente(UserControl aUserControl, Form aForm)
        {
            if (iiProximoComponentePosicaoY == 0)
                iiProximoComponentePosicaoY = COMPONENTE_POSICAO_INICIAL_Y;

            aUserControl.SetBounds(COMPONENTE_POSICAO_INICIAL_X, iiProximoComponentePosicaoY, aUserControl.Width, aUserControl.Height);

            aForm.Controls.Add(aUserControl);

            atualizaPosicaoProximosComponentes(aUserControl.Width, aUserControl.Height);
        }

        /// <summary>
        /// Places the control to the right of the previous one, at the previous Y, and advances
        /// only X. Example: after a 200x100 control at (6, 6), this places the next one at (216,
        /// 6), and Y stays at 116.
        /// </summary>
        protected void adicionarComponenteVertical(UserControl aUserControl, Form aForm)
        {
            if (iiProximoComponentePosicaoX == 0)
                iiProximoComponentePosicaoX = COMPONENTE_POSICAO_INICIAL_X;

            aUserControl.SetBounds(iiProximoComponentePosicaoX, iiAnteriorComponentePosicaoY, aUserControl.Width, aUserControl.Height);

            aForm.Controls.Add(aUserControl);

            setProximoComponentePosicaoX(aUserControl.Width);
        }

        private void atualizaPosicaoProximosComponentes(int aiLargura, int aiAltura)
        {
            //atualiza posição X
            setProximoComponentePosicaoX(aiLargura);

            //atualiza posição Y
            setProximoComponentePosicaoY(aiAltura);
        }

        protected void setUltimaTabRecebeuComponente(string asNomeUltimaTab)
        {
            isUltimaTabRecebeuComponente = asNomeUltimaTab;
        }

        protected void setProximoComponentePosicaoX(int aiUserControlLargura)
        {
            iiProximoComponentePosicaoX = iiProximoComponentePosicaoX + aiUserControlLargura + DISTANCIA_X_ENTRE_COMPONENTES;
        }

        /// <summary>
        /// Previous Y is saved before Y advances, and adicionarComponenteVertical depends on that
        /// saved value.
        /// </summary>
        protected void setProximoComponentePosicaoY(int aiUserControlAltura)
        {
            iiAnteriorComponentePosicaoY = iiProximoComponentePosicaoY;
            iiProximoComponentePosicaoY = iiProximoComponentePosicaoY + aiUserControlAltura + DISTANCIA_Y_ENTRE_COMPONENTES;
        }

        protected void exibirMensagemErro(string asMensagem)
        {
            ControleMensagens.mtdExibirMensagemErro(asMensagem);
        }

        protected void exibirMensagemAviso(string asMensagem)
        {
            ControleMensagens.mtdExibirMensagemAviso(asMensagem);
        }

        protected void exibirMensagemInformacao(string asMensagem, string asTitulo)
        {
            ControleMensagens.mtdExibirMensagemInformacao(asMensagem, asTitulo);
        }

        protected bool exibeMensagemPerguntaSimNao(string asMensagem, string asTitulo)
        {
            return ControleMensagens.mtdExibirMensagemPergunta(asMensagem, asTitulo, MessageBoxIcon.Question);
        }

        protected void exibirMensagemDadosGravadosSucesso()
        {
            ControleMensagens.mtdExibirMensagemDadosGravadosSucesso();
        }
    }
}
