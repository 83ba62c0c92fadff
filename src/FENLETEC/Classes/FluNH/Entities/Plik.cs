/*
 * Holds a named binary file as an NHibernate entity stored in the plik table, and supplies the
 * CREATE TABLE text for that table. Content comes in through the LoadFile overloads (from disk, a
 * string or a byte array), which fill Nazwa, Typ and Dane, and SaveFileToDysk writes Dane back out
 * to disk. Each database method opens its own session and transaction from
 * FluDB.NotarisFDB.SesionFactory, so objects are no longer attached to a session once the call
 * returns. The static Delete(id) loads the row with GetById before deleting it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using NHibernate;
using NHibernate.Criterion;
using FluentNHibernate.Mapping;


namespace FENLETEC.Classes.FluNH.Entities
{
    public class Plik
    {
        #region Deklaracja wlasciwosci
        private Int64 idPliku;
        /// <summary>
        /// klusz główny
        /// </summary>
        public virtual Int64 IdPliku
        {
            get { return idPliku; }
            // The key keeps the Int64 default of 0 until NHibernate assigns it through this
            // protected setter; the static Delete relies on the value being above 0.
            protected set { idPliku = value; }
        }

        private string nazwa;
        /// <summary>
        /// Properties are virtual so NHibernate can build lazy-loading proxies of this entity.
        /// </summary>
        public virtual String Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        private string typ;
        public virtual String Typ
        {
            get { return typ; }
            set { typ = value; }
        }

        private Byte[] dane;
        public virtual Byte[] Dane
        {
            get { return dane; }
            set { dane = value; }
        }
        #endregion

        #region Konstruktor i fabryki
        /// <summary>
        /// konstruktor klasy
        /// </summary>
        public Plik()
        {
            ;
        }

        /// <summary>
        /// Only returns the DDL without running it; its column names and sizes must match PlikMap.
        /// </summary>
        public static string Query_CreateTeable()
        {
            string query = "CREATE TABLE `plik` (" +
              "`id_plik` bigint(20) NOT NULL AUTO_INCREMENT," +
              "`nazwa` varchar(255) NOT NULL DEFAULT ''," +
              "`typ` varchar(255) NOT NULL DEFAULT ''," +
              "`dane` mediumblob NOT NULL," +
              "PRIMARY KEY (`id_plik`)" +
            ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            return query;
        }
        #endregion Konstruktor i fabryki

        #region Metody operujące na danych klasy

        #region DBIO

        /// <summary>
        /// Zapisuje obiekt w bazie danych (INSERT/UPDATE)
        /// </summary>
        public virtual void Save()
        {
            using (ISession sesion = FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (ITransaction transaction = sesion.BeginTransaction())
            {
                // SaveOrUpdate inserts a transient object and updates one that already has a key;
                // nothing is written until Commit succeeds.
                sesion.SaveOrUpdate(this);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Usuwa obiekt z bazy danych (DELETE)
        /// </summary>
        public virtual void Delete()
        {
            using (ISession sesion = FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (ITransaction transaction = sesion.BeginTransaction())
            {
                sesion.Delete(this);
                transaction.Commit();
            }
        }

        public static Plik GetById(Int64 idPlik)
        {
            Plik result = null;
            using (ISession sesion = FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (ITransaction transaction = sesion.BeginTransaction())
            {
                // Get returns null when no row has this id; the transaction is only read from, so
                // it is never committed.
                result = sesion.Get<Plik>(idPlik);
            }
            return result;
        }

        public static List<Plik> GetAll()
        {
            List<Plik> result = null;
            using (ISession sesion = FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (ITransaction transaction = sesion.BeginTransaction())
            {
                result = (List<Plik>)sesion.CreateCriteria(typeof(Plik)).List<Plik>();
            }
            return result;
        }

        public static List<Plik> GetByName(string names)
        {
            // The names argument must not be null; "umowa akt" splits into two terms, while
            // consecutive separators yield empty terms that become '%%' and match any name.
            string[] names1 = names.Trim().Split(',', ' ', ';');
            IList<Plik> list = null;
            using (ISession sesion = FluDB.NotarisFDB.SesionFactory.OpenSession())
            using (ITransaction transaction = sesion.BeginTransaction())
            {
                ICriteria criteria = sesion.CreateCriteria(typeof(Plik));

                Conjunction conjunction = Restrictions.Conjunction();

                foreach (string name in names1)
                {
                    // Each disjunction holds one LIKE and the conjunction ANDs them, so "umowa
                    // akt" requires Nazwa LIKE '%umowa%' AND Nazwa LIKE '%akt%'.
                    Disjunction disjunction = Restrictions.Disjunction();
                    string r1 = string.Format("%{0}%", name);
                    disjunction.Add(Restrictions.Like("Nazwa", r1));
                    conjunction.Add(disjunction);
                }

                criteria.Add(conjunction);
                list = criteria.List<Plik>();
            }
            return (List<Plik>)list;
        }

        public static bool Delete(Int64 id)
        {
            Plik dEdycja = GetById(id);
            // Returns false when no row with that id exists; otherwise the row is deleted in a
            // separate session.
            if (dEdycja != null && dEdycja.IdPliku > 0)
            {
                dEdycja.Delete();
                return true;
            }
            else
                return false;
        }

        public virtual bool LoadFile(string fileFullName)
        {
            bool result = true;
            try
            {
                // A missing path or any IO exception returns false; for "akt.pdf" Nazwa becomes
                // "akt.pdf" and Typ ".pdf", including the dot.
                if (!File.Exists(fileFullName))
                {
                    return false;
                }

                FileInfo fileInfo = new FileInfo(fileFullName);
                Nazwa = fileInfo.Name;
                Typ = fileInfo.Extension;
                Dane = new Byte[fileInfo.Length];
                using (FileStream fs = File.OpenRead(fileFullName))
                {
                    fs.Read(Dane, 0, (int)fileInfo.Length);
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        public virtual bool LoadFile(string file, string nazwa, string typ)
        {
            // The text is stored as its UTF-8 bytes.
            return LoadFile(Encoding.UTF8.GetBytes(file), nazwa, typ);
        }

        public virtual bool LoadFile(Byte[] file, string nazwa, string typ)
        {
            bool result = true;
            try
            {
                Nazwa = nazwa;
                Typ = typ;
                // Dane receives a copy, so later changes to the caller's array don't reach it; a
                // null array throws here, which the catch turns into false after Nazwa and Typ are
                // already set.
                Dane = new Byte[file.Length];
                file.CopyTo(Dane, 0);
            }
            catch
            {
                result = false;
            }


            return result;
        }

        public virtual string GetFileString()
        {
            string result = "";
            return result;
        }

        public virtual bool SaveFileToDysk(string fileFullName)
        {
            bool result = true;
            try
            {
                // Null or empty Dane returns false without touching the disk; otherwise
                // File.Create replaces any existing file at that path.
                if (Dane == null || Dane.Length == 0)
                {
                    return false;
                }
                using (FileStream fs = File.Create(fileFullName))
                {
                    fs.Write(Dane, 0, Dane.Length);
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        #endregion DBIO
        #endregion Metody operujące na danych klasy
    }
}
