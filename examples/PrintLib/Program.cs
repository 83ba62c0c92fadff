/*
 * Builds a sample day-balance printout and, depending on the first command-line argument, previews
 * it, prints it, shows the settings window first or opens the layout designer. The template comes
 * from a VisualDesignSquare after SzablonBilansTest runs with a Graphics created from that
 * control. Its first child is used as the page. A generated 61-row table and some texts and
 * variables are then bound through a PrintDoc.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ELNEDOR.PrintLib;

namespace PrintLibExample
{
    /// <summary>
    /// Przykład biblioteki ELNEDOR.PrintLib: próbny bilans dnia z wygenerowaną tabelą.
    /// Argument: podglad (domyślnie), ab, druk, ustawienia, projekt.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Any argument other than projekt, ab, druk and ustawienia ends in a preview of the
            // single-page template.
            string tryb = args.Length > 0 ? args[0] : "podglad";
            VisualDesignSquare vds = new VisualDesignSquare();
            using (Graphics g = vds.CreateGraphics())
                vds.SzablonBilansTest(g);
            // The cast expects the template root's first child to be a OnePagePS; any other type
            // throws InvalidCastException.
            OnePagePS strona = (OnePagePS)vds.PrintSquare.Childrens[0];

            if (tryb == "projekt")
            {
                Form okno = new Form();
                okno.Text = "VisualDesignSquare";
                okno.ClientSize = vds.Size;
                vds.Dock = DockStyle.Fill;
                okno.Controls.Add(vds);
                Application.Run(okno);
                // Design mode returns here, so no PrintDoc is built.
                return;
            }

            PrintDoc doc = new PrintDoc();
            if (tryb == "ab")
            {
                ABPagePS ab = new ABPagePS();
                ab.PageA = strona;
                // PageA is strona itself, while PageB is a deep clone, so bindings made on one
                // page do not change the other.
                ab.PageB = (OnePagePS)strona.Clone();
                // BindVars(text, var) replaces var with text, so each page's "<VarPageNumber>"
                // becomes its own placeholder, "<VarPageNumberA>" or "<VarPageNumberB>".
                ab.PageA.BindVars("<VarPageNumberA>", "<VarPageNumber>");
                ab.PageB.BindVars("<VarPageNumberB>", "<VarPageNumber>");
                ab.PageB.BindTab(Tabela(), "Tab1");
                doc.Szablon = ab;
            }
            else
                doc.Szablon = strona;
            doc.BindTable(Tabela(), "Tab1");
            doc.BindText("Razem: 60 osób", "Tutaj suma: ");
            // Every occurrence of the literal "16-10-2006" in the template becomes today's date,
            // for example "05-03-2025".
            doc.BindVars(DateTime.Today.ToString("dd-MM-yyyy"), "16-10-2006");

            // The settings mode does not print; after the window closes it still falls through to
            // Preview.
            if (tryb == "ustawienia")
                doc.ShowPrintSettingsForm();
            if (tryb == "druk")
                doc.Print();
            else
                doc.Preview();
        }

        /// <summary>
        /// Wiersz [0] z nagłówkami i 60 wierszy danych, co piąty z długim opisem.
        /// </summary>
        static DataTable Tabela()
        {
            DataTable dt = new DataTable();
            for (int k = 1; k <= 10; k++)
                dt.Columns.Add("k" + k);
            dt.Rows.Add("Lp.", "Numer", "Opis", "4", "5", "6", "7", "8", "9", "10");
            for (int i = 1; i <= 60; i++)
            {
                // Every fifth row (i = 5, 10, ... 60, twelve rows) gets the long text, which
                // exercises row wrapping.
                string opis = "Akt notarialny nr " + i + (i % 5 == 0 ? ": umowa sprzedaży nieruchomości gruntowej wraz z ustanowieniem służebności przejazdu i przechodu oraz oświadczeniem o poddaniu się egzekucji" : "");
                // For i = 2 the row is 2, "2/2025", ..., "4,00", "20,00", then 4.6, 24.6 and 228.6
                // formatted "0.00" with the current culture's decimal separator.
                dt.Rows.Add(i, i + "/2025", opis, "0,00", (i * 2) + ",00", "200,00", (i * 10) + ",00", (i * 2.3).ToString("0.00"), (i * 12.3).ToString("0.00"), (i * 14.3 + 200).ToString("0.00"));
            }
            return dt;
        }
    }
}
