/*
 * Reads and writes rows of the service's database tables through one ConexaoBanco, and maps each
 * row to or from a matching data class. Most reads run that class's static isSQL, sometimes
 * followed by a filter clause, through getDadosSelect, then wrap the first row, or every row, in
 * the class. Most saves reload the relevant rows and let the data object either overwrite an
 * existing row (alteraDataRow) or append one (criaDataRow). They send only GetChanges() back
 * through updateDataTable together with the same isSQL. Deletes mostly mark loaded rows as Deleted
 * and send them the same way. Any text placed inside a quoted SQL literal first passes through
 * escaparTexto, and new keys for two tables come from getMax plus one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ServicoComunicadorWeb.BancoCW;
using ConexoesDBODBC;
using ServicoComunicadorWeb.Utilitarios;
using System.Security;
using System.Security.Cryptography;
using Criptografia;
using ServicoComunicadorWeb.Banco;

namespace ServicoComunicadorWeb.BancoComunicadorWeb
{
    /// <summary>
    /// Holds no state besides the connection, so every query and update made by an instance goes
    /// through whatever iConexao currently points at.
    /// </summary>
    public class ControleBancoCW
    {
        /// <summary>
        /// Connection shared by all methods. It is set by the constructor but stays publicly
        /// settable, so replacing it sends every later call to the new connection.
        /// </summary>
        public ConexaoBanco iConexao { get; set; }

        public ControleBancoCW(ConexaoBanco aConexao)
        {
            iConexao = aConexao;
        }

        /// <summary>
        /// Converts the value to text and doubles each single quote so the result can sit between
        /// quotes in a SQL literal. For example, D'AGUA becomes D''AGUA, which the database reads
        /// back as D'AGUA. Only quotes are changed; the caller still writes the surrounding quotes
        /// itself.
        /// </summary>
        private static string escaparTexto(object aoValor)
        {
            string lsValor = Convert.ToString(aoValor);
            return lsValor == null ? null : lsValor.Replace("'", "''");
        }

        /// <summary>
        /// Expects a query whose first column of the first row is a number, typically a COUNT. It
        /// returns true when that number is above zero, so a result of 3 gives true and 0 gives
        /// false.
        /// </summary>
        public bool isExist(string as_sql, string as_tabela)
        {
            using (System.Data.DataTable vDataTable = iConexao.getDadosSelect(as_sql, as_tabela))
            {
                if (Convert.ToInt32(vDataTable.Rows[0][0]) > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike isExist, this looks only at whether any row came back, so it suits a plain SELECT
        /// of the record itself. A null table or zero rows both give false.
        /// </summary>
        public bool isExisteRegistro(string as_sql, string as_tabela)
        {
            using (DataTable vDataTable = iConexao.getDadosSelect(as_sql, as_tabela))
            {
                if ((vDataTable != null) && (vDataTable.Rows.Count > 0))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Retorno um DataTable com o resultado de uma consulta
        /// </summary>
        /// <param name="as_sql">SQL a ser executado</param>
        /// <param name="as_tabela">Tabela a ser criado o datatable</param>
        public System.Data.DataTable executeQuery(string as_sql, string as_tabela)
        {
            // A result with at least one row is returned as is, while an empty result becomes null
            // rather than an empty table. getMax and getCount rely on that null and turn it into
            // 0.
            using (System.Data.DataTable cDataTable = iConexao.getDadosSelect(as_sql, as_tabela))
                if (cDataTable.Rows.Count > 0)
                {
                    return cDataTable;
                }

            return null;
        }
        /// <summary>
        /// Retorno um DataTable com o resultado de uma consulta
        /// </summary>
        /// <param name="as_sql">SQL a ser executado</param>
        /// <param name="as_tabela">Tabela a ser criado o datatable</param>
        public System.Data.DataTable executeQueryGrid(string as_sql, string as_tabela)
        {
            // Unlike executeQuery, no row-count check is made, so an empty result is handed back
            // as a table rather than replaced by null.
            using (System.Data.DataTable cDataTable = iConexao.getDadosSelect(as_sql, as_tabela))
                return cDataTable;
        }

        /// <summary>
        /// Retorna o máximo do código de uma tabela
        /// </summary>
        /// <param name="asTabela">Nome da tabela</param>
        /// <returns>Se a tabela não tem registros retorna 0, caso contrário retorna o máximo código</returns>
        public int getMax(string asTabela)
        {
            // COALESCE turns the NULL that MAX gives on an empty table into 0. An empty table and
            // a table whose highest SEQUENCIAL is 0 therefore both produce 0, and the null and
            // zero-row checks below cover executeQuery returning null.
            using (DataTable loDataTable = this.executeQuery("SELECT COALESCE(MAX(SEQUENCIAL),0) FROM " + asTabela, asTabela))
            {
                if (loDataTable == null)
                    return 0;

                if (loDataTable.Rows.Count == 0)
                    return 0;

                // Convert.ToInt32 accepts whichever numeric type the driver returns for the
                // aggregate. A value outside the int range makes it throw OverflowException.
                return Convert.ToInt32(loDataTable.Rows[0][0]);
            }
        }

        /// <summary>
        /// Retorna o máximo do código de uma tabela a medida da coluna desejada
        /// </summary>
        /// <param name="asTabela">Nome da tabela</param>
        /// <param name="asColuna">Nome da coluna</param>
        /// <returns>Se a tabela não tem registros retorna 0, caso contrário retorna o máximo código</returns>
        public int getMax(string asColuna, string asTabela)
        {
            // The column comes first and the table second, so getMax("CODIGO", "GECONTADOR") runs
            // SELECT COALESCE(MAX(CODIGO),0) FROM GECONTADOR. The save methods below add 1 to this
            // result to get the next free key, so an empty table yields 1.
            using (DataTable loDataTable = this.executeQuery("SELECT COALESCE(MAX(" + asColuna + "),0) FROM " + asTabela, asTabela))
            {
                if (loDataTable == null)
                    return 0;

                if (loDataTable.Rows.Count == 0)
                    return 0;

                return Convert.ToInt32(loDataTable.Rows[0][0]);
            }
        }
        /// <summary>
        /// Retorna a quantidade de registros de uma tabela
        /// </summary>
        /// <param name="asTabela">Nome da tabela</param>
        /// <returns>Se a tabela não tem registros retorna 0, caso contrário retorna a quantidade de registros</returns>
        public int getCount(string asTabela)
        {
            // COUNT never returns NULL, so COALESCE leaves the value unchanged and an empty table
            // yields 0 from the count itself.
            using (DataTable loDataTable = this.executeQuery("SELECT COALESCE(COUNT(1),0) FROM " + asTabela, asTabela))
            {
                if (loDataTable == null)
                    return 0;

                if (loDataTable.Rows.Count == 0)
                    return 0;

                return Convert.ToInt32(loDataTable.Rows[0][0]);
            }
        }

        /// <summary>
        /// Fetches the stored XML bytes of a document by access key and type, limited to catalogue
        /// entries whose ORIGEM_XML is the SefazNacional value. Both lookups join the catalogue on
        /// I_CATALOGO to the XML table. A null return means neither XML table has content for that
        /// key.
        /// </summary>
        public Byte[] getXMLNotaPorChave(string asChave, int aiTipo)
        {
            Byte[] loXMLNota = null;
            // The key goes inside quotes after escaping. The type and the origin are integers and
            // are written straight into the text, for example AND C.TIPO = 1.
            string lsSQL = "SELECT X.CONTEUDO_XML " +
                             "FROM BETHADBA.EFATENDIMENTO_NFE_XML_V2 X " +
                             "INNER JOIN BETHADBA.EFATENDIMENTO_NFE_CATALOGO C ON C.I_CATALOGO = X.I_CATALOGO " +
                            "WHERE C.CHAVE = '" + escaparTexto(asChave) + "' " +
                              "AND C.TIPO = " + aiTipo.ToString() +
                              " AND C.ORIGEM_XML = " + ((int)OriginXML.SefazNacional).ToString();
            using (DataTable loDataTable = iConexao.getDadosSelect(lsSQL, "EFATENDIMENTO_NFE_XML_V2"))
            {
                // Both checks matter. No row means no catalogue match, and DBNull means a match
                // whose content column is empty. The cast then takes the column as a byte array.
                if ((loDataTable.Rows.Count > 0) && (loDataTable.Rows[0][0] != DBNull.Value))
                {
                    loXMLNota = (Byte[])loDataTable.Rows[0][0];
                }
            }

            // The older EFATENDIMENTO_NFE_XML table is queried only when the V2 table gave
            // nothing, so content found in V2 always wins over the older table.
            if (loXMLNota == null)
            {
                lsSQL = "SELECT X.CONTEUDO_XML " +
                          "FROM BETHADBA.EFATENDIMENTO_NFE_XML X " +
                          "INNER JOIN BETHADBA.EFATENDIMENTO_NFE_CATALOGO C ON C.I_CATALOGO = X.I_CATALOGO " +
                         "WHERE C.CHAVE = '" + escaparTexto(asChave) + "' " +
                           "AND C.TIPO = " + aiTipo.ToString() +
                           " AND C.ORIGEM_XML = " + ((int)OriginXML.SefazNacional).ToString();
                using (DataTable loDataTable = iConexao.getDadosSelect(lsSQL, "EFATENDIMENTO_NFE_XML"))
                {
                    if ((loDataTable.Rows.Count > 0) && (loDataTable.Rows[0][0] != DBNull.Value))
                    {
                        loXMLNota = (Byte[])loDataTable.Rows[0][0];
                    }
                }
            }
            return loXMLNota;
        }


        /// <summary>
        /// i_catalogo é chave primária então só retorna 1
        /// </summary>
        /// <returns></returns>
        public DadosEFAtendimentoNFECatalogo getDadosEFAtendimentoNFECatalogo()
        {
            DadosEFAtendimentoNFECatalogo loDadosEFAtendimentoNFECatalogo = null;
            // The query is unfiltered and only the first row is used. Which row that is depends on
            // isSQL and on the order the database returns.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFAtendimentoNFECatalogo.isSQL, "EFATENDIMENTO_NFE_CATALOGO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosEFAtendimentoNFECatalogo = new DadosEFAtendimentoNFECatalogo(loDataTable.Rows[0]);
                }
            }
            return loDadosEFAtendimentoNFECatalogo;
        }

        /// <summary>
        /// Loads the rows matching the key and type, then calls criaDataRow whether or not a match
        /// came back. Unlike most saves here, there is no alteraDataRow branch. Any exception is
        /// logged with the key and turned into a false return, so callers must check the result.
        /// </summary>
        public bool salvarDadosEFAtendimentoNFECatalogo(DadosEFAtendimentoNFECatalogo aDadosEFAtendimentoNFECatalogo)
        {
            try
            {
                using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFAtendimentoNFECatalogo.isSQL + " WHERE CHAVE = '" + escaparTexto(aDadosEFAtendimentoNFECatalogo.chave) + "' AND TIPO = " + Convert.ToString(aDadosEFAtendimentoNFECatalogo.tipo), "EFATENDIMENTO_NFE_CATALOGO"))
                {
                    aDadosEFAtendimentoNFECatalogo.criaDataRow(loDataTable);
                    // GetChanges returns null when no row was added, modified or deleted, and in
                    // that case the round trip to updateDataTable is skipped.
                    if (loDataTable.GetChanges() != null)
                    {
                        // Only the changed rows are sent, and the same isSQL that produced the
                        // table is passed along with them.
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosEFAtendimentoNFECatalogo.isSQL);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // The log line carries the key and the exception message but not the stack trace;
                // the method then reports failure by returning false.
                Util.logar("ERRO CRÍTICO ao salvar nota no catálogo de atendimento (EFATENDIMENTO). Chave: " + aDadosEFAtendimentoNFECatalogo.chave + ". Erro: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// i_catalogo é chave primária então só retorna 1
        /// </summary>
        /// <returns></returns>
        public DadosEFAtendimentoNFEXML getDadosEFAtendimentoNFEXML()
        {
            DadosEFAtendimentoNFEXML loDadosEFAtendimentoNFEXML = null;
            // Reads from the V2 XML table, the same one getXMLNotaPorChave tries first.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFAtendimentoNFEXML.isSQL, "EFATENDIMENTO_NFE_XML_V2"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosEFAtendimentoNFEXML = new DadosEFAtendimentoNFEXML(loDataTable.Rows[0]);
                }
            }
            return loDadosEFAtendimentoNFEXML;
        }

        /// <summary>
        /// Loads by I_CATALOGO, the column that ties XML content to a catalogue row, and then
        /// always calls criaDataRow, as the catalogue save does. Failures are logged with the
        /// catalogue number and reported by returning false instead of throwing.
        /// </summary>
        public bool salvarDadosEFAtendimentoNFEXML(DadosEFAtendimentoNFEXML aDadosEFAtendimentoNFEXML)
        {
            try
            {
                using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFAtendimentoNFEXML.isSQL + " WHERE I_CATALOGO = " + Convert.ToString(aDadosEFAtendimentoNFEXML.catalogo), "EFATENDIMENTO_NFE_XML_V2"))
                {
                    aDadosEFAtendimentoNFEXML.criaDataRow(loDataTable);
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosEFAtendimentoNFEXML.isSQL);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Util.logar("ERRO CRÍTICO ao salvar XML no catálogo de atendimento (EFATENDIMENTO_NFE_XML). Catálogo: " + aDadosEFAtendimentoNFEXML.catalogo.ToString() + ". Erro: " + ex.Message);
                return false;
            }
        }

        #region TABELA EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO
        /// <summary>
        /// Pegar os dados do WebService do Portal Nacional
        /// </summary>
        /// <returns></returns>
        public DadosEFImportadorXMLBelmeLioControlaRequisicao getDadosEFAtendimentoXMLBelmeLioControlaRequisicao()
        {
            DadosEFImportadorXMLBelmeLioControlaRequisicao loDadosEFAtendimentoXMLBelmeLioControlaRequisicao = null;
            // The query is unfiltered and the table is treated as a one-row control record: only
            // row 0 becomes the returned object, and an empty table gives null.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioControlaRequisicao.isSQL, "EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosEFAtendimentoXMLBelmeLioControlaRequisicao = new DadosEFImportadorXMLBelmeLioControlaRequisicao(loDataTable.Rows[0]);
                }
            }
            return loDadosEFAtendimentoXMLBelmeLioControlaRequisicao;
        }

        /// <summary>
        /// Salvar Data em que realizou a última consulta
        /// </summary>
        /// <param name="aDadosEFAtendimentoXMLBelmeLioControlaRequisicao"></param>
        public void salvarDadosEFAtendimentoXMLBelmeLioControlaRequisicao(DadosEFImportadorXMLBelmeLioControlaRequisicao aDadosEFAtendimentoXMLBelmeLioControlaRequisicao)
        {
            // Acts as an upsert on a single-row table. When any row exists, alteraDataRow writes
            // the object into row 0; otherwise criaDataRow appends a new row. Rows after the first
            // are left untouched.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioControlaRequisicao.isSQL, "EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    aDadosEFAtendimentoXMLBelmeLioControlaRequisicao.alteraDataRow(loDataTable.Rows[0]);
                }
                else
                {
                    aDadosEFAtendimentoXMLBelmeLioControlaRequisicao.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosEFImportadorXMLBelmeLioControlaRequisicao.isSQL);
                }
            }       
        }

        /// <summary>
        /// Empties the control table by loading every row the unfiltered isSQL returns, marking
        /// each as Deleted and sending the deletions.
        /// </summary>
        public void excluirDadosEFAtendimentoXMLBelmeLioControlaRequisicao()
        {
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioControlaRequisicao.isSQL, "EFIMPORTADOR_XML_BELMELIO_CONTROLA_REQUISICAO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < loDataTable.Rows.Count; i++)
                    {
                        // DataRow.Delete on an Unchanged row only marks it Deleted and keeps it in
                        // Rows, which lets this index loop reach every row. Nothing is removed
                        // from the database until updateDataTable receives the changes.
                        loDataTable.Rows[i].Delete();
                    }
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosEFImportadorXMLBelmeLioControlaRequisicao.isSQL);
                    }
                }
            }
        }


        #endregion

        public DadosGEConsultaWebServiceBelmeLio getDadosGEConsultaWebServiceBelmeLio()
        {
            DadosGEConsultaWebServiceBelmeLio loDadosGEConsultaWebServiceBelmeLio = null;
            // Unfiltered select on a one-row settings table; only the first row is mapped, and
            // null means the table is empty.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLio.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosGEConsultaWebServiceBelmeLio = new DadosGEConsultaWebServiceBelmeLio(loDataTable.Rows[0]);
                }
            }
            return loDadosGEConsultaWebServiceBelmeLio;
        }

        public void salvarDadosGEConsultaWebServiceBelmeLio(DadosGEConsultaWebServiceBelmeLio aDadosGEConsultaWebServiceBelmeLio)
        {
            // Same single-row upsert as the other settings tables: overwrite row 0 if present,
            // append otherwise, then send only the changes.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLio.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    aDadosGEConsultaWebServiceBelmeLio.alteraDataRow(loDataTable.Rows[0]);
                }
                else
                {
                    aDadosGEConsultaWebServiceBelmeLio.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLio.isSQL);
                }
            }
        }

        public DadosGEConsultaWebServiceBelmeLioCliente getDadosGEConsultaWebServiceBelmeLioCliente()
        {
            DadosGEConsultaWebServiceBelmeLioCliente loDadosGEConsultaWebServiceBelmeLioCliente = null;
            // Targets the same table name as getDadosGEConsultaWebServiceBelmeLio but uses the
            // Cliente class's own isSQL and constructor, so the columns loaded and mapped are
            // whatever that class defines.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioCliente.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosGEConsultaWebServiceBelmeLioCliente = new DadosGEConsultaWebServiceBelmeLioCliente(loDataTable.Rows[0]);
                }
            }
            return loDadosGEConsultaWebServiceBelmeLioCliente;
        }

        public void salvarDadosGEConsultaWebServiceBelmeLioCliente(DadosGEConsultaWebServiceBelmeLioCliente aDadosGEConsultaWebServiceBelmeLioCliente)
        {
            // Single-row upsert through the Cliente class's isSQL. It is the save counterpart of
            // getDadosGEConsultaWebServiceBelmeLioCliente and writes into the same table as
            // salvarDadosGEConsultaWebServiceBelmeLio.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioCliente.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    aDadosGEConsultaWebServiceBelmeLioCliente.alteraDataRow(loDataTable.Rows[0]);
                }
                else
                {
                    aDadosGEConsultaWebServiceBelmeLioCliente.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioCliente.isSQL);
                }
            }
        }

        public DadosGEConsultaWebServiceBelmeLioCatalogo getDadosGEConsultaWebServiceBelmeLioCatalogo(string asFiltro)
        {
            DadosGEConsultaWebServiceBelmeLioCatalogo loDadosGEConsultaWebServiceBelmeLioCatalogo = null;
            // asFiltro is appended after isSQL with a single space, so it must be a complete
            // clause such as a WHERE condition. An empty filter returns the first row of the whole
            // table, and no match gives null.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioCatalogo.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosGEConsultaWebServiceBelmeLioCatalogo = new DadosGEConsultaWebServiceBelmeLioCatalogo(loDataTable.Rows[0]);
                }
            }
            return loDadosGEConsultaWebServiceBelmeLioCatalogo;
        }

        /// <summary>
        /// A catalogue entry is identified by four fields together: access key, receiving CNPJ,
        /// note type and note situation. The same key with a different situation is a separate row.
        /// An existing match is overwritten and a missing one appended; failures are logged with
        /// the key and return false.
        /// </summary>
        public bool salvarDadosGEConsultaWebServiceBelmeLioCatalogo(DadosGEConsultaWebServiceBelmeLioCatalogo aDadosGEConsultaWebServiceBelmeLioCatalogo)
        {
            try
            {
                // There is no using block here. The inner try/finally disposes the table even when
                // alteraDataRow, criaDataRow or updateDataTable throws, and the outer catch then
                // logs the error and returns false.
                DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioCatalogo.isSQL + " "
                                                                              + "WHERE CHAVE_NOTA = '" + escaparTexto(aDadosGEConsultaWebServiceBelmeLioCatalogo.chaveNota) + "' "
                                                                              + "AND CNPJ_DESTINATARIO = '" + escaparTexto(aDadosGEConsultaWebServiceBelmeLioCatalogo.cnpjDestinatario) + "' "
                                                                              + "AND TIPO_NOTA = " + aDadosGEConsultaWebServiceBelmeLioCatalogo.tipoNota.ToString() + " "
                                                                              + "AND SITUACAO_NOTA = " + aDadosGEConsultaWebServiceBelmeLioCatalogo.situacaoNota.ToString()
                                                                              , DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela);
                try
                {
                    if (loDataTable.Rows.Count > 0)
                    {
                        aDadosGEConsultaWebServiceBelmeLioCatalogo.alteraDataRow(loDataTable.Rows[0]);
                    }
                    else
                    {
                        aDadosGEConsultaWebServiceBelmeLioCatalogo.criaDataRow(loDataTable);
                    }
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioCatalogo.isSQL);
                    }
                }
                finally
                {
                    if (loDataTable != null)
                        loDataTable.Dispose();
                }
                // Reached only when the load, the row change and any update all finished without
                // an exception.
                return true;
            }
            catch (Exception ex)
            {
                Util.logar("ERRO CRÍTICO ao salvar nota no catálogo de consulta (GECONSULTA). Chave: " + aDadosGEConsultaWebServiceBelmeLioCatalogo.chaveNota + ". Erro: " + ex.Message);
                return false;
            }
        }

        public List<DadosGEConsultaWebServiceBelmeLioCatalogo> getListaDadosGEConsultaWebServiceBelmeLioCatalogo(string asFiltro)
        {
            // The list is created before the query, so a filter matching nothing returns an empty
            // list and never null; the items follow the row order of the result.
            List<DadosGEConsultaWebServiceBelmeLioCatalogo> loListaDadosGEConsultaWebServiceBelmeLioCatalogo = new List<DadosGEConsultaWebServiceBelmeLioCatalogo>();
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioCatalogo.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioCatalogo.isTabela))
            {
                for (int i = 0; i < loDataTable.Rows.Count; i++)
                {
                    loListaDadosGEConsultaWebServiceBelmeLioCatalogo.Add(new DadosGEConsultaWebServiceBelmeLioCatalogo(loDataTable.Rows[i]));
                }
            }
            return loListaDadosGEConsultaWebServiceBelmeLioCatalogo;
        }

        #region TABELA EFIMPORTADOR_XML_BELMELIO
        
        public DadosEFImportadorXMLBelmeLio getDadosEFimportadorXMLBelmeLio( string asFiltro = "" )
        {
            DadosEFImportadorXMLBelmeLio loDadosEFimportadorXMLBelmeLio = null;
            // With the default empty filter only a space is appended to isSQL, and the first row
            // of the whole table is returned.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLio.isSQL + " " + asFiltro, "EFIMPORTADOR_XML_BELMELIO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosEFimportadorXMLBelmeLio = new DadosEFImportadorXMLBelmeLio(loDataTable.Rows[0]);
                }
            }
            return loDadosEFimportadorXMLBelmeLio;
        }

        public void salvarDadosEFImportadorXMLBelmeLio(DadosEFImportadorXMLBelmeLio aDadosEFImportadorXMLBelmeLio)
        {
            // Upserts by CODI_EMP: a row with that company code is overwritten, otherwise a new
            // row is appended.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLio.isSQL + " WHERE CODI_EMP = " + Convert.ToString(aDadosEFImportadorXMLBelmeLio.codiEmp), "EFIMPORTADOR_XML_BELMELIO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    aDadosEFImportadorXMLBelmeLio.alteraDataRow(loDataTable.Rows[0]);
                }
                else
                {
                    aDadosEFImportadorXMLBelmeLio.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosEFImportadorXMLBelmeLio.isSQL);
                }
            }
        }

        public List<DadosEFImportadorXMLBelmeLio> getListaDadosEFimportadorXMLBelmeLio(string asFiltro)
        {
            List<DadosEFImportadorXMLBelmeLio> loListaDadosEFimportadorXMLBelmeLio = new List<DadosEFImportadorXMLBelmeLio>();
            // One object per returned row, in result order; an empty result gives an empty list.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLio.isSQL + " " + asFiltro, "EFIMPORTADOR_XML_BELMELIO"))
            {
                for (int i = 0; i < loDataTable.Rows.Count; i++)
                {
                    loListaDadosEFimportadorXMLBelmeLio.Add(new DadosEFImportadorXMLBelmeLio(loDataTable.Rows[i]));
                }
            }
            return loListaDadosEFimportadorXMLBelmeLio;
        }

        //-------------------------------------------------------------------------- CLIENTE INICIO

        public DadosEFImportadorXMLBelmeLioCliente getDadosEFImportadorXMLBelmeLioCliente(string asFiltro)
        {
            // Reads the same EFIMPORTADOR_XML_BELMELIO table as the non-Cliente methods, but
            // through DadosEFImportadorXMLBelmeLioCliente.isSQL and its row constructor. asFiltro
            // is appended verbatim after a space.
            DadosEFImportadorXMLBelmeLioCliente loDadosEFImportadorXMLBelmeLioCliente = null;
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioCliente.isSQL + " " + asFiltro, "EFIMPORTADOR_XML_BELMELIO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosEFImportadorXMLBelmeLioCliente = new DadosEFImportadorXMLBelmeLioCliente(loDataTable.Rows[0]);
                }
            }
            return loDadosEFImportadorXMLBelmeLioCliente;
        }

        public void salvarDadosEFImportadorXMLBelmeLioCliente( DadosEFImportadorXMLBelmeLioCliente aDadosEFImportadorXMLBelmeLioCliente)
        {
            // Loads by SEQUENCIAL. An existing row goes through
            // preservarContadoresGerenciadosPeloServico instead of a plain alteraDataRow, so the
            // progress counters already stored are kept. A missing row is appended by criaDataRow
            // with whatever SEQUENCIAL the object carries.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioCliente.isSQL + " WHERE SEQUENCIAL = " + Convert.ToString(aDadosEFImportadorXMLBelmeLioCliente.sequencial), "EFIMPORTADOR_XML_BELMELIO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    preservarContadoresGerenciadosPeloServico(aDadosEFImportadorXMLBelmeLioCliente, loDataTable.Rows[0]);
                }
                else
                {
                    aDadosEFImportadorXMLBelmeLioCliente.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosEFImportadorXMLBelmeLioCliente.isSQL);
                }
            }
        }

        /// <summary>
        /// Same save as salvarDadosEFImportadorXMLBelmeLioCliente, but looks the row up by CNPJ, so
        /// the caller does not need to know the SEQUENCIAL. When no row has that CNPJ, the new row
        /// gets a fresh SEQUENCIAL.
        /// </summary>
        public void salvarDadosEFImportadorXMLBelmeLioClienteCNPJ(DadosEFImportadorXMLBelmeLioCliente aDadosEFImportadorXMLBelmeLioCliente)
        {
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioCliente.isSQL + " WHERE CNPJ = '" + escaparTexto(aDadosEFImportadorXMLBelmeLioCliente.cnpj) + "'", "EFIMPORTADOR_XML_BELMELIO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    preservarContadoresGerenciadosPeloServico(aDadosEFImportadorXMLBelmeLioCliente, loDataTable.Rows[0]);
                }
                else
                {
                    aDadosEFImportadorXMLBelmeLioCliente.criaDataRow(loDataTable);
                    // The next number is the current highest SEQUENCIAL plus one. If the highest
                    // is 41 the new row gets 42, and an empty table gives 1 because getMax returns
                    // 0.
                    int sequencial = this.getMax("SEQUENCIAL", "EFIMPORTADOR_XML_BELMELIO") + 1;
                    // Rows[0] is the row criaDataRow just appended, since the CNPJ query returned
                    // none. The number is also written back to the object so that later saves by
                    // SEQUENCIAL find this same row.
                    loDataTable.Rows[0]["SEQUENCIAL"] = sequencial;
                    aDadosEFImportadorXMLBelmeLioCliente.sequencial = sequencial;
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosEFImportadorXMLBelmeLioCliente.isSQL);
                }
            }
        }

        /// <summary>
        /// Lets alteraDataRow copy the object into the stored row, then writes back the NSU and
        /// NFC-e markers that were in the row beforehand. A configuration save therefore leaves
        /// those progress values as the database had them. ULTIMO_NSU_ENVIADO_NFSE is the only
        /// marker that can change: it is restored only when resetarUltimoNSUEnviadoNFSe is false.
        /// </summary>
        private void preservarContadoresGerenciadosPeloServico(DadosEFImportadorXMLBelmeLioCliente aDadosEFImportadorXMLBelmeLioCliente, DataRow aDataRow)
        {
            // The values must be captured before alteraDataRow runs. Read afterwards, they would
            // hold whatever alteraDataRow had just written instead of the stored values.
            var loUltimoNSUEnviado = aDataRow["ULTIMO_NSU_ENVIADO"];
            var loUltimoNSUEnviadoSaida = aDataRow["ULTIMO_NSU_ENVIADO_SAIDA"];
            var loUltimoNSUEnviadoCTEEntrada = aDataRow["ULTIMO_NSU_ENVIADO_CTE_ENTRADA"];
            var loUltimoNSUEnviadoCTESaida = aDataRow["ULTIMO_NSU_ENVIADO_CTE_SAIDA"];
            var dataHMUltimaNFCeEnviadaSaida = aDataRow["DATA_HORA_ULTIMO_NFCE_SAIDA"];
            var dataHMUltimaNFCeEnviadaSC = aDataRow["ULTIMO_NSU_ENVIADO_NFCE_SC"];
            var loUltimoNSUEnviadoNFSe = aDataRow["ULTIMO_NSU_ENVIADO_NFSE"];

            aDadosEFImportadorXMLBelmeLioCliente.alteraDataRow(aDataRow);
            // The restore comes after alteraDataRow, so these six columns end with their pre-save
            // values whatever the object contained.
            aDataRow["ULTIMO_NSU_ENVIADO"] = loUltimoNSUEnviado;
            aDataRow["ULTIMO_NSU_ENVIADO_SAIDA"] = loUltimoNSUEnviadoSaida;
            aDataRow["ULTIMO_NSU_ENVIADO_CTE_ENTRADA"] = loUltimoNSUEnviadoCTEEntrada;
            aDataRow["ULTIMO_NSU_ENVIADO_CTE_SAIDA"] = loUltimoNSUEnviadoCTESaida;
            aDataRow["DATA_HORA_ULTIMO_NFCE_SAIDA"] = dataHMUltimaNFCeEnviadaSaida;
            aDataRow["ULTIMO_NSU_ENVIADO_NFCE_SC"] = dataHMUltimaNFCeEnviadaSC;

            // With the flag set, the NFS-e marker keeps the value alteraDataRow left. If the row
            // held 500 and alteraDataRow wrote the object's 0, the saved row ends at 0. Without
            // the flag it is put back to 500.
            if (!aDadosEFImportadorXMLBelmeLioCliente.resetarUltimoNSUEnviadoNFSe)
                aDataRow["ULTIMO_NSU_ENVIADO_NFSE"] = loUltimoNSUEnviadoNFSe;
        }

        public List<DadosEFImportadorXMLBelmeLioCliente> getListaDadosEFImportadorXMLBelmeLioCliente(string asFiltro)
        {
            List<DadosEFImportadorXMLBelmeLioCliente> loListaDadosEFimportadorXMLBelmeLioCliente = new List<DadosEFImportadorXMLBelmeLioCliente>();
            // One object per row of the filtered EFIMPORTADOR_XML_BELMELIO result; no match gives
            // an empty list rather than null.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFImportadorXMLBelmeLioCliente.isSQL + " " + asFiltro, "EFIMPORTADOR_XML_BELMELIO"))
            {
                for (int i = 0; i < loDataTable.Rows.Count; i++)
                {
                    loListaDadosEFimportadorXMLBelmeLioCliente.Add(new DadosEFImportadorXMLBelmeLioCliente(loDataTable.Rows[i]));
                }
            }
            return loListaDadosEFimportadorXMLBelmeLioCliente;
        }

        /// <summary>
        /// Deletes every row the unfiltered isSQL returns. The overload that takes asFiltro deletes
        /// only the matching rows.
        /// </summary>
        public void excluirDadosGEConsultaWebServiceBelmeLioComunicacao()
        {
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL, DadosGEConsultaWebServiceBelmeLioComunicacao.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < loDataTable.Rows.Count; i++)
                    {
                        loDataTable.Rows[i].Delete();
                    }
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL);
                    }
                }
            }
        }
        #endregion

        public DadosGEEmpre getDadosGEEmpre(string asFiltro)
        {
            DadosGEEmpre loDadosGEEmpre = null;
            // asFiltro follows isSQL after a space; only the first matching row is mapped, and no
            // match gives null.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEEmpre.isSQL + " " + asFiltro, "GEEMPRE"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosGEEmpre = new DadosGEEmpre(loDataTable.Rows[0]);
                }
            }
            return loDadosGEEmpre;
        }

        /// <summary>
        /// Always appends through criaDataRow. There is no lookup of an existing error row, so
        /// nothing already stored is updated by this method. The unfiltered isSQL supplies the
        /// table that receives the new row.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioErrosNotas(DadosGEConsultaWebServiceBelmeLioErrosNotas aDadosGEConsultaWebServiceBelmeLioErrosNotas)
        {
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosNotas.isSQL, DadosGEConsultaWebServiceBelmeLioErrosNotas.isTabela))
            {
                aDadosGEConsultaWebServiceBelmeLioErrosNotas.criaDataRow(loDataTable);
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioErrosNotas.isSQL);
                }
            }
        }

        public void excluirDadosGEConsultaWebServiceBelmeLioErrosNotas( string asFiltro )
        {
            // Deletes only the rows selected by asFiltro; an empty filter selects and deletes all
            // rows.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosNotas.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioErrosNotas.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    for( int i = 0; i < loDataTable.Rows.Count; i++ )
                    { 
                        loDataTable.Rows[i].Delete();
                    }
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioErrosNotas.isSQL);
                    }
                }
            }
        }
        #region TABELA GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO
        public DadosGEConsultaWebServiceBelmeLioErrosComunicacao getDadosGEConsultaWebServiceBelmeLioErrosComunicacao(string asFiltro)
        {
            DadosGEConsultaWebServiceBelmeLioErrosComunicacao loDadosGEConsultaWebServiceBelmeLioErrosComunicacao = null;
            // First row matching asFiltro, or null when nothing matches.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosGEConsultaWebServiceBelmeLioErrosComunicacao = new DadosGEConsultaWebServiceBelmeLioErrosComunicacao(loDataTable.Rows[0]);
                }
            }
            return loDadosGEConsultaWebServiceBelmeLioErrosComunicacao;
        }

        /// <summary>
        /// Keeps one row per pair of CODIGO_SITUACAO and CNPJ_DESTINATARIO. When the pair is
        /// already stored, only DATA_ERRO is changed; when it is new, the object is appended
        /// through criaDataRow.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioErrosComunicacao(DadosGEConsultaWebServiceBelmeLioErrosComunicacao aDadosGEConsultaWebServiceBelmeLioErrosComunicacao)
        {
            //Caso 17360 - não insere mais, apenas atualiza a data, pois, quando é diferente de código 137, a data contida no txt de erro tem que ser atualizada a cada requisição para fins de visualização no monitor
            using (DataTable loDataTable = iConexao.getDadosSelect(
                DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isSQL + " WHERE CODIGO_SITUACAO = " + Convert.ToString(aDadosGEConsultaWebServiceBelmeLioErrosComunicacao.codigoSituacao) +
                " AND CNPJ_DESTINATARIO = '" + escaparTexto(aDadosGEConsultaWebServiceBelmeLioErrosComunicacao.cnpjDestinatario) + "'", 
                DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isTabela))
            {   
                if (loDataTable.Rows.Count > 0)
                {
                    // A direct UPDATE sets DATA_ERRO to the database's CURRENT DATE rather than a
                    // client-side date. It reuses the select's two conditions, so it touches the
                    // same rows the select found and leaves their other columns as stored.
                    iConexao.executaSQL("UPDATE BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_COMUNICACAO SET DATA_ERRO = CURRENT DATE WHERE CODIGO_SITUACAO = " + Convert.ToString(aDadosGEConsultaWebServiceBelmeLioErrosComunicacao.codigoSituacao) + " AND CNPJ_DESTINATARIO = '" + escaparTexto(aDadosGEConsultaWebServiceBelmeLioErrosComunicacao.cnpjDestinatario) +"'");
                }
                else
                {
                    aDadosGEConsultaWebServiceBelmeLioErrosComunicacao.criaDataRow(loDataTable);
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isSQL);
                    }
                }
            }            
        }

        public void excluirDadosGEConsultaWebServiceBelmeLioErrosComunicacao(string asFiltro)
        {
            // Deletes every row matching asFiltro; an empty filter clears the table.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < loDataTable.Rows.Count; i++)
                    {
                        loDataTable.Rows[i].Delete();
                    }
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioErrosComunicacao.isSQL);
                    }
                }
            }
        }

        #endregion

        #region Tabela de contabilista
        public DadosGEContador getDadosGEContador(string asFiltro)
        {
            DadosGEContador loDadosGEContador = null;
            // Reads the first accountant row matching asFiltro through DadosGEContador's own query
            // and table name; null when nothing matches.
            using (var loDataTable = iConexao.getDadosSelect(DadosGEContador.isSQL + " " + asFiltro, DadosGEContador.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                    loDadosGEContador = new DadosGEContador(loDataTable.Rows[0]);
            }
            return loDadosGEContador;
        }

        public DadosGECertificadosDigitais getDadosGECertificadosDigitais(string asFiltro)
        {
            DadosGECertificadosDigitais loDadosGECertificadosDigitais = null;
            // First certificate row matching asFiltro, or null when nothing matches.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGECertificadosDigitais.isSQL + " " + asFiltro, DadosGECertificadosDigitais.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                    loDadosGECertificadosDigitais = new DadosGECertificadosDigitais(loDataTable.Rows[0]);
            }
            return loDadosGECertificadosDigitais;
        }

        /// <summary>
        /// Prefers a certificate of origin Local for the given CODI_CON. Only when none exists does
        /// it try PatrimonioPublico. Null means neither origin has one, and when several rows share
        /// an origin the first returned is used.
        /// </summary>
        public DadosGECertificadosDigitais getDadosGECertificadosDigitaisDoContador(int aiCodiCon)
        {
            var lDadosGECertificadosDigitais = this.getDadosGECertificadosDigitais("WHERE CODI_CON = " + Convert.ToString(aiCodiCon) + " AND ORIGEM = " + Convert.ToString((int)CertificadoDigitalOrigem.Local));

            if (lDadosGECertificadosDigitais == null)
                lDadosGECertificadosDigitais = this.getDadosGECertificadosDigitais("WHERE CODI_CON = " + Convert.ToString(aiCodiCon) + " AND ORIGEM = " + Convert.ToString((int)CertificadoDigitalOrigem.PatrimonioPublico));

            return lDadosGECertificadosDigitais;
        }

        public DadosGEContadorCliente getDadosGEContadorCliente(string asFiltro)
        {
            DadosGEContadorCliente loDadosGEContador = null;
            // Uses DadosGEContadorCliente.isSQL against the GECONTADOR table; the first matching
            // row wins.
            using (var loDataTable = iConexao.getDadosSelect(DadosGEContadorCliente.isSQL + " " + asFiltro, "GECONTADOR"))
            {
                if (loDataTable.Rows.Count > 0)
                    loDadosGEContador = new DadosGEContadorCliente(loDataTable.Rows[0]);
            }
            return loDadosGEContador;
        }

        /// <summary>
        /// Looks for another accountant holding the same CPF. The record whose CODIGO is passed is
        /// excluded, so an edited record never matches itself. For a record not yet saved, any code
        /// not in use leaves the search over all rows.
        /// </summary>
        public DadosGEContadorCliente getDadosGEContadorClientePorCPF(string asCPF, long aiCodigoExcluir)
        {
            var lsFiltro = "WHERE CPF = '" + escaparTexto(asCPF) + "' AND CODIGO <> " + Convert.ToString(aiCodigoExcluir);

            return this.getDadosGEContadorCliente(lsFiltro);
        }

        public void salvarDadosGEContadorCliente(DadosGEContadorCliente aDadosGEContadorCliente)
        {
            // Upserts by CODIGO. An existing row is overwritten; otherwise a new row is appended
            // and its CODIGO is replaced by MAX(CODIGO)+1, so a highest of 7 gives 8. The final
            // CODIGO is copied back to the object, which lets a caller saving a new accountant
            // learn its key.
            using (var loDataTable = iConexao.getDadosSelect(DadosGEContadorCliente.isSQL + " WHERE CODIGO = " + Convert.ToString(aDadosGEContadorCliente.codigo), "GECONTADOR"))
            {
                DataRow loNovaLinha;

                if (loDataTable.Rows.Count > 0)
                {
                    loNovaLinha = loDataTable.Rows[0];
                    aDadosGEContadorCliente.alteraDataRow(loNovaLinha);
                }
                else
                {
                    aDadosGEContadorCliente.criaDataRow(loDataTable);

                    // The appended row is the last in Rows; because the CODIGO filter found
                    // nothing, it is also the only one.
                    loNovaLinha = loDataTable.Rows[loDataTable.Rows.Count - 1];
                    loNovaLinha["CODIGO"] = this.getMax("CODIGO", "GECONTADOR") + 1;
                }

                if (loDataTable.GetChanges() != null)
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEContadorCliente.isSQL);

                // Read after the update, so the object receives the value that was sent. For an
                // existing row this is its unchanged CODIGO.
                aDadosGEContadorCliente.codigo = Convert.ToInt64(loNovaLinha["CODIGO"]);
            }
        }

        public void excluirDadosGEContadorCliente(long aiCodigo)
        {
            // Deletes at most one row, the first with the given CODIGO; an unknown code makes no
            // change.
            using (var loDataTable = iConexao.getDadosSelect(DadosGEContadorCliente.isSQL + " WHERE CODIGO = " + Convert.ToString(aiCodigo), "GECONTADOR"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDataTable.Rows[0].Delete();

                    if (loDataTable.GetChanges() != null)
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEContadorCliente.isSQL);
                }
            }
        }

        public DadosGEContadorCliente getDadosGEContadorClienteDaEmpresa(DadosEFImportadorXMLBelmeLioCliente aDadosEFImportadorXMLBelmeLioCliente)
        {
            // A company with no accountant code yields null without querying. Otherwise the
            // accountant is looked up by CODIGO, which still gives null if no such row exists.
            if (!aDadosEFImportadorXMLBelmeLioCliente.codigoContador.HasValue)
                return null;

            return this.getDadosGEContadorCliente("WHERE CODIGO = " + Convert.ToString(aDadosEFImportadorXMLBelmeLioCliente.codigoContador));
        }

        public List<DadosGEContadorCliente> getListaDadosGEContadorCliente(string asFiltro = "")
        {
            List<DadosGEContadorCliente> loLista = new List<DadosGEContadorCliente>();
            // The default empty filter lists every accountant; each row becomes one object, in
            // result order.
            using (var loDataTable = iConexao.getDadosSelect(DadosGEContadorCliente.isSQL + " " + asFiltro, "GECONTADOR"))
            {
                for (int i = 0; i < loDataTable.Rows.Count; i++)
                {
                    loLista.Add(new DadosGEContadorCliente(loDataTable.Rows[i]));
                }
            }
            return loLista;
        }
        #endregion Tabela de contabilista

        #region TABELA GECONSULTA_WEB_SERVICE_BELMELIO_COMUNIC
        /// <summary>
        /// Insert-only: criaDataRow appends the object to the table loaded by the unfiltered isSQL,
        /// and nothing existing is updated.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioComunicacao(DadosGEConsultaWebServiceBelmeLioComunicacao aDadosGEConsultaWebServiceBelmeLioComunicacao)
        {
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL, DadosGEConsultaWebServiceBelmeLioComunicacao.isTabela))
            {
                aDadosGEConsultaWebServiceBelmeLioComunicacao.criaDataRow(loDataTable);
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL);
                }
            }
        }

        public void excluirDadosGEConsultaWebServiceBelmeLioComunicacao(string asFiltro)
        {
            // Deletes only the rows selected by asFiltro.
            // excluirDadosGEConsultaWebServiceBelmeLioComunicacao without a parameter removes them
            // all.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioComunicacao.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < loDataTable.Rows.Count; i++)
                    {
                        loDataTable.Rows[i].Delete();
                    }
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioComunicacao.isSQL);
                    }
                }
            }
        }

        #endregion

        #region TABELA GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO
        public DadosGEConsultaWebServiceBelmeLioVersao getDadosGEConsultaWebServiceBelmeLioVersao()
        {
            DadosGEConsultaWebServiceBelmeLioVersao loDadosGEConsultaWebServiceBelmeLioVersao = null;
            // Single-row table: only row 0 is mapped. getDadosVersao runs the same query and
            // returns the same result.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioVersao.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosGEConsultaWebServiceBelmeLioVersao = new DadosGEConsultaWebServiceBelmeLioVersao(loDataTable.Rows[0]);
                }
            }
            return loDadosGEConsultaWebServiceBelmeLioVersao;
        }

        public void salvarDadosGEConsultaWebServiceBelmeLioVersao(DadosGEConsultaWebServiceBelmeLioVersao aDadosGEConsultaWebServiceBelmeLioVersao)
        {
            // Single-row upsert, the same steps as salvarDadosVersao: overwrite row 0 if any row
            // exists, otherwise append one.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioVersao.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    aDadosGEConsultaWebServiceBelmeLioVersao.alteraDataRow(loDataTable.Rows[0]);
                }
                else
                {
                    aDadosGEConsultaWebServiceBelmeLioVersao.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioVersao.isSQL);
                }
            }
        }

        #endregion

        #region TABELA GECONSULTA_WEB_SERVICE_MENSAGEM

        public DadosGEConsultaWebServiceMensagem getDadosGEConsultaWebServiceMensagem()
        {
            DadosGEConsultaWebServiceMensagem loDadosGEConsultaWebServiceMensagem = null;
            // Returns the first message row of the unfiltered query, or null when the table is
            // empty.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceMensagem.isSQL, "GECONSULTA_WEB_SERVICE_MENSAGEM"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosGEConsultaWebServiceMensagem = new DadosGEConsultaWebServiceMensagem(loDataTable.Rows[0]);
                }
            }
            return loDadosGEConsultaWebServiceMensagem;
        }

        /// <summary>
        /// Insert-only. Any error while creating or sending the row is logged and swallowed, so
        /// callers get no signal that the message was not saved.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceMensagem(DadosGEConsultaWebServiceMensagem aDadosGEConsultaWebServiceMensagem)
        {
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceMensagem.isSQL, "GECONSULTA_WEB_SERVICE_MENSAGEM"))
            {
                try
                {
                    aDadosGEConsultaWebServiceMensagem.criaDataRow(loDataTable);
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceMensagem.isSQL);
                    }
                }
                catch( Exception ex )
                {
                    Util.logar("Erro durante execução do método salvarDadosGEConsultaWebServiceMensagem(): " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes every message row returned by the unfiltered isSQL.
        /// </summary>
        public void excluirDadosGEConsultaWebServiceMensagem()
        {
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceMensagem.isSQL, "GECONSULTA_WEB_SERVICE_MENSAGEM"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < loDataTable.Rows.Count; i++)
                    {
                        loDataTable.Rows[i].Delete();
                    }
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceMensagem.isSQL);
                    }
                }
            }
        }
        #endregion

        #region TABELA GECOMUNICADOR_WEB_PROCESSO

        public ServicoComunicadorWeb.Banco.DadosProcesso getDadosGEComunicadorWebProcesso()
        {
            ServicoComunicadorWeb.Banco.DadosProcesso loDadosGEComunicadorWebProcesso = null;
            // Same query and mapping as getDadosProcesso: the first row or null.
            using (DataTable loDataTable = iConexao.getDadosSelect(Banco.DadosProcesso.isSQL, "GECOMUNICADOR_WEB_PROCESSO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosGEComunicadorWebProcesso = new Banco.DadosProcesso(loDataTable.Rows[0]);
                }
            }
            return loDadosGEComunicadorWebProcesso;
        }

        public void salvarDadosGEComunicadorWebProcesso(Banco.DadosProcesso aDadosGEComunicadorWebProcesso)
        {
            // Upserts by CODIGO. salvarDadosProcesso, by contrast, overwrites the first row
            // whatever its CODIGO is.
            using (DataTable loDataTable = iConexao.getDadosSelect(Banco.DadosProcesso.isSQL + " WHERE CODIGO = " + Convert.ToString(aDadosGEComunicadorWebProcesso.codigo), "GECOMUNICADOR_WEB_PROCESSO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    aDadosGEComunicadorWebProcesso.alteraDataRow(loDataTable.Rows[0]);
                }
                else
                {
                    aDadosGEComunicadorWebProcesso.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), Banco.DadosProcesso.isSQL);
                }
            }
        }

        /// <summary>
        /// Removes every row with a single DELETE statement sent through executaSQL. No DataTable
        /// is loaded, so no rows are read first.
        /// </summary>
        public void excluirDadosGEComunicadorWebProcesso()
        {
            iConexao.executaSQL("DELETE FROM BETHADBA.GECOMUNICADOR_WEB_PROCESSO");
        }
        #endregion

        #region TABELA GECOMUNICADOR_WEB_PARADA_PROCESSO
        /// <summary>
        /// Busca os dados de parada do processo.
        /// </summary>
        /// <returns>DadosParadaProcesso com os dados guardados na tabela GECOMUNICADOR_WEB_PARADA_PROCESSO. Sendo null caso não exista nenhum dado.</returns>
        public ServicoComunicadorWeb.Banco.DadosParadaProcesso getDadosParadaProcesso()
        {
            ServicoComunicadorWeb.Banco.DadosParadaProcesso loDadosParadaProcesso = null;
            using (DataTable loDataTable = iConexao.getDadosSelect(ServicoComunicadorWeb.Banco.DadosParadaProcesso.isSQL, "GECOMUNICADOR_WEB_PARADA_PROCESSO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosParadaProcesso = new ServicoComunicadorWeb.Banco.DadosParadaProcesso(loDataTable.Rows[0]);
                }
            }
            return loDadosParadaProcesso;
        }

        /// <summary>
        /// Insere os dados na tabela caso ela esteja vazia,
        /// caso ela já possua dados, apenas atualiza os mesmos.
        /// </summary>
        /// <param name="aDadosParadaProcesso"></param>
        public void salvarDadosParadaProcesso(ServicoComunicadorWeb.Banco.DadosParadaProcesso aDadosParadaProcesso)
        {
            // When rows exist, only row 0 receives the object's values and any further rows are
            // left untouched.
            using (DataTable loDataTable = iConexao.getDadosSelect(ServicoComunicadorWeb.Banco.DadosParadaProcesso.isSQL, "GECOMUNICADOR_WEB_PARADA_PROCESSO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    aDadosParadaProcesso.alteraDataRow(loDataTable.Rows[0]);
                }
                else
                {
                    aDadosParadaProcesso.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), ServicoComunicadorWeb.Banco.DadosParadaProcesso.isSQL);
                }
            }
        }
        #endregion

        /// <summary>
        /// Same query and result as getDadosGEConsultaWebServiceBelmeLioVersao.
        /// </summary>
        public DadosGEConsultaWebServiceBelmeLioVersao getDadosVersao()
        {
            DadosGEConsultaWebServiceBelmeLioVersao loDadosGEConsultaWebServiceBelmeLioVersao = null;
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioVersao.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosGEConsultaWebServiceBelmeLioVersao = new DadosGEConsultaWebServiceBelmeLioVersao(loDataTable.Rows[0]);
                }
            }
            return loDadosGEConsultaWebServiceBelmeLioVersao;
        }

        public void salvarDadosVersao(DadosGEConsultaWebServiceBelmeLioVersao aDadosVersao)
        {
            // Same steps as salvarDadosGEConsultaWebServiceBelmeLioVersao: overwrite row 0 when
            // present, otherwise append.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioVersao.isSQL, "GECONSULTA_WEB_SERVICE_BELMELIO_VERSAO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    aDadosVersao.alteraDataRow(loDataTable.Rows[0]);
                }
                else
                {
                    aDadosVersao.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioVersao.isSQL);
                }
            }
        }
        #region TABELA GECOMUNICADOR_WEB_PROCESSO
        /// <summary>
        /// Busca os dados do processo
        /// </summary>
        /// <returns>Retorna null caso não exista nenhum dado</returns>
        public ServicoComunicadorWeb.Banco.DadosProcesso getDadosProcesso()
        {
            ServicoComunicadorWeb.Banco.DadosProcesso loDadosProcesso = null;
            using (DataTable loDataTable = iConexao.getDadosSelect(Banco.DadosProcesso.isSQL, "GECOMUNICADOR_WEB_PROCESSO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosProcesso = new Banco.DadosProcesso(loDataTable.Rows[0]);
                }
            }
            return loDadosProcesso;
        }

        /// <summary>
        /// Insere os dados na tabela caso ela esteja vazia,
        /// caso ela já possua dados, apenas atualiza os mesmos.
        /// </summary>
        /// <param name="aDadosProcesso"></param>
        public void salvarDadosProcesso(Banco.DadosProcesso aDadosProcesso)
        {
            // No CODIGO filter is used, so the first row is overwritten with the object's values
            // even when its CODIGO differs. salvarDadosGEComunicadorWebProcesso is the keyed
            // alternative.
            using (DataTable loDataTable = iConexao.getDadosSelect(Banco.DadosProcesso.isSQL, "GECOMUNICADOR_WEB_PROCESSO"))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    aDadosProcesso.alteraDataRow(loDataTable.Rows[0]);
                }
                else
                {
                    aDadosProcesso.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), Banco.DadosProcesso.isSQL);
                }
            }
        }
        #endregion TABELA GECOMUNICADOR_WEB_PROCESSO
        public DadosSituacaoBancoCliente getDadosSituacaoBancoCliente()
        {
            DadosSituacaoBancoCliente loDadosSituacao = null;
            // Both the query and the table name come from DadosSituacaoBancoCliente; only the
            // first row is mapped.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosSituacaoBancoCliente.isSQL, DadosSituacaoBancoCliente.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosSituacao = new DadosSituacaoBancoCliente(loDataTable.Rows[0]);
                }
            }
            return loDadosSituacao;
        }

        public void salvarDadosSituacaoBancoCliente(DadosSituacaoBancoCliente aDadosSituacaoBancoCliente)
        {
            // Single-row upsert on the situation table: overwrite row 0 when present, append
            // otherwise, then send only the changes.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosSituacaoBancoCliente.isSQL, DadosSituacaoBancoCliente.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    aDadosSituacaoBancoCliente.alteraDataRow(loDataTable.Rows[0]);
                }
                else
                {
                    aDadosSituacaoBancoCliente.criaDataRow(loDataTable);
                }
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosSituacaoBancoCliente.isSQL);
                }
            }
        }

        #region TABELA GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NSU
        public DadosGEConsultaWebServiceBelmeLioErrosNSU getDadosGEConsultaWebServiceBelmeLioErrosNSU(string asFiltro)
        {
            DadosGEConsultaWebServiceBelmeLioErrosNSU loDadosGEConsultaWebServiceBelmeLioErrosNSU = null;
            // First row matching asFiltro, or null when nothing matches.
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosNSU.isSQL + " " + asFiltro, DadosGEConsultaWebServiceBelmeLioErrosNSU.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    loDadosGEConsultaWebServiceBelmeLioErrosNSU = new DadosGEConsultaWebServiceBelmeLioErrosNSU(loDataTable.Rows[0]);
                }
            }
            return loDadosGEConsultaWebServiceBelmeLioErrosNSU;
        }

        /// <summary>
        /// Keeps one row per pair of NSU_NOTA and CERTIFICADO_DIGITAL. An existing pair only gets
        /// DATA_ERRO set to the database's CURRENT DATE by a direct UPDATE with the same
        /// conditions. A new pair is appended through criaDataRow and sent as a change.
        /// </summary>
        public void salvarDadosGEConsultaWebServiceBelmeLioErrosNSU(DadosGEConsultaWebServiceBelmeLioErrosNSU aDadosGEConsultaWebServiceBelmeLioErrosNSU)
        {
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosGEConsultaWebServiceBelmeLioErrosNSU.isSQL + " WHERE NSU_NOTA = " + Convert.ToString(aDadosGEConsultaWebServiceBelmeLioErrosNSU.nsuNota) +
                                                                   " AND CERTIFICADO_DIGITAL = '" + escaparTexto(aDadosGEConsultaWebServiceBelmeLioErrosNSU.certificadoDigital) + "'", DadosGEConsultaWebServiceBelmeLioErrosNSU.isTabela))
            {
                if (loDataTable.Rows.Count > 0)
                {
                    iConexao.executaSQL("UPDATE BETHADBA.GECONSULTA_WEB_SERVICE_BELMELIO_ERROS_NSU SET DATA_ERRO = CURRENT DATE WHERE NSU_NOTA = " + Convert.ToString(aDadosGEConsultaWebServiceBelmeLioErrosNSU.nsuNota) + " AND CERTIFICADO_DIGITAL = '" + escaparTexto(aDadosGEConsultaWebServiceBelmeLioErrosNSU.certificadoDigital) + "'");
                }
                else
                {
                    aDadosGEConsultaWebServiceBelmeLioErrosNSU.criaDataRow(loDataTable);
                    if (loDataTable.GetChanges() != null)
                    {
                        iConexao.updateDataTable(loDataTable.GetChanges(), DadosGEConsultaWebServiceBelmeLioErrosNSU.isSQL);
                    }
                }
            }
        }

        #endregion

        #region TABELA EFATENDIMENTO_NFE_CATALOGO_LOG
        /// <summary>
        /// Insert-only log: each call appends one row through criaDataRow to the table loaded by
        /// the unfiltered isSQL, and nothing stored is altered.
        /// </summary>
        public void salvarDadosEFAtendimentoNFECatalogoLog(DadosEFAtendimentoNFECatalogoLog aDadosEFAtendimentoNFECatalogoLog)
        {
            using (DataTable loDataTable = iConexao.getDadosSelect(DadosEFAtendimentoNFECatalogoLog.isSQL, "EFATENDIMENTO_NFE_CATALOGO_LOG"))
            {
                aDadosEFAtendimentoNFECatalogoLog.criaDataRow(loDataTable);
                if (loDataTable.GetChanges() != null)
                {
                    iConexao.updateDataTable(loDataTable.GetChanges(), DadosEFAtendimentoNFECatalogoLog.isSQL);
                }
            }
        }
        #endregion
    }
}
