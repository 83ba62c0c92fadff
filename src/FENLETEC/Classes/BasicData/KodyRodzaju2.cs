/*
 * Fixed lookup list of transaction kind codes. Each entry pairs an EKodRodzaju value with a short
 * code string and a description text. The constructor fills the list in a set order, starting with
 * the Brak entry that has an empty code. Get finds entries by their numeric ID. Because the class
 * derives from List<KodRodzaju>, it can be enumerated or indexed directly, and callers can still
 * add or remove items after construction.
 */
using System.Collections.Generic;

namespace FENLETEC.Classes.BasicData
{
    public class KodyRodzaju2 : List<KodRodzaju>
    {
        public KodyRodzaju2()
        {
            // Brak is added first, so index 0 always holds the empty choice; Get builds an equal
            // but separate Brak instance when it finds no match.
            Add(new KodRodzaju((int)EKodRodzaju.Brak, "", "Brak"));
            Add(new KodRodzaju((int)EKodRodzaju.a70_Umowa_darowizny_nieruchomosci, "70", "70. Umowa darowizny nieruchomości."));
            Add(new KodRodzaju((int)EKodRodzaju.a71_Umowa_zamiany_nieruchomosci, "71", "71. Umowa zamiany nieruchomości."));
            Add(new KodRodzaju((int)EKodRodzaju.a72_Umowa_dzialu_spadku, "72", "72. Umowa działu spadku."));
            Add(new KodRodzaju((int)EKodRodzaju.a73_Umowa_zniesienia_wspolwlasnosci, "73", "73. Umowa zniesienia współwłasności."));
            Add(new KodRodzaju((int)EKodRodzaju.a74_Umowa_o_dozywocie, "74", "74. Umowa o dożywocie."));
            Add(new KodRodzaju((int)EKodRodzaju.a75_Umowa_renty_w_zamian_za_przeniesienie_wlasnosci_nieruchomosci, "75", "75. Umowa renty w zamian za przeniesienie własności nieruchomości."));
            Add(new KodRodzaju((int)EKodRodzaju.a76_Umowa_o_podzial_majatku_wspolnego, "76", "76. Umowa o podział majątku wspólnego."));
            Add(new KodRodzaju((int)EKodRodzaju.a77_Depozyt_srodkow_pienieznych_zlozonych_wylacznie_w_gotowce, "77", "77. Depozyt środków pieniężnych złożonych wyłącznie w gotówce."));
            Add(new KodRodzaju((int)EKodRodzaju.a00_Umowa_wymagajaca_formy_aktu_notarialnego_pod_rygorem_niewaznosci_z_uwagi_na_przedmiot_ktorych_skutkim_jest_przeniesienie_spoldzielczego_wlasnosciowego_prawa_do_lokalu_prawa_uzytkowania_wiecznego_ekspektatywy_odrebnej_wlasnosci_lokalu, "00", "00. Umowa wymagająca formy aktu notarialnego pod rygorem nieważności z uwagi na przedmiot, których skutkiem jest przeniesienie spółdzielczego własnościowego prawa do lokalu, prawa użytkowania wieczystego, ekspektatywy odrębnej własności lokalu."));
            // Code strings are not unique: "78" and "79" each appear on two entries with different
            // enum values. The code text alone therefore cannot tell these entries apart, so
            // lookups go by ID.
            Add(new KodRodzaju((int)EKodRodzaju.a78_Umowa_dokumentujaca_wniesienie_wkladu_niepienieznego_po_zalozeniu_spolki_jezeli_wartosc_wkladow_do_spolki_osobowej_albo_wartosc_kapitalu_zakladowego_przekracza_kwote_o_rownowartosci_15_tys_euro, "78", "78. Umowa dokumentująca wniesienie wkładu niepieniężnego po założeniu spółki jeżeli wartość wkładów do spółki osobowej albo wartość kapitału zakładowego, przekracza kwotę o równowartości 15 tys. euro."));
            Add(new KodRodzaju((int)EKodRodzaju.a78_Umowa_dokumetujaca_wniesienie_lub_podwyzszenie_wkladow_do_spolki_osobowej_albo_wniesienie_podwyzszenie_kapitalu_zakladowego_jezeli_wartosc_wkladow_powiekszajacych_majatek_spolki_osobowej_albo_wartosc_o_ktora_podwyzszony_jest_kapital_zakladowy_przekracza_kwote_o_rownowartosci_15_tys_euro, "78", "78. Umowa dokumentująca wniesienie lub podwyższenia wkładów do spółki osobowej albo wniesienie (podwyższenie) kapitału zakładowego – jeżeli wartość wkładów powiększających majątek spółki osobowej albo wartość o którą podwyższony jest kapitał zakładowy, przekracza kwotę o równowartości 15 tys. euro."));
            Add(new KodRodzaju((int)EKodRodzaju.a79_Umowa_przeksztalcenia_lub_laczenia_spolek_jezeli_wartosc_wkladow_do_spolki_osobowej_powstalej_w_wyniku_przeksztalcenia_albo_wartosc_kapitalu_zakladowego_spolki_kapitalowej_powstalej_w_wyniku_przeksztalcenia_przekracza_kwote_15_tys_euro, "79", "79. Umowa przekształcenia lub łączenia spółek – jeżeli wartość wkładów do spółki osobowej powstałej w wyniku przekształcenia albo wartość kapitału zakładowego spółki kapitałowej powstałej w wyniku przekształcenia, przekracza kwotę 15 tys. euro."));
            Add(new KodRodzaju((int)EKodRodzaju.a79_Zbycie_przedsiebiorstwa_poswiadczenia_podpisu, "79", "79. Zbycie przedsiębiorstwa (poświadczenia podpisu)."));
            Add(new KodRodzaju((int)EKodRodzaju.a80_Zbycie_udzialow_w_spolce_jezeli_cena_przekracza_kwote_o_rownowartosci_15_tys_euro_poswiadczenia_podpisu, "80", "80. Zbycie udziałów w spółce jeżeli cena przekracza kwotę o równowartości 15 tys. euro (poświadczenia podpisu)."));
        }

        /// <summary>
        /// Linear scan that returns the first entry whose ID matches; if two entries ever shared an
        /// ID, the earlier one would win. For any id not in the list, a new Brak entry is returned
        /// instead of null. Callers never get null from Get, but they also cannot tell a missing id
        /// from a real Brak selection by the result alone.
        /// </summary>
        public KodRodzaju Get(int id)
        {
            for (int i = 0; i < Count; ++i)
                if (this[i].ID == id)
                    return this[i];
            return new KodRodzaju((int)EKodRodzaju.Brak, "", "Brak");
        }
    }
}
