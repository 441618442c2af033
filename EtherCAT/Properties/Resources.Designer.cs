// Strongly typed access to the EtherCAT part's images (resource Evmenex.DMC.IDE.EtherCAT.Properties.Resources, key = property name).
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Evmenex.DMC.IDE.EtherCAT.Properties
{
    /// <summary>
    /// 强类型资源类
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Evmenex.DMC.IDE.EtherCAT.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap A0 { get { return (Bitmap)ResourceManager.GetObject("A0", resourceCulture); } }
        internal static Bitmap CL3_EC { get { return (Bitmap)ResourceManager.GetObject("CL3_EC", resourceCulture); } }
        internal static Bitmap DM3E { get { return (Bitmap)ResourceManager.GetObject("DM3E", resourceCulture); } }
        internal static Bitmap DownloadNormal { get { return (Bitmap)ResourceManager.GetObject("DownloadNormal", resourceCulture); } }
        internal static Bitmap EM02DP_E1 { get { return (Bitmap)ResourceManager.GetObject("EM02DP_E1", resourceCulture); } }
        internal static Bitmap EM06AX_E1 { get { return (Bitmap)ResourceManager.GetObject("EM06AX_E1", resourceCulture); } }
        internal static Bitmap EM06DP_E1 { get { return (Bitmap)ResourceManager.GetObject("EM06DP_E1", resourceCulture); } }
        internal static Bitmap EM32DX_E1 { get { return (Bitmap)ResourceManager.GetObject("EM32DX_E1", resourceCulture); } }
        internal static Bitmap EM64DX_E1 { get { return (Bitmap)ResourceManager.GetObject("EM64DX_E1", resourceCulture); } }
        internal static Bitmap L6E { get { return (Bitmap)ResourceManager.GetObject("L6E", resourceCulture); } }
        internal static Bitmap R2EC { get { return (Bitmap)ResourceManager.GetObject("R2EC", resourceCulture); } }
        internal static Bitmap ReadFileNormal { get { return (Bitmap)ResourceManager.GetObject("ReadFileNormal", resourceCulture); } }
        internal static Bitmap SaveAsNormal { get { return (Bitmap)ResourceManager.GetObject("SaveAsNormal", resourceCulture); } }
        internal static Bitmap SaveNormal { get { return (Bitmap)ResourceManager.GetObject("SaveNormal", resourceCulture); } }
        internal static Bitmap UploadNormal { get { return (Bitmap)ResourceManager.GetObject("UploadNormal", resourceCulture); } }
        internal static Bitmap _08_41_ { get { return (Bitmap)ResourceManager.GetObject("_08_41_", resourceCulture); } }
        internal static Bitmap append { get { return (Bitmap)ResourceManager.GetObject("append", resourceCulture); } }
        internal static Bitmap at { get { return (Bitmap)ResourceManager.GetObject("at", resourceCulture); } }
        internal static Bitmap cart { get { return (Bitmap)ResourceManager.GetObject("cart", resourceCulture); } }
        internal static Bitmap ecat { get { return (Bitmap)ResourceManager.GetObject("ecat", resourceCulture); } }
        internal static Bitmap export { get { return (Bitmap)ResourceManager.GetObject("export", resourceCulture); } }
        internal static Bitmap gaochuang { get { return (Bitmap)ResourceManager.GetObject("gaochuang", resourceCulture); } }
        internal static Bitmap globe { get { return (Bitmap)ResourceManager.GetObject("globe", resourceCulture); } }
        internal static Bitmap huichuan { get { return (Bitmap)ResourceManager.GetObject("huichuan", resourceCulture); } }
        internal static Bitmap insert { get { return (Bitmap)ResourceManager.GetObject("insert", resourceCulture); } }
        internal static Bitmap module { get { return (Bitmap)ResourceManager.GetObject("module", resourceCulture); } }
        internal static Bitmap open { get { return (Bitmap)ResourceManager.GetObject("open", resourceCulture); } }
        internal static Bitmap remove { get { return (Bitmap)ResourceManager.GetObject("remove", resourceCulture); } }
        internal static Bitmap timg { get { return (Bitmap)ResourceManager.GetObject("timg", resourceCulture); } }
    }
}
