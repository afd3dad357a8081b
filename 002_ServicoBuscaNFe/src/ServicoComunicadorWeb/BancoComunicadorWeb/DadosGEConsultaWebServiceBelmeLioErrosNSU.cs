/*
 * Row class for GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NSU, holding one NSU error with its
 * certificate, note model and date. The DataRow constructor, alteraDataRow and isSQL all go
 * through listaColunas, so that list is the single column-to-property map for reading, writing and
 * selecting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Uteis;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
  public class DadosGEConsultaWebServiceBelmeLioErrosNSU : Dados
  {
    /// <summary>
    /// Static and writable; isSQL reads it only when first building the query, so a later change
    /// does not reach the cached SQL.
    /// </summary>
    public static string isTabela = "GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NSU";
    private static string SQL;
    private long _sequencial;
    private string _certificadoDigital;
    private decimal _nsuNota;
    private int _modeloNota;
    private DateTime _dataErro;
    /// <summary>
    /// Built on first access from isTabela and listaColunas through montaSQLSelect, then kept in
    /// SQL; an empty result would be rebuilt on the next call.
    /// </summary>
    public static string isSQL { get { if (string.IsNullOrEmpty(DadosGEConsultaWebServiceBelmeLioErrosNSU.SQL)) { DadosGEConsultaWebServiceBelmeLioErrosNSU.SQL = montaSQLSelect(DadosGEConsultaWebServiceBelmeLioErrosNSU.isTabela, listaColunas); } return DadosGEConsultaWebServiceBelmeLioErrosNSU.SQL; } }
    public long sequencial { get => _sequencial; set => _sequencial = value; }
    public string certificadoDigital { get => _certificadoDigital; set => _certificadoDigital = value; }
    public decimal nsuNota { get => _nsuNota; set => _nsuNota = value; }
    public int modeloNota { get => _modeloNota; set => _modeloNota = value; }
    public DateTime dataErro { get => _dataErro; set => _dataErro = value; }

    public DadosGEConsultaWebServiceBelmeLioErrosNSU() : base() { }
    public DadosGEConsultaWebServiceBelmeLioErrosNSU(DataRow aDataRow) : base(aDataRow, listaColunas) { }

    public override void alteraDataRow(DataRow aDataRow)
    {
      montaDataRow(this, listaColunas, aDataRow);
    }

    /// <summary>
    /// The new row comes from aDataTable.NewRow, so it carries that table's schema before
    /// alteraDataRow fills it and it is appended.
    /// </summary>
    public override void criaDataRow(DataTable aDataTable)
    {
      DataRow ldrDados = aDataTable.NewRow();
      alteraDataRow(ldrDados);
      aDataTable.Rows.Add(ldrDados);
    }

    public static List<global::Uteis.BancoBase.ParColunaPropriedade> listaColunas = new List<global::Uteis.BancoBase.ParColunaPropriedade>() {
      // Each pair ties a column to a property by name; only SEQUENCIAL passes the third argument
      // as true.
      new global::Uteis.BancoBase.ParColunaPropriedade("SEQUENCIAL", "sequencial", true),
      new global::Uteis.BancoBase.ParColunaPropriedade("CERTIFICADO_DIGITAL", "certificadoDigital"),
      new global::Uteis.BancoBase.ParColunaPropriedade("NSU_NOTA", "nsuNota"),
      new global::Uteis.BancoBase.ParColunaPropriedade("MODELO_NOTA", "modeloNota"),
      new global::Uteis.BancoBase.ParColunaPropriedade("DATA_ERRO", "dataErro"),
    };
  }
}
