/*
 * Builds one ordered Queries list that sets up an empty database at the current version, and runs
 * it only when the connected schema has no tables. The constructor first appends each table's
 * CREATE statements and then the default rows, which must come after the tables they fill. Create
 * wraps the constructor. UtworzJesliPusta checks the table count and then passes Create's list to
 * BD.SExNonQuery. Each call to Create builds a new list, so the Informacja timestamp is the time
 * of that call.
 */
using System;
using FENLETEC.DB;
using FENLETEC.DataBase;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.FluNH.Entities;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Cały schemat bieżącej wersji dla pustej bazy danych: tabele, dane domyślne, liczniki
    /// Ostatnie_id i wpis wersji AKTVersion.ActualVersion w tabeli Informacja.
    /// </summary>
    public sealed class CreateDataBase : DataBaseQueries
    {
        public CreateDataBase()
        {
            // Starts a fresh list in place of the one the base constructor made; every step below
            // appends to it, so list order follows the order of these calls.
            queries = new Queries();

            queries.AddRange(CreateInformacjaTable.Create());
            queries.AddRange(CreateOstatnieIdTable.Create());
            queries.AddRange(CreateUslugodawcaTable.Create());
            queries.AddRange(CreateOsobaGiifTable.Create());
            queries.AddRange(CreateCzynnoscTable.Create());
            queries.AddRange(CreateOplataTable.Create());
            queries.AddRange(CreateKlientTable.Create());
            queries.AddRange(CreateKlientArchiwumTable.Create());
            queries.AddRange(CreateRodzajKlientaTable.Create());
            queries.AddRange(CreatePowKlientTercTable.Create());
            queries.AddRange(CreateRodzajTable.Create());
            queries.AddRange(CreatePowiazanieCzynnoscRodzajTable.Create());
            queries.AddRange(CreatePowiazanieCzynnoscKlientTable.Create());
            queries.AddRange(CreatePowiazanieCzynnoscWypisTable.Create());
            queries.AddRange(CreatePowiazanieCzynnoscPoprawkaTable.Create());
            queries.AddRange(CreatePowiazanieCzynnoscDokumentTable.Create());
            queries.AddRange(CreatePowiazanieOplataKlientTable.Create());
            queries.AddRange(CreatePodatekStawkiTable.Create());
            queries.AddRange(CreateFakturaTable.Create());
            queries.AddRange(CreatePowiazanieCzynnoscFakturaTable.Create());
            queries.AddRange(CreateUslugaTable.Create());
            queries.AddRange(CreatePrzelewTable.Create());
            queries.AddRange(CreateKlientKasaTable.Create());
            queries.AddRange(CreateRaportKasowyTable.Create());
            queries.AddRange(CreateKPTable.Create());
            queries.AddRange(CreateKWTable.Create());
            queries.AddRange(CreatePowiazanieKasaFakturaTable.Create());
            queries.AddRange(CreateKartaTransakcjiTable.Create());
            queries.AddRange(CreatePowiazanieKartaKlientTable.Create());
            queries.AddRange(CreateKursEuroTable.Create());
            queries.AddRange(CreateZalacznikTable.Create());
            queries.AddRange(CreateNaglowekTable.Create());
            queries.AddRange(CreateUstawieniaIniTable.Create());
            queries.AddRange(CreateTercTable.Create());
            // This call yields a single statement, so it is appended with Add rather than
            // AddRange.
            queries.Add(Plik.Query_CreateTeable());
            queries.AddRange(CreateZestSD2Table.Create());
            queries.AddRange(CreateKodUSTable.Create());

            // dane domyślne
            queries.AddRange(CreatePodatekStawkiTable.InsertDefault());
            queries.AddRange(CreateRodzajKlientaTable.InsertDefault());
            // Inserts the only row of Ostatnie_id: every counter starts at 1 and data_repertorium
            // is the server's current date.
            queries.AddRange(CreateOstatnieIdTable.InsertDefault());
            // Records the creation in Informacja with the client's local time and
            // AKTVersion.ActualVersion; Save returns statements that land after the other default
            // rows.
            queries.AddRange(new Informacja(DateTime.Now, AKTVersion.ActualVersion, "Utworzenie bazy danych w wersji " + AKTVersion.ActualVersion, "System", "Nowa baza").Save());
        }

        /// <summary>
        /// Each call runs the constructor again, giving a new list and a new creation timestamp.
        /// </summary>
        public static Queries Create()
        {
            return (new CreateDataBase()).Queries;
        }

        /// <summary>
        /// Tworzy schemat, gdy bieżąca baza BD.SBD nie ma żadnej tabeli. Zwraca true, gdy go utworzyła.
        /// </summary>
        public static bool UtworzJesliPusta()
        {
            // Counts tables in the current connection's schema; the scalar comes back as text, so
            // any answer but "0", such as "12", leaves the database untouched and returns false.
            if (BD.SExQueryS("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = DATABASE()") != "0")
                return false;

            // Reached only for a schema with no tables; runs the whole list from Create on the
            // same connection.
            BD.SExNonQuery(Create());
            return true;
        }
    }
}
