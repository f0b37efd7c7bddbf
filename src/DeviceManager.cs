using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using FentaTra;
using FentaTra.ActiveSync;

namespace MXLib.Devices.RAPI
{
}

namespace OVT.DeviceMgr
{
    public enum SkConnectionState
    {
        SkDisconnected,
        SkConnecting,
        SkConnected,
        SkNotSupported
    }

    public delegate void SidekickDeviceStatus(string status);

    /// <summary>
    /// The connected handheld as the windows see it: its connection state, system info and record
    /// list, and the copies between it and the PC. Device access goes through RemoteConnection.
    ///
    /// Records are found by listing the device from its root, folder by folder, and are told apart
    /// by their names as the Local PC tree tells them apart. Files sent to the device go into the
    /// folder of their kind (RecordKinds). A record's "2" companion file (.atr2, .tdr2, .spc2) is
    /// not listed; it is copied, sent and deleted with its record.
    ///
    /// On the PC, records go to Utility.GetTestResultsDirSK()\&lt;unit&gt;\&lt;group&gt;\, where
    /// &lt;unit&gt; is the serial number (the name when there is none); the unit's system info is
    /// kept beside them in SystemInfo.xml, and a backup goes to &lt;unit&gt;\Backups\.
    /// </summary>
    public class DeviceManager
    {
        private const string SystemInfoFile = "SystemInfo.xml";
        private const string BackupFolder = "Backups";
        private const string RegistryBackupFile = "registry.xml";

        private class RecordKind
        {
            public string Group;
            public string Folder;
            public Func<string, bool> Matches;

            public RecordKind(string group, string folder, Func<string, bool> matches)
            {
                Group = group;
                Folder = folder;
                Matches = matches;
            }
        }

        /// <summary>
        /// In the order frmDesktopUtility.OpenSidekickDataFile tests names; matched on the lower
        /// case name.
        /// </summary>
        private static readonly RecordKind[] RecordKinds = new RecordKind[]
        {
            new RecordKind("Impulse Noise", @"\ImpulseNoise", n => n.EndsWith(".imp")),
            new RecordKind("AutoTest", @"\AutoTest", n => n.EndsWith(".atr") || n.EndsWith(".atrv") || n.EndsWith(".atrv3") || n.EndsWith(".fatrv") || n.EndsWith(".d2rv")),
            new RecordKind("TDR Traces", @"\TDR", n => n.EndsWith(".tdr") || n.EndsWith(".tdrv")),
            new RecordKind("AutoTest Scripts", @"\Scripts", n => n.EndsWith(".spc") || n.EndsWith(".spcv") || n.EndsWith(".spfv")),
            new RecordKind("Spectrum Traces", @"\Spectrum", n => n.EndsWith(".spt")),
            new RecordKind("Load Coils", @"\LoadCoil", n => n.EndsWith(".lcl")),
            new RecordKind("User Settings", @"\Settings", n => n.Contains("phonebook.txt") || n.EndsWith(".sks") || n.Contains("tdrcable_") || n.Contains("singlecable_") || n.Contains("multicable_") || n.Contains("dslconfig.xml")),
            new RecordKind("Cable Lists", @"\Cables", n => n.EndsWith("cables.lst")),
            new RecordKind("DSL", @"\DSL", n => n.EndsWith(".dsl")),
            new RecordKind("xDSL Profiles", @"\xDSL Profile", n => n.EndsWith(".xml")),
        };

        private readonly object sync = new object();
        private RemoteConnection rc;
        private SkConnectionState state = SkConnectionState.SkDisconnected;
        private SidekickInfo sidekickInfo;
        private List<DeviceFileInfo> fileList = new List<DeviceFileInfo>();

        public event RAPIConnectedHandler SidekickConnecting;
        public event RAPIConnectedHandler SidekickConnected;
        public event RAPIConnectedHandler SidekickDisconnected;
        public event SidekickDeviceStatus SidekickStatusChange;

        public DeviceManager()
        {
            rc = new RemoteConnection();
        }

        public SkConnectionState ConnectionState
        {
            get { return state; }
        }

        /// <summary>
        /// Null unless a unit is connected (or was refused as not supported).
        /// </summary>
        public SidekickInfo SidekickInfo
        {
            get { return sidekickInfo; }
        }

