/*
 * Holds one row of the EFIMPORTADOR_XML_BELMELIO table as a plain object whose properties mirror
 * its columns: certificate details, CNPJ, import and send settings for notes and CTe in each
 * direction, and the last NSU values sent. The static listaColunas pairs each column name with the
 * property that carries it. That one list is what the base class Dados receives in three places:
 * the DataRow constructor, alteraDataRow through montaDataRow, and isSQL through montaSQLSelect,
 * which builds the select text once. criaDataRow chains NewRow, alteraDataRow and Rows.Add to
 * append a new row. Adding a column therefore means adding a field, a property and a pair
 * together.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ServicoComunicadorWeb.BancoCW
{

    /// <summary>
    /// Inherits from Uteis.BancoBase.Dados and overrides only alteraDataRow and criaDataRow; the
    /// rest is storage, so reading and writing rows is done by the base helpers that are given
    /// listaColunas.
    /// </summary>
    public class DadosEFImportadorXMLBelmeLioCliente : Uteis.BancoBase.Dados
    {
        #region Propriedades para acesso ao Banco de Dados

        /// <summary>
        /// Table name passed to montaSQLSelect; as a const it is compiled into any code that reads
        /// it.
        /// </summary>
        public const string isTabela = "EFIMPORTADOR_XML_BELMELIO";

        /// <summary>
        /// Cache for the select text, shared by every instance because it is static; it stays null
        /// until isSQL is first read.
        /// </summary>
        private static string SQL;
        /// <summary>
        /// Builds the text on first read from isTabela and listaColunas and returns the cached
        /// string after that; the IsNullOrEmpty test also rebuilds it if montaSQLSelect ever
        /// returned an empty string. The static initializer has already filled listaColunas before
        /// this getter can run, so the list is not null here.
        /// </summary>
        public static string isSQL { get { if (String.IsNullOrEmpty(SQL)) SQL = montaSQLSelect(isTabela, listaColunas); return SQL; } }
        #endregion
        /// <summary>
        /// Backing fields for the properties below; listaColunas names the properties, not these
        /// fields, so a field can be renamed on its own while renaming a property also means
        /// editing the string in its pair.
        /// </summary>
        private int varsequencial;
        private string varcertificadoDigital;
        private string varemitidoPor;
        private string varemitidoPara;
        private string varvalidade;
        private String varCNPJ;
        private int varTipoNota;
        private string varinscricaoSaida;
        private string varenvioNotasBaixadas;
        /// <summary>
        /// Nullable, so a missing start date can be held as null; the int and decimal fields
        /// instead start at 0 on a new instance.
        /// </summary>
        private DateTime? varenviarNotasEntradaBoxeAPartir;

        private string varEmailRetorno;
        private string varCertificadoDigitalA3;

        /// <summary>
        /// One of four decimal NSU counters, split by direction and by notes versus CTe (this one,
        /// Saida, CTeEntrada and CTeSaida), each with its own column; all four are 0 on an instance
        /// made by the parameterless constructor.
        /// </summary>
        private decimal varUltimoNSUEnviado;
        private decimal varUltimoNSUEnviadoSaida;

        private string varNomeEmpresa;
        private string varCertificadoDigitalSaida;
        private string varCertificadoDigitalA3Saida;

        private string varEmitidoPorSaida;
        private string varEmitidoParaSaida;
        private string varValidadeSaida;

        /// <summary>
        /// These fields are spelled WebServices, with an s, while their properties and pairs use
        /// WebService.
        /// </summary>
        private string varImportarNotasViaWebServicesEntrada;
        private string varImportarNotasViaWebServicesSaida;


        private string varEnvioNotasBaixadasSaida;
        private DateTime? varEnviarNotasSaidaBoxeAPartir;

        private string varImportarCTeViaWebServicesEntrada;
        private string varImportarCTeViaWebServicesSaida;

        private string varEnvioCTeBaixadasEntrada;
        private string varEnvioCTeBaixadasSaida;
        private DateTime? varEnviarCTeEntradaBoxeAPartir;
        private DateTime? varEnviarCTeSaidaBoxeAPartir;

        private decimal varUltimoNSUEnviadoCTeEntrada;
        private decimal varUltimoNSUEnviadoCTeSaida;

        private string varCNPJCertificado;

        /// <summary>
        /// Mapped to TINS_EMP; with sequencial and tipoNota it is one of the three int values, the
        /// rest being strings, decimals and nullable dates.
        /// </summary>
        private int varTinsEmp;

        private string varManifestarConfirmacaoOperacao;
        public int sequencial
        {
            get { return varsequencial; }
            set { varsequencial = value; }
        }
        public string certificadoDigital
        {
            get { return varcertificadoDigital; }
            set { varcertificadoDigital = value; }
        }
        public string emitidoPor
        {
            get { return varemitidoPor; }
            set { varemitidoPor = value; }
        }
        public string emitidoPara
        {
            get { return varemitidoPara; }
            set { varemitidoPara = value; }
        }
        public string validade
        {
            get { return varvalidade; }
            set { varvalidade = value; }
        }
        public String cnpj
        {
            get { return varCNPJ; }
            set { varCNPJ = value; }
        }
        public int tipoNota
        {
            get { return varTipoNota; }
            set { varTipoNota = value; }
        }

        public string inscricaoSaida
        {
            get { return varinscricaoSaida; }
            set { varinscricaoSaida = value; }
        }
        public string envioNotasBaixadas
        {
            get { return varenvioNotasBaixadas; }
            set { varenvioNotasBaixadas = value; }
        }
        public DateTime? enviarNotasEntradaBoxeAPartir
        {
            get { return varenviarNotasEntradaBoxeAPartir; }
            set { varenviarNotasEntradaBoxeAPartir = value; }
        }

        public string emailRetorno
        {
            get { return varEmailRetorno; }
            set { varEmailRetorno = value; }
        }
        public string certificadoDigitalA3
        {
            get { return varCertificadoDigitalA3; }
            set { varCertificadoDigitalA3 = value; }
        }
        public decimal ultimoNSUEnviado
        {
            get { return varUltimoNSUEnviado; }
            set { varUltimoNSUEnviado = value; }
        }
        public decimal ultimoNSUEnviadoSaida
        {
            get { return varUltimoNSUEnviadoSaida; }
            set { varUltimoNSUEnviadoSaida = value; }
        }

        public string nomeEmpresa
        {
            get { return varNomeEmpresa; }
            set { varNomeEmpresa = value; }
        }
        public string certificadoDigitalSaida
        {
            get { return varCertificadoDigitalSaida; }
            set { varCertificadoDigitalSaida = value; }
        }
        public string certificadoDigitalA3Saida
        {
            get { return varCertificadoDigitalA3Saida; }
            set { varCertificadoDigitalA3Saida = value; }
        }
        public string emitidoPorSaida
        {
            get { return varEmitidoPorSaida; }
            set { varEmitidoPorSaida = value; }
        }
        public string emitidoParaSaida
        {
            get { return varEmitidoParaSaida; }
            set { varEmitidoParaSaida = value; }
        }
        public string validadeSaida
        {
            get { return varValidadeSaida; }
            set { varValidadeSaida = value; }
        }
        /// <summary>
        /// Example of the naming split: the pair for IMPORTAR_NOTAS_VIA_WEB_SERVICE_ENTRADA uses
        /// the string importarNotasViaWebServiceEntrada, this property's name, while the field
        /// behind it is varImportarNotasViaWebServicesEntrada.
        /// </summary>
        public string importarNotasViaWebServiceEntrada
        {
            get { return varImportarNotasViaWebServicesEntrada; }
            set { varImportarNotasViaWebServicesEntrada = value; }
        }
        public string importarNotasViaWebServiceSaida
        {
            get { return varImportarNotasViaWebServicesSaida; }
            set { varImportarNotasViaWebServicesSaida = value; }
        }
        public string envioNotasBaixadasSaida
        {
            get { return varEnvioNotasBaixadasSaida; }
            set { varEnvioNotasBaixadasSaida = value; }
        }
        public DateTime? enviarNotasSaidaBoxeAPartir
        {
            get { return varEnviarNotasSaidaBoxeAPartir; }
            set { varEnviarNotasSaidaBoxeAPartir = value; }
        }
        public string importarCTeViaWebServiceEntrada
        {
            get { return varImportarCTeViaWebServicesEntrada; }
            set { varImportarCTeViaWebServicesEntrada = value; }
        }
        public string importarCTeViaWebServiceSaida
        {
            get { return varImportarCTeViaWebServicesSaida; }
            set { varImportarCTeViaWebServicesSaida = value; }
        }
        public string envioCTeBaixadasEntrada
        {
            get { return varEnvioCTeBaixadasEntrada; }
            set { varEnvioCTeBaixadasEntrada = value; }
        }
        public string envioCTeBaixadasSaida
        {
            get { return varEnvioCTeBaixadasSaida; }
            set { varEnvioCTeBaixadasSaida = value; }
        }
        public DateTime? enviarCTeEntradaBoxeAPartir
        {
            get { return varEnviarCTeEntradaBoxeAPartir; }
            set { varEnviarCTeEntradaBoxeAPartir = value; }
        }
        public DateTime? enviarCTeSaidaBoxeAPartir
        {
            get { return varEnviarCTeSaidaBoxeAPartir; }
            set { varEnviarCTeSaidaBoxeAPartir = value; }
        }
        public decimal ultimoNSUEnviadoCTeEntrada
        {
            get { return varUltimoNSUEnviadoCTeEntrada; }
            set { varUltimoNSUEnviadoCTeEntrada = value; }
        }
        public decimal ultimoNSUEnviadoCTeSaida
        {
            get { return varUltimoNSUEnviadoCTeSaida; }
            set { varUltimoNSUEnviadoCTeSaida = value; }
        }
        public String cnpjCertificado
        {
            get { return varCNPJCertificado; }
            set { varCNPJCertificado = value; }
        }

        public int tinsEmp
        {
            get { return varTinsEmp; }
            set { varTinsEmp = value; }
        }

        public string manifestarConfirmacaoOperacao
        {
            get { return varManifestarConfirmacaoOperacao; }
            set { varManifestarConfirmacaoOperacao = value; }
        }





        /// <summary>
        /// Leaves every field at its default: null for the strings and DateTime? values, 0 for the
        /// ints and decimals.
        /// </summary>
        public DadosEFImportadorXMLBelmeLioCliente() : base()
        {
        }

        /// <summary>
        /// Passes the row and listaColunas to the base constructor, which gets each column name
        /// together with the property it pairs to; this body sets nothing itself.
        /// </summary>
        public DadosEFImportadorXMLBelmeLioCliente(DataRow aDataRow) : base(aDataRow, listaColunas)
        {
        }

        /// <summary>
        /// Writes this object into the given row by handing itself and listaColunas to
        /// montaDataRow; it can refresh an existing row as well as fill a fresh one from
        /// criaDataRow.
        /// </summary>
        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        public override void criaDataRow(DataTable aDataTable)
        {
            // NewRow returns a detached row shaped by aDataTable's columns; it belongs to no
            // table's Rows yet.
            DataRow workrow = aDataTable.NewRow();
            alteraDataRow(workrow);
            // Rows.Add attaches the filled row and marks it Added, so it enters the table only
            // after alteraDataRow has written every value.
            aDataTable.Rows.Add(workrow);
        }
        /// <summary>
        /// One pair per property, 35 in all, column name first and property name second. TINS_EMP
        /// comes before CNPJ_CERTIFICADO here, the reverse of the property declarations, as each
        /// pair carries both names itself.
        /// </summary>
        public static List<Uteis.BancoBase.ParColunaPropriedade> listaColunas = new List<Uteis.BancoBase.ParColunaPropriedade>()
        {
            new Uteis.BancoBase.ParColunaPropriedade("SEQUENCIAL", "sequencial"),
            new Uteis.BancoBase.ParColunaPropriedade("CERTIFICADO_DIGITAL", "certificadoDigital"),
            new Uteis.BancoBase.ParColunaPropriedade("EMITIDO_POR", "emitidoPor"),
            new Uteis.BancoBase.ParColunaPropriedade("EMITIDO_PARA", "emitidoPara"),
            new Uteis.BancoBase.ParColunaPropriedade("VALIDADE", "validade"),
            new Uteis.BancoBase.ParColunaPropriedade("CNPJ", "cnpj"),
            new Uteis.BancoBase.ParColunaPropriedade("TIPO_NOTA", "tipoNota"),
            new Uteis.BancoBase.ParColunaPropriedade("INSCRICAO_SAIDA", "inscricaoSaida"),
            new Uteis.BancoBase.ParColunaPropriedade("ENVIO_NOTAS_BAIXADAS", "envioNotasBaixadas"),
            new Uteis.BancoBase.ParColunaPropriedade("ENVIAR_NOTAS_ENTRADA_BOXE_A_PARTIR", "enviarNotasEntradaBoxeAPartir"),

            new Uteis.BancoBase.ParColunaPropriedade("EMAIL_RETORNO", "emailRetorno"),
            new Uteis.BancoBase.ParColunaPropriedade("CERTIFICADO_DIGITAL_A3", "certificadoDigitalA3"),
            new Uteis.BancoBase.ParColunaPropriedade("ULTIMO_NSU_ENVIADO", "ultimoNSUEnviado"),
            new Uteis.BancoBase.ParColunaPropriedade("ULTIMO_NSU_ENVIADO_SAIDA", "ultimoNSUEnviadoSaida"),

            new Uteis.BancoBase.ParColunaPropriedade("NOME_EMPRESA", "nomeEmpresa"),
            new Uteis.BancoBase.ParColunaPropriedade("CERTIFICADO_DIGITAL_SAIDA", "certificadoDigitalSaida"),
            new Uteis.BancoBase.ParColunaPropriedade("CERTIFICADO_DIGITAL_A3_SAIDA", "certificadoDigitalA3Saida"),
            new Uteis.BancoBase.ParColunaPropriedade("EMITIDO_POR_SAIDA", "emitidoPorSaida"),
            new Uteis.BancoBase.ParColunaPropriedade("EMITIDO_PARA_SAIDA", "emitidoParaSaida"),
            new Uteis.BancoBase.ParColunaPropriedade("VALIDADE_SAIDA", "validadeSaida"),
            new Uteis.BancoBase.ParColunaPropriedade("IMPORTAR_NOTAS_VIA_WEB_SERVICE_ENTRADA", "importarNotasViaWebServiceEntrada"),
            new Uteis.BancoBase.ParColunaPropriedade("IMPORTAR_NOTAS_VIA_WEB_SERVICE_SAIDA", "importarNotasViaWebServiceSaida"),
            new Uteis.BancoBase.ParColunaPropriedade("ENVIO_NOTAS_BAIXADAS_SAIDA", "envioNotasBaixadasSaida"),
            new Uteis.BancoBase.ParColunaPropriedade("ENVIAR_NOTAS_SAIDA_BOXE_A_PARTIR", "enviarNotasSaidaBoxeAPartir"),
            new Uteis.BancoBase.ParColunaPropriedade("IMPORTAR_CTE_VIA_WEB_SERVICE_ENTRADA", "importarCTeViaWebServiceEntrada"),
            new Uteis.BancoBase.ParColunaPropriedade("IMPORTAR_CTE_VIA_WEB_SERVICE_SAIDA", "importarCTeViaWebServiceSaida"),
            new Uteis.BancoBase.ParColunaPropriedade("ENVIO_CTE_BAIXADAS_ENTRADA", "envioCTeBaixadasEntrada"),
            new Uteis.BancoBase.ParColunaPropriedade("ENVIO_CTE_BAIXADAS_SAIDA", "envioCTeBaixadasSaida"),
            new Uteis.BancoBase.ParColunaPropriedade("ENVIAR_CTE_ENTRADA_BOXE_A_PARTIR", "enviarCTeEntradaBoxeAPartir"),
            new Uteis.BancoBase.ParColunaPropriedade("ENVIAR_CTE_SAIDA_BOXE_A_PARTIR", "enviarCTeSaidaBoxeAPartir"),
            new Uteis.BancoBase.ParColunaPropriedade("ULTIMO_NSU_ENVIADO_CTE_ENTRADA", "ultimoNSUEnviadoCTeEntrada"),
            new Uteis.BancoBase.ParColunaPropriedade("ULTIMO_NSU_ENVIADO_CTE_SAIDA", "ultimoNSUEnviadoCTeSaida"),
            new Uteis.BancoBase.ParColunaPropriedade("TINS_EMP", "tinsEmp"),
            new Uteis.BancoBase.ParColunaPropriedade("CNPJ_CERTIFICADO", "cnpjCertificado"),
            new Uteis.BancoBase.ParColunaPropriedade("MANIFESTAR_CONFIRMACAO_OPERACAO", "manifestarConfirmacaoOperacao")
        };


    }

}
