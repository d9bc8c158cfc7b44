using System;
using Xunit;

namespace MAESTROportal.Tests
{
    public class KuralTestleri
    {
        // EncDec: sifrelenen metin ayni parolayla geri acilir; baska parola ayni metni vermez.
        [Fact]
        public void EncDecIkiYonlu()
        {
            EncDec ed = new EncDec();
            string sifreli = ed.Encrypt("gizli şifre", Pencere.GENPASS);
            Assert.NotEqual("gizli şifre", sifreli);
            Assert.Equal("gizli şifre", ed.Decrypt(sifreli, Pencere.GENPASS));
            string yanlis;
            try
            {
                yanlis = ed.Decrypt(sifreli, "baska");
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                yanlis = null;
            }
            Assert.NotEqual("gizli şifre", yanlis);
        }

        // StrIsl.SplitByString: cok harfli ayirac, bitisik ayiraclar bos parca verir, ayiracsiz metin tek parca.
        [Fact]
        public void SplitByString()
        {
            StrIsl s = new StrIsl();
            Assert.Equal(new[] { "23.01.2010", "11:00:00.100" }, s.SplitByString("23.01.2010 11:00:00.100", " "));
            Assert.Equal(new[] { "a", "", "b" }, s.SplitByString("a||||b", "||"));
            Assert.Equal(new[] { "tek" }, s.SplitByString("tek", ";"));
            Assert.Equal(new[] { "", "x", "" }, s.SplitByString(";x;", ";"));
        }

        // StrIsl: ReplaceIgnoreCase yeni degerin icindeki aranan metni yeniden aramaz; ExplicitFilter aranan kelimenin
        // her gecisini maskeler, ayraclar arasini acilistan sonraki ilk kapanisa dek siler (ic ice olanin kalan
        // kapanisiyla), acilistan onceki tek bir kapanisi metin sayar, kapanisi olmayan acilisi sona dek siler.
        [Fact]
        public void StrIslDegistirVeFiltrele()
        {
            StrIsl s = new StrIsl();
            System.Threading.Tasks.Task<string> degistir = System.Threading.Tasks.Task.Run(() => s.ReplaceIgnoreCase("Masa ve MASA", "masa", "masalar"));
            Assert.True(degistir.Wait(10000), "ReplaceIgnoreCase bitmedi");
            Assert.Equal("masalar ve masalar", degistir.Result);
            string maskeli = s.ExplicitFilter(false, "ab ab AB", "ab");
            Assert.Equal(8, maskeli.Length);
            Assert.DoesNotContain("ab", maskeli.ToLower());
            Assert.Equal("a>bc", s.FilterMarkupTags(false, "a > b <i>c</i>"));
            Assert.Equal("d", s.FilterMarkupTags(false, "<a<b>c> d<e>"));
            Assert.Equal("x = 1; ", s.FilterComments(false, "x = 1; // son"));
        }
    }
}
