namespace FENLETEC.Repertorium.EDek.PCC3 {

    /// <summary>
    /// Names the element that TIdentyfikatorOsobyFizycznej1.Item is written as: the person is
    /// identified either by NIP or by PESEL.
    /// </summary>
    public enum ItemChoiceType {
        
        NIP,
        
        PESEL,
    }
}
