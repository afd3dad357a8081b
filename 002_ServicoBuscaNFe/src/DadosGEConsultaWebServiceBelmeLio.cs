/*
 * Maps one row of the GECONSULTA_WEB_SERVICE_BELMELIO table to an object that holds connection,
 * XML download schedule, proxy and send-window settings. A single static column list pairs each
 * database column with a property and drives the whole mapping. The DataRow constructor hands a
 * row and that list to the base class, montaDataRow writes the object back through it, and
 * montaSQLSelect builds the SELECT text from it. criaDataRow appends a newly filled row to a
 * table, and alteraDataRow overwrites the values of an existing row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Uteis;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosGEConsultaWebServiceBelmeLio : Dados
    {
		public const string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO";
    	
		/// <summary>
		/// Each second argument is the name of a property declared below. The same list feeds both
		/// the SELECT text and the row writes, so a new column needs an entry here and a matching
		/// property.
		/// </summary>
		public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade> 
		 { 
    	    new ParColunaPropriedade("CODIGO", "codigo"), 
    	    new ParColunaPropriedade("NOME_CONEXAO", "nomeConexao"), 
    	    new ParColunaPropriedade("HORARIO_DOWNLOAD_XML", "horarioDownloadXML"), 
    	    new ParColunaPropriedade("HORARIO_DOWNLOAD_XML_INICIO", "horarioDownloadXMLInicio"), 
    	    new ParColunaPropriedade("HORARIO_DOWNLOAD_XML_FIM", "horarioDownloadXMLFim"), 
    	    new ParColunaPropriedade("ENVIO_BOXE", "envioBoxe"), 
    	    new ParColunaPropriedade("EMAIL_RETORNO", "emailRetorno"),
    	    new ParColunaPropriedade("TIPO_INICIALIZACAO", "tipoInicializacao"),
    	    new ParColunaPropriedade("CONFIGURAR_PROXY", "configurarProxy"), 
    	    new ParColunaPropriedade("ENDERECO_PROXY", "enderecoProxy"),
    	    new ParColunaPropriedade("PORTA_PROXY", "portaProxy"), 
    	    new ParColunaPropriedade("USUARIO_PROXY", "usuarioProxy"), 
    	    new ParColunaPropriedade("SENHA_PROXY", "senhaProxy"), 
    	    new ParColunaPropriedade("HORARIO_ENVIO_BOXE_INICIO", "horarioEnvioBoxeInicio"), 
    	    new ParColunaPropriedade("HORARIO_ENVIO_BOXE_FIM", "horarioEnvioBoxeFim"),
            new ParColunaPropriedade("INICIAR_PARAR", "iniciarParar"),
            new ParColunaPropriedade("NUMERO_PORTA_CONEXOES_ENTRADA", "numeroPortaConexoesEntrada"),
            new ParColunaPropriedade("DESATIVAR_UPNP", "desativarUpnp"),
            new ParColunaPropriedade("CODIGO_IDENTIFICADOR", "codigoIdentificador"),
		 };
		
		/// <summary>
		/// Builds the SELECT on first read and caches it in SQL. It rebuilds only while SQL is null
		/// or empty, so edits to listaColunas after the first read never reach the cached text.
		/// </summary>
		public static string isSQL
		{
			get
			{
				if (String.IsNullOrEmpty(SQL))
				{
					SQL = montaSQLSelect(isTabela, listaColunas);
				}
				return SQL;
			}
		}
		private static string SQL = null;
		
		public Int32 codigo { get; set; }
		public string nomeConexao { get; set; }
		public string horarioDownloadXML { get; set; }
		/// <summary>
		/// The start and end of the download window are held as TimeSpan values, while
		/// horarioDownloadXML stays a string.
		/// </summary>
		public TimeSpan horarioDownloadXMLInicio { get; set; }
		public TimeSpan horarioDownloadXMLFim { get; set; }
		public string envioBoxe { get; set; }
		public string emailRetorno { get; set; }
		public string tipoInicializacao { get; set; }
		public string configurarProxy { get; set; }
		public string enderecoProxy { get; set; }
		public Int32 portaProxy { get; set; }
		public string usuarioProxy { get; set; }
		public string senhaProxy { get; set; }
		public TimeSpan horarioEnvioBoxeInicio { get; set; }
		public TimeSpan horarioEnvioBoxeFim { get; set; }
		public int iniciarParar { get; set; }
		public int numeroPortaConexoesEntrada { get; set; }
		public string desativarUpnp { get; set; }
		public string codigoIdentificador { get; set; }

        /// <summary>
        /// Records created in code start with codigo 1. Every other property keeps its type
        /// default: null strings, zero ints and zero TimeSpans.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLio()
		{
			codigo = 1;
		}
		
		public DadosGEConsultaWebServiceBelmeLio(DataRow aDataRow) : base( aDataRow, listaColunas )
        {
        }
        
        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }
        
        /// <summary>
        /// NewRow gives a row with this table's columns. The row is filled through alteraDataRow
        /// and only then added, so it enters Rows already holding this object's values.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow row = aDataTable.NewRow();
            alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }
    }
}
