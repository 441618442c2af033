/*
 * Supplies the engine's GDI hook: Init installs one EcGdi as EcBaseGdi.Current unless one is
 * already set, and EncodeImage turns image bytes into PNG bytes with magenta and one further fixed
 * colour made transparent.
 */
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;

using EcCore;
using EcEniEngine;

namespace Evmenex.DMC.IDE.EtherCAT
{
    public class EcGdi : EcEniEngine.EcBaseGdi
    {
        // Static:
        new public static void Init()
        {
            if (EcEniEngine.EcBaseGdi.Current != null)
                return;

            EcEniEngine.EcBaseGdi.Current = new EcGdi();
        }

        public override byte[] EncodeImage(byte[] imageData)
        {
            Bitmap b = new Bitmap(new MemoryStream(imageData));

            MemoryStream updata = new MemoryStream();

            b.MakeTransparent(Color.Magenta);

            b.MakeTransparent(Color.FromArgb(4,2,4));

            b.Save(updata, ImageFormat.Png);

            return updata.ToArray();
        }
    }
}
