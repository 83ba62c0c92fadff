/*
 * Checks the static BD helpers against a fresh test base. A Queries list keeps a session variable
 * between its queries and gives one table per query. A bound parameter stores quotes and
 * backslashes unchanged.
 */
using System.Data;
using NUnit.Framework;

using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class BDTests
    {
        [SetUp]
        public void SetUp()
        {
            BazaTestowa.Nowa();
        }

        [Test]
        public void ListaZachowujeZmiennaIZwracaTabeleNaZapytanie()
        {
            // The SET yields the first table, so the SELECT result is wyniki[1]: 41 + 1 = 42.
            DataTable[] wyniki = BD.SExQueryDTs(new Queries("SET @a=41", "SELECT @a+1 AS wynik"));

            Assert.AreEqual(2, wyniki.Length);
            Assert.AreEqual("42", wyniki[1].Rows[0]["wynik"].ToString());
        }

        [Test]
        public void ParametrZApostrofemZapisujeSieBezZmian()
        {
            BD.SExNonQuery("CREATE TABLE t (tekst TEXT)");
            BD.SExNonQuery(new Queries("INSERT INTO t VALUES (@tekst)").Parametr("@tekst", "O'Brien \\ 'x'"));

            Assert.AreEqual("O'Brien \\ 'x'", BD.SExQueryS("SELECT tekst FROM t"));
        }
    }
}
