/*
 * Runs a local TCP listener that links each accepted connection to an EtherCAT scan channel. Start
 * binds the listener, then starts two pool threads: Listen accepts connections and wraps each one
 * in a client, and StateCheck removes finished clients once a second. Each client runs two pump
 * threads. One passes bytes read from the local socket to SendRemote, and the other writes the
 * output of ReceiveRemote back to the socket. A subclass decides what the remote side is, either
 * the motion controller in the context or a TCP endpoint. Running flags on the server and on each
 * client end the loops, and Stop clears them.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT
{
	public class EtherCATServer
	{
        #region 基础数据
        EtherCATContext _Context = null;
        TcpListener _Tcp = null;

        public string IP { get { return _IP; } }
        string _IP = "127.0.0.1";

        public int Port { get { return _Port; } }
        /// <summary>
        /// Starting port; Start raises it for each failed bind, so after Start it holds the port
        /// actually used.
        /// </summary>
        int _Port = 1111;

        /// <summary>
        /// Address of a card reached over the network: env DMCIDE_ETHERCAT_IP, this machine when unset.
        /// </summary>
        public static string RemoteIP { get { return Environment.GetEnvironmentVariable("DMCIDE_ETHERCAT_IP") ?? "127.0.0.1"; } }

        private EtherCATClientCollection _Clients = new EtherCATClientCollection();
        private bool _IsRunning = false;

        public EtherCATServer(EtherCATContext context)
        {
            _Context = context;
        }

        #endregion

        #region 公开方法

        public bool Start()
        {
            bool ret = false;
            // Up to ten ports are tried. If 1111 and 1112 are busy, the listener binds to 1113. If
            // all ten fail, Start returns false and _Port ends at 1121.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    IPAddress ip = IPAddress.Parse(_IP);
                    _Tcp = new TcpListener(ip, _Port);
                    _Tcp.Start();
                    ret = true;
                }
                catch (System.Exception ex)
                {
                    _Port++;
                    continue;
                }
                break;
            }
            if (!ret)
                return false;

            _IsRunning = true;
            // When Listen returns, the flag is cleared, which also ends StateCheck.
            ThreadPool.QueueUserWorkItem(
                delegate(object o)
                {
                    Listen(); _IsRunning = false;
                }
                );
            ThreadPool.QueueUserWorkItem(
                delegate(object o)
                {
                    StateCheck();
                }
                );
            return true;
        }

        public void Stop()
        {
            // Every client is stopped first, which closes its socket and remote side, before the
            // flag ends the server loops.
            for (int i = 0; i < _Clients.Count; i++)
            {
                EtherCATClientBase client = _Clients[i];
                client.Stop();
            }
            _IsRunning = false;
            // _Tcp is assigned only in Start, so Stop needs Start to have run.
            _Tcp.Stop();
        }

        #endregion

        #region 服务器
        private void Listen()
        {
            while (_IsRunning)
            {
                try
                {
                    // Polling Pending keeps the loop from blocking inside AcceptTcpClient, so it
                    // can notice _IsRunning turning false.
                    if (!_Tcp.Pending())
                        continue;
                    TcpClient client = _Tcp.AcceptTcpClient();

                    EtherCATClientBase newClient = null;
                    // Every accepted connection is bridged to the motion controller; the client is
                    // added even if its Start leaves it not running, and StateCheck removes it
                    // later.
                    newClient = new EtherCATClientPCI(_Context, client);
                    newClient.Start();
                    _Clients.Add(newClient);
                }
                catch (System.Exception ex)
                {
                }
            }
        }

        private void StateCheck()
        {
            while(_IsRunning)
            {
                if (_Clients.Count <= 0)
                {
                    Thread.Sleep(1000);
                    continue;
                }
                // Clients whose pump threads have ended are stopped and removed; i is stepped back
                // so the client that moves into slot i is still checked.
                for (int i = 0; i < _Clients.Count; i++)
                {
                    EtherCATClientBase client = _Clients[i];
                    if (!client.IsRunning)
                    {
                        client.Stop();
                        _Clients.RemoveAt(i);
                        i--;
                    }
                }
                Thread.Sleep(1000);
            }
        }
        #endregion

        #region 客户端

        /// <summary>
        /// Typed, non-generic list of clients used by the server loops.
        /// </summary>
        class EtherCATClientCollection : System.Collections.CollectionBase
        {
            public EtherCATClientBase this[int index]
            {
                get
                {
                    return InnerList[index] as EtherCATClientBase;
                }
            }
            #region 构造函数

            /// <summary>
            /// 初始化客户端集合
            /// </summary>
            public EtherCATClientCollection()
            {
            }

            #endregion

            #region 公开方法

            /// <summary>
            /// 添加客户端
            /// </summary>
            /// <param name="item"></param>
            public void Add(EtherCATClientBase item)
            {
                InnerList.Add(item);
            }

            /// <summary>
            /// 删除客户端
            /// </summary>
            /// <param name="item"></param>
            public void Remove(EtherCATClientBase item)
            {
                InnerList.Remove(item);
            }

            #endregion
        }

        /// <summary>
        /// Pumps bytes in both directions between one accepted socket and a remote side. The base
        /// remote methods all return false, so a subclass must override them for any data to flow.
        /// </summary>
        class EtherCATClientBase
        {
            #region 基础数据

            protected TcpClient LocalClient { get { return _LocalClient; } }
            private TcpClient _LocalClient = null;
            protected NetworkStream LocalStream
            {
                get
                {
                    return _LocalStream;
                }
                set
                {
                    _LocalStream = value;
                }
            }
            private NetworkStream _LocalStream = null;

            /// <summary>
            /// Shared by both pump threads; when either thread clears it, the other stops at its
            /// next loop check.
            /// </summary>
            private bool _IsRunning = false;

            /// <summary>
            /// 构造方法
            /// </summary>
            protected EtherCATClientBase(TcpClient client)
            {
                _LocalClient = client;
            }

            #endregion

            #region 公开属性
            public bool IsRunning
            {
                get { return _IsRunning; }
                protected set { _IsRunning = value; }
            }
            #endregion

            #region 公开方法

            public void Start()
            {
                if (_IsRunning) return;
                _IsRunning = true;
                _LocalStream = _LocalClient.GetStream();
                // If the scan device is not open, the client stays not running after the stream is
                // taken, no pump threads start, and StateCheck later stops it.
                if (ScanDeviceForm._DeviceOpen == false)
                {
                    _IsRunning = false;
                    return;
                }
                _IsRunning = true;
                ThreadPool.QueueUserWorkItem(
                    delegate(object o)
                    {
                        ListenSend(); _IsRunning = false;
                    }
                    );
                ThreadPool.QueueUserWorkItem(
                    delegate(object o)
                    {
                        ListenReceive(); _IsRunning = false;
                    }
                    );

            }

            /// <summary>
            /// Clearing the flag first lets the pump loops end before the socket and remote side
            /// are closed.
            /// </summary>
            public void Stop()
            {
                _IsRunning = false;
                _LocalClient.Close();
                CloseRemote();
            }

            #endregion

            private void ListenSend()
            {
                byte[] buf = new byte[1024];
                bool br = false;
                while (_IsRunning)
                {
                    try
                    {
                        // A read of zero bytes means the local peer closed the connection, which
                        // ends the send pump.
                        int len = _LocalStream.Read(buf, 0, buf.Length);
                        if (len > 0)
                        {
                            // Only the bytes actually read are copied, so SendRemote gets an array
                            // of exactly that length.
                            byte[] data = new byte[len];
                            Array.Copy(buf, data, len);
                            br = SendRemote(data);
                            // A remote write failure ends the send pump, and the flag is cleared
                            // after the loop.
                            if(!br)
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch(System.Exception ex)
                    {
                        _IsRunning = false;
                    }
                }
                _IsRunning = false;
            }

            private void ListenReceive()
            {
                bool br = false;
                while (_IsRunning)
                {
                    try
                    {
                        byte[] data = null;
                        // False means the remote side failed; true with no data means nothing is
                        // waiting yet.
                        br = ReceiveRemote(ref data);
                        if (!br)
                        {
                            break;
                        }
                        if (data != null && data.Length > 0)
                        {
                            _LocalStream.Write(data, 0, data.Length);
                            _LocalStream.Flush();
                        }
                        else
                        {
                            // The short sleep stops an empty remote from spinning the thread at
                            // full speed.
                            Thread.Sleep(1);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        _IsRunning = false;
                    }
                }
                _IsRunning = false;
            }

            protected virtual bool OpenRemote()
            {
                return false;
            }
            protected virtual bool CloseRemote()
            {
                return false;
            }
            protected virtual bool SendRemote(byte[] data)
            {
                return false;
            }
            protected virtual bool ReceiveRemote(ref byte[] data)
            {
                return false;
            }
        }

        /// <summary>
        /// Remote side is a TCP endpoint at RemoteIP, port 6000. The address is read from the
        /// environment when the object is built.
        /// </summary>
        class EtherCATClientTCP : EtherCATClientBase
        {
            TcpClient _RemoteClient = null;
            NetworkStream _RemoteStream = null;

            string _RemoteIP = EtherCATServer.RemoteIP;
            int _RemotePort = 6000;

            public EtherCATClientTCP(TcpClient client) : base(client)
            {
            }

            protected override bool OpenRemote()
            {
                _RemoteClient = new TcpClient();
                // Connect throws if the endpoint cannot be reached, so a failed open comes out as
                // an exception, not as false.
                _RemoteClient.Connect(_RemoteIP, _RemotePort);
                _RemoteStream = _RemoteClient.GetStream();
                return true;
            }

            protected override bool CloseRemote()
            {
                _RemoteClient.Close();
                return true;
            }

            protected override bool SendRemote(byte[] data)
            {
                _RemoteStream.Write(data, 0, data.Length);
                return true;
            }

            protected override bool ReceiveRemote(ref byte[] data)
            {
                try
                {
                    byte[] buf = new byte[1024];
                    // A zero-byte read sets data to null but still returns true, so the receive
                    // pump sleeps and tries again; only an exception returns false.
                    int len = _RemoteStream.Read(buf, 0, buf.Length);
                    if (len > 0)
                    {
                        data = new byte[len];
                        Array.Copy(buf, data, len);
                    }
                    else
                        data = null;
                    return true;
                }
                catch(System.Exception ex)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Remote side is the motion controller in the shared context, which is used through its
        /// EtherCAT scan calls. Each call returns false when no controller is set.
        /// </summary>
        class EtherCATClientPCI : EtherCATClientBase
        {
            EtherCATContext _Context = null;
            public EtherCATClientPCI(EtherCATContext context, TcpClient client) : base(client)
            {
                _Context = context;
            }
            protected override bool OpenRemote()
            {
                Motion.MotionControllerBase mcb = _Context.Motion;
                if (mcb == null) return false;

                // The reads in the loop below run after the scan begins; their data is thrown
                // away.
                mcb.EtherCATBeginScan();
                //为了能够搜索到从站设备，只能进行几次空读操作将0x1234以后的数据读出。
                for (int i = 0; i < 5; i++)
                {
                    byte[] data = new byte[1024];
                    mcb.EtherCATReadScanData(ref data);
                }

                return true;
            }
            protected override bool CloseRemote()
            {
                Motion.MotionControllerBase mcb = _Context.Motion;
                if (mcb == null) return false;

                mcb.EtherCATEndScan();

                return true;
            }
            protected override bool SendRemote(byte[] data)
            {
                Motion.MotionControllerBase mcb = _Context.Motion;
                if (mcb == null) return false;

                Motion.MotionControllerResult mr = mcb.EtherCATWriteScanData(data);
                // Only Success counts as sent; any other result ends the send pump.
                if (mr == Motion.MotionControllerResult.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            protected override bool ReceiveRemote(ref byte[] data)
            {
                Motion.MotionControllerBase mcb = _Context.Motion;
                if (mcb == null) return false;

                // Whatever array the controller leaves in data is what ListenReceive writes back
                // to the socket; null or empty makes it wait and retry.
                Motion.MotionControllerResult mr = mcb.EtherCATReadScanData(ref data);
                if (mr == Motion.MotionControllerResult.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
    }
}
