/*
 * Holds one notarial deed together with its service provider, substitute, clerk, fees, clients and
 * deed types, and moves it to and from the database. Loading begins with a row read into the deed
 * data (ComplementDane or Create), because every later query filters on dane.IdCzynnosci. The
 * Complement methods then batch SELECTs and fill only the parts whose flags are still false. The
 * Save overloads write provider ids into the deed, then collect the deed's queries followed by
 * those of the lists, and return them without running them. The initialization flags link the two
 * sides: they block repeated loading and decide what Save(last, false) writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
    public class CzynnoscRepertorium
    {
        /// <summary>
        /// Deed record; its IdCzynnosci keys every query built by ComplementAll and every list save
        /// in Save.
        /// </summary>
        protected Czynnosc dane;
        /// <summary>
        /// Dane czynności.
        /// </summary>
        public Czynnosc Dane
        {
            get { return dane; }
            set { dane = value; }
        }

        /// <summary>
        /// Main provider; Save copies its id into dane.IdUslugodawcy only when that id is above
        /// zero.
        /// </summary>
        protected Uslugodawca uslugodawca;
        /// <summary>
        /// Dane usługodawcy czynności.
        /// </summary>
        public Uslugodawca Uslugodawca
        {
            get { return uslugodawca; }
            set { uslugodawca = value; }
        }

        /// <summary>
        /// Substitute; it is loaded together with the main provider and has no initialization flag
        /// of its own.
        /// </summary>
        protected Uslugodawca zastepcaUslugodawcy;
        /// <summary>
        /// Dane zastępcy usługodawcy czynności.
        /// </summary>
        public Uslugodawca ZastepcaUslugodawcy
        {
            get { return zastepcaUslugodawcy; }
            set { zastepcaUslugodawcy = value; }
        }

        /// <summary>
        /// Clerk; like the substitute, it is loaded with the main provider and has no flag of its
        /// own.
        /// </summary>
        protected Uslugodawca referentCzy;
        /// <summary>
        /// Dane refenrenta czynności.
        /// </summary>
        public Uslugodawca ReferentCzynnosci
        {
            get { return referentCzy; }
            set { referentCzy = value; }
        }

        /// <summary>
        /// Fees; in the copy constructor they are copied with the same flag that is passed to the
        /// deed copy.
        /// </summary>
        protected ListaOplat oplaty;
        /// <summary>
        /// Lista opłat czynności.
        /// </summary>
        public ListaOplat Oplaty
        {
            get { return oplaty; }
            set { oplaty = value; }
        }

        /// <summary>
        /// Clients; ComplementAll replaces this list as a whole, while Complement(DataRow, ...)
        /// appends to it.
        /// </summary>
        protected ListaKlientowArchiwum klienci;
        /// <summary>
        /// Lista klientów uczestniczących w czynności.
        /// </summary>
        public ListaKlientowArchiwum Klienci
        {
            get { return klienci; }
            set { klienci = value; }
        }

        /// <summary>
        /// Deed types, filled and saved the same way as the clients.
        /// </summary>
        protected ListaRodzajow rodzaje;
        /// <summary>
        /// Lista rodzajów czynności.
        /// </summary>
        public ListaRodzajow Rodzaje
        {
            get { return rodzaje; }
            set { rodzaje = value; }
        }

        /// <summary>
        /// Load-state flags: the public Complement methods throw when their part is already set,
        /// ComplementAll(bool,...) loads only the parts passed as true, and Save(last, false)
        /// writes a list only when its flag is true.
        /// </summary>
        protected bool daneInitialized;
        /// <summary>
        /// Covers the substitute and the clerk as well, but is set only when the main provider's
        /// row is found.
        /// </summary>
        protected bool uslugodawcaInitialized;
        protected bool oplatyInitialized;
        protected bool klienciInitialized;
        protected bool rodzajeInitialized;

        /// <summary>
        /// Creates empty parts with every flag false, so Create(id) can fill them later and
        /// Save(last, false) writes only the deed until they are loaded.
        /// </summary>
        public CzynnoscRepertorium()
            : this(new Czynnosc(), new Uslugodawca(), new Uslugodawca(), new Uslugodawca(), 
                   new ListaOplat(), new ListaKlientowArchiwum(), new ListaRodzajow())
        {
        }
        /// <summary>
        /// Takes ready-made parts but marks them all as not loaded, so every public Complement
        /// method can still run on the result.
        /// </summary>
        public CzynnoscRepertorium(Czynnosc dane, Uslugodawca uslugodawca, Uslugodawca zastNotariusza, Uslugodawca refCzynnosci,
                                   ListaOplat oplaty, ListaKlientowArchiwum klienci, ListaRodzajow rodzaje)
            : this(dane, false, uslugodawca, false, zastNotariusza, refCzynnosci, oplaty, false, klienci, false, rodzaje, false)
        {
        }

        /// <summary>
        /// Save and the copy constructor check the notary, substitute and clerk for null.
        /// </summary>
        public CzynnoscRepertorium(Czynnosc dane, bool daneInitialized, Uslugodawca uslugodawca, bool uslugodawcaInitialized, Uslugodawca zastNotariusza, 
                                   Uslugodawca refCzynnosci, ListaOplat oplaty, bool oplatyInitialized, ListaKlientowArchiwum klienci, bool klienciInitialized, 
                                   ListaRodzajow rodzaje, bool rodzajeInitialized)
        {
            // References are stored as given, not copied, so the caller and this object share the
            // same deed and lists.
            this.dane = dane;
            this.uslugodawca = uslugodawca;
            this.zastepcaUslugodawcy = zastNotariusza;
            this.referentCzy = refCzynnosci;
            this.oplaty = oplaty;
            this.klienci = klienci;
            this.rodzaje = rodzaje;

            // The flags decide both whether Complement may reload a part and whether Save(last,
            // false) writes it.
            this.daneInitialized = daneInitialized;
            this.uslugodawcaInitialized = uslugodawcaInitialized;
            this.oplatyInitialized = oplatyInitialized;
            this.klienciInitialized = klienciInitialized;
            this.rodzajeInitialized = rodzajeInitialized;
        }

        /// <summary>
        /// Deep-copies each part; same goes to the deed and fee copies only, and a null provider,
        /// substitute or clerk becomes a new empty one.
        /// </summary>
        public CzynnoscRepertorium(CzynnoscRepertorium czynnosc, bool same)
        {
            // The dane of the source must not be null here, because its copy is created without a
            // check.
            dane = new Czynnosc(czynnosc.dane, same);

            if (czynnosc.uslugodawca != null)
                uslugodawca = new Uslugodawca(czynnosc.uslugodawca);
            else
                uslugodawca = new Uslugodawca();

            if (czynnosc.zastepcaUslugodawcy != null)
                zastepcaUslugodawcy = new Uslugodawca(czynnosc.zastepcaUslugodawcy);
            else
                zastepcaUslugodawcy = new Uslugodawca();

            if (czynnosc.referentCzy != null)
                referentCzy = new Uslugodawca(czynnosc.referentCzy);
            else
                referentCzy = new Uslugodawca();

            // The source's fee, client and type lists are passed without a null check.
            oplaty = new ListaOplat(czynnosc.oplaty, same);
            klienci = new ListaKlientowArchiwum(czynnosc.klienci);
            rodzaje = new ListaRodzajow(czynnosc.rodzaje);

            // Flags are copied as they are, so a partly loaded source gives a partly loaded copy
            // that saves and complements the same parts.
            daneInitialized = czynnosc.daneInitialized;
            uslugodawcaInitialized = czynnosc.uslugodawcaInitialized;
            oplatyInitialized = czynnosc.oplatyInitialized;
            klienciInitialized = czynnosc.klienciInitialized;
            rodzajeInitialized = czynnosc.rodzajeInitialized;
        }

        /// <summary>
        /// A copy made with same set to true.
        /// </summary>
        public CzynnoscRepertorium(CzynnoscRepertorium czynnosc)
            : this(czynnosc, true)
        {
        }

        /// <summary>
        /// Joins the deed, main provider, fees, clients and types with blank lines; the substitute
        /// and clerk are not part of the text.
        /// </summary>
        public override string ToString()
        {
            // Each of these five parts is dereferenced, so all of them have to be set.
            return dane.ToString() + "\n\n" + uslugodawca.ToString() + "\n\n" + oplaty.ToString() + "\n\n" + klienci.ToString() + "\n\n" + rodzaje.ToString();
        }

        /// <summary>
        /// Full save: the provider ids are written into the deed, then the deed's queries come
        /// first and are followed by those of fees, clients and types.
        /// </summary>
        public virtual FENLETEC.DataBase.Queries Save(OstatnieId last)
        {
            // A missing or negative substitute or clerk id sets the deed field to 0 in this
            // overload; the other overloads leave the field unchanged.
            try
            {
                FENLETEC.DataBase.Queries zapytania = new FENLETEC.DataBase.Queries();

                // Wyodrębnienie Uslugodawcy - czynności
                if (uslugodawca != null && uslugodawca.IdUslugodawcy > 0L)
                    dane.IdUslugodawcy = uslugodawca.IdUslugodawcy;

                // Wyodrębnienie zastępcy Uslugodawcy - czynności
                if (zastepcaUslugodawcy != null && zastepcaUslugodawcy.IdUslugodawcy >= 0L)
                    dane.IdZastUslugodawcy = zastepcaUslugodawcy.IdUslugodawcy;
                else
                    dane.IdZastUslugodawcy = 0L;

                // Wyodrębnienie referenta czynności
                if (referentCzy != null && referentCzy.IdUslugodawcy >= 0L)
                    dane.IdReferentaCzynnosci = referentCzy.IdUslugodawcy;
                else
                    dane.IdReferentaCzynnosci = 0L;

                // The deed is saved before the lists, and dane.IdCzynnosci is read only after this
                // call, so any id it sets reaches the fee, client and type rows.
                zapytania.AddRange(dane.Save(last));

                // Zapisanie opłat czynności
                zapytania.AddRange(oplaty.Save(last, dane.IdCzynnosci));

                // Zapisanie klientów czynności
                zapytania.AddRange(klienci.Save(last, dane.IdCzynnosci));

                // Zapisanie rodzajów czynności
                zapytania.AddRange(rodzaje.Save(dane.IdCzynnosci));

                // The queries are only collected here; the caller runs them, for example as one
                // batch.
                return zapytania;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same order as Save(last), with rodzina passed on to the deed's save; a missing
        /// substitute or clerk keeps the deed's current id instead of being reset to 0.
        /// </summary>
        public virtual FENLETEC.DataBase.Queries Save(OstatnieId last, Int64 rodzina)
        {
            try
            {
                FENLETEC.DataBase.Queries zapytania = new FENLETEC.DataBase.Queries();

                // Wyodrębnienie Uslugodawcy - czynności
                if (uslugodawca != null && uslugodawca.IdUslugodawcy > 0L)
                    dane.IdUslugodawcy = uslugodawca.IdUslugodawcy;

                // Wyodrębnienie zastępcy Uslugodawcy - czynności
                if (zastepcaUslugodawcy != null && zastepcaUslugodawcy.IdUslugodawcy >= 0L)
                    dane.IdZastUslugodawcy = zastepcaUslugodawcy.IdUslugodawcy;

                // Wyodrębnienie referenta czynności
                if (referentCzy != null && referentCzy.IdUslugodawcy >= 0L)
                    dane.IdReferentaCzynnosci = referentCzy.IdUslugodawcy;

                // The lists read dane.IdCzynnosci after this call, so the deed must be saved
                // first.
                zapytania.AddRange(dane.Save(last, rodzina));

                // Zapisanie opłat czynności
                zapytania.AddRange(oplaty.Save(last, dane.IdCzynnosci));

                // Zapisanie klientów czynności
                zapytania.AddRange(klienci.Save(last, dane.IdCzynnosci));

                // Zapisanie rodzajów czynności
                zapytania.AddRange(rodzaje.Save(dane.IdCzynnosci));

                return zapytania;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same order as the other full saves, with the repertory number passed to the deed's save;
        /// as in the rodzina overload, a missing substitute or clerk keeps the old deed id.
        /// </summary>
        public virtual FENLETEC.DataBase.Queries Save(OstatnieId last, string numerRepertorium)
        {
            try
            {
                FENLETEC.DataBase.Queries zapytania = new FENLETEC.DataBase.Queries();

                // Wyodrębnienie Uslugodawcy - czynności
                if (uslugodawca != null && uslugodawca.IdUslugodawcy > 0L)
                    dane.IdUslugodawcy = uslugodawca.IdUslugodawcy;

                // Wyodrębnienie zastępcy Uslugodawcy - czynności
                if (zastepcaUslugodawcy != null && zastepcaUslugodawcy.IdUslugodawcy >= 0L)
                    dane.IdZastUslugodawcy = zastepcaUslugodawcy.IdUslugodawcy;

                // Wyodrębnienie referenta czynności
                if (referentCzy != null && referentCzy.IdUslugodawcy >= 0L)
                    dane.IdReferentaCzynnosci = referentCzy.IdUslugodawcy;

                // The deed is saved before its lists for the same reason as in the other
                // overloads.
                zapytania.AddRange(dane.Save(last, numerRepertorium));

                // Zapisanie opłat czynności
                zapytania.AddRange(oplaty.Save(last, dane.IdCzynnosci));

                // Zapisanie klientów czynności
                zapytania.AddRange(klienci.Save(last, dane.IdCzynnosci));

                // Zapisanie rodzajów czynności
                zapytania.AddRange(rodzaje.Save(dane.IdCzynnosci));

                return zapytania;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Dopisuje zapytania na podstawie stanu inicjalizacji czynności repertorium.
        /// </summary>
        /// <param name="anyway">Określa czy wygnerować wszystkie zapytania (również wtedy,
        /// gdy niekatóre dane nie zostały wczytane do obiektu czynności repertorium).</param>
        /// <returns>Lista wygenerowanych zapytań.</returns>
        public virtual FENLETEC.DataBase.Queries Save(OstatnieId last, bool anyway)
        {
            // anyway set to true delegates to Save(last), which writes every list and resets a
            // missing substitute or clerk to 0; the code below does neither.
            try
            {
                if(anyway)
                    return Save(last);

                FENLETEC.DataBase.Queries zapytania = new FENLETEC.DataBase.Queries();

                // Wyodrębnienie Uslugodawcy - czynności
                if (uslugodawca != null && uslugodawca.IdUslugodawcy > 0L)
                    dane.IdUslugodawcy = uslugodawca.IdUslugodawcy;

                // Wyodrębnienie zastępcy Uslugodawcy - czynności
                if (zastepcaUslugodawcy != null && zastepcaUslugodawcy.IdUslugodawcy >= 0L)
                    dane.IdZastUslugodawcy = zastepcaUslugodawcy.IdUslugodawcy;

                // Wyodrębnienie referenta czynności
                if (referentCzy != null && referentCzy.IdUslugodawcy >= 0L)
                    dane.IdReferentaCzynnosci = referentCzy.IdUslugodawcy;

                // The deed is always written, but fees, clients and types are written only when
                // their flag is true. For example, after ComplementDane and ComplementKlienci
                // alone, only the deed and client queries come back.
                zapytania.AddRange(dane.Save(last));

                // Zapisanie opłat czynności
                if (oplatyInitialized)
                    zapytania.AddRange(oplaty.Save(last, dane.IdCzynnosci));

                // Zapisanie klientów czynności
                if (klienciInitialized)
                    zapytania.AddRange(klienci.Save(last, dane.IdCzynnosci));

                // Zapisanie rodzajów czynności
                if (rodzajeInitialized)
                    zapytania.AddRange(rodzaje.Save(dane.IdCzynnosci));

                return zapytania;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces the deed with one built from the row and marks it loaded. The row must carry
        /// the columns that Czynnosc.Create reads, such as those selected in Create(Int64).
        /// </summary>
        public void ComplementDane(DataRow reader)
        {
            try
            {
                #region Czynnosc
                // If the first Create throws, the same row is passed to it a second time; only a
                // failure of that second call reaches the outer catch.
                try
                {
                    dane = Czynnosc.Create(reader);
                }
                catch
                {
                    dane = Czynnosc.Create(reader);
                }
                daneInitialized = true;
                #endregion
            }
            catch (Exception ex)
            {
                // On failure the flag is cleared so that no stale true value is left, and the
                // exception is passed on.
                daneInitialized = false;
                throw ex;
            }
        }

        /// <summary>
        /// Uzupełnia dane o usługodawcach czynności.
        /// </summary>
        public void ComplementUslugodawca()
        {
            // Calling this twice throws. If the first call found no provider row, the flag stays
            // false and a second call will query again.
            if (uslugodawcaInitialized)
                throw new Exception("CzynnoscRepertorium: Dane usługodawcy czynności notarialnej zostały już zainicjowane.");
            try
            {
                // The guard above has ensured !uslugodawcaInitialized is true here, so only the
                // provider group is requested.
                ComplementAll(!uslugodawcaInitialized, false, false, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uzupełnia dane o opłatach.
        /// </summary>
        public void ComplementOplaty()
        {
            // Throws when the fees are already loaded; otherwise only the fee query runs.
            if (oplatyInitialized)
                throw new Exception("CzynnoscRepertorium: Dane opłat czynności notarialnej zostały już zainicjowane.");
            try
            {
                ComplementAll(false, !oplatyInitialized, false, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uzupełnia dane o klientach.
        /// </summary>
        public void ComplementKlienci()
        {
            // Throws when the clients are already loaded; otherwise only the client query runs.
            if (klienciInitialized)
                throw new Exception("CzynnoscRepertorium: Dane klientów czynności notarialnej zostały już zainicjowane.");
            try
            {
                ComplementAll(false, false, !klienciInitialized, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uzupełnia dane o rodzajach.
        /// </summary>
        public void ComplementRodzaje()
        {
            // Throws when the types are already loaded; otherwise only the types query runs.
            if (rodzajeInitialized)
                throw new Exception("CzynnoscRepertorium: Dane rodzajów czynności notarialnej zostały już zainicjowane.");
            try
            {
                ComplementAll(false, false, false, !rodzajeInitialized);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uzupełnia dane o usługodawcy, opłatach, klientach oraz rodzajach.
        /// </summary>
        public void ComplementAll()
        {
            // Throws only when all four parts are loaded. Otherwise the negated flags ask for just
            // the missing parts; with the fees already loaded, for instance, the call is (true,
            // false, true, true). The deed itself must have been loaded first, since the queries
            // use its id.
            if (uslugodawcaInitialized && oplatyInitialized && klienciInitialized && rodzajeInitialized)
                throw new Exception("CzynnoscRepertorium: Wszystkie dane czynności notarialnej zostały już zainicjowane.");
            try
            {
                ComplementAll(!uslugodawcaInitialized, !oplatyInitialized, !klienciInitialized, !rodzajeInitialized);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uzupełnia zadane zbiory danych.
        /// </summary>
        protected void ComplementAll(bool initializeUslugodawca, bool initializeOplaty, bool initializeKlienci, bool initializeRodzaje)
        {
            // Builds the SELECTs in a fixed order of provider group, fees, clients and types, runs
            // them in a single call, and reads the results back with a cursor that moves in that
            // same order.
            try
            {
                // The position of each query in this list is the index of its result table later
                // on, so adding, removing or reordering a query means changing the reading code
                // below to match.
                FENLETEC.DataBase.Queries sl_queries = new FENLETEC.DataBase.Queries();

                // pobranie usługodawcy, zastępcy usługodawcy, referenta czynności
                if (initializeUslugodawca)
                {
                    // Three queries share one column list and differ only in the join: the main
                    // provider through id_uslugodawcy, the substitute through id_zast_not, and the
                    // clerk through id_ref_czy, each for this deed.
                    sl_queries.Add("SELECT Uslugodawca.id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, "+
                                    "gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, "+
                                    "oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, "+
                                    "jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, "+
                                    "powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, "+
                                    "miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, "+
                                    "imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06, mail_serwer_typ, mail_zwrotny, mail_smtp, "+
                                    "mail_port, mail_uwierzytenianie, mail_login, mail_haslo, giif_pulic_key_dir, private_key_serial, private_key_name, "+
                                    "user_kars, pass_kars FROM Uslugodawca INNER JOIN Czynnosc USING (id_uslugodawcy) WHERE " + 
                                    "id_czynnosci='" + dane.IdCzynnosci + "'");

                    sl_queries.Add("SELECT Uslugodawca.id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, "+
                                    "gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, "+
                                    "oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, "+
                                    "jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, "+
                                    "powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, "+
                                    "miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, "+
                                    "imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06, mail_serwer_typ, mail_zwrotny, mail_smtp, "+
                                    "mail_port, mail_uwierzytenianie, mail_login, mail_haslo, giif_pulic_key_dir, private_key_serial, private_key_name, "+
                                    "user_kars, pass_kars FROM Uslugodawca INNER JOIN Czynnosc ON Czynnosc.id_zast_not = Uslugodawca.id_uslugodawcy WHERE " + 
                                    "id_czynnosci='" + dane.IdCzynnosci + "'");

                    sl_queries.Add("SELECT Uslugodawca.id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, "+
                                    "gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, "+
                                    "oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, "+
                                    "jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, "+
                                    "powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, "+
                                    "miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, "+
                                    "imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06, mail_serwer_typ, mail_zwrotny, mail_smtp, "+
                                    "mail_port, mail_uwierzytenianie, mail_login, mail_haslo, giif_pulic_key_dir, private_key_serial, private_key_name, "+
                                    "user_kars, pass_kars FROM Uslugodawca INNER JOIN Czynnosc ON Czynnosc.id_ref_czy = Uslugodawca.id_uslugodawcy WHERE " +
                                    "id_czynnosci='" + dane.IdCzynnosci + "'");
                }

                // pobranie opłat czynności
                if (initializeOplaty)
                    sl_queries.Add("SELECT id_oplaty, wartosc_przedmiotu, grupa_podatkowa, " +
                        "podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, " +
                        "oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, id_stawki, procent_podatku, podatek_vat, " +
                        "wplaty_na_rachunki_dysponentow, do_zestawienia_sd, do_zestawienia_pcc, pcc_od_s_kap, do_zestawienia_ug, do_zestawienia_os, " +
                        "do_zestawienia_odkw, id_klienta_do_sd, id_klienta_do_pcc, id_klienta_do_ug, id_klienta_do_os, id_klienta_do_odkw, " +
                        "id_klienta_pl_os, id_terc_sd, id_terc_pcc FROM Oplata WHERE id_czynnosci='" + dane.IdCzynnosci + "' ORDER BY id_oplaty");

                // pobranie klientów
                if(initializeKlienci)
                    sl_queries.Add("SELECT Klient_archiwum.id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, kraj, " +
                        "obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, " +
                        "numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja FROM Klient_archiwum INNER JOIN Powiazanie_czynnosc_klient USING(id_klienta) WHERE " +
                        "Powiazanie_czynnosc_klient.id_czynnosci='" + dane.IdCzynnosci + "' ORDER BY id_powiazania");

                // pobranie rodzajów
                if(initializeRodzaje)
                    sl_queries.Add("SELECT rodzaj.id_rodzaju, numer, nazwa, status, czy_nadrzedny, aktywna_od, aktywna_do, nowy_numer_id FROM powiazanie_czynnosc_rodzaj INNER JOIN rodzaj USING(id_rodzaju) WHERE " +
                        "id_czynnosci='" + dane.IdCzynnosci + "'");

                // With every flag false no query is built, and the else branch throws instead of
                // returning quietly. Fees come back ordered by id_oplaty, clients by
                // id_powiazania, and types in no fixed order.
                if (sl_queries.Count > 0)
                {
                    // One result table per query, in the order in which the queries were added.
                    DataTable[] sl_result = DB.BD.SExQueryDTs(sl_queries);
                    // Cursor into sl_result. Example: with the provider group and clients
                    // requested, tables 0 to 2 are the providers and table 3 holds the clients.
                    int sl_results_it = 0;

                    // The provider group always uses three tables, even when some of them are
                    // empty, so the cursor moves by three here.
                    if (initializeUslugodawca)
                    {
                        // Usługodawca
                        if (sl_result[sl_results_it].Rows.Count > 0)
                        {
                            // Only the first row is used; with no row, the old provider object and
                            // its false flag are kept.
                            uslugodawca = Uslugodawca.Create(sl_result[sl_results_it].Rows[0]);
                            uslugodawcaInitialized = true;
                        }
                        sl_results_it += 1;

                        // Zastępca usługodawcy
                        if (sl_result[sl_results_it].Rows.Count > 0)
                        {
                            // With no row, the substitute set before (for example an empty one
                            // from the constructor) is kept.
                            zastepcaUslugodawcy = Uslugodawca.Create(sl_result[sl_results_it].Rows[0]);
                        }
                        sl_results_it += 1;

                        // Referent czynności
                        if (sl_result[sl_results_it].Rows.Count > 0)
                        {
                            referentCzy = Uslugodawca.Create(sl_result[sl_results_it].Rows[0]);
                        }
                        sl_results_it += 1;
                    }
                    if (initializeOplaty)
                    {
                        // Opłaty czynności
                        oplaty = ListaOplat.Create(sl_result[sl_results_it]);

                        // Uzupełnienie pełnych danych opłat na podstawie klienta do zestawienia OS
                        for (int i = 0; i < oplaty.Count; i+= 1)
                        {
                            // Fills in the OS payer client for fees that have a payer id above
                            // zero; any other fee has its payer object set to null.
                            if (oplaty[i].PlatnikOS > 0L)
                            {
                                oplaty[i].KlientPlatnikOS = KlientArchiwum.Create(oplaty[i].PlatnikOS);
                            }
                            else oplaty[i].KlientPlatnikOS = null;
                        }

                        // The flag is set even when the fee table is empty, so an empty result
                        // still counts as loaded.
                        oplatyInitialized = true;
                        sl_results_it += 1;
                    }
                    // The client list is replaced from its table, and an empty table is marked
                    // loaded as well.
                    if (initializeKlienci)
                    {
                        // Klienci czynności
                        klienci = ListaKlientowArchiwum.Create(sl_result[sl_results_it]);
                        klienciInitialized = true;
                        sl_results_it += 1;
                    }
                    // The types list is replaced in the same way, as the last table read.
                    if (initializeRodzaje)
                    {
                        // Rodzaje czynności
                        rodzaje = ListaRodzajow.Create(sl_result[sl_results_it]);
                        rodzajeInitialized = true;
                        sl_results_it += 1;
                    }
                }
                else
                    throw new Exception("CzynnoscRepertorium: Wszystkie dane czynności repertorium zostały już zainicjowane.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Merges one row of a joined result: the deed data is taken from this row unless it is the
        /// deed already held, and a fee, client or deed type is added only when its id column is not
        /// empty and the list does not already contain it.
        /// </summary>
        public void Complement(DataRow row, bool InitializeOplaty, bool InitializeKlienci, bool InitializeRodzaje)
        {
            // Meant to be called once per row of a joined result, where the same deed repeats with
            // different fee, client or type columns.
            try
            {
                // A deed object is built from every row, so the row must hold the deed columns as
                // well as the joined ones.
                Czynnosc newcz = Czynnosc.Create(row);
                // Compares ids (Czynnosc's != uses Equals), so a row of the deed already held
                // keeps the object loaded first.
                if (dane != newcz)
                    dane = newcz;
                // When a flag is true, the row must contain its id column, because the DataRow
                // indexer throws for a column it does not have. A DBNull id turns into an empty
                // string, so rows that lack a fee are skipped.
                if (InitializeOplaty && row["id_oplaty"].ToString().Length > 0)
                {
                    DataBase.Oplata newop = DataBase.Oplata.Create(row);
                    // Items are added to the existing list instead of replacing it. Example: for a
                    // deed with two fees and one client joined into two rows, the client is seen
                    // twice but added once, as far as Contains treats the two as equal.
                    if (!oplaty.Contains(newop))
                        oplaty.Add(newop);
                    // The flag is set only when a row has a fee id, so a deed without fees stays
                    // unloaded and ComplementOplaty can still run.
                    oplatyInitialized = true;
                }
                if (InitializeKlienci && row["id_klienta"].ToString().Length > 0)
                {
                    KlientArchiwum newkl = KlientArchiwum.Create(row);
                    if (!klienci.Contains(newkl))
                        klienci.Add(newkl);
                    // Same rule for clients: the flag changes only when a row brings a client id.
                    klienciInitialized = true;
                }
                if (InitializeRodzaje && row["id_rodzaju"].ToString().Length > 0)
                {
                    Rodzaj newrodz = Rodzaj.Create(row);
                    if (!rodzaje.Contains(newrodz))
                        rodzaje.Add(newrodz);
                    // Same rule for types, keyed on the id_rodzaju column.
                    rodzajeInitialized = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Tworzy czynność rejestru na podstawie numeru repertorium.
        /// </summary>
        /// <param name="numer">Numer repertorium</param>
        /// <returns>Czynność repertorium.</returns>
        public static CzynnoscRepertorium Create(string numer)
        {
            // Looks up the deed id by repertory number, then loads everything through
            // Create(Int64).
            try
            {
                // Backslashes are doubled first and single quotes after them, so a\b'c becomes
                // a\\b''c; a null number is searched as an empty string.
                string numerSql = (numer ?? "").Replace("\\", "\\\\").Replace("'", "''");
                DataTable dt = DB.BD.SExQueryDT("SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium='" + numerSql + "'");
                Int64 id = 0L;
                if (dt.Rows.Count > 0)
                {
                    // With several matching rows, only the first id is used.
                    id = Convert.ToInt64(dt.Rows[0]["id_czynnosci"].ToString());
                }
                else
                {
                    // The message shows the number as given, not the escaped form.
                    throw new Exception("Brak czynności repertorium o numerze '" + numer + "'");
                }
                // This can still return null if no deed row is found for the id.
                return Create(id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wczytuje dane z bazy danych.
        /// </summary>
        /// <param name="id">Identyfikator wczytywanych danych</param>
        /// <returns>Obiekt czynności rejestru.</returns>
        public static CzynnoscRepertorium Create(Int64 id)
        {
            try
            {
                // Starts from the default object, so every part is empty and every flag is false
                // before loading.
                CzynnoscRepertorium cz = new CzynnoscRepertorium();

                // Reads the deed row with the columns that ComplementDane passes to
                // Czynnosc.Create, including the three provider ids that ComplementAll joins on.
                DataTable czdt = DB.BD.SExQueryDT("SELECT id_czynnosci, id_uslugodawcy, id_zast_not, id_ref_czy, " +
                    "numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, " +
                    "uwagi, autor, komentarz, status, tytul, numer_aktu, analiza_uwagi, analiza_opis, analiza_data, analiza_id_uslugodawcy " +
                    "FROM Czynnosc WHERE id_czynnosci='" + id + "'");

                if (czdt.Rows.Count > 0)
                {
                    // The deed has to be loaded before ComplementAll, because all of its queries
                    // filter on dane.IdCzynnosci.
                    cz.ComplementDane(czdt.Rows[0]);
                    // With all flags false, this loads providers, fees, clients and types in one
                    // batch.
                    cz.ComplementAll();
                    return cz;
                }
                // An unknown id gives null rather than an exception, while Create(string) throws
                // for an unknown number.
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
