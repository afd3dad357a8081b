/*
 * Maps the GECONSULTA_WEB_SERVICE_BELMELIO table a second way, with a smaller column list, long
 * numeric fields and time windows stored as "HH:mm" strings. Each time string has a companion
 * *Utilizar property that parses it into a DateTime, or writes a DateTime back as text. The
 * companions are not in listaColunas, so only the strings travel to and from the DataRow. Reading
 * a companion while its string is null first stores "00:00" into that string. isSQL caches the
 * select built from this column list.
 */
using System;
using System.Collections.Generic;
using Uteis;
using System.Data;
using Uteis.BancoBase;
using System.Globalization;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosGEConsultaWebServiceBelmeLioCliente : Uteis.BancoBase.Dados
    {
        public const string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO";
        private static string SQL;

        public static string isSQL
        {
            get
            {
                if (string.IsNullOrEmpty(SQL))
                {
                    SQL = montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }
        public long codigo { get; set; }
        public string horarioDownloadXML { get; set; }
        public string horarioDownloadXMLInicio { get; set; }
        /// <summary>
        /// The getter turns a null string into "00:00" and writes it back, then ParseExact reads it
        /// with InvariantCulture. For "07:30" the result is 07:30 on the current date, since the
        /// format carries no date. Text not exactly in HH:mm form, such as "07:30:00", throws
        /// FormatException.
        /// </summary>
        public DateTime horarioDownloadXMLInicioUtilizar
        {
            get
            {
                if (this.horarioDownloadXMLInicio == null)
                {
                    this.horarioDownloadXMLInicio = "00:00";
                }
                return DateTime.ParseExact(this.horarioDownloadXMLInicio, "HH:mm", CultureInfo.InvariantCulture);
            }
            // The setter keeps only hours and minutes: a value at 18:45:59 is stored as "18:45",
            // so seconds are lost in a round trip.
            set
            {
                this.horarioDownloadXMLInicio = value.ToString("HH:mm");
            }
        }
        public string horarioDownloadXMLFim { get; set; }
        /// <summary>
        /// Uses the same null-to-"00:00" default and HH:mm parsing as the download start, so after
        /// a read a later alteraDataRow writes "00:00" instead of null.
        /// </summary>
        public DateTime horarioDownloadXMLFimUtilizar
        {
            get
            {
                if (this.horarioDownloadXMLFim == null)
                {
                    this.horarioDownloadXMLFim = "00:00";
                }
                return DateTime.ParseExact(this.horarioDownloadXMLFim, "HH:mm", CultureInfo.InvariantCulture);
            }
            set
            {
                this.horarioDownloadXMLFim = value.ToString("HH:mm");
            }
        }
        public string envioBoxe { get; set; }
        public string tipoInicializacao { get; set; }
        public string configurarProxy { get; set; }
        public string enderecoProxy { get; set; }
        public long portaProxy { get; set; }
        public string usuarioProxy { get; set; }
        public string senhaProxy { get; set; }
        public string horarioEnvioBoxeInicio { get; set; }
        /// <summary>
        /// Send-window start; reading it while the string is null changes the stored text, so a
        /// mere read can alter what is later written to the row.
        /// </summary>
        public DateTime horarioEnvioBoxeInicioUtilizar
        {
            get
            {
                if (this.horarioEnvioBoxeInicio == null)
                {
                    this.horarioEnvioBoxeInicio = "00:00";
                }
                return DateTime.ParseExact(this.horarioEnvioBoxeInicio, "HH:mm", CultureInfo.InvariantCulture);
            }
            set
            {
                this.horarioEnvioBoxeInicio = value.ToString("HH:mm");
            }
        }
        public string horarioEnvioBoxeFim { get; set; }
        /// <summary>
        /// Send-window end, parsed and formatted like the other three; this class never compares a
        /// start with its end.
        /// </summary>
        public DateTime horarioEnvioBoxeFimUtilizar
        {
            get
            {
                if (this.horarioEnvioBoxeFim == null)
                {
                    this.horarioEnvioBoxeFim = "00:00";
                }
                return DateTime.ParseExact(this.horarioEnvioBoxeFim, "HH:mm", CultureInfo.InvariantCulture);
            }
            set
            {
                this.horarioEnvioBoxeFim = value.ToString("HH:mm");
            }
        }
        public long iniciarParar { get; set; }
        public string codigoIdentificador { get; set; }
        public DadosGEConsultaWebServiceBelmeLioCliente()
        {
            // Default-constructed objects point at codigo 1, matching the other wrapper of this
            // table.
            this.codigo = 1;
        }

        public DadosGEConsultaWebServiceBelmeLioCliente(DataRow aDataRow)
            : base(aDataRow, listaColunas)
        {

        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow row = aDataTable.NewRow();
            this.alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

        /// <summary>
        /// codigoIdentificador maps to CODIGO_IDENTIFICADOR_NEW here, not to CODIGO_IDENTIFICADOR
        /// as in the other wrapper of this table, and the *Utilizar properties have no entry.
        /// </summary>
        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("CODIGO","codigo"),
			new ParColunaPropriedade("HORARIO_DOWNLOAD_XML","horarioDownloadXML"),
			new ParColunaPropriedade("HORARIO_DOWNLOAD_XML_INICIO","horarioDownloadXMLInicio"),
			new ParColunaPropriedade("HORARIO_DOWNLOAD_XML_FIM","horarioDownloadXMLFim"),
			new ParColunaPropriedade("ENVIO_BOXE","envioBoxe"),
			new ParColunaPropriedade("TIPO_INICIALIZACAO","tipoInicializacao"),
			new ParColunaPropriedade("CONFIGURAR_PROXY","configurarProxy"),
			new ParColunaPropriedade("ENDERECO_PROXY","enderecoProxy"),
			new ParColunaPropriedade("PORTA_PROXY","portaProxy"),
			new ParColunaPropriedade("USUARIO_PROXY","usuarioProxy"),
			new ParColunaPropriedade("SENHA_PROXY","senhaProxy"),
			new ParColunaPropriedade("HORARIO_ENVIO_BOXE_INICIO","horarioEnvioBoxeInicio"),
			new ParColunaPropriedade("HORARIO_ENVIO_BOXE_FIM","horarioEnvioBoxeFim"),
			new ParColunaPropriedade("INICIAR_PARAR","iniciarParar"),
			new ParColunaPropriedade("CODIGO_IDENTIFICADOR_NEW","codigoIdentificador"),
		};
    }
}
