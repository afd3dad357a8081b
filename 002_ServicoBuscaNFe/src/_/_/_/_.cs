using ConexoesDBODBC;
using System;
using System.Collections.Generic;

namespace 쎦
{
    /// <summary>
    /// Writes service events, results, MD5 and history records through 쌬.
    /// </summary>
    public class RegistroServico
    {
        #region Propriedades
        private 쌬 iDao;
        private 썡 iConversor;
        #endregion
        #region Construtor
        public RegistroServico(ConexoesDBODBC.ConexaoBanco conexao)
        {
            iDao = new 쌬(conexao);
            iConversor = new 썡();
        }
        #endregion
        #region Metodos
        /// <summary>
        /// Grava um Evento que deve aparecer na tela de serviços no último minuto do dia
        /// </summary>
        public void GravaEventoServico(int codigo, string evento, string complemento)
        {
            // Only these four codes are written. Any other code is ignored without error.
            if (new List<int> { 135, 573, 655, 596 }.Contains(codigo))
            {
                iDao.쎦().executaSQL(a.j.썛썋() + EscapaSql(complemento) + a.j.썛썲() + EscapaSql(evento) + a.j.쎔());
            }
        }
        /// <summary>
        /// Grava um evento seguro no último minuto do dia
        /// </summary>
        public void GravaEventoFimDia(String evento)
        {
            iDao.쎦().executaSQL(a.j.썛쎧() + EscapaSql(evento) + a.j.썛쌬());
        }
        /// <summary>
        /// Grava o resultado seguro no último minuto do dia
        /// </summary>
        public void GravaResultadoFimDia(List<string> resultados)
        {
            // Each item is escaped before joining, and null items become empty text. A null list
            // throws, and an empty list gives an empty value.
            String resultado = String.Join(a.j.썛쎇(), resultados.ConvertAll<string>(EscapaSql).ToArray());
            String sql = a.j.썛썕() + resultado + a.j.썛썚();
            iDao.쎦().executaSQL(sql);
        }
        /// <summary>
        /// Grava um Evento que deve aparecer na tela de serviços quando o serviço parar
        /// </summary>
        public void GravaEventoParada(int chave, string evento)
        {
            // chave is appended as a number, so it is not escaped.
            iDao.쎦().executaSQL(a.j.썛쎧() + EscapaSql(evento) + a.j.썛쌰() + Convert.ToString(chave));
        }
        /// <summary>
        /// Grava um resultado que deve aparecer na tela de serviços quando o serviço parar
        /// </summary>
        /// <param name="chave"> pkchave da tabmanutencao </param> 
        /// <param name="resultados">Lista com o resultado do ultimo buscador a ser executado</param>
        public void GravaResultadoParada(int chave, List<string> resultados)
        {
            String resultado = String.Join(a.j.썛쎇(), resultados.ConvertAll<string>(EscapaSql).ToArray());
            String sql = a.j.썛썕() + resultado + a.j.썛쎎() + Convert.ToString(chave);
            iDao.쎦().executaSQL(sql);
        }
        /// <summary>
        /// Grava um novo registro na tabela de MD5
        /// </summary>
        public void GravaMD5(string conteudo, int codigoBuscador, string texto)
        {
            string valor = a.j.쎕();
            // 656 stores a fixed value, and -2 swaps conteudo inside texto for its converted form.
            // For -2, an empty or null conteudo or a null texto makes the call throw.
            if (codigoBuscador == 656)
            {
                valor = a.j.썛썭();
            }
            else if (codigoBuscador == -2) // O indentificador do buscador de NFs é -2
            {
                valor = texto.Replace(conteudo, iConversor.쎦(conteudo, 0));
            }
            else
            {
                valor = texto;
            }
            썺 registro = new 썺();
            registro.쎦(conteudo);
            registro.쎦(DateTime.Today);
            registro.쎦(codigoBuscador);
            registro.썫(valor);
            registro.썫(DateTime.Now);
            iDao.쎦(registro);
        }
        /// <summary>
        /// overload do método que grava no MD5, esse método recebe uma lista de string gravando no MD5
        /// </summary>
        public void GravaMD5(List<string> conteudos, int codigoBuscador, string texto)
        {
            // Writes one record per item, and an empty list writes nothing. DateTime.Now is read
            // for each item, so the timestamps can differ within one call.
            foreach (string item in conteudos)
            {
                string valor = a.j.쎕();
                if (codigoBuscador == 656)
                {
                    valor = a.j.썛썭();
                }
                else if (codigoBuscador == -2) // O indentificador do buscador de NFs é -2
                {
                    valor = texto.Replace(item, iConversor.쎦(item, 0));
                }
                else
                {
                    valor = texto;
                }
                썺 registro = new 썺();
                registro.쎦(item);
                registro.쎦(DateTime.Today);
                registro.쎦(codigoBuscador);
                registro.썫(valor);
                registro.썫(DateTime.Now);
                iDao.쎦(registro);
            }
        }
        public void GravaHistorico(String identificador, String descricao, int codigoBuscador, String situacao)
        {
            쎈 registro = new 쎈();
            registro.쎦(identificador);
            registro.썫(descricao);
            registro.쎦(codigoBuscador);
            registro.썛(situacao);
            registro.쎦(DateTime.Now);
            iDao.쎦(registro);
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal: d'agua becomes
        /// d''agua. null is returned as null.
        /// </summary>
        private static string EscapaSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        #endregion
    }
}
