/*
 * Shared values for the NF-e, CT-e, NFS-e and NFC-e download processes. They cover query modes,
 * run states, document type codes, return and error codes, XML tag names, user messages, time
 * spans, local database file names and service addresses. Numeric values are compile-time
 * constants, while most text comes from Resources and is copied into static fields once, when the
 * class is first used. Several names share one value, such as 656 for three consumo-indevido
 * codes, so comparisons against those names cannot tell them apart, and a switch cannot use two of
 * them as case labels.
 */
using System.Security.Cryptography.X509Certificates;
using ConexoesDBODBC;
using Uteis452;

using Importacao_NFe_BelmeLio_Cliente.Properties;

namespace Importacao_NFe_BelmeLio_Cliente
{
    /// <summary>
    /// Has no instance members; every member is a constant or static field read as
    /// DMN_BuscaNFe.NAME.
    /// </summary>
    public class DMN_BuscaNFe
    {
        #region [ Constantes ]

        /// <summary>
        /// Query modes 1, 2, 3 and 6; the values 4 and 5 are not assigned here.
        /// </summary>
        public const int
            CONST_CONSULTA_NORMAL = 1,
            CONST_CARGA_INICIAL = 2,
            CONST_ULTIMOS_90 = 3,
            CONST_ULTIMOS_7 = 6;

        /// <summary>
        /// Run states: 0 means finished successfully, 1 means running, and 2 to 4 are three
        /// separate stopped states.
        /// </summary>
        public const int
            CONST_EXECUTADO_COM_SUCESSO = 0,
            CONST_EXECUTANDO = 1,
            CONST_PARADO = 2,
            CONST_PARADO_NAO_INSTALADO = 3,
            CONST_PARADO_SERVICO_NFCE = 4;

        /// <summary>
        /// A general attempt count of 3. The per-operation limits further down (4, 4 and 2) are
        /// separate values.
        /// </summary>
        public const int
            tentativas = 3;

        /// <summary>
        /// Length of a CNPJ in digits; CertificadoCollection tests the same length of 14 when it
        /// picks a CNPJ from a certificate name.
        /// </summary>
        public const int
            CONST_TAMANHO_CNPJ = 14;

        /// <summary>
        /// Document type codes. GerEntCTe and the related managers pass CTE (2) to their base
        /// constructor, and CertificadoCollection.getRetornoCertificadoObrigatorio switches on the
        /// same values 2, 3 and 4.
        /// </summary>
        public const int
            CONST_TIPO_DOCUMENTO_NFE = 1,
            CONST_TIPO_DOCUMENTO_CTE = 2,
            CONST_TIPO_DOCUMENTO_NFSE = 3,
            CONST_TIPO_DOCUMENTO_NFCE = 4;

        /// <summary>
        /// Full registry path under HKEY_LOCAL_MACHINE. It is a verbatim string, so the backslashes
        /// stay literal.
        /// </summary>
        public const string
            CONST_HKEY_BUSCA_NFE_32 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Norvale Software\WebServiceBelmeLio";

        // Botão Status / BuscaNFeServico

        public const int
            CONST_BUSCA_NFE_SERVICO = 1,
            CONST_BUSCA_NFE_MANUAL = 2;

        // Erros

        public const int
            CONST_ERROS_INT_ERRO_DOWNLOAD_BELMELIO = 0x0089,
            CONST_RETORNO_DOCUMENTO_LOCALIZADO = 138,
            CONST_RETORNO_CONSUMO_INDEVIDO = 656,
            CONST_RETORNO_LOTE_EVENTO_PROCESSADO = 128,
            CONST_RETORNO_EVENTO_REGISTRADO = 135,
            CONST_RETORNO_DUPLICIDADE_EVENTO = 573,
            CONST_RETORNO_CONSUMO_INDEVIDO_EVENTO = 656,
            CONST_RETORNO_CIENCIA_APOS_MANIFESTACAO = 655,
            CONST_RETORNO_DATA_EVENTO_INVALIDA = 578,
            CONST_RETORNO_AUSENCIA_MANIFESTACAO = 633,
            CONST_RETORNO_NFE_CANCELADA_DENEGADA = 650,
            CONST_RETORNO_FORA_PRAZO = 632,
            CONST_RETORNO_AUTOR_EVENTO_DIVERGENTE = 575,
            CONST_RETORNO_EVENTO_APOS_PRAZO = 596,
            CONST_RETORNO_DOWNLOAD_PROCESSADO = 139,
            CONST_RETORNO_DOWNLOAD_DISPONIBILIZADO = 140,
            CONST_RETORNO_CONSUMO_INDEVIDO_DOWNLOAD = 656,
            CONST_RETORNO_AUSENCIA_MANIFESTACAO_DOWNLOAD = 633,
            CONST_RETORNO_FORA_PRAZO_DOWNLOAD = 632;

