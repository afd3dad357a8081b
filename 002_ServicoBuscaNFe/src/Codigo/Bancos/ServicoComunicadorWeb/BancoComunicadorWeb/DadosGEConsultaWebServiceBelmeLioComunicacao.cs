/*
 * Maps rows of GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO to objects and back; each row holds a
 * sequence number, a situation text, and its date and date-time. The listaColunas pairs drive both
 * the lazily built SELECT in isSQL and the row reading and writing done through the Dados base
 * class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    /// <summary>
    /// Dados do objeto GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO
    /// </summary>
    public class DadosGEConsultaWebServiceBelmeLioComunicacao : Dados
	{
        private static string SQL;
        /// <summary>
        /// Builds the SELECT text on the first read and reuses it afterwards. isTabela and
        /// listaColunas are declared further down, but as static fields they are set before this
        /// getter can run.
        /// </summary>
        public static string isSQL 
		{ 
			get
			{
                if (string.IsNullOrEmpty(DadosGEConsultaWebServiceBelmeLioComunicacao.SQL)) 
				{
					DadosGEConsultaWebServiceBelmeLioComunicacao.SQL = Dados.montaSQLSelect(isTabela, listaColunas);
				}
                return DadosGEConsultaWebServiceBelmeLioComunicacao.SQL;
			}
		}
		/// <summary>
/// SEQUENCIAL
/// </summary>
		private long gc;
		/// <summary>
/// CAMPO DATA_SITUACAO
/// </summary>
		private DateTime gd;
		/// <summary>
/// CAMPO DATA_HORA_SITUACAO
/// </summary>
		private DateTime ge;
		/// <summary>
/// CAMPO SITUACAO
/// </summary>
		private string gf;
		public long sequencial
		{
			get
			{
				return this.gc;
			}
			set
			{
				this.gc = value;
			}
		}
		/// <summary>
		/// Non-nullable, so a new instance holds DateTime.MinValue here and in dataHoraSituacao
		/// until a value is set.
		/// </summary>
		public DateTime dataSituacao
		{
			get
			{
				return this.gd;
			}
			set
			{
				this.gd = value;
			}
		}
		public DateTime dataHoraSituacao
		{
			get
			{
				return this.ge;
			}
			set
			{
				this.ge = value;
			}
		}
		public string situacao
		{
			get
			{
				return this.gf;
			}
			set
			{
				this.gf = value;
			}
		}
		public DadosGEConsultaWebServiceBelmeLioComunicacao()
		{
		}
		public DadosGEConsultaWebServiceBelmeLioComunicacao(DataRow aDataRow) : base(aDataRow, DadosGEConsultaWebServiceBelmeLioComunicacao.listaColunas)
		{
		}
		public override void alteraDataRow(DataRow aDataRow)
		{
			base.montaDataRow(this, DadosGEConsultaWebServiceBelmeLioComunicacao.listaColunas, aDataRow);
		}
		/// <summary>
		/// Fills a new detached row before adding it, so the table sees the filled values on
		/// Rows.Add.
		/// </summary>
		public override void criaDataRow(DataTable aDataTable)
		{
			DataRow dataRow = aDataTable.NewRow();
			this.alteraDataRow(dataRow);
			aDataTable.Rows.Add(dataRow);
		}
		/// <summary>
		/// A static field rather than a const, so it can be reassigned at run time; a change made
		/// after the first isSQL read doesn't reach the cached text.
		/// </summary>
		public static string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO";
		/// <summary>
/// Todas as colunas da tabela em uma lista para ser usada de forma genérica 
/// </summary>
		public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("SEQUENCIAL", "sequencial"),
			new ParColunaPropriedade("DATA_SITUACAO", "dataSituacao"),
			new ParColunaPropriedade("DATA_HORA_SITUACAO", "dataHoraSituacao"),
			new ParColunaPropriedade("SITUACAO", "situacao")
		};
	}
}
