/*
 * Static helpers for the rest of the program: locating data folders, storing and checking a
 * license key, and converting between fixed-size byte or char buffers, hex text and timestamps.
 * The folder getters share one pattern. Each reads a path value under the program's HKLM key,
 * choosing the Wow6432Node branch whenever PROCESSOR_ARCHITECTURE is not "x86". It falls back to a
 * fixed subfolder of CommonApplicationData when the value is missing or the read throws, and
 * creates the folder before returning it. The converters come in pairs: ConvertDateTo32Chars
 * writes the 15-character timestamp that GetDateTimeFromBytes parses, and StringToXml writes the
 * hex list that XmlToString reads. The remaining methods map enums to text looked up by resource
 * id through StringManager.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;

namespace FentaTra
{
    internal class Utility
    {
        #region CPU Architecture

        /// <summary>
        /// Instance fields, both false until GetSystemArchitecture runs; a call sets one of them to
        /// true and never resets either.
        /// </summary>
        public bool is64bit;
        public bool is32bit;

        public void GetSystemArchitecture()
        {
            // PROCESSOR_ARCHITECTURE reports what the current process sees, so a 32-bit process on
            // 64-bit Windows also gets "x86"; any other value, including null when the variable is
            // unset, counts as 64-bit.
            string architecture =
                Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

            if (architecture == "x86")
            {
                is32bit = true;
                return;
            }
            is64bit = true;
        }
        #endregion

        #region Path Utilities
        /// <summary>
        /// Returns the string stored under KeyName in the program's HKLM key. It returns an empty
        /// string when the key cannot be opened, and null when anything throws, including a missing
        /// value, because GetValue then returns null and ToString fails. Callers treat null and
        /// empty alike and fall back to a default folder.
        /// </summary>
        static private string GetAppDirectory(string KeyName)
        {
            string strDir = "";
            try
            {
                // OpenRemoteBaseKey with an empty machine name opens the local machine's hive.
                Microsoft.Win32.RegistryKey machineRegKey = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, ""); // Get registry key of localmachine
                Microsoft.Win32.RegistryKey MilalioKey;
                string architecture =
                    Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

                if (architecture == "x86")
                {
                    MilalioKey = machineRegKey.OpenSubKey(@"Software\Milalio Communications\Milalio® Record Manager");
                }
                else
                {
                    // Non-x86 processes read the Wow6432Node branch, where 32-bit programs'
                    // HKLM\Software data is kept on 64-bit Windows.
                    MilalioKey = machineRegKey.OpenSubKey(@"Software\Wow6432Node\Milalio Communications\Milalio® Record Manager");
                }

                if (MilalioKey != null)
                    strDir = MilalioKey.GetValue(KeyName).ToString();
            }
            catch (Exception)
            {
                strDir = null;
            }

            return strDir;
        }
        /// <summary>
        /// Appends "\xDSL Profile\" and subDir to dir, so dir "D" and subDir "A" give "D\xDSL
        /// Profile\A". A null or empty subDir yields an empty string rather than dir, and nothing
        /// is created on disk.
        /// </summary>
        public static string SetTestResultSubDirSK(string dir, string subDir)
        {
            if (String.IsNullOrEmpty(subDir))
                return string.Empty;

            dir += (@"\xDSL Profile\" + subDir);

            return dir;
        }
        /// <summary>
        /// Uses the TestResultsSK registry value if present, otherwise a TestResults folder under
        /// CommonApplicationData; the folder is created if missing, so callers can write into it
        /// directly.
        /// </summary>
        public static string GetTestResultsDirSK()
        {
            string TestResultsDir = GetAppDirectory("TestResultsSK");

            if (TestResultsDir == null || TestResultsDir.Length == 0)
            {
                TestResultsDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                TestResultsDir += @"\Milalio Communications\Milalio® Record Manager\Sidekick Plus\TestResults";
            }

            if (!Directory.Exists(TestResultsDir))
            {
                Directory.CreateDirectory(TestResultsDir);
            }

            return TestResultsDir;
        }

        /// <summary>
        /// Reads the TestResultsTV value with its own registry code instead of GetAppDirectory,
        /// then applies the same fallback and create-if-missing steps as the other getters.
        /// </summary>
        public static string GetTestResultsDirTV()
        {
            string TestResultsDir = null;
            try
            {
                Microsoft.Win32.RegistryKey machineRegKey = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, ""); // Get registry key of localmachine
                Microsoft.Win32.RegistryKey MilalioKey;
                string architecture =
                    Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

                if (architecture == "x86")
                {
                    MilalioKey = machineRegKey.OpenSubKey(@"Software\Milalio Communications\Milalio® Record Manager"); // Open Software subkey of localmachine
                    MilalioKey.CreateSubKey("LiceneseKey");
                    MilalioKey.SetValue("LicenseKey", "testuser", Microsoft.Win32.RegistryValueKind.String);
                }
                else
                {
                    MilalioKey = machineRegKey.OpenSubKey(@"Software\Wow6432Node\Milalio Communications\Milalio® Record Manager"); // Open Software subkey of localmachine

                }

                if (MilalioKey != null)
                {
                    TestResultsDir = MilalioKey.GetValue("TestResultsTV").ToString();
                }
            }
            catch (Exception)
            { }

            // Any exception in the registry block leaves TestResultsDir null, so this fallback
            // also covers a missing key or value.
            if ((TestResultsDir == null) || (TestResultsDir.Length == 0))
            {
                TestResultsDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                TestResultsDir += @"\Milalio Communications\Milalio® Record Manager\TV220\TestResults";
            }

            if (!Directory.Exists(TestResultsDir))
            {
                Directory.CreateDirectory(TestResultsDir);
            }

            return TestResultsDir;
        }

        /// <summary>
        /// Same lookup, fallback and create sequence as the other getters, keyed by the Config
        /// registry value.
        /// </summary>
        public static string GetConfigDir()
        {
            string ConfigDir = GetAppDirectory("Config");

            if (ConfigDir == null || ConfigDir.Length == 0)
            {
                ConfigDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                ConfigDir += @"\Milalio Communications\Milalio® Record Manager\Config";
            }
            if (!Directory.Exists(ConfigDir))
            {
                Directory.CreateDirectory(ConfigDir);
            }

            return ConfigDir;
        }

        public static string GetSettingsDir()
        {
            string SettingsDir = GetAppDirectory("Settings");

            if (SettingsDir == null || SettingsDir.Length == 0)
            {
                SettingsDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                SettingsDir += (@"\Milalio Communications\Milalio® Record Manager\Settings");
            }

            if (!Directory.Exists(SettingsDir))
            {
                Directory.CreateDirectory(SettingsDir);
            }

            return SettingsDir;
        }
        /// <summary>
        /// The returned path always comes from the CommonApplicationData branch below, since
        /// RootDir is null when the try block ends; the folder is created if needed.
        /// </summary>
        public static string GetRootDir()
        {
            string RootDir = null;
            try
            {
                Microsoft.Win32.RegistryKey machineRegKey = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, ""); // Get registry key of localmachine
                Microsoft.Win32.RegistryKey MilalioKey;
                string architecture =
                    Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

                if (architecture == "x86")
                {
                    MilalioKey = machineRegKey.OpenSubKey(@"Software\Milalio Communications\Milalio® Record Manager");
                }
                else
                {
                    MilalioKey = machineRegKey.OpenSubKey(@"Software\Wow6432Node\Milalio Communications\Milalio® Record Manager");
                }
                RootDir = null;
            }
            catch (Exception)
            {
            }

            if ((RootDir == null) || (RootDir.Length == 0))
            {
                RootDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                RootDir += @"\Milalio Communications\Milalio® Record Manager";
            }

            if (!Directory.Exists(RootDir))
            {
                Directory.CreateDirectory(RootDir);
            }

            return RootDir;
        }

        public static string GetTV220RootDir()
        {
            string RootDir = GetAppDirectory("TV220");

            if ((RootDir == null) || (RootDir.Length == 0))
            {
                RootDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                RootDir += @"\Milalio Communications\Milalio® Record Manager\TV220";
            }

            if (!Directory.Exists(RootDir))
            {
                Directory.CreateDirectory(RootDir);
            }

            return RootDir;
        }

        /// <summary>
        /// Separate from CheckPassword: this flag changes only through PasswordVerified(bool), so a
        /// successful check must be recorded there by the caller.
        /// </summary>
        static bool passwordVerified = false;
        /// <summary>
        /// Compares szPassword ordinally and case-sensitively with the LicenseKey registry value,
        /// reading the registry on every call. If the key or value is missing or unreadable, the
        /// comparison is made against the fixed string in the catch instead.
        /// </summary>
        public static bool CheckPassword(string szPassword)
        {
            string sKey = "";
            try
            {
                Microsoft.Win32.RegistryKey machineRegKey = Microsoft.Win32.Registry.LocalMachine; // Get registry key of localmachine;
                Microsoft.Win32.RegistryKey MilalioKey;

                string architecture =
                    Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

                if (architecture == "x86")
                {
                    MilalioKey = machineRegKey.OpenSubKey(@"Software\Milalio Communications\Milalio® Record Manager"); // Open Software subkey of localmachine 
                }
                else
                {
                    MilalioKey = machineRegKey.OpenSubKey(@"Software\Wow6432Node\Milalio Communications\Milalio® Record Manager"); // Open Software subkey of localmachine 

                }

                sKey = MilalioKey.GetValue("LicenseKey").ToString();
            }
            catch
            {
                sKey = "vPKZWH/brNL5BG0e4SYHhA==";
            }
            return szPassword == sKey;
        }
        /// <summary>
        /// Opens the key writable and stores szPassword as LicenseKey. Writing under HKLM normally
        /// needs elevation, and any failure, including a missing key, is swallowed, so the caller
        /// gets no signal that nothing was stored.
        /// </summary>
        public static void StorePassword(string szPassword)
        {
            string sPassword = szPassword;
            try
            {
                Microsoft.Win32.RegistryKey machineRegKey = Microsoft.Win32.Registry.LocalMachine; // Get registry key of localmachine;
                Microsoft.Win32.RegistryKey MilalioKey;

                string architecture =
                    Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

                if (architecture == "x86")
                {
                    MilalioKey = machineRegKey.OpenSubKey(@"Software\Milalio Communications\Milalio® Record Manager", true); // Open Software subkey of localmachine 
                }
                else
                {
                    MilalioKey = machineRegKey.OpenSubKey(@"Software\Wow6432Node\Milalio Communications\Milalio® Record Manager", true); // Open Software subkey of localmachine 

                }

                MilalioKey.SetValue("LicenseKey", sPassword, Microsoft.Win32.RegistryValueKind.String);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Getter and setter overloads for the shared static flag; the value lasts for the process
        /// only and is never persisted.
        /// </summary>
        public static bool PasswordVerified()
        {
            return passwordVerified;
        }
        public static void PasswordVerified(bool value)
        {
            passwordVerified = value;
        }



        #endregion

        #region Data Conversion

        /// <summary>
        /// Reads at most len bytes from start as one char per byte, stopping at the first zero byte
        /// or the end of the array. It returns empty for null data, a start outside the array, or a
        /// len larger than the whole array. Example: {0x41,0x42,0x00,0x43}, start 0, len 4 gives
        /// "AB".
        /// </summary>
        public static string GetStringFromBytes(byte[] data, int start, int len)
        {
            string s = "";
            if (data == null || start < 0 || start >= data.Length || len > data.Length)
                return s;

            for (Int32 i = 0; i < len; i++)
            {
                if (start + i >= data.Length)
                    break;

                if (data[start + i] == 0)
                    break;

                // Casting a byte to char maps 0x00-0xFF directly onto U+0000-U+00FF, with no
                // code-page decoding.
                char c = (char)data[start + i];
                s += c;
            }
            return s;
        }


        /// <summary>
        /// Treats the bytes as UTF-16LE, converts them to ASCII and cuts at the first zero;
        /// characters outside ASCII become '?'. len counts bytes, not characters, so the 8 bytes 41
        /// 00 42 00 00 00 00 00 give "AB".
        /// </summary>
        public static string GetStringFromTCHARS(byte[] data, int start, int len)
        {
            Int32 len2 = Math.Min(data.Length, len);
            byte[] buffer = System.Text.Encoding.Convert(System.Text.Encoding.Unicode,
                                                         System.Text.Encoding.ASCII,
                                                         data, start, len2);

            string s = "";
            if (buffer == null)
                return s;
            for (Int32 i = 0; i < buffer.Length; i++)
            {
                if (buffer[i] == 0)
                    break;

                char c = (char)buffer[i];
                s += c;
            }
            return s;
        }
        /// <summary>
        /// Inverse of GetStringFromTCHARS: the string becomes UTF-16LE, two bytes per character,
        /// copied into a zero-filled array of len bytes. len must be at least twice the string
        /// length or CopyTo throws; "AB" with len 8 gives 41 00 42 00 00 00 00 00.
        /// </summary>
        public static byte[] GetTCHARSFromString(string s, Int32 len)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            byte[] encodingBytes = encoding.GetBytes(s);

            byte[] buffer = System.Text.Encoding.Convert(System.Text.Encoding.ASCII,
                                                         System.Text.Encoding.Unicode,
                                                         encodingBytes, 0, encodingBytes.Length);
            byte[] buffer2 = new byte[len];

            buffer.CopyTo(buffer2, 0);
            return buffer2;
        }


        /// <summary>
        /// Parses a timestamp stored as zero-terminated ASCII; any failure, such as a short string
        /// or non-digits, returns DateTime.Now.
        /// </summary>
        public static DateTime GetDateTimeFromBytes(byte[] data, int start, int len)
        {
            DateTime dt = DateTime.Now;
            try
            {
                string s = GetStringFromBytes(data, start, len);

                // old date format, "yyyy-MM-dd HH:mm:ss" = 19
                // new date format, "yyyyMMdd_HHmmss" = 15
                Int32 year = 2007, month = dt.Month, day = dt.Day;
                Int32 hour = dt.Hour, min = dt.Minute, sec = dt.Second;

                // Length 15 selects the compact form: year from chars 0-3, month 4-5, day 6-7, the
                // underscore at 8 skipped, hour 9-10, minute 11-12, second 13-14. Any other length
                // is read with separators at 4, 7, 10, 13 and 16, and strings shorter than 19
                // throw and end in the catch.
                if (s.Length == 15)
                {
                    year = Convert.ToInt32(s.Substring(0, 4));
                    month = Convert.ToInt32(s.Substring(4, 2));
                    day = Convert.ToInt32(s.Substring(6, 2));

                    hour = Convert.ToInt32(s.Substring(9, 2));
                    min = Convert.ToInt32(s.Substring(11, 2));
                    sec = Convert.ToInt32(s.Substring(13, 2));
                }
                else
                {
                    year = Convert.ToInt32(s.Substring(0, 4));
                    month = Convert.ToInt32(s.Substring(5, 2));
                    day = Convert.ToInt32(s.Substring(8, 2));

                    hour = Convert.ToInt32(s.Substring(11, 2));
                    min = Convert.ToInt32(s.Substring(14, 2));
                    sec = Convert.ToInt32(s.Substring(17, 2));
                }

                // Out-of-range fields are replaced one by one: a year outside 2006-2100 becomes
                // 2007, and the others take the current time's field. Hour 24, or day 31 in a
                // 30-day month, passes these checks; the DateTime constructor then throws and the
                // catch returns DateTime.Now.
                if (year < 2006 || year > 2100)
                    year = 2007;
                if (month < 1 || month > 12)
                    month = dt.Month;
                if (day < 1 || day > 31)
                    day = dt.Day;

                if (hour < 0 || hour > 24)
                    hour = dt.Hour;
                if (min < 0 || min > 59)
                    min = dt.Minute;
                if (sec < 0 || sec > 59)
                    sec = dt.Second;

                dt = new DateTime(year, month, day, hour, min, sec);

                return dt;
            }
            catch (Exception)
            {
                dt = DateTime.Now;
            }

            return dt;
        }

        public static string GetTimeZoneAbrev()
        {
            // The TimeZone.CurrentTimeZone.StandardName
            // Eastern Standard Time, EST
            // Central Standard Time, CST
            // Mountain Standard Time, MST
            // Pacific Standard Time, PST
            var tzName = DateTime.Now.IsDaylightSavingTime()
                ? TimeZone.CurrentTimeZone.DaylightName
                : TimeZone.CurrentTimeZone.StandardName;

            // Takes the initial of each space-separated word of the daylight or standard zone
            // name, so "Pacific Daylight Time" gives "PDT"; empty pieces from double spaces are
            // skipped.
            var sb = new System.Text.StringBuilder();

            foreach (var s in tzName.Split(' '))
                if (s.Length > 0)
                    sb.Append(char.ToUpper(s[0]));

            return sb.ToString();
        }
        /// <summary>
        /// Interprets the 8 bytes at start, in the machine's byte order, as a Windows FILETIME in
        /// UTC, so a successful result has DateTimeKind.Utc. Failures such as too few bytes or an
        /// out-of-range value return local DateTime.Now instead.
        /// </summary>
        public static DateTime GetDateTimeFromBytesFileTime(byte[] data, int start, int len)
        {
            DateTime dt = DateTime.Now;

            Int32 month = dt.Month;
            Int32 hour = dt.Hour, min = dt.Minute, sec = dt.Second;

            try
            {
                dt = DateTime.FromFileTimeUtc(BitConverter.ToInt64(data, start));

                if (dt.Year < 2006 || dt.Year > 2100)
                    dt.AddYears(2007);

                if (month < 1 || month > 12)
                {
                    DateTime now = DateTime.Now;
                    dt.AddMonths(now.Month);
                }

                if (dt.Day < 1 || dt.Day > 31)
                    dt.AddDays(DateTime.Now.Day);

                if (hour < 0 || hour > 24)
                    hour = dt.Hour;
                if (min < 0 || min > 59)
                    min = dt.Minute;
                if (sec < 0 || sec > 59)
                    sec = dt.Second;
            }
            catch (Exception)
            {
                dt = DateTime.Now;
            }
            return dt;
        }

        /// <summary>
        /// Writes the number followed by a space and the ohms resource string when useOhmsText is
        /// true, otherwise with the Ω sign attached, so TermMode_100_Ohms with false gives "100Ω".
        /// Bridge mode and unlisted values use fixed resource strings.
        /// </summary>
        public static string TerminationModeText(TerminationMode tm, bool useOhmsText)
        {
            switch (tm)
            {
                case TerminationMode.TermMode_100_Ohms:
                    return "100" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationMode.TermMode_120_Ohms:
                    return "120" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationMode.TermMode_135_Ohms:
                    return "135" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationMode.TermMode_600_Ohms:
                    return "600" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationMode.TermMode_75_Ohms:
                    return "75" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationMode.TermMode_Bridge:
                    return StringManager.GetString("IDS_CONFIG_TERM_MODE2");
            }
            return StringManager.GetString("IDS_SD_UNKNOWN");
        }
        /// <summary>
        /// Same formatting for the V2 enum; the R and Z variants of 135 both give "135", so the
        /// text cannot tell them apart.
        /// </summary>
        public static string TerminationModeText(TerminationModeV2 tm, bool useOhmsText)
        {
            switch (tm)
            {
                case TerminationModeV2.TermMode_R100K:
                    return "100K" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationModeV2.TermMode_R10M:
                    return "10M" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationModeV2.TermMode_R135:
                    return "135" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationModeV2.TermMode_R600:
                    return "600" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationModeV2.TermMode_Z100:
                    return "100" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationModeV2.TermMode_Z120:
                    return "120" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationModeV2.TermMode_Z135:
                    return "135" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
                case TerminationModeV2.TermMode_Z75:
                    return "75" + (useOhmsText ? " " + StringManager.GetString("IDS_SD_OHMS") : "Ω");
            }
            return StringManager.GetString("IDS_SD_UNKNOWN");
        }
        /// <summary>
        /// Each listed value maps to its resource id; any value without a case falls through to
        /// IDS_SD_UNKNOWN.
        /// </summary>
        public static string TdrTestTypeText(TdrTestType testType)
        {
            switch (testType)
            {
                case TdrTestType.Tdr_TestPair:
                    return StringManager.GetString("IDS_TDR_TEST_TYPE_1");
                case TdrTestType.Tdr_TestRefPair:
                    return StringManager.GetString("IDS_TDR_TEST_TYPE_2");
                case TdrTestType.Tdr_TestDiffRefPair:
                    return StringManager.GetString("IDS_TDR_TEST_TYPE_3");
                case TdrTestType.Tdr_TestMinusRef:
                    return StringManager.GetString("IDS_TDR_TEST_TYPE_4");
                case TdrTestType.Tdr_TestIntermittent:
                    return StringManager.GetString("IDS_TDR_TEST_TYPE_5");
                case TdrTestType.Tdr_RefPair:
                    return StringManager.GetString("IDS_TDR_TEST_TYPE_6");
            }
            return StringManager.GetString("IDS_SD_UNKNOWN");
        }
        public static string TraceEventTypeText(TraceEventType traceType)
        {
            switch (traceType)
            {
                case TraceEventType.TE_None:
                    return StringManager.GetString("IDS_SD_NONE");
                case TraceEventType.TE_BridgeTap:
                    return StringManager.GetString("IDS_BRIDGE_TAP");
                case TraceEventType.TE_Open:
                    return StringManager.GetString("IDS_OPEN");
                case TraceEventType.TE_Short:
                    return StringManager.GetString("IDS_SD_SHORT_CIRCUIT");
                case TraceEventType.TE_LoadCoil:
                    return StringManager.GetString("IDS_AT_LC");
                case TraceEventType.TE_Splice:
                    return StringManager.GetString("IDS_SD_SPLICE");
                case TraceEventType.TE_Split:
                    return StringManager.GetString("IDS_SD_SPLIT");
                case TraceEventType.TE_Unknown:
                    return StringManager.GetString("IDS_SD_UNKNOWN");
            }
            return StringManager.GetString("IDS_SD_UNKNOWN");
        }
        /// <summary>
        /// Not-performed and undefined states give an empty string rather than the unknown text.
        /// </summary>
        public static string AutoTestStateText(AutoTestState testState)
        {
            switch (testState)
            {
                case AutoTestState.TestNotPerformed:
                    return "";
                case AutoTestState.UndefinedState:
                    return "";
                case AutoTestState.TestPassed:
                    return StringManager.GetString("IDS_SCRIPT_PASS");
                case AutoTestState.TestFailed:
                    return StringManager.GetString("IDS_SD_FAIL");
                case AutoTestState.TestMarginal:
                    return StringManager.GetString("IDS_MARGINAL");
            }
            return StringManager.GetString("IDS_SD_UNKNOWN");
        }

        /// <summary>
        /// Linear scan: an empty array returns Single.MaxValue, NaN entries are never chosen
        /// because comparisons with NaN are false, and a null array throws.
        /// </summary>
        public static float ArrayMin(float[] array)
        {
            float min = Single.MaxValue;
            foreach (var entry in array)
            {
                float value = entry;

                if (value < min)
                    min = value;
            }
            return min;
        }
        /// <summary>
        /// An empty array returns Single.MinValue, the most negative float, not zero.
        /// </summary>
        public static float ArrayMax(float[] array)
        {
            float max = Single.MinValue;
            foreach (var entry in array)
            {
                float value = entry;

                if (value > max)
                    max = value;
            }
            return max;
        }
        /// <summary>
        /// Double version of the scan; an empty array returns Double.MaxValue.
        /// </summary>
        public static double ArrayMin(double[] array)
        {
            double min = Double.MaxValue;
            foreach (var entry in array)
            {
                double value = entry;

                if (value < min)
                    min = value;
            }
            return min;
        }
        public static double ArrayMax(double[] array)
        {
            double max = Double.MinValue;
            foreach (var entry in array)
            {
                double value = entry;

                if (value > max)
                    max = value;
            }
            return max;
        }
        /// <summary>
        /// Writes the ASCII bytes of input into a zero-padded buffer of maxChars bytes and renders
        /// it as comma-separated hex pairs, so "AB" with maxChars 4 gives "41,42,00,00". Input
        /// longer than maxChars makes CopyTo throw, and non-ASCII characters become 3F.
        /// </summary>
        public static string StringToXml(string input, int maxChars)
        {
            byte[] inBytes = Encoding.ASCII.GetBytes(input);
            byte[] buffer = new byte[maxChars];

            inBytes.CopyTo(buffer, 0);
            string sWork = BitConverter.ToString(buffer);
            return sWork.Replace("-", ",");
        }


        /// <summary>
        /// Parses comma-separated hex bytes back into characters and stops at the first 00, so
        /// "41,42,00,00" gives "AB". A malformed entry ends parsing silently and returns what was
        /// built so far.
        /// </summary>
        public static string XmlToString(string xml)
        {
            string sWork = "";
            try
            {
                string[] sData = xml.Split(',');
                foreach (var entry in sData)
                {
                    uint c = Convert.ToUInt32(entry, 16);
                    if (c == 0)
                        break;
                    sWork += Convert.ToChar(c);
                }
            }
            catch
            { }
            return sWork;
        }

        /// <summary>
        /// Copies at most 32 characters and pads the rest with '\0'; longer input is truncated.
        /// </summary>
        public static char[] ConvertStringTo32Chars(string inputString)
        {
            char[] cWork = new char[32];
            char[] ca = inputString.ToCharArray();

            int i = 0;
            for (; i < ca.Length; i++)
            {
                if (i >= 32)
                    break;
                cWork[i] = ca[i];
            }
            for (; i < 32; i++)
                cWork[i] = '\0';
            return cWork;
        }

        /// <summary>
        /// Writes the compact timestamp into chars 0-14, the 15-character form GetDateTimeFromBytes
        /// parses, and leaves chars 15-31 as '\0'. The year is assumed to have four digits; a
        /// longer one is overwritten by the month.
        /// </summary>
        public static char[] ConvertDateTo32Chars(DateTime dt)
        {
            string u = "_";
            char[] cWork = new char[32];
            char[] b;
            int year = dt.Year;
            b = year.ToString().ToCharArray();
            b.CopyTo(cWork, 0);
            int month = dt.Month;
            b = month.ToString("00").ToCharArray();
            b.CopyTo(cWork, 4);
            int day = dt.Day;
            b = day.ToString("00").ToCharArray();
            b.CopyTo(cWork, 6);
            b = u.ToString().ToCharArray();
            b.CopyTo(cWork, 8);
            int hour = dt.Hour;
            b = hour.ToString("00").ToCharArray();
            b.CopyTo(cWork, 9);
            int minute = dt.Minute;
            b = minute.ToString("00").ToCharArray();
            b.CopyTo(cWork, 11);
            int second = dt.Second;
            b = second.ToString("00").ToCharArray();
            b.CopyTo(cWork, 13);

            return cWork;
        }

        /// <summary>
        /// Reads a 4-byte float at position in the machine's byte order and advances position by 4,
        /// so successive calls walk a packed record; reading past the end throws.
        /// </summary>
        public static float ReadFloat(byte[] data, ref int position)
        {
            float fWork = BitConverter.ToSingle(data, position);
            position += sizeof(float);
            return fWork;
        }

        public static int ReadInt(byte[] data, ref int position)
        {
            int iWork = BitConverter.ToInt32(data, position);
            position += sizeof(int);
            return iWork;
        }
        public static int ConvertBoolToInt(bool b)
        {
            return (b) ? 1 : 0;
        }
        /// <summary>
        /// Only positive values map to true; zero and negatives give false.
        /// </summary>
        public static bool ConvertIntToBool(int i32)
        {
            return (i32 > 0) ? true : false;
        }




        #endregion
    }
}
