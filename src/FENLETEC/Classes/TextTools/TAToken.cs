namespace FENLETEC.Classes.TextTools {
  /// <summary>
  /// One piece of a tokenized text: its kind, its text, and its place in the text (End is
  /// exclusive).
  /// </summary>
  public class TAToken {
    #region Pola publiczne

    public TERodzajEnum Rodzaj = TERodzajEnum.Sentencja;
    public string Text = "";
    public int Start = 0;
    public int End = 0;

    #endregion
  }
}
