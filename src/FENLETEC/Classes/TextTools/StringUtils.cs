using System;
using System.Collections.Generic;

namespace FENLETEC.Classes.TextTools
{
    /// <summary>
    /// Klasa zawiera metody do translacji ciągów znakowych na formy bardziej przyjazne komputerom.
    /// </summary>
    public static class StringUtils
    {


        /// <summary>
        /// Zamienia nie-iso znaki w łańcuchu znaków na zwykłe.
        /// </summary>
        /// <param name="text">Oryginalny ciąg znakowy.</param>
        /// <returns>Spreparowany ciąg znakowy.</returns>
        public static string ReplaceNonIsoChars(String text)
        {
            return text.Replace('½'.ToString(), "1/2").
            Replace('⅓'.ToString(), "1/3").
            Replace('⅔'.ToString(), "2/3").
            Replace('⅛'.ToString(), "1/8").
            Replace('⅜'.ToString(), "3/8").
            Replace('⅝'.ToString(), "5/8").
            Replace('⅞'.ToString(), "7/8").
            Replace('¼'.ToString(), "1/4").
            Replace('¾'.ToString(), "3/4").
            Replace('²'.ToString(), "2").
            Replace('³'.ToString(), "3").
            Replace('¹'.ToString(), "1").
            Replace('º'.ToString(), "0").
            Replace('\u001f'.ToString(), "").
            Replace('\u001e'.ToString(), "-").
            Replace('–'.ToString(), "-").
                Replace('\u000B'.ToString(), " ");
        }
        /// <summary>
        /// Usuwa znaki nie będące cyframi (a.k.a. nie-NIP) z wejściowego ciągu znakowego.
        /// </summary>
        /// <param name="input">Oryginalny ciąg znakowy.</param>
        /// <returns>Spreparowany ciąg znakowy.</returns>
        public static string RemNonNIPChars(string input)
        {
            // Keeps ASCII digits and hyphens only.
            char[] output = input.ToCharArray();
            input = "";
            int Kod = 0;
            for (int i = 0; i < output.Length; i++)
            {
                // The full UTF-16 code is compared.
                Kod = output[i];
                if ((Kod > 47 && Kod < 58) || output[i] == '-')
                    input = input.Insert(input.Length, output.GetValue(i).ToString());
            }

            return input;
        }
        /// <summary>
        /// Usuwa znaki podwojone z podanego ciągu tekstowego.
        /// </summary>
        /// <param name="sinput">Ciąg znakowy, z którego ma zostać usunięty podwojony znak.</param>
        /// <param name="znak">Znak, który ma zostać usunięty.</param>
        /// <returns>Spreparowany ciąg znakowy.</returns>
        public static String RemDoubled(string sinput, char znak)
        {
            // Collapses every run of znak to a single one: "a,,,b" with ',' gives "a,b". The index
            // stays put while characters are removed, so the loop re-reads the shifted string.
            for (int i = 0; i < sinput.Length; i++)
            {
                if (sinput[i] == znak)
                {
                    i++;
                    while (i < sinput.Length && sinput[i] == znak) sinput = sinput.Remove(i, 1);
                }
            }
            return sinput;
        }

        public static String RemDoubled(string sinput, char znak, int min)
        {
            // With min below 1 no run can be shorter than min, so the input is returned unchanged.
            if (min < 1)
            {
                return sinput;
            }
            string result = "";
            int licznik = 0;
            for (int i = 0; i < sinput.Length; i++)
            {
                if (sinput[i] == znak)
                {
                    // Runs of znak shorter than min are kept whole and runs of min or more are
                    // dropped entirely: with min 2, "a--b-c" gives "ab-c".
                    while (i < sinput.Length && sinput[i] == znak)
                    {
                        i++; licznik++;
                    }
                    // Steps back one so the outer loop's increment lands on the first character
                    // after the run.
                    if (licznik > 0) i--;
                    if (licznik < min)
                        for (int k = 0; k < licznik; k++)
                        {
                            result += znak;
                        }
                }
                else
                {
                    licznik = 0;
                    result += sinput[i];
                }
            }


            return result;
        }
        
        public static String RemDoubled(string sinput, char[] znaki, int min)
        {
            String result = sinput;
             // Applies each character in turn to the result of the previous pass, so the order of
             // znaki can matter when runs of different characters touch.
             if (znaki.Length > 0 && min > 0)
            {
                for (int i = 0; i < znaki.Length; i++)
                    result = RemDoubled(result, znaki[i], min);
                }
            return result;
        }
        
        /// <summary>
        /// Usuwa wszystko poza cyframi w podanym łańcuchu tekstowym.
        /// </summary>
        /// <param name="input">Oryginalny ciąg tekstowy.</param>
        /// <returns>Spreparowany ciąg tekstowy.</returns>
        public static string RemNonNumberChars(string input)
        {
            char[] output = input.ToCharArray();
            input = "";
            int Kod = 0;
            for (int i = 0; i < output.Length; i++)
            {
                Kod = output[i];
                if (Kod > 47 && Kod < 58)
                    input = input.Insert(input.Length, output.GetValue(i).ToString());
            }

            return input;
        }
        /// <summary>
        /// Sprawdza wystąpienie słowa w podanym przez użytkownika ciągu tekstowym.
        /// </summary>
        /// <param name="input">Ciąg tekstowy, w którym mają być szukane słowa.</param>
        /// <param name="serch">Tablica słów do sprawdzenia.</param>
        /// <returns>"Prawda" pod warunkiem, że podany ciąg tekstowy zawiera przynajmniej jedno ze słów sprawdzanych.</returns>
        public static Boolean HasAnyString(String input, String[] serch)
        {
            foreach (string slowo in serch)
            {
                // Ordinal-insensitive culture search; an empty string in serch always matches.
                if (input.IndexOf(slowo) >= 0) return true;
            }
            return false;
        }
    }
}
