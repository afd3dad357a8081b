/*
 * Checks that the running binaries meet the version the database asks for: the required version is
 * read through ControleBancoCW.getDadosVersao, kept in isVersaoNecessaria and compared with
 * VersaoBinarios.Versao_Servico, and the outcome is returned as a Retorno.
 */
using System;
using ServicoComunicadorWeb.BancoComunicadorWeb;
using Uteis.Comum;

namespace ServicoComunicadorWeb
{
	public class ControleVersao
	{
		private ControleBancoCW iControleBanco;
		public static string isVersaoNecessaria = null; //Utilizada nas classes dos bancos de dados
		
		public ControleVersao(ControleBancoCW aControleBanco)
		{
			iControleBanco = aControleBanco;
		}
		
		public Retorno verificarVersaoNecessaria()
		{
			Retorno lRetorno = new Retorno();
			try
			{
				DadosGEConsultaWebServiceBelmeLioVersao lDadosVersao = iControleBanco.getDadosVersao();
				if (lDadosVersao != null)
				{
					// Stored before the comparison, so it holds the database value even when the
					// check fails; it keeps its previous value if the row is missing or reading
					// throws.
					isVersaoNecessaria = lDadosVersao.versaoNecessaria;
					// Fails only when compararString puts the current version below the required
					// one; equal or higher passes.
					if (!(Utils.compararString(ServicoNFe.VersaoBinarios.Versao_Servico, isVersaoNecessaria) < 0))
					{
						lRetorno.ibSucesso = true;
					}
					else
					{
						if (global::Servico.DadosAplicacao.ibModoServico)
						{
							lRetorno = ControleLog.novoRetornoErroComLog("A versão atual da aplicação é '" + ServicoNFe.VersaoBinarios.Versao_Servico + "'. A versão necessária para este banco de dados é '" + isVersaoNecessaria + "'.");
						}
						else
						{
							lRetorno = ControleLog.novoRetornoErroComLog("A versão atual do serviço é '" + ServicoNFe.VersaoBinarios.Versao_Servico + "'. A versão necessária para este banco de dados é '" + isVersaoNecessaria + "'.");
						}
					}
				}
				else
				{
					lRetorno = ControleLog.novoRetornoErroComLog("A linha na tabela de controle de versão não está presente.");
				}
			}
			catch(Exception e)
			{
				lRetorno = ControleLog.novoRetornoErroComLog("Erro ao verificar a versão do Comunicador Web.", e);
			}
			return lRetorno;
		}
	}
}
