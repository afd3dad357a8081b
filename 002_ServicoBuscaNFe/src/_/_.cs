/*
 * Holds one row of a 38-column table as typed properties and copies it between those properties
 * and ADO.NET DataRow objects. Reading goes through the Dados base constructor with the static
 * pair list. Writing is done here by alteraDataRow, which walks the same list, reads each named
 * property by reflection and stores it under the paired column. criaDataRow wraps that write in a
 * new row added to a DataTable. SqlSelect builds and caches query text from the pair list, so the
 * list is the one place that ties properties to columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Entidades
{
	public class ImportadorXmlBelmeLio : Uteis.BancoBase.Dados
	{

		public const string NOME_TABELA = "EFIMPORTADOR_XML_BELMELIO";


		/// <summary>
		/// Cache shared by all instances; it is null until SqlSelect is first read.
		/// </summary>
		private static string sqlSelect;

		/// <summary>
		/// Fields typed int or decimal can never be null and start at 0, so an unset one reaches
		/// the row as 0. Only the string and DateTime? fields can reach the row as DBNull.
		/// </summary>
		private int campo01;
		private string campo02;
		private string campo03;
		private string campo04;
		private decimal campo05;
		private string campo06;
		private string campo07;
		private DateTime? campo08;
		private string campo09;
		private string campo10;
		private string campo11;
		private string campo12;
		private DateTime? campo13;
		private decimal campo14;
		private string campo15;
		private int campo16;
		private string campo17;
		private string campo18;
		private string campo19;
		private string campo20;
		private string campo21;
		private DateTime? campo22;
		private DateTime? campo23;
		private decimal campo24;
		private decimal campo25;
		private string campo26;
		private string campo27;
		private string campo28;
		private string campo29;
		private string campo30;
		private DateTime? campo31;
		private DateTime? campo32;
		private decimal campo33;
		private string campo34;
		private string campo35;
		private DateTime? campo36;
		private DateTime? campo37;
		private decimal campo38;



		public static string SqlSelect
		{
			get
			{
				// The first read builds the text from the a.j value and the pair list. An empty
				// result would leave this test true, so the text would be rebuilt on each later
				// read.
				if (string.IsNullOrEmpty(sqlSelect))
				{
					sqlSelect = Uteis.BancoBase.Dados.montaSQLSelect(a.j.쌭쎃(), ParesColunaPropriedade);
				}
				return sqlSelect;
			}
		}


        public int Campo01 { get { return campo01; } set { this.campo01 = value; } }
        public string Campo02 { get { return campo02; } set { this.campo02 = value; } }
        public string Campo03 { get { return campo03; } set { this.campo03 = value; } }
        public string Campo04 { get { return campo04; } set { this.campo04 = value; } }
        public decimal Campo05 { get { return campo05; } set { this.campo05 = value; } }
        public string Campo06 { get { return campo06; } set { this.campo06 = value; } }
        public string Campo07 { get { return campo07; } set { this.campo07 = value; } }
        public DateTime? Campo08 { get { return campo08; } set { this.campo08 = value; } }
        public string Campo09 { get { return campo09; } set { this.campo09 = value; } }
        public string Campo10 { get { return campo10; } set { this.campo10 = value; } }
        public string Campo11 { get { return campo11; } set { this.campo11 = value; } }
        public string Campo12 { get { return campo12; } set { this.campo12 = value; } }
        public DateTime? Campo13 { get { return campo13; } set { this.campo13 = value; } }
        public decimal Campo14 { get { return campo14; } set { this.campo14 = value; } }
        public string Campo15 { get { return campo15; } set { this.campo15 = value; } }
        public int Campo16 { get { return campo16; } set { this.campo16 = value; } }
        public string Campo17 { get { return campo17; } set { this.campo17 = value; } }
        public string Campo18 { get { return campo18; } set { this.campo18 = value; } }
        public string Campo19 { get { return campo19; } set { this.campo19 = value; } }
        public string Campo20 { get { return campo20; } set { this.campo20 = value; } }
        public string Campo21 { get { return campo21; } set { this.campo21 = value; } }
        public DateTime? Campo22 { get { return campo22; } set { this.campo22 = value; } }
        public DateTime? Campo23 { get { return campo23; } set { this.campo23 = value; } }
        public decimal Campo24 { get { return campo24; } set { this.campo24 = value; } }
        public decimal Campo25 { get { return campo25; } set { this.campo25 = value; } }
        public string Campo26 { get { return campo26; } set { this.campo26 = value; } }
        public string Campo27 { get { return campo27; } set { this.campo27 = value; } }
        public string Campo28 { get { return campo28; } set { this.campo28 = value; } }
        public string Campo29 { get { return campo29; } set { this.campo29 = value; } }
        public string Campo30 { get { return campo30; } set { this.campo30 = value; } }
        public DateTime? Campo31 { get { return campo31; } set { this.campo31 = value; } }
        public DateTime? Campo32 { get { return campo32; } set { this.campo32 = value; } }
        public decimal Campo33 { get { return campo33; } set { this.campo33 = value; } }
        public string Campo34 { get { return campo34; } set { this.campo34 = value; } }
        public string Campo35 { get { return campo35; } set { this.campo35 = value; } }
        public DateTime? Campo36 { get { return campo36; } set { this.campo36 = value; } }
        public DateTime? Campo37 { get { return campo37; } set { this.campo37 = value; } }
        public decimal Campo38 { get { return campo38; } set { this.campo38 = value; } }
		/// <summary>
		/// Leaves every field at its default: strings and dates null, numbers 0. Such an object
		/// written with criaDataRow gives a row of DBNull values and zeros.
		/// </summary>
		public ImportadorXmlBelmeLio()
		{

		}

		/// <summary>
		/// ParesColunaPropriedade is a static field, so it is already built when this runs, and the
		/// base constructor receives the full list of 38 pairs.
		/// </summary>
		public ImportadorXmlBelmeLio (DataRow pwDataRow) : base(pwDataRow, ParesColunaPropriedade)
		{
			
		}

		/// <summary>
		/// Writes every listed property into the given row in list order. Columns the list does not
		/// name are left as they were.
		/// </summary>
		public override void alteraDataRow (DataRow pwDataRow)
		{
			// Each pass reads one property and sets one column. With 38 pairs that is 38
			// reflection lookups per call, none of them cached.
			foreach( Uteis.BancoBase.ParColunaPropriedade par in ParesColunaPropriedade )
			{
				// GetType() gives the runtime type, so a property declared on a subclass also
				// resolves. If a pair names a property that does not exist, GetProperty returns
				// null and the GetValue call throws NullReferenceException, leaving the earlier
				// columns already written.
				object valor = this.GetType().GetProperty(par.isPropriedade).GetValue(this,null);
				
				// Null strings and DateTime? values with no value box to null and are stored as
				// DBNull.Value. For example, Campo08 left null becomes DBNull, while Campo05 left
				// unset stores 0m. A column name missing from the row's table makes the indexer
				// throw ArgumentException.
				pwDataRow[par.isColunaBanco] = valor ?? DBNull.Value;
				
			}
		}

		/// <summary>
		/// The table must have a column for every pair's column name, or alteraDataRow throws
		/// before the row is added.
		/// </summary>
		public override void criaDataRow (DataTable pwDataTable)
		{
			DataRow linha = pwDataTable.NewRow();
			
			// The row is filled before Rows.Add so that the constraint checks Add performs run
			// against complete values.
			alteraDataRow(linha);
			
			pwDataTable.Rows.Add(linha);
		}

		/// <summary>
		/// 38 pairs, the same count as the properties. alteraDataRow, the DataRow constructor and
		/// SqlSelect all read this list, so a new property needs a pair here or alteraDataRow never
		/// writes it.
		/// </summary>
		public  static List<Uteis.BancoBase.ParColunaPropriedade> ParesColunaPropriedade = new List<Uteis.BancoBase.ParColunaPropriedade>() {
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥쎕(), a.j.쎥썄() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썘(), a.j.쎥쎟() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎘(), a.j.쌭쎂() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥쎏(), a.j.쎥쌳() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎇(), a.j.쌭썕() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎧(), a.j.쌭쌬() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썓(), a.j.쎥쎛() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쌸(), a.j.쌭썣() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭썹(), a.j.쌭썖() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쌽(), a.j.쌭쎚() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎝(), a.j.쌭썺() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썐(), a.j.쎥썱() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쌿(), a.j.쌭썀() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭썚(), a.j.쌭쌰() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎈(), a.j.쌭써() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥쌷(), a.j.쎥쎓() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썞(), a.j.쎥쎣() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎄(), a.j.쌭쎐() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭썥(), a.j.쌭쎁() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썯(), a.j.쎥썠() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썻(), a.j.쎥쎊() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎌(), a.j.쌭썦() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎉(), a.j.쌭썎() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎋(), a.j.쌭썸() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭썢(), a.j.쌭썆() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭썜(), a.j.쌭썃() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭썟(), a.j.쌭쎢() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭썗(), a.j.쌭쌲() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭썈(), a.j.쌭썅() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎑(), a.j.쌭쎜() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭썶(), a.j.쌭썂() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쌭쎡(), a.j.쎥쎦() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썫(), a.j.쎥썛() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥쌭(), a.j.쎥쎥() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썌(), a.j.쎥쎞() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썝(), a.j.쎥썤() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썙(), a.j.쎥쎙() ),
			new Uteis.BancoBase.ParColunaPropriedade ( a.j.쎥썒(), a.j.쎥쎗() )
			};
	}


}
