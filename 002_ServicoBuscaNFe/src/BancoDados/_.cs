/*
 * Reads and writes the service's records through one ConexaoBanco, building every query by joining
 * text from Textos with the caller's filters or key values. Lookups run getDadosSelect and wrap
 * the first row (or every row, in the list methods) in the matching record type, giving null or an
 * empty list when nothing matches. Most writes follow one pattern: select the target rows, let the
 * record copy itself into an existing row with alteraDataRow or into a new one with criaDataRow,
 * then pass only DataTable.GetChanges() to updateDataTable. Deletions mark the selected rows and
 * send them the same way, while Pendencia and Marcador update an existing row with a direct
 * statement through executaSQL. New sequence numbers for documents and attachments are ObterMaximo
 * plus one.
 */
using System;
using System.Data;
using ConexoesDBODBC;
using ServicoBuscaNFe.Recursos;

namespace ServicoBuscaNFe
{
    /// <summary>
    /// Holds no state besides the connection; every method opens and disposes its own DataTable, so
    /// the record object passed to a Gravar method is the only link between a read and a later
    /// write.
    /// </summary>
    public class AcessoDados
    {
        #region Conexao

        /// <summary>
        /// Every query, update and direct statement goes through this connection; nothing here
        /// checks it for null, so it must be set before any data method runs.
        /// </summary>
        private ConexaoBanco conexao;

        public ConexaoBanco GetConexao() { return conexao; }

        /// <summary>
        /// Every method fetches the connection through GetConexao at call time, so replacing it
        /// here changes where all later calls go.
        /// </summary>
        public void SetConexao(ConexaoBanco valor) { conexao = valor; }

        #endregion

        /// <summary>
        /// Only stores the connection; no query runs here, so a broken connection first shows up on
        /// the first data call.
        /// </summary>
        public AcessoDados(ConexaoBanco conexao)
        {
            this.SetConexao(conexao);
        }

