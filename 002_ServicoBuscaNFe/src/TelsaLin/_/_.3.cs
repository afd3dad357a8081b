/*
 * Holds twelve fields (ints, two DateTime values and one string) and moves them to and from
 * System.Data rows through helpers inherited from Uteis.BancoBase.Dados. The static colunas list
 * of twelve ParColunaPropriedade pairs, as many as there are private fields, drives every
 * conversion. getSQLSelect turns it into a cached string, the DataRow constructor hands it to the
 * base, and alteraDataRow passes it to montaDataRow. criaDataRow goes through alteraDataRow, so
 * new rows follow the same list.
 */
namespace Entidades
{
	public class AtendimentoNfeCatalogo : Uteis.BancoBase.Dados
	{
		public const string NOME_TABELA = "EFATENDIMENTO_NFE_CATALOGO";

		private static string sqlSelect;

		public static string getSQLSelect()
		{
			if (string.IsNullOrEmpty(sqlSelect))
			{
				// The first argument comes from a.j.썛쎊(), and NOME_TABELA is never read here. The
				// result stays in the static field, so montaSQLSelect runs once unless it returns
				// null or empty.
				sqlSelect = montaSQLSelect(a.j.썛쎊(), colunas);
			}
			return sqlSelect;
		}

		private int codigo;

		public int getCodigo()
		{
			return codigo;
		}

		public void setCodigo(int valor)
		{
			codigo = valor;
		}

		private int codigoEmpresa;

		public int getCodigoEmpresa()
		{
			return codigoEmpresa;
		}

		public void setCodigoEmpresa(int valor)
		{
			codigoEmpresa = valor;
		}

		private int codigoAtendimento;

		public int getCodigoAtendimento()
		{
			return codigoAtendimento;
		}

		public void setCodigoAtendimento(int valor)
		{
			codigoAtendimento = valor;
		}

		private int numero;

		public int getNumero()
		{
			return numero;
		}

		public void setNumero(int valor)
		{
			numero = valor;
		}

		/// <summary>
		/// DateTime is a value type, so a date this class never assigned reads as DateTime.MinValue
		/// rather than null. The same holds for dataImportacao, and code that checks for a missing
		/// date has to compare against that value.
		/// </summary>
		private System.DateTime dataEmissao;

		public System.DateTime getDataEmissao()
		{
			return dataEmissao;
		}

		public void setDataEmissao(System.DateTime valor)
		{
			dataEmissao = valor;
		}

		private int serie;

		public int getSerie()
		{
			return serie;
		}

		public void setSerie(int valor)
		{
			serie = valor;
		}

		private int modelo;

		public int getModelo()
		{
			return modelo;
		}

		public void setModelo(int valor)
		{
			modelo = valor;
		}

		private string chaveAcesso;

		public string getChaveAcesso()
		{
			return chaveAcesso;
		}

		public void setChaveAcesso(string valor)
		{
			chaveAcesso = valor;
		}

		private System.DateTime dataImportacao;

		public System.DateTime getDataImportacao()
		{
			return dataImportacao;
		}

		public void setDataImportacao(System.DateTime valor)
		{
			dataImportacao = valor;
		}

		private int situacao;

		public int getSituacao()
		{
			return situacao;
		}

		public void setSituacao(int valor)
		{
			situacao = valor;
		}

		private int codigoUsuario;

		public int getCodigoUsuario()
		{
			return codigoUsuario;
		}

		public void setCodigoUsuario(int valor)
		{
			codigoUsuario = valor;
		}

		private int codigoFilial;

		public int getCodigoFilial()
		{
			return codigoFilial;
		}

		public void setCodigoFilial(int valor)
		{
			codigoFilial = valor;
		}

		public AtendimentoNfeCatalogo() :
			base()
		{
		}

		public AtendimentoNfeCatalogo(System.Data.DataRow linha)
			: base(linha, colunas)
		{
		}

		public override void alteraDataRow(System.Data.DataRow linha)
		{
			montaDataRow(this, colunas, linha);
		}

		public override void criaDataRow(System.Data.DataTable tabela)
		{
			// NewRow gives a detached row with the table's columns. Filling it before Rows.Add
			// means that if alteraDataRow throws, nothing is added to the table.
			System.Data.DataRow linha = tabela.NewRow();
			alteraDataRow(linha);
			tabela.Rows.Add(linha);
		}

		/// <summary>
		/// Shared by every instance. Because getSQLSelect caches its string, a change made to this
		/// list after the first getSQLSelect call reaches montaDataRow but not the cached select
		/// string.
		/// </summary>
		public static System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade> colunas = new System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade>
		{
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쌶(), a.j.쌮썄()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쎕(), a.j.쎥썄()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎕(), a.j.쌭썄()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쌳(), a.j.쌭썓()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썘(), a.j.쌮쎟()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎏(), a.j.쌮쌳()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썓(), a.j.쌮쎛()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썐(), a.j.쌮썱()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쌷(), a.j.쌮쎓()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썞(), a.j.쌮쎣()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썯(), a.j.쌮썠()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썷(), a.j.쌭쌶())
		};
	}
}
