using System.Xml.Linq;
using FENLETEC.DB;
using FENLETEC.DataBase;
using FENLETEC.Classes.Internet;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Słownik kodów urzędów skarbowych (tabela kod_us), pobierany z serwera słowników jak TERC.
    /// </summary>
    public static class KodUS
    {
        /// <summary>
        /// Pobiera listę urzędów w układzie schematu KodyUrzedowSkarbowych (xsd:enumeration z kodem
        /// w value i nazwą w xsd:documentation) i zapisuje ją w kod_us, zastępując nazwy istniejących
        /// kodów. False, gdy serwer nie odpowiada.
        /// </summary>
        public static bool UpdateFromServer(string url)
        {
            if (!Conection.IsWWWSiteOnline(url))
                return false;

            XNamespace xsd = "http://www.w3.org/2001/XMLSchema";
            XDocument xmldoc = XDocument.Parse(WebPage.DownloadString(url));
            Queries zapytanie = new Queries("");
            foreach (XElement urzad in xmldoc.Descendants(xsd + "enumeration"))
            {
                int i = zapytanie.Parametry.Count;
                zapytanie[0] += (i == 0 ? "REPLACE INTO kod_us (kod, nazwa) VALUES " : ", ") + "(@p" + i + ", @p" + (i + 1) + ")";
                zapytanie.Parametr("@p" + i, (string)urzad.Attribute("value")).Parametr("@p" + (i + 1), urzad.Value.Trim());
            }
            if (zapytanie.Parametry.Count > 0)
                BD.SExNonQuery(zapytanie);
            return true;
        }

        public static bool UpdateFromServer()
        {
            return UpdateFromServer(@"http://dictionaries.example/slowniki/KodyUrzedowSkarbowych.xsd");
        }
    }
}