        // Tratamento de erros constantes do ErrosCW

        public const int
            CONST_ERRO_INT_ERRO_SERIE = -10,
            CONST_ERRO_INT_ERRO_CERTIFICADO_NAO_ENCONTRADO = -9,
            CONST_ERRO_INT_ERRO_CERTIFICADO_NAO_INFORMADO = -8,
            CONST_ERRO_INT_ERRO_CERTIFICADO_INFORMADO_INVALIDO = -7,
            CONST_ERRO_INT_ERRO_CERTIFICADO_REJEITADO = -6,
            CONST_ERRO_INT_ERRO_CNPJ = -5,
            CONST_ERRO_INT_ERRO_CERTIFICADO_NAO_RECONHECIDO = -4,
            CONST_ERRO_INT_ERRO_SENHA_INVALIDA = -3,
            CONST_ERRO_INT_ERRO_BELMELIO_OFF = -2,
            CONST_ERRO_INT_ERRO_CONEXAO_INTERNET = -1,
            CONST_ERRO_INT_ERRO_SEM = 0,
            CONST_ERRO_INT_ERRO_CERTIFICADO_EXPIRADO = 1,
            CONST_ERRO_INT_ERRO_CERTIFICADO_NAO_INSTALADO = 2,
            CONST_ERRO_INT_ERRO_INFORMACAO_DEVOLVIDA = 3,
            CONST_ERRO_INT_ERRO_BD = 4,
            CONST_ERRO_INT_ERRO_CERTIFICADO_SEM_PERMISSAO_LEITURA = 5,
            CONST_ERRO_INT_ERRO_CERTIFICADO_EXCEDEU_TENTATIVA = 6;

        /// <summary>
        /// Two separate outcome codes for a check for expired certificates.
        /// </summary>
        public const int
            CONST_ERRO_EXISTEM_CERTIFICADOS_EXPIRADOS = 1,
            CONST_ERRO_NAO_EXISTEM_CERTIFICADOS_EXPIRADOS = 2;

        public const int
            CONST_STRING_TAMANHO_MAXIMO = 3;

        /// <summary>
        /// Six event type codes, which are not evenly spaced, so no simple range test covers them.
        /// </summary>
        public const int
            CONST_EVENTO_CONFIRMACAO_OPERACAO = 210200,
            CONST_EVENTO_CIENCIA_OPERACAO = 210210,
            CONST_EVENTO_DESCONHECIMENTO_OPERACAO = 210220,
            CONST_EVENTO_OPERACAO_NAO_REALIZADA = 210240,
            CONST_EVENTO_CANCELAMENTO = 110111,
            CONST_EVENTO_CANCELAMENTO_SUBSTITUICAO = 110112;

        public const string
            CONST_TXT_XML_DISPONIBILIZADO = "XML disponibilizado na consulta";

        /// <summary>
        /// Two interval lengths, 30 and 10; this class does not fix their unit.
        /// </summary>
        public const int
            CONST_INTERVALO_LONGO = 30,
            CONST_INTERVALO_CURTO = 10;

        /// <summary>
        /// XML element names. CNPJ and CPF each appear under four names, and dhEmi under two, so
        /// the tag alone does not say whether it belongs to the emitter, the recipient or the
        /// tomador; the enclosing element decides.
        /// </summary>
        public const string
            CONST_TAG_NFE_PROC = "nfeProc",
            CONST_TAG_RES_NFE = "resNFe",
            CONST_TAG_RES_EVENTO = "resEvento",
            CONST_TAG_PROC_EVENTO_NFE = "procEventoNFe",
            CONST_TAG_DATA_EMISSAO = "dhEmi",
            CONST_TAG_DATA_RECEBIMENTO = "dhRecbto",
            CONST_TAG_CNPJ_EMITENTE = "CNPJ",
            CONST_TAG_CPF_EMITENTE = "CPF",
            CONST_TAG_CNPJ_DESTINATARIO = "CNPJ",
            CONST_TAG_CPF_DESTINATARIO = "CPF",
            CONST_TAG_TOMADOR = "toma",
            CONST_TAG_CTE_PROC = "cteProc",
            CONST_TAG_PROC_EVENTO_CTE = "procEventoCTe",
            CONST_TAG_CHAVE_CTE = "chCTe",
            CONST_TAG_TIPO_CTE = "tpCTe",
            CONST_TAG_TIPO_EVENTO = "tpEvento",
            CONST_TAG_CNPJ_CTE_EMITENTE = "CNPJ",
            CONST_TAG_CPF_CTE_EMITENTE = "CPF",
            CONST_TAG_CNPJ_CTE_TOMADOR = "CNPJ",
            CONST_TAG_CPF_CTE_TOMADOR = "CPF",
            CONST_TAG_DATA_EMISSAO_CTE = "dhEmi",
            CONST_TAG_NFSE = "NFSe",
            CONST_TAG_EVENTO = "evento";

