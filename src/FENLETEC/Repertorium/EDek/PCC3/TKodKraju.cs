namespace FENLETEC.Repertorium.EDek.PCC3 {

    /// <summary>
    /// Country code of an address. Only the codes that the model names are listed.
    /// </summary>
    public enum TKodKraju {
        
        PL,
    }
}
