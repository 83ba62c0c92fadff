/*
 * Builds a one-statement query collection that creates the Powiazanie_czynnosc_dokument table,
 * linking an id_czynnosci to a document path and format; Create returns it through the inherited
 * Queries property.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class CreatePowiazanieCzynnoscDokumentTable : DataBaseQueries
    {
        public CreatePowiazanieCzynnoscDokumentTable()
        {
            // The UNIQUE clause gives the AUTO_INCREMENT column the key MySQL requires for it.
            this.queries = new FENLETEC.DataBase.Queries("CREATE TABLE Powiazanie_czynnosc_dokument " +
                "(id_powiazania BIGINT NOT NULL AUTO_INCREMENT, id_czynnosci BIGINT NOT NULL, sciezka TEXT NOT NULL, format VARCHAR(10) NOT NULL, " +
                "UNIQUE(id_powiazania))");
        }

        /// <summary>
        /// tworzenie i wypełnienie kolekcji zapytań
        /// </summary>
        public static FENLETEC.DataBase.Queries Create()
        {
            return new CreatePowiazanieCzynnoscDokumentTable().Queries;
        }
    }
}
