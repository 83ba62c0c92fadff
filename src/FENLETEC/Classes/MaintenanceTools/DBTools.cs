/*
 * Brings a MySQL database schema up to the version the application expects and keeps the table of
 * next free identifiers in step with the data. UpdateDataBaseToCurrent connects through the shared
 * BD.SBD and FluDB.NotarisFDB objects, reads the stored version, queues every migration batch
 * newer than it, runs them, and then runs the identifier refresh built by UstawDaneOstatnichId.
 * For databases older than 3.0.0 it also pulls territorial data and relinks municipality clients
 * and fees. KlientTableReindexing only builds a batch of queries that rewrites the client table,
 * leaving execution to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FENLETEC.DB;
using System.Data;
using FENLETEC.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.FluNH.Entities;
using FENLETEC.Classes.FluNH;
using NHibernate;
using MySql.Data.MySqlClient;
using Klient = FENLETEC.Classes.FluNH.Entities.Klient;

namespace FENLETEC.Classes.MaintenanceTools
{
	public static class DBTools
	{
		/// <summary>
		/// Asks for confirmation first. Any exception inside the try, including a failed version
		/// parse or a failed identifier read, skips the final version record and is reported to the
		/// user.
		/// </summary>
		public static void UpdateDataBaseToCurrent(string serwer, string baza_danych, string uzytkownik, string haslo, Form currForm)
		{
			if (MessageBox.Show("Czy napewno chcesz wykonać update bazy danych?", "UWAGA OPERACJA NIEODWRACALNA!!!", MessageBoxButtons.YesNo) == DialogResult.No)
				return;

			try
			{
				if (currForm != null)
					currForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				Queries zapytania = new Queries();

				BD.SBD = new BD(DBType.MySql, serwer, baza_danych, uzytkownik, haslo);

				// The return still passes through finally, so the wait cursor is reset.
				if (!BD.SBD.Connected)
					return;

				//WERSJA MAJ¦CA BY UPDATOWANA
				String wersja = Informacja.CurrentDBVersion();
				// Packs "major.minor.patch" into one integer, e.g. "2.7.13" becomes 2*1000000 +
				// 7*1000 + 13 = 2007013. A version with fewer than three parts leaves 0, which
				// makes every migration below apply.
				String[] aktv = wersja.Split('.');
				int intAKTv = 0;
				if (aktv.Length > 2)
				{
					intAKTv = Convert.ToInt32(aktv[0])*1000000 + Convert.ToInt32(aktv[1])*1000 + Convert.ToInt32(aktv[2]);
				}
				FluDB.NotarisFDB = new FluDBo(serwer, baza_danych, uzytkownik, haslo);
				//UPDATE JE£LI POTRZEBNY
				if (AKTVersion.ActualVersionAsInt != intAKTv)
				{
					// Only an older database is migrated; an equal or newer one falls straight
					// through to writing the version record.
					if (intAKTv < AKTVersion.ActualVersionAsInt)
					{
						//UPDATE TABELEK BAZY DANYCH ODPOWIEDNO DLA POPRZEDNICH WERSJI
						if (intAKTv < (2 * 1000000 + 6 * 1000))
							zapytania.AddRange(UpdateDataBaseVersion2_6_0.Create());

						// Each check adds one batch only when the stored version is below that
						// release, so a database at 2.8.5 gets the 2.8.6 through 3.0.0 batches in
						// ascending order. New batches must keep that order.
						if (intAKTv <= (2 * 1000000 + 7 * 1000))
							zapytania.AddRange(UpdateDataBaseVersion2_7_0.Create());

						if (intAKTv < (2 * 1000000 + 7 * 1000 + 7))
							zapytania.AddRange(UpdateDataBaseVersion2_7_7.Create());
						if (intAKTv < (2 * 1000000 + 7 * 1000 + 8))
							zapytania.AddRange(UpdateDataBaseVersion2_7_8.Create());
						if (intAKTv < (2 * 1000000 + 7 * 1000 + 10))
							zapytania.AddRange(UpdateDataBaseVersion2_7_10.Create());
						if (intAKTv < (2 * 1000000 + 7 * 1000 + 11))
							zapytania.AddRange(UpdateDataBaseVersion2_7_11.Create());
						if (intAKTv < (2 * 1000000 + 7 * 1000 + 12))
							zapytania.AddRange(UpdateDataBaseVersion2_7_12.Create());
						if (intAKTv < (2 * 1000000 + 7 * 1000 + 13))
							zapytania.AddRange(UpdateDataBaseVersion2_7_13.Create());
						if (intAKTv < (2 * 1000000 + 7 * 1000 + 21))
							zapytania.AddRange(UpdateDataBaseVersion2_7_21.Create());
						if (intAKTv < (2 * 1000000 + 7 * 1000 + 22))
							zapytania.AddRange(UpdateDataBaseVersion2_7_22.Create());

						if (intAKTv < (2 * 1000000 + 8 * 1000))
							zapytania.AddRange(UpdateDataBaseVersion2_8_0.Create());

						if (intAKTv < (2 * 1000000 + 8 * 1000 + 4))
							zapytania.AddRange(UpdateDataBaseVersion2_8_4.Create());
						if (intAKTv < (2 * 1000000 + 8 * 1000 + 5))
							zapytania.AddRange(UpdateDataBaseVersion2_8_5.Create());
						if (intAKTv < (2 * 1000000 + 8 * 1000 + 6))
							zapytania.AddRange(UpdateDataBaseVersion2_8_6.Create());
						if (intAKTv < (2 * 1000000 + 8 * 1000 + 7))
							zapytania.AddRange(UpdateDataBaseVersion2_8_7.Create());
						if (intAKTv < (2 * 1000000 + 8 * 1000 + 8))
							zapytania.AddRange(UpdateDataBaseVersion2_8_8.Create());
						if (intAKTv < (2 * 1000000 + 8 * 1000 + 9))
							zapytania.AddRange(UpdateDataBaseVersion2_8_9.Create());
						if (intAKTv < (2 * 1000000 + 8 * 1000 + 10))
							zapytania.AddRange(UpdateDataBaseVersion2_8_10.Create());
						if (intAKTv < (2 * 1000000 + 8 * 1000 + 11))
							zapytania.AddRange(UpdateDataBaseVersion2_8_11.Create());
						if (intAKTv < (2 * 1000000 + 8 * 1000 + 12))
							zapytania.AddRange(UpdateDataBaseVersion2_8_12.Create());

						if (intAKTv < (3 * 1000000))
							zapytania.AddRange(UpdateDataBaseVersion3_0_0.Create());

						// Drops working tables after the migration batches in the same run.
						zapytania.Add("DROP TABLE IF EXISTS giiftmp");
						zapytania.Add("DROP TABLE IF EXISTS giiftmp1");

						// All migrations run as one queued batch before the identifier counters
						// are recomputed, so those counters reflect the migrated tables.
						BD.SExNonQuery(zapytania);

						//Wykonanie update zmiennej
						FENLETEC.DB.BD.SExNonQuery(UstawDaneOstatnichId());

						// These steps are for databases that were older than 3.0.0 before this
						// run, and they use the tables the 3.0.0 batch has already created.
						if (intAKTv < (3 * 1000000))
						{
							Terc.UpdateFromServer();

							IList<Klient> klienci = null;
							using (ISession sesja = FluDB.NotarisFDB.SesionFactory.OpenSession())
							using (ITransaction transakcja = sesja.BeginTransaction())
							{
								ICriteria kryt = sesja.CreateCriteria(typeof(Klient));
								kryt.Add(NHibernate.Criterion.Restrictions.Like("Nazwa", "%Teryt%"));								//Tylko gminy
								kryt.Add(NHibernate.Criterion.Restrictions.Eq("Rodzaj", 5));

								klienci = kryt.List<Klient>();
							}

							foreach (Klient k in klienci)
							{
								// A client name is split on spaces and commas. The code only
								// continues when there are more than five tokens and the
								// second-to-last token has exactly seven characters, which is then
								// used as the territorial code.
								string[] nazwa = k.Nazwa.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
								//Szukanie kodu terytorialnego
								if (nazwa.Length > 5)
								{
									if (nazwa[nazwa.Length - 2].Length == 7)
									{
										string kodTerytorialny = nazwa[nazwa.Length - 2];

										// Only municipalities active at the current time are
										// looked up. The first match replaces all existing links
										// of the client, and the client is saved right away.
										IList<Terc> tercy = Terc.GetActiveGminy(DateTime.Now, kodTerytorialny);
										if (tercy != null && tercy.Count > 0)
										{
											k.Tercs.Clear();
											k.Tercs.Add(tercy[0]);
											k.Save();
										}
									}
								}
							}

							// Copies each linked client's territorial id onto the fee rows. A
							// client with no row in pow_klient_terc leaves the fee column NULL.
							DB.BD.SExNonQuery("UPDATE oplata AS o SET o.id_terc_sd = (SELECT id_terc FROM pow_klient_terc WHERE id_klienta = o.id_klienta_do_sd) WHERE o.id_klienta_do_sd > 0");
							DB.BD.SExNonQuery("UPDATE oplata AS o SET o.id_terc_pcc = (SELECT id_terc FROM pow_klient_terc WHERE id_klienta = o.id_klienta_do_pcc) WHERE o.id_klienta_do_pcc > 0");

							KodUS.UpdateFromServer();
						}
					}
				}

				// Records the application's current version in the database, marking the update as
				// done.
				BD.SExNonQuery(new Informacja(System.DateTime.Now, AKTVersion.ActualVersion, "Aktualizacja bazy danych do wersji " + AKTVersion.ActualVersion, "System", "Aktualizacja Bazy").Save());
			}
			catch (Exception e)	//błąd zatrzymuje aktualizację przed zapisem wersji, więc użytkownik musi go zobaczyć
			{
				MessageBox.Show("Aktualizacja bazy danych nie powiodła się: " + e.Message, "Aktualizacja bazy danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (currForm != null)
					currForm.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}



		/// <summary>
		/// Builds, without running it, one UPDATE of Ostatnie_id holding the next value for each
		/// counter. Identifier columns use MAX+1, or 1 for an empty table. An empty read result
		/// counts as a failure.
		/// </summary>
		public static Queries UstawDaneOstatnichId()
		{
			Queries zapytania = new Queries();

			string last_id_czynnosci = "";
			string last_id_oplaty = "";
			string last_id_klienta = "";
			string last_id_klienta_archiwum = "";
			string last_id_klienta_kasy = "";
			string last_id_zalacznika = "";
			string last_repertorium = "";
			string last_numer_aktu = "";
			string last_numer_faktury = "";
			string last_id_karty = "";
			string last_rodzina_oplat = "";

			bool blad = false;
			try
			{
				last_id_czynnosci = BD.SExQueryS("SELECT IFNULL(MAX(id_czynnosci)+1,1) AS IdCzynnosci FROM czynnosc");
				if (last_id_czynnosci.Length == 0)
					blad = true;

				last_id_oplaty = BD.SExQueryS("SELECT IFNULL(MAX(id_oplaty)+1,1) AS IdOplaty FROM oplata");
				if (last_id_oplaty.Length == 0)
					blad = true;

				last_id_klienta = BD.SExQueryS("SELECT IFNULL(MAX(id_klienta)+1,1) AS IdKlienta FROM klient");
				if (last_id_klienta.Length == 0)
					blad = true;

				last_id_klienta_archiwum = BD.SExQueryS("SELECT IFNULL(MAX(id_klienta)+1,1) AS IdKlientaArchiwum FROM klient_archiwum");
				if (last_id_klienta_archiwum.Length == 0)
					blad = true;

				last_id_klienta_kasy = BD.SExQueryS("SELECT IFNULL(MAX(id_klienta)+1,1) AS IdKlientaKasy FROM klient_kasa");
				if (last_id_klienta_kasy.Length == 0)
					blad = true;

				last_id_zalacznika = BD.SExQueryS("SELECT IFNULL(MAX(id_zalacznika)+1,1) AS IdZalacznika FROM zalacznik");
				if (last_id_zalacznika.Length == 0)
					blad = true;

				// The first statement stores in @a the latest four-character year suffix, falling
				// back to the current year. The second statement removes the last five characters,
				// pads the rest to 15 digits so the text MAX orders like a number, and adds 1. For
				// example, a highest number of 123 gives "000000000000123" and then 124. Numbers
				// containing '-' are skipped.
				DataTable[] tbl = BD.SExQueryDTs(new Queries(@"SELECT @a:= IFNULL(MAX(RIGHT(numer_repertorium,4)),YEAR(CURDATE())) AS DataRepertorium FROM czynnosc WHERE (status='DZISIEJSZY' OR status='ARCHIWUM')",
					@"SELECT IFNULL(MAX(LPAD(REPLACE(numer_repertorium,RIGHT(numer_repertorium,5),''),15,'0'))+1,1) AS NumerRepertorium FROM czynnosc WHERE (status='DZISIEJSZY' OR status='ARCHIWUM') AND numer_repertorium NOT LIKE '%-%' AND RIGHT(numer_repertorium,4)=@a"));
				// The result of the second statement is at index 1. The first only sets @a, and
				// the second depends on @a being set earlier in the same batch.
				if (tbl[1] != null && tbl[1].Rows.Count > 0)
					last_repertorium = tbl[1].Rows[0]["NumerRepertorium"].ToString();
				else
					blad = true;

				// Unlike the other counters, the act number stores the current maximum for the
				// latest year without adding 1.
				tbl = BD.SExQueryDTs(new Queries(@"SELECT @a:= IFNULL(MAX(RIGHT(numer_repertorium,4)),YEAR(CURDATE())) AS DataRepertorium FROM czynnosc WHERE (status='DZISIEJSZY' OR status='ARCHIWUM')",
					"SELECT IFNULL(MAX(numer_aktu),1) AS NumerAktu FROM czynnosc WHERE (status='DZISIEJSZY' OR status='ARCHIWUM') AND numer_repertorium NOT LIKE '%-%' AND RIGHT(numer_repertorium,4)=@a"));
				if (tbl[1] != null && tbl[1].Rows.Count > 0)
					last_numer_aktu = tbl[1].Rows[0]["NumerAktu"].ToString();
				else
					blad = true;

				// Invoices starting with 'K' are left out. @a is preset, the year is chosen next,
				// and the counter comes from the third result, so index 2 is read. Padding to 45
				// lets longer invoice prefixes still compare numerically.
				tbl = BD.SExQueryDTs(new Queries(@"SET @a=1",
					"SELECT @a:= IFNULL(MAX(RIGHT(numer_faktury,4)),YEAR(CURDATE()))  FROM faktura WHERE LEFT(numer_faktury,1)!='K'",
					"SELECT IFNULL(MAX(LPAD(REPLACE(numer_faktury,RIGHT(numer_faktury,5),''),45,'0'))+1,1) AS NumerFaktury FROM faktura WHERE LEFT(numer_faktury,1)!='K' AND RIGHT(numer_faktury,4)=@a"));
				if (tbl[2] != null && tbl[2].Rows.Count > 0)
					last_numer_faktury = tbl[2].Rows[0]["NumerFaktury"].ToString();
				else
					blad = true;

				last_id_karty = BD.SExQueryS("SELECT IFNULL(MAX(id_karty)+1,1) AS IdKarty FROM karta_transakcji");
				if (last_id_karty.Length == 0)
					blad = true;
				last_rodzina_oplat = BD.SExQueryS("SELECT IFNULL(MAX(rodzina_oplat)+1,1) AS RodzinaOplat FROM czynnosc");
				if (last_rodzina_oplat.Length == 0)
					blad = true;

				// Every value is written as a quoted string. The UPDATE has no WHERE, so it sets
				// every row of Ostatnie_id.
				if (blad == false)
				{
					zapytania.Add(
	 @"UPDATE Ostatnie_id SET id_czynnosci='" + last_id_czynnosci + @"', id_oplaty='" + last_id_oplaty + @"', id_klienta='" + last_id_klienta + @"', id_klienta_archiwum='" + last_id_klienta_archiwum +
	 @"', id_klienta_kasy='" + last_id_klienta_kasy + @"', id_zalacznika='" + last_id_zalacznika + @"', numer_repertorium='" + last_repertorium + @"', numer_aktu='" + last_numer_aktu +
	 @"', numer_faktury='" + last_numer_faktury + @"', id_karty='" + last_id_karty + @"', rodzina_oplat='" + last_rodzina_oplat + @"'");
				}
				else
				{
					// One failed read aborts the whole refresh, so no partial set of counters is
					// ever queued.
					throw new Exception("Nie można odczytać maksymalnej wartości Id z tabelek");
				}
				return zapytania;
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Only returns queries. The delete comes before the re-save, so the caller must run them
		/// in this order. The clients of the acts (Klient_archiwum) keep their links.
		/// </summary>
		public static Queries KlientTableReindexing(OstatnieId ostatnie)
		{
			try
			{
				Queries zapytania = new Queries();

				//Pobieramy wszystkich klientów
				ListaKlientow lk = ListaKlientow.Create();

				//tworzymy nasz¹ liste z przeindexowanymi klientami
				ListaKlientow lkInd = new ListaKlientow();
				//przeindexowujemy klientów
				long intIdKlietna = 0;
				// The counter object is reset to 1 before the copies are saved, so lkInd.Save
				// receives it starting from 1 rather than from the old maximum.
				ostatnie.IdKlienta = 1;
				foreach (FENLETEC.Classes.DataBase.Klient kl in lk)
				{
					// Each client is copied into a new object, so the saved list does not share
					// instances with the list that was loaded.
					lkInd.Add(new FENLETEC.Classes.DataBase.Klient(kl));
					if (kl.IdKlienta == intIdKlietna)
					{
					}
					else
						intIdKlietna = kl.IdKlienta;
				}

				zapytania.Add("DELETE FROM KLIENT");

				// The re-insert queries come after the DELETE. Running them in another order would
				// lose or duplicate clients.
				zapytania.AddRange(lkInd.Save(ostatnie));

				return zapytania;
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}
	}
}
