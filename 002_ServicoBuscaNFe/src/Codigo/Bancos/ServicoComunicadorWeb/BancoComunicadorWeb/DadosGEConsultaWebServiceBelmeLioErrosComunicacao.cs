/*
 * Maps rows of GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO to objects and back. Each row
 * holds a sequence number, a destination CNPJ, a situation code with its text, and two timestamps.
 * The static listaColunas pairs are the single description of the columns: isSQL builds its cached
 * SELECT from them, the DataRow constructor reads with them, and alteraDataRow writes with them,
 * all through the Dados base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    /// <summary>
    /// Dados do objeto GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO
    /// </summary>
    public class DadosGEConsultaWebServiceBelmeLioErrosComunicacao : Dados
	{
        private static string SQL;
        /// <summary>
        /// Builds the SELECT text only while SQL is null or empty, so every caller after the first
        /// gets the same string.
        /// </summary>
        public static string isSQL 
		{ 
			get
			{
                if (string.IsNullOrEmpty(DadosGEConsultaWebServiceBelmeLioErrosComunicacao.SQL)) 
				{
					DadosGEConsultaWebServiceBelmeLioErrosComunicacao.SQL = Dados.montaSQLSelect(isTabela, listaColunas);
				}
                return DadosGEConsultaWebServiceBelmeLioErrosComunicacao.SQL;
			}
		}
		/// <summary>
/// SEQUENCIAL
/// </summary>
		private long gg;
		/// <summary>
/// CAMPO CNPJ_DESTINATARIO
/// </summary>
		private string gh;
		/// <summary>
/// CAMPO DATA_ERRO
/// </summary>
		private DateTime gi;
		/// <summary>
/// CAMPO CODIGO_SITUACAO
/// </summary>
		private int gj;
		/// <summary>
/// CAMPO SITUACAO
/// </summary>
		private string gk;
		/// <summary>
/// CAMPO DATA_HORA
/// </summary>
		private DateTime gl;
		/// <summary>
		/// In listaColunas, the SEQUENCIAL pair is the only one built with a third argument, true;
		/// the pair for the same column in the Comunicacao class has none.
		/// </summary>
		public long sequencial
		{
			get
			{
				return this.gg;
			}
			set
			{
				this.gg = value;
			}
		}
		public string cnpjDestinatario
		{
			get
			{
				return this.gh;
			}
			set
			{
				this.gh = value;
			}
		}
		/// <summary>
		/// Non-nullable like dataHora, so a new instance holds DateTime.MinValue; codigoSituacao
		/// likewise starts at 0.
		/// </summary>
		public DateTime dataErro
		{
			get
			{
				return this.gi;
			}
			set
			{
				this.gi = value;
			}
		}
		public int codigoSituacao
		{
			get
			{
				return this.gj;
			}
			set
			{
				this.gj = value;
			}
		}
		public string situacao
		{
			get
			{
				return this.gk;
			}
			set
			{
				this.gk = value;
			}
		}
		public DateTime dataHora
		{
			get
			{
				return this.gl;
			}
			set
			{
				this.gl = value;
			}
		}
		public DadosGEConsultaWebServiceBelmeLioErrosComunicacao()
		{
		}
		/// <summary>
		/// Passes the row and this class's column list to the base constructor, which does the
		/// loading.
		/// </summary>
		public DadosGEConsultaWebServiceBelmeLioErrosComunicacao(DataRow aDataRow) : base(aDataRow, DadosGEConsultaWebServiceBelmeLioErrosComunicacao.listaColunas)
		{
		}
		public override void alteraDataRow(DataRow aDataRow)
		{
			base.montaDataRow(this, DadosGEConsultaWebServiceBelmeLioErrosComunicacao.listaColunas, aDataRow);
		}
		/// <summary>
		/// Creates a detached row, fills it through alteraDataRow, and only then adds it to the
		/// table.
		/// </summary>
		public override void criaDataRow(DataTable aDataTable)
		{
			DataRow dataRow = aDataTable.NewRow();
			this.alteraDataRow(dataRow);
			aDataTable.Rows.Add(dataRow);
		}
		/// <summary>
		/// A static field, not a const, so it can be reassigned; the cached isSQL text keeps
		/// whatever name was set at its first read.
		/// </summary>
		public static string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO";
		/// <summary>
/// Todas as colunas da tabela em uma lista para ser usada de forma genérica 
/// </summary>
		public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("SEQUENCIAL", "sequencial", true),
			new ParColunaPropriedade("CNPJ_DESTINATARIO", "cnpjDestinatario"),
			new ParColunaPropriedade("DATA_ERRO", "dataErro"),
			new ParColunaPropriedade("CODIGO_SITUACAO", "codigoSituacao"),
			new ParColunaPropriedade("SITUACAO", "situacao"),
			new ParColunaPropriedade("DATA_HORA", "dataHora")
		};
	}
}
