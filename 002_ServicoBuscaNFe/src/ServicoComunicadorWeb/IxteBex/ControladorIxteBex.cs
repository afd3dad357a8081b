/*
 * Keeps the last server reply in a static field shared by every instance and decides from its
 * codigo whether log writing should stop.
 */
using ServicoComunicadorWeb.ComunicacaoServidor;
using ServicoComunicadorWeb.ComunicadorWeb;
using Servico;

namespace ServicoComunicadorWeb.IxteBex
{
    public class ControladorIxteBex
    {
        // Código de Retorno que informa que NENHUMA empresa foi configurada para a instalação atual 
        // do Busca NFe.
        public const int RETORNO_NENHUMA_EMPRESA_CONFIGURADA = -999;

        /// <summary>
        /// This field is static, so assigning through any instance or the property replaces the
        /// reply for all.
        /// </summary>
        private static ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno jk;

        public static ServicoComunicadorWeb.ComunicacaoServidor.Dados.DadosRetorno iDadosRetorno
        {
            get { return jk; }
            set { jk = value; }
        }

        /// <summary>
        /// Returns true only for codigo -5, -3, -8 or -6. It returns false when no reply is stored,
        /// or for any other code, including RETORNO_NENHUMA_EMPRESA_CONFIGURADA.
        /// </summary>
        public bool isPararEscreverlog()
        {
            bool bResultado = false;
            if (iDadosRetorno != null)
            {
                if ((iDadosRetorno.codigo == -5) || (iDadosRetorno.codigo == -3) ||
                    (iDadosRetorno.codigo == -8) || (iDadosRetorno.codigo == -6))
                {
                    bResultado = true;
                }
                else
                {
                    bResultado = false;
                }
            }
            else
            {
                bResultado = false;
            }
            return bResultado;
        }
    }
}
