/*
 * Sums one day's fees into two totals kept in a small value object: a gross amount (notary fee
 * plus VAT) and an overall total that also adds every tax and charge. Create runs one aggregate
 * query over fees joined to their operations and copies the first result row into a new instance.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using FENLETEC.DB;

namespace FENLETEC.Classes
{
    public sealed class Balance
    {
        private double kwota;
        private double razem;

        public double KwotaBrutto
        {
            get
            {
                return this.kwota;
            }

            set
            {
                this.kwota = value;
            }
        }

        public double Razem
        {
            get
            {
                return this.razem;
            }

            set
            {
                this.razem = value;
            }
        }


        public Balance()
        {
            this.kwota = 0;
            this.razem = 0;
        }

        public Balance(double kwota, double razem)
        {
            this.kwota = kwota;
            this.razem = razem;
        }

        /// <summary>
        /// Metoda oblicza sumę danego dnia.
        /// </summary>
        /// <param name="day">dzień dla którego wykonana ma być operacja</param>
        /// <returns>obiekt sumy dnia</returns>
        public static Balance Create(DateTime day)
        {
            // Both totals start at zero, so if no row comes back the caller still gets a usable
            // object.
            Balance balance = new Balance();

            // Only operations on that date marked DZISIEJSZY or ARCHIWUM count. For example, a fee
            // of 100, VAT of 23 and a stamp charge of 20 give kwota 123 and razem 143.
            try
            {
                // Data w formacie MySQL
                DataTable dt = BD.SExQueryDT("SELECT SUM(wynagrodzenie_notariusza + podatek_vat) AS kwota, " +
                                                     "SUM(podatek_od_spadkow_i_darowizn + podatek_od_czynnosci_cywilnoprawnych + oplata_skarbowa + oplata_sadowa + oplata_za_druk_ksiegi_wieczystej + wynagrodzenie_notariusza + podatek_vat) AS razem " +
                                              "FROM Oplata INNER JOIN Czynnosc " +
                                              "ON Oplata.id_czynnosci=Czynnosc.id_czynnosci " +
                                              "WHERE Czynnosc.data='" + Convertions.DateRToM(day) + "' AND (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM')");

                // An aggregate with no GROUP BY returns one row even for a day with no matching
                // operations, so this check does not by itself detect an empty day.
                if (dt.Rows.Count > 0)
                {
                    balance.KwotaBrutto = Convertions.DoubleMToR(dt.Rows[0]["kwota"].ToString());
                    balance.Razem = Convertions.DoubleMToR(dt.Rows[0]["razem"].ToString());
                }
            }
            catch (Exception) { throw; }

            return balance;
        }
    }
}
