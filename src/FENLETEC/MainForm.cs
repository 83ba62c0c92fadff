using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;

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

            // Repertorium: czynności z opłatami, klientami i rodzajami, szablony, wypisy, klienci (CzynnoscRepertorium)
            ToolStripMenuItem repertorium = DodajMenu("&Repertorium");
            Action<Func<OstatnieId, FENLETEC.DataBase.Queries>> zapisz = delegate(Func<OstatnieId, FENLETEC.DataBase.Queries> zapytania)
            {
                OstatnieId last = new OstatnieId();
                last.Load();
                try
                {
                    DB.BD.SExNonQuery(zapytania(last));
                    last.Save();
                }
                catch
                {
                    last.Abort();
                    throw;
                }
            };
            Func<string, Classes.BasicData.CzynnoscRepertorium> otworz = delegate(string tytul)
            {
                string[] d = Zapytaj(tytul, new string[] { "Numer repertorium", "albo id czynności" }, new string[] { "", "" });
                if (d == null)
                    return null;
                Classes.BasicData.CzynnoscRepertorium cz = d[0].Trim().Length > 0 ? Classes.BasicData.CzynnoscRepertorium.Create(d[0].Trim())
                    : Classes.BasicData.CzynnoscRepertorium.Create(Convert.ToInt64(d[1]));
                if (cz == null)
                    throw new Exception("Brak czynności o id " + d[1]);
                return cz;
            };
            Func<Classes.BasicData.CzynnoscRepertorium, bool> edytuj = delegate(Classes.BasicData.CzynnoscRepertorium cz)
            {
                if (!Edytuj("Dane czynności", cz.Dane) || !Edytuj("Opłaty i klienci czynności", cz))
                    return false;
                string numery = "";
                foreach (Rodzaj r in cz.Rodzaje)
                    numery += (numery.Length > 0 ? ", " : "") + r.Numer;
                string[] n = Zapytaj("Rodzaje czynności", new string[] { "Numery statystyczne" }, new string[] { numery });
                if (n == null)
                    return false;
                if (n[0] == numery)
                    return true;
                Classes.BasicData.ListaDostepnychRodzajow dostepne = Classes.BasicData.ListaDostepnychRodzajow.Create();
                cz.Rodzaje.Clear();
                foreach (string numer in n[0].Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Rodzaj rodzaj = dostepne.Get(Convert.ToInt64(numer));
                    if (rodzaj == null)
                        throw new Exception("Brak rodzaju o numerze " + numer);
                    cz.Rodzaje.Add(new Rodzaj(rodzaj));
                }
                // Pierwszy podany rodzaj jest nadrzędny.
                if (cz.Rodzaje.Count > 0)
                    cz.Rodzaje.Glowny = cz.Rodzaje[0];
                return true;
            };
            Action<Classes.BasicData.CzynnoscRepertoriumZWypisami, bool> wypisy = delegate(Classes.BasicData.CzynnoscRepertoriumZWypisami cz, bool zawsze)
            {
                string[] d = Zapytaj("Nowe wypisy", new string[] { "Wypisy dla (po przecinku)" }, new string[] { "" });
                if (d == null)
                    return;
                foreach (string dla in d[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Classes.BasicData.CzynnoscRepertorium wypis = new Classes.BasicData.CzynnoscRepertorium();
                    wypis.Dane.Data = cz.Dane.Data;
                    wypis.Dane.Tytul = "Wypis: " + cz.Dane.Tytul;
                    wypis.Dane.PotwierdzenieOdbioru = dla.Trim();
                    if (!Edytuj("Wypis dla " + dla.Trim(), wypis.Dane))
                        return;
                    cz.Wypisy.Add(wypis);
                    zawsze = true;
                }
                if (zawsze)
                    zapisz(cz.Save);
                cz = Classes.BasicData.CzynnoscRepertoriumZWypisami.Create(cz.Dane.IdCzynnosci);
                cz.InitWypisy();
                Pokaz("Czynność z wypisami " + cz.Dane.NumerRepertorium.ToString(true), cz.ToString().Replace("\n", "\r\n"));
            };
            Action<Classes.BasicData.CzynnoscRepertorium> pokazCzynnosc = delegate(Classes.BasicData.CzynnoscRepertorium cz)
            {
                cz = Classes.BasicData.CzynnoscRepertorium.Create(cz.Dane.IdCzynnosci);
                Pokaz("Czynność " + cz.Dane.NumerRepertorium.ToString(true), cz.ToString().Replace("\n", "\r\n"));
            };
            DodajPozycje(repertorium, "&Nowa czynność...", delegate
            {
                Classes.BasicData.CzynnoscRepertorium cz = new Classes.BasicData.CzynnoscRepertorium();
                cz.Dane.Data = OstatnieId.CurrentData().DataRepertorium;
                if (!edytuj(cz))
                    return;
                zapisz(cz.Save);
                pokazCzynnosc(cz);
            });
            DodajPozycje(repertorium, "&Otwórz czynność...", delegate
            {
                Classes.BasicData.CzynnoscRepertorium cz = otworz("Otwórz czynność");
                if (cz == null || !edytuj(cz))
                    return;
                zapisz(cz.Save);
                pokazCzynnosc(cz);
            });
            DodajPozycje(repertorium, "Zapisz jako &szablon...", delegate
            {
                Classes.BasicData.CzynnoscRepertorium cz = otworz("Czynność do zapisania jako szablon");
                if (cz == null)
                    return;
                Classes.BasicData.CzynnoscRepertorium szablon = new Classes.BasicData.CzynnoscRepertorium(cz, false);
                szablon.Dane.Status = Classes.BasicData.StatusCzynnosci.Typ.SZABLON;
                zapisz(szablon.Save);
                pokazCzynnosc(szablon);
            });
            DodajPozycje(repertorium, "Nowa czynność z &wypisami...", delegate
            {
                Classes.BasicData.CzynnoscRepertoriumZWypisami cz = new Classes.BasicData.CzynnoscRepertoriumZWypisami();
                cz.Dane.Data = OstatnieId.CurrentData().DataRepertorium;
                if (edytuj(cz))
                    wypisy(cz, true);
            });
            DodajPozycje(repertorium, "W&ypisy czynności...", delegate
            {
                Classes.BasicData.CzynnoscRepertorium cz = otworz("Wypisy czynności");
                if (cz == null)
                    return;
                Classes.BasicData.CzynnoscRepertoriumZWypisami zWypisami = Classes.BasicData.CzynnoscRepertoriumZWypisami.Create(cz.Dane.IdCzynnosci);
                zWypisami.InitWypisy();
                wypisy(zWypisami, false);
            });
            DodajPozycje(repertorium, "&Klienci czynności...", delegate
            {
                Classes.BasicData.CzynnoscRepertorium cz = otworz("Klienci czynności");
                if (cz != null)
                    Pokaz("Klienci czynności " + cz.Dane.NumerRepertorium.ToString(true), cz.Klienci);
            });
            DodajPozycje(repertorium, "&Lista klientów", delegate
            {
                Classes.BasicData.ListaKlientow klienci = Classes.BasicData.ListaKlientow.Create();
                if (Pokaz("Lista klientów", klienci))
                    zapisz(klienci.Save);
            });
            DodajPozycje(repertorium, "Nowy kli&ent...", delegate
            {
                Classes.BasicData.ListaKlientow klienci = new Classes.BasicData.ListaKlientow();
                klienci.Add(new Klient());
                if (Edytuj("Nowy klient", klienci[0]))
                    zapisz(klienci.Save);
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
