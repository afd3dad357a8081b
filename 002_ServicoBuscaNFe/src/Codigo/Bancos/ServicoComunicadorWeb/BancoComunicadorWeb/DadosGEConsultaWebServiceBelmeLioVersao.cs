/*
 * Maps rows of GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO to objects and back. Each row holds a
 * version number, three version texts and three int fields. Several property names differ from
 * their columns, so the listaColunas pairs are the only link between the two. The same pairs build
 * the cached SELECT in isSQL and drive reading and writing through the Dados base class.
 */
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    /// <summary>
    /// Dados do objeto GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO
    /// </summary>
    public class DadosGEConsultaWebServiceBelmeLioVersao : Dados
	{
		/// <summary>
		/// A const, so the name is fixed at compile time and the cached SELECT always uses it.
		/// </summary>
		public const string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO";
        static private string SQL;

        /// <summary>
        /// Builds the SELECT text on the first read and returns the same string on every later
        /// read.
        /// </summary>
        public static string isSQL 
		{ 
			get
			{
                if (string.IsNullOrEmpty(DadosGEConsultaWebServiceBelmeLioVersao.SQL)) 
				{
					DadosGEConsultaWebServiceBelmeLioVersao.SQL = Dados.montaSQLSelect(isTabela, listaColunas);
				}
                return DadosGEConsultaWebServiceBelmeLioVersao.SQL;
			}
		}
		/// <summary>
		/// Backing fields in the same order as listaColunas; the int ones start at 0 on a new
		/// instance.
		/// </summary>
		private int gs;
		private string gt;
		private string gu;
		private string gv;
		private int gw;
		private int gx;
		private int gy;

		/// <summary>
		/// Read from and written to column I_VERSAO, not a column named VERSAO.
		/// </summary>
		public int versao
		{
			get
			{
				return this.gs;
			}
			set
			{
				this.gs = value;
			}
		}
		public string versaoNecessaria
		{
			get
			{
				return this.gt;
			}
			set
			{
				this.gt = value;
			}
		}
		/// <summary>
		/// Paired with column VERSAO_ATUAL, while versaoAtualServico pairs with
		/// VERSAO_ATUAL_SERVICO.
		/// </summary>
		public string versaoAtualAplicacao
		{
			get
			{
				return this.gu;
			}
			set
			{
				this.gu = value;
			}
		}
		public string versaoAtualServico
		{
			get
			{
				return this.gv;
			}
			set
			{
				this.gv = value;
			}
		}
		/// <summary>
		/// An int like novaVersaoBaixada and executandoAtualizacao, so all three read 0 until set
		/// or loaded.
		/// </summary>
		public int conectouServidorPrincipal
		{
			get
			{
				return this.gw;
			}
			set
			{
				this.gw = value;
			}
		}
		public int novaVersaoBaixada
		{
			get
			{
				return this.gx;
			}
			set
			{
				this.gx = value;
			}
		}
		public int executandoAtualizacao
		{
			get
			{
				return this.gy;
			}
			set
			{
				this.gy = value;
			}
		}
		public DadosGEConsultaWebServiceBelmeLioVersao()
		{
		}
		public DadosGEConsultaWebServiceBelmeLioVersao(DataRow aDataRow) : base(aDataRow, DadosGEConsultaWebServiceBelmeLioVersao.listaColunas)
		{
		}
		public override void alteraDataRow(DataRow aDataRow)
		{
			base.montaDataRow(this, DadosGEConsultaWebServiceBelmeLioVersao.listaColunas, aDataRow);
		}
		/// <summary>
		/// Creates a detached row, fills it, and only then adds it to the table.
		/// </summary>
		public override void criaDataRow(DataTable aDataTable)
		{
			DataRow dataRow = aDataTable.NewRow();
			this.alteraDataRow(dataRow);
			aDataTable.Rows.Add(dataRow);
		}
		/// <summary>
/// Todas as colunas da tabela em uma lista para ser usada de forma genérica 
/// </summary>
		public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("I_VERSAO", "versao"),
			new ParColunaPropriedade("VERSAO_NECESSARIA", "versaoNecessaria"),
			new ParColunaPropriedade("VERSAO_ATUAL", "versaoAtualAplicacao"),
			new ParColunaPropriedade("VERSAO_ATUAL_SERVICO", "versaoAtualServico"),
			new ParColunaPropriedade("CONECTOU_SERVIDOR_PRINCIPAL", "conectouServidorPrincipal"),
			new ParColunaPropriedade("NOVA_VERSAO_BAIXADA", "novaVersaoBaixada"),
			new ParColunaPropriedade("EXECUTANDO_ATUALIZACAO", "executandoAtualizacao")
		};
	}
}
