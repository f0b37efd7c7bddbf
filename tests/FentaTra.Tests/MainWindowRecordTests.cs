/*
 * Writes one small file for each record kind into the window's folder and opens it from the Local
 * PC tree, checking the view that appears and the texts it shows. Make builds each file, using the
 * record's own writer where the test calls one and otherwise raw fields through a BinaryWriter.
 * Extensions it does not know leave an empty file. Other tests print pages of a view by calling
 * its private print handler on a bitmap, and check that a DSL file's size picks between two views.
 * They also cover About, unknown files and FED files. Tests that touch user folders, the TV220
 * root and the config folder, restore or delete what they changed in finally blocks.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using FentaTra.DataStructure;
using Xunit;

namespace FentaTra.Tests
{
    /// <summary>
    /// Records opened from the Local PC tree, About, and the FED files that need WPF.
    /// </summary>
    public class MainWindowRecordTests
    {
        /// <summary>
        /// A fixed 32-byte text field: the ASCII bytes first, zero padding after; a string longer
        /// than 32 bytes makes CopyTo throw.
        /// </summary>
        private static byte[] Text32(string s)
        {
            byte[] b = new byte[32];
            Encoding.ASCII.GetBytes(s).CopyTo(b, 0);
            return b;
        }

        private static DslRecord Dsl(ushort version, DslRecord.ModemType type)
        {
            var rec = new DslRecord { Version = version, Type = type, DateTime = new DateTime(2021, 3, 4) };
            // The chained assignment gives all four properties the same array of 512 values
            // repeating 0 to 11.
            rec.BitsPerTone = rec.Snr = rec.Hlog = rec.Qln = Enumerable.Range(0, 512).Select(i => (double)(i % 12)).ToArray();
            // The single line view shows this rate, and the bonded view shows two lines' worth, 2
            // × 24576 = 49152.
            rec.DownStreamShowtime.LinkRate = 24576;
            rec.ModemVersion = rec.VendorId = rec.ModemStatus = rec.Profile = "17a";
            for (int i = 0; i < rec.BandStatusCount; i++)
                rec[i] = new DslBandStatusRecord { BandName = "D" + i };
            return rec;
        }

        /// <summary>
        /// A TV220 record with two device events and a source level, as a device saves it.
        /// </summary>
        internal static TdrRecord Tv220Record()
        {
            // NumTV220Events matches the two events set below, and TestId names the file that
            // Tv220PrintGoesOnToTheNextPageForALongEventList fills with extra events.
            var tv = new TdrRecord { Version = TdrRecord.TDR_TRACE_VERSION_5, TestId = "h4_TV1", VelocityOfPropagation = 0.66f, X_MaxValueNs = 2000f, NumTraces = 1, EventdBLimit = 12, NumTV220Events = 2, IPower = 20000f };
            // the device's own time, which only the reader sets
            typeof(TdrRecord).GetField("dt0", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tv, new DateTime(2021, 3, 4, 5, 6, 7, DateTimeKind.Utc));
            // 640 zero bytes are handed over as the trace samples.
            byte[] samples = new byte[640];
            tv.SetDataPoints(ref samples);
            tv.TdrTV220Events[0] = new TV220Event { EventType = TV220EventType.TE_SPLICE, ReturnLoss = 235, EventLocation = 900f };
            tv.TdrTV220Events[1] = new TV220Event { EventType = TV220EventType.TE_OPEN, ReturnLoss = 80, EventLocation = 1150f };
            return tv;
        }

        /// <summary>
        /// Writes a record of the kind its name gives, with the record's writer where it has one.
        /// </summary>
        private static string Make(string dir, string name)
        {
            // the full path, as the tree gives it
            string file = Path.GetFullPath(Path.Combine(dir, name));
            // Cases with a writer return early and leave this stream unused; the others fill it
            // and fall through to the single write at the end.
            var bw = new BinaryWriter(new MemoryStream());
            switch (Path.GetExtension(name).ToLower())
            {
                // Three 32-byte text fields, then 80 as a float, which the view shows as 80.00,
                // and the failed state.
                case ".atr":
                    bw.Write(Text32("AT0")); bw.Write(Text32("20210304_050607")); bw.Write(Text32("Std"));
                    bw.Write(80f); bw.Write((int)AutoTestState.TestFailed);
                    break;
                case ".atrv":
                case ".atrv3":
                    new AutoTestRecord { TestId = "AT1", ScriptName = "Std", AC_TR_Passed = AutoTestState.TestFailed, ACV_TR = 80f }.WriteAutotestRecordToFile(file);
                    return file;
                case ".d2rv":
                    var d = new DATUTestRecord { TestId = "D1", CustomerName = "ACME", NFKTR = 15.7f, NFKGND = 23.7f, F1VPROP = 0.67f };
                    d.LoginTime = d.CallerID = d.TechnicianID = d.F1Gauge = d.F2Gauge = "";
                    d.LoopCurrentIncluded = 1; d.LoopCurrentTRState = AutoTestState.TestPassed; d.LoopCurrentTRValue = 31.5f;
                    d.WriteDATUTestRecordToFile(file);
                    return file;
                case ".tdr":
                    bw.Write(Text32("T0")); bw.Write(Text32("20210304_050607")); bw.Write(Text32("SN1"));
                    bw.Write(0f); bw.Write(3000f); bw.Write(0.66f); bw.Write((ushort)0); bw.Write(320u);
                    bw.Write(new byte[640]);
                    break;
                // The guarded case comes before the plain .tdrv case, because C# takes the first
                // case that matches in textual order.
                case ".tdrv" when name.StartsWith("tv220"):
                    Tv220Record().WriteTdrRecordToFile(file);
                    return file;
                case ".tdrv":
                    var t = new TdrRecord { Version = TdrRecord.TDR_TRACE_VERSION_4, TestId = "T1", VelocityOfPropagation = 0.66f, X_MaxValue = 3000f, NumTraces = 0, Num4KTraces = 1, NumTraceEvents = 0 };
                    // A zero-filled 4K trace, two bytes for each data point.
                    byte[] trace = new byte[TdrRecord.TdrTrace4KDataPoints * 2];
                    t.Set4KDataPoints(0, ref trace);
                    t.WriteTdrRecordToFile(file);
                    return file;
                // ToLower makes NOISE1.IMP match this case.
                case ".imp":
                    bw.Write((ushort)2); bw.Write(Text32("IMP1")); bw.Write(Text32("20210304_050607"));
                    bw.Write((int)FilterV2.Filter_E); bw.Write((int)TerminationMode.TermMode_135_Ohms); bw.Write(12);
                    bw.Write((ushort)1); bw.Write((short)-30); bw.Write((ushort)5); bw.Write((ushort)1); bw.Write(12);
                    bw.Write((ushort)1); bw.Write(12);
                    break;
                case ".spt":
                    bw.Write((ushort)2); bw.Write(Text32("SP1")); bw.Write(Text32("20210304_050607")); bw.Write(Text32("SN9"));
                    bw.Write((int)SkTest.SkNoise); bw.Write((int)FilterV2.Filter_G2); bw.Write((int)TerminationMode.TermMode_600_Ohms);
                    bw.Write((ushort)2); bw.Write((ushort)2); bw.Write(8000f); bw.Write(4f); bw.Write(4u);
                    foreach (float f in new[] { -60f, -70f, -50f, -60f }) bw.Write(f);
                    break;
                case ".lcl":
                    bw.Write(Text32("LC1")); bw.Write(Text32("20210304_050607")); bw.Write(Text32("SN1"));
                    bw.Write((ushort)3); bw.Write(new byte[560]);
                    break;
                case ".dsl":
                    // A bonded file holds two lines, each ending after its trailing fields; the views
                    // print the band table of a bonded VDSL and of a single ADSL line.
                    var vdsl = DslRecord.ModemType.VDSL;
                    foreach (DslRecord rec in name.StartsWith("bonded") ? new[] { Dsl(0x105, vdsl), Dsl(0x105, vdsl) } : new[] { Dsl(4, DslRecord.ModemType.ADSL) })
                    {
                        var ms = new MemoryStream();
                        rec.Write(ms);
                        // Version 4 keeps the whole stream; each other line drops its last 1024 −
                        // 52 = 972 bytes.
                        bw.Write(ms.ToArray(), 0, (int)ms.Length - (rec.Version == 4 ? 0 : 1024 - 52));
                    }
                    break;
                case ".lst":
                    var list = new TV220CableRecord();
                    list.CableList.Add(new TV220Cable("Coax", TV220CableType.Coaxial_PE_Foam, 0.82f, 0.25f));
                    list.SaveCableRecord(file);
                    return file;
            }
            // Extensions with no case, such as .xyz or .fatrv, reach here with nothing written and
            // leave an empty file.
            File.WriteAllBytes(file, ((MemoryStream)bw.BaseStream).ToArray());
            return file;
        }

        /// <summary>
        /// Draws the first page of the view's print job on a bitmap, as the print document does.
        /// </summary>
        private static void PrintFirstPage(Control view)
        {
            // An 850 by 1100 page with 50-pixel margins on every side.
            using (var page = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(page))
            {
                // printingPage is set to 1 before dsl_Print runs; HasMorePages then has to report
                // a further page.
                view.GetType().GetField("printingPage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, 1);
                var args = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings());
                view.GetType().GetMethod("dsl_Print", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { view, args });
                Assert.True(args.HasMorePages);
            }
        }

        private static bool Shows(MainWindow w, string text)
        {
            // Matches a whole text among the view's texts, not a part of one.
            return MainWindow.Texts(w.Child).Contains(text);
        }

        [Theory]
        [InlineData("a.atr", typeof(frmAutoTest), "80.00")]
        [InlineData("a.atrv", typeof(frmAutoTest), "80.00")]
        [InlineData("a.atrv3", typeof(frmAutoTest), "80.00")]
        [InlineData("a.d2rv", typeof(frmDATUTest), "31.50")]
        [InlineData("a.tdr", typeof(frmTdrTrace), "T0")]
        [InlineData("a.tdrv", typeof(frmTdrTrace), "T1")]
        [InlineData("tv220.tdrv", typeof(frmTdrTrace), "584.24 ft", "746.53 ft")]
        [InlineData("NOISE1.IMP", typeof(frmImpNoise), "IMP1")]
        [InlineData("a.spt", typeof(frmSpectralTrace), "SP1")]
        [InlineData("a.lcl", typeof(frmLoadCoil), "LC1")]
        [InlineData("CustomCables.lst", typeof(frmTV220CableList), "Coaxial PE Foam")]
        [InlineData("UserCables.lst", typeof(frmTV220CableList), "Coaxial PE Foam")]
        [InlineData("FactoryCables.lst", typeof(frmTV220CableList), "Coaxial PE Foam")]
        public void RecordOpensInItsViewWithItsValues(string name, Type view, params string[] values)
        {
            // as on a first start, the TV220 folder that keeps each record's notes is not there yet
            string notes = Utility.GetTV220RootDir(), kept = notes + "-" + Guid.NewGuid().ToString("N");
            // Moves the real TV220 folder aside; finally deletes any folder the view created in
            // its place and moves the original back.
            Directory.Move(notes, kept);
            try
            {
                using (var w = new MainWindow())
                {
                    w.SelectLocal(Make(w.Folder, name));

                    // The value strings are the params array, so the TV220 row checks two event
                    // distances.
                    Assert.IsType(view, w.Child);
                    Assert.All(values, value => Assert.True(Shows(w, value)));
                }
            }
            finally
            {
                if (Directory.Exists(notes))
                    Directory.Delete(notes, true);
                Directory.Move(kept, notes);
            }
        }

        [Fact]
        public void Tv220PrintGoesOnToTheNextPageForALongEventList()
        {
            // The event file is named after the TV220 record's test id, so the view finds these
            // events beside the device's.
            string events = Path.Combine(Utility.GetTV220RootDir(), "h4_TV1_tdr.xml");
            try
            {
                // the user's own events, kept beside the device's two
                var repo = new FentaTra.TV220Record.TV220EventRepository(events);
                // Forty user events plus the device's two are more than one page holds, so
                // printing has to go on to the next page.
                for (int i = 0; i < 40; i++)
                    repo.Insert(new TV220Event { EventType = TV220EventType.TE_SPLICE, EventLocation = 10f + i }, SidekickDesktopSettings.DefaultLengthUnit.ToString());
                using (var w = new MainWindow())
                {
                    w.SelectLocal(Make(w.Folder, "tv220.tdrv"));
                    var view = Assert.IsType<frmTdrTrace>(w.Child);
                    using (var page = new Bitmap(850, 1100))
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        var args = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings());
                        // Sidekick_PrintTdr is called once on a blank page, and HasMorePages has
                        // to be set.
                        typeof(frmTdrTrace).GetMethod("Sidekick_PrintTdr", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { view, args });
                        Assert.True(args.HasMorePages);
                    }
                }
            }
            finally
            {
                File.Delete(events);
            }
        }

        [Fact]
        public void DslFileAbove200000BytesOpensInTheBondedModemView()
        {
            using (var w = new MainWindow())
            {
                string single = Make(w.Folder, "line.dsl"), bonded = Make(w.Folder, "bonded.dsl");
                // The single ADSL file has to be at most 200000 bytes and the bonded pair more, as
                // the test name gives the limit.
                Assert.True(new FileInfo(single).Length <= 200000 && new FileInfo(bonded).Length > 200000);

                w.SelectLocal(single);
                Assert.IsType<Forms.frmDsl>(w.Child);
                Assert.True(Shows(w, "24576"));
                PrintFirstPage(w.Child);

                w.SelectLocal(bonded);
                Assert.IsType<Forms.frmBondedModem>(w.Child);
                // the two lines' rates summed
                Assert.True(Shows(w, "49152"));
                PrintFirstPage(w.Child);
            }
        }

        [Fact]
        public void FolderOrUnknownFileShowsTheEmptyView()
        {
            using (var w = new MainWindow())
            {
                string record = Make(w.Folder, "a.atrv");
                // A record is opened before each path, so switching away from it to the empty view
                // is what gets checked.
                foreach (string path in new[] { Make(w.Folder, "notes.xyz"), w.Folder })
                {
                    w.SelectLocal(record);
                    w.SelectLocal(path);
                    Assert.IsType<frmEmpty>(w.Child);
                }
            }
        }

        [Fact]
        public void AboutShowsTheProgramVersion()
        {
            using (var w = new MainWindow())
            {
                w.Call("OnDesktopUtilityHelp", DialogResult.OK, w.Get<ToolStripButton>("tbAbout"), EventArgs.Empty);

                // Exactly one dialog is recorded, and its entry contains the assembly version.
                Assert.Contains(typeof(frmAbout).Assembly.GetName().Version.ToString(), Assert.Single(w.Dialogs));
            }
        }

        [Fact]
        public void FedFileDoesNotOpenAndTheWindowKeepsWorking()
        {
            string script = Path.Combine(Utility.GetConfigDir(), "test-" + Guid.NewGuid().ToString("N") + ".spfv");
            // An empty FED script in the config folder, removed in finally.
            File.WriteAllBytes(script, new byte[0]);
            try
            {
                using (var w = new MainWindow())
                {
                    w.SelectLocal(Make(w.Folder, "a.atrv"));
                    // Make leaves an empty file for this extension; selecting it keeps the record
                    // shown before.
                    w.SelectLocal(Make(w.Folder, "a.fatrv"));
                    // from the Local PC tree nothing opens, and the record shown before stays
                    Assert.Empty(w.Dialogs);
                    Assert.IsType<frmAutoTest>(w.Child);

                    // the Autotest tree says so in a message box
                    w.Call("tvAutoScript_TreeSelection", w.Get<MilalioTree>("tvAutoScript"), new MilalioTreeArg(script));
                    Assert.Single(w.Dialogs);

                    // Selecting a record again after the message box shows the window still opens
                    // records.
                    w.SelectLocal(Path.Combine(w.Folder, "a.atrv"));
                    Assert.IsType<frmAutoTest>(w.Child);
                }
            }
            finally
            {
                File.Delete(script);
            }
        }
    }
}
