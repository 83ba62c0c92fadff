/*
 * Holds the fee and tax amounts of one activity as an NHibernate entity, together with per-report
 * flags and the ids of the clients and TERC units those reports use.
 */
namespace FENLETEC.Classes.FluNH.Entities
{
    /// <summary>
    /// Opłata czynności (tabela oplata), z powiązaniami klientów i TERC do zestawień.
    /// Flagi zestawień mają wartość "Y" albo "N"; powiązanie 0 oznacza brak.
    /// </summary>
    public class Oplata
    {
        public virtual long IdOplaty { get; set; }
        public virtual long IdCzynnosci { get; set; }
        /// <summary>
        /// The default constructor leaves every amount and rate at 0; only GrupaPodatkowa, IdStawki
        /// and the six flags get other starting values.
        /// </summary>
        public virtual double WartoscPrzedmiotu { get; set; }
        public virtual string GrupaPodatkowa { get; set; }
        public virtual double PodatekOdSpadkowIDarowizn { get; set; }
        public virtual double StawkaPodatku { get; set; }
        public virtual double PodatekOdCzynnosciCywilnoprawnych { get; set; }
        public virtual double OplataSkarbowa { get; set; }
        public virtual double OplataSadowa { get; set; }
        public virtual double OplataZaDrukKsiegiWieczystej { get; set; }
        public virtual double WynagrodzenieNotariusza { get; set; }
        public virtual int IdStawki { get; set; }
        public virtual double ProcentPodatku { get; set; }
        public virtual double PodatekVAT { get; set; }
        public virtual double WplatyNaRachunkiDysponentow { get; set; }
        /// <summary>
        /// These flags are strings rather than bools, so code testing them has to compare against
        /// the exact "Y" or "N".
        /// </summary>
        public virtual string DoZestawieniaSD { get; set; }
        public virtual string DoZestawieniaPCC { get; set; }
        public virtual string PccOdSKapitlowej { get; set; }
        public virtual string DoZestawieniaUG { get; set; }
        public virtual string DoZestawieniaOS { get; set; }
        public virtual string DoZestawieniaODKW { get; set; }
        public virtual long PowiazanieKlientSD { get; set; }
        public virtual long PowiazanieKlientPCC { get; set; }
        public virtual long PowiazanieKlientUG { get; set; }
        public virtual long PowiazanieKlientOS { get; set; }
        public virtual long PowiazanieKlientODKW { get; set; }
        public virtual long PlatnikOS { get; set; }
        public virtual long TercSD_Id { get; set; }
        public virtual long TercPCC_Id { get; set; }

        /// <summary>
        /// Nowa opłata: poza wszystkimi zestawieniami, jak domyślne wartości w OplataMap.
        /// </summary>
        public Oplata()
        {
            GrupaPodatkowa = "";
            IdStawki = 1;
            // A chained assignment that gives "N" to all six string flags, PccOdSKapitlowej
            // included.
            DoZestawieniaSD = DoZestawieniaPCC = PccOdSKapitlowej = DoZestawieniaUG = DoZestawieniaOS = DoZestawieniaODKW = "N";
        }
    }
}
