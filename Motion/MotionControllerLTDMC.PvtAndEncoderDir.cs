/*
 * Forwards PVT table uploads, configuration-file import, configuration error queries and encoder
 * counting direction to Client. Axis numbers are converted with ToAxisIndex, and each boolean
 * result from Client becomes MotionControllerResult.Success or Error. Only the two PVT methods
 * check IsConnected and return NoConnect without calling Client. The other methods call Client
 * whatever the connection state.
 */
using System.Windows;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    #region MotionClientLTDMC运动控制
    public partial class MotionControllerLTDMC : MotionControllerBase
    {
        /// <summary>
        /// PVT单位
        /// </summary>
        public override MotionControllerResult PvtTableUnit(int axis, double[] timelist, double[] poslist, double[] vellist)
        {
            if (!IsConnected)
                return MotionControllerResult.NoConnect;

            // The point count comes only from timelist.Length, so poslist and vellist are expected
            // to hold at least as many entries. A null timelist throws here before Client is
            // reached.
            bool ret = Client.PvtTableUnit(ToAxisIndex(axis), (uint) timelist.Length, timelist, poslist, vellist);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// PVTS单位
        /// </summary>
        public override MotionControllerResult PvtsTableUnit(int axis, double[] timelist, double[] poslist, 
            double velbegin, double velend)
        {
            if (!IsConnected)
                return MotionControllerResult.NoConnect;

            // Unlike PvtTableUnit, speed is not listed per point; only a start and an end velocity
            // are passed alongside the time and position lists.
            bool ret = Client.PvtsTableUnit(ToAxisIndex(axis), (uint) timelist.Length, timelist, poslist, 
                velbegin, velend);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        #region 导入控制器设置
        /// <summary>
        /// 导入控制器设置
        /// </summary>
        /// <param name="path">文件路径</param>
        public override MotionControllerResult ImportSetting_ex(string path)
        {
            //MotionClientLTDMC是包装的异步通信，中断下载，GClose总是需要重连
            //屏蔽判断，允许GClose中断下载后重连

            bool ret = false;

            // Any failure is reduced to Error; no detail about why the download failed is returned
            // to the caller.
            ret = Client.DownloadConfigfile_ex(path);
            if (ret)
                return MotionControllerResult.Success;
            else
                return MotionControllerResult.Error;
        }
        #endregion

        #region 获取配置失败信息
        public override MotionControllerResult GetConfigErrorInfo(ref int axis, ref int liner, ref int type, ref int errorcode)
        {
            bool ret = false;
            // The four arguments are passed by reference, so the caller's variables receive
            // whatever Client writes into them. The returned result only says whether the query
            // call itself succeeded.
            ret = Client.GetConfigErrorInfo(ref axis, ref liner, ref type, ref errorcode);
            if (ret)
                return MotionControllerResult.Success;
            else
                return MotionControllerResult.Error;
        }
        #endregion

        #region 增量编码器反馈计数方向设置
        /// <summary>
        /// axis 轴号
        /// dir 方向，0为编码器增加方向，1为编码器减少方向
        /// </summary>
        public override MotionControllerResult SetEncoderDir(int axis, bool dir)
        {
            bool ret = false;
            // true becomes 1 and false becomes 0, so passing true selects the decreasing count
            // direction described above.
            ret = Client.SetEncoderDir(ToAxisIndex(axis), (ushort)(dir ? 1 : 0));
            if (ret)
                return MotionControllerResult.Success;
            else
                return MotionControllerResult.Error;
        }
        #endregion

        #region 查询增量编码器反馈计数方向
        /// <summary>
        /// axis 轴号
        /// dir 方向，0为编码器增加方向，1为编码器减少方向
        /// </summary>
        public override MotionControllerResult GetEncoderDir(int axis, ref bool dir)
        {
            bool ret = false;
            // dir is handed to Client by reference and receives its reading directly, with no
            // ushort conversion as in SetEncoderDir.
            ret = Client.GetEncoderDir(ToAxisIndex(axis), ref dir);
            if (ret)
                return MotionControllerResult.Success;
            else
                return MotionControllerResult.Error;
        }
        #endregion

    }

    #endregion
}
