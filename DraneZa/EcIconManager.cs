/*
 * Caches bitmap images by name, loading each one through DraneZaHelper.GetBitmapImage on first
 * request. Every '@' in a name is replaced with '.' before lookup, so "icon@png" and "icon.png"
 * share one entry.
 */
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace DraneZa
{
    public class EcIconManager
    {
        private static EcIconManager _instance;
        public static EcIconManager Instance
        {
            get
            {
                return _instance ?? (_instance = new EcIconManager());
            }
        }

        private EcIconManager()
        {
            IconCache = new Dictionary<string, BitmapImage>();
        }

        private Dictionary<string, BitmapImage> IconCache { get; set; }

        public BitmapImage this[string name]
        {
            get
            {
                if (IconCache != null)
                {
                    name = name.Replace('@', '.');

                    if (!IconCache.ContainsKey(name))
                    {
                        IconCache.Add(name, DraneZaHelper.GetBitmapImage(name));
                    }

                    // A null image that was stored earlier is loaded again here, so a failed load
                    // is retried on the next request.
                    return IconCache[name] ?? (IconCache[name] = DraneZaHelper.GetBitmapImage(name));
                }
                return DraneZaHelper.GetBitmapImage(name);
            }
        }
    }
}
