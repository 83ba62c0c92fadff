/*
 * Declares five file states, from Brak at 0 to Zweryfikowany at 4.
 */
using FENLETEC.Classes.BasicData.Bazowe;
using FENLETEC.Classes.DataBase;
using MySql.Data.MySqlClient;



namespace FENLETEC.Classes.BasicData
{
    public enum TypPlikuGiiF
    {
        Brak,
        XML,
        PodpisanyZaszyfrowany,
        WyslanyDoGiif,
        Zweryfikowany
    }

}
