/*
 * Holds a long code and a message string and moves them to and from System.Data rows through the
 * Uteis.BancoBase.Dados helpers, driven by the static two-pair colunas list. The parameterless
 * constructor starts the code at 1.
 */
namespace Entidades
{
	public class ConsultaWebServiceMensagem : Uteis.BancoBase.Dados
	{
		public const string NOME_TABELA = "GECONSULTA_WEB_SERVICE_MENSAGEM";

		private static string sqlSelect;

		public static string getSQLSelect()
		{
			if (string.IsNullOrEmpty(sqlSelect))
			{
				sqlSelect = montaSQLSelect(a.j.쌮쎖(), colunas);
			}
			return sqlSelect;
		}

		private long codigo;

		public long getCodigo()
		{
			return codigo;
		}

		public void setCodigo(long valor)
		{
			codigo = valor;
		}

		private string mensagem;

		public string getMensagem()
		{
			return mensagem;
		}

		public void setMensagem(string valor)
		{
			mensagem = valor;
		}

		public ConsultaWebServiceMensagem() :
			base()
		{
			// New instances start with code 1 instead of the long default 0. The DataRow
			// constructor does not call setCodigo.
			setCodigo(1);
		}

		public ConsultaWebServiceMensagem(System.Data.DataRow linha)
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

		/// <summary>
		/// This is the only list in these entities whose first pair passes a third argument, true.
		/// The same first two arguments appear without it at the head of two other lists.
		/// </summary>
		public static System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade> colunas = new System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade>
		{
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썼(), a.j.쌭썝(), true),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭쎏(), a.j.쎖썛())
		};
	}
}
