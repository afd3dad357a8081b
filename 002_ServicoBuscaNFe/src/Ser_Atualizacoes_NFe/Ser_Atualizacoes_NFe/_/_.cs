/*
 * Builds an XML event for a document number, signs it with a certificate and sends it over SOAP
 * 1.2 to one of two NFeRecepcaoEvento4 endpoints. The endpoint is chosen by the environment code
 * from 쌭.쎙(). The public 쎦 method runs the whole path in order: build the text, parse it through
 * the helper, sign it, parse the signed text again, set the TLS version, then send. Proxy values
 * stored by the second public 쎦 method are applied to every later request.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Web.Services.Protocols;
using System.Xml;
using a;
using ServicoComunicadorWeb.WSRecepcaoEvento;
using ServicoComunicadorWeb.WSRecepcaoEventoHom;

namespace 쎦
{
	public class 쎘
	{
		private int proxyPort;

		private int environment;

		private string proxyHost;

		private string proxyUser;

		private string proxyPassword;

		private string proxyDomain;

		/// <summary>
		/// Stays false, so no proxy is used, until the proxy setter stores a value.
		/// </summary>
		private bool useProxy;

		private 썡 helper;

		public 쎘()
		{
			helper = new 썡();
		}

		/// <summary>
		/// Returns true only for environment 1 or 2 when the call completes. A WebException is
		/// logged, stored in error and yields false; any other exception propagates, and response
		/// is left untouched.
		/// </summary>
		public bool 쎦(썭 eventData, X509Certificate2 certificate, ref XmlNode response, ref WebException error, string document)
		{
			try
			{
				// The environment is read before BuildEventXml because that method writes it into
				// the event XML, and the same value then selects the endpoint.
				environment = 쌭.쎙();
				XmlDocument doc = helper.쎦(BuildEventXml(eventData, document), false);
				string data = SignXml(doc, certificate);
				XmlNode nfeCabecMsg = helper.쎦(data, false);
				// ServicePointManager.SecurityProtocol is process-wide, so this choice also
				// applies to other connections the process opens afterwards.
				if (helper.쎦(certificate.Subject, certificate.NotBefore, certificate.NotAfter))
				{
					System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11;
				}
				else
				{
					System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
				}
				// Any environment other than 1 or 2 skips sending and falls through to return
				// false.
				switch (environment)
				{
				case 1:
					response = SendToProduction(nfeCabecMsg, certificate);
					return true;
				case 2:
					response = SendToHomologation(nfeCabecMsg, certificate);
					return true;
				}
			}
			catch (WebException ex)
			{
				썝.썫(a.j.쎖쎝() + ex.Message);
				error = ex;
				return false;
			}
			return false;
		}

		private string BuildEventXml(썭 eventData, string document)
		{
			// periodCode is 2 only while the current time is strictly between the two dates from
			// a.j; at or outside either bound it is 3. Both dates are parsed again on every call.
			int periodCode = 2;
			if (!(System.DateTime.Now > Convert.ToDateTime(a.j.쎖썺()) && System.DateTime.Now < Convert.ToDateTime(a.j.쎖쎈())))
			{
				periodCode = 3;
			}

			int eventType;
			string eventDescription;
			string documentTag;
			// An 11-character document uses one tag; any other length, including empty, uses the
			// other.
			if (document.Length == 11)
			{
				documentTag = a.j.썫쌻();
			}
			else
			{
				documentTag = a.j.썫썆();
			}

			// eventType is 210200 when 썝() is 596 and 쌮() is -2, or whenever 쌮() is -9. Example:
			// 썝()=596 and 쌮()=-9 gives 210200; 썝()=100 and 쌮()=0 gives 210210.
			if (eventData.썝() == 596 && eventData.쌮() == -2)
			{
				eventType = 210200;
				eventDescription = 썌.썫쌽;
			}
			else
			{
				if (eventData.쌮() != -9)
				{
					eventType = 210210;
					eventDescription = 썌.썫썖;
				}
				else
				{
					eventType = 210200;
					eventDescription = 썌.썫쌽;
				}
			}
			// The event type is joined with eventData.썛() in one place. documentTag is placed both
			// before and after document. The text holds both a UTC time and a local time, in
			// different formats.
			return a.j.쎖써() + 썌.썫쎨 + a.j.쎖쌪() + 썌.썫쎨 + a.j.쎖썧() + Convert.ToString(eventType) + eventData.썛() + a.j.쎖쌺() + Convert.ToString(environment) + a.j.쎖쎤() + documentTag + a.j.썛쌻() + document + a.j.쎖쌶() + documentTag + a.j.쎖썔() + eventData.썛() + a.j.쎖쌼() + DateTime.UtcNow.ToString(a.j.썛쎂()) + a.j.쎖썹() + DateTime.Now.ToString(a.j.쎖썖()) + a.j.쎖쌽() + Convert.ToString(periodCode) + a.j.쎖쎚() + Convert.ToString(eventType) + a.j.쎖썬() + 썌.썫쎨 + a.j.쎖썳() + 썌.썫쎨 + a.j.쎖쌿() + eventDescription + a.j.쎖썀();
		}

		private string SignXml(XmlDocument document, X509Certificate2 certificate)
		{
			XmlElement documentElement = document.DocumentElement;
			// The reference id comes from an attribute of the first element named 썌.썫썜. If no such
			// element exists, the XmlNodeList indexer returns null and this line throws.
			string value = documentElement.GetElementsByTagName(썌.썫썜)[0].Attributes.GetNamedItem(a.j.쎖쎄()).InnerText;
			SignedXml signedXml = new SignedXml(documentElement);
			signedXml.SigningKey = certificate.PrivateKey;
			Reference reference = new Reference(a.j.썛썏() + value);
			reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
			reference.AddTransform(new XmlDsigC14NTransform());
			signedXml.AddReference(reference);
			KeyInfo keyInfo = new KeyInfo();
			keyInfo.AddClause(new KeyInfoX509Data(certificate));
			signedXml.KeyInfo = keyInfo;
			signedXml.ComputeSignature();
			// The Signature element is assembled by hand in the XML-DSig order of SignedInfo, then
			// SignatureValue as Base64 text, then KeyInfo. Changing that order breaks the
			// structure the standard requires.
			XmlElement xmlElement = document.CreateElement(a.j.쎖쎐(), a.j.쎖썥());
			XmlElement newChild = signedXml.SignedInfo.GetXml();
			XmlElement newChild2 = signedXml.KeyInfo.GetXml();
			XmlElement xmlElement2 = document.CreateElement(a.j.쎖쎁(), xmlElement.NamespaceURI);
			string value2 = Convert.ToBase64String(signedXml.Signature.SignatureValue);
			XmlText newChild3 = document.CreateTextNode(value2);
			xmlElement2.AppendChild(newChild3);
			xmlElement.AppendChild(document.ImportNode(newChild, deep: true));
			xmlElement.AppendChild(xmlElement2);
			xmlElement.AppendChild(document.ImportNode(newChild2, deep: true));
			// The signature is appended to the first element named a.j.쎖썿(), and the whole signed
			// document is returned as text.
			document.GetElementsByTagName(a.j.쎖썿())[0].AppendChild(xmlElement);
			return document.InnerXml;
		}

		private XmlNode SendToHomologation(XmlNode message, X509Certificate2 certificate)
		{
			// The homologation and production senders differ only in the proxy class they create.
			// The certificate is attached for this call and removed after it returns.
			ServicoComunicadorWeb.WSRecepcaoEventoHom.NFeRecepcaoEvento4 nFeRecepcaoEvento = new ServicoComunicadorWeb.WSRecepcaoEventoHom.NFeRecepcaoEvento4();
			nFeRecepcaoEvento.SoapVersion = SoapProtocolVersion.Soap12;
			nFeRecepcaoEvento.ClientCertificates.Add(certificate);
			if (useProxy)
			{
				nFeRecepcaoEvento.Proxy = helper.쎦(proxyHost, proxyPort, proxyUser, proxyPassword);
			}
			XmlNode result = nFeRecepcaoEvento.nfeRecepcaoEventoNF(message);
			nFeRecepcaoEvento.ClientCertificates.Clear();
			return result;
		}

		private XmlNode SendToProduction(XmlNode message, X509Certificate2 certificate)
		{
			ServicoComunicadorWeb.WSRecepcaoEvento.NFeRecepcaoEvento4 nFeRecepcaoEvento = new ServicoComunicadorWeb.WSRecepcaoEvento.NFeRecepcaoEvento4();
			nFeRecepcaoEvento.SoapVersion = SoapProtocolVersion.Soap12;
			nFeRecepcaoEvento.ClientCertificates.Add(certificate);
			if (useProxy)
			{
				nFeRecepcaoEvento.Proxy = helper.쎦(proxyHost, proxyPort, proxyUser, proxyPassword);
			}
			XmlNode result = nFeRecepcaoEvento.nfeRecepcaoEventoNF(message);
			nFeRecepcaoEvento.ClientCertificates.Clear();
			return result;
		}

		public void 쎦(bool enableProxy, string host, int port, string user, string password, string domain)
		{
			// When 쎦.썝() is true, the call is ignored and earlier proxy values stay in place.
			if (!global::쎦.쎦.썝())
			{
				useProxy = enableProxy;
				proxyHost = host;
				proxyPort = port;
				proxyUser = user;
				proxyPassword = password;
				proxyDomain = domain;
			}
		}
	}
}
