/*
 * Process-wide mutable statics with starting values, shared by any code that assigns them.
 */
namespace 쎦
{
	public static class VariaveisGlobais
	{
		public static int Codigo = 0;

		public static string Descricao = a.j.쎕();

		public static string Complemento = a.j.쎕();

		public static string Observacao = a.j.쎕();

		public static bool Ativo = false;
	}
}
