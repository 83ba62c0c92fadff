/*
 * Splits Text into a list of typed tokens, then folds number tokens together with the tokens that
 * follow them. Tokenize first cuts the text at digit runs and at single separator characters,
 * classifies each piece by its characters and records its offsets. A second pass walks the list
 * and, from each natural-number token, absorbs following spaces, dots, commas, percent signs and
 * currency or unit words, removing the absorbed tokens from the list.
 */
using System;
using System.Collections.Generic;

namespace FENLETEC.Classes.TextTools {
  public class TATokens : List<TAToken> {
    #region Pola publiczne

    /// <summary>
    /// Input for Tokenize; setting it alone leaves the list as it is, which is rebuilt only when
    /// Tokenize runs.
    /// </summary>
    public string Text = "";

    #endregion

    #region Konstruktory

    public TATokens() {
    }

    public TATokens(string text) {
      Text = text;
    }

    #endregion

    #region Metody publiczne

    /// <summary>
    /// Rebuilds the list from Text in two passes; calling it again after changing Text replaces the
    /// previous tokens, as the tests do with one instance.
    /// </summary>
    public void Tokenize() {
      // Every alternative is a capturing group, so Regex.Split keeps matched digit runs and
      // separators as pieces of their own; \D{0,0} matches nothing. Example: "df 12%" gives "df",
      // " ", "", "12", "", "%", "" before empty pieces are dropped.
      String regex = @"(\d+\D{0,0})|( )|(,)|(/)|(\.)|(\n)|(\r)|(\t)|(\"")|(')|(%)|(-)|(:)|(;)|(\?)|(!)|(@)";
      // Same characters as the single-character groups of the regex; a one-character piece found
      // here becomes Znak.
      String separators = " ,./\n\r\t\"'%-:;?!@";
      string[] tokens = System.Text.RegularExpressions.Regex.Split(Text, regex);
      // Running character offset; the split pieces join back into Text, so Start and the exclusive
      // End are positions in Text.
      int start = 0;

      Clear();

      // Utworzenie tokenów na podstawie tekstu.
      for (int i = 0; i < tokens.Length; i++) {
        TAToken token = new TAToken();

        // Pusty ciąg znaków, czyli "" - trzeba go pominąć
        if (tokens[i].Length == 0) {
          continue;
        } else {
          // Ustalenie rodzaju
          if (tokens[i].Length == 1 && separators.IndexOf(tokens[i][0]) > -1) {
            token.Rodzaj = TERodzajEnum.Znak;
          } else if (isDigits(tokens[i])) {
            token.Rodzaj = TERodzajEnum.LiczbaNaturalna;
          } else if (tokens[i].Length > 1 && Char.IsUpper(tokens[i][0]) && isLowerCase(tokens[i].Substring(1))) {
            token.Rodzaj = TERodzajEnum.SlowPierwszaDuza;
          } else if (isUpperCase(tokens[i])) {
            token.Rodzaj = TERodzajEnum.SlowoDuze;
          } else if (isLowerCase(tokens[i])) {
            token.Rodzaj = TERodzajEnum.SlowoMale;
          } else if (!isLowerCase(tokens[i]) && !isUpperCase(tokens[i])) {
            token.Rodzaj = TERodzajEnum.SlowoMieszane;
          } else {
            token.Rodzaj = TERodzajEnum.Sentencja;
          }

          token.Text += tokens[i];
          token.Start = start;
          token.End = token.Start + token.Text.Length;

          Add(token);

          start += token.Text.Length;
        }
      }

      // Połączenie tokenów, które rozdzielone występują np. w liczbie 123,456 Hz lub 123 456 bo, albo 1000 zł
      for (int i = 0; i < Count - 1; i++) {
        // Only natural-number tokens start a merge; idx then becomes i + 1 and stays there,
        // because each merge deletes absorbed tokens at that index, so this[idx], this[i + 1] and
        // this[i + 2] name the tokens right after token i.
        int idx = i;
        // Przypadek, gdy jest liczba naturalna
        if (this[i].Rodzaj == TERodzajEnum.LiczbaNaturalna) {
          // Przypadek gdy jest postać 123 456 lub 123.456
          idx = i + 1;
          // Repeats while a space or dot is followed by another digit run, so "123 456.789"
          // becomes one LiczbaNaturalna token; any two digit runs split by one space are joined
          // this way.
          while (idx + 1 < Count && this[idx].Rodzaj == TERodzajEnum.Znak && (this[idx].Text == " " || this[idx].Text == ".") && this[idx + 1].Rodzaj == TERodzajEnum.LiczbaNaturalna) {
            this[i].Text += this[i + 1].Text + this[i + 2].Text;
            this[i].End = this[i].Start + this[i].Text.Length;

            RemoveAt(idx);
            RemoveAt(idx);
          }

          // Przypadek gdy jest postać 123,456
          if (idx + 1 < Count && this[idx].Rodzaj == TERodzajEnum.Znak && this[idx].Text == "," && this[idx + 1].Rodzaj == TERodzajEnum.LiczbaNaturalna) {
            // Only one comma group is taken: "123 254,5" becomes LiczbaRzeczywista, while "1,2,3"
            // leaves the second "," and "3" as separate tokens.
            this[i].Text += this[i + 1].Text + this[i + 2].Text;
            this[i].End = this[i].Start + this[i].Text.Length;

            RemoveAt(idx);
            RemoveAt(idx);
            this[i].Rodzaj = TERodzajEnum.LiczbaRzeczywista;
          }

          // Przypadek, gdy jest postać procent
          if (idx < Count && this[idx].Rodzaj == TERodzajEnum.Znak && this[idx].Text == "%") {
            // A percent sign right after the number, also after the comma merge, makes it
            // LiczbaProcent, e.g. "123,2%".
            this[i].Text += this[i + 1].Text;
            this[i].End = this[i].Start + this[i].Text.Length;

            RemoveAt(idx);
            this[i].Rodzaj = TERodzajEnum.LiczbaProcent;
          }

          // Przypadek, gdy jest postać kwota
          if (idx < Count && (this[idx].Rodzaj == TERodzajEnum.SlowoMale || this[idx].Rodzaj == TERodzajEnum.SlowoDuze) && (this[idx].Text == "zł" || this[idx].Text == "PLN")) {
            // Currency written without a space, e.g. "100zł"; this branch and the ones after it
            // are alternatives, so at most one of these suffixes is absorbed.
            this[i].Text += this[idx].Text;
            this[i].End = this[i].Start + this[i].Text.Length;

            RemoveAt(idx);
            this[i].Rodzaj = TERodzajEnum.LiczbaKwota;
          } else if (idx + 1 < Count && this[idx].Rodzaj == TERodzajEnum.Znak && this[idx].Text == " " && (this[idx + 1].Rodzaj == TERodzajEnum.SlowoMale || this[idx + 1].Rodzaj == TERodzajEnum.SlowoDuze) && (this[idx + 1].Text == "zł" || this[idx + 1].Text == "PLN")) {
            this[i].Text += this[i + 1].Text + this[i+2].Text;
            this[i].End = this[i].Start + this[i].Text.Length;

            RemoveAt(idx);
            RemoveAt(idx);
            this[i].Rodzaj = TERodzajEnum.LiczbaKwota;
          } else if (idx + 2 < Count && this[idx].Rodzaj == TERodzajEnum.Znak && this[idx].Text == " " && 
              this[idx + 1].Rodzaj == TERodzajEnum.SlowoMale && this[idx + 1].Text == "cm"
              && this[idx + 2].Text == "2") {
            // Przypadek, gdy jest postać powierzchnia w postaci cm2
            this[i].Text += this[i + 1].Text + this[i + 2].Text + this[i + 3].Text;
            this[i].End = this[i].Start + this[i].Text.Length;

            // Drops the space, the "cm" word and the "2" digit run, which the split left as
            // separate tokens; with no space before the unit, as in "254,5cm2", no unit branch
            // matches.
            RemoveAt(idx);
            RemoveAt(idx);
            RemoveAt(idx);
            this[i].Rodzaj = TERodzajEnum.LiczbaObszar;
          } else if (idx + 2 < Count && this[idx].Rodzaj == TERodzajEnum.Znak && this[idx].Text == " " &&
            this[idx + 1].Rodzaj == TERodzajEnum.SlowoMale && this[idx + 1].Text == "m" && this[idx + 2].Text == "2") {
            // Przypadek, gdy jest postać powierzchnia w postaci m²
            this[i].Text += this[i + 1].Text + this[i + 2].Text + this[i + 3].Text;
            this[i].End = this[i].Start + this[i].Text.Length;

            RemoveAt(idx);
            RemoveAt(idx);
            RemoveAt(idx);
            this[i].Rodzaj = TERodzajEnum.LiczbaObszar;
          } else if (idx + 2 < Count && this[idx].Rodzaj == TERodzajEnum.Znak && this[idx].Text == " " &&
            this[idx + 1].Rodzaj == TERodzajEnum.SlowoMale && this[idx + 1].Text == "m" && this[idx + 2].Text == "3") {
            // Przypadek, gdy jest postać objętość w postaci m³
            this[i].Text += this[i + 1].Text + this[i + 2].Text + this[i + 3].Text;
            this[i].End = this[i].Start + this[i].Text.Length;

            // A cubic unit is the word "m" followed by the digit run "3".
            RemoveAt(idx);
            RemoveAt(idx);
            RemoveAt(idx);
            this[i].Rodzaj = TERodzajEnum.LiczbaObjetosc;
          } else if (idx + 1 < Count && this[idx].Rodzaj == TERodzajEnum.Znak && this[idx].Text == "%") { 
            // Przypadek, gdy jest postać procent w postaci "123 %"
            this[i].Text += this[i + 1].Text;
            this[i].End = this[i].Start + this[i].Text.Length;

            RemoveAt(idx);
            this[i].Rodzaj = TERodzajEnum.LiczbaProcent;
          }
        }
      }
    }

    #endregion

    #region Podstawowe metody prywatne klasy 

    /// <summary>
    /// True when no character is a lowercase letter, so characters without case pass too.
    /// </summary>
    private bool isUpperCase(string text) {
      for (int i = 0; i < text.Length; i++) {
        if (Char.IsLower(text[i])) return false;
      }
      return true;
    }

    private bool isLowerCase(string text) {
      for (int i = 0; i < text.Length; i++) {
        if (Char.IsUpper(text[i])) return false;
      }
      return true;
    }

    /// <summary>
    /// True when every character satisfies Char.IsDigit, which also accepts non-ASCII decimal
    /// digits.
    /// </summary>
    private bool isDigits(string text) {
      for (int i = 0; i < text.Length; i++) {
        if (!Char.IsDigit(text[i])) return false;
      }
      return true;
    }

    #endregion
  }
}
