namespace ComunicadorWeb.Controles
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Outra instância da aplicação em execução nesta estação. No Mono todo programa .NET roda como o processo "mono",
    /// e o nome do processo não distingue a aplicação: as outras instâncias são procuradas pela linha de comando
    /// (/proc/[pid]/cmdline), que contém o executável da aplicação.
    /// </summary>
    public static class ControleInstancia
    {
        public static bool existeOutraInstancia()
        {
            Assembly loAplicacao = Assembly.GetEntryAssembly();
            if (Type.GetType("Mono.Runtime") == null || loAplicacao == null || !Directory.Exists("/proc"))
                return false;

            string lsExecutavel = Path.GetFileName(loAplicacao.Location);
            int liProcessoAtual = Process.GetCurrentProcess().Id;

            foreach (string lsPasta in Directory.GetDirectories("/proc"))
            {
                int liProcesso;
                if (!int.TryParse(Path.GetFileName(lsPasta), out liProcesso) || liProcesso == liProcessoAtual)
                    continue;
                try
                {
                    foreach (string lsArgumento in File.ReadAllText(Path.Combine(lsPasta, "cmdline")).Split('\0'))
                    {
                        if (lsArgumento.Length > 0 && Path.GetFileName(lsArgumento) == lsExecutavel)
                            return true;
                    }
                }
                catch (Exception)
                {
                    // processo terminou durante a leitura
                }
            }
            return false;
        }
    }
}
