namespace FENLETEC.Repertorium.EDek.PCC3 {

    /// <summary>
    /// Code of the tax office that receives the declaration (KodUrzedu). The model names no office,
    /// so no code is listed yet.
    /// </summary>
    public enum TKodUS {
    }
}
