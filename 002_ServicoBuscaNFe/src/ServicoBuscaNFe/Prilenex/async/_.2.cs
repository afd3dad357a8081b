/*
 * Holds the program's shared settings as public members of one class: a registry key path repeated
 * across many static fields, integer selector and status codes, XML element names, Portuguese and
 * English message texts, database file names and service addresses. Nothing here runs logic; other
 * classes read these members. For example, the certificate loader maps 썫쌳 and 썫썓 to a store
 * location, and the NF-e and CT-e classes return 썫썩 and 썫썓. Const members are copied into their
 * callers at compile time, so changing one means rebuilding those callers. The static fields are
 * read at run time, and any code can reassign them.
 */
using System;

namespace 쎦
{
    /// <summary>
    /// Keeps no instance state, so its members are reached through the type name, as 썖 does with
    /// 썌.썫쌳 and 썌.썫썓.
    /// </summary>
    public class 썌
    {

        /// <summary>
        /// All registry fields from here through 썛썅 hold the identical path under
        /// HKEY_LOCAL_MACHINE\SOFTWARE, ending in the same segment as 쎍쎞. They are separate fields,
        /// so reassigning one at run time leaves the others unchanged.
        /// </summary>
        public static String 썫쎨 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";

        /// <summary>
        /// These are store selectors. 썖.쎦 opens the CurrentUser store for 썫쌳 (1) and the
        /// LocalMachine store for 썫썓 (2), and 썖.썫 returns the user, machine or other list for 1, 2
        /// or 3. Any other value, including 썫썐 (6), reaches the default branches there. The same
        /// four values 1, 2, 3 and 6 are the case labels of 쌱.썘's type switch.
        /// </summary>
        public const int 썫쌳 = 1;
        public const int 썫썓 = 2;
        public const int 썫쎛 = 3;
        public const int 썫썐 = 6;

        /// <summary>
        /// Codes 썫쎓, 썫썞 and 썫쎣 (2, 3, 4) choose the specific certificate problem texts in 썖.썛. 썫썱
        /// (0), 썫쌷 (1) and every other value fall through to its general text.
        /// </summary>
        public const int 썫썱 = 0;
        public const int 썫쌷 = 1;
        public const int 썫쎓 = 2;
        public const int 썫썞 = 3;
        public const int 썫쎣 = 4;

        public static String 썫썁 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";

        public const int 썫썯 = 3;
        public const int 썫썠 = 14;

        public const int 썫썻 = 1;
        public const int 썫쎊 = 2;
        public const int 썫썌 = 3;
        public const int 썫쎞 = 4;

        public static String 썫썍 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썖 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";

        public static String 썫쌽 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";

        /// <summary>
        /// Unlike the consts around them, 썫썬 and 썫썳 are mutable static ints, so any code can change
        /// them at run time and readers see the new value on their next read.
        /// </summary>
        public static int 썫썬 = 20;
        public static int 썫썳 = 10;
        /// <summary>
        /// 썫쎀 is the only const among the registry paths, so only it can serve where a compile-time
        /// constant is required, such as a case label or an attribute argument. The static fields
        /// beside it cannot.
        /// </summary>
        public const String 썫쎀 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쎄 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쎐 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썥 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";

        public static String 썫쎁 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썿 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썑 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썵 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쌾 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쎌 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썦 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쎉 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썎 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쎋 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썸 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썢 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썆 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쌻 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썾 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썏 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쌱 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썜 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쎜 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썃 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쌲 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쎑 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썅 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썟 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쎢 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썗 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썈 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썶 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫썂 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썫쎡 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썛쎦 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썛썫 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썛썛 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썛썃 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썛썟 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썛쎢 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썛썗 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썛쌲 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썛썈 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";
        public static String 썛썅 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Exemplo Software\\WebServiceBelmeLio";

        /// <summary>
        /// 썫썩 (1) is what both 썏.쎥 and 쌱.쎥 return. 썏.썄 and 썅.썄 return 썫썓 (2), which has the same
        /// value as 썫썪 but is a different name.
        /// </summary>
        public const int 썫썩 = 1;
        public const int 썫썪 = 2;

