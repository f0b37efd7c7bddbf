using System;
using System.IO;

namespace FentaTra.DataStructure
{
    public class SidekickSystemSetting
    {
        private const int MAX_PATH = 260;
        private const int PHONE_SIZE = 32;
        private LengthUnit lengthUnit;
        private TempUnit tempUnit;
        private Language langInfo;
        private CableType cableType;
        private bool autoDial;
        private bool isLargeFont;
        private Telco_type_pair telcoPair;
        private DateFormat date_format;
        private MainsFrequency mains_freq;
        private ResistivityUnit resistivityUnit;
        private VpUnit vpUnit;
        private ushort volume = 50;	// An unsigned short to record the current
        private ushort contrast = 50;	// An unsigned short to record the current
        private ushort bklTimer = 5;	// An unsigned short to record the current 
        private ushort idleTimer = 10;	// An unsigned short to record the current
        private WireGauge wireGauge = WireGauge.WG_24;
        private int cableTmp = 68;	// An int to record the current cable temperature
        private TestImpCode dcImpedance = TestImpCode.R10M;
        private string curAutotestScript = "CustomScript";	// A natural string to record the autotest script file name which is use
        private string curPhoneNumber = "";	// A natural string to record current test config( phone number )
        private string curNoiseNumber = "";	// A natural string to record current test config( noise number )
        private string curLossNumber = "";	// A natural string to record current test config( loss number )
        private string curPINumber = "";	// A natural string to record current test config( pi number )
        private string cableName = "";	// A natural string to store the custom cable name
        private string unused = "";		// A natural string to store unused cable name
        private ImpNoiseParameter implNoiseParam = new ImpNoiseParameter();
        private WbNoiseParameterV6 wbNoiseParam = new WbNoiseParameterV6();
        private BacklightState bklState = BacklightState.eBacklightAuto;
        private dBUnit dBType = dBUnit.dbUnit_dBm;
        private ushort nVersionId = 3; // Version ID for system standard settings, also used for checking current loaded config support LT2
        private string tdrCableName = "Custom Cable";
        private string tdrCableType = "24-Gauge";
        private float tdrCableVoP = 0.67f;
        private OpticalData opticalData;
        private SystemSettingsV8 systemSettingsV8;
        private byte[] extraData;


        /// <summary>
        /// Version 0 selects the oldest layout until a load reads the stored version.
        /// </summary>
        public SidekickSystemSetting()
        {
            NVersionId = 0;
        }

        /// <summary>
        /// Sets the version before any data is read, so a later parse follows that layout; version
        /// 6 and up also gets empty optical data, and 8 and up an empty V8 block, so it can be saved.
        /// </summary>
        public SidekickSystemSetting(ushort forceVersion)
            : this()
        {
            NVersionId = forceVersion;
            if (nVersionId >= 6)
                OpticalData = new OpticalData();
            if (nVersionId >= 8)
                SystemSettingsV8 = new SystemSettingsV8();
        }

