using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FENLETEC.Classes.Configuration;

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
                widok = new DataGridView() { DataSource = wynik, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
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
