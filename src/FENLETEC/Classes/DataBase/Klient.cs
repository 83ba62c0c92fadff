using System;
using System.Data;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Klient kancelarii (wiersz tabeli Klient). Wartości kolumn leżą w tablicy w kolejności
    /// kolumn tabeli, tak samo w Klient_archiwum.
    /// </summary>
    public class Klient
    {
        public static readonly string[] Kolumny = { "id_klienta", "typ", "imie", "nazwisko", "nazwa", "ulica", "numer_domu", "numer_lokalu", "kod_pocztowy",
            "miejscowosc", "kraj", "obywatelstwo", "mail", "rodzaj", "tel", "fax", "nip", "pesel", "regon", "rodzaj_dokumentu_tozsamosci",
            "numer_dokumentu_tozsamosci", "numer_konta", "numer_rejestru_sadowego", "numer_swift", "opis", "dodatkowe_informacje", "komentarz", "walidacja" };

        protected object[] w;

        public long IdKlienta { get { return (long)w[0]; } set { w[0] = value; } }
        public string Typ { get { return (string)w[1]; } set { w[1] = value; } }
        public string Imie { get { return (string)w[2]; } set { w[2] = value; } }
        public string Nazwisko { get { return (string)w[3]; } set { w[3] = value; } }
        public string Nazwa { get { return (string)w[4]; } set { w[4] = value; } }
        public string Ulica { get { return (string)w[5]; } set { w[5] = value; } }
        public string NumerDomu { get { return (string)w[6]; } set { w[6] = value; } }
        public string NumerLokalu { get { return (string)w[7]; } set { w[7] = value; } }
        public string KodPocztowy { get { return (string)w[8]; } set { w[8] = value; } }
        public string Miejscowosc { get { return (string)w[9]; } set { w[9] = value; } }
        public string Kraj { get { return (string)w[10]; } set { w[10] = value; } }
        public string Obywatelstwo { get { return (string)w[11]; } set { w[11] = value; } }
        public string Mail { get { return (string)w[12]; } set { w[12] = value; } }
        public int Rodzaj { get { return (int)w[13]; } set { w[13] = value; } }
        public string Tel { get { return (string)w[14]; } set { w[14] = value; } }
        public string Fax { get { return (string)w[15]; } set { w[15] = value; } }
        public string NIP { get { return (string)w[16]; } set { w[16] = value; } }
        public string Pesel { get { return (string)w[17]; } set { w[17] = value; } }
        public string Regon { get { return (string)w[18]; } set { w[18] = value; } }
        public string RodzajDokumentu { get { return (string)w[19]; } set { w[19] = value; } }
        public string NumerDokumentu { get { return (string)w[20]; } set { w[20] = value; } }
        public string NumerKonta { get { return (string)w[21]; } set { w[21] = value; } }
        public string NumerRejestruSadowego { get { return (string)w[22]; } set { w[22] = value; } }
        public string NumerSwift { get { return (string)w[23]; } set { w[23] = value; } }
        public string Opis { get { return (string)w[24]; } set { w[24] = value; } }
        public string DodatkoweInformacje { get { return (string)w[25]; } set { w[25] = value; } }
        public string Komentarz { get { return (string)w[26]; } set { w[26] = value; } }
        public string Walidacja { get { return (string)w[27]; } set { w[27] = value; } }

        public Klient()
        {
            w = new object[Kolumny.Length];
            for (int i = 0; i < w.Length; i++)
                w[i] = "";
            w[0] = 0L;
            w[13] = 0;
            w[27] = "0";
        }

        /// <summary>
        /// Kopia; bez same dostaje id 0, więc zapis nada jej nowe id.
        /// </summary>
        public Klient(Klient klient, bool same)
        {
            w = (object[])klient.w.Clone();
            if (!same)
                IdKlienta = 0;
        }

        public Klient(Klient klient) : this(klient, false) { }

        /// <summary>
        /// Obiekty są równe, gdy to ten sam obiekt albo mają ten sam niezerowy identyfikator.
        /// </summary>
        public override bool Equals(object obj)
        {
            Klient k = obj as Klient;
            return ReferenceEquals(this, obj) || (k != null && k.GetType() == GetType() && IdKlienta != 0 && k.IdKlienta == IdKlienta);
        }

        public override int GetHashCode()
        {
            return IdKlienta.GetHashCode();
        }

        public override string ToString()
        {
            return "Id klienta: " + IdKlienta + ", " + (Imie + " " + Nazwisko + " " + Nazwa).Trim() + ", PESEL: " + Pesel + ", NIP: " + NIP + ", " +
                (Ulica + " " + NumerDomu + " " + KodPocztowy + " " + Miejscowosc).Trim();
        }

        /// <summary>
        /// Nowy klient dostaje id z licznika id_klienta; wiersz idzie przez REPLACE, więc zapis
        /// dodaje go albo poprawia.
        /// </summary>
        public virtual Queries Save(OstatnieId last)
        {
            if (IdKlienta == 0)
            {
                IdKlienta = last.IdKlienta;
                last.UpdateIdKlienta();
            }
            return Zapytanie("Klient");
        }

        protected Queries Zapytanie(string tabela)
        {
            return new Queries().Wiersz("REPLACE", tabela, "@" + tabela + IdKlienta + "_", Kolumny, w);
        }

        /// <summary>
        /// Wartości kolumn z wiersza wyniku; NULL daje wartość domyślną.
        /// </summary>
        protected static object[] Wartosci(DataRow reader)
        {
            object[] w = new Klient().w;
            for (int i = 0; i < w.Length; i++)
                if (reader[Kolumny[i]] != DBNull.Value)
                    w[i] = Convert.ChangeType(reader[Kolumny[i]], w[i].GetType());
            return w;
        }

        public static Klient Create(DataRow reader)
        {
            Klient k = new Klient();
            k.w = Wartosci(reader);
            return k;
        }
    }
}
