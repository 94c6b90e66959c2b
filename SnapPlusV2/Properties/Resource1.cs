/*
 * Gives typed access to two bitmaps embedded in this assembly under the
 * SnapPlusV2.Properties.Resource1 name, loading them through a ResourceManager that is created on
 * first use and then kept.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SnapPlusV2.Properties
{
    /// <summary>
    /// Strongly typed access to Resource1.resx (the actual/planned marks of the crop year panel).
    /// </summary>
    internal class Resource1
    {
        private static ResourceManager resourceMan;

        internal Resource1() { }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("SnapPlusV2.Properties.Resource1", typeof(Resource1).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Looks the object up by name using Culture; while Culture is null the current UI culture
        /// is used, and a name missing from the resources yields null.
        /// </summary>
        internal static Bitmap Circled_A => (Bitmap)ResourceManager.GetObject("Circled_A", Culture);

        internal static Bitmap Circled_P => (Bitmap)ResourceManager.GetObject("Circled_P", Culture);
    }
}
