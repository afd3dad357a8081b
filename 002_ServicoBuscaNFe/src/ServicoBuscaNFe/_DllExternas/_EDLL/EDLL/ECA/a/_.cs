/*
 * Reports messages to the user. When global::쎦.쎦.썝() is false, each method shows a MessageBox;
 * otherwise it writes the text through 썝.쎦 with a numeric code and shows no dialog.
 * MensagemTemporizada shows a warning box that closes itself after TempoFechamentoAutomatico
 * milliseconds (five minutes) if nobody answers.
 */
namespace 쎦
{
using global::System;
using global::System.IO;
using global::System.Windows.Forms;
using global::System.Runtime.InteropServices;
using global::System.Threading;
public static class Mensagens
{
public const int Sim = 1;
public const int Nao = 0;
public const int FechadaAutomaticamente = 1;
public const int TempoFechamentoAutomatico = 300000;
public static void RegistrarInformacao(
string mensagem)
{
global::쎦.썝.쎦(0, mensagem);
return;
}
public static void Erro(
string mensagem)
{
if (! global::쎦.쎦.썝())
{
MessageBox.Show(mensagem, a.j.썮(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
}
else
{
global::쎦.썝.쎦(2, mensagem);
}
return;
}
public static void Aviso(
string mensagem)
{
if (! global::쎦.쎦.썝())
{
MessageBox.Show(mensagem, a.j.쎅(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
}
else
{
global::쎦.썝.쎦(1, mensagem);
}
return;
}
public static void Informacao(
string mensagem,
string titulo)
{
if (! global::쎦.쎦.썝())
{
MessageBox.Show(mensagem, titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
else
{
global::쎦.썝.쎦(1, mensagem);
}
return;
}
public static void InformacaoPadrao()
{
if (! global::쎦.쎦.썝())
{
MessageBox.Show(a.j.썰(), a.j.쎒(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
else
{
global::쎦.썝.쎦(1, a.j.썰());
}
return;
}
/// <summary>
/// Only a No answer returns false. When dialogs are suppressed, the text is logged with code 2 and
/// the result is true.
/// </summary>
public static bool Confirmar(
string mensagem,
string titulo,
MessageBoxIcon icone = MessageBoxIcon.Question)
{
bool confirmado;
confirmado = true;
if (! global::쎦.쎦.썝())
{
if (MessageBox.Show(mensagem, titulo, MessageBoxButtons.YesNo, icone) == DialogResult.No)
{
confirmado = false;
}
}
else
{
global::쎦.썝.쎦(2, mensagem);
}
return confirmado;
}
/// <summary>
/// Returns 1 when the timer closed the box and 0 when the user closed it.
/// </summary>
public static int AvisoTemporizado(
string mensagem)
{
int resultado = 0;
MensagemTemporizada.Exibir(mensagem, a.j.썮(), ref resultado);
return resultado;
}
public class MensagemTemporizada
{
private System.Threading.Timer temporizador;
private int resultadoFechamento;
private string tituloJanela;
private const int WM_CLOSE = 16;
[DllImport("user32.dll", SetLastError = true)]private static extern IntPtr FindWindow(
string nomeClasse,
string titulo);
[DllImport("user32.dll", CharSet = CharSet.Auto)]private static extern IntPtr SendMessage(
IntPtr janela,
uint mensagem,
IntPtr wParam,
IntPtr lParam);
public static void Exibir(
string mensagem,
string titulo,
ref int resultado)
{
new MensagemTemporizada(mensagem, titulo, ref resultado);
return;
}
/// <summary>
/// MessageBox.Show blocks until the box closes, so resultadoFechamento is read only after the user
/// or the timer has closed it.
/// </summary>
private MensagemTemporizada(
string mensagem,
string titulo,
ref int resultado)
{
tituloJanela = titulo;
// A period of -1 makes the timer fire once, 300000 ms after the box opens.
temporizador = new System.Threading.Timer(new TimerCallback(FecharMensagem), null, TempoFechamentoAutomatico, (-1));
MessageBox.Show(mensagem, titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
resultado = resultadoFechamento;
return;
}
/// <summary>
/// Runs on a timer thread. It finds the box by its title, sends WM_CLOSE (16), records 1 for the
/// constructor to return, and disposes the timer.
/// </summary>
private void FecharMensagem(
object estado)
{
IntPtr janela = FindWindow(null, tituloJanela);
if (janela != System.IntPtr.Zero)
{
SendMessage(janela, 16, System.IntPtr.Zero, System.IntPtr.Zero);
}
resultadoFechamento = 1;
temporizador.Dispose();
return;
}
}
}
}
