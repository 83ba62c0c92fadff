using System;
using System.Collections.Generic;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Klasa określająca powiązanie klient - czynność.
    /// </summary>
    public sealed class OperationClientBinding
    {
        private long operation;
        private long client;

        private string numer;
        private DateTime date;
        private string title;
        private string klient;

        /// <summary>
        /// Numer czynności.
        /// </summary>
        public string Number
        {
            get
            {
                return this.numer;
            }

            set
            {
                this.numer = value;
            }
        }

        /// <summary>
        /// Data czynności.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return this.date;
            }

            set
            {
                this.date = value;
            }
        }

        /// <summary>
        /// Tytuł czynności.
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
            }
        }

        /// <summary>
        /// Klient czynności.
        /// </summary>
        public string Klient
        {
            get
            {
                return this.klient;
            }

            set
            {
                this.klient = value;
            }
        }

        // Konstruktory ------------------------------------------------------------------------------------------------
        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        public OperationClientBinding()
        {
            this.operation = 0;
            this.client = 0;
        }

        /// <summary>
        /// Konstruktor parametryczny.
        /// </summary>
        /// <param name="operation">id czynności</param>
        /// <param name="client">id klienta</param>
        public OperationClientBinding(long operation, long client)
        {
            this.operation = operation;
            this.client = client;
        }

        /// <summary>
        /// Konstruktor parametryczny.
        /// </summary>
        /// <param name="numer">numer czynności</param>
        /// <param name="date">data czynności</param>
        /// <param name="title">tytuł czynności</param>
        /// <param name="klient">klient czynności</param>
        public OperationClientBinding(string numer, DateTime date, string title, string klient)
        {
            this.numer = numer;
            this.date = date;
            this.title = title;
            this.klient = klient;
        }

        // Metody ------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Metoda generuje zapytanie insert zapisujące obiekt w bazie danych.
        /// </summary>
        /// <returns>tablica jedynego zapytania typu string</returns>
        public Queries Save()
        {
            Queries qry = new Queries();
            // The empty first value is left to the database for the binding's own key.
            qry.Add("INSERT INTO Powiazanie_czynnosc_klient VALUES ('','" + this.operation.ToString() + "','" + this.client.ToString() + "')");

            return qry;
        }

        // Metody statyczne --------------------------------------------------------------------------------------------
        /// <summary>
        /// Metoda ustawia klientów czynności o zadanej wartości czynności.
        /// </summary>
        /// <param name="clients">klienci</param>
        /// <param name="operation">id czynności</param>
        public static void SetOperationClients(ClientDataCollection clients, long operation)
        {
            Queries qry = new Queries();

            try
            {
                // Replaces the bindings: the delete comes first in the same batch, so the clients
                // end up exactly the ones passed in.
                qry.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci='" + operation.ToString() + "'");

                foreach (ClientData c in clients)
                {
                    // Each client is saved first and its returned id is bound. This runs before
                    // the batch, so saved clients remain even if the batch fails.
                    long id = c.Save(null);

                    OperationClientBinding oc = new OperationClientBinding(operation, id);
                    qry.AddRange(oc.Save());
                }

                BD.SExNonQuery(qry);
            }
            catch (Exception e)
            {
                // Errors are shown to the user and not rethrown, so callers cannot tell whether
                // the bindings were changed.
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
        }
    }
}