        /// <summary>
        /// Several of these codes share a value: 656 appears under 썫쌯, 썫쎃 and 썫썷, 633 under 썫쎔 and
        /// 썫쌶, and 632 under 썫쎅 and 썫썽. A stored number cannot tell those names apart, and two of
        /// them as case labels in one switch would not compile.
        /// </summary>
        public const int 썫쎆 = 137;
        public const int 썫썡 = 138;
        public const int 썫쌯 = 656;
        public const int 썫쎩 = 128;
        public const int 썫쎠 = 135;
        public const int 썫쌴 = 573;
        public const int 썫쎃 = 656;
        public const int 썫쎘 = 655;
        public const int 썫쎂 = 578;
        public const int 썫쎔 = 633;
        public const int 썫썮 = 650;
        public const int 썫쎅 = 632;
        public const int 썫썰 = 575;
        public const int 썫쎒 = 596;
        public const int 썫쌫 = 139;
        public const int 썫썊 = 140;
        public const int 썫썷 = 656;
        public const int 썫쌶 = 633;
        public const int 썫썽 = 632;

        /// <summary>
        /// This is a contiguous run from -10 to 6 in steps of one. Its -8 and -2 (썫썉, 썫쌬) equal the
        /// numbers 썖 passes to 썪, but 썖 writes those numbers as literals, so editing these
        /// constants does not change those calls.
        /// </summary>
        public const int 썫쌹 = -10;
        public const int 썫썇 = -9;
        public const int 썫썉 = -8;
        public const int 썫쌸 = -7;
        public const int 썫썣 = -6;
        public const int 썫썋 = -5;
        public const int 썫썲 = -4;
        public const int 썫쎧 = -3;
        public const int 썫쌬 = -2;
        public const int 썫쎇 = -1;
        public const int 썫썕 = 0;
        public const int 썫썚 = 1;
        public const int 썫쌰 = 2;
        public const int 썫쎎 = 3;
        public const int 썫썭 = 4;
        public const int 썫쎝 = 5;
        public const int 썫썺 = 6;

        public const int 썫쎈 = 1;
        public const int 썫써 = 2;
        public const int 썫쌪 = 3;

        public const int 썫썧 = 210200;
        public const int 썫쌺 = 210210;
        public const int 썫쎤 = 210220;
        public const int 썫썔 = 210240;
        public const int 썫쌼 = 110111;
        public const int 썫썹 = 110112;
        public const String 썫쎚 = "XML disponibilizado na consulta";
        public const int 썫쌿 = 30;
        public const int 썫썀 = 10;

        /// <summary>
        /// These are XML element names, matched as exact, case-sensitive text. CNPJ and CPF appear
        /// under three constant pairs and dhEmi under two. Equal strings compare equal, so any of
        /// the duplicates gives the same match.
        /// </summary>
        public const String 썛쎍 = "nfeProc";
        public const String 썛쎖 = "resNFe";
        public const String 썛쌭 = "resEvento";
        public const String 썛쎥 = "procEventoNFe";
        public const String 썛쌮 = "dhEmi";
        public const String 썛썼 = "dhRecbto";
        public const String 썛썝 = "CNPJ";
        public const String 썛썤 = "CPF";
        public const String 썛썙 = "CNPJ";
        public const String 썛쎙 = "CPF";
        public const String 썛썴 = "toma";
        /// <summary>
        /// 'cteProc' here is the same text that 쌱.썘 joins with the document number when it loads a
        /// CT-e record.
        /// </summary>
        public const String 썛쌵 = "cteProc";
        public const String 썛썒 = "procEventoCTe";
        public const String 썛쎗 = "chCTe";
        public const String 썛쎕 = "tpCTe";
        public const String 썛썄 = "tpEvento";
        public const String 썛썘 = "CNPJ";
        public const String 썛쎟 = "CPF";
        public const String 썛쎏 = "CNPJ";
        public const String 썛쌳 = "CPF";
        public const String 썛썓 = "dhEmi";
        public const String 썛쎛 = "NFSe";
        public const String 썛썐 = "evento";

