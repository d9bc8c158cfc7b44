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
    }
}
