/*
 * Holds one row of EFIMPORTADOR_XML_BELMELIO in the column set used by this class. This covers
 * company and certificate details for entry and exit, NSU counters, per-document start dates and
 * an optional codigoContador. The same listaColunas builds the cached select text, is passed to
 * the base DataRow constructor and, through reflection in alteraDataRow, decides which properties
 * are written back. One property, resetarUltimoNSUEnviadoNFSe, is absent from that list, so it
 * lives only on the object. DadosEFImportadorXMLBelmeLio names the same table with a different
 * column list, so the two classes do not share DataTables unless the table has the columns of
 * both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;
using Uteis.Enumeradores;
using static Uteis.Enumeradores.Enumerador;

namespace ServicoComunicadorWeb.BancoCW
{
    public class DadosEFImportadorXMLBelmeLioCliente : Dados
    {

        public const string isTabela = "EFIMPORTADOR_XML_BELMELIO";
        private static string SQL;
        public static string isSQL
        {
            get
            {
                // The first read builds the text from isTabela and listaColunas and stores it in
                // SQL; later reads return the stored text. An empty result is treated as not built
                // and is rebuilt.
                if (string.IsNullOrEmpty(SQL))
                {
                    SQL = Dados.montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }

        /// <summary>
        /// An int, so an unset object writes 0 to SEQUENCIAL rather than DBNull.
        /// </summary>
        public int sequencial { get; set; }
        public string certificadoDigital { get; set; }
        public string emitidoPor { get; set; }
        public string emitidoPara { get; set; }
        /// <summary>
        /// Held as text rather than as a date, so alteraDataRow writes whatever string is stored,
        /// and DBNull when it is null.
        /// </summary>
        public string validade { get; set; }
        public string cnpj { get; set; }
        public int tipoNota { get; set; }
        public string inscricaoSaida { get; set; }
        public string envioNotasBaixadas { get; set; }
        public DateTime? enviarNotasEntradaBoxeAPartir { get; set; }
        public string emailRetorno { get; set; }
        public string certificadoDigitalA3 { get; set; }
        /// <summary>
        /// Decimal counters cannot be null, so alteraDataRow always writes a number here; a new
        /// object writes 0.
        /// </summary>
        public decimal ultimoNSUEnviado { get; set; }
        public decimal ultimoNSUEnviadoSaida { get; set; }
        public string nomeEmpresa { get; set; }
        public string certificadoDigitalSaida { get; set; }
        public string certificadoDigitalA3Saida { get; set; }
        public string emitidoPorSaida { get; set; }
        public string emitidoParaSaida { get; set; }
        public string validadeSaida { get; set; }
        public string importarNotasViaWebServiceEntrada { get; set; }
        public string importarNotasViaWebServiceSaida { get; set; }
        public string envioNotasBaixadasSaida { get; set; }
        public DateTime? enviarNotasSaidaBoxeAPartir { get; set; }
        public string importarCTeViaWebServiceEntrada { get; set; }
        public string importarCTeViaWebServiceSaida { get; set; }
        public string envioCTeBaixadasEntrada { get; set; }
        public string envioCTeBaixadasSaida { get; set; }
        public DateTime? enviarCTeEntradaBoxeAPartir { get; set; }
        public DateTime? enviarCTeSaidaBoxeAPartir { get; set; }
        public decimal ultimoNSUEnviadoCTeEntrada { get; set; }
        public decimal ultimoNSUEnviadoCTeSaida { get; set; }
        public string cnpjCertificado { get; set; }
        public int tinsEmp { get; set; }
        public string manifestarConfirmacaoOperacao { get; set; }
        public string importarNFSeViaWebServiceEntrada { get; set; }
        public string importarNFSeViaWebServiceServico { get; set; }
        public string enviarNFSeEntradaBoxe { get; set; }
        public string enviarNFSeServicoBoxe { get; set; }
        public DateTime? enviarNFSeEntradaBoxeAPartir { get; set; }
        public DateTime? enviarNFSeServicoBoxeAPartir { get; set; }
        public decimal ultimoNSUEnviadoNFSe { get; set; }
        public string ufEmpresa { get; set; }
        public string importarNFCeViaWebServiceSaida { get; set; }
        public string envioNFCeBaixadasSaida { get; set; }
        public DateTime? enviarNFCeSaidaBoxeAPartir { get; set; }
        public DateTime? dataHoraUltimoNFCeSaida { get; set; }
        /// <summary>
        /// Nullable Int64: with no value, alteraDataRow writes DBNull.Value to CODIGO_CONTADOR;
        /// with 42, it writes 42.
        /// </summary>
        public Int64? codigoContador { get; set; }
        public decimal ultimoNSUEnviadoNFCeSC { get; set; }
        // Para resetar o ultimo NSU enviado NFSe que esta parado por algum motivo
        public bool resetarUltimoNSUEnviadoNFSe { get; set; }

        public DadosEFImportadorXMLBelmeLioCliente() : base() { }
        public DadosEFImportadorXMLBelmeLioCliente(DataRow aDataRow) : base(aDataRow, listaColunas) { }

        /// <summary>
        /// For each pair, reflection reads the named property and stores its value under the paired
        /// column. For example, codigoContador = 7 gives aDataRow["CODIGO_CONTADOR"] = 7. Only
        /// listed columns are touched, and each of them is overwritten, including with DBNull when
        /// the property is null.
        /// </summary>
        public override void alteraDataRow(DataRow aDataRow)
        {
            foreach (ParColunaPropriedade lParColunaPropriedade in listaColunas)
            {
                // The lookup is by exact, case-sensitive name; an unknown name returns null, and
                // the GetValue call that follows then throws NullReferenceException.
                var lFieldInfo = this.GetType().GetProperty(lParColunaPropriedade.isPropriedade);
                object lValor = lFieldInfo.GetValue(this, null);
                // A null value becomes DBNull.Value, the DataRow marker for a missing value. The
                // indexer throws ArgumentException if the row's table lacks the named column.
                aDataRow[lParColunaPropriedade.isColunaBanco] = lValor ?? DBNull.Value;
            }
        }

        /// <summary>
        /// The row takes the table's schema from NewRow and is filled before Rows.Add. A missing
        /// column or a broken constraint throws, and the table then gains no row.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow lDataRow = aDataTable.NewRow();
            alteraDataRow(lDataRow);
            aDataTable.Rows.Add(lDataRow);
        }

        /// <summary>
        /// TINS_EMP comes before CNPJ_CERTIFICADO here, while the properties are declared the other
        /// way round. That is harmless, because alteraDataRow finds properties by name, not by
        /// position. The list order is the order of the writes and what montaSQLSelect receives.
        /// </summary>
        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade> {

            new ParColunaPropriedade("SEQUENCIAL" ,"sequencial" ),
            new ParColunaPropriedade("CERTIFICADO_DIGITAL" ,"certificadoDigital" ),
            new ParColunaPropriedade("EMITIDO_POR" ,"emitidoPor" ),
            new ParColunaPropriedade("EMITIDO_PARA" ,"emitidoPara" ),
            new ParColunaPropriedade("VALIDADE" ,"validade" ),
            new ParColunaPropriedade("CNPJ" ,"cnpj" ),
            new ParColunaPropriedade("TIPO_NOTA" ,"tipoNota" ),
            new ParColunaPropriedade("INSCRICAO_SAIDA" ,"inscricaoSaida" ),
            new ParColunaPropriedade("ENVIO_NOTAS_BAIXADAS" ,"envioNotasBaixadas" ),
            new ParColunaPropriedade("ENVIAR_NOTAS_ENTRADA_BOXE_A_PARTIR" ,"enviarNotasEntradaBoxeAPartir" ),
            new ParColunaPropriedade("EMAIL_RETORNO" ,"emailRetorno" ),
            new ParColunaPropriedade("CERTIFICADO_DIGITAL_A3" ,"certificadoDigitalA3" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO" ,"ultimoNSUEnviado" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_SAIDA" ,"ultimoNSUEnviadoSaida" ),
            new ParColunaPropriedade("NOME_EMPRESA" ,"nomeEmpresa" ),
            new ParColunaPropriedade("CERTIFICADO_DIGITAL_SAIDA" ,"certificadoDigitalSaida" ),
            new ParColunaPropriedade("CERTIFICADO_DIGITAL_A3_SAIDA" ,"certificadoDigitalA3Saida" ),
            new ParColunaPropriedade("EMITIDO_POR_SAIDA" ,"emitidoPorSaida" ),
            new ParColunaPropriedade("EMITIDO_PARA_SAIDA" ,"emitidoParaSaida" ),
            new ParColunaPropriedade("VALIDADE_SAIDA" ,"validadeSaida" ),
            new ParColunaPropriedade("IMPORTAR_NOTAS_VIA_WEB_SERVICE_ENTRADA" ,"importarNotasViaWebServiceEntrada" ),
            new ParColunaPropriedade("IMPORTAR_NOTAS_VIA_WEB_SERVICE_SAIDA" ,"importarNotasViaWebServiceSaida" ),
            new ParColunaPropriedade("ENVIO_NOTAS_BAIXADAS_SAIDA" ,"envioNotasBaixadasSaida" ),
            new ParColunaPropriedade("ENVIAR_NOTAS_SAIDA_BOXE_A_PARTIR" ,"enviarNotasSaidaBoxeAPartir" ),
            new ParColunaPropriedade("IMPORTAR_CTE_VIA_WEB_SERVICE_ENTRADA" ,"importarCTeViaWebServiceEntrada" ),
            new ParColunaPropriedade("IMPORTAR_CTE_VIA_WEB_SERVICE_SAIDA" ,"importarCTeViaWebServiceSaida" ),
            new ParColunaPropriedade("ENVIO_CTE_BAIXADAS_ENTRADA" ,"envioCTeBaixadasEntrada" ),
            new ParColunaPropriedade("ENVIO_CTE_BAIXADAS_SAIDA" ,"envioCTeBaixadasSaida" ),
            new ParColunaPropriedade("ENVIAR_CTE_ENTRADA_BOXE_A_PARTIR" ,"enviarCTeEntradaBoxeAPartir" ),
            new ParColunaPropriedade("ENVIAR_CTE_SAIDA_BOXE_A_PARTIR" ,"enviarCTeSaidaBoxeAPartir" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_CTE_ENTRADA" ,"ultimoNSUEnviadoCTeEntrada" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_CTE_SAIDA" ,"ultimoNSUEnviadoCTeSaida" ),
            new ParColunaPropriedade("TINS_EMP" ,"tinsEmp" ),
            new ParColunaPropriedade("CNPJ_CERTIFICADO" ,"cnpjCertificado" ),
            new ParColunaPropriedade("MANIFESTAR_CONFIRMACAO_OPERACAO" ,"manifestarConfirmacaoOperacao" ),
            new ParColunaPropriedade("IMPORTAR_NFSE_VIA_WEB_SERVICE_ENTRADA" ,"importarNFSeViaWebServiceEntrada" ),
            new ParColunaPropriedade("IMPORTAR_NFSE_VIA_WEB_SERVICE_SERVICO" ,"importarNFSeViaWebServiceServico" ),
            new ParColunaPropriedade("ENVIAR_NFSE_ENTRADA_BOXE" ,"enviarNFSeEntradaBoxe" ),
            new ParColunaPropriedade("ENVIAR_NFSE_SERVICO_BOXE" ,"enviarNFSeServicoBoxe" ),
            new ParColunaPropriedade("ENVIAR_NFSE_ENTRADA_BOXE_A_PARTIR" ,"enviarNFSeEntradaBoxeAPartir" ),
            new ParColunaPropriedade("ENVIAR_NFSE_SERVICO_BOXE_A_PARTIR" ,"enviarNFSeServicoBoxeAPartir" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_NFSE" ,"ultimoNSUEnviadoNFSe" ),
            new ParColunaPropriedade("UF_EMPRESA" ,"ufEmpresa" ),
            new ParColunaPropriedade("IMPORTAR_NFCE_VIA_WEB_SERVICE_SAIDA" ,"importarNFCeViaWebServiceSaida" ),
            new ParColunaPropriedade("ENVIO_NFCE_BAIXADAS_SAIDA" ,"envioNFCeBaixadasSaida" ),
            new ParColunaPropriedade("ENVIAR_NFCE_SAIDA_BOXE_A_PARTIR" ,"enviarNFCeSaidaBoxeAPartir" ),
            new ParColunaPropriedade("DATA_HORA_ULTIMO_NFCE_SAIDA" ,"dataHoraUltimoNFCeSaida" ),
            new ParColunaPropriedade("CODIGO_CONTADOR" ,"codigoContador" ),
            new ParColunaPropriedade("ULTIMO_NSU_ENVIADO_NFCE_SC" ,"ultimoNSUEnviadoNFCeSC" ),

        };
    }
}