        public const int 썛썱 = 4;
        public const int 썛쌷 = 4;
        public const int 썛쎓 = 2;

        public const int 썛썞 = -11;
        public const int 썛쎣 = -1;
        public const int 썛썯 = -2;
        public const int 썛썠 = -3;
        public const int 썛썻 = -5;
        public const int 썛쎊 = -6;
        public const int 썛썌 = -7;
        public const int 썛쎞 = -8;
        public const int 썛쎀 = -9;
        public const int 썛쎨 = -13;
        public const int 썛썁 = -10;
        public const int 썛썍 = -12;
        public const int 썛썩 = -99;
        public const int 썛썪 = -22;

        /// <summary>
        /// 썛쎆 (-2) repeats 썛썯, and 썛쎩 is 0, the default of any int. An int field that was never
        /// assigned therefore already reads as this code.
        /// </summary>
        public const int 썛쎆 = -2;
        public const int 썛썡 = -3;
        public const int 썛쌯 = -4;
        public const int 썛쎩 = 0;
        public const int 썛쎠 = -15;
        public const int 썛쌴 = -16;
        public const int 썛쎃 = -17;
        public const int 썛쎘 = 999;

        /// <summary>
        /// 999 and 296 each appear twice in this area (썛쎘 and 썛쎔, 썛쎂 and 썛썮), so these names are
        /// interchangeable by value.
        /// </summary>
        public const int 썛쎂 = 296;
        public const int 썛쎔 = 999;
        public const int 썛썮 = 296;

        /// <summary>
        /// 썛썰 is 403, the same number that the Forbidden texts 썛쌸 and 썛썣 carry in their wording.
        /// </summary>
        public const int 썛쎅 = 35;
        public const int 썛썰 = 403;
        public const int 썛쎒 = 503;

