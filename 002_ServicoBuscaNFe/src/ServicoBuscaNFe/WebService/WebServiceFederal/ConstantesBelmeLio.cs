/*
 * Holds the shared codes, XML tag names, user messages, file names, timer lengths and addresses
 * that the download, manifestation and upload code compares against. Nothing here runs. The const
 * members are copied into callers at compile time, while the public static fields are read at run
 * time, can be reassigned, and cannot be used as case labels. Several groups reuse the same number
 * for different meanings, so a code only means something together with the group it is checked
 * against.
 */
namespace ServicoComunicadorWeb.WebServiceFederal
{
    public class ConstantesBelmeLio
    {
        /// <summary>
        /// Registration kinds are not numbered consecutively (CNPJ 1, CPF 2, CEI 3, CAEPF 6), so
        /// they cannot be treated as a contiguous range.
        /// </summary>
        public const int INSCRICAO_CNPJ = 1;
        public const int INSCRICAO_CPF = 2;
        public const int INSCRICAO_CAEPF = 6;
        public const int INSCRICAO_CEI = 3;

        /// <summary>
        /// TIPO_INSCRICAO_CPF has the same value, 2, as INSCRICAO_CPF, so comparing against either
        /// gives the same result.
        /// </summary>
        public const int TIPO_INSCRICAO_CPF = 2;
        public const int TIPO_INSCRICAO_ORGAO_PUBLICO = 4;
        /// <summary>
        /// Digit counts of a registration number as read from a certificate: 14 for a CNPJ and 11
        /// for a CPF, so the length alone tells the two apart.
        /// </summary>
        public const int TAMANHO_CNPJ_CERTIFICADO = 14;
        public const int TAMANHO_CPF_CERTIFICADO = 11;

        /// <summary>
        /// The members are bound to MODELO_NFE and MODELO_CTE, declared further down, which C#
        /// allows for constants. Casting Nfe to int gives 1 and Cte gives 2, matching those
        /// constants, while SEM_MODELO (0) has no enum member.
        /// </summary>
        public enum MODELO_NOTA { Nfe = MODELO_NFE, Cte = MODELO_CTE }

        // Tomador do servico no CT-e (toma3/toma4: 0 remetente, 1 expedidor, 2 recebedor, 3 destinatario, 4 outro)
        public enum TAG_TIPO_TOMADOR { Remetente = 0, Expedidor = 1, Recebedor = 2, Destinatario = 3, Outro = 4 }

        // Consultas ao web service federal controladas por certificado
        public const int CONSUMO_WEB_SERVICE_FEDERAL_CATALOGO_PROCRESNFE = 1;

        public const int SEM_MODELO = 0;
        public const int MODELO_NFE = 1;
        public const int MODELO_CTE = 2;

        public const int TIPO_NOTA_ENTRADA = 1;
        public const int TIPO_NOTA_SAIDA = 2;
        public const int TIPO_NOTA_CANCELADA = 3;

        /// <summary>
        /// Versions are held as strings, not numbers, so an equality check needs the exact text:
        /// "1.1" does not equal VERSAO_101.
        /// </summary>
        public static string VERSAO_100 = "1.00";
        public static string VERSAO_101 = "1.01";
        public static string VERSAO_102 = "1.02";

        /// <summary>
        /// These note situations are static fields rather than const, so their values can change at
        /// run time and they cannot serve as case labels.
        /// </summary>
        public static int SITUACAO_NOTA_USO_AUTORIZADO = 1;
        public static int SITUACAO_NOTA_USO_DENEGADO = 2;
        public static int SITUACAO_NOTA_CANCELADA = 3;

        /// <summary>
        /// Full key path including the hive name. HKEY_LOCAL_MACHINE is shared by the whole
        /// machine, so writing under it needs administrative rights.
        /// </summary>
        public const string CAMINHO_REGISTRO = @"HKEY_LOCAL_MACHINE\SOFTWARE\Valoris Software S.A.\WebServiceBelmeLio";

        public const int TIPO_AMBIENTE_PRODUCAO = 1;
        public const int TIPO_AMBIENTE_HOMOLOGACAO = 2;

