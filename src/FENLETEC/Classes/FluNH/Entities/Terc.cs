namespace FENLETEC.Classes.FluNH.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NHibernate;
    using NHibernate.Criterion;
    using System.Xml.Linq;
    using FENLETEC.Classes.Internet;

    /// <summary>
    /// Reprezentuje wpis z tablicy identyfikacyjnej terytorialnych jednostek podziału administraycyjnego RP (TERC).
    /// </summary>
    public class Terc
    {
        /// <summary>
        /// Pobiera lub ustawia unikalny numer jednostki podziału administraycyjnego. Pole wymagane.
        /// </summary>
        public virtual long IdTerc { get; protected set; }

        /// <summary>
        /// Pobiera lub ustawia symboliczny kod jednostki podziału administraycyjnego. Pole wymagane.
        /// </summary>
        public virtual string Kod { get; set; }

        /// <summary>
        /// Pobiera lub ustawia nazwę jednostki.
        /// </summary>
        public virtual string Nazwa { get; set; }

        /// <summary>
        /// Pobiera lub ustawia dodatkową nazwę jednostki lub informację o rodzaju gminy. Brak wartości dla powiatu i województwa.
        /// </summary>
        public virtual string NazwaDod { get; set; }

        /// <summary>
        /// Pobiera lub ustawia date wersji pliku.
        /// </summary>
        public virtual DateTime StanNa { get; set; }

        /// <summary>
        /// Pobiera lub ustawia datę rozpoczęcia aktywności podziału administraycyjnego.
        /// </summary>
        public virtual DateTime AktywneOd { get; set; }

        /// <summary>
        /// Pobiera lub ustawia datę zakończenia aktywności podziału administraycyjnego.
        /// </summary>
        public virtual DateTime AktywneDo { get; set; }

        /// <summary>
        /// Pobiera lub ustawia wszystkie powiązania z klientami kancelarii w których zastosowano dany podział administraycyjny.
        /// </summary>
        public virtual IList<Klient> KlientStockedIn { get; protected set; }

        /// <summary>
        /// Pobiera pełny symboliczny kod i nazwę jednostki oraz dodatkową nazwę w formie: 
        /// "Kod Nazwa, NazwaDod";
        /// </summary>
        public virtual string NazwaId
        {
            // NazwaDod is appended after the comma even when empty, so province and county entries
            // end with ", ".
            get { return Kod + " " + this.Nazwa + ", " + this.NazwaDod; }
        }

        /// <summary>
        /// Inicjuje nowy obiekt Terc. Nie wymaga bezpośredniego wywoływania.
        /// </summary>
        public Terc()
        {
            // Starts with an empty collection, so a new unit never exposes a null list of linked
            // clients.
            this.KlientStockedIn = new List<Klient>();
        }

        /// <summary>
        /// Funkcja pobiera nazwę województa w którym znajduje się podział administracyjny danej jednostki.
        /// Pusty ciag gdy Kod jest nieprawidłowy, lub brak w bazie danych.
        /// </summary>
        /// <returns>Nazwę województwa.</returns>
        public virtual string Wojewodztwo()
        {
            string result = "";

            // The first two characters of Kod are the province code. A code shorter than two
            // characters gives an empty result instead of a Substring exception.
            if (this.Kod.Length > 1)
            { 
                // Looks up the province entry that was active on this entry's own StanNa date, not
                // on today's date. If several entries match, the one with the newest StanNa comes
                // first.
                var terc = GetByKod(this.Kod.Substring(0, 2), StanNa);
                
                if (terc != null && terc.Count>0)
                {
                    result = terc[0].Nazwa;
                }
            }
            return result;
        }

        /// <summary>
        /// Funkcja pobiera nazwę powiatu w którym znajduje się podział administracyjny danej jednostki.
        /// Pusty ciag gdy Kod jest nieprawidłowy, lub brak w bazie danych.
        /// </summary>
        /// <returns>Nazwę powiatu</returns>
        public virtual string Powiat()
        {
            string result = "";

            // The first four characters are province plus county. For example, for Kod "0201011"
            // the county code is "0201".
            if (this.Kod.Length > 3)
            {
                // The county is resolved on this entry's StanNa date, the same as the province.
                var terc = GetByKod(this.Kod.Substring(0, 4), StanNa);
                
                // Neither an empty list nor null counts as a match, so the method returns ""
                // rather than failing.
                if(terc != null && terc.Count>0)
                {
                    result = terc[0].Nazwa;
                }
            }
            return result;
        }

        /// <summary>
        /// Zapisuje aktualne zmiany do bazy danych. 
        /// Zapisuje nowy wpis jezeli danego obiektu nie ma w bazie danych i aktualizuje istniejący o ile został zmodyfikowany od ostatniej aktualizacji.
        /// </summary>
        public virtual void Save()
        {
            // Each save opens its own session and transaction. Bulk imports therefore commit one
            // row at a time.
            using (var sesion = FENLETEC.Classes.FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (var transaction = sesion.BeginTransaction())
            {
                // SaveOrUpdate inserts when IdTerc is unset and updates otherwise. Imported
                // objects are always new, so every import adds rows and never overwrites existing
                // ones.
                sesion.SaveOrUpdate(this);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Pobiera jednostkę podziału administracyjnego.
        /// </summary>
        /// <param name="idTerc">ID jednostki.</param>
        /// <returns>Pobrany obiekt. Nulll jezeli obiektu nie znaleziono w bazie danych.</returns>
        public static Terc GetById(long idTerc)
        {
            Terc result = null;

            using (var sesion = FENLETEC.Classes.FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (sesion.BeginTransaction())
            {
                result = sesion.Get<Terc>(idTerc);
            }
            return result;
        }

        /// <summary>
        /// Pobiera wszystkie dane typu terc.
        /// </summary>
        /// <returns>Pobrana lista danych typu terc.</returns>
        public static List<Terc> GetAll()
        {
            List<Terc> result = null;

            using (var sesion = FENLETEC.Classes.FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (sesion.BeginTransaction())
            {
                // The cast relies on NHibernate returning a List<T> from List<T>().
                result = (List<Terc>)sesion.CreateCriteria(typeof(Terc)).List<Terc>();
                return result;
            }
        }

        /// <summary>
        /// Pobiera aktywne dane podziału administraycyjnego.
        /// </summary>
        /// <param name="aktywnoscNa">Data. Pobrane zostaną dane aktywne w momencie określone przez tą datę.</param>
        /// <returns>Lista aktywnych danych.</returns>
        public static List<Terc> GetActive(DateTime aktywnoscNa)
        {
            List<Terc> result = null;
            using (var sesion = FENLETEC.Classes.FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (sesion.BeginTransaction())
            {
                // Both ends of the range are inclusive. A unit whose AktywneDo equals the given
                // date is still returned.
                result = (List<Terc>)sesion.QueryOver<Terc>()
                                   .Where(x => x.AktywneOd <= aktywnoscNa)
                                   .And(x => x.AktywneDo >= aktywnoscNa)
                                   .List<Terc>();
                return result;
            }
        }

        /// <summary>
        /// Pobiera aktywne dane podziału administraycyjnego.
        /// </summary>
        /// <param name="aktywnoscNa">Data. Pobrane zostaną dane aktywne w momencie określone przez tą datę.</param>
        /// <returns>Lista aktywnych gmin.</returns>
        public static List<Terc> GetActiveGminy(DateTime aktywnoscNa)
        {
            // An empty filter is split into a single empty term, which becomes LIKE '%%' and
            // matches every gmina.
            return GetActiveGminy(aktywnoscNa, "");
        }

        /// <summary>
        /// Znajduje pełny kod i nazwe gmidy, powiatu i województwa do którego należy gmina i wpisuje w kolejnej kolumnie.
        /// </summary>
        /// <param name="aktywnoscNa">Data określająca dane administracyjne jakie mają być użyte do znalezienia dopowiadającej wartości.</param>
        /// <returns>Lista danych jeżeli operacja powiodła się, NULL jeżeli nie</returns>
        public static List<Terc> GetActiveGminy(DateTime aktywnoscNa, string names)
        {
            // Space, comma and semicolon all separate terms. Repeated separators yield empty
            // terms, which match everything and so do no harm.
            string[] split = names.Trim().Split(new Char[] { ',', ' ', ';' });

            IList<Terc> tercList = null;
            using (var session = FENLETEC.Classes.FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                ICriteria crit = session.CreateCriteria(typeof(Terc));
                Conjunction con = Restrictions.Conjunction();

                // Every term must match (AND across terms), but each term may match Kod, Nazwa or
                // NazwaDod (OR within a term). For example, "02 Wrocław" needs a row where both
                // "02" and "Wrocław" appear in one of those three fields.
                foreach (string name in split)
                {
                    Disjunction dis = Restrictions.Disjunction();
                    string par = string.Format("%{0}%", name);
                    dis.Add(Restrictions.Like("Kod", par))
                            .Add(Restrictions.Like("Nazwa", par))
                            .Add(Restrictions.Like("NazwaDod", par));

                    con.Add(dis);
                }

                crit.Add(con);
                crit.Add(Restrictions.Ge("AktywneDo", aktywnoscNa));
                crit.Add(Restrictions.Le("AktywneOd", aktywnoscNa));
                // Only full municipality codes are kept. Province (2 characters) and county (4
                // characters) codes are excluded, while a code of province, county, gmina and
                // type, such as "0201011", has 7 characters.
                crit.Add(Expression.Sql("LENGTH(Kod) > 6"));

                tercList = crit.List<Terc>();
            }
            return (List<Terc>)tercList;
        }

        /// <summary>
        /// Pobiera plik z terytorialnymi jednostkami podziału administracyjnego (TERC) i zapisuje do bazy danych zastępując ewentualne wystąpienia tego 
        /// faktu z datami które skończyły się od stanu na podany w pliku XML.
        /// </summary>
        /// <returns>True jeżeli operacja powiodła się, False jeżeli nie</returns>
        public static bool UpdateFromServer(string url)
        {
            if (Conection.IsWWWSiteOnline(url))
            {
                string siteText = WebPage.DownloadString(url);
                using (System.IO.TextReader tr = new System.IO.StringReader(siteText))
                {
                    XDocument xmldoc = XDocument.Load(tr);

                    //Uaktualnianie dat zmiany nazw i stanową wzamian za wersje
                    XElement xe = xmldoc.Root.Element("catalog");
                    // The old rows are closed only when the file carries a catalog element with
                    // child elements and a date attribute. Otherwise new rows are added and the
                    // old ones stay open.
                    if (xe != null && xe.HasElements && xe.Attribute("date") != null)
                    {
                        XAttribute xa = xe.Attribute("date");
                        DateTime d;
                        if (xa != null && DateTime.TryParse(xa.Value, out d))
                        {
                            // Rows from earlier files whose end date lies beyond 3000-01-01 are
                            // treated as still open. They are closed on the day before the new
                            // file's date. For example, a file dated 2016-01-01 ends them on
                            // 2015-12-31, so the old and new versions never overlap in time. This
                            // must run before the inserts below, or the new rows would be closed
                            // too.
                            DB.BD.SExNonQuery(@"UPDATE terc SET aktywne_do ='" + Convertions.DateRToM(d.AddDays(-1)) + @"' WHERE stan_na < '" + Convertions.DateRToM(d) + @"' AND aktywne_do > '3000-01-01'");
                        }
                    }

                    //uaktualnianie TERC
                    foreach (XElement xe2 in xmldoc.Descendants("row"))
                    {
                        Terc terc = new Terc();
                        // Kod is built by appending the WOJ, POW, GMI and RODZ columns in document
                        // order. Kod starts as null, and += treats null as an empty string. Column
                        // order in the file therefore decides the code.
                        foreach (XElement xe3 in xe2.Descendants("col"))
                        {
                            if (xe3.HasAttributes)
                            {
                                // Only the first attribute's value is checked, and columns with
                                // unknown names are ignored.
                                switch (xe3.FirstAttribute.Value)
                                {
                                    case "WOJ":
                                    case "POW":
                                    case "GMI":
                                    case "RODZ":
                                        terc.Kod += xe3.Value;
                                        break;
                                    case "NAZWA":
                                        terc.Nazwa = xe3.Value;
                                        break;
                                    case "NAZDOD":
                                        terc.NazwaDod = xe3.Value;
                                        break;
                                    case "STAN_NA":
                                        // Convert.ToDateTime uses the current culture, so the date
                                        // format in the file must match it.
                                        terc.StanNa = Convert.ToDateTime(xe3.Value);
                                        break;
                                }
                            }
                        }
                        // Rows without any code columns are skipped; their Kod stays null.
                        if (terc.Kod != null && terc.Kod.Length > 0)
                        {
                            // A new row becomes active from the file's StanNa date and stays open
                            // until it is closed by a later import.
                            terc.AktywneOd = terc.StanNa;
                            terc.AktywneDo = DB.Vars.GetMaxDateTime();
                            terc.Save();
                        }
                    }
                }
                return true;
            }
            return false;
        }

        public static bool UpdateFromServer()
        {
            return UpdateFromServer(@"http://dictionaries.example/slowniki/TERC/TERC_01012016.xml");
        }

        /// <summary>
        /// Pobiera dane odpowiadające podanamu kodowi.
        /// </summary>
        /// <param name="kod">Kod do znalezienia. Musi być w formacie gg pp mm t</param>
        /// <returns>Pobrane dane lub NULL w przypadku niepowodzenia.</returns>
        public static List<Terc> GetByKod(string kod)
        {

            List<Terc> result = null;
            using (var sesion = FENLETEC.Classes.FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (sesion.BeginTransaction())
            {
                // Returns every historical version of the code, newest StanNa first.
                result = (List<Terc>)sesion.QueryOver<Terc>().Where(x => x.Kod == kod).OrderBy(x => x.StanNa).Desc.List();
            }
            return result;

        }

        /// <summary>
        /// Pobiera wpis dla podanego kodu i stanu na daną datę.
        /// </summary>
        /// <param name="kod">Kod w formacie "gg pp mm t". Gdzie gg-woj., pp-pow., mm-gm., t-typ</param>
        /// <param name="naDzien">Data określająca który stan jest potrzebny.</param>
        /// <returns>Pobrany wpis lub NULL jeżeli nie znaleziono.</returns>
        private static List<Terc> GetByKod(string kod, DateTime naDzien)
        {
            List<Terc> result = null;

            using (var sesion = FENLETEC.Classes.FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (sesion.BeginTransaction())
            {

                // Only versions active on naDzien are returned, with both ends of the range
                // inclusive.
                result = (List<Terc>)sesion.QueryOver<Terc>()
                                .Where(x => x.Kod == kod)
                                .And(x => x.AktywneDo >= naDzien)
                                .And(x => x.AktywneOd <= naDzien)
                                .OrderBy(x => x.StanNa).Desc.List();
            }
            return result;
        }

       
    }
}
