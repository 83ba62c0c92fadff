/*
 * Provides the CREATE TABLE statement for service providers, built as one string with the default
 * mail server type spliced in from MailSerwerType.Internal.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Tabela usługodawców (notariuszy). Kolumny w kolejności INSERT z Uslugodawca.Save, typy jak w 2.5.0 i 2.8.6.
    /// </summary>
    public sealed class CreateUslugodawcaTable : DataBaseQueries
    {
        public CreateUslugodawcaTable()
        {
            // Nearly every column is NOT NULL with a default: '' for text, '1900-01-01' for
            // data_urodzenia_notariusza, 25 for mail_port and 'N' for mail_uwierzytenianie. A row
            // with only some columns set is therefore accepted. ug01 to ug06 are TEXT and may be
            // NULL. The text of MailSerwerType.Internal is placed between quotes as the
            // mail_serwer_typ default, so it must fit VARCHAR(10) and hold no quote. user_kars and
            // pass_kars match the two columns the 3.0.0 step adds after private_key_name.
            queries = new Queries("CREATE TABLE Uslugodawca (id_uslugodawcy BIGINT NOT NULL AUTO_INCREMENT, imie VARCHAR(100) NOT NULL DEFAULT '', nazwisko VARCHAR(100) NOT NULL DEFAULT '', nazwa VARCHAR(255) NOT NULL DEFAULT '', ulica VARCHAR(100) NOT NULL DEFAULT '', numer_domu VARCHAR(10) NOT NULL DEFAULT '', numer_lokalu VARCHAR(10) NOT NULL DEFAULT '', kod_pocztowy VARCHAR(6) NOT NULL DEFAULT '', poczta VARCHAR(100) NOT NULL DEFAULT '', miejscowosc VARCHAR(100) NOT NULL DEFAULT '', gmina VARCHAR(100) NOT NULL DEFAULT '', powiat VARCHAR(100) NOT NULL DEFAULT '', wojewodztwo VARCHAR(100) NOT NULL DEFAULT '', kraj VARCHAR(100) NOT NULL DEFAULT '', adres VARCHAR(255) NOT NULL DEFAULT '', mail VARCHAR(255) NOT NULL DEFAULT '', tel VARCHAR(100) NOT NULL DEFAULT '', nip VARCHAR(20) NOT NULL DEFAULT '', regon VARCHAR(20) NOT NULL DEFAULT '', numer_konta VARCHAR(56) NOT NULL DEFAULT '', numer_jednostki_organizacyjnej VARCHAR(100) NOT NULL DEFAULT '', oznaczenie_instytucji_obowiazanej VARCHAR(255) NOT NULL DEFAULT '', sciezka_do_zapisu VARCHAR(255) NOT NULL DEFAULT '', sciezka_do_aplikacji VARCHAR(255) NOT NULL DEFAULT '', przedrostek_numeru_dokumentu VARCHAR(100) NOT NULL DEFAULT '', miejscowosc_karty VARCHAR(100) NOT NULL DEFAULT '', jednostka_karty VARCHAR(255) NOT NULL DEFAULT '', obywatelstwo_pwd_karty VARCHAR(100) NOT NULL DEFAULT '', kraj_pwd_karty VARCHAR(100) NOT NULL DEFAULT '', kraj_pwjd_karty VARCHAR(100) NOT NULL DEFAULT '', kraj_b_karty VARCHAR(100) NOT NULL DEFAULT '', wojewodztwo_zamieszkania VARCHAR(100) NOT NULL DEFAULT '', powiat_zamieszkania VARCHAR(100) NOT NULL DEFAULT '', gmina_zamieszkania VARCHAR(100) NOT NULL DEFAULT '', ulica_zamieszkania VARCHAR(100) NOT NULL DEFAULT '', nr_domu_zamieszkania VARCHAR(10) NOT NULL DEFAULT '', nr_lokalu_zamieszkania VARCHAR(10) NOT NULL DEFAULT '', miejscowosc_zamieszkania VARCHAR(100) NOT NULL DEFAULT '', kod_pocztowy_zamieszkania VARCHAR(6) NOT NULL DEFAULT '', poczta_zamieszkania VARCHAR(100) NOT NULL DEFAULT '', data_urodzenia_notariusza DATE NOT NULL DEFAULT '1900-01-01', imie_ojca_notariusza VARCHAR(100) NOT NULL DEFAULT '', imie_matki_notariusza VARCHAR(100) NOT NULL DEFAULT '', pesel_notariusza VARCHAR(11) NOT NULL DEFAULT '', ug01 TEXT, ug02 TEXT, ug03 TEXT, ug04 TEXT, ug05 TEXT, ug06 TEXT, mail_serwer_typ VARCHAR(10) NOT NULL DEFAULT '" + FENLETEC.Classes.DataBase.MailSerwerType.Internal + "', mail_zwrotny VARCHAR(255) NOT NULL DEFAULT '', mail_smtp VARCHAR(255) NOT NULL DEFAULT '', mail_port SMALLINT UNSIGNED NOT NULL DEFAULT '25', mail_uwierzytenianie CHAR(1) NOT NULL DEFAULT 'N', mail_login VARCHAR(255) NOT NULL DEFAULT '', mail_haslo VARCHAR(32) NOT NULL DEFAULT '', giif_pulic_key_dir VARCHAR(255) NOT NULL DEFAULT '', private_key_serial VARCHAR(255) NOT NULL DEFAULT '', private_key_name VARCHAR(255) NOT NULL DEFAULT '', user_kars VARCHAR(255) NOT NULL DEFAULT '', pass_kars VARCHAR(255) NOT NULL DEFAULT '', UNIQUE(id_uslugodawcy))");
        }

        /// <summary>
        /// Each call builds a new instance and returns its list.
        /// </summary>
        public static Queries Create()
        {
            return (new CreateUslugodawcaTable()).Queries;
        }
    }
}