        /// <summary>
        /// These are Portuguese and English versions of the same connection and certificate
        /// failures: timeout, abnormal termination, certificate credentials not recognized and HTTP
        /// 403 Forbidden. The Portuguese texts contain accented characters, so the source file must
        /// keep an encoding that preserves them.
        /// </summary>
        public const String 썛쌫 = "O tempo limite da operação foi atingido";
        public const String 썛썊 = "A conexão com o servidor foi interrompida de modo anormal";
        public const String 썛썷 = "The connection with the server was terminated abnormally";
        public const String 썛쌶 = "The operation timed out";
        public const String 썛썽 = "Uma conexão com o servidor não pôde ser estabelecida";
        public const String 썛쌹 = "The service is unavailable";
        public const String 썛썇 = "As credenciais de certificado de cliente não foram reconhecidas";
        public const String 썛썉 = "The client certificate credentials were not recognized";
        public const String 썛쌸 = "403 - Forbidden: Access is denied.";
        public const String 썛썣 = "Falha na solicitação com status HTTP 403: Forbidden.";
        /// <summary>
        /// These are user-facing Portuguese notices. They cover a clock ahead of the Receita
        /// Federal server, a server that is unreachable or down (in a one-hour-retry and a
        /// try-later variant each), rejected or expired certificates, and NFC-e download paused by
        /// Sefaz.
        /// </summary>
        public const String 썛썋 = "Horário do computador está superior ao horário da Receita Federal. Deverá ajustar conforme horário atual.";
        public const String 썛썲 = "Não foi possível conectar-se com o servidor da Receita Federal. Uma nova consulta ocorrerá após 1 hora.";
        public const String 썛쎧 = "Não foi possível conectar-se com o servidor da Receita Federal. Tente novamente mais tarde.";
        public const String 썛쌬 = "Servidor da Receita Federal está fora do ar. Uma nova consulta ocorrerá após 1 hora.";
        public const String 썛쎇 = "Servidor da Receita Federal está fora do ar. Tente novamente mais tarde.";
        public const String 썛썕 = "O certificado atual está expirado ou existe certificado(s) antigo(s) expirado(s) para esta mesma empresa. Instale um certificado válido ou, se já possuir um certificado válido instalado, exclua o(s) certificado(s) expirado(s) desta empresa.";
        public const String 썛썚 = "O Certificado Digital utilizado não foi aceito pelo Web Service da RFB. As notas não serão consultadas.";
        public const String 썛쌰 = "Não foi possível reconhecer as credenciais do certificado digital, o mesmo deverá ser reinstalado.";
        public const String 썛쎎 = "Não foi possível acessar o BelmeLio para efetuar o download de NF-e. Verifique sua conexão com a internet.";
        public const String 썛썭 = "Serviço de download de NFC-e paralisado momentaneamente pela Sefaz. Uma nova consulta ocorrerá em alguns minutos.";
        public const String 썛쎝 = "Serviço de download de NFC-e paralisado pela Sefaz sem previsão de retorno. Uma nova consulta ocorrerá após 1 hora.";
        public const String 썛썺 = "Para realizar download de NFC-e em empresas filiais, não deve ser utilizado o certificado digital da empresa matriz. É necessário utilizar o certificado digital da própria empresa filial.";
        /// <summary>
        /// These four texts differ only in the document kind they name (NF-e, CT-e, NFS-e, NFC-e).
        /// Each holds a '%s' marker for the registration number. String.Replace of '%s' would fill
        /// that marker, while String.Format, which uses numbered braces, leaves it unchanged.
        /// </summary>
        public const String 썛쎈 = "Não foi possível acessar o BelmeLio para efetuar a manifestação e o download da NF-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.";
        public const String 썛써 = "Não foi possível acessar o BelmeLio para efetuar o download da CT-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.";
        public const String 썛쌪 = "Não foi possível acessar o BelmeLio para efetuar o download da NFS-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.";
        public const String 썛썧 = "Não foi possível acessar o BelmeLio para efetuar o download da NFC-e. Verifique se o certificado digital configurado para a empresa com a Inscrição '%s' está instalado ou se o mesmo não está com a data de validade expirada.";
        public const String 썛쌺 = "Este número de série não está apto a usar a ferramenta de download de NF-e. Favor entrar em contato com o Departamento de Suporte.";
        public const String 썛쎤 = "O certificado digital foi instalado com a opção 'Ativar proteção de chaves privadas fortes. Se ativar esta opção, você será avisado todas as vezes que uma chave privada for usada por um aplicativo.' selecionada, dessa forma para realizar a baixa de NF-e de forma automática o certificado deve ser reinstalado com essa opção desmarcada.";
        public const String 썛썔 = "Empresa não está configurada para usar o Busca NF-e, entre em contato com o escritório contábil.";
        public const String 썛쌼 = "Motor do banco de dados não está sendo executado.";
        /// <summary>
        /// 썛썹 ends with a colon and a space so an address can be appended, and 썛썀 starts with ' - '
        /// so it reads as a suffix after another text.
        /// </summary>
        public const String 썛썹 = "Não foi possível acessar o servidor do Busca NF-e. Verifique se você está conectado a internet e se possui acesso ao seguinte endereço: ";
        public const String 썛썖 = "É obrigatório o preenchimento dos campos 'Endereço' e 'Porta' quando selecionado a opção 'Configurar proxy'.";
        public const String 썛쌽 = "O número da porta a ser utilizada nas conexões de entrada deve ser entre 1 e 65535.";
        public const String 썛쎚 = "Não é possível iniciar pois o processo de importação já está sendo executado em outra estação.";
        public const String 썛썬 = "Para utilizar este módulo é necessário atualizar o banco de dados do sistema para a versão atual. Acesse o módulo Exemplo Contábil, atualize o banco de dados e inicie novamente o Busca NF-e.";
        public const String 썛썳 = "Não foi possível realizar o download da NF-e sem a manifestação pois o Java não está instalado no Windows";
        public const String 썛쌿 = "E-mail inválido. Por gentileza verifique e ajuste o endereço de e-mail informado.";
        public const String 썛썀 = " - Ocorreu erro na recepção do XML no Exemplo Atendimento. Será realizada nova tentativa de envio em 30 minutos.";
        /// <summary>
        /// 썛쎄 and 썛쎐 are identical texts under two names.
        /// </summary>
        public const String 썛쎄 = "O servidor do BOX-e está indisponível no momento, as notas serão reenviadas após 30 minutos.";
        public const String 썛쎐 = "O servidor do BOX-e está indisponível no momento, as notas serão reenviadas após 30 minutos.";
        public const String 썛썥 = "O cadastro do contador vinculado a empresa não existe. Informar um contador válido para que as notas sejam recebidas corretamente.";