        /// <param name="sql">
        /// Select Count(*) ...
        /// </param>
        public bool ExisteContagem(string sql, string tabela)
        {
            // Reads only the first cell of the first row, so the query must return at least one
            // row whose first column is numeric, as a Count(*) does: a count of 3 gives true, a
            // count of 0 gives false.
            using (DataTable dados = this.GetConexao().getDadosSelect(sql, tabela))
            {
                if (Convert.ToInt32(dados.Rows[0][0]) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts rows instead of reading a value, so a Count(*) query would report true here even
        /// for a count of 0, because it still returns one row; the null guard covers a select that
        /// yields no table.
        /// </summary>
        public bool PossuiRegistros(string sql, string tabela)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(sql, tabela))
            {
                if (dados != null && dados.Rows.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hands back the selected table only when it has rows and null otherwise, so callers such
        /// as ConsultarInteiro and ObterMaximo can test for null instead of counting rows.
        /// </summary>
        public DataTable ConsultarComRegistros(string sql, string tabela)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(sql, tabela))
            {
                if (dados.Rows.Count > 0)
                {
                    return dados;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns whatever getDadosSelect produced, empty or not, with no check on the rows.
        /// </summary>
        public DataTable Consultar(string sql, string tabela)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(sql, tabela))
            {
                return dados;
            }
        }

        /// <summary>
        /// Builds the query from a fixed prefix followed by the table name, which is also passed as
        /// the table argument, and reads the first cell of the first row as an integer.
        /// </summary>
        public int ConsultarInteiro(string tabela)
        {
            int valor;
            using (DataTable dados = this.ConsultarComRegistros(Textos.ConsultaInteiroPrefixo() + tabela, tabela))
            {
                // ConsultarComRegistros turns an empty result into null, so this branch is where a
                // query with no rows ends up and yields 0.
                if (dados == null)
                {
                    valor = 0;
                }
                else if (dados.Rows.Count == 0)
                {
                    valor = 0;
                }
                else
                {
                    // Convert.ToInt32 needs a numeric value here; a DBNull in this cell is not
                    // mapped to 0 the way a missing row is.
                    valor = Convert.ToInt32(dados.Rows[0][0]);
                }
            }
            return valor;
        }

        /// <summary>
        /// Query text is prefix + column + middle text + table, all from Textos except the two
        /// arguments. Callers add 1 to the result to get the next number, so a maximum of 41 yields
        /// 42, and a 0 from an empty result yields 1.
        /// </summary>
        public int ObterMaximo(string coluna, string tabela)
        {
            int valor;
            using (DataTable dados = this.ConsultarComRegistros(Textos.ConsultaMaximoPrefixo() + coluna + Textos.ConsultaMaximoTabela() + tabela, tabela))
            {
                if (dados == null)
                {
                    valor = 0;
                }
                else if (dados.Rows.Count == 0)
                {
                    valor = 0;
                }
                else
                {
                    valor = Convert.ToInt32(dados.Rows[0][0]);
                }
            }
            return valor;
        }

        /// <summary>
        /// Same steps as ConsultarInteiro; only the prefix taken from Textos differs.
        /// </summary>
        public int ConsultarInteiroSecundario(string tabela)
        {
            int valor;
            using (DataTable dados = this.ConsultarComRegistros(Textos.ConsultaInteiroSecundarioPrefixo() + tabela, tabela))
            {
                if (dados == null)
                {
                    valor = 0;
                }
                else if (dados.Rows.Count == 0)
                {
                    valor = 0;
                }
                else
                {
                    valor = Convert.ToInt32(dados.Rows[0][0]);
                }
            }
            return valor;
        }

        /// <summary>
        /// Looks for stored bytes in two tables: first the one named by TabelaRegistroArquivo,
        /// then, only when that gives nothing usable, the secondary one. Both queries use the same
        /// key, number, filter text and suffix. Returns null when neither table has a non-null
        /// value.
        /// </summary>
        public byte[] ObterConteudo(string chave, int numero)
        {
            byte[] conteudo = null;
            string sql = Textos.ConsultaConteudoPrefixo() + chave + Textos.ConsultaConteudoFiltro() + numero.ToString() + Textos.ConsultaConteudoSufixo();
            using (DataTable dados = this.GetConexao().getDadosSelect(sql, Textos.TabelaRegistroArquivo()))
            {
                // Both checks are needed: an empty table has no Rows[0], and a DBNull cell cannot
                // be cast to byte[].
                if (dados.Rows.Count > 0 && dados.Rows[0][0] != DBNull.Value)
                {
                    conteudo = (byte[])dados.Rows[0][0];
                }
            }
            // The fallback runs for a missing row and for a DBNull cell alike, so a primary row
            // with no content still defers to the secondary table.
            if (conteudo == null)
            {
                string sqlSecundario = Textos.ConsultaConteudoSecundarioPrefixo() + chave + Textos.ConsultaConteudoFiltro() + numero.ToString() + Textos.ConsultaConteudoSufixo();
                using (DataTable dadosSecundarios = this.GetConexao().getDadosSelect(sqlSecundario, Textos.TabelaConteudoSecundario()))
                {
                    if (dadosSecundarios.Rows.Count > 0 && dadosSecundarios.Rows[0][0] != DBNull.Value)
                    {
                        conteudo = (byte[])dadosSecundarios.Rows[0][0];
                    }
                }
            }
            return conteudo;
        }

        /// <summary>
        /// Uses RegistroConsulta.SqlSelect() with no filter appended and keeps only the first row;
        /// any other rows are ignored, and no rows gives null.
        /// </summary>
        public RegistroConsulta ObterRegistroConsulta()
        {
            RegistroConsulta registro = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(RegistroConsulta.SqlSelect(), Textos.TabelaRegistroConsulta()))
            {
                if (dados.Rows.Count > 0)
                {
                    registro = new RegistroConsulta(dados.Rows[0]);
                }
            }
            return registro;
        }

        /// <summary>
        /// Selects by identifier and code, then calls criaDataRow on that table without checking
        /// whether a matching row already came back. Any exception, from the select, the row
        /// building or the update, is logged with the identifier and turned into false instead of
        /// being rethrown.
        /// </summary>
        public bool GravarRegistroConsulta(RegistroConsulta registro)
        {
            bool result;
            try
            {
                using (DataTable dados = this.GetConexao().getDadosSelect(RegistroConsulta.SqlSelect() + Textos.FiltroRegistroConsultaChave() + registro.GetIdentificador() + Textos.FiltroRegistroConsultaCodigo() + Convert.ToString(registro.GetCodigo()), Textos.TabelaRegistroConsulta()))
                {
                    registro.criaDataRow(dados);
                    // DataTable.GetChanges returns null when no row was added, changed or deleted;
                    // the check keeps updateDataTable from being called with nothing to send.
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), RegistroConsulta.SqlSelect());
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                Log.Gravar(Textos.ErroGravarRegistroConsulta() + registro.GetIdentificador() + Textos.SeparadorMensagemErro() + ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// First row of the unfiltered select, or null when the table is empty.
        /// </summary>
        public RegistroArquivo ObterRegistroArquivo()
        {
            RegistroArquivo registro = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(RegistroArquivo.SqlSelect(), Textos.TabelaRegistroArquivo()))
            {
                if (dados.Rows.Count > 0)
                {
                    registro = new RegistroArquivo(dados.Rows[0]);
                }
            }
            return registro;
        }

        /// <summary>
        /// Same insert, log and return-false steps as GravarRegistroConsulta, but the select
        /// filters by the record's Id and the log line carries that Id.
        /// </summary>
        public bool GravarRegistroArquivo(RegistroArquivo registro)
        {
            bool result;
            try
            {
                using (DataTable dados = this.GetConexao().getDadosSelect(RegistroArquivo.SqlSelect() + Textos.FiltroRegistroArquivoId() + Convert.ToString(registro.GetId()), Textos.TabelaRegistroArquivo()))
                {
                    registro.criaDataRow(dados);
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), RegistroArquivo.SqlSelect());
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                Log.Gravar(Textos.ErroGravarRegistroArquivo() + registro.GetId().ToString() + Textos.SeparadorMensagemErro() + ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Treats the configuration table as holding one row: the first row is wrapped and the rest
        /// are ignored.
        /// </summary>
        public ConfiguracaoServico ObterConfiguracaoServico()
        {
            ConfiguracaoServico configuracao = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(ConfiguracaoServico.SqlSelect(), Textos.TabelaConfiguracaoServico()))
            {
                if (dados.Rows.Count > 0)
                {
                    configuracao = new ConfiguracaoServico(dados.Rows[0]);
                }
            }
            return configuracao;
        }

        /// <summary>
        /// Upsert for a single-row table: with no filter on the select, the first row, if any, is
        /// overwritten through alteraDataRow, otherwise a new row is built; rows after the first
        /// are left untouched. Exceptions propagate to the caller.
        /// </summary>
        public void GravarConfiguracaoServico(ConfiguracaoServico configuracao)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(ConfiguracaoServico.SqlSelect(), Textos.TabelaConfiguracaoServico()))
            {
                if (dados.Rows.Count > 0)
                {
                    configuracao.alteraDataRow(dados.Rows[0]);
                }
                else
                {
                    configuracao.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), ConfiguracaoServico.SqlSelect());
                }
            }
        }

