// Stands in for the motion-control card driver: the simulated card behind the LTDMC members (no hardware, no P/Invoke).
// Cards: env LTDMC_SIM_CARDS="id=type;id=type" (type hex, 0x optional); input word per card: LTDMC_SIM_INPUTS="id=word".
// EtherCAT bus slaves per card: LTDMC_SIM_SLAVES="id=vendor:product:rev,...;id=..." (numbers hex with 0x or decimal; none when unset).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

public static partial class LTDMC
{
    const short Err = 9;
    static readonly object L = new object();
    static readonly Stopwatch W = Stopwatch.StartNew();
    static readonly Dictionary<ushort, Card> Known = new Dictionary<ushort, Card>();
    static Dictionary<ushort, Card> Cards = new Dictionary<ushort, Card>();
    static ushort Dbg;

    sealed class Ax
    {
        public int M, Rm;
        public double F, T, V, T0, D, Eo;
        public bool Homed, On;

        /// <summary>
        /// Position is a straight ramp from F to T over D ms (mode 1) or a constant speed V in
        /// units per second (mode 2), with no acceleration or deceleration phase, whereas a real
        /// card shapes each move with its speed profile; for example, F 0, T 100 and D 200 give 50
        /// at 100 ms after T0.
        /// </summary>
        public double Pos(double t) => M == 1 ? F + (T - F) * (D <= 0 ? 1 : Math.Min(1, Math.Max(0, (t - T0) / D))) : M == 2 ? F + V * (t - T0) / 1000 : F;
        public double Vel(double t) => M == 1 && t < T0 + D ? (T - F) * 1000 / D : M == 2 ? V : 0;
        public bool Done(double t) => M == 0 || M == 1 && t >= T0 + D;
        public void Stop(double t) { F = T = Pos(t); M = 0; }
        public void Go(double to, double t0, double d, int rm) { F = Pos(t0); T = to; T0 = t0; D = d; M = 1; Rm = rm; }
        public void Run(double v, double t, int rm) { F = Pos(t); V = v; T0 = t; M = 2; Rm = rm; }
        public void Shift(double d) { F += d; T += d; Eo -= d; }
    }

    sealed class Sg
    {
        public double[] T;
        public double D;
        public int Mk;
        public Action A;
    }

    sealed class Crd
    {
        public ushort[] Ax = new ushort[0];
        public double[] Last = new double[0];
        public readonly List<Sg> Q = new List<Sg>();
        public Sg Cur;
        public int St = 4, Mk;
        public double T0;
        public bool Open, Run;
    }

    sealed class Card
    {
        public uint Type, In;
        public string Sn;
        public List<ushort> Tr;
        public readonly List<byte> TrB = new List<byte>();
        public double TrT;
        public readonly Dictionary<string, object[]> S = new Dictionary<string, object[]>();
        public readonly Dictionary<string, uint> Out = new Dictionary<string, uint>();
        public readonly Dictionary<int, byte[]> F = new Dictionary<int, byte[]>();
        public string Rq = "";
        public readonly Dictionary<int, Ax> A = new Dictionary<int, Ax>();
        public readonly Dictionary<int, Crd> N = new Dictionary<int, Crd>();

        public Card(ushort id, uint type) { Type = type; Sn = $"SIM{Model:X5}-{id:D2}"; }
        public uint Model => Type & 0xFFFFF;
        public bool Bus => Model > 0xFFFF || (Model >> 8 & 0xF) == 0;
        public int Axes => Bus ? (int)((Model >> 4 & 0xF) * 10 + (Model & 0xF)) : (int)(Model >> 8 & 0xF);
        public Ax this[int a] => A.TryGetValue(a, out var x) ? x : A[a] = new Ax();
        public Crd Co(int n) => N.TryGetValue(n, out var x) ? x : N[n] = new Crd();
    }

    sealed class R
    {
        public readonly short E;
        readonly object[] v;
        int i;

        public R(short e, object[] v) { E = e; this.v = v; }
        public R To<T>(ref T x)
        {
            if (E == 0) x = v != null && i < v.Length && v[i] is IConvertible ? (T)Convert.ChangeType(v[i], typeof(T)) : default(T);
            i++;
            return this;
        }
        public static implicit operator short(R r) => r.E;
    }

