/*
 * Discovers motion control cards through the LTDMC driver, builds one controller object per card
 * from its model id, and keeps them in Items. Init is the main path: it opens the board driver,
 * lists the cards, reuses or creates each controller, reads its IO counts and release version,
 * runs the controller's own Init, and finally swaps the new list into Items. Close, Reset and
 * OrigReset mark every known controller disconnected before calling the driver, and EmgStop passes
 * the stop to each controller. ConnectError events from the controllers it creates are re-raised
 * by the manager with the failing controller as sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DY.Core.Util;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// 运动控制器管理
    /// </summary>
    public class MotionControllerManager
    {
        /// <summary>
        /// 是否需要冻结
        /// </summary>
        public bool IsFreeze { get { return _IsFreeze; } set { _IsFreeze = value; } }
        private bool _IsFreeze = false;

        /// <summary>
        /// 所有的运动控制器
        /// </summary>
        public MotionControllerCollection Items { get { return _Items; } }
        /// <summary>
        /// The single list that callers read. Init replaces its whole contents rather than editing
        /// it in place.
        /// </summary>
        private MotionControllerCollection _Items = new MotionControllerCollection();


        /// <summary>
        /// 在当前控制器更改
        /// </summary>
        public event EventHandler CurrentMotionChanged;
        /// <summary>
        /// 在当前控制器更改
        /// </summary> 
        protected void OnCurrentMotionChanged()
        {
            if (CurrentMotionChanged != null)
            {
                // Raised with the manager as sender and null EventArgs; no controller is passed.
                CurrentMotionChanged(this, null);
            }
        }

        /// <summary>
        /// 在状态更改
        /// </summary>
        public event EventHandler ConnectStateChanged;
        /// <summary>
        /// 在状态更改
        /// </summary> 
        protected void OnConnectStateChanged(MotionControllerBase motion)
        {
            if (ConnectStateChanged != null)
            {
                // Unlike the other events, the sender is the controller itself, and the args carry
                // it again.
                ConnectStateChanged(motion, new MotionControllerEventArgs(motion));
            }
        }

        /// <summary>
        /// 在连接错误
        /// </summary>
        public event EventHandler ConnectError;
        /// <summary>
        /// 在连接错误
        /// </summary>
        protected void OnConnectError(MotionControllerBase motion)
        {
            if (ConnectError != null)
            {
                // The sender is the controller that failed; the args are null.
                ConnectError(motion, null);
            }
        }

        internal MotionControllerManager()
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Controllers are gathered here and moved into Items only at the end, so Items never
            // holds a partly built list while detection runs.
            List<MotionControllerBase> tempitems = new List<MotionControllerBase>();
            bool res = false;

            // If the driver fails to initialise, no card is queried and the else branch adds a
            // single stand-alone controller instead.
            res = MotionClientLTDMC.BoardInit();
            if (res)
            {
                int controllercount = 0;
                uint[] cardnumberliist = null;
                ushort[] modelliist = null;
                // When listing fails, tempitems stays empty, so Init ends with Items cleared.
                bool getok = MotionClientLTDMC.GetCardList(ref controllercount, ref cardnumberliist, ref modelliist);
                if (getok)
                {
                    //设置超时
                    for (int i = 0; i < controllercount; i++)
                    {
                        // The model id comes from the first array that GetCardList fills and the
                        // card number from the second. Only the low 20 bits of the id are kept:
                        // for example, 0x111016 & 0xFFFFF gives 0x11016, which selects
                        // MotionControllerDMCE1016.
                        int modelid = (int)cardnumberliist[i];
                        modelid = modelid & 0xFFFFF;
                        int cardNo = modelliist[i];
                        // A controller already in Items for this model and card is reused with its
                        // current state; only a missing one goes through the switch below.
                        MotionControllerBase motion = Items.GetItem(modelid, cardNo);

                        try
                        {
                            // Sets the driver timeout for the card to 10000 and logs the return
                            // code, flagged as an error when non-zero. Any exception here is
                            // caught and ignored, and the card is still processed.
                            short timeoutRes = LTDMC.dmc_set_timeout((ushort)cardNo, 10000);
                            MotionControllerContext.OutputMessage(string.Format("dmc_set_timeout( {0},{1} ) = {2}",
                                cardNo, 10000, timeoutRes),
                                timeoutRes == 0 ? false : true);
                        }
                        catch (Exception)
                        {
                        }

                        if (motion == null)
                        {
                            //新增的控制器类型
                            int linerNum = 0;

                            switch (modelid)
                            {
                                case (int)MotionControllerBoardId.DMC3400:
                                    motion = new MotionControllerDMC3400(cardNo);
                                    break;
                                case (int)MotionControllerBoardId.DMC3410:
                                    motion = new MotionControllerDMC3410(cardNo);
                                    break;
                                case (int)MotionControllerBoardId.DMC3600:
                                    motion = new MotionControllerDMC3600(cardNo);
                                    break;
                                case (int)MotionControllerBoardId.DMC3800:
                                    motion = new MotionControllerDMC3800(cardNo);
                                    break;

                                case (int)MotionControllerBoardId.DMC3C00:
                                    motion = new MotionControllerDMC3C00(cardNo);
                                    break;

                                case (int)MotionControllerBoardId.DMC5400:
                                    motion = new MotionControllerDMC5400(cardNo);
                                    // For the DMC5x00 family, the coordinate count set by the
                                    // constructor is replaced by the number GetLinerNum reports.
                                    // Because linerNum starts at 0, a call that leaves it
                                    // untouched sets 0.
                                    motion.GetLinerNum(ref linerNum);
                                    motion.LinerFeature.CoordinateNum = linerNum;
                                    break;

                                case (int)MotionControllerBoardId.DMC5600:
                                    motion = new MotionControllerDMC5600(cardNo);
                                    motion.GetLinerNum(ref linerNum);
                                    motion.LinerFeature.CoordinateNum = linerNum;
                                    break;
                                case (int)MotionControllerBoardId.DMC5800:
                                    motion = new MotionControllerDMC5800(cardNo);
                                    motion.GetLinerNum(ref linerNum);
                                    motion.LinerFeature.CoordinateNum = linerNum;
                                    break;
                                case (int)MotionControllerBoardId.DMC5C00:
                                    motion = new MotionControllerDMC5C00(cardNo);
                                    motion.GetLinerNum(ref linerNum);
                                    motion.LinerFeature.CoordinateNum = linerNum;
                                    break;

                                case (int)MotionControllerBoardId.DMC5410:
                                    motion = new MotionControllerDMC5410(cardNo);
                                    motion.GetLinerNum(ref linerNum);
                                    motion.LinerFeature.CoordinateNum = linerNum;
                                    break;
                                case (int)MotionControllerBoardId.DMC5610:
                                    motion = new MotionControllerDMC5610(cardNo);
                                    motion.GetLinerNum(ref linerNum);
                                    motion.LinerFeature.CoordinateNum = linerNum;
                                    break;
                                case (int)MotionControllerBoardId.DMC5810:
                                    motion = new MotionControllerDMC5810(cardNo);
                                    motion.GetLinerNum(ref linerNum);
                                    motion.LinerFeature.CoordinateNum = linerNum;
                                    break;
                                case (int)MotionControllerBoardId.DMC5C10:
                                    motion = new MotionControllerDMC5C10(cardNo);
                                    motion.GetLinerNum(ref linerNum);
                                    motion.LinerFeature.CoordinateNum = linerNum;
                                    break;

                                //DMCE1016
                                case 0x11016:
                                    motion = new MotionControllerDMCE1016(cardNo);
                                    break;
                                case 0x11032:
                                    motion = new MotionControllerDMCE1016(cardNo);
                                    break;
                                case 0x11164:
                                    motion = new MotionControllerDMCE1164(cardNo);
                                    break;
                                //DMCE3032
                                case 0x3016:
                                // 0x3016 and 0x3032 share one case and, like 0x13032, build a
                                // DMCE3032.
                                case 0x3032:
                                    motion = new MotionControllerDMCE3032(cardNo);
                                    break;
                                case 0x13032:
                                    motion = new MotionControllerDMCE3032(cardNo);
                                    break;
                                case 0x13064:
                                    motion = new MotionControllerDMCE3064(cardNo);
                                    break;
                                case 0x13164:
                                    motion = new MotionControllerDMCE3164(cardNo);
                                    break;
                                //DMCE5032
                                case 0x15032:
                                    motion = new MotionControllerDMCE5032(cardNo);
                                    break;
                                case 0x15064:
                                    motion = new MotionControllerDMCE5064(cardNo);
                                    break;
                                case 0x15164:
                                    motion = new MotionControllerDMCE5164(cardNo);
                                    break;
                                case 0x15264:
                                    motion = new MotionControllerDMCE5264(cardNo);
                                    break;
                                //其它
                                case 0x5016:
                                    motion = new MotionControllerDMCE5016(cardNo);
                                    break;
                                case 0x8801:
                                    motion = new MotionControllerDMC8801(cardNo);
                                    break;

                                case 0x23032:
                                    motion = new MotionControllerDMCR3032(cardNo);
                                    break;
                                case 0x25032:
                                    motion = new MotionControllerDMCR5032(cardNo);
                                    break;
                                // Any other id gets a generic controller whose ModelId is the
                                // masked id and whose name is the translated prefix plus the id in
                                // hex with at least four digits. For example, 0x123 becomes "0123"
                                // and 0x12345 stays "12345".
                                default:
                                    motion = new MotionControllerDMCUnkown(cardNo);
                                    motion.ControllerFeature.ModelId = (int)modelid;
                                    motion.ControllerFeature.ModelName = string.Format(AppGlobal.GetTransText("未知:{0}"),
                                        modelid.ToString("X4"));
                                    break;
                            }

                            if (motion != null)
                            {
                                // Only newly built controllers are subscribed here; reused
                                // controllers are not subscribed again.
                                motion.ConnectError += new EventHandler(motion_ConnectError);
                            }

                        }

                        if (motion != null)
                        {
                            motion.IsConnected = true;
                            int busInNum = 0;
                            int busOutNum = 0;
                            int inNum = 0;
                            int outNum = 0;
                            MotionControllerResult res1 = MotionControllerResult.NoSupport;
                            //读IO数
                            res1 = motion.BusGetIONum(ref busInNum,  ref busOutNum);
                            // Local IO counts are read only after the bus IO query succeeds. The
                            // bus counts themselves are not used further, and on any failure the
                            // constructor's IO figures stay.
                            if (res1 == MotionControllerResult.Success)
                            {
                                res1 = motion.GetIONum(ref inNum ,  ref outNum  );
                                if (res1 == MotionControllerResult.Success)
                                {
                                    int _in = inNum;
                                    int _out = outNum;
                                    // Negative counts are ignored, so a card reporting -1 keeps
                                    // the constructor values; 0 is accepted and overwrites both
                                    // the total and the local count.
                                    if (_in >= 0)
                                    {
                                        motion.IOFeature.InNum = _in;
                                        motion.IOFeature.LocalIOInNum = _in;
                                    }
                                    if (_out >= 0)
                                    {
                                        motion.IOFeature.OutNum = _out;
                                        motion.IOFeature.LocalIOOutNum = _out;
                                    }
                                }

                            }

                            //读系列
                            //考虑到DMC5C00采购集成了数控系统，把系列显示改为左边一个字母
                            string dversion = "";
                            res1 = motion.GetReleaseVersion(ref dversion);
                            if (res1==MotionControllerResult.Success)
                            {
                                // Only a release version starting with "D" or "N" renames the
                                // model: its first three characters replace the first three of
                                // ModelName. For example, version "Nxy1" with name "DMC5400" gives
                                // "Nxy5400".
                                if (dversion.StartsWith("D") || dversion.StartsWith("N"))
                                {
                                    string sr = dversion.Substring(0, 3);
                                    string sr1 = motion.ControllerFeature.ModelName.Substring(3, motion.ControllerFeature.ModelName.Length-3 );
                                    motion.ControllerFeature.ModelName = sr + sr1;
                                }
                            }

                            //初始化：功能，数据，界面
                            motion.Init();
                            tempitems.Add(motion);
                        }
                    }
                }
                else
                {
                    //找不到卡
                }
            }
            else
            {
                //用于设计模式的控制器
                MotionControllerBase motion = new MotionControllerDMCDefault(0);

                // Without a working driver, the list gets a single DMCE5032 on card 0. It is
                // subscribed, marked connected and initialised like a detected card, but its IO
                // counts and version are not read.
                motion = new MotionControllerDMCE5032(0);
                if (motion != null)
                {
                    motion.ConnectError += new EventHandler(motion_ConnectError);
                    motion.IsConnected = true;
                    motion.Init();
                    tempitems.Add(motion);
                }
            }

            //加入集合
            _Items.Clear();
            // Controllers from an earlier Init that were not found again drop out here, since the
            // old contents are cleared before the new list is added.
            _Items.Add(tempitems);

            if (AppUtil.CheckRunInVS())
            {
                if (_Items.Count <= 0)
                {
                }
            }
        }

        private void motion_ConnectError(object sender, EventArgs e)
        {
            // Forwards the failing controller as the sender; a sender that is not a
            // MotionControllerBase arrives as null.
            OnConnectError(sender as MotionControllerBase);
        }



        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Every controller is marked disconnected before the driver closes. The close result
            // is logged and flagged as an error when non-zero, and the controllers stay in Items.
            for (int i = 0; i < _Items.Count; i++)
            {
                _Items[i].IsConnected = false;
            }
            short res = LTDMC.dmc_board_close();
            MotionControllerContext.OutputMessage(string.Format("dmc_board_close()={0}", res), res == 0 ? false : true);
        }

        /// <summary>
        /// 重置
        /// </summary> 
        public void Reset()
        {
            // Same order as Close but calls the board reset; Items is kept, so a later Init can
            // reuse these controllers.
            for (int i = 0; i < _Items.Count; i++)
            {
                _Items[i].IsConnected = false;
            }
            short res = LTDMC.dmc_board_reset();
            MotionControllerContext.OutputMessage(string.Format("dmc_board_reset()={0}", res), res == 0 ? false : true);
        }


        /// <summary>
        /// 硬重置，导致程序出现异常
        /// </summary> 
        public void OrigReset()
        {
            // Marks all controllers disconnected, then calls the original reset with 0 and logs
            // its code the same way as Close.
            for (int i = 0; i < _Items.Count; i++)
            {
                _Items[i].IsConnected = false;
            }
            short res = LTDMC.dmc_original_reset(0);
            MotionControllerContext.OutputMessage(string.Format("dmc_original_reset()={0}", res), res == 0 ? false : true);
        }

        /// <summary>
        /// 设置当前控制器
        /// </summary>
        public void SetCurrentMotion()
        {
            // Stores nothing; it only raises CurrentMotionChanged.
            OnCurrentMotionChanged();
        }

        public void EmgStop()
        {
            // Sends the emergency stop to each controller in list order, whether or not
            // IsConnected is set.
            for (int i = 0; i < _Items.Count; i++)
            {
                _Items[i].EmgStop();
            }
        }
    }


    /// <summary>
    /// 运动控制器的事件
    /// </summary>
    public class MotionControllerEventArgs : EventArgs
    {
        /// <summary>
        /// 运动控制器
        /// </summary>
        public MotionControllerBase Motion { get { return _Motion; } }
        private MotionControllerBase _Motion = null;


        /// <summary>
        /// 实例化一个运动控制器的事件
        /// </summary>
        public MotionControllerEventArgs(MotionControllerBase motion)
        {
            // Stores the controller reference as given; null is accepted.
            _Motion = motion;
        }
    }
}
