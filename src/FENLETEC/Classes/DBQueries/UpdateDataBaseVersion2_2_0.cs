/*
 * Collects the schema changes that bring the database to version 2.2.0, and provides a routine
 * that fills the new invoice and link columns from existing fee data. The constructor queues ALTER
 * statements on five tables, then the Klient_archiwum statements, then a copy of clients into that
 * table, and Create returns that list. fillNewFaktura runs its queries directly through
 * FENLETEC.DB.BD and writes columns that these ALTERs add, so it needs the Create queries applied
 * first.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
	/// <summary>
	/// Modyfikacja tabel i danych w bazie danych programu AKT na wersję 2.2.0
	/// </summary>
    public sealed class UpdateDataBaseVersion2_2_0 : DataBaseQueries
    {
		public UpdateDataBaseVersion2_2_0()
		{
			queries = new FENLETEC.DataBase.Queries();
			
			// Each added column is placed with AFTER, so the column it names must already exist;
			// that is why the Faktura columns are added in chain order, oplata_sadowa first.
			queries.AddRange(new string[]{
                /* ------------------------------
                 * --- Modyfikacja istniejących tabel
                 * ------------------------------*/
                "ALTER IGNORE TABLE Czynnosc ADD COLUMN dane_faktury VARCHAR(200) AFTER potwierdzenie_odbioru",                 
                "ALTER IGNORE TABLE Czynnosc ADD COLUMN id_uslugodawcy BIGINT NOT NULL DEFAULT '0' AFTER id_czynnosci",                 
                "ALTER IGNORE TABLE Czynnosc CHANGE tytul tytul TEXT",

                "ALTER IGNORE TABLE Klient ADD COLUMN opis TEXT AFTER numer_swift", 
                "ALTER IGNORE TABLE Klient ADD UNIQUE(id_klienta)",
                
                "ALTER IGNORE TABLE Ostatnie_id ADD COLUMN id_klienta_archiwum BIGINT NOT NULL AFTER id_klienta",
                
                "ALTER IGNORE TABLE Faktura CHANGE znacznik_czasu data_platnosci DATE",
                "ALTER IGNORE TABLE Faktura ADD COLUMN oplata_sadowa DOUBLE AFTER forma_zaplaty",
                "ALTER IGNORE TABLE Faktura ADD COLUMN oplata_skarbowa DOUBLE AFTER oplata_sadowa",
                "ALTER IGNORE TABLE Faktura ADD COLUMN oplata_sd DOUBLE AFTER oplata_skarbowa",
		        "ALTER IGNORE TABLE Faktura ADD COLUMN oplata_pcc DOUBLE AFTER oplata_sd",						
                "ALTER IGNORE TABLE Faktura ADD COLUMN id_notariusza VARCHAR(5) DEFAULT '0' AFTER oplata_pcc",			

                "ALTER IGNORE TABLE Powiazanie_czynnosc_faktura ADD COLUMN wynagrodzenie_netto DOUBLE AFTER id_faktury",
		        "ALTER IGNORE TABLE Powiazanie_czynnosc_faktura ADD COLUMN ilosc DOUBLE DEFAULT '1' AFTER wynagrodzenie_netto",
		        "ALTER IGNORE TABLE Powiazanie_czynnosc_faktura ADD COLUMN procent_podatku DOUBLE AFTER ilosc",

                /* ------------------------------
                 * --- Poprawki
                 * ------------------------------*/
				"UPDATE Ostatnie_id SET id_klienta_archiwum='1'"
			
                });

			// The archive table statements are appended after the ALTERs and before the drop and
			// copy below, which both need the table. INSERT ... SELECT * matches columns by
			// position, so walidacja is dropped before the copy.
			queries.AddRange(CreateKlientArchiwumTable.Create());

            //usunięcie walidacji u klientów z archiwum
            queries.Add("ALTER TABLE Klient_archiwum DROP COLUMN walidacja");

            //kopiowanie klientów archiwalnych do nowej tabeli bez walidacji
            queries.Add("INSERT INTO Klient_archiwum SELECT * FROM Klient");
        }

        #region sendData

        /// <summary>
		/// Zwraca zapytania aktualizujące bazę danych do wersji 2.2.0
		/// </summary>
		public static FENLETEC.DataBase.Queries Create()
		{	
			return new UpdateDataBaseVersion2_2_0().Queries;
		}

        /// <summary>
		/// Przepisuje koszty z czynności do faktury
		/// </summary>
        public static void fillNewFaktura()
        {
            string query = "SELECT id_faktury FROM faktura";

            // Each invoice is handled on its own: its linked activities are found, their fees are
            // summed into the invoice row, and then the net fee and tax rate are written onto each
            // link row.
            DataTable dt = FENLETEC.DB.BD.SExQueryDT("SELECT id_faktury FROM faktura");

            foreach (DataRow dr in dt.Rows)
            {
                query = "SELECT id_czynnosci FROM powiazanie_czynnosc_faktura WHERE id_faktury LIKE '" + dr["id_faktury"].ToString() + "'";

                DataTable czynnosci = FENLETEC.DB.BD.SExQueryDT(query);

                // Skipping here also keeps the fee query below from running without a WHERE
                // clause, which would group every row of oplata.
                if (czynnosci.Rows.Count == 0)
                    continue;

                query = "SELECT id_czynnosci, wynagrodzenie_notariusza, podatek_vat, sum(oplata_sadowa), sum(oplata_skarbowa), sum(podatek_od_czynnosci_cywilnoprawnych), sum(podatek_od_spadkow_i_darowizn) FROM oplata ";

                bool pierwsza = true;
                foreach (DataRow cRow in czynnosci.Rows)
                {
                    // The flag puts WHERE before the first id and OR before the rest; for
                    // activities 5 and 8 the query ends WHERE id_czynnosci LIKE '5' OR
                    // id_czynnosci LIKE '8' GROUP BY id_czynnosci.
                    if (pierwsza) { query += "WHERE id_czynnosci LIKE '" + cRow["id_czynnosci"] + "'"; pierwsza = false; }
                    else query += " OR id_czynnosci LIKE '" + cRow["id_czynnosci"] + "'";
                }
                query += " GROUP BY id_czynnosci";

                DataTable oplaty = FENLETEC.DB.BD.SExQueryDT(query);
                if (oplaty.Rows.Count > 0)
                {
                    // The grouped rows' sums are added up, so the invoice gets the fees of every
                    // activity it links.
                    double[] sumy = new double[4];
                    // Columns 3 to 6 are the four SUM columns in select order, so sumy[2] holds
                    // sum(podatek_od_czynnosci_cywilnoprawnych) for oplata_pcc and sumy[3] holds
                    // sum(podatek_od_spadkow_i_darowizn) for oplata_sd.
                    foreach (DataRow o in oplaty.Rows)
                        for (int k = 0; k < sumy.Length; k++)
                            sumy[k] += Convertions.DoubleMToR(o[k + 3].ToString());
                    query = "UPDATE faktura set oplata_sadowa=" + Convertions.ToStringMySql(sumy[0]) + ", oplata_skarbowa =" + Convertions.ToStringMySql(sumy[1]) + ", oplata_pcc = " + Convertions.ToStringMySql(sumy[2]) + ", oplata_sd = " + Convertions.ToStringMySql(sumy[3]) + " WHERE id_faktury LIKE '" + dr["id_faktury"].ToString() + "'";
                    FENLETEC.DB.BD.SExNonQuery(query);

                    // procent is set to 23 once per invoice and is not reset per row, so a row
                    // with zero wynagrodzenie_notariusza keeps the previous row's rate, or 23 if
                    // no rate has been computed yet.
                    double procent = 23;

                    foreach (DataRow o in oplaty.Rows)
                    {
                        // The guard avoids dividing by zero; podatek_vat 230 with
                        // wynagrodzenie_notariusza 1000 gives 230 / 1000 * 100 = 23.
                        if (Convertions.DoubleMToR(o["wynagrodzenie_notariusza"].ToString()) != 0)
                            procent = Convertions.DoubleMToR(o["podatek_vat"].ToString())/ Convertions.DoubleMToR(o["wynagrodzenie_notariusza"].ToString())*100;

                        // The update matches on id_czynnosci alone, so every link row of that
                        // activity gets this net fee and rate.
                        query = "UPDATE powiazanie_czynnosc_faktura set wynagrodzenie_netto =" + Convertions.ToStringMySql(Convertions.DoubleMToR(o["wynagrodzenie_notariusza"].ToString())) + ", procent_podatku ='" + Convertions.ToStringMySql(procent) + "' WHERE id_czynnosci LIKE '" + o["id_czynnosci"].ToString() + "'";
                        FENLETEC.DB.BD.SExNonQuery(query);
                    }
                }
            }   
        }

        #endregion
    }
}
