/*
 * Holds one downloadable file's name, link, version and downloaded flag; the empty constructor
 * leaves all four at their defaults.
 */
namespace ServicoComunicadorWeb.AutoUpdate
{
    public class DadosArquivoDownload
    {
        public string NomeArquivo { get; set; }

        public string Link { get; set; }

        public string Versao { get; set; }

        public bool Baixado { get; set; }

        public DadosArquivoDownload()
        { 
        }
    }
   
}
