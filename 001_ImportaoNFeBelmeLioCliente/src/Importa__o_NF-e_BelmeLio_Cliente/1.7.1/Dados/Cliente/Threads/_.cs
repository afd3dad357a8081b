using ServicoComunicadorWeb.ComunicacaoServidor.Dados;

using System;


namespace 랫
{
	/// <summary>
	/// Periodic check against the office server; the result goes into 럭.랫(), which other code
	/// reads.
	/// </summary>
	public class ThreadVerificacaoEscritorio : 랷
	{
		public ThreadVerificacaoEscritorio(string nomeThread, int idThread)
			: base(nomeThread, idThread) { }

		protected override void defineSegundosAguardar()
		{
			iiSegundosAguardar = 180;
		}

		protected override void processoThread()
		{
			base.processoThread();

			럘.럊(b.af.럺럖());
			럭.랫(icControleComunicacaoEscritorio.랕());
			럘.럊(b.af.럺렃() + Convert.ToString(럭.랫().codigo) + b.af.랹랔());

			// The real code is logged first, then replaced with -999 when both conditions hold.
			if (global::랫.랫.럾() && 러럠 == 0)
			{
				럭.랫().codigo = RETORNO_BLOQUEIO_ESCRITORIO;
			}
		}

		private const int RETORNO_BLOQUEIO_ESCRITORIO = -999;
	}
}
