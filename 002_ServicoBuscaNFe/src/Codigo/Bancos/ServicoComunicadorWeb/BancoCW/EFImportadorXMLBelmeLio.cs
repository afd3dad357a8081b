/*
 * Maps one row of the EFIMPORTADOR_XML_BELMELIO table to an object and back. The static
 * listaColunas list pairs each column with a property. The same list feeds three things: the
 * SELECT text cached in isSQL, the DataRow constructor that loads an object, and alteraDataRow
 * that writes one back. A column listed in only one of these places is therefore read or written
 * differently from the others. The settings come in parallel groups for notes and CTe, each split
 * into entrada and saida, and each group has its own flag, start date and last NSU value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoCW
{
    public class DadosEFImportadorXMLBelmeLio : Dados
	{
		/// <summary>
		/// This is a compile-time constant, so it is also usable in other constants; it is the
		/// table name handed to montaSQLSelect.
		/// </summary>
		public const string isTabela = "EFIMPORTADOR_XML_BELMELIO";
        /// <summary>
        /// Holds the text that isSQL builds and is shared by every instance; it stays null until
        /// isSQL is first read.
        /// </summary>
        static private string SQL;

        /// <summary>
        /// Builds the SELECT text only when SQL is still null or empty, then returns the stored
        /// text on every later read. Static field initializers run before any static member is
        /// used, so listaColunas is filled by the first read. Later edits to the list don't reach
        /// the cached text.
        /// </summary>
        public static string isSQL 
		{ 
			get
			{
                if (string.IsNullOrEmpty(DadosEFImportadorXMLBelmeLio.SQL)) 
				{
					DadosEFImportadorXMLBelmeLio.SQL = Dados.montaSQLSelect(isTabela, listaColunas);
				}
                return DadosEFImportadorXMLBelmeLio.SQL;
			}
		}
		/// <summary>
		/// Backing fields, one per property below and in the same order as listaColunas. The
		/// DateTime? ones can hold no date; the int and decimal ones start at 0 on a new instance.
		/// </summary>
		private int fc;
		private string fd;
		private string fe;
		private string ff;
		private decimal fg;
		private string fh;
		private string fi;
		private DateTime? fj;
		private string fk;
		private string fl;
		private string fm;
		private string fn;
		private DateTime? fo;
		private decimal fp;
		private string fq;
		private int fr;
		private string fs;
		private string ft;
		private string fu;
		private string fv;
		private string fw;
		private DateTime? fx;
		private DateTime? fy;
		private decimal fz;
		private decimal ga;
		private string gb;
		public int codiEmp
		{
			get
			{
				return this.fc;
			}
			set
			{
				this.fc = value;
			}
		}
		public string importarNotasViaWebService
		{
			get
			{
				return this.fd;
			}
			set
			{
				this.fd = value;
			}
		}
		public string certificadoDigital
		{
			get
			{
				return this.fe;
			}
			set
			{
				this.fe = value;
			}
		}
		public string enviarNotasEntradaBoxe
		{
			get
			{
				return this.ff;
			}
			set
			{
				this.ff = value;
			}
		}
		public decimal ultimoNSUEnviado
		{
			get
			{
				return this.fg;
			}
			set
			{
				this.fg = value;
			}
		}
		public string certificadoDigitalA3
		{
			get
			{
				return this.fh;
			}
			set
			{
				this.fh = value;
			}
		}
		public string localDownloadXML
		{
			get
			{
				return this.fi;
			}
			set
			{
				this.fi = value;
			}
		}
		/// <summary>
		/// Nullable, so a missing date stays distinct from any real one; the saida and CTe start
		/// dates follow the same pattern.
		/// </summary>
		public DateTime? enviarNotasEntradaBoxeAPartir
		{
			get
			{
				return this.fj;
			}
			set
			{
				this.fj = value;
			}
		}
		public string importarNotasViaWebServiceEntrada
		{
			get
			{
				return this.fk;
			}
			set
			{
				this.fk = value;
			}
		}
		public string importarNotasViaWebServiceSaida
		{
			get
			{
				return this.fl;
			}
			set
			{
				this.fl = value;
			}
		}
		public string certificadoDigitalSaida
		{
			get
			{
				return this.fm;
			}
			set
			{
				this.fm = value;
			}
		}
		public string enviarNotasSaidaBoxe
		{
			get
			{
				return this.fn;
			}
			set
			{
				this.fn = value;
			}
		}
		public DateTime? enviarNotasSaidaBoxeAPartir
		{
			get
			{
				return this.fo;
			}
			set
			{
				this.fo = value;
			}
		}
		public decimal ultimoNSUEnviadoSaida
		{
			get
			{
				return this.fp;
			}
			set
			{
				this.fp = value;
			}
		}
		public string certificadoDigitalA3Saida
		{
			get
			{
				return this.fq;
			}
			set
			{
				this.fq = value;
			}
		}
		public int buscarCNPJCPFSaidaDo
		{
			get
			{
				return this.fr;
			}
			set
			{
				this.fr = value;
			}
		}
		public string manifestarNotaEntrada
		{
			get
			{
				return this.fs;
			}
			set
			{
				this.fs = value;
			}
		}
		public string importarCTeViaWebServiceEntrada
		{
			get
			{
				return this.ft;
			}
			set
			{
				this.ft = value;
			}
		}
		public string importarCTeViaWebServiceSaida
		{
			get
			{
				return this.fu;
			}
			set
			{
				this.fu = value;
			}
		}
		public string enviarCTeEntradaBoxe
		{
			get
			{
				return this.fv;
			}
			set
			{
				this.fv = value;
			}
		}
		public string enviarCTeSaidaBoxe
		{
			get
			{
				return this.fw;
			}
			set
			{
				this.fw = value;
			}
		}
		public DateTime? enviarCTeEntradaBoxeAPartir
		{
			get
			{
				return this.fx;
			}
			set
			{
				this.fx = value;
			}
		}
		public DateTime? enviarCTeSaidaBoxeAPartir
		{
			get
			{
				return this.fy;
			}
			set
			{
				this.fy = value;
			}
		}
		public decimal ultimoNSUEnviadoCTeEntrada
		{
			get
			{
				return this.fz;
			}
			set
			{
				this.fz = value;
			}
		}
		public decimal ultimoNSUEnviadoCTeSaida
		{
			get
			{
				return this.ga;
			}
			set
			{
				this.ga = value;
			}
		}
		public string manifestarConfirmacaoOperacao
		{
			get
			{
				return this.gb;
			}
			set
			{
				this.gb = value;
			}
		}
		/// <summary>
		/// Leaves every property at its default, for filling from code before criaDataRow or
		/// alteraDataRow.
		/// </summary>
		public DadosEFImportadorXMLBelmeLio()
		{
		}
		/// <summary>
		/// Passes the row and this class's column list to the Dados base constructor; the body adds
		/// nothing.
		/// </summary>
		public DadosEFImportadorXMLBelmeLio(DataRow aDataRow) : base(aDataRow, DadosEFImportadorXMLBelmeLio.listaColunas)
		{
		}
		/// <summary>
		/// Writes the property values into an existing row through montaDataRow, using the same
		/// pairs as the reading constructor.
		/// </summary>
		public override void alteraDataRow(DataRow aDataRow)
		{
			base.montaDataRow(this, DadosEFImportadorXMLBelmeLio.listaColunas, aDataRow);
		}
		/// <summary>
		/// Creates a detached row with the table's schema and fills it before Rows.Add, so the
		/// table's constraints are checked against the filled values. Each call adds one more row.
		/// </summary>
		public override void criaDataRow(DataTable aDataTable)
		{
			DataRow dataRow = aDataTable.NewRow();
			this.alteraDataRow(dataRow);
			aDataTable.Rows.Add(dataRow);
		}
		/// <summary>
		/// Each pair gives a column and the exact spelling of a property, for example
		/// ENVIAR_NOTAS_ENTRADA_BOXE_A_PARTIR with enviarNotasEntradaBoxeAPartir, so renaming a
		/// property means changing its string here too.
		/// </summary>
		public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("CODI_EMP", "codiEmp"),
			new ParColunaPropriedade("IMPORTAR_NOTAS_VIA_WEB_SERVICE", "importarNotasViaWebService"),
			new ParColunaPropriedade("CERTIFICADO_DIGITAL", "certificadoDigital"),
			new ParColunaPropriedade("ENVIAR_NOTAS_ENTRADA_BOXE", "enviarNotasEntradaBoxe"),
			new ParColunaPropriedade("ULTIMO_NSU_ENVIADO", "ultimoNSUEnviado"),
			new ParColunaPropriedade("CERTIFICADO_DIGITAL_A3", "certificadoDigitalA3"),
			new ParColunaPropriedade("LOCAL_DOWNLOAD_XML", "localDownloadXML"),
			new ParColunaPropriedade("ENVIAR_NOTAS_ENTRADA_BOXE_A_PARTIR", "enviarNotasEntradaBoxeAPartir"),
			new ParColunaPropriedade("IMPORTAR_NOTAS_VIA_WEB_SERVICE_ENTRADA", "importarNotasViaWebServiceEntrada"),
			new ParColunaPropriedade("IMPORTAR_NOTAS_VIA_WEB_SERVICE_SAIDA", "importarNotasViaWebServiceSaida"),
			new ParColunaPropriedade("CERTIFICADO_DIGITAL_SAIDA", "certificadoDigitalSaida"),
			new ParColunaPropriedade("ENVIAR_NOTAS_SAIDA_BOXE", "enviarNotasSaidaBoxe"),
			new ParColunaPropriedade("ENVIAR_NOTAS_SAIDA_BOXE_A_PARTIR", "enviarNotasSaidaBoxeAPartir"),
			new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_SAIDA", "ultimoNSUEnviadoSaida"),
			new ParColunaPropriedade("CERTIFICADO_DIGITAL_A3_SAIDA", "certificadoDigitalA3Saida"),
			new ParColunaPropriedade("BUSCAR_CNPJ_CPF_SAIDA_DO", "buscarCNPJCPFSaidaDo"),
			new ParColunaPropriedade("MANIFESTAR_NOTA_ENTRADA", "manifestarNotaEntrada"),
			new ParColunaPropriedade("IMPORTAR_CTE_VIA_WEB_SERVICE_ENTRADA", "importarCTeViaWebServiceEntrada"),
			new ParColunaPropriedade("IMPORTAR_CTE_VIA_WEB_SERVICE_SAIDA", "importarCTeViaWebServiceSaida"),
			new ParColunaPropriedade("ENVIAR_CTE_ENTRADA_BOXE", "enviarCTeEntradaBoxe"),
			new ParColunaPropriedade("ENVIAR_CTE_SAIDA_BOXE", "enviarCTeSaidaBoxe"),
			new ParColunaPropriedade("ENVIAR_CTE_ENTRADA_BOXE_A_PARTIR", "enviarCTeEntradaBoxeAPartir"),
			new ParColunaPropriedade("ENVIAR_CTE_SAIDA_BOXE_A_PARTIR", "enviarCTeSaidaBoxeAPartir"),
			new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_CTE_ENTRADA", "ultimoNSUEnviadoCTeEntrada"),
			new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_CTE_SAIDA", "ultimoNSUEnviadoCTeSaida"),
			new ParColunaPropriedade("MANIFESTAR_CONFIRMACAO_OPERACAO", "manifestarConfirmacaoOperacao")
		};
	}
}