    /// <summary>
    /// Cards come only from LTDMC_SIM_CARDS, not from installed hardware as on a real card. A card
    /// whose type is unchanged keeps its simulated axes, settings and files across calls, and the
    /// number of listed cards is returned.
    /// </summary>
    static short Init()
    {
        lock (L)
        {
            var ins = Parse("LTDMC_SIM_INPUTS");
            Cards = new Dictionary<ushort, Card>();
            foreach (var p in Parse("LTDMC_SIM_CARDS").OrderBy(p => p.Key))
            {
                if (!Known.TryGetValue(p.Key, out var k) || k.Type != p.Value) Known[p.Key] = k = new Card(p.Key, p.Value);
                k.In = ins.TryGetValue(p.Key, out var w) ? w : 0;
                Cards[p.Key] = k;
            }
            return (short)Cards.Count;
        }
    }

    static Dictionary<ushort, uint> Parse(string env)
    {
        var r = new Dictionary<ushort, uint>();
        foreach (var kv in (Environment.GetEnvironmentVariable(env) ?? "").Split(';').Select(s => s.Split('=')))
        {
            var h = kv.Length == 2 ? kv[1].Trim() : "";
            if (h.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) h = h.Substring(2);
            if (ushort.TryParse(kv[0].Trim(), out var id) && uint.TryParse(h, NumberStyles.HexNumber, null, out var v)) r[id] = v;
        }
        return r;
    }

    // Looks the card up (caller holds L) and brings its simulated time forward.
    static bool K(ushort c, out Card k, out double t)
    {
        t = 0;
        if (!Cards.TryGetValue(c, out k)) return false;
        t = W.Elapsed.TotalMilliseconds;
        if (k.Tr != null)
        {
            for (double dt = Math.Max(50, k.Bus ? Cyc(k, 1) : (k.Model & 0xF0FF) == 0x5010 ? 500 : 250) / 1000.0; k.TrT <= t && k.TrB.Count < 8 << 20; k.TrT += dt)
            {
                foreach (var e in k.Tr)
                {
                    var x = k[e & 0x7FFF];
                    k.TrB.AddRange(BitConverter.GetBytes((float)(x.Pos(k.TrT) + ((e & 0x8000) != 0 ? x.Eo : 0))));
                    k.TrB.AddRange(BitConverter.GetBytes((float)x.Vel(k.TrT)));
                }
            }
        }
        foreach (var n in k.N.Values) Step(k, n, t);
        return true;
    }

    static short Ok(ushort c) { lock (L) return K(c, out _, out _) ? (short)0 : Err; }
    static short B(bool b) => (short)(b ? 1 : 0);
    static double[] D(int[] v) => Array.ConvertAll(v, x => (double)x);

    static short Do(ushort c, Action<Card, double> f)
    {
        lock (L)
        {
            if (!K(c, out var k, out var t)) return Err;
            try { f(k, t); return 0; }
            catch (Exception) { return 1; }
        }
    }

    static T V<T>(ushort c, T d, Func<Card, double, T> f) { lock (L) return K(c, out var k, out var t) ? f(k, t) : d; }

    static short Q<T>(ushort c, Func<Card, double, T> f, out T v)
    {
        lock (L)
        {
            v = default(T);
            if (!K(c, out var k, out var t)) return Err;
            v = f(k, t);
            return 0;
        }
    }

    static short Set(ushort c, string n, object i, params object[] v) => Do(c, (k, t) => k.S[n + ":" + i] = v);
    static R Get(ushort c, string n, object i = null, params object[] d) { lock (L) return K(c, out var k, out _) ? new R(0, k.S.TryGetValue(n + ":" + i, out var v) ? v : d) : new R(Err, null); }
    static short Inc(ushort c, string n, object i) => Do(c, (k, t) => k.S[n + ":" + i] = new object[] { Num(k, n + ":" + i, 0) + 1 });
    static double Num(Card k, string key, int i) => k.S.TryGetValue(key, out var v) && i < v.Length && v[i] is IConvertible ? Convert.ToDouble(v[i]) : 0;
    static double Eq(Card k, int a) => Num(k, "equiv:" + a, 0) is var e && e > 0 ? e : 1;
    static double Cyc(Card k, int p) => k.S.ContainsKey("cyc:" + p) ? Num(k, "cyc:" + p, 0) : k.Bus ? 1000 : 250;
    static double Vm(Card k, string key, double alt) => Num(k, key, 1) is var v && v > 0 ? v : alt > 0 ? alt : 1000;
    static double AxV(Card k, int a) => Vm(k, "profile_unit:" + a, Num(k, "profile:" + a, 1) / Eq(k, a));
    // Move time in ms: distance / speed, capped so the simulated card never keeps the program waiting long.
    static double Dur(double dist, double v, double cap) => dist <= 0 ? 0 : Math.Min(cap, dist / v * 1000);

