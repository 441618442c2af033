// RTEX twin of 003's EtherCATContext: a card's RTEX configuration, kept in config/<card name>/device/rtex/rtex.xml.
using System.IO;
using System.Windows.Forms;
using Evmenex.DMC.IDE.Motion;
using Evmenex.DMC.IDE.RTEX.Env;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.RTEX
{
    public class RTEXContext
    {
        private MotionControllerBase _Motion = null;
        private RTEXConfig _Config = new RTEXConfig();
        private IMainForm _MainForm = null;

        /// <summary>
        /// 获取关联的运动控制器
        /// </summary>
        public MotionControllerBase Motion { get { return _Motion; } }

        /// <summary>
        /// 获取RTEX配置
        /// </summary>
        public RTEXConfig Config { get { return _Config; } }

        /// <summary>
        /// 获取或设置主程序窗体
        /// </summary>
        public IMainForm MainForm { get { return _MainForm; } set { _MainForm = value; } }

        public RTEXContext(MotionControllerBase motion)
        {
            _Motion = motion;
        }

        /// <summary>
        /// Loads the card's rtex.xml; on first run the folder is made and a new configuration saved.
        /// </summary>
        public void InitContext()
        {
            string path = Path.Combine(Application.StartupPath, "config", _Motion.Name, "device", "rtex");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string file = Path.Combine(path, "rtex.xml");
            if (!_Config.Load(this, file))
            {
                _Config.Save(file);
            }
        }
    }
}