        /// <summary>
        /// Retry limits: 4 for download, 4 for manifestation and 2 for events.
        /// </summary>
        public const int
            CONST_QTD_MAXIMA_TENTATIVAS_DOWNLOAD = 4,
            CONST_QTD_MAXIMA_TENTATIVAS_MANIFESTACAO = 4,
            CONST_QTD_MAXIMA_TENTATIVAS_EVENTO = 2;

        /// <summary>
        /// Communication and connection codes, all zero or negative. -2 also appears as
        /// CONST_RETORNO_CONEXAO_ERRO_2, and -3 as CONST_RETORNO_CONEXAO_ERRO_3.
        /// CertificadoCollection passes CONST_COMUNICACAO_ERRO_CERTIFICADO and
        /// CONST_ERRO_INT_ERRO_CERTIFICADO_NAO_INFORMADO (-8) to the same ErrosCW calls, and -8
        /// also equals CONST_COMUNICACAO_ERRO_8 here.
        /// </summary>
        public const int
            CONST_COMUNICACAO_ERRO_11 = -11,
            CONST_COMUNICACAO_ERRO_1 = -1,
            CONST_COMUNICACAO_ERRO_CERTIFICADO = -2,
            CONST_COMUNICACAO_ERRO_3 = -3,
            CONST_COMUNICACAO_ERRO_5 = -5,
            CONST_COMUNICACAO_ERRO_6 = -6,
            CONST_COMUNICACAO_ERRO_7 = -7,
            CONST_COMUNICACAO_ERRO_8 = -8,
            CONST_COMUNICACAO_ERRO_9 = -9,
            CONST_COMUNICACAO_ERRO_13 = -13,
            CONST_COMUNICACAO_ERRO_10 = -10,
            CONST_COMUNICACAO_ERRO_12 = -12,
            CONST_COMUNICACAO_ERRO_DESCONHECIDO = -99,
            CONST_COMUNICACAO_ERRO_22 = -22,
            CONST_RETORNO_CONEXAO_ERRO_2 = -2,
            CONST_RETORNO_CONEXAO_ERRO_3 = -3,
            CONST_RETORNO_CONEXAO_ERRO_4 = -4,
            CONST_RETORNO_CONEXAO_SUCESSO = 0,
            CONST_RETORNO_CONEXAO_ERRO_15 = -15,
            CONST_RETORNO_CONEXAO_ERRO_16 = -16,
            CONST_RETORNO_CONEXAO_ERRO_17 = -17;

        /// <summary>
        /// The generic code 999 is shared by the NF-e and CT-e names, and so is 296. 403 and 503
        /// are the standard HTTP status codes for Forbidden and Service Unavailable.
        /// </summary>
        public const int
            CONST_CODIGO_ERRO_NFE_GENERICO = 999,
            CONST_CODIGO_ERRO_NFE_296 = 296,
            CONST_CODIGO_ERRO_CTE_GENERICO = 999,
            CONST_CODIGO_ERRO_CTE_296 = 296,
            CONST_CODIGO_ERRO_35 = 35,
            CONST_HTTP_FORBIDDEN = 403,
            CONST_HTTP_SERVICE_UNAVAILABLE = 503;

        /// <summary>
        /// Fixed error texts, several given in both Portuguese and English for the same condition
        /// (timeout, interrupted connection, unrecognized client certificate). A text comparison
        /// that uses only one language will not match the other.
        /// </summary>
        public const string
            CONST_TXT_ERRO_TEMPO_LIMITE = "O tempo limite da operação foi atingido",
            CONST_TXT_ERRO_CONEXAO_INTERROMPIDA = "A conexão com o servidor foi interrompida de modo anormal",
            CONST_TXT_ERRO_CONNECTION_TERMINATED = "The connection with the server was terminated abnormally",
            CONST_TXT_ERRO_TIMED_OUT = "The operation timed out",
            CONST_TXT_ERRO_CONEXAO_NAO_ESTABELECIDA = "Uma conexão com o servidor não pôde ser estabelecida",
            CONST_TXT_ERRO_SERVICE_UNAVAILABLE = "The service is unavailable",
            CONST_TXT_ERRO_CREDENCIAIS_CERTIFICADO = "As credenciais de certificado de cliente não foram reconhecidas",
            CONST_TXT_ERRO_CERTIFICATE_CREDENTIALS = "The client certificate credentials were not recognized",
            CONST_TXT_ERRO_ACESSO_NEGADO = "403 - Forbidden: Access is denied.",
            CONST_TXT_ERRO_ERRRO_URI = "Falha na solicitação com status HTTP 403: Forbidden.",
            CONST_TXT_ERRO_HORARIO_SUPERIOR = "Horário do computador está superior ao horário da Receita Federal. Deverá ajustar conforme horário atual.";