    static short Move(ushort c, ushort a, double dist, ushort abs, bool pul, int rm = 1) => Do(c, (k, t) =>
    {
        var x = k[a];
        double p = x.Pos(t), to = (pul ? dist / Eq(k, a) : dist) + (abs == 1 ? 0 : x.M == 1 ? x.T : p);
        x.Go(to, t, Dur(Math.Abs(to - p), AxV(k, a), 500), rm);
    });

    static short Spd(ushort c, ushort a, double v, bool pul) => Do(c, (k, t) =>
    {
        var x = k[a];
        v = Math.Abs(pul ? v / Eq(k, a) : v);
        if (x.M == 2) x.Run(x.V < 0 ? -v : v, t, x.Rm);
        else if (!x.Done(t) && v > 0) x.Go(x.T, t, Dur(Math.Abs(x.T - x.Pos(t)), v, 500), x.Rm);
    });

    static void Stop(Card k, int a, double t)
    {
        var x = k[a];
        if (!x.Done(t) && x.Rm == 3) x.Homed = false;
        x.Stop(t);
        foreach (var n in k.N.Values) if (n.St < 2 && n.Ax.Contains((ushort)a)) StopN(k, n, t);
    }

    static void StopN(Card k, Crd n, double t)
    {
        n.Q.Clear();
        n.Cur = null;
        n.St = 2;
        n.Run = false;
        foreach (var a in n.Ax) k[a].Stop(t);
    }

    static void Halt(Card k, double t)
    {
        foreach (var a in k.A.Keys.ToList()) Stop(k, a, t);
        foreach (var n in k.N.Values) StopN(k, n, t);
    }

    static bool Idle(Card k, int a, double t) => k[a].Done(t) && !k.N.Values.Any(n => n.St == 0 && n.Ax.Contains((ushort)a));
    static bool CrdDone(Card k, int n, double t) => k.Co(n) is var m && m.St > 1 && m.Ax.All(a => k[a].Done(t));

    static double[] Targets(double[] from, ushort[] all, ushort cnt, ushort[] list, double[] tgt, ushort abs, Func<int, double> scale)
    {
        var to = (double[])from.Clone();
        for (int j = 0; j < cnt && j < list.Length && j < tgt.Length; j++)
        {
            int i = Array.IndexOf(all, list[j]);
            if (i >= 0) to[i] = (abs == 1 ? 0 : from[i]) + tgt[j] / scale(list[j]);
        }
        return to;
    }

    static double Dist(double[] p, double[] q) => Math.Sqrt(p.Select((v, i) => (q[i] - v) * (q[i] - v)).Sum());

    // Single coordinated move (line, arc, rectangle): every axis goes to its end point over one shared time.
    static short Line(ushort c, ushort n, ushort cnt, ushort[] list, double[] tgt, ushort abs, bool pul = false) => Do(c, (k, t) =>
    {
        var m = k.Co(n);
        m.Ax = list.Take(cnt).ToArray();
        var from = m.Ax.Select(a => k[a].Pos(t)).ToArray();
        var to = Targets(from, m.Ax, cnt, list, tgt, abs, a => pul ? Eq(k, a) : 1);
        double d = Dur(Dist(from, to), Vm(k, "vector_profile_unit:" + n, Num(k, "vector_profile_multicoor:" + n, 1)), 500);
        for (int i = 0; i < m.Ax.Length; i++) k[m.Ax[i]].Go(to[i], t, d, 9);
    });

    static short Seg(ushort c, ushort n, ushort cnt, ushort[] list, double[] tgt, ushort abs, int mk)
    {
        lock (L)
        {
            if (!K(c, out var k, out var t)) return Err;
            var m = k.Co(n);
            if (!m.Open) return 1;
            var to = Targets(m.Last, m.Ax, cnt, list, tgt, abs, a => 1);
            var s = new Sg { T = to, D = Dur(Dist(m.Last, to), Vm(k, "conti_profile_unit:" + n, 0), 100), Mk = mk };
            m.Last = to;
            return Push(m, s, t);
        }
    }

