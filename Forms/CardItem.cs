/*
 * Holds the per-card state for one motion controller: its CardConfig, an optional EtherCAT and/or
 * RTEX context, a TraceConfiguration, and the list of FormTypes enabled for the card. The
 * constructor does all setup, but only when the controller is not flagged unknown. It loads the
 * config by controller name, then starts the protocol contexts the controller's feature flags ask
 * for, then fills fuctionTypes from config\<Name>\functions.xml under the startup folder, creating
 * a default file first if none exists. Save writes the config back and rewrites functions.xml from
 * whatever fuctionTypes holds at that moment, so callers change the persisted function set by
 * editing the list before saving.
 */
namespace Evmenex.DMC.IDE.Forms {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using DY.Core.Util;
    using Evmenex.DMC.IDE.EtherCAT;
    using Evmenex.DMC.IDE.Motion;
    using Evmenex.DMC.IDE.RTEX;
    using Evmenex.DMC.IDE.Util;
    
    
    /// <summary>
    /// For an unknown controller only Motion is set; every other property stays null and
    /// fuctionTypes stays empty, so callers must check for null.
    /// </summary>
    public class CardItem {
        
        private Evmenex.DMC.IDE.Forms.CardConfig _Config = null;
        
        private Evmenex.DMC.IDE.Motion.MotionControllerBase _Motion = null;
        
        private Evmenex.DMC.IDE.EtherCAT.EtherCATContext _EtherCATContext = null;
        
        private Evmenex.DMC.IDE.RTEX.RTEXContext _RTEXContext = null;
        
        private Evmenex.DMC.IDE.Forms.TraceConfiguration _TraceConfiguration = null;
        
        /// <summary>
        /// The FormTypes enabled for this card, in the fixed order LoadFucton checks them rather
        /// than the order in the file. It is public and mutable, and SaveFucton persists its
        /// current contents.
        /// </summary>
        public System.Collections.Generic.List<Evmenex.DMC.IDE.Forms.MainForm.FormTypes> fuctionTypes = new List<MainForm.FormTypes>();
        
        /// <summary>
        /// motion must not be null: IsUnkown is read before any null check, so the later "_Motion
        /// != null" tests are always true when they run.
        /// </summary>
        public CardItem(Evmenex.DMC.IDE.Motion.MotionControllerBase motion) {
            this._Motion = motion;
            if ((this._Motion.IsUnkown != true)) {
                this._Config = Evmenex.DMC.IDE.Forms.CardConfig.LoadByName(this._Motion.Name);
                this._TraceConfiguration = new Evmenex.DMC.IDE.Forms.TraceConfiguration();
                // MainForm is assigned before InitAppInstance and InitContext so the context is
                // wired to the form when it initialises. If both features are enabled, both an
                // EtherCAT and an RTEX context are created.
                if (((this._Motion != null) 
                            && this._Motion.EtherCATFeature.Enabled)) {
                    this._EtherCATContext = new EtherCATContext(this._Motion);
                    this._EtherCATContext.MainForm = FormContext.MainForm;
                    this._EtherCATContext.InitAppInstance();
                    this._EtherCATContext.InitContext();
                }
                if (((this._Motion != null) 
                            && this._Motion.RTEXFeature.Enabled)) {
                    this._RTEXContext = new RTEXContext(this._Motion);
                    this._RTEXContext.MainForm = FormContext.MainForm;
                    this._RTEXContext.InitContext();
                }
                // Loading the function list comes after the contexts are set up. It creates
                // functions.xml with defaults when the file is missing.
                this.InitFuction();
                // When AppUtil.CheckRunInVS() returns true and the controller has neither feature
                // enabled, an EtherCAT context is still created, with the same setup sequence as
                // above.
                if (AppUtil.CheckRunInVS()) {
                    if ((((this._Motion != null) 
                                && (this._Motion.RTEXFeature.Enabled == false)) 
                                && (this._Motion.EtherCATFeature.Enabled == false))) {
                        this._EtherCATContext = new EtherCATContext(this._Motion);
                        this._EtherCATContext.MainForm = FormContext.MainForm;
                        this._EtherCATContext.InitAppInstance();
                        this._EtherCATContext.InitContext();
                    }
                }
            }
        }
        
