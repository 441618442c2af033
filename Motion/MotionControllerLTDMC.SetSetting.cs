/*
 * Reads the controller's current configuration through the client and writes it into the arrays
 * held by a settings object. UploadSetting runs a fixed sequence of sections: INP, ALM, EMG,
 * hardware and soft limits, encoder, home, gear ratio, backlash, S-curve, speed profile, pulse
 * mode, stop times, vector profiles, I/O maps, DSTP and encoder direction. Most sections run only
 * when their setting entry is Enabled, but the home arrays are cast and read without any Enabled
 * check. In each section the IsSetAllAxis/IsSetSingleAxis pair, or IsSetAllCrd/IsSetSingleCrd for
 * coordinate systems, decides between looping over every slot and touching only slot index. A
 * value is written back only when its client call returns true.
 */
using Evmenex;

namespace Evmenex.DMC.IDE.Motion
{
	/// <summary>
	/// 運動控制器.
	/// </summary>
	public partial class MotionControllerLTDMC : MotionControllerBase
	{
		#region 指定運動控制器配置
		/// <summary>
		/// 载入控制器配置.
		/// </summary>
		/// <param name="motionset">控制器配置</param>
		public override MotionControllerResult UploadSetting(MotionControllerSetBase motionset, MotionControllerSetTypes type, int index)
		{
			// A null settings object returns NoSupport before any client call, so nothing is read
			// and no array is touched.
			if(motionset == null) return MotionControllerResult.NoSupport;
			
			// axisnum bounds every all-axis loop below. Every per-axis array taken from the
			// settings must therefore hold at least this many entries, and more than index in
			// single-axis mode, or the indexing throws.
			int axisnum = AxisFeature.AxisNum;
			MotionControllerSetLTDMC setting = motionset as MotionControllerSetLTDMC;
			MotionClientLTDMC motion = Client;
			bool res = false;
			// bIni is never reassigned, so every IsSet helper call in this method receives false
			// as its third argument.
			bool bIni = false;
			//INP信号源
			if(setting.SetINP.Enabled)
			{
				// The two arrays are the settings object's own Value arrays, so writing into them
				// updates the settings in place. The io result goes to inps and the logic result
				// goes to iip. A failed GetInpMode leaves that axis's slots unchanged.
				bool[] inps = (bool[])setting.SetINP.Value;
				bool[] iip = (bool[])setting.SetINPInvert.Value;
				bool io = false;
				bool logic = false;
				// IsSetAllAxis is tested first, and IsSetSingleAxis only when it is false. When
				// neither matches, the section reads nothing. The same all-then-single choice is
				// repeated in every per-axis section below.
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						// ToAxisIndex converts the loop position into the axis number passed to
						// the client, while the array slot is always the plain position i.
						res = motion.GetInpMode(ToAxisIndex(i), ref io, ref logic);
						if(res)
						{
							inps[i] = io;
							iip[i] = logic;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetInpMode(ToAxisIndex(index), ref io, ref logic);
					if(res)
					{
						inps[index] = io;
						iip[index] = logic;
					}
				}
			}
			//ALM信号源
			if(setting.SetALM.Enabled)
			{
				// Same shape as the INP section, using GetAlmMode. The first result goes to alms
				// and the second to aip.
				bool[] alms = (bool[])setting.SetALM.Value;
				bool[] aip = (bool[])setting.SetALMInvert.Value;
				bool io = false;
				bool logic = false;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetAlmMode(ToAxisIndex(i), ref io, ref logic);
						if(res)
						{
							alms[i] = io;
							aip[i] = logic;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetAlmMode(ToAxisIndex(index), ref io, ref logic);
					if(res)
					{
						alms[index] = io;
						aip[index] = logic;
					}
				}
			}
			//EMG置位
			if(SystemFeature.EmgType == MotionControllerEmgTypes.OnlyOne)
			{
				// In OnlyOne mode there is a single EMG setting for the controller. It is read
				// once using axis position 0 whenever either the all or the single scope matches,
				// whatever index is. The two results are stored as scalar Values, not as array
				// slots.
				if(setting.SetEMGEnabled.Enabled || setting.SetEMGInvert.Enabled)
				{
					if(IsSetAllAxis(type, index, bIni) || IsSetSingleAxis(type, index, bIni))
					{
						bool io = false;
						bool logic = false;
						res = motion.GetEMGMode(ToAxisIndex(0), ref io, ref logic);
						if(res)
						{
							setting.SetEMGEnabled.Value = io;
							setting.SetEMGInvert.Value = logic;
						}
					}
				}
			}
			else if(SystemFeature.EmgType == MotionControllerEmgTypes.Axis)
			{
				// In Axis mode each axis has its own EMG entry, read per axis like INP. If EmgType
				// is neither OnlyOne nor Axis, no EMG read happens at all.
				if(setting.SetAxisEMG.Enabled || setting.SetAxisEMGInvert.Enabled)
				{
					bool[] axisemgs = (bool[])setting.SetAxisEMG.Value;
					bool[] aemg = (bool[])setting.SetAxisEMGInvert.Value;
					bool io = false;
					bool logic = false;
					if(IsSetAllAxis(type, index, bIni))
					{
						for(int i=0; i<axisnum; i++)
						{
							res = motion.GetEMGMode(ToAxisIndex(i), ref io, ref logic);
							if(res)
							{
								axisemgs[i] = io;
								aemg[i] = logic;
							}
						}
					}
					else if(IsSetSingleAxis(type, index, bIni))
					{
						res = motion.GetEMGMode(ToAxisIndex(index), ref io, ref logic);
						if(res)
						{
							axisemgs[index] = io;
							aemg[index] = logic;
						}
					}
				}
			}
			//EL信号
			if(setting.SetELEnabled.Enabled)
			{
				// A single GetELMode call returns three ushort codes. These are converted by the
				// matching FromInt helpers into the enable, logic and stop enum arrays, and all
				// three slots are written together only on success.
				MotionControllerELEnableTypes[] elenables = (MotionControllerELEnableTypes[])setting.SetELEnabled.Value;
				MotionControllerELLogicTypes[] ellogics = (MotionControllerELLogicTypes[])setting.SetELLogic.Value;
				MotionControllerELStopTypes[] elstops = (MotionControllerELStopTypes[])setting.SetELStop.Value;
				ushort elenable = 0;
				ushort ellogic = 0;
				ushort elstop = 0;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetELMode(ToAxisIndex(i), ref elenable, ref ellogic, ref elstop);
						if(res)
						{
							elenables[i] = ELEnableTypeFromInt(elenable);
							ellogics[i] = ELLogicTypeFromInt(ellogic);
							elstops[i] = ELStopTypeFromInt(elstop);
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetELMode(ToAxisIndex(index), ref elenable, ref ellogic, ref elstop);
					if(res)
					{
						elenables[index] = ELEnableTypeFromInt(elenable);
						ellogics[index] = ELLogicTypeFromInt(ellogic);
						elstops[index] = ELStopTypeFromInt(elstop);
					}
				}
			}
			//软限位
			if(ControllerFeature.PlatformId == 20480)
			{
				// A PlatformId equal to 20480 selects GetSoftlimitUnit, which returns double
				// limits. Every other platform uses GetSoftlimit, which returns integer limits.
				if(setting.SetSoftEL.Enabled)
				{
					bool[] elenables = (bool[])setting.SetSoftEL.Value;
					bool[] elencodes = (bool[])setting.SetSoftELEncode.Value;
					bool[] eldecs = (bool[])setting.SetSoftELDec.Value;
					double[] elfwds = (double[])setting.SetSoftELFWD.Value;
					double[] elrevs = (double[])setting.SetSoftELREV.Value;
					bool elenable = false;
					bool elencode = false;
					bool eldec = false;
					double elfwd = 0d;
					double elrev = 0d;
					if(IsSetAllAxis(type, index, bIni))
					{
						for(int i=0; i<axisnum; i++)
						{
							// The client takes the reverse limit before the forward limit, so
							// elrev is passed ahead of elfwd. Each result is still stored into its
							// own named array, elrevs or elfwds.
							res = motion.GetSoftlimitUnit(ToAxisIndex(i), ref elenable, ref elencode, ref eldec, ref elrev, ref elfwd);
							if(res)
							{
								elenables[i] = elenable;
								elencodes[i] = elencode;
								elfwds[i] = elfwd;
								elrevs[i] = elrev;
								eldecs[i] = eldec;
							}
						}
					}
					else if(IsSetSingleAxis(type, index, bIni))
					{
						res = motion.GetSoftlimitUnit(ToAxisIndex(index), ref elenable, ref elencode, ref eldec, ref elrev, ref elfwd);
						if(res)
						{
							elenables[index] = elenable;
							elencodes[index] = elencode;
							elfwds[index] = elfwd;
							elrevs[index] = elrev;
							eldecs[index] = eldec;
						}
					}
				}
			}
			else
			{
				if(setting.SetSoftEL.Enabled)
				{
					bool[] elenables = (bool[])setting.SetSoftEL.Value;
					bool[] elencodes = (bool[])setting.SetSoftELEncode.Value;
					bool[] eldecs = (bool[])setting.SetSoftELDec.Value;
					double[] elfwds = (double[])setting.SetSoftELFWD.Value;
					double[] elrevs = (double[])setting.SetSoftELREV.Value;
					bool elenable = false;
					bool elencode = false;
					bool eldec = false;
					// These int locals receive GetSoftlimit's integer limits, which are widened to
					// double when stored into the double arrays. For example, 5000 becomes 5000.0.
					int elfwd = 0;
					int elrev = 0;
					if(IsSetAllAxis(type, index, bIni))
					{
						for(int i=0; i<axisnum; i++)
						{
							res = motion.GetSoftlimit(ToAxisIndex(i), ref elenable, ref elencode, ref eldec, ref elrev, ref elfwd);
							if(res)
							{
								elenables[i] = elenable;
								elencodes[i] = elencode;
								elfwds[i] = elfwd;
								elrevs[i] = elrev;
								eldecs[i] = eldec;
							}
						}
					}
					else if(IsSetSingleAxis(type, index, bIni))
					{
						res = motion.GetSoftlimit(ToAxisIndex(index), ref elenable, ref elencode, ref eldec, ref elrev, ref elfwd);
						if(res)
						{
							elenables[index] = elenable;
							elencodes[index] = elencode;
							elfwds[index] = elfwd;
							elrevs[index] = elrev;
							eldecs[index] = eldec;
						}
					}
				}
			}
			//编码器模式
			if(setting.SetEncodeMode.Enabled)
			{
				// GetCounterInmode returns a ushort code, which EncodeModeFromInt maps to an
				// EncodeModes value before it is stored.
				EncodeModes[] elenables = (EncodeModes[])setting.SetEncodeMode.Value;
				ushort elenable = 0;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetCounterInmode(ToAxisIndex(i), ref elenable);
						if(res)
						{
							elenables[i] = EncodeModeFromInt(elenable);
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetCounterInmode(ToAxisIndex(index), ref elenable);
					if(res)
					{
						elenables[index] = EncodeModeFromInt(elenable);
					}
				}
			}
			//编码器反向
			if(setting.SetEncodeReverse.Enabled)
			{
			}
			//编码器Z取反
			if(setting.SetEncodeZInvert.Enabled)
			{
				bool[] elenables = (bool[])setting.SetEncodeZInvert.Value;
				bool elenable = false;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetEzMode(ToAxisIndex(i), ref elenable);
						// Unlike the other loops, the first failed GetEzMode ends the loop. If
						// axis 1 fails, slots 1 and up keep their previous values even if later
						// axes would have answered.
						if(!res) break;
						elenables[i] = elenable;
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetEzMode(ToAxisIndex(index), ref elenable);
					if(res)
					{
						elenables[index] = elenable;
					}
				}
			}
			//HOME
			bool[] sethomedir = (bool[])setting.SetHomeDir.Value;
			// The home arrays are cast with no Enabled check, so each of these Values must be an
			// array of exactly the listed type, even when its setting is disabled, or the cast
			// throws.
			HomeSpeedModes[] sethomespeedmode = (HomeSpeedModes[])setting.SetHomeSpeedMode.Value;
			HomeModes[] sethomemode = (HomeModes[])setting.SetHomeMode.Value;		
			int[] sethomemodeinput =  (int[])setting.SetHomeModeInput.Value;
			bool[] sethomeinvert = (bool[])setting.SetHomeInvert.Value;
			PositionSources[] sethomelatchsource = (PositionSources[])setting.SetHomeLatchSource.Value;
			double[] sethomelow = (double[])setting.SetHomeLowSpeed.Value;
			double[] sethomelhigh = (double[])setting.SetHomeHighSpeed.Value;
			double[] sethomeacc = (double[])setting.SetHomeAcc.Value;
			double[] sethomedec = (double[])setting.SetHomeDec.Value;
			double[] sethomepos = (double[])setting.SetHomePos.Value;
			bool[] sethomelimitreturn = (bool[])setting.SetHomeElReturn.Value;
			// These scratch locals are shared by all axes. Because every store is guarded by its
			// call's success flag, a value left over from an earlier axis is never written into a
			// later axis's slot.
			bool homedir = false;
			double speedmode = 0d;
			ushort homemode = 0;
			bool homelatchsource = false;
			bool homeinvert = false;
			double lowspeed = 0d;
			double high = 0d;
			double acc = 0d;
			double dec = 0d;
			double homeoffset = 0d;
			bool elreturn = false;
			if(IsSetAllAxis(type, index, bIni))
			{
				for(int i=0; i<axisnum; i++)
				{
					// With EtherCAT enabled, the all-axis path uses NMCGetHomeProfile for every
					// axis without checking the axis type. The raw homemode code goes into
					// sethomemodeinput without conversion, and direction, speed mode, latch
					// source, pin logic and limit-return are left untouched.
					if(EtherCATFeature.Enabled)
					{
						res = motion.NMCGetHomeProfile(ToAxisIndex(i), ref homemode, ref lowspeed, ref high, ref acc, ref dec, ref homeoffset);
						if(res)
						{
							sethomemodeinput[i] = homemode;
							sethomelhigh[i] = high;
							sethomelow[i] = lowspeed;
							sethomeacc[i] = acc;
							sethomedec[i] = dec;
							sethomepos[i] = homeoffset;
						}
					}
					else
					{
						// On the non-EtherCAT path, the home mode and the home pin logic are read
						// on every pass. The speed and acceleration profile is read only when at
						// least one of its four flags is Enabled, and the limit-return flag only
						// when its own entry is Enabled.
						res = motion.GetHomeMode(ToAxisIndex(i), ref homedir, ref speedmode, ref homemode, ref homelatchsource);
						if(res)
						{
							sethomedir[i] = homedir;
							sethomemode[i] = HomeModeFromInt(homemode);		
							// Only an exact 0 maps to Low. Any other value, such as 1 or 0.5, maps
							// to High.
							sethomespeedmode[i] = speedmode == 0 ? HomeSpeedModes.Low : HomeSpeedModes.High;
							// A true latch-source result maps to Command and false maps to Encode.
							sethomelatchsource[i] = homelatchsource ? PositionSources.Command : PositionSources.Encode;
						}
						res = motion.GetHomePinLogic(ToAxisIndex(i), ref homeinvert);
						if(res)
						{
							sethomeinvert[i] = homeinvert;
						}
						if(setting.SetHomeLowSpeed.Enabled || setting.SetHomeHighSpeed.Enabled || setting.SetHomeAcc.Enabled || setting.SetHomeDec.Enabled)
						{
							res = motion.GetHomeProfileUnit(ToAxisIndex(i), ref lowspeed, ref high, ref acc, ref dec);
							if(res)
							{
								sethomelow[i] = lowspeed;
								sethomelhigh[i] = high;
								sethomeacc[i] = acc;
								sethomedec[i] = dec;
							}
						}
						if(setting.SetHomeElReturn.Enabled)
						{
							res = motion.GetHomeElReturn(ToAxisIndex(i), ref elreturn);
							if(res)
							{
								sethomelimitreturn[i] = elreturn;
							}
						}
					}
				}
			}
			else if(IsSetSingleAxis(type, index, bIni))
			{
				if(EtherCATFeature.Enabled)
				{
					ushort axistype = 0;
					// The single-axis EtherCAT path first queries the axis type. A successful
					// query that returns 11 or 12 takes the same calls as the non-EtherCAT path
					// and also stores the raw homemode into sethomemodeinput. A failed query or
					// any other type falls through to NMCGetHomeProfile. This branch does not read
					// the limit-return flag.
					if(Client.NMCGetAxisType(ToAxisIndex(index), ref axistype) && (axistype == 11 || axistype == 12))
					{
						res = motion.GetHomeMode(ToAxisIndex(index), ref homedir, ref speedmode, ref homemode, ref homelatchsource);
						if(res)
						{
							sethomedir[index] = homedir;
							sethomemode[index] = HomeModeFromInt(homemode);	
							sethomemodeinput[index] = homemode;
							sethomespeedmode[index] = speedmode == 0 ? HomeSpeedModes.Low : HomeSpeedModes.High;
							sethomelatchsource[index] = homelatchsource ? PositionSources.Command : PositionSources.Encode;
						}
						res = motion.GetHomePinLogic(ToAxisIndex(index), ref homeinvert);
						if(res)
						{
							sethomeinvert[index] = homeinvert;
						}
						if(setting.SetHomeLowSpeed.Enabled || setting.SetHomeHighSpeed.Enabled || setting.SetHomeAcc.Enabled || setting.SetHomeDec.Enabled)
						{
							res = motion.GetHomeProfileUnit(ToAxisIndex(index), ref lowspeed, ref high, ref acc, ref dec);
							if(res)
							{
								sethomelow[index] = lowspeed;
								sethomelhigh[index] = high;
								sethomeacc[index] = acc;
								sethomedec[index] = dec;
							}
						}
					}
					else
					{
						// Same fields as the all-axis EtherCAT loop, including the home offset
						// into sethomepos.
						res = motion.NMCGetHomeProfile(ToAxisIndex(index), ref homemode, ref lowspeed, ref high, ref acc, ref dec, ref homeoffset);
						if(res)
						{
							sethomemodeinput[index] = homemode;
							sethomelhigh[index] = high;
							sethomelow[index] = lowspeed;
							sethomeacc[index] = acc;
							sethomedec[index] = dec;
							sethomepos[index] = homeoffset;
						}
					}
				}
				else
				{
					// Mirrors the non-EtherCAT loop body for the single slot index, including the
					// flag-gated profile and limit-return reads.
					res = motion.GetHomeMode(ToAxisIndex(index), ref homedir, ref speedmode, ref homemode, ref homelatchsource);
					if(res)
					{
						sethomedir[index] = homedir;
						sethomemode[index] = HomeModeFromInt(homemode);		
						sethomespeedmode[index] = speedmode == 0 ? HomeSpeedModes.Low : HomeSpeedModes.High;
						sethomelatchsource[index] = homelatchsource ? PositionSources.Command : PositionSources.Encode;
					}
					res = motion.GetHomePinLogic(ToAxisIndex(index), ref homeinvert);
					if(res)
					{
						sethomeinvert[index] = homeinvert;
					}
					if(setting.SetHomeLowSpeed.Enabled || setting.SetHomeHighSpeed.Enabled || setting.SetHomeAcc.Enabled || setting.SetHomeDec.Enabled)
					{
						res = motion.GetHomeProfileUnit(ToAxisIndex(index), ref lowspeed, ref high, ref acc, ref dec);
						if(res)
						{
							sethomelow[index] = lowspeed;
							sethomelhigh[index] = high;
							sethomeacc[index] = acc;
							sethomedec[index] = dec;
						}
					}
					if(setting.SetHomeElReturn.Enabled)
					{
						res = motion.GetHomeElReturn(ToAxisIndex(index), ref elreturn);
						if(res)
						{
							sethomelimitreturn[index] = elreturn;
						}
					}
				}
			}
			//电子齿轮比
			if(setting.SetEquiv.Enabled)
			{
				// The gear ratio is read per axis with GetEquiv. A failed read keeps the slot's
				// previous value.
				double[] setequiv = (double[])setting.SetEquiv.Value;
				double equiv = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetEquiv(ToAxisIndex(i), ref equiv);
						if(res)
						{
							setequiv[i] = equiv;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetEquiv(ToAxisIndex(index), ref equiv);
					if(res)
					{
						setequiv[index] = equiv;
					}
				}
			}
			//反向间隙
			if(setting.SetBacklash.Enabled)
			{
				// GetBacklashUnit supplies each axis's backlash as a double, and the slot is
				// written only on success.
				double[] setbacklash = (double[])setting.SetBacklash.Value;
				double backlash = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetBacklashUnit(ToAxisIndex(i), ref backlash);
						if(res)
						{
							setbacklash[i] = backlash;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetBacklashUnit(ToAxisIndex(index), ref backlash);
					if(res)
					{
						setbacklash[index] = backlash;
					}
				}
			}
			//S曲线平滑时间
			if(setting.SetSCurve.Enabled)
			{
				// GetSProfile supplies the S-curve value per axis, and the slot is written only on
				// success.
				double[] setscurve = (double[])setting.SetSCurve.Value;
				double scurve = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetSProfile(ToAxisIndex(i), ref scurve);
						if(res)
						{
							setscurve[i] = scurve;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetSProfile(ToAxisIndex(index), ref scurve);
					if(res)
					{
						setscurve[index] = scurve;
					}
				}
			}
			//轴速度曲线
			double[] setstarts = (double[])setting.SetStartSpeed.Value;
			// Like the home arrays, these five speed-profile arrays are cast unconditionally. The
			// client read below happens only when at least one of the five speed flags is Enabled.
			double[] setspeed = (double[])setting.SetSpeed.Value;
			double[] setends = (double[])setting.SetEndSpeed.Value;
			double[] setacc = (double[])setting.SetAcc.Value;
			double[] setdec = (double[])setting.SetDec.Value;
			double start = 0d;
			double s = 0d;
			double e = 0d;
			double a = 0d;
			double d = 0d;
			if(IsSetAllAxis(type, index, bIni))
			{
				for(int i=0; i<axisnum; i++)
				{
					// Pulse support is tested before Unit support, so a controller reporting both
					// always takes GetProfile. Neither test depends on i, so every axis goes down
					// the same branch, and none is read if neither mode is supported.
					if(AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
					{
						if(setting.SetStartSpeed.Enabled || setting.SetSpeed.Enabled || setting.SetAcc.Enabled || setting.SetDec.Enabled || setting.SetEndSpeed.Enabled)
						{
							// The client returns the values in the order start, s, a, d, e. Note
							// that e is stored into setends and a into setacc, not in argument
							// order.
							res = motion.GetProfile(ToAxisIndex(i), ref start, ref s, ref a, ref d, ref e);
							if(res)
							{
								setstarts[i] = start;
								setspeed[i] = s;
								setends[i] = e;
								setacc[i] = a;
								setdec[i] = d;
							}
						}
					}
					else if(AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
					{
						if(setting.SetStartSpeed.Enabled || setting.SetSpeed.Enabled || setting.SetAcc.Enabled || setting.SetDec.Enabled || setting.SetEndSpeed.Enabled)
						{
							// GetProfileUnit has the same argument order as GetProfile. Only the
							// client call differs between the two branches.
							res = motion.GetProfileUnit(ToAxisIndex(i), ref start, ref s, ref a, ref d, ref e);
							if(res)
							{
								setstarts[i] = start;
								setspeed[i] = s;
								setends[i] = e;
								setacc[i] = a;
								setdec[i] = d;
							}
						}
					}
				}
			}
			else if(IsSetSingleAxis(type, index, bIni))
			{
				if(AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
				{
					if(setting.SetStartSpeed.Enabled || setting.SetSpeed.Enabled || setting.SetAcc.Enabled || setting.SetDec.Enabled || setting.SetEndSpeed.Enabled)
					{
						res = motion.GetProfile(ToAxisIndex(index), ref start, ref s, ref a, ref d, ref e);
						if(res)
						{
							setstarts[index] = start;
							setspeed[index] = s;
							setends[index] = e;
							setacc[index] = a;
							setdec[index] = d;
						}
					}
				}
				else if(AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
				{
					if(setting.SetStartSpeed.Enabled || setting.SetSpeed.Enabled || setting.SetAcc.Enabled || setting.SetDec.Enabled || setting.SetEndSpeed.Enabled)
					{
						res = motion.GetProfileUnit(ToAxisIndex(index), ref start, ref s, ref a, ref d, ref e);
						if(res)
						{
							setstarts[index] = start;
							setspeed[index] = s;
							setends[index] = e;
							setacc[index] = a;
							setdec[index] = d;
						}
					}
				}
			}
			//轴脉冲模式
			if(setting.SetPulseMode.Enabled)
			{
				// GetPulseOutMode returns a ushort that PulseModeFromInt maps to a PulseModes
				// value.
				PulseModes[] setpulsemode = (PulseModes[])setting.SetPulseMode.Value;
				ushort pulsemode = 0;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetPulseOutMode(ToAxisIndex(i), ref pulsemode);
						if(res)
						{
							setpulsemode[i] = PulseModeFromInt(pulsemode);
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetPulseOutMode(ToAxisIndex(index), ref pulsemode);
					if(res)
					{
						setpulsemode[index] = PulseModeFromInt(pulsemode);
					}
				}
			}
			//轴减速停止时间
			if(setting.SetDecStopTime.Enabled)
			{
				// GetDecStopTime supplies the per-axis deceleration stop time. Failed axes keep
				// their old values.
				double[] desctimes = (double[])setting.SetDecStopTime.Value;
				double desctime = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetDecStopTime(ToAxisIndex(i), ref desctime);
						if(res)
						{
							desctimes[i] = desctime;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetDecStopTime(ToAxisIndex(index), ref desctime);
					if(res)
					{
						desctimes[index] = desctime;
					}
				}
			}
			//VECTOR曲线
			int crdnum = LinerFeature.CoordinateNum;
			// The vector sections iterate coordinate systems 0 to crdnum-1 and choose scope with
			// IsSetAllCrd/IsSetSingleCrd. Here index is cast directly to ushort without
			// ToAxisIndex, so it is a coordinate number. The vector arrays need at least crdnum
			// entries.
			if(setting.SetVStartSpeed.Enabled || setting.SetVSpeed.Enabled || setting.SetVAcc.Enabled || setting.SetVDec.Enabled || setting.SetVEndSpeed.Enabled)
			{
				double[] setvstarts = (double[])setting.SetVStartSpeed.Value;
				double[] setvspeed = (double[])setting.SetVSpeed.Value;
				double[] setvends = (double[])setting.SetVEndSpeed.Value;
				double[] setvacc = (double[])setting.SetVAcc.Value;
				double[] setvdec = (double[])setting.SetVDec.Value;
				double vstart = 0d;
				double v = 0d;
				double vend = 0d;
				double vacc = 0d;
				double vdec = 0d;
				if(IsSetAllCrd(type, index, bIni))
				{
					for(int i=0; i<crdnum; i++)
					{
						// Here Unit support is tested first, so a controller reporting both modes
						// uses GetVectorProfileUnit. Any other case falls back to
						// GetVectorProfileMulticoor. This is the opposite preference to the
						// per-axis profile above.
						if(AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
						{
							res = motion.GetVectorProfileUnit((ushort)i, ref vstart, ref v, ref vacc, ref vdec, ref vend);
							if(res)
							{
								setvstarts[i] = vstart;
								setvspeed[i] = v;
								setvends[i] = vend;
								setvacc[i] = vacc;
								setvdec[i] = vdec;
							}
						}
						else
						{
							// Same argument order as GetVectorProfileUnit: start, speed, acc, dec,
							// end. The values are stored by name, not by position.
							res = motion.GetVectorProfileMulticoor((ushort)i, ref vstart, ref v, ref vacc, ref vdec, ref vend);
							if(res)
							{
								setvstarts[i] = vstart;
								setvspeed[i] = v;
								setvends[i] = vend;
								setvacc[i] = vacc;
								setvdec[i] = vdec;
							}
						}
					}
				}
				else if(IsSetSingleCrd(type, index, bIni))
				{
					if(AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
					{
						res = motion.GetVectorProfileUnit((ushort)index, ref vstart, ref v, ref vacc, ref vdec, ref vend);
						if(res)
						{
							setvstarts[index] = vstart;
							setvspeed[index] = v;
							setvends[index] = vend;
							setvacc[index] = vacc;
							setvdec[index] = vdec;
						}
					}
					else
					{
						res = motion.GetVectorProfileMulticoor((ushort)index, ref vstart, ref v, ref vacc, ref vdec, ref vend);
						if(res)
						{
							setvstarts[index] = vstart;
							setvspeed[index] = v;
							setvends[index] = vend;
							setvacc[index] = vacc;
							setvdec[index] = vdec;
						}
					}
				}
			}
			// The vector S-curve has its own Enabled flag, independent of the vector profile flags
			// above.
			if(setting.SetVSCurve.Enabled)
			{
				double[] vscurve = (double[])setting.SetVSCurve.Value;
				double vs = 0d;
				if(IsSetAllCrd(type, index, bIni))
				{
					for(int i=0; i<crdnum; i++)
					{
						res = motion.GetVectorSProfile((ushort)i, ref vs);
						if(res)
						{
							vscurve[i] = vs;
						}
					}
				}
				else if(IsSetSingleCrd(type, index, bIni))
				{
					res = motion.GetVectorSProfile((ushort)index, ref vs);
					if(res)
					{
						vscurve[index] = vs;
					}
				}
			}
			// The vector stop time is read per coordinate system with the same all-or-single
			// scoping.
			if(setting.SetVDecStopTime.Enabled)
			{
				double[] desctimes = (double[])setting.SetVDecStopTime.Value;
				double desctime = 0d;
				if(IsSetAllCrd(type, index, bIni))
				{
					for(int i=0; i<crdnum; i++)
					{
						res = motion.GetVectorDecStopTime((ushort)i, ref desctime);
						if(res)
						{
							desctimes[i] = desctime;
						}
					}
				}
				else if(IsSetSingleCrd(type, index, bIni))
				{
					res = motion.GetVectorDecStopTime((ushort)index, ref desctime);
					if(res)
					{
						desctimes[index] = desctime;
					}
				}
			}
			//I/O映射
			if(setting.SetAxisELPIOMap.Enabled)
			{
				// All seven I/O-map sections share this shape and differ only in the settings
				// entry and in the constant passed as GetAxisIOMap's second argument. Here it is
				// 0; the later sections pass 1, 2, 3, 4, 5 and 7.
				MotionControllerSetBase.AxisIOInMapItem[] iomaps = (MotionControllerSetBase.AxisIOInMapItem[])setting.SetAxisELPIOMap.Value;
				ushort socketype = 0;
				ushort startnode = 0;
				double filter = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetAxisIOMap(ToAxisIndex(i), 0, ref socketype, ref startnode, ref filter);
						if(res)
						{
							// socketype is cast straight to AxisIOInMapTypes, so its numeric code
							// is kept as is even if no named member matches.
							iomaps[i].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
							iomaps[i].IOMapIndex = startnode;
							iomaps[i].IOFilterTime = filter;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetAxisIOMap(ToAxisIndex(index), 0, ref socketype, ref startnode, ref filter);
					if(res)
					{
						iomaps[index].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
						iomaps[index].IOMapIndex = startnode;
						iomaps[index].IOFilterTime = filter;
					}
				}
			}
			// Identical to the section above, but passes 1 and fills the SetAxisELNIOMap items.
			if(setting.SetAxisELNIOMap.Enabled)
			{
				MotionControllerSetBase.AxisIOInMapItem[] iomaps = (MotionControllerSetBase.AxisIOInMapItem[])setting.SetAxisELNIOMap.Value;
				ushort socketype = 0;
				ushort startnode = 0;
				double filter = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetAxisIOMap(ToAxisIndex(i), 1, ref socketype, ref startnode, ref filter);
						if(res)
						{
							iomaps[i].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
							iomaps[i].IOMapIndex = startnode;
							iomaps[i].IOFilterTime = filter;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetAxisIOMap(ToAxisIndex(index), 1, ref socketype, ref startnode, ref filter);
					if(res)
					{
						iomaps[index].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
						iomaps[index].IOMapIndex = startnode;
						iomaps[index].IOFilterTime = filter;
					}
				}
			}
			// Identical map read, passing 2 and filling the SetAxisORGIOMap items.
			if(setting.SetAxisORGIOMap.Enabled)
			{
				MotionControllerSetBase.AxisIOInMapItem[] iomaps = (MotionControllerSetBase.AxisIOInMapItem[])setting.SetAxisORGIOMap.Value;
				ushort socketype = 0;
				ushort startnode = 0;
				double filter = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetAxisIOMap(ToAxisIndex(i), 2, ref socketype, ref startnode, ref filter);
						if(res)
						{
							iomaps[i].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
							iomaps[i].IOMapIndex = startnode;
							iomaps[i].IOFilterTime = filter;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetAxisIOMap(ToAxisIndex(index), 2, ref socketype, ref startnode, ref filter);
					if(res)
					{
						iomaps[index].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
						iomaps[index].IOMapIndex = startnode;
						iomaps[index].IOFilterTime = filter;
					}
				}
			}
			// Identical map read, passing 3 and filling the SetAxisEMGIOMap items.
			if(setting.SetAxisEMGIOMap.Enabled)
			{
				MotionControllerSetBase.AxisIOInMapItem[] iomaps = (MotionControllerSetBase.AxisIOInMapItem[])setting.SetAxisEMGIOMap.Value;
				ushort socketype = 0;
				ushort startnode = 0;
				double filter = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetAxisIOMap(ToAxisIndex(i), 3, ref socketype, ref startnode, ref filter);
						if(res)
						{
							iomaps[i].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
							iomaps[i].IOMapIndex = startnode;
							iomaps[i].IOFilterTime = filter;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetAxisIOMap(ToAxisIndex(index), 3, ref socketype, ref startnode, ref filter);
					if(res)
					{
						iomaps[index].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
						iomaps[index].IOMapIndex = startnode;
						iomaps[index].IOFilterTime = filter;
					}
				}
			}
			// Identical map read, passing 4 and filling the SetAxisDSTPIOMap items.
			if(setting.SetAxisDSTPIOMap.Enabled)
			{
				MotionControllerSetBase.AxisIOInMapItem[] iomaps = (MotionControllerSetBase.AxisIOInMapItem[])setting.SetAxisDSTPIOMap.Value;
				ushort socketype = 0;
				ushort startnode = 0;
				double filter = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetAxisIOMap(ToAxisIndex(i), 4, ref socketype, ref startnode, ref filter);
						if(res)
						{
							iomaps[i].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
							iomaps[i].IOMapIndex = startnode;
							iomaps[i].IOFilterTime = filter;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetAxisIOMap(ToAxisIndex(index), 4, ref socketype, ref startnode, ref filter);
					if(res)
					{
						iomaps[index].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
						iomaps[index].IOMapIndex = startnode;
						iomaps[index].IOFilterTime = filter;
					}
				}
			}
			// Identical map read, passing 5 and filling the SetAxisALMIOMap items.
			if(setting.SetAxisALMIOMap.Enabled)
			{
				MotionControllerSetBase.AxisIOInMapItem[] iomaps = (MotionControllerSetBase.AxisIOInMapItem[])setting.SetAxisALMIOMap.Value;
				ushort socketype = 0;
				ushort startnode = 0;
				double filter = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetAxisIOMap(ToAxisIndex(i), 5, ref socketype, ref startnode, ref filter);
						if(res)
						{
							iomaps[i].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
							iomaps[i].IOMapIndex = startnode;
							iomaps[i].IOFilterTime = filter;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetAxisIOMap(ToAxisIndex(index), 5, ref socketype, ref startnode, ref filter);
					if(res)
					{
						iomaps[index].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
						iomaps[index].IOMapIndex = startnode;
						iomaps[index].IOFilterTime = filter;
					}
				}
			}
			// Identical map read, passing 7 and filling the SetAxisINPIOMap items.
			if(setting.SetAxisINPIOMap.Enabled)
			{
				MotionControllerSetBase.AxisIOInMapItem[] iomaps = (MotionControllerSetBase.AxisIOInMapItem[])setting.SetAxisINPIOMap.Value;
				ushort socketype = 0;
				ushort startnode = 0;
				double filter = 0d;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetAxisIOMap(ToAxisIndex(i), 7, ref socketype, ref startnode, ref filter);
						if(res)
						{
							iomaps[i].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
							iomaps[i].IOMapIndex = startnode;
							iomaps[i].IOFilterTime = filter;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetAxisIOMap(ToAxisIndex(index), 7, ref socketype, ref startnode, ref filter);
					if(res)
					{
						iomaps[index].IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)socketype;
						iomaps[index].IOMapIndex = startnode;
						iomaps[index].IOFilterTime = filter;
					}
				}
			}
			// Only SetAxisDSTPEnabled gates this section, yet SetAxisDSTPLogic is filled as well,
			// so both Values must be bool arrays whenever the first is Enabled.
			if(setting.SetAxisDSTPEnabled.Enabled)
			{
				bool[] enables = (bool[])setting.SetAxisDSTPEnabled.Value;
				bool[] logics = (bool[])setting.SetAxisDSTPLogic.Value;
				bool enable = false;
				bool logic = false;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetIODstpMode(ToAxisIndex(i), ref enable, ref logic);
						if(res)
						{
							enables[i] = enable;
							logics[i] = logic;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = motion.GetIODstpMode(ToAxisIndex(index), ref enable, ref logic);
					if(res)
					{
						enables[index] = enable;
						logics[index] = logic;
					}
				}
			}
			if(setting.SetEncoderDir.Enabled)
			{
				bool[] enables = (bool[])setting.SetEncoderDir.Value;
				// enable starts as true rather than false. It reaches an array only after a
				// successful GetEncoderDir, which supplies its value.
				bool enable = true;
				if(IsSetAllAxis(type, index, bIni))
				{
					for(int i=0; i<axisnum; i++)
					{
						res = motion.GetEncoderDir(ToAxisIndex(i), ref enable);
						if(res)
						{
							enables[i] = enable;
						}
					}
				}
				else if(IsSetSingleAxis(type, index, bIni))
				{
					res = res = motion.GetEncoderDir(ToAxisIndex(index), ref enable);
					if(res)
					{
						enables[index] = enable;
					}
				}
			}
			// Success is returned whenever execution reaches this line, no matter how many client
			// reads failed. Slots whose reads failed simply keep their earlier contents.
			return MotionControllerResult.Success;
		}
		#endregion
	}
}
