using System;
using ConexoesDBODBC;

namespace Uteis.Comum
{
    /// <summary>
    /// Thread com conexão própria com o banco de dados. A conexão é criada por criaClasseConexao()
    /// e aberta no primeiro ciclo (nova tentativa a cada espera, enquanto falhar); depois de cada conexão
    /// é chamado depoisConexao() e, só na primeira, depoisPrimeiraConexao().
    /// Com ibConectaNoCiclo a conexão é aberta no início e fechada no fim de cada ciclo; sem ele fica
    /// aberta até o fim da thread. Em cada ciclo, se isProcessar(): antesProcessoThread() e processoThread().
    /// </summary>
    public abstract class ThreadBaseConexao : ThreadBase
    {
        /// <summary>
        /// Situacoes da manifestacao do destinatario que nao sao enviadas (SITUACAO_MANIFESTACAO do catalogo)
        /// </summary>
        protected enum isncManifestacaoDestinatario
        {
            SEMMANIFESTARDESCONHECIMENTO = 2,
            SEMMANIFESTAROPERACAONAOREALIZADA = 3
        }

        #region Atributos

        protected ConexaoBanco iConexao;

        /// <summary>
        /// Dados da conexão, para uso das classes filhas em criaClasseConexao().
        /// </summary>
        protected string isConexao;
        protected string isUsuario;
        protected string isSenha;

        /// <summary>
        /// Conecta no início e desconecta no fim de cada ciclo.
        /// </summary>
        protected bool ibConectaNoCiclo;

        private bool ibPrimeiraConexaoRealizada;

        #endregion

        #region Construtores

        public ThreadBaseConexao(string asNomeThread, int aiOrigemLog)
            : base(asNomeThread)
        {
            this.iiOrigemLog = aiOrigemLog;
        }

        #endregion

        #region Métodos para as classes filhas

        /// <summary>
        /// Cria (sem conectar) a conexão com o banco de dados usada pela thread.
        /// </summary>
        protected abstract ConexaoBanco criaClasseConexao();

        /// <summary>
        /// Chamado uma vez, depois da primeira conexão (e do depoisConexao() dela).
        /// </summary>
        protected virtual void depoisPrimeiraConexao()
        {
        }

        /// <summary>
        /// Chamado depois de cada conexão com o banco de dados.
        /// </summary>
        protected virtual void depoisConexao()
        {
        }

        /// <summary>
        /// Chamado em cada ciclo, logo antes de processoThread().
        /// </summary>
        protected virtual void antesProcessoThread()
        {
        }

        /// <summary>
        /// Um ciclo: conecta se preciso, executa o processo e, com ibConectaNoCiclo, desconecta.
        /// Numa exceção a conexão é fechada quando a thread vai recomeçar (ibReiniciarThreadExcecao),
        /// para que o próximo ciclo conecte de novo e repita depoisConexao().
        /// </summary>
        protected override void executarCiclo()
        {
            try
            {
                if (this.iConexao == null)
                {
                    this.iConexao = this.criaClasseConexao();
                }

                if (!this.iConexao.ibConectada)
                {
                    if (!this.conectarBanco())
                    {
                        return;
                    }

                    this.depoisConexao();
                    if (!this.ibPrimeiraConexaoRealizada)
                    {
                        this.depoisPrimeiraConexao();
                        this.ibPrimeiraConexaoRealizada = true;
                    }
                }

                if (this.isProcessar())
                {
                    this.antesProcessoThread();
                    this.processoThread();
                }

                if (this.ibConectaNoCiclo)
                {
                    this.iConexao.desconectar();
                }
            }
            catch
            {
                if (this.iConexao != null && (this.ibConectaNoCiclo || this.ibReiniciarThreadExcecao))
                {
                    this.iConexao.desconectar();
                }
                throw;
            }
        }

        /// <summary>
        /// Fecha a conexão no fim da thread.
        /// </summary>
        protected override void finalizarExecucao()
        {
            if (this.iConexao != null)
            {
                this.iConexao.desconectar();
            }
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Abre a conexão; se falhar, registra no log, aguarda iiSegundosAguardar segundos (no mínimo 1) e tenta de novo.
        /// Retorna false quando a parada da thread é pedida antes de conseguir conectar.
        /// </summary>
        private bool conectarBanco()
        {
            while (!this.ibPararThread)
            {
                try
                {
                    this.iConexao.conectar();
                    return true;
                }
                catch (Exception lEx)
                {
                    int liSegundos = Math.Max(1, this.iiSegundosAguardar);
                    this.inserirLogThread("Não foi possível conectar ao banco de dados: " + lEx.Message
                                          + ". Nova tentativa em " + Convert.ToString(liSegundos) + " segundo(s).");
                    this.aguardarSegundos(liSegundos);
                }
            }
            return false;
        }

        #endregion
    }
}
