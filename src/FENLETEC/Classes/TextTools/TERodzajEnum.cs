namespace FENLETEC.Classes.TextTools {
  /// <summary>
  /// Kinds of tokens of TATokens.
  /// </summary>
  public enum TERodzajEnum {
    Znak,
    LiczbaNaturalna,
    LiczbaRzeczywista,
    LiczbaProcent,
    LiczbaKwota,
    LiczbaObszar,
    LiczbaObjetosc,
    SlowPierwszaDuza,
    SlowoDuze,
    SlowoMale,
    SlowoMieszane,
    Sentencja
  }
}
