using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Criptografia;
using ServicoComunicadorWeb.BancoComunicadorWeb;

namespace 랫
{
    /// <summary>
    ///     Classe para validar data e hora do servidor de NTP do PC de login.
    /// </summary>
    public class ValidadorDataHora
    {
        /// <summary>
        ///     Servidor NTP padrão.
        /// </summary>
        private const string ServidorNtp = "time.windows.com";

        /// <summary>
        ///     Porta do servidor de protocolo para validar a data e hora do servidor remoto no windows.
        /// </summary>
        private const int PortaNtp = 123;

        /// <summary>
        ///     Posição dos bytes da parte inteira do tempo de transmissão.
        /// </summary>
        private const byte PosicaoParteInteira = 32 + 8;

        /// <summary>
        ///     Posição dos bytes da parte fracionária do tempo de transmissão.
        /// </summary>
        private const byte PosicaoParteFracionaria = 8 * 5 + 4;

        /// <summary>
        ///     A margem de diferença da data e hora do servidor padrão de 5 minutos,pois recebe requisições de varios lugares do
        ///     pais.
        /// </summary>
        private const int MargemMinutos = 5;

        private const string MensagemFalhaVerificacao = "Não foi possível verificar a data e hora do servidor. ";
        private const string MensagemIniciarMesmoAssim = "Deseja iniciar o serviço mesmo assim? ";

        private ConexoesDBODBC.ConexaoBanco conexaoBanco;
        private ControleBancoCW controleBancoCW;

        public ConexoesDBODBC.ConexaoBanco ConexaoBanco
        {
            get { return conexaoBanco; }
            set { conexaoBanco = value; }
        }

        public ControleBancoCW ControleBancoCW
        {
            get { return controleBancoCW; }
            set { controleBancoCW = value; }
        }

        /// <summary>
        /// When iControleBancoCW is null both properties stay null. ObterDataHoraServidorLocal then
        /// throws, and ValidarDataHora catches it and returns true.
        /// </summary>
        public ValidadorDataHora(랾 parametros)
        {
            if (parametros.iControleBancoCW != null)
            {
                ConexaoBanco = parametros.iControleBancoCW.iConexao;
                ControleBancoCW = parametros.iControleBancoCW;
            }
        }

