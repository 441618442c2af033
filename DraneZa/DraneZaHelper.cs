using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace DraneZa
{
    /// <summary>
    /// <para>Lib: DraneZa</para>
    /// <para>Crdate: 14.06.2010</para>
    /// <para>Chdate: 16.02.2017</para>
    /// </summary>
    public class DraneZaHelper
    {
        public static Stream GetEmbeddedResourceStream(string sectionName, string resourceName)
        {
            // For example, section "Icons" and "flag.png" give "DraneZa.Icons.flag.png". The
            // result is null when no such resource exists.
            var name = "DraneZa." + sectionName + "." + resourceName;

            return Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
        }

        public static BitmapImage GetBitmapImage(string imageName)
        {
            // Returns null for an empty name or a missing icon instead of throwing.
            if (string.IsNullOrEmpty(imageName))
                return null;

            var stream = GetEmbeddedResourceStream("Icons", imageName);

            if (stream == null)
                return null;

            var bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = GetEmbeddedResourceStream("Icons", imageName);
            bi.EndInit();

            return bi;
        }

        public static string[] GetEmbeddedResourceNames()
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceNames();
        }
    }
}
