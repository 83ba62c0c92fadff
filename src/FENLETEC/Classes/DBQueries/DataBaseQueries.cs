using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Baza klas skryptow bazy danych: konstruktor klasy pochodnej wypelnia queries.
    /// </summary>
    public abstract class DataBaseQueries
    {
        protected Queries queries;

        protected DataBaseQueries()
        {
            queries = new Queries();
        }

        public Queries Queries
        {
            get { return queries; }
        }
    }
}
