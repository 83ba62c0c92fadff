/*
 * NUnit tests that run TATokens.Tokenize on short sentences and check which tokens come out merged
 * and with which kind. Each test sets the text and tokenizes it. It then either counts tokens of
 * one kind and compares their text in order, or reads the token at index 3, where the number lands
 * because each text starts with a space, a word and a space.
 */
using NUnit.Framework;

namespace FENLETEC.Classes.TextTools {
  [TestFixture]
  public class TATokensTest {
    /// <summary>
    /// Nothing to prepare; each test creates its own TATokens.
    /// </summary>
    [SetUp]
    protected void SetUp() {
    }

    [Test]
    public void LiczbaNaturalna() {
      TATokens tokens = new TATokens();

      // Expected numbers: "123456" alone, "123 126" joined over a space and "123.123" joined over
      // a dot, all still LiczbaNaturalna.
      tokens.Text = " df 123456 dfdf 123 126 dfdf 123.123 dkoko df ";
      tokens.Tokenize();

      int liczbaNaturalna = 0;
      for (int i = 0; i < tokens.Count; i++) {
        if (tokens[i].Rodzaj == TERodzajEnum.LiczbaNaturalna) {
          liczbaNaturalna++;
          // Matches are compared with the expected text in list order; an extra match is caught
          // only by the final count.
          switch (liczbaNaturalna) {
            case 1:
              Assert.IsTrue(tokens[i].Text == "123456");
              break;
            case 2:
              Assert.IsTrue(tokens[i].Text == "123 126");
              break;
            case 3:
              Assert.IsTrue(tokens[i].Text == "123.123");
              break;
          }
        }
      }

      Assert.AreEqual(liczbaNaturalna, 3);
    }

    [Test]
    public void LiczbaProcent() {
      TATokens tokens = new TATokens();

      // "5133%" takes the direct percent branch; "123,2%" first becomes a real number through the
      // comma merge and then absorbs the sign.
      tokens.Text = " df 5133% 123,2% dkoko df ";
      tokens.Tokenize();

      int liczba = 0;
      for (int i = 0; i < tokens.Count; i++) {
        if (tokens[i].Rodzaj == TERodzajEnum.LiczbaProcent) {
          liczba++;
          switch (liczba) {
            case 1:
              Assert.IsTrue(tokens[i].Text == "5133%");
              break;
            case 2:
              Assert.IsTrue(tokens[i].Text == "123,2%");
              break;
          }
        }
      }

      Assert.AreEqual(liczba, 2);
    }

    [Test]
    public void LiczbaObszar() {
      // One instance is reused; Tokenize clears the list before rebuilding, so earlier results do
      // not carry into later checks.
      TATokens tokens = new TATokens();

      // Wersja z odstępami i m2
      tokens.Text = " df 123 254,5 m2 df df ";
      tokens.Tokenize();
      Assert.IsTrue(tokens.Count > 3);
      Assert.IsTrue(tokens[3].Rodzaj == TERodzajEnum.LiczbaObszar);
      Assert.IsTrue(tokens[3].Text == "123 254,5 m2");

      // Wersja z odstępami i m2
      tokens.Text = " df 123.254,5 m2 df df ";
      tokens.Tokenize();
      Assert.IsTrue(tokens.Count > 3);
      Assert.IsTrue(tokens[3].Rodzaj == TERodzajEnum.LiczbaObszar);
      Assert.IsTrue(tokens[3].Text == "123.254,5 m2");

      // Wersja z odstępami i m2
      tokens.Text = " df 1235 m2 df df ";
      tokens.Tokenize();
      Assert.IsTrue(tokens.Count > 3);
      Assert.IsTrue(tokens[3].Rodzaj == TERodzajEnum.LiczbaObszar);
      Assert.IsTrue(tokens[3].Text == "1235 m2");

      // Wersja z odstępami i m2
      tokens.Text = " df 123 254,5m2 df df ";
      // With no space before the unit, "m2" is not absorbed, so no token may have the area kind.
      tokens.Tokenize();
      Assert.IsTrue(tokens.Count > 3);
      for (int i = 0; i < tokens.Count; i++) {
        Assert.IsFalse(tokens[i].Rodzaj == TERodzajEnum.LiczbaObszar);
      }

      // Wersja z odstępami i cm2
      tokens.Text = " df 123 254,5 cm2 df df ";
      tokens.Tokenize();
      Assert.IsTrue(tokens.Count > 3);
      Assert.IsTrue(tokens[3].Rodzaj == TERodzajEnum.LiczbaObszar);
      Assert.IsTrue(tokens[3].Text == "123 254,5 cm2");

      // Wersja z odstępami i cm2
      tokens.Text = " df 123.254,5 cm2 df df ";
      tokens.Tokenize();
      Assert.IsTrue(tokens.Count > 3);
      Assert.IsTrue(tokens[3].Rodzaj == TERodzajEnum.LiczbaObszar);
      Assert.IsTrue(tokens[3].Text == "123.254,5 cm2");

      // Wersja z odstępami i cm2
      tokens.Text = " df 1235 cm2 df df ";
      tokens.Tokenize();
      Assert.IsTrue(tokens.Count > 3);
      Assert.IsTrue(tokens[3].Rodzaj == TERodzajEnum.LiczbaObszar);
      Assert.IsTrue(tokens[3].Text == "1235 cm2");

      // Wersja z odstępami i cm2
      tokens.Text = " df 123 254,5cm2 df df ";
      tokens.Tokenize();
      Assert.IsTrue(tokens.Count > 3);
      for (int i = 0; i < tokens.Count; i++) {
        Assert.IsFalse(tokens[i].Rodzaj == TERodzajEnum.LiczbaObszar);
      }
    }

  }
}
