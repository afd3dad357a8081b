/*
 * Represents one entry of GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO. An entry holds a note key with
 * issuer and recipient CNPJ, dates, manifestation and download status codes with their reasons,
 * box-send results, retry counters, the raw XML and an NSU. Rows are converted through the base
 * constructor and montaDataRow with listaColunas, and criaDataRow appends a filled row to a table.
 * isTabela is a mutable static field, not a const: assigning it before the first isSQL read
 * changes the table the cached select targets, while assigning it later does not.
 */
using System;
using System.Collections.Generic;
using Uteis;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosGEConsultaWebServiceBelmeLioCatalogo : Uteis.BancoBase.Dados
    {
        public static string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO";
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
        /// <summary>
        /// catalogo is long here, though the same I_CATALOGO column is int in the EFATENDIMENTO
        /// wrappers; in listaColunas only this entry passes true as a third argument.
        /// </summary>
        public long catalogo { get; set; }
        public string chaveNota { get; set; }
        public string cnpjEmitente { get; set; }
        public string cnpjDestinatario { get; set; }
        public DateTime dataEmissao { get; set; }
        public DateTime dataHoraRecebimento { get; set; }
        public int situacaoManifestacao { get; set; }
        public int situacaoNota { get; set; }
        public int cstatManifesto { get; set; }
        public string xMotivoManifesto { get; set; }
        /// <summary>
        /// realizarDownload and enviouBoxe are strings, not booleans, and this class fixes no set
        /// of values for them.
        /// </summary>
        public string realizarDownload { get; set; }
        public int cstatDownload { get; set; }
        public string xMotivoDownload { get; set; }
        public DateTime dataDownload { get; set; }
        public string enviouBoxe { get; set; }
        public DateTime dataEnvio { get; set; }
        public string nomeLote { get; set; }
        public int quantidadeTentativasManifestacao { get; set; }
        public int tipoNota { get; set; }
        /// <summary>
        /// Held as a byte array, so converting it to or from text is left to whoever reads or sets
        /// it.
        /// </summary>
        public byte[] xmlNota { get; set; }
        /// <summary>
        /// nsuNota is decimal, unlike the integer codes and counters around it.
        /// </summary>
        public decimal nsuNota { get; set; }
        public int modeloNota { get; set; }
        public int quantidadeTentativasBoxe { get; set; }
        public string protocoloBoxe { get; set; }
        public string motivoBoxe { get; set; }
        public DadosGEConsultaWebServiceBelmeLioCatalogo()
        {

        }

        public DadosGEConsultaWebServiceBelmeLioCatalogo(DataRow aDataRow)
            : base(aDataRow, listaColunas)
        {

        }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            // The new row reaches the table only after montaDataRow has set its columns.
            DataRow row = aDataTable.NewRow();
            this.alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("I_CATALOGO","catalogo",true),
			new ParColunaPropriedade("CHAVE_NOTA","chaveNota"),
			new ParColunaPropriedade("CNPJ_EMITENTE","cnpjEmitente"),
			new ParColunaPropriedade("CNPJ_DESTINATARIO","cnpjDestinatario"),
			new ParColunaPropriedade("DATA_EMISSAO","dataEmissao"),
			new ParColunaPropriedade("DATA_HORA_RECEBIMENTO","dataHoraRecebimento"),
			new ParColunaPropriedade("SITUACAO_MANIFESTACAO","situacaoManifestacao"),
			new ParColunaPropriedade("SITUACAO_NOTA","situacaoNota"),
			new ParColunaPropriedade("CSTAT_MANIFESTO","cstatManifesto"),
			new ParColunaPropriedade("XMOTIVO_MANIFESTO","xMotivoManifesto"),
			new ParColunaPropriedade("REALIZAR_DOWNLOAD","realizarDownload"),
			new ParColunaPropriedade("CSTAT_DOWNLOAD","cstatDownload"),
			new ParColunaPropriedade("XMOTIVO_DOWNLOAD","xMotivoDownload"),
			new ParColunaPropriedade("DATA_DOWNLOAD","dataDownload"),
			new ParColunaPropriedade("ENVIOU_BOXE","enviouBoxe"),
			new ParColunaPropriedade("DATA_ENVIO","dataEnvio"),
			new ParColunaPropriedade("NOME_LOTE","nomeLote"),
			new ParColunaPropriedade("QUANTIDADE_TENTATIVAS_MANIFESTACAO","quantidadeTentativasManifestacao"),
			new ParColunaPropriedade("TIPO_NOTA","tipoNota"),
			new ParColunaPropriedade("XML_NOTA","xmlNota"),
			new ParColunaPropriedade("NSU_NOTA","nsuNota"),
			new ParColunaPropriedade("MODELO_NOTA","modeloNota"),
			new ParColunaPropriedade("QUANTIDADE_TENTATIVAS_BOXE","quantidadeTentativasBoxe"),
			new ParColunaPropriedade("PROTOCOLO_BOXE","protocoloBoxe"),
			new ParColunaPropriedade("MOTIVO_BOXE","motivoBoxe"),
		};
    }
}
