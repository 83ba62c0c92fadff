/*
 * Holds one service provider's record (names, address, identifiers, residence address, card
 * settings, mail settings and key references) and maps it to and from the Uslugodawca table.
 * Objects come from three places: the parameterless constructor with fixed defaults, the Create
 * overloads that read a row by column name, and the copy constructor. All of these chain into the
 * full constructor, which is the only constructor that assigns fields. That constructor also
 * replaces a key path that names no existing file with sigiif.cer under
 * RepertoriumConfiguration.SavePath, when that file exists. Save turns the current state into SQL
 * text: an INSERT when id is 0, otherwise an UPDATE keyed by id.
 */
using System;
using System.Data;
using FENLETEC.DB;
using FENLETEC.DataBase;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Remoting.Messaging;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Klasa odpowiedzialna za wykonywanie akcji na bazie danych w tabeli Uslugodawca.
    /// </summary>
    public sealed class Uslugodawca
    {
        /// <summary>
        /// Database key. The parameterless constructor and an unmatched Create lookup leave it at
        /// 0, and 0 makes Save emit an INSERT instead of an UPDATE. It has no setter, so only a
        /// constructor changes it.
        /// </summary>
        private long id;
        private String imie;
        private String nazwisko;
        private String nazwa;
        private String ulica;
        private String numerDomu;
        private String numerLokalu;
        private String kodPocztowy;
        /// <summary>
        /// Public field with no property, read and written directly. Save passes it to MysqlEscape,
        /// so it must not be null when a query is built.
        /// </summary>
        public String poczta;
        private String miejscowosc;
        private String gmina;
        private String powiat;
        private String wojewodztwo;
        private String kraj;
        private String adres;
        private String email;
        private String telefon;
        private String nip;
        private String regon;
        private String numerKonta;
        private String numerJednostki;
        private String oznaczenieIO;
        /// <summary>
        /// Both paths are saved through MysqlEscape, which doubles backslashes. The default C:\xml\
        /// therefore keeps its separators once MySQL reads the string literal back.
        /// </summary>
        private String sciezkaZapisu;
        private String sciezkaAplikacji;

        /// <summary>
        /// The parameterless constructor sets this to "RA/". Save writes it through MysqlEscape
        /// into przedrostek_numeru_dokumentu.
        /// </summary>
        private String przedrostekNumeruDokumentu;

        /// <summary>
        /// Card settings. The parameterless constructor leaves miejscowoscKarty empty, sets
        /// jednostkaKarty to "PLN" and sets the other four to "PL".
        /// </summary>
        private String miejscowoscKarty;
        private String jednostkaKarty;
        private String obywatelstwoPWDKarty;
        private String krajPWDKarty;
        private String krajPWJDKarty;
        private String krajBKarty;

        //Adres zamieszkania
        private String wojewodztwoZamieszkania;
        /// <summary>
        /// Residence address fields, saved to the matching *_zamieszkania columns and read back by
        /// Create in the same order as the constructor parameters.
        /// </summary>
        private String powiatZamieszkania;
        private String gminaZamieszkania;
        private String ulicaZamieszkania;
        private String nrDomuZamieszkania;
        private String nrLokaluZamieszkania;
        private String miejscowoscZamieszkania;
        private String kodPocztowyZamieszkania;
        private String pocztaZamieszkania;

        //Dane notariusza
        public DateTime dataUrodzeniaNotariusza;
        public String imieOjcaNotariusza;
        public String imieMatkiNotariusza;
        public String peselNotariusza;

        //Dodatkowe dane potrzebne administartosowi kliyentów
        public String UG01;
        public String UG02;
        public String UG03;
        public String UG04;
        public String UG05;
        public String UG06;

        /// <summary>
        /// Backing fields for the Mail* properties, which the constructor assigns through those
        /// properties. The parameterless defaults are MailSerwerType.Internal, empty strings, port
        /// 0 and no authentication.
        /// </summary>
        private MailSerwerType alertMailServerType;
        private string alertMailAddress;
        private string alertMailSmtp;
        private int alertMailSmtpPort;
        private bool alertMailSmtpUawierzytenianie;
        private string alertMailSmtpLogin;
        private string alertMailSmtpPassword;
        /// <summary>
        /// Checked by the full constructor: if no file exists at this path, it may be swapped for
        /// the sigiif.cer fallback.
        /// </summary>
        private string giifPulicKeyDir;
        private string privateKeySerial;
        private string privateKeyName;
        /// <summary>
        /// Stored in user_kars and pass_kars, written through Convertions.StringToMysqlString in
        /// both the INSERT and the UPDATE.
        /// </summary>
        private string userKars;
        private string passKars;

        /// <summary>
        /// Klasa przechowuje informacje o usługodawcy.
        /// </summary>
        public Uslugodawca()
            : this(0, "", "", "", "", "", "", "", "", "", "",
                   "", "", "Polska", "", "", "", "", "", "",
                    "00000000", "00000", "C:\\xml\\", "C:\\xml\\securefile.exe", //Pusta Instytucja_obowiazana
                   "RA/", "", "PLN", "PL", "PL", "PL", "PL", //Ustawienia karty kontrolnej 
                   "", "", "", "", "", "", "", "", "", //Adres zamieszkania
                   DateTime.Parse("1930-01-01"), "", "", "", //Dane notariusza
                   "dnia", "Urząd", "Nr karty kontrolnej 1", "INFORMACJA", "o należnościach wpłaconych przez płatnika z tytułu opłaty skarbowej", "Oświadczam, że powyższa kwota zgodna jest z kwotą wkazaną w prowadzonym rejestrze",
                   MailSerwerType.Internal, "", "", 0, false, "", "", "", "", "", "", "")
        {
        }
        /// <summary>
        /// Konstruktor ustawiający atrybuty.
        /// </summary>
        /// <param name="id">Identyfikator usługodawcy.</param>
        /// <param name="imie">Imie usługodawcy</param>
        /// <param name="nazwisko">Nazwisko usługodawcy.</param>
        /// <param name="nazwa">Nazwa usługodawcy (jeżeli nie ma imienia i nazwiska).</param>
        /// <param name="ulica">Nazwa ulicy.</param>
        /// <param name="numerDomu">Numer domu.</param>
        /// <param name="numerLokalu">Numer lokalu.</param>
        /// <param name="kodPocztowy">Kod pocztowy.</param>
        /// <param name="poczta">Poczta</param>
        /// <param name="miejscowosc">Miejscowość.</param>
        /// <param name="gmina">Gmina.</param>
        /// <param name="powiat">Powiat.</param>
        /// <param name="wojewodztwo">>Województwo.</param>
        /// <param name="kraj">Kraj.</param>
        /// <param name="adres">Adres.</param>
        /// <param name="email">Adres poczty elektronicznej.</param>
        /// <param name="tel">Numer telefonu.</param>
        /// <param name="nip">NIP.</param>
        /// <param name="regon">REGON.</param>
        public Uslugodawca(long id, String imie, String nazwisko, String nazwa,
            String ulica, String numerDomu, String numerLokalu, String kodPocztowy, String poczta,
            String miejscowosc, String gmina, String powiat, String wojewodztwo, String kraj,
            String adres, String email, String tel, String nip, String regon,
            String numerKonta, String numerJednostki,
            String oznaczenieIO, String sciezkaZapisu, String sciezkaAplikacji,
            String przedrostekNumeruDokumentu, //= "RA/"

            String miejscowoscKarty, String jednostkaKarty,
            String obywatelstwoPWDKarty, String krajPWDKarty,
            String krajPWJDKarty, String krajBKarty, //Ustawienia karty kontrolnej 

            //Adres zamieszkania
            String wojewodztwoZamieszkania, String powiatZamieszkania, String gminaZamieszkania, 
            String ulicaZamieszkania, String nrDomuZamieszkania, String nrLokaluZamieszkania, 
            String miejscowoscZamieszkania, String kodPocztowyZamieszkania, String pocztaZamieszkania, 
            
            //Ustawienia notarialne
            DateTime dataUrodzeniaNotariusza, String imieOjcaNotariusza, String imieMatkiNotariusza, String peselNotariusza,

            //Dodatkowe dane potrzebne admistratorowi klinetów
            String UG01, String UG02, String UG03, String UG04, String UG05, String UG06,

            MailSerwerType mailSerwerTyp, String mailZwrotny, String mailSMTP, int mailPort, bool mailUwierzytenianie, String mailLogin, String mailHaslo,
            String giifPulicKeyDir, String privateKeySerial, String privateKeyName, String userKars, String passKars)
        {
            // Each parameter is assigned one-to-one, with tel going into telefon. Nothing is
            // checked or trimmed, so a null string is kept and fails only later, for example when
            // Save passes it to MysqlEscape.
            this.id = id;
            this.imie = imie;
            this.nazwisko = nazwisko;
            this.nazwa = nazwa;
            this.ulica = ulica;
            this.numerDomu = numerDomu;
            this.numerLokalu = numerLokalu;
            this.kodPocztowy = kodPocztowy;
            this.poczta = poczta;
            this.miejscowosc = miejscowosc;
            this.gmina = gmina;
            this.powiat = powiat;
            this.wojewodztwo = wojewodztwo;
            this.kraj = kraj;
            this.adres = adres;
            this.email = email;
            this.telefon = tel;
            this.nip = nip;
            this.regon = regon;
            this.numerKonta = numerKonta;
            this.numerJednostki = numerJednostki;
            this.oznaczenieIO = oznaczenieIO;
            this.sciezkaZapisu = sciezkaZapisu;
            this.sciezkaAplikacji = sciezkaAplikacji;
            this.przedrostekNumeruDokumentu = przedrostekNumeruDokumentu;

            this.miejscowoscKarty = miejscowoscKarty;
            this.jednostkaKarty = jednostkaKarty;
            this.obywatelstwoPWDKarty = obywatelstwoPWDKarty;
            this.krajPWDKarty = krajPWDKarty;
            this.krajPWJDKarty = krajPWJDKarty;
            this.krajBKarty = krajBKarty;

            this.wojewodztwoZamieszkania = wojewodztwoZamieszkania;
            this.powiatZamieszkania = powiatZamieszkania;
            this.gminaZamieszkania = gminaZamieszkania;
            this.ulicaZamieszkania = ulicaZamieszkania;
            this.nrDomuZamieszkania = nrDomuZamieszkania;
            this.nrLokaluZamieszkania = nrLokaluZamieszkania;
            this.miejscowoscZamieszkania = miejscowoscZamieszkania;
            this.kodPocztowyZamieszkania = kodPocztowyZamieszkania;
            this.pocztaZamieszkania = pocztaZamieszkania;

            this.dataUrodzeniaNotariusza = dataUrodzeniaNotariusza;
            this.imieOjcaNotariusza = imieOjcaNotariusza;
            this.imieMatkiNotariusza = imieMatkiNotariusza;
            this.peselNotariusza = peselNotariusza;

            this.UG01 = UG01;
            this.UG02 = UG02;
            this.UG03 = UG03;
            this.UG04 = UG04;
            this.UG05 = UG05;
            this.UG06 = UG06;
            // From here on, values go through the public properties. Their setters only store the
            // value, so the result is the same as assigning the backing fields directly.
            MailSerwerTyp = mailSerwerTyp;
            MailZwrotny = mailZwrotny;
            MailSMTP = mailSMTP;
            MailPort = mailPort;
            MailUwierzytenianie = mailUwierzytenianie;
            MailLogin = mailLogin;
            MailHaslo = mailHaslo;
            GiifPulicKeyDir = giifPulicKeyDir;
            PrivateKeySerial = privateKeySerial;
            PrivateKeyName = privateKeyName;
            // File.Exists returns false for an empty, null or malformed path instead of throwing,
            // so the parameterless constructor's empty path also reaches the fallback. This check
            // runs on every construction, including the copy constructor and Create. An object
            // loaded from the table can therefore carry the fallback path, and a later Save stores
            // that path.
            if (File.Exists(GiifPulicKeyDir) == false)
            {
                // If this file is missing too, GiifPulicKeyDir keeps the value that was passed in,
                // even though no file exists there.
                String bGcPubKey = RepertoriumConfiguration.SavePath + "\\sigiif.cer";
                if (File.Exists(bGcPubKey))
                {
                    GiifPulicKeyDir = bGcPubKey;
                }
            }
            UserKars = userKars;
            PassKars = passKars;
        }
        /// <summary>
        /// Konstruktor kopiujący zawartość do wskazanego zawartością innego usługodawcy.
        /// </summary>
        /// <param name="uslugodawca">Zawartość tego usługodawcy jest skopiowana po skonstruowaniu.</param>
        public Uslugodawca( Uslugodawca uslugodawca )
            :this(   uslugodawca.id, uslugodawca.imie, uslugodawca.nazwisko, uslugodawca.nazwa,
                     uslugodawca.ulica, 
                     uslugodawca.numerDomu, uslugodawca.numerLokalu, uslugodawca.kodPocztowy,uslugodawca.poczta,
                     uslugodawca.miejscowosc, uslugodawca.gmina, uslugodawca.powiat, uslugodawca.wojewodztwo, uslugodawca.kraj,
                     uslugodawca.adres, uslugodawca.email, uslugodawca.telefon, uslugodawca.nip, uslugodawca.regon,
                     uslugodawca.numerKonta, uslugodawca.numerJednostki,
                     uslugodawca.oznaczenieIO, uslugodawca.sciezkaZapisu, uslugodawca.sciezkaAplikacji,
                     uslugodawca.przedrostekNumeruDokumentu, 
                     uslugodawca.miejscowoscKarty, uslugodawca.jednostkaKarty,
                     uslugodawca.obywatelstwoPWDKarty, uslugodawca.KrajPWDKarty,
                     uslugodawca.krajPWJDKarty, uslugodawca.krajBKarty, //Ustawienia karty kontrolnej
                     
                     uslugodawca.wojewodztwoZamieszkania, uslugodawca.powiatZamieszkania, uslugodawca.gminaZamieszkania, 
                     uslugodawca.ulicaZamieszkania, uslugodawca.nrDomuZamieszkania, uslugodawca.nrLokaluZamieszkania, 
                     uslugodawca.miejscowoscZamieszkania, uslugodawca.kodPocztowyZamieszkania, uslugodawca.pocztaZamieszkania, 
                                         
                     uslugodawca.dataUrodzeniaNotariusza, uslugodawca.imieOjcaNotariusza, uslugodawca.imieMatkiNotariusza, uslugodawca.peselNotariusza,

                     uslugodawca.UG01, uslugodawca.UG02, uslugodawca.UG03, uslugodawca.UG04, uslugodawca.UG05, uslugodawca.UG06,

                     uslugodawca.MailSerwerTyp, uslugodawca.MailZwrotny, uslugodawca.MailSMTP, uslugodawca.MailPort, uslugodawca.MailUwierzytenianie, uslugodawca.MailLogin, uslugodawca.MailHaslo,
                     uslugodawca.GiifPulicKeyDir, uslugodawca.PrivateKeySerial, uslugodawca.PrivateKeyName, uslugodawca.UserKars, uslugodawca.PassKars)
        {
        }
        /// <summary>
        /// Escapes a string for a single-quoted MySQL literal. Backslashes are doubled first, then
        /// each single quote gets a backslash. For example, a\b'c becomes a\\b'c and then a\\b\'c.
        /// In the reverse order, a\b'c would first become a\b\'c, and doubling would then give
        /// a\\b\\'c, where the quote ends the literal. A null value throws NullReferenceException.
        /// </summary>
        private static String MysqlEscape(String value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        //Zapiz w bazie danych
        public Queries Save()
        {
            // The choice rests only on id. An object from the parameterless constructor, or one
            // returned by a Create call that found no row, always yields an INSERT.
            if (id == 0)
            {
                // The VALUES list has no column list, so its order must match the table's column
                // order exactly; a new column needs a value at the same position. The first value
                // '' stands in for the id column. MailPort is written unquoted,
                // MailUwierzytenianie becomes 'Y' or 'N', the date becomes yyyy-MM-dd and
                // MailSerwerTyp is written by its enum name.
                return new Queries(@"INSERT INTO Uslugodawca VALUES ('','" + MysqlEscape(imie) + "','" + MysqlEscape(nazwisko) + "','" + MysqlEscape(nazwa) +
                    "','" + MysqlEscape(ulica) + "','" + Convertions.StringToMysqlString(numerDomu) + "','" + Convertions.StringToMysqlString(numerLokalu) +
                    "','" + Convertions.StringToMysqlString(kodPocztowy) + "','" + MysqlEscape(poczta) + "','" + MysqlEscape(miejscowosc) + "','" + MysqlEscape(gmina) + "','" + MysqlEscape(powiat) + "','" + MysqlEscape(wojewodztwo) + "','" + MysqlEscape(kraj) +
                    "','" + MysqlEscape(adres) + "','" + Convertions.StringToMysqlString(email) + "','" + Convertions.StringToMysqlString(telefon) + "','" + Convertions.StringToMysqlString(nip) +
                    "','" + Convertions.StringToMysqlString(regon) + "','" + Convertions.StringToMysqlString(numerKonta) + "','" + Convertions.StringToMysqlString(numerJednostki) + "','" + Convertions.StringToMysqlString(oznaczenieIO) +
                    "','" + MysqlEscape(sciezkaZapisu) + "','" + MysqlEscape(sciezkaAplikacji) + "','" + MysqlEscape(przedrostekNumeruDokumentu) + "','" + MysqlEscape(miejscowoscKarty) +
                    "','" + Convertions.StringToMysqlString(jednostkaKarty) + "','" + Convertions.StringToMysqlString(obywatelstwoPWDKarty) + "','" + Convertions.StringToMysqlString(krajPWDKarty) +
                    "','" + Convertions.StringToMysqlString(krajPWJDKarty) + "','" + Convertions.StringToMysqlString(krajBKarty) + "','" + MysqlEscape(wojewodztwoZamieszkania) + "','" + MysqlEscape(powiatZamieszkania) + "','" + MysqlEscape(gminaZamieszkania) + "','" + MysqlEscape(ulicaZamieszkania) + "','" + Convertions.StringToMysqlString(nrDomuZamieszkania) +
                    "','" + Convertions.StringToMysqlString(nrLokaluZamieszkania) + "','" + MysqlEscape(miejscowoscZamieszkania) + "','" + Convertions.StringToMysqlString(kodPocztowyZamieszkania) + "','" + MysqlEscape(pocztaZamieszkania) + "','" + dataUrodzeniaNotariusza.ToString("yyyy-MM-dd") +
                    "','" + MysqlEscape(imieOjcaNotariusza) + "','" + MysqlEscape(imieMatkiNotariusza) + "','" + Convertions.StringToMysqlString(peselNotariusza) +
                    "','" + MysqlEscape(UG01) + "','" + MysqlEscape(UG02) + "','" + MysqlEscape(UG03) + "','" + MysqlEscape(UG04) + "','" + MysqlEscape(UG05) + "','" + MysqlEscape(UG06) +
                    "','" + MailSerwerTyp.ToString() + "','" + Convertions.StringToMysqlString(MailZwrotny) + "','" + Convertions.StringToMysqlString(MailSMTP) + "'," + MailPort + ",'" + (MailUwierzytenianie ? "Y" : "N") + "','" + Convertions.StringToMysqlString(MailLogin) + "', '" + Convertions.StringToMysqlString(MailHaslo) +
                    "','" + Convertions.StringToMysqlString(GiifPulicKeyDir) + "','" + Convertions.StringToMysqlString(PrivateKeySerial) + "','" + Convertions.StringToMysqlString(PrivateKeyName) + "','" + Convertions.StringToMysqlString(UserKars) + "','" + Convertions.StringToMysqlString(PassKars) + "')");
            }
            else
            {
                // Every column is named and overwritten, including with empty strings, so column
                // order does not matter here. The row is selected by id_uslugodawcy compared with
                // the quoted id. MailPort is quoted in this statement. The 'Y'/'N' flag and the
                // enum name match what Create parses back.
                return new Queries(@"UPDATE Uslugodawca SET imie='" + MysqlEscape(imie) + "',nazwisko='" + MysqlEscape(nazwisko) + "',nazwa='" + MysqlEscape(nazwa) +
                            "',ulica='" + MysqlEscape(ulica) + "',numer_domu='" + Convertions.StringToMysqlString(numerDomu) + "',numer_lokalu='" + Convertions.StringToMysqlString(numerLokalu) +
                            "',kod_pocztowy='" + Convertions.StringToMysqlString(kodPocztowy) + "',poczta='" + MysqlEscape(poczta) + "',miejscowosc='" + MysqlEscape(miejscowosc) + "',gmina='" + MysqlEscape(gmina) + "',powiat='" + MysqlEscape(powiat) + "',wojewodztwo='" + MysqlEscape(wojewodztwo) + "',kraj='" + MysqlEscape(kraj) +
                            "',adres='" + MysqlEscape(adres) + "',mail='" + MysqlEscape(email) + "',tel='" + MysqlEscape(telefon) + "',nip='" + Convertions.StringToMysqlString(nip) +
                            "',regon='" + Convertions.StringToMysqlString(regon) + "',numer_konta='" + Convertions.StringToMysqlString(numerKonta) + "',numer_jednostki_organizacyjnej='" + Convertions.StringToMysqlString(numerJednostki) +
                            "',oznaczenie_instytucji_obowiazanej='" + MysqlEscape(oznaczenieIO) + "',sciezka_do_zapisu='" + MysqlEscape(sciezkaZapisu) + "',sciezka_do_aplikacji='" + MysqlEscape(sciezkaAplikacji) +
                            "',przedrostek_numeru_dokumentu='" +
                            MysqlEscape(przedrostekNumeruDokumentu) + "',miejscowosc_karty='" + MysqlEscape(miejscowoscKarty) +
                            "',jednostka_karty='" + Convertions.StringToMysqlString(jednostkaKarty) + "',obywatelstwo_pwd_karty='" + Convertions.StringToMysqlString(obywatelstwoPWDKarty) +
                            "',kraj_pwd_karty='" + Convertions.StringToMysqlString(krajPWDKarty) + "',kraj_pwjd_karty='" + Convertions.StringToMysqlString(krajPWJDKarty) + "',kraj_b_karty='" + Convertions.StringToMysqlString(krajBKarty) +
                            "',wojewodztwo_zamieszkania='" + MysqlEscape(wojewodztwoZamieszkania) + "',powiat_zamieszkania='" + MysqlEscape(powiatZamieszkania) + "',gmina_zamieszkania='" + MysqlEscape(gminaZamieszkania) + "',ulica_zamieszkania='" + MysqlEscape(ulicaZamieszkania) + "',nr_domu_zamieszkania='" + Convertions.StringToMysqlString(nrDomuZamieszkania) +
                            "',nr_lokalu_zamieszkania='" + Convertions.StringToMysqlString(nrLokaluZamieszkania) + "',miejscowosc_zamieszkania='" + MysqlEscape(miejscowoscZamieszkania) + "',kod_pocztowy_zamieszkania='" + MysqlEscape(kodPocztowyZamieszkania) + "',poczta_zamieszkania='" + MysqlEscape(pocztaZamieszkania) +
                            "',data_urodzenia_notariusza='" + dataUrodzeniaNotariusza.ToString("yyyy-MM-dd") + "',imie_ojca_notariusza='" + MysqlEscape(imieOjcaNotariusza) + "',imie_matki_notariusza='" + MysqlEscape(imieMatkiNotariusza) + "',pesel_notariusza='" + Convertions.StringToMysqlString(peselNotariusza) +
                            "',ug01='" + MysqlEscape(UG01) + "',ug02='" + MysqlEscape(UG02) + "',ug03='" + MysqlEscape(UG03) + "',ug04='" + MysqlEscape(UG04) + "',ug05='" + MysqlEscape(UG05) + "',ug06='" + MysqlEscape(UG06) +
                            "', mail_serwer_typ='" + MailSerwerTyp.ToString() + "', mail_zwrotny='" + Convertions.StringToMysqlString(MailZwrotny) + "', mail_smtp='" + Convertions.StringToMysqlString(MailSMTP) + "', mail_port='" + MailPort + "', mail_uwierzytenianie='" + (MailUwierzytenianie ? "Y" : "N") + "', mail_login='" + Convertions.StringToMysqlString(MailLogin) + "', mail_haslo= '" + Convertions.StringToMysqlString(MailHaslo) +
                            "', giif_pulic_key_dir='" + Convertions.StringToMysqlString(GiifPulicKeyDir) + "', private_key_serial='" + Convertions.StringToMysqlString(PrivateKeySerial) + "', private_key_name='" + Convertions.StringToMysqlString(PrivateKeyName) + "', user_kars='" + Convertions.StringToMysqlString(UserKars) + "', pass_kars='" + Convertions.StringToMysqlString(PassKars) +
                            "' WHERE id_uslugodawcy='" + id + "'");
            }
        }
        //Metody odczytujące i ustawiające atrybuty
        public long IdUslugodawcy
        {
            // Read-only, because id is set only through a constructor. To get an UPDATE from Save,
            // the object must come from Create or from a copy of such an object.
            get { return id; }
        }


        public String Imie
        {
            get { return imie; }
            set { imie = value; }
        }


        public String Nazwisko
        {
            get { return nazwisko; }
            set { nazwisko = value; }
        }


        public String Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }


        public String NazwaId
        {
            // Returns "imie nazwisko" only when both parts are non-empty; otherwise it returns
            // nazwa. For example, imie "X" with nazwisko "" gives nazwa, while "X" and "Y" give "X
            // Y". A null imie or nazwisko throws.
            get { if (imie.Length > 0 && nazwisko.Length > 0) return imie + " " + nazwisko;
                  return nazwa;
            }
        }

        /// <summary>
        /// Notariusz i kancelaria; tak usługodawca stoi w tekście czynności.
        /// </summary>
        public override string ToString()
        {
            // Trim removes the space left when a part is empty. For example, imie "" and nazwisko
            // "Y" give "Notariusz: Y, kancelaria: " followed by nazwa.
            return "Notariusz: " + (imie + " " + nazwisko).Trim() + ", kancelaria: " + nazwa;
        }


        public String Ulica
        {
            get { return ulica; }
            set { ulica = value; }
        }


        public String NumerDomu
        {
            get { return numerDomu; }
            set { numerDomu = value; }
        }


        public String NumerLokalu
        {
            get { return numerLokalu; }
            set { numerLokalu = value; }
        }


        public String KodPocztowy
        {
            get { return kodPocztowy; }
            set { kodPocztowy = value; }
        }


        public String Miejscowosc
        {
            get { return miejscowosc; }
            set { miejscowosc = value; }
        }


        public String Gmina
        {
            get { return gmina; }
            set { gmina = value; }
        }


        public String Powiat
        {
            get { return powiat; }
            set { powiat = value; }
        }


        public String Wojewodztwo
        {
            get { return wojewodztwo; }
            set { wojewodztwo = value; }
        }


        public String Kraj
        {
            get { return kraj; }
            set { kraj = value; }
        }


        /// <summary>
        /// Stored on its own in column adres. Nothing in this class builds it from Ulica, NumerDomu
        /// or the other address parts.
        /// </summary>
        public String Adres
        {
            get { return adres; }
            set { adres = value; }
        }


        /// <summary>
        /// Maps to column mail in Save and Create.
        /// </summary>
        public String Email
        {
            get { return email; }
            set { email = value; }
        }


        /// <summary>
        /// Maps to column tel in Save and Create.
        /// </summary>
        public String Telefon
        {
            get { return telefon; }
            set { telefon = value; }
        }


        public String NIP
        {
            get { return nip; }
            set { nip = value; }
        }


        public String Regon
        {
            get { return regon; }
            set { regon = value; }
        }


        public String NumerKonta
        {
            get { return numerKonta; }
            set { numerKonta = value; }
        }


        /// <summary>
        /// Maps to column numer_jednostki_organizacyjnej. The parameterless constructor gives it an
        /// eight-character zero string.
        /// </summary>
        public String NumerJednostki
        {
            get { return numerJednostki; }
            set { numerJednostki = value; }
        }


        /// <summary>
        /// Maps to column oznaczenie_instytucji_obowiazanej. The parameterless constructor gives it
        /// a five-character zero string.
        /// </summary>
        public String OznaczenieIO
        {
            get { return oznaczenieIO; }
            set { oznaczenieIO = value; }
        }


        public String SciezkaZapisu
        {
            get { return sciezkaZapisu; }
            set { sciezkaZapisu = value; }
        }


        public String SciezkaAplikacji
        {
            get { return sciezkaAplikacji; }
            set { sciezkaAplikacji = value; }
        }


//ma byc jako RA/

public String PrzedrostekNumeruDokumentu
{
// The value is stored exactly as given. Save writes it through MysqlEscape.
get { return przedrostekNumeruDokumentu; }

set { przedrostekNumeruDokumentu = value; }
}

public String MiejscowoscKarty
{
get { return miejscowoscKarty; }

set { miejscowoscKarty = value; }
}


public String JednostkaKarty
{
get { return jednostkaKarty; }

set { jednostkaKarty = value; }
}


/// <summary>
/// The card setters store values as given. Save writes them to the *_karty columns, and Create
/// reads them back in the same order.
/// </summary>
public String ObywatelstwoPWDKarty
{
get { return obywatelstwoPWDKarty; }

set { obywatelstwoPWDKarty = value; }
}


public String KrajPWDKarty
{
get { return krajPWDKarty; }

set { krajPWDKarty = value; }
}


public String KrajPWJDKarty
{
get { return krajPWJDKarty; }

set { krajPWJDKarty = value; }
}


public String KrajBKarty
{
get { return krajBKarty; }

set { krajBKarty = value; }
}

//Adres zamieszkania
public String WojewodztwoZamieszkania
{
// Each residence property maps to the column with the same stem plus _zamieszkania.
get { return wojewodztwoZamieszkania; }

set { wojewodztwoZamieszkania = value; }
}


public String PowiatZamieszkania
{
get { return powiatZamieszkania; }

set { powiatZamieszkania = value; }
}


public String GminaZamieszkania
{
get { return gminaZamieszkania; }

set { gminaZamieszkania = value; }
}


public String UlicaZamieszkania
{
get { return ulicaZamieszkania; }

set { ulicaZamieszkania = value; }
}


public String NrDomuZamieszkania
{
get { return nrDomuZamieszkania; }

set { nrDomuZamieszkania = value; }
}


public String NrLokaluZamieszkania
{
get { return nrLokaluZamieszkania; }

set { nrLokaluZamieszkania = value; }
}


public String MiejscowoscZamieszkania
{
get { return miejscowoscZamieszkania; }

set { miejscowoscZamieszkania = value; }
}


public String KodPocztowyZamieszkania
{
get { return kodPocztowyZamieszkania; }

set { kodPocztowyZamieszkania = value; }
}


public String PocztaZamieszkania
{
get { return pocztaZamieszkania; }

set { pocztaZamieszkania = value; }
}

//Dodatkowe metody
public MailSerwerType MailSerwerTyp
{
    // Persisted as the enum name in mail_serwer_typ and parsed back in Create with
    // Convertions.ToEnum.
    get { return alertMailServerType; }
    set { alertMailServerType = value; }
}

public string MailZwrotny
{
    get { return alertMailAddress; }
    set { alertMailAddress = value; }
}

public string MailSMTP
{
    get { return alertMailSmtp; }
    set { alertMailSmtp = value; }
}

public int MailPort
{
    // Create parses mail_port with Convert.ToInt32, so an empty or NULL column value (DBNull
    // converts to "") throws FormatException on load.
    get { return alertMailSmtpPort; }
    set { alertMailSmtpPort = value; }
}

public bool MailUwierzytenianie
{
    // Saved as 'Y' or 'N'. Create treats only an exact "Y" as true, so "y" or an empty value loads
    // as false.
    get { return alertMailSmtpUawierzytenianie; }
    set { alertMailSmtpUawierzytenianie = value; }
}

public string MailLogin
{
    get { return alertMailSmtpLogin; }
    set { alertMailSmtpLogin = value; }
}

public string MailHaslo
{
    get { return alertMailSmtpPassword; }
    set { alertMailSmtpPassword = value; }
}

public string GiifPulicKeyDir
{
    // The setter only stores the path. The sigiif.cer fallback runs only in the constructor.
    get { return giifPulicKeyDir; }
    set { giifPulicKeyDir = value; }
}

public string PrivateKeySerial
{
    get { return privateKeySerial; }
    set { privateKeySerial = value; }
}

public string PrivateKeyName
{
    get { return privateKeyName; }
    set { privateKeyName = value; }
}

public string PrivateKeyInfo
{
    get
    {
        // Shows the key name with its serial. For example, an empty name with serial 12 gives
        // "<Pusta nazwa> (SN:12)". A null PrivateKeyName throws on Length.
        if (PrivateKeyName.Length > 0)
            return PrivateKeyName + " (SN:" + PrivateKeySerial + ")";
        else
            return "<Pusta nazwa> (SN:" + PrivateKeySerial + ")";
    }
}

public string UserKars
{
    get { return userKars; }
    set { userKars = value; }
}

public string PassKars
{
    // Like UserKars, it is stored as given and has no other use in this class.
    get { return passKars; }
    set { passKars = value; }
}




        /// <summary>
        /// Metoda tworzy obiekt usługodawcy.
        /// </summary>
        /// <param name="reader">Zestaw wyników do przetworzenia.</param>
        /// <returns>Obiekt usługodawcy.</returns>
        public static Uslugodawca Create(DataRow reader)
        {
            // Reads each column by name and calls ToString. A DBNull value therefore becomes "",
            // and a missing column makes the indexer throw. The id goes through Convert.ToInt64,
            // so an empty id throws FormatException. Argument order must follow the full
            // constructor's parameter list, because all parameters here are strings or positional
            // values. The key-path fallback then runs inside that constructor.
            return new Uslugodawca(Convert.ToInt64(reader["id_uslugodawcy"].ToString())
                                   ,reader["imie"].ToString(),reader["nazwisko"].ToString(),
                                   reader["nazwa"].ToString(),reader["ulica"].ToString(),
                                   reader["numer_domu"].ToString(),reader["numer_lokalu"].ToString(),
                                   reader["kod_pocztowy"].ToString(),reader["poczta"].ToString(),
                                   reader["miejscowosc"].ToString(),reader["gmina"].ToString(),reader["powiat"].ToString(),  
                                   reader["wojewodztwo"].ToString(),reader["kraj"].ToString(),
                                   reader["adres"].ToString(),reader["mail"].ToString(),
                                   reader["tel"].ToString(),reader["nip"].ToString(),reader["regon"].ToString(),
                                   reader["numer_konta"].ToString(),
                                   reader["numer_jednostki_organizacyjnej"].ToString(),
                                   reader["oznaczenie_instytucji_obowiazanej"].ToString(),
                                   reader["sciezka_do_zapisu"].ToString(),
                                   reader["sciezka_do_aplikacji"].ToString(),
                                   reader["przedrostek_numeru_dokumentu"].ToString(),
                                   reader["miejscowosc_karty"].ToString(),
                                   reader["jednostka_karty"].ToString(),
                                   reader["obywatelstwo_pwd_karty"].ToString(),
                                   reader["kraj_pwd_karty"].ToString(),
                                   reader["kraj_pwjd_karty"].ToString(),
                                   reader["kraj_b_karty"].ToString(),
                                   //   Adres zamieszkania
                                   reader["wojewodztwo_zamieszkania"].ToString(), reader["powiat_zamieszkania"].ToString(), reader["gmina_zamieszkania"].ToString(), reader["ulica_zamieszkania"].ToString(), reader["nr_domu_zamieszkania"].ToString(), reader["nr_lokalu_zamieszkania"].ToString(), reader["miejscowosc_zamieszkania"].ToString(), reader["kod_pocztowy_zamieszkania"].ToString(), reader["poczta_zamieszkania"].ToString(), 
                                   //Ustawienia notarialne
                                   Convertions.DateMToR(reader["data_urodzenia_notariusza"].ToString()), reader["imie_ojca_notariusza"].ToString(), reader["imie_matki_notariusza"].ToString(), reader["pesel_notariusza"].ToString(),
                                   //Dodatkowe dane potrzebne administratorowi klientów
                                   reader["ug01"].ToString(), reader["ug02"].ToString(), reader["ug03"].ToString(), reader["ug04"].ToString(), reader["ug05"].ToString(), reader["ug06"].ToString(),
                                   //Alert system
                                   Convertions.ToEnum<MailSerwerType>(reader["mail_serwer_typ"].ToString()), reader["mail_zwrotny"].ToString(), reader["mail_smtp"].ToString(), Convert.ToInt32(reader["mail_port"].ToString()), reader["mail_uwierzytenianie"].ToString() == "Y" ? true : false, reader["mail_login"].ToString(), reader["mail_haslo"].ToString(), 
                                   reader["giif_pulic_key_dir"].ToString(), reader["private_key_serial"].ToString(), 
                                   reader["private_key_name"].ToString(), reader["user_kars"].ToString(), reader["pass_kars"].ToString());

        }
        /// <summary>
        /// Loads the first row the table returns and needs no id.
        /// </summary>
        public static Uslugodawca Create()
        {
            try
            {
                // The column list must include every name read by Create(DataRow); dropping one
                // makes that mapping throw.
                DataTable reader = BD.SExQueryDT(@"SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon,  
                                           numer_konta,numer_jednostki_organizacyjnej,oznaczenie_instytucji_obowiazanej,sciezka_do_zapisu,sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty,   
                                           jednostka_karty,obywatelstwo_pwd_karty,kraj_pwd_karty,kraj_pwjd_karty,kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania,   
                                           nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania,
                                           data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza,
                                           ug01, ug02, ug03, ug04, ug05, ug06, 
                                           mail_serwer_typ, mail_zwrotny, mail_smtp, mail_port, mail_uwierzytenianie, mail_login, mail_haslo,
                                           giif_pulic_key_dir, private_key_serial, private_key_name, user_kars, pass_kars 
                                           FROM Uslugodawca LIMIT 0,1");
                // Only the first row is used, even if more were returned.
                if (reader.Rows.Count > 0)
                    return Create(reader.Rows[0]);
                // An empty table gives a default object with id 0, so saving it produces an
                // INSERT.
                return new Uslugodawca();
            }
            catch (Exception ex) 
            { 
                // Any failure from the query or from the row mapping reaches the caller.
                throw ex; 
            }
        }


        /// <summary>
        /// Loads the row whose id_uslugodawcy equals id, using the same column list and mapping as
        /// Create().
        /// </summary>
        public static Uslugodawca Create(long id)
        {
            try
            {
                // The id is a long formatted into the text, so only digits and an optional minus
                // sign end up between the quotes.
                DataTable reader = BD.SExQueryDT(@"SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon,  
                                           numer_konta,numer_jednostki_organizacyjnej,oznaczenie_instytucji_obowiazanej,sciezka_do_zapisu,sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty,   
                                           jednostka_karty,obywatelstwo_pwd_karty,kraj_pwd_karty,kraj_pwjd_karty,kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania,   
                                           nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania ,
                                           data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza,
                                           ug01, ug02, ug03, ug04, ug05, ug06, 
                                           mail_serwer_typ, mail_zwrotny, mail_smtp, mail_port, mail_uwierzytenianie, mail_login, mail_haslo,
                                           giif_pulic_key_dir, private_key_serial, private_key_name, user_kars, pass_kars  
                                           FROM Uslugodawca WHERE id_uslugodawcy='" + id + "'");
                // Only the first matching row is mapped.
                if (reader.Rows.Count > 0)
                {
                    return Create(reader.Rows[0]);
                }
                // When nothing matches, a default object with id 0 comes back. Callers can tell
                // "not found" from a loaded record only by IdUslugodawcy being 0.
                return new Uslugodawca();
            }
            catch (Exception ex) { throw ex; }
        }

    }

}