    static short Act(ushort c, ushort n, int mk, double ms, Action<Card> f)
    {
        lock (L)
        {
            if (!K(c, out var k, out var t)) return Err;
            var m = k.Co(n);
            return m.Open ? Push(m, new Sg { D = Math.Max(0, Math.Min(ms, 500)), Mk = mk, A = f == null ? null : (Action)(() => f(k)) }, t) : (short)1;
        }
    }

    static short Push(Crd m, Sg s, double t)
    {
        m.Q.Add(s);
        if (m.St == 2 && m.Run)
        {
            m.St = 0;
            m.T0 = t;
        }
        return 0;
    }

    // Runs the interpolation buffer: segments play back to back; an empty buffer after start ends stopped (2).
    static void Step(Card k, Crd m, double t)
    {
        while (m.St == 0)
        {
            if (m.Cur == null)
            {
                if (m.Q.Count == 0)
                {
                    m.St = 2;
                    break;
                }
                m.Cur = m.Q[0];
                m.Q.RemoveAt(0);
                m.Mk = m.Cur.Mk;
                m.Cur.A?.Invoke();
                if (m.Cur.T != null) for (int i = 0; i < m.Ax.Length; i++) k[m.Ax[i]].Go(m.Cur.T[i], m.T0, m.Cur.D, 10);
            }
            if (t < m.T0 + m.Cur.D) break;
            m.T0 += m.Cur.D;
            m.Cur = null;
        }
    }

    static void Open(Card k, ushort n, ushort cnt, ushort[] list, double t)
    {
        var m = k.Co(n);
        StopN(k, m, t);
        m.Ax = list.Take(cnt).ToArray();
        m.Last = m.Ax.Select(a => k[a].Pos(t)).ToArray();
        m.St = 3;
        m.Open = true;
    }

    static void Start(Card k, Crd m, double t)
    {
        if (m.St == 0) return;
        m.St = 0;
        m.T0 = t;
        m.Run = true;
        Step(k, m, t);
    }

    static void Pause(Card k, Crd m, double t)
    {
        if (m.St != 0) return;
        if (m.Cur != null)
        {
            m.Cur.D = Math.Max(0, m.T0 + m.Cur.D - t);
            m.Cur.A = null;
            m.Q.Insert(0, m.Cur);
            m.Cur = null;
        }
        foreach (var a in m.Ax) k[a].Stop(t);
        m.St = 1;
    }

    // PVT/PTT/PTS tables: the axis later moves by the last table position over the last table time (seconds).
    static short Tbl(ushort c, ushort a, uint cnt, double[] time, double[] pos, bool pul) =>
        Do(c, (k, t) => k.S["tbl:" + a] = cnt == 0 ? new object[] { 0.0, 0.0 } : new object[] { pos[cnt - 1] / (pul ? Eq(k, a) : 1), time[cnt - 1] });

    /// <summary>
    /// Each axis moves straight to its last table position and ignores the points and velocities
    /// between, unlike a real card, which passes through every table point. The duration is capped
    /// at 500 ms.
    /// </summary>
    static short PvtMove(ushort c, ushort cnt, ushort[] list) => Do(c, (k, t) =>
    {
        foreach (var a in list.Take(cnt)) k[a].Go(k[a].Pos(t) + Num(k, "tbl:" + a, 0), t, Math.Min(Num(k, "tbl:" + a, 1) * 1000, 500), 6);
    });

    /// <summary>
    /// Homing here is a plain move to position 0 that marks the axis homed at once, so no home
    /// signal or homing mode settings take part; a real card searches for its home signal. Stop
    /// clears Homed again only if this move is still running.
    /// </summary>
    static short Home(ushort c, ushort a) => Do(c, (k, t) =>
    {
        var x = k[a];
        x.Go(0, t, Dur(Math.Abs(x.Pos(t)), Vm(k, "home_profile_unit:" + a, AxV(k, a)), 500), 3);
        x.Homed = true;
    });

    static void Enable(Card k, int a, bool on)
    {
        foreach (var i in a == 255 ? Enumerable.Range(0, k.Axes) : new[] { a }) k[i].On = on;
    }

