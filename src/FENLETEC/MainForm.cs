/*
 * Builds the program's main window: a menu whose items each run one action against the database
 * classes, covering exchange rates, daily balance, help films, notaries, mail, repertorium
 * entries, cash documents, invoices, import from the old editor, reports, dictionaries, stored
 * files and GIIF transaction cards. Handlers collect input through a few shared modal dialogs:
 * Zapytaj for text fields, Wybierz and WybierzNotariusza for a combo box, and Edytuj for a
 * PropertyGrid. Results go to Pokaz, which returns true only on OK, so edited tables and objects
 * are written back only in that case. DodajPozycje wraps every handler so that any exception ends
 * up in an error message box. Many writes go through the local zapisz helper, which loads the
 * OstatnieId counters before the queries are built and then saves or aborts them. Closing the form
 * runs a GIIF integrity check that can cancel the close.
 */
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
using FENLETEC.Classes.MaintenanceTools;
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
        /// <summary>
        /// Holds every top-level menu; DodajMenu appends to it, and it is also set as the form's
        /// MainMenuStrip.
        /// </summary>
        private MenuStrip menu = new MenuStrip();

        /// <summary>
        /// Registers all menus and handlers. Local delegates such as zapisz, otworz, edytuj and
        /// wybierz are declared part-way through, so they must stay above the handlers that call
        /// them.
        /// </summary>
        public MainForm()
        {
            // The title shows the configured server address and database name, so the user can see
            // which database every action will change.
            Text = "FENLETEC - " + RepertoriumConfiguration.IP + " / " + RepertoriumConfiguration.Baza;
            Size = new Size(900, 600);
            MainMenuStrip = menu;
            // Menu w kilku wierszach, gdy nie miesci sie w szerokosci okna.
            menu.LayoutStyle = ToolStripLayoutStyle.Flow;
            Controls.Add(menu);

            // Zakończ calls Close, so the FormClosing check at the end of the constructor also
            // runs for this item.
            ToolStripMenuItem program = DodajMenu("&Program");
            DodajPozycje(program, "&Zakończ", delegate { Close(); });

            ToolStripMenuItem ustawienia = DodajMenu("&Ustawienia");
            // The description is converted to CRLF line ends, because the multiline TextBox in
            // Pokaz breaks lines only on CRLF. The many Replace("\n", "\r\n") calls below do the
            // same.
            DodajPozycje(ustawienia, "&Pokaż ustawienia", delegate { Pokaz("Ustawienia", RepertoriumConfiguration.Opis().Replace("\n", "\r\n")); });

            // Kursy EUR/USD (KursEuro) i suma dnia (Balance)
            ToolStripMenuItem kursy = DodajMenu("&Kursy walut");
            DodajPozycje(kursy, "&Miesiąc...", delegate
            {
                // Expects year and month; "-01" is appended below, so the text is parsed as the
                // first day of that month, and text in any other form makes DateTime.Parse throw.
                string[] m = Zapytaj("Kursy miesiąca", new string[] { "Miesiąc (rrrr-mm)" }, new string[] { DateTime.Today.ToString("yyyy-MM") });
                if (m == null)
                    return;
                DataTable tabela = KursEuro.LoadKursy(DateTime.Parse(m[0] + "-01"));
                // The grid edits the DataTable in place. SaveKursy runs only after OK, so Cancel
                // leaves the database unchanged.
                if (Pokaz("Kursy " + m[0], tabela))
                    KursEuro.SaveKursy(tabela);
            });
            DodajPozycje(kursy, "&Dodaj dzień...", delegate
            {
                // The table number goes through Convert.ToInt32 and the rates through
                // Convertions.DoubleMToR. Empty or non-numeric text throws, and DodajPozycje shows
                // the exception as a message.
                string[] d = Zapytaj("Dodaj kurs", new string[] { "Nr tabeli NBP", "Data", "Kurs EUR", "Kurs USD" }, new string[] { "", DateTime.Today.ToString("yyyy-MM-dd"), "", "" });
                if (d != null)
                    KursEuro.DodajDoBazy(Convert.ToInt32(d[0]), DateTime.Parse(d[1]), Convertions.DoubleMToR(d[2]), Convertions.DoubleMToR(d[3]));
            });
            DodajPozycje(kursy, "&Usuń dzień...", delegate
            {
                // Only the date identifies the entry that UsunZBazy removes.
                string[] d = Zapytaj("Usuń kurs", new string[] { "Data" }, new string[] { DateTime.Today.ToString("yyyy-MM-dd") });
                if (d != null)
                    KursEuro.UsunZBazy(DateTime.Parse(d[0]));
            });
            DodajPozycje(kursy, "&Wypełnij puste dni", delegate { KursEuro.WypelnijPustymi(); });
            DodajPozycje(kursy, "Usuń &wszystko", delegate
            {
                // UsunWszystko runs only after an explicit Yes; closing the box or answering No
                // does nothing.
                if (MessageBox.Show(this, "Usunąć wszystkie kursy?", "Kursy walut", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    KursEuro.UsunWszystko();
            });
            DodajPozycje(kursy, "&Kurs dnia...", delegate
            {
                // The currency code is passed to KursEuro.Kurs exactly as typed; the prompt
                // suggests EUR or USD.
                string[] d = Zapytaj("Kurs dnia", new string[] { "Data", "Waluta (EUR/USD)" }, new string[] { DateTime.Today.ToString("yyyy-MM-dd"), "EUR" });
                if (d != null)
                    Pokaz("Kurs dnia", d[1] + " " + d[0] + ": " + KursEuro.Kurs(DateTime.Parse(d[0]), d[1]));
            });
            DodajPozycje(kursy, "&Zakres tabeli", delegate
            {
                // Shows the first and last stored day and the entry count in one text window.
                Pokaz("Zakres tabeli kursów", "Pierwszy dzień: " + KursEuro.MinData().ToString("yyyy-MM-dd") + "\r\nOstatni dzień: " + KursEuro.MaxData().ToString("yyyy-MM-dd") +
                    "\r\nLiczba wpisów: " + KursEuro.LiczbaWpisow());
            });
            ToolStripMenuItem bilans = DodajMenu("&Bilans");
            DodajPozycje(bilans, "&Suma dnia...", delegate
            {
                string[] d = Zapytaj("Suma dnia", new string[] { "Dzień" }, new string[] { DateTime.Today.ToString("yyyy-MM-dd") });
                if (d == null)
                    return;
                // Balance.Create loads the totals for the parsed day; both amounts are shown with
                // two decimals.
                Balance suma = Balance.Create(DateTime.Parse(d[0]));
                Pokaz("Suma dnia " + d[0], "Kwota brutto: " + suma.KwotaBrutto.ToString("0.00") + "\r\nRazem: " + suma.Razem.ToString("0.00"));
            });

            // Filmy pomocy (FilmyLinki): film okna głównego, lista wszystkich filmów i szukanie w niej
            ToolStripMenuItem pomoc = DodajMenu("Pomo&c");
            DodajPozycje(pomoc, "&Film pomocy okna głównego", delegate
            {
                // The help film is looked up by the runtime Type of this form.
                HelpYoutubeLink film = FilmyLinki.FindInDB(GetType());
                Pokaz("Film pomocy", film.Opis + "\r\n" + film.Link);
            });
            DodajPozycje(pomoc, "&Wszystkie filmy pomocy", delegate
            {
                string lista = "";
                // Each film takes two lines: object, entry date and description, then the link
                // indented on the next line.
                foreach (HelpYoutubeLink film in FilmyLinki.AllFromDB())
                    lista += film.Obiekt + "  " + film.DataWpisu.ToString("yyyy-MM-dd") + "  " + film.Opis + "\r\n    " + film.Link + "\r\n";
                Pokaz("Filmy pomocy", lista);
            });
            DodajPozycje(pomoc, "&Szukaj filmu pomocy...", delegate
            {
                // The search box is prefilled with this form's type name, and the typed text is
                // what Find searches for.
                string[] o = Zapytaj("Szukaj filmu pomocy", new string[] { "Obiekt" }, new string[] { GetType().ToString() });
                if (o == null)
                    return;
                // Find returns null when no film matches, and the message below reports that case.
                HelpYoutubeLink film = FilmyLinki.AllFromDB().Find(o[0]);
                Pokaz("Film pomocy", film == null ? "Brak filmu pomocy dla " + o[0] : film.Opis + "\r\n" + film.Link);
            });

            // Kancelaria i notariusze (Uslugodawca, ListaUslugodawcow, UslugodawcaDaneDB z osobami GIIF)
            ToolStripMenuItem kancelaria = DodajMenu("Ka&ncelaria");
            DodajPozycje(kancelaria, "&Dane kancelarii...", delegate
            {
                // Save returns the queries for the edited office data, and BD.SExNonQuery runs
                // them only after OK in the editor.
                Uslugodawca dane = Uslugodawca.Create();
                if (Edytuj("Dane kancelarii", dane))
                    BD.SExNonQuery(dane.Save());
            });
            DodajPozycje(kancelaria, "&Lista notariuszy...", delegate
            {
                // The list is loaded from the database and then shown with one blank row for
                // adding a notary.
                ListaUslugodawcow lista = ListaUslugodawcow.Create();
                // Pusty nowy notariusz nie jest zapisywany; zapisany zostaje na liście i bez nazwy, bo Save usuwa z bazy tych spoza listy.
                if (PokazZPustymWierszem("Lista notariuszy", lista, u => u.IdUslugodawcy == 0 && (u.Imie + u.Nazwisko + u.Nazwa).Trim().Length == 0))
                    BD.SExNonQuery(lista.Save());
            });
            DodajPozycje(kancelaria, "&Notariusz z listy...", delegate
            {
                // The whole list is loaded first so that GetByID can return the chosen notary from
                // it and lista.Save can write the list back afterwards.
                ListaUslugodawcow lista = ListaUslugodawcow.Create();
                // WybierzNotariusza returns 0 on cancel, so the id > 0 test also works as the
                // cancel check.
                long id = WybierzNotariusza("Notariusz z listy");
                if (id > 0 && Edytuj("Notariusz", lista.GetByID(id)))
                    BD.SExNonQuery(lista.Save());
            });
            DodajPozycje(kancelaria, "&Ustawienia kancelarii...", delegate
            {
                // An office is edited only after a notary is chosen; 0 means the choice was
                // cancelled.
                long id = WybierzNotariusza("Ustawienia kancelarii");
                if (id > 0)
                    UstawieniaKancelarii(id);
            });
            // Passing id 0 makes UstawieniaKancelarii start a new office with empty GIIF persons.
            DodajPozycje(kancelaria, "N&owa kancelaria...", delegate { UstawieniaKancelarii(0); });
            DodajPozycje(kancelaria, "U&suń kancelarię...", delegate
            {
                long id = WybierzNotariusza("Usuń kancelarię");
                // UslugodawcaDaneDB.Delete runs only when a notary was chosen and the user
                // answered Yes.
                if (id > 0 && MessageBox.Show(this, "Usunąć kancelarię i jej osoby GIIF?", "Kancelaria", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    UslugodawcaDaneDB.Delete(id);
            });

            // Poczta e-mail kancelarii (Mail): ustawienia z danych kancelarii albo konto wbudowane
            ToolStripMenuItem poczta = DodajMenu("P&oczta");
            DodajPozycje(poczta, "&Sprawdź ustawienia poczty kancelarii...", delegate
            {
                // The edited settings are not saved here. They are only passed to Mail.Setup, and
                // its result decides the message: " odpowiada." or " nie odpowiada.".
                Uslugodawca kancelaria = Uslugodawca.Create();
                if (Edytuj("Ustawienia poczty kancelarii", kancelaria))
                    Pokaz("Ustawienia poczty", "Serwer " + kancelaria.MailSMTP + ":" + kancelaria.MailPort + (new Classes.Internet.Mail().Setup(kancelaria) ? " odpowiada." : " nie odpowiada."));
            });
            // Wspolne pytanie o list (bez zalacznika idzie przeciazenie bez pliku) i wynik wysylki.
            Action<string, string, Func<string, string[], string, string, string, bool>> wyslij = delegate(string tytul, string nadawca, Func<string, string[], string, string, string, bool> wysylka)
            {
                // Only the sender box gets a default, because Zapytaj fills just as many boxes as
                // there are defaults. Recipients, subject, body and attachment start empty.
                string[] l = Zapytaj(tytul, new string[] { "Nadawca", "Adresaci (oddzieleni ;)", "Temat", "Treść", "Załącznik (plik)" }, new string[] { nadawca });
                // Recipients are split on ';' with empty entries dropped, so "a;;b;" gives two
                // addresses. The attachment text is passed as typed, and the callers read an empty
                // string as no attachment.
                if (l != null)
                    Pokaz(tytul, wysylka(l[0], l[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries), l[2], l[3], l[4]) ? "Wysłano." : "Nie wysłano: serwer nie odpowiada albo odrzucił list.");
            };
            DodajPozycje(poczta, "&Wyślij przez serwer kancelarii...", delegate
            {
                // Loads the office settings, and Setup configures the mail object from them before
                // the send prompt is shown.
                Uslugodawca kancelaria = Uslugodawca.Create();
                Classes.Internet.Mail mail = new Classes.Internet.Mail();
                mail.Setup(kancelaria);
                // An empty attachment path selects the four-argument Send overload, and any other
                // text selects the overload that takes a file.
                wyslij("Wyślij przez serwer kancelarii", kancelaria.MailZwrotny, (n, a, t, tr, z) => z == "" ? mail.Send(n, a, t, tr) : mail.Send(n, a, t, tr, z));
            });
            DodajPozycje(poczta, "Wyślij przez &konto wbudowane...", delegate
            {
                // Sends with the static SendS methods of the built-in account, but the sender box
                // is still prefilled with the office's return address.
                wyslij("Wyślij przez konto wbudowane", Uslugodawca.Create().MailZwrotny, (n, a, t, tr, z) => z == "" ? Classes.Internet.Mail.SendS(n, a, t, tr) : Classes.Internet.Mail.SendS(n, a, t, tr, z));
            });

            // Repertorium: czynności z opłatami, klientami i rodzajami, szablony, wypisy, klienci (CzynnoscRepertorium)
            ToolStripMenuItem repertorium = DodajMenu("&Repertorium");
            // zapisz takes a function that builds the queries from the loaded counters. The
            // counters are loaded first because the builder reads them, and they are saved only
            // after the queries succeed.
            Action<Func<OstatnieId, FENLETEC.DataBase.Queries>> zapisz = delegate(Func<OstatnieId, FENLETEC.DataBase.Queries> zapytania)
            {
                // A fresh OstatnieId object for each write, loaded from the database just before
                // the queries are built.
                OstatnieId last = new OstatnieId();
                last.Load();
                try
                {
                    // The builder runs here, inside the try, so an exception while building the
                    // queries also reaches Abort.
                    DB.BD.SExNonQuery(zapytania(last));
                    // The counters are saved only after every query has run without an exception.
                    last.Save();
                }
                catch
                {
                    // On any failure the counters are aborted and the exception is rethrown, so
                    // DodajPozycje still shows it to the user.
                    last.Abort();
                    throw;
                }
            };
            // otworz asks for a repertorium number or an id and returns the loaded czynność. It
            // returns null only when the user cancels.
            Func<string, Classes.BasicData.CzynnoscRepertorium> otworz = delegate(string tytul)
            {
                // Two boxes: the repertorium number wins when it is not blank, and otherwise the
                // second box must hold a numeric id.
                string[] d = Zapytaj(tytul, new string[] { "Numer repertorium", "albo id czynności" }, new string[] { "", "" });
                if (d == null)
                    return null;
                // A blank number with a blank or non-numeric id makes Convert.ToInt64 throw, and
                // the exception shows as a message.
                Classes.BasicData.CzynnoscRepertorium cz = d[0].Trim().Length > 0 ? Classes.BasicData.CzynnoscRepertorium.Create(d[0].Trim())
                    : Classes.BasicData.CzynnoscRepertorium.Create(Convert.ToInt64(d[1]));
                // A null from Create is turned into an exception, so callers treat null only as a
                // cancel.
                if (cz == null)
                    throw new Exception("Brak czynności o id " + d[1]);
                return cz;
            };
            // edytuj runs three steps in order: the main data, then fees and clients, then the
            // kind numbers. Cancel at any step returns false, and callers skip saving.
            Func<Classes.BasicData.CzynnoscRepertorium, bool> edytuj = delegate(Classes.BasicData.CzynnoscRepertorium cz)
            {
                if (!Edytuj("Dane czynności", cz.Dane) || !Edytuj("Opłaty i klienci czynności", cz))
                    return false;
                string numery = "";
                // Joins the current kind numbers with ", ", so kinds 12 and 40 give "12, 40" as
                // the default text.
                foreach (Rodzaj r in cz.Rodzaje)
                    numery += (numery.Length > 0 ? ", " : "") + r.Numer;
                string[] n = Zapytaj("Rodzaje czynności", new string[] { "Numery statystyczne" }, new string[] { numery });
                if (n == null)
                    return false;
                // Text left unchanged keeps the existing Rodzaje collection as it is, with no
                // lookup of available kinds.
                if (n[0] == numery)
                    return true;
                // The available kinds are loaded only when the numbers were changed.
                Classes.BasicData.ListaDostepnychRodzajow dostepne = Classes.BasicData.ListaDostepnychRodzajow.Create();
                cz.Rodzaje.Clear();
                // Splits on commas and spaces with empty entries dropped, so "12, 40" and "12 40"
                // both give two numbers. A number that is not numeric or not available throws, and
                // nothing is saved.
                foreach (string numer in n[0].Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Rodzaj rodzaj = dostepne.Get(Convert.ToInt64(numer));
                    if (rodzaj == null)
                        throw new Exception("Brak rodzaju o numerze " + numer);
                    // Each chosen kind is added as a new Rodzaj built from the matching available
                    // one.
                    cz.Rodzaje.Add(new Rodzaj(rodzaj));
                }
                // Pierwszy podany rodzaj jest nadrzędny.
                if (cz.Rodzaje.Count > 0)
                    cz.Rodzaje.Glowny = cz.Rodzaje[0];
                // Returns true with the new kinds in place; the caller decides whether to save.
                return true;
            };
            // wypisy adds wypisy to a czynność for each comma-separated recipient, saves when
            // needed, then reloads and shows the czynność. The flag zawsze forces a save even when
            // no wypis is added.
            Action<Classes.BasicData.CzynnoscRepertoriumZWypisami, bool> wypisy = delegate(Classes.BasicData.CzynnoscRepertoriumZWypisami cz, bool zawsze)
            {
                // The page count defaults to "1" and is parsed once for each wypis; non-numeric
                // text throws before that wypis is edited.
                string[] d = Zapytaj("Nowe wypisy", new string[] { "Wypisy dla (po przecinku)", "Liczba stron wypisu" }, new string[] { "", "1" });
                if (d == null)
                    return;
                // Recipients are split on commas and trimmed, so "A, B" gives two wypisy, for "A"
                // and "B".
                foreach (string dla in d[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Classes.BasicData.CzynnoscRepertorium wypis = NowyWypis(cz, dla.Trim(), Convert.ToInt32(d[1]));
                    // Cancelling either editor for any wypis returns at once. Wypisy already added
                    // in this loop are then not saved either.
                    if (!Edytuj("Wypis dla " + dla.Trim(), wypis.Dane) || !Edytuj("Opłaty i klienci czynności", wypis))
                        return;
                    cz.Wypisy.Add(wypis);
                    // Any added wypis forces the save below, also when the caller passed false.
                    zawsze = true;
                }
                // Saving goes through zapisz, so the counters are loaded before the queries are
                // built and saved after them.
                if (zawsze)
                    zapisz(cz.Save);
                // Reloads the czynność by id and initialises its wypisy, so the text shown is what
                // the database holds after the save.
                cz = Classes.BasicData.CzynnoscRepertoriumZWypisami.Create(cz.Dane.IdCzynnosci);
                cz.InitWypisy();
                Pokaz("Czynność z wypisami " + cz.Dane.NumerRepertorium.ToString(true), cz.ToString().Replace("\n", "\r\n"));
            };
            // pokazCzynnosc reloads the czynność by id before showing it, so the window shows the
            // stored state and not the edited object.
            Action<Classes.BasicData.CzynnoscRepertorium> pokazCzynnosc = delegate(Classes.BasicData.CzynnoscRepertorium cz)
            {
                cz = Classes.BasicData.CzynnoscRepertorium.Create(cz.Dane.IdCzynnosci);
                Pokaz("Czynność " + cz.Dane.NumerRepertorium.ToString(true), cz.ToString().Replace("\n", "\r\n"));
            };
            DodajPozycje(repertorium, "&Nowa czynność...", delegate
            {
                // A new czynność is dated with the current repertorium day from OstatnieId, not
                // with today's date.
                Classes.BasicData.CzynnoscRepertorium cz = new Classes.BasicData.CzynnoscRepertorium();
                cz.Dane.Data = OstatnieId.CurrentData().DataRepertorium;
                if (!edytuj(cz))
                    return;
                // Saved only when edytuj returned true; cz.Save is passed as the query builder to
                // zapisz.
                zapisz(cz.Save);
                pokazCzynnosc(cz);
            });
            DodajPozycje(repertorium, "&Otwórz czynność...", delegate
            {
                // A null czynność means cancel, and false from edytuj means a cancelled step;
                // either ends the action without a save.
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
                // The template is a new CzynnoscRepertorium built from the opened one, with its
                // status set to SZABLON before saving.
                Classes.BasicData.CzynnoscRepertorium szablon = new Classes.BasicData.CzynnoscRepertorium(cz, false);
                szablon.Dane.Status = Classes.BasicData.StatusCzynnosci.Typ.SZABLON;
                zapisz(szablon.Save);
                pokazCzynnosc(szablon);
            });
            DodajPozycje(repertorium, "Nowa czynność z &wypisami...", delegate
            {
                // Like a new czynność, but with wypisy. Passing true to wypisy makes it saved even
                // when no wypis is entered.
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
                // The opened czynność is reloaded as CzynnoscRepertoriumZWypisami and its wypisy
                // are initialised. Passing false means a save happens only if a wypis is added.
                Classes.BasicData.CzynnoscRepertoriumZWypisami zWypisami = Classes.BasicData.CzynnoscRepertoriumZWypisami.Create(cz.Dane.IdCzynnosci);
                zWypisami.InitWypisy();
                wypisy(zWypisami, false);
            });
            DodajPozycje(repertorium, "&Klienci czynności...", delegate
            {
                Classes.BasicData.CzynnoscRepertorium cz = otworz("Klienci czynności");
                // The clients are only shown; the result of Pokaz is ignored and nothing is
                // written back.
                if (cz != null)
                    Pokaz("Klienci czynności " + cz.Dane.NumerRepertorium.ToString(true), cz.Klienci);
            });
            DodajPozycje(repertorium, "&Lista klientów", delegate
            {
                // The list is loaded and wrapped in a BindingList with AllowNew off. Edits made in
                // the grid are saved through zapisz only after OK.
                Classes.BasicData.ListaKlientow klienci = Classes.BasicData.ListaKlientow.Create();
                // Bez nowego wiersza tabeli, który w Mono psuje listę (zob. PokazZPustymWierszem).
                if (Pokaz("Lista klientów", new BindingList<Klient>(klienci) { AllowNew = false }))
                    zapisz(klienci.Save);
            });
            DodajPozycje(repertorium, "Nowy kli&ent...", delegate
            {
                // A new client is placed alone in a fresh list, so ListaKlientow.Save writes just
                // that client.
                Classes.BasicData.ListaKlientow klienci = new Classes.BasicData.ListaKlientow();
                klienci.Add(new Klient());
                if (Edytuj("Nowy klient", klienci[0]))
                    zapisz(klienci.Save);
            });

            // Kasa: dowody KP (wpłaty opłacające faktury) i KW (wypłaty) z klientem kasy (KasaPrzyjela, KasaWydala)
            ToolStripMenuItem kasa = DodajMenu("K&asa");
            // pokazKP loads the KP by id and shows its data, its cash client and each paid invoice
            // line, with amounts to two decimals.
            Action<long> pokazKP = delegate(long id)
            {
                Classes.BasicData.KasaPrzyjela kp = Classes.BasicData.KasaPrzyjela.Create(id);
                string tekst = kp.Dane + "\n\nKlient kasy: " + kp.Klient + "\n\nOpłacone pozycje faktur:";
                foreach (WpisKP w in kp.Wpisy)
                    tekst += "\nFaktura " + w.numerFaktury + ": " + w.tytul + ", " + w.wartosc.ToString("0.00");
                Pokaz("KP " + kp.Dane.NumerDokumentu, tekst.Replace("\n", "\r\n"));
            };
            // otworzKW edits the KW data and then its client; the save happens only when both
            // editors end with OK.
            Action<long> otworzKW = delegate(long id)
            {
                Classes.BasicData.KasaWydala kw = Classes.BasicData.KasaWydala.Create(id);
                if (Edytuj("KW " + kw.Dane.NumerDokumentu, kw.Dane) && Edytuj("Klient kasy KW " + kw.Dane.NumerDokumentu, kw.Klient))
                    zapisz(kw.Save);
            };
            // otworzDowod builds a menu handler that asks for a document id and passes it to the
            // given action; a non-numeric id throws in Convert.ToInt64.
            Func<string, Action<long>, EventHandler> otworzDowod = (tytul, otworz) => delegate
            {
                string[] d = Zapytaj(tytul, new string[] { "Id dowodu" }, new string[] { "" });
                if (d != null)
                    otworz(Convert.ToInt64(d[0]));
            };
            DodajPozycje(kasa, "Nowy dowód &KP...", delegate
            {
                Classes.BasicData.KasaPrzyjela kp = new Classes.BasicData.KasaPrzyjela();
                // A cancelled notary choice leaves IdUslugodawcy at 0, and the check below then
                // ends the action.
                kp.Dane.IdUslugodawcy = WybierzNotariusza("Nowy KP: notariusz");
                if (kp.Dane.IdUslugodawcy == 0 || !Edytuj("Klient kasy", kp.Klient))
                    return;
                // The grid columns are typed, so the grid accepts only whole numbers for the
                // invoice id and numbers for the amount.
                DataTable pozycje = new DataTable();
                pozycje.Columns.Add("Id faktury", typeof(long));
                pozycje.Columns.Add("Tytuł wpłaty");
                pozycje.Columns.Add("Kwota", typeof(double));
                // Nothing is written if the table window is cancelled.
                if (!Pokaz("Opłacane pozycje faktur", pozycje))
                    return;
                // Every row needs both an invoice id and an amount. An empty cell holds DBNull,
                // the cast throws, and the action ends before saving.
                foreach (DataRow r in pozycje.Rows)
                    kp.Wpisy.Add(new WpisKP(0, 0, (long)r[0], r[1].ToString(), (double)r[2], r[0].ToString()));
                zapisz(kp.Save);
                // The KP is shown by the Id read from the object after the save.
                pokazKP(kp.Dane.Id);
            });
            DodajPozycje(kasa, "&Otwórz KP...", otworzDowod("Otwórz KP", pokazKP));
            DodajPozycje(kasa, "Nowy dowód K&W...", delegate
            {
                Classes.BasicData.KasaWydala kw = new Classes.BasicData.KasaWydala();
                // As with KP, 0 from a cancelled choice ends the action. The client and then the
                // KW data are edited before saving.
                kw.Dane.IdUslugodawcy = WybierzNotariusza("Nowy KW: notariusz");
                if (kw.Dane.IdUslugodawcy == 0 || !Edytuj("Klient kasy", kw.Klient) || !Edytuj("Nowy KW", kw.Dane))
                    return;
                zapisz(kw.Save);
                // After the save the KW is reloaded by id and opened for editing again.
                otworzKW(kw.Dane.Id);
            });
            DodajPozycje(kasa, "O&twórz KW...", otworzDowod("Otwórz KW", otworzKW));

            // Faktury: nagłówek z kolejnym numerem roku, pozycje z opłat czynności i ich sumy, stawki VAT (Faktura, ListaUslugWPlatnosci, PodatekStawkiDBLista)
            ToolStripMenuItem faktury = DodajMenu("&Faktury");
            // pozycjeISumy formats one line per item with quantity, unit price, net, VAT rate, VAT
            // amount and gross. The gross total is SumaNetto plus SumaVat.
            Func<ListaUslugWPlatnosci, string> pozycjeISumy = delegate(ListaUslugWPlatnosci pozycje)
            {
                string tekst = "";
                foreach (UslugaWPlatnosci u in pozycje)
                    tekst += u.Lp + ". " + u.Tytulem + "  " + u.Ilosc + " x " + u.CenaJednostkowa.ToString("0.00") + "  netto " + u.Netto.ToString("0.00") +
                        "  VAT " + u.ProcentPodatku + "% " + u.KwotaVat.ToString("0.00") + "  brutto " + u.Brutto.ToString("0.00") + "\r\n";
                return tekst + "\r\nRazem netto: " + pozycje.SumaNetto().ToString("0.00") + "\r\nRazem VAT: " + pozycje.SumaVat().ToString("0.00") +
                    "\r\nRazem brutto: " + (pozycje.SumaNetto() + pozycje.SumaVat()).ToString("0.00");
            };
            DodajPozycje(faktury, "&Nowa faktura...", delegate
            {
                Faktura faktura = new Faktura();
                // The invoice belongs to the chosen notary; 0 from a cancel ends the action before
                // the editor opens.
                faktura.IdUslugodawcy = WybierzNotariusza("Nowa faktura");
                if (faktura.IdUslugodawcy == 0 || !Edytuj("Nowa faktura (id klienta, daty, forma zapłaty)", faktura))
                    return;
                zapisz(faktura.Save);
                // After the save, the stored invoice is found as the highest id_faktury with the
                // same invoice number. The value is read from the first row of the first result
                // table.
                object id = DB.BD.SExQueryDTs(new FENLETEC.DataBase.Queries("SELECT MAX(id_faktury) FROM faktura WHERE numer_faktury=@numer_faktury")
                    .Parametr("@numer_faktury", faktura.NumerFaktury))[0].Rows[0][0];
                // Shows the invoice reloaded by that id, not the edited object.
                Pokaz("Faktura " + faktura.NumerFaktury, Faktura.Create(Convert.ToInt64(id)).ToString().Replace("\n", "\r\n"));
            });
            DodajPozycje(faktury, "&Otwórz fakturę...", delegate
            {
                string[] d = Zapytaj("Otwórz fakturę", new string[] { "Id faktury" }, new string[] { "" });
                if (d == null)
                    return;
                // The items are read from the database for the typed invoice id and shown below
                // the invoice header with their totals.
                ListaUslugWPlatnosci pozycje = new ListaUslugWPlatnosci();
                pozycje.Read(Convert.ToInt64(d[0]));
                Pokaz("Faktura o id " + d[0], (Faktura.Create(Convert.ToInt64(d[0])).ToString() + "\n\n").Replace("\n", "\r\n") + pozycjeISumy(pozycje));
            });
            DodajPozycje(faktury, "&Pozycje faktury...", delegate
            {
                string[] d = Zapytaj("Pozycje faktury", new string[] { "Id faktury", "Dodaj czynności (numery repertorium po przecinku)" }, new string[] { "", "" });
                if (d == null)
                    return;
                // A non-numeric invoice id throws here, before anything is read.
                long idFaktury = Convert.ToInt64(d[0]);
                ListaUslugWPlatnosci pozycje = new ListaUslugWPlatnosci();
                // Existing items are read first, and the new items from the listed czynności are
                // appended after them.
                pozycje.Read(idFaktury);
                // A single FakturaInfo is passed to every new item, and its fee fields are shown
                // in the summary at the end.
                Classes.Information.FakturaInfo oplaty = new Classes.Information.FakturaInfo();
                foreach (string numer in d[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Each trimmed repertorium number builds an item from that czynność.
                    // idCzynnosci 0 after construction means no czynność with fees was found,
                    // which throws.
                    UslugaWPlatnosci usluga = new UslugaWPlatnosci(numer.Trim(), oplaty);
                    if (usluga.idCzynnosci == 0)
                        throw new Exception("Brak czynności z opłatami o numerze " + numer.Trim());
                    pozycje.Add(usluga);
                }
                // Ilość, cena i stawka VAT zmienione w tabeli liczą się od nowa przed zapisem.
                if (!Pokaz("Pozycje faktury o id " + d[0], new BindingList<UslugaWPlatnosci>(pozycje)))
                    return;
                pozycje.Przelicz();
                // The first query removes the invoice's other items, and the following queries
                // update items with idPowiazania above 0 and insert the rest.
                FENLETEC.DataBase.Queries zapytania = new FENLETEC.DataBase.Queries(pozycje.DeleteOtherQuery(idFaktury));
                foreach (UslugaWPlatnosci u in pozycje)
                    zapytania.Add(u.idPowiazania > 0 ? u.UpdateQuery() : u.InsertQuery(idFaktury));
                // Every query is run in one SExNonQuery call, in list order, so the removal comes
                // before the updates and inserts.
                DB.BD.SExNonQuery(zapytania);
                // The items are read again so that the summary shows the stored values.
                pozycje.Read(idFaktury);
                Pokaz("Pozycje faktury o id " + d[0], pozycjeISumy(pozycje) + "\r\n\r\nOpłaty dodanych czynności:\r\nSądowa: " + oplaty.OplataSadowa.ToString("0.00") +
                    "\r\nSkarbowa: " + oplaty.OplataSkarbowa.ToString("0.00") + "\r\nPodatek SD: " + oplaty.OplataSd.ToString("0.00") +
                    "\r\nPodatek PCC: " + oplaty.OplataPcc.ToString("0.00") + "\r\nZa druk księgi wieczystej: " + oplaty.OplataZaKsiege.ToString("0.00"));
            });
            // stawkiVat asks for a start position and a count, with defaults 0 and 20, and reads
            // that range, either active rates only or all rates. It returns null on cancel.
            Func<bool, PodatekStawkiDBLista> stawkiVat = delegate(bool tylkoAktywne)
            {
                string[] d = Zapytaj(tylkoAktywne ? "Aktywne stawki VAT" : "Wszystkie stawki VAT", new string[] { "Od pozycji", "Liczba pozycji" }, new string[] { "0", "20" });
                if (d == null)
                    return null;
                PodatekStawkiDBLista stawki = new PodatekStawkiDBLista();
                stawki.Read(Convert.ToInt32(d[0]), Convert.ToInt32(d[1]), tylkoAktywne);
                return stawki;
            };
            foreach (bool tylkoAktywne in new bool[] { true, false })
            {
                // Each handler uses its own copy of the flag, so one item shows active rates and
                // the other shows all rates.
                bool aktywne = tylkoAktywne;
                DodajPozycje(faktury, aktywne ? "&Aktywne stawki VAT..." : "&Wszystkie stawki VAT...", delegate
                {
                    PodatekStawkiDBLista stawki = stawkiVat(aktywne);
                    // The grid edits the Dane of each rate; Save runs only after OK.
                    if (stawki != null && Pokaz("Stawki VAT", new BindingList<PodatekStawkiDane>(stawki.ConvertAll(s => s.Dane))))
                        stawki.Save();
                });
            }
            DodajPozycje(faktury, "&Dodaj stawkę VAT...", delegate
            {
                PodatekStawkiDBLista stawki = new PodatekStawkiDBLista();
                // One new empty rate in a fresh list; Save runs only after the editor returns OK.
                stawki.Add(new PodatekStawkiDaneDB());
                if (Edytuj("Nowa stawka VAT", stawki[0].Dane))
                    stawki.Save();
            });
            // stawka reads every rate, inactive ones too, from 0 up to int.MaxValue, and keeps
            // only the rate with the typed id. A non-numeric id throws inside RemoveAll.
            Func<string, PodatekStawkiDBLista> stawka = delegate(string tytul)
            {
                string[] d = Zapytaj(tytul, new string[] { "Id stawki" }, new string[] { "" });
                if (d == null)
                    return null;
                PodatekStawkiDBLista stawki = new PodatekStawkiDBLista();
                stawki.Read(0, int.MaxValue, false);
                stawki.RemoveAll(s => s.Dane.IdStawki != Convert.ToInt32(d[0]));
                // No match raises an exception, so callers can use stawki[0] directly.
                if (stawki.Count == 0)
                    throw new Exception("Brak stawki o id " + d[0]);
                return stawki;
            };
            DodajPozycje(faktury, "&Zmień stawkę VAT...", delegate
            {
                PodatekStawkiDBLista stawki = stawka("Zmień stawkę VAT");
                if (stawki != null && Edytuj("Stawka VAT", stawki[0].Dane))
                    stawki.Save();
            });
            DodajPozycje(faktury, "&Usuń stawkę VAT...", delegate
            {
                PodatekStawkiDBLista stawki = stawka("Usuń stawkę VAT");
                if (stawki == null)
                    return;
                // A rate for which CanDelete returns false is not deleted, and the exception
                // message names it.
                if (!stawki[0].CanDelete())
                    throw new Exception("Stawka " + stawki[0].Dane.Nazwa + " jest w użyciu i nie zostanie usunięta");
                stawki.Delete();
            });

            // Import ze starego edytora (OldRepParser, OldDocument): dzień do oczekujących, lista dokumentów, odczyt pliku .akt
            ToolStripMenuItem staryEdytor = DodajMenu("&Stary edytor");
            DodajPozycje(staryEdytor, "&Importuj dzień...", delegate
            {
                string[] d = Zapytaj("Import dnia ze starego edytora", new string[] { "Dzień" }, new string[] { DateTime.Today.ToString("yyyy-MM-dd") });
                if (d == null)
                    return;
                // GetDocuments imports the chosen day's documents. Afterwards the window lists
                // that day's czynności with status OCZEKUJACY, ordered by id.
                OldRepParser.GetDocuments(DateTime.Parse(d[0]));
                // The @data parameter gets only the Date part of the parsed day.
                Pokaz("Czynności oczekujące " + d[0], BD.SExQueryDTs(new FENLETEC.DataBase.Queries("SELECT id_czynnosci, numer_repertorium, tytul, numer_aktu FROM czynnosc WHERE status='OCZEKUJACY' AND data=@data ORDER BY id_czynnosci")
                    .Parametr("@data", DateTime.Parse(d[0]).Date))[0]);
            });
            DodajPozycje(staryEdytor, "&Lista dokumentów...", delegate
            {
                // The folder defaults to the configured old-editor path and can be changed before
                // listing.
                string[] d = Zapytaj("Dokumenty starego edytora", new string[] { "Folder" }, new string[] { RepertoriumConfiguration.OldEdytorPath });
                if (d != null)
                    Pokaz("Dokumenty starego edytora", OldRepParser.GetDocumentsList(d[0]));
            });
            DodajPozycje(staryEdytor, "&Odczytaj plik .akt...", delegate
            {
                string[] d = Zapytaj("Plik starego edytora", new string[] { "Plik .akt" }, new string[] { RepertoriumConfiguration.OldEdytorPath });
                if (d == null)
                    return;
                // The file is parsed twice: first by OldRepParser into OldRepData, then by
                // OldDocument further down, for its version, date and akapity.
                OldRepData dane = OldRepParser.ParseOld(d[0]);
                string tekst = "Dokument: " + dane.NazwaDokumentu + "\r\nTytuł: " + dane.Tytul + "\r\nUsługodawca: " + dane.IdUslugodawcy + " " + dane.NazwaUslugodawcy +
                    "\r\nAkt: " + dane.Akt + "\r\nStatystyka: " + String.Join(", ", dane.Statystyka.ToArray()) + "\r\n";
                foreach (Osoba osoba in dane.Osoby)
                    tekst += "Osoba: " + osoba.Imie + "| " + osoba.Nazwisko + " | " + osoba.Info + "\r\n";
                foreach (string paragraf in dane.Paragrafy)
                    tekst += "Paragraf: " + paragraf.Replace("\n", "\r\n") + "\r\n";
                // A fee's VAT list may be null; the "stawki" part is then left out of that line.
                foreach (FENLETEC.Classes.Oplata oplata in dane.Oplaty)
                    tekst += "Opłata " + oplata.Nazwa + ": " + String.Join(", ", oplata.Wartosc.ToArray()) + (oplata.Vat == null ? "" : " stawki " + String.Join(", ", oplata.Vat.ToArray())) + "\r\n";
                OldDocument dokument = new OldDocument();
                dokument.ParseOld(d[0]);
                tekst += "\r\nWersja " + dokument.wersja + ", data " + dokument.Data.ToString("yyyy-MM-dd") + ", akapity:\r\n";
                foreach (OldAkapitBase akapit in dokument.Akapity)
                    tekst += akapit.Typ + ": " + akapit.Text + (akapit is AkapitParagraf && ((AkapitParagraf)akapit).DoRepertorium ? " [do repertorium]" : "") + "\r\n";
                Pokaz("Plik " + d[0], tekst);
            });

            // Listy repertorium, grupy rodzin opłat, zestawienia miesięczne, szukanie GIIF, księga repertorium, usuwanie i klienci czynności (RepertoriumOperations, RepertoriumGroups, OperationClientBinding)
            ToolStripMenuItem listy = DodajMenu("&Listy");
            // lista shows the ToString of any result as text, with CRLF line ends.
            Action<string, object> lista = delegate(string tytul, object wynik) { Pokaz(tytul, wynik.ToString().Replace("\n", "\r\n")); };
            // pytaj fills up to two boxes with today's date. It works for one or two fields
            // because Zapytaj ignores defaults beyond the field count.
            Func<string, string[], string[]> pytaj = delegate(string tytul, string[] pola) { return Zapytaj(tytul, pola, new string[] { DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.ToString("yyyy-MM-dd") }); };
            DodajPozycje(listy, "Czynności &dnia...", delegate
            {
                string[] d = pytaj("Czynności dnia", new string[] { "Dzień" });
                if (d != null)
                    lista("Czynności " + d[0], RepertoriumOperations.Create(DateTime.Parse(d[0])));
            });
            DodajPozycje(listy, "Czynności z &zakresu dat...", delegate
            {
                string[] d = pytaj("Czynności z zakresu dat", new string[] { "Od", "Do" });
                if (d != null)
                    lista("Czynności " + d[0] + " - " + d[1], RepertoriumOperations.Create(DateTime.Parse(d[0]), DateTime.Parse(d[1])));
            });
            DodajPozycje(listy, "Czynności &notariusza...", delegate
            {
                long id = WybierzNotariusza("Czynności notariusza");
                // The date and id prompt appears only after a notary is chosen. The ids 0 mean any
                // substitute and any clerk.
                string[] d = id > 0 ? Zapytaj("Czynności notariusza", new string[] { "Od", "Do", "Id zastępcy (0: każdy)", "Id referenta (0: każdy)" },
                    new string[] { DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.ToString("yyyy-MM-dd"), "0", "0" }) : null;
                if (d != null)
                    lista("Czynności notariusza " + d[0] + " - " + d[1], RepertoriumOperations.Create(DateTime.Parse(d[0]), DateTime.Parse(d[1]), id, Convert.ToInt64(d[2]), Convert.ToInt64(d[3])));
            });
            DodajPozycje(listy, "Czynność o num&erze...", delegate
            {
                // null defaults leave every box empty.
                string[] d = Zapytaj("Czynność o numerze", new string[] { "Numer repertorium" }, null);
                if (d != null)
                    lista("Czynność " + d[0], RepertoriumOperations.Create(d[0]));
            });
            DodajPozycje(listy, "Czynności z zakresu nu&merów...", delegate
            {
                string[] d = Zapytaj("Czynności z zakresu numerów", new string[] { "Od numeru", "Do numeru" }, null);
                if (d != null)
                    lista("Czynności " + d[0] + " - " + d[1], RepertoriumOperations.Create(d[0], d[1]));
            });
            DodajPozycje(listy, "Czynność o &id...", delegate
            {
                string[] d = Zapytaj("Czynność o id", new string[] { "Id czynności" }, null);
                if (d != null)
                    lista("Czynność o id " + d[0], RepertoriumOperations.Create(Convert.ToInt64(d[0])));
            });
            DodajPozycje(listy, "Czynności z zakresu id...", delegate
            {
                string[] d = Zapytaj("Czynności z zakresu id", new string[] { "Od id", "Do id" }, null);
                if (d != null)
                    lista("Czynności o id " + d[0] + " - " + d[1], RepertoriumOperations.Create(Convert.ToInt64(d[0]), Convert.ToInt64(d[1])));
            });
            // Waiting czynności need no input.
            DodajPozycje(listy, "O&czekujące", delegate { lista("Czynności oczekujące", RepertoriumOperations.CreateWaiting()); });
            // The two items differ only in the order flag: the call without it and the call
            // passing false to CreateToday.
            DodajPozycje(listy, "Grupy dzisiejsze &rosnąco", delegate { lista("Grupy dzisiejsze", RepertoriumGroups.CreateToday()); });
            DodajPozycje(listy, "Grupy dzisiejsze m&alejąco", delegate { lista("Grupy dzisiejsze", RepertoriumGroups.CreateToday(false)); });
            DodajPozycje(listy, "Grupy dnia...", delegate
            {
                string[] d = pytaj("Grupy dnia", new string[] { "Dzień" });
                if (d != null)
                    lista("Grupy " + d[0], RepertoriumGroups.Create(DateTime.Parse(d[0])));
            });
            DodajPozycje(listy, "Grupy z zakresu dat...", delegate
            {
                string[] d = pytaj("Grupy z zakresu dat", new string[] { "Od", "Do" });
                if (d != null)
                    lista("Grupy " + d[0] + " - " + d[1], RepertoriumGroups.Create(DateTime.Parse(d[0]), DateTime.Parse(d[1])));
            });
            DodajPozycje(listy, "Grupa czynności o numerze...", delegate
            {
                string[] d = Zapytaj("Grupa czynności o numerze", new string[] { "Numer repertorium" }, null);
                if (d != null)
                    lista("Grupa czynności " + d[0], RepertoriumGroups.Create(d[0]));
            });
            DodajPozycje(listy, "Grupy z zakresu numerów...", delegate
            {
                string[] d = Zapytaj("Grupy z zakresu numerów", new string[] { "Od numeru", "Do numeru" }, null);
                if (d != null)
                    lista("Grupy " + d[0] + " - " + d[1], RepertoriumGroups.Create(d[0], d[1]));
            });
            DodajPozycje(listy, "Grupa rodziny opłat...", delegate
            {
                string[] d = Zapytaj("Grupa rodziny opłat", new string[] { "Rodzina opłat" }, null);
                if (d != null)
                    lista("Grupa rodziny " + d[0], RepertoriumGroups.Create(Convert.ToInt64(d[0])));
            });
            DodajPozycje(listy, "Grupy z zakresu rodzin opłat...", delegate
            {
                string[] d = Zapytaj("Grupy z zakresu rodzin opłat", new string[] { "Od rodziny", "Do rodziny" }, null);
                if (d != null)
                    lista("Grupy rodzin " + d[0] + " - " + d[1], RepertoriumGroups.Create(Convert.ToInt64(d[0]), Convert.ToInt64(d[1])));
            });
            // zestawienie asks for a month, an all-notaries flag and, for some reports, a client
            // id. It then calls the given builder with the month's first day, the notary id, the
            // client id and the flag.
            Action<string, bool, Func<DateTime, long, long, bool, RepertoriumOperations>> zestawienie = delegate(string nazwa, bool zKlientem, Func<DateTime, long, long, bool, RepertoriumOperations> utworz)
            {
                string[] d = Zapytaj("Zestawienie " + nazwa, zKlientem ? new string[] { "Miesiąc (rrrr-mm)", "Wszyscy notariusze (T/N)", "Id klienta (0: każdy)" }
                    : new string[] { "Miesiąc (rrrr-mm)", "Wszyscy notariusze (T/N)" }, new string[] { DateTime.Today.ToString("yyyy-MM"), "T", "0" });
                if (d == null)
                    return;
                // Only "T", after trimming and upper-casing, means all notaries, so " t " counts
                // as T and any other text counts as N.
                bool wszyscy = d[1].Trim().ToUpper() == "T";
                // With all notaries the id stays 0. Otherwise a notary is chosen, and 0 from a
                // cancel skips the report.
                long notariusz = wszyscy ? 0 : WybierzNotariusza("Zestawienie " + nazwa);
                if (wszyscy || notariusz > 0)
                    lista("Zestawienie " + nazwa + " " + d[0], utworz(DateTime.Parse(d[0] + "-01"), notariusz, zKlientem ? Convert.ToInt64(d[2]) : 0, wszyscy));
            };
            DodajPozycje(listy, "Zestawienie &SD...", delegate { zestawienie("SD", true, RepertoriumOperations.CreateSD); });
            DodajPozycje(listy, "Zestawienie &PCC...", delegate { zestawienie("PCC", true, RepertoriumOperations.CreatePCC); });
            // These adapters drop the client argument for builders that take only month, notary
            // and flag.
            DodajPozycje(listy, "Zestawienie SD i PCC...", delegate { zestawienie("SD i PCC", false, (m, n, k, w) => RepertoriumOperations.CreateSDPCC(m, n, w)); });
            DodajPozycje(listy, "Zestawienie &UG...", delegate { zestawienie("UG", false, (m, n, k, w) => RepertoriumOperations.CreateUG(m, n, w)); });
            DodajPozycje(listy, "Zestawienie &OS...", delegate { zestawienie("OS", true, RepertoriumOperations.CreateOS); });
            DodajPozycje(listy, "Zestawienie ODK&W...", delegate { zestawienie("ODKW", true, RepertoriumOperations.CreateODKW); });
            DodajPozycje(listy, "&GIIF: czynności bez karty transakcji...", delegate
            {
                string[] d = Zapytaj("Czynności bez karty transakcji", new string[] { "Od dnia", "Suma opłat czynności (T/N)" }, new string[] { DateTime.Today.ToString("yyyy-MM-dd"), "T" });
                // "T", after trimming and upper-casing, turns on the fee-sum option; the date is
                // the start day.
                if (d != null)
                    lista("Czynności bez karty transakcji od " + d[0], RepertoriumOperations.CreateGIIFOperations(d[1].Trim().ToUpper() == "T", DateTime.Parse(d[0])));
            });
            DodajPozycje(listy, "GIIF: czynności miesiąca...", delegate
            {
                string[] d = Zapytaj("Czynności GIIF miesiąca", new string[] { "Miesiąc (rrrr-mm)" }, new string[] { DateTime.Today.ToString("yyyy-MM") });
                if (d != null)
                    lista("Czynności GIIF " + d[0], RepertoriumOperations.CreateGIIF(DateTime.Parse(d[0] + "-01")));
            });
            DodajPozycje(listy, "GIIF: szukaj czynności...", delegate
            {
                string[] d = Zapytaj("Szukaj czynności GIIF", new string[] { "Od", "Do", "Wartość przedmiotu od", "Karta (0: jest, 1: brak, 2: obie)" },
                    new string[] { DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.ToString("yyyy-MM-dd"), "15000", "2" });
                // The value threshold is passed as text; the karta choice goes through
                // Convert.ToInt32.
                if (d != null)
                    lista("Czynności GIIF " + d[0] + " - " + d[1], RepertoriumOperations.CreateSpecific(DateTime.Parse(d[0]), DateTime.Parse(d[1]), d[2], Convert.ToInt32(d[3])));
            });
            // ksiega builds a print document from the groups of the date range, with the range
            // text as its label. Both the preview and print items call it, and it returns null on
            // cancel.
            Func<RepertoriumPrintDocument> ksiega = delegate
            {
                string[] d = pytaj("Księga repertorium", new string[] { "Od", "Do" });
                if (d == null)
                    return null;
                RepertoriumGroups grupy = RepertoriumGroups.Create(DateTime.Parse(d[0]), DateTime.Parse(d[1]));
                return new RepertoriumPrintDocument(grupy, d[0] + " - " + d[1]);
            };
            DodajPozycje(listy, "&Księga repertorium...", delegate
            {
                RepertoriumPrintDocument dokument = ksiega();
                if (dokument != null)
                    using (PrintPreviewDialog podglad = new PrintPreviewDialog() { Document = dokument })
                        podglad.ShowDialog(this);
            });
            DodajPozycje(listy, "Drukuj księgę repertorium...", delegate
            {
                RepertoriumPrintDocument dokument = ksiega();
                if (dokument != null)
                    dokument.Print();
            });
            DodajPozycje(listy, "Usuń grupę czynności o numerze...", delegate
            {
                string[] d = Zapytaj("Usuń grupę czynności", new string[] { "Numer repertorium" }, null);
                // The confirmation shows the group's own text. Delete returns the queries that
                // SExNonQuery runs after Yes.
                RepertoriumGroups grupa = d != null ? RepertoriumGroups.Create(d[0]) : null;
                if (grupa != null && MessageBox.Show(this, grupa.ToString(), "Usunąć grupę czynności?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    BD.SExNonQuery(grupa.Delete());
            });
            DodajPozycje(listy, "Usuń czynności z zakresu numerów...", delegate
            {
                string[] d = Zapytaj("Usuń czynności", new string[] { "Od numeru", "Do numeru" }, null);
                RepertoriumOperations czynnosci = d != null ? RepertoriumOperations.Create(d[0], d[1]) : null;
                // The caption shows how many czynności the range holds, so the user sees the count
                // before confirming.
                if (czynnosci != null && MessageBox.Show(this, czynnosci.ToString(), "Usunąć " + czynnosci.Count + " czynności?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    BD.SExNonQuery(czynnosci.Delete());
            });
            DodajPozycje(listy, "Powiąż k&lientów z czynnością...", delegate
            {
                string[] d = Zapytaj("Klienci czynności", new string[] { "Numer repertorium" }, null);
                if (d == null)
                    return;
                // Loaded by repertorium number. The clients are edited in a grid with one blank
                // row for adding a client, and blank rows are dropped afterwards.
                Classes.BasicData.CzynnoscRepertorium cz = Classes.BasicData.CzynnoscRepertorium.Create(d[0]);
                if (!PokazZPustymWierszem("Klienci czynności " + d[0], cz.Klienci, bezNazwy))
                    return;
                // Each remaining client is wrapped in a ClientData, and the whole set is bound to
                // the czynność by its id.
                ClientDataCollection klienci = new ClientDataCollection();
                foreach (KlientArchiwum k in cz.Klienci)
                    klienci.Add(new ClientData(k));
                OperationClientBinding.SetOperationClients(klienci, cz.Dane.IdCzynnosci);
            });

            // Baza danych (DBTools: aktualizacja, liczniki, przenumerowanie klientów), słownik TERC, kody urzędów skarbowych (KodUS) i pliki w bazie (Plik)
            ToolStripMenuItem baza = DodajMenu("Baza &danych");
            DodajPozycje(baza, "&Aktualizuj do bieżącej wersji", delegate
            {
                // Updates the configured database with a fixed login and this form as the parent,
                // then shows the resulting version.
                DBTools.UpdateDataBaseToCurrent(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, "fenletec", "fenletec", this);
                Pokaz("Baza danych", "Wersja bazy danych: " + Informacja.CurrentDBVersion());
            });
            DodajPozycje(baza, "Ustaw &liczniki Ostatnie_id", delegate
            {
                // UstawDaneOstatnichId returns the queries that set the counters; the current
                // counter data is shown afterwards.
                BD.SExNonQuery(DBTools.UstawDaneOstatnichId());
                Pokaz("Liczniki Ostatnie_id", OstatnieId.CurrentData().ToString().Replace("\n", "\r\n"));
            });
            DodajPozycje(baza, "&Przenumeruj klientów", delegate
            {
                if (MessageBox.Show(this, "Przenumerować klientów od 1?", "Baza danych", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                // The reindexing runs through zapisz, so the counters are loaded before its
                // queries are built and saved after they succeed.
                zapisz(DBTools.KlientTableReindexing);
            });
            ToolStripMenuItem slowniki = DodajMenu("Sło&wniki");
            DodajPozycje(slowniki, "Pobierz &TERC z serwera", delegate
            {
                // A false result from the update becomes an exception. The count is shown only
                // after a successful download.
                if (!Terc.UpdateFromServer())
                    throw new Exception("Serwer słowników nie odpowiada.");
                Pokaz("TERC", "Wpisów w słowniku TERC: " + Terc.GetAll().Count);
            });
            DodajPozycje(slowniki, "&Gminy aktywne...", delegate
            {
                string[] d = Zapytaj("Gminy aktywne", new string[] { "Na dzień", "Szukaj" }, new string[] { DateTime.Today.ToString("yyyy-MM-dd"), "" });
                // Active gminy on the given day, filtered by the search text, one NazwaId per
                // line.
                if (d != null)
                    Pokaz("Gminy aktywne " + d[0], String.Join("\r\n", Terc.GetActiveGminy(DateTime.Parse(d[0]), d[1]).ConvertAll(t => t.NazwaId).ToArray()));
            });
            DodajPozycje(slowniki, "&Kod TERC...", delegate
            {
                string[] d = Zapytaj("Kod TERC", new string[] { "Kod" }, null);
                // Each TERC entry matching the code shows its voivodeship, powiat and active
                // range; a blank line separates entries.
                if (d != null)
                    Pokaz("Kod TERC " + d[0], String.Join("\r\n\r\n", Terc.GetByKod(d[0]).ConvertAll(t => t.NazwaId + "\r\nWojewództwo: " + t.Wojewodztwo() + "\r\nPowiat: " + t.Powiat() +
                        "\r\nAktywne: " + t.AktywneOd.ToString("yyyy-MM-dd") + " - " + t.AktywneDo.ToString("yyyy-MM-dd")).ToArray()));
            });
            DodajPozycje(slowniki, "Pobierz kody &urzędów skarbowych", delegate
            {
                if (!KodUS.UpdateFromServer())
                    throw new Exception("Serwer słowników nie odpowiada.");
                // After a successful update the whole kod_us table is shown, sorted by code.
                Pokaz("Kody urzędów skarbowych", FENLETEC.DB.BD.SExQueryDT("SELECT kod, nazwa FROM kod_us ORDER BY kod"));
            });
            ToolStripMenuItem pliki = DodajMenu("Pl&iki");
            DodajPozycje(pliki, "&Dodaj z dysku...", delegate
            {
                string[] d = Zapytaj("Dodaj plik", new string[] { "Plik na dysku" }, null);
                if (d == null)
                    return;
                Plik plik = new Plik();
                // The file is read from disk into a new Plik; false raises an exception and Save
                // is never reached.
                if (!plik.LoadFile(d[0]))
                    throw new Exception("Nie można wczytać pliku " + d[0]);
                plik.Save();
            });
            DodajPozycje(pliki, "&Szukaj...", delegate
            {
                string[] d = Zapytaj("Szukaj plików", new string[] { "Nazwa" }, null);
                // One line per stored file, tab-separated: id, name, type and size in bytes.
                if (d != null)
                    Pokaz("Pliki", String.Join("\r\n", Plik.GetByName(d[0]).ConvertAll(p => p.IdPliku + "\t" + p.Nazwa + "\t" + p.Typ + "\t" + p.Dane.Length + " B").ToArray()));
            });
            DodajPozycje(pliki, "&Zapisz na dysk...", delegate
            {
                string[] d = Zapytaj("Zapisz plik na dysk", new string[] { "Id pliku", "Plik docelowy" }, null);
                if (d == null)
                    return;
                // A missing id or a failed write to disk both raise the same exception.
                Plik plik = Plik.GetById(Convert.ToInt64(d[0]));
                if (plik == null || !plik.SaveFileToDysk(d[1]))
                    throw new Exception("Nie zapisano pliku " + d[0]);
            });
            DodajPozycje(pliki, "&Usuń...", delegate
            {
                string[] d = Zapytaj("Usuń plik", new string[] { "Id pliku" }, null);
                // false from Delete is reported as a missing file.
                if (d != null && !Plik.Delete(Convert.ToInt64(d[0])))
                    throw new Exception("Brak pliku " + d[0]);
            });

            // Karty transakcji GIIF (KartaTransakcji, KodyRodzaju2) i kontrole przed zamknięciem dnia i programu (DataIntegrity)
            ToolStripMenuItem giif = DodajMenu("&GIIF");
            // Wybór z listy w polu wyboru; null, gdy użytkownik anuluje.
            Func<string, IList, object, string, object> wybierz = delegate(string tytul, IList pozycje, object wybrana, string opis)
            {
                // wybierz fills the combo box with the items, shows them by the given property and
                // preselects the given item. It returns the selected item, or null on cancel.
                ComboBox pole = Wybierz(tytul, delegate(ComboBox p)
                {
                    p.DisplayMember = opis;
                    foreach (object o in pozycje)
                        p.Items.Add(o);
                    p.SelectedItem = wybrana;
                });
                // Callers treat null as cancel, which includes OK with nothing selected.
                return pole == null ? null : pole.SelectedItem;
            };
            // Karta czynności z bazy albo nowa, z kopiami klientów czynności jako podmiotami.
            Func<string, Classes.BasicData.KartaTransakcji> kartaCzynnosci = delegate(string tytul)
            {
                // kartaCzynnosci finds the card stored for the opened czynność. When there is
                // none, it returns a new card tied to that czynność, with its clients as subjects.
                Classes.BasicData.CzynnoscRepertorium cz = otworz(tytul);
                if (cz == null)
                    return null;
                DataTable id = BD.SExQueryDTs(new FENLETEC.DataBase.Queries("SELECT id_karty FROM karta_transakcji WHERE id_czynnosci=@id_czynnosci").Parametr("@id_czynnosci", cz.Dane.IdCzynnosci))[0];
                // With no stored card the id passed to Create is 0, which gives a card whose
                // IdKarty stays 0.
                Classes.BasicData.KartaTransakcji karta = Classes.BasicData.KartaTransakcji.Create(id.Rows.Count > 0 ? Convert.ToInt64(id.Rows[0][0]) : 0);
                if (karta.Dane.IdKarty == 0)
                {
                    karta.Czynnosc = cz;
                    karta.Dane.IdCzynnosci = cz.Dane.IdCzynnosci;
                    // The subjects start as a new ListaKlientowArchiwum built from the czynność's
                    // clients.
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
                // The transaction kind is chosen from KodyRodzaju2 and preselected with the card's
                // current code; a cancel ends the action.
                KodRodzaju kod = (KodRodzaju)wybierz("Rodzaj transakcji", kody, kody.Get(karta.Dane.IdKodTransakcji2), "Nazwa");
                if (kod == null)
                    return;
                karta.Dane.IdKodTransakcji2 = kod.ID;
                // The list starts with one empty OsobaGIIF, followed by the GIIF persons of the
                // czynność's notary in id order.
                System.Collections.Generic.List<OsobaGIIF> osoby = new System.Collections.Generic.List<OsobaGIIF>() { new OsobaGIIF() };
                foreach (DataRow r in BD.SExQueryDTs(new FENLETEC.DataBase.Queries("SELECT id_osoby FROM osoba_giif WHERE id_uslugodawcy=@id_uslugodawcy ORDER BY id_osoby").Parametr("@id_uslugodawcy", karta.Czynnosc.Dane.IdUslugodawcy))[0].Rows)
                    osoby.Add(OsobaGIIF.Create(Convert.ToInt64(r[0])));
                // The person whose id matches the card's current person is preselected.
                OsobaGIIF osoba = (OsobaGIIF)wybierz("Osoba do kontaktu z GIIF", osoby, osoby.Find(o => o.IdOsoby == karta.Osoba.IdOsoby), "Nazwisko");
                // The card data and the three lists of persons follow in order. Any cancel ends
                // the action before saving, and blank rows are dropped from each list.
                if (osoba == null || !Edytuj("Karta transakcji", karta.Dane) || !PokazZPustymWierszem("Podmioty", karta.Podmioty, bezNazwy)
                    || !PokazZPustymWierszem("Działający w imieniu podmiotów", karta.PodmiotyWImieniu, bezNazwy) || !PokazZPustymWierszem("Beneficjenci", karta.Beneficjenci, bezNazwy))
                    return;
                karta.Osoba = osoba;
                zapisz(karta.Save);
                // After saving, the card is reloaded by its id so that the summary shows the
                // stored card.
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
                // A card with IdKarty 0 was never stored, so there is nothing to delete.
                if (karta.Dane.IdKarty == 0)
                    throw new Exception("Czynność nie ma karty transakcji.");
                if (MessageBox.Show(this, "Usunąć kartę transakcji nr " + karta.Dane.IdKarty + "?", "Karta transakcji", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    zapisz(last => karta.Delete());
            });
            DodajPozycje(giif, "&Zamknij dzień repertorium...", delegate
            {
                string komunikat;
                // The day is read before closing, so the message below can show both the closed
                // day and the new repertorium day.
                DateTime dzien = OstatnieId.CurrentData().DataRepertorium;
                // When the check passes, its message is replaced by a plain confirmation question.
                // Otherwise the check's own message is the question text.
                if (Classes.DataIntegrity.DataIntegrity.RepertoriumCloseDayIntegrityCheck(out komunikat))
                    komunikat = "Zamknąć dzień repertorium " + dzien.ToString("yyyy-MM-dd") + "?";
                if (MessageBox.Show(this, komunikat, "Zamknięcie dnia", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                ZamknijDzien();
                Pokaz("Zamknięcie dnia", "Zamknięto dzień " + dzien.ToString("yyyy-MM-dd") + ". Dzień repertorium: " + OstatnieId.CurrentData().DataRepertorium.ToString("yyyy-MM-dd"));
            });
            // When the close check fails, the user sees the czynności without a card and can still
            // confirm; any answer other than Yes cancels the close.
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                string komunikat;
                if (!Classes.DataIntegrity.DataIntegrity.RepertoriumCloseApplicationIntegrityCheck(out komunikat)
                    && MessageBox.Show(this, "Czynności bez karty transakcji:\n\n" + komunikat + "\nCzy mimo to zamknąć program?", "Karty transakcji", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    e.Cancel = true;
            };
        }

        /// <summary>
        /// Zamyka dzień repertorium: dzisiejsze czynności przechodzą do archiwum, a data w
        /// Ostatnie_id na następny dzień (w nowym roku numery liczą się od 1).
        /// </summary>
        public static void ZamknijDzien()
        {
            // Moves every DZISIEJSZY czynność to ARCHIWUM before the counters change.
            BD.SExNonQuery("UPDATE Czynnosc SET status='ARCHIWUM' WHERE status='DZISIEJSZY'");
            // Only the last of the nine flags is true.
            OstatnieId.GetUpdatedData(false, false, false, false, false, false, false, false, true);
        }

        /// <summary>
        /// Nowy wypis czynności na bieżący dzień repertorium, z jedną opłatą: liczba stron razy opłata za stronę
        /// z ustawień wypisów, a dla urzędu skarbowego 0, gdy jego wypis nie jest płatny (OplataUS).
        /// </summary>
        public static Classes.BasicData.CzynnoscRepertorium NowyWypis(Classes.BasicData.CzynnoscRepertorium cz, string dla, int strony)
        {
            // Per-page fee, the tax-office recipient text and the OplataUS flag come from the
            // wypisy settings.
            Classes.Configuration.Repertorium.Wypisy ustawienia = Classes.Configuration.RepertoriumConfiguration.Repertorium.Wypisy;
            Classes.BasicData.CzynnoscRepertorium wypis = new Classes.BasicData.CzynnoscRepertorium();
            wypis.Dane.Data = OstatnieId.CurrentData().DataRepertorium;
            wypis.Dane.Tytul = "Wypis: " + cz.Dane.Tytul;
            // The recipient text is stored as PotwierdzenieOdbioru of the wypis.
            wypis.Dane.PotwierdzenieOdbioru = dla;
            // The fee is waived only when the recipient text equals the configured tax-office text
            // exactly and OplataUS is off.
            bool bezOplaty = dla == ustawienia.PotwierdzenieSkarbowy && !ustawienia.OplataUS;
            // Otherwise the single fee is pages times the per-page fee, e.g. 3 pages at 6.00 give
            // 18.00.
            wypis.Oplaty.Add(new Classes.DataBase.Oplata() { WynagrodzenieNotariusza = bezOplaty ? 0 : strony * ustawienia.Oplata });
            return wypis;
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
            // Every click goes through this try, so an exception in any action becomes a message
            // box instead of reaching the caller.
            pozycja.Click += delegate(object sender, EventArgs e)
            {
                try
                {
                    czynnosc(sender, e);
                }
                catch (Exception ex)
                {
                    // The caption is the item text without its '&' mnemonic markers, so "&Nowa
                    // faktura..." becomes "Nowa faktura...".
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
            // The height grows by 28 px per field: three fields give 70 + 84 = 154, and Okno adds
            // 40 for the buttons.
            Form okno = Okno(tytul, 420, 70 + pola.Length * 28);
            TextBox[] pudla = new TextBox[pola.Length];
            for (int i = 0; i < pola.Length; i++)
            {
                // The label sits at y = 10 + 28·i and its text box 2 px higher, so each pair lines
                // up on one row.
                okno.Controls.Add(new Label() { Text = pola[i], Location = new Point(8, 10 + i * 28), Width = 150 });
                pudla[i] = new TextBox() { Location = new Point(160, 8 + i * 28), Width = 240 };
                // Defaults may be null or shorter than the fields; boxes without a default start
                // empty.
                if (wartosci != null && i < wartosci.Length)
                    pudla[i].Text = wartosci[i];
                okno.Controls.Add(pudla[i]);
            }
            // The buttons go just below the last row, and a cancel returns null before any text is
            // read.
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
            // The second argument of Populate is true.
            ComboBox pole = Wybierz(tytul, delegate(ComboBox p) { lista.Populate(p, true); });
            // A cancel or an empty selection both give 0, which callers read as no notary.
            if (pole == null || pole.SelectedValue == null)
                return 0;
            return (long)pole.SelectedValue;
        }

        /// <summary>
        /// Wspolne okno wyboru: pole wyboru, ktore wypelnij zapelnia pozycjami. Zwraca pole po OK
        /// albo null, gdy uzytkownik anuluje.
        /// </summary>
        private static ComboBox Wybierz(string tytul, Action<ComboBox> wypelnij)
        {
            // A one-row window with a read-only drop-down list, so only the listed items can be
            // chosen.
            Form okno = Okno(tytul, 620, 40);
            ComboBox pole = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 8), Width = 600 };
            okno.Controls.Add(pole);
            wypelnij(pole);
            return Przyciski(okno, 40) ? pole : null;
        }

        /// <summary>
        /// Ustawienia kancelarii o podanym id (0: nowa), potem jej dwie osoby do kontaktu z GIIF.
        /// </summary>
        private static void UstawieniaKancelarii(long id)
        {
            UslugodawcaDaneDB kancelaria = new UslugodawcaDaneDB();
            kancelaria.Dane.IdUslugodawcy = id;
            // Read loads the office for the id set just before; with id 0 this is a new office.
            kancelaria.Read();
            // A missing GIIF person is replaced by an empty one tied to this office id, so both
            // editors always have an object.
            if (kancelaria.Dane.OsobaGiiF1 == null)
                kancelaria.Dane.OsobaGiiF1 = new OsobaGIIF(0, id, "", "", "", "", "", "", "");
            if (kancelaria.Dane.OsobaGiiF2 == null)
                kancelaria.Dane.OsobaGiiF2 = new OsobaGIIF(0, id, "", "", "", "", "", "", "");
            // The office data and both persons are edited in turn. Save runs only when all three
            // editors end with OK.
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
            // PropertyGrid changes the object in place, so edits stay in it even after Cancel.
            // Callers decide by the return value whether to save.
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
            // A DataTable or a list goes into an editable grid. Any other value is turned into
            // text by Convert.ToString and shown read-only in a monospaced font.
            if (wynik is DataTable || (wynik is IList && !(wynik is string)))
            {
                // Szerokosci kolumn dopiero po pokazaniu okna: AllCells przy wiazaniu danych wywraca Mono.
                DataGridView tabela = new DataGridView() { DataSource = wynik };
                okno.Shown += delegate { tabela.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); };
                widok = tabela;
            }
            else
                widok = new TextBox() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Text = Convert.ToString(wynik), Font = new Font(FontFamily.GenericMonospace, 9) };
            // The view fills the area above the buttons and is anchored on all sides, so it grows
            // with the window.
            widok.Location = new Point(0, 0);
            widok.Size = new Size(784, 420);
            widok.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            okno.Controls.Add(widok);
            return Przyciski(okno, 425);
        }

        /// <summary>
        /// A client counts as blank when Imie, Nazwisko and Nazwa joined together are empty or only
        /// whitespace; used to drop blank grid rows.
        /// </summary>
        private static readonly Predicate<KlientArchiwum> bezNazwy = k => (k.Imie + k.Nazwisko + k.Nazwa).Trim().Length == 0;

        /// <summary>
        /// Lista w tabeli bez jej własnego nowego wiersza: w nim DataGridView Mono dodaje przez AddNew dwa elementy
        /// naraz, gubi bieżącą komórkę i wywraca program. Nowa pozycja idzie w pusty wiersz na końcu, a pozycje,
        /// które pusta uznaje za puste, wypadają z listy. Zwraca true po OK.
        /// </summary>
        private static bool PokazZPustymWierszem<T>(string tytul, System.Collections.Generic.List<T> lista, Predicate<T> pusta) where T : new()
        {
            // The blank item is appended before showing. RemoveAll runs after the window closes,
            // on OK or Cancel, and removes it along with every other item that pusta finds blank.
            lista.Add(new T());
            bool ok = Pokaz(tytul, new BindingList<T>(lista) { AllowNew = false });
            lista.RemoveAll(pusta);
            return ok;
        }

        private static Form Okno(string tytul, int szerokosc, int wysokosc)
        {
            // 40 px are added below the requested height for the button row; the window opens
            // centred on its parent and has no minimize box.
            return new Form() { Text = tytul, ClientSize = new Size(szerokosc, wysokosc + 40), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false };
        }

        private static bool Przyciski(Form okno, int y)
        {
            // OK and Anuluj sit at the right edge, 5 px below y, and keep to the bottom-right
            // corner when the window is resized.
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(okno.ClientSize.Width - 170, y + 5), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button anuluj = new Button() { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(okno.ClientSize.Width - 85, y + 5), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            okno.Controls.Add(ok);
            okno.Controls.Add(anuluj);
            // AcceptButton and CancelButton make Enter confirm and Escape cancel.
            okno.AcceptButton = ok;
            okno.CancelButton = anuluj;
            // The modal ShowDialog blocks until the window closes, and only the OK button counts
            // as confirmation.
            return okno.ShowDialog() == DialogResult.OK;
        }
    }
}
