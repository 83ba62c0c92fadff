/*
 * Describes a client as an NHibernate entity with its links to TERC units and lets it save itself
 * in its own session and transaction. Every member is virtual so NHibernate can build proxies for
 * the class, the constructor sets starting values for a new client, and Save hands the whole
 * object to NHibernate.
 */
namespace FENLETEC.Classes.FluNH.Entities
{
    using System.Collections.Generic;

    /// <summary>
    /// Klient kancelarii (tabela klient) z powiązanymi jednostkami podziału administracyjnego (TERC).
    /// </summary>
    public class Klient
    {
        public virtual long IdKlienta { get; set; }
        public virtual string Typ { get; set; }
        public virtual string Imie { get; set; }
        public virtual string Nazwisko { get; set; }
        public virtual string Nazwa { get; set; }
        public virtual string Ulica { get; set; }
        public virtual string NumerDomu { get; set; }
        public virtual string NumerLokalu { get; set; }
        public virtual string KodPocztowy { get; set; }
        public virtual string Miejscowosc { get; set; }
        public virtual string Kraj { get; set; }
        public virtual string Obywatelstwo { get; set; }
        public virtual string Mail { get; set; }
        public virtual int Rodzaj { get; set; }
        public virtual string Tel { get; set; }
        public virtual string Fax { get; set; }
        public virtual string NIP { get; set; }
        public virtual string Pesel { get; set; }
        public virtual string Regon { get; set; }
        public virtual string RodzajDokumentu { get; set; }
        public virtual string NumerDokumentu { get; set; }
        public virtual string NumerKonta { get; set; }
        public virtual string NumerRejestruSadowego { get; set; }
        public virtual string NumerSwift { get; set; }
        public virtual string Opis { get; set; }
        public virtual string DodatkoweInformacje { get; set; }
        public virtual string Komentarz { get; set; }
        public virtual int Walidacja { get; set; }

        /// <summary>
        /// Gminy (jednostki TERC) klienta, przez tabelę pow_klient_terc.
        /// </summary>
        public virtual IList<Terc> Tercs { get; set; }

        /// <summary>
        /// Nowy klient z wartościami domyślnymi kolumn, jak w KlientMap.
        /// </summary>
        public Klient()
        {
            Typ = ETypKlienta.Osoba;
            Rodzaj = (int)ERodzajKlienta.Prywatny;
            RodzajDokumentu = EDokumentTozsamosci.DO;
            NumerDokumentu = "";
            Walidacja = (int)EWalidacja.DaneMarniePoprawne;
            // Starting with an empty list lets callers add TERC units to a new client before its
            // first save without a null check.
            Tercs = new List<Terc>();
        }

        /// <summary>
        /// Zapisuje klienta i jego powiązania z TERC (INSERT/UPDATE).
        /// </summary>
        public virtual void Save()
        {
            // Each call opens and disposes its own session, so after Save the object is no longer
            // attached to it and a later Save starts over with a new session.
            using (var sesion = FENLETEC.Classes.FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (var transaction = sesion.BeginTransaction())
            {
                // SaveOrUpdate lets NHibernate choose between insert and update for this object;
                // if it or Commit throws, disposing the uncommitted transaction rolls it back and
                // the exception reaches the caller.
                sesion.SaveOrUpdate(this);
                transaction.Commit();
            }
        }
    }
}
