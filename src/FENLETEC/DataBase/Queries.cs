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

        /// <summary>
        /// Dopisuje INSERT albo REPLACE jednego wiersza. Wartosci ida jako parametry nazwane
        /// przedrostkiem i numerem kolumny, wiec przedrostek musi byc jedyny w calej liscie.
        /// </summary>
        public Queries Wiersz(string polecenie, string tabela, string przedrostek, string[] kolumny, object[] wartosci)
        {
            string[] nazwy = new string[kolumny.Length];
            for (int i = 0; i < kolumny.Length; i++)
            {
                nazwy[i] = przedrostek + i;
                Parametr(nazwy[i], wartosci[i]);
            }
            Add(polecenie + " INTO " + tabela + " (" + string.Join(", ", kolumny) + ") VALUES (" + string.Join(", ", nazwy) + ")");
            return this;
        }
    }
}
