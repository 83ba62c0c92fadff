/*
 * Holds seven monetary amounts as doubles. Each sits in a private field behind a plain get/set
 * property with no checks, so any value, negative ones included, is stored as given, and all start
 * at zero.
 */
namespace FENLETEC.Classes
{
	public sealed class BalanceData
	{
		/// <summary>
		/// The float literal 0.00f widens exactly to the double 0.0, so no rounding enters the
		/// starting value.
		/// </summary>
		private double spadek = 0.00f;//podatek od spadków i darowizn
		public double PodatekOdSpadkowIDarowizn
		{
			get { return spadek; }
			set { spadek = value; }
		}

		private double cywilny = 0.00f;//podatek od czynności cywilnoprawnych
		public double PodatekOdCzynnosciCywilnoPrawnych
		{
			get { return cywilny; }
			set { cywilny = value; }
		}

		private double skarbowa = 0.00f;//opłata skarbowa
		public double OplataSkarbowa
		{
			get { return skarbowa; }
			set { skarbowa = value; }
		}

		private double sadowa = 0.00f;//opłata sądowa
		public double OplataSadowa
		{
			get { return sadowa; }
			set { sadowa = value; }
		}

		private double ksiega = 0.00f;//opłaty za druk księgi wieczystej
		public double OplataZaDrukKsiegiWieczystej
		{
			get { return ksiega; }
			set { ksiega = value; }
		}

		private double wynagrodzenie = 0.00f;//wynagrodzenie notariusza
		public double WynagrodzenieNotariusza
		{
			get { return wynagrodzenie; }
			set { wynagrodzenie = value; }
		}

		private double podatek = 0.00f;//podatek VAT
		public double PodatekVAT
		{
			get { return podatek; }
			set { podatek = value; }
		}

		/// <summary>
		/// Sets every field to zero again, the same values the field initializers already gave.
		/// </summary>
		public BalanceData()
		{
			spadek = 0.00f;
			cywilny = 0.00f;
			skarbowa = 0.00f;
			sadowa = 0.00f;
			ksiega = 0.00f;
			wynagrodzenie = 0.00f;
			podatek = 0.00f;
		}
	}
}
