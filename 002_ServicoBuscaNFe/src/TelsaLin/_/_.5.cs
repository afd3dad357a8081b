/*
 * Holds nineteen fields (strings, ints and four TimeSpan values) and moves them to and from
 * System.Data rows through helpers inherited from Uteis.BancoBase.Dados. The static colunas list
 * of nineteen ParColunaPropriedade pairs feeds the cached string from getSQLSelect, the DataRow
 * constructor and alteraDataRow. The parameterless constructor sets the code to 1, and criaDataRow
 * fills a new row through alteraDataRow before adding it to the table.
 */
using System;

namespace Entidades
{
	public class ConsultaWebServiceBelmeLio : Uteis.BancoBase.Dados
	{
		public const string NOME_TABELA = "GECONSULTA_WEB_SERVICE_BELMELIO";

		private static string sqlSelect;

		public static string getSQLSelect()
		{
			if (string.IsNullOrEmpty(sqlSelect))
			{
				// Built on the first call only and reused afterwards. A null or empty result from
				// montaSQLSelect makes the next call build it again.
				sqlSelect = montaSQLSelect(a.j.쎥썚(), colunas);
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

		private string descricao;

		public string getDescricao()
		{
			return descricao;
		}

		public void setDescricao(string valor)
		{
			descricao = valor;
		}

		private string url;

		public string getUrl()
		{
			return url;
		}

		public void setUrl(string valor)
		{
			url = valor;
		}

		/// <summary>
		/// TimeSpan is a value type, so a value never assigned reads as TimeSpan.Zero and cannot be
		/// told apart from a real zero. The same is true of horaFim, horaInicioDownload and
		/// horaFimDownload.
		/// </summary>
		private System.TimeSpan horaInicio;

		public System.TimeSpan getHoraInicio()
		{
			return horaInicio;
		}

		public void setHoraInicio(TimeSpan valor)
		{
			horaInicio = valor;
		}

		private System.TimeSpan horaFim;

		public System.TimeSpan getHoraFim()
		{
			return horaFim;
		}

		public void setHoraFim(TimeSpan valor)
		{
			horaFim = valor;
		}

		private string usuario;

		public string getUsuario()
		{
			return usuario;
		}

		public void setUsuario(string valor)
		{
			usuario = valor;
		}

		private string senha;

		public string getSenha()
		{
			return senha;
		}

		public void setSenha(string valor)
		{
			senha = valor;
		}

		private string certificado;

		public string getCertificado()
		{
			return certificado;
		}

		public void setCertificado(string valor)
		{
			certificado = valor;
		}

		private string cnpj;

		public string getCnpj()
		{
			return cnpj;
		}

		public void setCnpj(string valor)
		{
			cnpj = valor;
		}

		private string uf;

		public string getUf()
		{
			return uf;
		}

		public void setUf(string valor)
		{
			uf = valor;
		}

		private int ambiente;

		public int getAmbiente()
		{
			return ambiente;
		}

		/// <summary>
		/// Like every setter in this class, it stores the value as given, with no range or format
		/// check made here.
		/// </summary>
		public void setAmbiente(int valor)
		{
			ambiente = valor;
		}

		private string urlConsulta;

		public string getUrlConsulta()
		{
			return urlConsulta;
		}

		public void setUrlConsulta(string valor)
		{
			urlConsulta = valor;
		}

		private string urlDownload;

		public string getUrlDownload()
		{
			return urlDownload;
		}

		public void setUrlDownload(string valor)
		{
			urlDownload = valor;
		}

		private System.TimeSpan horaInicioDownload;

		public System.TimeSpan getHoraInicioDownload()
		{
			return horaInicioDownload;
		}

		public void setHoraInicioDownload(TimeSpan valor)
		{
			horaInicioDownload = valor;
		}

		private System.TimeSpan horaFimDownload;

		public System.TimeSpan getHoraFimDownload()
		{
			return horaFimDownload;
		}

		public void setHoraFimDownload(TimeSpan valor)
		{
			horaFimDownload = valor;
		}

		/// <summary>
		/// An unassigned value reads as 0. This class attaches no unit or limit to it or to
		/// tentativas.
		/// </summary>
		private int intervalo;

		public int getIntervalo()
		{
			return intervalo;
		}

		public void setIntervalo(int valor)
		{
			intervalo = valor;
		}

		private int tentativas;

		public int getTentativas()
		{
			return tentativas;
		}

		public void setTentativas(int valor)
		{
			tentativas = valor;
		}

		private string diretorio;

		public string getDiretorio()
		{
			return diretorio;
		}

		public void setDiretorio(string valor)
		{
			diretorio = valor;
		}

		private string observacao;

		public string getObservacao()
		{
			return observacao;
		}

		public void setObservacao(string valor)
		{
			observacao = valor;
		}

		public ConsultaWebServiceBelmeLio() :
			base()
		{
			// New instances start with code 1 rather than 0. The DataRow constructor does not call
			// setCodigo.
			setCodigo(1);
		}

		public ConsultaWebServiceBelmeLio(System.Data.DataRow linha)
			: base(linha, colunas)
		{
		}

		public override void alteraDataRow(System.Data.DataRow linha)
		{
			montaDataRow(this, colunas, linha);
		}

		public override void criaDataRow(System.Data.DataTable tabela)
		{
			// The row is filled while still detached and only then added. If alteraDataRow throws,
			// the table is left unchanged.
			System.Data.DataRow linha = tabela.NewRow();
			alteraDataRow(linha);
			tabela.Rows.Add(linha);
		}

		/// <summary>
		/// Nineteen pairs for nineteen private fields. The first pair repeats the first two
		/// arguments of the ConsultaWebServiceMensagem list but leaves out its third argument,
		/// true. Changes made to this list after the first getSQLSelect call do not reach the
		/// cached string.
		/// </summary>
		public static System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade> colunas = new System.Collections.Generic.List<Uteis.BancoBase.ParColunaPropriedade>
		{
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썼(), a.j.쌭썝()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썻(), a.j.쌮쎊()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쎎(), a.j.쎥썭()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쎝(), a.j.쎥썺()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쎈(), a.j.쎥써()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쌪(), a.j.쎥썧()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌭썋(), a.j.쌭썲()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쌺(), a.j.쎥쎤()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥썔(), a.j.쎥쌼()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥썹(), a.j.쎥썖()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쌽(), a.j.쎥쎚()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥썬(), a.j.쎥썳()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쌿(), a.j.쎥썀()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥쎄(), a.j.쎥쎐()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥썥(), a.j.쎥쎁()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쎥썿(), a.j.쎥썑()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썌(), a.j.쌮쎞()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮쎀(), a.j.쌮쎨()),
			new Uteis.BancoBase.ParColunaPropriedade(a.j.쌮썁(), a.j.쎥쌾())
		};
	}
}