        /* Exportação de grade para CSV (Leitura_CSV) */
        public const string DELIMITADOR = ";";
        /// <summary>
        /// Carriage return plus line feed, the Windows row ending for the CSV output.
        /// </summary>
        public const string DELIMITADOR_DE_LINHA_WINDOWS = "\r\n";
        public const string TEXTO_VAZIO = "";
        public const string LINHAS_TOTAIS = "Total de linhas";
        public const string CSV_ASPAS = "\"";
        /// <summary>
        /// A field written as ="value" is read by spreadsheet programs as a formula that yields
        /// text. A CNPJ such as 01234567000189 therefore keeps its leading zero instead of becoming
        /// a number. CSV_ASPAS supplies the closing quote.
        /// </summary>
        public const string CSV_FORCAR_STRING = "=\"";

        /* Status de consulta */
        public const int STATUS_CONSULTA_NENHUM_DOCUMENTO_LOCALIZADO_PARA_DESTINATARIO = 137;
        /// <summary>
        /// 137 means nothing was found for the recipient and 138 means documents were found. 656 is
        /// the same number used by the manifestation and download consumption codes.
        /// </summary>
        public const int STATUS_CONSULTA_DOCUMENTO_LOCALIZADO_PARA_DESTINATARIO = 138;
        public const int STATUS_CONSULTA_CONSUMO_INDEVIDO = 656;

        /* Status de manifesto */
        public const int STATUS_MANIFESTO_LOTE_EVENTO_PROCESSADO = 128;
        /// <summary>
        /// 656, 633 and 632 repeat values from the consultation and download groups, so a return
        /// value has to be interpreted against the request that produced it.
        /// </summary>
        public const int STATUS_MANIFESTO_EVENTO_REGISTRADO_VINCULADO_NFE = 135;
        public const int STATUS_MANIFESTO_REJEICAO_DUPLICIDADE_EVENTO = 573;
        public const int STATUS_MANIFESTO_CONSUMO_INDEVIDO = 656;
        public const int STATUS_MANIFESTO_REJEICAO_CIENCIA_APOS_MANIFESTACAO_FINAL = 655;
        public const int STATUS_MANIFESTO_DATA_EVENTO_MAIOR_DATA_PROCESSAMENTO = 578;
        public const int STATUS_MANIFESTO_INDISPONIVEL_FALTA_MANIFESTO = 633;
        public const int STATUS_MANIFESTO_CIENCIA_PARA_NFE_CANCELADA_OU_DENEGADA = 650;
        public const int STATUS_MANIFESTO_NFE_INDISPONIVEL_DOWNLOAD_FORA_PRAZO = 632;
        public const int STATUS_MANIFESTO_AUTOR_DIVERGE_DESTINATARIO = 575;
        public const int STATUS_MANIFESTO_APRESENTADO_APOS_PRAZO_PERMITIDO = 596;

        /* Status de download */
        public const int STATUS_DOWNLOAD_PEDIDO_DOWNLOAD_PROCESSADO = 139;
        /// <summary>
        /// Besides 139 and 140, every code in this group duplicates a manifestation code with the
        /// same number.
        /// </summary>
        public const int STATUS_DOWNLOAD_DISPONIBILIZADO = 140;
        public const int STATUS_DOWNLOAD_CONSUMO_INDEVIDO = 656;
        public const int STATUS_DOWNLOAD_INDISPONIVEL_FALTA_MANIFESTO = 633;
        public const int STATUS_DOWNLOAD_NFE_INDISPONIVEL_DOWNLOAD_FORA_PRAZO = 632;

        /* Situações Manifestação - Suspensão de Download */
        public const int SITUACAO_MANIFESTACAO_CIENCIA_OPERACAO_FORA_PRAZO = -9;
        /// <summary>
        /// Every negative situation marks a suspended download, while zero and above are ordinary
        /// manifestation states, so a value below zero alone identifies a suspended note.
        /// </summary>
        public const int SITUACAO_MANIFESTACAO_NFE_INDISPONIVEL_NAO_SOU_AUTORIZADO = -8;
        public const int SITUACAO_MANIFESTACAO_NFE_INDISPONIVEL_NAO_DESTINATARIO = -7;
        public const int SITUACAO_MANIFESTACAO_NFE_INDISPONIVEL_DOWNLOAD_FORA_PRAZO = -6;
        public const int SITUACAO_MANIFESTACAO_MANIFESTADA_POR_TERCEIROS_NAO_BAIXADA = -5;
        public const int SITUACAO_MANIFESTACAO_NFE_CANCELADA_OU_DENEGADA = -4;
        public const int SITUACAO_MANIFESTACAO_ESGOTOU_QTDE_TENTATIVAS = -3;
        public const int SITUACAO_MANIFESTACAO_MANIFESTACAO_NAO_PERMITIDA = -2;
        public const int SITUACAO_MANIFESTACAO_MANIFESTADA_POR_TERCEIROS = -1;

