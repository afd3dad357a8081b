/*
 * Holds process-wide settings as static members: fixed version and key constants, plus mutable
 * strings and on/off flags that callers assign and later read. Nothing here sets the properties,
 * so each stays null or false until some caller assigns it, and a read before that assignment sees
 * the default. Two methods compare a value read through Utils.getValorContabilINI against a fixed
 * value and return true on a match. Two more members build text by joining pieces from a.j with
 * machine details. A marker attribute with no data closes the file.
 */
using System;
using System.Linq;
using System.Text;
using Uteis;
using Uteis.Comum;

namespace ServicoNFe
{
    /// <summary>
    /// Every member is static, so one set of values is shared by all code in the process, and a
    /// change made anywhere is seen everywhere.
    /// </summary>
    public static class VersaoBinarios
    {
        /// <summary>
        /// Unlike the other settings, this is a bare public field with no property around it, and
        /// it starts as false.
        /// </summary>
        public static bool Servidor;

        /// <summary>
        /// Being const, these strings are copied into each referencing assembly at compile time, so
        /// a change here takes effect there only after those assemblies are rebuilt.
        /// </summary>
        public const string Key_TIPO = "USUARIO_BELMELIO";
        public const string Key_PASS = "PORTALFEDPASSWORDSISDBA";
        public const string Key_PASS_VENDOR = "BUSDOMPASSWORDSISDBA";

        /// <summary>
        /// The version is kept as a string and the revision as an int, so callers must format or
        /// compare them separately.
        /// </summary>
        public const string Versao_Servico = "7.11";
        public const Int32 Revisao_Servico = 11;
        private static string appName;
        public static string AppName
        {
            get { return appName; }
            set { appName = value; }
        }
        private static string email;
        public static string emailDev
        {
            get { return email; }
            set { email = value; }
        }
        private static string emailInfo;
        public static string Email_Info
        {
            get { return emailInfo; }
            set { emailInfo = value; }
        }
        private static string serverSenha;
        public static string Server_Senha
        {
            get { return serverSenha; }
            set { serverSenha = value; }
        }
        private static string smptServer;
        public static string Smpt_Server
        {
            get { return smptServer; }
            set { smptServer = value; }
        }
        private static string titulo;
        public static string Titulo
        {
            get { return titulo; }
            set { titulo = value; }
        }
        private static string getDadosRFB;
        public static string Get_DadosRFB
        {
            get { return getDadosRFB; }
            set { getDadosRFB = value; }
        }
        private static string cnpjPortal;
        public static string Cnpj_Portal
        {
            get { return cnpjPortal; }
            set { cnpjPortal = value; }
        }
        private static string userNamePortal;
        public static string UserName_Portal
        {
            get { return userNamePortal; }
            set { userNamePortal = value; }
        }
        private static bool banco;
        public static bool BANCO
        {
            get { return banco; }
            set { banco = value; }
        }
        private static bool debugamTEF;
        public static bool DebugaMTEF
        {
            get { return debugamTEF; }
            set { debugamTEF = value; }
        }
        private static bool listarPastas;
        public static bool ListarPastas
        {
            get { return listarPastas; }
            set { listarPastas = value; }
        }
        private static bool enviaEmail;
        public static bool EnviaEmail
        {
            get { return enviaEmail; }
            set { enviaEmail = value; }
        }
        private static bool enviaEmailWebserver;
        public static bool EnviaEmailWebserver
        {
            get { return enviaEmailWebserver; }
            set { enviaEmailWebserver = value; }
        }
        private static bool enviaEmailNFSe;
        public static bool EnviaEmailNFSe
        {
            get { return enviaEmailNFSe; }
            set { enviaEmailNFSe = value; }
        }
        private static bool enviarTodosEmails;
        public static bool EnviarTodosEmails
        {
            get { return enviarTodosEmails; }
            set { enviarTodosEmails = value; }
        }
        private static bool geraNFSe;
        public static bool GeraNFSe
        {
            get { return geraNFSe; }
            set { geraNFSe = value; }
        }
        private static bool geraNFe;
        public static bool GeraNFe
        {
            get { return geraNFe; }
            set { geraNFe = value; }
        }
        private static bool geraNFCe;
        public static bool GeraNFCe
        {
            get { return geraNFCe; }
            set { geraNFCe = value; }
        }
        private static bool rodarTestes;
        public static bool RodarTestes
        {
            get { return rodarTestes; }
            set { rodarTestes = value; }
        }
        private static bool webServer;
        public static bool WebServer
        {
            get { return webServer; }
            set { webServer = value; }
        }
        private static string identificador;
        public static string Identificador
        {
            get { return identificador; }
            set { identificador = value; }
        }
        private static bool verificarDATABASE;
        public static bool VerificarDATABASE
        {
            get { return verificarDATABASE; }
            set { verificarDATABASE = value; }
        }
        private static bool enviaWorkFlow;
        public static bool EnviaWorkFlow
        {
            get { return enviaWorkFlow; }
            set { enviaWorkFlow = value; }
        }
        /// <summary>
        /// Stored as text with no parsing here, so each caller must convert it and handle null or
        /// non-numeric values itself.
        /// </summary>
        private static string timeOut;
        public static string TimeOut
        {
            get { return timeOut; }
            set { timeOut = value; }
        }
        /// <summary>
        /// Passes two values from a.j to Utils.getValorContabilINI and compares the result with a
        /// third a.j value, returning true only when Utils.compararString reports 0.
        /// </summary>
        public static bool ProducaoRFB()
        {
            return Utils.compararString(Utils.getValorContabilINI(a.j.쎦(), a.j.썫()), a.j.썛()) == 0;
        }

        /// <summary>
        /// Uses the same comparison target as ProducaoRFB and differs only in the two arguments
        /// passed to the INI lookup, so the two can disagree.
        /// </summary>
        public static bool ProducaoRFBContabilidade()
        {
            return Utils.compararString(Utils.getValorContabilINI(a.j.쎍(), a.j.쎖()), a.j.썛()) == 0;
        }

        /// <summary>
        /// Rebuilt on every read, so it always reflects the current Identificador. C# concatenation
        /// treats null as empty, so an unset Identificador leaves an empty gap between its
        /// neighbouring pieces rather than throwing.
        /// </summary>
        public static string DadosMaquina
        {
            get
            {
                return a.j.쌭() + Environment.OSVersion.ToString() + a.j.쎥() + Environment.MachineName + a.j.쌮() + Identificador + a.j.썼();
            }
        }

        /// <summary>
        /// Joins nine pieces in a fixed order and builds a new string on each call. a.j.썤 is
        /// appended twice, at the second and sixth positions, so reordering the calls changes the
        /// result.
        /// </summary>
        public static string getTexto()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(a.j.썝());
            sb.Append(a.j.썤());
            sb.Append(a.j.썙());
            sb.Append(a.j.쎙());
            sb.Append(a.j.썴());
            sb.Append(a.j.썤());
            sb.Append(a.j.쌵());
            sb.Append(a.j.썒());
            sb.Append(a.j.쎗());
            return sb.ToString();
        }
    }

    /// <summary>
    /// Has no members, so only its presence matters. It can be placed on an assembly, class or
    /// method, and the default AttributeUsage settings allow one use per target, inherited by
    /// derived classes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class Marcador : Attribute
    {
        public Marcador()
            : base()
        {
        }
    }
}
