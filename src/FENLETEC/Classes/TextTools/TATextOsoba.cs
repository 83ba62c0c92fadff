/*
 * Text result carrying four public string fields, each starting empty, beside the inherited OK
 * flag.
 */
namespace FENLETEC.Classes.TextTools {
  public class TATextOsoba : TATextBase {
    #region Pola publiczne

    public string Imie = "";
    public string Nazwisko = "";
    public string Nazwa = "";
    public string Opis = "";

    #endregion
  }
}
