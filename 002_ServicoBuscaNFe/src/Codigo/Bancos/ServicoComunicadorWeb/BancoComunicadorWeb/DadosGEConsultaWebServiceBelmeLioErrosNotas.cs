/*
 * Maps rows of GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS to objects and back. Each row holds a
 * sequence number, a destination CNPJ, a key, an error code with its description, and a timestamp.
 * The listaColunas pairs are used for all three jobs: the lazily cached SELECT in isSQL, loading
 * through the DataRow constructor, and writing through alteraDataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    /// <summary>
    /// Dados do objeto GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS
    /// </summary>
    public class DadosGEConsultaWebServiceBelmeLioErrosNotas : Dados
	{
        private static string SQL;
        /// <summary>
        /// Builds the SELECT from isTabela and listaColunas on the first read and returns the
        /// stored text afterwards.
        /// </summary>
        public static string isSQL 
		{ 
			get
			{
                if (string.IsNullOrEmpty(DadosGEConsultaWebServiceBelmeLioErrosNotas.SQL)) 
				{
					DadosGEConsultaWebServiceBelmeLioErrosNotas.SQL = Dados.montaSQLSelect(isTabela, listaColunas);
				}
                return DadosGEConsultaWebServiceBelmeLioErrosNotas.SQL;
			}
		}
		/// <summary>
/// SEQUENCIAL
/// </summary>
		private long gm;
		/// <summary>
/// CAMPO CNPJ_DESTINATARIO
/// </summary>
		private string gn;
		/// <summary>
/// CAMPO CHAVE
/// </summary>
		private string go;
		/// <summary>
/// CAMPO CODIGO_ERRO
/// </summary>
		private int gp;
		/// <summary>
/// CAMPO DESCRICAO_ERRO
/// </summary>
		private string gq;
		/// <summary>
/// CAMPO DATA_HORA
/// </summary>
		private DateTime gr;
		/// <summary>
		/// Its SEQUENCIAL pair in listaColunas carries a third argument, true, matching the
		/// ERROS_COMUNICACAO class.
		/// </summary>
		public long sequencial
		{
			get
			{
				return this.gm;
			}
			set
			{
				this.gm = value;
			}
		}
		public string cnpjDestinatario
		{
			get
			{
				return this.gn;
			}
			set
			{
				this.gn = value;
			}
		}
		/// <summary>
		/// Kept as a string, so its text passes through the mapping unchanged.
		/// </summary>
		public string chave
		{
			get
			{
				return this.go;
			}
			set
			{
				this.go = value;
			}
		}
		/// <summary>
		/// An int, so a new instance reports 0 until a value is set or loaded.
		/// </summary>
		public int codigoErro
		{
			get
			{
				return this.gp;
			}
			set
			{
				this.gp = value;
			}
		}
		public string descricaoErro
		{
			get
			{
				return this.gq;
			}
			set
			{
				this.gq = value;
			}
		}
		public DateTime dataHora
		{
			get
			{
				return this.gr;
			}
			set
			{
				this.gr = value;
			}
		}
		public DadosGEConsultaWebServiceBelmeLioErrosNotas()
		{
		}
		public DadosGEConsultaWebServiceBelmeLioErrosNotas(DataRow aDataRow) : base(aDataRow, DadosGEConsultaWebServiceBelmeLioErrosNotas.listaColunas)
		{
		}
		public override void alteraDataRow(DataRow aDataRow)
		{
			base.montaDataRow(this, DadosGEConsultaWebServiceBelmeLioErrosNotas.listaColunas, aDataRow);
		}
		/// <summary>
		/// Fills a detached row before Rows.Add, so the table's constraints see the final values.
		/// </summary>
		public override void criaDataRow(DataTable aDataTable)
		{
			DataRow dataRow = aDataTable.NewRow();
			this.alteraDataRow(dataRow);
			aDataTable.Rows.Add(dataRow);
		}
		/// <summary>
		/// A static field, not a const; reassigning it after the first isSQL read doesn't change
		/// the cached text.
		/// </summary>
		public static string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS";
		/// <summary>
/// Todas as colunas da tabela em uma lista para ser usada de forma genérica 
/// </summary>
		public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("SEQUENCIAL", "sequencial", true),
			new ParColunaPropriedade("CNPJ_DESTINATARIO", "cnpjDestinatario"),
			new ParColunaPropriedade("CHAVE", "chave"),
			new ParColunaPropriedade("CODIGO_ERRO", "codigoErro"),
			new ParColunaPropriedade("DESCRICAO_ERRO", "descricaoErro"),
			new ParColunaPropriedade("DATA_HORA", "dataHora")
		};
	}
}
