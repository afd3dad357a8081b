/*
 * Base for sending XML requests to two remote endpoints. The manager's address comes from the INI
 * file or a built-in fallback, while the notes server's address is learned from the manager
 * through identificarServidor. Requests are built from the identifier, serial and version
 * properties, serialized with DadosXML.toXML and posted over HTTPS by enviarRequisicao. A 200
 * reply is parsed into DadosRetorno and any other status becomes a communication error. Both
 * endpoints and the re-identification flag are kept in static DadosAplicacao fields, not in the
 * instance.
 */
using Internet;
using Servico;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicadorWeb;
using System;
using System.Net;

namespace ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE
{
	public abstract class ControleComunicacaoServidores
	{
		private const String ENDPOINT_GERENCIADOR = "https://buscanfe-manager.gerenciador.example/buscanfe-manager/request";
		private const string PROTOCOLO_HTTPS = "https://";
		private long ii;
		private long ij;
		private string ik;
		/// <summary>
		/// Copied into every request by the getDados*Padrao builders;
		/// ThreadComunicacaoCliente.depoisPrimeiraConexao sets these, so they must be assigned
		/// before the first request.
		/// </summary>
		public long ilCodigoIdentificador
		{
			get { return ii; }
			set { ii = value; }
		}

		public long ilNumeroSerie
		{
			get { return ij; }
			set { ij = value; }
		}

		public string isVersao
		{
			get { return ik; }
			set { ik = value; }
		}

		public ControleComunicacaoServidores() : base()
		{
			// Forces the first cycle to ask the manager for a notes server.
			DadosAplicacao.ibIdentificarServidorNotas = true;

			definirAmbienteGerenciador();
		}
		
		private void definirAmbienteGerenciador()
		{
			// A null or empty INI value falls back to the built-in manager endpoint.
			String ls_endpoint_gerenciador = ControleINI.getURLGerenciadorBuscaNFe(true);
			if (String.IsNullOrEmpty(ls_endpoint_gerenciador))
			{
				ls_endpoint_gerenciador = ENDPOINT_GERENCIADOR;
			}
			
			DadosAplicacao.isEndPointGerenciador = ls_endpoint_gerenciador;
		}
		
		protected DadosRequisicaoGerenciador getDadosRequisicaoGerenciadorPadrao(Int32 aiTipoRequisicao)
		{
			DadosRequisicaoGerenciador lDadosRequisicaoGerenciador = new DadosRequisicaoGerenciador();
			lDadosRequisicaoGerenciador.codigoIdentificador = ilCodigoIdentificador;
			lDadosRequisicaoGerenciador.numeroSerie = ilNumeroSerie;
			lDadosRequisicaoGerenciador.versao = isVersao;
			lDadosRequisicaoGerenciador.tipo = aiTipoRequisicao;

			return lDadosRequisicaoGerenciador;
		}
		
		/// <summary>
		/// Unlike the manager request, server requests carry no version.
		/// </summary>
		protected DadosRequisicaoServidor getDadosRequisicaoServidorPadrao(Int32 aiTipoRequisicao)
		{
			DadosRequisicaoServidor lDadosRequisicaoServidor = new DadosRequisicaoServidor();
			lDadosRequisicaoServidor.codigoIdentificador = ilCodigoIdentificador;
			lDadosRequisicaoServidor.numeroSerie = ilNumeroSerie;
			lDadosRequisicaoServidor.tipo = aiTipoRequisicao;
			
			return lDadosRequisicaoServidor;
		}
		
		protected DadosRetorno enviarRequisicaoSimplesGerenciador(Int32 aiTipoRequisicao)
		{
			DadosRetorno lDadosRetorno;
			DadosRequisicaoGerenciador lDadosRequisicaoGerenciador = getDadosRequisicaoGerenciadorPadrao(aiTipoRequisicao);
			
			lDadosRetorno = enviarRequisicaoGerenciador(lDadosRequisicaoGerenciador);
			
			return lDadosRetorno;
		}
		
		protected DadosRetorno enviarRequisicaoGerenciador(DadosRequisicaoGerenciador aDadosRequisicaoGerenciador)
		{
			DadosRetorno lDadosRetorno = enviarRequisicao(aDadosRequisicaoGerenciador, DadosAplicacao.isEndPointGerenciador);
			
			return lDadosRetorno;
		}
		
		public DadosRetorno enviarXMLGerenciador(String asXML)
		{
			DadosRetorno lDadosRetorno = enviarRequisicao(asXML, DadosAplicacao.isEndPointGerenciador);
			
			return lDadosRetorno;
		}
		
		public DadosRetorno enviarXMLGerenciador(String asXML, String asEndPoint)
		{
			DadosRetorno lDadosRetorno = enviarRequisicao(asXML, asEndPoint);
			
			return lDadosRetorno;
		}
		
