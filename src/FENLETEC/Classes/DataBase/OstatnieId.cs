using System.Data;
using System;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Klasa reprezentujaca dane tabeli LastId.
    /// </summary>
    public sealed class OstatnieId
    {
        private long czynnosc;
        private long oplata;

        private long repertorium;
        private long akt;
        private long faktura;
        private long rodzina;

        private long klient;

        private long klientArchiwum;

        private long klientKasy;
        private long zalacznik;
        private long karta;

        private DateTime data;

        /// <summary>
        /// Set while this object holds the server's named lock on the counters (LockTable); it
        /// also requires Load to run before any counter is increased.
        /// </summary>
        private bool locked;

        /// <summary>
        /// Id ostatniej czynnosci
        /// </summary>
        public long IdCzynnosci
        {
            get
            {
                return this.czynnosc;
            }

            set
            {
                this.czynnosc = value;
            }
        }

        /// <summary>
        /// Id ostatniej opłaty
        /// </summary>
        public long IdOplaty
        {
            get
            {
                return this.oplata;
            }

            set
            {
                this.oplata = value;
            }
        }

        /// <summary>
        /// Id ostatniego klienta
        /// </summary>
        public long IdKlienta
        {
            get
            {
                return this.klient;
            }

            set
            {
                this.klient = value;
            }
        }

        /// <summary>
        /// Id ostatniego klienta w archiwum
        /// </summary>
        public long IdKlientaArchiwum
        {
            get
            {
                return this.klientArchiwum;
            }

            set
            {
                this.klientArchiwum = value;
            }
        }

        /// <summary>
        /// Id ostatniego klienta kasy
        /// </summary>
        public long IdKlientaKasy
        {
            get
            {
                return this.klientKasy;
            }

            set
            {
                this.klientKasy = value;
            }
        }

        /// <summary>
        /// Id ostatniego załącznika
        /// </summary>
        public long IdZalacznika
        {
            get
            {
                return this.zalacznik;
            }

            set
            {
                this.zalacznik = value;
            }
        }

        /// <summary>
        /// Id ostatniej karty transakcji
        /// </summary>
        public long IdKarty
        {
            get
            {
                return this.karta;
            }

            set
            {
                this.karta = value;
            }
        }

        /// <summary>
        /// Numer ostatniego repertorium
        /// </summary>
        public long NumerRepertorium
        {
            get
            {
                return this.repertorium;
            }

            set
            {
                this.repertorium = value;
            }
        }

        /// <summary>
        /// Numer ostatniego aktu
        /// </summary>
        public long NumerAktu
        {
            get
            {
                return this.akt;
            }

            set
            {
                this.akt = value;
            }
        }

        /// <summary>
        /// Numer ostatniej faktury
        /// </summary>
        public long NumerFaktury
        {
            get
            {
                return this.faktura;
            }

            set
            {
                this.faktura = value;
            }
        }

        /// <summary>
        /// Numer ostatniej rodziny opłat
        /// </summary>
        public long RodzinaOplat
        {
            get
            {
                return this.rodzina;
            }

            set
            {
                this.rodzina = value;
            }
        }

        /// <summary>
        /// Data ostaniego repertorium
        /// </summary>
        public DateTime DataRepertorium
        {
            get
            {
                return this.data;
            }

            set
            {
                this.data = value;
            }
        }

        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        public OstatnieId()
        {
            this.czynnosc = 0;
            this.oplata = 0;
            this.klient = 0;
            this.klientArchiwum = 0;

            this.repertorium = 0;
            this.akt = 0;
            this.faktura = 0;
            this.rodzina = 0;

            this.data = DateTime.Now;
            this.locked = false;
        }

        /// <summary>
        /// Konstruktor parametryczny.
        /// </summary>
        /// <param name="czynnosc">id ostatniej czynności</param>
        /// <param name="oplata">id ostatniej opłaty</param>
        /// <param name="klient">id ostatniego klienta</param> 
        /// <param name="klientArchiwum">id ostatniego klienta w archiwum</param> 
        /// <param name="repertorium">ostatni numer repertorium</param>
        /// <param name="akt">ostatni numer aktu</param>
        /// <param name="faktura">ostatni numer faktury</param>
        /// <param name="rodzina">ostatni numer rodziny</param>
        /// <param name="data">ostatnia data repertorium</param>
        public OstatnieId(long czynnosc, long oplata, long klient, long klientArchiwum, long repertorium, long akt, long faktura, long rodzina, DateTime data)
        {
            this.czynnosc = czynnosc;
            this.oplata = oplata;
            this.klient = klient;
            this.klientArchiwum = klientArchiwum;

            this.repertorium = repertorium;
            this.akt = akt;
            this.faktura = faktura;
            this.rodzina = rodzina;

            this.data = data;
            this.locked = false;
        }

        /// <summary>
        /// Konstruktor kopiujący.
        /// </summary>
        /// <param name="last">obiekt tekuzący indeksów</param>
        public OstatnieId(OstatnieId last)
        {
            this.czynnosc = last.czynnosc;
            this.oplata = last.oplata;
            this.klient = last.klient;
            this.klientArchiwum = last.klientArchiwum;
            this.klientKasy = last.klientKasy;
            this.zalacznik = last.zalacznik;
            this.karta = last.karta;

            this.repertorium = last.repertorium;
            this.akt = last.akt;
            this.faktura = last.faktura;
            this.rodzina = last.rodzina;

            this.data = last.data;
            this.locked = false;
        }

        /// <summary>
        /// Uaktualnia id czynności
        /// </summary>
        public void UpdateIdCzynnosci()
        {
            // Each Update method requires Load to run first, since that is what sets the flag.
            if (!this.locked)
                throw new Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            this.czynnosc++;
        }

        /// <summary>
        /// Uaktualnia id opłaty
        /// </summary>
        public void UpdateIdOplaty()
        {
            if (!this.locked)
                throw new Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            this.oplata++;
        }

        /// <summary>
        /// Uaktualnia id klienta
        /// </summary>
        public void UpdateIdKlienta()
        {
            if (!this.locked)
                throw new Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            this.klient++;
        }

        /// <summary>
        /// Uaktualnia id klienta w archiwum
        /// </summary>
        public void UpdateIdKlientaArchiwum()
        {
            if (!this.locked)
                throw new Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            this.klientArchiwum++;
        }

        /// <summary>
        /// Uaktualnia numer repertorium
        /// </summary>
        public void UpdateNumerRepertorium()
        {
            if (!this.locked)
                throw new Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            this.repertorium++;
        }

        /// <summary>
        /// Uaktualnia numer aktu
        /// </summary>
        public void UpdateNumerAktu()
        {
            if (!this.locked)
                throw new Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            this.akt++;
        }

        /// <summary>
        /// Uaktualnia numer faktury
        /// </summary>
        public void UpdateNumerFaktury()
        {
            if (!this.locked)
                throw new Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            this.faktura++;
        }

        /// <summary>
        /// Uaktualnia numer prodziny opłat
        /// </summary>
        public void UpdateRodzinaOplat()
        {
            if (!this.locked)
                throw new Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            this.rodzina++;
        }

        /// <summary>
        /// Uaktualnia datę repertorium
        /// </summary>
        public void UpdateDataRepertorium()
        {
            if (!this.locked)
                throw new Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");

            DateTime data_old = this.data;

            this.data = this.data.AddDays(1);

            // When the next day falls in a new year, the register, deed and invoice numbers
            // restart at 1. The family, operation, fee and client ids keep counting.
            if (data_old.Year < this.data.Year)
            {
                this.repertorium = 1;
                this.akt = 1;
                this.faktura = 1;
            }
        }

        /// <summary>
        /// Metoda załadowuje indeksy
        /// </summary>
        public void Load()
        {
            try
            {
                this.LockTable();

                // Uzyskanie ostatnich wartosci id
                DataTable dtIndeksy = BD.SExQueryDT("SELECT id_czynnosci, id_oplaty, id_klienta, id_klienta_archiwum, id_klienta_kasy, id_zalacznika, numer_repertorium, numer_aktu, numer_faktury, id_karty, rodzina_oplat, data_repertorium FROM Ostatnie_id");

                // With no row in the table, the counters keep their values from the constructor.
                if (dtIndeksy.Rows.Count > 0)
                {
                    this.czynnosc = Convert.ToInt64(dtIndeksy.Rows[0]["id_czynnosci"].ToString());
                    // The table is read as one row; only the first row is used.
                    this.oplata = Convert.ToInt64(dtIndeksy.Rows[0]["id_oplaty"].ToString());
                    this.klient = Convert.ToInt64(dtIndeksy.Rows[0]["id_klienta"].ToString());
                    this.klientArchiwum = Convert.ToInt64(dtIndeksy.Rows[0]["id_klienta_archiwum"].ToString());
                    this.klientKasy = Convert.ToInt64(dtIndeksy.Rows[0]["id_klienta_kasy"].ToString());
                    this.zalacznik = Convert.ToInt64(dtIndeksy.Rows[0]["id_zalacznika"].ToString());
                    this.karta = Convert.ToInt64(dtIndeksy.Rows[0]["id_karty"].ToString());

                    this.repertorium = Convert.ToInt64(dtIndeksy.Rows[0]["numer_repertorium"].ToString());
                    this.akt = Convert.ToInt64(dtIndeksy.Rows[0]["numer_aktu"].ToString());
                    this.faktura = Convert.ToInt64(dtIndeksy.Rows[0]["numer_faktury"].ToString());
                    this.rodzina = Convert.ToInt64(dtIndeksy.Rows[0]["rodzina_oplat"].ToString());

                    this.data = Convertions.DateMToR(dtIndeksy.Rows[0]["data_repertorium"].ToString());
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metoda zapisyjaca indeksy
        /// </summary>
        public void Save()
        {
            try
            {
                // Uaktualnienie ostatnich wartosci
                BD.SExNonQuery("UPDATE Ostatnie_id SET " +
                                    "id_czynnosci='" + this.czynnosc.ToString() + "', " +
                                    "id_oplaty='" + this.oplata.ToString() + "', " +
                                    "id_klienta='" + this.klient.ToString() + "', " +
                                    "id_klienta_archiwum='" + this.klientArchiwum.ToString() + "', " +
                                    "id_klienta_kasy='" + this.klientKasy.ToString() + "', " +
                                    "id_zalacznika='" + this.zalacznik.ToString() + "', " +
                                    "id_karty='" + this.karta.ToString() + "', " +
                                    "numer_repertorium='" + this.repertorium.ToString() + "', " +
                                    "numer_aktu='" + this.akt.ToString() + "', " +
                                    "numer_faktury='" + this.faktura.ToString() + "', " +
                                    "rodzina_oplat='" + this.rodzina.ToString() + "', " +
                                    "data_repertorium='" + Convertions.DateRToM(this.data) + "'");

                // The flag is cleared only after the update succeeds; when the update throws, the
                // object stays flagged.
                this.UnlockTable();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Przerywa modyfikację indeksów
        /// </summary>
        public void Abort()
        {
            try
            {
                this.UnlockTable();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Blokuje tabelę Ostatnie_id: blokada nazwana serwera, więc inne stanowisko czeka z
        /// odczytem liczników, aż ten obiekt je zapisze albo przerwie (Save, Abort)
        /// </summary>
        private void LockTable()
        {
            try
            {
                if (!this.locked)
                {
                    if (BD.SExQueryS("SELECT GET_LOCK(CONCAT(DATABASE(), '.Ostatnie_id'), 60)") != "1")
                        throw new Exception("Tabela Ostatnie_id jest zablokowana przez inne stanowisko");
                    this.locked = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Zwalnia tabelę Ostatnie_id
        /// </summary>
        private void UnlockTable()
        {
            try
            {
                if (this.locked)
                {
                    BD.SExQueryS("SELECT RELEASE_LOCK(CONCAT(DATABASE(), '.Ostatnie_id'))");
                    this.locked = false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metoda zwracająca tekstową reprezentacje obiektu.
        /// </summary>
        /// <returns>Obiekt typu String</returns>
        public override string ToString()
        {
            return "Id czynności: " + this.czynnosc.ToString() +
                   "\nId opłaty: " + this.oplata.ToString() +
                   "\nId klienta: " + this.klient.ToString() +
                   "\nId klienta archiwum: " + this.klientArchiwum.ToString() +
                   "\nNumer repertorium: " + this.repertorium.ToString() +
                   "\nNumer aktu: " + this.akt.ToString() +
                   "\nNumer faktury: " + this.faktura.ToString() +
                   "\nRodzina opłat: " + this.rodzina.ToString() +
                   "\nData repertorium: " + this.data.ToString("dd-MM-yyyy");
        }

        /// <summary>
        /// Metoda do uzyskania aktualnych danych z tabeli Ostatnie_id
        /// </summary>
        /// <returns>obiekt typu OstatnieId reprezentujący aktualne dane z tabeli Ostatnie_id</returns>
        public static OstatnieId CurrentData()
        {
            try
            {
                OstatnieId cur = new OstatnieId();
                cur.Load();
                // Abort only clears the flag, so a read-only snapshot cannot then be increased.
                cur.Abort();

                return cur;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metoda do obliczanie kolejnych id czynności, opłaty i klienta.
        /// </summary>
        /// <param name="UpdateIdCzynnosci">flaga oznaczająca chęć uaktualnienia id czynności</param>
        /// <param name="UpdateIdOplaty">flaga oznaczająca chęć uaktualnienia id opłaty</param>
        /// <param name="UpdateIdKlienta">flaga oznaczająca chęć uaktualnienia id klienta</param>
        /// <param name="UpdateIdKlientaArchiwum">flaga oznaczająca chęć uaktualnienia id klienta w archiwum</param>
        /// <param name="UpdateNumerRepertorium">flaga oznaczająca chęć uaktualnienia numeru repertorium</param>
        /// <param name="UpdateNumerAktu">flaga oznaczająca chęć uaktualnienia numeru aktu</param>
        /// <param name="UpdateNumerFaktury">flaga oznaczająca chęć uaktualnienia numeru faktury</param>
        /// <param name="UpdateRodzinaOplat">flaga oznaczająca chęć uaktualnienia numeru rodziny opłat</param>
        /// <param name="UpdateDataRepertorium">flaga oznaczająca chęć uaktualnienia daty repertorium</param>
        /// <returns>obiekt typu OstatnieId reprezentujący dane tabeli Ostatnie_id sprzed uaktualnienia</returns>
        public static OstatnieId GetUpdatedData(bool UpdateIdCzynnosci, bool UpdateIdOplaty, bool UpdateIdKlienta, bool UpdateIdKlientaArchiwum, bool UpdateNumerRepertorium, bool UpdateNumerAktu, bool UpdateNumerFaktury, bool UpdateRodzinaOplat, bool UpdateDataRepertorium)
        {
            try
            {
                OstatnieId current = new OstatnieId();
                current.Load();

                // The copy holds the values from before the increase; callers get these as the
                // numbers to use.
                OstatnieId previous = new OstatnieId(current);

                if (UpdateIdCzynnosci)
                    current.UpdateIdCzynnosci();
                if (UpdateIdOplaty)
                    current.UpdateIdOplaty();
                if (UpdateIdKlienta)
                    current.UpdateIdKlienta();
                if (UpdateIdKlientaArchiwum)
                    current.UpdateIdKlientaArchiwum();

                if (UpdateNumerRepertorium)
                    current.UpdateNumerRepertorium();
                if (UpdateNumerAktu)
                    current.UpdateNumerAktu();
                if (UpdateNumerFaktury)
                    current.UpdateNumerFaktury();
                if (UpdateRodzinaOplat)
                    current.UpdateRodzinaOplat();

                if (UpdateDataRepertorium)
                    current.UpdateDataRepertorium();

                // Saving writes every field, including ones not increased, and clears the flag.
                current.Save();
                return previous;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
