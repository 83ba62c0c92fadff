/*
 * Lists the kinds of transactions reported to GIIF. The values are implicit consecutive integers
 * starting at 0, so each member's number is its position in the list. That number is what relates
 * a member to KodyRodzaju2 and to the stored column value.
 */
namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Rodzaje transakcji zgłaszanych do GIIF (kolumna karta_transakcji.id_kod_transakcji2),
    /// w kolejności listy KodyRodzaju2; Brak ma wartość 0, domyślną kolumny.
    /// </summary>
    public enum EKodRodzaju
    {
        /// <summary>
        /// Inserting, removing or reordering members shifts the integer value of every later
        /// member.
        /// </summary>
        Brak,
        a70_Umowa_darowizny_nieruchomosci,
        a71_Umowa_zamiany_nieruchomosci,
        a72_Umowa_dzialu_spadku,
        a73_Umowa_zniesienia_wspolwlasnosci,
        a74_Umowa_o_dozywocie,
        a75_Umowa_renty_w_zamian_za_przeniesienie_wlasnosci_nieruchomosci,
        a76_Umowa_o_podzial_majatku_wspolnego,
        a77_Depozyt_srodkow_pienieznych_zlozonych_wylacznie_w_gotowce,
        /// <summary>
        /// Although its prefix is a00, it sits after a77, so its value is 9; the prefix does not
        /// give the order.
        /// </summary>
        a00_Umowa_wymagajaca_formy_aktu_notarialnego_pod_rygorem_niewaznosci_z_uwagi_na_przedmiot_ktorych_skutkim_jest_przeniesienie_spoldzielczego_wlasnosciowego_prawa_do_lokalu_prawa_uzytkowania_wiecznego_ekspektatywy_odrebnej_wlasnosci_lokalu,
        a78_Umowa_dokumentujaca_wniesienie_wkladu_niepienieznego_po_zalozeniu_spolki_jezeli_wartosc_wkladow_do_spolki_osobowej_albo_wartosc_kapitalu_zakladowego_przekracza_kwote_o_rownowartosci_15_tys_euro,
        /// <summary>
        /// Repeats the a78 prefix of the member above but has its own value, 11; likewise the two
        /// a79 members are 12 and 13.
        /// </summary>
        a78_Umowa_dokumetujaca_wniesienie_lub_podwyzszenie_wkladow_do_spolki_osobowej_albo_wniesienie_podwyzszenie_kapitalu_zakladowego_jezeli_wartosc_wkladow_powiekszajacych_majatek_spolki_osobowej_albo_wartosc_o_ktora_podwyzszony_jest_kapital_zakladowy_przekracza_kwote_o_rownowartosci_15_tys_euro,
        a79_Umowa_przeksztalcenia_lub_laczenia_spolek_jezeli_wartosc_wkladow_do_spolki_osobowej_powstalej_w_wyniku_przeksztalcenia_albo_wartosc_kapitalu_zakladowego_spolki_kapitalowej_powstalej_w_wyniku_przeksztalcenia_przekracza_kwote_15_tys_euro,
        a79_Zbycie_przedsiebiorstwa_poswiadczenia_podpisu,
        a80_Zbycie_udzialow_w_spolce_jezeli_cena_przekracza_kwote_o_rownowartosci_15_tys_euro_poswiadczenia_podpisu
    }
}
