/*
 * Row class for SITUACAO_BANCO_CLIENTE: a numeric code plus six text situation columns, each named
 * after another table. listaColunas drives reading from a DataRow, writing back and the cached
 * SELECT, so adding a column takes a field, a property and a matching pair in that list.
 */
using System.Collections.Generic;
using System.Data;
using Uteis;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoCW
{
  public class DadosSituacaoBancoCliente : Dados
  {
    public static string isTabela = "SITUACAO_BANCO_CLIENTE";
    public const string MIGRACAO_FINALIZADA = "X";
    private static string SQL;
    private long _codigoSituacao;
    private string _situacaoEFImportadorXMLBelmeLio;
    private string _situacaoGEConsultaWebServiceBelmeLio;
    private string _situacaoGEConsultaWebServiceBelmeLioCatalogo;
    private string _situacaoGEConsultaWebServiceBelmeLioComunicacao;
    private string _situacaoGEConsultaWebServiceBelmeLioErrosComunicacao;
    private string _situacaoGEConsultaWebServiceBelmeLioErrosNotas;
    /// <summary>
    /// The first call builds the SELECT from isTabela and listaColunas; later calls return the
    /// stored string, since SQL is no longer empty.
    /// </summary>
    public static string isSQL { get { if (string.IsNullOrEmpty(DadosSituacaoBancoCliente.SQL)) { DadosSituacaoBancoCliente.SQL = montaSQLSelect(DadosSituacaoBancoCliente.isTabela, listaColunas); } return DadosSituacaoBancoCliente.SQL; } }
    /// <summary>
    /// The only numeric column; every situation column is held as a string.
    /// </summary>
    public long codigoSituacao { get => _codigoSituacao; set => _codigoSituacao = value; }
    public string situacaoEFImportadorXMLBelmeLio { get => _situacaoEFImportadorXMLBelmeLio; set => _situacaoEFImportadorXMLBelmeLio = value; }
    public string situacaoGEConsultaWebServiceBelmeLio { get => _situacaoGEConsultaWebServiceBelmeLio; set => _situacaoGEConsultaWebServiceBelmeLio = value; }
    public string situacaoGEConsultaWebServiceBelmeLioCatalogo { get => _situacaoGEConsultaWebServiceBelmeLioCatalogo; set => _situacaoGEConsultaWebServiceBelmeLioCatalogo = value; }
    public string situacaoGEConsultaWebServiceBelmeLioComunicacao { get => _situacaoGEConsultaWebServiceBelmeLioComunicacao; set => _situacaoGEConsultaWebServiceBelmeLioComunicacao = value; }
    public string situacaoGEConsultaWebServiceBelmeLioErrosComunicacao { get => _situacaoGEConsultaWebServiceBelmeLioErrosComunicacao; set => _situacaoGEConsultaWebServiceBelmeLioErrosComunicacao = value; }
    public string situacaoGEConsultaWebServiceBelmeLioErrosNotas { get => _situacaoGEConsultaWebServiceBelmeLioErrosNotas; set => _situacaoGEConsultaWebServiceBelmeLioErrosNotas = value; }

    public DadosSituacaoBancoCliente() : base() { }
    /// <summary>
    /// Fills the properties from aDataRow through the base constructor, using listaColunas as the
    /// map.
    /// </summary>
    public DadosSituacaoBancoCliente(DataRow aDataRow) : base(aDataRow, listaColunas) { }

    public override void alteraDataRow(DataRow aDataRow)
    {
      // Copies the mapped properties into aDataRow through montaDataRow, the same list the
      // constructor reads with.
      montaDataRow(this, listaColunas, aDataRow);
    }

    public override void criaDataRow(DataTable aDataTable)
    {
      // Takes a fresh row with the table's schema, fills it and appends it, so the table gains one
      // row per call.
      DataRow ldrDados = aDataTable.NewRow();
      alteraDataRow(ldrDados);
      aDataTable.Rows.Add(ldrDados);
    }

    public static List<global::Uteis.BancoBase.ParColunaPropriedade> listaColunas = new List<global::Uteis.BancoBase.ParColunaPropriedade>() {
      // No pair here passes the third argument, unlike the SEQUENCIAL pair in
      // DadosGEConsultaWebServiceBelmeLioErrosNSU.
      new global::Uteis.BancoBase.ParColunaPropriedade("CODIGO_SITUACAO", "codigoSituacao"),
      new global::Uteis.BancoBase.ParColunaPropriedade("SITUACAO_EFIMPORTADOR_XML_BELMELIO", "situacaoEFImportadorXMLBelmeLio"),
      new global::Uteis.BancoBase.ParColunaPropriedade("SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO", "situacaoGEConsultaWebServiceBelmeLio"),
      new global::Uteis.BancoBase.ParColunaPropriedade("SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_CATALOGO", "situacaoGEConsultaWebServiceBelmeLioCatalogo"),
      new global::Uteis.BancoBase.ParColunaPropriedade("SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_COMUNICACAO", "situacaoGEConsultaWebServiceBelmeLioComunicacao"),
      new global::Uteis.BancoBase.ParColunaPropriedade("SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO", "situacaoGEConsultaWebServiceBelmeLioErrosComunicacao"),
      new global::Uteis.BancoBase.ParColunaPropriedade("SITUACAO_GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NOTAS", "situacaoGEConsultaWebServiceBelmeLioErrosNotas"),
    };
  }
}
