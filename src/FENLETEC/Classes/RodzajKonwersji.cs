/*
 * Declares three conversion kinds; BazowaneNaUstawieniach is the default value 0.
 */
namespace FENLETEC.Classes
{
    public enum RodzajKonwersji
    {
        BazowaneNaUstawieniach,
        ZawszeZera,
        ZawszePuste
    }

}