        public const int 썛쎁 = 2;
        public const int 썛썿 = 2;
        public const int 썛썑 = 29;
        public const int 썛썵 = 86400;
        public const int 썛쌾 = 60;
        public const int 썛쎌 = 3600;
        public const int 썛썦 = 7200;
        public const int 썛쎉 = 43200;
        public const int 썛썎 = 59;

        public const String 썛쎋 = "http://www.satnfce.sef.sc.gov.br/ws/distribuicao-v1";

        public const int 썛썸 = 42;
        public const int 썛썢 = 1;
        public const int 썛썆 = 1;
        public const int 썛쌻 = 110;
        public const int 썛썾 = 117;
        public const int 썛썏 = 118;
        public const int 썛쌱 = 657;
        public const int 썛썜 = 50;
        /// <summary>
        /// These single-letter codes compare as ordinal strings by default, so 'I' and 'i' are
        /// different values.
        /// </summary>
        public const String 썛쎑 = "I";
        public const String 썛쎜 = "D";
        public const String 썛썶 = "F";
        public const String 썛썂 = "A";
        public const String 썛쎡 = "M";

        public const int 쎍쎦 = -9;
        public const int 쎍썫 = -8;
        public const int 쎍썛 = -7;
        public const int 쎍쎍 = -5;
        public const int 쎍쎖 = -3;
        public const int 쎍쌭 = -1;
        public const int 쎍쎥 = 1;
        public const int 쎍쌮 = 2;
        public const int 쎍썼 = 3;
        public const int 쎍썝 = 4;
        public const int 쎍썤 = 5;
        public const int 쎍썙 = 6;
        public const int 쎍쎙 = 200;
        public const int 쎍썴 = 2;
        public const int 쎍쌵 = 4;
        public const int 쎍썒 = 7;
        public const int 쎍쎗 = 1;
        public const int 쎍쎕 = 3;
        public const int 쎍썄 = 3;

        /// <summary>
        /// These are the names of eight separate .DB files with no directory part, so a path built
        /// from a name alone resolves against the process's current directory.
        /// </summary>
        public const String 쎍썘 = "banco_geral.DB";
        public const String 쎍쎟 = "banco_certificados.DB";
        public const String 쎍쎏 = "banco_certificados_saida.DB";
        public const String 쎍쌳 = "banco_catalogo.DB";
        public const String 쎍썓 = "banco_catalogo_temporario.DB";
        public const String 쎍쎛 = "banco_erros_notas.DB";
        public const String 쎍썐 = "banco_erros_comunicacao.DB";
        public const String 쎍썱 = "banco_comunicacao.DB";

        public const int 쎍쌷 = 1;
        public const int 쎍쎓 = 30;
        public const int 쎍썞 = 300;
        public const int 쎍쎣 = 60;
        public const int 쎍썯 = 120;
        public const int 쎍썠 = 180;
        public const int 쎍썻 = 300;

        /// <summary>
        /// 쎍쎊 is a full request address including its path, while 쎍썌 is a base address with an
        /// explicit port and no path, so callers must add any path themselves.
        /// </summary>
        public const String 쎍쎊 = "https://buscanfe-manager.exemplo.example/buscanfe-manager/request";
        public const String 쎍썌 = "https://buscanfe.exemplo.example:4000";

        /// <summary>
        /// Same text as the final segment of every registry path above.
        /// </summary>
        public const String 쎍쎞 = "WebServiceBelmeLio";

        /// <summary>
        /// The constructor does nothing. All data lives in static and const members that every
        /// caller in the process shares.
        /// </summary>
        public 썌() {}
    }
}
