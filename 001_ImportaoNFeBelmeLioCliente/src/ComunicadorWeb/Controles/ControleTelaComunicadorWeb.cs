using System;
using System.Windows.Forms;

using ControlObjectsLibrary;

using Uteis.Comum;

namespace ComunicadorWeb.Controles
{
    /// <summary>
    ///     Armazena as classes comuns as janelas do
    ///     Comunicador Web - Busca NF-e - BelmeLio
    /// </summary>
    public class ControleTelaComunicadorWeb : ControleTelaBase
    {
        /// <summary>   
        ///     Método responsável por carregar os eventHandlers         
        /// </summary>
        protected virtual void carregarEventHandlers()
        {
            Console.WriteLine("Este método deve ser implementado na classe filha.");
        }

        /// <summary>
        ///     Exibe a janela controlada
        /// </summary>
        protected void abrirTela()
        {
            getFormControlado().Activate();

            // The main form is shown modeless, so Show returns at once and the initial focus can
            // be set while it is open.
            if (getFormControlado().Name == "FormPrincipal")
            {
                getFormControlado().Show();
                defineFocoInicial();
            }
            else
            {
                // Other forms are modal. ShowDialog blocks until the form closes, and the finally
                // block disposes it even if ShowDialog throws, so the instance cannot be shown
                // again afterwards.
                try
                {
                    getFormControlado().ShowDialog();
                }
                finally
                {
                    getFormControlado().Dispose();
                }
            }
        }

        /// <summary>
        ///     Método que define foco incial da Tela         
        /// </summary>
        protected virtual void defineFocoInicial()
        {
        }

        /// <summary>
        ///     Fecha a janela controlada
        /// </summary>
        protected void fecharTela()
        {
            getFormControlado().Close();
        }


        /// <summary>
        ///     Inicializa a janela, suas guias e seus controles.
        /// </summary>
        public virtual void inicializar()
        {
            // The title is set only for FormPrincipal. In helper mode running as a service, it is
            // prefixed with the machine name returned by Aplicacao.
            string lsTitulo = "";

            if (getFormControlado().Name == "FormPrincipal")
            {
                if (ControleRegistro.helper)
                {
                    if (Aplicacao.isServico())
                    {
                        lsTitulo = Aplicacao.getNomeRealMaquinaEscritorio() + " - Busca NF-e Escritório - 7.11";
                    }
                    else
                    {
                        lsTitulo = "Busca NF-e Escritório - 7.11";
                    }
                }
                else
                {
                    lsTitulo = "Busca NF-e Cliente - 7.11";
                }
                getFormControlado().Text = lsTitulo;
            }

            // Either path calls getFormControlado and getControleAplicacao, which return null in
            // this class. A subclass must override both, or a NullReferenceException is thrown
            // here.
            if (ControleRegistro.helper)
            {
                inicializarEscritorio();
            }
            else
            {
                inicializarCliente();
            }

            inicializaBackGroundWorkers();
        }

        /// <summary>
        ///     Inicializa os Background Workers         
        /// </summary>
        protected virtual void inicializaBackGroundWorkers()
        {
            Console.WriteLine("Este método (inicializaBackGroundWorkers) deve ser implementado na classe filha.");
        }

        /// <summary>
        ///     Inicializa o programa para rodar do modo Helper.
        /// </summary>
        public virtual void inicializarEscritorio()
        {
            criarGuias();

            carregarEventHandlers();

            // Data is loaded only when the connection is open. Otherwise the window opens without
            // it.
            if (getControleAplicacao().iConexao.ibConectada)
            {
                carregarDados();
            }

            // For the main form, the next call runs while the window is open. For any other form,
            // it runs only after the dialog has closed and been disposed.
            abrirTela();

            iniciaAutomaticamente();
        }
        /// <summary>
        ///     Inicializa o programa para rodar do modo Cliente (Da empresa que requisitou a busca de NF-e).
        /// </summary>
        public virtual void inicializarCliente()
        {
            criarGuias();

            carregarEventHandlers();

            if (getControleAplicacao().iConexao.ibConectada)
            {
                carregarDados();
            }

            abrirTela();

            iniciaAutomaticamente();
        }

        /// <summary>
        ///     Método que inicia comunicação automaticamente         
        /// </summary>
        protected virtual void iniciaAutomaticamente()
        {
        }

        /// <summary>
        ///     Encerra o programa.
        /// </summary>
        protected virtual void finalizar()
        {
            // The window is closed before the application is finalized.
            fecharTela();
            getControleAplicacao().finalizarAplicacao();
        }

        /// <summary>
        ///     Retorna o controle da aplicação instanciado pela janela.
        /// </summary>
        /// <returns>Aplicação instanciada pela janela.</returns>
        protected virtual ControleAplicacao getControleAplicacao()
        {
            // Subclasses must override this. Every caller dereferences the result.
            return null;
        }

        /// <summary>
        ///     Método que grava os dados da janela
        /// </summary>
        protected virtual bool gravar()
        {
            Console.WriteLine("Função não implementada.");

            // By default this reports success without saving anything.
            return true;
        }

        // Criação das guias da janela.
        protected virtual void criarGuias()
        {
            Console.WriteLine("Função não implementada.");
        }

        // Carrega os dados na tela.
        protected virtual bool carregarDados()
        {
            Console.WriteLine("Função não implementada.");

            return true;
        }

        // Recarrega os dados da tela.
        protected virtual bool recarregarDados()
        {
            Console.WriteLine("Função não implementada.");

            return true;
        }

