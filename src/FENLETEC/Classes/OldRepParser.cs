/*
 * Imports notarial documents written by an older editor into the repertory database. GetDocuments
 * gathers the files for one day in one of two ways: from rows of a dBase table read over ODBC, or
 * from a folder named after the day. It hands each file to ParseOld, which walks the binary file
 * block by block and fills the static lists of paragraphs, persons, fees and statistic codes
 * through packOplata and the character filters. GetDocuments then turns the returned OldRepData
 * into a CzynnoscRepertorium, spreads the fee lists over fee rows, deletes an earlier record whose
 * repertory number starts with the same name, and saves the new one. GetDocumentsList separately
 * lists the documents of a dBase folder with their domain names, and all parse state is static, so
 * ParseOld calls must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using FENLETEC.DataBase;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.DB;
using System.Data.Odbc;
using MySql.Data;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Klasa do odczytu starego repertorium.
    /// </summary>
    public class OldRepParser
    {
        #region DECLARATION
        /// <summary>
        /// Paragraph texts of the file being parsed, in file order. The first kept paragraph
        /// already starts with the title line, and each may carry a "§ n. " prefix, as ParseOld
        /// builds them.
        /// </summary>
        private static ArrayList paragrafy = new ArrayList();
        /// <summary>
        /// Osoba objects, one for each person block of the file, holding first name, surname, the
        /// info text and, for layout 10, a per-person byte.
        /// </summary>
        private static ArrayList osoby = new ArrayList();
        /// <summary>
        /// Oplata groups built by packOplata, at most one group per fee name. Each fee block of a
        /// name adds one entry to that group's lists, so entry order follows block order in the
        /// file.
        /// </summary>
        private static ArrayList oplaty = new ArrayList();
        /// <summary>
        /// Statistic codes from a layout 9 or 10 header, stored as int after ParseOld has shifted
        /// them into the ranges GetDocuments looks up.
        /// </summary>
        private static ArrayList statystyka = new ArrayList();
        /// <summary>
        /// Set from previousText when the first paragraph block is met; it stays null when the file
        /// has no paragraph block at all.
        /// </summary>
        private static string tytul;
        /// <summary>
        /// Text of the most recent T block. Only the first P block reads it, so a T block placed
        /// after the first paragraph has no effect on the title.
        /// </summary>
        private static string previousText = "";
        /// <summary>
        /// Held as a string and converted to a number in GetDocuments. Only a layout 10 header sets
        /// it, from a single byte, so its value lies between 0 and 255; every other case leaves
        /// "0".
        /// </summary>
        private static string idUslugodawcy = "0";
        /// <summary>
        /// Provider name from a layout 10 header, read through filter; empty for the other layouts.
        /// </summary>
        private static string nazwaUslugodawcy = "";
        /// <summary>
        /// Filled only from a layout 9 or 10 header; it stays empty for layout 7, which is why the
        /// folder import falls back to the file name.
        /// </summary>
        private static string nazwaDokumentu;
        /// <summary>
        /// Document flag byte from a layout 10 header and 0 for the other layouts; GetDocuments
        /// gives a record special treatment when it is 1.
        /// </summary>
        private static int akt = 0;

        /// <summary>
        /// All members are static, so an instance holds no state of its own and is never needed to
        /// call them.
        /// </summary>
        public OldRepParser()
        {
        }
        #endregion DECLARATION
        #region FUNCTIONS
        /// <summary>
        /// Imports every old-editor document of the given day. With NoOldBDImport equal to "0" the
        /// documents come from the dBase table and the .akt files in the Akty folder. With any
        /// other value every file in the folder named yyyyMMdd under the editor path is taken. Each
        /// document is handled on its own. A file that cannot be parsed is skipped silently, while
        /// a failure in building or saving shows a message box and the loop moves on to the next
        /// document.
        /// </summary>
        public static void GetDocuments(DateTime date)
        {
            string path = RepertoriumConfiguration.OldEdytorPath + "\\";
            // Only the ODBC import reads the .akt files from the Akty subfolder. The folder import
            // appends the date folder to the base path instead.
            if (RepertoriumConfiguration.NoOldBDImport == "0")
                path += "\\Akty\\";

            string day = "";
            string month = "";
            string dateStr = date.ToString("yyyyMMdd");
            
            ArrayList numAkt = new ArrayList();

            // Month and day are padded to two digits, so month 3 becomes "03". tmpDate ends up
            // with the same yyyyMMdd text as dateStr and is matched against the DATA column.
            if (date.Month.ToString().Length != 2)
                month = "0" + date.Month.ToString();
            else
                month = date.Month.ToString();
            if (date.Day.ToString().Length != 2)
                day = "0" + date.Day.ToString();
            else
                day = date.Day.ToString();
            string tmpDate = date.Year.ToString() + month + day;

            if (RepertoriumConfiguration.NoOldBDImport == "0")
            {
                #region ODBC
                // The dBase driver treats the folder given in DBQ as the database, so the table
                // dokument is read from a .dbf file in OldEdytorPath.
                OdbcConnection odbcCon = new OdbcConnection("Driver={Microsoft dBase Driver (*.dbf)}; DBQ=" + RepertoriumConfiguration.OldEdytorPath);
                odbcCon.Open();
                // LIKE without wildcards matches the whole value, so only documents dated exactly
                // tmpDate and with DO_REPERT 0 are returned. NR_AKTU gives the file name and NAZWA
                // the repertory name.
                OdbcCommand odbcCmd = new OdbcCommand("SELECT NR_AKTU, NAZWA FROM dokument WHERE DATA LIKE '" + tmpDate + "' AND DO_REPERT LIKE 0", odbcCon);
                OdbcDataReader odbcreader = odbcCmd.ExecuteReader();

                while (odbcreader.Read())
                {
                    // Spaces are removed from the number and an underscore put before it. For
                    // example, a number " 12 " maps to the file _12.akt in the Akty folder.
                    string tmpPath = path + "_" + odbcreader[0].ToString().Replace(" ", "") + ".akt";
                    numAkt.Add(odbcreader[0].ToString());
                    
                    OldRepData readData = null;
                    // ParseOld throws when the file is missing or ends before a block is complete,
                    // and such a document is then skipped without a message.
                    try
                    {
                        readData = ParseOld(tmpPath);
                    }
                    catch
                    {
                        if (readData != null)
                        {
                            if (readData.Oplaty != null)
                                readData.Oplaty.Clear();
                            if (readData.Osoby != null)
                                readData.Osoby.Clear();
                            if (readData.Paragrafy != null)
                                readData.Paragrafy.Clear();
                            if (readData.Statystyka != null)
                                readData.Statystyka.Clear();
                        }
                        continue;
                    }

                    // Both objects are made anew for each document. Load is called before
                    // IdCzynnosci is read for the repertory number. The holder is then finished
                    // with Save after a successful write, or with Abort after any exception.
                    OstatnieId ostatnieId = new OstatnieId();
                    CzynnoscRepertorium czynnoscRepertorium = new CzynnoscRepertorium();
                    try
                    {
                        ostatnieId.Load();
                        string saveName = odbcreader[1].ToString();
                        // filterStr maps the editor's letter codes in the dBase name to Polish
                        // letters before the name is used in the repertory number.
                        saveName = filterStr(saveName);
                        
                        // The record is dated with the import day and starts with status
                        // OCZEKUJACY, while ZnacznikCzasu takes the moment of the import.
                        czynnoscRepertorium.Dane.Data = date;
                        czynnoscRepertorium.Dane.ZnacznikCzasu = DateTime.Now;
                        czynnoscRepertorium.Dane.Status = StatusCzynnosci.Typ.OCZEKUJACY;
                        try
                        {
                            // IdUslugodawcy comes as a string. When it does not convert to a
                            // number the exception is swallowed, and the record keeps the value it
                            // already had.
                            czynnoscRepertorium.Dane.IdUslugodawcy = Convert.ToInt64(readData.IdUslugodawcy);
                        }
                        catch { }
                        // A null title leaves the record's title as it was; otherwise surrounding
                        // spaces are trimmed.
                        if (readData.Tytul != null)
                            czynnoscRepertorium.Dane.Tytul = readData.Tytul.Trim();
                        int i = 0;
                        for (; i < readData.Osoby.Count; i++)
                        {
                            Osoba osoba = (Osoba)readData.Osoby[i];
                            // Each person becomes a private-person client with only the first
                            // name, surname and info text filled, all trimmed. Every other field
                            // is passed empty, and the identity document is passed as DO.
                            czynnoscRepertorium.Klienci.Add(new KlientArchiwum(0, ETypKlienta.Osoba, osoba.Imie.Trim(), osoba.Nazwisko.Trim(),
                                "", "", "", "", "", "", "", "", "", (int)ERodzajKlienta.Prywatny, "", "", "", "", "", EDokumentTozsamosci.DO, "", "", "", "", osoba.Info.Trim(), "", "", "?"));
                        }
                        readData.Osoby.Clear();
                        i = 0;
                        for (; i < readData.Paragrafy.Count; i++)
                        {
                            // A CRLF follows each paragraph, so paragraphs A and B give
                            // "A\r\nB\r\n". The first paragraph already holds the title and a '\n'
                            // added by ParseOld.
                            czynnoscRepertorium.Dane.Tresc += readData.Paragrafy[i].ToString() + '\r' + '\n';
                        }
                        readData.Paragrafy.Clear();
                        ListaDostepnychRodzajow ldr = ListaDostepnychRodzajow.Create();
                        i = 0;
                        for (; i < readData.Statystyka.Count; i++)
                        {
                            // Each statistic code is looked up in the list of available kinds. The
                            // first code in file order becomes the main kind and the rest are
                            // secondary. A code that does not convert throws into the catch below,
                            // and the document is not saved.
                            Rodzaj rodzaj = new Rodzaj(ldr.Get(Convert.ToInt64(readData.Statystyka[i].ToString())));
                            if (i == 0)
                                rodzaj.CzyNadrzedny = true;
                            else
                                rodzaj.CzyNadrzedny = false;
                            czynnoscRepertorium.Rodzaje.Add(rodzaj);
                        }
                        readData.Statystyka.Clear();
                        
                        // A record always gets at least one fee row. It gets an empty Oplata when
                        // there is no fee data, and otherwise one row per entry index.
                        if (readData.Oplaty.Count == 0)
                            czynnoscRepertorium.Oplaty.Add(new DataBase.Oplata());
                        else
                        {
                            // max is the length of the longest value list among all groups. This
                            // includes groups such as brutto, suma or wypisy that the rows below
                            // never read, and max sets the number of fee rows.
                            int max = 0;
                            i = 0;
                            for (; i < readData.Oplaty.Count; i++)
                            {
                                Oplata tmpOplata = (Oplata)readData.Oplaty[i];
                                if (tmpOplata.Wartosc.Count > max)
                                    max = tmpOplata.Wartosc.Count;
                            }
                            if (max == 0)
                                czynnoscRepertorium.Oplaty.Add(new DataBase.Oplata());
                            else
                            {
                                ArrayList tmpTaksa = null;
                                ArrayList tmpVat = null;
                                ArrayList tmpStawka_Vat = null;
                                ArrayList tmpSadowa = null;
                                ArrayList tmpSkarbowa = null;
                                ArrayList tmpCywilnyWartosc = null;
                                ArrayList tmpCywilnyVat = null;
                                ArrayList tmpDarowiznaWartosc = null;
                                ArrayList tmpDarowiznaVat = null;
                                ArrayList tmpKsiegi = null;
                                ArrayList tmpWartosc = null;

                                i = 0;
                                for (; i < readData.Oplaty.Count; i++)
                                {
                                    Oplata tmpOplata = (Oplata)readData.Oplaty[i];
                                    // Groups are picked by exact name, and groups with other names
                                    // are left out of the rows. The cywilny and darowizna groups
                                    // also hand over their rate lists.
                                    if (tmpOplata.Nazwa.CompareTo("taksa") == 0)
                                        tmpTaksa = tmpOplata.Wartosc;
                                    else if (tmpOplata.Nazwa.CompareTo("skarbowa") == 0)
                                        tmpSkarbowa = tmpOplata.Wartosc;
                                    else if (tmpOplata.Nazwa.CompareTo("sadowa") == 0)
                                        tmpSadowa = tmpOplata.Wartosc;
                                    else if (tmpOplata.Nazwa.CompareTo("stawka_vat") == 0)
                                        tmpStawka_Vat = tmpOplata.Wartosc;
                                    else if (tmpOplata.Nazwa.CompareTo("vat") == 0)
                                        tmpVat = tmpOplata.Wartosc;
                                    else if (tmpOplata.Nazwa.CompareTo("cywilny") == 0)
                                    {
                                        tmpCywilnyWartosc = tmpOplata.Wartosc;
                                        tmpCywilnyVat = tmpOplata.Vat;
                                    }
                                    else if (tmpOplata.Nazwa.CompareTo("darowizna") == 0)
                                    {
                                        tmpDarowiznaWartosc = tmpOplata.Wartosc;
                                        tmpDarowiznaVat = tmpOplata.Vat;
                                    }
                                    else if (tmpOplata.Nazwa.CompareTo("ksiegi") == 0)
                                        tmpKsiegi = tmpOplata.Wartosc;
                                    else if (tmpOplata.Nazwa.CompareTo("wartosc") == 0)
                                        tmpWartosc = tmpOplata.Wartosc;
                                }
                                int j = 0;
                                // Row j takes the j-th entry of each list, or 0 where a list is
                                // missing or shorter. For example, taksa with two entries and
                                // sadowa with one give two rows, and the second row has sadowa 0.
                                for (; j < max; j++)
                                {
                                    double TMPSadowa = 0;
                                    double TMPDarowiznaWartosc = 0;
                                    double TMPTaksa = 0;
                                    double TMPCywilnyWartosc = 0;
                                    double TMPVat = 0;
                                    double TMPKsiegi = 0;
                                    double TMPWartosc = 0;
                                    double TMPSkarbowa = 0;
                                    double TMPCywilnyVat = 0;
                                    double TMPDarowiznaVat = 0;
                                    double Oplata_ST_VAT = 0;
                                    if (tmpSadowa != null && j < tmpSadowa.Count)
                                        TMPSadowa = Convert.ToDouble(tmpSadowa[j]);
                                    if (tmpDarowiznaWartosc != null && j < tmpDarowiznaWartosc.Count)
                                        TMPDarowiznaWartosc = Convert.ToDouble(tmpDarowiznaWartosc[j]);
                                    if (tmpTaksa != null && j < tmpTaksa.Count)
                                        TMPTaksa = Convert.ToDouble(tmpTaksa[j]);
                                    if (tmpCywilnyWartosc != null && j < tmpCywilnyWartosc.Count)
                                        TMPCywilnyWartosc = Convert.ToDouble(tmpCywilnyWartosc[j]);
                                    if (tmpVat != null && j < tmpVat.Count)
                                        TMPVat = Convert.ToDouble(tmpVat[j]);
                                    if (tmpVat != null && j < tmpVat.Count)
                                        TMPVat = Convert.ToDouble(tmpVat[j]);
                                    if (tmpKsiegi != null && j < tmpKsiegi.Count)
                                        TMPKsiegi = Convert.ToDouble(tmpKsiegi[j]);
                                    if (tmpWartosc != null && j < tmpWartosc.Count)
                                        TMPWartosc = Convert.ToDouble(tmpWartosc[j]);
                                    if (tmpSkarbowa != null && j < tmpSkarbowa.Count)
                                        TMPSkarbowa = Convert.ToDouble(tmpSkarbowa[j]);
                                    if (tmpCywilnyVat != null && j < tmpCywilnyVat.Count)
                                        TMPCywilnyVat = Convert.ToDouble(tmpCywilnyVat[j]);
                                    if (tmpDarowiznaVat != null && j < tmpDarowiznaVat.Count)
                                        TMPDarowiznaVat = Convert.ToDouble(tmpDarowiznaVat[j]);
                                    // The row values reach the constructor by position. The
                                    // wartosc list fills the first value slot, and the darowizna
                                    // rate, cut to an int, fills the next one. After that,
                                    // cywilny, skarbowa, sadowa, ksiegi, taksa and vat values fill
                                    // the slots named by the variables they are copied into.
                                    double TMPOplataId = TMPWartosc;
                                    int TMPStawkaIdPodatkuVAT = (int)TMPDarowiznaVat;
                                    double TMPOplataDarowiznaWartosc = TMPDarowiznaWartosc;
                                    // The cywilny rate was already adjusted in packOplata and is
                                    // divided by 100 once more here.
                                    double TMPOplataDarowiznaStawkaVat = TMPCywilnyVat / 100;
                                    double TMPOplataInneWartosc = TMPCywilnyWartosc;
                                    double TMPOplataInneStawkaVat = TMPSkarbowa;
                                    double TMPOplataSadowaWartosc = TMPSadowa;
                                    double TMPOplataSadowaStawkaVat = TMPKsiegi;
                                    double TMPOplataTaksaWartosc = TMPTaksa;
                                    double TMPOplataTaksaStawkaVat = TMPVat;
                                    double TMPOplataWartoscWartosc = 0;
                                    string Oplata_DW_CzyWliczacVAT;
                                    string Oplata_IW_CzyWliczacVAT;
                                    string Oplata_S_CzyWliczacVAT;
                                    string Oplata_Odbiorca_VAT = "N";
                                    long Odbiorca_NIP_Kod_M_Co = 0;
                                    long Odbiorca_NIP_Kraj = 0;
                                    long Odbiorca_NIP_Area_Code = 0;
                                    long Odbiorca_NIP_Number = 0;
                                    long Odbiorca_NIP_Digit = 0;
                                    string Oplata_SW_CzyWliczacVAT;
                                    string Oplata_TW_CzyWliczacVAT;
                                    // Each flag is "Y" when the value it is derived from is
                                    // non-zero and "N" otherwise. The S flag follows the skarbowa
                                    // value and the TW flag follows the ksiegi value.
                                    if (TMPOplataDarowiznaWartosc == 0)
                                        Oplata_DW_CzyWliczacVAT = "N";
                                    else
                                        Oplata_DW_CzyWliczacVAT = "Y";
                                    if (TMPOplataInneWartosc == 0)
                                        Oplata_IW_CzyWliczacVAT = "N";
                                    else
                                        Oplata_IW_CzyWliczacVAT = "Y";
                                    if (TMPOplataInneStawkaVat == 0)
                                        Oplata_S_CzyWliczacVAT = "N";
                                    else
                                        Oplata_S_CzyWliczacVAT = "Y";
                                    if (TMPOplataSadowaWartosc == 0)
                                        Oplata_SW_CzyWliczacVAT = "N";
                                    else
                                        Oplata_SW_CzyWliczacVAT = "Y";
                                    if (TMPOplataSadowaStawkaVat == 0)
                                        Oplata_TW_CzyWliczacVAT = "N";
                                    else
                                        Oplata_TW_CzyWliczacVAT = "Y";
                                    // In this branch the rate id passed after the taksa value is
                                    // the literal 0, and Oplata_ST_VAT is still 0. The last three
                                    // slots are also filled with zeros.
                                    czynnoscRepertorium.Oplaty.Add(new DataBase.Oplata(0,
                                        TMPOplataId,
                                        TMPStawkaIdPodatkuVAT,
                                        TMPOplataDarowiznaWartosc,
                                        TMPOplataDarowiznaStawkaVat,
                                        TMPOplataInneWartosc,
                                        TMPOplataInneStawkaVat,
                                        TMPOplataSadowaWartosc,
                                        TMPOplataSadowaStawkaVat,
                                        TMPOplataTaksaWartosc,
                                        0,
                                        Oplata_ST_VAT,
                                        TMPOplataTaksaStawkaVat,
                                        TMPOplataWartoscWartosc,
                                        Oplata_DW_CzyWliczacVAT,
                                        Oplata_IW_CzyWliczacVAT,
                                        Oplata_Odbiorca_VAT,
                                        Oplata_S_CzyWliczacVAT,
                                        Oplata_SW_CzyWliczacVAT,
                                        Oplata_TW_CzyWliczacVAT,
                                        Odbiorca_NIP_Kod_M_Co,
                                        Odbiorca_NIP_Kraj,
                                        Odbiorca_NIP_Area_Code,
                                        Odbiorca_NIP_Number,
                                        Odbiorca_NIP_Digit,
                                        0,
                                        0,
                                        0));
                                }
                            }
                        }

                        readData.Oplaty.Clear();

                        // A file flagged with akt 1 gets NumerAktu -5; any other value leaves the
                        // record's number as it was.
                        if (readData.Akt == 1)
                            czynnoscRepertorium.Dane.NumerAktu = -5;

                        string wygenerowanyNumer = "";
                        string ostatniZapamietanyId = ostatnieId.IdCzynnosci.ToString();
                        // The name is cut so that name, underscore and id together fit in 255
                        // characters. With id 1234, maxDlugosc is 250, and a 300-character name is
                        // cut to 250, giving 250 + 1 + 4 = 255.
                        int maxDlugosc = 255 - ostatniZapamietanyId.Length - 1;

                        if (saveName.Length > maxDlugosc)
                            saveName = saveName.Substring(0, maxDlugosc);

                        wygenerowanyNumer = saveName + "_" + ostatniZapamietanyId;

                        Queries q = new Queries();
                        // @a is reset first, so that when no record matches, the deletes below use
                        // 0 rather than a value left over in the session.
                        q.Add("SET @a=0");
                        // The underscore is escaped as \_ so it matches a literal '_' after the
                        // name, as in the folder import below.
                        q.Add("SELECT @a:=id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE '" + escapeSql(saveName) + @"\_%'");
                        // The matched record, its fees and its links to extracts, kinds and
                        // clients are deleted by the id in @a before the new record is saved.
                        // Reimporting a day therefore replaces a document instead of adding a
                        // second copy. The extract link is removed on either side where the id
                        // appears.
                        q.Add("DELETE FROM Czynnosc WHERE id_czynnosci=@a");
                        q.Add("DELETE FROM Oplata WHERE id_czynnosci=@a");
                        q.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=@a OR id_wypisu=@a");
                        q.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=@a");
                        q.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=@a");

                        // The save statements are queued after the deletes in the same batch, so
                        // they run after them. ostatnieId.Save is reached only when SExNonQuery
                        // returns without an exception.
                        q.AddRange(czynnoscRepertorium.Save(ostatnieId, wygenerowanyNumer));
                        BD.SExNonQuery(q);
                        ostatnieId.Save();
                    }
                    catch (Exception e)
                    {
                        // Any exception from building or saving ends here. The id holder is
                        // aborted, the full error is shown, and the loop goes on with the next
                        // table row.
                        ostatnieId.Abort();
                        MessageBox.Show("Błąd przy próbie importu jednego z dokumentów.\n" + e.ToString(), "Błąd importu");
                    }
                }

                // The connection is closed once every row of the day has been handled.
                odbcCon.Close();
                #endregion ODBC
            }
            else
            {
                #region STARA TABELA
                // A missing date folder means nothing is imported for that day, and no message is
                // shown.
                if (Directory.Exists(path + dateStr))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path + dateStr);
                    // Every file in the folder is taken, whatever its extension, and the order is
                    // whatever GetFiles returns.
                    FileInfo[] files = dirInfo.GetFiles();
                    foreach (FileInfo file in files)
                    {
                        OldRepData readData = null;
                        try
                        {
                            // As in the ODBC branch, a file that ParseOld cannot read is skipped
                            // without a message.
                            readData = ParseOld(file.FullName);
                        }
                        catch
                        {
                            if (readData != null)
                            {
                                if (readData.Oplaty != null)
                                    readData.Oplaty.Clear();
                                if (readData.Osoby != null)
                                    readData.Osoby.Clear();
                                if (readData.Paragrafy != null)
                                    readData.Paragrafy.Clear();
                                if (readData.Statystyka != null)
                                    readData.Statystyka.Clear();
                            }
                            continue;
                        }

                        OstatnieId ostatnieId = new OstatnieId();
                        CzynnoscRepertorium czynnoscRepertorium = new CzynnoscRepertorium();
                        try
                        {
                            ostatnieId.Load();
                            numAkt.Add(readData.NazwaDokumentu);


                            // The file name stands in for the document name, which a layout 7
                            // file does not hold.
                            string saveName = file.Name;

                            // The record is built the same way as in the ODBC branch. Only the fee
                            // rates and the way the repertory number is formed differ.
                            czynnoscRepertorium.Dane.Data = date;
                            czynnoscRepertorium.Dane.ZnacznikCzasu = DateTime.Now;
                            czynnoscRepertorium.Dane.Status = StatusCzynnosci.Typ.OCZEKUJACY;
                            try
                            {
                                czynnoscRepertorium.Dane.IdUslugodawcy = Convert.ToInt64(readData.IdUslugodawcy);
                            }
                            catch { }
                            if (readData.Tytul != null)
                                czynnoscRepertorium.Dane.Tytul = readData.Tytul.Trim();
                            int i = 0;
                            for (; i < readData.Osoby.Count; i++)
                            {
                                Osoba osoba = (Osoba)readData.Osoby[i];
                                czynnoscRepertorium.Klienci.Add(new KlientArchiwum(0, ETypKlienta.Osoba, osoba.Imie.Trim(), osoba.Nazwisko.Trim(),
                                    "", "", "", "", "", "", "", "", "", (int)ERodzajKlienta.Prywatny, "", "", "", "", "", EDokumentTozsamosci.DO, "", "", "", "", osoba.Info.Trim(), "", "", "?"));
                            }
                            readData.Osoby.Clear();
                            i = 0;
                            for (; i < readData.Paragrafy.Count; i++)
                            {
                                czynnoscRepertorium.Dane.Tresc += readData.Paragrafy[i].ToString() + '\r' + '\n';
                            }
                            readData.Paragrafy.Clear();
                            ListaDostepnychRodzajow ldr = ListaDostepnychRodzajow.Create();
                            i = 0;
                            for (; i < readData.Statystyka.Count; i++)
                            {
                                Rodzaj rodzaj = new Rodzaj(ldr.Get(Convert.ToInt64(readData.Statystyka[i].ToString())));
                                if (i == 0)
                                    rodzaj.CzyNadrzedny = true;
                                else
                                    rodzaj.CzyNadrzedny = false;
                                czynnoscRepertorium.Rodzaje.Add(rodzaj);
                            }
                            readData.Statystyka.Clear();

                            if (readData.Oplaty.Count == 0)
                                czynnoscRepertorium.Oplaty.Add(new DataBase.Oplata());
                            else
                            {
                                int max = 0;
                                i = 0;
                                for (; i < readData.Oplaty.Count; i++)
                                {
                                    Oplata tmpOplata = (Oplata)readData.Oplaty[i];
                                    if (tmpOplata.Wartosc.Count > max)
                                        max = tmpOplata.Wartosc.Count;
                                }
                                if (max == 0)
                                    czynnoscRepertorium.Oplaty.Add(new DataBase.Oplata());
                                else
                                {
                                    ArrayList tmpTaksa = null;
                                    ArrayList tmpStawka_Vat = null;
                                    ArrayList tmpVat = null;
                                    ArrayList tmpSadowa = null;
                                    ArrayList tmpSkarbowa = null;
                                    ArrayList tmpCywilnyWartosc = null;
                                    ArrayList tmpCywilnyVat = null;
                                    ArrayList tmpDarowiznaWartosc = null;
                                    ArrayList tmpDarowiznaVat = null;
                                    ArrayList tmpKsiegi = null;
                                    ArrayList tmpWartosc = null;

                                    i = 0;
                                    for (; i < readData.Oplaty.Count; i++)
                                    {
                                        Oplata tmpOplata = (Oplata)readData.Oplaty[i];
                                        if (tmpOplata.Nazwa.CompareTo("taksa") == 0)
                                            tmpTaksa = tmpOplata.Wartosc;
                                        else if (tmpOplata.Nazwa.CompareTo("skarbowa") == 0)
                                            tmpSkarbowa = tmpOplata.Wartosc;
                                        else if (tmpOplata.Nazwa.CompareTo("sadowa") == 0)
                                            tmpSadowa = tmpOplata.Wartosc;
                                        else if (tmpOplata.Nazwa.CompareTo("vat") == 0)
                                        {
                                            // Here the vat group also hands over its rate list,
                                            // which sets the rate and rate id of each row.
                                            tmpVat = tmpOplata.Wartosc;
                                            tmpStawka_Vat = tmpOplata.Vat;
                                        }
                                        else if (tmpOplata.Nazwa.CompareTo("cywilny") == 0)
                                        {
                                            tmpCywilnyWartosc = tmpOplata.Wartosc;
                                            tmpCywilnyVat = tmpOplata.Vat;
                                        }
                                        else if (tmpOplata.Nazwa.CompareTo("darowizna") == 0)
                                        {
                                            tmpDarowiznaWartosc = tmpOplata.Wartosc;
                                            tmpDarowiznaVat = tmpOplata.Vat;
                                        }
                                        else if (tmpOplata.Nazwa.CompareTo("ksiegi") == 0)
                                            tmpKsiegi = tmpOplata.Wartosc;
                                        else if (tmpOplata.Nazwa.CompareTo("wartosc") == 0)
                                            tmpWartosc = tmpOplata.Wartosc;
                                    }
                                    int j = 0;
                                    for (; j < max; j++)
                                    {
                                        double TMPSadowa = 0;
                                        double TMPDarowiznaWartosc = 0;
                                        double TMPTaksa = 0;
                                        double TMPCywilnyWartosc = 0;
                                        double TMPVat = 0;
                                        double TMPKsiegi = 0;
                                        double TMPWartosc = 0;
                                        double TMPSkarbowa = 0;
                                        double TMPCywilnyVat = 0;
                                        double TMPDarowiznaVat = 0;
                                        // Rate 22 with id 6 is kept for any row that has no rate
                                        // code in the vat group.
                                        double Oplata_ST_VAT = 22;
                                        int Oplata_ST_Id = 6;
                                        if (tmpSadowa != null && j < tmpSadowa.Count)
                                            TMPSadowa = Convert.ToDouble(tmpSadowa[j]);
                                        if (tmpDarowiznaWartosc != null && j < tmpDarowiznaWartosc.Count)
                                            TMPDarowiznaWartosc = Convert.ToDouble(tmpDarowiznaWartosc[j]);
                                        if (tmpTaksa != null && j < tmpTaksa.Count)
                                            TMPTaksa = Convert.ToDouble(tmpTaksa[j]);
                                        if (tmpCywilnyWartosc != null && j < tmpCywilnyWartosc.Count)
                                            TMPCywilnyWartosc = Convert.ToDouble(tmpCywilnyWartosc[j]);
                                        if (tmpVat != null && j < tmpVat.Count)
                                            TMPVat = Convert.ToDouble(tmpVat[j]);
                                        if (tmpStawka_Vat != null && tmpStawka_Vat.Count > j)
                                        {

                                            // Convert.ToInt32 rounds the stored double to the
                                            // nearest integer, with halves going to the even
                                            // value, so a code stored as 2.0 selects case 2.
                                            switch (Convert.ToInt32(tmpStawka_Vat[j]))
                                            {
                                                case 0: Oplata_ST_VAT = 0; Oplata_ST_Id = 3; break;
                                                case 1: Oplata_ST_VAT = 0; Oplata_ST_Id = 4; break;
                                                case 2: Oplata_ST_VAT = 7; Oplata_ST_Id = 5; break;
                                                case 3: Oplata_ST_VAT = 22; Oplata_ST_Id = 6; break;
                                                case 4: Oplata_ST_VAT = 23; Oplata_ST_Id = 7; break;
                                                default:
                                                    {
                                                        // Any other code takes the rate id from the
                                                        // repertory configuration and looks up its rate
                                                        // among the tax rates read from the database. If no
                                                        // entry has that id, the rate stays at the default
                                                        // 22.
                                                        Oplata_ST_Id = FENLETEC.Classes.Configuration.RepertoriumConfiguration.Repertorium.IdStawkiPodatkuOplatyNotarialnej;
                                                        PodatekStawkiDBLista pDBL = new PodatekStawkiDBLista();
                                                        pDBL.Read(0, 100, true, Oplata_ST_Id);
                                                        foreach (PodatekStawkiDaneDB pDB in pDBL)
                                                        {
                                                            if (pDB.Dane.IdStawki == Oplata_ST_Id)
                                                            {
                                                                Oplata_ST_VAT = pDB.Dane.Stawka;
                                                                break;
                                                            }
                                                        }
                                                        break;
                                                    }
                                            }
                                        }
                                        if (tmpKsiegi != null && j < tmpKsiegi.Count)
                                            TMPKsiegi = Convert.ToDouble(tmpKsiegi[j]);
                                        if (tmpWartosc != null && j < tmpWartosc.Count)
                                            TMPWartosc = Convert.ToDouble(tmpWartosc[j]);
                                        if (tmpSkarbowa != null && j < tmpSkarbowa.Count)
                                            TMPSkarbowa = Convert.ToDouble(tmpSkarbowa[j]);
                                        if (tmpCywilnyVat != null && j < tmpCywilnyVat.Count)
                                            TMPCywilnyVat = Convert.ToDouble(tmpCywilnyVat[j]);
                                        if (tmpDarowiznaVat != null && j < tmpDarowiznaVat.Count)
                                            TMPDarowiznaVat = Convert.ToDouble(tmpDarowiznaVat[j]);
                                        double TMPOplataId = TMPWartosc;
                                        int TMPStawkaIdPodatkuVAT = (int)TMPDarowiznaVat;
                                        double TMPOplataDarowiznaWartosc = TMPDarowiznaWartosc;
                                        double TMPOplataDarowiznaStawkaVat = TMPCywilnyVat / 100;
                                        double TMPOplataInneWartosc = TMPCywilnyWartosc;
                                        double TMPOplataInneStawkaVat = TMPSkarbowa;
                                        double TMPOplataSadowaWartosc = TMPSadowa;
                                        double TMPOplataSadowaStawkaVat = TMPKsiegi;
                                        double TMPOplataTaksaWartosc = TMPTaksa;
                                        double TMPOplataTaksaStawkaVat = TMPVat;
                                        double TMPOplataWartoscWartosc = 0;
                                        string Oplata_Odbiorca_VAT = "N";
                                        string Oplata_DW_CzyWliczacVAT;
                                        string Oplata_IW_CzyWliczacVAT;
                                        string Oplata_S_CzyWliczacVAT;
                                        long Odbiorca_NIP_Kod_M_Co = 0;
                                        long Odbiorca_NIP_Kraj = 0;
                                        long Odbiorca_NIP_Area_Code = 0;
                                        long Odbiorca_NIP_Number = 0;
                                        long Odbiorca_NIP_Digit = 0;
                                        string Oplata_SW_CzyWliczacVAT;
                                        string Oplata_TW_CzyWliczacVAT;
                                        if (TMPOplataDarowiznaWartosc == 0)
                                            Oplata_DW_CzyWliczacVAT = "N";
                                        else
                                            Oplata_DW_CzyWliczacVAT = "Y";
                                        if (TMPOplataInneWartosc == 0)
                                            Oplata_IW_CzyWliczacVAT = "N";
                                        else
                                            Oplata_IW_CzyWliczacVAT = "Y";
                                        if (TMPOplataInneStawkaVat == 0)
                                            Oplata_S_CzyWliczacVAT = "N";
                                        else
                                            Oplata_S_CzyWliczacVAT = "Y";
                                        if (TMPOplataSadowaWartosc == 0)
                                            Oplata_SW_CzyWliczacVAT = "N";
                                        else
                                            Oplata_SW_CzyWliczacVAT = "Y";
                                        if (TMPOplataSadowaStawkaVat == 0)
                                            Oplata_TW_CzyWliczacVAT = "N";
                                        else
                                            Oplata_TW_CzyWliczacVAT = "Y";
                                        // Unlike the ODBC branch, the rate id and rate chosen
                                        // above are passed in the slots after the taksa value.
                                        czynnoscRepertorium.Oplaty.Add(new DataBase.Oplata(0,
                                            TMPOplataId,
                                            TMPStawkaIdPodatkuVAT,
                                            TMPOplataDarowiznaWartosc,
                                            TMPOplataDarowiznaStawkaVat,
                                            TMPOplataInneWartosc,
                                            TMPOplataInneStawkaVat,
                                            TMPOplataSadowaWartosc,
                                            TMPOplataSadowaStawkaVat,
                                            TMPOplataTaksaWartosc,
                                            Oplata_ST_Id,
                                            Oplata_ST_VAT,
                                            TMPOplataTaksaStawkaVat,
                                            TMPOplataWartoscWartosc,
                                            Oplata_DW_CzyWliczacVAT,
                                            Oplata_IW_CzyWliczacVAT,
                                            Oplata_Odbiorca_VAT,
                                            Oplata_S_CzyWliczacVAT,
                                            Oplata_SW_CzyWliczacVAT,
                                            Oplata_TW_CzyWliczacVAT,
                                            Odbiorca_NIP_Kod_M_Co,
                                            Odbiorca_NIP_Kraj,
                                            Odbiorca_NIP_Area_Code,
                                            Odbiorca_NIP_Number,
                                            Odbiorca_NIP_Digit,
                                            0,
                                            0,
                                            0));
                                    }
                                }
                            }

                            readData.Oplaty.Clear();

                            // As above, akt 1 from the file header sets NumerAktu to -5.
                            if (readData.Akt == 1)
                                czynnoscRepertorium.Dane.NumerAktu = -5;

                            string wygenerowanyNumer = "";
                            string ostatniZapamietanyId = ostatnieId.IdCzynnosci.ToString();
                            int maxDlugosc = 255 - ostatniZapamietanyId.Length - 1;

                            // Only the file name is shortened to fit the 255-character limit; a
                            // name read from the file is used as it stands.
                            if (saveName.Length > maxDlugosc)
                                saveName = saveName.Substring(0, maxDlugosc);

                            // A name read from a layout 9 or 10 file takes precedence. Only layout
                            // 7 files, whose name stays empty, fall back to the file name.
                            wygenerowanyNumer = readData.NazwaDokumentu != "" ? readData.NazwaDokumentu : saveName;

                            Queries q = new Queries();
                            q.Add("SET @a=0");
                            // The LIKE pattern uses the same name as the save below, so a
                            // reimported document finds the record saved for it earlier.
                            q.Add("SELECT @a:=id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE '" + escapeSql(wygenerowanyNumer) + @"\_%'");
                            q.Add("DELETE FROM Czynnosc WHERE id_czynnosci=@a");
                            q.Add("DELETE FROM Oplata WHERE id_czynnosci=@a");
                            q.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=@a OR id_wypisu=@a");
                            q.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=@a");
                            q.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=@a");

                            // The id suffix is added here rather than when wygenerowanyNumer is
                            // built, because the LIKE above needs the bare name.
                            q.AddRange(czynnoscRepertorium.Save(ostatnieId, wygenerowanyNumer + "_" + ostatniZapamietanyId));
                            BD.SExNonQuery(q);
                            ostatnieId.Save();
                        }
                        catch (Exception e)
                        {
                            ostatnieId.Abort();
                            MessageBox.Show("Błąd przy próbie importu jednego z dokumentów.\n" + e.ToString(), "Błąd importu");
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Odczytuje z podanego katalogu na dysku nazwy wszystkich dokumentów 
        /// wraz z nazwami dziedzin, do których są przypisane.
        /// </summary>
        /// <param name="dir">Katalog do przeszukania</param>
        /// <returns>Szczegółowe informacje o plikach</returns>
        public static List<PlikInfo> GetDocumentsList(string dir)
        {
            dir += "\\";
            List<PlikInfo> filesData = new List<PlikInfo>();
            filesData.Clear();
            // DBQ names the folder for the dBase driver. The inner join pairs each document with
            // the domain whose NR equals its NR_DZIEDZ, so documents without a matching domain are
            // not listed.
            OdbcConnection odbcCon = new OdbcConnection("Driver={Microsoft dBase Driver (*.dbf)}; DBQ=" + dir);
            odbcCon.Open();
            OdbcCommand odbcCmd = new OdbcCommand("SELECT dziedzin.NAZWA, dokument.NAZWA, NR_AKTU, DO_REPERT FROM dziedzin INNER JOIN dokument ON dziedzin.NR = dokument.NR_DZIEDZ", odbcCon);
            OdbcDataReader odbcreader = odbcCmd.ExecuteReader();
            // An exception while reading rows is swallowed, and the caller gets the entries read
            // up to that point. An error in opening the connection or running the query is not
            // caught and reaches the caller.
            try
            {
                while (odbcreader.Read())
                {
                    // Names pass through filterAscii and then filterStr, so both kinds of letter
                    // codes become Polish letters. NR_AKTU is passed on unchanged.
                    string Dziedzina = filterStr(filterAscii(odbcreader[0].ToString()));
                    string Nazwa = filterStr(filterAscii(odbcreader[1].ToString()));
                    string DoRepert = odbcreader[3].ToString();
                    filesData.Add(new PlikInfo(Dziedzina, Nazwa, odbcreader[2].ToString()));
                }
            }
            catch (Exception)
            {
            }
            odbcCon.Close();
            return filesData;
        }

        /// <summary>
        /// One backslash becomes four, because the SQL string literal and the LIKE pattern each
        /// remove one level of escaping. The LIKE wildcards '_' and '%' are escaped, so the name
        /// matches only itself. Quotes are doubled. Null is returned unchanged.
        /// </summary>
        private static string escapeSql(string lancuch)
        {
            if (lancuch == null)
                return lancuch;
            // Backslashes are replaced first, so the ones added for '_' and '%' are not doubled
            // again. For example, a_b'c becomes a\_b''c.
            return lancuch.Replace("\\", "\\\\\\\\").Replace("_", "\\_").Replace("%", "\\%").Replace("'", "''");
        }

        /// <summary>
        /// Maps each character through filterNazwa and returns the rebuilt string; characters not
        /// in its table stay as they are. A null argument throws at ToCharArray.
        /// </summary>
        private static string filterStr(string lancuch)
        {
            char[] table = lancuch.ToCharArray();
            lancuch = "";
            for (int i = 0; i < table.Length; i++)
            {
                lancuch += filterNazwa(table[i]).ToString();
            }
            return lancuch;
        }

        /// <summary>
        /// Replaces each code point listed below with the Polish letter beside it and returns every
        /// other character unchanged. The table covers the nine Polish lowercase letters and their
        /// nine capitals.
        /// </summary>
        private static char filterNazwa(char znak)
        {
            int decimalZnak = Convert.ToInt32(znak);
            if (decimalZnak == 9571)
                return 'ą';
            else if (decimalZnak == 352)
                return 'ć';
            else if (decimalZnak == 9474)
                return 'ł';
            else if (decimalZnak == 341)
                return 'ę';
            else if (decimalZnak == 733)
                return 'ń';
            else if (decimalZnak == 711)
                return 'ó';
            else if (decimalZnak == 9488)
                return 'ż';
            else if (decimalZnak == 269)
                return 'ź';
            else if (decimalZnak == 357)
                return 'ś';
            else if (decimalZnak == 261)
                return 'Ą';
            else if (decimalZnak == 258)
                return 'Ć';
            else if (decimalZnak == 250)
                return 'Ł';
            else if (decimalZnak == 9577)
                return 'Ę';
            else if (decimalZnak == 272)
                return 'Ń';
            else if (decimalZnak == 203)
                return 'Ó';
            else if (decimalZnak == 187)
                return 'Ż';
            else if (decimalZnak == 262)
                return 'Ź';
            else if (decimalZnak == 238)
                return 'Ś';
            else
                return znak;
        }

        /// <summary>
        /// Same walk as filterStr, but each character goes through filter, which works on its
        /// numeric value.
        /// </summary>
        private static string filterAscii(string lancuch)
        {
            char[] table = lancuch.ToCharArray();
            lancuch = "";
            for (int i = 0; i < table.Length; i++)
            {
                lancuch += filter(table[i]).ToString();
            }
            return lancuch;
        }

        /// <summary>
        /// Maps single-byte values to Polish letters, with two values each leading to 'ś' and 'ź'.
        /// Any other value is cast straight to char, so a byte below 128 keeps its ASCII meaning.
        /// ParseOld passes each byte of the text blocks through it.
        /// </summary>
        private static char filter(int ascii)
        {
            if (ascii == 140)
                return 'Ś';
            else if (ascii == 165)
                return 'Ą';
            else if (ascii == 175)
                return 'Ż';
            else if (ascii == 143)
                return 'Ź';
            else if (ascii == 198)
                return 'Ć';
            else if (ascii == 209)
                return 'Ń';
            else if (ascii == 163)
                return 'Ł';
            else if (ascii == 211)
                return 'Ó';
            else if (ascii == 202)
                return 'Ę';
            else if (ascii == 156 || ascii == 339)
                return 'ś';
            else if (ascii == 185)
                return 'ą';
            else if (ascii == 191)
                return 'ż';
            else if (ascii == 159 || ascii == 376)
                return 'ź';
            else if (ascii == 230)
                return 'ć';
            else if (ascii == 241)
                return 'ń';
            else if (ascii == 179)
                return 'ł';
            else if (ascii == 243)
                return 'ó';
            else if (ascii == 234)
                return 'ę';
            else
                return (char)ascii;
        }

        /// <summary>
        /// Reads one fee record of three doubles, 24 bytes in all, from the reader's position and
        /// files it in the static oplaty list under type. The third double is the amount stored
        /// under type. A taksa record also stores its first double in a separate wartosc group, and
        /// cywilny, darowizna and vat records store the second double as a rate. Groups are found
        /// by exact name and created on first use.
        /// </summary>
        private static void packOplata(string type, BinaryReader bReader)
        {
            bool skipAdd = false;
            bool skipAddWartosc = false;
            bool skipAddVat = false;
            double wartosc = bReader.ReadDouble();
            double stawkaVat = bReader.ReadDouble();
            double kwota = bReader.ReadDouble();
            // For cywilny, a rate of 0 or 1 is raised by one, so 0 becomes 1 and 1 becomes 2. Any
            // other rate is divided by 100, so 22 becomes 0.22.
            if (type == "cywilny")
            {
                if (stawkaVat == 0 || stawkaVat == 1)
                    stawkaVat++;
                else
                    stawkaVat = stawkaVat / 100;
            }

            int i = 0;
            // The loop checks every group, because a taksa record may have to update both its own
            // group and the wartosc group.
            for (; i < oplaty.Count; i++)
            {
                Oplata tmpOplata = (Oplata)oplaty[i];
                if (tmpOplata.Nazwa.CompareTo(type) == 0)
                {
                    // Only these three types keep a rate per entry. For them the Vat and Wartosc
                    // lists grow together, so index j in one matches index j in the other.
                    if (type.CompareTo("cywilny") == 0 || type.CompareTo("darowizna") == 0 || type.CompareTo("vat") == 0)
                    {
                        tmpOplata.Vat.Add(stawkaVat);
                        skipAddVat = true;
                        tmpOplata.Wartosc.Add(kwota);
                        skipAdd = true;
                    }
                    else
                    {
                        tmpOplata.Wartosc.Add(kwota);
                        skipAdd = true;
                    }
                }
                // The wartosc group receives the first double of each taksa record, not its
                // amount. For example, two taksa records give taksa [k1, k2] and wartosc [w1, w2].
                if (tmpOplata.Nazwa.CompareTo("wartosc") == 0 && type.CompareTo("taksa") == 0)
                {
                    tmpOplata.Wartosc.Add(wartosc);
                    skipAddWartosc = true;
                }
            }

            // The first record of a type creates its group. Types other than the three with rates
            // use the constructor that takes no rate list.
            if (!skipAdd)
            {
                ArrayList arrayWartosc = new ArrayList();
                ArrayList arrayVat = new ArrayList();
                arrayWartosc.Add(kwota);
                arrayVat.Add(stawkaVat);
                if (type.CompareTo("cywilny") == 0)
                    oplaty.Add(new Oplata("cywilny", arrayWartosc, arrayVat));
                else if (type.CompareTo("darowizna") == 0)
                    oplaty.Add(new Oplata("darowizna", arrayWartosc, arrayVat));
                else if (type.CompareTo("vat") == 0)
                    oplaty.Add(new Oplata("vat", arrayWartosc, arrayVat));
                else
                    oplaty.Add(new Oplata(type, arrayWartosc));
            }
            // The first taksa record creates the wartosc group when none exists yet.
            if (!skipAddWartosc && type.CompareTo("taksa") == 0)
            {
                ArrayList arrayWartosc = new ArrayList();
                arrayWartosc.Add(wartosc);
                oplaty.Add(new Oplata("wartosc", arrayWartosc));
            }
        }

        /// <summary>
        /// Metoda odczytuje stary plik z repertorium i zwraca odczytaną strukturę w postaci obiektu.
        /// </summary>
        /// <param name="filename">Pełna ścieżka do starego pliku z repertorium</param>
        /// <returns>Obiekt zawierający dane</returns>
        public static OldRepData ParseOld(string filename)
        {
            // Reads an old-editor file and returns its persons, paragraphs, fees, title, statistic
            // codes and header fields. File.OpenRead throws when the file cannot be opened. Both
            // layouts read a chain of blocks, each opened by a one-letter marker, until a zero
            // marker or an unknown letter ends the chain. Reading past the end of the file throws,
            // and GetDocuments treats that as an unreadable document.
            FileStream fsm = File.OpenRead(filename);
            BinaryReader bReader = new BinaryReader(fsm);
            // The static lists and values of the previous document are cleared here, also after
            // a document that failed to parse, whose lists GetDocuments cannot reach.
            oplaty.Clear();
            osoby.Clear();
            paragrafy.Clear();
            statystyka.Clear();
            akt = 0;
            tytul = null;
            previousText = "";
            idUslugodawcy = "0";
            nazwaUslugodawcy = "";

            // c holds the last byte read and ends the block loop when it is 0. parCount counts the
            // paragraph blocks met so far.
            int c = 0, wersja=0, data=0, type=0, parCount=0;
            char znak = 's';
            nazwaDokumentu = "";

            // The first 18 bytes are skipped, and the byte after them tells the layout. A value
            // other than 7, 9 or 10 leaves all lists empty.
            bReader.BaseStream.Position += 18;
            #region STAN
            wersja = bReader.ReadByte();

            if (wersja == 7)
            {
                /* STOP BLOCKS */
                String lastType = "";
                // Bytes are skipped until the first block marker. 'S' stops the search but has no
                // handler below, so a file whose first marker is S gives no blocks.
                while (znak.CompareTo('P') != 0 && znak.CompareTo('O') != 0 &&
                    znak.CompareTo('G') != 0 && znak.CompareTo('D') != 0 &&
                    znak.CompareTo('T') != 0 && znak.CompareTo('L') != 0 && znak.CompareTo('S') != 0)
                {
                    c = bReader.ReadByte();
                    znak = (char)c;
                }
                /* STOP BLOCKS END */
                do
                {
                    
                    #region GLOWA
                    /* GLOWA BLOCKS */
                    if (znak.CompareTo('G') == 0)
                    {
                        // Every block starts with 49 bytes that are skipped. A text length follows
                        // in the next two bytes, combined through Convertions.
                        for (int x = 0; x < 49; x++)
                            bReader.ReadByte();
                        string str1 = Convertions.decToBin(bReader.ReadByte());
                        str1 += Convertions.decToBin(bReader.ReadByte());
                        int a = Convertions.binToDec(str1);
                        String str = "";
                        for (int j = 0; j < a; j++)
                        {
                            c = bReader.ReadByte();
                            // The heading text is read only to move past it; it is not kept.
                            str += filter(c).ToString();
                        }
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }
                    /* GLOWA BLOCKS END */
                    #endregion GLOWA
                    #region TEXT
                    /* TEXT BLOCKS */
                    else if (znak.CompareTo('T') == 0)
                    {
                        for (int x = 0; x < 49; x++)
                            bReader.ReadByte();
                        string str1 = Convertions.decToBin(bReader.ReadByte());
                        str1 += Convertions.decToBin(bReader.ReadByte());
                        int a = Convertions.binToDec(str1);
                        String str = "";
                        for (int j = 0; j < a; j++)
                        {
                            c = bReader.ReadByte();
                            str += filter(c).ToString();
                        }
                        // The text is kept so that the next paragraph block, if it is the first
                        // one, can use it as the title.
                        previousText = str;
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }
                    /* TEXT BLOCKS END */
                    #endregion TEXT

                    #region DATA
                    /* DATA BLOCKS */
                    else if (znak.CompareTo('D') == 0)
                    {
                        // A D block carries no text. 49 and 36 bytes, 85 in all, are skipped, and
                        // the next byte is the marker.
                        for (int x = 0; x < 49; x++)
                            bReader.ReadByte();
                        for (int x = 0; x < 36; x++)
                            bReader.ReadByte();
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }
                    /* DATA BLOCKS END */
                    #endregion DATA
                    #region OSOBA
                    /* OSOBA BLOCKS */
                    else if (znak.CompareTo('O') == 0)
                    {
                        // A person block holds an info text and then the name text, each with its
                        // own two-byte length.
                        for (int x = 0; x < 49; x++)
                            bReader.ReadByte();
                        string str1 = Convertions.decToBin(bReader.ReadByte());
                        str1 += Convertions.decToBin(bReader.ReadByte());
                        int a = Convertions.binToDec(str1);
                        String str = "";
                        for (int j = 0; j < a; j++)
                        {
                            c = bReader.ReadByte();
                            str += filter(c).ToString();
                        }

                        str1 = Convertions.decToBin(bReader.ReadByte());
                        str1 += Convertions.decToBin(bReader.ReadByte());
                        a = Convertions.binToDec(str1);
                        String str2 = "";
                        for (int j = 0; j < a; j++)
                        {
                            c = bReader.ReadByte();
                            str2 += filter(c).ToString();
                        }
                        int q = 0;
                        int endInd = 0;
                        String imie = "";
                        String nazwisko = "";
                        // The name is split word by word. A word whose first two characters are
                        // capitals goes to the surname, and any other word goes to the first name
                        // with a space after it. For example, "Ab CDEF" gives imie "Ab " and
                        // nazwisko "CDEF". The loop stops at the last word, or once fewer than
                        // three characters remain after q.
                        for(;q<str2.Length-2;)
                        {
                            endInd = str2.IndexOf(" ", q, str2.Length - q);
                            if ((str2[q] >= 'A' && str2[q] <= 'Z' ||
                                str2[q] == 346 || str2[q] == 260 || str2[q] == 379 || str2[q] == 377 || str2[q] == 262 || str2[q] == 323 || str2[q] == 321 || str2[q] == 211 || str2[q] == 280
                                ) &&
                            (str2[q+1] >= 'A' && str2[q+1] <= 'Z' ||
                                str2[q+1] == 346 || str2[q+1] == 260 || str2[q+1] == 379 || str2[q+1] == 377 || str2[q+1] == 262 || str2[q+1] == 323 || str2[q+1] == 321 || str2[q+1] == 211 || str2[q+1] == 280
                                ))
                            {
                                // endInd is not positive when no space follows, and then the rest
                                // of the text is taken as the last word.
                                if (endInd > 0)
                                {
                                    nazwisko += str2.Substring(q, endInd - q);
                                    q=endInd+1;
                                }
                                else
                                {
                                    nazwisko += str2.Substring(q, str2.Length - q);
                                    break;
                                }
                            }
                            else
                            {
                                if (endInd > 0)
                                {
                                    imie += str2.Substring(q, endInd - q);
                                    q=endInd+1;
                                    imie += " ";
                                }
                                else
                                {
                                    imie += str2.Substring(q, str2.Length - q);
                                    break;
                                }
                            }

                        }


                        // The info text read first is stored as the third value of the person.
                        osoby.Add(new Osoba(imie, nazwisko, str));

                        // The 40 trailing bytes of the person block are skipped before the next
                        // marker.
                        for (int x = 0; x < 40; x++)
                            bReader.ReadByte();
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }
                    /* OSOBA BLOCKS END */
                    #endregion OSOBA
                    #region PARAGRAF
                    /* PARAGRAF BLOCKS */
                    else if (znak.CompareTo('P') == 0)
                    {
                        String str2 = "";
                        for (int x = 0; x < 49; x++)
                            bReader.ReadByte();
                        // parCount rises for every paragraph block, including ones that are not
                        // kept, so the § numbers follow block order in the file.
                        parCount++;
                        if (parCount == 1)
                        {
                            // The first paragraph block sets the title from the last T block and
                            // starts with it on its own line. With no T block before it, the title
                            // is the empty string rather than null.
                            tytul = previousText;
                            str2 = str2 + tytul + "\n";
                        }
                        string str1 = Convertions.decToBin(bReader.ReadByte());
                        str1 += Convertions.decToBin(bReader.ReadByte());
                        int a = Convertions.binToDec(str1);
                        // With the Paragrafy setting "1", each paragraph is numbered, for example
                        // "§ 2. " before the second block's text.
                        if (RepertoriumConfiguration.Paragrafy.CompareTo("1") == 0)
                            str2 = str2 + "§ " + parCount.ToString() + ". ";
                        for (int j = 0; j < a; j++)
                        {
                            c = bReader.ReadByte();
                            str2 += filter(c).ToString();
                        }
                        // The byte after the text decides inclusion: only 1 keeps the paragraph. A
                        // first paragraph with another value therefore sets the title without
                        // adding it to the text. One more byte is skipped before the marker.
                        if (bReader.ReadByte() == 1)
                            paragrafy.Add(str2);
                        bReader.ReadByte();
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }
                    /* PARAGRAF BLOCKS END */
                    #endregion PARAGRAF
                    #region OPLATA
                    /* OPLATA BLOCKS */
                    else if (znak.CompareTo('L') == 0)
                    {
                        // The skip and the length bytes are read through the FileStream, while the
                        // rest of the block uses the BinaryReader on the same stream.
                        // FileStream.ReadByte returns -1 at the end of the file instead of
                        // throwing.
                        for (int x = 0; x < 49; x++)
                            fsm.ReadByte();
                        string str1 = Convertions.decToBin(fsm.ReadByte());
                        str1 += Convertions.decToBin(fsm.ReadByte());
                        int a = Convertions.binToDec(str1);
                        String str = "";
                        // The fee name text is read raw, without filter, only to move past it; it
                        // is not kept.
                        for (int j = 0; j < a; j++)
                        {
                            c = bReader.ReadByte();
                            str += ((char)c).ToString();
                        }

                        string str2 = Convertions.decToBin(bReader.ReadByte());
                        str2 += Convertions.decToBin(bReader.ReadByte());
                        // The fee kind selects the group name given to packOplata. Each known kind
                        // skips 36 bytes before its three doubles.
                        int type1 = Convertions.binToDec(str2);

                        if (type1 == (int)RodzajOplatyType.OplataSadowa)
                        {
                            /* SADOWE */
                            for (int x = 0; x < 36; x++)
                                bReader.ReadByte();
                            packOplata("sadowa", bReader);
                            lastType = "sadowa";
                        }
                        else if (type1 == (int)RodzajOplatyType.PodatekOdDarowizny)
                        {
                            /* DAROWIZNA */
                            for (int x = 0; x < 36; x++)
                                bReader.ReadByte();
                            packOplata("darowizna", bReader);
                            lastType = "darowizna";
                        }
                        else if (type1 == (int)RodzajOplatyType.OplataSkarbowa)
                        {
                            /* SKARBOWA */
                            for (int x = 0; x < 36; x++)
                                bReader.ReadByte();
                            packOplata("skarbowa", bReader);
                            lastType = "skarbowa";
                        }
                        else if (type1 == (int)RodzajOplatyType.WynagrodzenieNotariusza)
                        {
                            /* TAKSA */
                            for (int x = 0; x < 36; x++)
                                bReader.ReadByte();
                            packOplata("taksa", bReader);
                            lastType = "taksa";
                        }
                        else if (type1 == (int)RodzajOplatyType.OplataZaKW)
                        {
                            /* KSIEGI */
                            for (int x = 0; x < 36; x++)
                                bReader.ReadByte();
                            packOplata("ksiegi", bReader);
                            lastType = "ksiegi";
                        }
                        else if (type1 == (int)RodzajOplatyType.PodatekVAT)
                        {
                            /* VAT */
                            for (int x = 0; x < 36; x++)
                                bReader.ReadByte();
                            // A VAT record right after a wypisy record is filed under ignorowana,
                            // which GetDocuments never reads, so it stays out of the vat group.
                            if (lastType != "wypisy")
                                packOplata("vat", bReader);
                            else packOplata("ignorowana", bReader);
                            lastType = "vat";
                        }
                        else if (type1 == (int)RodzajOplatyType.WynagrodzenieBrutto)
                        {
                            /* BRUTTO */
                            for (int x = 0; x < 36; x++)
                                bReader.ReadByte();
                            packOplata("brutto", bReader);
                            lastType = "brutto";
                        }
                        else if (type1 == (int)RodzajOplatyType.OplataZaWypisy)
                        {
                            /* WYPISY */
                            for (int x = 0; x < 36; x++)
                                bReader.ReadByte();
                            packOplata("wypisy", bReader);
                            lastType = "wypisy";
                        }
                        else if (type1 == (int)RodzajOplatyType.SumaOplat)
                        {
                            /* SUMA */
                            for (int x = 0; x < 36; x++)
                                bReader.ReadByte();
                            packOplata("suma", bReader);
                            lastType = "suma";
                        }
                        else if (type1 == (int)RodzajOplatyType.PCC)
                        {
                            /* CYWILNY */
                            for (int x = 0; x < 36; x++)
                                bReader.ReadByte();
                            packOplata("cywilny", bReader);
                            lastType = "cywilny";
                        }

                        // An unknown fee kind reads nothing more, so the next byte is taken as the
                        // marker.
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }

                    else
                        break;
                    /* OPLATA BLOCKS END */
                    #endregion OPLATA

                }
                while (c > 0);
                #endregion STAN
            }
            else if (wersja == 9 || wersja == 10)
            {
                #region STAN1
                // The document name has a 16-bit length, read little-endian by BinaryReader,
                // followed by that many single-byte characters.
                data = bReader.ReadInt16();
                nazwaDokumentu = "";

                for (int x = 0; x < data; x++)
                {
                    nazwaDokumentu += filter(bReader.ReadByte()).ToString();
                }

                // Backslashes become '-' and '#' signs are dropped, so a\b#1 becomes a-b1. The
                // name later forms the repertory number.
                nazwaDokumentu = nazwaDokumentu.Replace("\\", "-").Replace("#", "");
                bReader.BaseStream.Position += 2;
                int stat = -1;
                // Statistic bytes run up to a zero byte. Values 1 to 46 are shifted by 100 and 47
                // to 50 by 254, 51 becomes 401, and other values stay as read. For example, 5
                // gives 105 and 47 gives 301.
                while ((stat = bReader.ReadByte()) != 0)
                {
                    if (stat > 0 && stat < 47)
                        stat += 100;
                    else if (stat > 46 && stat < 51)
                        stat += 254;
                    else if (stat == 51)
                        stat += 350;
                    statystyka.Add(stat);
                }

                // Only layout 10 carries the akt flag, the provider byte and a provider name with
                // a 16-bit length; layout 9 keeps provider "0".
                if (wersja == 10)
                {
                    akt = bReader.ReadByte();
                    idUslugodawcy = bReader.ReadByte().ToString(); 
                    int nazwaUslugodawcyLen = bReader.ReadInt16();
                    nazwaUslugodawcy = "";
                    for (int x = 0; x < nazwaUslugodawcyLen; x++)
                    {
                        nazwaUslugodawcy += filter(bReader.ReadByte());
                    }
                }
                else
                    idUslugodawcy = "0";

                // Next, 24 bytes and then two sections, each with a 16-bit length prefix, are
                // skipped to reach the block markers.
                bReader.BaseStream.Position += 24;
                data = bReader.ReadInt16();
                bReader.BaseStream.Position += data;
                data = bReader.ReadInt16();
                bReader.BaseStream.Position += data;

                String lastType = "";
                // The same marker search as in layout 7; here too 'S' has no handler and ends the
                // loop at once.
                while (znak.CompareTo('P') != 0 && znak.CompareTo('O') != 0 &&
                    znak.CompareTo('G') != 0 && znak.CompareTo('D') != 0 &&
                    znak.CompareTo('T') != 0 && znak.CompareTo('L') != 0 && znak.CompareTo('S') != 0)
                {
                    c = bReader.ReadByte();
                    znak = (char)c;
                }
                do
                {
                    if (znak.CompareTo('G') == 0)
                    {
                        // In this layout, skips move the stream position and text lengths are read
                        // as unsigned 16-bit little-endian values. Otherwise each block is handled
                        // as in layout 7.
                        bReader.BaseStream.Position += 49;
                        data = bReader.ReadUInt16();
                        String str = "";
                        for (int j = 0; j < data; j++)
                        {
                            c = bReader.ReadByte();
                            str += filter(c).ToString();
                        }
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }
                    else if (znak.CompareTo('T') == 0)
                    {
                        bReader.BaseStream.Position += 49;
                        data = bReader.ReadUInt16();
                        String str = "";
                        for (int j = 0; j < data; j++)
                        {
                            c = bReader.ReadByte();
                            str += filter(c).ToString();
                        }
                        previousText = str;
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }
                    else if (znak.CompareTo('D') == 0)
                    {
                        bReader.BaseStream.Position += 49;
                        bReader.BaseStream.Position += 36;
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }
                    else if (znak.CompareTo('O') == 0)
                    {
                        bReader.BaseStream.Position += 49;
                        data = bReader.ReadUInt16();
                        String info = "";
                        for (int j = 0; j < data; j++)
                        {
                            c = bReader.ReadByte();
                            info += filter(c).ToString();
                        }
                        data = bReader.ReadUInt16();
                        String str1 = "";
                        for (int j = 0; j < data; j++)
                        {
                            c = bReader.ReadByte();
                            str1 += filter(c).ToString();
                        }
                        // Zero characters are removed and a trailing comma is cut off before the
                        // name is split.
                        str1 = str1.Replace("\0", "");
                        if (str1.Length > 0)
                        {
                            if (str1[str1.Length - 1] == ',')
                                str1 = str1.Remove(str1.Length - 1, 1);
                        }
                        int endInd = 0;
                        int q = 0;
                        String imie = "";
                        String nazwisko = "";
                        // Uses the same capitals rule as the layout 7 split. Words in capitals go
                        // to the surname and the rest go to the first name, which is held in imie
                        // here.
                        for(;q<str1.Length-2;)
                        {
                            // endInd finds the next space from q, and the trace given for layout 7
                            // applies unchanged.
                            endInd = str1.IndexOf(" ", q, str1.Length - q);
                            if ((str1[q] >= 'A' && str1[q] <= 'Z' ||
                                str1[q] == 346 || str1[q] == 260 || str1[q] == 379 || str1[q] == 377 || str1[q] == 262 || str1[q] == 323 || str1[q] == 321 || str1[q] == 211 || str1[q] == 280
                                ) &&
                            (str1[q+1] >= 'A' && str1[q+1] <= 'Z' ||
                                str1[q+1] == 346 || str1[q+1] == 260 || str1[q+1] == 379 || str1[q+1] == 377 || str1[q+1] == 262 || str1[q+1] == 323 || str1[q+1] == 321 || str1[q+1] == 211 || str1[q+1] == 280
                                ))
                            {
                                if (endInd > 0)
                                {
                                    nazwisko += str1.Substring(q, endInd - q);
                                    q=endInd+1;
                                }
                                else
                                {
                                    nazwisko += str1.Substring(q, str1.Length - q);
                                    break;
                                }
                            }
                            else
                            {
                                if (endInd > 0)
                                {
                                    imie += str1.Substring(q, endInd - q);
                                    q=endInd+1;
                                    imie += " ";
                                }
                                else
                                {
                                    imie += str1.Substring(q, str1.Length - q);
                                    break;
                                }
                            }

                        }
                        
                        // Layout 10 has one more byte per person, read before the 40 trailing
                        // bytes. It is stored with the person and is separate from the document's
                        // akt field.
                        int akt = 0;
                        if (wersja == 10)
                        {
                            akt = bReader.ReadByte();
                        }

                        osoby.Add(new Osoba(imie, nazwisko, info, akt));
                        bReader.BaseStream.Position += 40;
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }
                    else if (znak.CompareTo('P') == 0)
                    {
                        String str2 = "";
                        bReader.BaseStream.Position += 49;
                        parCount++;
                        if (parCount == 1)
                        {
                            tytul = previousText;
                            str2 = str2 + tytul + "\n";
                        }
                        // The paragraph length is a 16-bit value here; numbering, the title line
                        // and the keep byte work as in layout 7.
                        data = bReader.ReadUInt16();
                        if (RepertoriumConfiguration.Paragrafy.CompareTo("1") == 0)
                            str2 = str2 + "§ " + parCount.ToString() + ". ";
                        for (int j = 0; j < data; j++)
                        {
                            c = bReader.ReadByte();
                            str2 += filter(c).ToString();
                        }
                        if (bReader.ReadByte() == 1)
                            paragrafy.Add(str2);
                        bReader.ReadByte();
                        c = bReader.ReadByte();
                        znak = (char)c;
                    }
                    else if (znak.CompareTo('L') == 0)
                    {
                        bReader.BaseStream.Position += 49;
                        data = bReader.ReadUInt16();
                        String lastNazwaOplaty = "";
                        for (int j = 0; j < data; j++)
                        {
                            c = bReader.ReadByte();
                            lastNazwaOplaty += ((char)c).ToString();
                        }

                        // The fee kind is read as one 16-bit value and compared with the same
                        // RodzajOplatyType values as in layout 7.
                        type = bReader.ReadUInt16();
                        if (type == (int)RodzajOplatyType.OplataSadowa)
                        {
                            /* SADOWE */
                            bReader.BaseStream.Position += 36;
                            packOplata("sadowa", bReader);
                            lastType = "sadowa";
                        }
                        else if (type == (int)RodzajOplatyType.PodatekOdDarowizny)
                        {
                            /* DAROWIZNA */
                            bReader.BaseStream.Position += 36;
                            packOplata("darowizna", bReader);
                            lastType = "darowizna";
                        }
                        else if (type == (int)RodzajOplatyType.OplataSkarbowa)
                        {
                            /* SKARBOWA */
                            bReader.BaseStream.Position += 36;
                            packOplata("skarbowa", bReader);
                            lastType = "skarbowa";
                        }
                        else if (type == (int)RodzajOplatyType.WynagrodzenieNotariusza)
                        {
                            /* TAKSA */
                            bReader.BaseStream.Position += 36;
                            packOplata("taksa", bReader);
                            lastType = "taksa";
                        }
                        else if (type == (int)RodzajOplatyType.OplataZaKW)
                        {
                            /* KSIEGI */
                            bReader.BaseStream.Position += 36;
                            packOplata("ksiegi", bReader);
                            lastType = "ksiegi";
                        }
                        else if (type == (int)RodzajOplatyType.PodatekVAT)
                        {
                            /* VAT */
                            bReader.BaseStream.Position += 36;
                            if (lastType != "wypisy")
                                packOplata("vat", bReader);
                            else packOplata("ignorowana", bReader);
                            lastType = "vat";
                        }
                        else if (type == (int)RodzajOplatyType.WynagrodzenieBrutto)
                        {
                            /* BRUTTO */
                            bReader.BaseStream.Position += 36;
                            packOplata("brutto", bReader);
                            lastType = "brutto";
                        }
                        else if (type == (int)RodzajOplatyType.OplataZaWypisy)
                        {
                            /* WYPISY */
                            bReader.BaseStream.Position += 36;
                            packOplata("wypisy", bReader);
                            lastType = "wypisy";
                        }
                        else if (type == (int)RodzajOplatyType.SumaOplat)
                        {
                            /* SUMA */
                            bReader.BaseStream.Position += 36;
                            packOplata("suma", bReader);
                            lastType = "suma";
                        }
                        else if (type == (int)RodzajOplatyType.PCC)
                        {
                            /* CYWILNY */
                            bReader.BaseStream.Position += 36;
                            packOplata("cywilny", bReader);
                            lastType = "cywilny";
                        }

                        c = bReader.ReadByte();
                        znak = (char)c;
                    }

                    else
                        break;
                }
                while (c > 0);
                #endregion STAN1
            }

            // The reader and the stream are closed before the result is built from the static
            // lists and fields filled above.
            bReader.Close();
            fsm.Close();
            return new OldRepData(osoby, paragrafy, oplaty, tytul, statystyka, idUslugodawcy, nazwaUslugodawcy, akt, nazwaDokumentu);
        }

        #endregion FUNCTIONS
    }
}
