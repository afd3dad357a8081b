/*
 * Base class for database connections: each subclass supplies the provider factory, may rewrite
 * SQL for its dialect in preparaSQL, and may inspect the connection in depoisConectar. Each public
 * data method takes the same lock and calls verificaConexao, which opens or reopens the connection
 * on demand. The SQL then goes through preparaSQL before it runs. updateDataTable builds insert,
 * update and delete commands from a SELECT and writes the table's pending changes. Dispose only
 * disconnects.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ConexoesDBODBC
{
    /// <summary>
    /// Conexao com o banco de dados: consulta, execucao de comandos e gravacao das alteracoes de um DataTable.
    /// As classes filhas dizem o provedor (ODBC para o Sybase, SQLite para o banco do cliente).
    /// </summary>
    public abstract class ConexaoBanco : IDisposable
    {
        /// <summary>
        /// Created on first conectar and set back to null by desconectar, so null means either
        /// never connected or disconnected.
        /// </summary>
        protected DbConnection iDbConexao;
        /// <summary>
        /// One lock is shared by connect, disconnect and every data method. Monitor locks are
        /// reentrant, so verificaConexao can call conectar inside a locked method without
        /// deadlocking.
        /// </summary>
        private readonly object ioTrava = new object();

        public string isStringConexao { get; protected set; }
        public bool ibConectada { get; set; }
        /// <summary>Reconecta sozinha quando a conexao caiu</summary>
        public bool ibReconexaoAutomatica { get; set; }
        /// <summary>1: reconecta no proximo comando</summary>
        public int iiModoReconexaoAutomatica { get; set; }
        public int iiQuantidadeMaximaTentativasReconexao { get; set; }

        protected ConexaoBanco(string asStringConexao)
        {
            isStringConexao = asStringConexao;
            // The default of 1 means one attempt and no retry.
            iiQuantidadeMaximaTentativasReconexao = 1;
        }

        protected abstract DbProviderFactory getFabrica();

        /// <summary>Ajusta o SQL ao dialeto do banco</summary>
        protected virtual string preparaSQL(string asSQL)
        {
            return asSQL;
        }

        protected virtual void depoisConectar()
        {
        }

        public virtual void conectar()
        {
            lock (ioTrava)
            {
                if (iDbConexao == null)
                {
                    iDbConexao = getFabrica().CreateConnection();
                    iDbConexao.ConnectionString = isStringConexao;
                }
                if (iDbConexao.State != ConnectionState.Open)
                {
                    // A Broken connection is closed first so that Open can be called on it again.
                    if (iDbConexao.State == ConnectionState.Broken)
                        iDbConexao.Close();
                    iDbConexao.Open();
                    // Runs only after a real Open, not when the connection was already open.
                    depoisConectar();
                }
                ibConectada = true;
            }
        }

        public virtual void desconectar()
        {
            lock (ioTrava)
            {
                if (iDbConexao != null)
                {
                    iDbConexao.Close();
                    iDbConexao.Dispose();
                    iDbConexao = null;
                }
                ibConectada = false;
            }
        }

        private void verificaConexao()
        {
            if (iDbConexao != null && iDbConexao.State == ConnectionState.Open)
                return;
            // A connection that existed but is no longer open fails here unless automatic
            // reconnection is on. A null connection is always opened.
            if (iDbConexao != null && !ibReconexaoAutomatica)
                throw new InvalidOperationException("Conexão com o banco de dados perdida.");
            int liTentativa = 0;
            while (true)
            {
                try
                {
                    conectar();
                    return;
                }
                catch
                {
                    // With a maximum of 3, the first two failures are swallowed and the third is
                    // rethrown. Zero or negative maximums still allow one attempt. There is no
                    // delay between attempts.
                    if (++liTentativa >= Math.Max(1, iiQuantidadeMaximaTentativasReconexao))
                        throw;
                }
            }
        }

        public DataTable getDadosSelect(string asSQL, string asTabela)
        {
            lock (ioTrava)
            {
                verificaConexao();
                DataTable loDataTable = new DataTable(asTabela);
                using (DbDataAdapter loAdapter = criaAdapter(asSQL))
                {
                    loAdapter.Fill(loDataTable);
                }
                return loDataTable;
            }
        }

        public bool executaSQL(string asSQL)
        {
            lock (ioTrava)
            {
                verificaConexao();
                using (DbCommand loComando = iDbConexao.CreateCommand())
                {
                    loComando.CommandText = preparaSQL(asSQL);
                    loComando.ExecuteNonQuery();
                }
                // Always true on return; failures surface only as exceptions.
                return true;
            }
        }

        /// <summary>
        /// Grava no banco as linhas incluidas, alteradas e excluidas do DataTable, montadas a partir do SELECT
        /// </summary>
        public void updateDataTable(DataTable aDataTable, string asSQLSelect)
        {
            lock (ioTrava)
            {
                verificaConexao();
                using (DbDataAdapter loAdapter = criaAdapter(asSQLSelect))
                using (DbCommandBuilder loBuilder = getFabrica().CreateCommandBuilder())
                {
                    // The builder derives its commands from the adapter's SELECT, so that SELECT
                    // must describe the table being written.
                    loBuilder.DataAdapter = loAdapter;
                    loAdapter.InsertCommand = loBuilder.GetInsertCommand();
                    loAdapter.UpdateCommand = loBuilder.GetUpdateCommand();
                    loAdapter.DeleteCommand = loBuilder.GetDeleteCommand();
                    // Only rows whose RowState is Added, Modified or Deleted are sent to the
                    // database.
                    loAdapter.Update(aDataTable);
                }
            }
        }

        private DbDataAdapter criaAdapter(string asSQL)
        {
            // Takes no lock itself. Callers already hold ioTrava and have run verificaConexao, so
            // iDbConexao is set here.
            DbCommand loComando = iDbConexao.CreateCommand();
            loComando.CommandText = preparaSQL(asSQL);
            DbDataAdapter loAdapter = getFabrica().CreateDataAdapter();
            loAdapter.SelectCommand = loComando;
            return loAdapter;
        }

        public void Dispose()
        {
            desconectar();
        }
    }
}
