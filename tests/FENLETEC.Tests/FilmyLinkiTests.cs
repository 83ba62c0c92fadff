/*
 * Tests for reading help-video rows from the service database whose connection comes from the
 * static DravoliaServiceDBParameters. FindInDB takes a type or a name and, for an unknown name,
 * returns a placeholder object instead of null. AllFromDB loads every row into a list whose Find
 * does return null. The settings file's service-database section overwrites those static
 * parameters.
 */
using System;
using System.IO;
using NUnit.Framework;

using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.ServiceData;
using FENLETEC.DB;

namespace FENLETEC.Tests
{
    /// <summary>
    /// Filmy pomocy z bazy serwisowej, którą zakłada scripts/db (scripts/filmy_linki.sql).
    /// </summary>
    [TestFixture]
    public class FilmyLinkiTests
    {
        [Test]
        public void FindInDBDajeWierszZnanegoObiektuANieznanyDajeLinkNull()
        {
            // A type is looked up by its full name, as the Obiekt value shows.
            HelpYoutubeLink film = FilmyLinki.FindInDB(typeof(MainForm));
            Assert.AreEqual("FENLETEC.MainForm", film.Obiekt);
            Assert.AreEqual("https://video.example/pomoc/okno-glowne", film.Link);
            Assert.AreEqual(new DateTime(2024, 1, 15), film.DataWpisu);

            // Both an unknown name and a name containing quote characters match no row. Each gives
            // an object whose Obiekt is the text "null" and whose Link is empty.
            foreach (string nieznany in new string[] { "Nieznany.Obiekt", "x' OR '1'='1" })
            {
                film = FilmyLinki.FindInDB(nieznany);
                Assert.AreEqual("null", film.Obiekt);
                Assert.AreEqual("", film.Link);
            }
        }

        [Test]
        public void AllFromDBDajeKazdyWierszAFindSzukaWLiscie()
        {
            // A separate connection counts the rows directly, so the list can be compared to the
            // table. It is disposed before AllFromDB opens its own connection.
            BD bd = new BD(DravoliaServiceDBParameters.TypBazy, DravoliaServiceDBParameters.Serwer, DravoliaServiceDBParameters.BazaDanych,
                DravoliaServiceDBParameters.Uzytkownik, DravoliaServiceDBParameters.Haslo);
            long wiersze = Convert.ToInt64(bd.ExQueryScalar("SELECT COUNT(*) FROM filmy_linki"));
            bd.Dispose();

            FilmyLinki filmy = FilmyLinki.AllFromDB();

            Assert.AreEqual(wiersze, filmy.Count);
            Assert.AreEqual("https://video.example/pomoc/kursy-walut", filmy.Find("FENLETEC.Classes.DataBase.KursEuro").Link);
            // The list's Find returns null for an unknown name, unlike FindInDB.
            Assert.IsNull(filmy.Find("Nieznany.Obiekt"));
        }

        [Test]
        public void SekcjaBazaSerwisowaPlikuUstawienWskazujeBaze()
        {
            string plik = Path.GetTempFileName();
            // The parameters are static and shared with other tests, so their current values are
            // kept for the finally block.
            string[] domyslne = { DravoliaServiceDBParameters.Serwer, DravoliaServiceDBParameters.BazaDanych, DravoliaServiceDBParameters.Uzytkownik, DravoliaServiceDBParameters.Haslo };
            try
            {
                // A settings file can also carry other sections, here Paragrafy, alongside
                // BazaSerwisowa.
                File.WriteAllText(plik, "<Ustawienia><BazaSerwisowa><TypBazy>MySql</TypBazy><Serwer>10.0.0.9</Serwer><BazaDanych>serwis</BazaDanych>" +
                    "<Uzytkownik>u</Uzytkownik><Haslo>h</Haslo></BazaSerwisowa><Paragrafy>1</Paragrafy></Ustawienia>");

                RepertoriumConfiguration.Wczytaj(plik);

                Assert.AreEqual("10.0.0.9", DravoliaServiceDBParameters.Serwer);
                Assert.AreEqual("serwis", DravoliaServiceDBParameters.BazaDanych);
                Assert.AreEqual("u", DravoliaServiceDBParameters.Uzytkownik);
                Assert.AreEqual("h", DravoliaServiceDBParameters.Haslo);
            }
            finally
            {
                File.Delete(plik);
                DravoliaServiceDBParameters.Serwer = domyslne[0];
                DravoliaServiceDBParameters.BazaDanych = domyslne[1];
                DravoliaServiceDBParameters.Uzytkownik = domyslne[2];
                DravoliaServiceDBParameters.Haslo = domyslne[3];
            }
        }
    }
}
