/*
 * Wraps a Windows INI file through the kernel32 profile functions, reading, writing and deleting
 * keys under a default section named after the executing assembly. The path is fixed once in the
 * constructor, deletion works by passing a null value or null key to the write call, and a key
 * counts as present only when it reads back non-empty.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace 쎦
{
	internal class 쎨
	{
		private string isCaminhoArquivo;

		private string isSecaoPadrao = Assembly.GetExecutingAssembly().GetName().Name;

		[DllImport("kernel32", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Unicode)]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		[DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		public 쎨(string iniPath = null)
		{
			// With no path given, the file name is the assembly name plus the suffix from
			// a.j.썛쎥(), made absolute against the current directory by FileInfo.
			isCaminhoArquivo = new FileInfo(iniPath ?? isSecaoPadrao + a.j.썛쎥()).FullName.ToString();
		}

		public string 쎦(string key, string section = null)
		{
			// The buffer holds 255 characters including the terminator, so longer values come back
			// cut to 254.
			StringBuilder temp = new StringBuilder(255);
			GetPrivateProfileString(section ?? isSecaoPadrao, key, a.j.쎕(), temp, 255, isCaminhoArquivo);
			return temp.ToString();
		}

		public void 쎦(string key, string val, string section = null)
		{
			WritePrivateProfileString(section ?? isSecaoPadrao, key, val, isCaminhoArquivo);
		}

		public void 썫(string key, string section = null)
		{
			this.쎦(key, (string)null, section ?? isSecaoPadrao);
		}

		public void 쎦(string section = null)
		{
			this.쎦((string)null, (string)null, section ?? isSecaoPadrao);
		}

		public bool 썛(string key, string section = null)
		{
			return this.쎦(key, section).Length > 0;
		}
	}
}