        /// <summary>
        /// Parses a buffer in the device layout into this object. Each field stops the parse when
        /// the index lands exactly on the end, so a short buffer leaves later fields at their
        /// current values; a buffer ending mid-field throws from BitConverter.
        /// </summary>
        public void PopulateSystemSetting(ref byte[] outBuf)
        {
            // An empty buffer changes nothing.
            if (outBuf.Length == 0)
                return; //nothing was stored in buffer

            int index = 0;
            // Populate contrast
            contrast = BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate volume
            volume = BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate lengthUnit
            lengthUnit = (LengthUnit)BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;
            // Populate tempUnit
            tempUnit = (TempUnit)BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate bklTimer
            bklTimer = BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate idleTimer
            idleTimer = BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate langInfo
            langInfo = (Language)BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate wireGauge
            wireGauge = (WireGauge)BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate cableTmp
            cableTmp = BitConverter.ToInt32(outBuf, index);
            if ((index += sizeof(int)) == outBuf.Length) return;

            // Populate cableType
            cableType = (CableType)BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate dcImpedance
            dcImpedance = (TestImpCode)BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate autoDial
            int nTemp = BitConverter.ToInt32(outBuf, index);
            if ((index += sizeof(int)) == outBuf.Length) return;
            autoDial = (nTemp == 0 ? false : true);

            // Populate curAutotestScript
            curAutotestScript = Utility.GetStringFromTCHARS(outBuf, index, MAX_PATH * sizeof(char));
            if ((index += MAX_PATH * sizeof(char)) == outBuf.Length) return;

            // Populate curPhoneNumber
            curPhoneNumber = Utility.GetStringFromTCHARS(outBuf, index, PHONE_SIZE * sizeof(char));
            if ((index += PHONE_SIZE * sizeof(char)) == outBuf.Length) return;

            // Populate curNoiseNumber
            curNoiseNumber = Utility.GetStringFromTCHARS(outBuf, index, PHONE_SIZE * sizeof(char));
            if ((index += PHONE_SIZE * sizeof(char)) == outBuf.Length) return;

            // Populate curLossNumber
            curLossNumber = Utility.GetStringFromTCHARS(outBuf, index, PHONE_SIZE * sizeof(char));
            if ((index += PHONE_SIZE * sizeof(char)) == outBuf.Length) return;

            // Populate curPINumber
            curPINumber = Utility.GetStringFromTCHARS(outBuf, index, PHONE_SIZE * sizeof(char));
            if ((index += PHONE_SIZE * sizeof(char)) == outBuf.Length) return;

            // Populate cableName
            cableName = Utility.GetStringFromTCHARS(outBuf, index, MAX_PATH * sizeof(char));
            if ((index += MAX_PATH * sizeof(char)) == outBuf.Length) return;

            // The unused cable-name block exists only in layouts before version 6; here the check
            // uses the version set before this call, since the stored version is read later.
            if (nVersionId < 6)
            {
                // Populated unused
                unused = Utility.GetStringFromTCHARS(outBuf, index, MAX_PATH * sizeof(char));
                if ((index += MAX_PATH * sizeof(char)) == outBuf.Length) return;
            }

            // Populate implNoiseParam
            implNoiseParam.PopulateImpNoiseParameter(ref outBuf, ref index, (nVersionId < 6));
            if (index == outBuf.Length) return;

            // Older layouts hold the V1 wideband block; only Filter, TermMode and Unit carry over,
            // so other V6 fields keep their current values.
            if (nVersionId < 6)
            {
                // Populate wbNoiseParam_V1
                WbNoiseParameter myWbParam = new WbNoiseParameter();
                myWbParam.PopulateWbNoiseParameter(ref outBuf, ref index);
                if (index == outBuf.Length) return;

                wbNoiseParam.Filter = myWbParam.Filter;
                wbNoiseParam.TermMode = myWbParam.TermMode;
                wbNoiseParam.Unit = myWbParam.Unit;
            }
            else
            {
                // Populate wbNoiseParam_V2
                wbNoiseParam.PopulateWbNoiseParameter(ref outBuf, ref index);
                if (index == outBuf.Length) return;
            }

            // Populate bklState
            bklState = (BacklightState)BitConverter.ToInt32(outBuf, index);
            if ((index += sizeof(int)) == outBuf.Length) return;

            // Populate dBType
            dBType = (dBUnit)BitConverter.ToInt32(outBuf, index);
            if ((index += sizeof(int)) == outBuf.Length) return;

            // Populate isLargeFont
            nTemp = BitConverter.ToInt32(outBuf, index);
            if ((index += sizeof(int)) == outBuf.Length) return;
            isLargeFont = (nTemp == 0 ? false : true);

            // Populate telcoPair
            telcoPair = (Telco_type_pair)BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate date_format
            date_format = (DateFormat)BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate mains_freq
            mains_freq = (MainsFrequency)BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            // Populate nVersionId
            nVersionId = BitConverter.ToUInt16(outBuf, index);
            if ((index += sizeof(ushort)) == outBuf.Length) return;

            if (nVersionId > 1)
            {
                tdrCableName = Utility.GetStringFromTCHARS(outBuf, index, MAX_PATH * sizeof(char));
                if ((index += MAX_PATH * sizeof(char)) == outBuf.Length) return;

                tdrCableType = Utility.GetStringFromTCHARS(outBuf, index, MAX_PATH * sizeof(char));
                if ((index += MAX_PATH * sizeof(char)) == outBuf.Length) return;

                // Populate tdrCableVoP
                tdrCableVoP = BitConverter.ToSingle(outBuf, index);
                if ((index += sizeof(float)) == outBuf.Length) return;
            }

            if (nVersionId >= 4)
            {
                // Populate the settings added for version 4
                ResistivityUnit = (ResistivityUnit)BitConverter.ToInt32(outBuf, index);
                if ((index += sizeof(int)) == outBuf.Length) return;

                VpUnit = (VpUnit)BitConverter.ToInt32(outBuf, index);
                if ((index += sizeof(int)) == outBuf.Length) return;
            }

            // Read whatever amount of data remains into another byte array
            Stream myStream = new MemoryStream(outBuf, index, outBuf.Length - index);
            if (nVersionId >= 6)
                OpticalData = new OpticalData(myStream);

            if (nVersionId >= 8)
                SystemSettingsV8 = new SystemSettingsV8(myStream);

            // Any bytes past the known fields are kept in extraData so a later save writes them
            // back unchanged.
            if (myStream.Position < myStream.Length)
            {
                int leftover = (int)(myStream.Length - myStream.Position);
                extraData = new byte[leftover];
                myStream.Read(extraData, 0, leftover);
            }
            else
                extraData = null;
        }

