/*
 * Supplies the SQL for the podatek_stawki tax-rate table. Create returns the CREATE TABLE
 * statement built in the constructor. InsertDefault separately returns seven seed rows, so a
 * caller runs Create's queries before InsertDefault's.
 */
using System.Windows.Forms;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
	/// <summary>
	/// Tworzy tabelę stawek podatku
	/// </summary>
    public sealed class CreatePodatekStawkiTable : DataBaseQueries
    { 
        public CreatePodatekStawkiTable()
		{
			queries = new FENLETEC.DataBase.Queries();
			
			queries.Add(
"CREATE TABLE podatek_stawki ("+
    "id_stawki INT NOT NULL AUTO_INCREMENT,"+
    " stawka DOUBLE  NULL DEFAULT 0.0,"+
    " nazwa_skr VARCHAR(20)  NULL  ,"+
    " nazwa VARCHAR(255)  NULL  ,"+
    " aktywna CHAR  NULL DEFAULT 'Y',"+
" PRIMARY KEY(id_stawki));");
        }

        #region sendData

        /// <summary>
		/// Tworzy tabelę podatek_stawki w bazie danych
		/// </summary>
		public static FENLETEC.DataBase.Queries Create()
		{	
			return new CreatePodatekStawkiTable().Queries;
        }

        /// <summary>
		/// Uzupełnia tabelę podatek_stawki o domyślne stawki
		/// </summary>
		public static FENLETEC.DataBase.Queries InsertDefault()
		{
			// Builds a fresh list instead of an instance, so the CREATE TABLE statement is not
			// included here.
			FENLETEC.DataBase.Queries queries = new FENLETEC.DataBase.Queries();
            
            // The VALUES lists name no columns, so they follow the table's column order
            // (id_stawki, stawka, nazwa_skr, nazwa, aktywna). INSERT IGNORE with fixed ids 1 to 7
            // lets the list run again on a filled table, because a row whose id already exists is
            // skipped instead of failing on the primary key.
            queries.Add("INSERT IGNORE INTO podatek_stawki VALUES(1, 0, 'nu', 'nie ustalona', 'Y')");
            queries.Add("INSERT IGNORE INTO podatek_stawki VALUES(2, 0, 'nd', 'nie dotyczy', 'Y')");
            queries.Add("INSERT IGNORE INTO podatek_stawki VALUES(3, 0, 'zw', 'zwolniony', 'Y')");
            queries.Add("INSERT IGNORE INTO podatek_stawki VALUES(4, 0, '0', '0 %', 'Y')");
            queries.Add("INSERT IGNORE INTO podatek_stawki VALUES(5, 7, '7', '7 %', 'Y')");
            queries.Add("INSERT IGNORE INTO podatek_stawki VALUES(6, 22, '22', '22 %', 'Y')");
            queries.Add("INSERT IGNORE INTO podatek_stawki VALUES(7, 23, '23', '23 %', 'Y')");

            return queries;
        }
        #endregion
    }
}
