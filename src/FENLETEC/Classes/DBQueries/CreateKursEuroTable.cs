using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Kursy EUR i USD z tabel NBP, jeden wiersz na dzień; kolumny w kolejności INSERT z KursEuro.
    /// </summary>
    public sealed class CreateKursEuroTable : DataBaseQueries
    {
        public CreateKursEuroTable()
        {
            queries = new Queries("CREATE TABLE kurs_euro (nr_tabeli INT NOT NULL DEFAULT '0', data DATE NOT NULL, wartosc DOUBLE NOT NULL DEFAULT '0', usd DOUBLE NOT NULL DEFAULT '0', PRIMARY KEY (data))");
        }

        public static Queries Create()
        {
            return (new CreateKursEuroTable()).Queries;
        }
    }
}
