/*
 * Tracks where an EtherCAT solution lives on disk and loads or saves its EtherCATConfig there.
 * Load and Save treat the solution path as a directory that holds ethercat.xml and record
 * ethercat.ecc inside it as ProjectPath without writing that file. SaveForExport instead writes a
 * minimal Solution XML file at the given path and puts ethercat.xml in an ethercat subdirectory
 * beside it. Config is set only by New and Load, so one of them must run before Save or
 * SaveForExport.
 */
using System.Xml;
using System.IO;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    public class EtherCATSolution
    {
        private string _SolutionPath = null;
        public string SolutionPath
        {
            get { return _SolutionPath; }
        }

        /// <summary>
        /// Returns the solution path itself, mapping an empty path to null; EtherCATDir returns the
        /// same value.
        /// </summary>
        public string SolutionDir
        {
            get
            {
                if (string.IsNullOrEmpty(this._SolutionPath))
                {
                    return null;
                }
                else
                {
                    return this._SolutionPath;
                }
            }
        }

        public string EtherCATDir
        {
            get
            {
                return this.SolutionDir;
            }
        }

        private EtherCATConfig _Config = null;
        public EtherCATConfig Config
        {
            get { return _Config; }
        }

        private string _ProjectPath = null;
        public string ProjectPath
        {
            get { return _ProjectPath; }
        }

        public EtherCATSolution()
        {
        }

        public static EtherCATSolution New(string path, bool newsubdir)
        {
            EtherCATSolution s = new EtherCATSolution();

            s._Config = new EtherCATConfig();

            s.Save(path, newsubdir);

            return s;
        }

        /// <summary>
        /// Returns false with all state unchanged when the directory does not exist; otherwise the
        /// path becomes the solution path and the config is read from ethercat.xml inside it.
        /// </summary>
        public bool Load(EtherCATContext context, string path)
        {
            if (!Directory.Exists(path))
            {
                return false;
            }

            string slnpath = path;
            this._SolutionPath = slnpath;

            string ecatdir = slnpath;
            string slnfile = Path.Combine(ecatdir, "ethercat.xml");

            this._Config = new EtherCATConfig();
            this._Config.Load(context, slnfile);

            string ecatfile = Path.Combine(ecatdir, "ethercat.ecc");
            _ProjectPath = ecatfile;

            return true;
        }

        /// <summary>
        /// With newsubdir, "C:\x\Plant.sln" becomes "C:\x\Plant\Plant.sln", and that resulting path
        /// is then created as a directory holding ethercat.xml. Always returns true; filesystem
        /// failures surface as exceptions.
        /// </summary>
        public bool Save(string path, bool newsubdir)
        {
            string slnpath = null;

            if (newsubdir)
            {
                // 创建以名称命名的目录
                string slnname = Path.GetFileNameWithoutExtension(path);
                string slndir = Path.GetDirectoryName(path);
                string slnfilename = Path.GetFileName(path);

                string dir = Path.Combine(slndir, slnname);

                // 如果目录不存在创建
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                slnpath = Path.Combine(dir, slnfilename);
            }
            else
            {
                slnpath = path;
            }

            this._SolutionPath = slnpath;

            string ecatdir = slnpath;


            // 如果不存在创建
            if (!Directory.Exists(ecatdir))
            {
                Directory.CreateDirectory(ecatdir);
            }

            string slnfile = Path.Combine(ecatdir, "ethercat.xml");
            this._Config.Save(slnfile);

            string ecatfile = Path.Combine(ecatdir, "ethercat.ecc");
            _ProjectPath = ecatfile;

            return true;
        }

        /// <summary>
        /// Same subdirectory rule as Save, but the path stays a file: "C:\x\Plant.sln" with
        /// newsubdir writes C:\x\Plant\Plant.sln and the config to
        /// C:\x\Plant\ethercat\ethercat.xml. Without newsubdir the root is the path's own folder.
        /// </summary>
        public bool SaveForExport(string path, bool newsubdir)
        {
            string slnpath = null;
            string slnroot = null;

            if (newsubdir)
            {
                // 创建以名称命名的目录
                string slnname = Path.GetFileNameWithoutExtension(path);
                string slndir = Path.GetDirectoryName(path);
                string slnfilename = Path.GetFileName(path);

                slnroot = Path.Combine(slndir, slnname);

                // 如果目录不存在创建
                if (!Directory.Exists(slnroot))
                {
                    Directory.CreateDirectory(slnroot);
                }

                slnpath = Path.Combine(slnroot, slnfilename);
            }
            else
            {
                slnpath = path;
                slnroot = Path.GetDirectoryName(path);
            }

            this._SolutionPath = slnpath;

            // 生成空 项目
            var doc = new XmlDocument();
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Solution></Solution>");
            // Overwrites any existing file at the solution path.
            doc.Save(slnpath);

            string ecatdir = Path.Combine(slnroot, "ethercat");

            // 如果不存在创建
            if (!Directory.Exists(ecatdir))
            {
                Directory.CreateDirectory(ecatdir);
            }

            string slnfile = Path.Combine(ecatdir, "ethercat.xml");
            this._Config.Save(slnfile);

            string ecatfile = Path.Combine(ecatdir, "ethercat.ecc");
            _ProjectPath = ecatfile;

            return true;
        }
    }
}
