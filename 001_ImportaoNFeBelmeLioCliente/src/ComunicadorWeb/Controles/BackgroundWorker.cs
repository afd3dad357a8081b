namespace ControlObjectsLibrary
{
    using System;
    using System.ComponentModel;
    using ComunicadorWeb.Controles;
    using ConexoesDBODBC;
    using ServicoComunicadorWeb.BancoComunicadorWeb;
    using ServicoComunicadorWeb.BancoCW;
    using Uteis.Comum;

    /// <summary>
    /// BackgroundWorker das telas: o BackGroundWorkerCW, que repete o trabalho a cada intervalo enquanto não é cancelado,
    /// com os nomes usados pelos controles das telas.
    /// </summary>
    public class BackgroundWorker : ComunicadorWeb.WebServiceFederal.BackGroundWorkerCW
    {
        public delegate void DoWorkHandler(object sender, DoWorkEventArgs e);
        public delegate void ProgressChangedHandler(object sender, ProgressChangedEventArgs e);
        public delegate void RunWorkerCompletedHandler(object sender, RunWorkerCompletedEventArgs e);

        public BackgroundWorker(ControleAplicacao aControleAplicacao) : base(aControleAplicacao)
        {
        }

        public DoWorkHandler onDoWork
        {
            set { iDoWork = value == null ? null : new CallBackDoWork(value); }
        }

        public ProgressChangedHandler onProgressChanged
        {
            set { iProgressChanged = value == null ? null : new CallBackProgressChanged(value); }
        }

        public RunWorkerCompletedHandler onRunWorkerCompleted
        {
            set { iRunWorkerCompleted = value == null ? null : new CallBackRunWorkerCompleted(value); }
        }

        /// <summary> liga o trabalho, o progresso e a conclusão definidos </summary>
        public void inicializarTimer()
        {
            InicializaEventos();
        }

        /// <summary> intervalo entre as repetições do trabalho </summary>
        public void definirSegundos(int aiSegundos)
        {
            SegundosAguardar = aiSegundos;
        }
    }

    /// <summary>
    /// Thread que lê as mensagens que o processo de busca deixa no banco (GECONSULTA_WEB_SERVICE_MENSAGEM)
    /// e as entrega à tela.
    /// </summary>
    public class ControleThreadMensagem : ThreadBase
    {
        public event EventHandler<MessageboxAsyncEventArgs> onCallMessageboxAsync;

        private string isConexao;

        public ControleThreadMensagem(bool abExecucaoUnica, string asConexao) : base("ControleThreadMensagem")
        {
            ibExecucaoUnica = abExecucaoUnica;
            isConexao = asConexao;
            iiSegundosAguardar = 5;
            ibReiniciarThreadExcecao = true;
        }

        protected override void processoThread()
        {
            string lsConexao = String.IsNullOrEmpty(isConexao) ? global::Servico.DadosAplicacao.isConexao : isConexao;
            ConexaoBanco loConexao;
            if (global::Servico.DadosAplicacao.ibEscritorio)
                loConexao = new MultiConexaoSybase(lsConexao, global::Servico.DadosAplicacao.USUARIO_BANCO, global::Servico.DadosAplicacao.SENHA_BANCO, "Mensagens do Busca NF-e");
            else
                loConexao = new ConexaoSQLite(lsConexao);

            using (loConexao)
            {
                loConexao.conectar();
                ControleBancoCW loControleBanco = new ControleBancoCW(loConexao);
                DadosGEConsultaWebServiceMensagem loMensagem = loControleBanco.getDadosGEConsultaWebServiceMensagem();
                if (loMensagem != null && !String.IsNullOrEmpty(loMensagem.mensagem))
                {
                    loControleBanco.excluirDadosGEConsultaWebServiceMensagem();
                    if (onCallMessageboxAsync != null)
                        onCallMessageboxAsync(this, new MessageboxAsyncEventArgs(loMensagem.mensagem));
                }
                loConexao.desconectar();
            }
        }
    }
}
