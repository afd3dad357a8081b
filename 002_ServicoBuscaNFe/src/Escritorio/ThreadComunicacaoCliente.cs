/*
 * Base for the client threads that talk to the notes server. After the first connection it puts
 * the configured identifier, serial 0 and version "5.00" on the shared communication controller,
 * and every later request copies those values. Each cycle asks the manager for a notes server only
 * while the shared flag requests it, and keeps that result in iDadosRetornoBase for subclasses.
 * The consultation step sets the CNPJ before loading notes, and proxy settings are passed on only
 * when enabled.
 */
using ServicoComunicadorWeb.ComunicacaoServidor.Cliente;
using ServicoComunicadorWeb.ComunicacaoServidor.Dados;
using ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE;
using ServicoComunicadorWeb.ComunicadorWeb;
using System;
using Servico;

namespace ServicoComunicadorWeb.ComunicacaoServidorBuscaNFE.Escritorio
{
    public abstract class ThreadComunicacaoCliente : ThreadBaseEnviaCW
	{
		protected DadosRetorno iDadosRetornoBase;
		
		public ThreadComunicacaoCliente(String asNomeThread, Int32 aiOrigemLog) : base(asNomeThread, aiOrigemLog, false, "")
		{
		}
		
		protected override void depoisPrimeiraConexao()
		{
			base.depoisPrimeiraConexao();
			
			icControleComunicacaoCliente.ilCodigoIdentificador = Convert.ToInt64(ControleThreadsCW.iDadosConfiguracaoCliente.codigoIdentificador);
			icControleComunicacaoCliente.ilNumeroSerie = 0L;
			icControleComunicacaoCliente.isVersao = "5.00";
		}
		
		protected override void processoThread()
		{
			if (DadosAplicacao.ibIdentificarServidorNotas)
			{
				iDadosRetornoBase = icControleComunicacaoCliente.identificarServidor();
			}
		}
		
		protected override void carregaDadosConfiguracao()
		{
			carregaEmpresas();
		}

		protected override void carregaDadosConsulta()
		{
			defineCNPJ();
			carregaNotas();
		}

		protected override void setDadosProxy(Boolean abUtilizaProxy, String asProxy, Int32 aiPorta,
		                                      String asUsuario, String asSenha, String asEmailRetorno)
		{
			if (abUtilizaProxy)
			{
				icControleComunicacaoCliente.setDadosProxy(asProxy, aiPorta, asUsuario, asSenha);
			}
		}

		protected override void carregaCertificados()
		{
		}
		
	}
}
