/*
 * Every method builds a fresh 쎨 from 쎂.쌭() and calls its 쎦 method: with two arguments to get a
 * string, and with three to hand one over, so no instance is kept between calls. Numeric readers
 * fall back to fixed defaults when the text equals a.j.쎕() or is empty, but Convert.ToInt32 still
 * throws on other non-numeric text. Several results also depend on flags from global::쎦.쎦, and
 * CarregarOpcoes copies accepted values into the statics 썝.썵 and 썝.쌾.
 */
using System;
using System.Linq;

namespace 쎦
{
	public static class Configuracao
	{
		public const string SecaoWebServiceBelmeLio = "WebServiceBelmeLio";

		public const string SecaoDesenvolvimento = "Desenvolvimento";

		/// <summary>
		/// When 썙() is false, a.j.쎧() is written under a.j.쌰() whatever valor is; otherwise a.j.쎝()
		/// is written only when valor equals a.j.썭(), and nothing happens for any other value.
		/// </summary>
		public static void AtualizarSituacao(string valor)
		{
			쎨 config = new 쎨(쎂.쌭());
			if (!global::쎦.쎦.썙())
			{
				config.쎦(a.j.쌰(), a.j.쎧(), a.j.쎎());
				return;
			}
			if (valor == a.j.썭())
			{
				config.쎦(a.j.쌰(), a.j.쎝(), a.j.쎎());
			}
		}

		/// <summary>
		/// The time is written with Convert.ToString and read back with DateTime.Parse, both in the
		/// current culture, so a culture change between runs can make the parse throw.
		/// </summary>
		public static bool VerificarPrazoDias()
		{
			int num = 0;
			bool result = false;
			DateTime dateTime = DateTime.Now;
			쎨 config = new 쎨(쎂.쌭());
			string text = config.쎦(a.j.썺(), a.j.쎎());
			if (text != a.j.쎕())
			{
				// .Days truncates, so a gap of 29 days 23 hours gives 29 and does not reach the
				// 30-day threshold.
				num = dateTime.Subtract(DateTime.Parse(text)).Days;
			}
			// With 쌵() true, a timestamp from 31 days ago returns true and is overwritten with
			// now, so the next call within 30 days returns false; when 쌵() is false, nothing is
			// written.
			if (global::쎦.쎦.쌵() && (num >= 30 || text == a.j.쎕()))
			{
				result = true;
				config.쎦(a.j.썺(), Convert.ToString(dateTime), a.j.쎎());
			}
			return result;
		}

		public static bool IndicadorAtivo()
		{
			쎨 config = new 쎨(쎂.쌭());
			string text = config.쎦(a.j.쎈(), a.j.쎦());
			// Null or blank text counts as inactive; only an exact match with a.j.쎝() gives true.
			if (string.IsNullOrWhiteSpace(text))
			{
				return false;
			}
			if (text == a.j.쎝())
			{
				return true;
			}
			return false;
		}

		public static int LerSituacao()
		{
			int result = 0;
			쎨 config = new 쎨(쎂.쌭());
			string text = config.쎦(a.j.쌰(), a.j.쎎());
			if (text != a.j.쎕())
			{
				if (text.Length > 0)
				{
					result = Convert.ToInt32(text);
				}
			}
			return result;
		}

		/// <summary>
		/// The second address copies the first when the first was configured; only when neither is
		/// set does each take its own fixed fallback.
		/// </summary>
		public static string ObterEndereco(bool principal)
		{
			string result = a.j.쎕();
			쎨 config = new 쎨(쎂.쌭());
			string text = config.쎦(a.j.써(), a.j.쎦());
			string text2 = config.쎦(a.j.쌪(), a.j.쎦());
			bool flag = false;
			if (text == a.j.쎕())
			{
				text = a.j.썧();
			}
			else
			{
				flag = true;
			}
			if (text2 == a.j.쎕())
			{
				if (flag)
				{
					text2 = text;
				}
				else
				{
					text2 = a.j.쌺();
				}
			}
			result = (principal ? text : text2);
			return result;
		}