        /// <summary>
        /// User messages. The '%s' in the portal messages is not a .NET composite format item, so
        /// string.Format leaves it in place, and the inscription has to be put in by string
        /// replacement. CONST_MENSAGEM_INACESSO_WS_BUSCA_NFE ends with ': ' so that text can be
        /// appended, MSG_ERRO_ENVIANDO_XML starts with ' - ' to follow other text, and
        /// MSG_ERRO_CONTADOR_ERP and MSG_ERRO_CONTADOR_CLIENTE hold identical text.
        /// </summary>
        public const string
            CONST_MENSAGEM_PORTAL_OFF = "Não foi possível conectar-se com o servidor da Receita Federal. Uma nova consulta ocorrerá após 1 hora.",
            CONST_MENSAGEM_CONEXAO_OFF = "Não foi possível conectar-se com o servidor da Receita Federal. Tente novamente mais tarde.",
            CONST_MENSAGEM_SERVIDOR_FORA_AR = "Servidor da Receita Federal está fora do ar. Uma nova consulta ocorrerá após 1 hora.",
            CONST_MENSAGEM_SERVIDOR_FORA_AR_TENTE_NOVAMENTE = "Servidor da Receita Federal está fora do ar. Tente novamente mais tarde.",
            CONST_MENSAGEM_CERTIFICADO_EXPIRADO = "O certificado atual está expirado ou existe certificado(s) antigo(s) expirado(s) para esta mesma empresa. Instale um certificado válido ou, se já possuir um certificado válido instalado, exclua o(s) certificado(s) expirado(s) desta empresa.",
            CONST_MENSAGEM_CERTIFICADO_REJEITADO = "O Certificado Digital utilizado não foi aceito pelo Web Service da RFB. As notas não serão consultadas.",
            CONST_MENSAGEM_CERTIFICADO_NAO_RECONHECIDO = "Não foi possível reconhecer as credenciais do certificado digital, o mesmo deverá ser reinstalado.",
            CONST_MENSAGEM_PORTAL_OFF_NORMAL = "Não foi possível acessar o BelmeLio para efetuar o download de NF-e. Verifique sua conexão com a internet.",
            CONST_MENSAGEM_SEFAZ_FORA_AR_MOMENTANEA = "Serviço de download de NFC-e paralisado momentaneamente pela Sefaz. Uma nova consulta ocorrerá em alguns minutos.",
            CONST_MENSAGEM_SEFAZ_FORA_AR_SEM_PREVISAO = "Serviço de download de NFC-e paralisado pela Sefaz sem previsão de retorno. Uma nova consulta ocorrerá após 1 hora.",
            CONST_MENSAGEM_DIFERENTES_TIPOS_INSCRICOES = "Para realizar download de NFC-e em empresas filiais, não deve ser utilizado o certificado digital da empresa matriz. É necessário utilizar o certificado digital da própria empresa filial.",
            CONST_MENSAGEM_PORTAL_OFF_ECAC = "Não foi possível acessar o BelmeLio para efetuar a manifestação e o download da NF-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.",
            CONST_MENSAGEM_PORTAL_OFF_NORMAL_CTE = "Não foi possível acessar o BelmeLio para efetuar o download da CT-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.",
            CONST_MENSAGEM_PORTAL_OFF_NORMAL_NFSE = "Não foi possível acessar o BelmeLio para efetuar o download da NFS-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.",
            CONST_MENSAGEM_PORTAL_OFF_NORMAL_NFCE = "Não foi possível acessar o BelmeLio para efetuar o download da NFC-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.",
            CONST_MENSAGEM_NUMERO_NAO_APTO_BUSCA_NFE = "Este número de série não está apto a usar a ferramenta de download de NF-e. Favor entrar em contato com o Departamento de Suporte.",
            CONST_MENSAGEM_PROTECAO_CHAVES_PRIVADAS = "O certificado digital foi instalado com a opção 'Ativar proteção de chaves privadas fortes. Se ativar esta opção, você será avisado todas as vezes que uma chave privada for usada por um aplicativo.' selecionada, dessa forma para realizar a baixa de NF-e de forma automática o certificado deve ser reinstalado com essa opção desmarcada.",
            CONST_MENSAGEM_NAO_ESTA_CONFIGURADO_BUSCA_NFE = "Empresa não está configurada para usar o Busca NF-e, entre em contato com o escritório contábil.",
            CONST_MENSAGEM_MOTOR_BANCO_NAO_INICIADO = "Motor do banco de dados não está sendo executado.",
            CONST_MENSAGEM_INACESSO_WS_BUSCA_NFE = "Não foi possível acessar o servidor do Busca NF-e. Verifique se você está conectado a internet e se possui acesso ao seguinte endereço: ",
            CONST_MENSAGEM_PROXY_SERVICO_BUSCA_NFE_TRANSPARENTE = "É obrigatório o preenchimento dos campos 'Endereço' e 'Porta' quando selecionado a opção 'Configurar proxy'.",
            CONST_MENSAGEM_PORTA_SERVICO_BUSCA_NFE_TRANSPARENTE = "O número da porta a ser utilizada nas conexões de entrada deve ser entre 1 e 65535.",
            CONST_MENSAGEM_IMPORTACAO_EM_ANDAMENTO = "Não é possível iniciar pois o processo de importação já está sendo executado em outra estação.",
            CONST_MENSAGEM_ESTRUTURA_BANCO_LOCAL_DESATUALIZADA = "Para utilizar este módulo é necessário atualizar o banco de dados do sistema para a versão atual. Acesse o módulo Norvale Contábil, atualize o banco de dados e inicie novamente o Busca NF-e.",
            CONST_MENSAGEM_DEPENDENCIA_JAVA_NÃO_INSTALADA = "Não foi possível realizar o download da NF-e sem a manifestação pois o Java não está instalado no Windows",
            MSG_ERRO_EMAIL_INVALIDO = "E-mail inválido. Por gentileza verifique e ajuste o endereço de e-mail informado.",
            MSG_ERRO_ENVIANDO_XML = " - Ocorreu erro na recepção do XML no Norvale Atendimento. Será realizada nova tentativa de envio em 30 minutos.",
            MSG_ERRO_CONTADOR_ERP = "O servidor do BOX-e está indisponível no momento, as notas serão reenviadas após 30 minutos.",
            MSG_ERRO_CONTADOR_CLIENTE = "O servidor do BOX-e está indisponível no momento, as notas serão reenviadas após 30 minutos.",
            MSG_ERRO_CONTADOR_INEXISTENTE = "O cadastro do contador vinculado a empresa não existe. Informar um contador válido para que as notas sejam recebidas corretamente.";

