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
    /// BackgroundWorker da tela que se repete por um timer: a cada intervalo executa de novo o trabalho,
    /// enquanto a aplicação não está sendo encerrada e o trabalho não foi cancelado.
    /// </summary>
    public class BackgroundWorker : System.ComponentModel.BackgroundWorker
    {
        public delegate void DoWorkHandler(object sender, DoWorkEventArgs e);
        public delegate void ProgressChangedHandler(object sender, ProgressChangedEventArgs e);
        public delegate void RunWorkerCompletedHandler(object sender, RunWorkerCompletedEventArgs e);

        public DoWorkHandler onDoWork;
        public ProgressChangedHandler onProgressChanged;
        public RunWorkerCompletedHandler onRunWorkerCompleted;

        private ControleAplicacao iControleAplicacao;
        private System.Windows.Forms.Timer iTimer;

        public BackgroundWorker(ControleAplicacao aControleAplicacao)
        {
            iControleAplicacao = aControleAplicacao;
            DoWork += executarTrabalho;
            ProgressChanged += informarProgresso;
            RunWorkerCompleted += concluirTrabalho;
        }

        /// <summary> cria o timer que repete o trabalho (parado até definirSegundos) </summary>
        public void inicializarTimer()
        {
            iTimer = new System.Windows.Forms.Timer();
            iTimer.Tick += onTimer;
        }

        /// <summary> define o intervalo da repetição e liga o timer </summary>
        public void definirSegundos(int aiSegundos)
        {
            iTimer.Interval = aiSegundos * 1000;
            iTimer.Start();
        }

        public new void CancelAsync()
        {
            if (iTimer != null)
                iTimer.Stop();
            base.CancelAsync();
        }

        private void onTimer(object sender, EventArgs e)
        {
            if (iControleAplicacao.ibEncerrandoAplicacao)
                iTimer.Stop();
            else if (!IsBusy)
                RunWorkerAsync();
        }

        private void executarTrabalho(object sender, DoWorkEventArgs e)
        {
            if (onDoWork != null && !iControleAplicacao.ibEncerrandoAplicacao)
                onDoWork(sender, e);
        }

        private void informarProgresso(object sender, ProgressChangedEventArgs e)
        {
            if (onProgressChanged != null && !iControleAplicacao.ibEncerrandoAplicacao)
                onProgressChanged(sender, e);
        }

        private void concluirTrabalho(object sender, RunWorkerCompletedEventArgs e)
        {
            if (onRunWorkerCompleted != null)
                onRunWorkerCompleted(sender, e);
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
