using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using 랫;

namespace 랫
{
    internal class Ini
    {
        private string ini_nome;
        private readonly string ExeNome = "";


        public Ini(string ini_nome = null)
        {
            ExeNome = Assembly.GetExecutingAssembly().GetName().Name;
            // A relative name, including the default one, is resolved against the current working
            // directory by FileInfo.
            this.ini_nome = ini_nome ?? ExeNome + b.af.럏랢();
            this.ini_nome = new FileInfo(this.ini_nome).FullName.ToString();
        }

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string Section, string Key, string Default,
            StringBuilder RetVal, int Size, string FilePath);

        /// <summary>
        ///     Carrega uma string a partir de uma chave e seção
        /// </summary>
        /// <param name="key">Chave da Seção</param>
        /// <param name="section">Seção desejada</param>
        /// <returns>valor da chave</returns>
        public string Ler(string key, string section = null)
        {
            // The buffer holds 255 characters including the terminator, so values longer than 254
            // characters come back cut short.
            var 
                retVal = new StringBuilder(255);
            // The section defaults to the assembly name, as in Gravar.
            GetPrivateProfileString(section ?? ExeNome, key, b.af.랿(), retVal, 255, ini_nome);
            return retVal.ToString();
        }

        /// <summary>
        ///     Grava uma chave em uma seção desejada
        /// </summary>
        /// <param name="key">Chave</param>
        /// <param name="value">Valor</param>
        /// <param name="section">Seção</param>
        public void Gravar(string key, string value, string section = null)
        {
            WritePrivateProfileString(section ?? ExeNome, key, value, ini_nome);
        }

        /// <summary>
        ///     Apaga o valor de Chave desejada
        /// </summary>
        /// <param name="Key">Chave</param>
        /// <param name="Section">Seção da chave</param>
        public void ApagarChave(string Key, string Section = null)
        {
            // Writing a null value makes WritePrivateProfileString delete the key.
            Gravar(Key, null, Section ?? ExeNome);
        }

        /// <summary>
        ///     Aoga uma seção do INI
        /// </summary>
        /// <param name="Section">Seção</param>
        public void ApagarSecao(string Section = null)
        {
            // A null key makes WritePrivateProfileString delete the whole section.
            Gravar(null, null, Section ?? ExeNome);
        }

        /// <summary>
        ///     Verifica a existência da chave e seção
        /// </summary>
        /// <param name="Key">Chave</param>
        /// <param name="Section">Seção da chave</param>
        /// <returns>true/false</returns>
        public bool ExisteChave(string Key, string Section = null)
        {
            // Existence is judged only by the length of what Ler returns, so a key holding an
            // empty value counts as missing.
            return Ler(Key, Section).Length > 0;
        }
    }
}