        /// <summary>
        /// Reads the same layout as PopulateSystemSetting from a stream. Any exception ends the
        /// read silently, leaving fields read so far updated and the rest as they were.
        /// </summary>
        public void LoadSystemSetting(BinaryReader br)
        {
            try
            {
                // Read contrast from input stream
                contrast = br.ReadUInt16();

                // Read volume from input stream
                volume = br.ReadUInt16();

                // Read screen length unit from input stream
                lengthUnit = (LengthUnit)br.ReadUInt16();
                // Read temperature unit from input stream
                tempUnit = (TempUnit)br.ReadUInt16();

                // Read backlight timer from input stream
                bklTimer = br.ReadUInt16();

                // Read idle timer from input stream
                idleTimer = br.ReadUInt16();

                // Read language setting from input stream
                langInfo = (Language)br.ReadUInt16();

                // Read cable gauge from input stream
                wireGauge = (WireGauge)br.ReadUInt16();

                // Read cable temperature from input stream
                cableTmp = br.ReadInt32();

                // Read cable type from input stream
                cableType = (CableType)br.ReadUInt16();

                // Read DC impedance from input stream
                dcImpedance = (TestImpCode)br.ReadUInt16();

                // Read autoDail flag from input stream
                int nTemp = br.ReadInt32();
                autoDial = (nTemp == 0 ? false : true);

                // Read Current autotest script file name from input stream
                // The unicode char in buffer need to be ascii in string
                // We need to convert from unicode to ascii
                byte[] tmpBuffer = br.ReadBytes(MAX_PATH * sizeof(char));
                curAutotestScript = Utility.GetStringFromTCHARS(tmpBuffer, 0, MAX_PATH * sizeof(char));

                // Read current phone number from input stream
                tmpBuffer = br.ReadBytes(PHONE_SIZE * sizeof(char));
                curPhoneNumber = Utility.GetStringFromTCHARS(tmpBuffer, 0, PHONE_SIZE * sizeof(char));

                // Read current noise number from input stream
                tmpBuffer = br.ReadBytes(PHONE_SIZE * sizeof(char));
                curNoiseNumber = Utility.GetStringFromTCHARS(tmpBuffer, 0, PHONE_SIZE * sizeof(char));

                // Read current loss number from input stream
                tmpBuffer = br.ReadBytes(PHONE_SIZE * sizeof(char));
                curLossNumber = Utility.GetStringFromTCHARS(tmpBuffer, 0, PHONE_SIZE * sizeof(char));

                // Read current PI number from input stream
                tmpBuffer = br.ReadBytes(PHONE_SIZE * sizeof(char));
                curPINumber = Utility.GetStringFromTCHARS(tmpBuffer, 0, PHONE_SIZE * sizeof(char));

                // Read cable name from input stream
                tmpBuffer = br.ReadBytes(MAX_PATH * sizeof(char));
                cableName = Utility.GetStringFromTCHARS(tmpBuffer, 0, MAX_PATH * sizeof(char));

                // Skip the unused cable name in input stream
                if (nVersionId < 6)
                {
                    tmpBuffer = br.ReadBytes(MAX_PATH * sizeof(char));
                    unused = "";
                }

                // Read impairment and noise system setting from input stream
                implNoiseParam.LoadImpNoiseParameter(br, (nVersionId < 6));

                if (nVersionId < 6)
                {
                    // Load original wideband noise parameters
                    WbNoiseParameter myWbNoiseParam = new WbNoiseParameter();
                    myWbNoiseParam.LoadWbNoiseParameter(br);

                    // Load V2 structure from V1
                    wbNoiseParam.Filter = myWbNoiseParam.Filter;
                    wbNoiseParam.TermMode = myWbNoiseParam.TermMode;
                    wbNoiseParam.Unit = myWbNoiseParam.Unit;
                }
                else
                    wbNoiseParam.LoadWbNoiseParameter(br);

                // Read backlight state from input stream
                bklState = (BacklightState)br.ReadInt32();

                // Read dB type setting
                dBType = (dBUnit)br.ReadInt32();

                // Read bIsLargeFont flag
                nTemp = br.ReadInt32();
                isLargeFont = (nTemp == 0 ? false : true);

                //Read the telco type for tone generate
                telcoPair = (Telco_type_pair)br.ReadUInt16();

                // Read the date format setting
                date_format = (DateFormat)br.ReadUInt16();

                // Read the mains frequency setting
                mains_freq = (MainsFrequency)br.ReadUInt16();

                // Read the version ID
                nVersionId = br.ReadUInt16();

                if (nVersionId > 1)
                {
                    //tdr cable name
                    tmpBuffer = br.ReadBytes(MAX_PATH * sizeof(char));
                    tdrCableName = Utility.GetStringFromTCHARS(tmpBuffer, 0, MAX_PATH * sizeof(char));
                    //tdr cable type
                    tmpBuffer = br.ReadBytes(MAX_PATH * sizeof(char));
                    tdrCableType = Utility.GetStringFromTCHARS(tmpBuffer, 0, MAX_PATH * sizeof(char));
                    tdrCableVoP = br.ReadSingle();
                }

                if (nVersionId >= 4)
                {
                    ResistivityUnit = (ResistivityUnit)br.ReadInt32();
                    VpUnit = (VpUnit)br.ReadInt32();
                }

                if (nVersionId >= 6)
                {
                    // Read remaining stream for optical settings
                    OpticalData = new OpticalData(br.BaseStream);
                }

                if (nVersionId >= 8)
                {
                    SystemSettingsV8 = new SystemSettingsV8(br.BaseStream);
                }

                // Leftover bytes are kept so they can be written back after the known fields.
                if (br.BaseStream.Position < br.BaseStream.Length)
                {
                    extraData = br.ReadBytes((int)(br.BaseStream.Length - br.BaseStream.Position));
                }
                else
                    extraData = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes fields in the same order and widths as LoadSystemSetting reads them. Exceptions
        /// are passed on to the caller; a failed write can leave a partial record on the stream.
        /// </summary>
        public void SaveSystemSetting(BinaryWriter bw)
        {
            try
            {
                // Save contrast to data stream
                bw.Write(contrast);

                // Save volume to data stream
                bw.Write(volume);

                // Save screen length unit to data stream
                bw.Write((ushort)lengthUnit);
                // Save temperature unit to data stream
                bw.Write((ushort)tempUnit);

                // Save backlight timer to data stream
                bw.Write(bklTimer);

                // Save idle timer to data stream
                bw.Write(idleTimer);

                // Save language setting to data stream
                bw.Write((ushort)langInfo);

                // Save cable gauge to data stream
                bw.Write((ushort)wireGauge);

                // Save cable temperature to data stream
                bw.Write(cableTmp);

                // Save cable type to data stream
                bw.Write((ushort)cableType);

                // Save DC Impedance to data stream
                bw.Write((ushort)dcImpedance);

                // Save autoDial flag to data stream
                bw.Write(autoDial ? 1 : 0);

                // Save current autotest script file name to data stream
                // Convert byte stream into byte array
                // Change unicode char to ascii char

                byte[] tmpBuffer = Utility.GetTCHARSFromString(curAutotestScript, MAX_PATH * sizeof(char));
                bw.Write(tmpBuffer, 0, tmpBuffer.Length);

                // Save current phone number to data stream
                tmpBuffer = Utility.GetTCHARSFromString(curPhoneNumber, PHONE_SIZE * sizeof(char));
                bw.Write(tmpBuffer, 0, tmpBuffer.Length);

                // Save current noise number to data stream
                tmpBuffer = Utility.GetTCHARSFromString(curNoiseNumber, PHONE_SIZE * sizeof(char));
                bw.Write(tmpBuffer, 0, tmpBuffer.Length);

                // Save current loss number to data stream
                tmpBuffer = Utility.GetTCHARSFromString(curLossNumber, PHONE_SIZE * sizeof(char));
                bw.Write(tmpBuffer, 0, tmpBuffer.Length);

                // Save current PI number to data stream
                tmpBuffer = Utility.GetTCHARSFromString(curPINumber, PHONE_SIZE * sizeof(char));
                bw.Write(tmpBuffer, 0, tmpBuffer.Length);

                // Save cable name to data stream
                tmpBuffer = Utility.GetTCHARSFromString(cableName, MAX_PATH * sizeof(char));
                bw.Write(tmpBuffer, 0, tmpBuffer.Length);

                // Change unicode char to ascii char
                if (nVersionId < 6 || nVersionId == 7) // 7 no longer used (lock out for compatibility with SS)
                {
                    tmpBuffer = Utility.GetTCHARSFromString(unused, MAX_PATH * sizeof(char));
                    bw.Write(tmpBuffer, 0, tmpBuffer.Length);
                }

                // Save impairment and noise system setting to data stream
                implNoiseParam.SaveImpNoiseParameter(bw, (nVersionId < 6));

                if (nVersionId < 6 || nVersionId == 7)
                {
                    // NOTE: Write wbNoiseParameters V1
                    WbNoiseParameter myWbNoise = new WbNoiseParameter();
                    // Load V1 structure from V2
                    myWbNoise.Filter = wbNoiseParam.Filter;
                    myWbNoise.TermMode = wbNoiseParam.TermMode;
                    myWbNoise.Unit = wbNoiseParam.Unit;

                    myWbNoise.SaveWbNoiseParameter(bw);
                }
                else
                    // NOTE: Write wbNoiseParameters V6 or greater
                    wbNoiseParam.SaveWbNoiseParameter(bw);

                // Save backlight state to data stream
                bw.Write((int)bklState);

                // Save dB type setting
                bw.Write((int)dBType);

                // Save bIsLargeFont flag
                bw.Write(isLargeFont ? 1 : 0);

                // Save the telco type for tone generate
                bw.Write((ushort)telcoPair);


                // Save the date format
                bw.Write((ushort)date_format);

                // Save the mains frequency
                bw.Write((ushort)mains_freq);

                // Save the version ID
                bw.Write(nVersionId);

                if (nVersionId > 1)
                {
                    tmpBuffer = Utility.GetTCHARSFromString(tdrCableName, MAX_PATH * sizeof(char));
                    bw.Write(tmpBuffer, 0, tmpBuffer.Length);
                    tmpBuffer = Utility.GetTCHARSFromString(tdrCableType, MAX_PATH * sizeof(char));
                    bw.Write(tmpBuffer, 0, tmpBuffer.Length);
                    bw.Write(tdrCableVoP);
                }

                if (nVersionId >= 4)
                {
                    // Save the settings added for version 4
                    bw.Write((int)ResistivityUnit);
                    bw.Write((int)VpUnit);
                }

                if (nVersionId >= 6)
                {
                    // With no optical data the block is skipped entirely, so the record is shorter
                    // than the version implies.
                    if (OpticalData != null)
                        OpticalData.Write(bw.BaseStream);
                }

                if (nVersionId >= 8)
                {
                    if (SystemSettingsV8 != null)
                        SystemSettingsV8.Write(bw.BaseStream);
                }

                // Unrecognised trailing bytes from the last load are appended so they survive a
                // round trip.
                if (extraData != null && extraData.Length > 0)
                    bw.Write(extraData);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Compares the settings a user can change; volume, contrast, strings, TDR cable data and
        /// optical data are not compared. Two nulls are equal. Version-dependent checks follow y's
        /// version, not x's.
        /// </summary>
        public static bool AreEqual(SidekickSystemSetting x, SidekickSystemSetting y)
        {
            if (x == null)
            {
                return (y == null);
            }

            if (y == null)
                return false;

            if (x.AutoDial != y.AutoDial)
                return false;

            if (x.BacklightTimer != y.BacklightTimer)
                return false;

            if (x.CableTemperature != y.CableTemperature)
                return false;

            // Gauge and cable type count only for layouts before version 6.
            if (y.NVersionId < 6)
            {
                if (x.CableGauge != y.CableGauge)
                    return false;
                if (x.CableType != y.CableType)
                    return false;
            }

            if (x.Date_format != y.Date_format)
                return false;

            if (x.DBType != y.DBType)
                return false;

            if (x.IdleTimer != y.IdleTimer)
                return false;

            if (x.Impedance != y.Impedance)
                return false;

            if (!ImpNoiseParameter.AreEqual(x.ImplNoiseParam, y.ImplNoiseParam))
                return false;

            if (x.IsLargeFont != y.IsLargeFont)
                return false;

            if (x.Mains_freq != y.Mains_freq)
                return false;

            if (x.SidekickLengthUnit != y.SidekickLengthUnit)
                return false;

            if (x.SidekickLanguage != y.SidekickLanguage)
                return false;

            if (x.SidekickTemperatureUnit != y.SidekickTemperatureUnit)
                return false;

            if (x.TelcoPair != y.TelcoPair)
                return false;

            if ((y.NVersionId >= 6) &&
                (!WbNoiseParameterV6.AreEqual(x.WbNoiseParam, y.WbNoiseParam)))
                return false;

            // Requires x to have a V8 block whenever y's version is 8 or more.
            if ((y.NVersionId >= 8) &&
                (!x.SystemSettingsV8.Equals(y.SystemSettingsV8)))
                return false;

            return true;
        }

        public ushort Volume
        {
            get { return volume; }
            set { volume = value; }
        }
        public ushort Contrast
        {
            get { return contrast; }
            set { contrast = value; }
        }
        public LengthUnit SidekickLengthUnit
        {
            get { return lengthUnit; }
            set { lengthUnit = value; }
        }
        public TempUnit SidekickTemperatureUnit
        {
            get { return tempUnit; }
            set { tempUnit = value; }
        }
        public ushort BacklightTimer
        {
            get { return bklTimer; }
            set { bklTimer = value; }
        }
        public ushort IdleTimer
        {
            get { return idleTimer; }
            set { idleTimer = value; }
        }
        public Language SidekickLanguage
        {
            get { return langInfo; }
            set { langInfo = value; }
        }
        public WireGauge CableGauge
        {
            get { return wireGauge; }
            set { wireGauge = value; }
        }
        public int CableTemperature
        {
            get { return cableTmp; }
            set { cableTmp = value; }
        }
        public CableType CableType
        {
            get { return cableType; }
            set { cableType = value; }
        }
        public TestImpCode Impedance
        {
            get { return dcImpedance; }
            set { dcImpedance = value; }
        }
        public bool AutoDial
        {
            get { return autoDial; }
            set { autoDial = value; }
        }
        public string CurAutotestScript
        {
            get { return curAutotestScript; }
            set { curAutotestScript = value; }
        }
        public string CurPhoneNumber
        {
            get { return curPhoneNumber; }
            set { curPhoneNumber = value; }
        }
        public string CurNoiseNumber
        {
            get { return curNoiseNumber; }
            set { curNoiseNumber = value; }
        }
        public string CurLossNumber
        {
            get { return curLossNumber; }
            set { curLossNumber = value; }
        }
        public string CurPINumber
        {
            get { return curPINumber; }
            set { curPINumber = value; }
        }
        public string CableName
        {
            get { return cableName; }
            set { cableName = value; }
        }
        public string Unused
        {
            get { return unused; }
            set { unused = value; }
        }
        public ImpNoiseParameter ImplNoiseParam
        {
            get { return implNoiseParam; }
            set { implNoiseParam = value; }
        }
        public WbNoiseParameterV6 WbNoiseParam
        {
            get { return wbNoiseParam; }
            set { wbNoiseParam = value; }
        }
        public BacklightState BklState
        {
            get { return bklState; }
            set { bklState = value; }
        }
        public dBUnit DBType
        {
            get { return dBType; }
            set { dBType = value; }
        }
        public bool IsLargeFont
        {
            get { return isLargeFont; }
            set { isLargeFont = value; }
        }
        public Telco_type_pair TelcoPair
        {
            get { return telcoPair; }
            set { telcoPair = value; }
        }

        public DateFormat Date_format
        {
            get { return date_format; }
            set { date_format = value; }
        }

        public MainsFrequency Mains_freq
        {
            get { return mains_freq; }
            set { mains_freq = value; }
        }
        public ushort NVersionId
        {
            get { return nVersionId; }
            set { nVersionId = value; }
        }
        public string TdrCableName
        {
            get { return tdrCableName; }
            set { tdrCableName = value; }
        }
        public string TdrCableType
        {
            get { return tdrCableType; }
            set { tdrCableType = value; }
        }
        public float TdrCableVoP
        {
            get { return tdrCableVoP; }
            set { tdrCableVoP = value; }
        }
        public ResistivityUnit ResistivityUnit
        {
            get { return resistivityUnit; }
            set { resistivityUnit = value; }
        }
        public VpUnit VpUnit
        {
            get { return vpUnit; }
            set { vpUnit = value; }
        }
        public OpticalData OpticalData
        {
            get { return opticalData; }
            set { opticalData = value; }
        }

        public SystemSettingsV8 SystemSettingsV8
        {
            get { return systemSettingsV8; }
            set { systemSettingsV8 = value; }
        }
    }

    /// <summary>
    /// Settings block added in layout version 8, read and written at the current stream position.
    /// </summary>
    public class SystemSettingsV8 : IReadWrite
    {
        public byte LeakageRxRange { get; set; }
        public byte LengthUnit { get; set; }
        public float LengthMutualCap { get; set; }
        public float LengthGroundedCap { get; set; }
        public byte RflUnit { get; set; }
        public ToneConfiguration TonesConfig { get; set; }

        public SystemSettingsV8()
        {
            TonesConfig = new ToneConfiguration();
        }

        public SystemSettingsV8(Stream input)
            : this()
        {
            if (input != null)
                Read(input);
        }

        public void Read(Stream input)
        {
            BinaryReader br = new BinaryReader(input);

            LeakageRxRange = br.ReadByte();
            LengthUnit = br.ReadByte();
            // Two padding bytes keep the following floats on a four-byte boundary; they are
            // written as zero.
            br.ReadUInt16(); // alignment
            LengthMutualCap = br.ReadSingle();
            LengthGroundedCap = br.ReadSingle();
            // The unit occupies four bytes on the stream but only the low byte is kept.
            RflUnit = (byte)br.ReadUInt32();
            TonesConfig = new ToneConfiguration(input);
        }

        public void Write(Stream output)
        {
            BinaryWriter writer = new BinaryWriter(output);

            writer.Write(LeakageRxRange);
            writer.Write(LengthUnit);
            writer.Write((UInt16)0); // alignment
            writer.Write(LengthMutualCap);
            writer.Write(LengthGroundedCap);
            writer.Write((UInt32)RflUnit);
            TonesConfig.Write(output);
        }

        /// <summary>
        /// Matches only an object of exactly this type, then compares field by field.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null || other.GetType() != typeof(SystemSettingsV8))
                return false;
            if (Object.ReferenceEquals(other, this))
                return true;
            else
                return this.Equals(other as SystemSettingsV8);
        }

        public bool Equals(SystemSettingsV8 other)
        {
            if (this.LeakageRxRange != other.LeakageRxRange)
                return false;
            if (this.LengthUnit != other.LengthUnit)
                return false;
            if (this.LengthMutualCap != other.LengthMutualCap)
                return false;
            if (this.LengthGroundedCap != other.LengthGroundedCap)
                return false;
            if (this.RflUnit != other.RflUnit)
                return false;
            if (!this.TonesConfig.Equals(other.TonesConfig))
                return false;
            return true;
        }


        public override int GetHashCode()
        {
            return LeakageRxRange.GetHashCode() ^
                this.LengthUnit.GetHashCode() ^
                this.LengthMutualCap.GetHashCode() ^
                this.LengthGroundedCap.GetHashCode() ^
                this.RflUnit.GetHashCode() ^
                this.TonesConfig.GetHashCode();
        }

    }

    /// <summary>
    /// Tone generator settings stored at the end of the V8 block, twenty bytes of four-byte fields.
    /// </summary>
    public class ToneConfiguration : IReadWrite
    {

        public enum ToneTypes
        {
            TN_METALLIC = 17,
            TN_SIMPLEX = 18,
            TN_GROUNDED_TIP = 19,
            TN_GROUNDED_RING = 20,
            TN_REFERENCE = 21
        } ;

        public ToneTypes ToneType { get; set; }
        public UInt32 ToneImpedanceOhm { get; set; }
        public Int32 ToneFrequencyHz { get; set; }
        public Int32 ToneLeveldBm { get; set; }
        public bool ToneModulation { get; set; }

        public ToneConfiguration()
        {
        }

        public ToneConfiguration(Stream input)
            : this()
        {
            if (input != null)
                Read(input);
        }

        public void Read(Stream input)
        {
            BinaryReader br = new BinaryReader(input);

            ToneType = (ToneTypes)br.ReadInt32();
            ToneImpedanceOhm = br.ReadUInt32();
            ToneFrequencyHz = br.ReadInt32();
            ToneLeveldBm = br.ReadInt32();
            // Only the value 1 reads as modulation on; any other value reads as off.
            ToneModulation = (br.ReadInt32() == 1);
        }

        public void Write(Stream output)
        {
            BinaryWriter writer = new BinaryWriter(output);
            writer.Write((Int32)ToneType);
            writer.Write(ToneImpedanceOhm);
            writer.Write(ToneFrequencyHz);
            writer.Write(ToneLeveldBm);
            writer.Write((UInt32)(ToneModulation ? 1 : 0));
        }

        public override bool Equals(object other)
        {
            if (other == null || other.GetType() != typeof(ToneConfiguration))
                return false;
            if (Object.ReferenceEquals(other, this))
                return true;
            else
                return this.Equals(other as ToneConfiguration);
        }

        public bool Equals(ToneConfiguration other)
        {
            if (this.ToneType != other.ToneType)
                return false;
            if (this.ToneImpedanceOhm != other.ToneImpedanceOhm)
                return false;
            if (this.ToneFrequencyHz != other.ToneFrequencyHz)
                return false;
            if (this.ToneLeveldBm != other.ToneLeveldBm)
                return false;
            if (this.ToneModulation != other.ToneModulation)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            return ToneType.GetHashCode() ^
                this.ToneImpedanceOhm.GetHashCode() ^
                this.ToneFrequencyHz.GetHashCode() ^
                this.ToneLeveldBm.GetHashCode() ^
                this.ToneModulation.GetHashCode();
        }
    }
}
