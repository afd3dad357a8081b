/*
 * Worker built on 쌿 that, after the first connection, sets the agent, service id 0 and product on
 * br. In each cycle where 쎦.쎦.쎟() is true, it stores the result of br.쎦() in ultimoRetorno.
 */
namespace 쎦
{
    using System;

    public abstract class ServicoRequisicaoBuscaNFe : 쌿
    {
        protected DadosRetorno ultimoRetorno;

        #region Construtor

        public ServicoRequisicaoBuscaNFe(String isNomeServico, int iiTempoVerificarServico) : base(isNomeServico, iiTempoVerificarServico, false, a.j.쎕())
        {

        }

        #endregion

        protected override void depoisPrimeiraConexao()
        {
            base.depoisPrimeiraConexao();
            br.setAgente(Convert.ToInt64(global::쎦.썼.쎄.썘()));
            br.setIDServico(0);
            br.setProduto(a.j.썍());
        }

        protected override void processoThread()
		{
			if (global::쎦.쎦.쎟())
			{
                ultimoRetorno = br.쎦();
            }
		}
		protected override void 썫()
        {
            this.썉();
        }

        protected override void 썤()
        {
            this.썘();
            this.썙();
        }

        protected override void 쎦(bool teste, string isvjhVersao, int ivTaskID, string isNomeEmpresa, string isBanco, string isArquivoIni)
        {
            if (teste)
            {
                // As in ServicoEmpresasBuscaNFe, the parameters are passed by position as proxy
                // address, port, user and password.
                br.ConfigurarProxy(isvjhVersao, ivTaskID, isNomeEmpresa, isBanco);
            }
        }

        protected override void 썛()
        {

        }
    }
}
