/*
 * Writes a message to the database by building one SQL statement from today's date, the current
 * time and the message, then running it through acessoDados.
 */
using System;
using System.Windows.Forms;

namespace 쎦
{
    public class 썍
    {
        private 쌬 acessoDados;

        public 썍(ConexoesDBODBC.ConexaoBanco conexaoPadrao)
        {
            acessoDados = new 쌬(conexaoPadrao);
        }

        public void 쎦(string Msg)
        {
            string _data = DateTime.Today.ToString(a.j.썛쎂());
            string _hora = DateTime.Now.ToString(a.j.썛썇());
            // Single quotes in Msg are doubled so they stay inside the SQL literal; a null Msg
            // adds nothing to the text.
            string VarInformacoes = a.j.썛썉() + _data + a.j.썛쌸() + _hora + a.j.썛쌸() + (Msg == null ? null : Msg.Replace("'", "''")) + a.j.썛썣();

            acessoDados.쎦().executaSQL(VarInformacoes);
        }
    }
}