        /// <summary>
        /// Ordinary states run from 0 to 6 without gaps, seven values in all.
        /// </summary>
        public const int SITUACAO_MANIFESTACAO_SEM_MANIFESTACAO = 0;
        public const int SITUACAO_MANIFESTACAO_CONFIRMADA_OPERACAO = 1;
        public const int SITUACAO_MANIFESTACAO_DESCONHECIDA = 2;
        public const int SITUACAO_MANIFESTACAO_OPERACAO_NAO_REALIZADA = 3;
        public const int SITUACAO_MANIFESTACAO_CIENCIA = 4;
        public const int SITUACAO_MANIFESTACAO_AGUARDANDO_FINALIZACAO = 5;
        public const int SITUACAO_MANIFESTACAO_CANCELAMENTO_ANTERIOR_A_MANIFESTACAO = 6;

        /* Situações eventos */
        public static string EVENTO_DESC_CIENCIA_DA_EMISSAO = "Ciencia da Operacao";
        /// <summary>
        /// The descriptions are written without accents, so an accented spelling of the same words
        /// would not match them.
        /// </summary>
        public static string EVENTO_DESC_CONFIRMACAO_DA_OPERACAO = "Confirmacao da Operacao";

        /*Tipos eventos*/
        public const int EVENTO_TIPO_CONFIRMACAO_DA_OPERACAO = 210200;
        /// <summary>
        /// Six-digit event type codes. The four starting with 2102 are recipient responses, and
        /// 110111 is the cancellation event.
        /// </summary>
        public const int EVENTO_TIPO_CIENCIA_DA_EMISSAO = 210210;
        public const int EVENTO_TIPO_DESCONHECIMENTO_DA_OPERACAO = 210220;
        public const int EVENTO_TIPO_OPERACAO_NAO_REALIZADA = 210240;
        public const int EVENTO_TIPO_CANCELAMENTO = 110111;

        public const string STATUS_XML_DISPONIBILIZADO_CONSULTA = "XML disponibilizado na consulta";

        /*NF-E*/
        /* Quantidade máxima de eventos. Se superar, as consultas não retornarão o resultado correto. */
        public static int NUMERO_MAXIMO_EVENTOS = 20;
        /// <summary>
        /// Limit for download keys, kept separate from the event limit of 20 and set at half of it.
        /// </summary>
        public static int NUMERO_MAXIMO_DOWNLOAD_CHAVES = 10;

        /* Tag retornos consulta NF-e */
        public static string TAG_RETORNO_CONSULTA_NFE_CSTAT = "cStat";
        /// <summary>
        /// maxNSU is the highest sequence number available and ultNSU the last one returned. When
        /// the two are equal, the distribution has nothing further to hand out.
        /// </summary>
        public static string TAG_RETORNO_CONSULTA_NFE_MAXNSU = "maxNSU";
        public static string TAG_RETORNO_CONSULTA_NFE_ULTNSU = "ultNSU";
        public static string TAG_RETORNO_CONSULTA_NFE_NSU = "NSU";
        public static string TAG_RETORNO_CONSULTA_NFE_LOTEDISTDFEINT = "loteDistDFeInt";
        public static string TAG_RETORNO_CONSULTA_NFE_XMOTIVO = "xMotivo";

        /// <summary>
        /// XML names are case-sensitive, so "chNFe" does not match "CHNFE" or "chnfe".
        /// </summary>
        public static string TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CHAVE = "chNFe";
        /// <summary>
        /// Emitter and recipient share the tag names CNPJ and CPF. The enclosing element, not the
        /// name, decides which party a value belongs to.
        /// </summary>
        public static string TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_EMITENTE = "CNPJ";
        public static string TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_EMITENTE = "CPF";
        public static string TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_DESTINATARIO = "CNPJ";
        public static string TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CPF_DESTINATARIO = "CPF";
        public static string TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_CNPJ_TPNF = "tpNF";
        public static string TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_DATA_EMISSAO = "dhEmi";
        public static string TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_DH_RECEBIMENTO = "dhRecbto";
        public static string TAG_RETORNO_CONSULTA_NFE_DEST_RESUMO_SITUACAO_NOTA = "cSitNFe";

