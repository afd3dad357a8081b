/*
 * Holds the settings row of GECONSULTA_WEB_SERVICE_BELMELIO: download and send time windows, proxy
 * details, a start/stop value, an incoming connection port and an identifier. Values move between
 * the object and a DataRow through the string pairs in listaColunas, by way of the base
 * constructor and montaDataRow. The time windows are typed TimeSpan here, whereas
 * DadosGEConsultaWebServiceBelmeLioCliente maps the same table with string times. isSQL caches its
 * select text statically after the first call.
 */
using System;
using System.Collections.Generic;
using Uteis;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosGEConsultaWebServiceBelmeLio : Uteis.BancoBase.Dados
    {
        public const string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO";
        private static string SQL;

        public static string isSQL
        {
            get
            {
                // The first call stores the text, and later calls return it even if listaColunas
                // was changed in between.
                if (string.IsNullOrEmpty(SQL))
                {
                    SQL = montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }
        public int codigo { get; set; }
        public string nomeConexao { get; set; }
        public string horarioDownloadXML { get; set; }
        /// <summary>
        /// Start and end of the download window as TimeSpan values; the class keeps them as given,
        /// with no check on their order.
        /// </summary>
        public TimeSpan horarioDownloadXMLInicio { get; set; }
        public TimeSpan horarioDownloadXMLFim { get; set; }
        public string envioBoxe { get; set; }
        public string emailRetorno { get; set; }
        public string tipoInicializacao { get; set; }
        public string configurarProxy { get; set; }
        public string enderecoProxy { get; set; }
        /// <summary>
        /// portaProxy and numeroPortaConexoesEntrada are int here, while the client wrapper of this
        /// table uses long for portaProxy and has no entry for NUMERO_PORTA_CONEXOES_ENTRADA.
        /// </summary>
        public int portaProxy { get; set; }
        public string usuarioProxy { get; set; }
        public string senhaProxy { get; set; }
        public TimeSpan horarioEnvioBoxeInicio { get; set; }
        public TimeSpan horarioEnvioBoxeFim { get; set; }
        public int iniciarParar { get; set; }
        public int numeroPortaConexoesEntrada { get; set; }
        public string desativarUpnp { get; set; }
        /// <summary>
        /// Mapped to CODIGO_IDENTIFICADOR; the client wrapper of the same table maps its identifier
        /// to CODIGO_IDENTIFICADOR_NEW instead.
        /// </summary>
        public string codigoIdentificador { get; set; }
        /// <summary>
        /// A new instance starts with codigo 1. The DataRow constructor does not set codigo here
        /// and leaves it to the base constructor.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLio()
        {
            this.codigo = 1;
        }

        public DadosGEConsultaWebServiceBelmeLio(DataRow aDataRow)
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

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("CODIGO","codigo"),
			new ParColunaPropriedade("NOME_CONEXAO","nomeConexao"),
			new ParColunaPropriedade("HORARIO_DOWNLOAD_XML","horarioDownloadXML"),
			new ParColunaPropriedade("HORARIO_DOWNLOAD_XML_INICIO","horarioDownloadXMLInicio"),
			new ParColunaPropriedade("HORARIO_DOWNLOAD_XML_FIM","horarioDownloadXMLFim"),
			new ParColunaPropriedade("ENVIO_BOXE","envioBoxe"),
			new ParColunaPropriedade("EMAIL_RETORNO","emailRetorno"),
			new ParColunaPropriedade("TIPO_INICIALIZACAO","tipoInicializacao"),
			new ParColunaPropriedade("CONFIGURAR_PROXY","configurarProxy"),
			new ParColunaPropriedade("ENDERECO_PROXY","enderecoProxy"),
			new ParColunaPropriedade("PORTA_PROXY","portaProxy"),
			new ParColunaPropriedade("USUARIO_PROXY","usuarioProxy"),
			new ParColunaPropriedade("SENHA_PROXY","senhaProxy"),
			new ParColunaPropriedade("HORARIO_ENVIO_BOXE_INICIO","horarioEnvioBoxeInicio"),
			new ParColunaPropriedade("HORARIO_ENVIO_BOXE_FIM","horarioEnvioBoxeFim"),
			new ParColunaPropriedade("INICIAR_PARAR","iniciarParar"),
			new ParColunaPropriedade("NUMERO_PORTA_CONEXOES_ENTRADA","numeroPortaConexoesEntrada"),
			new ParColunaPropriedade("DESATIVAR_UPNP","desativarUpnp"),
			new ParColunaPropriedade("CODIGO_IDENTIFICADOR","codigoIdentificador"),
		};
    }
}