        /// <summary>
        /// The two security values are both 2, so they cannot be told apart by value;
        /// CONST_QTD_DIAS_CONSULTA is a day count of 29.
        /// </summary>
        public const int
            CONST_SEGURANCA_CONFIDENCIAL_CERTIFICADO = 2,
            CONST_SEGURANCA_DADOS_CONFIDENCIAIS = 2,
            CONST_QTD_DIAS_CONSULTA = 29;

        /// <summary>
        /// Spans in seconds, written as products that fold to constants at compile time: 1 hour is
        /// 3600, 2 hours is 7200 and 12 hours is 43200.
        /// </summary>
        public const int
            CONST_SEGUNDOS_DATA_AAAAMMDD = 86400,//24 horas
            CONST_SEGUNDOS_MINUTOS = 60,
            CONST_SEGUNDOS_1_HORA = 60 * 60,
            CONST_SEGUNDOS_2_HORAS = 60 * 60 * 2,
            CONST_SEGUNDOS_12_HORAS = 60 * 60 * 12,
            CONST_SEGUNDOS_59 = 59;

        public const string
        CONST_URI_SEFAZ_MANIFESTACAO_NAO_ESTA_FUNCIONANDO =
            "http://www.satnfce.sef.sc.gov.br/ws/distribuicao-v1";

        public const int
            CONST_AMBIENTE_WEBSERVICE_FUNCIONANDO = 42;

        /// <summary>
        /// Both flags are 1, so they cannot be told apart by value.
        /// </summary>
        public const int
            CONST_NOTAS_NOVAS = 1,
            CONST_NOTAS_ANTIGAS = 1;

        public const int
            CONST_NETWORDBRASIL_ANTIGO = 110,
            CONST_NETWORDBRASIL_NOVO = 117,
            CONST_ENTYDED = 118;