        /* Tag retornos download NF-e*/
        public static string TAG_RETORNO_DOWNLOAD_NFE_CSTAT = "cStat";
        public static string TAG_RETORNO_DOWNLOAD_NFE_CHAVE = "chNFe";
        public static string TAG_RETORNO_DOWNLOAD_NFE_DATA_HORA_RESPOSTA = "dhResp";
        public static string TAG_RETORNO_DOWNLOAD_NFE_AUTXML = "autXML";

        /* Tag retornos manifestação/evento NF-E*/
        public static string TAG_RETORNO_ENVIO_EVENTO = "retEvento";

        /// <summary>
        /// infEvento sits inside retEvento, so the cStat, chNFe and xMotivo below are read from
        /// within that element.
        /// </summary>
        public static string TAG_RETORNO_ENVIO_EVENTO_INFORMACOES = "infEvento";

        public static string TAG_RETORNO_ENVIO_EVENTO_INFORMACOES_CSTAT = "cStat";
        public static string TAG_RETORNO_ENVIO_EVENTO_INFORMACOES_CHAVE = "chNFe";
        public static string TAG_RETORNO_ENVIO_EVENTO_INFORMACOES_XMOTIVO = "xMotivo";

        /*Tag retornos cancelamento NF-E*/
        public static string TAG_RETORNO_CANCELAMENTO_CHAVE = "chNFe";
        public static string TAG_RETORNO_CANCELAMENTO_CNPJ_EMITENTE = "CNPJ";
        public static string TAG_RETORNO_CANCELAMENTO_CPF_EMITENTE = "CPF";
        /// <summary>
        /// Here the recipient has its own tag, CNPJDest, so it cannot be confused with the
        /// emitter's CNPJ.
        /// </summary>
        public static string TAG_RETORNO_CANCELAMENTO_CNPJ_DESTINATARIO = "CNPJDest";
        public static string TAG_RETORNO_CANCELAMENTO_DH_EVENTO = "dhEvento";
        /// <summary>
        /// dhEvento and dhRegEvento are separate tags: one holds when the event happened, the other
        /// when it was registered.
        /// </summary>
        public static string TAG_RETORNO_CANCELAMENTO_DT_REG_EVENTO = "dhRegEvento";
        public static string TAG_RETORNO_CANCELAMENTO_TP_EVENTO = "tpEvento";
        public static string TAG_RETORNO_CANCELAMENTO_CSTAT = "cStat";
        public static string TAG_RETORNO_CANCELAMENTO_XMOTIVO = "xMotivo";

        /* Tag retornos CT-E geral */
        public const string TAG_RETORNO_NFE_XML_PROCNFE = "nfeProc";
        /// <summary>
        /// These root element names tell the kinds of returned XML apart: a processed NF-e, an NF-e
        /// summary, an event summary and a processed NF-e event, followed by the CT-e equivalents.
        /// </summary>
        public const string TAG_RETORNO_NFE_XML_RESNFE = "resNFe";
        public const string TAG_RETORNO_NFE_XML_RESEVENTO = "resEvento";
        public const string TAG_RETORNO_NFE_XML_PROCEVENTONFE = "procEventoNFe";
        public const string TAG_RETORNO_CTE_XML_DATA_EMISSAO = "dhEmi";
        public const string TAG_RETORNO_CTE_XML_DH_RECEBIMENTO = "dhRecbto";
        public const string TAG_RETORNO_CTE_XML_CNPJ_EMITENTE = "CNPJ";
        public const string TAG_RETORNO_CTE_XML_CPF_EMITENTE = "CPF";
        public const string TAG_RETORNO_CTE_XML_CNPJ_DESTINATARIO = "CNPJ";
        public const string TAG_RETORNO_CTE_XML_CPF_DESTINATARIO = "CPF";
        /// <summary>
        /// This equals only a tag literally named toma. Recognising toma3 or toma4 needs a prefix
        /// test, not equality.
        /// </summary>
        public const string TAG_RETORNO_CTE_XML_TOMA = "toma";
        public const string TAG_RETORNO_CTE_XML_PROCCTE = "cteProc";
        public const string TAG_RETORNO_CTE_XML_PROCEVENTOCTE = "procEventoCTe";
        public const string TAG_RETORNO_CTE_XML_CHAVE = "chCTe";
        public const string TAG_RETORNO_CTE_TPCTE = "tpCTe";
        public const string TAG_RETORNO_CTE_TP_EVENTO = "tpEvento";

