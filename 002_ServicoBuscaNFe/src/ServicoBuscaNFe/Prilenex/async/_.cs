/*
 * Wraps an X509 certificate through 썰, adding the inscription number derived at load time and a
 * signing flag, each with a getter and setter. The constructor stores the display name in the
 * inherited 쎖쌭.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ConexoesDBODBC;

namespace 쎦
{
    public class 썹 : 썰 {
        private String inscricao;
        private bool podeAssinar;
        public 썹(X509Certificate2 certificado, String inscricaoCertificado, bool assina, String nome) : base(certificado) { inscricao = inscricaoCertificado; podeAssinar = assina; 쎖쌭 = nome; }
        public String 쎦() { return inscricao; }
        public void 쎦(String valor) { inscricao = valor; }
        public bool 썫() { return podeAssinar; }
        public void 쎦(bool valor) { podeAssinar = valor; }
    }
}
