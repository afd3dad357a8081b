using System;
using ConexoesDBODBC;
using ServicoComunicadorWeb.ComunicadorWeb;
using Uteis;
using System.Data;

namespace ServicoComunicadorWeb
{
    /// <summary>
    /// Classe responsável por efetuar verificações que sejam exclusivas da aplicação do serviço do comunicador web.
    /// </summary>
    public class ValidacoesLocaisCW
    {
        #region Atributos
        private string isCodigoScript = MSG.VERIFICACAO();
        private string isComplementoScript = MSG.VERIFICACAO1();
        private string isVersaoScript = MSG.VERIFICACAO2();
        private string isVersaoBanco = MSG.VERIFICACAO7();
        private ConexoesDBODBC.ConexaoBanco iConexao;
        private ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW iControleBanco;
        #endregion

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public ValidacoesLocaisCW()
        {
        }

        /// <summary>
        /// Aplica o script de atualização no banco caso a versão do banco seja compatível e o script ainda não tenha sido aplicado.
        /// </summary>
        /// <param name="aoConexaoBanco">Conexão com o banco de dados.</param>
        /// <returns>true caso o script já esteja aplicado ou tenha sido aplicado agora, false caso contrário ou em caso de erro.</returns>
        public bool atualizarDadosNFePublicos(ConexoesDBODBC.ConexaoBanco aoConexaoBanco)
        {
            this.iConexao = aoConexaoBanco;
            this.iControleBanco = new ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW(this.iConexao);
            bool lbAtualizado = false;

            try
            {
                if (this.isVersaoBancoCompativel())
                {
                    if (this.isScriptAplicado())
                    {
                        lbAtualizado = true;
                    }
                    else
                    {
                        string lsComandoSql = this.montaComandoAtualizacao();
                        this.iConexao.executaSQL(lsComandoSql);
                        lbAtualizado = true;
                    }
                }
            }
            catch (Exception e)
            {
                Auxiliar.LogErro(MSG.VERIFICACAO8() + e.Message);
            }

            return lbAtualizado;
        }

        #region Métodos Privados

        /// <summary>
        /// Monta o comando SQL que registra a versão do script aplicado.
        /// </summary>
        /// <returns>O comando SQL.</returns>
        private string montaComandoAtualizacao()
        {
            return MSG.VERIFICACAO3() + this.isCodigoScript + MSG.VERIFICACAO4()
                + this.isVersaoScript + MSG.VERIFICACAO5() + this.isComplementoScript + MSG.VERIFICACAO6();
        }

        /// <summary>
        /// Verifica se o script já foi aplicado no banco.
        /// </summary>
        /// <returns>true caso o script já tenha sido aplicado.</returns>
        private bool isScriptAplicado()
        {
            string lsComandoSql;
            string lsValor = MSG.VERIFICACAO9();
            lsComandoSql = MSG.VERIFICACAO10();

            try
            {
                using (DataTable ldtDados = this.iControleBanco.executeQuery(lsComandoSql, MSG.VERIFICACAO11()))
                {
                    if (ldtDados != null)
                    {
                        lsValor = Convert.ToString(ldtDados.Rows[0][0]);
                    }
                }
            }
            catch (Exception e)
            {
                Auxiliar.LogErro(MSG.VERIFICACAO12() + e.Message);
            }

            return lsValor == MSG.VERIFICACAO13();
        }

        /// <summary>
        /// Verifica se a versão do banco é a versão esperada pela aplicação.
        /// </summary>
        /// <returns>true caso seja a mesma versão.</returns>
        private bool isVersaoBancoCompativel()
        {
            string lsVersao;
            string lsComandoSql = MSG.VERIFICACAO14();

            using (DataTable ldtDados = this.iControleBanco.executeQuery(lsComandoSql, MSG.VERIFICACAO15()))
            {
                lsVersao = Convert.ToString(ldtDados.Rows[0][0]);
                if (lsVersao.Length > 2)
                {
                    lsVersao = lsVersao.Substring(0, 2);
                }
            }

            if (lsVersao.Length == 1)
            {
                lsVersao = MSG.VERIFICACAO16() + lsVersao;
            }

            return lsVersao == this.isVersaoBanco;
        }
        #endregion
    }
}
