/*
 * Builds the client's requests to the manager and the notes server on top of
 * ControleComunicacaoServidores and interprets the replies. The server calls (company
 * consultation, note insertion and note consultation) set
 * DadosAplicacao.ibIdentificarServidorNotas on communication or unrecoverable errors, so the next
 * thread cycle asks the manager for a server again. The manager calls pass through
 * verificarRetornoVersaoNaoSuportado, which runs an update thread and waits for it when the server
 * reports an unsupported version.
 */
using Servico;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE;
using System;
using ControleComunicadorBuscaNFe = ServicoComunicadorWeb.AutoUpdate.ThreadAUCliente;

namespace ServicoComunicadorWeb.ComunicacaoServidor.Cliente
{
	public class ControleComunicacaoCliente : ControleComunicacaoServidores
	{
		private ControleBancoCW iControleBanco;
		
		public ControleComunicacaoCliente(ControleBancoCW aControleBanco) : base()
		{
			iControleBanco = aControleBanco;
		}
		
		/// <summary>
		/// Uses the manager request, which also carries the version, and lets the base method store
		/// the returned server endpoint on success.
		/// </summary>
		public DadosRetorno identificarServidor()
		{
			DadosRetorno lDadosRetorno;
			DadosRequisicaoGerenciador lDadosRequisicaoGerenciador = getDadosRequisicaoGerenciadorPadrao(DadosRequisicaoGerenciador.CLIENTE_IDENTIFICAR_SERVIDOR);
			
			lDadosRetorno = identificarServidor(lDadosRequisicaoGerenciador);
			lDadosRetorno = verificarRetornoVersaoNaoSuportado(lDadosRetorno);
			
			return lDadosRetorno;
		}
		
