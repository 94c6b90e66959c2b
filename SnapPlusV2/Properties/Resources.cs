/*
 * Gives typed access to the program icon and three bitmaps embedded in this assembly under the
 * SnapPlusV2.Properties.Resources name. The ResourceManager is created on the first read of
 * ResourceManager and reused after that. Each property looks its object up by name with the
 * Culture override, where a null Culture means the current UI culture.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SnapPlusV2.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx (the program icon and the art the forms show).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal Resources() { }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("SnapPlusV2.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The entry must be stored as an icon or this cast throws InvalidCastException; a name
        /// absent from the resources gives null instead.
        /// </summary>
        internal static Icon SnapPlus => (Icon)ResourceManager.GetObject("SnapPlus", Culture);

        internal static Bitmap _2017_SnapPlus_Logo_Tagline => (Bitmap)ResourceManager.GetObject("_2017_SnapPlus_Logo_Tagline", Culture);

        internal static Bitmap WI_GDDmap => (Bitmap)ResourceManager.GetObject("WI_GDDmap", Culture);

        internal static Bitmap Compass24_on_ => (Bitmap)ResourceManager.GetObject("Compass24_on_", Culture);
    }
}
