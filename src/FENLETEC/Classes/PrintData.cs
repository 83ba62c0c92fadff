using System.Collections.Generic;
using System.Drawing;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Wynik wydruku komponentu: zajęty rozmiar i to, czy zmieścił się cały.
    /// </summary>
    public sealed class PrintData
    {
        public SizeF PrintedSize { get; set; }
        public bool NewPage { get; set; }
        public bool IsWhole { get; set; } = true;
        public int Height { get; set; }
        public int Width { get; set; }
    }

    /// <summary>
    /// Stan wydruku jednej kolumny: ile znaków i wierszy już wydrukowano.
    /// </summary>
    public sealed class PrintedData
    {
        public bool IsWhole { get; set; }
        public int Characters { get; set; }
        public int Lines { get; set; }
    }

    /// <summary>
    /// Stany kolumn według indeksu; przypisanie pod indeks za końcem dopisuje pozycje.
    /// </summary>
    public sealed class PrintedDataCollection
    {
        private List<PrintedData> lista = new List<PrintedData>();

        public PrintedData this[int index]
        {
            get { return lista[index]; }
            set
            {
                while (lista.Count <= index)
                    lista.Add(null);
                lista[index] = value;
            }
        }
    }

    /// <summary>
    /// Komórki wiersza StringContent.
    /// </summary>
    public sealed class StringContentDataCollection : List<StringContentData>
    {
    }
}