        public const int
            CONST_WEBSERVICE_EXPIRADO = 657;

        public const int
            CONST_PROTCAN_OBRIGATORIO = 50;

        /// <summary>
        /// Single-letter codes; together with the next group they use five different letters.
        /// </summary>
        public const string
            CONST_EVENTO_TIPO_INSCRICAO = "I",
            CONST_EVENTO_CIENCIA_EMISSAO = "D",
            CONST_EVENTO_TIPO_INSCRICAO_CNPJ = "F";

        public const string
            CONST_EVENTO_TIPO_CONFIRMAO_OPERACAO = "A",
            CONST_EVENTO_TIPO_MANIFESTACAO = "M";

        /// <summary>
        /// Note situation codes: -9, -8, -7, -5, -3 and -1, and 1 to 6. The values 0, -2, -4 and -6
        /// are not assigned.
        /// </summary>
        public const int
            CONST_SITUACAO_NOTA_ERRO_9 = -9,
            CONST_SITUACAO_NOTA_ERRO_8 = -8,
            CONST_SITUACAO_NOTA_ERRO_7 = -7,
            CONST_SITUACAO_NOTA_ERRO_5 = -5,
            CONST_SITUACAO_NOTA_ERRO_3 = -3,
            CONST_SITUACAO_NOTA_ERRO_1 = -1,
            CONST_SITUACAO_NOTA_1 = 1,
            CONST_SITUACAO_NOTA_2 = 2,
            CONST_SITUACAO_NOTA_3 = 3,
            CONST_SITUACAO_NOTA_4 = 4,
            CONST_SITUACAO_NOTA_5 = 5,
            CONST_SITUACAO_NOTA_6 = 6;

        /// <summary>
        /// Batch size of 200 records.
        /// </summary>
        public const int
            CONST_QTD_REGISTROS_LOTE = 200;

        /// <summary>
        /// Day spans of 2, 4 and 7 for short, medium and long queries.
        /// </summary>
        public const int
            CONST_DIAS_CONSULTA_CURTA = 2,
            CONST_DIAS_CONSULTA_MEDIA = 4,
            CONST_DIAS_CONSULTA_LONGA = 7;

        /// <summary>
        /// CONST_PRIORIDADE_PADRAO equals CONST_PRIORIDADE_BAIXA (3), so the default priority is
        /// the low one.
        /// </summary>
        public const int
            CONST_PRIORIDADE_ALTA = 1,
            CONST_PRIORIDADE_BAIXA = 3,
            CONST_PRIORIDADE_PADRAO = 3;

        /// <summary>
        /// Local database file names. Each is a bare file name ending in .DB, with no directory.
        /// </summary>
        public const string
            CONST_BANCO_GERAL = "banco_geral.DB",
            CONST_BANCO_CERTIFICADOS = "banco_certificados.DB",
            CONST_BANCO_CERTIFICADOS_SAIDA = "banco_certificados_saida.DB",
            CONST_BANCO_CATALOGO = "banco_catalogo.DB",
            CONST_BANCO_CATALOGO_TEMPORARIO = "banco_catalogo_temporario.DB",
            CONST_BANCO_ERROS_NOTAS = "banco_erros_notas.DB",
            CONST_BANCO_ERROS_COMUNICACAO = "banco_erros_comunicacao.DB",
            CONST_BANCO_COMUNICACAO = "banco_comunicacao.DB";

        /// <summary>
        /// Durations in seconds: 1 minute is 60 and 5 minutes is 300. CONST_TEMPO_5_MINUTOS and
        /// CONST_TEMPO_5_MINUTOS_REENVIO both hold 300.
        /// </summary>
        public const int
            CONST_TEMPO_1_SEGUNDO = 1,
            CONST_TEMPO_30_SEGUNDOS = 30,
            CONST_TEMPO_5_MINUTOS = 300,
            CONST_TEMPO_1_MINUTO = 60,
            CONST_TEMPO_2_MINUTOS = 120,
            CONST_TEMPO_3_MINUTOS = 180,
            CONST_TEMPO_5_MINUTOS_REENVIO = 300;

        /// <summary>
        /// The server address includes an explicit port, so a port change means changing this
        /// constant.
        /// </summary>
        public const string
            CONST_URL_BUSCA_NFE_MANAGER = "https://buscanfe-manager.norvale.example/buscanfe-manager/request",
            CONST_URL_BUSCA_NFE_SERVIDOR = "https://buscanfe.norvale.example:4000";

        /// <summary>
        /// The same text as the last segment of the registry path in CONST_HKEY_BUSCA_NFE_32.
        /// </summary>
        public const string
            CONST_NOME_SERVICO_BELMELIO = "WebServiceBelmeLio";
        #endregion

