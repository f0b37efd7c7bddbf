/*
 * Opens a single device file in a pop-up window and shows it read-only in a viewer form chosen
 * from the file name. The constructor stores the DeviceManager and DeviceFileInfo. On Load the
 * bytes are read, and an empty or failed read closes the window. Otherwise the name selects an Add
 * method, which adds a viewer as a child control, sets the window title, parses the bytes into a
 * record object and hands that record to the viewer. The plain (non "v") autotest, TDR and
 * configuration files also read an optional supplemental file at the device path plus "2" into the
 * same record.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FentaTra.DataStructure;
using System.IO;
using FentaTra.Forms;
using OVT.DeviceMgr;

namespace FentaTra
{
	public class frmPopupContainer : Form
	{
		/// <summary>
		/// Device access used for the main read and for any supplemental file reads.
		/// </summary>
		private DeviceManager dMgr;
		/// <summary>
		/// Supplies both the name that selects the viewer and the device path that is read.
		/// </summary>
		private DeviceFileInfo fileInfo;
		private System.ComponentModel.IContainer components = null;

		public frmPopupContainer(ref DeviceManager dev, DeviceFileInfo di)
		{
			InitializeComponent();

			this.dMgr = dev;
			this.fileInfo = di;
		}

		private void frmPopupContainer_Load(object sender, EventArgs e)
		{
			byte[] data = null;

			try
			{
				// Any exception leaves data null, which is then handled the same way as an empty
				// file.
				data = dMgr.ReadSidekickFile(fileInfo.DeviceFilePath);
			}
			catch (Exception)
			{
			}

			if (data == null || data.Length == 0)
			{
				// Closing from Load ends the pop-up before any viewer is added.
				Close();
			}
			else
			{
				// This test stands apart from the else-if chain below, so an autotest file name is
				// still checked against every remaining branch.
				if (fileInfo.Name.EndsWith(".atr") || fileInfo.Name.EndsWith(".atrv") || fileInfo.Name.EndsWith(".fatrv") || fileInfo.Name.EndsWith(".atrv3"))
				{
					AddAutotest(ref data, fileInfo.DeviceFilePath);
				}

				// Within the chain the first match wins. EndsWith tests match only the suffix,
				// while Contains tests match the text anywhere in the name.
				if (fileInfo.Name.EndsWith(".d2rv"))
				{
					AddDATUTest(ref data, fileInfo.DeviceFilePath);
				}
				else if (fileInfo.Name.EndsWith(".tdr") || fileInfo.Name.EndsWith(".tdrv"))
				{
					AddTdrTrace(ref data, fileInfo.DeviceFilePath);
				}
				else if (fileInfo.Name.Contains(".imp"))
				{
					AddImpulseNoiseTrace(ref data);
				}
				else if (fileInfo.Name.Contains(".spt"))
				{
					AddSpectralTrace(ref data);
				}
				else if (fileInfo.Name.Contains(".lcl"))
				{
					AddLoadCoil(ref data);
				}
				else if (fileInfo.Name.EndsWith(".spc") || fileInfo.Name.EndsWith(".spcv") || fileInfo.Name.EndsWith(".spfv"))
				{
					AddAutotestConfiguration(ref data, fileInfo.DeviceFilePath);
				}
				else if (fileInfo.Name.Contains("PhoneBook.txt"))
				{
					AddPhoneBook(ref data);
				}
				else if (fileInfo.Name.Contains(".sks"))
				{
					AddSidekickSetup(ref data);
				}
				else if (fileInfo.Name.Contains("TdrCable_"))
				{
					AddTdrCable(ref data);
				}
				else if (fileInfo.Name.Contains("SingleCable_"))
				{
					AddSingleCable(ref data);
				}
				else if (fileInfo.Name.Contains("MultiCable_"))
				{
					AddMultiCable(ref data);
				}
				else if (fileInfo.Name.Contains("Cables.lst"))
				{
					AddTV220CableList(ref data);
				}
				else if (fileInfo.Name.EndsWith(".dsl"))
				{
					AddDslResult(ref data);
				}
                else if (fileInfo.Name.Contains("DSLConfig.xml"))
                {
                    AddDslConfig(ref data);
                }
			}
		}

		private void AddPhoneBook(ref byte[] data)
		{
			frmPhoneBook fph = new frmPhoneBook();
			this.Controls.Add(fph);
			// Disabling every control makes the phone book view-only.
			fph.EnableAllControls(false);
			fph.Show();
			this.Text = fileInfo.Name + " - " + StringManager.GetString("IDS_PHONEBOOK");
			// ASCII decoding turns any byte above 127 into '?'.
			fph.LoadData(System.Text.Encoding.ASCII.GetString(data));
		}

		private void AddSidekickSetup(ref byte[] data)
		{
			frmSystemSetting fSysSetting = new frmSystemSetting();
			this.Controls.Add(fSysSetting);
			fSysSetting.EnableAllControls(false);
			fSysSetting.Show();
			this.Text = fileInfo.Name + " - " + StringManager.GetString("IDS_SD_SYSTEM_SETTINGS");
			SidekickSystemSetting sysSetting;
			// The factory picks the settings object from dMgr.SidekickSystemInfo before the bytes
			// are parsed into it.
			sysSetting = FentaTra.DataStructure.SystemSettingFactory.Create(dMgr.SidekickSystemInfo);
			sysSetting.PopulateSystemSetting(ref data);
			fSysSetting.LoadSystemSetting(ref sysSetting);
		}

		private void AddTV220CableList(ref byte[] data)
		{
			frmTV220CableList frmCList = new frmTV220CableList();
			this.Controls.Add(frmCList);
			frmCList.Show();
			this.Text = fileInfo.Name + " - " + StringManager.GetString("IDS_SD_TV220_CABLE_LIST");
			frmCList.LoadCableList(ref data);
		}

		private void AddTdrCable(ref byte[] data)
		{
			frmTdrCable frmTc = new frmTdrCable();
			this.Controls.Add(frmTc);
			frmTc.EnableAllControls(false);
			frmTc.Show();
			this.Text = fileInfo.Name + " - " + StringManager.GetString("IDS_SD_TDR_CABLE");
			frmTc.LoadData(System.Text.Encoding.ASCII.GetString(data));
		}

		private void AddSingleCable(ref byte[] data)
		{
			frmSingleCable frmSc = new frmSingleCable();
			this.Controls.Add(frmSc);
			frmSc.EnableAllControls(false);
			frmSc.Show();
			this.Text = fileInfo.Name + " - " + StringManager.GetString("IDS_CONFIG_CABLE");
			frmSc.LoadData(System.Text.Encoding.ASCII.GetString(data));
		}

		private void AddMultiCable(ref byte[] data)
		{
			frmMultiCable frmMc = new frmMultiCable();
			this.Controls.Add(frmMc);
			frmMc.EnableAllControls(false);
			frmMc.Show();
			this.Text = fileInfo.Name + " - " + StringManager.GetString("IDS_CONFIG_CABLE");
			frmMc.LoadData(System.Text.Encoding.ASCII.GetString(data));
		}

		private void AddAutotest(ref byte[] data, string devFile)
		{
			frmAutoTest frmAt = new frmAutoTest();
			this.Controls.Add(frmAt);
			frmAt.Show();
			this.Text = fileInfo.Name + " - Sidekick® Plus " + StringManager.GetString("IDS_SD_AUTOTEST_RESULT");
			AutoTestRecord atRec = new AutoTestRecord();
			// Names ending in "v" (.atrv, .fatrv) or "v3" (.atrv3) use the newer parser, and the
			// flag is true only for "v3". A plain .atr uses the older parser plus the optional
			// supplemental file, for example "a.atr" then "a.atr2".
			if (fileInfo.Name.EndsWith("v") || fileInfo.Name.EndsWith("v3"))
			{
				bool isSk5Data = fileInfo.Name.EndsWith("v3");
				atRec.PopulateAutoTestFields(ref data, isSk5Data);
			}
			else
			{
				atRec.PopulateAutoTestFieldsOrig(ref data);

				// open up the supplemental file
				String supDevFile = devFile + "2";
				byte[] supData = dMgr.ReadSidekickFile(supDevFile);
				// A missing or empty supplemental file is skipped, and the record keeps only the
				// main file's fields.
				if (supData != null && supData.Length != 0)
				{
					atRec.PopulateAutoTestFieldsSup(ref supData);
				}
			}
			frmAt.PopulateAutoTest(ref atRec);
		}

		private void AddDATUTest(ref byte[] data, string devFile)
		{
			frmDATUTest frmDt = new frmDATUTest();
			this.Controls.Add(frmDt);
			frmDt.Show();
			this.Text = fileInfo.Name + " - Sidekick® Plus " + StringManager.GetString("IDS_SD_AUTOTEST_RESULT");
			DATUTestRecord datuRec = new DATUTestRecord();
			datuRec.PopulateDATUTestFields(ref data);
			frmDt.PopulateDATUTest(ref datuRec);
		}

		private void AddTdrTrace(ref byte[] data, string devFile)
		{
			frmTdrTrace frmTt = new frmTdrTrace();
			this.Controls.Add(frmTt);
			this.Text = fileInfo.Name + " - Sidekick® Plus TDR " + StringManager.GetString("IDS_SD_TRACE");
			TdrRecord tdrRec = new TdrRecord();
			if (fileInfo.Name.EndsWith("v"))
			{
				// The format version is the first two bytes read as an unsigned 16-bit value. For
				// .tdrv, version 5 or 6 uses the Ver5 parser and any other uses PopulateTdrFields.
				int ver = BitConverter.ToUInt16(data, 0);
				if (ver == 5 ||
					ver == 6)
				{
					tdrRec.PopulateTdrFieldsVer5(ref data);
				}
				else
				{
					tdrRec.PopulateTdrFields(ref data);
				}
			}
			else
			{
				int ver = BitConverter.ToUInt16(data, 0);
				// For a plain .tdr only version 5 uses the Ver5 parser, and any other uses the
				// older one. Either way the supplemental file is then tried.
				if (ver == 5)
				{
					tdrRec.PopulateTdrFieldsVer5(ref data);
				}
				else
				{
					tdrRec.PopulateTdrFieldsOrig(ref data);
				}

				// open up the supplemental file
				String supDevFile = devFile + "2";
				byte[] supData = dMgr.ReadSidekickFile(supDevFile);
				if (supData != null && supData.Length != 0)
				{
					tdrRec.PopulateTdrFieldsSup(ref supData);
				}
			}
			
			// The record is assigned before Show, whereas most of the other viewers are shown
			// first and filled afterwards.
			frmTt.CurrentRecord = tdrRec;
			frmTt.Show();
		}

		private void AddImpulseNoiseTrace(ref byte[] data)
		{
			frmImpNoise frmIn = new frmImpNoise();
			this.Controls.Add(frmIn);
			frmIn.Show();
			this.Text = fileInfo.Name + " - " + StringManager.GetString("IDS_SD_IMP_NOISE_DATA");
			ImpulseNoiseRecord inRec = new ImpulseNoiseRecord();
			inRec.PopulateImpulseNoise(ref data);
			frmIn.SetImpulseNoiseData(ref inRec);
		}

		private void AddSpectralTrace(ref byte [] data)
		{
			frmSpectralTrace frmStr = new frmSpectralTrace();
			this.Controls.Add(frmStr);
			frmStr.Show();
			this.Text = fileInfo.Name + " - " + StringManager.GetString("IDS_SD_SPECTRAL");
			SpectralRecord spRec = new SpectralRecord();
			spRec.LoadRecord(data);
			frmStr.LoadSpectral(spRec);
		}

		private void AddLoadCoil(ref byte[] data)
		{
			frmLoadCoil frmLoad = new frmLoadCoil();
			this.Controls.Add(frmLoad);
			frmLoad.Show();
			this.Text = fileInfo.Name + " - Sidekick® Plus " + StringManager.GetString("IDS_AT_LC");
			LoadCoilRecord lcRec = new LoadCoilRecord();
			lcRec.PopulateLoadCoilFields(ref data);
			frmLoad.SetLoadCoil(ref lcRec);
		}

		private void AddAutotestConfiguration(ref byte[] data, string devFile)
		{
			frmAutotestScript frmAtc = new frmAutotestScript();
			this.Controls.Add(frmAtc);
			frmAtc.Show();
			this.Text = fileInfo.Name + " - " + StringManager.GetString("IDS_SD_AUTOTEST_CONFIG");
			AutoTestConfig atc = new AutoTestConfig();
			// This choice depends on the device path rather than the display name: .spcv and .spfv
			// end in "v", while .spc takes the older parser plus the supplemental file.
			if (devFile.EndsWith("v"))
			{
				atc.LoadConfigFromBinaryArray(ref data);
			}
			else
			{
				atc.LoadConfigFromBinaryArrayOrig(ref data);

				// read the supplemental file
				String supDevFile = devFile + "2";
				byte[] supData = dMgr.ReadSidekickFile(supDevFile);
				if (supData != null && supData.Length != 0)
				{
					atc.LoadConfigFromBinaryArraySup(ref supData);
				}
			}
			frmAtc.LoadScript(ref atc);
			// Read-only is set after the script is loaded into the viewer.
			frmAtc.ReadOnly = true;
		}

        private void AddDslResult(ref byte[] data)
        {
            frmDsl frmDslReport = new frmDsl();
            this.Controls.Add(frmDslReport);
            this.Text = fileInfo.Name + " - Sidekick® Plus DSL " + StringManager.GetString("IDS_DSL_TEST_RESULT");
			MemoryStream ms = new MemoryStream(data);
			// The name is passed without its extension, so "line1.dsl" gives "line1". The stream
			// is closed as soon as the constructor returns, so all reading from it has to finish
			// inside the constructor.
			DslRecord record = new DslRecord(ms, Path.GetFileNameWithoutExtension(fileInfo.Name));
			ms.Close();
			frmDslReport.Record = record;
            frmDslReport.Show();
        }

        private void AddDslConfig(ref byte[] data)
        {
            frmDslConfiguration frmDslConfig = new frmDslConfiguration();
            this.Controls.Add(frmDslConfig);
            frmDslConfig.EnableAllControls(false);
            this.Text = fileInfo.Name + " - Sidekick® Plus " + StringManager.GetString("IDS_SD_DSL_CONFIG");
            MemoryStream ms = new MemoryStream(data);
            // The same rule applies here: the stream is closed right after the config object is
            // built.
            xDslConfig xDslConfig = new xDslConfig(ms);
            ms.Close();
            frmDslConfig.Record = xDslConfig;
            // InitForm runs after Record is assigned and before the form is shown.
            frmDslConfig.InitForm();
            frmDslConfig.Show();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// frmPopupContainer
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(872, 467);
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MinimizeBox = false;
			this.Name = "frmPopupContainer";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmPopupContainer";
			this.Load += new System.EventHandler(this.frmPopupContainer_Load);
			this.ResumeLayout(false);
		}
		#endregion
    }
}
