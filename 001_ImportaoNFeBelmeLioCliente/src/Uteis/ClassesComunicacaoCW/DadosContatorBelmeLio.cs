/*
 * Maps a row of EFIMPORTADOR_XML_BELMELIO onto 38 properties. These are text settings, certificate
 * names, NSU counters held as decimal, and nullable start dates, repeated for the notes, CTe, NFSe
 * and NFCe name groups. Unlike the first three classes, it fills DataRows itself through
 * reflection rather than through montaDataRow. That reflection is driven by the same listaColunas
 * that builds the cached select text and feeds the DataRow constructor.
 * DadosEFImportadorXMLBelmeLioCliente names the same table but lists other columns, so a DataTable
 * filled for one class needs the columns of that class's list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoCW
{
    public class DadosEFImportadorXMLBelmeLio : Dados
    {

        public const string isTabela = "EFIMPORTADOR_XML_BELMELIO";
        private static string SQL;
        public static string isSQL
        {
            get
            {
                // An empty or null cache triggers a rebuild from isTabela and listaColunas;
                // otherwise the stored text is returned unchanged.
                if (string.IsNullOrEmpty(SQL))
                {
                    SQL = Dados.montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }

        public int codiEmp { get; set; }
        public string importarNotasViaWebService { get; set; }
        public string certificadoDigital { get; set; }
        public string enviarNotasEntradaBoxe { get; set; }
        /// <summary>
        /// Not nullable, so alteraDataRow always writes a number here, never DBNull. A freshly
        /// built object writes 0.
        /// </summary>
        public decimal ultimoNSUEnviado { get; set; }
        public string certificadoDigitalA3 { get; set; }
        public string localDownloadXML { get; set; }
        /// <summary>
        /// Nullable: when null, alteraDataRow writes DBNull.Value; a set date is written as the
        /// boxed DateTime.
        /// </summary>
        public DateTime? enviarNotasEntradaBoxeAPartir { get; set; }
        public string importarNotasViaWebServiceEntrada { get; set; }
        public string importarNotasViaWebServiceSaida { get; set; }
        public string certificadoDigitalSaida { get; set; }
        public string enviarNotasSaidaBoxe { get; set; }
        public DateTime? enviarNotasSaidaBoxeAPartir { get; set; }
        public decimal ultimoNSUEnviadoSaida { get; set; }
        public string certificadoDigitalA3Saida { get; set; }
        /// <summary>
        /// An int with no null state, so an unset object writes 0 to BUSCAR_CNPJ_CPF_SAIDA_DO.
        /// </summary>
        public int buscarCNPJCPFSaidaDo { get; set; }
        public string manifestarNotaEntrada { get; set; }
        public string importarCTeViaWebServiceEntrada { get; set; }
        public string importarCTeViaWebServiceSaida { get; set; }
        public string enviarCTeEntradaBoxe { get; set; }
        public string enviarCTeSaidaBoxe { get; set; }
        public DateTime? enviarCTeEntradaBoxeAPartir { get; set; }
        public DateTime? enviarCTeSaidaBoxeAPartir { get; set; }
        public decimal ultimoNSUEnviadoCTeEntrada { get; set; }
        public decimal ultimoNSUEnviadoCTeSaida { get; set; }
        public string manifestarConfirmacaoOperacao { get; set; }
        public string importarNFSeViaWebServiceEntrada { get; set; }
        public string importarNFSeViaWebServiceServico { get; set; }
        public string enviarNFSeEntradaBoxe { get; set; }
        public string enviarNFSeServicoBoxe { get; set; }
        public DateTime? enviarNFSeEntradaBoxeAPartir { get; set; }
        public DateTime? enviarNFSeServicoBoxeAPartir { get; set; }
        public decimal ultimoNSUEnviadoNFSe { get; set; }
        public string importarNFCeViaWebServiceSaida { get; set; }
        public string enviarNFCeSaidaBoxe { get; set; }
        public DateTime? enviarNFCeSaidaBoxeAPartir { get; set; }
        public DateTime? dataHoraUltimoNFCeSaida { get; set; }
        public decimal ultimoNSUEnviadoNFCeSC { get; set; }

        public DadosEFImportadorXMLBelmeLio() : base() { }
        public DadosEFImportadorXMLBelmeLio(DataRow aDataRow) : base(aDataRow, listaColunas) { }

        /// <summary>
        /// Walks listaColunas in order, finds each property by name through reflection, reads it
        /// and stores it under the paired column. For example, the pair CODI_EMP/codiEmp with
        /// codiEmp = 15 sets aDataRow["CODI_EMP"] to 15. Every mapped column of the row is
        /// overwritten; columns not in the list are left as they were.
        /// </summary>
        public override void alteraDataRow(DataRow aDataRow)
        {
            foreach (ParColunaPropriedade lParColunaPropriedade in listaColunas)
            {
                // GetProperty matches the name case-sensitively and returns null when no public
                // property has it. A misspelled name in listaColunas therefore makes the GetValue
                // call on the next line throw NullReferenceException.
                var lFieldInfo = this.GetType().GetProperty(lParColunaPropriedade.isPropriedade);
                object lValor = lFieldInfo.GetValue(this, null);
                // Null strings and empty nullable dates are stored as DBNull.Value, the DataRow
                // marker for a missing value. The indexer throws ArgumentException if the row's
                // table has no column with this name.
                aDataRow[lParColunaPropriedade.isColunaBanco] = lValor ?? DBNull.Value;
            }
        }

        /// <summary>
        /// NewRow gives a row with the table's schema, and alteraDataRow fills it before Rows.Add.
        /// If a column is missing or a constraint is broken, this throws and nothing is added.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow lDataRow = aDataTable.NewRow();
            alteraDataRow(lDataRow);
            aDataTable.Rows.Add(lDataRow);
        }

        /// <summary>
        /// The right-hand names must equal property names exactly, including case, because
        /// alteraDataRow looks them up by reflection. The list order sets the order of the writes
        /// and is what montaSQLSelect receives.
        /// </summary>
        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade> {

            new ParColunaPropriedade("CODI_EMP" ,"codiEmp" ),
            new ParColunaPropriedade("IMPORTAR_NOTAS_VIA_WEB_SERVICE" ,"importarNotasViaWebService" ),
            new ParColunaPropriedade("CERTIFICADO_DIGITAL" ,"certificadoDigital" ),
            new ParColunaPropriedade("ENVIAR_NOTAS_ENTRADA_BOXE" ,"enviarNotasEntradaBoxe" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO" ,"ultimoNSUEnviado" ),
            new ParColunaPropriedade("CERTIFICADO_DIGITAL_A3" ,"certificadoDigitalA3" ),
            new ParColunaPropriedade("LOCAL_DOWNLOAD_XML" ,"localDownloadXML" ),
            new ParColunaPropriedade("ENVIAR_NOTAS_ENTRADA_BOXE_A_PARTIR" ,"enviarNotasEntradaBoxeAPartir" ),
            new ParColunaPropriedade("IMPORTAR_NOTAS_VIA_WEB_SERVICE_ENTRADA" ,"importarNotasViaWebServiceEntrada" ),
            new ParColunaPropriedade("IMPORTAR_NOTAS_VIA_WEB_SERVICE_SAIDA" ,"importarNotasViaWebServiceSaida" ),
            new ParColunaPropriedade("CERTIFICADO_DIGITAL_SAIDA" ,"certificadoDigitalSaida" ),
            new ParColunaPropriedade("ENVIAR_NOTAS_SAIDA_BOXE" ,"enviarNotasSaidaBoxe" ),
            new ParColunaPropriedade("ENVIAR_NOTAS_SAIDA_BOXE_A_PARTIR" ,"enviarNotasSaidaBoxeAPartir" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_SAIDA" ,"ultimoNSUEnviadoSaida" ),
            new ParColunaPropriedade("CERTIFICADO_DIGITAL_A3_SAIDA" ,"certificadoDigitalA3Saida" ),
            new ParColunaPropriedade("BUSCAR_CNPJ_CPF_SAIDA_DO" ,"buscarCNPJCPFSaidaDo" ),
            new ParColunaPropriedade("MANIFESTAR_NOTA_ENTRADA" ,"manifestarNotaEntrada" ),
            new ParColunaPropriedade("IMPORTAR_CTE_VIA_WEB_SERVICE_ENTRADA" ,"importarCTeViaWebServiceEntrada" ),
            new ParColunaPropriedade("IMPORTAR_CTE_VIA_WEB_SERVICE_SAIDA" ,"importarCTeViaWebServiceSaida" ),
            new ParColunaPropriedade("ENVIAR_CTE_ENTRADA_BOXE" ,"enviarCTeEntradaBoxe" ),
            new ParColunaPropriedade("ENVIAR_CTE_SAIDA_BOXE" ,"enviarCTeSaidaBoxe" ),
            new ParColunaPropriedade("ENVIAR_CTE_ENTRADA_BOXE_A_PARTIR" ,"enviarCTeEntradaBoxeAPartir" ),
            new ParColunaPropriedade("ENVIAR_CTE_SAIDA_BOXE_A_PARTIR" ,"enviarCTeSaidaBoxeAPartir" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_CTE_ENTRADA" ,"ultimoNSUEnviadoCTeEntrada" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_CTE_SAIDA" ,"ultimoNSUEnviadoCTeSaida" ),
            new ParColunaPropriedade("MANIFESTAR_CONFIRMACAO_OPERACAO" ,"manifestarConfirmacaoOperacao" ),
            new ParColunaPropriedade("IMPORTAR_NFSE_VIA_WEB_SERVICE_ENTRADA" ,"importarNFSeViaWebServiceEntrada" ),
            new ParColunaPropriedade("IMPORTAR_NFSE_VIA_WEB_SERVICE_SERVICO" ,"importarNFSeViaWebServiceServico" ),
            new ParColunaPropriedade("ENVIAR_NFSE_ENTRADA_BOXE" ,"enviarNFSeEntradaBoxe" ),
            new ParColunaPropriedade("ENVIAR_NFSE_SERVICO_BOXE" ,"enviarNFSeServicoBoxe" ),
            new ParColunaPropriedade("ENVIAR_NFSE_ENTRADA_BOXE_A_PARTIR" ,"enviarNFSeEntradaBoxeAPartir" ),
            new ParColunaPropriedade("ENVIAR_NFSE_SERVICO_BOXE_A_PARTIR" ,"enviarNFSeServicoBoxeAPartir" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_NFSE" ,"ultimoNSUEnviadoNFSe" ),
            new ParColunaPropriedade("IMPORTAR_NFCE_VIA_WEB_SERVICE_SAIDA" ,"importarNFCeViaWebServiceSaida" ),
            new ParColunaPropriedade("ENVIAR_NFCE_SAIDA_BOXE" ,"enviarNFCeSaidaBoxe" ),
            new ParColunaPropriedade("ENVIAR_NFCE_SAIDA_BOXE_A_PARTIR" ,"enviarNFCeSaidaBoxeAPartir" ),
            new ParColunaPropriedade("DATA_HORA_ULTIMO_NFCE_SAIDA" ,"dataHoraUltimoNFCeSaida" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_NFCE_SC" ,"ultimoNSUEnviadoNFCeSC" ),

        };
    }
}
