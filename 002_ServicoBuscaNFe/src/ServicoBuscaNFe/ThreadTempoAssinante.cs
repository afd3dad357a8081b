using System;

namespace ServicoBuscaNFe
{
    /// <summary>
    /// Refreshes ConfiguracaoAssinante from ServicoCampanha on every cycle.
    /// </summary>
    public class ThreadTempoAssinante: ThreadServico
    {
        #region Construtores

        /// <summary>
        /// Contrutor
        /// </summary>
        /// <param name="nome"></param>
        /// <param name="tempo"></param>
        public ThreadTempoAssinante(string nome, int tempo) : base(nome, tempo)
        {
        }

        #endregion

        #region Métodos sobrescritos

        /// <summary>
        /// Inicializa os parâmetros
        /// </summary>
        protected override void InicializarParametros()
        {
            base.iiSegundosAguardar = 180;
        }


        /// <summary>
        /// Processo da Thread que atualiza o tempo de verificação do assinante
        /// </summary>
        protected override void processoThread()
        {
            base.processoThread();

            Log.Info(Constantes.AcoesWS.INICIAR_ACOES);
            ConfiguracaoAssinante.Definir(ServicoCampanha.ObterTempoVerificacao());
            Log.Info(Constantes.Mensagem.TEMPOSEGUNDOSPARAVERIFICACAOASSINANTE + Convert.ToString(ConfiguracaoAssinante.Atual().Codigo) + Constantes.Mensagem.EnviarNFeProximoIntervalo);
            if (Servico.Iniciando() && this.quantidadeCertificados == 0)
            {
                // Overrides the value just fetched and logged, so the log line shows the service
                // value, not -999.
                ConfiguracaoAssinante.Atual().Codigo = -999;
            }
        }
        #endregion
    }
}
