/*
 * Maps rows of the GECONTADOR table, with its CNPJ and CPFC_CON columns, to objects and back. The
 * listaColunas pairs feed the cached SELECT in isSQL and the reading and writing done by the Dados
 * base class.
 */
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    /// <summary>
    /// Dados do objeto GECONTADOR
    /// </summary>
    public class DadosGEContador : Dados
	{
		/// <summary>
		/// A static field, so the cached SELECT keeps the value it had at the first isSQL read.
		/// </summary>
		public static string isTabela = "GECONTADOR";
        static private string SQL;

        public static string isSQL 
		{ 
			get
			{
                if (string.IsNullOrEmpty(DadosGEContador.SQL)) 
				{
					DadosGEContador.SQL = Dados.montaSQLSelect(isTabela, listaColunas);
				}
                return DadosGEContador.SQL;
			}
		}
		private string gz;
		private string ha;
		public string cnpj
		{
			get
			{
				return this.gz;
			}
			set
			{
				this.gz = value;
			}
		}
		/// <summary>
		/// Paired with column CPFC_CON.
		/// </summary>
		public string cpfcCon
		{
			get
			{
				return this.ha;
			}
			set
			{
				this.ha = value;
			}
		}
		public DadosGEContador()
		{
		}
		public DadosGEContador(DataRow aDataRow) : base(aDataRow, DadosGEContador.listaColunas)
		{
		}
		public override void alteraDataRow(DataRow aDataRow)
		{
			base.montaDataRow(this, DadosGEContador.listaColunas, aDataRow);
		}
		public override void criaDataRow(DataTable aDataTable)
		{
			DataRow dataRow = aDataTable.NewRow();
			this.alteraDataRow(dataRow);
			aDataTable.Rows.Add(dataRow);
		}
		/// <summary>
		/// Both entries name a property by its exact spelling, so renaming a property means
		/// changing its string here too.
		/// </summary>
		public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("CNPJ", "cnpj"),
			new ParColunaPropriedade("CPFC_CON", "cpfcCon")
		};
	}
}
