/*
 * Holds one row of the GECONSULTA_WEB_SERVICE_BELMELIO table as typed properties and moves it to
 * and from ADO.NET DataRows through the Dados base class. The static listaColunas pairs each
 * column with the property that carries it, and that one list feeds the cached SELECT text in
 * isSQL, the DataRow constructor and alteraDataRow. Four time strings are stored as "HH:mm" text,
 * and each has a DateTime view (the ...Utilizar properties) that parses and formats it.
 * criaDataRow builds a new row for a given table by filling it through alteraDataRow and then
 * adding it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosGEConsultaWebServiceBelmeLioCliente : Dados
    {
        #region ATRIBUTOS
        /// <summary>
        /// Table name passed to montaSQLSelect when isSQL builds the SELECT text.
        /// </summary>
        public const string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO";
        /// <summary>
        /// Cache for the SELECT text. It is static, so one string is shared by every instance, and
        /// it stays null until isSQL is first read.
        /// </summary>
        private static string SQL;


        private long _codigo;
        private string _horarioDownloadXML;
        private string _horarioDownloadXMLInicio;
        private string _horarioDownloadXMLFim;
        private string _envioBoxe;
        private string _tipoInicializacao;
        private string _configurarProxy;
        private string _enderecoProxy;
        private long _portaProxy;
        private string _usuarioProxy;
        private string _senhaProxy;
        private string _horarioEnvioBoxeInicio;
        private string _horarioEnvioBoxeFim;
        private long _iniciarParar;
        private string _codigoIdentificador;

        #endregion
                #region CAMINHOSQL
        public static string isSQL
        {
            get
            {
                // The text is built on the first read only, and later reads return the stored
                // string. Because listaColunas is a static field initializer, it is already set by
                // the time this getter runs.
                if (string.IsNullOrEmpty(SQL)) { SQL = Dados.montaSQLSelect(isTabela, listaColunas); }
                return SQL;
            }
        }
        #endregion
        #region PROPRIEDADES
        public long codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
        public string horarioDownloadXML
        {
            get { return _horarioDownloadXML; }
            set { _horarioDownloadXML = value; }
        }
        public string horarioDownloadXMLInicio
        {
            get { return _horarioDownloadXMLInicio; }
            set { _horarioDownloadXMLInicio = value; }
        }
        /// <summary>
        /// DateTime view of horarioDownloadXMLInicio. ParseExact is given only a time, so the
        /// result carries the current date: "08:30" becomes today at 08:30. An empty or malformed
        /// string makes ParseExact throw a FormatException.
        /// </summary>
        public DateTime horarioDownloadXMLInicioUtilizar
        {
            get
            {
                // Reading this property has a side effect: a null value is written back as "00:00"
                // into the string property. That value then goes into the DataRow on the next
                // alteraDataRow.
                if (horarioDownloadXMLInicio == null) horarioDownloadXMLInicio = "00:00";
                return DateTime.ParseExact(horarioDownloadXMLInicio, "HH:mm", CultureInfo.InvariantCulture);
            }
            set
            {
                // Only hour and minute are kept, so a DateTime of 14:05:59 on any date is stored
                // as "14:05".
                horarioDownloadXMLInicio = value.ToString("HH:mm");
            }
        }
        public string horarioDownloadXMLFim
        {
            get { return _horarioDownloadXMLFim; }
            set { _horarioDownloadXMLFim = value; }
        }
        /// <summary>
        /// Works the same way as horarioDownloadXMLInicioUtilizar, but for horarioDownloadXMLFim: a
        /// null value becomes "00:00", the text is parsed to today's date at that time, and set
        /// stores the "HH:mm" text.
        /// </summary>
        public DateTime horarioDownloadXMLFimUtilizar
        {
            get
            {
                if (horarioDownloadXMLFim == null) horarioDownloadXMLFim = "00:00";
                return DateTime.ParseExact(horarioDownloadXMLFim, "HH:mm", CultureInfo.InvariantCulture);
            }
            set
            {
                horarioDownloadXMLFim = value.ToString("HH:mm");
            }
        }
        public string envioBoxe
        {
            get { return _envioBoxe; }
            set { _envioBoxe = value; }
        }
        public string tipoInicializacao
        {
            get { return _tipoInicializacao; }
            set { _tipoInicializacao = value; }
        }
        public string configurarProxy
        {
            get { return _configurarProxy; }
            set { _configurarProxy = value; }
        }
        public string enderecoProxy
        {
            get { return _enderecoProxy; }
            set { _enderecoProxy = value; }
        }
        public long portaProxy
        {
            get { return _portaProxy; }
            set { _portaProxy = value; }
        }
        public string usuarioProxy
        {
            get { return _usuarioProxy; }
            set { _usuarioProxy = value; }
        }
        public string senhaProxy
        {
            get { return _senhaProxy; }
            set { _senhaProxy = value; }
        }
        public string horarioEnvioBoxeInicio
        {
            get { return _horarioEnvioBoxeInicio; }
            set { _horarioEnvioBoxeInicio = value; }
        }
        /// <summary>
        /// Same parse and format pattern over horarioEnvioBoxeInicio. A null value is replaced by
        /// "00:00" on read.
        /// </summary>
        public DateTime horarioEnvioBoxeInicioUtilizar
        {
            get
            {
                if (horarioEnvioBoxeInicio == null) horarioEnvioBoxeInicio = "00:00";
                return DateTime.ParseExact(horarioEnvioBoxeInicio, "HH:mm", CultureInfo.InvariantCulture);
            }
            set
            {
                horarioEnvioBoxeInicio = value.ToString("HH:mm");
            }
        }
        public string horarioEnvioBoxeFim
        {
            get { return _horarioEnvioBoxeFim; }
            set { _horarioEnvioBoxeFim = value; }
        }
        /// <summary>
        /// Same parse and format pattern over horarioEnvioBoxeFim. A null value is replaced by
        /// "00:00" on read.
        /// </summary>
        public DateTime horarioEnvioBoxeFimUtilizar
        {
            get
            {
                if (horarioEnvioBoxeFim == null) horarioEnvioBoxeFim = "00:00";
                return DateTime.ParseExact(horarioEnvioBoxeFim, "HH:mm", CultureInfo.InvariantCulture);
            }
            set
            {
                horarioEnvioBoxeFim = value.ToString("HH:mm");
            }
        }
        public long iniciarParar
        {
            get { return _iniciarParar; }
            set { _iniciarParar = value; }
        }
        public string codigoIdentificador
        {
            get { return _codigoIdentificador; }
            set { _codigoIdentificador = value; }
        }

        #endregion
        #region CONTRUTORES
        /// <summary>
        /// Gives a new record codigo 1. All other fields keep their defaults: null strings and zero
        /// numbers.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLioCliente()
        {
            codigo = 1;
        }
        /// <summary>
        /// Passes the row and the column map to the Dados constructor, which receives the same
        /// pairs that alteraDataRow uses to write rows.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLioCliente(System.Data.DataRow aDataRow)
           : base(aDataRow, listaColunas)
        {
        }
        #endregion
        #region METODOS
        /// <summary>
        /// Writes this object's mapped properties into the given row by handing this object,
        /// listaColunas and the row to montaDataRow.
        /// </summary>
        public override void alteraDataRow(System.Data.DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }
        public override void criaDataRow(System.Data.DataTable aDataTable)
        {
            System.Data.DataRow lDataRow = aDataTable.NewRow();
            // The row is filled before Rows.Add, so it enters the table already holding this
            // object's values.
            alteraDataRow(lDataRow);
            aDataTable.Rows.Add(lDataRow);
        }
        #endregion
        #region LISTACOLUNAS
        /// <summary>
        /// Each pair links a column name to a property name of this class. The property names must
        /// match the declared properties exactly. The last pair maps column
        /// CODIGO_IDENTIFICADOR_NEW to codigoIdentificador, so this column name does not follow the
        /// same spelling as its property.
        /// </summary>
        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>(new ParColunaPropriedade[] {
        new ParColunaPropriedade("CODIGO","codigo")           
        ,new ParColunaPropriedade("HORARIO_DOWNLOAD_XML","horarioDownloadXML")           
        ,new ParColunaPropriedade("HORARIO_DOWNLOAD_XML_INICIO","horarioDownloadXMLInicio")           
        ,new ParColunaPropriedade("HORARIO_DOWNLOAD_XML_FIM","horarioDownloadXMLFim")           
        ,new ParColunaPropriedade("ENVIO_BOXE","envioBoxe")           
        ,new ParColunaPropriedade("TIPO_INICIALIZACAO","tipoInicializacao")           
        ,new ParColunaPropriedade("CONFIGURAR_PROXY","configurarProxy")           
        ,new ParColunaPropriedade("ENDERECO_PROXY","enderecoProxy")           
        ,new ParColunaPropriedade("PORTA_PROXY","portaProxy")           
        ,new ParColunaPropriedade("USUARIO_PROXY","usuarioProxy")           
        ,new ParColunaPropriedade("SENHA_PROXY","senhaProxy")           
        ,new ParColunaPropriedade("HORARIO_ENVIO_BOXE_INICIO","horarioEnvioBoxeInicio")           
        ,new ParColunaPropriedade("HORARIO_ENVIO_BOXE_FIM","horarioEnvioBoxeFim")           
        ,new ParColunaPropriedade("INICIAR_PARAR","iniciarParar")
        ,new ParColunaPropriedade("CODIGO_IDENTIFICADOR_NEW","codigoIdentificador")


});
        #endregion
    }
}
