/*
 * Starts the desktop program: loads FENLETEC.config.xml from the program folder, opens the shared
 * MySQL connection BD.SBD, and shows an error box and quits if that fails. It then sets
 * FluDB.NotarisFDB to the same server and base, brings the database to the current version and
 * runs MainForm.
 */
using System;
using System.IO;
using System.Windows.Forms;

using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.DBQueries;
using FENLETEC.Classes.MaintenanceTools;
using FENLETEC.DB;

namespace FENLETEC
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Configuration has to load first, because every later step reads IP and Baza from it.
            RepertoriumConfiguration.Wczytaj(Path.Combine(Application.StartupPath, "FENLETEC.config.xml"));
            BD.SBD = new BD(DBType.MySql, RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, "fenletec", "fenletec");
            if (!BD.SBD.Connected)
            {
                MessageBox.Show("Brak połączenia z bazą danych " + RepertoriumConfiguration.Baza + " na serwerze " + RepertoriumConfiguration.IP + ".",
                    "FENLETEC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FluDB.NotarisFDB = new FluDBo(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, "fenletec", "fenletec");
            Version wersja;
            // The upgrade runs only when UtworzJesliPusta returns false and the stored version
            // parses and is lower than AKTVersion.ActualVersion. Version compares numbers part by
            // part, so 2.8.7 < 3.0.0; an unparseable version skips the upgrade.
            if (!CreateDataBase.UtworzJesliPusta() && Version.TryParse(Informacja.CurrentDBVersion(), out wersja) && wersja < new Version(AKTVersion.ActualVersion))
                DBTools.UpdateDataBaseToCurrent(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, "fenletec", "fenletec", null);

            Application.Run(new MainForm());
        }
    }
}
