using System;

using FENLETEC.Classes.BasicData;
using MySql.Data.MySqlClient;
using System.Data;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// reprezentuje czynnosc
    /// </summary>
    public sealed class Czynnosc : IComparable
    {
        #region zmienne

        /// <summary>
        /// identyfikator czynnosci w bazie danych
        /// </summary>
        private long id = 0;

        /// <summary>
        /// identyfikator uslugodawcy prowadzacego rejestr
        /// </summary>
        private long idUslugodawcy = 0;

        /// <summary>
        /// identyfikator uslugodawcy robiacego czynnosc
        /// </summary>
        private long idZastUslugodawcy = 0;

        /// <summary>
        /// identyfikator referenta wykonujacego te czynnosc
        /// </summary>
        private long idReferentaCzy = 0;

        /// <summary>
        /// przypisany numer repertorium
        /// </summary>
        private NumerRepertorium numer = new NumerRepertorium();

        /// <summary>
        /// numer rodziny oplat
        /// </summary>
        private long rodzina = 0;

        /// <summary>
        /// data czynnosci - data jaka zostanie wpisana do tej czynnosci, a wiec na ktorej czesci zostanie pokazana
        /// </summary>
        private DateTime data = DateTime.Now;

        /// <summary>
        /// znacznik czasu - data LOGICZNA kiedy czynnsoc zostala przeprowadzona, bez niej nie wiemy o kolejni czynnosci, datownik czy czynnosci w ogole sie zgadzaja
        /// </summary>
        private DateTime znacznik = DateTime.Now;

        /// <summary>
        /// strony czynnosci, tekst po prawej stronie
        /// </summary>
        private string strony = "";

        /// <summary>
        /// tresc czynnosci, tekst po lewej stronie
        /// </summary>
        private string tresc = "";

        /// <summary>
        /// potwierdzenie odbioru, element signature
        /// </summary>
        private string potwierdzenie = "";

        /// <summary>
        /// wystawiona faktura
        /// </summary>
        private string faktura = "";

        /// <summary>
        /// uwagi dodatkowe zwiazane z czynnoscia
        /// </summary>
        private string uwagi;

        /// <summary>
        /// opis autora
        /// </summary>
        private string autor;

        /// <summary>
        /// komentarz programowy
        /// </summary>
        private string komentarz;

        /// <summary>
        /// status czynnosci
        /// </summary>
        private StatusCzynnosci.Typ status = StatusCzynnosci.Typ.DZISIEJSZY;

        /// <summary>
        /// tytul czynnosci, element signature
        /// </summary>
        private string tytul;

        /// <summary>
        /// Numer aktu utworzonego przy czynności
        /// </summary>
        private long akt = 0;

        //*** ANALIZA CZYNNOSCI ***

        private string analiza_uwagi;
        private string analiza_opis;
        private DateTime analiza_data;
        private long analiza_id_uslugodawcy;

        #endregion

        #region Waliosci

        public long IdCzynnosci
        {
            get { return id; }
            set { id = value; }
        }

        public long IdUslugodawcy
        {
            get { return idUslugodawcy; }
            set { idUslugodawcy = value; }
        }

        public long IdZastUslugodawcy
        {
            get { return idZastUslugodawcy; }
            set { idZastUslugodawcy = value; }
        }

        public long IdReferentaCzynnosci
        {
            get { return idReferentaCzy; }
            set { idReferentaCzy = value; }
        }

        public NumerRepertorium NumerRepertorium
        {
            get { return numer; }
            set { numer = value; }
        }

        public long RodzinaOplat
        {
            get { return rodzina; }
            set { rodzina = value; }
        }

        public DateTime Data
        {
            get { return data; }
            set { data = value; }
        }

        public DateTime ZnacznikCzasu
        {
            get { return znacznik; }
            set { znacznik = value; }
        }

        public string Strony
        {
            get { return strony; }
            set { strony = value; }
        }

        public string Tresc
        {
            get { return tresc; }
            set { tresc = value; }
        }

        public string PotwierdzenieOdbioru
        {
            get { return potwierdzenie; }
            set { potwierdzenie = value; }
        }

        public string DaneFaktury
        {
            get { return faktura; }
            set { faktura = value; }
        }

        public string Uwagi
        {
            get { return uwagi; }
            set { uwagi = value; }
        }

        public string Autor
        {
            get { return autor; }
            set { autor = value; }
        }

        public string Komentarz
        {
            get { return komentarz; }
            set { komentarz = value; }
        }

        public StatusCzynnosci.Typ Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Tytul
        {
            get { return tytul; }
            set { tytul = value; }
        }

        public long NumerAktu
        {
            get { return akt; }
            set { akt = value; }
        }

        public string AnalizaUwagi
        {
            get { return analiza_uwagi; }
            set { analiza_uwagi = value; }
        }

        public string AnalizaOpis
        {
            get { return analiza_opis; }
            set { analiza_opis = value; }
        }

        public DateTime AnalizaData
        {
            get { return analiza_data; }
            set { analiza_data = value; }
        }

        public long AnalizaUslugodawca
        {
            get { return analiza_id_uslugodawcy; }
            set { analiza_id_uslugodawcy = value; }
        }

        #endregion 

        #region Konstruktory

        /// <summary>
        /// All text fields start as empty strings, never null, and the status starts as DZISIEJSZY.
        /// DateTime.Now is evaluated once per argument, so data, znacznik and analizaData can
        /// differ by a few ticks.
        /// </summary>
        public Czynnosc() : this(  0,   0,   0,   0,   new NumerRepertorium(),   0,   DateTime.Now,   DateTime.Now,   "",   "",   "",   "",   "",   "",   "",   FENLETEC.Classes.BasicData.StatusCzynnosci.Typ.DZISIEJSZY,   "",   0,   "",   "",   DateTime.Now,   0) { }
        /// <summary>
        /// cconstruktor  z parametrami
        /// </summary>
        /// <param name="id">identyfikator czynnosci w bazie danych</param>
        /// <param name="idUslugodawcy">identyfikator uslugodawcy prowadzacego rejestr</param>
        /// <param name="idZastUslugodawcy">identyfikator uslugodawcy robiacego czynnosc</param>
        /// <param name="idReferentaCzy">identyfikator referenta wykonujacego te czynnosc</param>
        /// <param name="numer">przypisany numer repertorium</param>
        /// <param name="rodzina">numer rodziny oplat</param>
        /// <param name="data">data czynnosci - data jaka zostanie wpisana do tej czynnosci, a wiec na ktorej czesci zostanie pokazana</param>
        /// <param name="znacznik">znacznik czasu - data LOGICZNA kiedy czynnsoc zostala przeprowadzona, bez niej nie wiemy o kolejni czynnosci, datownik czy czynnosci w ogole sie zgadzaja</param>
        /// <param name="strony">strony czynnosci, tekst po prawej stronie</param>
        /// <param name="tresc">tresc czynnosci, tekst po lewej stronie</param>
        /// <param name="potwierdzenie">potwierdzenie odbioru, element signature</param>
        /// <param name="faktura">wystawiona faktura</param>
        /// <param name="uwagi">uwagi dodatkowe zwiazane z czynnoscia</param>
        /// <param name="autor">opis autora</param>
        /// <param name="komentarz">komentarz programowy</param>
        /// <param name="status">status czynnosci</param>
        /// <param name="tytul">tytul czynnosci, element signature</param>
        /// <param name="akt">numer aktu powstalego przy 'umowie'</param>
        /// <param name="analizaUwagi">uwagi analizy czynnosci</param>
        /// <param name="analizaOpis">opis analizy czynnosci</param>
        /// <param name="analizaData">data analizy czynnosci</param>
        /// <param name="analizaUslugodawca">identyfikator uslugodawcy analizujacego czynnosc</param>
        public Czynnosc(long id, long idUslugodawcy, long idZastUslugodawcy, long idReferentaCzy, NumerRepertorium numer, long rodzina, DateTime data,
            DateTime znacznik, string strony, string tresc, string potwierdzenie, string faktura, string uwagi, string autor, string komentarz, StatusCzynnosci.Typ status,
            string tytul, long akt, string analizaUwagi, string analizaOpis, DateTime analizaData, long analizaUslugodawca)
        {
            this.id = id;
            this.idUslugodawcy = idUslugodawcy;
            this.idZastUslugodawcy = idZastUslugodawcy;
            this.idReferentaCzy = idReferentaCzy;
            this.numer = numer;
            this.rodzina = rodzina;
            this.data = data;
            this.znacznik = znacznik;
            this.strony = strony;
            this.tresc = tresc;
            this.potwierdzenie = potwierdzenie;
            this.uwagi = uwagi;
            this.autor = autor;
            this.faktura = faktura;
            this.komentarz = komentarz;
            this.status = status;
            this.tytul = tytul;
            this.akt = akt;
            this.analiza_uwagi = analizaUwagi;
            this.analiza_opis = analizaOpis;
            this.analiza_data = analizaData;
            this.analiza_id_uslugodawcy = analizaUslugodawca;
        }

        /// <summary>
        /// konstruktor kopiujacy z mozliwoscia modyfikowania identyfikatora
        /// </summary>
        /// <param name="czynnosc">czynnosc bazowa</param>
        /// <param name="same">czy kopia ma byc identycznta czy nie</param>
        public Czynnosc(Czynnosc czynnosc, bool same) : this(czynnosc.id, czynnosc.idUslugodawcy,czynnosc.idZastUslugodawcy, czynnosc.idReferentaCzy,
            new NumerRepertorium(czynnosc.numer), czynnosc.rodzina, czynnosc.data, czynnosc.znacznik, czynnosc.strony, czynnosc.tresc, czynnosc.potwierdzenie, czynnosc.faktura, czynnosc.uwagi, czynnosc.autor, czynnosc.komentarz, czynnosc.status,
            czynnosc.tytul, czynnosc.akt, czynnosc.analiza_uwagi, czynnosc.analiza_opis, czynnosc.analiza_data, czynnosc.analiza_id_uslugodawcy)
        {          
            // The copy receives a NumerRepertorium newly constructed from the source's. Clearing
            // the id makes the Save(OstatnieId, ...) overloads treat the copy as a new record:
            // they give it a fresh id from last and replace the copied numer. The one-argument
            // copy constructor passes false, so a copy is new unless same is requested.
            if (!same) this.id = 0;
        }
        /// <summary>
        /// konstruktor kopiujacy
        /// </summary>
        /// <param name="czynnosc">czynnosc bazowa</param>
        public Czynnosc(Czynnosc czynnosc) : this(czynnosc, false) { }

        #endregion

        #region Metody

        /// <summary>
        /// porownywanie obiektow wzgledem identyfikatora czynnosci (wymagane do listy generycznej)
        /// </summary>
        /// <param name="obj">obiekt z ktorym porownuje</param>
        /// <returns>0 - gdy sa rowne, -1 gdy wiekszy, +1 gdy mniejszy</returns>
        public int CompareTo(object obj)
        {
            // Only another Czynnosc can be compared; null or any other type throws a plain
            // Exception.
            if (obj == null) throw new Exception("Czynnosc: Nie zainicjowana zmienna 'obj'");

            if (!(obj is Czynnosc)) throw new Exception("Czynnosc: Zmienna 'obj' nie jest typu 'Czynnosc'");

            Czynnosc aObj = (Czynnosc)obj;

            // Order is by id alone. Two unsaved objects (id 0) compare as 0 here, while Equals
            // never reports id 0 as equal.
            if (this.id == aObj.id) return 0;
            else if (this.id < aObj.id) return -1;

            return +1;
        }

        /// <summary>
        /// funkcja jest nadpisywana, poniewaz jest wymagana do tego do list generycznych; obiekty sa rowne, gdy maja ten sam niezerowy identyfikator
        /// </summary>
        /// <param name="obj">obiekt z ktorym porównywana jest ta instancja klasy</param>
        /// <returns>true - (ten sam niezerowy identyfikator), false - (w innym przeciwadku)</returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is Czynnosc)) return false;

            Czynnosc aObj = (Czynnosc)obj;
            // An object with id 0 equals nothing, itself included. For such an object a == a is
            // false, and List.Contains, IndexOf or Remove cannot find it.
            if (this.id == aObj.id && this.id != 0) return true;
            return false;
        }

        /// <summary>
        /// metoda nadpisywana, poniewa jest wymagana przy list genetycznych i słownikach, zwraca unikalny klucz. Jest on uzywany przez slowniki i kolekcje do szybkiego porownywania
        /// obiektow. Im wiecej zmiennych uczestniczy w zwracaniu klucza tym rownanie obiektow bedzie szybsze. Reguly okreslaja by nie zmieniac zmiennych stanowiacych kolejko
        /// sprwdzania dwu obiektow (dla kolekcji), poniewaz moze wystapic wyjatek klucz nie zostanie odnaleziony.
        /// </summary>
        /// <returns>klucz dla tej instancji</returns>
        public override int GetHashCode()
        {
            try
            {
                // The Save(OstatnieId, ...) overloads assign an id when it is 0, which changes
                // this hash. An unsaved object used as a dictionary key or HashSet entry is not
                // found there after saving.
                return Convert.ToInt32(this.id);
            }
            catch
            {
                // Convert.ToInt32 throws OverflowException outside the Int32 range. For example,
                // id 3000000000 (above 2147483647) hashes to 0, like every unsaved object. Equal
                // objects still share a hash.
                return 0;
            }
        }

        /// <summary>
        /// nadpisanie operatora == (wykorzystuje Equals(...)); dwa null sa sobie rowne
        /// </summary>
        /// <param name="a">obiekt na lewo od operatora</param>
        /// <param name="b">obiekt na prawo od operatora</param>
        /// <returns>true - (jezeli obiekty sa sobie rowne), false - (w innym przypadku)</returns>
        public static bool operator ==(Czynnosc a, Czynnosc b)
        {
            try
            {
                // The casts to object keep these null checks from calling this operator again. Two
                // nulls are equal; null and non-null are not.
                if ((object)a == null) return (object)b == null;
                return a.Equals(b);
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// nadpisanie operatora != (wykorzystuje Equals(...))
        /// </summary>
        /// <param name="a">obiekt na lewo od operatora</param>
        /// <param name="b">obiekt na prawo od operatora</param>
        /// <returns>true - (jezeli obiekty nie sa sobie rowne), false - (w innym przypadku)</returns>
        public static bool operator !=(Czynnosc a, Czynnosc b)
        {
            return !(a == b);
        }

        /// <summary>
        /// nadpisanie rozszerza funkcjonalnosc metody zwracajacej dane instancaji w postaci stringu
        /// </summary>
        /// <returns>zwraca dane instancaji w postaci stringu</returns>
        public override string ToString()
        {
            // Dates are shown to the day only, and the analysis fields are left out. numer goes
            // through its parameterless ToString, not the ToString(true) form that Save writes.
            return "Dane czynności:\n\n" +
            "Id czynności: " + this.id.ToString() + "\n" +
            "Id usługodawcy: " + this.idUslugodawcy.ToString() + "\n" +
            "Id zastępcy usługodawcy: " + this.idZastUslugodawcy.ToString() + "\n" +
            "Id referenta czynnosci: " + this.idReferentaCzy.ToString() + "\n" +
            "Numer repertorium: " + this.numer + "\n" +
            "Rodzina opłat: " + this.rodzina.ToString() + "\n" +
            "Data czynności: " + this.data.ToString("dd-MM-yyyy") + "\n" +
            "Znacznik czasu: " + this.znacznik.ToString("dd-MM-yyyy") + "\n" +
            "Strony: " + this.strony + "\n" +
            "Treść czynności: " + this.tresc + "\n" +
            "Potwierdzenie odbioru: " + this.potwierdzenie + "\n" +
            "Dane faktury: " + this.faktura + "\n" +
            "Uwagi: " + this.uwagi + "\n" +
            "Autor: " + this.autor + "\n" +
            "Komentarz: " + this.komentarz + "\n" +
            "Status: " + this.status + "\n" +
            "Tytuł: " + this.tytul + "\n" +
            "Numer aktu: " + this.akt.ToString();
        }

        #endregion

        #region Operacje na BD
        /// <summary>
        /// dodaje/modyfikuje obiekt w bazie danych
        /// </summary>
        /// <param name="last">ostatne id obiektow w bazie danych</param>
        public FENLETEC.DataBase.Queries Save(OstatnieId last)
        {
            try
            {
                // An id of 0 marks an unassigned record: id, repertory number and fee family are
                // taken from last. Each is read before its Update call, so this object gets the
                // values last held on entry.
                if (this.id == 0)
                {
                    this.id = last.IdCzynnosci;
                    // For example, NumerRepertorium 15 gives "15/" followed by the four-digit year
                    // of DataRepertorium. The year comes from last, not from this object's data.
                    this.numer = new NumerRepertorium(last.NumerRepertorium + "/" + last.DataRepertorium.Year.ToString());
                    this.rodzina = last.RodzinaOplat;

                    // last is changed here, while the queries are only being built, whether or not
                    // the returned queries are ever executed.
                    last.UpdateIdCzynnosci();
                    last.UpdateRodzinaOplat();

                    // A template returns before UpdateNumerRepertorium, so it uses up an id and a
                    // fee family but no repertory number. The numer set above stays on this object
                    // only; the stored number is built in SQL by SaveAsSzablon.
                    if (this.status == FENLETEC.Classes.BasicData.StatusCzynnosci.Typ.SZABLON) return SaveAsSzablon();

                    last.UpdateNumerRepertorium();
                    
                    return Save(true);
                }

                // This COUNT query runs against the database at once; only the returned insert or
                // update is deferred. An existing row is overwritten with every field of this
                // object.
                if (Convert.ToInt64(BD.SExQueryS("SELECT COUNT(*) FROM czynnosc WHERE id_czynnosci = " + this.id.ToString())) > 0)
                {
                    return Save(false);
                }
                else
                {
                    // An id set by the caller but absent from the table is inserted under that id
                    // with its own numer, yet always with a new fee family from last.
                    this.rodzina = last.RodzinaOplat;
                    last.UpdateRodzinaOplat();

                    return Save(true);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// dodaje/modyfikuje obiekt w bazie danych; uzywana gdy rodzina oplat hz jest brana z bazy a nie z ostatnich identyfikatorow zmiennych
        /// </summary>
        /// <param name="last">ostatne id obiektow w bazie danych</param>
        /// <param name="rodzinaOplat">numer rodziny oplat do ktorej nalezy czynnosc</param>
        public FENLETEC.DataBase.Queries Save(OstatnieId last, long rodzinaOplat)
        {
            try
            {
                // The given fee family replaces the object's own in every branch, updates of
                // existing rows included. last.RodzinaOplat is neither read nor advanced.
                rodzina = rodzinaOplat;

                if (this.id == 0)
                {
                    this.id = last.IdCzynnosci;
                    this.numer = new NumerRepertorium(last.NumerRepertorium + "/" + last.DataRepertorium.Year.ToString());
                    last.UpdateIdCzynnosci();
                    last.UpdateNumerRepertorium();

                    // Status is not checked in this overload, so a SZABLON goes through the
                    // ordinary insert with a regular repertory number.
                    return Save(true);
                }

                if (Convert.ToInt64(BD.SExQueryS("SELECT COUNT(*) FROM czynnosc WHERE id_czynnosci = " + this.id.ToString())) > 0)
                {
                    return Save(false);
                }
                else
                {
                    return Save(true);
                }
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// dodaje/modyfikuje obiekt w bazie danych; uzywana jest tylko podczas tworzenia kopii zapasowej
        /// </summary>
        /// <param name="last">ostane id obiektow w bazie danych</param>
        /// <param name="numerRepertorium">numer repertorium</param>
        public FENLETEC.DataBase.Queries Save(OstatnieId last, string numerRepertorium)
        {
            try
            {
                if (this.id == 0)
                {
                    this.id = last.IdCzynnosci;
                    // The repertory number is taken from the argument as given, and
                    // UpdateNumerRepertorium is not called on this path.
                    this.numer = new NumerRepertorium(numerRepertorium);
                    this.rodzina = last.RodzinaOplat;

                    last.UpdateIdCzynnosci();
                    last.UpdateRodzinaOplat();

                    return Save(true);
                }
                // A nonzero id always yields an UPDATE with no existence check; if no such row
                // exists, the statement changes nothing.
                return Save(false);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// dodaje/modyfikuje obiekt w bazie danych
        /// </summary>
        /// <param name="insert">true (dodaje), false (modyfikuje)</param>
        public FENLETEC.DataBase.Queries Save(bool insert)
        {
            // The INSERT names no columns, so its 22 values must follow the table's column order
            // exactly. Here they follow the constructor's parameter order, as in SaveAsSzablon,
            // and adding, removing or reordering a table column breaks both. Every value, numbers
            // included, is sent quoted. status is stored as its enum name, for example SZABLON,
            // which SaveAsSzablon filters on and Create parses back, so renaming a member changes
            // stored data. The UPDATE never touches id_czynnosci, and its column names must match
            // those Create reads.
            if (insert) return new FENLETEC.DataBase.Queries("INSERT INTO Czynnosc VALUES (" +
                    "'" + id.ToString() + "'" + "," +
                    "'" + idUslugodawcy.ToString() + "'" + "," +
                    "'" + idZastUslugodawcy.ToString() + "'" + "," +
                    "'" + idReferentaCzy.ToString() + "'" + "," +                    
                    "'" + Convertions.StringToMysqlString(numer.ToString(true)) + "'" + "," +
                    "'" + rodzina.ToString() + "'" + "," +
                    "'" + Convertions.DateRToM(data) + "'" + "," +
                    "'" + Convertions.DateRToM(znacznik) + "'" + "," +
                    "'" + Convertions.StringToMysqlString(strony) + "'" + "," +
                    "'" + Convertions.StringToMysqlString(tresc) + "'" + "," +
                    "'" + Convertions.StringToMysqlString(potwierdzenie) + "'" + "," +
                    "'" + Convertions.StringToMysqlString(faktura) + "'" + "," +
                    "'" + Convertions.StringToMysqlString(uwagi) + "'" + "," +
                    "'" + Convertions.StringToMysqlString(autor) + "'" + "," +
                    "'" + Convertions.StringToMysqlString(komentarz) + "'" + "," +
                    "'" + status.ToString() + "'" + "," +
                    "'" + Convertions.StringToMysqlString(tytul) + "'" + "," +
                    "'" + akt.ToString() + "'" + "," +
                    "'" + Convertions.StringToMysqlString(analiza_uwagi) + "'" + "," +
                    "'" + Convertions.StringToMysqlString(analiza_opis) + "'" + "," +
                    "'" + Convertions.DateRToM(analiza_data) + "'" + "," +
                    "'" + analiza_id_uslugodawcy.ToString() + "'" + ")");

                else return new FENLETEC.DataBase.Queries("UPDATE Czynnosc SET " +
                    "id_uslugodawcy='" + idUslugodawcy.ToString() + "'" + "," +
                    "id_zast_not='" + idZastUslugodawcy.ToString() + "'" + "," +
                    "id_ref_czy='" + idReferentaCzy.ToString() + "'" + "," +
                    "numer_repertorium='" + Convertions.StringToMysqlString(numer.ToString(true)) + "'" + "," +
                    "rodzina_oplat='" + rodzina.ToString() + "'" + "," +
                    "data='" + Convertions.DateRToM(data) + "'" + "," +
                    "znacznik_czasu='" + Convertions.DateRToM(znacznik) + "'" + "," +
                    "strony='" + Convertions.StringToMysqlString(strony) + "'" + "," +
                    "tresc='" + Convertions.StringToMysqlString(tresc) + "'" + "," +
                    "potwierdzenie_odbioru='" + Convertions.StringToMysqlString(potwierdzenie) + "'" + "," +
                    "dane_faktury='" + Convertions.StringToMysqlString(faktura) + "'" + "," +
                    "uwagi='" + Convertions.StringToMysqlString(uwagi) + "'" + "," +
                    "autor='" + Convertions.StringToMysqlString(autor) + "'" + "," +
                    "komentarz='" + Convertions.StringToMysqlString(komentarz) + "'" + "," +
                    "status='" + status.ToString() + "'" + "," +
                    "tytul='" + Convertions.StringToMysqlString(tytul) + "'" + "," +
                    "numer_aktu='" + akt.ToString() + "'" + "," +
                    "analiza_uwagi='" + Convertions.StringToMysqlString(analiza_uwagi) + "'" + "," +
                    "analiza_opis='" + Convertions.StringToMysqlString(analiza_opis) + "'" + "," +
                    "analiza_data='" + Convertions.DateRToM(analiza_data) + "'" + "," +
                    "analiza_id_uslugodawcy='" + analiza_id_uslugodawcy.ToString() + "'" +
                    " WHERE id_czynnosci='" + id.ToString() + "'");
        }

        /// <summary>
        /// zapisuje czynnosc jako szablon, jest to czynnosc o identyfikatorze 0  i jednym rodzicu, wiec konieczne jest stworzenie kopii an potrzeby
        /// zapisania identyfikatora do tablic relacyjnych
        /// </summary>
        public FENLETEC.DataBase.Queries  SaveAsSzablon()
        {
            // Both statements share the MySQL user variable @max_numer, so they must run in this
            // order on the same connection.
            FENLETEC.DataBase.Queries zapytania = new FENLETEC.DataBase.Queries();
            // SUBSTRING from position 8 skips the seven letters of "Szablon". For example,
            // 'Szablon12' gives '12', which is padded to '000000000012', so the string MAX orders
            // like numbers of up to 12 digits; +1 then yields 13. With no templates, IFNULL gives
            // 1, so the first template is Szablon1. Only rows with status SZABLON count.
            zapytania.Add("SELECT @max_numer:=IFNULL(MAX(LPAD(SUBSTRING(numer_repertorium,8),12,'0'))+1,1) FROM czynnosc WHERE status='SZABLON'");

            // this.id is inserted as is; when coming from Save(OstatnieId) it was already taken
            // from last. this.numer is not used: the stored number is "Szablon" followed by
            // @max_numer, for example Szablon13.
            zapytania.Add("INSERT INTO Czynnosc VALUES ('" + 
                     this.id.ToString()  + "','" +
                     this.idUslugodawcy.ToString() + "','" +
                     this.idZastUslugodawcy.ToString() + "','" +
                     this.idReferentaCzy.ToString() + "'," +                     
                     "CONCAT('Szablon',@max_numer),'" +
                     this.rodzina.ToString() + "','" +
                     Convertions.DateRToM(this.data) + "','" +
                     Convertions.DateRToM(this.znacznik) + "','" +
                     MySqlHelper.EscapeString(this.strony) + "','" +
                     MySqlHelper.EscapeString(this.tresc) + "','" +
                     MySqlHelper.EscapeString(this.potwierdzenie) + "','" +
                     Convertions.StringToMysqlString(this.faktura) + "','" +
                     MySqlHelper.EscapeString(this.uwagi) + "','" +
                     MySqlHelper.EscapeString(this.autor) + "','" +
                     MySqlHelper.EscapeString(this.komentarz) + "','" +
                     this.status.ToString() + "','" +
                     MySqlHelper.EscapeString(this.tytul) + "','" +
                     this.akt.ToString() + "','" +
                     Convertions.StringToMysqlString(analiza_uwagi) +  "', '" +
                     Convertions.StringToMysqlString(analiza_opis) + "', '" +
                     Convertions.DateRToM(analiza_data) + "', '" +
                     analiza_id_uslugodawcy.ToString() + "' )");

            return zapytania;

        }
        #endregion

        #region Factory

        public static Czynnosc Create(DataRow reader)
        {
            try
            {
                // Column names must match the query that produced the row. A NULL column turns
                // into "" through ToString, so Convert.ToInt64 throws FormatException for a NULL
                // numeric column, while NULL text becomes an empty string.
                return new Czynnosc(
                    Convert.ToInt64(reader["id_czynnosci"].ToString()),
                    Convert.ToInt64(reader["id_uslugodawcy"].ToString()),
                    Convert.ToInt64(reader["id_zast_not"].ToString()),
                    Convert.ToInt64(reader["id_ref_czy"].ToString()),
                    NumerRepertorium.Create(reader["numer_repertorium"].ToString()),
                    Convert.ToInt64(reader["rodzina_oplat"].ToString()),
                    Convertions.DateMToR(reader["data"].ToString()),
                    Convertions.DateMToR(reader["znacznik_czasu"].ToString()),
                    reader["strony"].ToString(),
                    reader["tresc"].ToString(),
                    reader["potwierdzenie_odbioru"].ToString(),
                    reader["dane_faktury"].ToString(),
                    reader["uwagi"].ToString(),
                    reader["autor"].ToString(),
                    reader["komentarz"].ToString(),
                    StatusCzynnosci.Create(reader["status"].ToString()),
                    reader["tytul"].ToString(),
                    Convert.ToInt64(reader["numer_aktu"].ToString()),
                    reader["analiza_uwagi"].ToString(),
                    reader["analiza_opis"].ToString(),
                    Convertions.DateMToR(reader["analiza_data"].ToString()),
                    Convert.ToInt64(reader["analiza_id_uslugodawcy"].ToString()));
                   
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
