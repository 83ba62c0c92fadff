using System.Drawing.Printing;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Ustawienia wydruku edytowane w PrintSetupForm.
    /// </summary>
    public class PrintSettings
    {
        public PrintSettings()
        {
            FirstPageNumber = 1;
            Margins = new Margins();
        }

        /// <summary>Pusta (lub banerowa) kartka przed wydrukiem.</summary>
        public bool FirstEmpty { get; set; }
        /// <summary>Na pierwszej kartce drukuje się baner.</summary>
        public bool Banner { get; set; }
        public int FirstPageNumber { get; set; }
        public BindType PageBind { get; set; }
        public Margins Margins { get; set; }
    }
}
