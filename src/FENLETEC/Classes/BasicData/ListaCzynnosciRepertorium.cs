using System.Collections.Generic;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Lista czynności repertorium (np. wypisy czynności).
    /// </summary>
    public sealed class ListaCzynnosciRepertorium : List<CzynnoscRepertorium>
    {
        public ListaCzynnosciRepertorium() { }

        /// <summary>
        /// Kopiuje każdą czynność; same przechodzi na kopie.
        /// </summary>
        public ListaCzynnosciRepertorium(ListaCzynnosciRepertorium lista, bool same)
        {
            foreach (CzynnoscRepertorium c in lista)
                Add(new CzynnoscRepertorium(c, same));
        }

        public override string ToString()
        {
            string str = "";
            foreach (CzynnoscRepertorium c in this)
                str += "\n\n" + c.ToString();
            return str;
        }
    }
}