        public SkPlusSystemInfo SidekickSystemInfo
        {
            get { return sidekickInfo == null ? null : sidekickInfo.SystemInfo; }
        }

        /// <summary>
        /// Replaced as a whole on every refresh, so a reader always sees one complete list.
        /// </summary>
        public List<DeviceFileInfo> SkPlusFileList
        {
            get { return fileList; }
        }

        /// <summary>
        /// A unit already docked is reported by the notifier once listening has begun.
        /// </summary>
        public bool StartListening()
        {
            rc.RAPIConnected += new RAPIConnectedHandler(rc_RAPIConnected);
            rc.RAPIDisconnected += new RAPIConnectedHandler(rc_RAPIDisconnected);
            return rc.StartListening();
        }

        public bool SetUnitTime()
        {
            return rc.SetUnitTime();
        }

        /// <summary>
        /// Null when the file is missing or empty.
        /// </summary>
        public byte[] ReadSidekickFile(string devicePath)
        {
            return rc.ReadFileFromSidekick(devicePath);
        }

        /// <summary>
        /// Re-reads the record list and the counts per kind.
        /// </summary>
        public void RefreshSidekickInfo()
        {
            lock (sync)
            {
                if (state != SkConnectionState.SkConnected && state != SkConnectionState.SkConnecting)
                {
                    return;
                }
                List<DeviceFileInfo> list = ListDevice();
                Func<string, int> count = g => list.Count(f => f.GroupName == g);
                sidekickInfo.SetValues(count("AutoTest"), count("TDR Traces"), count("Impulse Noise"),
                    count("Spectrum Traces"), count("Load Coils"), count("DSL"));
                fileList = list;
            }
        }

        /// <summary>
        /// Re-reads the unit's system info, then its records.
        /// </summary>
        public void UpdateSidekickInfo()
        {
            SkPlusSystemInfo sysInfo = new SkPlusSystemInfo();
            if (rc.GetSidekickInfo(ref sysInfo) && sidekickInfo != null)
            {
                sidekickInfo.SystemInfo = sysInfo;
            }
            RefreshSidekickInfo();
        }

        public bool IsDeviceEmpty()
        {
            RefreshSidekickInfo();
            return fileList.Count == 0;
        }

        /// <summary>
        /// Copies one record, with its companion, into the unit's folder on the PC.
        /// </summary>
        public void CopyTestRecords(DeviceFileInfo file)
        {
            if (file == null || state != SkConnectionState.SkConnected)
            {
                return;
            }
            CopyRecord(file, SaveUnitInfo());
        }

        /// <summary>
        /// Copies the records of a group, or all records when nodeText names no group (the
        /// device's root node). The unit's info is saved once for all of them.
        /// </summary>
        public void CopyAllRecords(string nodeText)
        {
            List<DeviceFileInfo> list = fileList;
            List<DeviceFileInfo> group = list.Where(f => f.GroupName == nodeText).ToList();
            List<DeviceFileInfo> files = group.Count > 0 ? group : list;
            if (files.Count == 0 || state != SkConnectionState.SkConnected)
            {
                return;
            }
            string unitDir = SaveUnitInfo();
            foreach (DeviceFileInfo file in files)
            {
                CopyRecord(file, unitDir);
            }
        }

        private void CopyRecord(DeviceFileInfo file, string unitDir)
        {
            string groupDir = Path.Combine(unitDir, file.GroupName);
            Directory.CreateDirectory(groupDir);
            bool ok = CopyFromDevice(file.DeviceFilePath, Path.Combine(groupDir, file.Name));
            Status(ok ? "IDS_SD_COPY_SUCCESSFUL" : "IDS_SD_COPY_FAILED");
        }

        /// <summary>
        /// Deletes a record and its companion; refresh re-reads the record list afterwards.
        /// </summary>
        public void DeleteSidekickFile(DeviceFileInfo file, bool refresh)
        {
            if (file == null)
            {
                return;
            }
            rc.DeleteSidekickFile(file.DeviceFilePath);
            if (rc.FileExistsOnDevice(file.DeviceFilePath + "2"))
            {
                rc.DeleteSidekickFile(file.DeviceFilePath + "2");
            }
            if (refresh)
            {
                RefreshSidekickInfo();
            }
        }

