using System.Collections.Generic;
using FENLETEC.Classes.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Klient czynności (Klient_archiwum), którego zapis od razu daje id do powiązania z czynnością.
    /// </summary>
    public sealed class ClientData
    {
        private KlientArchiwum klient;

        public ClientData(KlientArchiwum klient)
        {
            this.klient = klient;
        }

        /// <summary>
        /// Zapisuje klienta i zwraca jego id. Bez liczników (null) pobiera je i zapisuje sam.
        /// </summary>
        public long Save(OstatnieId last)
        {
            OstatnieId liczniki = last;
            if (liczniki == null)
            {
                liczniki = new OstatnieId();
                liczniki.Load();
            }
            try
            {
                BD.SExNonQuery(klient.Save(liczniki));
                if (last == null)
                    liczniki.Save();
            }
            catch
            {
                if (last == null)
                    liczniki.Abort();
                throw;
            }
            return klient.IdKlienta;
        }
    }

    /// <summary>
    /// Klienci czynności.
    /// </summary>
    public sealed class ClientDataCollection : List<ClientData>
    {
    }
}
