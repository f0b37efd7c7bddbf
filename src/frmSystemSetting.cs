/*
 * Shows a device settings record as a two-column table of labels and controls and lets the user
 * change part of it. A record comes either from a file, read with the layout chosen for the unit,
 * or from a record the caller already holds; the form keeps a serialized copy of it as loaded.
 * Each editing control writes its new value straight into the edited record through a delegate, so
 * SystemSettingModified compares the two records and SaveSystemSetting writes the edited one and
 * takes a fresh copy. The rows are thrown away and built again whenever a record is shown or the
 * strings are refreshed, reading their values from the edited record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using FentaTra.DataStructure;
using FentaTra.Interop;

namespace FentaTra
{
    /// <summary>
    /// Editor for a device settings file (*.sks). The rows shown follow the record's version.
    /// Settings that SidekickSystemSetting.AreEqual compares are the ones a user can change, so
    /// only those get editing controls; the others are shown read-only.
    /// </summary>
    public partial class frmSystemSetting : Form
    {
        /// <summary>
        /// Null unless the record came from an existing file read without error; SaveSystemSetting
        /// does nothing while it is null.
        /// </summary>
        private string systemSettingFileName = null;
        // The record as last loaded or saved, and the one the controls write into.
        private SidekickSystemSetting loadedSetting = null;
        /// <summary>
        /// The controls' delegates write into this object; for a record passed by reference it is
        /// the caller's own object, so edits reach the caller at once.
        /// </summary>
        private SidekickSystemSetting editedSetting = null;
        /// <summary>
        /// Remembered so that rows built later, after a language change or a new record, start with
        /// the same enabled state.
        /// </summary>
        private bool controlsEnabled = true;
        /// <summary>
        /// Only the editing controls; read-only text boxes are not in it. It is emptied on every
        /// rebuild together with the table.
        /// </summary>
        private List<Control> editors = new List<Control>();

        /// <summary>
        /// A combo box entry: the stored number and the text shown for it.
        /// </summary>
        private class Choice
        {
            /// <summary>
            /// The number that apply writes back into the record when this entry is picked.
            /// </summary>
            public int Value;
            public string Text;

            public Choice(int value, string text)
            {
                Value = value;
                Text = text;
            }

            /// <summary>
            /// The combo box shows an item by its ToString, so this text is what the user sees.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        public frmSystemSetting()
        {
            InitializeComponent();

            // TopLevel is false so the form can be embedded in a panel of the main window.
            this.TopLevel = false;
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Sets the controls that exist now; controlsEnabled carries the state over to controls
        /// made by later rebuilds.
        /// </summary>
        public void EnableAllControls(bool state)
        {
            controlsEnabled = state;
            foreach (Control editor in editors)
                editor.Enabled = state;
        }

        public bool SystemSettingModified
        {
            get
            {
                // With no record shown there is nothing to save, so the form never counts as
                // modified.
                if (editedSetting == null)
                    return false;
                return !SidekickSystemSetting.AreEqual(loadedSetting, editedSetting);
            }
        }

        /// <summary>
        /// Reads the file with the layout of the unit it belongs to. A missing file leaves the
        /// form empty and does not record the name, so SaveSystemSetting will do nothing.
        /// </summary>
        public void LoadSystemSetting(string fileName, SkPlusSystemInfo devInfo)
        {
            // Cleared first, so that a missing file or a failed read never lets a later save write
            // over the previous file.
            systemSettingFileName = null;
            SidekickSystemSetting setting = null;
            try
            {
                if (File.Exists(fileName))
                {
                    // The factory picks the record type and layout from the unit's information.
                    setting = SystemSettingFactory.Create(devInfo);
                    FileStream fsFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    setting.LoadSystemSetting(new BinaryReader(fsFile));
                    fsFile.Close();
                    systemSettingFileName = fileName;
                }
            }
            catch (Exception)
            {
                // Any read error shows an empty form, and the file name stays null.
                setting = null;
            }
            // A null record empties the table and leaves no copy to compare with.
            ShowSetting(setting);
        }

        /// <summary>
        /// Shows a record that was already read (from the device); the controls edit it in place.
        /// </summary>
        public void LoadSystemSetting(ref SidekickSystemSetting setting)
        {
            // The record did not come from a file, so SaveSystemSetting will not write it; edits
            // go into the caller's object.
            systemSettingFileName = null;
            ShowSetting(setting);
        }

        /// <summary>
        /// Writes the edited record back to the file it was loaded from.
        /// </summary>
        public void SaveSystemSetting()
        {
            try
            {
                // Commits a value still being typed.
                this.ValidateChildren();

                // Checked after ValidateChildren, so a value being typed is still committed to the
                // record even when nothing is written.
                if (systemSettingFileName == null || editedSetting == null)
                    return;

                // FileMode.Create empties an existing file before the record is written.
                FileStream writeFs = new FileStream(systemSettingFileName, FileMode.Create, FileAccess.Write);
                editedSetting.SaveSystemSetting(new BinaryWriter(writeFs));
                writeFs.Close();
                // A fresh copy, so SystemSettingModified turns false once the save has succeeded.
                loadedSetting = CopySetting(editedSetting);
            }
            catch (Exception ex)
            {
                // A failed write is only reported; loadedSetting is not replaced, so the form
                // still counts as modified.
                MessageBox.Show(ex.Message);
            }
        }

        private void frmSystemSetting_Load(object sender, EventArgs e)
        {
            InitializeStrings();
        }

        private void frmSystemSetting_VisibleChanged(object sender, EventArgs e)
        {
            // Built again on every show so that a language chosen while the form was hidden
            // appears; values changed earlier survive because the new controls read them from the
            // edited record.
            if (Visible)
                InitializeStrings();
        }

        /// <summary>
        /// Labels and choice texts come from the string table, so the rows are built again.
        /// </summary>
        private void InitializeStrings()
        {
            lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_SYSTEM_SETTINGS");
            BuildRows();
        }

        private void ShowSetting(SidekickSystemSetting setting)
        {
            if (setting != null)
            {
                // From version 6 on the optical block comes before the version 8 block; a record
                // read short gets empty ones so that a save keeps the layout of its version.
                if (setting.NVersionId >= 6 && setting.OpticalData == null)
                    setting.OpticalData = new OpticalData();
                if (setting.NVersionId >= 8 && setting.SystemSettingsV8 == null)
                    setting.SystemSettingsV8 = new SystemSettingsV8();
            }
            // Shown and edited as is, not copied, so the controls change this object.
            editedSetting = setting;
            // A separate copy, so later edits to editedSetting never reach it and AreEqual sees
            // the difference.
            loadedSetting = (setting == null) ? null : CopySetting(setting);
            BuildRows();
        }

        /// <summary>
        /// Copies by writing the record to memory and reading it back into a new record of the same
        /// version, so the copy shares no objects with the source.
        /// </summary>
        private static SidekickSystemSetting CopySetting(SidekickSystemSetting source)
        {
            MemoryStream ms = new MemoryStream();
            source.SaveSystemSetting(new BinaryWriter(ms));
            // Rewound so the reader starts at the first byte written.
            ms.Position = 0;
            SidekickSystemSetting copy = new SidekickSystemSetting(source.NVersionId);
            copy.LoadSystemSetting(new BinaryReader(ms));
            return copy;
        }

        private void BuildRows()
        {
            tlpSettings.SuspendLayout();
            // Each old control is removed and disposed, which frees its window handle before the
            // new rows are made.
            while (tlpSettings.Controls.Count > 0)
            {
                Control old = tlpSettings.Controls[0];
                tlpSettings.Controls.RemoveAt(0);
                old.Dispose();
            }
            // Row styles and count go back to zero, so AddSection and AddRow number the new rows
            // from row 0.
            tlpSettings.RowStyles.Clear();
            tlpSettings.RowCount = 0;
            editors.Clear();

            // The delegates below capture s, so each control writes into the record the rows were
            // built from.
            SidekickSystemSetting s = editedSetting;
            if (s != null)
            {
                // Version 6 or later; this decides which rows are editable and which filter and
                // termination choices are offered.
                bool sk20 = s.NVersionId >= 6;

                AddSection("IDS_SYS_SETTING");
                AddText(Str("IDS_SD_VERSION"), s.NVersionId.ToString(CultureInfo.InvariantCulture));
                // Every choice row passes the current value as a number and a delegate that casts
                // the chosen number back to the record's type.
                AddChoice("SidekickLanguage", Str("IDS_LANG"), EnumChoices(typeof(Language), null), (int)s.SidekickLanguage, true, v => s.SidekickLanguage = (Language)v);
                AddChoice("SidekickLengthUnit", Str("IDS_LEN_UNIT"), EnumChoices(typeof(LengthUnit), null), (int)s.SidekickLengthUnit, true, v => s.SidekickLengthUnit = (LengthUnit)v);
                AddChoice("SidekickTemperatureUnit", Str("IDS_TMP_UNIT"), EnumChoices(typeof(TempUnit), null), (int)s.SidekickTemperatureUnit, true, v => s.SidekickTemperatureUnit = (TempUnit)v);
                AddChoice("DBType", Str("IDS_DB_SELECT"), EnumChoices(typeof(dBUnit), null), (int)s.DBType, true, v => s.DBType = (dBUnit)v);
                AddChoice("TelcoPair", Str("IDS_TELCO_TYPE"), EnumChoices(typeof(Telco_type_pair), null), (int)s.TelcoPair, true, v => s.TelcoPair = (Telco_type_pair)v);
                AddChoice("Date_format", Str("IDS_DATE_FORMAT"), EnumChoices(typeof(DateFormat), null), (int)s.Date_format, true, v => s.Date_format = (DateFormat)v);
                AddChoice("Mains_freq", Str("IDS_MAINS_FREQ"), EnumChoices(typeof(MainsFrequency), null), (int)s.Mains_freq, true, v => s.Mains_freq = (MainsFrequency)v);
                List<Choice> fonts = new List<Choice>();
                fonts.Add(new Choice(0, Str("IDS_FONT_SMALL")));
                fonts.Add(new Choice(1, Str("IDS_FONT_LARGE")));
                // The flag is offered as two entries, 0 for small and 1 for large.
                AddChoice("IsLargeFont", Str("IDS_GRAPH_FONT"), fonts, s.IsLargeFont ? 1 : 0, true, v => s.IsLargeFont = (v == 1));
                // The range 0 to 65535 is that of ushort, so the cast in the delegate always fits.
                AddNumber("BacklightTimer", Str("IDS_BKL_TIMER"), s.BacklightTimer, 0, ushort.MaxValue, v => s.BacklightTimer = (ushort)v);
                AddNumber("IdleTimer", Str("IDS_IDLE_TIMER"), s.IdleTimer, 0, ushort.MaxValue, v => s.IdleTimer = (ushort)v);
                AddCheck("AutoDial", Str("IDS_SD_AUTO_DIAL"), s.AutoDial, v => s.AutoDial = v);
                AddChoice("Impedance", Str("IDS_CONFIG_IMPEDANCE"), EnumChoices(typeof(TestImpCode), null), (int)s.Impedance, true, v => s.Impedance = (TestImpCode)v);
                AddText(Str("IDS_SD_BACKLIGHT"), (s.BklState == BacklightState.eBacklightAuto) ? Str("IDS_BKL_AUTO") : EnumDescription.GetDescription(s.BklState));
                AddText(Str("IDS_CONTRAST"), s.Contrast.ToString(CultureInfo.InvariantCulture));
                AddText(Str("IDS_VOLUME"), s.Volume.ToString(CultureInfo.InvariantCulture));
                AddText(Str("IDS_SD_SCRIPT_NAME"), s.CurAutotestScript);

                AddSection("IDS_DIAL");
                AddText(Str("IDS_DIAL_MSG"), s.CurPhoneNumber);
                AddText(Str("IDS_DIAL_NOISE"), s.CurNoiseNumber);
                AddText(Str("IDS_DIAL_LOSS"), s.CurLossNumber);
                AddText(Str("IDS_DIAL_PI"), s.CurPINumber);

                AddSection("IDS_SD_CABLE_INFO");
                AddNumber("CableTemperature", Str("IDS_CABLE_TMP"), s.CableTemperature, int.MinValue, int.MaxValue, v => s.CableTemperature = (int)v);
                // Gauge and cable type are offered only before version 6; later records do not
                // show them.
                if (!sk20)
                {
                    AddChoice("CableGauge", Str("IDS_SD_GAUGE"), EnumChoices(typeof(WireGauge), g => StringManager.GetWireGaugeText((WireGauge)g)), (int)s.CableGauge, true, v => s.CableGauge = (WireGauge)v);
                    AddChoice("CableType", Str("IDS_CABLE_TYPE1"), EnumChoices(typeof(CableType), null), (int)s.CableType, true, v => s.CableType = (CableType)v);
                }
                AddText(Str("IDS_SD_CABLE_NAME"), s.CableName);
                // Resistivity and propagation units are shown from version 4 on.
                if (s.NVersionId >= 4)
                {
                    AddText(Str("IDS_SD_RESISTIVITY_UNIT"), EnumDescription.GetDescription(s.ResistivityUnit));
                    AddText(Str("IDS_VP") + " " + Str("IDS_UNIT"), EnumDescription.GetDescription(s.VpUnit));
                }

                // The TDR cable block is shown from version 2 on.
                if (s.NVersionId > 1)
                {
                    AddSection("IDS_SD_TDR_CABLE");
                    AddText(Str("IDS_SD_DESCRIPTION"), s.TdrCableName);
                    AddText(Str("IDS_SD_GAUGE"), s.TdrCableType);
                    AddText(Str("IDS_VP"), s.TdrCableVoP.ToString("0.000", CultureInfo.InvariantCulture));
                }

                AddImpulseNoiseRows(s.ImplNoiseParam, sk20);

                // Wideband noise settings count as changed only from version 6 on, and then only
                // the filter, termination and unit.
                WbNoiseParameterV6 wb = s.WbNoiseParam;
                AddSection("IDS_WBNOISE_SETUP");
                // For records before version 6 these three rows are shown as read-only text
                // through AddChoice's non-editable path.
                AddChoice("WbNoiseParam.Filter", Str("IDS_IMP_MEAS_FILTER"), EnumChoices(typeof(Filter), null), (int)wb.Filter, sk20, v => wb.Filter = (Filter)v);
                AddChoice("WbNoiseParam.TermMode", Str("IDS_IMP_TERM_MODE"), EnumChoices(typeof(TerminationMode), t => Utility.TerminationModeText((TerminationMode)t, false)), (int)wb.TermMode, sk20, v => wb.TermMode = (TerminationMode)v);
                AddChoice("WbNoiseParam.Unit", Str("IDS_UNIT"), EnumChoices(typeof(WbUnit), u => ((WbUnit)u == WbUnit.WbUnit_dBm) ? Str("IDS_DBM") : EnumDescription.GetDescription(u)), (int)wb.Unit, sk20, v => wb.Unit = (WbUnit)v);
                if (sk20)
                {
                    AddText(Str("IDS_SD_GAIN"), wb.Gain.ToString(CultureInfo.InvariantCulture));
                    AddText(Str("IDS_SD_AVERAGES"), wb.Averages.ToString(CultureInfo.InvariantCulture));
                    AddText(Str("IDS_SD_ATTENUATION"), wb.Attenuation.ToString(CultureInfo.InvariantCulture));
                    AddText(Str("IDS_SD_ADC_RANGE"), wb.AdcRange.ToString(CultureInfo.InvariantCulture));
                    // OpticalData is never null here, since ShowSetting fills it in for version 6
                    // and later.
                    AddOpticalRows(s.OpticalData);
                }

                // Likewise SystemSettingsV8 is filled in by ShowSetting for version 8 and later.
                if (s.NVersionId >= 8)
                    AddVersion8Rows(s.SystemSettingsV8);
            }
            tlpSettings.ResumeLayout();
        }

        /// <summary>
        /// The filter and termination choices follow the autotest script editor: version 6 on
        /// offers C, E, F, G, V9, V17, V35 with 135/100/75 ohms, older records C, E, F, G, V with
        /// 135/120/100 ohms. A new filter sets the termination that goes with it.
        /// </summary>
        private void AddImpulseNoiseRows(ImpNoiseParameter imp, bool sk20)
        {
            AddSection("IDS_IMP_NSE_SETUP_HDR");

            // Older records get V17 in the place of V, so the stored number of V still finds its
            // entry.
            FilterV2[] filters = sk20
                ? new FilterV2[] { FilterV2.Filter_C, FilterV2.Filter_E, FilterV2.Filter_F, FilterV2.Filter_G, FilterV2.Filter_V9, FilterV2.Filter_V17, FilterV2.Filter_V35 }
                : new FilterV2[] { FilterV2.Filter_C, FilterV2.Filter_E, FilterV2.Filter_F, FilterV2.Filter_G, FilterV2.Filter_V17 };
            List<Choice> filterChoices = new List<Choice>();
            foreach (FilterV2 f in filters)
            {
                // Older records store V, which reads back as V17.
                string text = (!sk20 && f == FilterV2.Filter_V17) ? EnumDescription.GetDescription(Filter.Filter_V) : EnumDescription.GetDescription(f);
                filterChoices.Add(new Choice((int)f, text));
            }

            TerminationMode[] termModes = sk20
                ? new TerminationMode[] { TerminationMode.TermMode_135_Ohms, TerminationMode.TermMode_100_Ohms, TerminationMode.TermMode_75_Ohms }
                : new TerminationMode[] { TerminationMode.TermMode_135_Ohms, TerminationMode.TermMode_120_Ohms, TerminationMode.TermMode_100_Ohms };
            List<Choice> termChoices = new List<Choice>();
            foreach (TerminationMode t in termModes)
                termChoices.Add(new Choice((int)t, Utility.TerminationModeText(t, false)));

            // Declared before the filter row so the filter's delegate can capture it; it is
            // assigned by the next AddChoice call, before any user can pick a filter.
            ComboBox cbTermMode = null;
            AddChoice("ImplNoiseParam.FilterV2", Str("IDS_IMP_MEAS_FILTER"), filterChoices, (int)imp.FilterV2, true, v =>
            {
                imp.FilterV2 = (FilterV2)v;
                // Filter C sets 600 ohms, which neither termination list holds, so SelectChoice
                // appends it as an entry showing its number; E and F set 135 ohms, every other
                // filter 100 ohms.
                if (imp.FilterV2 == FilterV2.Filter_C)
                    imp.TermMode = TerminationMode.TermMode_600_Ohms;
                else if (imp.FilterV2 == FilterV2.Filter_E || imp.FilterV2 == FilterV2.Filter_F)
                    imp.TermMode = TerminationMode.TermMode_135_Ohms;
                else
                    imp.TermMode = TerminationMode.TermMode_100_Ohms;
                // Selecting the termination also runs its own handler, which writes the same value
                // into the record again.
                SelectChoice(cbTermMode, (int)imp.TermMode);
            });
            cbTermMode = AddChoice("ImplNoiseParam.TermMode", Str("IDS_IMP_TERM_MODE"), termChoices, (int)imp.TermMode, true, v => imp.TermMode = (TerminationMode)v);
            AddChoice("ImplNoiseParam.Duration", Str("IDS_DURATION_FILTER"), EnumChoices(typeof(ImpNoiseDuration), null), (int)imp.Duration, true, v => imp.Duration = (ImpNoiseDuration)v);
            AddText(Str("IDS_DISPLAY_MODE"), (imp.DisplayMode == ImpDisplayMode.ImpDisplay_Count) ? Str("IDS_IMP_COUNT") : EnumDescription.GetDescription(imp.DisplayMode));
            AddNumber("ImplNoiseParam.TestTime", Str("IDS_IMP_TEST_TIME"), imp.TestTime, 0, ushort.MaxValue, v => imp.TestTime = (ushort)v);
            string[] thresholdKeys = { "IDS_IMP_THRESH_1", "IDS_IMP_THRESH_2", "IDS_IMP_THRESH_3" };
            for (int i = 0; i < thresholdKeys.Length; i++)
            {
                // A copy of the loop counter, so each delegate writes its own threshold; capturing
                // i itself would give every delegate the value 3 after the loop.
                int index = i;
                // The range is that of short, so the cast in the delegate always fits.
                AddNumber("ImplNoiseParam.CntThreshold" + i, Str(thresholdKeys[i]), imp.CntThreshold[i], short.MinValue, short.MaxValue, v => imp.CntThreshold[index] = (short)v);
            }
            AddChoice("ImplNoiseParam.DeadTime", Str("IDS_IMP_BLANKING"), EnumChoices(typeof(ImpBlankingTime), null), (int)imp.DeadTime, true, v => imp.DeadTime = (ImpBlankingTime)v);
        }

        private void AddOpticalRows(OpticalData optical)
        {
            string displayUnit;
            // Three units get texts from the string table; any other value falls back to the
            // enum's description.
            switch (optical.DisplayUnit)
            {
                case OpticalData.OpticalDisplayUnit.OpticaldBm: displayUnit = Str("IDS_DBM"); break;
                case OpticalData.OpticalDisplayUnit.OpticaldB: displayUnit = Str("IDS_DB"); break;
                case OpticalData.OpticalDisplayUnit.OpticalmW: displayUnit = Str("IDS_MILLIWATT"); break;
                default: displayUnit = EnumDescription.GetDescription(optical.DisplayUnit); break;
            }

            AddSection("IDS_OPTICAL_METER");
            AddText(Str("IDS_WAVELENGTH"), optical.MeterWavelength.ToString(CultureInfo.InvariantCulture));
            AddText(Str("IDS_POWER_RANGE"), EnumDescription.GetDescription(optical.PowerRangeUnit));
            AddText(Str("IDS_UNIT"), displayUnit);

            AddSection("IDS_OPTICAL_SOURCE");
            AddText(Str("IDS_WAVELENGTH"), optical.SourceWaveLength.ToString(CultureInfo.InvariantCulture));
            AddText(Str("IDS_MODULATION"), optical.SourceModulation.ToString(CultureInfo.InvariantCulture));
            AddText(Str("IDS_POWER_LEVEL"), optical.SourceLevel.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The byte-sized range and unit settings are offered in the order the device lists them.
        /// </summary>
        private void AddVersion8Rows(SystemSettingsV8 v8)
        {
            AddSection("IDS_LEN_MODE");
            // The stored value is a byte but the choices come from the LengthUnit enum; the
            // delegate casts the picked number back to byte.
            AddChoice("SystemSettingsV8.LengthUnit", Str("IDS_LEN_UNIT"), EnumChoices(typeof(LengthUnit), null), v8.LengthUnit, true, v => v8.LengthUnit = (byte)v);
            AddFloat("SystemSettingsV8.LengthMutualCap", Str("IDS_MUTUAL_CAPACITANCE"), v8.LengthMutualCap, v => v8.LengthMutualCap = v);
            AddFloat("SystemSettingsV8.LengthGroundedCap", Str("IDS_GROUNDED_CAPACITANCE"), v8.LengthGroundedCap, v => v8.LengthGroundedCap = v);

            AddSection("IDS_RFL_SETUP");
            // KeyChoices numbers its entries by position, so the first key stands for 0, the
            // second for 1 and so on.
            AddChoice("SystemSettingsV8.RflUnit", Str("IDS_UNIT"), KeyChoices("IDS_RFL_UNIT_O", "IDS_RFL_UNIT_FT", "IDS_RFL_UNIT_MT"), v8.RflUnit, true, v => v8.RflUnit = (byte)v);
            AddChoice("SystemSettingsV8.LeakageRxRange", Str("IDS_LEAKAGE_RX_RANGE"), KeyChoices("IDS_RES_RANGE_RX1", "IDS_RES_RANGE_RX1K", "IDS_RES_RANGE_RX10K", "IDS_RES_RANGE_RX100K"), v8.LeakageRxRange, true, v => v8.LeakageRxRange = (byte)v);

            ToneConfiguration tones = v8.TonesConfig;
            AddSection("IDS_TONES");
            AddChoice("TonesConfig.ToneType", Str("IDS_TONE_TYPE"), EnumChoices(typeof(ToneConfiguration.ToneTypes), t =>
            {
                switch ((ToneConfiguration.ToneTypes)t)
                {
                    case ToneConfiguration.ToneTypes.TN_METALLIC: return Str("IDS_TONETYPE_METALLIC");
                    case ToneConfiguration.ToneTypes.TN_SIMPLEX: return Str("IDS_TONETYPE_SIMPLEX");
                    case ToneConfiguration.ToneTypes.TN_GROUNDED_TIP: return Str("IDS_TONETYPE_GT");
                    case ToneConfiguration.ToneTypes.TN_GROUNDED_RING: return Str("IDS_TONETYPE_GR");
                    // Every tone type not listed above gets this text.
                    default: return Str("IDS_TONETYPE_LREF");
                }
            }), (int)tones.ToneType, true, v => tones.ToneType = (ToneConfiguration.ToneTypes)v);
            // The range is that of uint, so the cast in the delegate always fits.
            AddNumber("TonesConfig.ToneImpedanceOhm", Str("IDS_IMPEDANCE"), tones.ToneImpedanceOhm, 0, uint.MaxValue, v => tones.ToneImpedanceOhm = (uint)v);
            AddNumber("TonesConfig.ToneFrequencyHz", Str("IDS_FREQUENCY"), tones.ToneFrequencyHz, int.MinValue, int.MaxValue, v => tones.ToneFrequencyHz = (int)v);
            AddNumber("TonesConfig.ToneLeveldBm", Str("IDS_TONE_LEVEL"), tones.ToneLeveldBm, int.MinValue, int.MaxValue, v => tones.ToneLeveldBm = (int)v);
            AddCheck("TonesConfig.ToneModulation", Str("IDS_TONE_MOD_ON"), tones.ToneModulation, v => tones.ToneModulation = v);
        }

        /// <summary>
        /// A label from the string table, without the trailing colon some device labels carry.
        /// </summary>
        private static string Str(string key)
        {
            // Trimmed again after the colon is cut, so "Unit :" gives "Unit" and not "Unit ".
            return StringManager.GetString(key).Trim().TrimEnd(':', '_').Trim();
        }

        private static List<Choice> EnumChoices(Type enumType, Func<Enum, string> text)
        {
            List<Choice> choices = new List<Choice>();
            // Entries follow Enum.GetValues, in order of their numbers; the number stored is the
            // enum's underlying value, and the text function, when given, replaces the
            // description.
            foreach (Enum value in Enum.GetValues(enumType))
                choices.Add(new Choice(Convert.ToInt32(value), (text == null) ? EnumDescription.GetDescription(value) : text(value)));
            return choices;
        }

        private static List<Choice> KeyChoices(params string[] keys)
        {
            List<Choice> choices = new List<Choice>();
            // The value of each entry is its position in keys.
            for (int i = 0; i < keys.Length; i++)
                choices.Add(new Choice(i, Str(keys[i])));
            return choices;
        }

        /// <summary>
        /// Selects the value; a value that is not among the choices is added as a plain number,
        /// so that an unknown stored value is shown and kept.
        /// </summary>
        private static void SelectChoice(ComboBox cb, int value)
        {
            // Every item is a Choice, since only Choice objects are ever added.
            foreach (Choice choice in cb.Items)
            {
                if (choice.Value == value)
                {
                    cb.SelectedItem = choice;
                    return;
                }
            }
            // Items.Add returns the new entry's index, which is selected at once.
            cb.SelectedIndex = cb.Items.Add(new Choice(value, value.ToString(CultureInfo.InvariantCulture)));
        }

        private void AddSection(string key)
        {
            Label lbl = new Label();
            lbl.Text = Str(key);
            lbl.AutoSize = true;
            lbl.Font = new Font(this.Font, FontStyle.Bold);
            lbl.Margin = new Padding(3, 12, 3, 3);
            // The post-increment gives the new row's index and grows the count by one in the same
            // step.
            int row = tlpSettings.RowCount++;
            tlpSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpSettings.Controls.Add(lbl, 0, row);
            // A section title spans both columns.
            tlpSettings.SetColumnSpan(lbl, 2);
        }

        private void AddRow(string text, Control editor, bool editable)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.AutoSize = true;
            lbl.Anchor = AnchorStyles.Left;
            lbl.Margin = new Padding(15, 3, 10, 3);
            int row = tlpSettings.RowCount++;
            tlpSettings.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpSettings.Controls.Add(lbl, 0, row);
            tlpSettings.Controls.Add(editor, 1, row);
            if (editable)
            {
                editors.Add(editor);
                // A new editor takes the state last set by EnableAllControls.
                editor.Enabled = controlsEnabled;
            }
        }

        private void AddText(string text, string value)
        {
            TextBox tb = new TextBox();
            tb.Text = value;
            tb.Width = 200;
            tb.ReadOnly = true;
            tb.TabStop = false;
            AddRow(text, tb, false);
        }

        private ComboBox AddChoice(string name, string text, List<Choice> choices, int value, bool editable, Action<int> apply)
        {
            ComboBox cb = new ComboBox();
            cb.Name = name;
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.Width = 200;
            cb.Items.AddRange(choices.ToArray());
            SelectChoice(cb, value);
            // A row that may not be edited is shown as text holding the selected entry's text; the
            // combo box is disposed and null returned, so callers get a control only for editable
            // rows.
            if (!editable)
            {
                // Shown like the other settings that are not edited here.
                AddText(text, cb.SelectedItem.ToString());
                cb.Dispose();
                return null;
            }
            // The handler is added after the first selection, so building the rows never writes
            // into the record.
            cb.SelectedIndexChanged += delegate
            {
                // SelectedItem can be null while the list changes, and then nothing is written.
                if (cb.SelectedItem != null)
                    apply(((Choice)cb.SelectedItem).Value);
            };
            AddRow(text, cb, true);
            return cb;
        }

        private void AddNumber(string name, string text, decimal value, decimal min, decimal max, Action<decimal> apply)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Name = name;
            nud.Width = 120;
            nud.Minimum = min;
            nud.Maximum = max;
            // Value is set after Minimum and Maximum; set first, it would be checked against the
            // default range of 0 to 100 and a value such as 500 would throw.
            nud.Value = value;
            // Added after Value, so the starting value is not written back into the record.
            nud.ValueChanged += delegate { apply(nud.Value); };
            AddRow(text, nud, true);
        }

        private void AddCheck(string name, string text, bool value, Action<bool> apply)
        {
            CheckBox chk = new CheckBox();
            chk.Name = name;
            chk.AutoSize = true;
            chk.Checked = value;
            // Added after Checked, so the starting state is not written back into the record.
            chk.CheckedChanged += delegate { apply(chk.Checked); };
            AddRow(text, chk, true);
        }

        /// <summary>
        /// Decimal numbers are shown and read with a point, whatever the locale; a comma is taken
        /// as a point. Text that is not a number is put back to the last value on leaving.
        /// </summary>
        private void AddFloat(string name, string text, float value, Action<float> apply)
        {
            // The last value that parsed; both handlers below capture and share it.
            float current = value;
            TextBox tb = new TextBox();
            tb.Name = name;
            tb.Width = 120;
            // The round-trip format gives text that parses back to the same float.
            tb.Text = current.ToString("R", CultureInfo.InvariantCulture);
            tb.TextChanged += delegate
            {
                float f;
                // Example: "1,5" becomes "1.5" and stores 1.5; text that does not parse leaves the
                // record and current as they were.
                if (float.TryParse(tb.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                {
                    current = f;
                    apply(f);
                }
            };
            // On leaving the box, and when SaveSystemSetting calls ValidateChildren, the text is
            // replaced by the last parsed value, so "1,5" is shown again as "1.5".
            tb.Validating += delegate { tb.Text = current.ToString("R", CultureInfo.InvariantCulture); };
            AddRow(text, tb, true);
        }
    }
}
