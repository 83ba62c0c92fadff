using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.ServiceData;
using FENLETEC.DB;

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

            // Filmy pomocy (FilmyLinki): film okna głównego, lista wszystkich filmów i szukanie w niej
            ToolStripMenuItem pomoc = DodajMenu("Pomo&c");
            DodajPozycje(pomoc, "&Film pomocy okna głównego", delegate
            {
                HelpYoutubeLink film = FilmyLinki.FindInDB(GetType());
                Pokaz("Film pomocy", film.Opis + "\r\n" + film.Link);
            });
            DodajPozycje(pomoc, "&Wszystkie filmy pomocy", delegate
            {
                string lista = "";
                foreach (HelpYoutubeLink film in FilmyLinki.AllFromDB())
                    lista += film.Obiekt + "  " + film.DataWpisu.ToString("yyyy-MM-dd") + "  " + film.Opis + "\r\n    " + film.Link + "\r\n";
                Pokaz("Filmy pomocy", lista);
            });
            DodajPozycje(pomoc, "&Szukaj filmu pomocy...", delegate
            {
                string[] o = Zapytaj("Szukaj filmu pomocy", new string[] { "Obiekt" }, new string[] { GetType().ToString() });
                if (o == null)
                    return;
                HelpYoutubeLink film = FilmyLinki.AllFromDB().Find(o[0]);
                Pokaz("Film pomocy", film == null ? "Brak filmu pomocy dla " + o[0] : film.Opis + "\r\n" + film.Link);
            });

            // Kancelaria i notariusze (Uslugodawca, ListaUslugodawcow, UslugodawcaDaneDB z osobami GIIF)
            ToolStripMenuItem kancelaria = DodajMenu("&Kancelaria");
            DodajPozycje(kancelaria, "&Dane kancelarii...", delegate
            {
                Uslugodawca dane = Uslugodawca.Create();
                if (Edytuj("Dane kancelarii", dane))
                    BD.SExNonQuery(dane.Save());
            });
            DodajPozycje(kancelaria, "&Lista notariuszy...", delegate
            {
                ListaUslugodawcow lista = ListaUslugodawcow.Create();
                if (Pokaz("Lista notariuszy", new BindingList<Uslugodawca>(lista)))
                    BD.SExNonQuery(lista.Save());
            });
            DodajPozycje(kancelaria, "&Notariusz z listy...", delegate
            {
                ListaUslugodawcow lista = ListaUslugodawcow.Create();
                long id = WybierzNotariusza("Notariusz z listy");
                if (id > 0 && Edytuj("Notariusz", lista.GetByID(id)))
                    BD.SExNonQuery(lista.Save());
            });
            DodajPozycje(kancelaria, "&Ustawienia kancelarii...", delegate
            {
                long id = WybierzNotariusza("Ustawienia kancelarii");
                if (id > 0)
                    UstawieniaKancelarii(id);
            });
            DodajPozycje(kancelaria, "N&owa kancelaria...", delegate { UstawieniaKancelarii(0); });
            DodajPozycje(kancelaria, "U&suń kancelarię...", delegate
            {
                long id = WybierzNotariusza("Usuń kancelarię");
                if (id > 0 && MessageBox.Show(this, "Usunąć kancelarię i jej osoby GIIF?", "Kancelaria", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    UslugodawcaDaneDB.Delete(id);
            });

            // Poczta e-mail kancelarii (Mail): ustawienia z danych kancelarii albo konto wbudowane
            ToolStripMenuItem poczta = DodajMenu("P&oczta");
            DodajPozycje(poczta, "&Sprawdź ustawienia poczty kancelarii...", delegate
            {
                Uslugodawca kancelaria = Uslugodawca.Create();
                if (Edytuj("Ustawienia poczty kancelarii", kancelaria))
                    Pokaz("Ustawienia poczty", "Serwer " + kancelaria.MailSMTP + ":" + kancelaria.MailPort + (new Classes.Internet.Mail().Setup(kancelaria) ? " odpowiada." : " nie odpowiada."));
            });
            // Wspolne pytanie o list (bez zalacznika idzie przeciazenie bez pliku) i wynik wysylki.
            Action<string, string, Func<string, string[], string, string, string, bool>> wyslij = delegate(string tytul, string nadawca, Func<string, string[], string, string, string, bool> wysylka)
            {
                string[] l = Zapytaj(tytul, new string[] { "Nadawca", "Adresaci (oddzieleni ;)", "Temat", "Treść", "Załącznik (plik)" }, new string[] { nadawca });
                if (l != null)
                    Pokaz(tytul, wysylka(l[0], l[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries), l[2], l[3], l[4]) ? "Wysłano." : "Nie wysłano: serwer nie odpowiada albo odrzucił list.");
            };
            DodajPozycje(poczta, "&Wyślij przez serwer kancelarii...", delegate
            {
                Uslugodawca kancelaria = Uslugodawca.Create();
                Classes.Internet.Mail mail = new Classes.Internet.Mail();
                mail.Setup(kancelaria);
                wyslij("Wyślij przez serwer kancelarii", kancelaria.MailZwrotny, (n, a, t, tr, z) => z == "" ? mail.Send(n, a, t, tr) : mail.Send(n, a, t, tr, z));
            });
            DodajPozycje(poczta, "Wyślij przez &konto wbudowane...", delegate
            {
                wyslij("Wyślij przez konto wbudowane", Uslugodawca.Create().MailZwrotny, (n, a, t, tr, z) => z == "" ? Classes.Internet.Mail.SendS(n, a, t, tr) : Classes.Internet.Mail.SendS(n, a, t, tr, z));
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

            // Karty transakcji GIIF (KartaTransakcji, KodyRodzaju2) i kontrole przed zamknięciem dnia i programu (DataIntegrity)
            ToolStripMenuItem giif = DodajMenu("&GIIF");
            // Wybór z listy w polu wyboru; null, gdy użytkownik anuluje.
            Func<string, IList, object, string, object> wybierz = delegate(string tytul, IList pozycje, object wybrana, string opis)
            {
                Form okno = Okno(tytul, 620, 40);
                ComboBox pole = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 8), Width = 600, DisplayMember = opis };
                foreach (object o in pozycje)
                    pole.Items.Add(o);
                pole.SelectedItem = wybrana;
                okno.Controls.Add(pole);
                return Przyciski(okno, 40) ? pole.SelectedItem : null;
            };
            // Karta czynności z bazy albo nowa, z kopiami klientów czynności jako podmiotami.
            Func<string, Classes.BasicData.KartaTransakcji> kartaCzynnosci = delegate(string tytul)
            {
                Classes.BasicData.CzynnoscRepertorium cz = otworz(tytul);
                if (cz == null)
                    return null;
                DataTable id = BD.SExQueryDTs(new FENLETEC.DataBase.Queries("SELECT id_karty FROM karta_transakcji WHERE id_czynnosci=@id_czynnosci").Parametr("@id_czynnosci", cz.Dane.IdCzynnosci))[0];
                Classes.BasicData.KartaTransakcji karta = Classes.BasicData.KartaTransakcji.Create(id.Rows.Count > 0 ? Convert.ToInt64(id.Rows[0][0]) : 0);
                if (karta.Dane.IdKarty == 0)
                {
                    karta.Czynnosc = cz;
                    karta.Dane.IdCzynnosci = cz.Dane.IdCzynnosci;
                    karta.Podmioty = new ListaKlientowArchiwum(cz.Klienci);
                }
                return karta;
            };
            DodajPozycje(giif, "&Karta transakcji czynności...", delegate
            {
                Classes.BasicData.KartaTransakcji karta = kartaCzynnosci("Karta transakcji czynności");
                if (karta == null)
                    return;
                KodyRodzaju2 kody = new KodyRodzaju2();
                KodRodzaju kod = (KodRodzaju)wybierz("Rodzaj transakcji", kody, kody.Get(karta.Dane.IdKodTransakcji2), "Nazwa");
                if (kod == null)
                    return;
                karta.Dane.IdKodTransakcji2 = kod.ID;
                System.Collections.Generic.List<OsobaGIIF> osoby = new System.Collections.Generic.List<OsobaGIIF>() { new OsobaGIIF() };
                foreach (DataRow r in BD.SExQueryDTs(new FENLETEC.DataBase.Queries("SELECT id_osoby FROM osoba_giif WHERE id_uslugodawcy=@id_uslugodawcy ORDER BY id_osoby").Parametr("@id_uslugodawcy", karta.Czynnosc.Dane.IdUslugodawcy))[0].Rows)
                    osoby.Add(OsobaGIIF.Create(Convert.ToInt64(r[0])));
                OsobaGIIF osoba = (OsobaGIIF)wybierz("Osoba do kontaktu z GIIF", osoby, osoby.Find(o => o.IdOsoby == karta.Osoba.IdOsoby), "Nazwisko");
                if (osoba == null || !Edytuj("Karta transakcji", karta.Dane) || !Pokaz("Podmioty", new BindingList<KlientArchiwum>(karta.Podmioty))
                    || !Pokaz("Działający w imieniu podmiotów", new BindingList<KlientArchiwum>(karta.PodmiotyWImieniu)) || !Pokaz("Beneficjenci", new BindingList<KlientArchiwum>(karta.Beneficjenci)))
                    return;
                karta.Osoba = osoba;
                zapisz(karta.Save);
                karta = Classes.BasicData.KartaTransakcji.Create(karta.Dane.IdKarty);
                Pokaz("Karta transakcji", ("Karta nr " + karta.Dane.IdKarty + " czynności " + karta.Czynnosc.Dane.NumerRepertorium.ToString(true) + "\nRodzaj transakcji: " + kody.Get(karta.Dane.IdKodTransakcji2).Nazwa +
                    "\nOsoba do kontaktu: " + karta.Osoba.Imie + " " + karta.Osoba.Nazwisko + "\n\nPodmioty - " + karta.Podmioty + "\nDziałający w imieniu podmiotów - " + karta.PodmiotyWImieniu +
                    "\nBeneficjenci - " + karta.Beneficjenci).Replace("\n", "\r\n"));
            });
            DodajPozycje(giif, "&Usuń kartę transakcji czynności...", delegate
            {
                Classes.BasicData.KartaTransakcji karta = kartaCzynnosci("Usuń kartę transakcji czynności");
                if (karta == null)
                    return;
                if (karta.Dane.IdKarty == 0)
                    throw new Exception("Czynność nie ma karty transakcji.");
                if (MessageBox.Show(this, "Usunąć kartę transakcji nr " + karta.Dane.IdKarty + "?", "Karta transakcji", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    zapisz(last => karta.Delete());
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
        /// Wspolny wybor notariusza (UslugodawcaListLite w polu wyboru). Zwraca id albo 0, gdy
        /// uzytkownik anuluje.
        /// </summary>
        public static long WybierzNotariusza(string tytul)
        {
            UslugodawcaListLite lista = new UslugodawcaListLite();
            lista.Read();
            Form okno = Okno(tytul, 420, 40);
            ComboBox pole = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 8), Width = 400 };
            okno.Controls.Add(pole);
            lista.Populate(pole, true);
            if (!Przyciski(okno, 40) || pole.SelectedValue == null)
                return 0;
            return (long)pole.SelectedValue;
        }

        /// <summary>
        /// Ustawienia kancelarii o podanym id (0: nowa), potem jej dwie osoby do kontaktu z GIIF.
        /// </summary>
        private static void UstawieniaKancelarii(long id)
        {
            UslugodawcaDaneDB kancelaria = new UslugodawcaDaneDB();
            kancelaria.Dane.IdUslugodawcy = id;
            kancelaria.Read();
            if (kancelaria.Dane.OsobaGiiF1 == null)
                kancelaria.Dane.OsobaGiiF1 = new OsobaGIIF(0, id, "", "", "", "", "", "", "");
            if (kancelaria.Dane.OsobaGiiF2 == null)
                kancelaria.Dane.OsobaGiiF2 = new OsobaGIIF(0, id, "", "", "", "", "", "", "");
            if (Edytuj("Ustawienia kancelarii", kancelaria.Dane) && Edytuj("Osoba GIIF 1", kancelaria.Dane.OsobaGiiF1)
                && Edytuj("Osoba GIIF 2", kancelaria.Dane.OsobaGiiF2))
                kancelaria.Save();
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
