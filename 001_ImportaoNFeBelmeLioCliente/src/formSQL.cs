/*
 * Lets a user pick a .sql file and, in the default mode, decrypt it and run each command it holds
 * through the connection of the ControleBancoCW passed in. A hidden key chord on the path box
 * switches the single action button between executing, encrypting the file in place and decrypting
 * it in place, and iiAcao carries that mode to btnExecutar_Click. Encryption is AES in CBC mode
 * with PKCS7 padding over the file's ASCII bytes, stored as Base64, using the static IV and Key
 * shared by criptografa and descriptografa. File, crypto and database errors are caught and turned
 * into a false result, which the click handler reports as a generic error.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComunicadorWeb.ComunicadorWeb;
using System.Security.Cryptography;
using System.IO;
using ServicoComunicadorWeb;

namespace ComunicadorWeb.WebServiceFederal.Cliente
{
    public partial class formSQL : Form
    {
        /// <summary>
        /// Encoded as ASCII, so it must stay 16 characters to give the 16-byte IV that a 128-bit
        /// AES block needs.
        /// </summary>
        public static string IV = "1a1a1a1a1a1a1a1a";
        /// <summary>
        /// Encoded as ASCII, so it must stay 32 characters to give the 32-byte key that KeySize 256
        /// expects; changing it leaves files encrypted earlier unreadable.
        /// </summary>
        public static string Key = "1a1a1a1a1a1a1a1a1a1a1a1a1a1a1a1a";
        private const int EXECUTAR = 1, CRIPTOGRAFAR = 2, DESCRIPTOGRAFAR = 3;

        private ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW icControleBanco;

        /// <summary>
        /// Starts in EXECUTAR and is changed only by tbCaminhoArquivo_KeyDown.
        /// </summary>
        private int iiAcao = EXECUTAR;

        /// <summary>
        /// The ControleBancoCW is kept only for its iConexao, which executaComandos uses to run
        /// each command.
        /// </summary>
        public formSQL(ServicoComunicadorWeb.BancoComunicadorWeb.ControleBancoCW aControleBancoCW)
        {
            InitializeComponent();

            icControleBanco = aControleBancoCW;
        }

        private void btnSelecionarArquivo_Click(object sender, EventArgs e)
        {
            defineArquivo();
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///  Define o caminho do arquivo.
        /// </summary>
        private void defineArquivo()
        {
            OpenFileDialog caixaCaminho = new OpenFileDialog();

            caixaCaminho.Title = "Selecione um arquivo";
            caixaCaminho.InitialDirectory = @"C:\";
            caixaCaminho.Filter = "SQL files(*.sql)|*.sql";
            caixaCaminho.FilterIndex = 2;
            caixaCaminho.RestoreDirectory = true;

            // The path is written only on OK, so cancelling keeps whatever was typed in the box.
            if (caixaCaminho.ShowDialog() == DialogResult.OK)
            {
                tbCaminhoArquivo.Text = caixaCaminho.FileName;
            }
        }

        /// <summary>
        /// Evento do botão Executar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExecutar_Click(object sender, EventArgs e)
        {
            bool lbSucesso = false;
            string lsDecrypted = "";

            // Checked before every mode, so the helpers never see a missing file; they still catch
            // other IO errors themselves.
            if (File.Exists(tbCaminhoArquivo.Text))
            {
                switch (iiAcao)
                {
                    case EXECUTAR:
                        lbSucesso = executaComandos();
                        break;
                    case CRIPTOGRAFAR:
                        lbSucesso = criptografaArquivo();
                        break;
                    case DESCRIPTOGRAFAR:
                        // Passing true writes the decrypted text back over the file.
                        lbSucesso = descriptografaArquivo(ref lsDecrypted, true);
                        break;
                }

                // Every helper returns false on any caught exception, so the user sees only this
                // generic message, not the cause.
                if (lbSucesso)
                {
                    MensagensUtils.exibeMensagemInformacao("Ação executada com sucesso!", "Sucesso");
                }
                else
                {
                    MensagensUtils.exibeMensagemErro("Ocorreu um erro inesperado!");
                }
            }
            else
            {
                MensagensUtils.exibeMensagemAviso("Arquivo inexistente!");
            }
        }

        /// <summary>
        /// Executa os comandos SQL.
        /// </summary>
        private bool executaComandos()
        {
            bool lbSucesso = false;
            string lsDecrypted = "";
            string[] laComandos;
            string lsComando = "";

            try
            {
                // Passing false keeps the file encrypted on disk. A file that isCriptografado
                // treats as plain SQL makes this return false, so no command runs and the click
                // shows an error.
                if (descriptografaArquivo(ref lsDecrypted, false))
                {
                    // Line breaks are removed and commands are separated only by '~'; e.g. "UPDATE
                    // A SET X=1~\r\nCOMMIT;~" yields "UPDATE A SET X=1", "COMMIT;" and an empty
                    // string.
                    lsDecrypted = lsDecrypted.Replace("\r", "").Replace("\n", "");
                    laComandos = lsDecrypted.Split(new char[] { '~', });

                    if (laComandos.Length > 0)
                    {
                        for (int li = 0; li < laComandos.Length; li++)
                        {
                            lsComando = laComandos[li];

                            if (isComandoValido(lsComando))
                            {
                                // Commands run one at a time in file order; lbSucesso turns true
                                // once any runs, so a file holding only COMMIT or blank entries
                                // returns false, and an exception stops the loop at that command
                                // and makes the result false.
                                icControleBanco.iConexao.executaSQL(lsComando);
                                lbSucesso = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                lbSucesso = false;
            }

            return lbSucesso;
        }

        /// <summary>
        /// Verifica se o comando é um SQL válido.
        /// </summary>
        private bool isComandoValido(string asSQL)
        {
            bool lbValido = true;

            // E.g. "commit;" upper-cased without semicolons equals COMMIT and is skipped, as is an
            // entry of only whitespace.
            if ((asSQL.ToUpper().Replace(";", "") == "COMMIT") || asSQL.Trim() == "")
                lbValido = false;

            return lbValido;
        }

        /// <summary>
        /// Criptografa as informações.
        /// </summary>
        /// <param name="decrypted"></param>
        /// <returns></returns>
        public static string criptografa(string decrypted)
        {
            // Text is read as ASCII bytes, the same encoding descriptografa uses to rebuild the
            // string.
            byte[] toEncryptArray = System.Text.Encoding.ASCII.GetBytes(decrypted);

            AesCryptoServiceProvider aesProvider = new AesCryptoServiceProvider();
            aesProvider.BlockSize = 128;
            aesProvider.KeySize = 256;
            aesProvider.IV = System.Text.Encoding.ASCII.GetBytes(formSQL.IV);
            aesProvider.Key = System.Text.Encoding.ASCII.GetBytes(formSQL.Key);
            aesProvider.Padding = PaddingMode.PKCS7;
            aesProvider.Mode = CipherMode.CBC;

            // TransformFinalBlock handles the whole input at once, padding with PKCS7 to a
            // multiple of 16 bytes; e.g. 20 bytes of SQL become 32 bytes of ciphertext and 44
            // Base64 characters.
            ICryptoTransform cryptoTransform = aesProvider.CreateEncryptor(aesProvider.Key, aesProvider.IV);
            byte[] resultArray = cryptoTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            cryptoTransform.Dispose();

            return (Convert.ToBase64String(resultArray));
        }

        /// <summary>
        /// Descriptografa informações.
        /// </summary>
        /// <param name="encrypted"></param>
        /// <returns></returns>
        public static string descriptografa(string encrypted)
        {
            // Throws FormatException if the text is not Base64, and decryption throws if the
            // padding does not check out; descriptografaArquivo catches both as a false result.
            byte[] toEncryptArray = Convert.FromBase64String(encrypted);

            AesCryptoServiceProvider aesProvider = new AesCryptoServiceProvider();
            aesProvider.BlockSize = 128;
            aesProvider.KeySize = 256;
            aesProvider.IV = System.Text.Encoding.ASCII.GetBytes(IV);
            aesProvider.Key = System.Text.Encoding.ASCII.GetBytes(Key);
            aesProvider.Padding = PaddingMode.PKCS7;
            aesProvider.Mode = CipherMode.CBC;

            ICryptoTransform cryptoTransform = aesProvider.CreateDecryptor(aesProvider.Key, aesProvider.IV);
            byte[] resultArray = cryptoTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            cryptoTransform.Dispose();
            return System.Text.Encoding.ASCII.GetString(resultArray);
        }

        /// <summary>
        /// Criptografa o arquivo.
        /// </summary>
        private bool criptografaArquivo()
        {
            bool lbSucesso;

            try
            {
                string lsCaminhoArquivo = tbCaminhoArquivo.Text;
                string lsSQL = File.ReadAllText(lsCaminhoArquivo);
                string lsCriptografado = criptografa(lsSQL);

                // Overwrites the selected file with the Base64 text in place.
                File.WriteAllText(lsCaminhoArquivo, lsCriptografado);

                lbSucesso = true;
            }
            catch (Exception)
            {
                lbSucesso = false;
            }

            return lbSucesso;
        }

        /// <summary>
        /// Descriptografa o arquivo.
        /// </summary>
        private bool descriptografaArquivo(ref string asDecrypted, bool abGravarArquivo = true)
        {
            bool lbSucesso = false;

            try
            {
                string lsCaminhoArquivo = tbCaminhoArquivo.Text;
                string lsSQL = File.ReadAllText(lsCaminhoArquivo);

                // Only text that isCriptografado accepts is decrypted; plain SQL leaves
                // asDecrypted unchanged and the result false.
                if (isCriptografado(lsSQL))
                {
                    asDecrypted = descriptografa(lsSQL);
                    if (abGravarArquivo)
                    {
                        File.WriteAllText(lsCaminhoArquivo, asDecrypted);
                    }
                    lbSucesso = true;
                }
            }
            catch (Exception)
            {
                lbSucesso = false;
            }

            return lbSucesso;
        }

        /// <summary>
        /// Verifica se a informação está criptografada.
        /// </summary>
        private bool isCriptografado(string asTexto)
        {
            bool lbCriptografado = true;

            asTexto = asTexto.ToUpper();
            // Detection is by keyword: upper-cased text containing any of these four words counts
            // as plain SQL, anything else as encrypted; e.g. "delete from t" is plain.
            if (asTexto.Contains("INSERT") || asTexto.Contains("UPDATE") || asTexto.Contains("DELETE") || asTexto.Contains("SELECT"))
            {
                lbCriptografado = false;
            }

            return lbCriptografado;
        }

        #region Eventos KeyDown
        private void formSQL_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void tbCaminhoArquivo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+Alt+C toggles between executing and encrypting when
            // ControleINI.isCriptoSQL allows it; pressed in decrypt mode it returns to EXECUTAR
            // instead of switching to encrypt.
            if (e.Control && e.Shift && e.Alt && e.KeyCode == Keys.C)
            {
                if (ControleINI.isCriptoSQL())
                {
                    if (iiAcao == EXECUTAR)
                    {
                        labelCaminhoArquivo.Text = "Caminho e nome do arquivo a ser criptografado:";
                        btnExecutar.Text = "Criptografar";
                        iiAcao = CRIPTOGRAFAR;
                    }
                    else
                    {
                        labelCaminhoArquivo.Text = "Caminho e nome do arquivo a ser executado:";
                        btnExecutar.Text = "Executar";
                        iiAcao = EXECUTAR;
                    }
                }
            }
            else if (e.Control && e.Shift && e.Alt && e.KeyCode == Keys.D)
            {
                if (ControleINI.isDescriptoSQL())
                {
                    if (iiAcao == EXECUTAR)
                    {
                        labelCaminhoArquivo.Text = "Caminho e nome do arquivo a ser descriptografado:";
                        btnExecutar.Text = "Descriptografar";
                        iiAcao = DESCRIPTOGRAFAR;
                    }
                    else
                    {
                        labelCaminhoArquivo.Text = "Caminho e nome do arquivo a ser executado:";
                        btnExecutar.Text = "Executar";
                        iiAcao = EXECUTAR;
                    }
                }
            }
        }
        #endregion
    }
}
