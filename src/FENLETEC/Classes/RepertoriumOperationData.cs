using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using FENLETEC.DataBase;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Czynność repertorium z jej opłatami; drukuje się jako wiersz księgi repertorium. Lewa
    /// strona księgi ma kolumny 0-4, prawa 5-17; kolumny 12 (kwota) i 13 (razem) wypełnia grupa.
    /// </summary>
    public sealed class RepertoriumOperationData : StringContent
    {
        public enum PrintType
        {
            Repertorium
        }

        private OperationData data = new OperationData();
        private PriceDataCollection prices = new PriceDataCollection();
        private PrintType type = PrintType.Repertorium;
        private List<int> kolumny;
        private float wysokoscLewej;
        private float wysokosc;

        public OperationData Data
        {
            get { return data; }
            set { data = value; }
        }

        public PriceDataCollection Prices
        {
            get { return prices; }
        }

        public PrintType Type
        {
            set { type = value; }
        }

        /// <summary>
        /// Szerokości wszystkich 18 kolumn księgi.
        /// </summary>
        public List<int> Widths
        {
            set { kolumny = value; }
        }

        public override string ToString()
        {
            string s = data.ToString();
            foreach (PriceData p in prices)
                s += "\n" + p.ToString();
            return s;
        }

        /// <summary>
        /// Zapytania usuwające czynność z jej opłatami i powiązaniami.
        /// </summary>
        public Queries Delete()
        {
            string id = "@usun" + data.IdCzynnosci;
            Queries q = new Queries();
            q.Add("DELETE FROM Czynnosc WHERE id_czynnosci=" + id);
            q.Add("DELETE FROM Oplata WHERE id_czynnosci=" + id);
            q.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=" + id + " OR id_wypisu=" + id);
            q.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=" + id);
            q.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=" + id);
            q.Parametr(id, data.IdCzynnosci);
            return q;
        }

        /// <summary>
        /// Zapytania zapisujące czynność i jej opłaty: insert dodaje wiersze, inaczej je poprawia.
        /// </summary>
        public ICollection Save(bool insert)
        {
            Queries q = new Queries();
            Wiersz(q, insert, "Czynnosc", "@czy" + data.IdCzynnosci + "_", OperationData.Kolumny, data.Wartosci());
            foreach (PriceData p in prices)
                Wiersz(q, insert, "Oplata", "@opl" + p.IdOplaty + "_", PriceData.Kolumny, p.Wartosci(data.IdCzynnosci));
            return q;
        }

        /// <summary>
        /// INSERT albo UPDATE jednego wiersza; pierwsza kolumna jest kluczem.
        /// </summary>
        private static void Wiersz(Queries q, bool insert, string tabela, string przedrostek, string[] kolumny, object[] wartosci)
        {
            string[] nazwy = new string[kolumny.Length];
            string[] pary = new string[kolumny.Length];
            for (int i = 0; i < kolumny.Length; i++)
            {
                nazwy[i] = przedrostek + i;
                pary[i] = kolumny[i] + "=" + nazwy[i];
                q.Parametr(nazwy[i], wartosci[i]);
            }
            if (insert)
                q.Add("INSERT INTO " + tabela + " (" + string.Join(", ", kolumny) + ") VALUES (" + string.Join(", ", nazwy) + ")");
            else
                q.Add("UPDATE " + tabela + " SET " + string.Join(", ", pary) + " WHERE " + pary[0]);
        }

        private static string Kwota(double kwota)
        {
            return kwota == 0 ? "" : kwota.ToString("F");
        }

        /// <summary>
        /// Komórka kolumny opłat: jedna linia na każdą opłatę czynności.
        /// </summary>
        private StringContentData Oplaty(Func<PriceData, double> wartosc)
        {
            List<string> linie = new List<string>();
            foreach (PriceData p in prices)
                linie.Add(Kwota(wartosc(p)));
            string tekst = string.Join("\n", linie);
            return new StringContentData(tekst.Trim('\n') == "" ? "" : tekst, GraphicObjects.TopRight);
        }

        private void Wypelnij()
        {
            strings.Clear();
            strings.Add(new StringContentData(data.NumerRepertorium));
            strings.Add(new StringContentData(data.Data.ToString("yyyy-MM-dd")));
            strings.Add(new StringContentData(data.Strony));
            strings.Add(new StringContentData((data.Tytul + "\n" + data.Tresc).Trim()));
            strings.Add(Oplaty(p => p.WartoscPrzedmiotu));
            strings.Add(Oplaty(p => p.PodatekOdSpadkowIDarowizn));
            strings.Add(Oplaty(p => p.PodatekOdCzynnosciCywilnoPrawnych));
            strings.Add(Oplaty(p => p.OplataSkarbowa));
            strings.Add(Oplaty(p => p.OplataSadowa));
            strings.Add(Oplaty(p => p.OplataZaDrukKsiegiWieczystej));
            strings.Add(Oplaty(p => p.WynagrodzenieNotariusza));
            strings.Add(Oplaty(p => p.PodatekVat));
            strings.Add(new StringContentData());
            strings.Add(new StringContentData());
            strings.Add(Oplaty(p => p.WplatyNaRachunkiDysponentow));
            strings.Add(new StringContentData(data.PotwierdzenieOdbioru));
            strings.Add(new StringContentData(data.DaneFaktury));
            strings.Add(new StringContentData(data.Uwagi));
        }

        /// <summary>
        /// Drukuje kolumny jednej strony księgi (odd: lewa); najpierw lewą, potem prawą tego samego
        /// arkusza. Kolumny drugiej strony są pomijane i zachowują swój stan; na prawej stronie
        /// kolumny lewej mają szerokość 0, więc kolumna 5 zaczyna się w x.
        /// </summary>
        public override PrintData Print(Graphics g, int x, int y, int width, int height, bool draw, bool odd)
        {
            if (strings.Count == 0)
                Wypelnij();
            widths = new List<int>(kolumny);
            for (int i = 0; i < widths.Count; i++)
            {
                strings[i].Skip = (i < 5) != odd;
                if (!odd && i < 5)
                    widths[i] = 0;
            }
            whole = true;
            drukuj = draw;
            wysokosc = odd ? 0 : Math.Min(wysokoscLewej, height);
            PrintData pd = base.Print(g, x, y, width, height, draw, odd);
            if (odd)
                wysokoscLewej = pd.PrintedSize.Height;
            return pd;
        }

        /// <summary>
        /// Wiersz prawej strony jest co najmniej tak wysoki jak ten sam wiersz lewej strony, więc
        /// wiersze obu stron księgi leżą na jednej wysokości.
        /// </summary>
        public override SizeF GetPrintSize(Graphics g, int height)
        {
            SizeF size = base.GetPrintSize(g, height);
            return new SizeF(size.Width, Math.Max(size.Height, wysokosc));
        }
    }
}
