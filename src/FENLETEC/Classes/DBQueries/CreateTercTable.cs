/*
 * Builds the CREATE TABLE statement for the terc table, and Create returns it as a Queries object
 * for use by schema setup or update lists.
 */
using FENLETEC.DB;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class CreateTercTable : DataBaseQueries
    {
        public CreateTercTable()
            : base()
        {
            // The three date columns take Vars.MaxDate as their default, spliced into the SQL text
            // when the constructor runs, so the statement carries whatever value Vars.MaxDate has
            // at that moment; kod and nazwa are indexed for lookups.
            queries = new FENLETEC.DataBase.Queries("CREATE TABLE `terc` (" +
              "`id_terc` bigint(20) NOT NULL auto_increment," +
              "`kod` varchar(7) NOT NULL default ''," +
              "`nazwa` varchar(100) NOT NULL default ''," +
              "`nazwa_dod` varchar(100) NOT NULL default ''," +
              "`stan_na` date NOT NULL default '" + Vars.MaxDate + "'," +
              "`aktywne_od` date NOT NULL default '" + Vars.MaxDate + "'," +
              "`aktywne_do` date NOT NULL default '" + Vars.MaxDate + "'," +
              "PRIMARY KEY  (`id_terc`)," +
              "KEY `kod_idx` (`kod`)," +
              "KEY `nazwa_idx` (`nazwa`)" +
              ") ENGINE=MyISAM COMMENT='Kody terytorialne TERYT';");
        }

        public static FENLETEC.DataBase.Queries Create()
        {
            return new CreateTercTable().Queries;
        }
    }
}
