using MySql.Data.MySqlClient;

using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.BasicData.Bazowe;
using FENLETEC.Classes.Configuration.Repertorium;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes
{
    /// <summary>
    /// struktura zawierająca pola formularza aktu notarialnego
    /// </summary>
    public struct klientWspPol
    {
        /// <summary>
        /// pole współrzędne dla imienia
        /// </summary>
        public wspX1X2 imie;
        /// <summary>
        /// pole współrzędne dla nazwiska
        /// </summary>
        public wspX1X2 nazwisko;
        /// <summary>
        /// pole współrzędne dla nazwy
        /// </summary>
        public wspX1X2 nazwa;
        /// <summary>
        /// pole współrzędne dla pesel
        /// </summary>
        public wspX1X2 pesel;
        /// <summary>
        /// pole współrzędne dla nip
        /// </summary>
        public wspX1X2 nip;
        /// <summary>
        /// pole współrzędne dla regon
        /// </summary>
        public wspX1X2 regon;
        /// <summary>
        /// pole współrzędne dla dane dokumentu tozsamosci np. dowodu osobistego (numer dowodu i inne dane)
        /// </summary>
        public wspX1X2 nrDokumentu;
        /// <summary>
        /// pole współrzędne dla ulicy
        /// </summary>
        public wspX1X2 ulica;
        /// <summary>
        /// pole współrzędne nr domu
        /// </summary>
        public wspX1X2 nrDomu;
        /// <summary>
        /// pole współrzędne dla nr lokalu
        /// </summary>
        public wspX1X2 nrLokalu;
        /// <summary>
        /// pole współrzędne dla kodu pocztowego
        /// </summary>
        public wspX1X2 kod;
        /// <summary>
        /// pole współrzędne dla miejscowości
        /// </summary>
        public wspX1X2 miejscowosc;
    }
}
