/*
 * Binds the Remote API library rapi.dll so the desktop can work with a connected Windows CE
 * device. It covers the device registry through the Reg* entry points and HKEY_* roots, the
 * device's files through the Ce* calls, and the RAPI session. RAPI needs CeRapiInit to succeed
 * before other calls and CeRapiUninit to end the session. Registry calls return an error code,
 * while file calls return nonzero on success and leave the reason for CeGetLastError. A managed
 * CeFindAllFiles overload copies the device's result array into CE_FIND_DATA values and frees the
 * device buffer itself.
 */
namespace FentaTra.ActiveSync
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;

    public static class Rapi
    {
        /// <summary>
        /// Registry calls succeed exactly when they return this value; any other result is itself
        /// the error code.
        /// </summary>
        public const int ERROR_SUCCESS = 0;
        /// <summary>
        /// Predefined root handles, passed as hKey without being opened first.
        /// </summary>
        public const uint HKEY_CLASSES_ROOT = 0x80000000;
        public const uint HKEY_CURRENT_USER = 0x80000001;
        public const uint HKEY_LOCAL_MACHINE = 0x80000002;
        public const uint HKEY_PERFORMANCE_DATA = 0x80000004;
        public const uint HKEY_USERS = 0x80000003;
        public const uint HKEY_CURRENT_CONFIG = 0x80000005;
        public const uint HKEY_DYN_DATA = 0x80000006;
        /// <summary>
        /// Same count as the name buffer in CE_FIND_DATA, which writes 260 as a literal.
        /// </summary>
        public const int MAX_PATH = 260;

        /// <summary>
        /// dwIndex runs upward from zero until a nonzero code says no more items; the ref sizes go
        /// in as buffer capacities and come back as the lengths written.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeRegEnumValue", CharSet=CharSet.Unicode, SetLastError=true)]
        public static extern int RegEnumValue(uint hKey, uint dwIndex, System.Text.StringBuilder lpszValueName, ref uint lpcbValueName, uint lpReserved, ref uint lpType, byte[] lpData, ref uint lpcbData);
        /// <summary>
        /// On success phkResult holds an open key that must be released with RegCloseKey.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeRegOpenKeyEx", CharSet=CharSet.Unicode, SetLastError=true)]
        internal static extern int RegOpenKeyEx(uint hKey, string lpSubKey, int ulOptions, int samDesired, ref uint phkResult);
        /// <summary>
        /// Pointer parameters let a caller pass zero for each output it does not want, so this form
        /// reports just the subkey count and the write time.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeRegQueryInfoKey", CharSet=CharSet.Unicode, SetLastError=true)]
        private static extern int RegQueryInfoKey(uint hKey, nint lpClass, nint lpcbClass, uint lpReserved, out uint lpcSubKeys, nint lpcbMaxSubKeyLen, nint lpcbMaxClassLen, nint lpcValues, nint lpcbMaxValueNameLen, nint lpcbMaxValueLen, nint lpcbSecurityDescriptor, ref FILETIME lpftLastWriteTime);
        [DllImport("rapi.dll", EntryPoint="CeRegSetValueEx", CharSet=CharSet.Unicode, SetLastError=true)]
        public static extern int RegSetValueEx(uint hKey, string lpszValueName, int lpReserved, int dwType, byte[] lpData, int lpcbData);

        [DllImport("rapi.dll", EntryPoint="CeCloseHandle", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern int CeCloseHandle(int hObject);
        [DllImport("rapi.dll", EntryPoint="CeCreateDirectory", CharSet=System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
        internal static extern bool CeCreateDirectory(string lpPathName, int lpSecurityAttributes);
        /// <summary>
        /// Returns the device handle as an int, or -1 when opening fails; security attributes and
        /// template are passed as zero.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeCreateFile", CharSet=System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
        internal static extern int CeCreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode, int lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);
        [DllImport("rapi.dll", EntryPoint="CeDeleteFile", CharSet=System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
        internal static extern int CeDeleteFile(string fileName);
        /// <summary>
        /// Raw form: the device allocates the result array and ppFindDataArray receives its
        /// address, which must be released with CeRapiFreeBuffer(nint).
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeFindAllFiles", CharSet=System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
        internal static extern int CeFindAllFiles(string szPath, uint dwFlags, ref uint lpdwFoundCount, ref nint ppFindDataArray);
        /// <summary>
        /// Same entry point with the entries copied into an array; the device buffer is released
        /// here, so the array overload of CeRapiFreeBuffer has nothing left to free.
        /// </summary>
        internal static int CeFindAllFiles(string szPath, uint dwFlags, ref uint lpdwFoundCount, ref CE_FIND_DATA[] ppFindDataArray)
        {
            nint buffer = 0;
            int result = CeFindAllFiles(szPath, dwFlags, ref lpdwFoundCount, ref buffer);
            // Zero means the call failed, and the array argument is left as the caller passed it.
            if (result == 0)
            {
                return result;
            }
            // A found count of zero gives an empty array, and the loop below does nothing.
            var entries = new CE_FIND_DATA[lpdwFoundCount];
            // Stride between entries is 4 + 3 × 8 + 4 × 4 + 520 bytes for the name = 564, so entry
            // 2 starts at buffer + 1128.
            int size = Marshal.SizeOf<CE_FIND_DATA>();
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i] = Marshal.PtrToStructure<CE_FIND_DATA>(buffer + (i * size));
            }
            // Freed only after every entry is copied, because the copies read from this buffer; a
            // zero address is not passed on.
            if (buffer != 0)
            {
                CeRapiFreeBuffer(buffer);
            }
            ppFindDataArray = entries;
            return result;
        }
        /// <summary>
        /// Failure has every bit set, so test for it before testing flags, or every flag check
        /// would come out true.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeGetFileAttributes", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern FileAttributes CeGetFileAttributes(string lpFileName);
        /// <summary>
        /// Low 32 bits come back as the result and high 32 bits through lpFileSizeHigh; 5 GiB gives
        /// high 1 and low 1073741824.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeGetFileSize", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern uint CeGetFileSize(int hFile, ref uint lpFileSizeHigh);
        /// <summary>
        /// Reports the error the device recorded for the last failed Ce* call.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeGetLastError", CharSet=System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
        internal static extern int CeGetLastError();
        [DllImport("rapi.dll", EntryPoint="CeRapiFreeBuffer", CharSet=System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
        internal static extern int CeRapiFreeBuffer(nint buffer);
        /// <summary>
        /// The array holds managed copies; its device buffer was already released when it was filled.
        /// </summary>
        internal static uint CeRapiFreeBuffer(ref CE_FIND_DATA[] Buffer)
        {
            return 0;
        }
        /// <summary>
        /// Reports failures of the RAPI connection itself rather than of a device operation.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeRapiGetError", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern int CeRapiGetError();
        [DllImport("rapi.dll", EntryPoint="CeRapiInit", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern int CeRapiInit();
        /// <summary>
        /// Runs a named export of a DLL on the device; with ppIRAPIStream zero, the reply comes
        /// back whole at ppOutput with its length in pcbOutput.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeRapiInvoke", CharSet=CharSet.Unicode, SetLastError=true)]
        internal static extern int CeRapiInvoke(string pDllPath, string pFunctionName, uint cbInput, nint pInput, out uint pcbOutput, out nint ppOutput, nint ppIRAPIStream, uint dwReserved);
        [DllImport("rapi.dll", EntryPoint="CeRapiUninit", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern int CeRapiUninit();
        /// <summary>
        /// A nonzero return with lpNumberOfBytesRead zero means end of file; lpOverlapped is passed
        /// as zero.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeReadFile", CharSet=CharSet.Unicode)]
        internal static extern int CeReadFile(int hFile, byte[] lpBuffer, uint nNumberOfBytesToRead, ref uint lpNumberOfBytesRead, int lpOverlapped);
        [DllImport("rapi.dll", EntryPoint="CeRegCloseKey", SetLastError=true)]
        internal static extern int RegCloseKey(uint hKey);
        /// <summary>
        /// lpdwDisposition tells whether the key was created or an existing one was opened; in both
        /// cases phkResult must later be closed.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeRegCreateKeyEx", CharSet=CharSet.Unicode, SetLastError=true)]
        public static extern int RegCreateKeyEx(uint hKey, string lpszSubKey, int lpReserved, string lpClass, int ulOptions, int samDesired, int lpSecurityAttributes, out uint phkResult, out uint lpdwDisposition);
        [DllImport("rapi.dll", EntryPoint="CeRegEnumKeyEx", CharSet=CharSet.Unicode, SetLastError=true)]
        internal static extern int RegEnumKeyEx(uint hKey, uint dwIndex, System.Text.StringBuilder lpName, ref uint lpcbName, uint lpReserved, System.Text.StringBuilder lpClass, ref uint lpcbClass, ref System.Runtime.InteropServices.ComTypes.FILETIME lpftLastWriteTime);
        /// <summary>
        /// The maximum lengths it reports can size the StringBuilder buffers for RegEnumKeyEx and
        /// RegEnumValue.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeRegQueryInfoKey", CharSet=CharSet.Unicode, SetLastError=true)]
        internal static extern int RegQueryInfoKey(uint hKey, System.Text.StringBuilder lpClass, ref uint lpcbClass, uint lpReserved, ref uint lpcSubKeys, ref uint lpcbMaxSubKeyLen, ref uint lpcbMaxClassLen, ref uint lpcValues, ref uint lpcbMaxValueNameLen, ref uint lpcbMaxValueLen, ref uint lpcbSecurityDescriptor, ref System.Runtime.InteropServices.ComTypes.FILETIME lpftLastWriteTime);
        /// <summary>
        /// lpcbData is a byte count going in and coming out; with a null lpData, the call reports
        /// the size needed.
        /// </summary>
        [DllImport("rapi.dll", EntryPoint="CeRegQueryValueEx", CharSet=CharSet.Unicode, SetLastError=true)]
        internal static extern int RegQueryValueEx(uint hKey, string lpValueName, uint lpReserved, ref int lpType, byte[] lpData, ref int lpcbData);
        [DllImport("rapi.dll", EntryPoint="CeWriteFile", CharSet=CharSet.Unicode)]
        internal static extern int CeWriteFile(int hFile, byte[] lpBuffer, uint nNumberOfbytesToWrite, ref uint lpNumberOfbytesWritten, int lpOverlapped);

        /// <summary>
        /// Sequential layout must match the device structure byte for byte, because the
        /// CeFindAllFiles overload copies entries out by offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        public struct CE_FIND_DATA
        {
            public uint dwFileAttributes;
            public Rapi.FILETIME ftCreationTime;
            public Rapi.FILETIME ftLastAccessTime;
            public Rapi.FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwOID;
            /// <summary>
            /// Stored inline as 260 UTF-16 characters (520 bytes) and read up to the first null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
            public string cFileName;
        }

        /// <summary>
        /// One 64-bit count of 100 ns ticks since 1601, split into halves;
        /// DateTime.FromFileTimeUtc(((long)high &lt;&lt; 32) | low) rebuilds it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        public struct FILETIME
        {
            public uint dwLowDateTime;
            public uint dwHighDateTime;
        }

        [Flags]
        public enum FileAttributes : uint
        {
            Archive = 0x20,
            Directory = 0x10,
            Failure = uint.MaxValue,
            Hidden = 2,
            Normal = 0x80,
            ReadOnly = 1,
            System = 4
        }
    }
}
