using System.Collections.Generic;

namespace FENLETEC.DataBase
{
    /// <summary>
    /// Lista zapytan SQL wykonywanych po kolei na jednym polaczeniu. Wartosci nowych zapytan
    /// ida jako parametry (np. @nazwa), wspolne dla calej listy.
    /// </summary>
    public class Queries : List<string>
    {
        private Dictionary<string, object> parametry = new Dictionary<string, object>();

        public Queries()
        {}

        public Queries(params string[] zapytania)
            : base(zapytania)
        {}

        public Dictionary<string, object> Parametry
        {
            get { return parametry; }
        }

        public Queries Parametr(string nazwa, object wartosc)
        {
            parametry[nazwa] = wartosc;
            return this;
        }

        public void AddRange(Queries zapytania)
        {
            base.AddRange(zapytania);
            foreach (KeyValuePair<string, object> p in zapytania.Parametry)
                parametry[p.Key] = p.Value;
        }
    }
}