		/// <summary>
		/// Stores the current 썙() result under the a.j.쎤() key that DefinirModo reads back.
		/// </summary>
		public static void GravarModo()
		{
			쎨 config = new 쎨(쎂.쌭());
			if (global::쎦.쎦.썙())
			{
				config.쎦(a.j.쎤(), a.j.쎝(), a.j.쎎());
			}
			else
			{
				config.쎦(a.j.쎤(), a.j.쎧(), a.j.쎎());
			}
		}

		public static void GravarIdentificacao(string valor)
		{
			쎨 config = new 쎨(쎂.쌭());
			config.쎦(a.j.썔(), valor, a.j.쎎());
		}

		public static string LerIdentificacao()
		{
			쎨 config = new 쎨(쎂.쌭());
			return config.쎦(a.j.썔(), a.j.쎎());
		}

		/// <summary>
		/// Falls back to 30 when the value is missing or empty.
		/// </summary>
		public static int LerIntervaloConsulta()
		{
			쎨 config = new 쎨(쎂.쌭());
			int result;
			string text = config.쎦(a.j.쌼(), a.j.쎦());
			if (text != a.j.쎕())
			{
				if (text.Length > 0)
				{
					result = Convert.ToInt32(text);
				}
				else
				{
					result = 30;
				}
			}
			else
			{
				result = 30;
			}
			return result;
		}

		/// <summary>
		/// Falls back to 180 when the value is missing or empty.
		/// </summary>
		public static int LerTempoLimite()
		{
			쎨 config = new 쎨(쎂.쌭());
			string text = config.쎦(a.j.썹(), a.j.쎦());
			int result;
			if (text != a.j.쎕())
			{
				if (text.Length > 0)
				{
					result = Convert.ToInt32(text);
				}
				else
				{
					result = 180;
				}
			}
			else
			{
				result = 180;
			}
			return result;
		}

		/// <summary>
		/// usouPadrao is only ever set to true here, never reset, so the caller has to initialise
		/// it to false.
		/// </summary>
		public static string ObterCaminho(ref bool usouPadrao)
		{
			string text = a.j.쎕();
			쎨 config = new 쎨(쎂.쌭());
			text = config.쎦(a.j.썖(), a.j.쎦());
			if (text == a.j.쎕())
			{
				usouPadrao = true;
				text = a.j.쌽();
			}
			return text;
		}

		public static string ObterDiretorio()
		{
			string result = a.j.쎕();
			쎨 config = new 쎨(쎂.쌭());
			result = config.쎦(a.j.쎚(), a.j.쎦());
			if (result == a.j.쎕())
			{
				result = a.j.썬();
			}
			return result;
		}

		public static string ObterValorOuPadrao(string padrao)
		{
			string result = a.j.쎕();
			쎨 config = new 쎨(쎂.쌭());
			result = config.쎦(a.j.썳(), a.j.쎦());
			if (result == a.j.쎕())
			{
				// The test uses 쎂.쌳(padrao), but the untransformed padrao is what gets returned.
				if (쎂.쌳(padrao).Length > 0)
				{
					result = padrao;
				}
				else
				{
					result = a.j.쎕();
				}
			}
			return result;
		}

		public static bool LerPrimeiroCodigo(ref int codigo)
		{
			string text = a.j.쎕();
			쎨 config = new 쎨(쎂.쌭());
			text = config.쎦(a.j.쌿(), a.j.쎦());
			if (text == a.j.쎕() || text.Length == 0)
			{
				return false;
			}
			// codigo is written even when it is zero or negative, although the method then returns
			// false.
			codigo = Convert.ToInt32(text);
			return codigo > 0;
		}

		public static bool LerSegundoCodigo(ref int codigo)
		{
			string text = a.j.쎕();
			쎨 config = new 쎨(쎂.쌭());
			text = config.쎦(a.j.썀(), a.j.쎦());
			if (text == a.j.쎕() || text.Length == 0)
			{
				return false;
			}
			codigo = Convert.ToInt32(text);
			return codigo > 0;
		}

