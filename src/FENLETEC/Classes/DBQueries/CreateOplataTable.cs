/*
 * Provides the CREATE TABLE statement for the fees of an activity, used when a database is created
 * from scratch.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Tabela opłat czynności, w kolejności kolumn OplataMap.
    /// </summary>
    public sealed class CreateOplataTable : DataBaseQueries
    {
        public CreateOplataTable()
        {
            // Every column has a default: money columns 0, flags 'N', id_stawki 1, grupa_podatkowa
            // ''. An INSERT naming only some columns therefore still succeeds. The columns that
            // the 3.0.0 step adds with AFTER clauses sit in the same places here, so a new table
            // and an upgraded one share one column order; change both together.
            queries = new Queries("CREATE TABLE Oplata (id_oplaty BIGINT(20) NOT NULL AUTO_INCREMENT, id_czynnosci BIGINT(20) NOT NULL DEFAULT '0', wartosc_przedmiotu DOUBLE NOT NULL DEFAULT '0', grupa_podatkowa VARCHAR(100) NOT NULL DEFAULT '', podatek_od_spadkow_i_darowizn DOUBLE NOT NULL DEFAULT '0', stawka_podatku DOUBLE NOT NULL DEFAULT '0', podatek_od_czynnosci_cywilnoprawnych DOUBLE NOT NULL DEFAULT '0', oplata_skarbowa DOUBLE NOT NULL DEFAULT '0', oplata_sadowa DOUBLE NOT NULL DEFAULT '0', oplata_za_druk_ksiegi_wieczystej DOUBLE NOT NULL DEFAULT '0', wynagrodzenie_notariusza DOUBLE NOT NULL DEFAULT '0', id_stawki INT(11) NOT NULL DEFAULT '1', procent_podatku DOUBLE NOT NULL DEFAULT '0', podatek_vat DOUBLE NOT NULL DEFAULT '0', wplaty_na_rachunki_dysponentow DOUBLE NOT NULL DEFAULT '0', do_zestawienia_sd CHAR(1) NOT NULL DEFAULT 'N', do_zestawienia_pcc CHAR(1) NOT NULL DEFAULT 'N', pcc_od_s_kap CHAR(1) NOT NULL DEFAULT 'N', do_zestawienia_ug CHAR(1) NOT NULL DEFAULT 'N', do_zestawienia_os CHAR(1) NOT NULL DEFAULT 'N', do_zestawienia_odkw CHAR(1) NOT NULL DEFAULT 'N', id_klienta_do_sd BIGINT(20) NOT NULL DEFAULT '0', id_klienta_do_pcc BIGINT(20) NOT NULL DEFAULT '0', id_klienta_do_ug BIGINT(20) NOT NULL DEFAULT '0', id_klienta_do_os BIGINT(20) NOT NULL DEFAULT '0', id_klienta_do_odkw BIGINT(20) NOT NULL DEFAULT '0', id_klienta_pl_os BIGINT(20) NOT NULL DEFAULT '0', id_terc_sd BIGINT(20) NOT NULL DEFAULT '0', id_terc_pcc BIGINT(20) NOT NULL DEFAULT '0', UNIQUE(id_oplaty), INDEX(id_czynnosci))");
        }

        public static Queries Create()
        {
            return (new CreateOplataTable()).Queries;
        }
    }
}
