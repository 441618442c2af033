/*
 * Builds INI-style text that describes how the axes, I/O, ADC and register maps of an EtherCAT
 * configuration are laid out for the controller. PackIni first refreshes the device map from the
 * context. It then counts each map list, skipping entries whose MapType is None, and writes a
 * summary section with those totals. After that it writes one numbered section per axis, one per
 * I/O or ADC point (each entry expanded by its IONum) and one per register. The helpers
 * MapTypeToInt, MapPortToInt and GetVariableDataType encode the fields, and every line ends with
 * CRLF.
 */
using System;
using System.Text;
using Evmenex.DMC.IDE.EtherCAT.Env;

using EcEniEngine;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// Holds no state, so each PackIni call builds its text from scratch.
    /// </summary>
    public class EtherCATConfigPackge
    {
        /// <summary>
        /// Returns the INI text, or the literal string "EcDevice ERR" when dev is null, so callers
        /// must tell the two apart by content. As a side effect, the context's device map is
        /// updated in place.
        /// </summary>
        public string PackIni(EtherCATContext context, EcCore.EcDevice dev)
        {
            if (dev == null) return "EcDevice ERR";
            EtherCATConfig eniconfig = context.Config;
            // The map lists are refreshed before any counting, so the totals and the sections
            // below reflect the same current state.
            eniconfig.DeviceMap.Update(context);

            StringBuilder mapini = new StringBuilder();
            // The slave count comes from the live device rather than the map, so it can differ
            // from the number of mapped axes.
            int numOfDevices = dev.Slaves.Count;

            // Each active axis map adds one to the total, unlike the I/O and ADC lists below,
            // which add IONum per entry.
            int numOfAxisMap= 0;
            for (int i = 0; i < eniconfig.DeviceMap.AxisMap.Count; i++)
            {
                EtherCATDeviceAxisMap imap = eniconfig.DeviceMap.AxisMap[i] as EtherCATDeviceAxisMap;
                // Entries with MapType None are skipped both here and in the section loops, so
                // each total matches the number of sections written later.
                if (imap.MapType == DeviceMapTypes.None) continue;
                numOfAxisMap++;
            }

            int numOfIOIn = 0;
            // I/O and ADC totals sum IONum because each entry expands into IONum separate sections
            // below.
            for (int i = 0; i < eniconfig.DeviceMap.IOInMap.Count; i++)
            {
                EtherCATDeviceIOMap ioi = eniconfig.DeviceMap.IOInMap[i] as EtherCATDeviceIOMap;
                if (ioi.MapType == DeviceMapTypes.None) continue;
                numOfIOIn += ioi.IONum;
            }

            int numOfIOOut = 0;
            for (int i = 0; i < eniconfig.DeviceMap.IOOutMap.Count; i++)
            {
                EtherCATDeviceIOMap ioi = eniconfig.DeviceMap.IOOutMap[i] as EtherCATDeviceIOMap;
                if (ioi.MapType == DeviceMapTypes.None) continue;
                numOfIOOut += ioi.IONum;
            }

            int numOfADIn = 0;
            for (int i = 0; i < eniconfig.DeviceMap.AdcInMap.Count; i++)
            {
                EtherCATDeviceIOMap ioi = eniconfig.DeviceMap.AdcInMap[i] as EtherCATDeviceIOMap;
                if (ioi.MapType == DeviceMapTypes.None) continue;
                numOfADIn += ioi.IONum;
            }

            int numOfADOut = 0;
            for (int i = 0; i < eniconfig.DeviceMap.AdcOutMap.Count; i++)
            {
                EtherCATDeviceIOMap ioi = eniconfig.DeviceMap.AdcOutMap[i] as EtherCATDeviceIOMap;
                if (ioi.MapType == DeviceMapTypes.None) continue;
                numOfADOut += ioi.IONum;
            }

            int numOfRegIn = 0;
            for (int i = 0; i < eniconfig.DeviceMap.RegInMap.Count; i++)
            {
                EtherCATDeviceRegMap reg = eniconfig.DeviceMap.RegInMap[i] as EtherCATDeviceRegMap;
                if (reg.MapType == DeviceMapTypes.None) continue;
                // Registers are counted in 16-bit words. DataSize 8 or 16 gives 1, 32 gives 2 and
                // 48 gives 3; sizes that are not a multiple of 16 are truncated, so 24 gives 1.
                uint num1 = (reg.DataSize <= 16) ? 1 : (reg.DataSize / 16);
                numOfRegIn += (int)num1;
            }

            int numOfRegOut = 0;
            for (int i = 0; i < eniconfig.DeviceMap.RegOutMap.Count; i++)
            {
                EtherCATDeviceRegMap reg = eniconfig.DeviceMap.RegOutMap[i] as EtherCATDeviceRegMap;
                if (reg.MapType == DeviceMapTypes.None) continue;
                uint num1 = (reg.DataSize <= 16) ? 1 : (reg.DataSize / 16);
                numOfRegOut += (int)num1;
            }

            // In the summary section, fw is always 0 and ts is the slave count. It is followed by
            // the totals for axes, inputs, outputs, ADC in, ADC out, and register words in and
            // out.
            mapini.Append("[STRUCT_ETC_MAP]\r\n");
            mapini.AppendFormat("fw={0}\r\n", 0);
            mapini.AppendFormat("ts={0}\r\n", numOfDevices);
            mapini.AppendFormat("ta={0}\r\n", numOfAxisMap);
            mapini.AppendFormat("ti={0}\r\n", numOfIOIn);
            mapini.AppendFormat("to={0}\r\n", numOfIOOut);
            mapini.AppendFormat("tai={0}\r\n", numOfADIn);
            mapini.AppendFormat("tao={0}\r\n", numOfADOut);
            mapini.AppendFormat("tri={0}\r\n", numOfRegIn);
            mapini.AppendFormat("tro={0}\r\n", numOfRegOut);
            Evmenex.DMC.IDE.Motion.struct_Axis_Slave_Info axisslvinfo = new Evmenex.DMC.IDE.Motion.struct_Axis_Slave_Info();
            Evmenex.DMC.IDE.Motion.MotionControllerResult getslv = Evmenex.DMC.IDE.Motion.MotionControllerResult.Error;
            // Queries slave info for axis 0; the result decides how the aib index of every axis
            // section is written below.
            getslv = context.Motion.NmcGetAxisSlaveInfo(0, ref axisslvinfo);
            // A station address of 0 forces the Successful path whatever the query returned.
            if (axisslvinfo.station_addr == 0) getslv = Evmenex.DMC.IDE.Motion.MotionControllerResult.Successful;
            // Running section counter. It advances only when a section is written, so section
            // numbers stay contiguous even when None entries are skipped.
            int devi1 = 0;
            for (int i = 0; i < eniconfig.DeviceMap.AxisMap.Count; i++)
            {
                EtherCATDeviceAxisMap imap = eniconfig.DeviceMap.AxisMap[i] as EtherCATDeviceAxisMap;
                if (imap.MapType == DeviceMapTypes.None) continue;
                mapini.AppendFormat("[STRUCT_BUS_AXIS_MAP{0}]\r\n", devi1);
                // On success, aib is the map's DeviceID. Otherwise it is the list position i,
                // which also counts skipped entries: if entry 0 is None, the first section,
                // AXIS_MAP0, gets aib=1.
                if (getslv == Evmenex.DMC.IDE.Motion.MotionControllerResult.Successful)
                {
                    mapini.AppendFormat("aib={0}\r\n", imap.DeviceID);
                }
                else
                {
                    mapini.AppendFormat("aib={0}\r\n", i);
                }                
                mapini.AppendFormat("ft={0}\r\n", MapTypeToInt(imap.MapType));
                mapini.AppendFormat("fc={0}\r\n", MapPortToInt(imap.MapType, imap.MapPort));
                mapini.AppendFormat("sa={0}\r\n", imap.Address);
                mapini.AppendFormat("ssa={0}\r\n", imap.SubAddress);
                devi1++;
            }

            // Outputs are written before inputs. Each entry expands into IONum sections whose o
            // field steps up from Offset, so Offset 4 with IONum 3 gives o=4, 5 and 6. iib equals
            // the running section number.
            devi1 = 0;
            for (int i = 0; i < eniconfig.DeviceMap.IOOutMap.Count; i++)
            {
                EtherCATDeviceIOMap ioi = eniconfig.DeviceMap.IOOutMap[i] as EtherCATDeviceIOMap;
                if (ioi.MapType == DeviceMapTypes.None) continue;
                for (int k = 0; k < ioi.IONum; k++)
                {
                    mapini.AppendFormat("[STRUCT_BUS_OUTIO_MAP{0}]\r\n", devi1);
                    mapini.AppendFormat("iib={0}\r\n", devi1);
                    mapini.AppendFormat("ft={0}\r\n", MapTypeToInt(ioi.MapType));
                    mapini.AppendFormat("fc={0}\r\n", MapPortToInt(ioi.MapType, ioi.MapPort));
                    // The it field marks direction: 0 here for outputs and 1 in the input loop
                    // below.
                    mapini.AppendFormat("it={0}\r\n", 0);
                    mapini.AppendFormat("sa={0}\r\n", ioi.Address);
                    mapini.AppendFormat("o={0}\r\n", ioi.Offset + k);
                    devi1++;
                }
            }

            devi1 = 0;
            for (int i = 0; i < eniconfig.DeviceMap.IOInMap.Count; i++)
            {
                EtherCATDeviceIOMap ioi = eniconfig.DeviceMap.IOInMap[i] as EtherCATDeviceIOMap;
                if (ioi.MapType == DeviceMapTypes.None) continue;
                for (int k = 0; k < ioi.IONum; k++)
                {
                    mapini.AppendFormat("[STRUCT_BUS_INIO_MAP{0}]\r\n", devi1);
                    mapini.AppendFormat("iib={0}\r\n", devi1);
                    mapini.AppendFormat("ft={0}\r\n", MapTypeToInt(ioi.MapType));
                    mapini.AppendFormat("fc={0}\r\n", MapPortToInt(ioi.MapType, ioi.MapPort));
                    mapini.AppendFormat("it={0}\r\n", 1);
                    mapini.AppendFormat("sa={0}\r\n", ioi.Address);
                    mapini.AppendFormat("o={0}\r\n", ioi.Offset + k);
                    devi1++;
                }
            }

            // ADC sections follow the I/O layout and add dt from the mapped variable's data type.
            // They use at=1 for ADC in and at=0 for the DAC sections.
            devi1 = 0;
            for (int i = 0; i < eniconfig.DeviceMap.AdcInMap.Count; i++)
            {
                EtherCATDeviceIOMap ioi = eniconfig.DeviceMap.AdcInMap[i] as EtherCATDeviceIOMap;
                if (ioi.MapType == DeviceMapTypes.None) continue;
                for (int k = 0; k < ioi.IONum; k++)
                {
                    mapini.AppendFormat("[STRUCT_BUS_ADC_MAP{0}]\r\n", devi1);
                    mapini.AppendFormat("aib={0}\r\n", devi1);
                    mapini.AppendFormat("ft={0}\r\n", MapTypeToInt(ioi.MapType));
                    mapini.AppendFormat("fc={0}\r\n", MapPortToInt(ioi.MapType, ioi.MapPort));
                    mapini.AppendFormat("at={0}\r\n", 1);
                    mapini.AppendFormat("sa={0}\r\n", ioi.Address);
                    mapini.AppendFormat("o={0}\r\n", ioi.Offset + k);
                    mapini.AppendFormat("dt={0}\r\n", GetVariableDataType(ioi.Variable));
                    devi1++;
                }
            }

            devi1 = 0;
            for (int i = 0; i < eniconfig.DeviceMap.AdcOutMap.Count; i++)
            {
                EtherCATDeviceIOMap ioi = eniconfig.DeviceMap.AdcOutMap[i] as EtherCATDeviceIOMap;
                if (ioi.MapType == DeviceMapTypes.None) continue;
                for (int k = 0; k < ioi.IONum; k++)
                {
                    mapini.AppendFormat("[STRUCT_BUS_DAC_MAP{0}]\r\n", devi1);
                    mapini.AppendFormat("aib={0}\r\n", devi1);
                    mapini.AppendFormat("ft={0}\r\n", MapTypeToInt(ioi.MapType));
                    mapini.AppendFormat("fc={0}\r\n", MapPortToInt(ioi.MapType, ioi.MapPort));
                    mapini.AppendFormat("at={0}\r\n", 0);
                    mapini.AppendFormat("sa={0}\r\n", ioi.Address);
                    mapini.AppendFormat("o={0}\r\n", ioi.Offset + k);
                    mapini.AppendFormat("dt={0}\r\n", GetVariableDataType(ioi.Variable));
                    devi1++;
                }
            }

            devi1 = 0;
            // bii is the starting word index of each register. For DataSize 16, 32 and 16, the
            // sections get bii=0, 1 and 3, which matches the word count used in the summary.
            uint bii = 0;
            for (int i = 0; i < eniconfig.DeviceMap.RegInMap.Count; i++)
            {
                EtherCATDeviceRegMap reg = eniconfig.DeviceMap.RegInMap[i] as EtherCATDeviceRegMap;
                if (reg.MapType == DeviceMapTypes.None) continue;
                mapini.AppendFormat("[STRUCT_BUS_INREG_MAP{0}]\r\n", devi1);
                // bii is written before it is advanced, so each section gets its own start index
                // and the next one begins after it.
                mapini.AppendFormat("bii={0}\r\n", bii);
                bii += (reg.DataSize <= 16) ? 1 : (reg.DataSize / 16);
                mapini.AppendFormat("ft={0}\r\n", MapTypeToInt(reg.MapType));
                mapini.AppendFormat("fc={0}\r\n", MapPortToInt(reg.MapType, reg.MapPort));
                mapini.AppendFormat("o={0}\r\n", reg.Offset);
                mapini.AppendFormat("rt={0}\r\n", 0);
                mapini.AppendFormat("s={0}\r\n", reg.DataSize);
                devi1++;
            }

            // Output registers restart both the section counter and the word index at 0. They
            // write rt=1, where input registers write rt=0.
            devi1 = 0;
            bii = 0;
            for (int i = 0; i < eniconfig.DeviceMap.RegOutMap.Count; i++)
            {
                EtherCATDeviceRegMap reg = eniconfig.DeviceMap.RegOutMap[i] as EtherCATDeviceRegMap;
                if (reg.MapType == DeviceMapTypes.None) continue;
                mapini.AppendFormat("[STRUCT_BUS_OUTREG_MAP{0}]\r\n", devi1);
                mapini.AppendFormat("bii={0}\r\n", bii);
                bii += (reg.DataSize <= 16) ? 1 : (reg.DataSize / 16);
                mapini.AppendFormat("ft={0}\r\n", MapTypeToInt(reg.MapType));
                mapini.AppendFormat("fc={0}\r\n", MapPortToInt(reg.MapType, reg.MapPort));
                mapini.AppendFormat("o={0}\r\n", reg.Offset);
                mapini.AppendFormat("rt={0}\r\n", 1);
                mapini.AppendFormat("s={0}\r\n", reg.DataSize);
                devi1++;
            }
            return mapini.ToString();
        }

        /// <summary>
        /// Encodes the ft field. None, Virtual and any unlisted type all give 0, so they cannot be
        /// told apart in the output.
        /// </summary>
        private int MapTypeToInt(DeviceMapTypes maptype)
        {
            switch (maptype)
            {
                case DeviceMapTypes.None: return 0;
                case DeviceMapTypes.EtherCAT: return 1;
                case DeviceMapTypes.Virtual: return 0;
                case DeviceMapTypes.Local: return 3;
                case DeviceMapTypes.CAN: return 4;
                default: return 0;
            }
        }

        /// <summary>
        /// Encodes the fc field. CAN passes the port through unchanged, EtherCAT adds 2 (port 0
        /// gives 2, port 1 gives 3), and every other type gives 0.
        /// </summary>
        private int MapPortToInt(DeviceMapTypes maptype, int mapport)
        {
            switch (maptype)
            {
                case DeviceMapTypes.CAN: return mapport;
                case DeviceMapTypes.EtherCAT: return 2 + mapport;
                default: return 0;
            }
        }

        /// <summary>
        /// Maps a variable's type name to the dt code: REAL32 gives 8, UINT 6, DINT 4 and INT 3. A
        /// null variable or any other name gives 0, and matching uses exact, case-sensitive string
        /// equality.
        /// </summary>
        private int GetVariableDataType(EcSlaveCfgVariables.Variable var)
        {
            if (var == null) return 0;
            if (var.DataType.Equals("REAL32")) return (int)(enCANObjectDataType.dt_real32);
            else if (var.DataType.Equals("UINT")) return (int)enCANObjectDataType.dt_unsigned16;
            else if (var.DataType.Equals("DINT")) return (int)enCANObjectDataType.dt_integer32;
            else if (var.DataType.Equals("INT")) return (int)enCANObjectDataType.dt_integer16;
            else return (int)enCANObjectDataType.dt_notset;
        }

        /// <summary>
        /// Numeric type codes written into the dt field. GetVariableDataType produces only
        /// dt_notset, dt_integer16, dt_integer32, dt_unsigned16 and dt_real32.
        /// </summary>
        private enum enCANObjectDataType
        {
            dt_notset       = 0,
            dt_boolean      = 1,
            dt_integer8     = 2,
            dt_integer16    = 3,
            dt_integer32    = 4,
            dt_unsigned8    = 5,
            dt_unsigned16   = 6,
            dt_unsigned32   = 7,
            dt_real32       = 8,
            dt_visible_string = 9,
            dt_octet_string = 10,
            dt_unicode_string = 11,
            dt_time_of_day  = 12,
            dt_time_difference = 13,
            dt_domain       = 15,
            dt_integer24    = 16,
            dt_real64       = 17,
            dt_integer40    = 18,
            dt_integer48    = 19,
            dt_integer56    = 20,
            dt_integer64    = 21,
            dt_unsigned24   = 22,
            dt_unsigned40   = 24,
            dt_unsigned48   = 25,
            dt_unsigned56   = 26,
            dt_unsigned64   = 27,
        }
    }
}
