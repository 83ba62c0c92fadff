/*
 * Defines two in-memory records for a service provider: a light one with identity, name parts, a
 * type code and an active flag, and a sealed full one that extends it with address, residence,
 * contact, registration numbers, file paths, default printed texts, mail server settings and key
 * identifiers. Apart from two derived display strings, the types hold no logic: every member is a
 * plain get/set over a field. The constructors exist to give each string a non-null default, and
 * the full constructor sets the light fields a second time after the base constructor has already
 * run.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using NHibernate;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.BasicData.Bazowe;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Fields are internal rather than private so that the derived class's constructor can assign
	/// them directly instead of going through the properties.
	/// </summary>
	public class UslugodawcaDaneLite : DaneBase
	{
		internal long		idUslugodawcy;
		internal string		imie;
		internal string		nazwisko;
		internal int		typ;
		internal bool		aktywny;
		internal string nazwa;
		public long IdUslugodawcy { get { return idUslugodawcy; } set { idUslugodawcy = value; } }
		public string Imie { get { return imie; } set { imie = value; } }
		public string Nazwisko { get { return nazwisko; } set { nazwisko = value; } }
		public string Nazwa { get { return nazwa; } set { nazwa = value; } }
		public int Typ { get { return typ; } set { typ = value; } }
		public bool Aktywny { get { return aktywny; } set { aktywny = value; } }
		/// <summary>
		/// Joins first name and surname with one space only when both are non-empty; otherwise it
		/// returns Nazwa. For example, Imie "A" with Nazwisko "" returns Nazwa, not "A". Because
		/// Length is read directly, setting Imie or Nazwisko to null makes this getter throw.
		/// </summary>
		public string NazwaId { get { return (imie.Length > 0 && nazwisko.Length > 0) ? imie + " " + nazwisko : nazwa; } }

		/// <summary>
		/// WinForms list and combo controls show an item through ToString, so such controls display
		/// the same text as NazwaId.
		/// </summary>
		public override string ToString()
		{
			return NazwaId;
		}

		/// <summary>
		/// Every string starts as "", so NazwaId works on a fresh object and returns the empty
		/// Nazwa until the names are filled in.
		/// </summary>
		public UslugodawcaDaneLite()
		{
			idUslugodawcy		=	0;
			imie				=	"";
			nazwisko			=	"";
			// Assigns through the property rather than the field; the result is the same because
			// the setter only stores the value.
			Nazwa				=	"";
			typ					=	0;
			aktywny				=	true;
		}
	}

	/// <summary>
	/// Adds all provider details on top of the light record. Sealed, so the constructor below is
	/// the only place where defaults for these fields are set.
	/// </summary>
	public sealed class UslugodawcaDane : UslugodawcaDaneLite
	{
		private string		ulica;
		private string		numerDomu;
		private string		numerLokalu;
		private string		kodPocztowy;
		private string		poczta;
		private string		miejscowosc;
		private string		gmina;
		private string		powiat;
		private string		wojewodztwo;
		private string		kraj;
		private string		adres;

		private string		email;
		private string		telefon;

		private string		nip;
		private string		regon;
		private string		numerKonta;
		private string		numerJednostki;
		private string		oznaczenieIO;
		private string		sciezkaZapisu;
		private string		sciezkaAplikacji;
		private string		przedrostekNumeruDokumentu;

		private string		miejscowoscKarty;
		private string		jednostkaKarty;
		private string		obywatelstwoPWDKarty;
		private string		krajPWDKarty;
		private string		krajPWJDKarty;
		private string		krajBKarty;
		private string		wojewodztwoZamieszkania;
		private string		powiatZamieszkania;
		private string		gminaZamieszkania;
		private string		ulicaZamieszkania;
		private string		nrDomuZamieszkania;
		private string		nrLokaluZamieszkania;
		private string		miejscowoscZamieszkania;
		private string		kodPocztowyZamieszkania;
		private string		pocztaZamieszkania;

		private DateTime	dataUrodzeniaNotariusza;
		private string		imieOjcaNotariusza;
		private string		imieMatkiNotariusza;
		private string		peselNotariusza;

		private string uG01;
		private string uG02;
		private string uG03;
		private string uG04;
		private string uG05;
		private string uG06;

		public string Ulica { get { return ulica; } set { ulica = value; } }
		public string NumerDomu { get { return numerDomu; } set { numerDomu = value; } }
		public string NumerLokalu { get { return numerLokalu; } set { numerLokalu = value; } }
		public string KodPocztowy { get { return kodPocztowy; } set { kodPocztowy = value; } }
		public string Poczta { get { return poczta; } set { poczta = value; } }
		public string Miejscowosc { get { return miejscowosc; } set { miejscowosc = value; } }
		public string Gmina { get { return gmina; } set { gmina = value; } }
		public string Powiat { get { return powiat; } set { powiat = value; } }
		public string Wojewodztwo { get { return wojewodztwo; } set { wojewodztwo = value; } }
		public string Kraj { get { return kraj; } set { kraj = value; } }
		public string Adres { get { return adres; } set { adres = value; } }
		
		public string Email { get { return email; } set { email = value; } }
		public string Telefon { get { return telefon; } set { telefon = value; } }

		public string Nip { get { return nip; } set { nip = value; } }
		public string Regon { get { return regon; } set { regon = value; } }
		public string NumerKonta { get { return numerKonta; } set { numerKonta = value; } }
		public string NumerJednostki { get { return numerJednostki; } set { numerJednostki = value; } }
		public string OznaczenieIO { get { return oznaczenieIO; } set { oznaczenieIO = value; } }
		public string SciezkaZapisu { get { return sciezkaZapisu; } set { sciezkaZapisu = value; } }
		public string SciezkaAplikacji { get { return sciezkaAplikacji; } set { sciezkaAplikacji = value; } }
		public string PrzedrostekNumeruDokumentu { get { return przedrostekNumeruDokumentu; } set { przedrostekNumeruDokumentu = value; } }

		public string MiejscowoscKarty { get { return miejscowoscKarty; } set { miejscowoscKarty = value; } }
		public string JednostkaKarty { get { return jednostkaKarty; } set { jednostkaKarty = value; } }
		public string ObywatelstwoPWDKarty { get { return obywatelstwoPWDKarty; } set { obywatelstwoPWDKarty = value; } }
		public string KrajPWDKarty { get { return krajPWDKarty; } set { krajPWDKarty = value; } }
		public string KrajPWJDKarty { get { return krajPWJDKarty; } set { krajPWJDKarty = value; } }
		public string KrajBKarty { get { return krajBKarty; } set { krajBKarty = value; } }
		public string WojewodztwoZamieszkania { get { return wojewodztwoZamieszkania; } set { wojewodztwoZamieszkania = value; } }
		public string PowiatZamieszkania { get { return powiatZamieszkania; } set { powiatZamieszkania = value; } }
		public string GminaZamieszkania { get { return gminaZamieszkania; } set { gminaZamieszkania = value; } }
		public string UlicaZamieszkania { get { return ulicaZamieszkania; } set { ulicaZamieszkania = value; } }
		public string NrDomuZamieszkania { get { return nrDomuZamieszkania; } set { nrDomuZamieszkania = value; } }
		public string NrLokaluZamieszkania { get { return nrLokaluZamieszkania; } set { nrLokaluZamieszkania = value; } }
		public string MiejscowoscZamieszkania { get { return miejscowoscZamieszkania; } set { miejscowoscZamieszkania = value; } }
		public string KodPocztowyZamieszkania { get { return kodPocztowyZamieszkania; } set { kodPocztowyZamieszkania = value; } }
		public string PocztaZamieszkania { get { return pocztaZamieszkania; } set { pocztaZamieszkania = value; } }
		/// <summary>
		/// This is a public field rather than a property, so code that reflects over properties
		/// does not see it. The constructor writes this field, not the private
		/// dataUrodzeniaNotariusza above.
		/// </summary>
		public DateTime DataUrodzeniaNotariusza;
		public string ImieOjcaNotariusza { get { return imieOjcaNotariusza; } set { imieOjcaNotariusza = value; } }
		public string ImieMatkiNotariusza { get { return imieMatkiNotariusza; } set { imieMatkiNotariusza = value; } }
		public string PeselNotariusza { get { return peselNotariusza; } set { peselNotariusza = value; } }

		public string UG01 { get { return uG01; } set { uG01 = value; } }
		public string UG02 { get { return uG02; } set { uG02 = value; } }
		public string UG03 { get { return uG03; } set { uG03 = value; } }
		public string UG04 { get { return uG04; } set { uG04 = value; } }
		public string UG05 { get { return uG05; } set { uG05 = value; } }
		public string UG06 { get { return uG06; } set { uG06 = value; } }

		/// <summary>
		/// Both are null until assigned from outside this class; code that reads them must check
		/// for null.
		/// </summary>
		public OsobaGIIF OsobaGiiF1 = null;
		public OsobaGIIF OsobaGiiF2 = null;

		/// <summary>
		/// Outgoing mail settings. They default to the Internal server type, port 0 and no
		/// authentication, so a caller must fill in the SMTP host, port and login before these
		/// values describe a usable external server.
		/// </summary>
		private MailSerwerType	mailSerwerTyp;
		private string			mailZwrotny;
		private string			mailSMTP;
		private int				mailPort;
		private bool			mailUwierzytelnianie;
		private string			mailLogin;
		private string			mailHaslo;

		public MailSerwerType MailSerwerTyp { get => mailSerwerTyp; set => mailSerwerTyp = value; }
		public string MailZwrotny { get => mailZwrotny; set => mailZwrotny = value; }
		public string MailSMTP { get => mailSMTP; set => mailSMTP = value; }
		public int MailPort { get => mailPort; set => mailPort = value; }
		public bool MailUwierzytenianie { get => mailUwierzytelnianie; set => mailUwierzytelnianie = value; }
		public string MailLogin { get => mailLogin; set => mailLogin = value; }
		public string MailHaslo { get => mailHaslo; set => mailHaslo = value; }

		private string		giifPublicKeyDir;
		private string		privateKeySerial;
		private string		privateKeyName;

		/// <summary>
		/// The public property name keeps its spelling, GiifPulicKeyDir, while the backing field is
		/// giifPublicKeyDir; code that binds by name must use the property spelling.
		/// </summary>
		public string GiifPulicKeyDir { get => giifPublicKeyDir; set => giifPublicKeyDir = value; }
		public string PrivateKeySerial { get => privateKeySerial; set => privateKeySerial = value; }
		public string PrivateKeyName { get => privateKeyName; set => privateKeyName = value; }

		/// <summary>
		/// Builds a display label for the selected private key in the form "name (SN:serial)". For
		/// example, name "K" with serial "12" gives "K (SN:12)". An empty name is replaced by the
		/// literal "&lt;Pusta nazwa&gt;". A null name throws because Length is read.
		/// </summary>
		public string PrivateKeyInfo {
			get { 
				if (PrivateKeyName.Length > 0)
					return PrivateKeyName + " (SN:" + PrivateKeySerial + ")";
				else
					return "<Pusta nazwa> (SN:" + PrivateKeySerial + ")";
			}
		}

		/// <summary>
		/// base() runs first and already sets the light fields; the block below assigns them again
		/// with the same values, so the two constructors must be kept in step if a light default
		/// changes.
		/// </summary>
		public UslugodawcaDane() : base()
		{
			// UslugodawcaDaneLite base part
			idUslugodawcy					=	0;
			imie							=	"";
			nazwisko						=	"";
			nazwa							=	"";
			typ								=	0;
			aktywny							=	true;
			// UslugodawcaDane base part
			ulica							=	"";
			numerDomu						=	"";
			numerLokalu						=	"";
			kodPocztowy						=	"";
			poczta							=	"";
			miejscowosc						=	"";
			gmina							=	"";
			powiat							=	"";
			wojewodztwo						=	"";
			// Unlike the other address strings, the country starts filled in.
			kraj							=	"Polska";
			adres							=	"";

			email							=	"";
			telefon							=	"";

			nip								=	"";
			regon							=	"";
			numerKonta						=	"";
			// These two codes start as zero-filled strings of fixed length (8 and 5 characters)
			// rather than empty ones.
			numerJednostki					=	"00000000";
			oznaczenieIO					=	"00000";
			// Default save directory and the path of an external executable, both fixed locations
			// on drive C:. The directory keeps its trailing backslash, so a file name can be
			// appended to it directly.
			sciezkaZapisu					=	"C:\\xml\\";
			sciezkaAplikacji				=	"C:\\xml\\securefile.exe";
			przedrostekNumeruDokumentu		=	"RA/";

			miejscowoscKarty				=   "";
			// The card fields default to currency and country codes instead of empty strings.
			jednostkaKarty					=   "PLN";
			obywatelstwoPWDKarty			=   "PL";
			krajPWDKarty					=   "PL";
			krajPWJDKarty					=   "PL";
			krajBKarty						=   "PL";
			wojewodztwoZamieszkania			=	"";
			powiatZamieszkania				=	"";
			gminaZamieszkania				=	"";
			ulicaZamieszkania				=	"";
			nrDomuZamieszkania				=	"";
			nrLokaluZamieszkania			=	"";
			miejscowoscZamieszkania			=	"";
			kodPocztowyZamieszkania			=	"";
			pocztaZamieszkania				=	"";

			DataUrodzeniaNotariusza			=	new DateTime( 1900, 1, 1 );
			imieOjcaNotariusza				=	"";
			imieMatkiNotariusza				=	"";
			peselNotariusza					=	"";

			// UG01 to UG06 start with preset Polish wording, so a new record already has this text
			// without any editing.
			uG01							=	"dnia";
			uG02							=	"Urząd";
			uG03							=	"Nr karty kontrolnej 1";
			uG04							=	"INFORMACJA";
			uG05							=	"o należnościach wpłaconych przez płatnika z tytułu opłaty skarbowej";
			uG06							=	"Oświadczam, że powyższa kwota zgodna jest z kwotą wkazaną w prowadzonym rejestrze";

			MailSerwerTyp = MailSerwerType.Internal;
			MailZwrotny = "";
			MailSMTP = "";
			MailPort = 0;
			MailUwierzytenianie = false;
			MailLogin = "";
			MailHaslo = "";

			// With both key fields empty, PrivateKeyInfo returns "<Pusta nazwa> (SN:)" on a new
			// object.
			GiifPulicKeyDir = "";
			PrivateKeySerial = "";
			PrivateKeyName = "";
		}
	}
}
