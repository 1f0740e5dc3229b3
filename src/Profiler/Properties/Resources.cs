using System.Drawing;

namespace Profiler.Properties
{
    /// <summary>
    /// The program's images, embedded from Profiler/Resources. Close and CloseAct are blank
    /// 13 x 13 placeholders: the art is missing.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Close
        {
            get { return load("Close.png"); }
        }

        internal static Bitmap CloseAct
        {
            get { return load("CloseAct.png"); }
        }

        private static Bitmap load(string aName)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Profiler.Resources." + aName));
        }
    }
}
