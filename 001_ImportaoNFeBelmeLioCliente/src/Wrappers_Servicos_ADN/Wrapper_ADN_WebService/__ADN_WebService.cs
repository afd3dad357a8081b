using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Internet;
using Uteis.Comum;

namespace 랫{
	using ServicoComunicadorWeb = ServicoComunicadorWeb.ComunicadorWeb;

	/// <summary>
	/// Queries the ADN using a client certificate and an optional proxy.
	/// </summary>
	public class ComunicacaoADN{

		#region Atributos
		private int inPortaProxy;						//Porta do Proxy.
		private string isServidorProxy = null;			//Servidor do Proxy.
		private string isUsuarioProxy = null;			//Usuário do Proxy
		private string isSenhaProxy = null;				//Senha do Proxy.
		private bool ibUsaProxy = false;				//Utiliza Proxy.
		private ServicoComunicadorWeb.UtilsThreadCW icUtilsThread = null;

		private const string URL_ADN_CONTRIBUINTES = "https://adn.nfse.gov.br/contribuintes/dfe/";
		#endregion
		#region Construtores e Destrutores
		/// <summary>
		/// Cria um objeto para guardar e centralizar toda a comunicação com o NFS-e
		/// </summary>
		public ComunicacaoADN() {
			icUtilsThread = new ServicoComunicadorWeb.UtilsThreadCW();
		}
		#endregion
		#region Métodos
		/// <summary>
		/// Consulta o conteúdo no ADN a partir da chave informada
		/// </summary>
		/// <param name="ipChave">Chave da consulta</param>
		/// <param name="icCertificado">Certificado digital</param>
		/// <param name="obResponse">Resposta da requisição</param>
		/// <param name="obException">Erro caso tenha ocorrido.</param>
		/// <returns></returns>
		public bool consultar(decimal ipChave, X509Certificate2 icCertificado
				, ref RequisicaoResposta obResponse, ref WebException obException) {
			// Returns true whenever a response body was read, including error statuses such as
			// 404. Returns false only when no response is available; then StatusCode is -1 and
			// Conteudo holds the message. obException is set for every WebException, even when the
			// result is true.
			try{
				// This setting is process-wide: it affects every later request and replaces any
				// value set elsewhere.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

				// decimal.ToString keeps the scale, so a key like 5.0m prints as "5.0".
				HttpWebRequest oRequisicao = (HttpWebRequest)HttpWebRequest.Create(
						b.af.렉러() + ipChave.ToString()
						);

				oRequisicao.Method = b.af.렉럾();

				//Certificado Digital
				oRequisicao.ClientCertificates.Add(icCertificado);

				//Proxy
				if(ibUsaProxy) {
					oRequisicao.Proxy = icUtilsThread.criaWebProxy(isServidorProxy, inPortaProxy, isUsuarioProxy, isSenhaProxy);
				}
					
				using(HttpWebResponse oResposta = (HttpWebResponse)oRequisicao.GetResponse()) {
					using(Stream oStream = oResposta.GetResponseStream()) {
						using(StreamReader reader = new StreamReader(oStream)) {
							String data = reader.ReadToEnd();
							obResponse.StatusCode = (int)oResposta.StatusCode;
							obResponse.Conteudo = data;
							return true; 
						}
					}
				}
					
			}
			catch(WebException wex) {
				obException = wex;
				try {
					// Error statuses still carry a body, which is returned as the content.
					HttpWebResponse oRespostaErro = wex.Response as HttpWebResponse;
					if(oRespostaErro != null) {
						using(Stream oStream = oRespostaErro.GetResponseStream()) {
							using(StreamReader reader = new StreamReader(oStream)) {
								String data = reader.ReadToEnd();
								obResponse.StatusCode = (int)oRespostaErro.StatusCode;
								obResponse.Conteudo = data;
								return true; 
							}
						}
					}
					else {
						// With no HTTP response at all, such as a connection failure, the status
						// is -1.
						obResponse.StatusCode = -1;
						obResponse.Conteudo = wex.Message;
					}

				}catch(Exception) {
					obResponse.StatusCode = -1;
					obResponse.Conteudo = wex.Message;
				}
			}
			catch(Exception ex) {
				// Only non-web errors are logged here.
				럘.랹(b.af.렉럹() + ex.Message);
				obResponse.StatusCode = -1;
				obResponse.Conteudo = ex.Message;
			}
			return false;
		}

		/// <summary>
		/// Configura o Proxy se necessário.
		/// </summary>
		/// <param name="ibProxy">Se está configurado Proxy</param>
		/// <param name="isServidor">Servidor do Proxy</param>
		/// <param name="iiPorta">Porta do Proxy</param>
		/// <param name="isUsuario">Usuário do Proxy</param>
		/// <param name="isSenha">Senha do Proxy</param>
		public void InicializaComunicao(bool ibProxy, string isServidor, int iiPorta, string isUsuario,
				string isSenha) {
			// When 럾() holds, the proxy settings are ignored and the earlier values are kept.
			if(!global::랫.랫.럾()) {
				ibUsaProxy = ibProxy;
				isServidorProxy = isServidor;
				inPortaProxy = iiPorta;
				isUsuarioProxy = isUsuario;
				isSenhaProxy = isSenha;
			}
		}
		#endregion
	}
}