        /* Quantidade de dias para excluir xml repetido */
        public const int QUANTIDADE_DIAS_EXCLUIR_XML = 30;

        /* Limite de tentativas de envio */
        public const int LIMITE_TENTATIVAS_ENVIO_BOXE = 10;

        /*Origens do xml. Essas origens são cadastradas na tabela info_nota no BD espelho */
        public const int ORIGEM_XML_NFE_CATALOGO = 4;

        /* Códigos de erros */
        public const int CODIGO_ERRO_HORARIO_MAQUINA_INVALIDO = -11;
        /// <summary>
        /// Every error code is negative, so none can be mistaken for CODIGO_SUCESSO_BOXE (0).
        /// CODIGO_ERRO_CRITICO_BOXE equals CODIGO_ERRO_CERTIFICADO_INEXISTENTE (-2), and
        /// CODIGO_ERRO_XML_INVALIDO_BOXE equals CODIGO_ERRO_NUMERO_SERIE_NAO_APTO (-3). Because of
        /// these collisions, a pair with the same value cannot both be case labels in one switch.
        /// </summary>
        public const int CODIGO_ERRO_CONEXAO_INTERNET = -1;
        public const int CODIGO_ERRO_CERTIFICADO_INEXISTENTE = -2;
        public const int CODIGO_ERRO_NUMERO_SERIE_NAO_APTO = -3;
        public const int CODIGO_ERRO_CLIENTE_NAO_CONFIGURADO = -5;
        public const int CODIGO_ERRO_TEMPO_LIMITE_ATINGIDO = -6;
        public const int CODIGO_ERRO_SERVER_UNAVAILABLE = -7;
        public const int CODIGO_ERRO_CERTIFICADO_ATIVAR_CHAVE_FORTE = -8;
        public const int CODIGO_ERRO_CERTIFICADO_ACESSO_DENIED = -9;
        public const int CODIGO_ERRO_CERTIFICADO_FORBIDDEN = -13;
        public const int CODIGO_ERRO_CLIENTE_EMPRESA_NAO_CONFIG = -10;
        public const int CODIGO_ERRO_JAVA = -12;
        public const int CODIGO_ERRO_SERVIDOR_INDISPONIVEL_BOXE = -99;
        public const int CODIGO_ERRO_CRITICO_BOXE_EMAIL_INVALIDO = -22;
        public const int CODIGO_ERRO_CRITICO_BOXE = -2;
        public const int CODIGO_ERRO_XML_INVALIDO_BOXE = -3;
        public const int CODIGO_ERRO_CONTADOR_INVALIDO = -4;
        public const int CODIGO_SUCESSO_BOXE = 0;

        /*Códigos de retorno NF-E BelmeLio*/
        public const int STATUS_DOWNLOAD_ERRO_NAO_CATALOGADO = 999;
        /// <summary>
        /// 999 and 296 appear with identical values in both the download and manifestation groups.
        /// </summary>
        public const int STATUS_DOWNLOAD_ERRO_ACESSO_LCR = 296;

        /*Códigos de retorno NF-E BelmeLio*/
        public const int STATUS_MANIFESTO_ERRO_NAO_CATALOGADO = 999;
        public const int STATUS_MANIFESTO_ERRO_ACESSO_LCR = 296;

        /*Códigos HttpWebRequestException*/
        public const int ERRO_35 = 35;
        /// <summary>
        /// ERRO_403 and ERRO_503 equal the HTTP statuses Forbidden and Service Unavailable.
        /// </summary>
        public const int ERRO_403 = 403;
        public const int ERRO_503 = 503;