        public Evmenex.DMC.IDE.Forms.CardConfig Config {
            get {
                return this._Config;
            }
        }
        
        public Evmenex.DMC.IDE.Motion.MotionControllerBase Motion {
            get {
                return this._Motion;
            }
        }
        
        /// <summary>
        /// Settable, so code outside this class can replace or clear the EtherCAT context after
        /// construction.
        /// </summary>
        public Evmenex.DMC.IDE.EtherCAT.EtherCATContext EtherCATContext {
            get {
                return this._EtherCATContext;
            }
            set {
                this._EtherCATContext = value;
            }
        }
        
        public Evmenex.DMC.IDE.RTEX.RTEXContext RTEXContext {
            get {
                return this._RTEXContext;
            }
        }
        
        public Evmenex.DMC.IDE.Forms.TraceConfiguration TraceConfiguration {
            get {
                return this._TraceConfiguration;
            }
            set {
                this._TraceConfiguration = value;
            }
        }
        
        /// <summary>
        /// Does nothing for an unknown controller or when LoadByName gave no config. functions.xml
        /// is only rewritten together with the config, never on its own.
        /// </summary>
        public void Save() {
            if ((this._Motion.IsUnkown != true)) {
                if ((this._Config != null)) {
                    this._Config.SaveByName(this._Motion.Name);
                    this.SaveFucton();
                }
            }
        }
        
        /// <summary>
        /// Clears the list first so that calling it again reloads instead of appending duplicates.
        /// For a controller named "X" the file is &lt;StartupPath&gt;\config\X\functions.xml. The
        /// config\X folder must already exist, or writing the default file throws.
        /// </summary>
        public void InitFuction() {
            this.fuctionTypes.Clear();
            string path = Path.Combine(Application.StartupPath, string.Format("config\\{0}\\functions.xml", this._Motion.Name));
            if (File.Exists(path) != true) {
                this.NewFuctions(path);
            }
            this.LoadFucton(path);
        }
        
        /// <summary>
        /// Writes a FUNCTIONS root with one element per known function. Only IOLocal is 1, so a
        /// freshly created file loads as a list holding just IOLocal. It always returns true;
        /// failures come out as exceptions from XmlDocument.Save.
        /// </summary>
        public bool NewFuctions(string path) {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><FUNCTIONS></FUNCTIONS>");
            XmlNode rootNode = xmldoc.SelectSingleNode("/FUNCTIONS");
            XmlHelper.WriteXmlNodeValue(rootNode, "IOLocal", 1);
            XmlHelper.WriteXmlNodeValue(rootNode, "IOIn", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "IOOut", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "CAN", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "Handwheel", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "PVT", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "Comp", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "Comp2D", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "CompH", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "CompH2D", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "HomeLatch", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "LTC", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "SoftLTC", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "PWM", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "AD", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "DA", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "EncoderEx", 0);
            XmlHelper.WriteXmlNodeValue(rootNode, "EzLatch", 0);
            xmldoc.Save(path);
            return true;
        }
        
