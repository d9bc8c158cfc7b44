/*
 * Gives the form's images as Bitmaps read from PNG resources in the assembly, each loaded on every
 * property access.
 */
namespace MAESTROportal.Properties
{
    using System.Drawing;

    // Anapanel'in resimleri: Properties klasorundeki PNG dosyalari derlemeye gomulu kaynak olarak girer.
    internal class Resources
    {
        /// <summary>
        /// The manifest name is "MAESTROportal.Properties." plus the name plus ".png"; a missing
        /// resource gives a null stream, and the Bitmap constructor then throws.
        /// </summary>
        private static Bitmap RESIMYUKLE(string resimadi)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("MAESTROportal.Properties." + resimadi + ".png"));
        }

        /// <summary>
        /// Each get creates a new Bitmap, so the caller owns and disposes it.
        /// </summary>
        internal static Bitmap waves1
        {
            get { return RESIMYUKLE("waves1"); }
        }

        internal static Bitmap waves2
        {
            get { return RESIMYUKLE("waves2"); }
        }

        internal static Bitmap waves3
        {
            get { return RESIMYUKLE("waves3"); }
        }

        internal static Bitmap waves4
        {
            get { return RESIMYUKLE("waves4"); }
        }

        internal static Bitmap elektra
        {
            get { return RESIMYUKLE("elektra"); }
        }

        internal static Bitmap panoramalogo
        {
            get { return RESIMYUKLE("panoramalogo"); }
        }
    }
}
