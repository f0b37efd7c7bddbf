/*
 * These tests run DeviceManager against a unit that is only a temporary folder. Connect writes a
 * registry.txt with the unit's name and a random serial, and the record files go under "files". It
 * then points RAPI_DEVICE_DIR at that folder, starts listening and waits until two status messages
 * arrive. Each test then checks how the manager groups, copies, downloads or deletes records, or
 * how it reports a unit name it does not know. Dispose clears the variable and deletes both the
 * device folder and the unit's results folder on the PC.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using FentaTra;
using OVT.DeviceMgr;
using Xunit;

namespace FentaTra.Tests
{
    // The device is a temporary folder served by the rapi.dll and ActiveSync stand-ins, which both
    // read RAPI_DEVICE_DIR; the tests of this class run one at a time.
    public class DeviceManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own device folder.
        /// </summary>
        private readonly string device = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The serial is "T" followed by 8 hex characters, such as "T1a2b3c4d". It names the unit's
        /// results folder on the PC, so copies made by different tests stay apart.
        /// </summary>
        private readonly string serial = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// The SidekickStatusChange handler fills this queue. Connect counts its entries and
        /// UnknownUnitIsNotSupported reads the last one.
        /// </summary>
        private readonly ConcurrentQueue<string> statuses = new ConcurrentQueue<string>();

        /// <summary>
        /// This is the root of the unit's file system. Record paths such as "AutoTest/a.atr" are
        /// relative to it.
        /// </summary>
        private string Files
        {
            get { return Path.Combine(device, "files"); }
        }

        /// <summary>
        /// This looks up FentaTra.Utility.GetTestResultsDirSK by reflection on DeviceManager's
        /// assembly and appends the serial. Copied records land in this folder, and GetDeviceInfo
        /// reads the unit info from it.
        /// </summary>
        private string UnitDir
        {
            get
            {
                Type utility = typeof(DeviceManager).Assembly.GetType("FentaTra.Utility");
                return Path.Combine((string)utility.GetMethod("GetTestResultsDirSK").Invoke(null, null), serial);
            }
        }

        /// <summary>
        /// Each file's content is its own relative path, so a copy can be identified later by
        /// reading it. The `registry` argument is appended after the Ident section.
        /// </summary>
        private DeviceManager Connect(string name, string registry, params string[] files)
        {
            Directory.CreateDirectory(Files);
            File.WriteAllText(Path.Combine(device, "registry.txt"),
                "[HKEY_LOCAL_MACHINE\\Ident]\n\"Name\"=\"" + name + "\"\n\"SerialNumber\"=\"" + serial + "\"\n" + registry);
            foreach (string file in files)
            {
                string path = Path.Combine(Files, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, file);
            }
            // The variable is set before the manager is created, so the listener finds this folder
            // as the unit.
            Environment.SetEnvironmentVariable("RAPI_DEVICE_DIR", device);
            DeviceManager dm = new DeviceManager();
            dm.SidekickStatusChange += status => statuses.Enqueue(status);
            Assert.True(dm.StartListening());
            // the notifier reports the unit from its watcher; retrieving its data ends with a status
            for (int i = 0; i < 100 && statuses.Count < 2; i++)
                Thread.Sleep(100);
            // The wait loop polls 100 times at 100 ms, about 10 s, before this assert fails.
            Assert.Equal(2, statuses.Count);
            return dm;
        }

        public void Dispose()
        {
            // The variable is cleared first, so no listener started later sees this unit while its
            // folder is being removed.
            Environment.SetEnvironmentVariable("RAPI_DEVICE_DIR", null);
            if (Directory.Exists(device))
            {
                Directory.Delete(device, true);
            }
            if (Directory.Exists(UnitDir))
            {
                Directory.Delete(UnitDir, true);
            }
        }

        [Fact]
        public void RecordsAreGroupedByKind()
        {
            // "a.atr2" is not listed on its own, and neither is the file under LongHorn/Updates. A
            // .tdrv at the root and a .tdr under TDR both count as TDR traces, which gives three
            // entries and the counts 1 and 2.
            DeviceManager dm = Connect("SidekickPlus", "", "AutoTest/a.atr", "AutoTest/a.atr2", "b.tdrv", "TDR/c.tdr", "LongHorn/Updates/SkPlus.exe");
            Assert.Equal(new[] { "AutoTest:a.atr", "TDR Traces:b.tdrv", "TDR Traces:c.tdr" },
                dm.SkPlusFileList.Select(f => f.GroupName + ":" + f.Name).OrderBy(s => s));
            Assert.Equal(1, dm.SidekickInfo.AutotestCount);
            Assert.Equal(2, dm.SidekickInfo.TdrTraceCount);
        }

        [Fact]
        public void RecordCopiesToPcWithTheUnitInfo()
        {
            DeviceManager dm = Connect("SidekickPlus", "", "AutoTest/a.atr", "AutoTest/a.atr2");
            // The list holds only a.atr. Copying it also brings its "2" companion into the
            // AutoTest folder of UnitDir.
            dm.CopyTestRecords(dm.SkPlusFileList.Single());
            Assert.Equal("AutoTest/a.atr2", File.ReadAllText(Path.Combine(UnitDir, "AutoTest", "a.atr2")));
            Assert.True(File.Exists(Path.Combine(UnitDir, "AutoTest", "a.atr")));
            Assert.Equal(serial, DeviceManager.GetDeviceInfo(UnitDir).SerialNumber);

            // a copy that may not overwrite leaves the file on the PC as it is
            var rc = (FentaTra.ActiveSync.RemoteConnection)typeof(DeviceManager).GetField("rc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dm);
            File.WriteAllText(Path.Combine(UnitDir, "AutoTest", "a.atr"), "kept");
            Assert.Throws<IOException>(() => rc.CopyFileFromSidekick(Path.Combine(UnitDir, "AutoTest", "a.atr"), dm.SkPlusFileList.Single().DeviceFilePath, false));
            Assert.Equal("kept", File.ReadAllText(Path.Combine(UnitDir, "AutoTest", "a.atr")));
        }

        [Fact]
        public void ScriptDownloadsToTheDevice()
        {
            DeviceManager dm = Connect("SidekickPlus", "");
            string script = Path.Combine(device, "s.spc");
            File.WriteAllText(script, "script");
            File.WriteAllText(script + "2", "companion");
            // Both the script and the file with "2" appended go to the unit's Scripts folder.
            // Afterwards the list holds exactly one entry, in the "AutoTest Scripts" group.
            dm.DownloadAutototestScript(script);
            Assert.Equal("script", File.ReadAllText(Path.Combine(Files, "Scripts", "s.spc")));
            Assert.Equal("companion", File.ReadAllText(Path.Combine(Files, "Scripts", "s.spc2")));
            Assert.Equal("AutoTest Scripts", dm.SkPlusFileList.Single().GroupName);
        }

        [Fact]
        public void DeleteRemovesTheRecordAndItsCompanion()
        {
            DeviceManager dm = Connect("SidekickPlus", "", "TDR/t.tdr", "TDR/t.tdr2");
            // With true, both t.tdr and its companion t.tdr2 are removed, leaving the TDR folder
            // empty and the list empty.
            dm.DeleteSidekickFile(dm.SkPlusFileList.Single(), true);
            Assert.Empty(Directory.GetFiles(Path.Combine(Files, "TDR")));
            Assert.Empty(dm.SkPlusFileList);
        }

        [Fact]
        public void UnknownUnitIsNotSupported()
        {
            // Connect still sees two statuses for an unknown name. The state is SkNotSupported,
            // and the last status is the ready string.
            Assert.Equal(SkConnectionState.SkNotSupported, Connect("PocketPC", "").ConnectionState);
            Assert.Equal(StringManager.GetString("IDS_SD_READY"), statuses.Last());
        }
    }
}
