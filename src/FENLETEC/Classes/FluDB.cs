namespace FENLETEC.Classes
{
    using NHibernate;
    using NHibernate.Cfg;
    using FENLETEC.Classes.FluNH.Entities;
    using FluentNHibernate.Cfg;
    using FluentNHibernate.Cfg.Db;

    /// <summary>
    /// Fabryka sesji NHibernate programu; ustawiana przy starcie i przez DBTools.
    /// </summary>
    public static class FluDB
    {
        public static FluDBo NotarisFDB { get; set; }
    }

    /// <summary>
    /// Fabryka sesji NHibernate nad baza MySQL, z mapowaniami FluentNHibernate tego programu.
    /// </summary>
    public class FluDBo
    {
        public ISessionFactory SesionFactory { get; private set; }

        public FluDBo(string serwer, string baza, string uzytkownik, string haslo)
        {
            SesionFactory = Fluently.Configure()
                .Database(MySQLConfiguration.Standard.ConnectionString(FENLETEC.DB.BD.ConnectionString(serwer, baza, uzytkownik, haslo)))
                .Mappings(m => m.FluentMappings.AddFromAssemblyOf<FluDBo>())
                .BuildSessionFactory();
        }
    }
}
