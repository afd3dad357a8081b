/*
 * Ensures a database structure is present on a connection. Verificar first requires the version
 * read by VersaoCompativel to equal versaoBanco, then asks EstruturaExiste. Only if that answers
 * no does it run the command MontarComandoAlteracao builds from nomeTabela, nomeColuna and
 * definicaoColuna.
 */
namespace 쎦
{
using global::System;
using global::System.Collections.Generic;
using global::System.Data;
using global::System.Text;
using global::System.Windows.Forms;
using global::ConexoesDBODBC;
using global::Uteis;
public class VerificadorEstruturaBanco
{
private ConexaoBanco conexao;
private 쌬 acessoDados;
private string nomeTabela = a.j.쌬();
private string definicaoColuna = a.j.쎇();
private string nomeColuna = a.j.썕();
private string versaoBanco = a.j.썚();
/// <summary>
/// Returns true when the structure already existed or the command ran. It returns false when the
/// version differs or anything throws; the exception is logged.
/// </summary>
public bool Verificar(
ConexaoBanco conexaoBanco)
{
string comando;
bool resultado;
this.conexao = conexaoBanco;
this.acessoDados = new 쌬(this.conexao);
resultado = false;
try
{
if (VersaoCompativel())
{
if (EstruturaExiste())
{
resultado = true;
}
else
{
comando = MontarComandoAlteracao();
this.conexao.executaSQL(comando);
resultado = true;
}
}
}
catch (Exception erro)
{
global::쎦.썝.썫(a.j.쌫() + erro.Message);
}
return resultado;
}
private string MontarComandoAlteracao()
{
return a.j.썊() + nomeTabela + a.j.썷() + nomeColuna + a.j.쌶() + definicaoColuna + a.j.썽();
}
/// <summary>
/// A query error or an empty result is logged and leaves valor at its initial text, which then
/// decides the comparison.
/// </summary>
private bool EstruturaExiste()
{
string consulta;
string valor = a.j.쌹();
consulta = a.j.썇();
try
{
using (DataTable tabela = acessoDados.썛(consulta, a.j.썉()))
{
if (tabela != null)
{
valor = Convert.ToString(tabela.Rows[0][0]);
}
}
}
catch (Exception erro)
{
global::쎦.썝.썫(a.j.쌸() + erro.Message);
}
return valor == a.j.썣();
}
/// <summary>
/// Compares the first two characters of the first cell with versaoBanco. A shorter value makes
/// Substring throw, which Verificar catches, so the result is false.
/// </summary>
private bool VersaoCompativel()
{
string versao;
string parametro;
string consulta = a.j.썋();
parametro = a.j.썲();
using (DataTable tabela = acessoDados.썛(consulta, parametro))
{
versao = Convert.ToString(tabela.Rows[0][0]);
versao = versao.Substring(0, 2);
}
if (versao.Length == 1)
{
versao = a.j.쎧() + versao;
}
return versao == versaoBanco;
}
}
}
