/*
 * A settings window that edits a copy of the given PrintSettings in a PropertyGrid and writes the
 * copy back only when OK is clicked. Cancel leaves the original untouched.
 */
using System.Windows.Forms;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Okno ustawień wydruku: zmiany trafiają do PrintSettings dopiero po OK.
    /// </summary>
    public class PrintSetupForm : Form
    {
        private PrintSettings settings;
        private PrintSettings kopia;
        private PropertyGrid siatka;
        private Button ok;
        private Button anuluj;

        public PrintSetupForm(PrintSettings settings)
        {
            this.settings = settings;
            kopia = new PrintSettings();
            // The copy must be filled before the grid is bound to it, or the grid would show
            // defaults.
            Kopiuj(settings, kopia);
            InitializeComponent();
            siatka.SelectedObject = kopia;
        }

        private static void Kopiuj(PrintSettings z, PrintSettings na)
        {
            na.FirstEmpty = z.FirstEmpty;
            na.Banner = z.Banner;
            na.FirstPageNumber = z.FirstPageNumber;
            na.PageBind = z.PageBind;
            // Margins is cloned so edits in the grid do not reach the other object's Margins
            // before OK.
            na.Margins = (System.Drawing.Printing.Margins)z.Margins.Clone();
        }

        private void ok_Click(object sender, System.EventArgs e)
        {
            // Copies every edited field back; the button's DialogResult.OK then closes the window.
            Kopiuj(kopia, settings);
        }

        private void InitializeComponent()
        {
            this.siatka = new PropertyGrid();
            this.ok = new Button();
            this.anuluj = new Button();
            this.SuspendLayout();
            // 
            // siatka
            // 
            this.siatka.Location = new System.Drawing.Point(8, 8);
            this.siatka.Size = new System.Drawing.Size(336, 240);
            this.siatka.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // ok
            // 
            this.ok.Text = "OK";
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(188, 256);
            this.ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // anuluj
            // 
            this.anuluj.Text = "Anuluj";
            this.anuluj.DialogResult = DialogResult.Cancel;
            this.anuluj.Location = new System.Drawing.Point(269, 256);
            this.anuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // 
            // PrintSetupForm
            // 
            this.AcceptButton = this.ok;
            this.CancelButton = this.anuluj;
            this.ClientSize = new System.Drawing.Size(352, 288);
            this.Controls.Add(this.siatka);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.anuluj);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Ustawienia wydruku";
            this.ResumeLayout(false);
        }
    }
}
