/*
 * Reads and writes registry string values under HKEY_LOCAL_MACHINE or HKEY_CURRENT_USER, picked by
 * the constants 1 and 2, local machine by default. Any other root value opens no key: existence
 * reads false, reading gives null, and writing returns true without writing anything.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using ServicoComunicadorWeb;

namespace ServicoComunicadorWeb
{
	public static class Registro
	{
		public const string CAMINHO_WEB_SERVICE_BELMELIO = "SOFTWARE\\Domínio Sistemas Ltda.\\WebServiceBelmeLio";
		public const string CAMINHO_CHAVE_CONFIGURAR_AMBIENTE = "SOFTWARE\\Domínio Sistemas Ltda.\\configurar_ambiente";
		
		//Constantes utilizadas tanto no RegistryKey quanto em outras rotinas
		public const int HKEY_LOCAL_MACHINE = 1;
		public const int HKEY_CURRENT_USER = 2;

		/// <summary>
		/// Maps the root constant to its hive name; any other value gives an empty string.
		/// </summary>
		private static string getNomeRaiz(int aiTipoRegistro)
		{
			  string lsRetorno = "";
			  switch (aiTipoRegistro)
			  {
				    case HKEY_CURRENT_USER: 
					      lsRetorno = "HKEY_CURRENT_USER";
					      break;
				    case HKEY_LOCAL_MACHINE: 
					      lsRetorno = "HKEY_LOCAL_MACHINE";
					      break;
			  }
			  return lsRetorno;
		}
		
		/// <summary>
		/// True when the key opens and the value exists; an existing empty value counts as present.
		/// </summary>
		public static bool isExisteEntradaRegistro(string asCaminhoChave, string asNomeEntrada, int aiRaizRegistro = HKEY_LOCAL_MACHINE)
		{
			  bool lbRetorno = false;
			  RegistryKey lRegKey = null;
			  switch (aiRaizRegistro)
			  {
				    case HKEY_LOCAL_MACHINE: 
					      lRegKey = Registry.LocalMachine.OpenSubKey(asCaminhoChave);
					      break;
				    case HKEY_CURRENT_USER: 
					      lRegKey = Registry.CurrentUser.OpenSubKey(asCaminhoChave);
					      break;
			  }
			  if (lRegKey != null)
			  {
				    object lValorAux = lRegKey.GetValue(asNomeEntrada);
				    lbRetorno = (lValorAux != null);
			  }
			  return lbRetorno;
		}
		
		public static bool setValorEntradaRegistro(string asCaminho, string asNomeEntrada, string asValor, int aiRaizRegistro = HKEY_LOCAL_MACHINE)
		{
			RegistryKey lRegKey = null;
			try
			{
				switch (aiRaizRegistro)
				{
					case HKEY_LOCAL_MACHINE:
						// CreateSubKey also creates any missing keys along the path.
						lRegKey = Registry.LocalMachine.CreateSubKey(asCaminho);
						break;

					case HKEY_CURRENT_USER:
						lRegKey = Registry.CurrentUser.CreateSubKey(asCaminho);
						break;
				}
				if (lRegKey != null)
				{
					lRegKey.SetValue(asNomeEntrada, asValor);
					lRegKey.Close();
				}
			}
			catch (UnauthorizedAccessException uae)
			{
				// Only access denial is caught and turned into false; other exceptions reach the
				// caller.
				ControleLog.inserirLogException("Erro durante execução do método setValorEntradaRegistro(): " + uae.Message);
				return false;
			}
			return true;
		}
				
		public static string getValorEntradaRegistro(string asCaminhoChave, string asNomeEntrada, int aiRaizRegistro = HKEY_LOCAL_MACHINE)
		{
			  string lsRetorno = null;
			  RegistryKey lRegKey = null;
			  try
			  {
				    switch (aiRaizRegistro)
				    {
				        case HKEY_LOCAL_MACHINE: 
				            lRegKey = Registry.LocalMachine.OpenSubKey(asCaminhoChave);
				            break;
				        case HKEY_CURRENT_USER: 
				            lRegKey = Registry.CurrentUser.OpenSubKey(asCaminhoChave);
				            break;
				    }
				    // Existence is checked through a second, separate open of the key; when it
				    // passes, the value is read from lRegKey and converted with Convert.ToString,
				    // falling back to an empty string if the value is gone by then.
				    if (isExisteEntradaRegistro(asCaminhoChave, asNomeEntrada, aiRaizRegistro))
				    {
				        lsRetorno = Convert.ToString(lRegKey.GetValue(asNomeEntrada, ""));
				    }
			  }
			  catch (UnauthorizedAccessException uae)
			  {
				    // Access denial is logged and the result stays null, the same as a missing
				    // entry.
				    ControleLog.inserirLogException("Erro durante execução do método getValorEntradaRegistro(): " + uae.Message);
			  }
			  finally
			  {
				    if (lRegKey != null)
					      lRegKey.Close();
			  }

			  return lsRetorno;
		}
	}
}