        public bool ValidarDataHora()
        {
            if (global::랫.랫.럾())
            {
                return true;
            }

            var dataHoraServidorRemoto = DateTime.Now;
            var dataHoraServidorLocal = DateTime.Now;

            // A failure in either lookup is logged and returns true, so an unreachable time server
            // or database never stops the start.
            try
            {
                dataHoraServidorRemoto = ObterDataHoraServidorRemoto();
                dataHoraServidorLocal = ObterDataHoraServidorLocal();
            }
            catch (Exception ex)
            {
                럘.랹(b.af.럏렁() + ex.Message);

                var dadosEFAtendimentoNFECatalogo = new DadosEFAtendimentoNFECatalogoLog();
                dadosEFAtendimentoNFECatalogo.catalogo = 1947;
                dadosEFAtendimentoNFECatalogo.xmlRetorno =
                    CriptografiaAES.stringToBytes(
                        Convert.ToString(DateTime.Today) + b.af.럏럜() + ex.Message);

                // The log is saved only when a database controller is available.
                if (ControleBancoCW != null)
                {
                    ControleBancoCW.salvarDadosEFAtendimentoNFECatalogoLog(dadosEFAtendimentoNFECatalogo);
                }

                return true;
            }

            // The absolute difference is cut to whole minutes: 5 min 59 s gives 5 and passes,
            // while 6 min gives 6 and asks for confirmation.
            var diferencaDasDatas = CalcularDiferencaEmMinutos(dataHoraServidorRemoto, dataHoraServidorLocal);

            if (diferencaDasDatas > MargemMinutos)
            {
                // Answering No returns false. Answering Yes logs both times and the time zone,
                // then continues.
                if (ConfirmarInicioServico())
                {
                    럘.랫(b.af.럏럏() +
                         string.Format(b.af.럏렉(), b.af.럏러(), dataHoraServidorLocal, b.af.럏럾(),
                             dataHoraServidorRemoto) +
                         string.Format(b.af.럏럹(), b.af.럏랧(), ObterFusoHorario()));
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        private bool ConfirmarInicioServico()
        {
            return Mensagens.Confirmar(b.af.럏럅(), b.af.렁럒(), MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// The result is the same whichever argument is later.
        /// </summary>
        private int CalcularDiferencaEmMinutos(DateTime dataHoraServidorRemoto, DateTime dataHoraServidorLocal)
        {
            int difrecaEmMinutos;

            if (dataHoraServidorRemoto > dataHoraServidorLocal)
            {
                difrecaEmMinutos = (int)dataHoraServidorRemoto.Subtract(dataHoraServidorLocal).TotalMinutes;
            }
            else
            {
                difrecaEmMinutos = (int)dataHoraServidorLocal.Subtract(dataHoraServidorRemoto).TotalMinutes;
            }

            return difrecaEmMinutos;
        }

        private DateTime ObterDataHoraServidorRemoto()
        {
            try
            {
                var utcTime = ObterDataHoraNtp();

                var timeZoneInfo = ObterFusoHorario();

                // now convert the utc time to your timezone
                return TimeZoneInfo.ConvertTimeFromUtc(utcTime, timeZoneInfo);
            }
            catch (Exception ex)
            {
                throw new Exception(b.af.럏럺() + ex.Message);
            }
        }

        private TimeZoneInfo ObterFusoHorario()
        {
            // Clearing the cache picks up a time zone change made while the process is running.
            TimeZoneInfo.ClearCachedData();

            return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneInfo.Local.Id);
        }

        private DateTime ObterDataHoraNtp()
        {
            // The request and reply are both 48 bytes. 27 is 00 011 011: leap indicator 0, version
            // 3, mode 3 (client).
            var ntpData = new byte[48];
            // Configura o Leap Indicator, Version Number e Mode values
            ntpData[0] = 27; //0x1B

            // O endpoint aponta para o servidor NTP .
            var ipEndPoint = ObterEndPoint();

            // Cria um Socket e conecta até o servidor NTP
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // Connect on a UDP socket only sets the default peer; no packet is exchanged.
            socket.Connect(ipEndPoint);

            //Time-out read/receive (ms)
            socket.ReceiveTimeout = 3000;
            // Envia a requição para o servidor NTP
            socket.Send(ntpData);
            // Blocks for up to 3000 ms, then throws SocketException.
            socket.Receive(ntpData);
            socket.Close();

            //Captura o número de segundos dos bytes 40, 41, 42, 43 (It is Transmit Time=T3).
            var intPart = LerParteInteira(ntpData);
            //Captura a fração de segundo dos bytes 44, 45, 46, 47 (It is Transmit Time=T3).
            var fractPart = LerParteFracionaria(ntpData);

            // The fraction is in units of 1/2^32 second, so fractPart 0x80000000 adds 500 ms. The
            // ulong arithmetic keeps intPart * 1000 from overflowing.
            var milliseconds = intPart * (ulong)1000 + fractPart * (ulong)1000 / 0x100000000L;

            // Counts from the NTP epoch. Kind must be Utc, because ConvertTimeFromUtc rejects a
            // Local value.
            var networkDateTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                .AddMilliseconds((long)milliseconds);

            return networkDateTime;
        }

        /// <summary>
        /// Offsets 40 (32 + 8) and 44 (8 * 5 + 4) are the seconds and the fraction of the transmit
        /// timestamp.
        /// </summary>
        private uint LerParteInteira(byte[] rawData)
        {
            var intPart = (ulong)BitConverter.ToUInt32(rawData, PosicaoParteInteira);

            return TrocarOrdemBytes(intPart);
        }

        private uint LerParteFracionaria(byte[] rawData)
        {
            var fractPart = (ulong)BitConverter.ToUInt32(rawData, PosicaoParteFracionaria);

            return TrocarOrdemBytes(fractPart);
        }

        private IPEndPoint ObterEndPoint()
        {
            // Only the first DNS address is used. It must be IPv4, because the socket is created
            // for InterNetwork.
            return new IPEndPoint(Dns.GetHostEntry(b.af.럏랊()).AddressList[0], PortaNtp);
        }

        /// <summary>
        ///     Para converter os dados de uint para little-endian
        /// </summary>
        private uint TrocarOrdemBytes(ulong valor)
        {
            // NTP sends big-endian values, and BitConverter reads in machine order. For example,
            // bytes E1 2B 3C 4D read as 0x4D3C2BE1 and become 0xE12B3C4D after the swap.
            return (uint)(((valor & 0x000000FF) << 24) +
                          ((valor & 0x0000FF00) << 8) +
                          ((valor & 0x00FF0000) >> 8) +
                          ((valor & 0xFF000000) >> 24));
        }

        private DateTime ObterDataHoraServidorLocal()
        {
            try
            {
                var dataR = b.af.랿();

                string query;

                if (global::랫.랫.ah)
                {
                    query = b.af.럏랮();
                }
                else
                {
                    query = b.af.럏랲();
                }

                // The same column name is passed to the query helper and used to read the first
                // row.
                using (var dataTable = ConexaoBanco.getDadosSelect(query, b.af.럏럛()))
                {
                    if (dataTable.Rows.Count > 0)
                    {
                        dataR = dataTable.Rows[0][b.af.럏럛()].ToString();
                    }
                }

                // Parsed with the current culture. Any failure is rethrown with a prefixed
                // message, which makes ValidarDataHora skip the check.
                return Convert.ToDateTime(dataR.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(b.af.럏럮() + ex.Message);
            }
        }
    }
}
