/*
 * Holds one row of GECONTADOR: a numeric code, a name, a CPF and a group of certificate fields,
 * including its raw bytes and optional validity dates. listaColunas pairs each column with a
 * property. That one list feeds the cached select text, the DataRow constructor and alteraDataRow,
 * so these three stay in step when a pair is added or removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Uteis.BancoBase;
using Uteis.Enumeradores;
using static Uteis.Enumeradores.Enumerador;

namespace ServicoComunicadorWeb.BancoCW
{
    public class DadosGEContadorCliente : Dados
    {

        public const string isTabela = "GECONTADOR";
        private static string SQL;
        public static string isSQL
        {
            get
            {
                // The select text is built once from isTabela and listaColunas and kept in the
                // static SQL field. An empty result counts as not built and is built again on the
                // next read.
                if (string.IsNullOrEmpty(SQL))
                {
                    SQL = Dados.montaSQLSelect(isTabela, listaColunas);
                }
                return SQL;
            }
        }

        public Int64 codigo { get; set; }
        public string nome { get; set; }
        public string cpf { get; set; }
        public string nomeAmigavelCert { get; set; }
        public string nomeArquivoCert { get; set; }
        public string senhaCert { get; set; }
        public Int64 tipoCert { get; set; }
        public string emitidoParaCert { get; set; }
        public string emitidoPorCert { get; set; }
        /// <summary>
        /// Nullable, so a missing start or end date can be held as null instead of a default
        /// DateTime value.
        /// </summary>
        public DateTime? validadeInicioCert { get; set; }
        public DateTime? validadeFimCert { get; set; }
        public byte[] conteudoCert { get; set; }

        public DadosGEContadorCliente() : base() { }
        public DadosGEContadorCliente(DataRow aDataRow) : base(aDataRow, listaColunas) { }

        public override void alteraDataRow(DataRow aDataRow)
        {
            montaDataRow(this, listaColunas, aDataRow);
        }

        /// <summary>
        /// The row is filled before Rows.Add, so it joins the table already populated. If the
        /// filled row breaks a constraint of the table, Add throws and the row is not added.
        /// </summary>
        public override void criaDataRow(DataTable aDataTable)
        {
            DataRow lDataRow = aDataTable.NewRow();
            alteraDataRow(lDataRow);
            aDataTable.Rows.Add(lDataRow);
        }

        public static List<ParColunaPropriedade> listaColunas = new List<ParColunaPropriedade> {

            new ParColunaPropriedade("CODIGO" ,"codigo" ),
            new ParColunaPropriedade("NOME" ,"nome" ),
            new ParColunaPropriedade("CPF" ,"cpf" ),
            new ParColunaPropriedade("NOME_AMIGAVEL_CERT" ,"nomeAmigavelCert" ),
            new ParColunaPropriedade("NOME_ARQUIVO_CERT" ,"nomeArquivoCert" ),
            new ParColunaPropriedade("SENHA_CERT" ,"senhaCert" ),
            new ParColunaPropriedade("TIPO_CERT" ,"tipoCert" ),
            new ParColunaPropriedade("EMITIDO_PARA_CERT" ,"emitidoParaCert" ),
            new ParColunaPropriedade("EMITIDO_POR_CERT" ,"emitidoPorCert" ),
            new ParColunaPropriedade("VALIDADE_INICIO_CERT" ,"validadeInicioCert" ),
            new ParColunaPropriedade("VALIDADE_FIM_CERT" ,"validadeFimCert" ),
            new ParColunaPropriedade("CONTEUDO_CERT" ,"conteudoCert" ),

        };
    }
}
