/*
 * Builds a Queries list holding one CREATE TABLE statement for the Informacja table, and the
 * static Create method constructs an instance and returns that list.
 */
using System.Windows.Forms;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
	/// <summary> 
	/// Tworzy tabelę informacja
	/// </summary>
	public sealed class CreateInformacjaTable:DataBaseQueries
	{
		public CreateInformacjaTable()
		{
			queries = new FENLETEC.DataBase.Queries ();
			
			// id_informacji auto-increments but is declared UNIQUE rather than PRIMARY KEY, and
			// komentarz is TEXT with no default.
			queries.Add("CREATE TABLE Informacja (id_informacji BIGINT AUTO_INCREMENT NOT NULL, data DATETIME DEFAULT NULL, wersja VARCHAR(30) DEFAULT NULL, operacja VARCHAR(100) DEFAULT NULL, osoba VARCHAR(100) DEFAULT NULL, komentarz TEXT, UNIQUE(id_informacji))");
		}
		
		/// <summary> 
		/// Tworzy tabelę Informacja w bazie danych
		/// </summary>
		public static FENLETEC.DataBase.Queries Create()
		{	
			return new CreateInformacjaTable().Queries;
		}
	}
}