        #region [ Properties ]

        /// <summary>
        /// Static, not const: the text is joined from twelve resource entries when the class
        /// initializes, and the field can be reassigned at run time.
        /// </summary>
        public static string
            CONST_SEG_ERRO_MSG_CONEXAO =
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_1 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_2 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_3 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_4 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_5 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_6 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_7 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_8 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_9 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_10 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_11const_SilenciosoBuscaNfe +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_12;

        /// <summary>
        /// Built the same way, from twelve entries, for the download step.
        /// </summary>
        public static string
            CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD =
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_1 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_2 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_3 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_4 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_5 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_6 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_7 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_8 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_9 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_10 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_11const_SilenciosoBuscaNfe +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_DOWNLOAD_12;

        /// <summary>
        /// Built from eleven entries for the manifestation step.
        /// </summary>
        public static string
            CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES =
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_1 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_2 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_3 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_4 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_5 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_6 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_7 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_8 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_9 +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_10const_SilenciosoBuscaNfe +
            Resources.DMN_BuscaNFe_CONST_SEG_ERRO_MSG_CONEXAO_MANIFESTACOES_11;

        /// <summary>
        /// Three resource entries joined once, at type initialization.
        /// </summary>
        static public string
            CONST_SEG_CONSULTA_CHAVE =
            Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CHAVE_1 +
            Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CHAVE_2 +
            Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CHAVE_3;

        static public string
            CONST_SEG_CIENCIA_OPERACAO =
            Resources.DMN_BuscaNFe_CONST_SEG_CIENCIA_OPERACAO_1;

        /// <summary>
        /// Mutable static ints rather than constants, so they can be changed at run time and every
        /// reader sees the current value.
        /// </summary>
        public static int
            CONST_TEMPO_ESPERA_CONEXAO = 20,
            CONST_TEMPO_ESPERA_LEITURA = 10;

        #endregion

        /// <summary>
        /// Static initializers run in textual order. Moving this field below
        /// CONST_SEG_CONSULTA_CTE_5, CONST_SEG_CONSULTA_NFCE_1, CONST_SEG_ERRO_CONEXAO_6 or
        /// CONST_SEG_ERRO_CERTIFICADO_2 would leave those copies null.
        /// </summary>
        static public string
            CONST_SEG_CONSULTA_DI =
            Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_DI_1 +
            Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_DI_2;

        /// <summary>
        /// Uses the second DI resource entry as its tail.
        /// </summary>
        static public string
            CONST_SEG_CONSULTA_XML =
            Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_XML + Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_DI_2;

        static public string
            CONST_DMN_CONSULTA_COMUM =
            Resources.DMN_BuscaNFe_CONST_DMN_CONSULTA_COMUM;
        static public string
            CONST_DMN_CONSULTA_DI =
            Resources.DMN_BuscaNFe_CONST_DMN_CONSULTA_DI;
        static public string
            CONST_DMN_CONSULTA_CHAVE =
            Resources.DMN_BuscaNFe_CONST_DMN_CONSULTA_CHAVE;

        /// <summary>
        /// Copied into CONST_SEG_CONSULTA_NFCE_3, CONST_SEG_ERRO_CONEXAO_7 and
        /// CONST_SEG_ERRO_CERTIFICADO_3.
        /// </summary>
        static public string
            CONST_SEG_CONSULTA_CHAVE_CCE =
            Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CHAVE_CCE_1 + Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CHAVE_CCE_2;

        /// <summary>
        /// Copied into CONST_SEG_CONSULTA_CTE_6, and twice into the NFC-e group (_2 and _4).
        /// </summary>
        static public string
            CONST_SEG_CONSULTA_DI_XML =
            Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_DI_XML_1 + Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_DI_XML_2;

        /// <summary>
        /// Copied into CONST_DMN_CONSULTA_DI_XML_SAIDA and CONST_SEG_CONSULTA_NFCE_5.
        /// </summary>
        static public string
            CONST_DMN_CONSULTA_DI_XML =
            Resources.DMN_BuscaNFe_CONST_DMN_CONSULTA_DI_XML_1 + Resources.DMN_BuscaNFe_CONST_DMN_CONSULTA_DI_XML_2;

        static public string CONST_MSG_BUSCA_NFE =
            Resources.CONST_MSG_BUSCA_NFE;

        /// <summary>
        /// Each copy takes the value its source held at initialization; reassigning the source
        /// later does not change these fields.
        /// </summary>
        static public string
            CONST_DMN_CONSULTA_DI_XML_SAIDA = CONST_DMN_CONSULTA_DI_XML,
            CONST_MSG_BUSCA_NFE_SAIDA = CONST_MSG_BUSCA_NFE;

