/*
 * Tests Mail by sending a message with an attachment to a local SMTP server and finding the
 * delivered .eml file in the folder named by FENLETEC_SMTP_POCZTA. SetUp writes a new temporary
 * attachment for each test and TearDown deletes it. Each message gets a GUID subject so
 * SprawdzOdebrany can pick out exactly one file. Sending is tried with settings given through
 * Setup from an Uslugodawca, through the constructor and through the built-in account, and must
 * fail against a listener that never answers and against a host that cannot be resolved.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using NUnit.Framework;

using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.Internet;

namespace FENLETEC.Tests
{
    /// <summary>
    /// Poczta przez zastepczy serwer SMTP ze scripts/smtp (localhost i smtp.mail.example, port 587);
    /// odebrane listy leza w folderze z FENLETEC_SMTP_POCZTA.
    /// </summary>
    [TestFixture]
    public class MailTests
    {
        /// <summary>
        /// When the variable is unset, a fixed folder is used.
        /// </summary>
        private static readonly string Poczta = Environment.GetEnvironmentVariable("FENLETEC_SMTP_POCZTA") ?? "/var/tmp/fenletec-smtp/poczta";
        private static readonly string[] Adresaci = new string[] { "jan.nowak@klient.example", "anna.kowalska@klient.example" };
        private string zalacznik;

        [SetUp]
        public void Zalacznik()
        {
            // The GUID keeps repeated runs from reusing a file name; the text is what the base64
            // check compares against.
            zalacznik = Path.Combine(Path.GetTempPath(), "wypis-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(zalacznik, "Wypis aktu notarialnego Rep. A 12/2024");
        }

        [TearDown]
        public void Sprzatnij()
        {
            File.Delete(zalacznik);
        }

        /// <summary>
        /// Odebrany list o danym temacie, sprawdzony (adresaci i zalacznik z trescia pliku) i usuniety.
        /// </summary>
        private void SprawdzOdebrany(string temat)
        {
            // SingleOrDefault throws if two files carry the subject and returns null if none does,
            // which the next assert reports.
            string plik = Directory.GetFiles(Poczta, "*.eml").SingleOrDefault(f => File.ReadAllText(f).Contains("Subject: " + temat));
            Assert.IsNotNull(plik, "brak listu " + temat + " w " + Poczta);
            string list = File.ReadAllText(plik);
            // The file is removed before the checks, so a failing assert does not leave it for
            // later runs.
            File.Delete(plik);
            // Only the To header line is searched, so every recipient must appear in that one
            // line; First throws if there is no To line.
            string to = list.Split('\n').First(l => l.StartsWith("To: "));
            foreach (string adresat in Adresaci)
                StringAssert.Contains(adresat, to);
            StringAssert.Contains(Path.GetFileName(zalacznik), list);
            // The attachment is expected base64-encoded in the raw message; the encoding of this
            // short text fits on one MIME line, so it can be matched as one string.
            StringAssert.Contains(Convert.ToBase64String(File.ReadAllBytes(zalacznik)), list);
        }

        [Test]
        public void ListZZalacznikiemPrzezSerwerKancelariiDocieraDoSerwera()
        {
            Uslugodawca kancelaria = new Uslugodawca() { MailSMTP = "localhost", MailPort = 587, MailUwierzytenianie = true, MailLogin = "kancelaria", MailHaslo = "tajne" };
            Mail mail = new Mail();
            // Setup must return true for a reachable server; the same instance then sends with
            // those settings.
            Assert.IsTrue(mail.Setup(kancelaria));

            string temat = "Wypis " + Guid.NewGuid().ToString("N");
            Assert.IsTrue(mail.Send("kancelaria@notariusz.example", Adresaci, temat, "W zalaczeniu wypis.", zalacznik));
            SprawdzOdebrany(temat);

            // Konstruktor z ustawieniami serwera zapamietuje je dla sprawdzenia i wysylki.
            temat = "Wypis " + Guid.NewGuid().ToString("N");
            // The constructor takes the same values that the Uslugodawca above carried.
            mail = new Mail("localhost", 587, "kancelaria", "tajne", true);
            Assert.IsTrue(mail.Send("kancelaria@notariusz.example", Adresaci, temat, "W zalaczeniu wypis.", zalacznik));
            SprawdzOdebrany(temat);
        }

        [Test]
        public void ListPrzezKontoWbudowaneDocieraDoSerwera()
        {
            string temat = "Wypis " + Guid.NewGuid().ToString("N");
            // SendS is static and is given no server settings by the test, yet the message must
            // still arrive.
            Assert.IsTrue(Mail.SendS("kancelaria@notariusz.example", Adresaci, temat, "W zalaczeniu wypis.", zalacznik));
            SprawdzOdebrany(temat);

            // Instancja z UzywajDomyslnegoKonta sprawdza i uzywa serwera konta wbudowanego.
            temat = "Wypis " + Guid.NewGuid().ToString("N");
            Mail mail = new Mail() { UzywajDomyslnegoKonta = true };
            Assert.IsTrue(mail.Send("kancelaria@notariusz.example", Adresaci, temat, "W zalaczeniu wypis.", zalacznik));
            SprawdzOdebrany(temat);
        }

        [Test, Timeout(60000)]
        public void SerwerMilczacyAlboNieznanyToNiepowodzenie()
        {
            // Port 0 lets the system choose a free port; the listener never accepts or writes, so
            // no SMTP greeting comes, Send must return false, and the 60 s Timeout bounds the
            // wait.
            TcpListener milczacy = new TcpListener(IPAddress.Loopback, 0);
            milczacy.Start();
            try
            {
                Mail mail = new Mail("localhost", ((IPEndPoint)milczacy.LocalEndpoint).Port, "kancelaria", "tajne", true);
                Assert.IsFalse(mail.Send("kancelaria@notariusz.example", Adresaci, "Nie dotrze", "", zalacznik));
            }
            finally
            {
                // Stopped in finally, so the port is released even when the assert fails.
                milczacy.Stop();
            }

            Mail nieznany = new Mail();
            // A host under the reserved .invalid domain never resolves, so Setup must return
            // false, and Send on that instance (without an attachment) must return false rather
            // than throw.
            Assert.IsFalse(nieznany.Setup(new Uslugodawca() { MailSMTP = "nieistniejacy.invalid", MailPort = 587 }));
            Assert.IsFalse(nieznany.Send("kancelaria@notariusz.example", Adresaci, "Nie dotrze", ""));
        }
    }
}
