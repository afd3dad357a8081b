// Stand-in para os servidores do fabricante (gerenciador de conexões e servidor de notas), para
// execuções locais e testes: o estado guardado por código de identificação do escritório.
// Fica em memória e é gravado em PASTA/estado.xml a cada alteração, para sobreviver a um reinício.
// PASTA/<codigoIdentificador>/empresas.xml, quando existe, semeia a lista de empresas desse escritório
// no mesmo formato que o escritório envia em CARREGAR_EMPRESAS (elementos <empresa> dentro de
// <ListaEmpresas>, sozinho ou dentro de um <dadosRequisicaoCliente>); é relido quando o arquivo muda.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;

namespace ServidorBuscaNFe
{
    /// <summary>
    /// Nota enviada por um cliente e guardada até o escritório baixá-la.
    /// </summary>
    public class NotaGuardada
    {
        [XmlAttribute]
        public long sequencia { get; set; }

        public string cnpj { get; set; }

        public string chaveNota { get; set; }

        public int tipoNota { get; set; }

        public int situacaoNota { get; set; }

        public int modeloNota { get; set; }

        /// <summary>
        /// Conteúdo como o cliente enviou: XML da nota compactado (gzip) e em base64.
        /// </summary>
        public string conteudo { get; set; }

        public DateTime recebidaEm { get; set; }

        /// <summary>
        /// Ordem da última entrega ao escritório (BAIXAR_NOTA); 0 = ainda não entregue.
        /// </summary>
        public long ordemEntrega { get; set; }

        public bool baixada { get; set; }

        public DateTime baixadaEm { get; set; }

        public bool isMesmaNota(string asCNPJ, string asChaveNota, int aiTipoNota, int aiSituacaoNota)
        {
            return cnpj == asCNPJ && chaveNota == asChaveNota && tipoNota == aiTipoNota && situacaoNota == aiSituacaoNota;
        }
    }

    /// <summary>
    /// Escritório conhecido pelos servidores, pelo seu código de identificação.
    /// </summary>
    public class EscritorioServidor
    {
        [XmlAttribute]
        public long codigoIdentificador { get; set; }

        public long numeroSerie { get; set; }

        public string versao { get; set; }

        public long quantidadeEmpresas { get; set; }

        /// <summary>
        /// Identificado no gerenciador (ESCRITORIO_IDENTIFICAR_SERVIDOR ou keep-alive) e não removido.
        /// </summary>
        public bool ativoGerenciador { get; set; }

        /// <summary>
        /// Em contato com o servidor de notas e não removido.
        /// </summary>
        public bool ativoServidor { get; set; }

        public DateTime ultimoContato { get; set; }

        /// <summary>
        /// Se a lista de empresas já foi recebida (do escritório ou do arquivo de semente), mesmo vazia.
        /// </summary>
        public bool empresasRecebidas { get; set; }

        /// <summary>
        /// Data (ticks UTC) do empresas.xml da semente já carregado, para reler só quando o arquivo muda.
        /// </summary>
        public long dataArquivoEmpresas { get; set; }

        [XmlArray("ListaEmpresas")]
        [XmlArrayItem(typeof(DadosEmpresa), ElementName = "empresa")]
        public List<DadosEmpresa> empresas { get; set; } = new List<DadosEmpresa>();

        [XmlArray("notas")]
        [XmlArrayItem("nota")]
        public List<NotaGuardada> notas { get; set; } = new List<NotaGuardada>();

        public DadosEmpresa getEmpresa(string asCNPJ)
        {
            return empresas.Find(loEmpresa => loEmpresa.cnpj == asCNPJ);
        }
    }

    [XmlRoot("estadoServidorBuscaNFe")]
    public class EstadoServidor
    {
        public const string ARQUIVO_ESTADO = "estado.xml";
        public const string ARQUIVO_EMPRESAS = "empresas.xml";

        [XmlElement("proximaSequencia")]
        public long ilProximaSequencia { get; set; } = 1;

        [XmlElement("proximaEntrega")]
        public long ilProximaEntrega { get; set; } = 1;

        [XmlElement("escritorio")]
        public List<EscritorioServidor> escritorios { get; set; } = new List<EscritorioServidor>();

        [XmlIgnore]
        public string isPasta { get; private set; }

