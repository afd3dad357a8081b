/*
 * Reads, writes and checks values in the Windows registry, choosing the hive from an environment
 * code. AMBIENTE_CONSULTA (1, the default) opens HKEY_LOCAL_MACHINE and AMBIENTE_CONFIGURACAO (2)
 * opens HKEY_CURRENT_USER. lerCampo calls existeCampo before it reads, so a missing key or value
 * yields null instead of an error. Access-denied failures are logged through 럘.랹 rather than
 * thrown.
 */
using System;
using Microsoft.Win32;
using Uteis.Comum;

namespace 랫{

	/// <summary>
	/// Classe para manipular registro.
	/// </summary>
	public static class RegistroSistema{

		#region Construtores, atributos e propriedades.


		public const string CAMINHO_WEBSERVICE_BELMELIO = "SOFTWARE\\Contoso\\WebServiceBelmeLio";
		public const string CAMINHO_CONFIGURAR_AMBIENTE = "SOFTWARE\\Contoso\\configurar_ambiente";
		/// <summary>
		/// Maps an environment code to a path string. Codes 1 and 2 each get their own value, and
		/// any other code falls back to the default from b.af.랿().
		/// </summary>
		private static string getCaminho(int inAmbiente) {
			string sCaminho = b.af.랿();
			if(inAmbiente == RegistroSistema.AMBIENTE_CONSULTA) {
				sCaminho = b.af.렉럜();
			}
			else if(inAmbiente == RegistroSistema.AMBIENTE_CONFIGURACAO) {
				sCaminho = b.af.렉렁();
			}
			return sCaminho;
		}

		// Ambientes de leitura e escrita
		public const int AMBIENTE_CONSULTA = 1;
		public const int AMBIENTE_CONFIGURACAO = 2;
		#endregion


		#region Métodos


		/// <summary>
		/// Retorna se o campo passado existe em determinado caminho.
		/// </summary>
		public static bool existeCampo(string isCaminho, string isCampo, int inAmbiente = AMBIENTE_CONSULTA) {
			bool bExiste = false;
			RegistryKey oChave = null;

			// Codes other than 1 and 2 leave oChave null, so the method returns false.
			switch(inAmbiente) {
				case RegistroSistema.AMBIENTE_CONSULTA:
					oChave = Registry.LocalMachine.OpenSubKey(isCaminho);
					break;
				case RegistroSistema.AMBIENTE_CONFIGURACAO:
					oChave = Registry.CurrentUser.OpenSubKey(isCaminho);
					break;
			}

			if(oChave != null) {
				bExiste = oChave.GetValue(isCampo) != null;
			}

			return bExiste;
		}

		/// <summary>
		/// Sobrescreve o campo passado por parâmetro de determinado caminho.
		/// </summary>
		public static bool gravarCampo(string isCaminho, string isCampo, string isValor, int inAmbiente = AMBIENTE_CONSULTA) {
			RegistryKey oChave = null;
			try {
				// CreateSubKey creates the path when it is absent, so writing does not depend on
				// the key already existing. An unknown environment code skips the write but still
				// returns true.
				switch(inAmbiente) {
					case RegistroSistema.AMBIENTE_CONSULTA:
						// Aberto HKEY_LOCAL_MACHINE
						oChave = Registry.LocalMachine.CreateSubKey(isCaminho);
						break;
					case RegistroSistema.AMBIENTE_CONFIGURACAO:
						// Aberto HKEY_CURRENT_USER
						oChave = Registry.CurrentUser.CreateSubKey(isCaminho);
						break;
				}
				if(oChave != null) { // Se não é nulo, é permitido alterar.
					oChave.SetValue(isCampo, isValor);
					oChave.Close();
				}
			}
			catch(UnauthorizedAccessException oErro) {
				// Only UnauthorizedAccessException is caught here; other registry errors propagate
				// to the caller.
				럘.랹(b.af.렉럏() + oErro.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Retorna o conteúdo do campo passado por parâmetro de determinado caminho.
		/// </summary>
		public static string lerCampo(string isCaminho, string isCampo, int inAmbiente = AMBIENTE_CONSULTA) {
			string sValor = null;
			RegistryKey oChave = null;
			try {
				switch(inAmbiente) {
					case RegistroSistema.AMBIENTE_CONSULTA:
						oChave = Registry.LocalMachine.OpenSubKey(isCaminho);
						break;
					case RegistroSistema.AMBIENTE_CONFIGURACAO:
						oChave = Registry.CurrentUser.OpenSubKey(isCaminho);
						break;
				}
				// existeCampo opens the same hive and path, so a true result also means oChave is
				// non-null when GetValue is called.
				if(RegistroSistema.existeCampo(isCaminho, isCampo, inAmbiente)) {
					sValor = Convert.ToString(oChave.GetValue(isCampo,b.af.랿()));
				}

			}
			catch(UnauthorizedAccessException oErro) {
				럘.랹(b.af.렉렉() + oErro.Message);
			}
			finally {
				if(oChave != null)
					oChave.Close();
			}
			return sValor;

		}

		#endregion

	}
}
