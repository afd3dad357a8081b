using Microsoft.Win32;
using Uteis.Comum;

namespace 랫{
	/// <summary>
	/// Essa classe armazena CPF ou CNPJ utilizados no registro
	/// </summary>
	public static class RegistroSistemaCPF_CNPJ{
		/// <summary>
		/// These static fields are shared by the whole process and are read and written without
		/// locking.
		/// </summary>
		public static int tipoDocumento = 0;
		public static string cpf = b.af.랿();
		public static string cnpj = b.af.랿();
		public static string documento = b.af.랿();
		public static bool possuiRegistro = false;
	}

}
