/*
 * Typed wrapper for EFATENDIMENTO_NFE_CATALOGO_LOG rows. Each row pairs a sequencial and an
 * I_CATALOGO value with the sent and returned XML, both held as raw byte arrays. Rows are read and
 * written through the listaColunas mapping handed to the base class, and isSQL caches the select
 * text for the table.
 */
using System.Collections.Generic;
using Uteis;
using System.Data;
using Uteis.BancoBase;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    public class DadosEFAtendimentoNFECatalogoLog : Uteis.BancoBase.Dados
    {
        public const string isTabela = "EFATENDIMENTO_NFE_CATALOGO_LOG";
        /// <summary>
        /// These three numeric constants are not in listaColunas, so they are not column mappings;
        /// their values are fixed here.
        /// </summary>
        public const int CODIGO_ERRO_DATA_HORA_ONLINE = 1947;
        public const int CODIGO_PADRAO_RETORNO_ERRO = 0;
        public const int CODIGO_PADRAO_SQL_REENVIO = 1926;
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
        public int sequencial { get; set; }
        public int catalogo { get; set; }
        public byte[] xmlEnvio { get; set; }
        public byte[] xmlRetorno { get; set; }
        public DadosEFAtendimentoNFECatalogoLog()
        {

        }

        public DadosEFAtendimentoNFECatalogoLog(DataRow aDataRow)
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
            // Filling the row before Add means it enters the table already complete.
            this.alteraDataRow(row);
            aDataTable.Rows.Add(row);
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade>
		{
			new ParColunaPropriedade("SEQUENCIAL","sequencial"),
			new ParColunaPropriedade("I_CATALOGO","catalogo"),
			new ParColunaPropriedade("XML_ENVIO","xmlEnvio"),
			new ParColunaPropriedade("XML_RETORNO","xmlRetorno"),
		};
    }
}
