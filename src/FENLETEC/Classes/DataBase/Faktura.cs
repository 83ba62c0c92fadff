using System;

using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Reprezentuje uproszczona fakture w bazie (uproszczona, poniewaz cale dane znajduja sie w pliku XML)
    /// </summary>
    public sealed class Faktura : IComparable
    {
        /// <summary>
        /// identyfikator faktury w bazie danych
        /// </summary>
        private long id = 0;

        /// <summary>
        /// przypisany numer faktury
        /// </summary>
        private string numer = "";

        /// <summary>
        /// identyfikator uslugodawcy wystawiajacego fakture
        /// </summary>
        private long idUslugodawcy = 0;

        /// <summary>
        /// identyfikator klienta
        /// </summary>
        private long idKlienta = 0;

        /// <summary>
        /// data czynnosci, ktorej dotyczy faktura
        /// </summary>
        private DateTime dataCzynnosci = DateTime.Now;

        /// <summary>
        /// data faktury
        /// </summary>
        private DateTime dataFaktury = DateTime.Now;

        /// <summary>
        /// znacznik czasu tej faktury
        /// </summary>
        private DateTime znacznikCzasu = DateTime.Now;

        /// <summary>
        /// forma zaplaty
        /// </summary>
        private string formaZaplaty = "";

        /// <summary>
        /// wlasciwosc: przypisany numer faktury
        /// </summary>
        public string NumerFaktury
        {
            get { return numer; }
            set { numer = value; }
        }

        /// <summary>
        /// wlasciwosc: identyfikator uslugodawcy wystawiajacego fakture
        /// </summary>
        public long IdUslugodawcy
        {
            get { return idUslugodawcy; }
            set { idUslugodawcy = value; }
        }

        /// <summary>
        /// wlasciwosc: identyfikator klienta
        /// </summary>
        public long IdKlienta
        {
            get { return idKlienta; }
            set { idKlienta = value; }
        }

        /// <summary>
        /// wlasciwosc: data czynnosci, ktorej dotyczy faktura
        /// </summary>
        public DateTime DataCzynnosci
        {
            get { return dataCzynnosci; }
            set { dataCzynnosci = value; }
        }

        /// <summary>
        /// wlasciwosc: data faktury
        /// </summary>
        public DateTime DataFaktury
        {
            get { return dataFaktury; }
            set { dataFaktury = value; }
        }

        /// <summary>
        /// wlasciwosc: znacznik czasu tej faktury
        /// </summary>
        public DateTime ZnacznikCzasu
        {
            get { return znacznikCzasu; }
            set { znacznikCzasu = value; }
        }

        /// <summary>
        /// wlasciwosc: forma zaplaty
        /// </summary>
        public string FormaZaplaty
        {
            get { return formaZaplaty; }
            set { formaZaplaty = value; }
        }

        #region Konstruktory

        /// <summary>
        /// konstruktor domyslny
        /// </summary>
        public Faktura()
            : this(0, "", 0, 0, DateTime.Now, DateTime.Now, DateTime.Now, "")
        {

        }

        /// <summary>
        /// konstruktor z parametrami
        /// </summary>
        /// <param name="id">identyfikator faktury w bazie danych</param>
        /// <param name="numer">przypisany numer faktury</param>
        /// <param name="idUslugodawcy">identyfikator uslugodawcy wystawiajacego fakture</param>
        /// <param name="idKlienta">identyfikator klienta</param>
        /// <param name="dataCzynnosci">data czynnosci, ktorej dotyczy faktura</param>
        /// <param name="dataFaktury">data faktury</param>
        /// <param name="znacznikCzasu">znacznik czasu tej faktury</param>
        /// <param name="formaZaplaty">forma zaplaty</param>
        public Faktura(long id, string numer, long idUslugodawcy, long idKlienta,
            DateTime dataCzynnosci, DateTime dataFaktury, DateTime znacznikCzasu, string formaZaplaty)
        {
            this.id = id;
            this.numer = numer;
            this.idUslugodawcy = idUslugodawcy;
            this.idKlienta = idKlienta;
            this.dataCzynnosci = dataCzynnosci;
            this.dataFaktury = dataFaktury;
            this.znacznikCzasu = znacznikCzasu;
            this.formaZaplaty = formaZaplaty;
        }

        /// <summary>
        /// konstruktor kopiuja
        /// </summary>
        /// <param name="faktura">obiekt z ktorego ma zostac utworzony nowy obiekt</param>
        /// <param name="same"> true (fakura jest dokladnie taka sama), false (id_faktury = 0, numer_faktury = "")</param>
        public Faktura(Faktura faktura, bool same)
        {
            // With same false, the copy gets id 0 and an empty number, so Save(OstatnieId) inserts
            // it as a new invoice numbered from last. Every other field is copied.
            if (same)
            {
                this.id = faktura.id;
                this.numer = faktura.numer;
            }
            else
            {
                this.id = 0;
                this.numer = "";
            }            

            this.idUslugodawcy = faktura.idUslugodawcy;
            this.idKlienta = faktura.idKlienta;
            this.dataCzynnosci = faktura.dataCzynnosci;
            this.dataFaktury = faktura.dataFaktury;
            this.znacznikCzasu = faktura.znacznikCzasu;
            this.formaZaplaty = faktura.formaZaplaty;
        }

        /// <summary>
        /// konstruktor kopiuja, różni sie tym od poprzedniego, ze nie posiada parametru okreslajacego czy identyfikator i numer faktury sa kopiowane, czy nie
        /// </summary>
        /// <param name="faktura">obiekt z ktorego ma zostac utworzony nowy obiekt</param>
        public Faktura(Faktura faktura) : this(faktura,false) { }

        #endregion 

        #region Metody

        /// <summary>
        /// porownywanie obiektow wzgledem identyfikatora faktury (wymagane do listy generycznej)
        /// </summary>
        /// <param name="obj">obiekt z ktorym porownuje</param>
        /// <returns>0 - gdy sa rowne, -1 gdy wiekszy, +1 gdy mniejszy</returns>
        public int CompareTo(object obj)
        {
            // Only another Faktura can be compared; null or any other type throws a plain
            // Exception.
            if (obj == null) throw new Exception("Faktura: Nie zainicjowana zmienna 'obj'");

            if (!(obj is Faktura)) throw new Exception("Faktura: Zmienna 'obj' nie jest typu 'Faktura'");

            Faktura aObj = (Faktura)obj;

            // Order is by id alone; two unsaved invoices (id 0) compare as 0, although Equals
            // never treats id 0 as equal.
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
            if (!(obj is Faktura)) return false;

            Faktura aObj = (Faktura)obj;
            // An invoice with id 0 equals nothing, itself included, so list lookups cannot find it
            // and a == a is false for it. Save(OstatnieId) leaves id at 0, so this still holds
            // after inserting.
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
                return Convert.ToInt32(this.id);
            }
            catch
            {
                // Reached for ids outside the Int32 range; for example, id 3000000000 hashes to 0,
                // like every unsaved invoice.
                return 0;
            }
        }

        /// <summary>
        /// nadpisanie operatora == (wykorzystuje Equals(...)); dwa null sa sobie rowne
        /// </summary>
        /// <param name="a">obiekt na lewo od operatora</param>
        /// <param name="b">obiekt na prawo od operatora</param>
        /// <returns>true - (jezeli obiekty sa sobie rowne), false - (w innym przypadku)</returns>
        public static bool operator ==(Faktura a, Faktura b)
        {
            try
            {
                // The casts to object keep these null checks from calling this operator again; two
                // nulls are equal.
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
        public static bool operator !=(Faktura a, Faktura b)
        {
            return !(a == b);
        }

        /// <summary>
        /// nadpisanie rozszerza funkcjonalnosc metody zwracajacej dane instancaji w postaci stringu
        /// </summary>
        /// <returns>zwraca dane instancaji w postaci stringu</returns>
        public override string ToString()
        {
            // Dates are shown to the day only.
            return "Dane faktury:\n\n" +
            "Id faktury: " + this.id.ToString() + "\n" +
            "Numer faktury: " + this.numer + "\n" +
            "Id usługodawcy: " + this.idUslugodawcy.ToString() + "\n" +
            "Id klienta: " + this.idKlienta.ToString() + "\n" +
            "Data czynności notarialnej: " + this.dataCzynnosci.ToString("dd-MM-yyyy") + "\n" +
            "Data faktury: " + this.dataFaktury.ToString("dd-MM-yyyy") + "\n" +
            "Znacznik czasu faktury: " + this.znacznikCzasu.ToString("dd-MM-yyyy") + "\n" +
            "Forma zapłaty: " + this.formaZaplaty;
        }

        #endregion Metody

        #region Operacje na BD
        /// <summary>
        /// dodaje/modyfikuje obiekt w bazie danych
        /// </summary>
        /// <param name="last">ostatne id obiektow w bazie danych</param>
        public FENLETEC.DataBase.Queries Save(OstatnieId last)
        {
            // Only a zero id gets a number. For example, NumerFaktury 7 gives "7/" plus the year
            // of last.DataRepertorium, not of dataFaktury. The number is read before
            // UpdateNumerFaktury, which runs while the query is only being built. A nonzero id
            // always becomes an UPDATE with no check that the row exists.
            if (this.id == 0)
            {
                numer = last.NumerFaktury + "/" + last.DataRepertorium.Year.ToString();
                last.UpdateNumerFaktury();

                // this.id stays 0 after this, so calling Save again on the same object builds
                // another INSERT and takes another number from last.
                return Save(true);
            }
            else return Save(false);
        }
        /// <summary>
        /// dodaje/modyfikuje obiekt w bazie danych
        /// </summary>
        /// <param name="insert">true (dodaje), false (modyfikuje)</param>
        private FENLETEC.DataBase.Queries Save(bool insert)
        {
            // id_faktury is sent as an empty string, never this.id. znacznikCzasu is written to
            // data_platnosci, which Create(long) reads back under the alias znacznik_czasu; a
            // rename on either side must be matched on the other.
            if (insert) return new FENLETEC.DataBase.Queries("INSERT INTO Faktura (id_faktury, numer_faktury, id_uslugodawcy, id_klienta, data_czynnosci, data_faktury, data_platnosci, forma_zaplaty) VALUES(" +
                                "'" + "" + "'" + "," +
                                "'" + Convertions.StringToMysqlString(numer) + "'" + "," +
                                "'" + idUslugodawcy.ToString() + "'" + "," +
                                "'" + idKlienta.ToString() + "'" + "," +
                                "'" + Convertions.DateRToM(dataCzynnosci) + "'" + "," +
                                "'" + Convertions.DateRToM(dataFaktury) + "'" + "," +
                                "'" + Convertions.DateRToM(znacznikCzasu) + "'" + "," +
                                "'" + MySqlHelper.EscapeString(formaZaplaty) + "'" + ")");

            else return new FENLETEC.DataBase.Queries("UPDATE Faktura SET " +
                                "numer_faktury='" + Convertions.StringToMysqlString(numer) + "'" + "," +
                                "id_uslugodawcy='" + idUslugodawcy.ToString() + "'" + "," +
                                "id_klienta='" + idKlienta.ToString() + "'" + "," +
                                "data_czynnosci='" + Convertions.DateRToM(dataCzynnosci) + "'" + "," +
                                "data_faktury='" + Convertions.DateRToM(dataFaktury) + "'" + "," +
                                "data_platnosci='" + Convertions.DateRToM(znacznikCzasu) + "'" + "," +
                                "forma_zaplaty='" + MySqlHelper.EscapeString(formaZaplaty) + "'" +
                                " WHERE id_faktury='" + id + "'");
        }

        #endregion

        #region Factory

        /// <summary>
        /// tworzy instancje obiektu faktura na podstawie danych z kwerendy z bazy danych
        /// </summary>
        /// <param name="row">kwerenda bazodanowa</param>
        public static Faktura Create(DataRow row)
        {
            try
            {
                // This reads znacznik_czasu, so any query feeding it must alias data_platnosci as
                // Create(long) does. A NULL numeric column becomes "" and makes Convert.ToInt64
                // throw FormatException.
                return new Faktura(
                    Convert.ToInt64(row["id_faktury"].ToString()),
                    row["numer_faktury"].ToString(),
                    Convert.ToInt64(row["id_uslugodawcy"].ToString()),
                    Convert.ToInt64(row["id_klienta"].ToString()),
                    Convertions.DateMToR(row["data_czynnosci"].ToString()),
                    Convertions.DateMToR(row["data_faktury"].ToString()),
                    Convertions.DateMToR(row["znacznik_czasu"].ToString()),
                    row["forma_zaplaty"].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// tworzy instancje obiektu faktura na podstawie danych z kwerendy z bazy danych
        /// </summary>
        /// <param name="id">identyfikator faktury</param>
        public static Faktura Create(long id)
        {
            try
            {
                DataTable dt = DB.BD.SExQueryDT("SELECT id_faktury, numer_faktury, id_uslugodawcy, id_klienta, data_czynnosci, data_faktury, data_platnosci AS znacznik_czasu, forma_zaplaty FROM Faktura WHERE id_faktury='" + id.ToString() + "'");
                if (dt.Rows.Count > 0) return Faktura.Create(dt.Rows[0]);
                // No matching row gives a default invoice with an empty number, zero ids and
                // current dates rather than null.
                return new Faktura();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }
}