        public void DeleteAllSidekickFiles()
        {
            foreach (DeviceFileInfo file in fileList)
            {
                DeleteSidekickFile(file, false);
            }
            RefreshSidekickInfo();
        }

        public void DownloadAutototestScript(string localPath)
        {
            SendToDevice(localPath);
        }

        public void DownloadTV220File(string localPath)
        {
            SendToDevice(localPath);
        }

        public void DownloadUserSettingFile(string localPath)
        {
            SendToDevice(localPath);
        }

        public void UploadxDSLProfile(string localXml)
        {
            SendToDevice(localXml);
        }

        /// <summary>
        /// Saves the unit's registry settings and records into its Backups folder on the PC.
        /// </summary>
        public void BackupDevice(string rootNodeText)
        {
            if (state != SkConnectionState.SkConnected)
            {
                return;
            }
            string backupDir = Path.Combine(SaveUnitInfo(), BackupFolder);
            Directory.CreateDirectory(backupDir);
            bool ok = rc.BackupRegistry(backupDir);
            foreach (DeviceFileInfo file in fileList)
            {
                ok &= CopyFromDevice(file.DeviceFilePath, Path.Combine(backupDir, file.Name));
            }
            Status(ok ? "IDS_SD_COPY_SUCCESSFUL" : "IDS_SD_COPY_FAILED");
        }

        /// <summary>
        /// Puts a backup back on the unit. pathName is the backup folder or any file in it.
        /// </summary>
        public void RestoreDevice(string pathName)
        {
            if (state != SkConnectionState.SkConnected || String.IsNullOrEmpty(pathName))
            {
                return;
            }
            string backupDir = Directory.Exists(pathName) ? pathName : Path.GetDirectoryName(pathName);
            bool ok = rc.RestoreRegistry(backupDir);
            foreach (string localPath in Directory.GetFiles(backupDir))
            {
                string name = FileName(localPath);
                if (name != RegistryBackupFile && KindOf(name) != null && !IsCompanion(name))
                {
                    ok &= CopyToDevice(localPath);
                }
            }
            RefreshSidekickInfo();
            Status(ok ? "IDS_SD_COPY_SUCCESSFUL" : "IDS_SD_COPY_FAILED");
        }

