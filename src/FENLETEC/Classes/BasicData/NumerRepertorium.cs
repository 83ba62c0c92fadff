using System;
using System.Collections.Generic;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Klasa reprezentuje numer repertorium kancelarii notarialnej. 
    /// Klasa jest używana głównie przez aktowniki kancelarii, 
    /// ale również mogą jej używać pozostałe aplikacja.
    /// </summary>
    public sealed class NumerRepertorium
    {
        public enum TypNumeruRepertorium
        {
            Whole,
            Number,
            NumberAndYear,
            NumberAndInitials,
            NumberYearAndInitials,
            NumerEwidencyjny,
            NumerDokumentu
        }

        private long numer;
        private long rok;
        private long poprawka;
        private string inicjaly;
        private TypNumeruRepertorium typ;
        private string calyNumer;

        /// <summary>
        /// Właściwość zwraca/ustawia numer zwykły repertorium
        /// </summary>
        public long Numer
        {
            get { return numer; }
            set { numer = value; }
        }
        /// <summary>
        /// Właściwość zwraca/ustawia rok repertorium
        /// </summary>
        public long Rok
        {
            get { return rok; }
            set { rok = value; }
        }
        /// <summary>
        /// Właściwość zwraca/ustawia numer poprawki
        /// </summary>        
        public long Poprawka
        {
            get { return poprawka; }
            set { poprawka = value; }
        }
        /// <summary>
        /// Właściwość zwraca/ustawia inicjały osoby, która dokonała poprawki
        /// </summary>        
        public string Inicjaly
        {
            get { return inicjaly; }
            set { inicjaly = value; }
        }
        /// <summary>
        /// Właściwość zwraca/ustawia typ widoku numeru repertorium
        /// </summary>        
        public TypNumeruRepertorium Typ
        {
            get { return typ; }
            set { typ = value; }
        }
        /// <summary>
        /// Właściwość zwraca cały numer repertorium
        /// </summary>
        public string CalyNumer
        {
            get
            {
                // The full number is rebuilt only when numer is positive; otherwise the last
                // stored text is returned, which is the raw input kept by a failed parse, or null
                // if none was kept.
                if (numer > 0)
                {

                    // Example: numer 12, rok 2020, poprawka 3, inicjaly "AB" gives "12/2020[3]
                    // AB"; poprawka 0 and empty initials give "12/2020".
                    calyNumer = numer.ToString() + "/" + rok.ToString();
                    if (poprawka != 0)
                        calyNumer += "[" + poprawka.ToString() + "]";
                    if (inicjaly != "" && inicjaly != null)
                        calyNumer += " " + inicjaly;
                }
                return calyNumer;
            }
        }

        /// <summary>
        /// Defaults to number 1 of the current year with no correction and empty initials.
        /// </summary>
        public NumerRepertorium() :
            this(TypNumeruRepertorium.NumberYearAndInitials, 1L, Convert.ToInt64(DateTime.Now.Year.ToString()), 0, "") { }

        public NumerRepertorium(TypNumeruRepertorium typ) :
            this(typ, 1L, Convert.ToInt64(DateTime.Now.Year.ToString()), 0, "") { }

        /// <summary>
        /// Konstruktor tworzący obiekt na podstawie zadanych składowych numeru repertorium
        /// </summary>
        /// <param name="numer"></param>
        /// <param name="rok"></param>
        /// <param name="poprawka"></param>
        /// <param name="inicjaly"></param>
        public NumerRepertorium(long numer, long rok, long poprawka, string inicjaly) :
            this(TypNumeruRepertorium.NumberYearAndInitials, numer, rok, poprawka, inicjaly) { }

        /// <summary>
        /// Konstruktor tworzący obiekt na podstawie zadanych składowych numeru repertorium
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="numer"></param>
        /// <param name="rok"></param>
        /// <param name="poprawka"></param>
        /// <param name="inicjaly"></param>
        public NumerRepertorium(TypNumeruRepertorium typ, long numer, long rok, long poprawka, string inicjaly)
        {
            this.typ = typ;
            this.numer = numer;
            this.rok = rok;
            this.poprawka = poprawka;
            this.inicjaly = inicjaly;
        }

        /// <summary>
        /// Konstruktor tworzący obiekt na podstawie podanego całego numeru repertorium
        /// </summary>
        /// <param name="caly"></param>
        public NumerRepertorium(string caly) :
            this(TypNumeruRepertorium.NumberYearAndInitials, caly) { }

        /// <summary>
        /// Konstruktor tworzący obiekt na podstawie podanego całego numeru repertorium
        /// </summary>
        /// <param name="caly"></param>
        public NumerRepertorium(TypNumeruRepertorium typ, string caly)
        {
            this.typ = typ;
            Parse(caly);
        }

        /// <summary>
        /// Copies field by field, so the new object shares only the immutable initials and whole
        /// number strings with the source.
        /// </summary>
        public NumerRepertorium(NumerRepertorium numerRepertorium) :
            this(numerRepertorium.typ, numerRepertorium.numer, numerRepertorium.rok, numerRepertorium.poprawka, numerRepertorium.inicjaly) { calyNumer = numerRepertorium.calyNumer; }

        /// <summary>
        /// Metoda służąca do dekompozycji całego numeru repertorium na składowe
        /// </summary>
        /// <param name="caly"></param>
        private void Parse(string caly)
        {
            numer = 0;
            // A slash five characters from the end marks a trailing four-digit year, as in
            // "12/2020"; otherwise, or when those four characters are not a number, the current
            // year is assumed until the year loop below overrides it.
            if (caly.Length > 4 && caly[caly.Length - 5] == '/')
            {
                if (!long.TryParse(caly.Substring(caly.Length - 4), out rok))
                    rok = DateTime.Now.Year;
            }
            else
            {
                rok = DateTime.Now.Year;
            }
            poprawka = 0;
            inicjaly = "";
            string numerTmp = "";
            string rokTmp = "";
            string poprawkaTmp = "";
            int i = 0;
            // Scans "numer/rok[poprawka] inicjaly": each loop stops at the separator that starts
            // the next part, and the index step after it skips that separator.
            for (; i < caly.Length && caly[i] != '/'; i++)
                numerTmp += caly[i];
            i++;
            for (; i < caly.Length && caly[i] != '[' && caly[i] != ' '; i++)
                rokTmp += caly[i];
            if (i < caly.Length && caly[i] == '[')
            {
                i++;
                for (; i < caly.Length && caly[i] != ']'; i++)
                    poprawkaTmp += caly[i];
                i++;
            }
            // Skips the space before the initials, so "12/2020 AB" and "12/2020[3] AB" both yield
            // "AB".
            i++;
            for (; i < caly.Length; i++)
                inicjaly += caly[i];
            try
            {
                // A number of "0" is left at 0, so CalyNumer will not rebuild the text for it.
                if (numerTmp.Length > 0 && numerTmp != "0" && numerTmp != null && numerTmp != "") numer = Convert.ToInt64(numerTmp);
                if (rokTmp.Length > 0 && rokTmp != null && rokTmp != "") rok = Convert.ToInt64(rokTmp);
                if (poprawkaTmp.Length > 0 && poprawkaTmp != null && poprawkaTmp != "") poprawka = Convert.ToInt64(poprawkaTmp);

            }
            catch
            {
                // Any non-numeric part clears all parts and keeps the input unchanged as the whole
                // number, so CalyNumer returns it as given.
                numer = 0;
                rok = 0;
                poprawka = 0;
                inicjaly = "";
                this.calyNumer = caly;
            }
        }

        /// <summary>
        /// Metoda zwraca numer w zależności od ustalonego typu
        /// </summary>
        /// <returns>Numer repertorium w ustalonym widoku</returns>
        public override string ToString()
        {
            switch (typ)
            {
                case TypNumeruRepertorium.Whole:
                    return this.CalyNumer;
                case TypNumeruRepertorium.Number:
                    return this.numer.ToString();
                case TypNumeruRepertorium.NumberAndYear:
                    return this.numer.ToString() + "/" + this.rok.ToString();
                case TypNumeruRepertorium.NumberAndInitials:
                    if (this.inicjaly != "" && this.inicjaly != null)
                        return this.numer.ToString() + " " + this.inicjaly;
                    else
                        return this.numer.ToString();
                case TypNumeruRepertorium.NumberYearAndInitials:
                    if (this.inicjaly != "" && this.inicjaly != null)
                        return this.numer.ToString() + "/" + this.rok.ToString() + " " + this.inicjaly;
                    else
                        return this.numer.ToString() + "/" + this.rok.ToString();
                // Number and year run together without a separator: numer 12, rok 2020 gives
                // "122020".
                case TypNumeruRepertorium.NumerEwidencyjny:
                    return this.numer.ToString() + this.rok.ToString();
                case TypNumeruRepertorium.NumerDokumentu:
                    string result = "REPA/" + numer.ToString() + "/" + rok.ToString();
                    // Keeps only the last 12 characters: numer 12345, rok 2020 gives
                    // "REPA/12345/2020" (15 chars), trimmed to "A/12345/2020".
                    if (result.Length > 12)
                        result = result.Remove(0, result.Length - 12);
                    return result;
                default:
                    if (this.inicjaly != "" && this.inicjaly != null)
                        return this.numer.ToString() + "/" + this.rok.ToString() + " " + this.inicjaly;
                    else
                        return this.numer.ToString() + "/" + this.rok.ToString();
            }
        }

        /// <summary>
        /// With whole set, the Typ setting is ignored and CalyNumer is returned.
        /// </summary>
        public string ToString(bool whole)
        {
            if (whole)
                return CalyNumer;
            else
                return ToString();
        }

        public static NumerRepertorium Create(string caly)
        {
            try
            {
                return new NumerRepertorium(caly);
            }
            catch (Exception e)
            {
                // Rethrowing this way resets the exception's stack trace to this method.
                throw e;
            }
        }

        public static NumerRepertorium Create(TypNumeruRepertorium typ, string caly)
        {
            try
            {
                return new NumerRepertorium(typ, caly);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
