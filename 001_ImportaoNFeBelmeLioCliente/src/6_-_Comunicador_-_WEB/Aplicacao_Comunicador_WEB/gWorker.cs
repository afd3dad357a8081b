namespace 랫
{
	using ComunicadorWeb.Controles;
	using ConexoesDBODBC;
	using ServicoComunicadorWeb.BancoCW.ServicoComunicadorWeb.BancoCW;
	using System;
	using System.ComponentModel;
	using System.Threading;
	/// <summary>
	/// Background worker that keeps running Tarefa until cancellation is requested, pausing
	/// TempoExecucao seconds between rounds.
	/// </summary>
	public class gWorker : BackgroundWorker
	{
		#region Constantes
		// número de segundos entre as execuções
		public const int CincoSegundos = 5;
		public const int VinteSegundos = 20;
		public const int TrintaSegundos = 30;
		public const int UmMinuto = 60;
		// 30 minutos
		public const int TrintaMinutos = 1800;
		// uma hora, 60 minutos, 3600 segundos = 1 hora
		public const int UmaHora = 3600;
		// um dia, 24 horas, 1440 minutos, 86400 segundos = 1 dia
		public const int UmDia = 86400;
		#endregion Constantes

		#region Delegates
        /// <summary> Delegate
        /// </summary>
        public delegate void TarefaHandler(object sender, DoWorkEventArgs e);
        /// <summary> Delegate
        /// </summary>
        public delegate void ConclusaoHandler(object sender, RunWorkerCompletedEventArgs e);
        /// <summary> Delegate
        /// </summary>
        public delegate void ProgressoHandler(object sender, ProgressChangedEventArgs e);

		#endregion Delegates

		#region Eventos

		/// <summary>
		/// These are plain delegate fields, not events. ConectarEventos only hooks the
		/// BackgroundWorker events for the fields already set when it is called.
		/// </summary>
		public TarefaHandler Tarefa;
		public ConclusaoHandler Conclusao;
		public ProgressoHandler Progresso;

		#endregion Eventos

		#region Atributos Privados

        /// <summary> Tempo entre cada execução para evitar sobrecarga.
        /// </summary>
        private int tempoExecucao;
        /// <summary> Conexão ODBC ao banco
        /// </summary>
        private ConexaoBanco conexao;
        private ControleAplicacao controle;

        #endregion Atributos Privados

        #region Metodos Publicos

        public int TempoExecucao
        {
            get { return tempoExecucao; }
            set { tempoExecucao = value; }
        }

        public ConexaoBanco Conexao
        {
            get { return conexao; }
            set { conexao = value; }
        }

        public ControleAplicacao Controle
        {
            get { return controle; }
            set { controle = value; }
        }
        #endregion Metodos Publicos

        #region Construtores

		public gWorker(ControleAplicacao controleAplicacao)
		{
			// The default pause is 30 seconds. Callers may change it through TempoExecucao.
			this.TempoExecucao = gWorker.TrintaSegundos;
			this.Controle = controleAplicacao;
			if (this.Conexao == null)
			{
				// The connection is created and opened in the constructor. When ah is set, 럙 also
				// receives it here.
				this.Conexao = this.CriarConexao();
				this.Conexao.conectar();
				if (global::랫.랫.ah)
				{
					럙 configuracao = new 럙();
					configuracao.랫(this.Conexao);
				}
			}
		}

		#endregion Construtores

		#region Métodos

        /// <summary>
        /// Conecta eventos
        /// </summary>
		public void ConectarEventos()
		{
			if (this.Tarefa != null)
			{
				this.DoWork += new DoWorkEventHandler(this.ExecutarTarefa);
			}
			if (this.Conclusao != null)
			{
				this.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.TarefaConcluida);
			}
			if (this.Progresso != null)
			{
				this.ProgressChanged += new ProgressChangedEventHandler(this.ProgressoAlterado);
			}
		}

		/// <summary>
		/// Retorna criacao de conexao a banco de dados
		/// </summary>
		public ConexaoBanco CriarConexao()
		{
			ConexaoBanco novaConexao;
			if (global::랫.랫.ah)
			{
				novaConexao = new MultiConexaoSybase(global::랫.랫.bl(), b.af.랝(), b.af.럻(), b.af.랰());
			}
			else
			{
				novaConexao = new ConexaoSQLite(global::랫.랫.bl());
			}
			return novaConexao;
		}

		/// <summary>
		/// Aguarda o número de segundos informado, reiniciando a contagem enquanto o banco não estiver liberado
		/// </summary>
		protected virtual void Aguardar(int segundos)
		{
			// Waits in one-second ticks, so cancellation is noticed at most about a second late. A
			// value of zero or less returns at once.
			long limite;
			long contador = 0;
			limite = segundos;
			while (contador < limite && this.CancellationPending == false)
			{
				contador = (long)(contador + 1L);
				if (contador >= limite)
				{
					// The bank is checked only when the count reaches the limit. If it is not
					// released, the count restarts, so the wait repeats in full rounds. For
					// example, with 30 seconds and no release at second 30, the wait runs another
					// 30 seconds.
					if (this.IsBancoLiberado() == false)
					{
						contador = 0;
					}
				}
				Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// Aguarda o tempo de execução configurado
		/// </summary>
		public virtual void AguardarProximaExecucao()
		{
			this.Aguardar(this.TempoExecucao);
		}

		/// <summary>
		/// Executa a tarefa repetidamente segundo o tempo definido, até o cancelamento.
		/// </summary>
		public void ExecutarTarefa(Object sender, DoWorkEventArgs e)
		{
			while (!this.CancellationPending)
			{
				if (!global::랫.랫.랢())
				{
					// The task runs only when the bank is released, but the pause follows either
					// way.
					if (this.IsBancoLiberado())
					{
						if (this.Tarefa != null)
						{
							this.Tarefa(sender, e);
						}
					}
					this.AguardarProximaExecucao();
				}
			}
		}

		/// <summary>
		/// Forwards the completion only to the Conclusao delegate.
		/// </summary>
		private void TarefaConcluida(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.Conclusao != null)
			{
				this.Conclusao(sender, e);
			}
		}

		private void ProgressoAlterado(object sender, ProgressChangedEventArgs e)
		{
			if (this.Progresso != null)
			{
				this.Progresso(sender, e);
			}
		}

		/// <summary>
		/// Verificar se o banco está liberado para o envio da solicitação
		/// </summary>
		public bool IsBancoLiberado()
		{
			// Without ah the bank always counts as released, and controle is never consulted.
			bool liberado = true;
			if (global::랫.랫.ah)
			{
				liberado = this.controle.isBancoEscritorioLiberado(this.Conexao);
			}
			return liberado;
		}
		#endregion Métodos
	}
}