		/// <summary>
		/// On success the returned XML is rewritten before deserializing: every "empresas" becomes
		/// "empresa", so a root &lt;empresas&gt; turns into &lt;empresa&gt;. On any other result
		/// the reference is left as the caller passed it.
		/// </summary>
		public DadosRetorno consultarEmpresa(String asCNPJ, ref DadosEmpresa aDadosEmpresa)
		{
			String ls_retorno_consulta_empresa;
			DadosRequisicaoServidor lDadosRequisicaoServidor = getDadosRequisicaoServidorPadrao(DadosRequisicaoServidor.CONSULTAR_EMPRESA);
			DadosRetorno lDadosRetorno;
			lDadosRequisicaoServidor.cnpj = asCNPJ;
			
			lDadosRetorno = enviarRequisicaoServidor(lDadosRequisicaoServidor);
			
			if (lDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
			{
				ls_retorno_consulta_empresa = lDadosRetorno.mensagem.Replace("empresas", "empresa");
				aDadosEmpresa = DadosXML.fromXML<DadosEmpresa>(ls_retorno_consulta_empresa);
			}
			else if (lDadosRetorno.codigo == DadosRetorno.RETORNO_ERRO_COMUNICAO || lDadosRetorno.codigo == DadosRetorno.RETORNO_ERRO_NAO_RECUPERAVEL)
			{
				DadosAplicacao.ibIdentificarServidorNotas = true;
			}
			
			return lDadosRetorno;
		}
		
		public DadosRetorno consultarNota(DadosRequisicaoServidor aDadosNota)
		{
			DadosRetorno lDadosRetorno;
			DadosRequisicaoServidor lDadosRequisicaoServidor = getDadosRequisicaoServidorPadrao(DadosRequisicaoServidor.CONSULTAR_NOTA);
			lDadosRequisicaoServidor.cnpj = aDadosNota.cnpj;
			lDadosRequisicaoServidor.chaveNota = aDadosNota.chaveNota;
			
			lDadosRetorno = enviarRequisicaoServidor(lDadosRequisicaoServidor);
			
			if (lDadosRetorno.codigo == DadosRetorno.RETORNO_ERRO_COMUNICAO || lDadosRetorno.codigo == DadosRetorno.RETORNO_ERRO_NAO_RECUPERAVEL)
				DadosAplicacao.ibIdentificarServidorNotas = true;
			
			return lDadosRetorno;
		}

		/// <summary>
		/// Text content becomes bytes, the bytes are compressed and the result is Base64-encoded
		/// for the request. After a successful insert the note is consulted once, so the caller
		/// receives the server's processing status, which may still be pending, instead of the
		/// insertion acknowledgement.
		/// </summary>
		public DadosRetorno enviarNota(DadosRequisicaoServidor aDadosNota)
		{
			byte[] la_bytes;
			DadosRetorno lDadosRetorno = null;
			DadosRequisicaoServidor lDadosRequisicaoServidor = getDadosRequisicaoServidorPadrao(DadosRequisicaoServidor.INSERIR_NOTA);
			lDadosRequisicaoServidor.cnpj = aDadosNota.cnpj;
			lDadosRequisicaoServidor.chaveNota = aDadosNota.chaveNota;
			lDadosRequisicaoServidor.tipoNota = aDadosNota.tipoNota;
			lDadosRequisicaoServidor.situacaoNota = aDadosNota.situacaoNota;
			lDadosRequisicaoServidor.modeloNota = aDadosNota.modeloNota;

			la_bytes = Criptografia.CriptografiaAES.stringToBytes(aDadosNota.conteudo);
			la_bytes = Criptografia.CriptografiaAES.compactarBytes(la_bytes);
			lDadosRequisicaoServidor.conteudo = Convert.ToBase64String(la_bytes);

			lDadosRetorno = enviarRequisicaoServidor(lDadosRequisicaoServidor);

			if (lDadosRetorno.codigo == DadosRetorno.RETORNO_SUCESSO)
			{
				lDadosRetorno = consultarNota(aDadosNota);
			}
			else if (lDadosRetorno.codigo == DadosRetorno.RETORNO_ERRO_COMUNICAO || lDadosRetorno.codigo == DadosRetorno.RETORNO_ERRO_NAO_RECUPERAVEL)
			{
				DadosAplicacao.ibIdentificarServidorNotas = true;
			}
			
			return lDadosRetorno;
		}
		
		/// <summary>
		/// Asks the manager whether this client is released, with the same unsupported-version
		/// handling as identificarServidor.
		/// </summary>
		public DadosRetorno verificarSituacaoEscritorio()
		{
			DadosRetorno lDadosRetorno = enviarRequisicaoSimplesGerenciador(DadosRequisicaoGerenciador.VERIFICAR_LIBERACAO_CLIENTE);

			lDadosRetorno = verificarRetornoVersaoNaoSuportado(lDadosRetorno);
			
			return lDadosRetorno;
		}
		
		public DadosRetorno verificarSituacaoBoxE()
		{
			return enviarRequisicaoSimplesGerenciador(DadosRequisicaoGerenciador.VERIFICAR_BOXE_CLIENTE);
		}
		
		/// <summary>
		/// Only the first unsupported-version result starts a download: the flag is set before
		/// downloading and is not cleared in this class, so later results pass through unchanged.
		/// baixarNovaVersao returns null, so the original result is what callers receive.
		/// </summary>
		private DadosRetorno verificarRetornoVersaoNaoSuportado(DadosRetorno aDadosRetorno)
		{
			DadosRetorno lDadosRetorno = null;
			if (aDadosRetorno.codigo == DadosRetorno.RETORNO_VERSAO_NAO_SUPORTADA && !DadosAplicacao.ibBaixandoNovaVersao)
			{
				DadosAplicacao.ibBaixandoNovaVersao = true;
				lDadosRetorno = baixarNovaVersao(aDadosRetorno.mensagem);
			}
			
			if( lDadosRetorno == null )
			{
				lDadosRetorno = aDadosRetorno;
			}
				
            return lDadosRetorno;
		}
		
		/// <summary>
		/// Starts a single-run update thread for the version named in the server message and blocks
		/// the calling thread until it ends.
		/// </summary>
		private DadosRetorno baixarNovaVersao(String asVersao)
		{
			DadosRetorno lDadosRetorno = null;
			ControleComunicadorBuscaNFe lThreadUpdate = new ControleComunicadorBuscaNFe();
			lThreadUpdate.ibExecucaoUnica = true;
			lThreadUpdate.VersaoDownload = asVersao;

			lThreadUpdate.iniciarThread();
			lThreadUpdate.aguardarThreadFinalizada();
			
			return lDadosRetorno;
		}
	}
}