		/// <summary>
		/// A missing value counts as enabled; only an exact match with a.j.쎧() disables. Threadz
		/// uses this and the next method to choose which workers to create.
		/// </summary>
		public static bool ModuloAdicionalHabilitado()
		{
			bool result = true;
			쎨 config = new 쎨(쎂.쌭());
			if (config.쎦(a.j.쎄(), a.j.쎦()) == a.j.쎧())
			{
				result = false;
			}
			return result;
		}

		public static bool ModuloPrincipalHabilitado()
		{
			bool result = true;
			쎨 config = new 쎨(쎂.쌭());
			if (config.쎦(a.j.쎐(), a.j.쎦()) == a.j.쎧())
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Both ref arguments are left untouched unless the number is non-zero and the text is
		/// non-empty; they are then set together.
		/// </summary>
		public static bool LerConexao(ref int numero, ref string texto)
		{
			int num = 0;
			string text;
			string text2 = a.j.쎕();
			쎨 config = new 쎨(쎂.쌭());
			text = config.쎦(a.j.썥(), a.j.쎦());
			text2 = config.쎦(a.j.쎁(), a.j.쎦());
			if (text != a.j.쎕())
			{
				if (text.Length > 0)
				{
					num = Convert.ToInt32(text);
				}
			}
			if (num != 0 && text2.Length != 0 && !(text2 == a.j.쎕()))
			{
				numero = num;
				texto = text2;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Falls back to 3600 when the value is missing or empty.
		/// </summary>
		public static int LerIntervaloSegundos()
		{
			쎨 config = new 쎨(쎂.쌭());
			int result;
			string text = config.쎦(a.j.썿(), a.j.쎦());
			if (text != a.j.쎕())
			{
				if (text.Length > 0)
				{
					result = Convert.ToInt32(text);
				}
				else
				{
					result = 3600;
				}
			}
			else
			{
				result = 3600;
			}
			return result;
		}

		/// <summary>
		/// Falls back to 30 when the value is missing or empty.
		/// </summary>
		public static int LerQuantidadeDias()
		{
			int result = 0;
			string text = a.j.쎕();
			쎨 config = new 쎨(쎂.쌭());
			text = config.쎦(a.j.썑(), a.j.쎦());
			if (text != a.j.쎕())
			{
				if (text.Length >= 1)
				{
					result = Convert.ToInt32(text);
				}
				else
				{
					result = 30;
				}
			}
			else
			{
				result = 30;
			}
			return result;
		}

		/// <summary>
		/// Falls back to 1 when the value is missing or empty.
		/// </summary>
		public static int LerQuantidade()
		{
			쎨 config = new 쎨(쎂.쌭());
			int result;
			string text = config.쎦(a.j.썵(), a.j.쎦());
			if (text != a.j.쎕())
			{
				if (text.Length > 0)
				{
					result = Convert.ToInt32(text);
				}
				else
				{
					result = 1;
				}
			}
			else
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Values come from 썴.썫(a.j.쌾(), key, 1); identification and mode are copied only when 쎦.l
		/// is set, while situation is always copied, and mode and situation first pass through 쎂.썓.
		/// </summary>
		public static void ImportarConfiguracoes()
		{
			쎨 config = new 쎨(쎂.쌭());
			if (global::쎦.쎦.l)
			{
				string identificacao = 쎂.쌳(썴.썫(a.j.쌾(), a.j.썔(), 1));
				config.쎦(a.j.썔(), identificacao, a.j.쎎());
				string modo = Convert.ToString(쎂.썓(썴.썫(a.j.쌾(), a.j.쎤(), 1)));
				config.쎦(a.j.쎤(), modo, a.j.쎎());
			}
			string situacao = Convert.ToString(쎂.썓(썴.썫(a.j.쌾(), a.j.쌰(), 1)));
			config.쎦(a.j.쌰(), situacao, a.j.쎎());
		}

		public static int LerIntervaloVerificacao()
		{
			int result = 0;
			쎨 config = new 쎨(쎂.쌭());
			string text = config.쎦(a.j.쎌(), a.j.쎦());
			if (text != a.j.쎕())
			{
				result = Convert.ToInt32(text);
			}
			// Anything under 60, including an absent value (0) or a negative one, becomes 86400:
			// 45 gives 86400, while 120 stays 120.
			if (result < 60)
			{
				result = 86400;
			}
			return result;
		}

		/// <summary>
		/// A missing stored mode counts as a.j.쎧(), so 쌮 gets true only when argumentos contains
		/// a.j.썦() and the stored mode is a.j.쎝(); the return value is always true.
		/// </summary>
		public static bool DefinirModo(string argumentos)
		{
			쎨 config = new 쎨(쎂.쌭());
			string text = config.쎦(a.j.쎤(), a.j.쎎());
			if (text == a.j.쎕())
			{
				text = a.j.쎧();
			}
			global::쎦.쎦.쌮(argumentos.Contains(a.j.썦()) && text == a.j.쎝());
			return true;
		}

		public static void CarregarOpcoes()
		{
			CarregarOpcaoPrincipal();
			CarregarOpcaoSecundaria();
		}

		private static void CarregarOpcaoPrincipal()
		{
			쎨 config = new 쎨(쎂.쌭());
			string text = config.쎦(a.j.쎉(), a.j.쎎());
			// Only three values are accepted; when 썝() holds, the database must also appear in
			// BancoListado, otherwise 썝.썵 is set to a.j.쎕().
			if (text == a.j.쎝() || text == a.j.썎() || text == a.j.쎋())
			{
				if (global::쎦.쎦.썝())
				{
					if (BancoListado())
					{
						썝.썵 = text;
					}
					else
					{
						썝.썵 = a.j.쎕();
					}
				}
				else
				{
					썝.썵 = text;
				}
			}
			else
			{
				썝.썵 = a.j.쎕();
			}
		}

		private static void CarregarOpcaoSecundaria()
		{
			쎨 config = new 쎨(쎂.쌭());
			string text = config.쎦(a.j.썸(), a.j.쎎());
			if (text == a.j.쎝())
			{
				썝.쌾 = text;
			}
			else
			{
				썝.쌾 = a.j.쎕();
			}
		}

		public static bool BancoListado()
		{
			string text;
			bool result = false;
			쎨 config = new 쎨(쎂.쌭());
			text = config.쎦(a.j.썢(), a.j.쎎());
			// Matching is whole-entry and ordinal: with "A;B", ao() value "B" is found, but " B"
			// or "b" is not.
			if (text != a.j.쎕() && text.Split(new char[] { ';' }).Contains(global::쎦.쎦.ao()))
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// This and the next three checks are false whenever 썙() is true; each then needs its own
		/// key to equal a.j.쎝().
		/// </summary>
		public static bool OpcaoExtraAtiva()
		{
			쎨 config = new 쎨(쎂.쌭());
			bool result = false;
			if (!global::쎦.쎦.썙() && config.쎦(a.j.썆(), a.j.쎎()) == a.j.쎝())
			{
				result = true;
			}
			return result;
		}

		public static bool OpcaoAuxiliarAtiva()
		{
			쎨 config = new 쎨(쎂.쌭());
			bool result = false;
			if (!global::쎦.쎦.썙() && config.쎦(a.j.쌻(), a.j.쎎()) == a.j.쎝())
			{
				result = true;
			}
			return result;
		}

		public static bool OpcaoAvancadaAtiva()
		{
			쎨 config = new 쎨(쎂.쌭());
			bool result = false;
			if (!global::쎦.쎦.썙() && config.쎦(a.j.썾(), a.j.쎦()) == a.j.쎝())
			{
				result = true;
			}
			return result;
		}

		public static bool OpcaoEspecialAtiva()
		{
			쎨 config = new 쎨(쎂.쌭());
			bool result = false;
			if (!global::쎦.쎦.썙() && config.쎦(a.j.썏(), a.j.쎦()) == a.j.쎝())
			{
				result = true;
			}
			return result;
		}
	}
}
