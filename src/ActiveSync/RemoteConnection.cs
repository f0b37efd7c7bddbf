/*
 * Wraps a link to a Windows CE device reached through ActiveSync and RAPI. StartListening creates
 * an ActiveSync listener whose Active and Disconnect callbacks flip the shared m_connected flag
 * and then raise the RAPIConnected or RAPIDisconnected event. Most public operations check that
 * flag first, returning false or null when no device is attached, and most wrap their remote calls
 * between CeRapiInit and CeRapiUninit. File operations move a whole file as one in-memory byte
 * array in either direction. Other methods read identity and version values from the device
 * registry, push the PC clock and time zone to the device through CeRapiInvoke, list a remote
 * folder, or save and reload selected registry keys as an XML file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

using FentaTra.Xml;

namespace FentaTra.ActiveSync
{
    /// <summary>
    /// Call StartListening before anything else. Until the Active callback arrives, m_connected
    /// stays false and the guarded methods do nothing. GetSidekickInfo also sets the public
    /// SideKick and TV220 flags that later callers can read.
    /// </summary>
    public class RemoteConnection : IDisposable
    {
        #region Fields

        /// <summary>
        /// Sequential Unicode layout, so Marshal.StructureToPtr writes a system time, a UInt32
        /// bias, then two blocks of name, time and bias, and finally a flag. Each name is an inline
        /// buffer of 32 characters. Marshal.SizeOf of this struct is the byte count SetUnitTime
        /// sends, so reordering or resizing any field changes the bytes the device receives.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SidekickTimeInfo
        {
            public UInt16 Year;
            public UInt16 Month;
            public UInt16 DayOfWeek;
            public UInt16 Day;
            public UInt16 Hour;
            public UInt16 Minute;
            public UInt16 Second;
            public UInt16 Millisecond;
            /// <summary>
            /// Minutes to add to local time to reach UTC, stored unsigned. SetUnitTime writes
            /// negative values in two's complement; for UTC+2 it stores -120, which is 0xFFFFFF88.
            /// </summary>
            public UInt32 Bias;

            //WCHAR StandardName[32];
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string StandardName;

            public UInt16 StandardYear;
            public UInt16 StandardMonth;
            public UInt16 StandardDayOfWeek;
            public UInt16 StandardDay;
            public UInt16 StandardHour;
            public UInt16 StandardMinute;
            public UInt16 StandardSecond;
            public UInt16 StandardMillisecond;
            public Int32 StandardBias;

            //WCHAR DaylightName[32];
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DaylightName;

            public UInt16 DaylightYear;
            public UInt16 DaylightMonth;
            public UInt16 DaylightDayOfWeek;
            public UInt16 DaylightDay;
            public UInt16 DaylightHour;
            public UInt16 DaylightMinute;
            public UInt16 DaylightSecond;
            public UInt16 DaylightMillisecond;
            public Int32 DaylightBias;
            /// <summary>
            /// Holds the TimeZoneFlag value SetUnitTime picks: the daylight constant when the PC
            /// clock is currently in daylight time, otherwise the standard one.
            /// </summary>
            public UInt32 IsDaylightSavingsTime;
        }

        /// <summary>
        /// Backing delegate for RAPIConnected. m_activesync_Active invokes it directly, and a null
        /// value means no subscribers.
        /// </summary>
        private RAPIConnectedHandler RAPIConnectedEvent;
        public event RAPIConnectedHandler RAPIConnected
        {
            // Lock-free subscribe. Take a snapshot of the field, build a combined delegate from
            // it, and store the result only if the field still equals the snapshot. If another
            // thread changed it in between, CompareExchange returns a different value and the loop
            // retries with a fresh snapshot. Delegates are immutable, so a stale snapshot is never
            // modified.
            add { RAPIConnectedHandler temp;
                RAPIConnectedHandler newHandler;
                do
                {
                    temp = RAPIConnectedEvent;
                    newHandler = (RAPIConnectedHandler)Delegate.Combine(temp, value);
                  
                } while (Interlocked.CompareExchange<RAPIConnectedHandler>(ref RAPIConnectedEvent, newHandler, temp) != temp);              
            }
            remove
            {
                RAPIConnectedHandler temp;
                RAPIConnectedHandler newHandler;
                do
                {
                    temp = RAPIConnectedEvent;
                    // Delegate.Remove returns null once the last handler is gone, so the field
                    // returns to null and the raise-side null check skips the call.
                    newHandler = (RAPIConnectedHandler)Delegate.Remove(temp, value);
                  
                } while (Interlocked.CompareExchange<RAPIConnectedHandler>(ref RAPIConnectedEvent, newHandler, temp) != temp);    
            }
        }  

        /// <summary>
        /// Backing delegate for RAPIDisconnected. It uses the same handler type and the same
        /// compare-and-swap add/remove pattern as RAPIConnected, and activesync_Disconnect raises
        /// it.
        /// </summary>
        private RAPIConnectedHandler RAPIDisconnectedEvent;
        public event RAPIConnectedHandler RAPIDisconnected
         { 
            
            add {
                RAPIConnectedHandler temp;
                RAPIConnectedHandler newHandler;
                do
                {
                    temp = RAPIDisconnectedEvent;
                    newHandler = (RAPIConnectedHandler)Delegate.Combine(temp, value);
                    
                } while (Interlocked.CompareExchange<RAPIConnectedHandler>(ref RAPIDisconnectedEvent, newHandler, temp) != temp);   
            } 
            remove
            {
                RAPIConnectedHandler temp;
                RAPIConnectedHandler newHandler;
                
                do
                {
                    temp = RAPIDisconnectedEvent;
                    newHandler = (RAPIConnectedHandler)Delegate.Remove(temp, value);
                    
                } while (Interlocked.CompareExchange<RAPIConnectedHandler>(ref RAPIDisconnectedEvent, newHandler, temp) != temp);   
            } 
        }

        private IntPtr m_hInitEvent = IntPtr.Zero;

        private const short CREATE_NEW = 1;
        private const short CREATE_ALWAYS = 2;
        private const short OPEN_EXISTING = 3;
        private const int ERROR_NO_MORE_FILES = 18;
        /// <summary>
        /// Typed as short but compared against the int handles CeCreateFile returns. The -1 widens
        /// to int -1, so the comparison holds.
        /// </summary>
        private const short INVALID_HANDLE_VALUE = -1;

        private const short FILE_ATTRIBUTE_NORMAL = 0x80;

        public const int ERROR_MOD_NOT_FOUND = 0x7d;
        public const int ERROR_INVALID_PARAMETER = 0x57;
        public const int ERROR_EXCEPTION_IN_SERVICE = 0x428;

        private const UInt32 GENERIC_WRITE = 0x40000000;
        private const UInt32 GENERIC_READ = 0x80000000;

        /// <summary>
        /// Of these flags, only FAF_NAME and FAF_ATTRIBUTES are passed anywhere here. They ask
        /// CeFindAllFiles to fill each entry's name and attribute fields.
        /// </summary>
        private const UInt32 FAF_ATTRIBUTES = 0x00000001;
        private const UInt32 FAF_NAME = 0x00000080;
        private const UInt32 FAF_FOLDERS_ONLY = 0x00004000;
        private const UInt32 FAF_ATTRIB_CHILDREN = 0x00001000;

        
        private const int REG_CREATED_NEW_KEY = 0x1;
        private const int REG_OPENED_EXISTING_KEY = 0x2;

        // Registry value types
        private const int REG_SZ = 1;
        private const int REG_BINARY = 3;
        private const int REG_DWORD = 4;

        // Store the current connection state.
        private bool m_connected;

        /// <summary>
        /// Set on Active and cleared on Disconnect. The disconnect handler waits only when this is
        /// true.
        /// </summary>
        private bool m_devicepresent;

        private ActiveSync m_activesync;
        /// <summary>
        /// Receives the folder entries GetFileListFromDevice finds. The class never clears it, so
        /// repeated listings append to the same list that UserSubDir hands out.
        /// </summary>
        private List<string> subUserDir;

        /// <summary>
        /// Set by GetSidekickInfo from the device's Name value. They keep their last values until
        /// the next successful Ident read changes them.
        /// </summary>
        public bool SideKick;
        public bool TV220;
        #endregion

        #region Public Methods

        public RemoteConnection()
        {
            subUserDir = new List<string>();
        }

        /// <summary>
        /// Creates the listener and hooks both callbacks. Returns false if construction,
        /// subscription or BeginListen throws; the exception itself is discarded.
        /// </summary>
        public bool StartListening()
        {
            bool retVal = true;
            try
            {
                m_activesync = new ActiveSync();
                m_activesync.Disconnect += new DisconnectHandler(activesync_Disconnect);
                m_activesync.Active += new ActiveHandler(m_activesync_Active);
                // Listening starts only after both handlers are attached, so an Active
                // notification raised at once is not missed.
                m_activesync.BeginListen();
            }

            catch (Exception)
            {
                retVal = false;
            }

            return retVal;

        }

        /// <summary>
        /// When the object is collected, stops the ActiveSync listener if StartListening created
        /// one.
        /// </summary>
        ~RemoteConnection()
        {
            if (m_activesync != null)
            {
                m_activesync.EndListen() ;
            }
           Dispose();
        }

        /// <summary>
        /// Gets the dirs used on Sidekick
        /// </summary>
        public List<string> UserSubDir
        {
            get
            {
                return subUserDir;
            }

        }

        /// <summary>
        /// Copies three fixed file names from szLocalPath to one fixed device folder, in order,
        /// with overwrite on. It stops at the first failed copy and keeps any file already copied.
        /// For example, szLocalPath "C:\pkg" sends "C:\pkg\SkPlus.exe" to
        /// "\LongHorn\Updates\SkPlus.exe" first.
        /// </summary>
        public bool DownloadFiles(string szLocalPath)
        {
            string fromDevice, toDevice;
            string BootLoader = "boot_img.bin";
            string XporterApp = "SkPlus.exe";
            string XporterRes = "SkPlus.res";

            string UploadDir = @"\LongHorn\Updates\";
            // Copy the files from the local path to the remote device


            fromDevice = (szLocalPath + "\\" + XporterApp);
            toDevice = (UploadDir + XporterApp);

            // Each later copy runs only while retVal is still true, so the boot image and the
            // resource file are skipped once an earlier copy fails.
            bool retVal = CopyFileToSidekick(fromDevice, toDevice, true);

            if (retVal == true)
            {
                fromDevice = (szLocalPath + "\\" + BootLoader);
                toDevice = (UploadDir + BootLoader);
                retVal = CopyFileToSidekick(fromDevice, toDevice, true);
            }

            if (retVal == true)
            {
                fromDevice = (szLocalPath + "\\" + XporterRes);
                toDevice = (UploadDir + XporterRes);
                retVal = CopyFileToSidekick(fromDevice, toDevice, true);
            }

             return retVal;

        }
        
        /// <summary>
        /// Builds a SidekickTimeInfo from the PC's local time and current time zone, marshals it
        /// into an unmanaged buffer, and passes it to the SKRapiSetClock export of a device DLL
        /// through CeRapiInvoke. Returns true only when that call returns 0. Returns false at once
        /// when no device is connected.
        /// </summary>
        public bool SetUnitTime()
        {
            if (this.m_connected == false)
            {
                return false;
            }

            int res;
            SidekickTimeInfo skTimeInfo = new SidekickTimeInfo();

            IntPtr pBuffer;
            IntPtr m_iPtrOut;
            IntPtr m_iPtrMod;

            uint dwReturn;
            bool fRC = false;

            Rapi.CeRapiInit();
        
            // Fill in the short time struct
            DateTime dtNow = DateTime.Now;
            skTimeInfo.Year = Convert.ToUInt16(dtNow.Year);
            skTimeInfo.Month = Convert.ToUInt16(dtNow.Month);
            // DayOfWeek converts through its enum number, so Sunday gives 0 and Saturday gives 6.
            skTimeInfo.DayOfWeek = Convert.ToUInt16(dtNow.DayOfWeek);
            skTimeInfo.Day = Convert.ToUInt16(dtNow.Day);
            skTimeInfo.Hour = Convert.ToUInt16(dtNow.Hour);
            skTimeInfo.Minute = Convert.ToUInt16(dtNow.Minute);
            skTimeInfo.Second = Convert.ToUInt16(dtNow.Second);
            skTimeInfo.Millisecond = Convert.ToUInt16(dtNow.Millisecond);

            TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(dtNow);
            // Bias is the negated UTC offset in minutes. At UTC-5 the offset is -300, so Bias is
            // 300; at UTC+1 it is -60, kept through the unchecked cast as its two's-complement bit
            // pattern.
            skTimeInfo.Bias = unchecked((UInt32)Convert.ToInt32(-utcOffset.TotalMinutes));
            skTimeInfo.StandardName = TimeZone.CurrentTimeZone.StandardName;
            // The Standard* fields come from the End of this year's daylight period, the moment
            // clocks return to standard time. Each line queries GetDaylightChanges for the same
            // year again.
            skTimeInfo.StandardYear = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).End.Year);
            skTimeInfo.StandardMonth = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).End.Month);
            skTimeInfo.StandardDayOfWeek = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).End.DayOfWeek);
            skTimeInfo.StandardDay = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).End.Day);
            skTimeInfo.StandardHour = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).End.Hour);
            skTimeInfo.StandardMinute = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).End.Minute);
            skTimeInfo.StandardSecond = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).End.Second);
            skTimeInfo.StandardMillisecond = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).End.Millisecond);
            // Standard time adds nothing beyond Bias, so its extra bias is zero.
            skTimeInfo.StandardBias = 0;
            skTimeInfo.DaylightName = TimeZone.CurrentTimeZone.DaylightName;
            // The Daylight* fields come from the Start of this year's daylight period, the moment
            // clocks move forward.
            skTimeInfo.DaylightYear = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).Start.Year);
            skTimeInfo.DaylightMonth = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).Start.Month);
            skTimeInfo.DaylightDayOfWeek = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).Start.DayOfWeek);
            skTimeInfo.DaylightDay = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).Start.Day);
            skTimeInfo.DaylightHour = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).Start.Hour);
            skTimeInfo.DaylightMinute = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).Start.Minute);
            skTimeInfo.DaylightSecond = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).Start.Second);
            skTimeInfo.DaylightMillisecond = Convert.ToUInt16(TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).Start.Millisecond);
            // Stored as the negated Delta. A one-hour shift gives Delta 60 minutes and
            // DaylightBias -60.
            skTimeInfo.DaylightBias = -Convert.ToInt32((TimeZone.CurrentTimeZone.GetDaylightChanges(dtNow.Year).Delta.TotalMinutes));

            skTimeInfo.IsDaylightSavingsTime = Convert.ToUInt32((TimeZone.CurrentTimeZone.IsDaylightSavingTime(dtNow) == true) ? TimeZoneFlag.TIME_ZONE_ID_DAYLIGHT : TimeZoneFlag.TIME_ZONE_ID_STANDARD);

            // The buffer is sized by Marshal.SizeOf of the struct. That same size is passed to
            // CeRapiInvoke as the input length, so the device gets exactly the marshaled layout.
            pBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(skTimeInfo));
            Marshal.StructureToPtr(skTimeInfo, pBuffer, true);

            m_iPtrOut = new IntPtr(0);
            m_iPtrMod = new IntPtr(0);

            dwReturn = 0;

            // Invokes the named export with the marshaled buffer as input. A zero result means the
            // call went through. The output length and output pointer come back in dwReturn and
            // m_iPtrOut, and nothing here reads them.
            res = Rapi.CeRapiInvoke("MilalioCore.dll", "SKRapiSetClock",
                (uint)Marshal.SizeOf(skTimeInfo), pBuffer,
                out dwReturn, out m_iPtrOut, m_iPtrMod, 0);

            // On failure, the nonzero code is replaced by CeGetLastError, so the trace shows the
            // device-side error rather than the invoke result.
            if (res != 0)
            {
                // Get the error back from CeRapiInvoke
                res = Rapi.CeGetLastError();

                Trace.TraceError("SKRapiSetClock error returned {0}\n", res);
            }
            else
            {
                fRC = true;
                Trace.TraceError("SKRapiSetClock worked!\n");
            }

            Rapi.CeRapiFreeBuffer(pBuffer);
            Rapi.CeRapiUninit();

            return fRC;
        }

        /// <summary>
        /// Lists the entries CeFindAllFiles reports for cDirectory. Names whose attribute value is
        /// exactly 0x10 are appended to subUserDir, and all other names go into the returned array.
        /// Returns null when not connected or when nothing was found. If every entry was a folder,
        /// it returns an empty array instead.
        /// </summary>
        public String[] GetFileListFromDevice(string cDirectory)
        {
            IntPtr pCE_FIND_DATA_ret = new IntPtr(0);
            uint num_returned = 0;
            ArrayList retList = null;

            if (m_connected == false)
            {
                return null;
            }

            Rapi.CeRapiInit();

            // The return value is not checked. A failed search leaves num_returned at 0, and the
            // method then returns null.
            Rapi.CeFindAllFiles(cDirectory, FAF_NAME | FAF_ATTRIBUTES, ref num_returned, ref pCE_FIND_DATA_ret);

            int cnt;
            long listInc;
            Rapi.CE_FIND_DATA pCurrentbuffer;
            

            if (num_returned > 0)
            {
                retList = new ArrayList();
                cnt = (int)num_returned;
                // Walks the RAPI-allocated array by raw address. Each step adds Marshal.SizeOf of
                // the managed CE_FIND_DATA, so with three entries it reads at base, base+size and
                // base+2*size. That managed size must match the stride of the returned array.
                listInc = pCE_FIND_DATA_ret.ToInt64();
                do
                {

                    pCurrentbuffer = (Rapi.CE_FIND_DATA)Marshal.PtrToStructure(
                        new IntPtr(listInc),
                        typeof(Rapi.CE_FIND_DATA));
                    listInc += Marshal.SizeOf(pCurrentbuffer);
                    // The folder test is an exact equality with 0x10, not a bit test, so an entry
                    // with any other attribute bit also set is treated as a file.
                    if (pCurrentbuffer.dwFileAttributes == 0x10) subUserDir.Add(pCurrentbuffer.cFileName);
                    else retList.Add(pCurrentbuffer.cFileName);

                    cnt--;
                } while (cnt > 0);

                // The array is freed only when entries came back; with zero entries there is
                // nothing to free.
                Rapi.CeRapiFreeBuffer(pCE_FIND_DATA_ret);
            }

            Rapi.CeRapiUninit();
            // ToArray with the String type produces a string[], so the as-cast succeeds.
            if (retList != null)
                return retList.ToArray(Type.GetType("System.String")) as string[];
            else
                return null;

        }

        /// <summary>
        /// Any attribute result other than Failure counts as existing, so a folder path also
        /// returns true. Returns false when not connected.
        /// </summary>
        public bool FileExistsOnDevice(string filePath)
        {

            if (m_connected == false)
            {
                return false;
            }

            Rapi.CeRapiInit();

            Rapi.FileAttributes attr = Rapi.CeGetFileAttributes(filePath);

            Rapi.CeRapiUninit();

            return !(attr == Rapi.FileAttributes.Failure);
        }

        /// <summary>
        /// Reads device identity from HKEY_LOCAL_MACHINE. First it reads Platform\Name into
        /// PlatName, leaving an empty string if that fails. Then it reads Name and SerialNumber
        /// from Ident; the Name decides which version values are read and how SideKick and TV220
        /// are set. Returns false only when Ident cannot be opened or when not connected. A failed
        /// single query leaves that field unchanged.
        /// </summary>
        public bool GetSidekickInfo(ref SkPlusSystemInfo sysInfo)
        {
            bool retVal = true;

            UInt32 hKey = 0;
            int cbData;
            // Both dwType and dwLength are passed in RegQueryValueEx's type position and are
            // overwritten with the returned type. Neither is ever used as a length; cbData carries
            // the size.
            int dwType = 1;

            int dwLength = 4;

            string achKey = "Ident";
            string achVersion = "SOFTWARE\\Milalio\\Version";
            string achPlatformKey = "Platform";

            //Assuming unicode string
            Encoding unicode = Encoding.Unicode;
            // 128 bytes, but each query is capped at cbData = 127. A Unicode string therefore
            // holds at most 63 characters plus one spare byte.
            byte[] registryValue = new byte[128];

            if (m_connected == false)
            {
                return false;
            }
            
            Rapi.CeRapiInit();

             sysInfo.PlatName = "";
             if (Rapi.RegOpenKeyEx(Rapi.HKEY_LOCAL_MACHINE, achPlatformKey, 0, 0, ref hKey) == 0)
             {
                 cbData = 127;
                 // The buffer is cleared before every query, so a shorter value never shows
                 // leftover characters from a longer one. The zero padding is what Trim('\0')
                 // later strips.
                 Array.Clear(registryValue, 0, registryValue.Length);

                 if (Rapi.RegQueryValueEx(hKey, "Name", (UInt32)0, ref dwType, registryValue, ref cbData) == 0)
                 {
                     // GetString decodes all 128 bytes, so the trailing zeros from the clear and
                     // the terminator are removed by the trim.
                     sysInfo.PlatName = unicode.GetString(registryValue).Trim('\0');
                 }
             }

            if (Rapi.RegOpenKeyEx(Rapi.HKEY_LOCAL_MACHINE, achKey, 0, 0, ref hKey) == 0)
            {
                cbData = 127;
                Array.Clear(registryValue, 0, registryValue.Length);

                if (Rapi.RegQueryValueEx(hKey, "Name", (UInt32)0, ref dwType, registryValue, ref cbData) == 0)
                {
                    sysInfo.Name = unicode.GetString(registryValue).Trim('\0');
                }

                cbData = 127;
                Array.Clear(registryValue, 0, registryValue.Length);

                if (Rapi.RegQueryValueEx(hKey, "SerialNumber", (UInt32)0, ref dwType, registryValue, ref cbData) == 0)
                {
                    sysInfo.SerialNumber = unicode.GetString(registryValue).Trim('\0');
                }

                // The comparison is exact and case-sensitive. Any Name other than the three tested
                // sets no flags and reads no version values.
                if (sysInfo.Name == "Sidekick")
                {
                    SideKick = true;
                    cbData = 127;
                    Array.Clear(registryValue, 0, registryValue.Length);

                    if (Rapi.RegQueryValueEx(hKey, "FirmwareVersion", (UInt32)0, ref dwType, registryValue, ref cbData) == 0)
                    {
                        sysInfo.FirmwareVersion = unicode.GetString(registryValue).Trim('\0');
                    }

                    cbData = 127;
                    Array.Clear(registryValue, 0, registryValue.Length);

                    if (Rapi.RegQueryValueEx(hKey, "PlatformVersion", (UInt32)0, ref dwLength, registryValue, ref cbData) == 0)
                    {
                        // Only the lowest byte of the value is used. A stored DWORD of 0x0102
                        // arrives as bytes 02 01 and becomes 2.
                        sysInfo.PlatformVersion = Convert.ToUInt32(registryValue[0]);
                    }

                    cbData = 127;
                    Array.Clear(registryValue, 0, registryValue.Length);

                    if (Rapi.RegQueryValueEx(hKey, "CpldVersion", (UInt32)0, ref dwLength, registryValue, ref cbData) == 0)
                    {
                        sysInfo.CpldVersion = Convert.ToUInt32(registryValue[0]);
                    }

                    cbData = 127;
                    Array.Clear(registryValue, 0, registryValue.Length);

                    //Reg value is backwards since multi byte value.
                    if (Rapi.RegQueryValueEx(hKey, "SIMVersion", (UInt32)0, ref dwLength, registryValue, ref cbData) == 0)
                    {
                        // Combines the first two bytes little-endian: bytes 0x05 and 0x02 give
                        // 0x0205, which is 517.
                        sysInfo.SimVersion = (Convert.ToUInt32(registryValue[0]) + (Convert.ToUInt32(registryValue[1]) << 8));
                    }

                    cbData = 127;
                    Array.Clear(registryValue, 0, registryValue.Length);

                    if (Rapi.RegQueryValueEx(hKey, "SoftwareVersion", (UInt32)0, ref dwType, registryValue, ref cbData) == 0)
                    {
                        sysInfo.SoftwareVersion = unicode.GetString(registryValue).Trim('\0');
                    }
                }
                else if (sysInfo.Name == "CableScoutTV220" || sysInfo.Name == "SidekickPlus")
                {
                    if (sysInfo.Name == "CableScoutTV220")
                    {
                        TV220 = true;
                        SideKick = false;
                    }
                    else
                    {
                        TV220 = false;
                        SideKick = true;
                    }
                    // hKey is zeroed and then receives the handle of the version key, replacing
                    // the Ident handle held in the same variable.
                    hKey = 0;
                    if (Rapi.RegOpenKeyEx(Rapi.HKEY_LOCAL_MACHINE, achVersion, 0, 0, ref hKey) == 0)
                    {
                        cbData = 127;
                        Array.Clear(registryValue, 0, registryValue.Length);

                        if (Rapi.RegQueryValueEx(hKey, "BSPVersion", (UInt32)0, ref dwType, registryValue, ref cbData) == 0)
                        {
                            sysInfo.BSPVersion = unicode.GetString(registryValue).Trim('\0');
                        }

                        cbData = 127;
                        Array.Clear(registryValue, 0, registryValue.Length);

                        if (Rapi.RegQueryValueEx(hKey, "AppVersion", (UInt32)0, ref dwType, registryValue, ref cbData) == 0)
                        {
                            sysInfo.SoftwareVersion = unicode.GetString(registryValue).Trim('\0');
                        }

                        cbData = 127;
                        Array.Clear(registryValue, 0, registryValue.Length);

                        if (Rapi.RegQueryValueEx(hKey, "DSPVersion", (UInt32)0, ref dwLength, registryValue, ref cbData) == 0)
                        {
                            sysInfo.DSPVersion = unicode.GetString(registryValue).Trim('\0');
                        }

                        cbData = 127;
                        Array.Clear(registryValue, 0, registryValue.Length);

                        if (Rapi.RegQueryValueEx(hKey, "FPGAVersion", (UInt32)0, ref dwLength, registryValue, ref cbData) == 0)
                        {
                            sysInfo.FPGAVersion = unicode.GetString(registryValue).Trim('\0');
                        }

                        cbData = 127;
                        Array.Clear(registryValue, 0, registryValue.Length);

                        if (Rapi.RegQueryValueEx(hKey, "PICVersion", (UInt32)0, ref dwLength, registryValue, ref cbData) == 0)
                        {
                            sysInfo.PICVersion = unicode.GetString(registryValue).Trim('\0');
                        }


                    }
                }

                // Closes whichever key handle hKey holds at this point: the version key when it
                // was opened, otherwise Ident.
                Rapi.RegCloseKey(hKey);
            }

            else
            {
                retVal = false;
            }

            Rapi.CeRapiUninit();

            return retVal;
        }

         /// <summary>
         /// Writes registry.xml in backupDir with a "registry" root that wraps whichever of the
         /// listed keys exist on the device. Returns false when writing the file or reading a key
         /// fails.
         /// </summary>
         public bool BackupRegistry(string backupDir)
        {
            Rapi.CeRapiInit();
            // The root element is written as an opening tag before any key. The finally block
            // writes its closing tag, so it is emitted even when a key fails partway.
            xmlElement xmlReg = new xmlElement("registry");
            xmlWriter xwriter = new xmlWriter();
            try
            {

                // Save the xml file to stream.
                xmlRegistry xreg = new xmlRegistry();
                string regFilePath=Path.Combine(backupDir,"registry.xml") ;

                xwriter.open(regFilePath);
                xmlReg.write(xwriter, 1, false, true);

                string hkeyLocal = @"HKEY_LOCAL_MACHINE\SOFTWARE\Milalio";
                // Each key is checked with keyExists first, so a key missing on the device is
                // skipped rather than making the backup fail.
                if (xmlRegistry.keyExists(hkeyLocal))
                    xreg.saveAsXml(xwriter, false, hkeyLocal, "");

                string hkeyTimeouts = @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Power\Timeouts";
                if (xmlRegistry.keyExists(hkeyTimeouts))
                {
                    // Only these named values are saved from the Timeouts key, not every value
                    // under it.
                    string[] regValues = { "BattSystemIdle", "ACSystemIdle", "BattUserIdle", "ACUserIdle" };
                    xreg.saveAsXml(xwriter, false, hkeyTimeouts, regValues);
                }

                string controlPanelKey = @"HKEY_CURRENT_USER\ControlPanel\Contrast";
                if (xmlRegistry.keyExists(controlPanelKey))
                    xreg.saveAsXml(xwriter, false, controlPanelKey, "Contrast");

                string controlPanelBacklightKey = @"HKEY_CURRENT_USER\ControlPanel\Backlight";
                if (xmlRegistry.keyExists(controlPanelBacklightKey))
                {
                    string[] regValues = { "BatteryTimeout", "ACTimeout", "BacklightLevelBatt", "BacklightLevelAC", "ACTimeout", "BatteryTimeout", "UseBattery", "UseExt" };
                    xreg.saveAsXml(xwriter, false, controlPanelBacklightKey, regValues);
                }

            }
            catch (Exception )
            {
                return false;
            }
            finally
            {
                // These run on both paths, so the writer is closed and RAPI is uninitialized even
                // when an exception made the method return false.
                xmlReg.writeClosingTag(xwriter, -1, false, true);
                xwriter.close();
                Rapi.CeRapiUninit();               
            }
            return true;
        }

        /// <summary>
        /// Loads registry.xml from backupDir through xmlRegistry.loadAsXml. Returns false when
        /// reading the file or writing a key fails.
        /// </summary>
        public bool RestoreRegistry(string backupDir)
        {
            // The reader is passed to loadAsXml along with the file path, and all reading and key
            // writing happens inside that one call. Any exception it throws becomes a false
            // return.
            Rapi.CeRapiInit();
            try
            {
                // Load the registry from the xml file.
                xmlRegistry xreg = new xmlRegistry();
                xmlReader xread = new xmlReader();
                string regFilePath = Path.Combine(backupDir, "registry.xml");

                xreg.loadAsXml(xread, regFilePath);


            }
            catch (Exception )
            {
                return false;
            }
            finally
            {
                Rapi.CeRapiUninit();
            }
            return true;
        }

        // Create a new directory on the Sidekick
        public bool CreateDirectory(string dir)
        {
            // Calls CeCreateDirectory directly with a zero security argument and returns its
            // result. Unlike most methods here, it neither checks m_connected nor calls
            // CeRapiInit, so both are left to the caller.
            return Rapi.CeCreateDirectory(dir, 0);
        }

        // Copy a file from the PC to the Sidekick
        public bool CopyFileToSidekick(
         String LocalFileName, // Path to local file
         String RemoteFileName, // Path to remote file
         bool Overwrite // If existing file, overwrite it
         )
        {
            // Reads the whole local file into memory, then writes it to the device in one
            // CeWriteFile call. Returns false when not connected, when the local file is missing
            // or empty, on a short read, when the remote file can't be created, or when the write
            // call returns 0. The count of bytes written is not compared with the file length.
            FileStream fs;
            int hRemoteFileStream = INVALID_HANDLE_VALUE;
            UInt32 n, read, writtenbytes = 0;
            int fRC;
            int dwCreationDisposition;

            if (m_connected == false)
            {
                return false;
            }

            // CREATE_ALWAYS replaces an existing remote file. CREATE_NEW makes CeCreateFile fail
            // when the file exists, so Overwrite = false then returns false.
            if (Overwrite) dwCreationDisposition = CREATE_ALWAYS;
            else dwCreationDisposition = CREATE_NEW;

            // Read the bytes from the local file
            FileInfo info = new FileInfo(LocalFileName);

            if (info.Exists == false)
            {
                return false;
            }

            using (fs = new FileStream(LocalFileName, FileMode.Open))
            {
                n = (UInt32)fs.Length;
                // A zero-length local file is rejected before RAPI is touched, so no remote file
                // gets created.
                if (n == 0)
                {
                    return false;
                }

                byte[] TheFile = new byte[n];
                // A single Read call is expected to return the whole file. Any shorter count leads
                // to false before anything is sent.
                read = (UInt32)fs.Read(TheFile, 0, (int)n);

                fs.Close();

                // If the correct number of bytes weren't read, return false
                if (read != n)
                {
                    return false;
                }

                // Init RAPI
                Rapi.CeRapiInit();

                // Open and/or create the file on the Sidekick
                hRemoteFileStream = Rapi.CeCreateFile(RemoteFileName,
                    GENERIC_WRITE,
                    0,  // no file sharing
                    0,  // default security
                    dwCreationDisposition,  // create always or create new
                    FILE_ATTRIBUTE_NORMAL,
                    0); // no template file

                if (hRemoteFileStream == INVALID_HANDLE_VALUE)
                {
                    Rapi.CeRapiGetError();
                    return false;
                }
                // Write the file to the Sidekick
                fRC = Rapi.CeWriteFile(hRemoteFileStream, TheFile, n, ref writtenbytes, 0);

                // Close the handle to the file on the Sidekick
                Rapi.CeCloseHandle(hRemoteFileStream);

                // Uninit RAPI
                Rapi.CeRapiUninit();

                // The write result is checked only after the remote handle is closed and RAPI is
                // uninitialized, so both are released whether or not the write succeeded.
                if (fRC == 0)
                {
                    return false;
                }
            }

            return true;
        }

        // Copy a file from the remote device (Sidekick) to the local PC
        public bool CopyFileFromSidekick(
         String LocalFileName, // Path to local file
         String RemoteFileName, // Path to remote file
         bool Overwrite // If existing file, overwrite it
         )
        {
            // Reads the whole remote file into memory, then writes it locally: with Overwrite it
            // replaces any existing local file, without it an existing local file makes the write
            // throw. The local file is created only after the full byte count was read, so a failed
            // or short read leaves the local disk untouched.
            FileStream fs;
            int hRemoteFileStream = INVALID_HANDLE_VALUE;
            uint n, writtenbytes = 0, fileSizeHigh = 0;

            if (m_connected == false)
            {
                return false;
            }

            // Init RAPI
            Rapi.CeRapiInit();

            // Pause briefly to give Sidekick a chance to update the firmware version
            Thread.Sleep(100);

            // Tells the CLR host that the thread is entering code where an abort could affect more
            // than this thread. The matching EndCriticalRegion follows the handle check.
            Thread.BeginCriticalRegion();
            // Open the file (should exist, if not CreateFile returns error)
            hRemoteFileStream = Rapi.CeCreateFile(RemoteFileName,
                GENERIC_READ,
                0,  // no file sharing
                0,  // default security
                OPEN_EXISTING,  // open existing
                FILE_ATTRIBUTE_NORMAL,
                0); // no template file

            if (hRemoteFileStream == INVALID_HANDLE_VALUE)
            {
                Rapi.CeRapiGetError();
                return false;
            }
            Thread.EndCriticalRegion();
            // We need to know the length of the file
            n = Rapi.CeGetFileSize(hRemoteFileStream, ref fileSizeHigh);

            // Allocate a buffer to return read file
            byte[] returnArray = new byte[(int)n];

            // Read the file from the Sidekick
            if (Rapi.CeReadFile(hRemoteFileStream, returnArray, n, ref writtenbytes, 0) == 0)
            {
                // Close the handle to the file on the Sidekick
                Rapi.CeCloseHandle(hRemoteFileStream);
                // Uninit RAPI
                Rapi.CeRapiUninit();
                return false;
            }

            // Close the handle to the file on the Sidekick
            Rapi.CeCloseHandle(hRemoteFileStream);

            // Uninit RAPI
            Rapi.CeRapiUninit();

            // If the correct number of bytes weren't read, return false
            if (n != writtenbytes)
            {
                return false;
            }

            using (fs = new FileStream(LocalFileName, Overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write))
            {

                if (fs == null)
                {
                    return false;
                }

                // Write the file to local disk
                fs.Write(returnArray, 0, (int)n);

                fs.Close();
            }

            returnArray = null;
            fs = null;
            hRemoteFileStream = INVALID_HANDLE_VALUE;
            return true;
        }

        // Read a file from the remote device (Sidekick) to the local PC
        // The buffer must have the same length as the remote file
        public bool ReadFileFromSidekick(string RemoteFileName, byte[] buffer)
        {
            // The caller supplies the buffer, so the caller must know the remote size in advance.
            // Success means CeReadFile returned nonzero; the count of bytes read is not compared
            // with the buffer length.
            int hRemoteFileStream = INVALID_HANDLE_VALUE;
            uint n, writtenbytes = 0, fileSizeHigh = 0;

            if (m_connected == false)
            {
                return false;
            }

            // Init RAPI
            Rapi.CeRapiInit();

            // Open the file (should exist, if not CreateFile returns error)
            hRemoteFileStream = Rapi.CeCreateFile(RemoteFileName,
                GENERIC_READ,
                0,  // no file sharing
                0,  // default security
                OPEN_EXISTING,  // open existing
                FILE_ATTRIBUTE_NORMAL,
                0); // no template file

            if (hRemoteFileStream == INVALID_HANDLE_VALUE)
            {
                Rapi.CeRapiGetError();
                return false;
            }

            // We need to know the length of the file
            n = Rapi.CeGetFileSize(hRemoteFileStream, ref fileSizeHigh);

            // A size mismatch is rejected before reading. A 512-byte remote file with a 1024-byte
            // buffer returns false and leaves the buffer untouched, and so does an empty remote
            // file.
            if (n == 0 || n != buffer.Length)
            {
                Rapi.CeCloseHandle(hRemoteFileStream);
                return false;
            }

            // Read the file from the Sidekick
            if (Rapi.CeReadFile(hRemoteFileStream, buffer, n, ref writtenbytes, 0) == 0)
            {
                // Close the handle to the file on the Sidekick
                Rapi.CeCloseHandle(hRemoteFileStream);
                // Uninit RAPI
                Rapi.CeRapiUninit();
                return false;
            }

            // Close the handle to the file on the Sidekick
            Rapi.CeCloseHandle(hRemoteFileStream);

            // Uninit RAPI
            Rapi.CeRapiUninit();

            return true;
        }

        // Read a file from the remote device (Sidekick) to the local PC
        // Creates the buffer returned.
        public byte[] ReadFileFromSidekick(string RemoteFileName)
        {
            // Like the overload above, but it sizes and allocates the array itself. It returns
            // null when not connected, when the open fails, when the file is empty, or when the
            // read fails.
            int hRemoteFileStream = INVALID_HANDLE_VALUE;
            UInt32 n, writtenbytes = 0, fileSizeHigh = 0;
            byte[] returnArray = null;

            if (m_connected == false)
            {
                return returnArray;
            }

            // Init RAPI
            Rapi.CeRapiInit();

            // Open the file (should exist, if not CreateFile returns error)
            hRemoteFileStream = Rapi.CeCreateFile(RemoteFileName,
                GENERIC_READ,
                0,  // no file sharing
                0,  // default security
                OPEN_EXISTING,  // open existing
                FILE_ATTRIBUTE_NORMAL,
                0); // no template file

            if (hRemoteFileStream == INVALID_HANDLE_VALUE)
            {
                Rapi.CeRapiGetError();
                return returnArray;
            }

            // We need to know the length of the file
            n = Rapi.CeGetFileSize(hRemoteFileStream, ref fileSizeHigh);

            if (n == 0)
            {
                Rapi.CeCloseHandle(hRemoteFileStream);
                return returnArray;
            }

            // Allocated only after the reported size is known to be nonzero, and sized from the
            // low 32 bits of that size.
            returnArray = new byte[n];

            // Read the file from the Sidekick
            if (Rapi.CeReadFile(hRemoteFileStream, returnArray, n, ref writtenbytes, 0) == 0)
            {
                // Close the handle to the file on the Sidekick
                Rapi.CeCloseHandle(hRemoteFileStream);
                // Uninit RAPI
                Rapi.CeRapiUninit();
                returnArray = null;
                return returnArray;
            }

            // Close the handle to the file on the Sidekick
            Rapi.CeCloseHandle(hRemoteFileStream);

            // Uninit RAPI
            Rapi.CeRapiUninit();

            return returnArray;
        }

        // Write a file from the local PC to the remote device (Sidekick)
        public bool WriteFileToSidekick(string fileName, ref byte[] buffer)
        {
            // Always opens with CREATE_ALWAYS, so an existing remote file is replaced. The whole
            // buffer goes in one CeWriteFile call.
            int hLogFileOnDevice = INVALID_HANDLE_VALUE;
            uint writtenbytes = 0;
            int fRC;

            if (m_connected == false)
            {
                return false;
            }

            Rapi.CeRapiInit();
            hLogFileOnDevice = Rapi.CeCreateFile(fileName,
               GENERIC_WRITE,
               0,  // no file sharing
               0,  // default security
               CREATE_ALWAYS,  // create always
               FILE_ATTRIBUTE_NORMAL,
               0); // no template file

            if (hLogFileOnDevice == INVALID_HANDLE_VALUE)
            {
                return false;
            }

            fRC = Rapi.CeWriteFile(hLogFileOnDevice, buffer, (uint)buffer.Length, ref writtenbytes, 0);
            Rapi.CeCloseHandle(hLogFileOnDevice);

            Rapi.CeRapiUninit();

            // False only when CeWriteFile returned 0. The count of bytes written is not checked
            // against buffer.Length.
            if (fRC == 0)
            {
                return false;
            }

            return true;
        }

        // Delete a file on the Sidekick
        public void DeleteSidekickFile(string fileName)
        {

            // The result of CeDeleteFile is discarded, so the caller cannot tell whether a file
            // was deleted. FileExistsOnDevice can confirm the outcome afterwards.
            if (m_connected == false)
            {
                return;
            }

            Rapi.CeRapiInit();
            Rapi.CeDeleteFile(fileName);
            Rapi.CeRapiUninit();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Runs when ActiveSync reports the device gone. It waits only if an Active notification
        /// was seen first, then clears m_connected, then raises RAPIDisconnected.
        /// </summary>
        private void activesync_Disconnect()
        {
            // We need to delay here because disconnecting the USB cable and reconnecting it
            // very fast could cause us to crash.  We delay just to be on the safe side.
            if (m_devicepresent)
            {
                System.Threading.Thread.Sleep(1000);
                m_devicepresent = false;
            }
            lock (this)
            {
                // Taken under the same lock(this) that the Active handler uses to set the flag, so
                // the two updates do not interleave inside the lock.
                m_connected = false;
            }

            // Subscribers run synchronously on the thread that delivered the ActiveSync callback,
            // after m_connected is already false.
            if (RAPIDisconnectedEvent != null)
            {
                RAPIDisconnectedEvent();
            }

        }

        /// <summary>
        /// Runs when ActiveSync reports a device. It marks the device present, sets m_connected
        /// under the lock, and then raises RAPIConnected.
        /// </summary>
        private void m_activesync_Active()
        {
            m_devicepresent = true;

            lock (this)
            {
                m_connected = true;
            }

            // The event fires only after the flag is set, so handlers can immediately call the
            // guarded file and registry methods.
            if (RAPIConnectedEvent != null)
            {
                RAPIConnectedEvent();
            }
        }

        #endregion
        public void Dispose()
        {
            
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int CloseHandle(IntPtr hObject);
    }

  
}
