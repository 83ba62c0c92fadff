/*
 * Gathers, in order, the statements that bring a database up to 3.0.0. New tables come from the
 * same Create methods the full-schema build uses. Two ALTER TABLE statements add columns to
 * existing tables. Create wraps the constructor and returns the list.
 */
using FENLETEC.DataBase;
using FENLETEC.Classes.FluNH.Entities;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Krok aktualizacji do wersji 3.0.0: słownik TERC z powiązaniami klientów i opłat, kolumny
    /// opłat z OplataMap, pliki w bazie, zestawienia SD-2, kody urzędów skarbowych, klienci kart
    /// transakcji i konto KARS usługodawcy. DBTools wczytuje potem słowniki z serwera.
    /// </summary>
    public sealed class UpdateDataBaseVersion3_0_0 : DataBaseQueries
    {
        public UpdateDataBaseVersion3_0_0()
        {
            queries = new Queries();

            // TERC goes in before pow_klient_terc, the same order as in the full-schema build.
            queries.AddRange(CreateTercTable.Create());
            queries.AddRange(CreatePowKlientTercTable.Create());

            // The AFTER clauses chain each new column after the previous one, giving the column
            // order of CreateOplataTable; IF NOT EXISTS skips any column already present, so a
            // partly upgraded table is still accepted.
            queries.Add("ALTER TABLE oplata ADD COLUMN IF NOT EXISTS pcc_od_s_kap CHAR(1) NOT NULL DEFAULT 'N' AFTER do_zestawienia_pcc, " +
                "ADD COLUMN IF NOT EXISTS do_zestawienia_os CHAR(1) NOT NULL DEFAULT 'N' AFTER do_zestawienia_ug, " +
                "ADD COLUMN IF NOT EXISTS do_zestawienia_odkw CHAR(1) NOT NULL DEFAULT 'N' AFTER do_zestawienia_os, " +
                "ADD COLUMN IF NOT EXISTS id_klienta_do_sd BIGINT(20) NOT NULL DEFAULT '0' AFTER do_zestawienia_odkw, " +
                "ADD COLUMN IF NOT EXISTS id_klienta_do_pcc BIGINT(20) NOT NULL DEFAULT '0' AFTER id_klienta_do_sd, " +
                "ADD COLUMN IF NOT EXISTS id_klienta_do_ug BIGINT(20) NOT NULL DEFAULT '0' AFTER id_klienta_do_pcc, " +
                "ADD COLUMN IF NOT EXISTS id_klienta_do_os BIGINT(20) NOT NULL DEFAULT '0' AFTER id_klienta_do_ug, " +
                "ADD COLUMN IF NOT EXISTS id_klienta_do_odkw BIGINT(20) NOT NULL DEFAULT '0' AFTER id_klienta_do_os, " +
                "ADD COLUMN IF NOT EXISTS id_klienta_pl_os BIGINT(20) NOT NULL DEFAULT '0' AFTER id_klienta_do_odkw, " +
                "ADD COLUMN IF NOT EXISTS id_terc_sd BIGINT(20) NOT NULL DEFAULT '0' AFTER id_klienta_pl_os, " +
                "ADD COLUMN IF NOT EXISTS id_terc_pcc BIGINT(20) NOT NULL DEFAULT '0' AFTER id_terc_sd");
            // Adds the KARS login columns in the position CreateUslugodawcaTable gives them, right
            // after private_key_name.
            queries.Add("ALTER TABLE uslugodawca ADD COLUMN IF NOT EXISTS user_kars VARCHAR(255) NOT NULL DEFAULT '' AFTER private_key_name, " +
                "ADD COLUMN IF NOT EXISTS pass_kars VARCHAR(255) NOT NULL DEFAULT '' AFTER user_kars");

            queries.Add(Plik.Query_CreateTeable());
            // CreateZestSD2Table, CreateKodUSTable and CreatePowiazanieKartaKlientTable issue
            // plain CREATE TABLE, so this step expects those tables to be absent.
            queries.AddRange(CreateZestSD2Table.Create());
            queries.AddRange(CreateKodUSTable.Create());
            queries.AddRange(CreatePowiazanieKartaKlientTable.Create());
        }

        public static Queries Create()
        {
            return new UpdateDataBaseVersion3_0_0().Queries;
        }
    }
}
