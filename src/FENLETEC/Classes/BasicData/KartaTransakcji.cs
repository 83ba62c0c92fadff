/*
 * Gathers a transaction card record with its notarial act, its person and three client lists, and
 * turns them into batches of database queries. Save and Delete run nothing themselves: each
 * collects Queries from the parts in a fixed order and hands the list back to the caller. Create
 * reads a card by id and rebuilds the parts. It loads the client lists with the same role codes 0,
 * 1 and 2 that Save writes them with.
 */
using System;
using System.Data;


using FENLETEC.DataBase;
using FENLETEC.DB;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
	public sealed class KartaTransakcji
	{
		private FENLETEC.Classes.DataBase.KartaTransakcji dane;

		private CzynnoscRepertorium czynnosc;

		private ListaKlientowArchiwum podmioty;

		private ListaKlientowArchiwum podmiotyWImieniu;

		private ListaKlientowArchiwum beneficjenci;

		private FENLETEC.Classes.DataBase.OsobaGIIF osoba;


		public FENLETEC.Classes.DataBase.KartaTransakcji Dane
		{
			get
			{
				return dane;
			}
			set
			{
				dane = value;
			}
		}

		public CzynnoscRepertorium Czynnosc
		{
			get
			{
				return czynnosc;
			}
			set
			{
				czynnosc = value;
			}
		}

		public ListaKlientowArchiwum Podmioty
		{
			get
			{
				return podmioty;
			}
			set
			{
				podmioty = value;
			}
		}

		public ListaKlientowArchiwum PodmiotyWImieniu
		{
			get
			{
				return podmiotyWImieniu;
			}
			set
			{
				podmiotyWImieniu = value;
			}
		}

		public ListaKlientowArchiwum Beneficjenci
		{
			get
			{
				return beneficjenci;
			}
			set
			{
				beneficjenci = value;
			}
		}

		public FENLETEC.Classes.DataBase.OsobaGIIF Osoba
		{
			get
			{
				return osoba;
			}
			set
			{
				osoba = value;
			}
		}


		/// <summary>
		/// Every part starts as a fresh empty object, so the properties are non-null until a caller
		/// or Create overwrites them.
		/// </summary>
		public KartaTransakcji():this(new FENLETEC.Classes.DataBase.KartaTransakcji(), new FENLETEC.Classes.BasicData.CzynnoscRepertorium(), new ListaKlientowArchiwum(), new ListaKlientowArchiwum(), new ListaKlientowArchiwum(), new FENLETEC.Classes.DataBase.OsobaGIIF())
		{
		}


		public KartaTransakcji(FENLETEC.Classes.DataBase.KartaTransakcji dane, CzynnoscRepertorium czynnosc, ListaKlientowArchiwum podmioty, ListaKlientowArchiwum podmiotyWImieniu, ListaKlientowArchiwum beneficjenci, FENLETEC.Classes.DataBase.OsobaGIIF osoba)
		{
			this.dane=dane;
			this.czynnosc=czynnosc;
			this.podmioty=podmioty;
			this.podmiotyWImieniu=podmiotyWImieniu;
			this.beneficjenci=beneficjenci;
			this.osoba=osoba;
		}


		public Queries Save(DataBase.OstatnieId last)
		{
			try
			{
				Queries l=new Queries();
				// The card's person id is taken from Osoba before anything is saved, so replacing
				// Osoba changes which person the stored card points to.
				Dane.IdOsoby=Osoba.IdOsoby;
				// Checks whether the current IdKarty already exists in Karta_transakcji; when no
				// row matches, IdKarty is reset to 0.
				DataTable t=BD.SExQueryDT("SELECT id_karty FROM Karta_transakcji WHERE id_karty='"+Dane.IdKarty+"'");
				if (t.Rows.Count>0)
					Dane.IdKarty=Convert.ToInt64(t.Rows[0]["id_karty"].ToString());
				else
					Dane.IdKarty=0;

				// Only id 0 together with Status 0 takes the Dane.Save(last, true) path. Any other
				// case, such as an existing id or a non-zero Status, loads the notary card data
				// for the registration date and service provider, passes it into Dane.Save and
				// then calls karta.Save(), whose result is not added to the list.
				if (Dane.IdKarty==0 && Dane.Status==0)
					l.AddRange(Dane.Save(last, true));
				else
				{
					DaneKartyNotariusza karta=new DaneKartyNotariusza();
					karta.Load(Dane.DataRejestracjiTransakcji, Czynnosc.Uslugodawca.IdUslugodawcy);
					l.AddRange(Dane.Save(last, karta));
					karta.Save();
				}


				// The lists are saved after Dane, so they use IdKarty as it stands after
				// Dane.Save; the last argument is the role code 0, 1 or 2, matching Create.
				l.AddRange(podmioty.GIIFSave(last, Dane.IdKarty, 0));
				l.AddRange(podmiotyWImieniu.GIIFSave(last, Dane.IdKarty, 1));
				l.AddRange(beneficjenci.GIIFSave(last, Dane.IdKarty, 2));
				return l;
			}
			catch (Exception e)
			{
				throw e;
			}
		}


		public Queries Delete()
		{
			Queries l=new Queries();
			try
			{
				l.AddRange(Dane.Delete());

				// An empty list adds no delete queries.
				if (podmioty.Count!=0)
					l.AddRange(podmioty.GIIFDelete(Dane.IdKarty));
				if (podmiotyWImieniu.Count!=0)
					l.AddRange(podmiotyWImieniu.GIIFDelete(Dane.IdKarty));
				if (beneficjenci.Count!=0)
					l.AddRange(beneficjenci.GIIFDelete(Dane.IdKarty));
				return l;
			}
			catch (Exception e)
			{
				throw e;
			}
		}


		public static KartaTransakcji Create(long id)
		{
			try
			{
				KartaTransakcji k=new KartaTransakcji();

				k.Dane=FENLETEC.Classes.DataBase.KartaTransakcji.Create(id);
				// A zero IdCzynnosci or IdOsoby keeps the blank object from the parameterless
				// constructor in place of a loaded one.
				if (k.Dane.IdCzynnosci!=0)
					k.Czynnosc=CzynnoscRepertorium.Create(k.Dane.IdCzynnosci);
				if (k.Dane.IdOsoby!=0)
					k.Osoba=FENLETEC.Classes.DataBase.OsobaGIIF.Create(k.Dane.IdOsoby);

				k.Podmioty=ListaKlientowArchiwum.GIIFCreate(k.dane.IdKarty, 0);
				k.PodmiotyWImieniu=ListaKlientowArchiwum.GIIFCreate(k.dane.IdKarty, 1);
				k.Beneficjenci=ListaKlientowArchiwum.GIIFCreate(k.dane.IdKarty, 2);
				return k;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