		protected DadosRetorno enviarRequisicaoSimplesServidor(Int32 aiTipoRequisicao)
		{
			DadosRetorno lDadosRetorno;
			DadosRequisicaoServidor lDadosRequisicaoServidor = getDadosRequisicaoServidorPadrao(aiTipoRequisicao);
			
			lDadosRetorno = enviarRequisicaoServidor(lDadosRequisicaoServidor);
			
			return lDadosRetorno;
		}
		
		protected DadosRetorno enviarRequisicaoServidor(DadosRequisicaoServidor aDadosRequisicaoServidor)
		{
			DadosRetorno lDadosRetorno = enviarRequisicao(aDadosRequisicaoServidor, DadosAplicacao.isEndPointServidorNotas);
			
			return lDadosRetorno;
		}
		
		public DadosRetorno enviarXMLServidor(String asXML)
		{
			DadosRetorno lDadosRetorno = enviarRequisicao(asXML, DadosAplicacao.isEndPointServidorNotas);
			
			return lDadosRetorno;
		}
		
		private DadosRetorno enviarRequisicao(DadosXML aDadosRequisicao, String asEndPoint)
		{
			return enviarRequisicao(aDadosRequisicao.toXML(), asEndPoint);
		}
		
		/// <summary>
		/// Strips every newline from the XML and appends a single one, so the body is one line
		/// ending in a newline, then posts it as application/xml.
		/// </summary>
		private DadosRetorno enviarRequisicao(String asXML, String asEndPoint)
		{
			DadosRetorno lDadosRetorno = null;
			// Without an endpoint, for example before any identification has set the notes server,
			// the method returns a communication error without sending anything. Unlike the
			// non-200 path, it leaves the identification flag unchanged.
			if (asEndPoint == null)
			{
				lDadosRetorno = new DadosRetorno();
				lDadosRetorno.codigo = DadosRetorno.RETORNO_ERRO_COMUNICAO;
				lDadosRetorno.mensagem = "Erro ao enviar a requisição";
				
				return lDadosRetorno;
			}
			
			if (!asEndPoint.StartsWith(PROTOCOLO_HTTPS))
			{
				asEndPoint = PROTOCOLO_HTTPS + asEndPoint;
			}
			
			Requisicao lRequisicao = new Requisicao(asEndPoint);
			
			asXML = asXML.Replace(Environment.NewLine, "");
			asXML += Environment.NewLine;
			
			lRequisicao.Method = Requisicao.EMethod.POST;
			lRequisicao.ContentType = "application/xml";
			lRequisicao.PostData = asXML;

			RequisicaoResposta lResposta = lRequisicao.ExecutaRequisicao(true, false);
			if (lResposta.StatusCode == Convert.ToInt16(HttpStatusCode.OK))
			{
				lDadosRetorno = DadosXML.fromXML<DadosRetorno>(lResposta.Conteudo);
			}
			else
			{
				lDadosRetorno = new DadosRetorno();
				lDadosRetorno.codigo = DadosRetorno.RETORNO_ERRO_COMUNICAO;
				lDadosRetorno.mensagem = "Erro ao enviar a requisição";
				// Any non-200 status makes the next cycle identify the server again.
				DadosAplicacao.ibIdentificarServidorNotas = true;
			}
			
			return lDadosRetorno;
		}
		
		public DadosRetorno identificarServidor(DadosRequisicaoGerenciador aDadosRequisicaoGerenciador)
		{
			DadosRetorno lDadosRetorno = enviarRequisicaoGerenciador(aDadosRequisicaoGerenciador);
			if (lDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
			{
				if (!lDadosRetorno.ip.StartsWith(PROTOCOLO_HTTPS))
				{
					lDadosRetorno.ip = PROTOCOLO_HTTPS + lDadosRetorno.ip + "/buscanfe-server/request";
				}
				
				DadosAplicacao.isEndPointServidorNotas = lDadosRetorno.ip;
				DadosAplicacao.ibIdentificarServidorNotas = false;
			}
			
			return lDadosRetorno;
		}
		
		/// <summary>
		/// Writes the static proxy settings used by the Internet requests, skipping everything when
		/// DadosAplicacao.ibIxteBex is true. Nothing here turns the proxy back off.
		/// </summary>
		public void setDadosProxy(String asProxy, Int32 aiPorta, String asUsuario, String asSenha)
		{
			if (!DadosAplicacao.ibIxteBex)
			{
				Internet.DadosProxy.ibUtilizaProxy = true;
				Internet.DadosProxy.iiPorta = aiPorta;
				Internet.DadosProxy.isEndereco = asProxy;
				Internet.DadosProxy.isUsuario = asUsuario;
				Internet.DadosProxy.isSenha = asSenha;
			}
		}
	}
}
