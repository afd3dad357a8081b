using System;

namespace ServicoComunicadorWeb.Utilitarios
{
    public static class Util
    {
        /// <summary>
        /// Registra a mensagem no log de erros da aplicacao
        /// </summary>
        public static void logar(string asMensagem)
        {
            ControleLog.inserirLogException(asMensagem);
        }
    }
}
