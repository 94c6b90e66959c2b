using System.Drawing;

namespace SnapPlus.UI.ControlLibrary.Properties
{
    /// <summary>
    /// The button images of the controls. The artwork is not available, so each is a blank
    /// (transparent) 16 x 16 placeholder.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap searchIconSmallImage;
        private static Bitmap openfolderHSImage;
        private static Bitmap openFileImage;

        private static Bitmap Blank()
        {
            Bitmap image = new Bitmap(16, 16);
            image.MakeTransparent();
            return image;
        }

        internal static Bitmap searchIconSmall
        {
            get { return searchIconSmallImage ?? (searchIconSmallImage = Blank()); }
        }

        internal static Bitmap openfolderHS
        {
            get { return openfolderHSImage ?? (openfolderHSImage = Blank()); }
        }

        internal static Bitmap OpenFile
        {
            get { return openFileImage ?? (openFileImage = Blank()); }
        }
    }
}