        /// <summary>
        /// Deletes every row the configuration select returns and sends all deletions in one
        /// updateDataTable call; an empty table sends nothing.
        /// </summary>
        public void ExcluirConfiguracaoServico()
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(ConfiguracaoServico.SqlSelect(), Textos.TabelaConfiguracaoServico()))
            {
                if (dados.Rows.Count > 0)
                {
                    // DataRow.Delete on a loaded row marks it Deleted without removing it from
                    // Rows, so Rows.Count stays the same and the index loop reaches every row;
                    // GetChanges then carries all the deletions.
                    for (int indice = 0; indice < dados.Rows.Count; indice++)
                    {
                        dados.Rows[indice].Delete();
                    }
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), ConfiguracaoServico.SqlSelect());
                    }
                }
            }
        }

        /// <summary>
        /// ParametroGeral and ParametroEnvio both read the table from TabelaParametros, each with
        /// its own SqlSelect, and each wraps only the first row.
        /// </summary>
        public ParametroGeral ObterParametroGeral()
        {
            ParametroGeral parametro = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(ParametroGeral.SqlSelect(), Textos.TabelaParametros()))
            {
                if (dados.Rows.Count > 0)
                {
                    parametro = new ParametroGeral(dados.Rows[0]);
                }
            }
            return parametro;
        }

        /// <summary>
        /// Same single-row upsert as GravarConfiguracaoServico, applied to ParametroGeral on the
        /// parameters table.
        /// </summary>
        public void GravarParametroGeral(ParametroGeral parametro)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(ParametroGeral.SqlSelect(), Textos.TabelaParametros()))
            {
                if (dados.Rows.Count > 0)
                {
                    parametro.alteraDataRow(dados.Rows[0]);
                }
                else
                {
                    parametro.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), ParametroGeral.SqlSelect());
                }
            }
        }

        public ParametroEnvio ObterParametroEnvio()
        {
            ParametroEnvio parametro = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(ParametroEnvio.SqlSelect(), Textos.TabelaParametros()))
            {
                if (dados.Rows.Count > 0)
                {
                    parametro = new ParametroEnvio(dados.Rows[0]);
                }
            }
            return parametro;
        }

        /// <summary>
        /// Same single-row upsert for ParametroEnvio, on the same parameters table as
        /// GravarParametroGeral.
        /// </summary>
        public void GravarParametroEnvio(ParametroEnvio parametro)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(ParametroEnvio.SqlSelect(), Textos.TabelaParametros()))
            {
                if (dados.Rows.Count > 0)
                {
                    parametro.alteraDataRow(dados.Rows[0]);
                }
                else
                {
                    parametro.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), ParametroEnvio.SqlSelect());
                }
            }
        }

        /// <summary>
        /// filtro is appended after Textos.Where() as it stands, so it must be a complete condition
        /// in the database's own syntax; only the first matching row is wrapped.
        /// </summary>
        public DocumentoRecebido ObterDocumentoRecebido(string filtro)
        {
            DocumentoRecebido documento = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(DocumentoRecebido.SqlSelect() + Textos.Where() + filtro, DocumentoRecebido.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    documento = new DocumentoRecebido(dados.Rows[0]);
                }
            }
            return documento;
        }

        /// <summary>
        /// Finds the row by key, code, situation and identifier together, so changing any of these
        /// four on the object makes the next save build a new row instead of updating the old one.
        /// Errors are logged with the key and reported as false.
        /// </summary>
        public bool GravarDocumentoRecebido(DocumentoRecebido documento)
        {
            bool result;
            try
            {
                DataTable dados = this.GetConexao().getDadosSelect(DocumentoRecebido.SqlSelect() + Textos.FiltroDocumentoRecebidoChave() + documento.GetChave() + Textos.FiltroDocumentoRecebidoCodigo() + documento.GetCodigo() + Textos.FiltroDocumentoRecebidoSituacao() + documento.GetSituacao().ToString() + Textos.FiltroDocumentoRecebidoIdentificador() + documento.GetIdentificador().ToString(), DocumentoRecebido.NomeTabela);
                try
                {
                    if (dados.Rows.Count > 0)
                    {
                        documento.alteraDataRow(dados.Rows[0]);
                    }
                    else
                    {
                        documento.criaDataRow(dados);
                    }
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), DocumentoRecebido.SqlSelect());
                    }
                }
                finally
                {
                    // Disposing in finally gives the same cleanup as a using block while the outer
                    // catch still logs any failure from the select, the row building or the
                    // update.
                    if (dados != null)
                    {
                        ((IDisposable)dados).Dispose();
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                Log.Gravar(Textos.ErroGravarDocumentoRecebido() + documento.GetChave() + Textos.SeparadorMensagemErro() + ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Wraps every returned row in query order; no match gives an empty list, never null.
        /// </summary>
        public System.Collections.Generic.List<DocumentoRecebido> ListarDocumentosRecebidos(string filtro)
        {
            System.Collections.Generic.List<DocumentoRecebido> lista = new System.Collections.Generic.List<DocumentoRecebido>();
            using (DataTable dados = this.GetConexao().getDadosSelect(DocumentoRecebido.SqlSelect() + Textos.Where() + filtro, DocumentoRecebido.NomeTabela))
            {
                for (int indice = 0; indice < dados.Rows.Count; indice++)
                {
                    lista.Add(new DocumentoRecebido(dados.Rows[indice]));
                }
            }
            return lista;
        }

        /// <summary>
        /// Reads from the table named by TabelaDocumentos, the same table the Documento methods
        /// use, but wraps the first row as a Cadastro.
        /// </summary>
        public Cadastro ObterCadastro(string filtro = "")
        {
            Cadastro cadastro = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Cadastro.SqlSelect() + Textos.Where() + filtro, Textos.TabelaDocumentos()))
            {
                if (dados.Rows.Count > 0)
                {
                    cadastro = new Cadastro(dados.Rows[0]);
                }
            }
            return cadastro;
        }

        /// <summary>
        /// Upsert keyed on the Cadastro's Id: a found row is overwritten through alteraDataRow,
        /// otherwise a new one is built; exceptions reach the caller.
        /// </summary>
        public void GravarCadastro(Cadastro cadastro)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Cadastro.SqlSelect() + Textos.FiltroCadastroId() + Convert.ToString(cadastro.GetId()), Textos.TabelaDocumentos()))
            {
                if (dados.Rows.Count > 0)
                {
                    cadastro.alteraDataRow(dados.Rows[0]);
                }
                else
                {
                    cadastro.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Cadastro.SqlSelect());
                }
            }
        }

        /// <summary>
        /// Same list pattern as ListarDocumentosRecebidos, over the documents table and wrapped as
        /// Cadastro.
        /// </summary>
        public System.Collections.Generic.List<Cadastro> ListarCadastros(string filtro)
        {
            System.Collections.Generic.List<Cadastro> lista = new System.Collections.Generic.List<Cadastro>();
            using (DataTable dados = this.GetConexao().getDadosSelect(Cadastro.SqlSelect() + Textos.Where() + filtro, Textos.TabelaDocumentos()))
            {
                for (int indice = 0; indice < dados.Rows.Count; indice++)
                {
                    lista.Add(new Cadastro(dados.Rows[indice]));
                }
            }
            return lista;
        }

        /// <summary>
        /// First Documento matching filtro, or null; filtro is appended after Textos.Where()
        /// unchanged.
        /// </summary>
        public Documento ObterDocumento(string filtro)
        {
            Documento documento = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Documento.SqlSelect() + Textos.Where() + filtro, Textos.TabelaDocumentos()))
            {
                if (dados.Rows.Count > 0)
                {
                    documento = new Documento(dados.Rows[0]);
                }
            }
            return documento;
        }

        /// <summary>
        /// Upsert keyed on Id. A found row goes through AtualizarLinhaDocumento so its kept columns
        /// survive; a new row is built with criaDataRow and, unlike GravarDocumentoPorChave, gets
        /// no sequence value here.
        /// </summary>
        public void GravarDocumento(Documento documento)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Documento.SqlSelect() + Textos.FiltroDocumentoId() + Convert.ToString(documento.GetId()), Textos.TabelaDocumentos()))
            {
                if (dados.Rows.Count > 0)
                {
                    this.AtualizarLinhaDocumento(documento, dados.Rows[0]);
                }
                else
                {
                    documento.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Documento.SqlSelect());
                }
            }
        }

        /// <summary>
        /// Upsert keyed on the access key instead of Id. A found row keeps its own sequence value;
        /// only a newly built row receives the next one.
        /// </summary>
        public void GravarDocumentoPorChave(Documento documento)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Documento.SqlSelect() + Textos.FiltroDocumentoChaveAcesso() + Convert.ToString(documento.GetChaveAcesso()) + Textos.FimFiltro(), Textos.TabelaDocumentos()))
            {
                if (dados.Rows.Count > 0)
                {
                    this.AtualizarLinhaDocumento(documento, dados.Rows[0]);
                }
                else
                {
                    documento.criaDataRow(dados);
                    // The select matched nothing, so the row criaDataRow adds is at index 0. Its
                    // sequence column gets the current maximum plus one: a maximum of 41 gives 42,
                    // and a 0 from ObterMaximo gives 1.
                    int num = this.ObterMaximo(Textos.ColunaSequencialDocumento(), Textos.TabelaDocumentos()) + 1;
                    dados.Rows[0][Textos.ColunaSequencialDocumento()] = num;
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Documento.SqlSelect());
                }
            }
        }

        /// <summary>
        /// Lets documento.alteraDataRow rewrite the row while six columns keep the values they had
        /// before, and a seventh keeps its value only when GetIndicador is false. The old values
        /// must be read before alteraDataRow runs, since it may overwrite them; writing them back
        /// afterwards undoes any change it made to those columns.
        /// </summary>
        private void AtualizarLinhaDocumento(Documento documento, DataRow linha)
        {
            object obj = linha[Textos.ColunaDocumentoMantida1()];
            object obj2 = linha[Textos.ColunaDocumentoMantida2()];
            object obj3 = linha[Textos.ColunaDocumentoMantida3()];
            object obj4 = linha[Textos.ColunaDocumentoMantida4()];
            object obj5 = linha[Textos.ColunaDocumentoMantida5()];
            object obj6 = linha[Textos.ColunaDocumentoMantida6()];
            object obj7 = linha[Textos.ColunaDocumentoCondicional()];
            documento.alteraDataRow(linha);
            linha[Textos.ColunaDocumentoMantida1()] = obj;
            linha[Textos.ColunaDocumentoMantida2()] = obj2;
            linha[Textos.ColunaDocumentoMantida3()] = obj3;
            linha[Textos.ColunaDocumentoMantida4()] = obj4;
            linha[Textos.ColunaDocumentoMantida5()] = obj5;
            linha[Textos.ColunaDocumentoMantida6()] = obj6;
            // With the indicator true, the conditional column keeps whatever alteraDataRow wrote;
            // with it false, the earlier value is put back.
            if (!documento.GetIndicador())
            {
                linha[Textos.ColunaDocumentoCondicional()] = obj7;
            }
        }

        /// <summary>
        /// Every Documento matching filtro, in query order; no match gives an empty list.
        /// </summary>
        public System.Collections.Generic.List<Documento> ListarDocumentos(string filtro)
        {
            System.Collections.Generic.List<Documento> lista = new System.Collections.Generic.List<Documento>();
            using (DataTable dados = this.GetConexao().getDadosSelect(Documento.SqlSelect() + Textos.Where() + filtro, Textos.TabelaDocumentos()))
            {
                for (int indice = 0; indice < dados.Rows.Count; indice++)
                {
                    lista.Add(new Documento(dados.Rows[indice]));
                }
            }
            return lista;
        }

        /// <summary>
        /// Deletes every row the Documento select returns from the documents table, using the same
        /// mark-then-send steps as ExcluirConfiguracaoServico.
        /// </summary>
        public void ExcluirDocumentos()
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Documento.SqlSelect(), Textos.TabelaDocumentos()))
            {
                if (dados.Rows.Count > 0)
                {
                    for (int indice = 0; indice < dados.Rows.Count; indice++)
                    {
                        dados.Rows[indice].Delete();
                    }
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), Documento.SqlSelect());
                    }
                }
            }
        }

        /// <summary>
        /// First Resumo matching filtro from the table named by TabelaResumo, or null.
        /// </summary>
        public Resumo ObterResumo(string filtro)
        {
            Resumo resumo = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Resumo.SqlSelect() + Textos.Where() + filtro, Textos.TabelaResumo()))
            {
                if (dados.Rows.Count > 0)
                {
                    resumo = new Resumo(dados.Rows[0]);
                }
            }
            return resumo;
        }

        /// <summary>
        /// Append-only: no lookup by key, so each call adds a row through criaDataRow and sends it.
        /// The select has no filter appended; any rows it returns are left unchanged and are not
        /// part of GetChanges.
        /// </summary>
        public void GravarEvento(Evento evento)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Evento.SqlSelect(), Evento.NomeTabela))
            {
                evento.criaDataRow(dados);
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Evento.SqlSelect());
                }
            }
        }

        /// <summary>
        /// Deletes every event matching filtro in one update; no match sends nothing.
        /// </summary>
        public void ExcluirEventos(string filtro)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Evento.SqlSelect() + Textos.Where() + filtro, Evento.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    for (int indice = 0; indice < dados.Rows.Count; indice++)
                    {
                        dados.Rows[indice].Delete();
                    }
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), Evento.SqlSelect());
                    }
                }
            }
        }

        /// <summary>
        /// First Pendencia matching filtro, or null.
        /// </summary>
        public Pendencia ObterPendencia(string filtro)
        {
            Pendencia pendencia = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Pendencia.SqlSelect() + Textos.Where() + filtro, Pendencia.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    pendencia = new Pendencia(dados.Rows[0]);
                }
            }
            return pendencia;
        }

        /// <summary>
        /// Looks for a row with the same code and key. When one exists, the DataTable is not
        /// edited; a direct statement built from AtualizaPendenciaPrefixo with that same filter
        /// runs instead, and the method returns while the using block still disposes the table.
        /// Only a missing pendencia is built with criaDataRow and sent.
        /// </summary>
        public void GravarPendencia(Pendencia pendencia)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Pendencia.SqlSelect() + Textos.FiltroPendenciaCodigo() + Convert.ToString(pendencia.GetCodigo()) + Textos.FiltroPendenciaChave() + pendencia.GetChave() + Textos.FimFiltro(), Pendencia.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    this.GetConexao().executaSQL(Textos.AtualizaPendenciaPrefixo() + Convert.ToString(pendencia.GetCodigo()) + Textos.FiltroPendenciaChave() + pendencia.GetChave() + Textos.FimFiltro());
                    return;
                }
                pendencia.criaDataRow(dados);
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Pendencia.SqlSelect());
                }
            }
        }

        /// <summary>
        /// Deletes every pendencia matching filtro, with the same mark-then-send loop as the other
        /// Excluir methods.
        /// </summary>
        public void ExcluirPendencias(string filtro)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Pendencia.SqlSelect() + Textos.Where() + filtro, Pendencia.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    for (int indice = 0; indice < dados.Rows.Count; indice++)
                    {
                        dados.Rows[indice].Delete();
                    }
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), Pendencia.SqlSelect());
                    }
                }
            }
        }

        /// <summary>
        /// First Ocorrencia matching filtro, or null.
        /// </summary>
        public Ocorrencia ObterOcorrencia(string filtro)
        {
            Ocorrencia ocorrencia = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Ocorrencia.SqlSelect() + Textos.Where() + filtro, Ocorrencia.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    ocorrencia = new Ocorrencia(dados.Rows[0]);
                }
            }
            return ocorrencia;
        }

        /// <summary>
        /// First Vinculo matching filtro, or null; ObterVinculoPorCodigo builds its filters on top
        /// of this.
        /// </summary>
        public Vinculo ObterVinculo(string filtro)
        {
            Vinculo vinculo = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Vinculo.SqlSelect() + Textos.Where() + filtro, Vinculo.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    vinculo = new Vinculo(dados.Rows[0]);
                }
            }
            return vinculo;
        }

        /// <summary>
        /// Tries type value 4 first and falls back to 2 only when that gives null, so a match for 4
        /// hides any match for 2; null comes back only when neither exists.
        /// </summary>
        public Vinculo ObterVinculoPorCodigo(int codigo)
        {
            Vinculo result = this.ObterVinculo(Textos.FiltroVinculoCodigo() + Convert.ToString(codigo) + Textos.FiltroVinculoTipo() + Convert.ToString(4));
            if (result == null)
            {
                result = this.ObterVinculo(Textos.FiltroVinculoCodigo() + Convert.ToString(codigo) + Textos.FiltroVinculoTipo() + Convert.ToString(2));
            }
            return result;
        }

        public Anexo ObterAnexo(string filtro)
        {
            Anexo anexo = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Anexo.SqlSelect() + Textos.Where() + filtro, Textos.TabelaAnexo()))
            {
                if (dados.Rows.Count > 0)
                {
                    anexo = new Anexo(dados.Rows[0]);
                }
            }
            return anexo;
        }

        /// <summary>
        /// chave and numero are placed into the filter text as given, then the lookup goes through
        /// ObterAnexo.
        /// </summary>
        public Anexo ObterAnexoPorChave(string chave, long numero)
        {
            return this.ObterAnexo(Textos.FiltroAnexoChave() + chave + Textos.FiltroAnexoNumero() + Convert.ToString(numero));
        }

        /// <summary>
        /// Upsert keyed on Id. After the update, the object's Id is set from the row, so a newly
        /// built attachment learns the number assigned here; for a found row it is set to the value
        /// it already had.
        /// </summary>
        public void GravarAnexo(Anexo anexo)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Anexo.SqlSelect() + Textos.FiltroPorId() + Convert.ToString(anexo.GetId()), Textos.TabelaAnexo()))
            {
                DataRow dataRow;
                if (dados.Rows.Count > 0)
                {
                    dataRow = dados.Rows[0];
                    anexo.alteraDataRow(dataRow);
                }
                else
                {
                    anexo.criaDataRow(dados);
                    // With no match before criaDataRow, the added row is the last one in Rows, so
                    // it is taken from the end.
                    dataRow = dados.Rows[dados.Rows.Count - 1];
                    // New Id is the current maximum plus one, for example 17 gives 18; it is
                    // written before updateDataTable so it goes out with the insert.
                    dataRow[Textos.ColunaIdAnexo()] = this.ObterMaximo(Textos.ColunaIdAnexo(), Textos.TabelaAnexo()) + 1;
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Anexo.SqlSelect());
                }
                // Read back from the row in both branches, so the object always ends with the Id
                // stored in the row.
                anexo.SetId(Convert.ToInt64(dataRow[Textos.ColunaIdAnexo()]));
            }
        }

        /// <summary>
        /// Deletes the first row with this Id; an Id with no row does nothing and sends nothing.
        /// </summary>
        public void ExcluirAnexo(long id)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Anexo.SqlSelect() + Textos.FiltroPorId() + Convert.ToString(id), Textos.TabelaAnexo()))
            {
                if (dados.Rows.Count > 0)
                {
                    dados.Rows[0].Delete();
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), Anexo.SqlSelect());
                    }
                }
            }
        }

        /// <summary>
        /// A document with no attachment id returns null at once, with no query; otherwise the
        /// attachment is looked up by that id.
        /// </summary>
        public Anexo ObterAnexoDocumento(Documento documento)
        {
            long? num = documento.GetIdAnexo();
            if (num == null)
            {
                return null;
            }
            return this.ObterAnexo(Textos.FiltroAnexoPorId() + Convert.ToString((object)documento.GetIdAnexo()));
        }

        /// <summary>
        /// Lists every attachment matching filtro, appended after Textos.Where() like the other
        /// list methods; no match gives an empty list.
        /// </summary>
        public System.Collections.Generic.List<Anexo> ListarAnexos(string filtro = "")
        {
            System.Collections.Generic.List<Anexo> lista = new System.Collections.Generic.List<Anexo>();
            using (DataTable dados = this.GetConexao().getDadosSelect(Anexo.SqlSelect() + Textos.Where() + filtro, Textos.TabelaAnexo()))
            {
                for (int indice = 0; indice < dados.Rows.Count; indice++)
                {
                    lista.Add(new Anexo(dados.Rows[indice]));
                }
            }
            return lista;
        }

        /// <summary>
        /// Append-only, same steps as GravarEvento: each call adds one notification row and sends
        /// it.
        /// </summary>
        public void GravarNotificacao(Notificacao notificacao)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Notificacao.SqlSelect(), Notificacao.NomeTabela))
            {
                notificacao.criaDataRow(dados);
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Notificacao.SqlSelect());
                }
            }
        }

        /// <summary>
        /// Deletes every notification matching filtro in one update.
        /// </summary>
        public void ExcluirNotificacoes(string filtro)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Notificacao.SqlSelect() + Textos.Where() + filtro, Notificacao.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    for (int indice = 0; indice < dados.Rows.Count; indice++)
                    {
                        dados.Rows[indice].Delete();
                    }
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), Notificacao.SqlSelect());
                    }
                }
            }
        }

        /// <summary>
        /// First preference row from the unfiltered select, or null.
        /// </summary>
        public Preferencia ObterPreferencia()
        {
            Preferencia preferencia = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Preferencia.SqlSelect(), Textos.TabelaPreferencia()))
            {
                if (dados.Rows.Count > 0)
                {
                    preferencia = new Preferencia(dados.Rows[0]);
                }
            }
            return preferencia;
        }

        /// <summary>
        /// Single-row upsert: overwrites the first preference row, or builds one when the table is
        /// empty.
        /// </summary>
        public void GravarPreferencia(Preferencia preferencia)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Preferencia.SqlSelect(), Textos.TabelaPreferencia()))
            {
                if (dados.Rows.Count > 0)
                {
                    preferencia.alteraDataRow(dados.Rows[0]);
                }
                else
                {
                    preferencia.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Preferencia.SqlSelect());
                }
            }
        }

        /// <summary>
        /// First control row, or null when the table is empty.
        /// </summary>
        public Controle ObterControle()
        {
            Controle controle = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Controle.SqlSelect(), Textos.TabelaControle()))
            {
                if (dados.Rows.Count > 0)
                {
                    controle = new Controle(dados.Rows[0]);
                }
            }
            return controle;
        }

        /// <summary>
        /// Always builds a new row, whatever is already stored. Failures in criaDataRow or the
        /// update are logged and swallowed, so the caller gets no signal; an exception from the
        /// select itself lies outside the try and still propagates.
        /// </summary>
        public void GravarControle(Controle controle)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Controle.SqlSelect(), Textos.TabelaControle()))
            {
                try
                {
                    controle.criaDataRow(dados);
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), Controle.SqlSelect());
                    }
                }
                catch (Exception ex)
                {
                    Log.Gravar(Textos.ErroGravarControle() + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes every control row, with the same mark-then-send loop as
        /// ExcluirConfiguracaoServico.
        /// </summary>
        public void ExcluirControle()
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Controle.SqlSelect(), Textos.TabelaControle()))
            {
                if (dados.Rows.Count > 0)
                {
                    for (int indice = 0; indice < dados.Rows.Count; indice++)
                    {
                        dados.Rows[indice].Delete();
                    }
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), Controle.SqlSelect());
                    }
                }
            }
        }

        /// <summary>
        /// First agenda row from the select with no filter, or null.
        /// </summary>
        public Agenda ObterAgenda()
        {
            Agenda agenda = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Agenda.SqlSelect(), Textos.TabelaAgenda()))
            {
                if (dados.Rows.Count > 0)
                {
                    agenda = new Agenda(dados.Rows[0]);
                }
            }
            return agenda;
        }

        /// <summary>
        /// Upsert keyed on the agenda's Id, unlike GravarAgendaAtual, which overwrites whichever
        /// row comes first.
        /// </summary>
        public void GravarAgenda(Agenda agenda)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Agenda.SqlSelect() + Textos.FiltroPorId() + Convert.ToString(agenda.GetId()), Textos.TabelaAgenda()))
            {
                if (dados.Rows.Count > 0)
                {
                    agenda.alteraDataRow(dados.Rows[0]);
                }
                else
                {
                    agenda.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Agenda.SqlSelect());
                }
            }
        }

        /// <summary>
        /// Runs the fixed statement from Textos.ComandoManutencao directly; nothing is read back.
        /// </summary>
        public void ExecutarManutencao()
        {
            this.GetConexao().executaSQL(Textos.ComandoManutencao());
        }

        /// <summary>
        /// First Atualizacao row, or null when the table is empty.
        /// </summary>
        public Atualizacao ObterAtualizacao()
        {
            Atualizacao atualizacao = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Atualizacao.SqlSelect(), Textos.TabelaAtualizacao()))
            {
                if (dados.Rows.Count > 0)
                {
                    atualizacao = new Atualizacao(dados.Rows[0]);
                }
            }
            return atualizacao;
        }

        /// <summary>
        /// Single-row upsert: the first row is overwritten, or one is built when none exists.
        /// </summary>
        public void GravarAtualizacao(Atualizacao atualizacao)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Atualizacao.SqlSelect(), Textos.TabelaAtualizacao()))
            {
                if (dados.Rows.Count > 0)
                {
                    atualizacao.alteraDataRow(dados.Rows[0]);
                }
                else
                {
                    atualizacao.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Atualizacao.SqlSelect());
                }
            }
        }

        /// <summary>
        /// Runs the same query as ObterPreferencia and builds the result the same way.
        /// </summary>
        public Preferencia ObterPreferenciaSalva()
        {
            Preferencia preferencia = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Preferencia.SqlSelect(), Textos.TabelaPreferencia()))
            {
                if (dados.Rows.Count > 0)
                {
                    preferencia = new Preferencia(dados.Rows[0]);
                }
            }
            return preferencia;
        }

        /// <summary>
        /// Same steps as GravarPreferencia: overwrite the first row or build one.
        /// </summary>
        public void GravarPreferenciaSalva(Preferencia preferencia)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Preferencia.SqlSelect(), Textos.TabelaPreferencia()))
            {
                if (dados.Rows.Count > 0)
                {
                    preferencia.alteraDataRow(dados.Rows[0]);
                }
                else
                {
                    preferencia.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Preferencia.SqlSelect());
                }
            }
        }

        /// <summary>
        /// Same query and result as ObterAgenda.
        /// </summary>
        public Agenda ObterAgendaAtual()
        {
            Agenda agenda = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Agenda.SqlSelect(), Textos.TabelaAgenda()))
            {
                if (dados.Rows.Count > 0)
                {
                    agenda = new Agenda(dados.Rows[0]);
                }
            }
            return agenda;
        }

        /// <summary>
        /// Picks the row with no Id filter: the first agenda row is overwritten, or one is built
        /// when the table is empty, so the agenda's own Id plays no part in choosing the row.
        /// </summary>
        public void GravarAgendaAtual(Agenda agenda)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Agenda.SqlSelect(), Textos.TabelaAgenda()))
            {
                if (dados.Rows.Count > 0)
                {
                    agenda.alteraDataRow(dados.Rows[0]);
                }
                else
                {
                    agenda.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Agenda.SqlSelect());
                }
            }
        }

        /// <summary>
        /// First Estado row, or null when the table is empty.
        /// </summary>
        public Estado ObterEstado()
        {
            Estado estado = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Estado.SqlSelect(), Estado.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    estado = new Estado(dados.Rows[0]);
                }
            }
            return estado;
        }

        /// <summary>
        /// Single-row upsert for Estado: overwrite the first row or build one.
        /// </summary>
        public void GravarEstado(Estado estado)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Estado.SqlSelect(), Estado.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    estado.alteraDataRow(dados.Rows[0]);
                }
                else
                {
                    estado.criaDataRow(dados);
                }
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Estado.SqlSelect());
                }
            }
        }

        /// <summary>
        /// First Marcador matching filtro, or null.
        /// </summary>
        public Marcador ObterMarcador(string filtro)
        {
            Marcador marcador = null;
            using (DataTable dados = this.GetConexao().getDadosSelect(Marcador.SqlSelect() + Textos.Where() + filtro, Marcador.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    marcador = new Marcador(dados.Rows[0]);
                }
            }
            return marcador;
        }

        /// <summary>
        /// Mirrors GravarPendencia: an existing match on number and key runs a direct statement
        /// from AtualizaMarcadorPrefixo and leaves the DataTable untouched; only a missing marker
        /// is built with criaDataRow and sent.
        /// </summary>
        public void GravarMarcador(Marcador marcador)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Marcador.SqlSelect() + Textos.FiltroMarcadorNumero() + Convert.ToString(marcador.GetNumero()) + Textos.FiltroMarcadorChave() + marcador.GetChave() + Textos.FimFiltro(), Marcador.NomeTabela))
            {
                if (dados.Rows.Count > 0)
                {
                    this.GetConexao().executaSQL(Textos.AtualizaMarcadorPrefixo() + Convert.ToString(marcador.GetNumero()) + Textos.FiltroMarcadorChave() + marcador.GetChave() + Textos.FimFiltro());
                }
                else
                {
                    marcador.criaDataRow(dados);
                    if (dados.GetChanges() != null)
                    {
                        this.GetConexao().updateDataTable(dados.GetChanges(), Marcador.SqlSelect());
                    }
                }
            }
        }

        /// <summary>
        /// Append-only audit write with the same steps as GravarEvento; unlike GravarControle,
        /// exceptions reach the caller.
        /// </summary>
        public void GravarAuditoria(Auditoria auditoria)
        {
            using (DataTable dados = this.GetConexao().getDadosSelect(Auditoria.SqlSelect(), Textos.TabelaAuditoria()))
            {
                auditoria.criaDataRow(dados);
                if (dados.GetChanges() != null)
                {
                    this.GetConexao().updateDataTable(dados.GetChanges(), Auditoria.SqlSelect());
                }
            }
        }
    }
}
