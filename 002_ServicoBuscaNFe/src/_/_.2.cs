/*
 * Maps one row of a database table to a plain object and back. The DataRow constructor hands the
 * row and the shared column-property pair list to the Dados base. alteraDataRow writes the
 * properties into a row through the base montaDataRow, and criaDataRow adds a freshly filled row
 * to a DataTable. The same static pair list also drives the SELECT text that SqlSelect builds once
 * and caches for every instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Entidades
{
	public class Contador : Uteis.BancoBase.Dados
	{

		public const string NOME_TABELA = "GECONTADOR";


		/// <summary>
		/// Shared by all instances; it stays null until SqlSelect is first read.
		/// </summary>
		private static string sqlSelect;

		private long campo01;
		private string campo02;
		private string campo03;
		private string campo04;
		private string campo05;
		private string campo06;
		private long campo07;
		private string campo08;
		private string campo09;
		private DateTime? campo10;
		private DateTime? campo11;
		private byte[] arquivoBytes;


        public static string SqlSelect
		{
			get
			{
				// The first read builds the text from the a.j value and the pair list. If
				// montaSQLSelect returned an empty string, this test would pass again and the text
				// would be rebuilt on every read.
				if (string.IsNullOrEmpty(sqlSelect))
				{
					sqlSelect = Uteis.BancoBase.Dados.montaSQLSelect(a.j.쎥쎀(), ParesColunaPropriedade);
				}
				return sqlSelect;
			}
		}

        public long Campo01 { get { return campo01; } set { this.campo01 = value; } }
        public string Campo02 { get { return campo02; } set { this.campo02 = value; } }
        public string Campo03 { get { return campo03; } set { this.campo03 = value; } }
        public string Campo04 { get { return campo04; } set { this.campo04 = value; } }
        public string Campo05 { get { return campo05; } set { this.campo05 = value; } }
        public string Campo06 { get { return campo06; } set { this.campo06 = value; } }
        public long Campo07 { get { return campo07; } set { this.campo07 = value; } }
        public string Campo08 { get { return campo08; } set { this.campo08 = value; } }
        public string Campo09 { get { return campo09; } set { this.campo09 = value; } }
        public DateTime? Campo10 { get { return campo10; } set { this.campo10 = value; } }
        public DateTime? Campo11 { get { return campo11; } set { this.campo11 = value; } }
        public byte[] ArquivoBytes { get { return arquivoBytes; } set { this.arquivoBytes = value; } }
		public Contador()
		{

		}

		/// <summary>
		/// Static fields are set up before any constructor runs, so ParesColunaPropriedade is
		/// already filled when it reaches the base constructor.
		/// </summary>
		public Contador (DataRow pwDataRow) : base(pwDataRow, ParesColunaPropriedade)
		{
			
		}

		public override void alteraDataRow (DataRow pwDataRow)
		{
			montaDataRow(this, ParesColunaPropriedade, pwDataRow);
		}
		
		public override void criaDataRow (DataTable pwDataTable)
		{
			DataRow linha = pwDataTable.NewRow();
			
			// Rows.Add runs the table's constraint checks, so the row is filled first and those
			// checks see complete values rather than an empty row.
			alteraDataRow(linha);
			
			pwDataTable.Rows.Add(linha);
		}
		
		
		
		/// <summary>
		/// Twelve pairs, the same count as the properties above. Both the row mapping and SqlSelect
		/// read this list, so a property change must be kept in step here.
		/// </summary>
		public static List<Uteis.BancoBase.ParColunaPropriedade> ParesColunaPropriedade = new List<Uteis.BancoBase.ParColunaPropriedade>() {
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쌭썼(), a.j.쌭썝() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쎥쎨(), a.j.쎥썁() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.썫쌻(), a.j.쎥썍() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쎥썩(), a.j.쎥썪() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쎥쎆(), a.j.쎥썡() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쎥쌯(), a.j.쎥쎩() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쎥쎠(), a.j.쎥쌴() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쎥쎃(), a.j.쎥쎘() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쎥쎂(), a.j.쎥쎔() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쎥썮(), a.j.쎥쎅() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쎥썰(), a.j.쎥쎒() ),
			new Uteis.BancoBase.ParColunaPropriedade(  a.j.쎥쌫(), a.j.쎥썊() ),
		};
		
		
	}
}