        /// <summary>
        /// Lê o estado gravado na pasta (ou começa vazio) e carrega as sementes de empresas que houver.
        /// </summary>
        public static EstadoServidor carregar(string asPasta)
        {
            EstadoServidor loEstado;
            string lsArquivo = Path.Combine(asPasta, ARQUIVO_ESTADO);

            if (File.Exists(lsArquivo))
            {
                XmlSerializer loSerializador = new XmlSerializer(typeof(EstadoServidor));
                using (XmlReader loLeitor = XmlReader.Create(lsArquivo, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    loEstado = (EstadoServidor)loSerializador.Deserialize(loLeitor);
                }
            }
            else
            {
                loEstado = new EstadoServidor();
            }

            loEstado.isPasta = asPasta;

            foreach (string lsSubpasta in Directory.GetDirectories(asPasta))
            {
                long llCodigo;
                if (long.TryParse(Path.GetFileName(lsSubpasta), out llCodigo) && llCodigo > 0
                    && File.Exists(Path.Combine(lsSubpasta, ARQUIVO_EMPRESAS)))
                {
                    loEstado.getEscritorio(llCodigo, true);
                }
            }

            loEstado.gravar();

            return loEstado;
        }

        /// <summary>
        /// Escritório do código; com abCriar, cria-o se ainda não existe. Antes de devolver, relê a
        /// semente de empresas do escritório se o arquivo mudou desde a última leitura.
        /// </summary>
        public EscritorioServidor getEscritorio(long alCodigoIdentificador, bool abCriar)
        {
            EscritorioServidor loEscritorio = escritorios.Find(loItem => loItem.codigoIdentificador == alCodigoIdentificador);
            string lsSemente = Path.Combine(isPasta, Convert.ToString(alCodigoIdentificador), ARQUIVO_EMPRESAS);
            bool lbTemSemente = alCodigoIdentificador > 0 && File.Exists(lsSemente);

            if (loEscritorio == null && (abCriar || lbTemSemente))
            {
                loEscritorio = new EscritorioServidor { codigoIdentificador = alCodigoIdentificador };
                escritorios.Add(loEscritorio);
            }

            if (loEscritorio != null && lbTemSemente)
            {
                long llDataArquivo = File.GetLastWriteTimeUtc(lsSemente).Ticks;
                if (llDataArquivo != loEscritorio.dataArquivoEmpresas)
                {
                    loEscritorio.empresas = lerEmpresas(lsSemente);
                    loEscritorio.empresasRecebidas = true;
                    loEscritorio.quantidadeEmpresas = loEscritorio.empresas.Count;
                    loEscritorio.dataArquivoEmpresas = llDataArquivo;
                    Console.WriteLine("Escritório " + alCodigoIdentificador + ": " + loEscritorio.empresas.Count + " empresa(s) lidas de " + lsSemente);
                    gravar();
                }
            }

            return loEscritorio;
        }

        /// <summary>
        /// Lê os elementos empresa do arquivo, em qualquer nível (ListaEmpresas ou dadosRequisicaoCliente).
        /// </summary>
        public static List<DadosEmpresa> lerEmpresas(string asArquivo)
        {
            List<DadosEmpresa> llEmpresas = new List<DadosEmpresa>();
            XmlDocument loDocumento = new XmlDocument { XmlResolver = null };
            loDocumento.Load(asArquivo);

            List<XmlElement> llElementos = new List<XmlElement>();
            if (loDocumento.DocumentElement.LocalName == "empresa")
            {
                llElementos.Add(loDocumento.DocumentElement);
            }

            foreach (XmlElement loElemento in loDocumento.DocumentElement.GetElementsByTagName("empresa"))
            {
                llElementos.Add(loElemento);
            }

            foreach (XmlElement loElemento in llElementos)
            {
                llEmpresas.Add(DadosXML.fromXML<DadosEmpresa>(loElemento.OuterXml));
            }

            return llEmpresas;
        }

        /// <summary>
        /// Grava o estado num arquivo temporário e o põe no lugar do anterior.
        /// </summary>
        public void gravar()
        {
            string lsArquivo = Path.Combine(isPasta, ARQUIVO_ESTADO);
            string lsTemporario = lsArquivo + ".tmp";
            XmlSerializer loSerializador = new XmlSerializer(typeof(EstadoServidor));

            using (XmlWriter loEscritor = XmlWriter.Create(lsTemporario, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
            {
                loSerializador.Serialize(loEscritor, this);
            }

            if (File.Exists(lsArquivo))
            {
                File.Replace(lsTemporario, lsArquivo, null);
            }
            else
            {
                File.Move(lsTemporario, lsArquivo);
            }
        }
    }
}
