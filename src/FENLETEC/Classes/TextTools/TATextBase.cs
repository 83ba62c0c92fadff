/*
 * Abstract base that gives derived text results a public OK flag, initially false.
 */
namespace FENLETEC.Classes.TextTools {
  public abstract class TATextBase {
    public bool OK = false;
  }
}
