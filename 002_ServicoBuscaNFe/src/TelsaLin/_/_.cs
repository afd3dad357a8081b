/*
 * Holds an int code, two strings and a DateTime and moves them to and from System.Data rows
 * through the Uteis.BancoBase.Dados helpers. The static four-pair colunas list feeds getSQLSelect,
 * the DataRow constructor and alteraDataRow. The select string is built once and then reused.
 */
namespace Entidades
{
	public class ControleRequisicaoBelmeLio : Uteis.BancoBase.Dados
	{
		public const string NOME_TABELA = "EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO";

		private static string sqlSelect;

		public static string getSQLSelect()
		{
			if (string.IsNullOrEmpty(sqlSelect))
			{
				sqlSelect = montaSQLSelect(a.j.쎥썃(), colunas);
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

		private string identificador;

		public string getIdentificador()
		{
			return identificador;
		}

		public void setIdentificador(string valor)
		{
			identificador = valor;
		}

		/// <summary>
		/// This situacao is a string, unlike the int situacao in AtendimentoNfeCatalogo, so a value
		/// from one class cannot be assigned to the other without conversion.
		/// </summary>
		private string situacao;

		public string getSituacao()
		{
			return situacao;
		}

		public void setSituacao(string valor)
		{
			situacao = valor;
		}

		private System.DateTime dataHora;

		public System.DateTime getDataHora()
		{
			return dataHora;
		}

		public void setDataHora(System.DateTime valor)
		{
			dataHora = valor;
		}

		public ControleRequisicaoBelmeLio() :
			base()
		{
		}

		public ControleRequisicaoBelmeLio(System.Data.DataRow linha)
			: base(linha, colunas)
		{
		}

		public override void alteraDataRow(System.Data.DataRow linha)
		{
			montaDataRow(this, colunas, linha);
		}

		public override void criaDataRow(System.Data.DataTable tabela)
		{
			// The row is filled while still detached and added only afterwards. If alteraDataRow
			// throws, the table gets no row from this call.
			System.Data.DataRow linha = tabela.NewRow();
			alteraDataRow(linha);
			tabela.Rows.Add(linha);
		}

		public static System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade> colunas = new System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade>
		{
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썼(), a.j.쌭썝()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썤(), a.j.쌮썙()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎙(), a.j.쌮썴()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쌵(), a.j.쌮썒())
		};
	}
}