        /// <summary>
        /// CT-e step texts; _5 and _6 reuse the DI texts instead of reading their own resource
        /// entries.
        /// </summary>
        static public string
            CONST_SEG_CONSULTA_CTE_1 = Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CTE_1,
            CONST_SEG_CONSULTA_CTE_2 = Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CTE_2,
            CONST_SEG_CONSULTA_CTE_3 = Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CTE_3,
            CONST_SEG_CONSULTA_CTE_4 = Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CTE_4,
            CONST_SEG_CONSULTA_CTE_5 = CONST_SEG_CONSULTA_DI,
            CONST_SEG_CONSULTA_CTE_6 = CONST_SEG_CONSULTA_DI_XML,
            CONST_SEG_CONSULTA_CTE_7 = Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CTE_7,
            CONST_SEG_CONSULTA_CTE_8 = Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CTE_8,
            CONST_SEG_CONSULTA_CTE_9 = Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CTE_9,
            CONST_SEG_CONSULTA_CTE_10 = Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_CTE_10;

        /// <summary>
        /// NFC-e step texts, built almost entirely from earlier fields; only _6 reads its own
        /// resource entry.
        /// </summary>
        static public string
            CONST_SEG_CONSULTA_NFCE_1 = CONST_SEG_CONSULTA_DI,
            CONST_SEG_CONSULTA_NFCE_2 = CONST_SEG_CONSULTA_DI_XML,
            CONST_SEG_CONSULTA_NFCE_3 = CONST_SEG_CONSULTA_CHAVE_CCE,
            CONST_SEG_CONSULTA_NFCE_4 = CONST_SEG_CONSULTA_DI_XML,
            CONST_SEG_CONSULTA_NFCE_5 = CONST_DMN_CONSULTA_DI_XML,
            CONST_SEG_CONSULTA_NFCE_6 = Resources.DMN_BuscaNFe_CONST_SEG_CONSULTA_NFCE_6,
            CONST_SEG_CONSULTA_NFCE_7 = CONST_MSG_BUSCA_NFE;

        /// <summary>
        /// _6 and _7 reuse the DI text and the CCe key text.
        /// </summary>
        static public string
            CONST_SEG_ERRO_CONEXAO_1 = Resources.DMN_BuscaNFe_CONST_SEG_ERRO_CONEXAO_1,
            CONST_SEG_ERRO_CONEXAO_2 = Resources.DMN_BuscaNFe_CONST_SEG_ERRO_CONEXAO_2,
            CONST_SEG_ERRO_CONEXAO_3 = Resources.DMN_BuscaNFe_CONST_SEG_ERRO_CONEXAO_3,
            CONST_SEG_ERRO_CONEXAO_4 = Resources.DMN_BuscaNFe_CONST_SEG_ERRO_CONEXAO_4,
            CONST_SEG_ERRO_CONEXAO_5 = Resources.DMN_BuscaNFe_CONST_SEG_ERRO_CONEXAO_5,
            CONST_SEG_ERRO_CONEXAO_6 = CONST_SEG_CONSULTA_DI,
            CONST_SEG_ERRO_CONEXAO_7 = CONST_SEG_CONSULTA_CHAVE_CCE;

        /// <summary>
        /// _2, _3 and _7 reuse earlier texts; the rest read their own resource entries.
        /// </summary>
        static public string
            CONST_SEG_ERRO_CERTIFICADO_1 = Resources.DMN_BuscaNFe_CONST_SEG_ERRO_CERTIFICADO_1,
            CONST_SEG_ERRO_CERTIFICADO_2 = CONST_SEG_CONSULTA_DI,
            CONST_SEG_ERRO_CERTIFICADO_3 = CONST_SEG_CONSULTA_CHAVE_CCE,
            CONST_SEG_ERRO_CERTIFICADO_4 = Resources.DMN_BuscaNFe_CONST_SEG_ERRO_CERTIFICADO_4,
            CONST_SEG_ERRO_CERTIFICADO_5 = Resources.DMN_BuscaNFe_CONST_SEG_ERRO_CERTIFICADO_5,
            CONST_SEG_ERRO_CERTIFICADO_6 = Resources.DMN_BuscaNFe_CONST_SEG_ERRO_CERTIFICADO_6,
            CONST_SEG_ERRO_CERTIFICADO_7 = CONST_DMN_CONSULTA_DI,
            CONST_SEG_ERRO_CERTIFICADO_8 = Resources.DMN_BuscaNFe_CONST_SEG_ERRO_CERTIFICADO_8;
    }
}
