/*
 * Holds one record of the EFIMPORTADOR_XML_BELMELIO table as fifty private fields, each read by a
 * parameterless method and written by a one-argument method, and moves those values between the
 * object and ADO.NET DataRow objects. The static ColunasPropriedades list is read by the DataRow
 * constructor, by alteraDataRow and by ObterSqlSelect. criaDataRow builds a fresh row and fills it
 * through alteraDataRow, so creating a row and updating one write the same columns. ObterSqlSelect
 * builds its text once through montaSQLSelect and caches it in a static field shared by every
 * instance.
 */
namespace ServicoBuscaNFe.Enderecos
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Uteis.BancoBase;

	public class ImportadorXmlBelmeLio : Dados
	{
		public const string NomeTabela = "EFIMPORTADOR_XML_BELMELIO";
		/// <summary>
		/// Cache for ObterSqlSelect, shared by all instances and null until the first call.
		/// </summary>
		private static string sqlSelect;
		/// <summary>
		/// Builds the text on the first call from a.j.쌭쎃() and ColunasPropriedades, then returns
		/// the stored string on later calls. Entries added to or removed from ColunasPropriedades
		/// after that first call do not change the cached text.
		/// </summary>
		public static string ObterSqlSelect(){
			if (String.IsNullOrEmpty(sqlSelect))
				sqlSelect = montaSQLSelect(a.j.쌭쎃(), ColunasPropriedades);
			return sqlSelect;
		}
		/// <summary>
		/// Getter and setter names do not pair up. 썫() reads campo01, but campo01 is written by
		/// 쎦(int), while 썫(int) writes campo07. Each setter name is overloaded by argument type, so
		/// the type of the argument picks the field.
		/// </summary>
		private int campo01;
		public int 썫(){
			return campo01;
		}
		/// <summary>
		/// 쎦 has int, string, DateTime?, decimal, long? and bool overloads. For example, 쎦(5) sets
		/// campo01, 쎦("x") sets campo02 and 쎦(5m) sets campo13. A bare 쎦(null) fits the string,
		/// DateTime? and long? overloads at once and does not compile, so a null must be typed.
		/// </summary>
		public void 쎦(int valor){
			campo01 = valor;
		}
		private string campo02;
		public string 썛(){
			return campo02;
		}
		/// <summary>
		/// Writes campo02, which is read back through 썛().
		/// </summary>
		public void 쎦(string valor){
			campo02 = valor;
		}
		private string campo03;
		public string 쎍(){
			return campo03;
		}
		/// <summary>
		/// 썫 also has int, decimal and DateTime? overloads. 썫(5) goes to campo07, 썫(5m) to campo14,
		/// and this string overload goes to campo03.
		/// </summary>
		public void 썫(string valor){
			campo03 = valor;
		}
		private string campo04;
		public string 쎖(){
			return campo04;
		}
		public void 썛(string valor){
			campo04 = valor;
		}
		private string campo05;
		public string 쌭(){
			return campo05;
		}
		public void 쎍(string valor){
			campo05 = valor;
		}
		private string campo06;
		public string 쎥(){
			return campo06;
		}
		public void 쎖(string valor){
			campo06 = valor;
		}
		private int campo07;
		public int 쌮(){
			return campo07;
		}
		/// <summary>
		/// An int argument passed to 썫 lands here in campo07, which is read by 쌮(), not in campo01.
		/// </summary>
		public void 썫(int valor){
			campo07 = valor;
		}
		private string campo08;
		public string 썼(){
			return campo08;
		}
		public void 쌭(string valor){
			campo08 = valor;
		}
		private string campo09;
		public string 썝(){
			return campo09;
		}
		public void 쎥(string valor){
			campo09 = valor;
		}
		/// <summary>
		/// The nullable date fields default to null. alteraDataRow turns a null into DBNull.Value
		/// when it writes the row.
		/// </summary>
		private Nullable<DateTime> campo10;
		public Nullable<DateTime> 썤(){
			return campo10;
		}
		public void 쎦(Nullable<DateTime> valor){
			campo10 = valor;
		}
		private string campo11;
		public string 썙(){
			return campo11;
		}
		public void 쌮(string valor){
			campo11 = valor;
		}
		private string campo12;
		public string 쎙(){
			return campo12;
		}
		public void 썼(string valor){
			campo12 = valor;
		}
		/// <summary>
		/// Decimal fields have no null state. An unset one holds 0 and is written to the row as 0,
		/// never as DBNull.
		/// </summary>
		private decimal campo13;
		public decimal 썴(){
			return campo13;
		}
		public void 쎦(decimal valor){
			campo13 = valor;
		}
		private decimal campo14;
		public decimal 쌵(){
			return campo14;
		}
		public void 썫(decimal valor){
			campo14 = valor;
		}
		private string campo15;
		public string 썒(){
			return campo15;
		}
		public void 썝(string valor){
			campo15 = valor;
		}
		private string campo16;
		public string 쎗(){
			return campo16;
		}
		public void 썤(string valor){
			campo16 = valor;
		}
		private string campo17;
		public string 쎕(){
			return campo17;
		}
		public void 썙(string valor){
			campo17 = valor;
		}
		private string campo18;
		public string 썄(){
			return campo18;
		}
		public void 쎙(string valor){
			campo18 = valor;
		}
		private string campo19;
		public string 썘(){
			return campo19;
		}
		public void 썴(string valor){
			campo19 = valor;
		}
		private string campo20;
		public string 쎟(){
			return campo20;
		}
		public void 쌵(string valor){
			campo20 = valor;
		}
		private string campo21;
		public string 쎏(){
			return campo21;
		}
		public void 썒(string valor){
			campo21 = valor;
		}
		private string campo22;
		public string 쌳(){
			return campo22;
		}
		public void 쎗(string valor){
			campo22 = valor;
		}
		private string campo23;
		public string 썓(){
			return campo23;
		}
		public void 쎕(string valor){
			campo23 = valor;
		}
		private Nullable<DateTime> campo24;
		public Nullable<DateTime> 쎛(){
			return campo24;
		}
		public void 썫(Nullable<DateTime> valor){
			campo24 = valor;
		}
		private string campo25;
		public string 썐(){
			return campo25;
		}
		public void 썄(string valor){
			campo25 = valor;
		}
		private string campo26;
		public string 썱(){
			return campo26;
		}
		public void 썘(string valor){
			campo26 = valor;
		}
		private string campo27;
		public string 쌷(){
			return campo27;
		}
		public void 쎟(string valor){
			campo27 = valor;
		}
		private string campo28;
		public string 쎓(){
			return campo28;
		}
		public void 쎏(string valor){
			campo28 = valor;
		}
		private Nullable<DateTime> campo29;
		public Nullable<DateTime> 썞(){
			return campo29;
		}
		public void 썛(Nullable<DateTime> valor){
			campo29 = valor;
		}
		private Nullable<DateTime> campo30;
		public Nullable<DateTime> 쎣(){
			return campo30;
		}
		public void 쎍(Nullable<DateTime> valor){
			campo30 = valor;
		}
		private decimal campo31;
		public decimal 썯(){
			return campo31;
		}
		public void 썛(decimal valor){
			campo31 = valor;
		}
		private decimal campo32;
		public decimal 썠(){
			return campo32;
		}
		public void 쎍(decimal valor){
			campo32 = valor;
		}
		private string campo33;
		public string 썻(){
			return campo33;
		}
		public void 쌳(string valor){
			campo33 = valor;
		}
		private int campo34;
		public int 쎊(){
			return campo34;
		}
		public void 썛(int valor){
			campo34 = valor;
		}
		private string campo35;
		public string 썌(){
			return campo35;
		}
		public void 썓(string valor){
			campo35 = valor;
		}
		private string campo36;
		public string 쎞(){
			return campo36;
		}
		public void 쎛(string valor){
			campo36 = valor;
		}
		private string campo37;
		public string 쎀(){
			return campo37;
		}
		public void 썐(string valor){
			campo37 = valor;
		}
		private string campo38;
		public string 쎨(){
			return campo38;
		}
		public void 썱(string valor){
			campo38 = valor;
		}
		private string campo39;
		public string 썁(){
			return campo39;
		}
		public void 쌷(string valor){
			campo39 = valor;
		}
		private Nullable<DateTime> campo40;
		public Nullable<DateTime> 썍(){
			return campo40;
		}
		public void 쎖(Nullable<DateTime> valor){
			campo40 = valor;
		}
		private Nullable<DateTime> campo41;
		public Nullable<DateTime> 썩(){
			return campo41;
		}
		public void 쌭(Nullable<DateTime> valor){
			campo41 = valor;
		}
		private decimal campo42;
		public decimal 썪(){
			return campo42;
		}
		public void 쎖(decimal valor){
			campo42 = valor;
		}
		private string campo43;
		public string 쎆(){
			return campo43;
		}
		public void 쎓(string valor){
			campo43 = valor;
		}
		private string campo44;
		public string 썡(){
			return campo44;
		}
		public void 썞(string valor){
			campo44 = valor;
		}
		private string campo45;
		public string 쌯(){
			return campo45;
		}
		public void 쎣(string valor){
			campo45 = valor;
		}
		private Nullable<DateTime> campo46;
		public Nullable<DateTime> 쎩(){
			return campo46;
		}
		public void 쎥(Nullable<DateTime> valor){
			campo46 = valor;
		}
		private Nullable<DateTime> campo47;
		public Nullable<DateTime> 쎠(){
			return campo47;
		}
		public void 쌮(Nullable<DateTime> valor){
			campo47 = valor;
		}
		/// <summary>
		/// campo48 is the only long-typed field, and it is nullable, so it starts as null like the
		/// date fields.
		/// </summary>
		private Nullable<long> campo48;
		public Nullable<long> 쌴(){
			return campo48;
		}
		public void 쎦(Nullable<long> valor){
			campo48 = valor;
		}
		private decimal campo49;
		public decimal 쎃(){
			return campo49;
		}
		public void 쌭(decimal valor){
			campo49 = valor;
		}
		/// <summary>
		/// campo50 is the only bool. It is set through 쎦(bool) and defaults to false, so it always
		/// writes a value rather than DBNull.
		/// </summary>
		private bool campo50;
		public bool 쎘(){
			return campo50;
		}
		public void 쎦(bool valor){
			campo50 = valor;
		}
		/// <summary>
		/// Leaves every field at its default: 0 for int and decimal, false for the bool, and null
		/// for the strings, the nullable dates and the nullable long.
		/// </summary>
		public ImportadorXmlBelmeLio(){
		}
		/// <summary>
		/// Passes the row together with the shared ColunasPropriedades list to the Dados base
		/// constructor. This class's own body sets no field.
		/// </summary>
		public ImportadorXmlBelmeLio(DataRow linha): base(linha, ColunasPropriedades) {
		}
		/// <summary>
		/// For each pair, reflection finds the public property on the runtime type that is named by
		/// isPropriedade. Its value is read and stored in the column named by isColunaBanco, with
		/// null mapped to DBNull.Value. Columns are written in list order. Each column named in the
		/// list must exist in the row's table, or the DataRow indexer throws.
		/// </summary>
		public override void alteraDataRow(DataRow linha){
			foreach (ParColunaPropriedade par in ColunasPropriedades) {
				object valor = GetType().GetProperty(par.isPropriedade).GetValue(this, null);
				linha[par.isColunaBanco] = valor ?? DBNull.Value;
			}
		}
		/// <summary>
		/// NewRow gives a detached row carrying the table's columns. Filling it before Rows.Add
		/// means the row joins the table already populated. If alteraDataRow throws, the table is
		/// left unchanged because the row was never added.
		/// </summary>
		public override void criaDataRow(DataTable tabela){
			DataRow linha = tabela.NewRow();
			alteraDataRow(linha);
			tabela.Rows.Add(linha);
		}
		/// <summary>
		/// Public, mutable and static, this list is read by the DataRow constructor, by
		/// alteraDataRow and by ObterSqlSelect. Each entry is built from two strings returned by
		/// a.j. alteraDataRow uses its isPropriedade and isColunaBanco members, and the entry order
		/// sets the order of column writes.
		/// </summary>
		public static List<ParColunaPropriedade> ColunasPropriedades = new List<ParColunaPropriedade>(){
			new ParColunaPropriedade(a.j.쌭쎕(), a.j.쌭썄()),
			new ParColunaPropriedade(a.j.쌭쎘(), a.j.쌭쎂()),
			new ParColunaPropriedade(a.j.쌭쎔(), a.j.쌭썮()),
			new ParColunaPropriedade(a.j.쌭쎅(), a.j.쌭썰()),
			new ParColunaPropriedade(a.j.쌭쎒(), a.j.쌭쌫()),
			new ParColunaPropriedade(a.j.썫썆(), a.j.쌭썊()),
			new ParColunaPropriedade(a.j.쌭썷(), a.j.쌭쌶()),
			new ParColunaPropriedade(a.j.쌭썽(), a.j.쌭쌹()),
			new ParColunaPropriedade(a.j.쌭썇(), a.j.쌭썉()),
			new ParColunaPropriedade(a.j.쌭쌸(), a.j.쌭썣()),
			new ParColunaPropriedade(a.j.쌭썋(), a.j.쌭썲()),
			new ParColunaPropriedade(a.j.쌭쎧(), a.j.쌭쌬()),
			new ParColunaPropriedade(a.j.쌭쎇(), a.j.쌭썕()),
			new ParColunaPropriedade(a.j.쌭썚(), a.j.쌭쌰()),
			new ParColunaPropriedade(a.j.쌭쎎(), a.j.쌭썭()),
			new ParColunaPropriedade(a.j.쌭쎝(), a.j.쌭썺()),
			new ParColunaPropriedade(a.j.쌭쎈(), a.j.쌭써()),
			new ParColunaPropriedade(a.j.쌭쌪(), a.j.쌭썧()),
			new ParColunaPropriedade(a.j.쌭쌺(), a.j.쌭쎤()),
			new ParColunaPropriedade(a.j.쌭썔(), a.j.쌭쌼()),
			new ParColunaPropriedade(a.j.쌭썹(), a.j.쌭썖()),
			new ParColunaPropriedade(a.j.쌭쌽(), a.j.쌭쎚()),
			new ParColunaPropriedade(a.j.쌭썬(), a.j.쌭썳()),
			new ParColunaPropriedade(a.j.쌭쌿(), a.j.쌭썀()),
			new ParColunaPropriedade(a.j.쌭쎄(), a.j.쌭쎐()),
			new ParColunaPropriedade(a.j.쌭썥(), a.j.쌭쎁()),
			new ParColunaPropriedade(a.j.쌭썿(), a.j.쌭썑()),
			new ParColunaPropriedade(a.j.쌭썵(), a.j.쌭쌾()),
			new ParColunaPropriedade(a.j.쌭쎌(), a.j.쌭썦()),
			new ParColunaPropriedade(a.j.쌭쎉(), a.j.쌭썎()),
			new ParColunaPropriedade(a.j.쌭쎋(), a.j.쌭썸()),
			new ParColunaPropriedade(a.j.쌭썢(), a.j.쌭썆()),
			new ParColunaPropriedade(a.j.쌭쌻(), a.j.쌭썾()),
			new ParColunaPropriedade(a.j.쌭썏(), a.j.쌭쌱()),
			new ParColunaPropriedade(a.j.쌭썜(), a.j.쌭썃()),
			new ParColunaPropriedade(a.j.쌭썟(), a.j.쌭쎢()),
			new ParColunaPropriedade(a.j.쌭썗(), a.j.쌭쌲()),
			new ParColunaPropriedade(a.j.쌭썈(), a.j.쌭썅()),
			new ParColunaPropriedade(a.j.쌭쎑(), a.j.쌭쎜()),
			new ParColunaPropriedade(a.j.쌭썶(), a.j.쌭썂()),
			new ParColunaPropriedade(a.j.쌭쎡(), a.j.쎥쎦()),
			new ParColunaPropriedade(a.j.쎥썫(), a.j.쎥썛()),
			new ParColunaPropriedade(a.j.쎥쎍(), a.j.쎥쎖()),
			new ParColunaPropriedade(a.j.쎥쌭(), a.j.쎥쎥()),
			new ParColunaPropriedade(a.j.쎥쌮(), a.j.쎥썼()),
			new ParColunaPropriedade(a.j.쎥썝(), a.j.쎥썤()),
			new ParColunaPropriedade(a.j.쎥썙(), a.j.쎥쎙()),
			new ParColunaPropriedade(a.j.쎥썴(), a.j.쎥쌵()),
			new ParColunaPropriedade(a.j.쎥썒(), a.j.쎥쎗())
		};
	}
}
