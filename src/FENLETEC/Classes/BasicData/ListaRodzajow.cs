/*
 * Holds the Rodzaj entries linked to one czynnosc, filled from the database through a join or from
 * a ready DataTable. At most one entry is marked as the main one through Glowny. Save builds a
 * Queries batch that first deletes the stored links for the czynnosc and then appends each entry's
 * own queries, so the list rewrites its links as a whole.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.BasicData
{
    public sealed class ListaRodzajow : List<Rodzaj>
    {
        #region Constructors
        public ListaRodzajow() { }
        /// <summary>
        /// Each element is rebuilt with new Rodzaj(l), so the copy holds different Rodzaj instances
        /// from the source list.
        /// </summary>
        public ListaRodzajow(ListaRodzajow list) { foreach(var l in list) { this.Add(new Rodzaj(l)); } }
        #endregion

        #region Public Properties
        public Rodzaj Glowny
        {
            // Returns the first entry with CzyNadrzedny set, or null when the list is empty or
            // none is flagged.
            get { foreach(var r in this) { if(r.CzyNadrzedny) return r; } return null; }
            set
            {
                // Flags are cleared before any is set, so setting null or a Rodzaj that Contains
                // does not find leaves no main entry.
                foreach(var r in this) { r.CzyNadrzedny = false; }

                if(this.Contains(value)) value.CzyNadrzedny = true;
            }
        }//-
        #endregion

        #region Public Method
        public override string ToString()
        {
            string str = "Lista rodzajów:\n\n";
            foreach(var r in this)
            {
                str += r.ToString() + "\n\n";
            }//-

            return str;
        }//-
        public Queries Save(long idCzynnosci)
        {
            Queries queries = new Queries();

            // The delete comes first so the links re-added below are not removed; an empty list
            // yields only this delete, and nothing is executed here.
            queries.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci='" + idCzynnosci + "'");
            foreach(var r in this)
            {
                queries.AddRange(r.Save(idCzynnosci));
            }

            return queries;
        }//-
        #endregion

        #region Static Methods
        public static ListaRodzajow Create(long idCzynnosci)
        {
            try
            {
                ListaRodzajow list = new ListaRodzajow();

                // Rows come sorted by id_rodzaju, so the list order follows that column.
                DataTable dt = BD.SExQueryDT("SELECT id_rodzaju, numer, nazwa, status, czy_nadrzedny FROM powiazanie_czynnosc_rodzaj INNER JOIN rodzaj USING(id_rodzaju) WHERE id_czynnosci='" + idCzynnosci + "' ORDER BY id_rodzaju");
                foreach(DataRow dr in dt.Rows)
                {
                    list.Add(Rodzaj.Create(dr));
                }

                return list;
            }
            catch(Exception e) { throw e; }
        }//-
        public static ListaRodzajow Create(DataTable dt)
        {
            try
            {
                ListaRodzajow list = new ListaRodzajow();
                foreach(DataRow dr in dt.Rows)
                {
                    list.Add(Rodzaj.Create(dr));
                }

                return list;
            }
            catch(Exception e) { throw e; }
        }//-
        #endregion
    }
}
