/*
 * Builds a text of bracketed section headers followed by key=value lines, each ended by CRLF, that
 * describes the configuration's device map. PackIni first asks the controller for its library
 * version to choose an input offset rule. It then refreshes the map through Update and counts the
 * mapped entries of each kind for the STRUCT_ETC_MAP header. After that it writes one section per
 * mapped axis, one per output and input point, and one per input and output register, skipping
 * entries whose map type is None. MapTypeToInt and MapPortToInt turn each entry's map type and
 * port into the numbers written as ft and fc.
 */
using System;
using System.Linq;
using System.Text;

using Evmenex.DMC.IDE.Util;
using Evmenex.DMC.IDE.RTEX.Env;
using Evmenex.DMC.IDE.Motion;

namespace Evmenex.DMC.IDE.RTEX
{
	/// <summary>
    /// 配置包
    /// </summary>
    public class RTEXConfigPackge
    {
        /// <summary>
        /// Returns the whole text. The map in context.Config is refreshed before anything is
        /// counted, so the header totals and the sections below read the same state.
        /// </summary>
        public string PackIni(RTEXContext context)
        {
            MotionControllerBase controller = context.Motion;
            // Stays false when the version query fails or the library version is not above the
            // threshold. It only changes the offsets of RTEX input devices other than the two
            // named types.
            bool  flag = false;
            UInt32 dsp_version = 0;
            UInt32 lib_version = 0;
            MotionControllerResult result = controller.GetCardSoftVersion(ref dsp_version, ref lib_version);
            if (result == MotionControllerResult.Sucess)
            {
                if (lib_version > 0x2FE1173E)
                {
                    flag = true;
                }
            }
            
            RTEXConfig config = context.Config;
            config.DeviceMap.Update(context);

            StringBuilder builder = new StringBuilder();

            RTEXDeviceInfo device = config.Device;
            // Counts every slave in the device description, whether mapped or not.
            int total_from_slave = device.Slaves.Count;
            // Axes and registers count one per mapped entry, while inputs and outputs add each
            // entry's IONum, matching the number of sections the loops below write. For example,
            // two mapped output entries with IONum 8 and 16 give to=24.
            int total_axis = 0;
            for (int i = 0; i < config.DeviceMap.AxisMap.Count; i++)
            {
                RTEXDeviceAxisMap axismap = config.DeviceMap.AxisMap[i] as RTEXDeviceAxisMap;
                if (axismap.MapType == DeviceMapTypes.None)
                    continue;
                total_axis++;
            }
            int total_input = 0;
            for (int i = 0; i < config.DeviceMap.IOInMap.Count; i++)
            {
                RTEXDeviceIOMap iomap = config.DeviceMap.IOInMap[i] as RTEXDeviceIOMap;
                if (iomap.MapType == DeviceMapTypes.None)
                    continue;
                total_input += iomap.IONum;
            }
            int total_output = 0;
            for (int i = 0; i < config.DeviceMap.IOOutMap.Count; i++)
            {
                RTEXDeviceIOMap iomap = config.DeviceMap.IOOutMap[i] as RTEXDeviceIOMap;
                if (iomap.MapType == DeviceMapTypes.None)
                    continue;
                total_output += iomap.IONum;
            }
            int total_inreg = 0;
            for (int i = 0; i < config.DeviceMap.RegInMap.Count; i++)
            {
                RTEXDeviceRegMap regmap = config.DeviceMap.RegInMap[i] as RTEXDeviceRegMap;
                if (regmap.MapType == DeviceMapTypes.None)
                    continue;
                total_inreg++;
            }
            int total_outreg = 0;
            for (int i = 0; i < config.DeviceMap.RegOutMap.Count; i++)
            {
                RTEXDeviceRegMap regmap = config.DeviceMap.RegOutMap[i] as RTEXDeviceRegMap;
                if (regmap.MapType == DeviceMapTypes.None)
                    continue;
                total_outreg++;
            }

            // fw is always 0. The header lists ti before to, although the output sections are
            // written before the input sections.
            builder.Append(string.Format("[STRUCT_ETC_MAP]\r\n"));
            builder.Append(string.Format("fw={0}\r\n", 0));
            builder.Append(string.Format("ts={0}\r\n", total_from_slave));
            builder.Append(string.Format("ta={0}\r\n", total_axis));
            builder.Append(string.Format("ti={0}\r\n", total_input));
            builder.Append(string.Format("to={0}\r\n", total_output));
            builder.Append(string.Format("tri={0}\r\n", total_inreg));
            builder.Append(string.Format("tro={0}\r\n", total_outreg));

            // index numbers sections consecutively over mapped entries only and is reset for each
            // kind, while aib keeps the entry's position i in the full list. For axis entries
            // None, mapped, mapped, this writes STRUCT_BUS_AXIS_MAP0 with aib=1 and
            // STRUCT_BUS_AXIS_MAP1 with aib=2.
            int index = 0;
            //axis
            for (int i = 0; i < config.DeviceMap.AxisMap.Count; i++)
            {
                RTEXDeviceAxisMap axismap = config.DeviceMap.AxisMap[i] as RTEXDeviceAxisMap;
                if (axismap.MapType == DeviceMapTypes.None)
                    continue;
                builder.Append(string.Format("[STRUCT_BUS_AXIS_MAP{0}]\r\n", index));
                builder.Append(string.Format("aib={0}\r\n", i));
                builder.Append(string.Format("ft={0}\r\n", MapTypeToInt(axismap.MapType)));
                builder.Append(string.Format("fc={0}\r\n", MapPortToInt(axismap.MapType, axismap.MapPort)));
                builder.Append(string.Format("sa={0}\r\n", axismap.MacId));
                builder.Append(string.Format("ssa={0}\r\n", axismap.SubAddress));
                index++;
            }
            //output
            index = 0;
            for (int i = 0; i < config.DeviceMap.IOOutMap.Count; i++)
            {
                RTEXDeviceIOMap iomap = config.DeviceMap.IOOutMap[i] as RTEXDeviceIOMap;
                if (iomap.MapType == DeviceMapTypes.None)
                    continue;
                // Each output entry expands into IONum point sections that share the entry's ft
                // and fc. iib repeats the running index, and it is 0 here but 1 for inputs.
                for (int j = 0; j < iomap.IONum; j++)
                {
                    builder.Append(string.Format("[STRUCT_BUS_OUTIO_MAP{0}]\r\n", index));
                    builder.Append(string.Format("iib={0}\r\n", index));
                    builder.Append(string.Format("ft={0}\r\n", MapTypeToInt(iomap.MapType)));
                    builder.Append(string.Format("fc={0}\r\n", MapPortToInt(iomap.MapType, iomap.MapPort)));
                    builder.Append(string.Format("it={0}\r\n", 0));
                    // Only RTEX entries get a nonzero o: MacId in the upper 16 bits and the point
                    // number plus 32 in the lower bits. MacId 3 and j 0 give 3 << 16 | 32 =
                    // 196640. Other map types write o=0.
                    UInt32 offset = 0;
                    if (iomap.MapType == DeviceMapTypes.RTEX)
                    {
                        offset = (UInt32)iomap.MacId;
                        offset <<= 16;
                        offset |= (UInt32)(j + 32);
                    }
                    builder.Append(string.Format("o={0}\r\n", offset));
                    index++;
                }
            }
            //input
            index = 0;
            for (int i = 0; i < config.DeviceMap.IOInMap.Count; i++)
            {
                RTEXDeviceIOMap iomap = config.DeviceMap.IOInMap[i] as RTEXDeviceIOMap;
                if (iomap.MapType == DeviceMapTypes.None)
                    continue;
                for (int j = 0; j < iomap.IONum; j++)
                {
                    builder.Append(string.Format("[STRUCT_BUS_INIO_MAP{0}]\r\n", index));
                    builder.Append(string.Format("iib={0}\r\n", index));
                    builder.Append(string.Format("ft={0}\r\n", MapTypeToInt(iomap.MapType)));
                    builder.Append(string.Format("fc={0}\r\n", MapPortToInt(iomap.MapType, iomap.MapPort)));
                    builder.Append(string.Format("it={0}\r\n", 1));
                    UInt32 offset = 0;
                    if (iomap.MapType == DeviceMapTypes.RTEX)
                    {
                        offset = (UInt32)iomap.MacId;
                        offset <<= 16;
                        // The two named device types always use the point number plus 32, like
                        // outputs. Other RTEX input devices use plus 32 only when flag is set and
                        // plus 48 otherwise, so MacId 3 and j 0 give 196640 or 196656.
                        if (iomap.DeviceName == "EM32DI-R4" || iomap.DeviceName == "EM32DO-R4")
                        {
                            offset |= (UInt32)(j + 32);
                        }
                        else
                        {
                            if (flag)
                            {
                                offset |= (UInt32)(j + 32);
                            }
                            else
                            {
                                offset |= (UInt32)(j + 48);
                            }
                        }
                        
                    }
                    builder.Append(string.Format("o={0}\r\n", offset));
                    index++;
                }
            }
            //inreg
            index = 0;
            for (int i = 0; i < config.DeviceMap.RegInMap.Count; i++)
            {
                RTEXDeviceRegMap regmap = config.DeviceMap.RegInMap[i] as RTEXDeviceRegMap;
                if (regmap.MapType == DeviceMapTypes.None)
                    continue;
                // Register sections take bii from the register's ModbusAddress rather than from
                // index, and carry Offset and DataSize unchanged. rt is 0 for input registers and
                // 1 for output registers.
                builder.Append(string.Format("[STRUCT_BUS_INREG_MAP{0}]\r\n", index));
                builder.Append(string.Format("bii={0}\r\n", regmap.ModbusAddress));
                builder.Append(string.Format("ft={0}\r\n", MapTypeToInt(regmap.MapType)));
                builder.Append(string.Format("fc={0}\r\n", MapPortToInt(regmap.MapType, regmap.MapPort)));
                builder.Append(string.Format("o={0}\r\n", regmap.Offset));
                builder.Append(string.Format("rt={0}\r\n", 0));
                builder.Append(string.Format("s={0}\r\n", regmap.DataSize));
                index++;
            }
            //outreg
            index = 0;
            for (int i = 0; i < config.DeviceMap.RegOutMap.Count; i++)
            {
                RTEXDeviceRegMap regmap = config.DeviceMap.RegOutMap[i] as RTEXDeviceRegMap;
                if (regmap.MapType == DeviceMapTypes.None)
                    continue;
                // Same layout as the input register sections, differing only in the section name
                // and rt=1.
                builder.Append(string.Format("[STRUCT_BUS_OUTREG_MAP{0}]\r\n", index));
                builder.Append(string.Format("bii={0}\r\n", regmap.ModbusAddress));
                builder.Append(string.Format("ft={0}\r\n", MapTypeToInt(regmap.MapType)));
                builder.Append(string.Format("fc={0}\r\n", MapPortToInt(regmap.MapType, regmap.MapPort)));
                builder.Append(string.Format("o={0}\r\n", regmap.Offset));
                builder.Append(string.Format("rt={0}\r\n", 1));
                builder.Append(string.Format("s={0}\r\n", regmap.DataSize));
                index++;
            }
            return builder.ToString();
        }

        /// <summary>
        /// Virtual shares 0 with None and with any unlisted value. The loops skip only None, so
        /// virtual entries are still written, but with ft=0.
        /// </summary>
        private int MapTypeToInt(DeviceMapTypes maptype)
        {
            switch (maptype)
            {
            case DeviceMapTypes.None:
                return 0;
            case DeviceMapTypes.EtherCAT:
                return 1;
            case DeviceMapTypes.RTEX:
                return 2;
            case DeviceMapTypes.Virtual:
                return 0;
            case DeviceMapTypes.Local:
                return 3;
            case DeviceMapTypes.CAN:
                return 4;
            default:
                return 0;
            }
        }
        /// <summary>
        /// The port number passes through only for CAN, EtherCAT and RTEX maps. Local, Virtual and
        /// any other type write fc=0.
        /// </summary>
        private int MapPortToInt(DeviceMapTypes maptype, int mapport)
        {
            switch (maptype)
            {
            case DeviceMapTypes.CAN:
                return mapport;
            case DeviceMapTypes.EtherCAT:
                return mapport;
            case DeviceMapTypes.RTEX:
                return mapport;
            default:
                return 0;
            }
            
        }
    }
}
