// Stand-in do programa auxiliar do fabricante ImportacaoRegedit.exe, que grava a inicialização automática do
// Busca NF-e (FormAplicacao.AtivarServicoAutomatico). O argumento é "NOME|PASTA|modo" (MensagensArquivosTexto.eIniciarServico_*):
// com a pasta, grava em HKCU\Software\Microsoft\Windows\CurrentVersion\Run o valor NOME com o programa da pasta (cliente e
// escritório são o mesmo exe aqui); sem ela ("NOME|"), remove o valor. O registro é o do Mono (~/.mono/registry).
// Sai com 1 quando consegue, o código que o programa espera; com 0 quando não.
using System;
using System.IO;
using Microsoft.Win32;

namespace ImportacaoRegedit
{
    public static class Programa
    {
        public const string CHAVE_INICIALIZACAO = @"Software\Microsoft\Windows\CurrentVersion\Run";
        public const string PROGRAMA = "ImportacaoNFeBelmeLioCliente.exe";

        public static int Main(string[] asArgumentos)
        {
            string[] lsPartes = string.Join(" ", asArgumentos).Split('|');
            if (lsPartes[0].Trim() == "")
                return 0;
            try
            {
                using (RegistryKey loChave = Registry.CurrentUser.CreateSubKey(CHAVE_INICIALIZACAO))
                {
                    if (lsPartes.Length > 1 && lsPartes[1].Trim() != "")
                        loChave.SetValue(lsPartes[0], "\"" + Path.Combine(lsPartes[1], PROGRAMA) + "\"");
                    else
                        loChave.DeleteValue(lsPartes[0], false);
                }
                return 1;
            }
            catch (Exception loErro)
            {
                Console.Error.WriteLine(loErro.Message);
                return 0;
            }
        }
    }
}