    static uint Port(Card k, string key) => k.Out.TryGetValue(key, out var v) ? v : 0;
    static ushort Bit(Card k, string g, int b) => (ushort)(Port(k, g + ":" + b / 32) >> b % 32 & 1);
    static void SBit(Card k, string g, int b, bool on)
    {
        var key = g + ":" + b / 32;
        k.Out[key] = on ? Port(k, key) | 1u << b % 32 : Port(k, key) & ~(1u << b % 32);
    }
    static short WBit(ushort c, string g, int b, int on) => Do(c, (k, t) => SBit(k, g, b, on != 0));
    static short RBit(ushort c, string g, int b) => V(c, (short)0, (k, t) => (short)Bit(k, g, b));
    static short WPort(ushort c, string g, int p, uint v) => Do(c, (k, t) => k.Out[g + ":" + p] = v);
    static uint RPort(ushort c, string g, int p) => V(c, 0u, (k, t) => Port(k, g + ":" + p));
    /// <summary>
    /// Inputs are the fixed word taken from LTDMC_SIM_INPUTS at Init, and bits 32 and above read 0;
    /// a real card reports its live input lines.
    /// </summary>
    static short In(ushort c, int b) => V(c, (short)0, (k, t) => (short)(b < 32 ? k.In >> b & 1 : 0));

    // Memory files by type number; type 100 is the axis trace recorded since dmc_trace_start.
    static byte[] Mem(Card k, int type) => type == 100 ? k.TrB.ToArray() : k.F.TryGetValue(type, out var v) ? v : new byte[0];
    static short Upload(ushort c, byte[] buf, uint len, ushort type, out uint size) => Q(c, (k, t) =>
    {
        var s = Mem(k, type);
        int n = (int)Math.Min(Math.Min(len, (uint)buf.Length), (uint)s.Length);
        Array.Copy(s, buf, n);
        if (type == 202) k.F[202] = s.Skip(n).ToArray();
        return (uint)n;
    }, out size);

    // Type 202 carries the EtherCAT engine's scan line protocol (relayed by the program): each request line
    // downloaded queues its answer lines and "END" for upload. "INFO n", "SCAN" (one "SLAVE vendor product rev"
    // per LTDMC_SIM_SLAVES entry), anything else (e.g. "MODULES a") answers nothing.
    static void MemIn(ushort c, Card k, byte[] a, ushort type)
    {
        if (type != 202)
        {
            k.F[type] = a;
            return;
        }
        k.Rq += System.Text.Encoding.ASCII.GetString(a);
        for (int i; (i = k.Rq.IndexOf('\n')) >= 0; k.Rq = k.Rq.Substring(i + 1))
        {
            var w = k.Rq.Substring(0, i).Trim().Split(' ');
            var r = w[0] == "INFO" ? "VERSION 3.0.0.0\nSTATE 1\n" : w[0] != "SCAN" ? "" : string.Concat(Slaves(c).Select(e => "SLAVE " + e.Replace(':', ' ') + "\n"));
            k.F[202] = Mem(k, 202).Concat(System.Text.Encoding.ASCII.GetBytes(r + "END\n")).ToArray();
        }
    }

    // The card's LTDMC_SIM_SLAVES entries ("vendor:product:rev"), in bus order.
    static string[] Slaves(ushort c) => (Environment.GetEnvironmentVariable("LTDMC_SIM_SLAVES") ?? "").Split(';').Select(p => p.Split('='))
        .Where(p => p.Length == 2 && ushort.TryParse(p[0].Trim(), out var id) && id == c)
        .SelectMany(p => p[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)).Select(e => e.Trim()).ToArray();

    // nmc_start_connect: one bus slave record of 12 words per slave that fits in the buffer: slave id (its index), vendor,
    // product, revision, serial (0) as low/high words, then station address (1001 on) and alias (0).
    static ushort Connect(ushort c, ushort[] b)
    {
        var s = Slaves(c);
        int n = Math.Min(s.Length, b.Length / 12);
        for (int i = 0; i < n; i++)
        {
            var v = s[i].Split(':').Select(x => x.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? uint.Parse(x.Substring(2), NumberStyles.HexNumber) : uint.Parse(x));
            Buffer.BlockCopy(new[] { (uint)i }.Concat(v.Take(3)).Concat(new[] { 0u, 1001u + (uint)i }).ToArray(), 0, b, i * 24, 24);
        }
        return (ushort)n;
    }

    static short FileOk(ushort c, string path) => System.IO.File.Exists(path) ? Ok(c) : (short)1;

    static int Put(string s, byte[] buf)
    {
        var b = System.Text.Encoding.UTF8.GetBytes(s);
        int n = Math.Min(b.Length, buf.Length);
        Array.Copy(b, buf, n);
        return n;
    }
}
