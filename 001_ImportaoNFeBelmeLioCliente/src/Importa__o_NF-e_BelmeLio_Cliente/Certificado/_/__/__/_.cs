/*
 * Result object returned by every method of CertificadoDigital. It holds a success flag, a
 * message, the exception's message and full details, a numeric code, and an untyped payload whose
 * type depends on the call: a temp path string, a byte array or a 랪. Each constructor fills a
 * subset of these fields. Fields it does not set keep their defaults, so success is false and the
 * code is 0 unless given.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using 랫;

namespace 랫 {
    public class RetornoCertificado	{
   
        private bool sucesso = false;
        private string mensagem;
        private string mensagemExcecao;
        private string detalhesExcecao;
        private int codigo;
        private object objeto;
        
        public bool IsSucesso() {
            return sucesso;
        }
        public void SetSucesso(bool valor) {
            sucesso = valor;
        }

        public string GetMensagem() {
            return mensagem;
        }
        public void SetMensagem(string valor) {
             mensagem = valor;
        }

        public string GetMensagemExcecao() {
            return mensagemExcecao;
        }
        public void SetMensagemExcecao(string valor) {
             mensagemExcecao = valor;
        }

        public string GetDetalhesExcecao() {
            return detalhesExcecao;
        }
        public void SetDetalhesExcecao(string valor) {
             detalhesExcecao = valor;
        }

        public int GetCodigo() {
            return codigo;
        }
        public void SetCodigo(int valor) {
             codigo = valor;
        }

        public object GetObjeto() {
            return objeto;
        }
        public void SetObjeto(object valor) {
             objeto = valor;
        }
        
        public RetornoCertificado() {
        }

        public RetornoCertificado(bool sucesso) {
            
            this.SetSucesso(sucesso);
        
        }

        public RetornoCertificado(bool sucesso, string mensagem) {
            
            this.SetSucesso(sucesso);
            this.SetMensagem(mensagem);
        
        }

        /// <summary>
        /// Used for failures or not-found results that have no exception, such as codes -1, -4 and
        /// -6.
        /// </summary>
        public RetornoCertificado(bool sucesso, string mensagem, int codigo) {
            
            this.SetSucesso(sucesso);
            this.SetMensagem(mensagem);
            this.SetCodigo(codigo);
        
        }

        /// <summary>
        /// excecao must not be null, because its Message is read directly here.
        /// </summary>
        public RetornoCertificado(bool sucesso, string mensagem, Exception excecao) {
            this.SetSucesso(sucesso);
            this.SetMensagem(mensagem);
            this.SetMensagemExcecao(excecao.Message);
            this.SetDetalhesExcecao(MontarDetalhesExcecao(excecao));
        }

        public RetornoCertificado(bool sucesso, string mensagem, Exception excecao, int codigo) {
            
            this.SetSucesso(sucesso);
            this.SetMensagem(mensagem);
            this.SetMensagemExcecao(excecao.Message);
            this.SetDetalhesExcecao(MontarDetalhesExcecao(excecao));
            this.SetCodigo(codigo);
        
        }

        /// <summary>
        /// Starts with the exception's ToString and appends each inner exception's ToString in
        /// order, separated by the text from b.af.럏럕(). For example, one inner exception gives
        /// outer + separator + inner. A null exception gives the text from b.af.렉랏().
        /// </summary>
        public static string MontarDetalhesExcecao(Exception excecao) {

            string detalhes;
            Exception interna = null;

            if (excecao != null) {

                detalhes = excecao.ToString();

                for (interna = excecao.InnerException; interna != null; interna = interna.InnerException)
                {

                    detalhes = detalhes + b.af.럏럕() + interna.ToString();

                }

            }
            else {

                detalhes = b.af.렉랏();

            }

            return detalhes;
        }
    }

}