        /* Descrição dos erros não tratados que serão enviados para o erro_comunicacao*/
        public const string DESCRICAO_ERRO_35_TEMPO_LIMITE_ATINGIDO = "O tempo limite da operação foi atingido";
        /// <summary>
        /// Portuguese and English wordings of the same failures are both listed, so a text
        /// comparison recognises the message in either language.
        /// </summary>
        public const string DESCRICAO_ERRO_35_CONEXAO_INT_MODO_ANORMAL = "A conexão com o servidor foi interrompida de modo anormal";
        public const string DESCRICAO_ERRO_35_CONECTION_TERMINATED = "The connection with the server was terminated abnormally";
        public const string DESCRICAO_ERRO_35_OPERATION_TIME_OUT = "The operation timed out";
        public const string DESCRICAO_ERRO_35_CONEXAO_NAO_ESTABELECIDA = "Uma conexão com o servidor não pôde ser estabelecida";
        public const string DESCRICAO_ERRO_503_SERVER_UNAVAILABLE = "The service is unavailable";
        public const string DESCRICAO_ERRO_35_CERTIFICADO_CREDENCIAIS_INVALIDAS = "As credenciais de certificado de cliente não foram reconhecidas";
        public const string DESCRICAO_ERRO_35_CERTIFICADO_CREDENCIAIS_INVALIDAS_INGLES = "The client certificate credentials were not recognized";
        public const string DESCRICAO_ERRO_403_ACESS_IS_DENIED = "403 - Forbidden: Access is denied.";
        public const string DESCRICAO_ERRO_403_FORBIDDEN = "Falha na solicitação com status HTTP 403: Forbidden.";

