/*
 * Worker built on 쌿 that loads the companies to watch and keeps bq up to date. After each
 * connection it reads the server serial number from the database and passes agent, service id and
 * product to bq. It then sets the test flag in HOSTPROXYS. Each cycle rebuilds the company list
 * and may refresh the server address, and after execution received notes are processed.
 */
using configuracao;
using Uteis.Comum;
using Uteis.ORM;
using System;
using System.Collections.Generic;
namespace 쎦
{
    public abstract class ServicoEmpresasBuscaNFe : 쌿
    {
        protected int quantidadeEmpresas;

		public ServicoEmpresasBuscaNFe(string isNomeServico, int iiTempoVerificarServico) : base(isNomeServico, iiTempoVerificarServico, false, a.j.쎕())
        {

		}

		protected override void 썝()
        {
			base.iiSegundosAguardar = 30;
		}

		protected override void antesExecutar()
		{
			base.ibReiniciarThreadExcecao = true;
			base.antesExecutar();
		}

		protected override void acoesExcecao(Exception ex)
		{
			this.썫("Excecao na Thread : " + base.isNomeThread + " : " + ex.Message, 0);
			base.acoesExcecao(ex);
		}

		protected override void depoisConexao()
		{
			base.depoisConexao();
			long lNumeroSerieServidor = 0;
			Retorno vo = new ConsultasSybase(iConexao).getNumeroSerie();
			if (vo.ibSucesso)
			{
				// The serial number stays 0 when the query fails; a non-numeric message makes
				// Convert.ToInt64 throw.
				lNumeroSerieServidor = Convert.ToInt64(vo.isMensagemRetorno);
			}
			
			bq.setAgente(System.Convert.ToInt64(global::쎦.썼.썀.썘()));
			bq.setIDServico(lNumeroSerieServidor);
			bq.setProduto(a.j.썍());
			this.AtualizarTestarSP(true);
		}

		protected override string 쎍()
		{
			return "BuscaNFEConsoleWorker";
		}

		protected void CarregarEmpresas()
		{
			this.썉();
            quantidadeEmpresas = 0;
			// The list is replaced on every call, so companies missing from this pass no longer
			// appear.
			bq.setEmpresas(new List<Empresa>());
			aw = 0;
			while (aw < this.쌸())
			{
				if (this.썍().Equals("EmpCNPJ") && this.썌().Equals(isnulo.S))
				{
					this.썘();
					// "EmpCNPJ" rows give companies with 썼썠 true, and
					// "EmpCNPJDadosPrevidenciarios" rows give the same fields with 썼썠 false; rows
					// whose 썌() is not isnulo.S are skipped.
					bq.getEmpresas().Add(new Empresa { 썼쎣 = this.쎓(), 썼썯 = this.쎞().Equals(isnulo.S), 썼썠 = true, 썼썻 = this.쎃().Equals(isnulo.S) });
					quantidadeEmpresas++;
				}
				else if (this.썍().Equals("EmpCNPJDadosPrevidenciarios") && this.썌().Equals(isnulo.S))
				{
					this.썘();
					bq.getEmpresas().Add(new Empresa { 썼쎣 = this.쎓(), 썼썯 = this.쎞().Equals(isnulo.S), 썼썠 = false, 썼썻 = this.쎃().Equals(isnulo.S) });
					quantidadeEmpresas++;
				}
				aw++;
			}
		}

		protected override void processoThread()
		{
			if (this.썲())
			{
				return;
			}
            CarregarEmpresas();

			if (global::쎦.쎦.쎟())
			{
				// The condition reduces to this: refresh when 썝() is false, or when at least one
				// company was loaded.
				if(!global::쎦.쎦.썝() || (global::쎦.쎦.썝() && quantidadeEmpresas > 0)) {
					bq.AtualizarEnderecoServidor();
				}
			}
		}

		protected override void depoisExecutar()
		{
			bq.ProcessarNotasRecebidas();
		}

		protected override void 썤()
		{

		}

        protected Boolean AtualizarTestarSP(bool iblTestarSP)
		{
			int ivTestarSP;
			if (iblTestarSP)
			{
				ivTestarSP = 1;
			}
			else
			{
				ivTestarSP = 0;
			}
			this.쎦("setar variavel como=" + Convert.ToString(iblTestarSP), 0);
			// The UPDATE has no WHERE clause, so it sets the column to 1 or 0 on every row of
			// HOSTPROXYS.
			bool ib = bj.쎦().executaSQL("UPDATE HOSTPROXYS SET ZTESTARSYSBASE = " + Convert.ToString(ivTestarSP));
			if (ib)
			{
				this.쎦("Executou com sucesso.", 0);
				return ib;
			}

			this.쎦("Erro ao executar.", 0);			
			return ib;
		}

		protected override void 쎦(bool teste, string isvjhVersao, int ivTaskID, string isNomeEmpresa, string isBanco, string isArquivoIni)
		{
			if (teste)
			{
				// Parameters map by position: isvjhVersao to proxy address, ivTaskID to port,
				// isNomeEmpresa to user and isBanco to password.
				bq.ConfigurarProxy(isvjhVersao, ivTaskID, isNomeEmpresa, isBanco);
			}
		}

		protected override void 썛()
		{
		}
	}
}