        // Recarregar as guias, que podem ser atualizadas automaticamente sem interação do cliente.
        public virtual bool recarregarGuiasAtualizaveis()
        {
            Console.WriteLine("Função não implementada.");

            return true;
        }

        // Recarrega a Guia de Histórico.
        public virtual bool recarregarGuiaHistorico()
        {
            Console.WriteLine("Função não implementada.");

            return true;
        }

        // Recarrega a Guia de Comunicação.
        public virtual bool recarregarGuiaComunicacao()
        {
            Console.WriteLine("Função não implementada.");

            return true;
        }

        // Limpa a Guia de Comunicação.
        public virtual bool limparGuiaComunicacao()
        {
            // The statement runs only in helper mode. In any other mode nothing is deleted and
            // false is returned.
            bool lbSucesso = false;

            if (ControleRegistro.helper)
            {
                getControleAplicacao().iControleBancoCW.iConexao.executaSQL(getSQLLimpezaComunicacao());
                lbSucesso = true;
            }
            return lbSucesso;
        }

        /// <summary>
        /// Keeps the 1000 newest rows, ordered by DATA_HORA_SITUACAO and then SEQUENCIAL, and
        /// deletes the rest. The text holds both TOP and LIMIT, and one of them is removed below
        /// according to the mode. The Replace calls match " TOP " and " LIMIT " followed by this
        /// value, so this value must be the same one used to build the statement.
        /// </summary>
        protected string getSQLLimpezaComunicacao()
        {
            string lsValorLimpar = "1000";
            string lsSQL = @"DELETE FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO
                             WHERE SEQUENCIAL NOT IN(SELECT TOP " + lsValorLimpar + @" X.SEQUENCIAL
								                             FROM BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO AS X
								                             ORDER BY X.DATA_HORA_SITUACAO DESC, X.SEQUENCIAL DESC LIMIT " + lsValorLimpar + ")";

            // In helper mode the LIMIT clause is removed and TOP stays. Otherwise TOP is removed
            // and LIMIT stays.
            if (ControleRegistro.helper)
            {
                lsSQL = lsSQL.Replace(" LIMIT " + lsValorLimpar, "");
            }
            else
            {
                lsSQL = lsSQL.Replace(" TOP " + lsValorLimpar, "");
            }
            return lsSQL;
        }

        /// <summary>
        ///     Adiciona o controle TabControl atcControles ao controle principal da janela.
        ///     Este método é chamado após a criação dos controles com seus componentes.
        /// </summary>
        /// <param name="atcControleAdicionar">Controle a ser adicionado ao controle principal.</param>
        protected virtual void adicionarTabControlPrincipal(TabControl atcControleAdicionar)
        {
            getFormControlado().Controls.Add(atcControleAdicionar);
        }

        /// <summary>
        ///     Adiciona o controle TabControl atcControles ao controle TabPage atpControleContainer.
        ///     Este método é chamado após a criação dos controles com seus componentes.
        /// </summary>
        /// <param name="atcControleAdicionar">Controle a ser adicionado.</param>
        /// <param name="atpControleContainer">Controle container que receberá o controle a ser adicionado.</param>
        protected virtual void adicionarTabControlSecundario(TabControl atcControleAdicionar, TabPage atpControleContainer)
        {
            atpControleContainer.Controls.Add(atcControleAdicionar);
            atcControleAdicionar.Dock = System.Windows.Forms.DockStyle.Fill;
            // Places the tab control 6 pixels below the container's top and makes it 38 pixels
            // shorter. For example, container bounds (0, 0, 400, 300) give (0, 6, 400, 262).
            atcControleAdicionar.SetBounds(atpControleContainer.Bounds.X, atpControleContainer.Bounds.Y + 6, atpControleContainer.Bounds.Width, atpControleContainer.Bounds.Height - 38);
        }

        /// <summary>
        ///     Retorna uma janela do tipo Form para ser utilizada pelos controles.
        ///     Deve ser setado a instância da janela criada na classe filha, sobrescrevendo este método.
        /// </summary>
        /// <returns>Janela que contém os objetos a serem manipulados pelos controles.</returns>
        protected virtual Form getFormControlado()
        {
            // Subclasses must override this. abrirTela, fecharTela and inicializar dereference the
            // result.
            Console.WriteLine("Função deve ser implementada na filha.");
            return null;
        }

        // Recupera as conexões utilizadas imediatamente após a última conectada, para exibição na combo.
        protected string[] getConexoesODBC()
        {
            return ControleRegistro.getConexoesODBC();
        }

        // Recupera todas as conexões utilizadas, para exibição na combo.
        protected string[] getTodasConexoesODBC()
        {
            return ControleRegistro.getTodasConexoesODBC();
        }

        public virtual void definirConexoes()
        {
            Console.WriteLine("definirConexoes executada.");
        }

        public virtual void setNomeUltimaConexaoRegistro(string asConexao)
        {
            Console.WriteLine("setNomeUltimaConexaoRegistro executada.");
        }

        /// <summary>
        ///     Inicializa uma janela apenas com título e estados padrões. 
        ///     Utilizado para escolher empresa e/ou grupo de empresas de forma genérica.
        /// </summary>
        /// <param name="aFormControlado">Passa-se por referência o Form não instanciado com o tipo adequado.</param>
        /// <param name="asTexto">Título da janela.</param>
        protected virtual void inicializarFormControlado(ref Form aFormControlado, string asTexto)
        {
            // The caller's variable is always replaced by a new plain Form, whatever it held
            // before.
            aFormControlado = new Form();
            aFormControlado.Text = asTexto;
        }
    }
}
