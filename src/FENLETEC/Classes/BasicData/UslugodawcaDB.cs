/*
 * Reads, writes and deletes one service provider row of the Uslugodawca table together with its up
 * to two contact rows in osoba_giif, and loads lists of providers for display. UslugodawcaDaneDB
 * holds the record in Dane: Read(id) fills it from the first matching provider row through
 * Read(DataRow) and then from the contact rows, while Save writes it back as an UPDATE when
 * IdUslugodawcy is positive or an INSERT otherwise. Every statement is built as text, with string
 * values passed through Convertions.StringToMysqlString. UslugodawcaListLite loads only ids and
 * names and binds itself to a list control by reflection, and UslugodawcaList loads whole records
 * by reusing UslugodawcaDaneDB.Read(DataRow) for each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using FENLETEC.DB;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Database wrapper around a single UslugodawcaDane; each method here that touches the database
	/// opens its own BD connection and disposes it at the end.
	/// </summary>
	public class UslugodawcaDaneDB : FENLETEC.Classes.BasicData.Bazowe.IDaneDBBase
	{
		/// <summary>
		/// The record that the Read methods fill and that the query builders and Save read; it is
		/// created in the constructor, so it is not null unless a caller replaces it.
		/// </summary>
		public UslugodawcaDane Dane;
		public UslugodawcaDaneDB()	{Dane = new UslugodawcaDane();}

		/// <summary>
		/// The id is written as a quoted string literal. The column list must include every column
		/// that Read(DataRow) looks up, or that method throws on the first absent one.
		/// </summary>
		private string readQuery(Int64 idUslugodawcy)
		{
			return "SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06 FROM Uslugodawca WHERE id_uslugodawcy='"+ idUslugodawcy.ToString() + "'";
		}
		
		/// <summary>
		/// When no provider row matches, Dane keeps its previous values, yet the contact query
		/// below still runs and can overwrite OsobaGiiF1 and OsobaGiiF2.
		/// </summary>
		public void Read(Int64 idUslugodawcy)
		{
			BD bd = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, "fenletec", "fenletec");
			DataTable dt = bd.ExQueryDT(readQuery(idUslugodawcy));
			DataRow r;

			if(dt != null && dt.Rows.Count>0)
			{
				r = dt.Rows[0];
				Read(r);
			}

			// Ordering by id_osoby makes the contact with the lowest id the first one and the next
			// the second; further rows are ignored, and with no rows both contacts keep their
			// previous values.
			dt = bd.ExQueryDT("SELECT id_osoby, id_uslugodawcy, imie, nazwisko, stanowisko, telefon, faks, telefon_komorkowy, email FROM osoba_giif WHERE id_uslugodawcy=" + idUslugodawcy.ToString() + " ORDER BY id_osoby;");

			if (dt != null && dt.Rows.Count > 0)
			{
				r = dt.Rows[0];
				Dane.OsobaGiiF1 = new FENLETEC.Classes.DataBase.OsobaGIIF(Convert.ToInt64(r["id_osoby"].ToString()), Convert.ToInt64(r["id_uslugodawcy"].ToString()), r["imie"].ToString(), r["nazwisko"].ToString(), r["stanowisko"].ToString(), r["telefon"].ToString(), r["faks"].ToString(), r["telefon_komorkowy"].ToString(), r["email"].ToString());

				if (dt.Rows.Count > 1)
				{
					r = dt.Rows[1];
					Dane.OsobaGiiF2 = new FENLETEC.Classes.DataBase.OsobaGIIF(Convert.ToInt64(r["id_osoby"].ToString()), Convert.ToInt64(r["id_uslugodawcy"].ToString()), r["imie"].ToString(), r["nazwisko"].ToString(), r["stanowisko"].ToString(), r["telefon"].ToString(), r["faks"].ToString(), r["telefon_komorkowy"].ToString(), r["email"].ToString());
				}
			}

			bd.Dispose();
		}
		/// <summary>
		/// A null row or one with no items leaves Dane untouched. Each column is looked up by name,
		/// so the row must carry every column of readQuery; extra columns, such as the mail and key
		/// ones UslugodawcaList selects, are ignored. Values become text through ToString, so a
		/// NULL column gives an empty string.
		/// </summary>
		public void Read(DataRow r)
		{
			if (r != null && r.ItemArray.Length > 0)
			{
				if (r.Table.Columns.Contains("id_uslugodawcy"))
					Dane.IdUslugodawcy = Convert.ToInt64(r["id_uslugodawcy"].ToString());
				Dane.IdUslugodawcy = Convert.ToInt64(r["id_uslugodawcy"].ToString());
				Dane.Imie = r["imie"].ToString();
				Dane.Nazwisko = r["nazwisko"].ToString();
				Dane.Nazwa = r["nazwa"].ToString();
				Dane.Ulica = r["ulica"].ToString();
				Dane.NumerDomu = r["numer_domu"].ToString();
				Dane.NumerLokalu = r["numer_lokalu"].ToString();
				Dane.KodPocztowy = r["kod_pocztowy"].ToString();
				Dane.Poczta = r["poczta"].ToString();
				Dane.Miejscowosc = r["miejscowosc"].ToString();
				Dane.Gmina = r["gmina"].ToString();
				Dane.Powiat = r["powiat"].ToString();
				Dane.Wojewodztwo = r["wojewodztwo"].ToString();
				Dane.Kraj = r["kraj"].ToString();
				Dane.Adres = r["adres"].ToString();
				Dane.Email = r["mail"].ToString();
				Dane.Telefon = r["tel"].ToString();
				Dane.Nip = r["nip"].ToString();
				Dane.Regon = r["regon"].ToString();
				Dane.NumerKonta = r["numer_konta"].ToString();
				Dane.NumerJednostki = r["numer_jednostki_organizacyjnej"].ToString();
				Dane.OznaczenieIO = r["oznaczenie_instytucji_obowiazanej"].ToString();
				Dane.SciezkaZapisu = r["sciezka_do_zapisu"].ToString();
				Dane.SciezkaAplikacji = r["sciezka_do_aplikacji"].ToString();
				Dane.PrzedrostekNumeruDokumentu = r["przedrostek_numeru_dokumentu"].ToString();
				Dane.MiejscowoscKarty = r["miejscowosc_karty"].ToString();
				Dane.JednostkaKarty = r["jednostka_karty"].ToString();
				Dane.ObywatelstwoPWDKarty = r["obywatelstwo_pwd_karty"].ToString();
				Dane.KrajPWDKarty = r["kraj_pwd_karty"].ToString();
				Dane.KrajPWJDKarty = r["kraj_pwjd_karty"].ToString();
				Dane.KrajBKarty = r["kraj_b_karty"].ToString();
				Dane.WojewodztwoZamieszkania = r["wojewodztwo_zamieszkania"].ToString();
				Dane.PowiatZamieszkania = r["powiat_zamieszkania"].ToString();
				Dane.GminaZamieszkania = r["gmina_zamieszkania"].ToString();
				Dane.UlicaZamieszkania = r["ulica_zamieszkania"].ToString();
				Dane.NrDomuZamieszkania = r["nr_domu_zamieszkania"].ToString();
				Dane.NrLokaluZamieszkania = r["nr_lokalu_zamieszkania"].ToString();
				Dane.MiejscowoscZamieszkania = r["miejscowosc_zamieszkania"].ToString();
				Dane.KodPocztowyZamieszkania = r["kod_pocztowy_zamieszkania"].ToString();
				Dane.PocztaZamieszkania = r["poczta_zamieszkania"].ToString();
				// The birth date is read as text and turned into Dane's date value by
				// Convertions.DateMToR.
				Dane.DataUrodzeniaNotariusza = Convertions.DateMToR(r["data_urodzenia_notariusza"].ToString());
				Dane.ImieOjcaNotariusza = r["imie_ojca_notariusza"].ToString();
				Dane.ImieMatkiNotariusza = r["imie_matki_notariusza"].ToString();
				Dane.PeselNotariusza = r["pesel_notariusza"].ToString();
				Dane.UG01 = r["ug01"].ToString();
				Dane.UG02 = r["ug02"].ToString();
				Dane.UG03 = r["ug03"].ToString();
				Dane.UG04 = r["ug04"].ToString();
				Dane.UG05 = r["ug05"].ToString();
				Dane.UG06 = r["ug06"].ToString();
			}
		}
		/// <summary>
		/// Reloads from the database only for a positive id; zero or less means the record was
		/// never stored, the same test Save uses to choose between UPDATE and INSERT.
		/// </summary>
		public void Read()
		{
			if (Dane.IdUslugodawcy > 0) Read(Dane.IdUslugodawcy);
		}

		/// <summary>
		/// Names each column explicitly, so unlike InsertQuery it does not depend on the table's
		/// column order. Every column but the key is overwritten, and the row is chosen by
		/// Dane.IdUslugodawcy. The birth date is formatted here as yyyy-MM-dd before escaping,
		/// whereas InsertQuery passes it through Convertions.DateRToM.
		/// </summary>
		public string UpdateQuery()
		{
			return "UPDATE Uslugodawca SET imie='" + Convertions.StringToMysqlString(Dane.Imie) +
				"', nazwisko='" + Convertions.StringToMysqlString(Dane.Nazwisko) +
				"', nazwa='" + Convertions.StringToMysqlString(Dane.Nazwa) +
				"', ulica='" + Convertions.StringToMysqlString(Dane.Ulica) +
				"', numer_domu='" + Convertions.StringToMysqlString(Dane.NumerDomu) +
				"', numer_lokalu='" + Convertions.StringToMysqlString(Dane.NumerLokalu) +
				"', kod_pocztowy='" + Convertions.StringToMysqlString(Dane.KodPocztowy) +
				"', poczta='" + Convertions.StringToMysqlString(Dane.Poczta) +
				"', miejscowosc='" + Convertions.StringToMysqlString(Dane.Miejscowosc) +
				"', gmina='" + Convertions.StringToMysqlString(Dane.Gmina) +
				"', powiat='" + Convertions.StringToMysqlString(Dane.Powiat) +
				"', wojewodztwo='" + Convertions.StringToMysqlString(Dane.Wojewodztwo) +
				"', kraj='" + Convertions.StringToMysqlString(Dane.Kraj) +
				"', adres='" + Convertions.StringToMysqlString(Dane.Adres) +
				"', mail='" + Convertions.StringToMysqlString(Dane.Email) +
				"', tel='" + Convertions.StringToMysqlString(Dane.Telefon) +
				"', nip='" + Convertions.StringToMysqlString(Dane.Nip) +
				"', regon='" + Convertions.StringToMysqlString(Dane.Regon) +
				"', numer_konta='" + Convertions.StringToMysqlString(Dane.NumerKonta) +
				"', numer_jednostki_organizacyjnej='" + Convertions.StringToMysqlString(Dane.NumerJednostki) +
				"', oznaczenie_instytucji_obowiazanej='" + Convertions.StringToMysqlString(Dane.OznaczenieIO) +
				"', sciezka_do_zapisu='" + Convertions.StringToMysqlString(Dane.SciezkaZapisu) +
				"', sciezka_do_aplikacji='" + Convertions.StringToMysqlString(Dane.SciezkaAplikacji) +
				"', przedrostek_numeru_dokumentu='" + Convertions.StringToMysqlString(Dane.PrzedrostekNumeruDokumentu) +
				"', miejscowosc_karty='" + Convertions.StringToMysqlString(Dane.MiejscowoscKarty) +
				"', jednostka_karty='" + Convertions.StringToMysqlString(Dane.JednostkaKarty) +
				"', obywatelstwo_pwd_karty='" + Convertions.StringToMysqlString(Dane.ObywatelstwoPWDKarty) +
				"', kraj_pwd_karty='" + Convertions.StringToMysqlString(Dane.KrajPWDKarty) +
				"', kraj_pwjd_karty='" + Convertions.StringToMysqlString(Dane.KrajPWJDKarty) +
				"', kraj_b_karty='" + Convertions.StringToMysqlString(Dane.KrajBKarty) +
				"', wojewodztwo_zamieszkania='" + Convertions.StringToMysqlString(Dane.WojewodztwoZamieszkania) +
				"', powiat_zamieszkania='" + Convertions.StringToMysqlString(Dane.PowiatZamieszkania) +
				"', gmina_zamieszkania='" + Convertions.StringToMysqlString(Dane.GminaZamieszkania) +
				"', ulica_zamieszkania='" + Convertions.StringToMysqlString(Dane.UlicaZamieszkania) +
				"', nr_domu_zamieszkania='" + Convertions.StringToMysqlString(Dane.NrDomuZamieszkania) +
				"', nr_lokalu_zamieszkania='" + Convertions.StringToMysqlString(Dane.NrLokaluZamieszkania) +
				"', miejscowosc_zamieszkania='" + Convertions.StringToMysqlString(Dane.MiejscowoscZamieszkania) +
				"', kod_pocztowy_zamieszkania='" + Convertions.StringToMysqlString(Dane.KodPocztowyZamieszkania) +
				"', poczta_zamieszkania='" + Convertions.StringToMysqlString(Dane.PocztaZamieszkania) +
				"', data_urodzenia_notariusza='" + Convertions.StringToMysqlString(Dane.DataUrodzeniaNotariusza.ToString("yyyy-MM-dd")) +
				"', imie_ojca_notariusza='" + Convertions.StringToMysqlString(Dane.ImieOjcaNotariusza) +
				"', imie_matki_notariusza='" + Convertions.StringToMysqlString(Dane.ImieMatkiNotariusza) +
				"', pesel_notariusza='" + Convertions.StringToMysqlString(Dane.PeselNotariusza) +
				"', ug01='" + Convertions.StringToMysqlString(Dane.UG01) +
				"', ug02='" + Convertions.StringToMysqlString(Dane.UG02) +
				"', ug03='" + Convertions.StringToMysqlString(Dane.UG03) +
				"', ug04='" + Convertions.StringToMysqlString(Dane.UG04) +
				"', ug05='" + Convertions.StringToMysqlString(Dane.UG05) +
				"', ug06='" + Convertions.StringToMysqlString(Dane.UG06) +
				"' WHERE id_uslugodawcy='" + Dane.IdUslugodawcy.ToString() + "'";
		}

		/// <summary>
		/// The values are positional. Their order must match the physical column order of the
		/// uslugodawca table, with '0' first for the auto-increment key. The mail, key and KARS
		/// columns after ug06 take their defaults.
		/// </summary>
		public string InsertQuery()
		{
			// Fifty explicit values come first, the key's '0' and 49 taken from Dane, then twelve
			// DEFAULTs. A positional INSERT fails unless this total of 62 equals the table's
			// column count, so a new column needs a value added here at its position.
			return "INSERT INTO uslugodawca VALUES ('0'," +
				"'" + Convertions.StringToMysqlString(Dane.Imie) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.Nazwisko) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.Nazwa) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.Ulica) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.NumerDomu) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.NumerLokalu) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.KodPocztowy) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Poczta) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Miejscowosc) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Gmina) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Powiat) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Wojewodztwo) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Kraj) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Adres) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Email) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Telefon) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Nip) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.Regon) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.NumerKonta) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.NumerJednostki) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.OznaczenieIO) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.SciezkaZapisu) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.SciezkaAplikacji) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.PrzedrostekNumeruDokumentu) + "', "+
				"'" + Convertions.StringToMysqlString(Dane.MiejscowoscKarty) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.JednostkaKarty) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.ObywatelstwoPWDKarty) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.KrajPWDKarty) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.KrajPWJDKarty) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.KrajBKarty) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.WojewodztwoZamieszkania) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.PowiatZamieszkania) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.GminaZamieszkania) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.UlicaZamieszkania) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.NrDomuZamieszkania) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.NrLokaluZamieszkania) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.MiejscowoscZamieszkania) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.KodPocztowyZamieszkania) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.PocztaZamieszkania) + "', " +
				"'" + Convertions.DateRToM(Dane.DataUrodzeniaNotariusza) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.ImieOjcaNotariusza) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.ImieMatkiNotariusza) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.PeselNotariusza) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.UG01) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.UG02) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.UG03) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.UG04) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.UG05) + "', " +
				"'" + Convertions.StringToMysqlString(Dane.UG06) + "', DEFAULT, DEFAULT, DEFAULT, DEFAULT, DEFAULT, DEFAULT, DEFAULT, DEFAULT, DEFAULT, DEFAULT, DEFAULT, DEFAULT)";
		}

		/// <summary>
		/// Removes only the provider row; its contact rows in osoba_giif stay, unlike with the
		/// static Delete(Int64).
		/// </summary>
		public string DeleteQuery()
		{
			return DeleteQuery(Dane.IdUslugodawcy);
		}

		/// <summary>
		/// Returns 0 after an update and 1 after an insert; a failing statement ends the method
		/// with its exception once the finally block has run.
		/// </summary>
		public int Save()
		{
			int state = -1;
			BD bd = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, "fenletec", "fenletec");

			try
			{
				if (Dane.IdUslugodawcy > 0)
				{
					// Both tables are locked for writing so no other session changes them between
					// the update and the replacement of the contacts; under MySQL's LOCK TABLES
					// this connection may use only these two tables until they are unlocked.
					bd.ExNonQuery("LOCK TABLE uslugodawca WRITE, osoba_giif WRITE;");
					bd.ExNonQuery(UpdateQuery());
					// OsobaGiiF1 must not be null here, or a NullReferenceException is thrown; the
					// finally below then unlocks the tables.
					bd.ExNonQuery(Dane.OsobaGiiF1.DeleteQuery());
					// OsobaGiiF1.DeleteQuery removes every contact of the provider, the second one's
					// old row included.
					bd.ExNonQuery(Dane.OsobaGiiF1.InsertQuery());
					// The second contact is optional; when it is null only one contact row is
					// written.
					if(Dane.OsobaGiiF2 != null)
					bd.ExNonQuery(Dane.OsobaGiiF2.InsertQuery());
					bd.ExNonQuery("UNLOCK TABLES;");
					state = 0;
				}
				else
				{
					// New record: the same locks are taken so the MAX query below sees this insert
					// and no other.
					bd.ExNonQuery("LOCK TABLE uslugodawca WRITE, osoba_giif WRITE;");
					bd.ExNonQuery(InsertQuery());
					// While the table is locked no other session can insert, so the highest id
					// belongs to the row just written; with ids 1 to 4 present, the insert gets 5
					// and MAX returns 5. The cast needs the driver to return the value as Int64.
					Dane.IdUslugodawcy = (Int64)bd.ExQueryScalar("SELECT MAX(id_uslugodawcy) FROM uslugodawca;");
					// The contacts are given the new id before their queries are built, so their
					// rows point at the inserted provider; OsobaGiiF1 must not be null here.
					Dane.OsobaGiiF1.IdUslugodawcy = Dane.IdUslugodawcy;
					if (Dane.OsobaGiiF2 != null)
						Dane.OsobaGiiF2.IdUslugodawcy = Dane.IdUslugodawcy;

					// Clears any contact rows already stored under the new id before inserting,
					// the same order of steps as the update branch.
					bd.ExNonQuery(Dane.OsobaGiiF1.DeleteQuery());
					bd.ExNonQuery(Dane.OsobaGiiF1.InsertQuery());
					if (Dane.OsobaGiiF2 != null)
						bd.ExNonQuery(Dane.OsobaGiiF2.InsertQuery());
					bd.ExNonQuery("UNLOCK TABLES;");
					state = 1;
				}
			}
			finally
			{
				// A failed statement must not leave the tables locked or the connection open.
				bd.ExNonQuery("UNLOCK TABLES;");
				bd.Dispose();
			}
			return state;
		}

		/// <summary>
		/// Deletes only the provider row through DeleteQuery() and returns 1 whether or not a row
		/// matched.
		/// </summary>
		public int Delete()
		{
			BD bd = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, "fenletec", "fenletec");
			bd.ExNonQuery(this.DeleteQuery());
			bd.Dispose();
			return 1;
		}

		/// <summary>
		/// The id is written as a quoted literal, like in the other queries of this class.
		/// </summary>
		public static string DeleteQuery(Int64 idUslugodawcy)
		{
			return "DELETE FROM uslugodawca WHERE id_uslugodawcy ='" + idUslugodawcy.ToString() + "';";
		}
		/// <summary>
		/// Unlike the instance Delete, this also removes all contact rows of the provider; the two
		/// statements run one after the other without a table lock.
		/// </summary>
		public static void Delete(Int64 idUslugodawcy)
		{
			BD bd = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, "fenletec", "fenletec");
			bd.ExNonQuery(DeleteQuery(idUslugodawcy));
			bd.ExNonQuery("DELETE FROM osoba_giif WHERE id_uslugodawcy=" + idUslugodawcy.ToString());
			bd.Dispose();
		}
	}

	/// <summary>
	/// Lightweight list of providers that holds only id and names and serves as a data source for a
	/// list control.
	/// </summary>
	public class UslugodawcaListLite : List<UslugodawcaDaneLite>, FENLETEC.Classes.BasicData.Bazowe.IBindable, ICloneable
	{
		public UslugodawcaListLite() : base() {}

		public void Read()
		{
			// Rows come ordered by id, so the bound list keeps a stable order between reads.
			DataTable dt = BD.SExQueryDT("SELECT id_uslugodawcy, imie, nazwisko, nazwa FROM uslugodawca ORDER BY id_uslugodawcy;");

			if (dt != null && dt.Rows.Count > 0)
			{
				foreach (DataRow r in dt.Rows)
				{
					UslugodawcaDaneLite lite = new UslugodawcaDaneLite();
					lite.IdUslugodawcy = Convert.ToInt64(r["id_uslugodawcy"].ToString());
					// The names are cast directly, so these columns must hold text; a NULL value
					// arrives as DBNull and the cast throws InvalidCastException.
					lite.Imie = (string)r["imie"];
					lite.Nazwisko = (string)r["nazwisko"];
					lite.Nazwa = (string)r["nazwa"];
					this.Add(lite);
				}
			}
		}

		#region IBindable members
		/// <summary>
		/// Property of the list items that the bound control shows; Populate assigns this name to
		/// the control's DisplayMember.
		/// </summary>
		public string DisplayMemberString()
		{
			return "NazwaId";
		}

		/// <summary>
		/// Property of the list items used as each entry's value; Populate assigns this name to
		/// ValueMember.
		/// </summary>
		public string ValueMemberString()
		{
			return "IdUslugodawcy";
		}

		/// <summary>
		/// Sets ValueMember, DisplayMember and DataSource by reflection, so any object with those
		/// three writable properties works. When one is absent, GetProperty returns null, the call
		/// throws, and the method returns false. With clone true the control binds a copy from
		/// Clone, so later changes to this list do not reach it; with false it binds this list
		/// itself.
		/// </summary>
		public bool Populate(object popTo, bool clone)
		{
			bool succes = true;
			try
			{
				popTo.GetType().GetProperty("ValueMember").SetValue(popTo, ValueMemberString(), null);
				popTo.GetType().GetProperty("DisplayMember").SetValue(popTo, DisplayMemberString(), null);
				if (clone)
					popTo.GetType().GetProperty("DataSource").SetValue(popTo, this.Clone(), null);
				else
					popTo.GetType().GetProperty("DataSource").SetValue(popTo, this, null);
			}
			catch (Exception)
			{
				succes = false;
			}
			return succes;
		}
		#endregion

		/// <summary>
		/// Builds a new list, in the same order, of item copies made through each item's own Clone.
		/// </summary>
		public object Clone()
		{
			UslugodawcaListLite lista = new UslugodawcaListLite();
			foreach (UslugodawcaDaneLite dane in this)
			{
				lista.Add((UslugodawcaDaneLite)dane.Clone());
			}
			return lista;
		}
	}
	
	/// <summary>
	/// List of full provider records, each filled by UslugodawcaDaneDB.Read(DataRow).
	/// </summary>
	public class UslugodawcaList : List<UslugodawcaDane>
	{
		public UslugodawcaList() : base(){}

		public void Read()
		{
			DataTable dt = BD.SExQueryDT("SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06, mail_serwer_typ, mail_zwrotny, mail_smtp, mail_port, mail_uwierzytenianie, mail_login, mail_haslo, giif_pulic_key_dir, private_key_serial, private_key_name FROM Uslugodawca ORDER BY id_uslugodawcy;");

			if (dt != null && dt.Rows.Count > 0)
			{
				foreach (DataRow r in dt.Rows)
				{
					// A fresh wrapper per row gives every list entry its own UslugodawcaDane
					// object.
					UslugodawcaDaneDB uslugodawca = new UslugodawcaDaneDB();
					uslugodawca.Read(r);

					this.Add(uslugodawca.Dane);
				}
			}
		}

		/// <summary>
		/// Linear search by id. When none matches it returns a new empty UslugodawcaDane instead of
		/// null, so a null check cannot reveal an unknown id.
		/// </summary>
		public UslugodawcaDane GetByID(Int64 IdUslugodawcy)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].IdUslugodawcy == IdUslugodawcy)
					return this[i];
			}
			return new UslugodawcaDane();
		}
	}
}
