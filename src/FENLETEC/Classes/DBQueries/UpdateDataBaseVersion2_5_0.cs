/*
 * Builds the ordered batch of SQL that brings a database to the 2.5.0 layout; it only collects the
 * statements and leaves running them to the caller. New tables come first, then column additions
 * to existing tables. Each addition is followed by statements that fill the new columns from
 * existing data. Fill statements depend on the ALTER before them, and each pair of temporary
 * tables is dropped before its names are reused, so the order must be kept.
 */
using System.Collections.Generic;

using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class UpdateDataBaseVersion2_5_0 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_5_0()
        {
            queries = new Queries();

            #region Create

            // These six tables use the same statements their Create methods supply elsewhere.
            queries.AddRange(CreateKPTable.Create());
            queries.AddRange(CreateKWTable.Create());
            queries.AddRange(CreatePowiazanieKasaFakturaTable.Create());
            queries.AddRange(CreateRaportKasowyTable.Create());
            queries.AddRange(CreateKlientKasaTable.Create());
            queries.AddRange(CreatePrzelewTable.Create());

            #endregion

            #region Update

            // aktualizacja tabeli powiazanie_czynnosc_faktura
            queries.Add("ALTER IGNORE TABLE powiazanie_czynnosc_faktura ADD COLUMN tytul_oplaty TEXT NOT NULL DEFAULT ''");
            // Rows whose activity has a non-empty tytul get "Za Rep. A nr " followed by the
            // repertory number and tytul, e.g. number 15 with tytul Umowa gives "Za Rep. A nr 15
            // Umowa".
            queries.Add("UPDATE IGNORE powiazanie_czynnosc_faktura AS p, czynnosc AS c SET tytul_oplaty=CONCAT('Za Rep. A nr ',numer_repertorium,' ',tytul) WHERE p.id_czynnosci=c.id_czynnosci AND tytul IS NOT NULL AND tytul!=''");
            // The opposite case uses tresc instead: it is trimmed, its line breaks become spaces,
            // and each double space is cut once, so four spaces become two.
            queries.Add("UPDATE IGNORE powiazanie_czynnosc_faktura AS p, czynnosc AS c SET tytul_oplaty=CONCAT('Za Rep. A nr ',numer_repertorium,' ',REPLACE(REPLACE(TRIM(tresc),'\n',' '),'  ',' ')) WHERE p.id_czynnosci=c.id_czynnosci AND (tytul IS NULL OR tytul='')");

            // aktualizacja tabeli ostatnie_id
            queries.Add("ALTER TABLE ostatnie_id ADD COLUMN id_klienta_kasy BIGINT NOT NULL AFTER id_klienta_archiwum");
            // Adding a NOT NULL column with no default fills existing rows with 0, so this
            // statement then sets every row to 1.
            queries.Add("UPDATE ostatnie_id SET id_klienta_kasy='1'");

            // aktualizacja tabeli faktura
            queries.Add("ALTER IGNORE TABLE faktura ADD COLUMN oplata_za_ksiege DOUBLE AFTER oplata_pcc");
            // Existing invoices get 0 in both new id columns.
            queries.Add("ALTER IGNORE TABLE faktura ADD COLUMN id_korygujacej BIGINT NOT NULL DEFAULT '0'");
            queries.Add("ALTER IGNORE TABLE faktura ADD COLUMN id_korygowanej BIGINT NOT NULL DEFAULT '0'");

            // aktualizacja tabeli oplata
            queries.Add("ALTER IGNORE TABLE oplata ADD COLUMN do_zestawienia_sd CHAR(1) NOT NULL DEFAULT 'N'");
            queries.Add("ALTER IGNORE TABLE oplata ADD COLUMN do_zestawienia_pcc CHAR(1) NOT NULL DEFAULT 'N'");
            // All three flags start at N, and the blocks below set some of them to Y.
            queries.Add("ALTER IGNORE TABLE oplata ADD COLUMN do_zestawienia_ug CHAR(1) NOT NULL DEFAULT 'N'");

            // uzupelnienie okienka z zestawieniem oplat skarbowych
            queries.Add("CREATE TEMPORARY TABLE temp SELECT id_czynnosci FROM powiazanie_czynnosc_rodzaj JOIN rodzaj USING(id_rodzaju) WHERE sd=1 AND rodzaj.status=1");
            // temp holds activities whose kind has sd=1 and status 1. temp2 narrows these to their
            // payments, which the next statement marks.
            queries.Add("CREATE TEMPORARY TABLE temp2 SELECT id_oplaty FROM oplata JOIN temp USING(id_czynnosci)");
            queries.Add("UPDATE oplata, temp2 SET do_zestawienia_sd='Y' WHERE oplata.id_oplaty=temp2.id_oplaty");
            // Both tables must be dropped here because the pcc block creates tables with the same
            // names.
            queries.Add("DROP TABLE temp");
            queries.Add("DROP TABLE temp2");

            // uzupelnienie okienka z zestawieniem oplat pcc        
            queries.Add("CREATE TEMPORARY TABLE temp SELECT id_czynnosci FROM powiazanie_czynnosc_rodzaj JOIN rodzaj USING(id_rodzaju) WHERE pcc=1 AND rodzaj.status=1");
            queries.Add("CREATE TEMPORARY TABLE temp2 SELECT id_oplaty FROM oplata JOIN temp USING(id_czynnosci)");
            queries.Add("UPDATE oplata, temp2 SET do_zestawienia_pcc='Y' WHERE oplata.id_oplaty=temp2.id_oplaty");
            queries.Add("DROP TABLE temp");
            queries.Add("DROP TABLE temp2");

            // uzupelnienie okienka z zestawieniem oplat us
            queries.Add("UPDATE oplata SET do_zestawienia_ug='Y' WHERE oplata_skarbowa>0");

            // aktualizacja tabeli karta_transakcji
            queries.Add("ALTER IGNORE TABLE karta_transakcji MODIFY COLUMN transmisja TEXT NOT NULL DEFAULT ''");
            // The column must exist before the updates below set it.
            queries.Add("ALTER IGNORE TABLE karta_transakcji ADD COLUMN wydruk CHAR(1) NOT NULL DEFAULT 'N'");
            // With no wildcard, LIKE 'D' matches only a value equal to D (under the column's
            // collation), and such a value is emptied.
            queries.Add("UPDATE IGNORE karta_transakcji SET wydruk='Y', transmisja='' WHERE transmisja LIKE 'D'");
            // A trailing " D" marks the row, and REPLACE removes each " D" in the value, so "X D"
            // becomes "X".
            queries.Add("UPDATE IGNORE karta_transakcji SET wydruk='Y', transmisja=REPLACE(transmisja,' D','') WHERE transmisja LIKE '% D'");
            // A leading "D " works the same way, so "D X" becomes "X".
            queries.Add("UPDATE IGNORE karta_transakcji SET wydruk='Y', transmisja=REPLACE(transmisja,'D ','') WHERE transmisja LIKE 'D %'");

            // tabela uslugodawca
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN wojewodztwo_zamieszkania VARCHAR(100) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN powiat_zamieszkania VARCHAR(100) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN gmina_zamieszkania VARCHAR(100) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN ulica_zamieszkania VARCHAR(100) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN nr_domu_zamieszkania VARCHAR(10) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN nr_lokalu_zamieszkania VARCHAR(10) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN miejscowosc_zamieszkania VARCHAR(100) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN kod_pocztowy_zamieszkania VARCHAR(6) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN poczta_zamieszkania VARCHAR(100) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN data_urodzenia_notariusza DATE NOT NULL DEFAULT '1900-01-01'");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN imie_ojca_notariusza VARCHAR(100) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN imie_matki_notariusza VARCHAR(100) NOT NULL DEFAULT ''");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN pesel_notariusza VARCHAR(11) NOT NULL DEFAULT ''");
            // AFTER places poczta right after kod_pocztowy in the column order.
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN poczta VARCHAR(100) NOT NULL DEFAULT '' AFTER kod_pocztowy");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN ug01 TEXT");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN ug02 TEXT");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN ug03 TEXT");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN ug04 TEXT");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN ug05 TEXT");
            queries.Add("ALTER IGNORE TABLE uslugodawca ADD COLUMN ug06 TEXT");
            // Fills the six ug columns with fixed texts for every provider row;
            // ListaUslugodawcow.Create selects these columns.
            queries.Add("UPDATE IGNORE uslugodawca SET ug01='dnia', ug02='Urząd', ug03='Nr karty kontrolnej 1', ug04='INFORMACJA', ug05='o należnościach wpłaconych przez płatnika z tytułu opłaty skarbowej', ug06='Oświadczam, że powyższa kwota zgodna jest z kwotą wkazaną w prowadzonym rejestrze'");

            // Matches the index that new installs get from CreatePowiazanieCzynnoscKlientTable.
            queries.Add("ALTER IGNORE TABLE powiazanie_czynnosc_klient ADD INDEX (id_czynnosci)");
            queries.Add("ALTER IGNORE TABLE powiazanie_czynnosc_wypis ADD INDEX (id_wypisu)");

            #endregion
        }

        /// <summary>
        /// Returns the batch the constructor built.
        /// </summary>
        public static Queries Create()
        {
            return (new UpdateDataBaseVersion2_5_0()).Queries;
        }
    }
}
