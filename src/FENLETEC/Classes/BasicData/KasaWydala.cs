/*
 * Pairs a payout record with the client it belongs to and a service provider, so that they are
 * loaded and saved together. Create loads a payout by id and then its client, while Save gathers
 * the client's and the payout's queries into one list and returns it to the caller.
 */
using System;
using System.Collections.Generic;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Klasa wypłaty - danych
    /// </summary>
    public class KasaWydala
    {
        private DataBase.KasaWydala dane;
        /// <summary>
        /// Dane dotyczące kasy wydała 
        /// </summary>
        public DataBase.KasaWydala Dane
        {
            get { return dane; }
            set { dane = value; }
        }

        private DataBase.KlientKasa klient;
        /// <summary>
        /// Dane dotyczące klienta
        /// </summary>
        public DataBase.KlientKasa Klient
        {
            get { return klient; }
            set { klient = value; }
        }

        private FENLETEC.Classes.DataBase.Uslugodawca uslugodawca;
        public FENLETEC.Classes.DataBase.Uslugodawca Uslugodawca
        {
            get { return uslugodawca; }
            set { uslugodawca = value; }
        }

        /// <summary>
        /// A default instance starts with an empty payout, an empty client and no service provider,
        /// so Uslugodawca stays null until it is set.
        /// </summary>
        public KasaWydala() : this( new FENLETEC.Classes.DataBase.KasaWydala(), new KlientKasa(), null )
        { }

        /// <summary>
        /// Stores the three references as given, with no checks; Save needs both dane and klient to
        /// be non-null.
        /// </summary>
        public KasaWydala( FENLETEC.Classes.DataBase.KasaWydala dane, KlientKasa klient, FENLETEC.Classes.DataBase.Uslugodawca uslugodawca )
        {
            this.dane = dane;
            this.klient = klient;
            this.uslugodawca = uslugodawca;
		}

        /// <summary>
        /// Collects the client's queries first, then the payout's, so that a new client's id (from
        /// the last-id holder) reaches the payout's row.
        /// </summary>
        public FENLETEC.DataBase.Queries Save( OstatnieId last )
        {
            try
            {
                FENLETEC.DataBase.Queries allqueries = new FENLETEC.DataBase.Queries();
                allqueries.AddRange( klient.Save( last ) );
                dane.IdKlienta = klient.IdKlienta;
                allqueries.AddRange( dane.Save() );
                return allqueries;
            }
            catch( Exception e )
            {
                throw e;
            }

        }

		/// <summary>
		/// Builds a default instance, then replaces its payout with the one loaded by the
		/// database-layer Create for the given id.
		/// </summary>
		public static KasaWydala Create( long id )
		{
			try
			{
                KasaWydala dane = new KasaWydala();
				dane.Dane = DataBase.KasaWydala.Create( id );

                // A client id of 0 means the payout has no linked client, so Klient keeps the
                // empty KlientKasa from the default constructor and is not null here.
                if (dane.Dane.IdKlienta != 0)
                    dane.Klient = DataBase.KlientKasa.Create(dane.Dane.IdKlienta );

				return dane;
			}
			catch( Exception e )
			{
				throw e;
			}
		}
    }
}