        /// <summary>
        /// Appends to fuctionTypes without clearing it, so it relies on InitFuction having cleared
        /// the list beforehand. Each element is read with a default of 0: a missing element
        /// disables that function, and any value above 0 enables it (for example, 2 counts the same
        /// as 1). If the FUNCTIONS root is absent, nothing is added and it still returns true.
        /// </summary>
        public bool LoadFucton(string path) {
            int ctlflag = 0;
            XmlDocument xmldoc = new XmlDocument();
            // With no XmlResolver, Load does not fetch external DTDs or entities referenced by the
            // file.
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);
            XmlNode node = xmldoc.SelectSingleNode("/FUNCTIONS");
            if ((node != null)) {
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "IOLocal", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.IOLocal);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "IOIn", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.IOIn);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "IOOut", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.IOOut);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "CAN", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.CAN);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "Handwheel", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.Handwheel);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "PVT", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.PVT);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "Comp", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.Comp);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "Comp2D", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.Comp2D);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "CompH", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.CompH);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "CompH2D", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.CompH2D);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "HomeLatch", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.HomeLatch);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "LTC", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.LTC);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "SoftLTC", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.SoftLTC);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "PWM", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.PWM);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "AD", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.AD);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "DA", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.DA);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "EncoderEx", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.EncoderEx);
                }
                ctlflag = XmlHelper.ReadXmlNodeValue(node, "EzLatch", 0);
                if ((ctlflag > 0)) {
                    this.fuctionTypes.Add(MainForm.FormTypes.EzLatch);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Builds a new document instead of editing the existing file, so the file ends up holding
        /// exactly the current list. Enabled functions are written as 1 and disabled ones are left
        /// out rather than written as 0. This reloads the same way, because LoadFucton reads a
        /// missing element as 0.
        /// </summary>
        public bool SaveFucton() {
            string path = Path.Combine(Application.StartupPath, string.Format("config\\{0}\\functions.xml", this._Motion.Name));
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><FUNCTIONS></FUNCTIONS>");
            XmlNode rootNode = xmldoc.SelectSingleNode("/FUNCTIONS");
            for (int i = 0; (i < this.fuctionTypes.Count); i = (i + 1)) {
                this.writeFuctionXml(rootNode, this.fuctionTypes[i]);
            }
            xmldoc.Save(path);
            return true;
        }
        
        /// <summary>
        /// Writes a single element set to 1 for the given type. The element names must match the
        /// ones LoadFucton reads, or the setting is lost on reload. A FormTypes value not listed
        /// here writes nothing, so it cannot be persisted. The order of the checks does not matter,
        /// because at most one matches per call.
        /// </summary>
        public void writeFuctionXml(XmlNode node, MainForm.FormTypes types) {
            if ((MainForm.FormTypes.IOLocal == types)) {
                XmlHelper.WriteXmlNodeValue(node, "IOLocal", 1);
            }
            if ((MainForm.FormTypes.IOIn == types)) {
                XmlHelper.WriteXmlNodeValue(node, "IOIn", 1);
            }
            if ((MainForm.FormTypes.IOOut == types)) {
                XmlHelper.WriteXmlNodeValue(node, "IOOut", 1);
            }
            if ((MainForm.FormTypes.CAN == types)) {
                XmlHelper.WriteXmlNodeValue(node, "CAN", 1);
            }
            if ((MainForm.FormTypes.Handwheel == types)) {
                XmlHelper.WriteXmlNodeValue(node, "Handwheel", 1);
            }
            if ((MainForm.FormTypes.PVT == types)) {
                XmlHelper.WriteXmlNodeValue(node, "PVT", 1);
            }
            if ((MainForm.FormTypes.Comp == types)) {
                XmlHelper.WriteXmlNodeValue(node, "Comp", 1);
            }
            if ((MainForm.FormTypes.Comp2D == types)) {
                XmlHelper.WriteXmlNodeValue(node, "Comp2D", 1);
            }
            if ((MainForm.FormTypes.CompH == types)) {
                XmlHelper.WriteXmlNodeValue(node, "CompH", 1);
            }
            if ((MainForm.FormTypes.CompH2D == types)) {
                XmlHelper.WriteXmlNodeValue(node, "CompH2D", 1);
            }
            if ((MainForm.FormTypes.LTC == types)) {
                XmlHelper.WriteXmlNodeValue(node, "LTC", 1);
            }
            if ((MainForm.FormTypes.HomeLatch == types)) {
                XmlHelper.WriteXmlNodeValue(node, "HomeLatch", 1);
            }
            if ((MainForm.FormTypes.PWM == types)) {
                XmlHelper.WriteXmlNodeValue(node, "PWM", 1);
            }
            if ((MainForm.FormTypes.AD == types)) {
                XmlHelper.WriteXmlNodeValue(node, "AD", 1);
            }
            if ((MainForm.FormTypes.DA == types)) {
                XmlHelper.WriteXmlNodeValue(node, "DA", 1);
            }
            if ((MainForm.FormTypes.SoftLTC == types)) {
                XmlHelper.WriteXmlNodeValue(node, "SoftLTC", 1);
            }
            if ((MainForm.FormTypes.EncoderEx == types)) {
                XmlHelper.WriteXmlNodeValue(node, "EncoderEx", 1);
            }
            if ((MainForm.FormTypes.EzLatch == types)) {
                XmlHelper.WriteXmlNodeValue(node, "EzLatch", 1);
            }
        }
    }
}
