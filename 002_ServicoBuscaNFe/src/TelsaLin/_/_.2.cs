/*
 * Holds an int code and a byte array and moves them to and from System.Data rows through helpers
 * inherited from Uteis.BancoBase.Dados, all driven by the static colunas list of two
 * ParColunaPropriedade pairs.
 */
namespace Entidades
{
	public class AtendimentoNfeXml : Uteis.BancoBase.Dados
	{
		public const string NOME_TABELA = "EFATENDIMENTO_NFE_XML_V2";

		private static string sqlSelect;

		public static string getSQLSelect()
		{
			if (string.IsNullOrEmpty(sqlSelect))
			{
				// montaSQLSelect runs only on the first call and its result is cached. A null or
				// empty result would be built again on the next call.
				sqlSelect = montaSQLSelect(a.j.쎥썆(), colunas);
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

		private byte[] xml;

		public byte[] getXml()
		{
			return xml;
		}

		/// <summary>
		/// Stores the caller's array reference without copying it, so later changes to that array
		/// show through getXml.
		/// </summary>
		public void setXml(byte[] valor)
		{
			xml = valor;
		}

		public AtendimentoNfeXml() :
			base()
		{
		}

		public AtendimentoNfeXml(System.Data.DataRow linha)
			: base(linha, colunas)
		{
		}

		public override void alteraDataRow(System.Data.DataRow linha)
		{
			montaDataRow(this, colunas, linha);
		}

		public override void criaDataRow(System.Data.DataTable tabela)
		{
			System.Data.DataRow linha = tabela.NewRow();
			alteraDataRow(linha);
			tabela.Rows.Add(linha);
		}

		public static System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade> colunas = new System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade>
		{
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쌶(), a.j.쎥썽()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎗(), a.j.쌮쎕())
		};
	}
}
