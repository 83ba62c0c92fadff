/*
 * Defines the client column list once, as the Kolumny constant, and builds the Klient table from
 * it. The archive and cash-client tables build theirs from the same constant, so a change here
 * alters all three tables.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Tabela klientów, w kolejności kolumn KlientMap (opis po numer_swift, jak w 2.2.0).
    /// </summary>
    public sealed class CreateKlientTable : DataBaseQueries
    {
        public CreateKlientTable()
        {
            // Kolumny ends with UNIQUE(id_klienta), which gives the AUTO_INCREMENT column the key
            // MySQL requires; the same holds in every table built from it.
            queries = new Queries("CREATE TABLE Klient (" + Kolumny + ")");
        }

        public static Queries Create()
        {
            return (new CreateKlientTable()).Queries;
        }

        /// <summary>
        /// Kolumny klienta, wspólne z tabelami Klient_archiwum i klient_kasa.
        /// </summary>
        public const string Kolumny = "id_klienta BIGINT(20) NOT NULL AUTO_INCREMENT, typ VARCHAR(100) NOT NULL DEFAULT '', imie VARCHAR(100), nazwisko VARCHAR(100), nazwa VARCHAR(200), ulica VARCHAR(50), " +
            "numer_domu VARCHAR(10), numer_lokalu VARCHAR(10), kod_pocztowy VARCHAR(10), miejscowosc VARCHAR(50), kraj VARCHAR(50), obywatelstwo VARCHAR(2), mail VARCHAR(100), rodzaj INT NOT NULL DEFAULT '0', " +
            "tel VARCHAR(100), fax VARCHAR(100), nip VARCHAR(18), pesel VARCHAR(11), regon VARCHAR(15), rodzaj_dokumentu_tozsamosci VARCHAR(2), numer_dokumentu_tozsamosci VARCHAR(25) NOT NULL DEFAULT '', " +
            "numer_konta VARCHAR(56), numer_rejestru_sadowego VARCHAR(10), numer_swift VARCHAR(15), opis TEXT, dodatkowe_informacje TEXT, komentarz TEXT, walidacja INT NOT NULL DEFAULT '0', UNIQUE(id_klienta)";
    }
}
