using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Evmenex.DMC.IDE.Motion.Properties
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

        /// <summary>
        /// 资源管理器
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Evmenex.DMC.IDE.Motion.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 资源区域性
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// DMC3800 外观
        /// </summary>
        internal static Bitmap DMC3800
        {
            get
            {
                object obj = ResourceManager.GetObject("DMC3800", resourceCulture);
                return (Bitmap)obj;
            }
        }

        /// <summary>
        /// DMC-E3016 外观
        /// </summary>
        internal static Bitmap DMCE3016
        {
            get
            {
                object obj = ResourceManager.GetObject("DMCE3016", resourceCulture);
                return (Bitmap)obj;
            }
        }
    }
}
