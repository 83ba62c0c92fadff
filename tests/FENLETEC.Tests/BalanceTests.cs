/*
 * Checks which fees Balance.Create sums for one day, using rows inserted straight into a freshly
 * created schema.
 */
using System;
using NUnit.Framework;

using FENLETEC.Classes;
using FENLETEC.Classes.DBQueries;
using FENLETEC.DB;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class BalanceTests
    {
        [Test]
        public void DwieOplatyJednegoDniaSumujaSieAOplataInnegoDniaNie()
        {
            BazaTestowa.Nowa();
            BD.SExNonQuery(CreateDataBase.Create());
            BD.SExNonQuery("INSERT INTO Czynnosc (id_czynnosci, numer_repertorium, data, status) VALUES (1, '1/2024', '2024-03-04', 'DZISIEJSZY'), (2, '2/2024', '2024-03-04', 'ARCHIWUM'), (3, '3/2024', '2024-03-05', 'DZISIEJSZY')");
            BD.SExNonQuery("INSERT INTO Oplata (id_czynnosci, oplata_sadowa, wynagrodzenie_notariusza, podatek_vat) VALUES (1, 100, 1000, 230), (2, 0, 500, 115), (3, 0, 700, 161)");

            // Rows 1 and 2 fall on 2024-03-04 and are both counted, although their statuses
            // differ; row 3 is on another day and is left out.
            Balance dzien = Balance.Create(new DateTime(2024, 3, 4));

            // KwotaBrutto = 1000 + 230 + 500 + 115 = 1845; Razem adds the court fee of 100, giving
            // 1945.
            Assert.AreEqual(1845, dzien.KwotaBrutto, 1e-9);
            Assert.AreEqual(1945, dzien.Razem, 1e-9);
        }
    }
}