        /// <summary>
        /// The system info saved with the records of the unit whose folder is unitPath; null when
        /// there is none.
        /// </summary>
        public static SkPlusSystemInfo GetDeviceInfo(string unitPath)
        {
            try
            {
                string path = Path.Combine(unitPath, SystemInfoFile);
                if (!File.Exists(path))
                {
                    return null;
                }
                using (FileStream fs = File.OpenRead(path))
                {
                    return (SkPlusSystemInfo)new XmlSerializer(typeof(SkPlusSystemInfo)).Deserialize(fs);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void rc_RAPIConnected()
        {
            lock (sync)
            {
                SetState(SkConnectionState.SkConnecting, SidekickConnecting);
                Status("IDS_SD_RETRIEVING");

                SkPlusSystemInfo sysInfo = new SkPlusSystemInfo();
                bool read = rc.GetSidekickInfo(ref sysInfo);
                sidekickInfo = null;
                if (read)
                {
                    sidekickInfo = new SidekickInfo();
                    sidekickInfo.SystemInfo = sysInfo;
                }
                if (!read || (sysInfo.Name != "Sidekick" && sysInfo.Name != "SidekickPlus" && sysInfo.Name != "CableScoutTV220"))
                {
                    SetState(SkConnectionState.SkNotSupported, SidekickConnecting);
                    Status("IDS_SD_READY");
                    return;
                }

                RefreshSidekickInfo();
                SetState(SkConnectionState.SkConnected, SidekickConnected);
                Status("IDS_SD_READY");
            }
        }

        private void rc_RAPIDisconnected()
        {
            lock (sync)
            {
                sidekickInfo = null;
                fileList = new List<DeviceFileInfo>();
                SetState(SkConnectionState.SkDisconnected, SidekickDisconnected);
                Status("IDS_SD_DISCONNECTED");
            }
        }

        private void SetState(SkConnectionState newState, RAPIConnectedHandler handler)
        {
            state = newState;
            if (handler != null)
            {
                handler();
            }
        }

        private void Status(string id)
        {
            SidekickDeviceStatus handler = SidekickStatusChange;
            if (handler != null)
            {
                handler(StringManager.GetString(id));
            }
        }

        /// <summary>
        /// Every record on the device, folder by folder from the root.
        /// </summary>
        private List<DeviceFileInfo> ListDevice()
        {
            List<DeviceFileInfo> list = new List<DeviceFileInfo>();
            Queue<string> folders = new Queue<string>();
            folders.Enqueue("");
            while (folders.Count > 0)
            {
                string folder = folders.Dequeue();
                rc.UserSubDir.Clear();
                string[] names = rc.GetFileListFromDevice(folder + @"\*.*");
                foreach (string sub in rc.UserSubDir)
                {
                    folders.Enqueue(folder + "\\" + sub);
                }
                foreach (string name in names ?? new string[0])
                {
                    RecordKind kind = KindOf(name);
                    if (kind != null && !IsCompanion(name))
                    {
                        list.Add(new DeviceFileInfo(kind.Group, name, folder + "\\" + name));
                    }
                }
            }
            rc.UserSubDir.Clear();
            return list;
        }

        /// <summary>
        /// The kind of a record, or of the record a companion file belongs to; null for other
        /// files.
        /// </summary>
        private static RecordKind KindOf(string name)
        {
            string lower = name.ToLowerInvariant();
            RecordKind kind = RecordKinds.FirstOrDefault(k => k.Matches(lower));
            if (kind == null && lower.EndsWith("2"))
            {
                kind = RecordKinds.FirstOrDefault(k => k.Matches(lower.Substring(0, lower.Length - 1)));
            }
            return kind;
        }

        private static bool IsCompanion(string name)
        {
            string lower = name.ToLowerInvariant();
            return lower.EndsWith("2") && !RecordKinds.Any(k => k.Matches(lower));
        }

        /// <summary>
        /// The file name of a local path, with either kind of separator.
        /// </summary>
        private static string FileName(string localPath)
        {
            return localPath.Substring(localPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        private bool CopyFromDevice(string devicePath, string localPath)
        {
            bool ok = rc.CopyFileFromSidekick(localPath, devicePath, true);
            if (ok && rc.FileExistsOnDevice(devicePath + "2"))
            {
                ok = rc.CopyFileFromSidekick(localPath + "2", devicePath + "2", true);
            }
            return ok;
        }

        /// <summary>
        /// Sends a file, with its companion, into the device folder of its kind.
        /// </summary>
        private bool CopyToDevice(string localPath)
        {
            string name = FileName(localPath);
            RecordKind kind = KindOf(name);
            if (kind == null)
            {
                return false;
            }
            rc.CreateDirectory(kind.Folder);
            bool ok = rc.CopyFileToSidekick(localPath, kind.Folder + "\\" + name, true);
            if (ok && File.Exists(localPath + "2"))
            {
                ok = rc.CopyFileToSidekick(localPath + "2", kind.Folder + "\\" + name + "2", true);
            }
            return ok;
        }

        private void SendToDevice(string localPath)
        {
            if (state != SkConnectionState.SkConnected || String.IsNullOrEmpty(localPath))
            {
                return;
            }
            bool ok = CopyToDevice(localPath);
            RefreshSidekickInfo();
            Status(ok ? "IDS_SD_COPY_SUCCESSFUL" : "IDS_SD_COPY_FAILED");
        }

        /// <summary>
        /// Creates the connected unit's folder on the PC and saves its system info there.
        /// </summary>
        private string SaveUnitInfo()
        {
            SkPlusSystemInfo sysInfo = SidekickSystemInfo;
            string unit = String.IsNullOrEmpty(sysInfo.SerialNumber) ? sysInfo.Name : sysInfo.SerialNumber;
            foreach (char c in Path.GetInvalidFileNameChars().Concat(new char[] { '\\', '/' }))
            {
                unit = unit.Replace(c, '_');
            }
            string unitDir = Path.Combine(Utility.GetTestResultsDirSK(), unit);
            Directory.CreateDirectory(unitDir);
            using (FileStream fs = File.Create(Path.Combine(unitDir, SystemInfoFile)))
            {
                new XmlSerializer(typeof(SkPlusSystemInfo)).Serialize(fs, sysInfo);
            }
            return unitDir;
        }
    }
}
