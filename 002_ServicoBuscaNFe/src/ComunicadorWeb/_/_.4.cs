/*
 * Reads, writes and tests string values under the LocalMachine or CurrentUser registry hive,
 * selected by the integer codes RAIZ_LOCAL_MACHINE (1) and RAIZ_CURRENT_USER (2), with
 * LocalMachine as the default. Any other code opens no key: ExisteValor then answers false,
 * LerValor returns null and GravarValor writes nothing. Access denials are logged through
 * Log.GravarSistema instead of being thrown.
 */
using Microsoft.Win32;
using System;

namespace ComunicadorWeb
{
    public static class RegistroWindows
    {
        public const string CHAVE_WEBSERVICE_BELMELIO = @"SOFTWARE\ZenreTro Ltda.\WebServiceBelmeLio";
        public const string CHAVE_CONFIGURAR_AMBIENTE = @"SOFTWARE\ZenreTro Ltda.\configurar_ambiente";
        public const int RAIZ_LOCAL_MACHINE = 1;
        public const int RAIZ_CURRENT_USER = 2;

        /// <summary>
        /// Maps a hive code to its display name; any other code yields Textos.TextoVazio.
        /// </summary>
        private static string NomeRaiz(int raiz)
        {
            string nome = Textos.TextoVazio();

            switch (raiz)
            {
                case RAIZ_LOCAL_MACHINE:
                    nome = Textos.NomeRaizLocalMachine();
                    break;
                case RAIZ_CURRENT_USER:
                    nome = Textos.NomeRaizCurrentUser();
                    break;
            }

            return nome;
        }

        public static bool ExisteValor(string chave, string nome, int raiz = RAIZ_LOCAL_MACHINE)
        {
            bool existe = false;

            RegistryKey chaveRegistro = null;

            switch (raiz)
            {
                case RAIZ_LOCAL_MACHINE:
                    // OpenSubKey opens the key read-only and returns null when the key is missing,
                    // which leaves existe false.
                    chaveRegistro = Registry.LocalMachine.OpenSubKey(chave);
                    break;
                case RAIZ_CURRENT_USER:
                    chaveRegistro = Registry.CurrentUser.OpenSubKey(chave);
                    break;
            }

            if (chaveRegistro != null)
            {
                existe = (chaveRegistro.GetValue(nome) != null);
            }

            return existe;
        }

        /// <summary>
        /// CreateSubKey opens the key for writing, creating it and any missing parents. The method
        /// returns false only on UnauthorizedAccessException; other exceptions reach the caller,
        /// and an unknown hive code still returns true.
        /// </summary>
        public static bool GravarValor(string chave, string nome, string valor, int raiz = RAIZ_LOCAL_MACHINE)
        {
            RegistryKey chaveRegistro = null;

            try
            {
                switch (raiz)
                {
                    case RAIZ_LOCAL_MACHINE:
                        chaveRegistro = Registry.LocalMachine.CreateSubKey(chave);
                        break;
                    case RAIZ_CURRENT_USER:
                        chaveRegistro = Registry.CurrentUser.CreateSubKey(chave);
                        break;
                }

                if (chaveRegistro != null)
                {
                    chaveRegistro.SetValue(nome, valor);
                    chaveRegistro.Close();
                }
            }
            catch (UnauthorizedAccessException excecao)
            {
                Log.GravarSistema(Textos.MsgSemPermissaoGravarRegistro() + excecao.Message);
                return false;
            }

            return true;
        }

        public static string LerValor(string chave, string nome, int raiz = RAIZ_LOCAL_MACHINE)
        {
            string valor = null;
            RegistryKey chaveRegistro = null;

            try
            {
                switch (raiz)
                {
                    case RAIZ_LOCAL_MACHINE:
                        chaveRegistro = Registry.LocalMachine.OpenSubKey(chave);
                        break;
                    case RAIZ_CURRENT_USER:
                        chaveRegistro = Registry.CurrentUser.OpenSubKey(chave);
                        break;
                }

                // ExisteValor opens its own copy of the key, so chaveRegistro is dereferenced only
                // after that check has found the value; otherwise valor stays null.
                if (ExisteValor(chave, nome, raiz))
                {
                    // Convert.ToString turns non-string registry data, such as a DWORD, into text;
                    // the empty-text default covers a value that disappears between the two reads.
                    valor = Convert.ToString(chaveRegistro.GetValue(nome, Textos.TextoVazio()));
                }
            }
            catch (UnauthorizedAccessException excecao)
            {
                Log.GravarSistema(Textos.MsgSemPermissaoLerRegistro() + excecao.Message);
            }
            finally
            {
                // The key opened here is closed whether or not the read succeeded.
                if (chaveRegistro != null)
                {
                    chaveRegistro.Close();
                }
            }

            return valor;
        }
    }
}
