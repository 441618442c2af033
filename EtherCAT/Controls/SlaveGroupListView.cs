/*
 * Builds a filtered copy of the full ESI catalogue. The base ListDevice fills the table, and each
 * device row that passes the vendor, revision, search and port-physics tests is copied into a
 * clone together with any vendor and file header rows still pending above it. The result is then
 * bound back with SetData.
 */
using System;
using System.Data;
using System.Linq;
using EcCore;
using EcEniEngine;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// The slave picker of SlaveAddForm: the ESI catalogue of EsiGroupListView narrowed by vendor,
    /// hidden revisions, port physics and search text.
    /// </summary>
    public class SlaveGroupListView : EsiGroupListView
    {
        /// <summary>
        /// vendor uint.MaxValue lists every vendor. Without showhide only the highest revision of
        /// each product is listed. inPhysics (if given) must hold the device's input port physics,
        /// outPhysics (if given) one of its output ports' physics. search matches name or
        /// description, ignoring case.
        /// </summary>
        public void ListDevice(uint vendor, bool showhide, EcEniSlave.SlavePort.PortType[] inPhysics, EcEniSlave.SlavePort.PortType[] outPhysics, string search)
        {
            // Reloads the complete catalogue first, so each call filters from all devices rather
            // than from the previous result.
            ListDevice();
            DataTable all = this.Data;
            if (all == null)
                return;
            EcDevice probe = null;
            // The port-physics tests need an EcSlave built through a device created from the first
            // EMI. Without any EMI, probe stays null and the physics filters are skipped.
            if ((inPhysics != null || outPhysics != null) && AppInstance.EmiManager.Emis.Count > 0)
                probe = AppInstance.Configuration.CreateDevice(AppInstance.EmiManager.Emis[0]);
            DataTable table = all.Clone();
            DataRow vendorRow = null, fileRow = null;
            foreach (DataRow row in all.Rows)
            {
                int level = (int)row["GroupLevel"];
                if (level < 2)
                {
                    if (level == 0)
                        vendorRow = row;
                    // Levels 0 and 1 are header rows, namely vendor and file. A new vendor row
                    // drops any file row still pending from the previous vendor.
                    fileRow = level == 1 ? row : null;
                    continue;
                }
                EcEsiManager.Device dev = row["Object"] as EcEsiManager.Device;
                if (dev == null || (vendor != uint.MaxValue && dev.VendorId != vendor))
                    continue;
                // Each device scans the whole table for a higher revision of the same vendor and
                // product. Devices that share the highest revision are all kept.
                if (!showhide && all.Rows.Cast<DataRow>().Any(r => r["Object"] is EcEsiManager.Device d && d.VendorId == dev.VendorId && d.ProductCode == dev.ProductCode && d.RevisionNo > dev.RevisionNo))
                    continue;
                if (!string.IsNullOrEmpty(search) && (dev.Name ?? "").IndexOf(search, StringComparison.OrdinalIgnoreCase) < 0
                    && (dev.Description ?? "").IndexOf(search, StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                if (probe != null)
                {
                    EcSlave s = probe.CreateSlave(dev.VendorId, dev.ProductCode, dev.RevisionNo);
                    // The input test looks only at port A's physics.
                    if (inPhysics != null && Array.IndexOf(inPhysics, s.GetPortPhysics(EcSlave.SlavePort.PortName.A)) < 0)
                        continue;
                    if (outPhysics != null && !s.Ports.Any(p => p.IsOutput && Array.IndexOf(outPhysics, s.GetPortPhysics(p.Name)) >= 0))
                        continue;
                }
                if (vendorRow != null)
                    table.ImportRow(vendorRow);
                if (fileRow != null)
                    table.ImportRow(fileRow);
                // Headers are imported just once, before the first device under them that passes.
                // Headers with no matching devices are dropped.
                vendorRow = fileRow = null;
                table.ImportRow(row);
            }
            SetData(table);
            // The count includes header rows. For example, 3 devices under one vendor and one file
            // make 5 rows, so the tree is shown expanded.
            if (table.Rows.Count > 10)
                CollapseAll();
            else
                ExpandAll();
        }

        public EcEsiManager.Device GetSelectedDevice()
        {
            DataRow row = GetSelectedRow();
            // A row's "Object" may be a device, a module or something else, and the cast returns
            // null when it is not a device.
            return row == null ? null : row["Object"] as EcEsiManager.Device;
        }

        public EcSlaveCfgMdp.ModuleEntry GetSelectedModule()
        {
            DataRow row = GetSelectedRow();
            return row == null ? null : row["Object"] as EcSlaveCfgMdp.ModuleEntry;
        }
    }
}