        /* Mensagens de erros para o usuário*/
        public const string MENSAGEM_ERRO_HORARIO_MAQUINA_INVALIDO = "Horário do computador está superior ao horário da Receita Federal. Deverá ajustar conforme horário atual.";
        /// <summary>
        /// The _A3 variants replace the promise of a new consultation after one hour with "try
        /// again later".
        /// </summary>
        public const string MENSAGEM_ERRO_TEMPO_LIMITE_ATINGIDO = "Não foi possível conectar-se com o servidor da Receita Federal. Uma nova consulta ocorrerá após 1 hora.";
        public const string MENSAGEM_ERRO_TEMPO_LIMITE_ATINGIDO_A3 = "Não foi possível conectar-se com o servidor da Receita Federal. Tente novamente mais tarde.";
        public const string MENSAGEM_ERRO_SERVER_UNAVAILABLE = "Servidor da Receita Federal está fora do ar. Uma nova consulta ocorrerá após 1 hora.";
        public const string MENSAGEM_ERRO_SERVER_UNAVAILABLE_A3 = "Servidor da Receita Federal está fora do ar. Tente novamente mais tarde.";
        public const string MENSAGEM_ERRO_CERTIFICADO_ACESSO_DENIED = "O certificado atual está expirado ou existe certificado(s) antigo(s) expirado(s) para esta mesma empresa. Instale um certificado válido ou, se já possuir um certificado válido instalado, exclua o(s) certificado(s) expirado(s) desta empresa.";
        public const string MENSAGEM_ERRO_CERTIFICADO_FORBIDDEN = "O Certificado Digital utilizado não foi aceito pelo Web Service da RFB. As notas não serão consultadas.";
        public const string MENSAGEM_ERRO_CERTIFICADO_CREDENCIAIS_INVALIDAS = "Não foi possível reconhecer as credenciais do certificado digital, o mesmo deverá ser reinstalado.";
        public const string MENSAGEM_ERRO_CONEXAO_INTERNET = "Não foi possível acessar o BelmeLio para efetuar o download de NF-e. Verifique sua conexão com a internet.";
        /// <summary>
        /// Contains a %s slot for the company's registration number. .NET string.Format fills
        /// {0}-style slots, not %s, so the registration has to be substituted separately. The _2
        /// variant is the same text without the slot.
        /// </summary>
        public const string MENSAGEM_ERRO_CERTIFICADO_INEXISTENTE = "Não foi possível acessar o BelmeLio para efetuar a manifestação e o download da NF-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.";
        public const string MENSAGEM_ERRO_CERTIFICADO_INEXISTENTE_2 = "Não foi possível acessar o BelmeLio para efetuar a manifestação e o download da NF-e. Verifique se o certificado digital configurado para a empresa está instalado ou se o mesmo não está com a data de validade expirada.";
        public const string MENSAGEM_ERRO_NUMERO_SERIE_NAO_APTO = "Este número de série não está apto a usar a ferramenta de download de NF-e. Favor entrar em contato com o Departamento de Suporte.";
        public const string MENSAGEM_ERRO_CERTIFICADO_ATIVAR_CHAVE_FORTE = "O certificado digital foi instalado com a opção 'Ativar proteção de chaves privadas fortes. Se ativar esta opção, você será avisado todas as vezes que uma chave privada for usada por um aplicativo.' selecionada, dessa forma para realizar a baixa de NF-e de forma automática o certificado deve ser reinstalado com essa opção desmarcada.";
        public const string MENSAGEM_ERRO_CLIENTE_EMPRESA_NAO_CONFIG = "Empresa não está configurada para usar o Busca NF-e, entre em contato com o escritório contábil.";
        public const string MENSAGEM_ERRO_MOTOR_BANCO_DE_DADOS = "Motor do banco de dados não está sendo executado.";
        /// <summary>
        /// Ends with a colon and a space, ready for the server address to be appended.
        /// </summary>
        public const string MENSAGEM_ERRO_SERVIDOR_BUSCA_NFE = "Não foi possível acessar o servidor do Busca NF-e. Verifique se você está conectado a internet e se possui acesso ao seguinte endereço: ";
        public const string MENSAGEM_ERRO_OBRIGATORIO_ENDERECO_E_PORTA = "É obrigatório o preenchimento dos campos 'Endereço' e 'Porta' quando selecionado a opção 'Configurar proxy'.";
        /// <summary>
        /// 1 to 65535 is the full range of TCP port numbers.
        /// </summary>
        public const string MENSAGEM_ERRO_NUMERO_PORTA_UTILIZADA = "O número da porta a ser utilizada nas conexões de entrada deve ser entre 1 e 65535.";
        public const string MENSAGEM_ERRO_OUTRA_ESTACAO_VINCULADA = "Não é possível iniciar pois o processo de importação já está sendo executado em outra estação.";
        public const string MENSAGEM_ERRO_NECESSARIO_ATUALIZAR_BANCO_DE_DADOS = "Para utilizar este módulo é necessário atualizar o banco de dados do sistema para a versão atual. Acesse o módulo Valoris Contábil, atualize o banco de dados e inicie novamente o Busca NF-e.";
        public const string MENSAGEM_ERRO_JAVA_REQUERIDO = "Não foi possível realizar o download da NF-e sem a manifestação pois o Java não está instalado no Windows";
        public const string MENSAGEM_ERRO_EMAIL_INVALIDO_BOXE = "E-mail inválido. Por gentileza verifique e ajuste o endereço de e-mail informado.";
        /// <summary>
        /// Begins with " - ", so it reads as a suffix after preceding text.
        /// </summary>
        public const string MENSAGEM_ERRO_ENVIO_XML_INVALIDO_BOXE = " - Ocorreu erro na recepção do XML no Valoris Atendimento. Será realizada nova tentativa de envio em 30 minutos.";
        public const string MENSAGEM_ERRO_SERVIDOR_INDISPONIVEL_BOXE = "O servidor do BOX-e está indisponível no momento, as notas serão reenviadas após 30 minutos.";
        public const string MENSAGEM_ERRO_XML_INVALIDO_BOXE = "O servidor do BOX-e está indisponível no momento, as notas serão reenviadas após 30 minutos.";
        public const string MENSAGEM_ERRO_CONTADOR_INVALIDO = "O cadastro do contador vinculado a empresa não existe. Informar um contador válido para que as notas sejam recebidas corretamente.";

        /* Tentativas do Worker */
        public const int NUMERO_TENTATIVAS_ERRO_CONTROLADOS = 2; // Número de tentativas do worker para erros controlados que acontecem em seu inicio.
        public const int NUMERO_TENTATIVAS_MANIFESTACAO = 2; // Número de tentativas do worker nas quais serão realizadas as manifestações de forma automática.
        public const int NUMERO_TENTATIVAS_MANIFESTACAO_A3 = 29; // Número de tentativas do worker nas quais serão realizadas as manifestações de forma automática.

        /* Tempos utilizados*/
        public const int QUANTIDADE_SEGUNDOS_DIA = 86400;
        public const int QUANTIDADE_MINIMA_SEGUNDOS = 60;
        public const int TEMPO_INATIVIDADE_UMA_HORA = 3600;
        public const int TEMPO_INATIVIDADE_DUAS_HORAS = 7200;

