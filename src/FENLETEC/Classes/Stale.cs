namespace FENLETEC.Classes
{
    /// <summary>
    /// Nieokreslony is 0, so an unset field reads as Nieokreslony. The other values are fixed
    /// explicitly.
    /// </summary>
    public enum AtrybutOsobyType
    {
        /// <summary>
        /// Nieokreslony
        /// </summary>
        Nieokreslony = 0,
        /// <summary>
        /// Płeć żeńska
        /// </summary>
        PWD = 1,
        /// <summary>
        /// Płeć żeńska 2.osoba
        /// </summary>
        PWJD = 2,
        /// <summary>
        /// Bez znaczenia
        /// </summary>
        B = 3,
    }

    /// <summary>
    /// Typ Rejestru
    /// </summary>
    public enum BalanceSheetType
    {
        /// <summary>
        /// Repertorium
        /// [-akt]
        /// </summary>
        Repertorium = 0,
        /// <summary>
        /// Skorowidz
        /// [-skr]
        /// </summary>
        Skorowidz = 1,
        /// <summary>
        /// Skorowidz osob DB
        /// [-ds]
        /// </summary>
        SD = 2,
        /// <summary>
        /// Protokol CC
        /// [-pcc]
        /// </summary>
        PCC = 3,
        /// <summary>
        /// ePodatki
        /// [-epcc]
        /// </summary>
        ePCC = 4,
        /// <summary>
        /// Skorowidz osob PCC
        /// [-dspcc]
        /// </summary>
        SDPCC = 5,
        /// <summary>
        /// Uta Gotowizny
        /// [-ug]
        /// </summary>
        UG = 6,
        /// <summary>
        /// Ogolny System
        /// [-OS]
        /// </summary>
        OS = 7,
        /// <summary>
        /// Ogolny Dokument Kwituje wplate
        /// [-ODKW]
        /// </summary>
        ODKW = 8,
        MsNot = 9,
        /// <summary>
        /// Bilans z dnia
        /// [-BZD]
        /// </summary>
        DayBalance = 10,
        /// <summary>
        /// Bilans z miesiąca
        /// [-BZM]
        /// </summary>
        MonthBalance = 11,
        /// <summary>
        /// Bilans z roku
        /// [-BZR]
        /// </summary>
        YearBalance = 12,
        /// <summary>
        /// Bilans innego rodzaju
        /// [-B?]
        /// </summary>
        OtherBalance = 13

    }

    /// <summary>
    /// Rodzaj oplaty
    /// </summary>
    public enum RodzajOplatyType
    {
        /// <summary>
        /// Values are explicit, so reordering the members does not change them. SumaOplat is 8 and
        /// PCC is 9.
        /// </summary>
        OplataSadowa = 0,
        PodatekOdDarowizny = 1,
        OplataSkarbowa = 2,
        WynagrodzenieNotariusza = 3,
        OplataZaKW = 4,
        PodatekVAT = 5,
        WynagrodzenieBrutto = 6,
        OplataZaWypisy = 7,
        SumaOplat = 8,
        PCC = 9,
    };

    /// <summary>
    /// Wyrównanie akapitu
    /// </summary>
    public enum WyrownanieAkapituType
    {
        /// <summary>
        /// Wyrownanie do lewej
        /// [F]
        /// </summary>
        DoLewej = 0x46,
        /// <summary>
        /// Wyrownanie do prawej
        /// [G]
        /// </summary>
        DoPrawej = 0x47,
        /// <summary>
        /// Wyrownanie do srodka
        /// [H]
        /// </summary>
        Centralnie = 0x48,
        /// <summary>
        /// Wyrownanie do obu marginesow
        /// [I]
        /// </summary>
        Justowanie = 0x49,
        /// <summary>
        /// wyrównanie do lewej ze znakiem kreskowania
        /// [J]
        /// </summary>
        DoLewejZKreskowaniem = 0x4a,
    };


    /// <summary>
    /// Each value is the ASCII code of a capital letter, e.g. Data 0x44 is 'D', Text 0x54 is 'T'
    /// and Paragraf 0x50 is 'P'. A new kind needs a code not used here.
    /// </summary>
    public enum RodzajAkapituEnum
    {
        /// <summary>
        /// DwD
        /// </summary>
        Data = 0x44,
        /// <summary>
        /// TtT
        /// </summary>
        Text = 0x54,
        /// <summary>
        /// PPP
        /// </summary>
        Paragraf = 0x50,
        /// <summary>
        /// Osoba
        /// </summary>
        Osoba = 0x4F,
        /// <summary>
        /// Oplata
        /// </summary>
        Oplata = 0x4C,
        /// <summary>
        /// Naglowek
        /// </summary>
        Naglowek = 0x47,
        /// <summary>
        /// Stopka
        /// </summary>
        Stopka = 0x53,
        /// <summary>
        /// Faktura
        /// </summary>
        Faktura = 0x46,
        /// <summary>
        /// Koniec
        /// </summary>
        Koniec = 0x4B,
        /// <summary>
        /// Nieznany RodzajAkapitu
        /// </summary>
        Nirznany = 0x4E,
    };

    /// <summary>
    /// Format aktu notarialnego
    /// </summary>
    public enum FormatParagrafuEnum
    {
        /// <summary>
        /// § 1. (lewa strona)
        /// </summary>
        S1PoLewej,
        /// <summary>
        /// 1. (lewa strona)
        /// </summary>
        Paragraf1PoLewej,
        /// <summary>
        /// § 1. (centralnie)
        /// </summary>
        S1Centralnie,
        /// <summary>
        /// 1. (centralnie)
        /// </summary>
        Paragraf1Centralnie,
        /// <summary>
        /// 1. (centralnie)
        /// Paragraf pierwszy jest na środku strony.
        /// </summary>
        ParagrafPierwszyCentralnie,
        /// <summary>
        /// Brak
        /// </summary>
        BezParagrafow,
    }

    /// <summary>
    /// Chooses which name part comes first. For entities Nazwa takes the surname's place.
    /// </summary>
    public enum FormatOsobyEnum
    {
        /// <summary>
        /// Nazwisko zaczyna się od góry
        /// Wymiennie: Nazwa
        /// </summary>
        NazwiskoZPrzodu,
        /// <summary>
        /// Imie zaczyna się od góry
        /// </summary>
        ImieZPrzodu
    }

    /// <summary>
    /// Each name gives a date pattern and whether Text stands before or after it. The values are
    /// implicit, 0 to 5.
    /// </summary>
    public enum FormatDatyEnum
    {
        yyyyMMddText,
        ddMMyyyyText,
        MMddyyyyText,
        TextyyyyMMdd,
        TextddMMyyyy,
        TextMMddyyyy
    }

    /// <summary>
    /// Implicit values: Zwolniony 0, St0 1, St7 2, St22 3. The number in a name is not the enum
    /// value.
    /// </summary>
    public enum StawkaVATType
    {
        Zwolniony,
        St0,
        St7,
        St22,
    };


    /// <summary>
    /// odstepy miedzy wierszami
    /// </summary>
    public enum OdstepMiedzyWierszamiType
    {
        /// <summary>
        /// Values start at 2, so default(OdstepMiedzyWierszamiType), which is 0, is not a named
        /// member.
        /// </summary>
        Maly = 2,
        Sredni = 3,
        Duzy = 4
    };
}
