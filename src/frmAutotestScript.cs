/*
 * Shows one autotest configuration as a fixed table of test rows and moves its values between that
 * table and an AutoTestConfig object. The constructor builds every row once with default limits
 * and stores each row's index in a field; PopulateFields copies a loaded config into the cells,
 * UpdateConfiguration reads the cells back into the same object, and SaveConfig writes that object
 * to a .spcv file. LoadScript must supply the config before any of these, and each time the form
 * becomes visible the cells are refilled from it. Lengths are kept in feet in the config and shown
 * in the default length unit.
 */
using System.IO;

namespace FentaTra
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using FentaTra.SKDevices;

    /// <summary>
    /// Hosted form with no border or control box. The row-index fields below are the only link
    /// between a grid row and a config property, so adding a test means adding a row in
    /// InitializeRows, a caption in InitializeStrings, and matching lines in PopulateFields and
    /// UpdateConfiguration.
    /// </summary>
    public class frmAutotestScript : Form
    {
        #region Constants
        /// <summary>
        /// Column positions inside dgvScript, matching the order in which InitializeComponent adds
        /// TestSelect, TestName, TestPair, MinValues and MaxValues. InitializeRows passes the same
        /// positions as the literals 0, 3 and 4, so reordering the columns means changing both
        /// places.
        /// </summary>
        private const int CheckBoxColumn = 0;
        private const int TextColumn = 1;
        private const int PairColumn = 2;
        private const int MinimumColumn = 3;
        private const int MaximumColumn = 4;
        #endregion

        #region Controls
        /// <summary>
        /// Designer component container; the shown code never assigns it, so the check in Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblAcDcMsg;
        private System.Windows.Forms.Label lblScriptName;
        private System.Windows.Forms.GroupBox gpLine1;
        private System.Windows.Forms.DataGridView dgvScript;
        private System.Windows.Forms.Label lblDateVal;
        private System.Windows.Forms.Label lblHdr;
        private System.Windows.Forms.Label lblNameTxt;
        private System.Windows.Forms.Label lblDateTxt;
        private System.Windows.Forms.Label lblVersionVal;
        private System.Windows.Forms.Label lblVersionTxt;
        private System.Windows.Forms.Label lblInactiveVal;
        private System.Windows.Forms.Label lblInactiveTxt;
        private System.Windows.Forms.Panel panel1;
        #endregion

        #region Variables

        /// <summary>
        /// Treats a script as user-made when its name starts with the "usr" prefix that
        /// SaveConfigAs adds for callers without a verified password, or when the name is exactly
        /// "CustomScript". Returns false before any config has been loaded and when the name is
        /// null, so callers need no null checks of their own.
        /// </summary>
        public bool IsUserScript()
        {
            if (atConfig == null) return false;
            if (atConfig.ScriptName == null) return false;
            if (atConfig.ScriptName.StartsWith("usr")) return true;
            if (atConfig.ScriptName == "CustomScript") return true;

            return false;
        }

        /// <summary>
        /// Each field holds the row index that Rows.Add returned in InitializeRows, and every later
        /// read or write of a cell goes through these. The grid starts empty and rows are added in
        /// a fixed order, so acTRIndex is 0 and the rest follow the order of the Add calls, not the
        /// order declared here (the TR hazard row is row 1). If InitializeRows stops early, fields
        /// for rows never added stay 0 and point at the first row.
        /// </summary>
        private int acTRHazardIndex;
        private int acTGHazardIndex;
        private int acRGHazardIndex;
        private int acTRIndex;
        private int acTGIndex;
        private int acRGIndex;
        private int dcTRIndex;
        private int dcTGIndex;
        private int dcRGIndex;
        private int stressIndex;
        private int lkgTRIndex;
        private int lkgTGIndex;
        private int lkgRGIndex;
        private int resTRIndex;
        private int resTGIndex;
        private int resRGIndex;
        private int curTRIndex;
        private int curTGIndex;
        private int curRGIndex;
        private int lenTRPassIndex;
        private int lenTGPassIndex;
        private int lenRGPassIndex;
        private int lenTRMarginalIndex;
        private int lenTGMarginalIndex;
        private int lenRGMarginalIndex;
        private int capIndex;
        private int lcIndex;
        private int cklLossIndex;
        private int piIndex;
        private int piMarginalIndex;
        private int noiseIndex;
        private int noiseMarginalIndex;
        private int longBalIndex;
        private int longBalMarginalIndex;
        private int impNoiseThreshIndex;
        private int impNoiseThreshMarginalIndex;
        private int impNoisePassIndex;
        private int impNoisePassMarginalIndex;
        private int impNoiseDurationIndex;
        private int impNoiseFilterIndex;
        private int impNoiseTermModeIndex;
        private int impNoiseBlankingTimeIndex;
        private int piFilterIndex;
        private int piTermModeIndex;
        private int noiseFilterIndex;
        private int noiseTermModeIndex;
        private int tdrShortIndex;
        private int tdrLongIndex;
        private int bridgeTapIndex;
        /// <summary>
        /// Set by cell edits and by the click-to-cycle cells, cleared when PopulateFields finishes
        /// and after a successful SaveConfig. UpdateConfiguration uses it to decide whether an open
        /// cell edit must be committed first; callers read and reset it through ConfigModified.
        /// </summary>
        private bool dataModified = false;
        /// <summary>
        /// The configuration shown in the grid. It stays null until LoadScript runs; the load
        /// methods replace it, and UpdateConfiguration writes straight into whatever instance it
        /// refers to.
        /// </summary>
        private AutoTestConfig atConfig = null;
        /// <summary>
        /// Directory of the file given to LoadScript(string). SaveConfig writes SK15 and SK20
        /// scripts back into it; while it is null those scripts go to the configuration directory
        /// instead. LoadScript(ref) leaves it untouched.
        /// </summary>
        private string filePath = null;

        /// <summary>
        /// Grid columns created by InitializeComponent; the rest of the code addresses them by the
        /// column constants rather than through these fields.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn TestSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn TestName;
        private System.Windows.Forms.DataGridViewTextBoxColumn TestPair;
        private System.Windows.Forms.DataGridViewTextBoxColumn MinValues;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxValues;
        private LengthUnit lUnit;
        /// <summary>
        /// Length-unit text the grid was last filled in, taken from SidekickDesktopSettings in
        /// InitializeRows and again in PopulateFields. UpdateConfiguration compares the current
        /// default unit against it to tell whether the user switched units after the length cells
        /// were filled.
        /// </summary>
        private string lUnitString = "Ft";
        #endregion

        /// <summary>
        /// Creates the controls first, because InitializeRows adds rows to the grid that
        /// InitializeComponent builds. TopLevel false lets a parent place this form inside another
        /// control, and Dock Fill makes it take that control's whole area. Rows are built only
        /// here; later loads only overwrite cell values.
        /// </summary>
        public frmAutotestScript()
        {
            this.InitializeComponent();
            this.TopLevel = false;
            this.Dock = DockStyle.Fill;

            this.InitializeRows();
        }

        /// <summary>
        /// Refreshes all fixed labels and row captions when the form first loads; PopulateFields
        /// calls the same method again on each fill.
        /// </summary>
        private void frmAutotestScript_Load(object sender, EventArgs e)
        {
            this.InitializeStrings();
        }

        /// <summary>
        /// Blocks editing of one cell; the whole grid can still be made read-only through the
        /// ReadOnly property.
        /// </summary>
        private void SetCellReadOnly(int row, int col)
        {
            this.dgvScript.Rows[row].Cells[col].ReadOnly = true;
        }

        /// <summary>
        /// Adds every row in display order with its default limits and locks the cells a test does
        /// not use. Within each group only the first row carries the test name; follow-up rows hold
        /// the pair label from GetTelcoPairStr, a hazard or marginal label, or a setting name. If
        /// any call in the try block throws, the empty catch stops the building there and the later
        /// rows are never added.
        /// </summary>
        private void InitializeRows()
        {
            this.lUnit = SidekickDesktopSettings.DefaultLengthUnit;
            this.lUnitString = SidekickDesktopSettings.GetDefaultLengthUnit();
            try
            {
                // Each object array fills the columns in order: select flag, test name, pair
                // label, minimum, maximum. AC voltage uses only a maximum, 5 for each pair by
                // default.
                this.acTRIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), "", "5" });
                // The hazard row after each AC pair row carries a second maximum (50 by default)
                // for the same pair; PopulateFields and UpdateConfiguration map it to the
                // AC_Hazard property of that pair.
                this.acTRHazardIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_SCRIPT_HAZARD"), "", "50" });
                this.acTGIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetTelcoPairStr("IDS_TG"), "", "5" });
                this.acTGHazardIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_SCRIPT_HAZARD"), "", "50" });
                this.acRGIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetTelcoPairStr("IDS_RG"), "", "5" });
                this.acRGHazardIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_SCRIPT_HAZARD"), "", "50" });

                // Cannot edit
                this.SetCellReadOnly(this.acTRIndex, 3);
                // Locking column 3 keeps the minimum blank for all six AC rows, so only their
                // maximum is ever read back.
                this.SetCellReadOnly(this.acTRHazardIndex, 3);
                this.SetCellReadOnly(this.acTGIndex, 3);
                this.SetCellReadOnly(this.acTGHazardIndex, 3);
                this.SetCellReadOnly(this.acRGIndex, 3);
                this.SetCellReadOnly(this.acRGHazardIndex, 3);

                // CheckBox cannot be edited
                this.SetCellReadOnly(this.acTRIndex, 0);
                
                // DC voltage rows take a range: TR defaults to -0.5 through 0.5. The TG and RG
                // rows start unchecked with a single space as name, and their defaults (minimum
                // 50, maximum 5) are overwritten by PopulateFields once a config is loaded.
                this.dcTRIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), "-0.5", "0.5" });
                this.dcTGIndex = this.dgvScript.Rows.Add(new object[] { false, " ", StringManager.GetTelcoPairStr("IDS_TG"), "50", "5" });
                this.dcRGIndex = this.dgvScript.Rows.Add(new object[] { false, " ", StringManager.GetTelcoPairStr("IDS_RG"), "50", "5" });

                // Cannot edit
                this.SetCellReadOnly(this.dcTRIndex, 0);
                // Only values matter for DC; UpdateConfiguration reads no select flag for any DC
                // row.
                this.SetCellReadOnly(this.dcTGIndex, 0);
                this.SetCellReadOnly(this.dcRGIndex, 0);

                // Shaded background marks the DC group. From here on groups alternate between this
                // shade and the default: leakage, current, capacitance balance, loss, noise,
                // impulse noise and the second TDR row are shaded, the groups between them are
                // not.
                this.dgvScript.Rows[this.dcTRIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.dcTGIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.dcRGIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;

                // Stress has only a maximum (default 20); its minimum cell is locked.
                this.stressIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_STRESS"), "", "", "20" });
                this.SetCellReadOnly(this.stressIndex, 3);
                // Leakage in megohms uses only a minimum, default 10 per pair, with the maximum
                // locked. The TG and RG select cells are locked and hidden, so the TR row's check
                // box decides for all three pairs.
                this.lkgTRIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_AT_LKG") + " (MΩ)", StringManager.GetTelcoPairStr("IDS_TR"), "10", "" });
                this.SetCellReadOnly(this.lkgTRIndex, 4);
                this.lkgTGIndex = this.dgvScript.Rows.Add(new object[] { false, "", StringManager.GetTelcoPairStr("IDS_TG"), "10", "" });
                this.SetCellReadOnly(this.lkgTGIndex, 4);
                this.SetCellReadOnly(this.lkgTGIndex, 0);
                this.lkgRGIndex = this.dgvScript.Rows.Add(new object[] { false, "", StringManager.GetTelcoPairStr("IDS_RG"), "10", "" });
                this.SetCellReadOnly(this.lkgRGIndex, 4);
                this.SetCellReadOnly(this.lkgRGIndex, 0);

                this.dgvScript.Rows[this.lkgTRIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.lkgTGIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.lkgRGIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;

                // Resistance follows the leakage layout: minimum only, default 10 megohms per
                // pair, one check box on the TR row.
                this.resTRIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_RESISTANCE") + " (MΩ)", StringManager.GetTelcoPairStr("IDS_TR"), "10", "" });
                this.SetCellReadOnly(this.resTRIndex, 4);
                this.resTGIndex = this.dgvScript.Rows.Add(new object[] { false, "", StringManager.GetTelcoPairStr("IDS_TG"), "10", "" });
                this.SetCellReadOnly(this.resTGIndex, 4);
                this.SetCellReadOnly(this.resTGIndex, 0);
                this.resRGIndex = this.dgvScript.Rows.Add(new object[] { false, "", StringManager.GetTelcoPairStr("IDS_RG"), "10", "" });
                this.SetCellReadOnly(this.resRGIndex, 4);
                this.SetCellReadOnly(this.resRGIndex, 0);

                // Current rows keep both limits editable, -0.2 to 0.2 by default for every pair.
                this.curTRIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TR"), "-0.2", "0.2" });
                this.curTGIndex = this.dgvScript.Rows.Add(new object[] { false, "", StringManager.GetTelcoPairStr("IDS_TG"), "-0.2", "0.2" });
                this.curRGIndex = this.dgvScript.Rows.Add(new object[] { false, "", StringManager.GetTelcoPairStr("IDS_RG"), "-0.2", "0.2" });

                // Cannot edit
                this.SetCellReadOnly(this.curTGIndex, 0);
                this.SetCellReadOnly(this.curRGIndex, 0);

                this.dgvScript.Rows[this.curTRIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.curTGIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.curRGIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;

                // Length limits are a maximum per pair, each followed by a marginal row. The
                // default of 200000 feet goes through ConvertFromLength with LengthUnit.Ft, and
                // the "#" format prints it without decimals, rounding to the nearest whole number
                // (1234.6 shows as 1235). Only the TR pass row's check box stays editable.
                this.lenTRPassIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_AT_LEN") +" (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TR"), "", SidekickDesktopSettings.ConvertFromLength((double)200000, LengthUnit.Ft).ToString("#") });
                this.SetCellReadOnly(this.lenTRPassIndex, 3);
                this.lenTRMarginalIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_MARGINAL"), "", SidekickDesktopSettings.ConvertFromLength((double)200000, LengthUnit.Ft).ToString("#") });
                this.SetCellReadOnly(this.lenTRMarginalIndex, 3);
                this.SetCellReadOnly(this.lenTRMarginalIndex, 0);
                this.lenTGPassIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetTelcoPairStr("IDS_TG"), "", SidekickDesktopSettings.ConvertFromLength((double)200000, LengthUnit.Ft).ToString("#") });
                this.SetCellReadOnly(this.lenTGPassIndex, 3);
                this.SetCellReadOnly(this.lenTGPassIndex, 0);
                this.lenTGMarginalIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_MARGINAL"), "", SidekickDesktopSettings.ConvertFromLength((double)200000, LengthUnit.Ft).ToString("#") });
                this.SetCellReadOnly(this.lenTGMarginalIndex, 3);
                this.SetCellReadOnly(this.lenTGMarginalIndex, 0);
                this.lenRGPassIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetTelcoPairStr("IDS_RG"), "", SidekickDesktopSettings.ConvertFromLength((double)200000, LengthUnit.Ft).ToString("#") });
                this.SetCellReadOnly(this.lenRGPassIndex, 3);
                this.SetCellReadOnly(this.lenRGPassIndex, 0);
                this.lenRGMarginalIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_MARGINAL"), "", SidekickDesktopSettings.ConvertFromLength((double)200000, LengthUnit.Ft).ToString("#") });
                this.SetCellReadOnly(this.lenRGMarginalIndex, 3);
                this.SetCellReadOnly(this.lenRGMarginalIndex, 0);
                // Capacitance balance uses a minimum, default 95, which CellEndEdit keeps within 0
                // to 100. Its check box is tied to the length check box by CellContentClick.
                this.capIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_CAPBAL"), "", "95", "" });
                this.SetCellReadOnly(this.capIndex, 4);
                this.dgvScript.Rows[this.capIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;

                // Load coil uses only a maximum, default 0; CellEndEdit refuses negative values
                // for it.
                this.lcIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_AT_LC"), "", "", "0" });
                this.SetCellReadOnly(this.lcIndex, 3);
                // Loss uses only a minimum, default -10, with the maximum locked; negative values
                // are allowed here.
                this.cklLossIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_LOSS"), "", "-10", "" });
                this.SetCellReadOnly(this.cklLossIndex, 4);
                this.dgvScript.Rows[this.cklLossIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;

                // Power influence has a good limit (80) and a marginal limit (90), followed by
                // filter and termination rows. Those two rows are locked in every column and
                // CellClick does not cycle them, so their values change only through
                // PopulateFields.
                this.piIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_PI"), StringManager.GetString("IDS_GOOD_TXT"), "", "80" });
                this.SetCellReadOnly(this.piIndex, 3);
                this.piMarginalIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_MARGINAL"), "", "90" });
                this.SetCellReadOnly(this.piMarginalIndex, 3);
                this.SetCellReadOnly(this.piMarginalIndex, 0);
                // The filter cell holds the enum's description text rather than a number;
                // GetConvertedFilter and GetConvertedFilterV2 turn that text back into a value
                // when saving.
                this.piFilterIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_IMP_FILTER"), "", "", EnumDescription.GetDescription(Filter.Filter_C) });
                this.SetCellReadOnly(this.piFilterIndex, 3);
                this.SetCellReadOnly(this.piFilterIndex, 4);
                this.SetCellReadOnly(this.piFilterIndex, 0);
                this.piTermModeIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"), "", "", Utility.TerminationModeText(TerminationMode.TermMode_600_Ohms, false) });
                this.SetCellReadOnly(this.piTermModeIndex, 3);
                this.SetCellReadOnly(this.piTermModeIndex, 4);
                this.SetCellReadOnly(this.piTermModeIndex, 0);

                // Noise repeats the power influence layout with good and marginal limits of 20 and
                // 30, Filter_C and TermMode_600_Ohms.
                this.noiseIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_NOISE"), StringManager.GetString("IDS_GOOD_TXT"), "", "20" });
                this.SetCellReadOnly(this.noiseIndex, 3);
                this.noiseMarginalIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_MARGINAL"), "", "30" });
                this.SetCellReadOnly(this.noiseMarginalIndex, 3);
                this.SetCellReadOnly(this.noiseMarginalIndex, 0);
                this.noiseFilterIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_IMP_FILTER"), "", "", EnumDescription.GetDescription(Filter.Filter_C) });
                this.SetCellReadOnly(this.noiseFilterIndex, 3);
                this.SetCellReadOnly(this.noiseFilterIndex, 4);
                this.SetCellReadOnly(this.noiseFilterIndex, 0);
                this.noiseTermModeIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"), "", "", Utility.TerminationModeText(TerminationMode.TermMode_600_Ohms, false) });
                this.SetCellReadOnly(this.noiseTermModeIndex, 3);
                this.SetCellReadOnly(this.noiseTermModeIndex, 4);
                this.SetCellReadOnly(this.noiseTermModeIndex, 0);
                this.dgvScript.Rows[this.noiseIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.noiseMarginalIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.noiseFilterIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.noiseTermModeIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;

                // The longBal group has a good limit of 60 and a marginal limit of 50, both
                // entered as maxima.
                this.longBalIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_LONGBAL"), StringManager.GetString("IDS_GOOD_TXT"), "", "60" });
                this.SetCellReadOnly(this.longBalIndex, 3);
                this.longBalMarginalIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_MARGINAL"), "", "50" });
                this.SetCellReadOnly(this.longBalMarginalIndex, 3);
                this.SetCellReadOnly(this.longBalMarginalIndex, 0);

                // Impulse noise takes threshold limits (-47 good, -50 marginal), impulse count
                // limits (1 and 5), a duration of 5, and filter, termination and blanking
                // settings. The three setting rows are locked against typing; CellClick cycles
                // their values instead. Only the threshold row's check box is editable and shown.
                this.impNoiseThreshIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_IMP_NSE_ABBR"), StringManager.GetString("IDS_GOOD_TXT"), "", "-47" });
                this.SetCellReadOnly(this.impNoiseThreshIndex, 3);
                this.impNoiseThreshMarginalIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_MARGINAL"), "", "-50" });
                this.SetCellReadOnly(this.impNoiseThreshMarginalIndex, 3);
                this.SetCellReadOnly(this.impNoiseThreshMarginalIndex, 0);
                this.impNoisePassIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_IMPULSES"), StringManager.GetString("IDS_GOOD_TXT"), "", "1" });
                this.SetCellReadOnly(this.impNoisePassIndex, 3);
                this.SetCellReadOnly(this.impNoisePassIndex, 0);
                this.impNoisePassMarginalIndex = this.dgvScript.Rows.Add(new object[] { true, "", StringManager.GetString("IDS_MARGINAL"), "", "5" });
                this.SetCellReadOnly(this.impNoisePassMarginalIndex, 3);
                this.SetCellReadOnly(this.impNoisePassMarginalIndex, 0);
                // The duration must stay above zero after truncation to a whole number;
                // CellEndEdit enforces it.
                this.impNoiseDurationIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_IMP_TIME"), "", "", "5" });
                this.SetCellReadOnly(this.impNoiseDurationIndex, 3);
                this.SetCellReadOnly(this.impNoiseDurationIndex, 0);
                // Impulse noise starts with Filter_V and TermMode_100_Ohms, the same pair the
                // older-version cycle in CellClick gives to Filter_V.
                this.impNoiseFilterIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_IMP_FILTER"), "", "", EnumDescription.GetDescription(Filter.Filter_V) });
                this.SetCellReadOnly(this.impNoiseFilterIndex, 3);
                this.SetCellReadOnly(this.impNoiseFilterIndex, 4);
                this.SetCellReadOnly(this.impNoiseFilterIndex, 0);
                this.impNoiseTermModeIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"), "", "", Utility.TerminationModeText(TerminationMode.TermMode_100_Ohms, false) });
                this.SetCellReadOnly(this.impNoiseTermModeIndex, 3);
                this.SetCellReadOnly(this.impNoiseTermModeIndex, 4);
                this.SetCellReadOnly(this.impNoiseTermModeIndex, 0);
                // Blanking time starts at ImpBlanking_125ms, the first step of the three-step
                // cycle in CellClick.
                this.impNoiseBlankingTimeIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_SCRIPT_IMP_BLANKTIME"), "", "", EnumDescription.GetDescription(ImpBlankingTime.ImpBlanking_125ms) });
                this.SetCellReadOnly(this.impNoiseBlankingTimeIndex, 3);
                this.SetCellReadOnly(this.impNoiseBlankingTimeIndex, 4);
                this.SetCellReadOnly(this.impNoiseBlankingTimeIndex, 0);
                this.dgvScript.Rows[this.impNoiseThreshIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.impNoiseThreshMarginalIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.impNoisePassIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.impNoisePassMarginalIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.impNoiseDurationIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.impNoiseFilterIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.impNoiseTermModeIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                this.dgvScript.Rows[this.impNoiseBlankingTimeIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;

                // Two TDR rows with the same caption hold separate maximum distances, 300 and 3000
                // feet before conversion, each with its own check box.
                this.tdrShortIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_TDR") +" (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", "", "", SidekickDesktopSettings.ConvertFromLength((double)300, LengthUnit.Ft).ToString("#") });
                this.SetCellReadOnly(this.tdrShortIndex, 3);
                this.tdrLongIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_TDR") +" (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", "", "", SidekickDesktopSettings.ConvertFromLength((double)3000, LengthUnit.Ft).ToString("#") });
                this.SetCellReadOnly(this.tdrLongIndex, 3);
                this.dgvScript.Rows[this.tdrLongIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;

                // Bridge tap keeps a value of 1 with both limit cells locked, so only a loaded
                // config can change it.
                this.bridgeTapIndex = this.dgvScript.Rows.Add(new object[] { true, StringManager.GetString("IDS_BRIDGE_TAP"), "", "", "1" });
                this.SetCellReadOnly(this.bridgeTapIndex, 3);
                this.SetCellReadOnly(this.bridgeTapIndex, 4);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Validates a typed value once editing ends. Check-box cells are skipped; any other cell
        /// must parse as a float, and three row rules apply on top: the impulse duration must be
        /// above zero after truncation, length-type counts and distances must not be negative, and
        /// capacitance balance must lie between 0 and 100. A refused value is replaced by the float
        /// CellBeginEdit saved, and a message names the rule.
        /// </summary>
        private void dgvScript_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex != CheckBoxColumn)
                {
                    // A null cell value makes ToString throw; the outer catch swallows it, so no
                    // message appears and the cell is not restored.
                    string sValue = this.dgvScript.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    try
                    {
                        // Conversion follows the current culture, so "1.5" and "1,5" are read
                        // differently depending on system settings; text that does not parse lands
                        // in the inner catch.
                        float fData = Convert.ToSingle(sValue);
                        // Truncation matters here: 0.9 becomes 0 and is refused, while 1.9 becomes
                        // 1 and stays in the cell as typed.
                        if (e.RowIndex == this.impNoiseDurationIndex && ((int)fData) <= 0)
                        {
                            this.dgvScript.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.fOrgVal;
                            System.Windows.Forms.MessageBox.Show(StringManager.GetString("IDS_SD_MIN_DURATION"));
                        }

                        // Leakage, resistance, length, load coil, TDR and bridge tap values must
                        // not be negative; zero is accepted.
                        if (e.RowIndex == this.lkgTRIndex || e.RowIndex == this.lkgTGIndex || e.RowIndex == this.lkgRGIndex || e.RowIndex == this.resTRIndex || e.RowIndex == this.resTGIndex || e.RowIndex == this.resRGIndex || e.RowIndex == this.lenTRPassIndex
                           || e.RowIndex == this.lenTRMarginalIndex || e.RowIndex == this.lenTGPassIndex || e.RowIndex == this.lenTGMarginalIndex || e.RowIndex == this.lenRGPassIndex || e.RowIndex == this.lenRGMarginalIndex || e.RowIndex == this.lcIndex || e.RowIndex == this.tdrShortIndex || e.RowIndex == this.tdrLongIndex || e.RowIndex == this.bridgeTapIndex)
                        {
                            if (fData < 0)
                            {
                                this.dgvScript.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.fOrgVal;
                                System.Windows.Forms.MessageBox.Show(StringManager.GetString("IDS_SD_NONEGVALUES"));
                            }
                        }

                        // Both bounds are inclusive, so 0 and 100 pass and 100.5 is refused.
                        if (e.RowIndex == this.capIndex)
                        {
                            if (fData < 0 || fData > 100)
                            {
                                this.dgvScript.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.fOrgVal;
                                System.Windows.Forms.MessageBox.Show(StringManager.GetString("IDS_SD_CAPBALRANGE"));
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // Shows the conversion error text and puts the saved value back, so
                        // non-numeric text does not stay in the cell.
                        System.Windows.Forms.MessageBox.Show(err.Message);
                        this.dgvScript.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.fOrgVal;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Marked as modified after every edit, including check-box edits and values that were
            // refused and restored.
            this.dataModified = true;
            this.lUnit = SidekickDesktopSettings.DefaultLengthUnit;
        }

        /// <summary>
        /// Numeric value of the cell at the moment editing began; starts at 0. When a cell's value
        /// cannot be converted, the previous value remains, so a later restore may put back a
        /// number taken from another cell.
        /// </summary>
        private float fOrgVal = 0;
        /// <summary>
        /// Saves the current value before the user types, so CellEndEdit can undo a refused entry.
        /// Check-box cells convert too (true gives 1). When conversion throws, neither fOrgVal nor
        /// dataModified changes.
        /// </summary>
        private void dgvScript_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                this.fOrgVal = Convert.ToSingle(this.dgvScript.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                this.dataModified = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hides the check box on every row except the first row of each test, painting only the
        /// cell background and marking the paint as handled so the box is not drawn. Rows up to
        /// acTRIndex, including the header row at index -1, and all other columns paint normally.
        /// The listed rows are the group heads.
        /// </summary>
        private void dgvScript_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == CheckBoxColumn && e.RowIndex > this.acTRIndex)
            {
                if (e.RowIndex != this.dcTRIndex && e.RowIndex != this.stressIndex && e.RowIndex != this.lkgTRIndex
                    && e.RowIndex != this.resTRIndex && e.RowIndex !=  this.curTRIndex && e.RowIndex != this.lenTRPassIndex && e.RowIndex != this.capIndex && e.RowIndex != this.lcIndex
                    && e.RowIndex != this.cklLossIndex && e.RowIndex != this.piIndex && e.RowIndex != this.noiseIndex && e.RowIndex != this.longBalIndex && e.RowIndex != this.impNoiseThreshIndex
                    && e.RowIndex != this.tdrShortIndex && e.RowIndex != this.tdrLongIndex && e.RowIndex != this.bridgeTapIndex)
                { 
                    // Passing true draws the selection colour when the cell is selected, so a
                    // hidden check-box cell still shows as selected.
                    e.PaintBackground(e.ClipBounds, true);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Fills labels and cells from atConfig. InitializeStrings runs first so captions match the
        /// current language and length unit, and lUnitString is refreshed so UpdateConfiguration
        /// measures unit changes from this fill. Setting cell values in code raises no edit events,
        /// and the finally block clears dataModified even when the fill stops early on an
        /// exception, such as when no config is loaded yet.
        /// </summary>
        private void PopulateFields()
        {
            this.InitializeStrings();
            this.lUnitString = SidekickDesktopSettings.GetDefaultLengthUnit();
			try
			{
				this.lblScriptName.Text = this.atConfig.ScriptName;
				// Shown as No only when IsInactiveLine is 0; any other value shows Yes.
				this.lblInactiveVal.Text = StringManager.GetString((atConfig.IsInactiveLine == 0)?"IDS_NO":"IDS_YES");
				this.lblVersionVal.Text = this.atConfig.Version.ToString();
				this.lblDateVal.Text = this.atConfig.LastModifiedDate;
                // Column headers come from resources on every fill, replacing the designer header
                // texts.
                this.dgvScript.Columns[CheckBoxColumn].HeaderText = StringManager.GetString("IDS_SELECT");
                this.dgvScript.Columns[TextColumn].HeaderText = StringManager.GetString("IDS_TEST_TYPE");
                this.dgvScript.Columns[PairColumn].HeaderText = StringManager.GetString("IDS_TEST_PAIR");
                this.dgvScript.Columns[MinimumColumn].HeaderText = StringManager.GetString("IDS_MIN");
                this.dgvScript.Columns[MaximumColumn].HeaderText = StringManager.GetString("IDS_MAX");

                // AC pass and hazard limits are maxima, written into the cells as text.
                this.dgvScript.Rows[this.acTRIndex].Cells[MaximumColumn].Value = atConfig.AC_PassTR.ToString();
                this.dgvScript.Rows[this.acTRHazardIndex].Cells[MaximumColumn].Value = atConfig.AC_Hazard_TR.ToString();
                this.dgvScript.Rows[this.acTGIndex].Cells[MaximumColumn].Value = atConfig.AC_PassTG.ToString();
                this.dgvScript.Rows[this.acTGHazardIndex].Cells[MaximumColumn].Value = atConfig.AC_Hazard_TG.ToString();
                this.dgvScript.Rows[this.acRGIndex].Cells[MaximumColumn].Value = atConfig.AC_PassRG.ToString();
                this.dgvScript.Rows[this.acRGHazardIndex].Cells[MaximumColumn].Value = atConfig.AC_Hazard_RG.ToString();

                this.dgvScript.Rows[this.dcTRIndex].Cells[MinimumColumn].Value = atConfig.DC_PassTR_Low.ToString();
                this.dgvScript.Rows[this.dcTRIndex].Cells[MaximumColumn].Value = atConfig.DC_PassTR_High.ToString();
                this.dgvScript.Rows[this.dcTGIndex].Cells[MinimumColumn].Value = atConfig.DC_PassTG_Low.ToString();
                this.dgvScript.Rows[this.dcTGIndex].Cells[MaximumColumn].Value = atConfig.DC_PassTG_High.ToString();
                this.dgvScript.Rows[this.dcRGIndex].Cells[MinimumColumn].Value = atConfig.DC_PassRG_Low.ToString();
                this.dgvScript.Rows[this.dcRGIndex].Cells[MaximumColumn].Value = atConfig.DC_PassRG_High.ToString();

                // Each test's inclusion flag goes into the check box of its first row only; the
                // other rows' check boxes keep what InitializeRows set.
                this.dgvScript.Rows[this.stressIndex].Cells[CheckBoxColumn].Value = atConfig.StressIncludedInAutotest;
                this.dgvScript.Rows[this.stressIndex].Cells[MaximumColumn].Value = atConfig.StressThreshold.ToString();
                this.dgvScript.Rows[this.lkgTRIndex].Cells[CheckBoxColumn].Value = atConfig.LeakageIncludedInAutotest;
                this.dgvScript.Rows[this.lkgTRIndex].Cells[MinimumColumn].Value = atConfig.LeakageThreshold_TR.ToString();
                this.dgvScript.Rows[this.lkgTGIndex].Cells[MinimumColumn].Value = atConfig.LeakageThreshold_TG.ToString();
                this.dgvScript.Rows[this.lkgRGIndex].Cells[MinimumColumn].Value = atConfig.LeakageThreshold_RG.ToString();
                this.dgvScript.Rows[this.resTRIndex].Cells[CheckBoxColumn].Value = atConfig.ResistanceIncludedInAutotest;
                this.dgvScript.Rows[this.resTRIndex].Cells[MinimumColumn].Value = atConfig.ResistanceThreshold_TR.ToString();
                this.dgvScript.Rows[this.resTGIndex].Cells[MinimumColumn].Value = atConfig.ResistanceThreshold_TG.ToString();
                this.dgvScript.Rows[this.resRGIndex].Cells[MinimumColumn].Value = atConfig.ResistanceThreshold_RG.ToString();
                this.dgvScript.Rows[this.curTRIndex].Cells[CheckBoxColumn].Value = atConfig.CurrentIncludedInAutotest;
                this.dgvScript.Rows[this.curTRIndex].Cells[MinimumColumn].Value = atConfig.CurrentThreshold_TR_Low.ToString();
                this.dgvScript.Rows[this.curTRIndex].Cells[MaximumColumn].Value = atConfig.CurrentThreshold_TR_High.ToString();
                this.dgvScript.Rows[this.curTGIndex].Cells[MinimumColumn].Value = atConfig.CurrentThreshold_TG_Low.ToString();
                this.dgvScript.Rows[this.curTGIndex].Cells[MaximumColumn].Value = atConfig.CurrentThreshold_TG_High.ToString();
                this.dgvScript.Rows[this.curRGIndex].Cells[MinimumColumn].Value = atConfig.CurrentThreshold_RG_Low.ToString();
                this.dgvScript.Rows[this.curRGIndex].Cells[MaximumColumn].Value = atConfig.CurrentThreshold_RG_High.ToString();
                // The length box shows checked when either length or capacitance balance is
                // included, and the balance box only when both are. For a config with length off
                // and balance on, length appears checked and balance unchecked, and the next save
                // stores length on and balance off.
                this.dgvScript.Rows[this.lenTRPassIndex].Cells[CheckBoxColumn].Value = atConfig.LengthIncludedInAutotest || atConfig.CapBalanceIncluded;
                // The config keeps lengths in feet; they are shown unchanged when the unit text
                // contains "ft" and through ConvertFeetToMeter otherwise, then rounded to whole
                // numbers by the "#" format.
                if (this.IsLengthInFt())
                {
                    this.dgvScript.Rows[this.lenTRPassIndex].Cells[MaximumColumn].Value = atConfig.LenPassTR_Good.ToString("#");
                    this.dgvScript.Rows[this.lenTRMarginalIndex].Cells[MaximumColumn].Value = atConfig.LenPassTR_Marginal.ToString("#");
                    this.dgvScript.Rows[this.lenTGPassIndex].Cells[MaximumColumn].Value = atConfig.LenPassTG_Good.ToString("#");
                    this.dgvScript.Rows[this.lenTGMarginalIndex].Cells[MaximumColumn].Value = atConfig.LenPassTG_Marginal.ToString("#");
                    this.dgvScript.Rows[this.lenRGPassIndex].Cells[MaximumColumn].Value = atConfig.LenPassRG_Good.ToString("#");
                    this.dgvScript.Rows[this.lenRGMarginalIndex].Cells[MaximumColumn].Value = atConfig.LenPassRG_Marginal.ToString("#");
                }
                else
                {
                    this.dgvScript.Rows[this.lenTRPassIndex].Cells[MaximumColumn].Value = SidekickDesktopSettings.ConvertFeetToMeter(atConfig.LenPassTR_Good).ToString("#");
                    this.dgvScript.Rows[this.lenTRMarginalIndex].Cells[MaximumColumn].Value = SidekickDesktopSettings.ConvertFeetToMeter(atConfig.LenPassTR_Marginal).ToString("#");
                    this.dgvScript.Rows[this.lenTGPassIndex].Cells[MaximumColumn].Value = SidekickDesktopSettings.ConvertFeetToMeter(atConfig.LenPassTG_Good).ToString("#");
                    this.dgvScript.Rows[this.lenTGMarginalIndex].Cells[MaximumColumn].Value = SidekickDesktopSettings.ConvertFeetToMeter(atConfig.LenPassTG_Marginal).ToString("#");
                    this.dgvScript.Rows[this.lenRGPassIndex].Cells[MaximumColumn].Value = SidekickDesktopSettings.ConvertFeetToMeter(atConfig.LenPassRG_Good).ToString("#");
                    this.dgvScript.Rows[this.lenRGMarginalIndex].Cells[MaximumColumn].Value = SidekickDesktopSettings.ConvertFeetToMeter(atConfig.LenPassRG_Marginal).ToString("#");
                }
                this.dgvScript.Rows[this.capIndex].Cells[CheckBoxColumn].Value = (atConfig.LengthIncludedInAutotest && atConfig.CapBalanceIncluded);
                this.dgvScript.Rows[this.capIndex].Cells[MinimumColumn].Value = atConfig.CapBalancePass.ToString();
                this.dgvScript.Rows[this.lcIndex].Cells[CheckBoxColumn].Value = atConfig.LoadCoilIncludedInAutotest;
                this.dgvScript.Rows[this.lcIndex].Cells[MaximumColumn].Value = atConfig.LoadCoilThreshold.ToString();
                this.dgvScript.Rows[this.cklLossIndex].Cells[CheckBoxColumn].Value = atConfig.LossIncludedInAutotest;
                this.dgvScript.Rows[this.cklLossIndex].Cells[MinimumColumn].Value = atConfig.LossThreshold.ToString();

                this.dgvScript.Rows[this.piIndex].Cells[CheckBoxColumn].Value = atConfig.PowerInflIncludedInAutotest;
                this.dgvScript.Rows[this.piIndex].Cells[MaximumColumn].Value = atConfig.PowerInflThreshold.ToString();
                this.dgvScript.Rows[this.piMarginalIndex].Cells[MaximumColumn].Value = atConfig.PowerInflMarginalThreshold.ToString();
                // SK20 configs keep their filters in the FilterV2 properties, other versions in
                // the Filter properties; termination mode is read from the same property in both
                // branches.
                if (atConfig.Version == (int)SKVersion.SK20Version)
                {
                    this.dgvScript.Rows[this.piFilterIndex].Cells[MaximumColumn].Value = EnumDescription.GetDescription(atConfig.PIFilterV2);
                    this.dgvScript.Rows[this.piTermModeIndex].Cells[MaximumColumn].Value = Utility.TerminationModeText(atConfig.PITermMode, false);
                }
                else
                {
                    this.dgvScript.Rows[this.piFilterIndex].Cells[MaximumColumn].Value = EnumDescription.GetDescription(atConfig.PIFilter);
                    this.dgvScript.Rows[this.piTermModeIndex].Cells[MaximumColumn].Value = Utility.TerminationModeText(atConfig.PITermMode, false);
                }
                this.dgvScript.Rows[this.noiseIndex].Cells[CheckBoxColumn].Value = atConfig.NoiseIncludedInAutotest;
                this.dgvScript.Rows[this.noiseIndex].Cells[MaximumColumn].Value = atConfig.NoiseThreshold.ToString();
                this.dgvScript.Rows[this.noiseMarginalIndex].Cells[MaximumColumn].Value = atConfig.NoiseMarginalThreshold.ToString();
                if (atConfig.Version == (int)SKVersion.SK20Version)
                {
                    this.dgvScript.Rows[this.noiseFilterIndex].Cells[MaximumColumn].Value = EnumDescription.GetDescription(atConfig.NoiseFilterV2);
                    this.dgvScript.Rows[this.noiseTermModeIndex].Cells[MaximumColumn].Value = Utility.TerminationModeText(atConfig.NoiseTermMode, false);
                }
                else
                {
                    this.dgvScript.Rows[this.noiseFilterIndex].Cells[MaximumColumn].Value = EnumDescription.GetDescription(atConfig.NoiseFilter);
                    this.dgvScript.Rows[this.noiseTermModeIndex].Cells[MaximumColumn].Value = Utility.TerminationModeText(atConfig.NoiseTermMode, false);
                }

                this.dgvScript.Rows[this.longBalIndex].Cells[CheckBoxColumn].Value = atConfig.LongBalIncludedInAutotest;
                this.dgvScript.Rows[this.longBalIndex].Cells[MaximumColumn].Value = atConfig.LongBalThreshold.ToString();
                this.dgvScript.Rows[this.longBalMarginalIndex].Cells[MaximumColumn].Value = atConfig.LongBalMarginalThreshold.ToString();

                this.dgvScript.Rows[this.impNoiseThreshIndex].Cells[CheckBoxColumn].Value = atConfig.ImpNoiseIncludedInAutotest;
                this.dgvScript.Rows[this.impNoiseThreshIndex].Cells[MaximumColumn].Value = atConfig.ImpNoiseThresh.ToString();
                this.dgvScript.Rows[this.impNoiseThreshMarginalIndex].Cells[MaximumColumn].Value = atConfig.ImpNoiseThreshMarginal.ToString();
                this.dgvScript.Rows[this.impNoisePassIndex].Cells[MaximumColumn].Value = atConfig.ImpNoisePass.ToString();
                this.dgvScript.Rows[this.impNoisePassMarginalIndex].Cells[MaximumColumn].Value = atConfig.ImpNoisePassMarginal.ToString();
                this.dgvScript.Rows[this.impNoiseDurationIndex].Cells[MaximumColumn].Value = atConfig.ImpNoiseDuration.ToString();
                if (atConfig.Version == (int)SKVersion.SK20Version)
                {
                    this.dgvScript.Rows[this.impNoiseFilterIndex].Cells[MaximumColumn].Value = EnumDescription.GetDescription(atConfig.ImpNoiseFilterV2);
                    this.dgvScript.Rows[this.impNoiseTermModeIndex].Cells[MaximumColumn].Value = Utility.TerminationModeText(atConfig.ImpNoiseTermMode, false);
                }
                else
                {
                    this.dgvScript.Rows[this.impNoiseFilterIndex].Cells[MaximumColumn].Value = EnumDescription.GetDescription(atConfig.ImpNoiseFilter);
                    this.dgvScript.Rows[this.impNoiseTermModeIndex].Cells[MaximumColumn].Value = Utility.TerminationModeText(atConfig.ImpNoiseTermMode, false);
                }
                // Blanking time uses one property for every version.
                this.dgvScript.Rows[this.impNoiseBlankingTimeIndex].Cells[MaximumColumn].Value = EnumDescription.GetDescription(atConfig.ImpNoiseBlankingTime);

                // TDR distances follow the length rule: shown as stored in feet, or converted when
                // the unit is not feet.
                this.dgvScript.Rows[this.tdrShortIndex].Cells[CheckBoxColumn].Value = atConfig.TdrShortIncluded;
                if (this.IsLengthInFt())
                {
                    this.dgvScript.Rows[this.tdrShortIndex].Cells[MaximumColumn].Value = atConfig.TdrShortDistance.ToString("#");
                }
                else
                {
                    this.dgvScript.Rows[this.tdrShortIndex].Cells[MaximumColumn].Value = SidekickDesktopSettings.ConvertFeetToMeter((float)atConfig.TdrShortDistance).ToString("#");
                }
                this.dgvScript.Rows[this.tdrLongIndex].Cells[CheckBoxColumn].Value = atConfig.TdrLongIncluded;
                if (this.IsLengthInFt())
                {
                    this.dgvScript.Rows[this.tdrLongIndex].Cells[MaximumColumn].Value = atConfig.TdrLongDistance.ToString("#");
                }
                else
                {
                    this.dgvScript.Rows[this.tdrLongIndex].Cells[MaximumColumn].Value = SidekickDesktopSettings.ConvertFeetToMeter((float)atConfig.TdrLongDistance).ToString("#");
                }

                this.dgvScript.Rows[this.bridgeTapIndex].Cells[CheckBoxColumn].Value = atConfig.BridgeTapIncluded;
                this.dgvScript.Rows[this.bridgeTapIndex].Cells[MaximumColumn].Value = atConfig.BridgeTapPass.ToString();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs even after an exception, so a partly filled grid still reports no changes.
                this.dataModified = false;
            }
        }

        /// <summary>
        /// Takes the text after the last backslash and strips the script extensions. For
        /// "C:\Scripts\Line1.spcv" the result is "Line1": ".spcv" is removed before ".spc" so the
        /// longer extension is not left with a trailing "v". Replace removes every occurrence, not
        /// only one at the end.
        /// </summary>
        private string GetScriptNameFromFileName(string fileName)
        {
            string Name = StringManager.GetString("IDS_BAT_CHARGE_NA");
            string[] strDirs;

            // Only backslashes separate folders here; a path written with forward slashes is kept
            // whole.
            strDirs = fileName.Split('\\');
            if (strDirs.Length > 0)
                Name = strDirs[strDirs.Length - 1];
            if (Name.Contains(".spcv"))
                Name = Name.Replace(".spcv", "");
            if (Name.Contains(".spc"))
                Name = Name.Replace(".spc", "");

            return Name;
        }

        /// <summary>
        /// Rewrites the header, setup group, info-label captions and the name and pair cells of
        /// every row from the string resources, leaving all limit cells alone. It runs on Load and
        /// at the start of every PopulateFields, so a language or unit switch shows up the next
        /// time the form is filled.
        /// </summary>
        private void InitializeStrings()
        {         
            string  Pass                    = StringManager.GetString("IDS_SCRIPT_PASS"),
                    TestPairTR              = StringManager.GetTelcoPairStr("IDS_TR"),
                    TestPairTG              = StringManager.GetTelcoPairStr("IDS_TG"),
                    TestPairRG              = StringManager.GetTelcoPairStr("IDS_RG");

            this.lblHdr.Text                = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_AUTOTEST_CONFIG");
            this.gpLine1.Text               = StringManager.GetString("IDS_SETUP");
            this.lblAcDcMsg.Text            = StringManager.GetString("IDS_SD_VOLTS_REQUIRED");

            this.lblNameTxt.Text            = StringManager.GetStringWithColon("IDS_SD_SCRIPT_NAME");
            this.lblInactiveTxt.Text        = StringManager.GetStringWithColon("IDS_SD_INACTIVE_SCRIPT");
            this.lblVersionTxt.Text         = StringManager.GetStringWithColon("IDS_SD_VERSION");            
            this.lblDateTxt.Text            = StringManager.GetStringWithColon("IDS_SD_LAST_MODIFIED");

            this.dgvScript.Rows[this.acTRIndex].Cells[TextColumn].Value                 = StringManager.GetString("IDS_SCRIPT_ACVOLTS");
			this.dgvScript.Rows[this.acTRIndex].Cells[PairColumn].Value                 = TestPairTR;
			this.dgvScript.Rows[this.acTGIndex].Cells[PairColumn].Value                 = TestPairTG;
			this.dgvScript.Rows[this.acRGIndex].Cells[PairColumn].Value                 = TestPairRG;
            this.dgvScript.Rows[this.acTRHazardIndex].Cells[PairColumn].Value           = StringManager.GetString("IDS_SCRIPT_HAZARD");
            this.dgvScript.Rows[this.acTGHazardIndex].Cells[PairColumn].Value           = StringManager.GetString("IDS_SCRIPT_HAZARD");
            this.dgvScript.Rows[this.acRGHazardIndex].Cells[PairColumn].Value           = StringManager.GetString("IDS_SCRIPT_HAZARD");

            this.dgvScript.Rows[this.dcTRIndex].Cells[TextColumn].Value                 = StringManager.GetString("IDS_SCRIPT_DCVOLTS");
            this.dgvScript.Rows[this.dcTRIndex].Cells[PairColumn].Value                 = TestPairTR;
            this.dgvScript.Rows[this.dcTGIndex].Cells[PairColumn].Value                 = TestPairTG;
            this.dgvScript.Rows[this.dcRGIndex].Cells[PairColumn].Value                 = TestPairRG;

            this.dgvScript.Rows[this.stressIndex].Cells[TextColumn].Value               = StringManager.GetString("IDS_SCRIPT_STRESS");
            this.dgvScript.Rows[this.lkgTRIndex].Cells[TextColumn].Value                = StringManager.GetString("IDS_AT_LKG") + " (MΩ)";
            this.dgvScript.Rows[this.lkgTRIndex].Cells[PairColumn].Value                = TestPairTR;
            this.dgvScript.Rows[this.lkgTGIndex].Cells[PairColumn].Value                = TestPairTG;
            this.dgvScript.Rows[this.lkgRGIndex].Cells[PairColumn].Value                = TestPairRG;
            this.dgvScript.Rows[this.resTRIndex].Cells[TextColumn].Value                = StringManager.GetString("IDS_RESISTANCE") + " (MΩ)";
            this.dgvScript.Rows[this.resTRIndex].Cells[PairColumn].Value                = TestPairTR;
            this.dgvScript.Rows[this.resTGIndex].Cells[PairColumn].Value                = TestPairTG;
            this.dgvScript.Rows[this.resRGIndex].Cells[PairColumn].Value                = TestPairRG;
            // Length and TDR captions embed the default unit text, so they follow the setting at
            // once, while the values below them are converted only by PopulateFields.
            this.dgvScript.Rows[this.lenTRPassIndex].Cells[TextColumn].Value            = StringManager.GetString("IDS_AT_LEN") +" (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")";
            this.dgvScript.Rows[this.lenTRPassIndex].Cells[PairColumn].Value            = TestPairTR;
            this.dgvScript.Rows[this.lenTGPassIndex].Cells[PairColumn].Value            = TestPairTG;
            this.dgvScript.Rows[this.lenRGPassIndex].Cells[PairColumn].Value            = TestPairRG;
            this.dgvScript.Rows[this.lenTRMarginalIndex].Cells[PairColumn].Value        = StringManager.GetString("IDS_MARGINAL");
            this.dgvScript.Rows[this.lenTGMarginalIndex].Cells[PairColumn].Value        = StringManager.GetString("IDS_MARGINAL");
            this.dgvScript.Rows[this.lenRGMarginalIndex].Cells[PairColumn].Value        = StringManager.GetString("IDS_MARGINAL");
            this.dgvScript.Rows[this.capIndex].Cells[TextColumn].Value                  = StringManager.GetString("IDS_SCRIPT_CAPBAL");
            this.dgvScript.Rows[this.capIndex].Cells[PairColumn].Value                    = "";
            this.dgvScript.Rows[this.curTRIndex].Cells[TextColumn].Value                = StringManager.GetString("IDS_SCRIPT_CURRENT");
            this.dgvScript.Rows[this.curTRIndex].Cells[PairColumn].Value                = TestPairTR;
            this.dgvScript.Rows[this.curTGIndex].Cells[PairColumn].Value                = TestPairTG;
            this.dgvScript.Rows[this.curRGIndex].Cells[PairColumn].Value                = TestPairRG;
            this.dgvScript.Rows[this.lcIndex].Cells[TextColumn].Value                   = StringManager.GetString("IDS_AT_LC");
            this.dgvScript.Rows[this.cklLossIndex].Cells[TextColumn].Value              = StringManager.GetString("IDS_SCRIPT_LOSS");
            this.dgvScript.Rows[this.piIndex].Cells[TextColumn].Value                   = StringManager.GetString("IDS_SCRIPT_PI");
            this.dgvScript.Rows[this.piIndex].Cells[PairColumn].Value                   = StringManager.GetString("IDS_GOOD_TXT");
            this.dgvScript.Rows[this.piMarginalIndex].Cells[PairColumn].Value           = StringManager.GetString("IDS_MARGINAL");
            this.dgvScript.Rows[this.piFilterIndex].Cells[TextColumn].Value             = StringManager.GetString("IDS_SCRIPT_IMP_FILTER");
            this.dgvScript.Rows[this.piTermModeIndex].Cells[TextColumn].Value           = StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE");
            this.dgvScript.Rows[this.noiseIndex].Cells[TextColumn].Value                = StringManager.GetString("IDS_SCRIPT_NOISE");
            this.dgvScript.Rows[this.noiseIndex].Cells[PairColumn].Value                = StringManager.GetString("IDS_GOOD_TXT");
            this.dgvScript.Rows[this.noiseMarginalIndex].Cells[PairColumn].Value        = StringManager.GetString("IDS_MARGINAL");
            this.dgvScript.Rows[this.noiseFilterIndex].Cells[TextColumn].Value          = StringManager.GetString("IDS_SCRIPT_IMP_FILTER");
            this.dgvScript.Rows[this.noiseTermModeIndex].Cells[TextColumn].Value        = StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE");
            this.dgvScript.Rows[this.longBalIndex].Cells[TextColumn].Value              = StringManager.GetString("IDS_SCRIPT_LONGBAL");
            this.dgvScript.Rows[this.longBalIndex].Cells[PairColumn].Value              = StringManager.GetString("IDS_GOOD_TXT");
            this.dgvScript.Rows[this.longBalMarginalIndex].Cells[PairColumn].Value      = StringManager.GetString("IDS_MARGINAL");
            this.dgvScript.Rows[this.impNoiseThreshIndex].Cells[TextColumn].Value       = StringManager.GetString("IDS_IMP_NSE_ABBR");
            this.dgvScript.Rows[this.impNoiseThreshIndex].Cells[PairColumn].Value       = StringManager.GetString("IDS_GOOD_TXT");
            this.dgvScript.Rows[this.impNoiseThreshMarginalIndex].Cells[PairColumn].Value = StringManager.GetString("IDS_MARGINAL");
            // The impulse count and duration rows get the keys IDS_IMP_COUNT and IDS_IMP_DURATION
            // here, so after the first call they replace the captions InitializeRows gave them.
            this.dgvScript.Rows[this.impNoisePassIndex].Cells[TextColumn].Value         = StringManager.GetString("IDS_IMP_COUNT");
            this.dgvScript.Rows[this.impNoisePassIndex].Cells[PairColumn].Value         = StringManager.GetString("IDS_GOOD_TXT");
            this.dgvScript.Rows[this.impNoisePassMarginalIndex].Cells[PairColumn].Value = StringManager.GetString("IDS_MARGINAL");
            this.dgvScript.Rows[this.impNoiseDurationIndex].Cells[TextColumn].Value     = StringManager.GetString("IDS_IMP_DURATION");
            this.dgvScript.Rows[this.impNoiseFilterIndex].Cells[TextColumn].Value       = StringManager.GetString("IDS_SCRIPT_IMP_FILTER");
            this.dgvScript.Rows[this.impNoiseTermModeIndex].Cells[TextColumn].Value     = StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE");
            this.dgvScript.Rows[this.impNoiseBlankingTimeIndex].Cells[TextColumn].Value = StringManager.GetString("IDS_SCRIPT_IMP_BLANKTIME");


            this.dgvScript.Rows[this.tdrShortIndex].Cells[TextColumn].Value             = StringManager.GetString("IDS_TDR") +" (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")";
            this.dgvScript.Rows[this.tdrShortIndex].Cells[PairColumn].Value             = "";
            this.dgvScript.Rows[this.tdrLongIndex].Cells[TextColumn].Value              = StringManager.GetString("IDS_TDR") +" (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")";
            this.dgvScript.Rows[this.tdrLongIndex].Cells[PairColumn].Value              = "";
            this.dgvScript.Rows[this.bridgeTapIndex].Cells[TextColumn].Value            = StringManager.GetString("IDS_BRIDGE_TAP");
        }

        /// <summary>
        /// Reads a cell as a float with Convert.ToSingle on the stored object: a null value gives
        /// 0, numeric text parses with the current culture, and empty or other text throws
        /// FormatException, which UpdateConfiguration turns into a message and a false result.
        /// </summary>
        private float GetConvertedData(int row, int col)
        {
            return Convert.ToSingle(this.dgvScript.Rows[row].Cells[col].Value);
        }

        /// <summary>
        /// Turns a filter cell back into an enum by comparing its text with each listed member's
        /// description. When nothing matches, the text is taken as the member's number, so "2"
        /// becomes (Filter)2, and text that is neither throws from GetConvertedData.
        /// </summary>
        private Filter GetConvertedFilter(int row, int col)
        {
            string Data = Convert.ToString(this.dgvScript.Rows[row].Cells[col].Value);
            if (Data == EnumDescription.GetDescription(Filter.Filter_C))
                return Filter.Filter_C;
            else if (Data == EnumDescription.GetDescription(Filter.Filter_E))
                return Filter.Filter_E;
            else if (Data == EnumDescription.GetDescription(Filter.Filter_F))
                return Filter.Filter_F;
            else if (Data == EnumDescription.GetDescription(Filter.Filter_G))
                return Filter.Filter_G;
            else if (Data == EnumDescription.GetDescription(Filter.Filter_V))
                return Filter.Filter_V;

            return (Filter)this.GetConvertedData(row, col);
        }
        /// <summary>
        /// Same lookup for the SK20 filter set; the first branch whose description matches decides.
        /// </summary>
        private FilterV2 GetConvertedFilterV2(int row, int col)
        {
            string Data = Convert.ToString(this.dgvScript.Rows[row].Cells[col].Value);
            if (Data == EnumDescription.GetDescription(FilterV2.Filter_None8K))
                return FilterV2.Filter_None8K;
            else if (Data == EnumDescription.GetDescription(FilterV2.Filter_C))
                return FilterV2.Filter_C;
            else if (Data == EnumDescription.GetDescription(FilterV2.Filter_E))
                return FilterV2.Filter_E;
            else if (Data == EnumDescription.GetDescription(FilterV2.Filter_F))
                return FilterV2.Filter_F;
            else if (Data == EnumDescription.GetDescription(FilterV2.Filter_G))
                return FilterV2.Filter_G;
            else if (Data == EnumDescription.GetDescription(FilterV2.Filter_V9))
                return FilterV2.Filter_V9;
            else if (Data == EnumDescription.GetDescription(FilterV2.Filter_V17))
                return FilterV2.Filter_V17;
            else if (Data == EnumDescription.GetDescription(FilterV2.Filter_V35))
                return FilterV2.Filter_V35;
            else if (Data == EnumDescription.GetDescription(FilterV2.Filter_None35M))
                return FilterV2.Filter_None35M;
            else if (Data == EnumDescription.GetDescription(FilterV2.Filter_Noise2GND))
                return FilterV2.Filter_Noise2GND;
            else if (Data == EnumDescription.GetDescription(FilterV2.Filter_G2))
                return FilterV2.Filter_G2;

            return (FilterV2)this.GetConvertedData(row, col);
        }

        /// <summary>
        /// Same lookup for termination modes, comparing with the text Utility.TerminationModeText
        /// gives for each listed member.
        /// </summary>
        private TerminationMode GetConvertedTermMode(int row, int col)
        {
            string Data = Convert.ToString(this.dgvScript.Rows[row].Cells[col].Value);
            if (Data == Utility.TerminationModeText(TerminationMode.TermMode_100_Ohms, false))
                return TerminationMode.TermMode_100_Ohms;
            else if (Data == Utility.TerminationModeText(TerminationMode.TermMode_120_Ohms, false))
                return TerminationMode.TermMode_120_Ohms;
            else if (Data == Utility.TerminationModeText(TerminationMode.TermMode_135_Ohms, false))
                return TerminationMode.TermMode_135_Ohms;
            else if (Data == Utility.TerminationModeText(TerminationMode.TermMode_600_Ohms, false))
                return TerminationMode.TermMode_600_Ohms;
            else if (Data == Utility.TerminationModeText(TerminationMode.TermMode_75_Ohms, false))
                return TerminationMode.TermMode_75_Ohms;
            else if (Data == Utility.TerminationModeText(TerminationMode.TermMode_Bridge, false))
                return TerminationMode.TermMode_Bridge;

            return (TerminationMode)this.GetConvertedData(row, col);
        }
        /// <summary>
        /// Same lookup for TerminationModeV2, returning the member named in whichever branch
        /// matches first.
        /// </summary>
        private TerminationModeV2 GetConvertedTermModeV2(int row, int col)
        {
            string Data = Convert.ToString(this.dgvScript.Rows[row].Cells[col].Value);
            if (Data == Utility.TerminationModeText(TerminationModeV2.TermMode_R100K, false))
                return TerminationModeV2.TermMode_Z100;
            else if (Data == Utility.TerminationModeText(TerminationModeV2.TermMode_R10M, false))
                return TerminationModeV2.TermMode_R10M;
            else if (Data == Utility.TerminationModeText(TerminationModeV2.TermMode_R135, false))
                return TerminationModeV2.TermMode_R135;
            else if (Data == Utility.TerminationModeText(TerminationModeV2.TermMode_R600, false))
                return TerminationModeV2.TermMode_R600;
            else if (Data == Utility.TerminationModeText(TerminationModeV2.TermMode_Z100, false))
                return TerminationModeV2.TermMode_Z100;
            else if (Data == Utility.TerminationModeText(TerminationModeV2.TermMode_Z120, false))
                return TerminationModeV2.TermMode_Z120;
            else if (Data == Utility.TerminationModeText(TerminationModeV2.TermMode_Z135, false))
                return TerminationModeV2.TermMode_Z135;
            else if (Data == Utility.TerminationModeText(TerminationModeV2.TermMode_Z75, false))
                return TerminationModeV2.TermMode_Z75;

            return (TerminationModeV2)this.GetConvertedData(row, col);
        }

        /// <summary>
        /// Same lookup for blanking times, covering the three values CellClick cycles through.
        /// </summary>
        private ImpBlankingTime GetConvertedBlankingTime(int row, int col)
        {
            string Data = Convert.ToString(this.dgvScript.Rows[row].Cells[col].Value);
            if (Data == EnumDescription.GetDescription(ImpBlankingTime.ImpBlanking_1000ms))
                return ImpBlankingTime.ImpBlanking_1000ms;
            else if (Data == EnumDescription.GetDescription(ImpBlankingTime.ImpBlanking_125ms))
                return ImpBlankingTime.ImpBlanking_125ms;
            else if (Data == EnumDescription.GetDescription(ImpBlankingTime.ImpBlanking_10ms))
                return ImpBlankingTime.ImpBlanking_10ms;

            return (ImpBlankingTime)this.GetConvertedData(row, col);
        }

        /// <summary>
        /// A test counts as selected when the check-box value converts to a non-zero integer: true
        /// from InitializeRows and PopulateFields gives 1, the column's "1" and "0" strings give 1
        /// and 0, and a null value gives 0.
        /// </summary>
        private bool IsTestSelected(int row)
        {
            if (Convert.ToInt32(this.dgvScript.Rows[row].Cells[CheckBoxColumn].Value) != 0)
                return true;

            return false;
        }

        /// <summary>
        /// Plain case-sensitive substring test: a unit text containing lowercase "ft" means feet,
        /// and callers treat anything else as meters.
        /// </summary>
        private bool IsLengthInFt()
        {
            string sLengthUnit = SidekickDesktopSettings.GetDefaultLengthUnit();
            return sLengthUnit.Contains("ft");
        }

        /// <summary>
        /// Copies every cell back into atConfig and returns false after showing a message if any
        /// cell fails to convert. Properties assigned before the failing cell keep their new
        /// values, so a false result can leave atConfig partly updated; SaveConfig writes the file
        /// only when this returns true.
        /// </summary>
        private bool UpdateConfiguration()
        {
            bool bRet = true;
           string sLengthUnit = SidekickDesktopSettings.GetDefaultLengthUnit(); 
            bool bUnitChanged = false;
            // A unit switch between the last fill and now means the length cells still show values
            // in the old unit.
            if (sLengthUnit == this.lUnitString)
            {
                bUnitChanged = false;
            }
            else
            {
                bUnitChanged = true;
            }

            // The timestamp is set before any cell is read, so it changes even when the update
            // fails. Its form is the short date, a space, then a 24-hour time such as 14:05:09.
            this.atConfig.LastModifiedDate = DateTime.Now.ToShortDateString() + ' ' + DateTime.Now.ToString("HH:mm:ss");

            try
            {
                // Commits a cell still being typed in, which also runs the checks in CellEndEdit
                // before the value is read.
                if (this.dataModified)
                    this.dgvScript.EndEdit();

                this.atConfig.AC_Hazard_TR = this.GetConvertedData(this.acTRHazardIndex, MaximumColumn);
                this.atConfig.AC_PassTR = this.GetConvertedData(this.acTRIndex, MaximumColumn);
                this.atConfig.AC_Hazard_TG = this.GetConvertedData(this.acTGHazardIndex, MaximumColumn);
                this.atConfig.AC_PassTG = this.GetConvertedData(this.acTGIndex, MaximumColumn);
                this.atConfig.AC_Hazard_RG = this.GetConvertedData(this.acRGHazardIndex, MaximumColumn);
                this.atConfig.AC_PassRG = this.GetConvertedData(this.acRGIndex, MaximumColumn);

                this.atConfig.DC_PassTR_Low = this.GetConvertedData(this.dcTRIndex, MinimumColumn);
                this.atConfig.DC_PassTR_High = this.GetConvertedData(this.dcTRIndex, MaximumColumn);
                this.atConfig.DC_PassTG_Low = this.GetConvertedData(this.dcTGIndex, MinimumColumn);
                this.atConfig.DC_PassTG_High = this.GetConvertedData(this.dcTGIndex, MaximumColumn);
                this.atConfig.DC_PassRG_Low = this.GetConvertedData(this.dcRGIndex, MinimumColumn);
                this.atConfig.DC_PassRG_High = this.GetConvertedData(this.dcRGIndex, MaximumColumn);
                this.atConfig.StressIncludedInAutotest = this.IsTestSelected(this.stressIndex);
                this.atConfig.StressThreshold = this.GetConvertedData(this.stressIndex, MaximumColumn);
                this.atConfig.LeakageIncludedInAutotest = this.IsTestSelected(this.lkgTRIndex);
                this.atConfig.LeakageThreshold_TR = this.GetConvertedData(this.lkgTRIndex, MinimumColumn);
                this.atConfig.LeakageThreshold_TG = this.GetConvertedData(this.lkgTGIndex, MinimumColumn);
                this.atConfig.LeakageThreshold_RG = this.GetConvertedData(this.lkgRGIndex, MinimumColumn);

                this.atConfig.ResistanceIncludedInAutotest = this.IsTestSelected(this.resTRIndex);
                this.atConfig.ResistanceThreshold_TR = this.GetConvertedData(this.resTRIndex, MinimumColumn);
                this.atConfig.ResistanceThreshold_TG = this.GetConvertedData(this.resTGIndex, MinimumColumn);
                this.atConfig.ResistanceThreshold_RG = this.GetConvertedData(this.resRGIndex, MinimumColumn);
                this.atConfig.CurrentIncludedInAutotest = this.IsTestSelected(this.curTRIndex);
                this.atConfig.CurrentThreshold_TR_Low = this.GetConvertedData(this.curTRIndex, MinimumColumn);
                this.atConfig.CurrentThreshold_TR_High = this.GetConvertedData(this.curTRIndex, MaximumColumn);
                this.atConfig.CurrentThreshold_TG_Low = this.GetConvertedData(this.curTGIndex, MinimumColumn);
                this.atConfig.CurrentThreshold_TG_High = this.GetConvertedData(this.curTGIndex, MaximumColumn);
                this.atConfig.CurrentThreshold_RG_Low = this.GetConvertedData(this.curRGIndex, MinimumColumn);
                this.atConfig.CurrentThreshold_RG_High = this.GetConvertedData(this.curRGIndex, MaximumColumn);
                // Length is stored as included when either the length box or the balance box is
                // checked, matching the rule PopulateFields and CellContentClick keep.
                this.atConfig.LengthIncludedInAutotest = this.IsTestSelected(this.lenTRPassIndex) || this.IsTestSelected(this.capIndex);
                // Three cases: the unit changed and the new one contains "m", the current unit is
                // feet, or neither. The last case covers an unchanged meter unit, where
                // ConvertMeterToFeet turns the shown values back into the feet the config holds.
                if (bUnitChanged == true && sLengthUnit.Contains("m"))
                {
                    //The new units are meters, old units are feet, so convert the old values from feet to meters
                    this.atConfig.LenPassTR_Good = (float)SidekickDesktopSettings.ConvertToLength(this.GetConvertedData(this.lenTRPassIndex, MaximumColumn), LengthUnit.Mt);
                    this.atConfig.LenPassTR_Marginal = (float)SidekickDesktopSettings.ConvertToLength(this.GetConvertedData(this.lenTRMarginalIndex, MaximumColumn), LengthUnit.Mt);
                    this.atConfig.LenPassTG_Good = (float)SidekickDesktopSettings.ConvertToLength(this.GetConvertedData(this.lenTGPassIndex, MaximumColumn), LengthUnit.Mt);
                    this.atConfig.LenPassTG_Marginal = (float)SidekickDesktopSettings.ConvertToLength(this.GetConvertedData(this.lenTGMarginalIndex, MaximumColumn), LengthUnit.Mt);
                    this.atConfig.LenPassRG_Good = (float)SidekickDesktopSettings.ConvertToLength(this.GetConvertedData(this.lenRGPassIndex, MaximumColumn), LengthUnit.Mt);
                    this.atConfig.LenPassRG_Marginal = (float)SidekickDesktopSettings.ConvertToLength(this.GetConvertedData(this.lenRGMarginalIndex, MaximumColumn), LengthUnit.Mt);
                }
                else if (this.IsLengthInFt())
                {
                    //The new units are feet, so just copy the values from the grid
                    this.atConfig.LenPassTR_Good = (float)this.GetConvertedData(this.lenTRPassIndex, MaximumColumn);
                    this.atConfig.LenPassTR_Marginal = (float)this.GetConvertedData(this.lenTRMarginalIndex, MaximumColumn);
                    this.atConfig.LenPassTG_Good = (float)this.GetConvertedData(this.lenTGPassIndex, MaximumColumn);
                    this.atConfig.LenPassTG_Marginal = (float)this.GetConvertedData(this.lenTGMarginalIndex, MaximumColumn);
                    this.atConfig.LenPassRG_Good = (float)this.GetConvertedData(this.lenRGPassIndex, MaximumColumn);
                    this.atConfig.LenPassRG_Marginal = (float)this.GetConvertedData(this.lenRGMarginalIndex, MaximumColumn);
                }
                else
                {
                    //The new units are meters, so convert the data from the grid to feet
                    this.atConfig.LenPassTR_Good = (float)SidekickDesktopSettings.ConvertMeterToFeet(this.GetConvertedData(this.lenTRPassIndex, MaximumColumn));
                    this.atConfig.LenPassTR_Marginal = (float)SidekickDesktopSettings.ConvertMeterToFeet(this.GetConvertedData(this.lenTRMarginalIndex, MaximumColumn));
                    this.atConfig.LenPassTG_Good = (float)SidekickDesktopSettings.ConvertMeterToFeet(this.GetConvertedData(this.lenTGPassIndex, MaximumColumn));
                    this.atConfig.LenPassTG_Marginal = (float)SidekickDesktopSettings.ConvertMeterToFeet(this.GetConvertedData(this.lenTGMarginalIndex, MaximumColumn));
                    this.atConfig.LenPassRG_Good = (float)SidekickDesktopSettings.ConvertMeterToFeet(this.GetConvertedData(this.lenRGPassIndex, MaximumColumn));
                    this.atConfig.LenPassRG_Marginal = (float)SidekickDesktopSettings.ConvertMeterToFeet(this.GetConvertedData(this.lenRGMarginalIndex, MaximumColumn));
                }
                // Balance inclusion comes from its own box only, so it may be false while length
                // is true.
                this.atConfig.CapBalanceIncluded = this.IsTestSelected(this.capIndex);
                this.atConfig.CapBalancePass = this.GetConvertedData(this.capIndex, MinimumColumn);
                this.atConfig.LoadCoilIncludedInAutotest = this.IsTestSelected(this.lcIndex);
                // The (int) cast truncates toward zero: 2.9 is stored as 2 and -2.9 as -2.
                this.atConfig.LoadCoilThreshold = (int)this.GetConvertedData(this.lcIndex, MaximumColumn);
                this.atConfig.LossIncludedInAutotest = this.IsTestSelected(this.cklLossIndex);
                this.atConfig.LossThreshold = this.GetConvertedData(this.cklLossIndex, MinimumColumn);
                this.atConfig.PowerInflIncludedInAutotest = this.IsTestSelected(this.piIndex);
                this.atConfig.PowerInflThreshold = this.GetConvertedData(this.piIndex, MaximumColumn);
                this.atConfig.PowerInflMarginalThreshold = this.GetConvertedData(this.piMarginalIndex, MaximumColumn);
                // Mirrors PopulateFields: SK20 reads the filter texts as FilterV2, other versions
                // as Filter, while termination mode always goes through GetConvertedTermMode.
                if (atConfig.Version == (int)SKVersion.SK20Version)
                {
                    this.atConfig.PIFilterV2 = this.GetConvertedFilterV2(this.piFilterIndex, MaximumColumn);
                    this.atConfig.PITermMode = this.GetConvertedTermMode(this.piTermModeIndex, MaximumColumn);
                }
                else
                {
                    this.atConfig.PIFilter = this.GetConvertedFilter(this.piFilterIndex, MaximumColumn);
                    this.atConfig.PITermMode = this.GetConvertedTermMode(this.piTermModeIndex, MaximumColumn);
                }
                this.atConfig.NoiseIncludedInAutotest = this.IsTestSelected(this.noiseIndex);
                this.atConfig.NoiseThreshold = this.GetConvertedData(this.noiseIndex, MaximumColumn);
                this.atConfig.NoiseMarginalThreshold = this.GetConvertedData(this.noiseMarginalIndex, MaximumColumn);
                if (atConfig.Version == (int)SKVersion.SK20Version)
                {
                    this.atConfig.NoiseFilterV2 = this.GetConvertedFilterV2(this.noiseFilterIndex, MaximumColumn);
                    this.atConfig.NoiseTermMode = this.GetConvertedTermMode(this.noiseTermModeIndex, MaximumColumn);
                }
                else
                {
                    this.atConfig.NoiseFilter = this.GetConvertedFilter(this.noiseFilterIndex, MaximumColumn);
                    this.atConfig.NoiseTermMode = this.GetConvertedTermMode(this.noiseTermModeIndex, MaximumColumn);
                }
                this.atConfig.LongBalIncludedInAutotest = this.IsTestSelected(this.longBalIndex);
                this.atConfig.LongBalThreshold = this.GetConvertedData(this.longBalIndex, MaximumColumn);
                this.atConfig.LongBalMarginalThreshold = this.GetConvertedData(this.longBalMarginalIndex, MaximumColumn);

                this.atConfig.ImpNoiseIncludedInAutotest = this.IsTestSelected(this.impNoiseThreshIndex);
                // Impulse limits are truncated to whole numbers, so -47.8 is stored as -47.
                this.atConfig.ImpNoiseThresh = (int)this.GetConvertedData(this.impNoiseThreshIndex, MaximumColumn);
                this.atConfig.ImpNoiseThreshMarginal = (int)this.GetConvertedData(this.impNoiseThreshMarginalIndex, MaximumColumn);
                this.atConfig.ImpNoisePass = (int)this.GetConvertedData(this.impNoisePassIndex, MaximumColumn);
                this.atConfig.ImpNoisePassMarginal = (int)this.GetConvertedData(this.impNoisePassMarginalIndex, MaximumColumn);
                this.atConfig.ImpNoiseDuration = (int)this.GetConvertedData(this.impNoiseDurationIndex, MaximumColumn);
                if (atConfig.Version == (int)SKVersion.SK20Version)
                {
                    this.atConfig.ImpNoiseFilterV2 = this.GetConvertedFilterV2(this.impNoiseFilterIndex, MaximumColumn);
                    this.atConfig.ImpNoiseTermMode = this.GetConvertedTermMode(this.impNoiseTermModeIndex, MaximumColumn);
                }
                else
                {
                    this.atConfig.ImpNoiseFilter = this.GetConvertedFilter(this.impNoiseFilterIndex, MaximumColumn);
                    this.atConfig.ImpNoiseTermMode = this.GetConvertedTermMode(this.impNoiseTermModeIndex, MaximumColumn);
                }
                this.atConfig.ImpNoiseBlankingTime = this.GetConvertedBlankingTime(this.impNoiseBlankingTimeIndex, MaximumColumn);

                this.atConfig.TdrShortIncluded = this.IsTestSelected(this.tdrShortIndex);
                // TDR distances have no unit-change branch: the current unit alone decides whether
                // the cell is copied as feet or converted from meters.
                if (this.IsLengthInFt())
                {
                    this.atConfig.TdrShortDistance = (float)this.GetConvertedData(this.tdrShortIndex, MaximumColumn);
                }
                else
                {
                    this.atConfig.TdrShortDistance = (float)SidekickDesktopSettings.ConvertMeterToFeet(this.GetConvertedData(this.tdrShortIndex, MaximumColumn));
                }
                this.atConfig.TdrLongIncluded = this.IsTestSelected(this.tdrLongIndex);
                if (this.IsLengthInFt())
                {
                    this.atConfig.TdrLongDistance = (float)this.GetConvertedData(this.tdrLongIndex, MaximumColumn);
                }
                else
                {
                    this.atConfig.TdrLongDistance = (float)SidekickDesktopSettings.ConvertMeterToFeet(this.GetConvertedData(this.tdrLongIndex, MaximumColumn));
                }

                this.atConfig.BridgeTapIncluded = this.IsTestSelected(this.bridgeTapIndex);
                this.atConfig.BridgeTapPass = (int)this.GetConvertedData(this.bridgeTapIndex, MaximumColumn);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Renames the config from a file path before copying the cells; "C:\Scripts\Line1.spc"
        /// gives the name "Line1".
        /// </summary>
        private bool UpdateConfiguration(string fileName)
        {
            this.atConfig.ScriptName = this.GetScriptNameFromFileName(fileName);
            return this.UpdateConfiguration();
        }

        /// <summary>
        /// Loads a script file into a new config and fills the grid. The new object replaces
        /// atConfig before LoadConfig runs, so a failing load leaves that fresh config in place
        /// while the grid keeps its earlier values and filePath its earlier directory; every
        /// exception is swallowed.
        /// </summary>
        public void LoadScript(string fileName)
        {
            try
            {
                this.atConfig = new AutoTestConfig();
                this.atConfig.LoadConfig(fileName);
                this.PopulateFields();
  
                // Set up our file path vars.
                filePath = Path.GetDirectoryName(fileName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows a caller-owned config: the form keeps the same instance, so UpdateConfiguration
        /// later writes into the caller's object. Any directory remembered from an earlier
        /// LoadScript(string) still decides where SaveConfig writes.
        /// </summary>
        public void LoadScript(ref AutoTestConfig config)
        {
            try
            {
                this.atConfig = config;
                this.PopulateFields();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lets the host check for unsaved grid changes and set or clear the flag itself.
        /// </summary>
        public bool ConfigModified
        {
            get
            {
                return this.dataModified;
            }
            set
            {
                this.dataModified = value;
            }
        }

        /// <summary>
        /// Makes the whole grid read-only; CellClick and CellContentClick also check it, so value
        /// cycling and the length and balance check-box link stop too.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this.dgvScript.ReadOnly;
            }
            set
            {
                this.dgvScript.ReadOnly = value;
            }
        }

        /// <summary>
        /// Asks for a new name and saves under it. Cancel returns false without saving; any other
        /// dialog result goes ahead. Without a verified password the name gets the "usr" prefix, so
        /// "Line1" is saved as "usrLine1" and IsUserScript then returns true. Returns true once the
        /// name is set, even when SaveConfig could not write the file.
        /// </summary>
        public bool SaveConfigAs()
        {
            frmScriptName dlgScrpt  = new frmScriptName();
            if (dlgScrpt.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                return false;
            
            string Script;
            if (!Utility.PasswordVerified())
                Script = "usr" + dlgScrpt.AutotestScriptName;
            else
                Script = dlgScrpt.AutotestScriptName;
            this.atConfig.ScriptName = Script;
            // The label changes before the save runs, so it shows the new name even when the save
            // fails.
            this.lblScriptName.Text = this.atConfig.ScriptName;
            this.SaveConfig();
            return true;
        }

        /// <summary>
        /// When some cell fails to convert, nothing is written; when that or the write fails, the
        /// modified flag is kept. Otherwise the flag is cleared. The extension is always ".spcv".
        /// </summary>
        public void SaveConfig()
        {
            if (!this.UpdateConfiguration())
                return;
               
            string sScriptName;
            if ((atConfig.Version == (int)SKVersion.SK20Version) || (atConfig.Version == (int)SKVersion.SK15Version))
            {
                // Save the file in the same directory it came from
                if (filePath != null)
                {
                    sScriptName = filePath + "\\" + this.atConfig.ScriptName + ".spcv";
                }
                else
                {
                    // Save in the default directory
                    sScriptName = Utility.GetConfigDir() + "\\" + this.atConfig.ScriptName + ".spcv";
                }
            }
            else
            {
                // Just save the script in the default directory..
                sScriptName = Utility.GetConfigDir() + "\\" + this.atConfig.ScriptName + ".spcv";
            }


            try
            {
                this.atConfig.SaveConfig(sScriptName);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return;
            }
            this.dataModified = false;
        }

        /// <summary>
        /// Gives the host the same config instance the grid reads and writes; null until a script
        /// is loaded.
        /// </summary>
        public AutoTestConfig CurrentRecord
        {
            get
            {
                return this.atConfig;
            }
        }

        /// <summary>
        /// Text form of the current config from its ToString; throws NullReferenceException before
        /// any script is loaded.
        /// </summary>
        public string GetConfig()
        {
            return this.atConfig.ToString();
        }

        /// <summary>
        /// Clicking the maximum cell of the impulse filter, termination or blanking row steps it to
        /// the next value, since those cells are locked against typing. The step happens on every
        /// click, including one that only selects the cell, and nothing happens while the grid is
        /// read-only.
        /// </summary>
        private void dgvScript_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == MaximumColumn && !this.dgvScript.ReadOnly)
            {
                if ( e.RowIndex == this.impNoiseFilterIndex)
                {
                    // SK20 filter order is C, E, F, G, V9, V17, V35 and back to C, and each step
                    // also resets termination: TermMode_600_Ohms with C, TermMode_135_Ohms with E
                    // and F, TermMode_100_Ohms with the rest. Any other filter, such as
                    // Filter_None8K, jumps to C.
                    if (atConfig.Version == (int)SKVersion.SK20Version)
                    {
                        FilterV2 impFilter = this.GetConvertedFilterV2(this.impNoiseFilterIndex, MaximumColumn);
                        TerminationMode impTermMode = this.GetConvertedTermMode(this.impNoiseTermModeIndex, MaximumColumn);
                        switch (impFilter)
                        {
                            case FilterV2.Filter_C:
                                impFilter = FilterV2.Filter_E;
                                impTermMode = TerminationMode.TermMode_135_Ohms;
                                break;
                            case FilterV2.Filter_E:
                                impFilter = FilterV2.Filter_F;
                                impTermMode = TerminationMode.TermMode_135_Ohms;
                                break;
                            case FilterV2.Filter_F:
                                impFilter = FilterV2.Filter_G;
                                impTermMode = TerminationMode.TermMode_100_Ohms;
                                break;
                            case FilterV2.Filter_G:
                                impFilter = FilterV2.Filter_V9;
                                impTermMode = TerminationMode.TermMode_100_Ohms;
                                break;
                            case FilterV2.Filter_V9:
                                impFilter = FilterV2.Filter_V17;
                                impTermMode = TerminationMode.TermMode_100_Ohms;
                                break;
                            case FilterV2.Filter_V17:
                                impFilter = FilterV2.Filter_V35;
                                impTermMode = TerminationMode.TermMode_100_Ohms;
                                break;
                            case FilterV2.Filter_V35:
                            default:
                                impFilter = FilterV2.Filter_C;
                                impTermMode = TerminationMode.TermMode_600_Ohms;
                                break;
                        }
                        this.dgvScript.Rows[this.impNoiseFilterIndex].Cells[MaximumColumn].Value = EnumDescription.GetDescription(impFilter);
                        this.dgvScript.Rows[this.impNoiseTermModeIndex].Cells[MaximumColumn].Value = Utility.TerminationModeText(impTermMode, false);
                    }
                    else
                    {
                        // Older versions cycle V, C, E, F, G and back to V, with the same
                        // termination pairing as the SK20 branch; any other value jumps to V.
                        Filter impFilter = this.GetConvertedFilter(this.impNoiseFilterIndex, MaximumColumn);
                        TerminationMode impTermMode = this.GetConvertedTermMode(this.impNoiseTermModeIndex, MaximumColumn);
                        switch (impFilter)
                        {
                            case Filter.Filter_V:
                                impFilter = Filter.Filter_C;
                                impTermMode = TerminationMode.TermMode_600_Ohms;
                                break;
                            case Filter.Filter_C:
                                impFilter = Filter.Filter_E;
                                impTermMode = TerminationMode.TermMode_135_Ohms;
                                break;
                            case Filter.Filter_E:
                                impFilter = Filter.Filter_F;
                                impTermMode = TerminationMode.TermMode_135_Ohms;
                                break;
                            case Filter.Filter_F:
                                impFilter = Filter.Filter_G;
                                impTermMode = TerminationMode.TermMode_100_Ohms;
                                break;
                            case Filter.Filter_G:
                            default:
                                impFilter = Filter.Filter_V;
                                impTermMode = TerminationMode.TermMode_100_Ohms;
                                break;
                        }
                        this.dgvScript.Rows[this.impNoiseFilterIndex].Cells[MaximumColumn].Value = EnumDescription.GetDescription(impFilter);
                        this.dgvScript.Rows[this.impNoiseTermModeIndex].Cells[MaximumColumn].Value = Utility.TerminationModeText(impTermMode, false);
                    }
                    // Setting a cell in code raises no edit events, so the flag is set here by
                    // hand.
                    this.dataModified = true;
                }
                else if (e.RowIndex == this.impNoiseTermModeIndex)
                {
                    // SK20 termination cycles TermMode_135_Ohms, TermMode_100_Ohms,
                    // TermMode_75_Ohms; any other mode has no case and is written back unchanged,
                    // so TermMode_600_Ohms never moves.
                    if (atConfig.Version == (int)SKVersion.SK20Version)
                    {
                        TerminationMode impTermMode = this.GetConvertedTermMode(this.impNoiseTermModeIndex, MaximumColumn);
                        switch (impTermMode)
                        {
                            case TerminationMode.TermMode_135_Ohms:
                                impTermMode = TerminationMode.TermMode_100_Ohms;
                                break;
                            case TerminationMode.TermMode_100_Ohms:
                                impTermMode = TerminationMode.TermMode_75_Ohms;
                                break;
                            case TerminationMode.TermMode_75_Ohms:
                                impTermMode = TerminationMode.TermMode_135_Ohms;
                                break;
                        }
                    this.dgvScript.Rows[this.impNoiseTermModeIndex].Cells[MaximumColumn].Value = Utility.TerminationModeText(impTermMode, false);
                    }
                    else
                    {
                        // Older versions cycle TermMode_135_Ohms, TermMode_120_Ohms and
                        // TermMode_100_Ohms in that order; other modes stay as they are.
                        TerminationMode impTermMode = this.GetConvertedTermMode(this.impNoiseTermModeIndex, MaximumColumn);
                        switch (impTermMode)
                        {
                            case TerminationMode.TermMode_135_Ohms:
                                impTermMode = TerminationMode.TermMode_120_Ohms;
                                break;
                            case TerminationMode.TermMode_120_Ohms:
                                impTermMode = TerminationMode.TermMode_100_Ohms;
                                break;
                            case TerminationMode.TermMode_100_Ohms:
                                impTermMode = TerminationMode.TermMode_135_Ohms;
                                break;
                        }
                        this.dgvScript.Rows[this.impNoiseTermModeIndex].Cells[MaximumColumn].Value = Utility.TerminationModeText(impTermMode, false);
                    }
                    this.dataModified = true;
                }
                else if (e.RowIndex == this.impNoiseBlankingTimeIndex)
                {
                    // Blanking time cycles 125 ms, 1000 ms, 10 ms and back to 125 ms; an unlisted
                    // numeric value falls to the default case and becomes 125 ms.
                    ImpBlankingTime blankingTime = this.GetConvertedBlankingTime(e.RowIndex, e.ColumnIndex);
                    switch (blankingTime)
                    {
                        case ImpBlankingTime.ImpBlanking_125ms:
                            blankingTime = ImpBlankingTime.ImpBlanking_1000ms;
                            break;
                        case ImpBlankingTime.ImpBlanking_1000ms:
                            blankingTime = ImpBlankingTime.ImpBlanking_10ms;
                            break;
                        case ImpBlankingTime.ImpBlanking_10ms:
                        default:
                            blankingTime = ImpBlankingTime.ImpBlanking_125ms;
                            break;
                    }
                    this.dgvScript.Rows[this.impNoiseBlankingTimeIndex].Cells[MaximumColumn].Value = EnumDescription.GetDescription(blankingTime);
                    this.dataModified = true;
                }
            }
        }

        /// <summary>
        /// Keeps the rule that capacitance balance needs length: unchecking the length box also
        /// unchecks balance, and checking balance also checks length. EditedFormattedValue is read
        /// because the clicked box's new state is not yet committed to its Value when this event
        /// fires.
        /// </summary>
        private void dgvScript_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == CheckBoxColumn && !this.dgvScript.ReadOnly)
            {
                if (e.RowIndex == this.lenTRPassIndex)
                {
                    if (!Convert.ToBoolean(this.dgvScript.CurrentCell.EditedFormattedValue))
                        this.dgvScript.Rows[this.capIndex].Cells[CheckBoxColumn].Value = false;
                }
                else if (e.RowIndex == this.capIndex)
                {
                    if (Convert.ToBoolean(this.dgvScript.CurrentCell.EditedFormattedValue))
                        this.dgvScript.Rows[this.lenTRPassIndex].Cells[CheckBoxColumn].Value = true;
                }
            }
            // UpdateStyles runs after every content click in any column, not only after the linked
            // boxes change.
            this.UpdateStyles();
        }

        /// <summary>
        /// Refills the grid from atConfig each time the form is shown, which also clears
        /// dataModified. Cell changes not yet copied by UpdateConfiguration are lost when the form
        /// is hidden and shown again, and unit or language changes made meanwhile take effect.
        /// </summary>
        private void frmAutotestScript_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.PopulateFields();
            }
        }

        /// <summary>
        /// Standard designer disposal of the component container, then of the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides placing controls, it wires the five grid event handlers plus
        /// Load and VisibleChanged, gives the select column TrueValue "1" and FalseValue "0" (which
        /// IsTestSelected reads through Convert.ToInt32), and makes the name and pair columns
        /// read-only for all rows.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblInactiveVal = new System.Windows.Forms.Label();
            this.lblInactiveTxt = new System.Windows.Forms.Label();
            this.lblVersionVal = new System.Windows.Forms.Label();
            this.lblVersionTxt = new System.Windows.Forms.Label();
            this.lblDateVal = new System.Windows.Forms.Label();
            this.lblHdr = new System.Windows.Forms.Label();
            this.lblNameTxt = new System.Windows.Forms.Label();
            this.lblDateTxt = new System.Windows.Forms.Label();
            this.gpLine1 = new System.Windows.Forms.GroupBox();
            this.lblAcDcMsg = new System.Windows.Forms.Label();
            this.lblScriptName = new System.Windows.Forms.Label();
            this.dgvScript = new System.Windows.Forms.DataGridView();
            this.TestSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TestName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TestPair = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MinValues = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MaxValues = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gpLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScript)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInactiveVal
            // 
            this.lblInactiveVal.BackColor = System.Drawing.Color.Transparent;
            this.lblInactiveVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInactiveVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblInactiveVal.Location = new System.Drawing.Point(184, 29);
            this.lblInactiveVal.Name = "lblInactiveVal";
            this.lblInactiveVal.Size = new System.Drawing.Size(178, 19);
            this.lblInactiveVal.TabIndex = 15;
            this.lblInactiveVal.Text = "lblInactiveVal";
            this.lblInactiveVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInactiveTxt
            // 
            this.lblInactiveTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblInactiveTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInactiveTxt.Location = new System.Drawing.Point(12, 29);
            this.lblInactiveTxt.Name = "lblInactiveTxt";
            this.lblInactiveTxt.Size = new System.Drawing.Size(172, 19);
            this.lblInactiveTxt.TabIndex = 16;
            this.lblInactiveTxt.Text = "lblInactiveTxt";
            this.lblInactiveTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVersionVal
            // 
            this.lblVersionVal.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblVersionVal.Location = new System.Drawing.Point(508, 5);
            this.lblVersionVal.Name = "lblVersionVal";
            this.lblVersionVal.Size = new System.Drawing.Size(178, 18);
            this.lblVersionVal.TabIndex = 13;
            this.lblVersionVal.Text = "lblVersionVal";
            this.lblVersionVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersionTxt
            // 
            this.lblVersionTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionTxt.Location = new System.Drawing.Point(349, 5);
            this.lblVersionTxt.Name = "lblVersionTxt";
            this.lblVersionTxt.Size = new System.Drawing.Size(153, 18);
            this.lblVersionTxt.TabIndex = 14;
            this.lblVersionTxt.Text = "lblVersionTxt";
            this.lblVersionTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateVal
            // 
            this.lblDateVal.BackColor = System.Drawing.Color.Transparent;
            this.lblDateVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblDateVal.Location = new System.Drawing.Point(508, 29);
            this.lblDateVal.Name = "lblDateVal";
            this.lblDateVal.Size = new System.Drawing.Size(178, 19);
            this.lblDateVal.TabIndex = 9;
            this.lblDateVal.Text = "lblDateVal";
            this.lblDateVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHdr
            // 
            this.lblHdr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHdr.BackColor = System.Drawing.Color.Transparent;
            this.lblHdr.Font = new System.Drawing.Font("Arial", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr.Location = new System.Drawing.Point(-23, 0);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new System.Drawing.Size(669, 32);
            this.lblHdr.TabIndex = 12;
            this.lblHdr.Text = "lblHdr";
            this.lblHdr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNameTxt
            // 
            this.lblNameTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblNameTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNameTxt.Location = new System.Drawing.Point(16, 5);
            this.lblNameTxt.Name = "lblNameTxt";
            this.lblNameTxt.Size = new System.Drawing.Size(168, 18);
            this.lblNameTxt.TabIndex = 11;
            this.lblNameTxt.Text = "lblNameTxt";
            this.lblNameTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateTxt
            // 
            this.lblDateTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblDateTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateTxt.Location = new System.Drawing.Point(349, 29);
            this.lblDateTxt.Name = "lblDateTxt";
            this.lblDateTxt.Size = new System.Drawing.Size(153, 19);
            this.lblDateTxt.TabIndex = 10;
            this.lblDateTxt.Text = "lblDateTxt";
            this.lblDateTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gpLine1
            // 
            this.gpLine1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gpLine1.BackColor = System.Drawing.SystemColors.Info;
            this.gpLine1.Controls.Add(this.lblAcDcMsg);
            this.gpLine1.Location = new System.Drawing.Point(-53, 105);
            this.gpLine1.Margin = new System.Windows.Forms.Padding(4);
            this.gpLine1.Name = "gpLine1";
            this.gpLine1.Padding = new System.Windows.Forms.Padding(4);
            this.gpLine1.Size = new System.Drawing.Size(737, 91);
            this.gpLine1.TabIndex = 3;
            this.gpLine1.TabStop = false;
            this.gpLine1.Text = "gpLine1";
            // 
            // lblAcDcMsg
            // 
            this.lblAcDcMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblAcDcMsg.BackColor = System.Drawing.SystemColors.Info;
            this.lblAcDcMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAcDcMsg.Location = new System.Drawing.Point(14, 20);
            this.lblAcDcMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAcDcMsg.Name = "lblAcDcMsg";
            this.lblAcDcMsg.Size = new System.Drawing.Size(713, 60);
            this.lblAcDcMsg.TabIndex = 0;
            this.lblAcDcMsg.Text = "lblAcDcMsg";
            // 
            // lblScriptName
            // 
            this.lblScriptName.BackColor = System.Drawing.Color.Transparent;
            this.lblScriptName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblScriptName.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblScriptName.Location = new System.Drawing.Point(184, 5);
            this.lblScriptName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblScriptName.Name = "lblScriptName";
            this.lblScriptName.Size = new System.Drawing.Size(178, 18);
            this.lblScriptName.TabIndex = 2;
            this.lblScriptName.Text = "lblScriptName";
            this.lblScriptName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvScript
            // 
            this.dgvScript.AllowUserToAddRows = false;
            this.dgvScript.AllowUserToDeleteRows = false;
            this.dgvScript.AllowUserToResizeRows = false;
            this.dgvScript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.dgvScript.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvScript.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvScript.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvScript.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvScript.ColumnHeadersHeight = 25;
            this.dgvScript.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvScript.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TestSelect,
            this.TestName,
            this.TestPair,
            this.MinValues,
            this.MaxValues});
            this.dgvScript.Location = new System.Drawing.Point(-53, 200);
            this.dgvScript.MultiSelect = false;
            this.dgvScript.Name = "dgvScript";
            this.dgvScript.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvScript.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvScript.RowHeadersVisible = false;
            this.dgvScript.RowHeadersWidth = 4;
            this.dgvScript.RowTemplate.Height = 24;
            this.dgvScript.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvScript.Size = new System.Drawing.Size(737, 596);
            this.dgvScript.TabIndex = 1;
            this.dgvScript.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvScript_CellBeginEdit);
            this.dgvScript.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvScript_CellEndEdit);
            this.dgvScript.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvScript_CellPainting);
            this.dgvScript.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvScript_CellClick);
            this.dgvScript.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvScript_CellContentClick);
            // 
            // TestSelect
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.NullValue = false;
            this.TestSelect.DefaultCellStyle = dataGridViewCellStyle3;
            this.TestSelect.FalseValue = "0";
            this.TestSelect.Frozen = true;
            this.TestSelect.HeaderText = Strings_en_US_sec.IDS_Ve_REV;
            this.TestSelect.Name = "TestSelect";
            this.TestSelect.TrueValue = "1";
            this.TestSelect.Width = 50;
            // 
            // TestName
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TestName.DefaultCellStyle = dataGridViewCellStyle4;
            this.TestName.Frozen = true;
            this.TestName.HeaderText = "TestName";
            this.TestName.Name = "TestName";
            this.TestName.ReadOnly = true;
            this.TestName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TestName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TestName.Width = 250;
            // 
            // TestPair
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.TestPair.DefaultCellStyle = dataGridViewCellStyle5;
            this.TestPair.Frozen = true;
            this.TestPair.HeaderText = "TestPair";
            this.TestPair.Name = "TestPair";
            this.TestPair.ReadOnly = true;
            this.TestPair.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TestPair.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TestPair.Width = 75;
            // 
            // MinValues
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.MinValues.DefaultCellStyle = dataGridViewCellStyle6;
            this.MinValues.Frozen = true;
            this.MinValues.HeaderText = "MinValues";
            this.MinValues.Name = "MinValues";
            this.MinValues.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MinValues.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MaxValues
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.MaxValues.DefaultCellStyle = dataGridViewCellStyle7;
            this.MaxValues.Frozen = true;
            this.MaxValues.HeaderText = "MaxValues";
            this.MaxValues.Name = "MaxValues";
            this.MaxValues.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MaxValues.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.Controls.Add(this.lblInactiveVal);
            this.panel1.Controls.Add(this.lblVersionVal);
            this.panel1.Controls.Add(this.lblInactiveTxt);
            this.panel1.Controls.Add(this.lblVersionTxt);
            this.panel1.Controls.Add(this.lblDateVal);
            this.panel1.Controls.Add(this.lblNameTxt);
            this.panel1.Controls.Add(this.lblDateTxt);
            this.panel1.Controls.Add(this.lblScriptName);
            this.panel1.Location = new System.Drawing.Point(-36, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(695, 68);
            this.panel1.TabIndex = 17;
            // 
            // frmAutotestScript
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(669, 812);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgvScript);
            this.Controls.Add(this.lblHdr);
            this.Controls.Add(this.gpLine1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmAutotestScript";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmAutotestScript";
            this.Load += new System.EventHandler(this.frmAutotestScript_Load);
            this.VisibleChanged += new System.EventHandler(this.frmAutotestScript_VisibleChanged);
            this.gpLine1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvScript)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
