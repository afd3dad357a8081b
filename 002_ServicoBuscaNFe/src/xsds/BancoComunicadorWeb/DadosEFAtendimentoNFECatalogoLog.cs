/*
 * Row class for EFATENDIMENTO_NFE_CATALOGO_LOG, storing the sent and returned XML of a catalog
 * exchange as byte arrays alongside a sequencial and a catalogo number. listaColunas maps these
 * columns for DataRow reads, writes and the cached SELECT.
 */
using System.Collections.Generic;
using System.Data;
using Uteis;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
  public class DadosEFAtendimentoNFECatalogoLog : Dados
  {
    /// <summary>
    /// Declared const, so unlike the static table fields of other row classes it cannot be
    /// reassigned at run time.
    /// </summary>
    public const string isTabela = "EFATENDIMENTO_NFE_CATALOGO_LOG";
    private static string SQL;
    private int _sequencial;
    private int _catalogo;
    /// <summary>
    /// Held as raw bytes; this class applies no text encoding to either XML field.
    /// </summary>
    private byte[] _xmlEnvio;
    private byte[] _xmlRetorno;
    public static string isSQL { get { if (string.IsNullOrEmpty(DadosEFAtendimentoNFECatalogoLog.SQL)) { DadosEFAtendimentoNFECatalogoLog.SQL = montaSQLSelect(DadosEFAtendimentoNFECatalogoLog.isTabela, listaColunas); } return DadosEFAtendimentoNFECatalogoLog.SQL; } }
    public int sequencial { get => _sequencial; set => _sequencial = value; }
    public int catalogo { get => _catalogo; set => _catalogo = value; }
    public byte[] xmlEnvio { get => _xmlEnvio; set => _xmlEnvio = value; }
    public byte[] xmlRetorno { get => _xmlRetorno; set => _xmlRetorno = value; }

    public DadosEFAtendimentoNFECatalogoLog() : base() { }

    public DadosEFAtendimentoNFECatalogoLog(DataRow aDataRow) : base(aDataRow, listaColunas) { }

    public override void alteraDataRow(DataRow aDataRow)
    {
      montaDataRow(this, listaColunas, aDataRow);
    }

    public override void criaDataRow(DataTable aDataTable)
    {
      // The row takes aDataTable's schema, is filled from the properties and then added.
      DataRow ldrDados = aDataTable.NewRow();
      alteraDataRow(ldrDados);
      aDataTable.Rows.Add(ldrDados);
    }

    public static List<global::Uteis.BancoBase.ParColunaPropriedade> listaColunas = new List<global::Uteis.BancoBase.ParColunaPropriedade>() {
      new global::Uteis.BancoBase.ParColunaPropriedade("SEQUENCIAL", "sequencial"),
      new global::Uteis.BancoBase.ParColunaPropriedade("I_CATALOGO", "catalogo"),
      new global::Uteis.BancoBase.ParColunaPropriedade("XML_ENVIO", "xmlEnvio"),
      new global::Uteis.BancoBase.ParColunaPropriedade("XML_RETORNO", "xmlRetorno"),
    };
  }
}
