/*
 * Provides the shared lifecycle and per-company state for worker threads built on
 * ThreadBaseConexao. After the base opens its connection, it can check the schema, then builds its
 * data-access and helper objects, resets the cursor state and loads companies, certificates and
 * proxy settings, in that order. The flag global::쎦.쎦.l picks the Sybase connection and the list
 * listaEmpresas when set, and the SQLite connection and listaEmpresasLocal when not; most
 * per-company getters read the row at indiceAtual in whichever list is active. Subclasses supply
 * the document type, event type, filters and proxy handling through virtual hooks.
 * antesProcessoThread stamps inicioCiclo so RegistrarProximaExecucao can shorten the next wait by
 * the time the cycle took.
 */
namespace 쎦
{
using global::System;
using global::System.Collections.Generic;
using global::System.Data;
using global::System.Diagnostics;
using global::System.Drawing;
using global::System.IO;
using global::System.Linq;
using global::System.Net;
using global::System.Net.NetworkInformation;
using global::System.Security.Cryptography.X509Certificates;
using global::System.Threading;
using global::Uteis;
using global::Uteis.Comum;
using global::Uteis.Enumeradores;
using global::ConexoesDBODBC;
public abstract class BuscaDocumentosThreadBase : ThreadBaseConexao
{
private const int OrigemCertificadoPrimaria = 1;
private const int OrigemCertificadoSecundaria = 2;
protected const int LogSemChave = 0;
protected const int LogComChave = 1;
/// <summary>
/// Set by the constructor and copied into the base's ibExecucaoUnica. When true, the Sybase filter
/// matches chaveExecucaoUnica, the log prefix changes, the licence check compares against that key,
/// and RegistrarProximaExecucao leaves out the next-run time.
/// </summary>
public bool ExecucaoUnica;
/// <summary>
/// RegistrarProximaExecucao writes its message through dadosLog only when this is true.
/// </summary>
protected bool registrarLog;
protected int contadorPrimario;
protected int contadorSecundario;
/// <summary>
/// Index of the current company in the active list; every per-company getter below reads with it,
/// so it must stay below ObterQuantidadeEmpresas().
/// </summary>
protected int indiceAtual;
protected int numeroAtual;
protected string identificadorAtual = a.j.쎕();
protected string descricaoAtual = a.j.쎕();
protected string chaveAtual = a.j.쎕();
protected string chaveExecucaoUnica;
protected string complementoAtual = a.j.쎕();
/// <summary>
/// Filled by CarregarCertificadoEmpresa and cleared by ReiniciarEstado; null means neither
/// certificate source yielded one for the current company.
/// </summary>
protected X509Certificate2 certificado;
protected 썹 dadosCertificado;
protected string textoRetorno;
/// <summary>
/// Stamped by antesProcessoThread and read by RegistrarProximaExecucao to measure how long the
/// cycle ran.
/// </summary>
protected DateTime inicioCiclo;
protected TimeSpan intervaloPadrao = TimeSpan.FromHours(1);
protected 쌬 acessoDados;
protected 썁 dadosDocumentos;
protected 썩 formatador;
protected 썪 dadosStatus;
protected 쎊 dadosEventos;
protected 썍 dadosLog;
protected 썖 gerenciadorCertificados;
protected 썀 processador;
protected 썿 validadorLicenca;
protected 썡 utilitario;
protected List<쌸> listaEmpresas;
protected List<썉> listaEmpresasLocal;
protected List<썭> listaPendencias;
/// <summary>
/// The values 1, 2 and 4 are the cases that ObterPrefixoLog, CarregarCertificadoEmpresa and
/// ValidarLicenca branch on; 0, the base default from ObterTipoDocumento, matches none of them.
/// </summary>
protected const int TipoDocumentoPrimario = 1;
protected const int TipoDocumentoSecundario = 2;
protected const int TipoDocumentoTerciario = 4;
public BuscaDocumentosThreadBase(
string nome,
int intervalo,
bool execucaoUnica,
string chave) : base(nome, intervalo)
{
ExecucaoUnica = execucaoUnica;
// Copied into the base class field so the base sees the same single-run mode as this class.
ibExecucaoUnica = ExecucaoUnica;
chaveExecucaoUnica = chave;
return;
}
protected override void depoisConexao()
{
// The schema check runs only on the Sybase path and before anything else reads the database.
if (global::쎦.쎦.l)
{
VerificadorEstruturaBanco verificador = new VerificadorEstruturaBanco();
verificador.Verificar(iConexao);
}
// The order matters: CarregarDados reads through acessoDados and gerenciadorCertificados, which
// only InicializarComponentes creates, and ReiniciarEstado puts indiceAtual back to 0 before the
// lists are reloaded.
InicializarComponentes();
ReiniciarEstado();
CarregarDados();
return;
}
protected override ConexaoBanco criaClasseConexao()
{
ConexaoBanco conexao;
if (global::쎦.쎦.l)
{
conexao = new MultiConexaoSybase(global::쎦.쎦.ao(), a.j.썄(), a.j.썘(), a.j.쎟());
}
else
{
// The SQLite connection reconnects automatically in mode 1 and makes at most one retry.
conexao = new ServicoComunicadorWeb.BancoCW.ServicoComunicadorWeb.BancoCW.ConexaoSQLite(global::쎦.쎦.ao());
conexao.ibReconexaoAutomatica = true;
conexao.iiModoReconexaoAutomatica = 1;
conexao.iiQuantidadeMaximaTentativasReconexao = 1;
}
return conexao;
}
protected virtual  void InicializarComponentes()
{
acessoDados = new 쌬(iConexao);
dadosDocumentos = new 썁(iConexao);
dadosStatus = new 썪(iConexao);
dadosEventos = new 쎊(iConexao);
dadosLog = new 썍(iConexao);
formatador = new 썩();
gerenciadorCertificados = new 썖();
processador = new 썀();
validadorLicenca = new 썿(acessoDados);
utilitario = new 썡();
return;
}
protected virtual  void CarregarDados()
{
CarregarEmpresas();
CarregarCertificados();
CarregarConfiguracaoProxy();
return;
}
/// <summary>
/// Loads certificate sources 1 and 2. Any failure is logged, recorded through acessoDados and sets
/// ibPararThread, which VerificarParada then reports.
/// </summary>
protected virtual  void CarregarCertificados()
{
try
{
gerenciadorCertificados.쎦(1);
gerenciadorCertificados.쎦(2);
}
catch (Exception erro)
{
global::쎦.썝.썫(a.j.쎏() + erro.Message);
쌰 registro = new 쌰();
registro.쎦(a.j.쌳());
acessoDados.쎦(registro);
ibPararThread = true;
}
return;
}
/// <summary>
/// Without l the filter keeps its initial value. With l, a recurring run uses a fixed filter, and a
/// single run places chaveExecucaoUnica between two fixed parts.
/// </summary>
protected virtual  string ObterFiltroConsulta()
{
string filtro;
filtro = a.j.쎕();
if (global::쎦.쎦.l)
{
if (!ExecucaoUnica)
{
filtro = a.j.썓();
}
else
{
filtro = a.j.쎛() + chaveExecucaoUnica + a.j.썐();
}
}
return filtro;
}
protected virtual  string ObterFiltroPendencias()
{
return a.j.쎕();
}
public void DefinirTextoRetorno(
string texto)
{
textoRetorno = texto;
return;
}
protected int ObterNumeroAtual()
{
return numeroAtual;
}
protected string ObterChaveAtual()
{
return chaveAtual;
}
protected string ObterIdentificadorAtual()
{
return identificadorAtual;
}
protected virtual  X509Certificate2 ObterCertificado()
{
return certificado;
}
protected virtual  썹 ObterDadosCertificado()
{
return dadosCertificado;
}
protected virtual  int ObterTipoDocumento()
{
return 0;
}
/// <summary>
/// Starts from the single-run prefix when ExecucaoUnica is true, then appends a fixed part for
/// document type 1, 2 or 4; any other type adds nothing.
/// </summary>
protected virtual  string ObterPrefixoLog()
{
string prefixo;
prefixo = a.j.쎕();
if (ExecucaoUnica)
{
prefixo = a.j.썱();
}
switch (ObterTipoDocumento())
{
case 1:
prefixo += a.j.쌷();
break;
case 2:
prefixo += a.j.쎓();
break;
case 4:
prefixo += a.j.썞();
break;
default:
break;
}
return prefixo;
}
/// <summary>
/// This getter and the ones after it read one field of the current company row. Getters that read
/// only one list keep their initial value (default text, zero or null) on the other path.
/// </summary>
protected virtual  int ObterCodigoEmpresa()
{
int codigo;
if (global::쎦.쎦.l)
{
codigo = listaEmpresas[indiceAtual].썫();
}
else
{
codigo = listaEmpresasLocal[indiceAtual].썫();
}
return codigo;
}
protected virtual  int ObterCodigoSecundario()
{
int codigo;
codigo = 0;
if (global::쎦.쎦.l)
{
codigo = listaEmpresas[indiceAtual].쎗();
}
return codigo;
}
protected virtual  decimal ObterDecimalConfiguracao1()
{
decimal valor;
valor = default(decimal);
if (global::쎦.쎦.l)
{
valor = listaEmpresas[indiceAtual].쌭();
}
else
{
valor = listaEmpresasLocal[indiceAtual].썴();
}
return valor;
}
protected virtual  decimal ObterDecimalConfiguracao2()
{
decimal valor;
valor = default(decimal);
if (global::쎦.쎦.l)
{
valor = listaEmpresas[indiceAtual].쎛();
}
else
{
valor = listaEmpresasLocal[indiceAtual].썯();
}
return valor;
}
protected virtual  string ObterTextoConfiguracao1()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].썛();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao2()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].쎖();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao3()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].쎙();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao4()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].쎏();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao5()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].쎟();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao6()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].쌮();
}
return texto;
}
protected virtual  Nullable<DateTime> ObterDataConfiguracao1()
{
Nullable<DateTime> data;
if (global::쎦.쎦.l)
{
data = listaEmpresas[indiceAtual].썴();
}
else
{
data = listaEmpresasLocal[indiceAtual].쎛();
}
return data;
}
protected virtual  Nullable<DateTime> ObterDataConfiguracao2()
{
Nullable<DateTime> data;
if (global::쎦.쎦.l)
{
data = listaEmpresas[indiceAtual].썓();
}
else
{
data = listaEmpresasLocal[indiceAtual].쎣();
}
return data;
}
protected virtual  Nullable<DateTime> ObterDataConfiguracao3()
{
Nullable<DateTime> data;
if (global::쎦.쎦.l)
{
data = listaEmpresas[indiceAtual].썼();
}
else
{
data = listaEmpresasLocal[indiceAtual].썤();
}
return data;
}
protected virtual  Nullable<DateTime> ObterDataConfiguracao4()
{
Nullable<DateTime> data;
if (global::쎦.쎦.l)
{
data = listaEmpresas[indiceAtual].쌳();
}
else
{
data = listaEmpresasLocal[indiceAtual].썞();
}
return data;
}
protected virtual  string ObterTextoConfiguracao7()
{
string texto;
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].썱();
}
else
{
texto = listaEmpresasLocal[indiceAtual].썌();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao8()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].썝();
}
else
{
texto = listaEmpresasLocal[indiceAtual].쎏();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao9()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].썄();
}
else
{
texto = listaEmpresasLocal[indiceAtual].썐();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao10()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].썤();
}
else
{
texto = listaEmpresasLocal[indiceAtual].쌳();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao11()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].쎕();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao12()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].썘();
}
else
{
texto = listaEmpresasLocal[indiceAtual].썱();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao13()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].쌷();
}
else
{
texto = listaEmpresasLocal[indiceAtual].쎞();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao14()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].쎓();
}
else
{
texto = listaEmpresasLocal[indiceAtual].쎀();
}
return texto;
}
protected virtual  Nullable<DateTime> ObterDataConfiguracao5()
{
Nullable<DateTime> data;
if (global::쎦.쎦.l)
{
data = listaEmpresas[indiceAtual].썯();
}
else
{
data = listaEmpresasLocal[indiceAtual].썍();
}
return data;
}
protected virtual  Nullable<DateTime> ObterDataConfiguracao6()
{
Nullable<DateTime> data;
if (global::쎦.쎦.l)
{
data = listaEmpresas[indiceAtual].썠();
}
else
{
data = listaEmpresasLocal[indiceAtual].썩();
}
return data;
}
protected virtual  string ObterTextoConfiguracao15()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].썞();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao16()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].쎣();
}
return texto;
}
protected virtual  decimal ObterDecimalConfiguracao3()
{
decimal valor;
valor = default(decimal);
if (global::쎦.쎦.l)
{
valor = listaEmpresas[indiceAtual].썻();
}
else
{
valor = listaEmpresasLocal[indiceAtual].썪();
}
return valor;
}
protected virtual  string ObterTextoConfiguracao17()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].쎊();
}
else
{
texto = listaEmpresasLocal[indiceAtual].썡();
}
return texto;
}
/// <summary>
/// Unlike its neighbours, this reads only listaEmpresasLocal; with l set it returns the initial
/// text.
/// </summary>
protected virtual  string ObterTextoConfiguracao18()
{
string texto;
texto = a.j.쎕();
if (!global::쎦.쎦.l)
{
texto = listaEmpresasLocal[indiceAtual].쌯();
}
return texto;
}
protected virtual  string ObterTextoConfiguracao19()
{
string texto;
texto = a.j.쎕();
if (global::쎦.쎦.l)
{
texto = listaEmpresas[indiceAtual].썌();
}
return texto;
}
protected virtual  Nullable<DateTime> ObterDataConfiguracao7()
{
Nullable<DateTime> data;
data = default(Nullable<DateTime>);
if (global::쎦.쎦.l)
{
data = listaEmpresas[indiceAtual].쎞();
}
else
{
data = listaEmpresasLocal[indiceAtual].쎩();
}
return data;
}
/// <summary>
/// Clamps the start date to no earlier than 59 days ago. For example, a configured date 90 days
/// back becomes 59 days back, a date 10 days back is kept, and a missing date becomes 59 days back.
/// </summary>
protected virtual  Nullable<DateTime> ObterDataInicialBusca()
{
Nullable<DateTime> dataConfigurada;
Nullable<DateTime> dataInicial;
if (global::쎦.쎦.l)
{
dataConfigurada = listaEmpresas[indiceAtual].쎀();
}
else
{
dataConfigurada = listaEmpresasLocal[indiceAtual].쎠();
}
if (!dataConfigurada.HasValue)
{
dataConfigurada = DateTime.Now.AddDays((-59));
}
// The limit is taken from a second DateTime.Now call, so a null date that was just replaced
// compares as equal or slightly earlier and ends up at the limit either way.
DateTime dataLimite = DateTime.Now.AddDays((-59));
if (dataConfigurada.Value < dataLimite)
{
dataInicial = dataLimite;
}
else
{
dataInicial = dataConfigurada;
}
return dataInicial;
}
protected virtual  string ObterDescricaoAtual()
{
return descricaoAtual;
}
/// <summary>
/// Clears the cursor, counters, key and certificate but not the company lists, numeroAtual or
/// descricaoAtual; reloading is a separate step.
/// </summary>
protected virtual  void ReiniciarEstado()
{
indiceAtual = 0;
contadorPrimario = 0;
contadorSecundario = 0;
identificadorAtual = a.j.쎕();
chaveAtual = a.j.쎕();
complementoAtual = a.j.쎕();
textoRetorno = a.j.쎕();
certificado = null;
return;
}
protected virtual  void DefinirIntervaloPadrao()
{
// Resets the wait to the configured value from 쌭.썤(), which undoes any shortening from the
// previous cycle.
iiSegundosAguardar = global::쎦.쌭.썤();
return;
}
protected void DefinirSegundosAguardar(
int segundos)
{
iiSegundosAguardar = segundos;
return;
}
/// <summary>
/// Shortens the wait by the time since inicioCiclo. For example, a wait of 3600 s with 600 s
/// elapsed becomes 3000 s, and 4000 s elapsed gives 1 s. Pass false to keep the wait set by
/// DefinirSegundosAguardar unchanged.
/// </summary>
protected void RegistrarProximaExecucao(
bool descontarTempoDecorrido = true)
{
DateTime agora;
DateTime proximaExecucao;
string mensagem;
agora = DateTime.Now;
if (descontarTempoDecorrido)
{
int segundosDecorridos = utilitario.쎦(inicioCiclo, agora);
if (iiSegundosAguardar > segundosDecorridos)
{
iiSegundosAguardar -= segundosDecorridos;
}
else
{
// The floor of 1 keeps the wait positive when a cycle ran past its interval.
iiSegundosAguardar = 1;
}
}
proximaExecucao = agora.AddSeconds(iiSegundosAguardar);
mensagem = a.j.쎣() + ObterDescricaoProcesso() + a.j.썯();
if (!ExecucaoUnica)
{
// The next-run time is appended only for recurring runs, because a single run has no next
// execution.
mensagem = mensagem + a.j.썠() + ObterDescricaoProximaExecucao() + a.j.썻() + proximaExecucao.ToString(a.j.쎊()) + a.j.썌();
}
if (registrarLog)
{
dadosLog.쎦(mensagem);
}
return;
}
/// <summary>
/// After the base setup, this clears ibConectaNoCiclo and resets the wait to its default.
/// </summary>
protected override void antesExecutar()
{
base.antesExecutar();
ibConectaNoCiclo = false;
DefinirIntervaloPadrao();
return;
}
/// <summary>
/// The steps run in order: the certificate depends on the current company and document type, and
/// pending items are loaded last with ObterFiltroPendencias.
/// </summary>
protected virtual  void PrepararProcessamento()
{
PrepararDadosProcessamento();
CarregarDadosComplementares();
CarregarCertificadoEmpresa();
CarregarPendencias();
return;
}
/// <summary>
/// Fills only the list for the active path; the other list stays as it was, so getters must not
/// read it.
/// </summary>
protected virtual  void CarregarEmpresas()
{
if (global::쎦.쎦.l)
{
listaEmpresas = acessoDados.쌭(ObterFiltroConsulta());
}
else
{
listaEmpresasLocal = acessoDados.쌮(ObterFiltroConsulta());
}
return;
}
protected virtual  int ObterQuantidadeEmpresas()
{
int quantidade;
if (global::쎦.쎦.l)
{
quantidade = listaEmpresas.Count<쌸>();
}
else
{
quantidade = listaEmpresasLocal.Count<썉>();
}
return quantidade;
}
protected virtual  void CarregarPendencias()
{
listaPendencias = acessoDados.쎍(ObterFiltroPendencias());
return;
}
/// <summary>
/// Picks which company field identifies the certificate. Types 1 and 4, and type 2 with event type
/// 4, use the first field; other type-2 events use the second; any other type keeps the initial
/// identifier.
/// </summary>
protected virtual  void CarregarCertificadoEmpresa()
{
string identificacaoCertificado;
identificacaoCertificado = a.j.쎕();
switch (ObterTipoDocumento())
{
case 1:
case 4:
if (global::쎦.쎦.l)
{
identificacaoCertificado = listaEmpresas[indiceAtual].쎍();
}
else
{
identificacaoCertificado = listaEmpresasLocal[indiceAtual].썛();
}
break;
case 2:
if (ObterTipoEvento() == 4)
{
if (global::쎦.쎦.l)
{
identificacaoCertificado = listaEmpresas[indiceAtual].쎍();
}
else
{
identificacaoCertificado = listaEmpresasLocal[indiceAtual].썛();
}
}
else
{
if (global::쎦.쎦.l)
{
identificacaoCertificado = listaEmpresas[indiceAtual].썙();
}
else
{
identificacaoCertificado = listaEmpresasLocal[indiceAtual].쎗();
}
}
break;
}
try
{
// Source 1 is tried first, and source 2 only when source 1 yields no certificate. On an exception,
// both fields become null and the failing identifier is logged.
dadosCertificado = gerenciadorCertificados.쎦(1, identificacaoCertificado);
certificado = dadosCertificado.썝();
if (certificado == null)
{
dadosCertificado = gerenciadorCertificados.쎦(2, identificacaoCertificado);
certificado = dadosCertificado.썝();
}
}
catch (Exception erro)
{
certificado = null;
dadosCertificado = null;
global::쎦.썝.썫(a.j.쎞() + erro.Message + a.j.쎀() + identificacaoCertificado);
}
return;
}
/// <summary>
/// Reads the proxy settings from 썼.썀 when l is set, else from 썼.쎄. AplicarConfiguracaoProxy is
/// called only when the address is non-empty, and null user, password or domain become the default
/// text. Only the l path reads a domain; the other passes the initial value of dominio.
/// </summary>
protected virtual  void CarregarConfiguracaoProxy()
{
bool usarProxy;
string endereco;
int porta;
string usuario;
string senha;
string dominio = a.j.쎕();
if (global::쎦.쎦.l)
{
if (global::쎦.썼.썀 != null && global::쎦.썼.썀.썤() != null)
{
usarProxy = global::쎦.썼.썀.썤().Length > 0;
if (usarProxy)
{
if (global::쎦.썼.썀.썤() == null)
{
endereco = a.j.쎕();
}
else
{
endereco = global::쎦.썼.썀.썤();
}
porta = global::쎦.썼.썀.썙();
if (global::쎦.썼.썀.쎙() == null)
{
usuario = a.j.쎕();
}
else
{
usuario = global::쎦.썼.썀.쎙();
}
if (global::쎦.썼.썀.썴() == null)
{
senha = a.j.쎕();
}
else
{
senha = global::쎦.썼.썀.썴();
}
if (global::쎦.썼.썀.쌮() == null)
{
dominio = a.j.쎕();
}
else
{
dominio = global::쎦.썼.썀.쌮();
}
AplicarConfiguracaoProxy(usarProxy, endereco, porta, usuario, senha, dominio);
return;
}
}
}
else
{
if (global::쎦.썼.쎄 != null && global::쎦.썼.쎄.썤() != null)
{
usarProxy = global::쎦.썼.쎄.썤().Length > 0;
if (usarProxy)
{
if (global::쎦.썼.쎄.썤() == null)
{
endereco = a.j.쎕();
}
else
{
endereco = global::쎦.썼.쎄.썤();
}
porta = Convert.ToInt32(global::쎦.썼.쎄.썙());
if (global::쎦.썼.쎄.쎙() == null)
{
usuario = a.j.쎕();
}
else
{
usuario = global::쎦.썼.쎄.쎙();
}
if (global::쎦.썼.쎄.썴() == null)
{
senha = a.j.쎕();
}
else
{
senha = global::쎦.썼.쎄.썴();
}
AplicarConfiguracaoProxy(usarProxy, endereco, porta, usuario, senha, dominio);
}
}
}
return;
}
/// <summary>
/// The l path returns true right away. Otherwise a company is checked only when its field matches a
/// fixed marker: for a single run, also when the current key equals chaveExecucaoUnica. A company
/// that is not checked returns false and logs a message without the key.
/// </summary>
protected virtual  bool ValidarLicenca()
{
bool licencaValida;
bool deveValidar;
licencaValida = false;
if (global::쎦.쎦.l)
{
return true;
}
if (ExecucaoUnica)
{
if ((ObterTipoDocumento() == 1) || (ObterTipoDocumento() == 4))
{
deveValidar = (listaEmpresasLocal[indiceAtual].쎙() == a.j.쎨()) && (ObterChaveAtual() == chaveExecucaoUnica);
}
else
{
deveValidar = (listaEmpresasLocal[indiceAtual].쎕() == a.j.쎨()) && (ObterChaveAtual() == chaveExecucaoUnica);
}
}
else
{
if ((ObterTipoDocumento() == 1) || (ObterTipoDocumento() == 4))
{
deveValidar = listaEmpresasLocal[indiceAtual].쎙() == a.j.썁();
}
else
{
deveValidar = listaEmpresasLocal[indiceAtual].쎕() == a.j.썁();
}
}
if (deveValidar)
{
long codigoCliente = 0;
long codigoAuxiliar = 0;
쎁 retorno;
쎄 dadosLicenca = new 쎄();
codigoCliente = Convert.ToInt64(global::쎦.썼.쎄.썘());
validadorLicenca.쎦(codigoCliente);
validadorLicenca.썫(codigoAuxiliar);
validadorLicenca.쎦(a.j.썍());
// When 쎦.쎦.쎟() is false, the first validator call is skipped and its result is treated as code 1,
// so the per-key check still runs.
if (global::쎦.쎦.쎟())
{
retorno = validadorLicenca.쎦();
}
else
{
retorno = new 쎁(1);
}
if (retorno.썼쎨 == 1)
{
retorno = validadorLicenca.쎦(ObterChaveAtual(), ref dadosLicenca);
licencaValida = dadosLicenca.썼썠;
int situacao = retorno.썼쎨;
switch (situacao)
{
// Code -3 records a status with -1 and a fixed text and forces the result to false, whatever
// dadosLicenca reported.
case -3:
dadosStatus.쎦(ObterChaveAtual(), (-1), a.j.썩());
licencaValida = false;
break;
case 1:
dadosStatus.쎦((-1), ObterChaveAtual());
break;
default:
break;
}
}
// Every checked company ends with a -10 status update: the two-argument form on success, the form
// with a fixed text on failure.
if (licencaValida)
{
dadosStatus.쎦((-10), ObterChaveAtual());
}
else
{
dadosStatus.쎦(ObterChaveAtual(), (-10), a.j.썪());
}
}
if (!licencaValida)
{
RegistrarInformacao(a.j.쎆(), 0);
}
return licencaValida;
}
/// <summary>
/// Both hooks default to true, so the base always processes unless a subclass overrides one of
/// them.
/// </summary>
protected override bool isProcessar()
{
return CondicaoPrincipalAtendida() && CondicaoAdicionalAtendida();
}
/// <summary>
/// With tipoLog 1 (LogComChave), the text built by utilitario.쎦 from the current key and number is
/// appended; any other value logs only the prefix and message.
/// </summary>
protected virtual  void RegistrarInformacao(
string mensagem,
int tipoLog = 1)
{
if (tipoLog == 1)
{
global::쎦.썝.쎦(ObterPrefixoLog() + mensagem + a.j.썡() + utilitario.쎦(ObterChaveAtual(), ObterNumeroAtual()));
}
else
{
global::쎦.썝.쎦(ObterPrefixoLog() + mensagem);
}
return;
}
protected virtual  void RegistrarErro(
string mensagem,
int tipoLog = 1)
{
if (tipoLog == 1)
{
global::쎦.썝.썫(ObterPrefixoLog() + mensagem + a.j.쌯() + utilitario.쎦(ObterChaveAtual(), ObterNumeroAtual()));
}
else
{
global::쎦.썝.썫(ObterPrefixoLog() + mensagem);
}
return;
}
protected virtual  bool CondicaoPrincipalAtendida()
{
return true;
}
protected virtual  bool CondicaoAdicionalAtendida()
{
return true;
}
/// <summary>
/// Needs a loaded certificate; with none, ObterCertificado returns null and this call throws.
/// </summary>
protected string ObterNomeCertificado()
{
return ObterCertificado().GetNameInfo(X509NameType.SimpleName, false);
}
/// <summary>
/// Returns ibPararThread, logging once without the key when it is set, so loops can stop between
/// companies.
/// </summary>
protected bool VerificarParada()
{
if (ibPararThread)
{
RegistrarInformacao(a.j.쎩(), 0);
return true;
}
return false;
}
protected virtual  string ObterDescricaoProcesso()
{
return a.j.쎕();
}
protected virtual  string ObterDescricaoProximaExecucao()
{
return a.j.쎕();
}
protected override void depoisExecutar()
{
base.depoisExecutar();
// Clears ibThreadExecutando after the base's teardown so the next cycle can start.
ibThreadExecutando = false;
return;
}
protected override void antesProcessoThread()
{
base.antesProcessoThread();
DefinirIntervaloPadrao();
// Marks the cycle start after the wait has been reset; RegistrarProximaExecucao measures elapsed
// time from here.
inicioCiclo = DateTime.Now;
return;
}
protected virtual  int ObterTipoEvento()
{
return 0;
}
protected void RegistrarLogEvento(
string mensagem)
{
string prefixo;
prefixo = a.j.쎕();
// Event types 1 to 4 each get a fixed prefix; any other type logs the message bare.
switch (ObterTipoEvento())
{
case 1:
prefixo = a.j.쎠();
break;
case 2:
prefixo = a.j.쌴();
break;
case 3:
prefixo = a.j.쎃();
break;
case 4:
prefixo = a.j.쎘();
break;
default:
break;
}
dadosLog.쎦(prefixo + mensagem);
return;
}
protected string FormatarDestaque(
string texto)
{
return a.j.쎂() + texto + a.j.쎔();
}
protected virtual  void PrepararDadosProcessamento()
{
return;
}
protected virtual  void CarregarDadosComplementares()
{
return;
}
/// <summary>
/// Does nothing here, so the proxy values take effect only where a subclass overrides this.
/// </summary>
protected virtual  void AplicarConfiguracaoProxy(
bool usarProxy,
string endereco,
int porta,
string usuario,
string senha,
string dominio)
{
return;
}
}
}
