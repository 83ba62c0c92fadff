using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using Terc = FENLETEC.Classes.FluNH.Entities.Terc;
using Plik = FENLETEC.Classes.FluNH.Entities.Plik;

namespace FENLETEC
{
    /// <summary>
    /// Okno glowne: menu z pozycja dla kazdej czynnosci programu. Dane wejsciowe ida przez
    /// wspolne okno pytania albo PropertyGrid, wyniki do wspolnego okna (tabela albo tekst).
    /// </summary>
    public class MainForm : Form
    {
        private MenuStrip menu = new MenuStrip();

        public MainForm()
        {
            Text = "FENLETEC - " + RepertoriumConfiguration.IP + " / " + RepertoriumConfiguration.Baza;
            Size = new Size(900, 600);
            MainMenuStrip = menu;
            Controls.Add(menu);

            ToolStripMenuItem program = DodajMenu("&Program");
            DodajPozycje(program, "&Zakończ", delegate { Close(); });

            ToolStripMenuItem ustawienia = DodajMenu("&Ustawienia");
            DodajPozycje(ustawienia, "&Pokaż ustawienia", delegate { Pokaz("Ustawienia", RepertoriumConfiguration.Opis().Replace("\n", "\r\n")); });

            // Kursy EUR/USD (KursEuro) i suma dnia (Balance)
            ToolStripMenuItem kursy = DodajMenu("&Kursy walut");
            DodajPozycje(kursy, "&Miesiąc...", delegate
            {
                string[] m = Zapytaj("Kursy miesiąca", new string[] { "Miesiąc (rrrr-mm)" }, new string[] { DateTime.Today.ToString("yyyy-MM") });
                if (m == null)
                    return;
                DataTable tabela = KursEuro.LoadKursy(DateTime.Parse(m[0] + "-01"));
                if (Pokaz("Kursy " + m[0], tabela))
                    KursEuro.SaveKursy(tabela);
            });
            DodajPozycje(kursy, "&Dodaj dzień...", delegate
            {
                string[] d = Zapytaj("Dodaj kurs", new string[] { "Nr tabeli NBP", "Data", "Kurs EUR", "Kurs USD" }, new string[] { "", DateTime.Today.ToString("yyyy-MM-dd"), "", "" });
                if (d != null)
                    KursEuro.DodajDoBazy(Convert.ToInt32(d[0]), DateTime.Parse(d[1]), Convertions.DoubleMToR(d[2]), Convertions.DoubleMToR(d[3]));
            });
            DodajPozycje(kursy, "&Usuń dzień...", delegate
            {
                string[] d = Zapytaj("Usuń kurs", new string[] { "Data" }, new string[] { DateTime.Today.ToString("yyyy-MM-dd") });
                if (d != null)
                    KursEuro.UsunZBazy(DateTime.Parse(d[0]));
            });
            DodajPozycje(kursy, "&Wypełnij puste dni", delegate { KursEuro.WypelnijPustymi(); });
            DodajPozycje(kursy, "Usuń &wszystko", delegate
            {
                if (MessageBox.Show(this, "Usunąć wszystkie kursy?", "Kursy walut", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    KursEuro.UsunWszystko();
            });
            DodajPozycje(kursy, "&Kurs dnia...", delegate
            {
                string[] d = Zapytaj("Kurs dnia", new string[] { "Data", "Waluta (EUR/USD)" }, new string[] { DateTime.Today.ToString("yyyy-MM-dd"), "EUR" });
                if (d != null)
                    Pokaz("Kurs dnia", d[1] + " " + d[0] + ": " + KursEuro.Kurs(DateTime.Parse(d[0]), d[1]));
            });
            DodajPozycje(kursy, "&Zakres tabeli", delegate
            {
                Pokaz("Zakres tabeli kursów", "Pierwszy dzień: " + KursEuro.MinData().ToString("yyyy-MM-dd") + "\r\nOstatni dzień: " + KursEuro.MaxData().ToString("yyyy-MM-dd") +
                    "\r\nLiczba wpisów: " + KursEuro.LiczbaWpisow());
            });
            ToolStripMenuItem bilans = DodajMenu("&Bilans");
            DodajPozycje(bilans, "&Suma dnia...", delegate
            {
                string[] d = Zapytaj("Suma dnia", new string[] { "Dzień" }, new string[] { DateTime.Today.ToString("yyyy-MM-dd") });
                if (d == null)
                    return;
                Balance suma = Balance.Create(DateTime.Parse(d[0]));
                Pokaz("Suma dnia " + d[0], "Kwota brutto: " + suma.KwotaBrutto.ToString("0.00") + "\r\nRazem: " + suma.Razem.ToString("0.00"));
            });

            // Słownik TERC, kody urzędów skarbowych (KodUS) i pliki w bazie (Plik)
            ToolStripMenuItem slowniki = DodajMenu("&Słowniki");
            DodajPozycje(slowniki, "Pobierz &TERC z serwera", delegate
            {
                Terc.UpdateFromServer();
                Pokaz("TERC", "Wpisów w słowniku TERC: " + Terc.GetAll().Count);
            });
            DodajPozycje(slowniki, "&Gminy aktywne...", delegate
            {
                string[] d = Zapytaj("Gminy aktywne", new string[] { "Na dzień", "Szukaj" }, new string[] { DateTime.Today.ToString("yyyy-MM-dd"), "" });
                if (d != null)
                    Pokaz("Gminy aktywne " + d[0], String.Join("\r\n", Terc.GetActiveGminy(DateTime.Parse(d[0]), d[1]).ConvertAll(t => t.NazwaId).ToArray()));
            });
            DodajPozycje(slowniki, "&Kod TERC...", delegate
            {
                string[] d = Zapytaj("Kod TERC", new string[] { "Kod" }, null);
                if (d != null)
                    Pokaz("Kod TERC " + d[0], String.Join("\r\n\r\n", Terc.GetByKod(d[0]).ConvertAll(t => t.NazwaId + "\r\nWojewództwo: " + t.Wojewodztwo() + "\r\nPowiat: " + t.Powiat() +
                        "\r\nAktywne: " + t.AktywneOd.ToString("yyyy-MM-dd") + " - " + t.AktywneDo.ToString("yyyy-MM-dd")).ToArray()));
            });
            DodajPozycje(slowniki, "Pobierz kody &urzędów skarbowych", delegate
            {
                if (!KodUS.UpdateFromServer())
                    throw new Exception("Serwer słowników nie odpowiada.");
                Pokaz("Kody urzędów skarbowych", FENLETEC.DB.BD.SExQueryDT("SELECT kod, nazwa FROM kod_us ORDER BY kod"));
            });
            ToolStripMenuItem pliki = DodajMenu("&Pliki");
            DodajPozycje(pliki, "&Dodaj z dysku...", delegate
            {
                string[] d = Zapytaj("Dodaj plik", new string[] { "Plik na dysku" }, null);
                if (d == null)
                    return;
                Plik plik = new Plik();
                if (!plik.LoadFile(d[0]))
                    throw new Exception("Nie można wczytać pliku " + d[0]);
                plik.Save();
            });
            DodajPozycje(pliki, "&Szukaj...", delegate
            {
                string[] d = Zapytaj("Szukaj plików", new string[] { "Nazwa" }, null);
                if (d != null)
                    Pokaz("Pliki", String.Join("\r\n", Plik.GetByName(d[0]).ConvertAll(p => p.IdPliku + "\t" + p.Nazwa + "\t" + p.Typ + "\t" + p.Dane.Length + " B").ToArray()));
            });
            DodajPozycje(pliki, "&Zapisz na dysk...", delegate
            {
                string[] d = Zapytaj("Zapisz plik na dysk", new string[] { "Id pliku", "Plik docelowy" }, null);
                if (d == null)
                    return;
                Plik plik = Plik.GetById(Convert.ToInt64(d[0]));
                if (plik == null || !plik.SaveFileToDysk(d[1]))
                    throw new Exception("Nie zapisano pliku " + d[0]);
            });
            DodajPozycje(pliki, "&Usuń...", delegate
            {
                string[] d = Zapytaj("Usuń plik", new string[] { "Id pliku" }, null);
                if (d != null && !Plik.Delete(Convert.ToInt64(d[0])))
                    throw new Exception("Brak pliku " + d[0]);
            });
        }

        /// <summary>
        /// Dodaje menu glowne o podanym tekscie.
        /// </summary>
        public ToolStripMenuItem DodajMenu(string tekst)
        {
            ToolStripMenuItem pozycja = new ToolStripMenuItem(tekst);
            menu.Items.Add(pozycja);
            return pozycja;
        }

        /// <summary>
        /// Dodaje pozycje menu; wyjatek czynnosci pokazuje sie w oknie komunikatu.
        /// </summary>
        public ToolStripMenuItem DodajPozycje(ToolStripMenuItem rodzic, string tekst, EventHandler czynnosc)
        {
            ToolStripMenuItem pozycja = new ToolStripMenuItem(tekst);
            pozycja.Click += delegate(object sender, EventArgs e)
            {
                try
                {
                    czynnosc(sender, e);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, tekst.Replace("&", ""), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
            rodzic.DropDownItems.Add(pozycja);
            return pozycja;
        }

        /// <summary>
        /// Wspolne okno pytania: jedno pole na kazda nazwe. Zwraca wpisane wartosci albo null,
        /// gdy uzytkownik anuluje.
        /// </summary>
        public static string[] Zapytaj(string tytul, string[] pola, string[] wartosci)
        {
            Form okno = Okno(tytul, 420, 70 + pola.Length * 28);
            TextBox[] pudla = new TextBox[pola.Length];
            for (int i = 0; i < pola.Length; i++)
            {
                okno.Controls.Add(new Label() { Text = pola[i], Location = new Point(8, 10 + i * 28), Width = 150 });
                pudla[i] = new TextBox() { Location = new Point(160, 8 + i * 28), Width = 240 };
                if (wartosci != null && i < wartosci.Length)
                    pudla[i].Text = wartosci[i];
                okno.Controls.Add(pudla[i]);
            }
            if (!Przyciski(okno, 10 + pola.Length * 28))
                return null;
            string[] wynik = new string[pola.Length];
            for (int i = 0; i < pola.Length; i++)
                wynik[i] = pudla[i].Text;
            return wynik;
        }

        /// <summary>
        /// Edycja obiektu w PropertyGrid. Zwraca true po OK.
        /// </summary>
        public static bool Edytuj(string tytul, object obiekt)
        {
            Form okno = Okno(tytul, 500, 500);
            okno.Controls.Add(new PropertyGrid() { SelectedObject = obiekt, Location = new Point(0, 0), Size = new Size(484, 420) });
            return Przyciski(okno, 425);
        }

        /// <summary>
        /// Wspolne okno wyniku: DataTable i listy w tabeli, reszta jako tekst. Zwraca true po OK,
        /// a tabela zostaje edytowalna, wiec zmiany trafiaja do danych.
        /// </summary>
        public static bool Pokaz(string tytul, object wynik)
        {
            Form okno = Okno(tytul, 800, 500);
            Control widok;
            if (wynik is DataTable || (wynik is IList && !(wynik is string)))
            {
                // Szerokosci kolumn dopiero po pokazaniu okna: AllCells przy wiazaniu danych wywraca Mono.
                DataGridView tabela = new DataGridView() { DataSource = wynik };
                okno.Shown += delegate { tabela.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); };
                widok = tabela;
            }
            else
                widok = new TextBox() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Text = Convert.ToString(wynik), Font = new Font(FontFamily.GenericMonospace, 9) };
            widok.Location = new Point(0, 0);
            widok.Size = new Size(784, 420);
            widok.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            okno.Controls.Add(widok);
            return Przyciski(okno, 425);
        }

        private static Form Okno(string tytul, int szerokosc, int wysokosc)
        {
            return new Form() { Text = tytul, ClientSize = new Size(szerokosc, wysokosc + 40), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false };
        }

        private static bool Przyciski(Form okno, int y)
        {
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(okno.ClientSize.Width - 170, y + 5), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button anuluj = new Button() { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(okno.ClientSize.Width - 85, y + 5), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            okno.Controls.Add(ok);
            okno.Controls.Add(anuluj);
            okno.AcceptButton = ok;
            okno.CancelButton = anuluj;
            return okno.ShowDialog() == DialogResult.OK;
        }
    }
}