        /// <summary>
        /// These single-letter codes are compared as strings, so case matters: "i" is not
        /// HORARIO_DOWNLOAD_INICIAR_GERENCIADOR.
        /// </summary>
        public const string HORARIO_DOWNLOAD_INICIAR_GERENCIADOR = "I";
        public const string HORARIO_DOWNLOAD_DETERMINAR = "D";
        public const string HORARIO_ENVIAR_FINAL_DOWNLOAD = "F";

        public const string INICIALIZACAO_TIPO_AUTOMATICA = "A";
        public const string INICIALIZACAO_TIPO_MANUAL = "M";

        /* Tags retorno formatado */
        public const int RETORNO_VERSAO_NAO_SUPORTADA = -9;
        public const int RETORNO_ESCRITORIO_INEXISTENTE = -8;
        public const int RETORNO_CLIENTE_RESTRITO = -7;
        public const int RETORNO_SERVIDOR_INDISPONIVEL = -5;
        public const int RETORNO_ERRO_REQUISICAO = -3;
        public const int RETORNO_ERRO = -1;
        public const int RETORNO_SUCESSO = 1;
        public const int RETORNO_AGUARDAR = 2;
        public const int RETORNO_AGUARDAR_OUTRA_NOTA = 3;
        public const int RETORNO_SEM_NOTAS = 4;
        public const int RETORNO_ENVIAR_NOTA = 5;
        public const int RETORNO_NOVA_VERSAO_DISPONIVEL = 6;

        /* GetConteudoHttpPost */
        public const int RETORNO_SUCESSO_GET_CONTEUDO_HTTP_POST = 200;

        /* Comandos Arquivo de Comunicacao */
        public const int BAIXAR_NOTA = 2;
        /// <summary>
        /// Command numbers are neither ordered nor contiguous (1, 2, 3, 4, 7), so they cannot serve
        /// as positions in an array.
        /// </summary>
        public const int CARREGAR_EMPRESAS = 4;
        public const int MARCAR_NOTA_BAIXADA = 7;
        public const int INSERIR_NOTA = 1;
        public const int CONSULTAR_NOTA = 3;

        /// <summary>
        /// NOTA_PRESA_SERVIDOR reuses 3, the same value as CONSULTAR_NOTA, so the two can only be
        /// told apart by where each is used.
        /// </summary>
        public const int NOTA_PRESA_SERVIDOR = 3;

        /* Nomes Arquivos */
        public const string NOME_ARQUIVO_BANCO_GERAL = "banco_geral.DB";
        public const string NOME_ARQUIVO_BANCO_CERTIFICADOS = "banco_certificados.DB";
        public const string NOME_ARQUIVO_BANCO_CERTIFICADOS_SAIDA = "banco_certificados_saida.DB";
        public const string NOME_ARQUIVO_BANCO_CATALOGO = "banco_catalogo.DB";
        public const string NOME_ARQUIVO_BANCO_CATALOGO_TEMP = "banco_catalogo_temporario.DB";
        public const string NOME_ARQUIVO_BANCO_ERROS_NOTAS = "banco_erros_notas.DB";
        public const string NOME_ARQUIVO_BANCO_ERROS_COMUNICACAO = "banco_erros_comunicacao.DB";
        public const string NOME_ARQUIVO_BANCO_COMUNICACAO = "banco_comunicacao.DB";

        /* Valores em segundo utilizados pelos Timers */
        public const int TIMER_START = 1;
        public const int TIMER_TRINTA_SEGUNDOS = 30;
        /// <summary>
        /// TIMER_AGUARDO refers to TIMER_CINCO_MINUTOS declared below it, which C# permits for
        /// constants, so it equals 300 seconds. Changing the five-minute value changes this wait as
        /// well.
        /// </summary>
        public const int TIMER_AGUARDO = TIMER_CINCO_MINUTOS;
        public const int TIMER_UM_MINUTO = 60;
        public const int TIMER_DOIS_MINUTOS = 120;
        public const int TIMER_TRES_MINUTOS = 180;
        public const int TIMER_CINCO_MINUTOS = 300;

        /* URLS */
        public const string URL_AMBIENTE_NOVO = "https://buscanfe-manager.valorisatendimento.example/buscanfe-manager/request";
        public const string URL_AMBIENTE_ANTIGO = "https://buscanfe.valorisatendimento.example:4000";

        public const string NOME_APLICATIVO = "WebServiceBelmeLio";

    }
}
