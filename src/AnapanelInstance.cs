/*
 * Holds one shared Anapanel reference in a static field that is written through a set-only
 * property and read through a get-only property; it is null until set.
 */
namespace MAESTROportal
{
    static class AnapanelInstance
    {
        private static Anapanel anapanelInstance;

        public static Anapanel AnapanelInstanceSet
        {
            set
            {
                anapanelInstance = value;
            }
        }

        public static Anapanel AnapanelInstanceGet
        {
            get
            {
                return anapanelInstance;
            }
        }

    }
}
