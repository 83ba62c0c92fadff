/*
 * Builds an ordered list of SQL statements that creates and fills a MySQL-style table of act kinds
 * (rodzaj). Each row holds an id, a statistical number, a name, a status, four 0/1 flags and a
 * date window in which it is active. The constructor appends, in this order, the table definition,
 * three special rows, the rows in force up to 2012-12-31 and the rows in force from 2013-01-01,
 * and every insert string comes from AddQPart. The public static helpers can also be called alone,
 * so a caller can run a single group, such as the column-adding ALTER or the row-82 rename,
 * against an existing table. Statement order matters: the CREATE must come before the inserts, and
 * the UPDATE that opens Statystyki1Queries only affects rows that earlier statements have already
 * inserted.
 */
using System;
using FENLETEC.DataBase;
using FENLETEC.Classes.BasicData;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Declares no fields of its own. The constructor fills the inherited queries collection, and
    /// the other members are static and each returns a new Queries object, so they share no state
    /// with one another.
    /// </summary>
    public sealed class CreateRodzajTable : DataBaseQueries
    {
        /// <summary>
        /// The base constructor runs first, then the body builds the list in this order: CREATE
        /// TABLE, ids 1 to 3, ids 4 to 58, the UPDATE that closes ids 5 to 58, and ids 59 to 123.
        /// </summary>
        public CreateRodzajTable() : base()
        {
            // Assigns a new, empty Queries, so whatever the field held before is replaced and the
            // list contains exactly what this constructor appends, in append order.
            queries = new Queries();

            // The table definition goes first because every following INSERT and the UPDATE target
            // the table it creates.
            queries.AddRange(CreateTableQueries());
            // Ids 1 to 3 get status SPECJALNY, numer 0, all four flags 0 and a window from
            // 1990-01-01 to 9999-12-31. The later UPDATE only touches ids 5 to 58, so these rows
            // stay open-ended. All three share numer 0, so only their id tells them apart.
            queries.Add(AddQPart(1, 0, "Akt notarialny", StatusRodzaju.Typ.SPECJALNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(9999, 12, 31), 0));
            queries.Add(AddQPart(2, 0, "Wypis", StatusRodzaju.Typ.SPECJALNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(9999, 12, 31), 0));
            queries.Add(AddQPart(3, 0, "Inne czynności", StatusRodzaju.Typ.SPECJALNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(9999, 12, 31), 0));
            // Ids 4 to 58 must be inserted before Statystyki1Queries runs, because its first
            // statement closes ids 5 to 58. Ids 5 to 57 are already inserted with 2012-12-31, so
            // if these two lines were swapped only id 58 would change: it would keep its inserted
            // end of 9999-12-31, because the UPDATE would run before the row existed.
            queries.AddRange(Statystyki0Queries());
            // Appends the closing UPDATE and then ids 59 to 123. After this line the list is
            // complete, and Create hands it out through the inherited Queries member.
            queries.AddRange(Statystyki1Queries());
        }

        /// <summary>
        /// Returns a Queries object that holds only the CREATE TABLE statement. Because the method
        /// is static, callers can get the definition without building the full row population.
        /// </summary>
        public static Queries CreateTableQueries()
        {
            // id_rodzaju is AUTO_INCREMENT, but every insert in this file supplies it explicitly,
            // so ids are fixed and the UPDATE range and the row-82 rename hit known rows. The
            // UNIQUE constraint makes a second insert with the same id fail. The defaults
            // '1990-01-01', '9999-12-31' and '0' match the values the open-ended inserts pass, so
            // a row inserted without the last three columns gets the same open window.
            return new Queries(@"CREATE TABLE Rodzaj (" +
                               "id_rodzaju BIGINT NOT NULL AUTO_INCREMENT, " +
                               "numer INT NOT NULL, " +
                               "nazwa VARCHAR(200) NOT NULL, " +
                               "status INT NOT NULL, " +
                               "sd TINYINT(1) NOT NULL, " +
                               "pcc TINYINT(1) NOT NULL, " +
                               "ug TINYINT(1) NOT NULL, " +
                               "giif TINYINT(1) NOT NULL, " +
                               "aktywna_od DATE NOT NULL default '1990-01-01', " +
                               "aktywna_do DATE NOT NULL default '9999-12-31', " +
                               "nowy_numer_id BIGINT NOT NULL default '0', " +
                               "UNIQUE (id_rodzaju))");
        }

        /// <summary>
        /// Brings a table that lacks the date window and nowy_numer_id to the shape that
        /// CreateTableQueries defines, in one ALTER statement.
        /// </summary>
        public static Queries UpdateTable2_8_8Queries()
        {
            // Each added column is NOT NULL with a default, so every existing row receives
            // aktywna_od 1990-01-01, aktywna_do 9999-12-31 and nowy_numer_id 0. That makes every
            // old row active for any date until something narrows its window. These three column
            // definitions must stay identical to the ones in CreateTableQueries so that upgraded
            // and newly created tables end up alike.
            return new Queries(@"ALTER IGNORE TABLE rodzaj " +
                               "ADD COLUMN aktywna_od DATE NOT NULL default '1990-01-01', " +
                               "ADD COLUMN aktywna_do DATE NOT NULL default '9999-12-31', " +
                               "ADD COLUMN nowy_numer_id BIGINT NOT NULL default '0'");
        }

        /// <summary>
        /// Returns a single UPDATE that sets the name of the row whose id is 82.
        /// </summary>
        public static Queries UpdateTable2_8_10Queries()
        {
            // The new text equals what Statystyki1Queries inserts for id 82, so on a table built
            // by this class the statement leaves the value unchanged. It only alters a row 82
            // whose name differs, and it updates zero rows if no row 82 exists.
            return new Queries(@"UPDATE rodzaj SET nazwa = 'Darowizny nieruchomości innych' WHERE id_rodzaju = 82");
        }

        /// <summary>
        /// Builds the INSERT statements for ids 4 to 58, all with status AKTYWNY. It only returns
        /// statements and runs nothing.
        /// </summary>
        public static Queries Statystyki0Queries()
        {
            // A new local collection that receives one INSERT per row, appended in ascending id
            // order, and is returned to the caller.
            Queries q = new Queries();

            // Apart from id 58, id 4 (numer 101) is the only row in this group inserted with
            // aktywna_do 9999-12-31. It also lies outside the later UPDATE's range (id greater
            // than 4), so it stays active after 2012.
            q.Add(AddQPart(4, 101, "Akty notarialne", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(9999, 12, 31), 0));
            // For ids 4 to 49, numer equals id plus 97: id 5 gets 102 and id 49 gets 146. The four
            // flag arguments are sd, pcc, ug and giif in that order, and this row sets only pcc.
            q.Add(AddQPart(5, 102, "Sprzedaż nieruchomości rolnych przez Skarb Państwa lub organ samorządu terytorialnego", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(6, 103, "Sprzedaż nieruchomości rolnych przez inne osoby", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(7, 104, "Sprzedaż innych nieruchomości przez Skarb Państwa lub organ samorządu terytorialnego lokalu w domu mieszkalnym", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(8, 105, "Sprzedaż innych nieruchomości przez Skarb Państwa lub organ samorządu terytorialnego budynku mieszkalnego", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(9, 106, "Sprzedaż innych nieruchomości przez Skarb Państwa lub organ samorządu terytorialnego nieruchomości oddanej w użytkowanie wieczyste", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(10, 107, "Sprzedaż innych nieruchomości przez Skarb Państwa lub organ samorządu terytorialnego sprzedaż działki niezabudowanej", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(11, 108, "Sprzedaż innych nieruchomości przez Skarb Państwa lub organ samorządu terytorialnego sprzedaż działek budowlanych", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(12, 109, "Sprzedaż innych nieruchomości przez Skarb Państwa lub organ samorządu terytorialnego innych", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(13, 110, "Sprzedaż innych nieruchomości przez inne osoby", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(14, 111, "Oddanie przez Skarb Państwa lub organ samorządu terytorialnego niezabudowanej działki budowlanej", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(15, 112, "Oddanie przez Skarb Państwa lub organ samorządu terytorialnego innej nieruchomości", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(16, 113, "Oddanie przez Skarb Państwa lub organ samorządu terytorialnego wraz ze sprzedażą lokalu w domu mieszkalnym", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(17, 114, "Oddanie przez Skarb Państwa lub organ samorządu terytorialnego wraz ze sprzedażą budynku mieszkalnego", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(18, 115, "Oddanie przez Skarb Państwa lub organ samorządu terytorialnego wraz ze sprzedażą innego budynku", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(19, 116, "Sprzedaż nieruchomości na rzecz Skarbu Państwa lub organu samorządu terytorialnego", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            // This is the first row with sd set to 1. In this group sd is 1 on ids 20, 21, 22, 23,
            // 42, 43 and 47, and ids 22, 23 and 47 also set pcc.
            q.Add(AddQPart(20, 117, "Darowizny nieruchomości rolnych", StatusRodzaju.Typ.AKTYWNY, 1, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(21, 118, "Darowizny nieruchomości innych", StatusRodzaju.Typ.AKTYWNY, 1, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(22, 119, "Dział spadku i zniesienie współwłasności nieruchomości rolnych", StatusRodzaju.Typ.AKTYWNY, 1, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(23, 120, "Dział spadku i zniesienie współwłasności nieruchomości innych", StatusRodzaju.Typ.AKTYWNY, 1, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(24, 121, "Umowy o dożywocie dotyczące nieruchomości rolnych", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(25, 122, "Umowy o dożywocie dotyczące nieruchomości innych", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(26, 123, "Umowy zbycia nieruchomości w wyniku których następuje wypłata świadczeń z tytułu ubezpieczenia społecznego rolników", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(27, 124, "Umowy spółki", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(28, 125, "Majątkowe umowy małżeńskie", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(29, 126, "Oświaczenie małżonka", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(30, 127, "Testamenty", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            // Id 31 is the only row in the whole file with ug set to 1. No row in the file sets
            // giif.
            q.Add(AddQPart(31, 128, "Pełnomocnictwo", StatusRodzaju.Typ.AKTYWNY, 0, 0, 1, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(32, 129, "Sprzedaż spółdzielczej własności prawa do lokalu", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(33, 130, "Oświadczenia o objęciu akcji", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(34, 131, "Protokół spółki", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(35, 132, "Oświadczenia o przystąpieniu do spółki", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(36, 133, "Protokoły inne niż spółki", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(37, 134, "Umowy przeniesienia własności", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(38, 135, "Umowy przedwstępne sprzedaży", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(39, 136, "Ustanowienie odrębnej własności lokalu", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(40, 137, "Ustanowienie hipoteki", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(41, 138, "Oświadczenie o wyrażeniu zgody na obciążenie hipoteką", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(42, 139, "Darowizna spół. własności prawa do lokalu", StatusRodzaju.Typ.AKTYWNY, 1, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(43, 140, "Darowizny", StatusRodzaju.Typ.AKTYWNY, 1, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(44, 141, "Oddanie w wieczyste użytkowanie nieruchomości", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(45, 142, "Sprzedaż prawa użytkowania wieczystego", StatusRodzaju.Typ.AKTYWNY, 0, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(46, 143, "Umowy o przedłużenie użytkowania wieczystego", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(47, 144, "Zniesienie współwłasności", StatusRodzaju.Typ.AKTYWNY, 1, 1, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(48, 145, "Sprostowanie umów", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(49, 146, "Inne akty notarialne", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            // The numbering moves to new hundreds here: ids 50 to 53 take 201 to 204, ids 54 to 57
            // take 301 to 304, and id 58 takes 401.
            q.Add(AddQPart(50, 201, "Oświadczenie o przyjęciu lub odrzuceniu spadku art. 95c § 3", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(51, 202, "Protokół dziedziczenia art. 95c § 2", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(52, 203, "Akt poświadczenia dziedziczenia art. 95c § 1", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(53, 204, "Protokół otwarcia i ogłoszenia testamentu art. 95d", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(54, 301, "Poświadczenie", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(55, 302, "Doręczenie oświadczeń", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(56, 303, "Protesty", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            q.Add(AddQPart(57, 304, "Przyjmowanie na przechowanie", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(2012, 12, 31), 0));
            // Id 58 is inserted with aktywna_do 9999-12-31, but it falls inside the 5 to 58 range
            // that the first statement of Statystyki1Queries closes. Once the constructor's full
            // list has run, this row therefore ends on 2012-12-31 like its neighbours.
            q.Add(AddQPart(58, 401, "Czynność wyjazdowa", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(1990, 1, 1), new DateTime(9999, 12, 31), 0));

            return q;
        }

        /// <summary>
        /// Returns an UPDATE that closes the older rows, followed by ids 59 to 123, which are
        /// active from 2013-01-01 with no end date. Every flag in this group is 0.
        /// </summary>
        public static Queries Statystyki1Queries()
        {
            // Follows the same pattern as Statystyki0Queries, except that the returned list starts
            // with an UPDATE rather than an INSERT.
            Queries q = new Queries();

            // The condition id_rodzaju greater than 4 and less than 59 selects ids 5 to 58. Id 4
            // keeps its open end, and ids 59 and above, inserted right after, are outside the
            // range. In a fresh build ids 5 to 57 already end on 2012-12-31, so only id 58
            // changes. On a table filled earlier with other end dates, all of ids 5 to 58 are set
            // to 2012-12-31.
            q.Add(@"UPDATE rodzaj SET aktywna_do = '2012-12-31' WHERE id_rodzaju > 4 AND id_rodzaju < 59");

            // The new window starts on 2013-01-01, the day after the closed rows end, so the two
            // groups never overlap in time and numer values can be reused. For example, numer 102
            // belongs to id 5 up to 2012-12-31 and to id 59 from 2013-01-01. In this block numer
            // equals id plus 43, so id 59 gets 102 and id 118 gets 161.
            q.Add(AddQPart(59, 102, "Sprzedaż nieruchomości rolnych przez Skarb Państwa lub jednostki samorządu terytorialnego", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(60, 103, "Sprzedaż nieruchomości rolnych przez inne podmioty", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(61, 104, "Sprzedaż innych nieruchomości przez Skarb Państwa lub jednostki samorządu terytorialnego lokalu", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(62, 105, "Sprzedaż innych nieruchomości przez Skarb Państwa lub jednostki samorządu terytorialnego w tym stanowiącego odrębną nieruchomość", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(63, 106, "Sprzedaż innych nieruchomości przez Skarb Państwa lub jednostki samorządu terytorialnego działki zabudowanej budynkiem mieszkalnym", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(64, 107, "Sprzedaż innych nieruchomości przez Skarb Państwa lub jednostki samorządu terytorialnego działki zabudowanej budynkiem o innym przeznaczeniu", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(65, 108, "Sprzedaż innych nieruchomości przez Skarb Państwa lub jednostki samorządu terytorialnego działki niezabudowanej", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(66, 109, "Sprzedaż innych nieruchomości przez Skarb Państwa lub jednostki samorządu terytorialnego w tym działek budowlanych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(67, 110, "Sprzedaż innych nieruchomości przez Skarb Państwa lub jednostki samorządu terytorialnego innych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(68, 111, "Sprzedaż innych nieruchomości przez inne podmioty lokalu ", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(69, 112, "Sprzedaż innych nieruchomości przez inne podmioty w tym stanowiącego odrębną nieruchomość", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(70, 113, "Sprzedaż innych nieruchomości przez inne podmioty działki zabudowanej budynkiem mieszkalnym", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(71, 114, "Sprzedaż innych nieruchomości przez inne podmioty działki zabudowanej budynkiem o innym przeznaczeniu", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(72, 115, "Sprzedaż innych nieruchomości przez inne podmioty działki niezabudowanej", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(73, 116, "Sprzedaż innych nieruchomości przez inne podmioty w tym działek budowlanych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(74, 117, "Sprzedaż innych nieruchomości przez inne podmioty innych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(75, 118, "Oddanie przez Skarb Państwa lub jednostki  samorządu terytorialnego w użytkowanie wieczyste działki budowlanej", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(76, 119, "Oddanie przez Skarb Państwa lub jednostki  samorządu terytorialnego w użytkowanie wieczyste innej nieruchomości", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(77, 120, "Oddanie przez Skarb Państwa lub jednostki  samorządu terytorialnego w użytkowanie wieczyste wraz ze sprzedażą budynku mieszkalnego", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(78, 121, "Oddanie przez Skarb Państwa lub jednostki  samorządu terytorialnego w użytkowanie wieczyste wraz ze sprzedażą budynku o innym przeznaczeniu", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(79, 122, "Sprzedaż nieruchomości na rzecz Skarbu Państwa lub jednostki samorządu terytorialnego", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(80, 123, "Darowizny Razem (wiersze od 24 do 27)", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(81, 124, "Darowizny nieruchomości rolnych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            // Id 82 is the row that UpdateTable2_8_10Queries targets. The name inserted here
            // already equals the text that update writes.
            q.Add(AddQPart(82, 125, "Darowizny nieruchomości innych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(83, 126, "Darowizny spółdzielczego własnościowego prawa do lokalu", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(84, 127, "Darowizny inne (z wyłączeniem wiersza od 24 do 26)", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(85, 128, "Dział spadku i/lub zniesienie współwłasności nieruchomości rolnych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(86, 129, "Dział spadku i/lub zniesienie współwłasności nieruchomości innych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(87, 130, "Umowy o dożywocie dotyczące nieruchomości rolnych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(88, 131, "Umowy o dożywocie dotyczące nieruchomości innych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(89, 132, "Umowy zbycia nieruchomości, w wyniku których następuje wypłata świadczeń z tytułu ubezpieczenia społecznego rolników", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(90, 133, "Umowy spółki", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(91, 134, "Majątkowe umowy małżeńskie", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(92, 135, "Zgoda małżonka na dokonanie czynności prawnej", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(93, 136, "Testamenty", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(94, 137, "w tym z zapisem windykacyjnym", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(95, 138, "Pełnomocnictwo", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(96, 139, "Sprzedaż spółdzielczego własnościowego prawa do lokalu", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(97, 140, "Oświadczenia o przystąpieniu do spółki i/lub o objęciu udziałów", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(98, 141, "Protokoły razem (wiersze od 42 do 46)", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(99, 142, "Protokoły zgromadzeń wspólników/walnych zgromadzeń", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(100, 143, "Protokoły otwarcia i ogłoszenia testamentu ", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(101, 144, "Protokoły dziedziczenia ", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(102, 145, "Protokoły sprostowania oczywistej omyłki", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(103, 146, "Protokoły inne ", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(104, 147, "Umowy przeniesienia własności", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(105, 148, "w tym w wykonaniu umowy deweloperskiej", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(106, 149, "Przedwstępne umowy sprzedaży", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(107, 150, "Umowy deweloperskie", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(108, 151, "Jednostronne ustanowienie odrębnej własności lokalu", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(109, 152, "Ustanowienie hipoteki", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(110, 153, "Sprzedaż prawa użytkowania wieczystego", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(111, 154, "Umowy o przedłużenie użytkowania wieczystego", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(112, 155, "Umowy przewłaszczenia nieruchomości na zabezpieczenie", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(113, 156, "Umowy zamiany rzeczy i praw majątkowych", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(114, 157, "Umowy lub oświadczenia o ustanowieniu służebności ", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(115, 158, "Umowy        w  tym służebności przesyłu", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(116, 159, "Oświadczenie o przyjęciu lub odrzuceniu spadku", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(117, 160, "Oświadczenie o poddaniu się egzekucji", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(118, 161, "Inne", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            // The last five rows reuse numbers 201 and 301 to 304, which ids 50 and 54 to 57
            // carried until 2012-12-31. Numbers 202 to 204 and 401 get no row from 2013 onward in
            // this file.
            q.Add(AddQPart(119, 201, "Akt poświadczenia dziedziczenia", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(120, 301, "Poświadczenia", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(121, 302, "Doręczanie oświadczeń", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(122, 303, "Protesty", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));
            q.Add(AddQPart(123, 304, "Przyjmowanie na przechowanie", StatusRodzaju.Typ.AKTYWNY, 0, 0, 0, 0, new DateTime(2013, 1, 1), new DateTime(9999, 12, 31), 0));

            return q;
        }

        /// <summary>
        /// Builds one INSERT statement as a string and executes nothing. It lists all eleven
        /// columns and writes the values in the same order as the parameters. id is written bare,
        /// while every other value, numbers included, is wrapped in single quotes and left to the
        /// database to convert to the column type.
        /// </summary>
        private static string AddQPart(int id, int nrStat, string nazwa, StatusRodzaju.Typ status, int sd, int pcc, int ug, int giif, DateTime aktywnaOd, DateTime aktywnaDo, int nowyNumerId)
        {
            // For example, the first call in the constructor yields VALUES(1, '0', 'Akt
            // notarialny', followed by the integer value of SPECJALNY in quotes, then '0' four
            // times, the two converted dates and '0'. status is cast to int so the INT column
            // stores the enum's numeric value rather than its name. Both dates go through
            // Convertions.DateRToM before being quoted.
            return @"INSERT INTO rodzaj (" +
                        @"id_rodzaju, " +
                        @"numer, " +
                        @"nazwa, " +
                        @"status, " +
                        @"sd, " +
                        @"pcc, " +
                        @"ug, " +
                        @"giif, " +
                        @"aktywna_od, " +
                        @"aktywna_do, " +
                        @"nowy_numer_id" +
                      ") VALUES(" +
                        id.ToString() + ", " +
                        "'" + nrStat.ToString() + "', " +
                        "'" + nazwa + "', " +
                        "'" + (int)status + "', " +
                        "'" + sd.ToString() + "', " +
                        "'" + pcc.ToString() + "', " +
                        "'" + ug.ToString() + "', " +
                        "'" + giif.ToString() + "', " +
                        "'" + Convertions.DateRToM(aktywnaOd) + "', " +
                        "'" + Convertions.DateRToM(aktywnaDo) + "'," +
                        "'" + nowyNumerId.ToString() + "')";
        }

        /// <summary>
        /// Static entry point. Each call constructs a new instance, which runs the full constructor
        /// sequence, and returns that instance's Queries member.
        /// </summary>
        public static Queries Create()
        {
            return new CreateRodzajTable().Queries;
        }
    }
}
