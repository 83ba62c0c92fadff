namespace FENLETEC.Repertorium.EDek.PCC3 {

    /// <summary>
    /// First notice of the declaration; DeklaracjaPCC3 leaves it null until a caller sets one.
    /// </summary>
    public class DeklaracjaPouczenie1 {
    }
}
