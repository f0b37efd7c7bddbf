/*
 * Shows a bonded DSL test made of two line records: header labels, group totals from
 * BondedModemDslRecord, per-line showtime, line-failure and band tables, and four DslPlot charts.
 * The constructor wraps the records. The Load handler then adds empty grid rows, keeping their
 * indexes in enum-keyed dictionaries, before any FillCell call writes labels and values into them.
 * The charts get data only when DslGraphs is called. Print runs a three-page PrintDocument in
 * which dsl_Print passes a shrinking Rectangle by ref through the Draw helpers. DrawDataGrid rules
 * each table and calls a FillGrid delegate to write its text, and the delegates pick their record
 * from the shared index field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using FentaTra.DataStructure;
using FentaTra.UserControls;

namespace FentaTra.Forms
{
    public partial class frmBondedModem : Form
    {
        #region Enums

        /// <summary>
        /// Column positions in the showtime and group grids; FillCell casts a member straight to a
        /// cell index, so the order must match the designer's Desc, Up, Down column order.
        /// </summary>
        private enum ColId
        {
            Desc,
            UpStream,
            DownStream
        }

        /// <summary>
        /// Keys for rowIds; the row index stored for each member comes from the order of Rows.Add
        /// calls in InitializeTableRows.
        /// </summary>
        private enum RowId
        {
            LinkRate,
            MaxRate,
            Cap,
            Snr,
            Power,
            Attn,
            Inp,
            Delay
        }

        /// <summary>
        /// Same layout as RowId, but keyed into rowIds2 for the second line's showtime grid.
        /// </summary>
        private enum RowId2
        {
            LinkRate,
            MaxRate,
            Cap,
            Snr,
            Power,
            Attn,
            Inp,
            Delay
        }

        private enum RowLFId
        {
            Fec,
            Crc,
            Es,
            Uas,
            Los,
            Lof
        }

        private enum RowLFId2
        {
            Fec,
            Crc,
            Es,
            Uas,
            Los,
            Lof
        }

        private enum RowBandStatusId
        {
            Band1,
            Band2,
            Band3,
            Band4,
            Band5,
            Band6,
            Band7,
            Band8
        }

        private enum RowBandStatusId2
        {
            Band1,
            Band2,
            Band3,
            Band4,
            Band5,
            Band6,
            Band7,
            Band8
        }

        /// <summary>
        /// Keys for grouprowIds1; InitShowTimeGroupRows adds grid rows for the first three members
        /// only.
        /// </summary>
        private enum GroupRowId1
        {
            GroupLinkRate,
            GroupMaxRate,
            GroupCapacity,
            GroupSnr,
            /// <summary>
            /// No group grid row is created for this member; the lapse time is shown in
            /// lblLapseTimeValue instead.
            /// </summary>
            LapseTime
        }

        /// <summary>
        /// Keys for grouprowIds2, one per row of dg_GroupLineFailure, in the FEC, CRC, LOS, LOF
        /// order that AddGroupShowTimeToView labels.
        /// </summary>
        private enum GroupRowId2
        {
            GroupFec,
            GroupCRC,
            GroupLOS,
            GroupLOF
        }

        /// <summary>
        /// Band grid columns, cast to a cell index; the order matches the Band, LATN, SATN, SNR,
        /// Power columns added to both band grids.
        /// </summary>
        private enum BandColId
        {
            Band,
            LATN,
            SATN,
            SNR,
            Power
        }
        #endregion

        /// <summary>
        /// Each map holds the row index returned by Rows.Add for an enum key. They are filled once
        /// during Load, and a FillCell overload given a key that was never added throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<RowId,          int> rowIds = new Dictionary<RowId, int>();
        private readonly Dictionary<RowId2,         int> rowIds2 = new Dictionary<RowId2, int>();
        private readonly Dictionary<RowLFId,        int> rowLFIds = new Dictionary<RowLFId, int>();
        private readonly Dictionary<RowLFId2,       int> rowLFIds2 = new Dictionary<RowLFId2, int>();
        private readonly Dictionary<RowBandStatusId,int> rowBandStatus = new Dictionary<RowBandStatusId, int>();
        private readonly Dictionary<RowBandStatusId2, int> rowBandStatus2 = new Dictionary<RowBandStatusId2, int>();
        private readonly Dictionary<GroupRowId1, int> grouprowIds1 = new Dictionary<GroupRowId1, int>();
        private readonly Dictionary<GroupRowId2, int> grouprowIds2 = new Dictionary<GroupRowId2, int>();
        private FentaTra.DataStructure.BondedModemDslRecord _bondedModemDslRecord;
        /// <summary>
        /// Captured in the Load handler and read by dsl_Print to decide whether band-status tables
        /// are printed.
        /// </summary>
        private DslRecord.ModemType dslType;

        public Boolean IsBondedModem
        {
            get { return _bondedModemDslRecord.IsBondedModem; }
        }
        /// <summary>
        /// Replacing the record through the setter does not refresh the grids or recordCount;
        /// InitializePage has to run again to rewrite cell values.
        /// </summary>
        public BondedModemDslRecord BondedModemDslRecord
        {
            get { return _bondedModemDslRecord; }
            set { _bondedModemDslRecord = value; }
        }
        /// <summary>
        /// Count of the constructor's list; it bounds the print loops in dsl_Print.
        /// </summary>
        int recordCount;
        /// <summary>
        /// Shared cursor for printing: the FillGrid delegates have no record parameter, so
        /// dsl_Print sets this field before each Draw call and the fill methods read
        /// DslRecords[index].
        /// </summary>
        int index;
        internal int Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// Per-line spectrum accessors; the parameter shadows the index field, so the caller's
        /// argument picks the record.
        /// </summary>
        private double[] HLotData(int index)   { return _bondedModemDslRecord.DslRecords[index].Hlog; }
        private double[] QlnLotData(int index) { return _bondedModemDslRecord.DslRecords[index].Qln; }
        private double[] SrnData(int index)    { return _bondedModemDslRecord.DslRecords[index].Snr; }
        private double[] BitsPerData(int index){ return _bondedModemDslRecord.DslRecords[index].BitsPerTone; }

        private List<double[]> hplotLines;
        private List<double[]> bitPlotLines;
        private List<double[]> snrData;
        private List<double[]> qlnData;
        /// <summary>
        /// Page counter for dsl_Print; Print resets it to 1 before each job.
        /// </summary>
        private int printingPage;
      

        /// <summary>
        /// TopLevel is false and Dock is Fill so the form can be added to another container's
        /// Controls as a child. Grids are left empty here; rows and values are added in the Load
        /// handler.
        /// </summary>
        public frmBondedModem(List<DslRecord> records)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            TopLevel = false;
            _bondedModemDslRecord = new BondedModemDslRecord(records);
            recordCount = records.Count;
            hplotLines = new List<double[]>();
            bitPlotLines = new List<double[]>();
            snrData = new List<double[]>();
            qlnData = new List<double[]>();
          
        }
       

        /// <summary>
        /// Shared by lblHdr on screen and by DrawHeader on the printed page, so both titles match.
        /// </summary>
        private string HeaderText{ get { return StringManager.GetString("IDS_SD_SIDEKICK") + " - xDSL"; } }
        /// <summary>
        /// Writes the description column and group values first, then the per-line values. The grid
        /// rows must already exist, because every FillCell indexes grid.Rows directly.
        /// </summary>
        public void InitializePage()
        {   
               DisplayGrids();
               SetControlValues();
        }
        /// <summary>
        /// Not called from the Load handler, so the four plots stay empty until the host calls
        /// this.
        /// </summary>
        public void DslGraphs()
        {
            InitializeGraphs();
        }
        /// <summary>
        /// Replaces designer placeholder text with localized captions; the group titles join two
        /// localized strings with a space.
        /// </summary>
        private void InitializeLabels()
        {
            lblHdr.Text              = HeaderText;
            lblDateTxt.Text          = StringManager.GetStringWithColon("IDS_SD_DATE");
            lblNameTxt.Text          = StringManager.GetStringWithColon("IDS_NAME");
            tblTypeTxt.Text          = StringManager.GetStringWithColon("IDS_DSL_TYPE");
            lblProfileTxt.Text       = StringManager.GetStringWithColon("IDS_DSL_PROFILE");
            lblModemVerTxt.Text      = StringManager.GetStringWithColon("IDS_DSL_MODEM_VERSION");
            lblVendorIdTxt.Text      = StringManager.GetStringWithColon("IDS_DSL_VENDOR_ID");
            lblGroupShowTime.Text    = StringManager.GetString("IDS_DSL_GROUP") + " " + StringManager.GetString("IDS_DSL_SHOWTIME");
            lblGroupLineFailure.Text = StringManager.GetString("IDS_DSL_GROUP") + " " + StringManager.GetString("IDS_DSL_LINE_FAILURE");
        }
        /// <summary>
        /// Header values come from record 0 only. With no records the method returns and the
        /// designer placeholder texts stay visible.
        /// </summary>
        private void DisplayModemHeaderValue()
        {

            if (_bondedModemDslRecord.DslRecords.Count <= 0)
            {
                return;
            }
            lblNameVal.Text     = _bondedModemDslRecord.DslRecords[0].Name;
            lblTypeVal.Text     = _bondedModemDslRecord.DslRecords[0].Type.ToString();
            lblDateVal.Text     = _bondedModemDslRecord.DslRecords[0].DateTime.ToString();
            // The profile caption is hidden when the profile is an empty string; the value label
            // is still assigned.
            lblProfileTxt.Visible = _bondedModemDslRecord.DslRecords[0].Profile != "";
            lblProfileVal.Text  = _bondedModemDslRecord.DslRecords[0].Profile;
            lblModemVerVal.Text = _bondedModemDslRecord.DslRecords[0].ModemVersion;
            lblVendorIdVal.Text = _bondedModemDslRecord.DslRecords[0].VendorId;
               
        }

        /// <summary>
        /// The steps run in a fixed order: rows are created (InitShowTimeGroupRows,
        /// InitializeTableRows) before InitializePage writes into them, and dslType is stored for
        /// later printing.
        /// </summary>
        private void frmBondedModem_Load(object sender, EventArgs e)
        {
            dslType = _bondedModemDslRecord.GetModemType();

            InitializeLabels();
            InitShowTimeGroupRows();
            InitializeTableRows();
            DisplayModemHeaderValue();
            InitializeColumnHeaders();
            InitializePage();     
        }
        /// <summary>
        /// Group values and labels are filled first, then the description column of the per-line
        /// grids.
        /// </summary>
        private void DisplayGrids()
        {
            AddGroupShowTimeToView();
            DecsRows();
        }

        /// <summary>
        /// Adds three group showtime rows (indexes 0 to 2) and four group line-failure rows (0 to
        /// 3). AddGroupShowTimeToView writes to these by literal index, so the counts must stay in
        /// step.
        /// </summary>
        private void InitShowTimeGroupRows()
        {
            grouprowIds1[GroupRowId1.GroupLinkRate] = dg_GroupShowTime.Rows.Add();
            grouprowIds1[GroupRowId1.GroupMaxRate]  = dg_GroupShowTime.Rows.Add();
            grouprowIds1[GroupRowId1.GroupCapacity] = dg_GroupShowTime.Rows.Add();

            grouprowIds2[GroupRowId2.GroupFec] = dg_GroupLineFailure.Rows.Add();
            grouprowIds2[GroupRowId2.GroupCRC] = dg_GroupLineFailure.Rows.Add();
            grouprowIds2[GroupRowId2.GroupLOS] = dg_GroupLineFailure.Rows.Add();
            grouprowIds2[GroupRowId2.GroupLOF] = dg_GroupLineFailure.Rows.Add();
        }

        /// <summary>
        /// All writes sit in one try block. The first exception stops the remaining writes, and it
        /// is discarded, so any cells after that point keep their previous content.
        /// </summary>
        private void AddGroupShowTimeToView()
        {
            try
            {
                FillCell(dg_GroupShowTime, 0, 0, StringManager.GetString("IDS_DSL_LINK_RATE"));
                FillCell(dg_GroupShowTime, 1, 0, StringManager.GetString("IDS_DSL_MAX_RATE"));
                FillCell(dg_GroupShowTime, 2, 0, StringManager.GetString("IDS_DSL_CAPACITY"));

                // These connection labels read record 1, the second line. If reading it throws,
                // the catch also skips every group value written below.
                lblLapseTimeValue.Text = string.Format("{0}",_bondedModemDslRecord.DslRecords[1].LapseTime);
                lblLength.Text = string.Format("Length: {0}",_bondedModemDslRecord.DslRecords[1].MeasureLengthString);
                lblPhyValue.Text =string.Format("{0}",_bondedModemDslRecord.DslRecords[1].PhyVer);
          

                // Column 1 takes the upstream total and column 2 the downstream total, matching
                // ColId.UpStream and ColId.DownStream; the totals are computed inside
                // BondedModemDslRecord.
                FillCell(dg_GroupShowTime, 0, 1, BondedModemDslRecord.GroupLinkRateUp());
                FillCell(dg_GroupShowTime, 0, 2, BondedModemDslRecord.GroupLinkRateDown());

                FillCell(dg_GroupShowTime, 1, 1, BondedModemDslRecord.GroupMaxRateUp());
                FillCell(dg_GroupShowTime, 1, 2, BondedModemDslRecord.GroupMaxRateDown());

                FillCell(dg_GroupShowTime, 2, 1, BondedModemDslRecord.GroupCapacityUp());
                FillCell(dg_GroupShowTime, 2, 2, BondedModemDslRecord.GroupCapacityDown());
             
                // Row captions are literal text in the same order as the GroupRowId2 members.
                FillCell(dg_GroupLineFailure, 0, 0, "FEC");
                FillCell(dg_GroupLineFailure, 1, 0, "CRC");
                FillCell(dg_GroupLineFailure, 2, 0, "LOS");
                FillCell(dg_GroupLineFailure, 3, 0, "LOF");

                FillCell(dg_GroupLineFailure, 0, 1, BondedModemDslRecord.GetGroupUpLineFailureFec());
                FillCell(dg_GroupLineFailure, 0, 2, BondedModemDslRecord.GetGroupDownLineFailureFec());

                FillCell(dg_GroupLineFailure, 1, 1, BondedModemDslRecord.GetGroupUpLineFailureCrc());
                FillCell(dg_GroupLineFailure, 1, 2, BondedModemDslRecord.GetGroupDownLineFailureCrc());

                FillCell(dg_GroupLineFailure, 2, 1, BondedModemDslRecord.GetGroupUpLineFailureLos());
                FillCell(dg_GroupLineFailure, 2, 2, BondedModemDslRecord.GetGroupDownLineFailureLos());

                FillCell(dg_GroupLineFailure, 3, 1, BondedModemDslRecord.GetGroupUpLineFailureLof());
                FillCell(dg_GroupLineFailure, 3, 2, BondedModemDslRecord.GetGroupDownLineFailureLof());

            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Overwrites the designer header text with localized strings; LATN and SATN stay literal.
        /// An exception is written to the console and stops the remaining header updates.
        /// </summary>
        private void InitializeColumnHeaders()
        {
            try
            {
                Col_GrouplLineFailureTest.HeaderText= StringManager.GetString("IDS_DSL_TEST");
                Col_GroupLineFailureUp.HeaderText = StringManager.GetString("IDS_DSL_UP");
                Col_GroupLineFailureDown.HeaderText = StringManager.GetString("IDS_DSL_DOWN");
               
                ColShowTimeId.HeaderText = StringManager.GetString("IDS_DSL_TEST");
                colShowTimeUp.HeaderText = StringManager.GetString("IDS_DSL_UP");
                colShowTimeDown.HeaderText = StringManager.GetString("IDS_DSL_DOWN");

                Col_GrouplLineFailureTest.HeaderText = StringManager.GetString("IDS_DSL_TEST");
                Col_GroupLineFailureUp.HeaderText = StringManager.GetString("IDS_DSL_UP");
                Col_GroupLineFailureDown.HeaderText = StringManager.GetString("IDS_DSL_DOWN");



                colDesc.HeaderText = StringManager.GetString("IDS_DSL_TEST");
                colUp.HeaderText = StringManager.GetString("IDS_DSL_UP");
                colDown.HeaderText = StringManager.GetString("IDS_DSL_DOWN");

                colDesc2.HeaderText = StringManager.GetString("IDS_DSL_TEST");
                colUp2.HeaderText = StringManager.GetString("IDS_DSL_UP");
                colDown2.HeaderText = StringManager.GetString("IDS_DSL_DOWN");


                colLFDesc.HeaderText = StringManager.GetString("IDS_DSL_TEST");
                colLFUp.HeaderText = StringManager.GetString("IDS_DSL_UP");
                colLFDown.HeaderText = StringManager.GetString("IDS_DSL_DOWN");

                colLFDesc2.HeaderText = StringManager.GetString("IDS_DSL_TEST");
                colLFUp2.HeaderText = StringManager.GetString("IDS_DSL_UP");
                colLFDown2.HeaderText = StringManager.GetString("IDS_DSL_DOWN");

                Band.HeaderText = StringManager.GetString("IDS_DSL_BAND");
                LATN.HeaderText = "LATN";
                SATN.HeaderText = "SATN";
                SNR.HeaderText = StringManager.GetString("IDS_DSL_SNR_MARGIN");
                Power.HeaderText = StringManager.GetString("IDS_DSL_POWER");

                Band2.HeaderText = StringManager.GetString("IDS_DSL_BAND");
                LATN2.HeaderText = "LATN";
                SATN2.HeaderText = "SATN";
                SNR2.HeaderText = StringManager.GetString("IDS_DSL_SNR_MARGIN");
                Power2.HeaderText = StringManager.GetString("IDS_DSL_POWER");


            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }

        /// <summary>
        /// Each grid starts empty, so Rows.Add returns 0, 1, 2 and so on, and every stored index
        /// equals the member's position (RowId.Snr gets 3). That is why other methods can also
        /// address these rows with plain integer literals.
        /// </summary>
        private void InitializeTableRows()
        {
            rowIds[RowId.LinkRate] = GridShowTimeLine1.Rows.Add();
            rowIds[RowId.MaxRate]  = GridShowTimeLine1.Rows.Add();
            rowIds[RowId.Cap]      = GridShowTimeLine1.Rows.Add();
            rowIds[RowId.Snr]      = GridShowTimeLine1.Rows.Add();
            rowIds[RowId.Power]    = GridShowTimeLine1.Rows.Add();
            rowIds[RowId.Attn]     = GridShowTimeLine1.Rows.Add();
            rowIds[RowId.Inp]      = GridShowTimeLine1.Rows.Add();
            rowIds[RowId.Delay]    = GridShowTimeLine1.Rows.Add();

            rowIds2[RowId2.LinkRate] = GridShowTimeLine2.Rows.Add();
            rowIds2[RowId2.MaxRate]  = GridShowTimeLine2.Rows.Add();
            rowIds2[RowId2.Cap]      = GridShowTimeLine2.Rows.Add();
            rowIds2[RowId2.Snr]      = GridShowTimeLine2.Rows.Add();
            rowIds2[RowId2.Power]    = GridShowTimeLine2.Rows.Add();
            rowIds2[RowId2.Attn]     = GridShowTimeLine2.Rows.Add();
            rowIds2[RowId2.Inp]      = GridShowTimeLine2.Rows.Add();
            rowIds2[RowId2.Delay]    = GridShowTimeLine2.Rows.Add();
           
            rowLFIds[RowLFId.Fec]    = GridLineFailure1.Rows.Add();
            rowLFIds[RowLFId.Crc]    = GridLineFailure1.Rows.Add();
            rowLFIds[RowLFId.Es]     = GridLineFailure1.Rows.Add();
            rowLFIds[RowLFId.Uas]    = GridLineFailure1.Rows.Add();
            rowLFIds[RowLFId.Los]    = GridLineFailure1.Rows.Add();
            rowLFIds[RowLFId.Lof]    = GridLineFailure1.Rows.Add();

            rowLFIds2[RowLFId2.Fec]    = GridLineFailure2.Rows.Add();
            rowLFIds2[RowLFId2.Crc]    = GridLineFailure2.Rows.Add();
            rowLFIds2[RowLFId2.Es]     = GridLineFailure2.Rows.Add();
            rowLFIds2[RowLFId2.Uas]    = GridLineFailure2.Rows.Add();
            rowLFIds2[RowLFId2.Los]    = GridLineFailure2.Rows.Add();
            rowLFIds2[RowLFId2.Lof]    = GridLineFailure2.Rows.Add();

            
            rowBandStatus[RowBandStatusId.Band1] = GridBandStatus1.Rows.Add();
            rowBandStatus[RowBandStatusId.Band2] = GridBandStatus1.Rows.Add();
            rowBandStatus[RowBandStatusId.Band3] = GridBandStatus1.Rows.Add();
            rowBandStatus[RowBandStatusId.Band4] = GridBandStatus1.Rows.Add();
            rowBandStatus[RowBandStatusId.Band5] = GridBandStatus1.Rows.Add();
            rowBandStatus[RowBandStatusId.Band6] = GridBandStatus1.Rows.Add();
            rowBandStatus[RowBandStatusId.Band7] = GridBandStatus1.Rows.Add();
            rowBandStatus[RowBandStatusId.Band8] = GridBandStatus1.Rows.Add();

            rowBandStatus2[RowBandStatusId2.Band1] = GridBandStatus2.Rows.Add();
            rowBandStatus2[RowBandStatusId2.Band2] = GridBandStatus2.Rows.Add();
            rowBandStatus2[RowBandStatusId2.Band3] = GridBandStatus2.Rows.Add();
            rowBandStatus2[RowBandStatusId2.Band4] = GridBandStatus2.Rows.Add();
            rowBandStatus2[RowBandStatusId2.Band5] = GridBandStatus2.Rows.Add();
            rowBandStatus2[RowBandStatusId2.Band6] = GridBandStatus2.Rows.Add();
            rowBandStatus2[RowBandStatusId2.Band7] = GridBandStatus2.Rows.Add();
            rowBandStatus2[RowBandStatusId2.Band8] = GridBandStatus2.Rows.Add();
        }
        private void SetControlValues()
        {
            if (_bondedModemDslRecord.DslRecords.Count <= 0)
            {
                return;
            }
            // The enum overloads look up the row in rowIds and cast the ColId to the column. The
            // double overloads store text in "F" format, while the ulong overloads store the
            // number itself.
            FillCell(GridShowTimeLine1, RowId.LinkRate, ColId.UpStream, BondedModemDslRecord.DslRecords[0].UpStreamShowtime.LinkRate);
            FillCell(GridShowTimeLine1, RowId.LinkRate, ColId.DownStream, BondedModemDslRecord.DslRecords[0].DownStreamShowtime.LinkRate);
            FillCell(GridShowTimeLine1, RowId.MaxRate, ColId.UpStream, BondedModemDslRecord.DslRecords[0].UpStreamShowtime.MaxRate);
            FillCell(GridShowTimeLine1, RowId.MaxRate, ColId.DownStream, BondedModemDslRecord.DslRecords[0].DownStreamShowtime.MaxRate);
            FillCell(GridShowTimeLine1, RowId.Cap, ColId.UpStream, BondedModemDslRecord.DslRecords[0].UpStreamShowtime.Capacity);
            FillCell(GridShowTimeLine1, RowId.Cap, ColId.DownStream, BondedModemDslRecord.DslRecords[0].DownStreamShowtime.Capacity);
            FillCell(GridShowTimeLine1, RowId.Snr, ColId.UpStream, BondedModemDslRecord.DslRecords[0].UpStreamShowtime.SnrMargin);
            FillCell(GridShowTimeLine1, RowId.Snr, ColId.DownStream, BondedModemDslRecord.DslRecords[0].DownStreamShowtime.SnrMargin);
            FillCell(GridShowTimeLine1, RowId.Power, ColId.UpStream, BondedModemDslRecord.DslRecords[0].UpStreamShowtime.Power);
            FillCell(GridShowTimeLine1, RowId.Power, ColId.DownStream, BondedModemDslRecord.DslRecords[0].DownStreamShowtime.Power);
            FillCell(GridShowTimeLine1, RowId.Attn, ColId.UpStream, BondedModemDslRecord.DslRecords[0].UpStreamShowtime.Attenuation);
            FillCell(GridShowTimeLine1, RowId.Attn, ColId.DownStream, BondedModemDslRecord.DslRecords[0].DownStreamShowtime.Attenuation);
            FillCell(GridShowTimeLine1, RowId.Inp, ColId.UpStream, BondedModemDslRecord.DslRecords[0].UpStreamShowtime.Inp);
            FillCell(GridShowTimeLine1, RowId.Inp, ColId.DownStream, BondedModemDslRecord.DslRecords[0].DownStreamShowtime.Inp);
            FillCell(GridShowTimeLine1, RowId.Delay, ColId.UpStream, BondedModemDslRecord.DslRecords[0].UpStreamShowtime.IntDelay);
            FillCell(GridShowTimeLine1, RowId.Delay, ColId.DownStream, BondedModemDslRecord.DslRecords[0].DownStreamShowtime.IntDelay);

            FillCell(GridLineFailure1, 0, 1, BondedModemDslRecord.DslRecords[0].UpLineFailure.Fec);
            FillCell(GridLineFailure1, 1, 1, BondedModemDslRecord.DslRecords[0].UpLineFailure.Crc);
            FillCell(GridLineFailure1, 2, 1, BondedModemDslRecord.DslRecords[0].UpLineFailure.Es);
            FillCell(GridLineFailure1, 3, 1, BondedModemDslRecord.DslRecords[0].UpLineFailure.Uas);
            FillCell(GridLineFailure1, 4, 1, BondedModemDslRecord.DslRecords[0].UpLineFailure.Los);
            FillCell(GridLineFailure1, 5, 1, BondedModemDslRecord.DslRecords[0].UpLineFailure.Lof);

            FillCell(GridLineFailure1, 0, 2, BondedModemDslRecord.DslRecords[0].DownLineFailure.Fec);
            FillCell(GridLineFailure1, 1, 2, BondedModemDslRecord.DslRecords[0].DownLineFailure.Crc);
            FillCell(GridLineFailure1, 2, 2, BondedModemDslRecord.DslRecords[0].DownLineFailure.Es);
            FillCell(GridLineFailure1, 3, 2, BondedModemDslRecord.DslRecords[0].DownLineFailure.Uas);
            FillCell(GridLineFailure1, 4, 2, BondedModemDslRecord.DslRecords[0].DownLineFailure.Los);
            FillCell(GridLineFailure1, 5, 2, BondedModemDslRecord.DslRecords[0].DownLineFailure.Lof);
            try
            {
                FillCell(GridShowTimeLine2, 0, 1, BondedModemDslRecord.DslRecords[1].UpStreamShowtime.LinkRate);
                FillCell(GridShowTimeLine2, 0, 2, BondedModemDslRecord.DslRecords[1].DownStreamShowtime.LinkRate);
                FillCell(GridShowTimeLine2, 1, 1, BondedModemDslRecord.DslRecords[1].UpStreamShowtime.MaxRate);
                FillCell(GridShowTimeLine2, 1, 2, BondedModemDslRecord.DslRecords[1].DownStreamShowtime.MaxRate);
                FillCell(GridShowTimeLine2, 2, 1, BondedModemDslRecord.DslRecords[1].UpStreamShowtime.Capacity);
                FillCell(GridShowTimeLine2, 2, 2, BondedModemDslRecord.DslRecords[1].DownStreamShowtime.Capacity);
                FillCell(GridShowTimeLine2, 3, 1, BondedModemDslRecord.DslRecords[1].UpStreamShowtime.SnrMargin);
                FillCell(GridShowTimeLine2, 3, 2, BondedModemDslRecord.DslRecords[1].DownStreamShowtime.SnrMargin);
                FillCell(GridShowTimeLine2, 4, 1, BondedModemDslRecord.DslRecords[1].UpStreamShowtime.Power);
                FillCell(GridShowTimeLine2, 4, 2, BondedModemDslRecord.DslRecords[1].DownStreamShowtime.Power);
                FillCell(GridShowTimeLine2, 5, 1, BondedModemDslRecord.DslRecords[1].UpStreamShowtime.Attenuation);
                FillCell(GridShowTimeLine2, 5, 2, BondedModemDslRecord.DslRecords[1].DownStreamShowtime.Attenuation);
                FillCell(GridShowTimeLine2, 6, 1, BondedModemDslRecord.DslRecords[1].UpStreamShowtime.Inp);
                FillCell(GridShowTimeLine2, 6, 2, BondedModemDslRecord.DslRecords[1].DownStreamShowtime.Inp);
                FillCell(GridShowTimeLine2, 7, 1, BondedModemDslRecord.DslRecords[1].UpStreamShowtime.IntDelay);
                FillCell(GridShowTimeLine2, 7, 2, BondedModemDslRecord.DslRecords[1].DownStreamShowtime.IntDelay);

                FillCell(GridLineFailure2, 0, 1, BondedModemDslRecord.DslRecords[1].UpLineFailure.Fec);
                FillCell(GridLineFailure2, 1, 1, BondedModemDslRecord.DslRecords[1].UpLineFailure.Crc);
                FillCell(GridLineFailure2, 2, 1, BondedModemDslRecord.DslRecords[1].UpLineFailure.Es);
                FillCell(GridLineFailure2, 3, 1, BondedModemDslRecord.DslRecords[1].UpLineFailure.Uas);
                FillCell(GridLineFailure2, 4, 1, BondedModemDslRecord.DslRecords[1].UpLineFailure.Los);
                FillCell(GridLineFailure2, 5, 1, BondedModemDslRecord.DslRecords[1].UpLineFailure.Lof);

                FillCell(GridLineFailure2, 0, 2, BondedModemDslRecord.DslRecords[1].DownLineFailure.Fec);
                FillCell(GridLineFailure2, 1, 2, BondedModemDslRecord.DslRecords[1].DownLineFailure.Crc);
                FillCell(GridLineFailure2, 2, 2, BondedModemDslRecord.DslRecords[1].DownLineFailure.Es);
                FillCell(GridLineFailure2, 3, 2, BondedModemDslRecord.DslRecords[1].DownLineFailure.Uas);
                FillCell(GridLineFailure2, 4, 2, BondedModemDslRecord.DslRecords[1].DownLineFailure.Los);
                FillCell(GridLineFailure2, 5, 2, BondedModemDslRecord.DslRecords[1].DownLineFailure.Lof);

                // This local shadows the dslType field and is read again from the record; it only
                // controls the band group box on screen.
                DslRecord.ModemType dslType = BondedModemDslRecord.GetModemType();

                // ADSL hides the whole band section; any other modem type shows it and fills both
                // band grids.
                if (DslRecord.ModemType.ADSL == dslType)
                {   
                    groupBox1.Visible = false;
                }
                else
                {
                    groupBox1.Visible = true;
                        //**********FILL BAND******** Line1***************************************

                    int rowcnt = 7;
                    if (BondedModemDslRecord.DslRecords[0].Version >= 260)
                    {
                        rowcnt = 8;
                    }

                    for (int i = 0; i < rowcnt; i++)
                    {
                        RowBandStatusId band = (RowBandStatusId)i;
                        // The record's indexer returns band status by position, and casting i
                        // gives the matching grid row (i = 2 goes to Band3).
                        DslBandStatusRecord rec = _bondedModemDslRecord.DslRecords[0][i];


                        FillCell(GridBandStatus1, band, BandColId.Band, rec.BandName);
                        FillCell(GridBandStatus1, band, BandColId.LATN, rec.LineAttenuation);
                        FillCell(GridBandStatus1, band, BandColId.SATN, rec.SignalAttenuation);
                        FillCell(GridBandStatus1, band, BandColId.SNR, rec.SnrMargin);
                        FillCell(GridBandStatus1, band, BandColId.Power, rec.TxPower);
                    }
                    //**********FILL BAND******** Line2*************************************
                    for (int i = 0; i < rowcnt; i++)
                    {
                        RowBandStatusId2 band = (RowBandStatusId2)i;
                        DslBandStatusRecord rec = BondedModemDslRecord.DslRecords[1][i];


                        FillCell(GridBandStatus2, band, BandColId.Band, rec.BandName);
                        FillCell(GridBandStatus2, band, BandColId.LATN, rec.LineAttenuation);
                        FillCell(GridBandStatus2, band, BandColId.SATN, rec.SignalAttenuation);
                        FillCell(GridBandStatus2, band, BandColId.SNR, rec.SnrMargin);
                        FillCell(GridBandStatus2, band, BandColId.Power, rec.TxPower);
                    }
                }
               

            }
            catch
            {   

            }

            
        }

        /// <summary>
        /// Writes only the description column; the literal row indexes follow the RowId and RowLFId
        /// orders. The failure captions are literal text rather than localized strings.
        /// </summary>
        private void DecsRows()
        {
            try
            {
                //***********ShowTime Line1 values************
                FillCell(GridShowTimeLine1, 0, 0, StringManager.GetString("IDS_DSL_LINK_RATE"));
                FillCell(GridShowTimeLine1, 1, 0, StringManager.GetString("IDS_DSL_MAX_RATE"));
                FillCell(GridShowTimeLine1, 2, 0, StringManager.GetString("IDS_DSL_CAPACITY"));
                FillCell(GridShowTimeLine1, 3, 0, StringManager.GetString("IDS_DSL_SNR_MARGIN"));
                FillCell(GridShowTimeLine1, 4, 0, StringManager.GetString("IDS_DSL_POWER"));
                FillCell(GridShowTimeLine1, 5, 0, StringManager.GetString("IDS_DSL_ATTENUATION"));
                FillCell(GridShowTimeLine1, 6, 0, StringManager.GetString("IDS_DSL_INP"));
                FillCell(GridShowTimeLine1, 7, 0, StringManager.GetString("IDS_DSL_INT_DELAY"));

                //***********ShowTime Line2 values************
                FillCell(GridShowTimeLine2, 0, 0, StringManager.GetString("IDS_DSL_LINK_RATE"));
                FillCell(GridShowTimeLine2, 1, 0, StringManager.GetString("IDS_DSL_MAX_RATE"));
                FillCell(GridShowTimeLine2, 2, 0, StringManager.GetString("IDS_DSL_CAPACITY"));
                FillCell(GridShowTimeLine2, 3, 0, StringManager.GetString("IDS_DSL_SNR_MARGIN"));
                FillCell(GridShowTimeLine2, 4, 0, StringManager.GetString("IDS_DSL_POWER"));
                FillCell(GridShowTimeLine2, 5, 0, StringManager.GetString("IDS_DSL_ATTENUATION"));
                FillCell(GridShowTimeLine2, 6, 0, StringManager.GetString("IDS_DSL_INP"));
                FillCell(GridShowTimeLine2, 7, 0, StringManager.GetString("IDS_DSL_INT_DELAY"));

                //**************LineFailure Line1 values*******************
                FillCell(GridLineFailure1, 0, 0, "FEC");
                FillCell(GridLineFailure1, 1, 0, "CRC");
                FillCell(GridLineFailure1, 2, 0, "ES");
                FillCell(GridLineFailure1, 3, 0, "UAS");
                FillCell(GridLineFailure1, 4, 0, "LOS");
                FillCell(GridLineFailure1, 5, 0, "LOF");
                //**************LineFailure Line2 values*******************
                FillCell(GridLineFailure2, 0, 0, "FEC");
                FillCell(GridLineFailure2, 1, 0, "CRC");
                FillCell(GridLineFailure2, 2, 0, "ES");
                FillCell(GridLineFailure2, 3, 0, "UAS");
                FillCell(GridLineFailure2, 4, 0, "LOS");
                FillCell(GridLineFailure2, 5, 0, "LOF");
            }
            catch(Exception e)
            {   
                Console.WriteLine(e.Message);
            }
        }

        private void InitializeGraphs()
        {
            try
            {
                hlogPlot1.SetHeaderText("HLOG");
                hlogPlot1.SetPlotHeader();
                hplotLines.Add(_bondedModemDslRecord.DslRecords[0].Hlog);
                 hplotLines.Add(_bondedModemDslRecord.DslRecords[1].Hlog);
                hlogPlot1.SetDataToList(hplotLines);

                bitsPerPlot1.SetHeaderText("Bits Per Tone");
                bitsPerPlot1.SetPlotHeader();
                 bitPlotLines.Add(_bondedModemDslRecord.DslRecords[0].BitsPerTone);
                bitPlotLines.Add(_bondedModemDslRecord.DslRecords[1].BitsPerTone);
                bitsPerPlot1.SetDataToList(bitPlotLines);

                snrData.Add(_bondedModemDslRecord.DslRecords[0].Snr);
                snrData.Add(_bondedModemDslRecord.DslRecords[1].Snr);
                snrPlot1.SetHeaderText("SNR");
                snrPlot1.SetPlotHeader();
                snrPlot1.SetDataToList(snrData);

                qlnData.Add(_bondedModemDslRecord.DslRecords[0].Qln);
               qlnData.Add(_bondedModemDslRecord.DslRecords[1].Qln);
                qlnPlot1.SetHeaderText("QLN");
                qlnPlot1.SetPlotHeader();
                qlnPlot1.SetDataToList(qlnData);
            }
            catch (Exception )
            {
                return;
            }
        }

        /// <summary>
        /// The dialog is shown modally with this form as owner, and Cancel ends the job before any
        /// document is created. printingPage is reset so each job starts at page 1, and exceptions
        /// raised while printing are swallowed.
        /// </summary>
        public void Print(ref PrintDialog prnDlg)
        {
            if (prnDlg.ShowDialog(this) == DialogResult.Cancel) {
                return;
            }
 
            try {
                var pd = new PrintDocument();
                pd.PrinterSettings = prnDlg.PrinterSettings;
                pd.PrintPage += new PrintPageEventHandler(this.dsl_Print);
                printingPage = 1;
                // PrintDocument raises PrintPage repeatedly for as long as the handler sets
                // HasMorePages to true.
                pd.Print();
            }
            catch (Exception ) {
                return;
            }
        }

        /// <summary>
        /// Page 1 prints the tables, page 2 the HLOG and bits-per-tone plots, and page 3 the SNR
        /// and QLN plots; a higher counter ends the job. r starts as the page's margin bounds, and
        /// each Draw helper moves r.Y down and shrinks r.Height by the space it used.
        /// </summary>
        private void dsl_Print(object sender, PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Rectangle r = ev.MarginBounds;

            // Post-increment: the page is chosen by the current value, and the next PrintPage call
            // sees the following one.
            switch (printingPage++) {
                case 1:
                    DrawHeader(g, ref r);
                    DrawSummary(g, ref r);
                    DrawGroupShowTime(g, ref r);
                    DrawGroupLineFailure(g, ref r);
                    
                    // DrawGroupShowTime and DrawGroupLineFailure draw on copies and leave r
                    // unchanged, so this fixed 130-unit step moves past both group tables.
                    r.Y += 130;
                    r.Height -= 130;
                    // DrawShowtime puts record 1 in the right half and other indexes in the left
                    // half without moving r, so both lines print side by side. The field is set
                    // first because FillShowtimeGrid reads it.
                    for (int i = 0; i < recordCount; i++) {
                        index = i;
                        DrawShowtime(g, ref r,i);
                    }
                    r.Y += 160;
                    r.Height -= 160;
                    // Line-failure tables are laid out like the showtime tables, 160 units lower.
                    for (int i = 0; i < recordCount; i++)
                    {
                        index = i;
                        DrawLineFailure(g, ref r, i);
                    }
                    r.Y += 160;
                    r.Height -= 160;
                    for (int i = 0; i < recordCount; i++)
                    {
                        index = i;
                        // Band tables print only for VDSL. DrawBandStatus advances r by 160
                        // itself, so the two lines stack vertically.
                        if (DslRecord.ModemType.VDSL == dslType)
                            DrawBandStatus(g, ref r, i);
                    }
                    r.Y += 160;
                    r.Height -= 160;
                    ev.HasMorePages = true;
                    break;
                case 2:
                    DrawHeader(g, ref r);
                    DrawSummary(g, ref r);
           
                    // The remaining area is split in half. With r.Height 700 the HLOG plot gets
                    // 350, and the bits plot gets 347 (350 - 3) after a 5-unit nudge down. Its
                    // final position depends on how DslPlot.Print updates the rectangle it
                    // receives by ref.
                    Rectangle bits = new Rectangle(r.Location, r.Size);
                    int plotHeaderHeight = bits.Height/2-3;
                    bits.Height /= 2;
                     hlogPlot1.Print(g, ref bits);
                    bits.Y += 5;
                    bits.Height = plotHeaderHeight;
                    bitsPerPlot1.Print(g, ref bits);
                  
                    r.Y += 160;
                    r.Height -= 160;
                    ev.HasMorePages = true;
                    break;
                case 3:
                    DrawHeader(g, ref r);
                    DrawSummary(g, ref r);
    
                    // Same split as page 2: SNR takes the top half and QLN the slot below.
                    Rectangle snrRect = new Rectangle(r.Location, r.Size);
                    plotHeaderHeight = snrRect.Height/2-3;
                    snrRect.Height /= 2;
                    snrPlot1.Print(g, ref snrRect);
                    snrRect.Y += 5;
                    snrRect.Height = plotHeaderHeight;
                    qlnPlot1.Print(g, ref snrRect);
                  
                    // The last page; setting false stops further PrintPage calls.
                    ev.HasMorePages = false;
                    break;
                default:
                    ev.HasMorePages = false;
                    break;
            }
        }

        /// <summary>
        /// Clears the whole remaining area to white and outlines it with a rectangle one unit
        /// smaller on each axis, so the right and bottom edges stay inside the area. The title is
        /// centred (left + width/2 - textWidth/2), and then 45 units are consumed.
        /// </summary>
        private void DrawHeader(Graphics g, ref Rectangle r)
        {
            using (Pen p = new Pen(Brushes.Black)) {
                g.FillRectangle(Brushes.White, r);
                Size s = r.Size;
                s.Width -= 1;
                s.Height -= 1;
                Rectangle r2 = new Rectangle(r.Location, s);
                g.DrawRectangle(p, r2);
            }
 
            using (Font fnt = new Font("Arial", 16, FontStyle.Underline)) {
                string str = HeaderText;
                SizeF strSize = g.MeasureString(str, fnt);
                PointF pt1 = new PointF();
                pt1.X = r.Left+r.Width/2 - strSize.Width/2;
                pt1.Y = r.Top + 5;
                g.DrawString(str, fnt, Brushes.Red, pt1);
            }
 
            r.Y += 45;
            r.Height -= 45;
        }

        /// <summary>
        /// Lays out three caption/value column pairs: captions end at x1, x3 and x5, and values
        /// start 2 units to their right. Integer division applies first, so with r.Width 650: 650/6
        /// = 108, x1 = 208, x3 = 354, x5 = 640. The summary consumes 80 units of r in total.
        /// </summary>
        private void DrawSummary(Graphics g, ref Rectangle r)
        {
            // The font is disposed by the using block below, which takes this same instance.
            Font fnt = new Font("Arial", 9, FontStyle.Regular);
 
            float x1 = r.Width/6+100;
            float x2 = x1+2;
            float x3 = r.Width/6*3+30;
            float x4 = x3+2;
            float x5 = r.Width/6*5+100;
            float x6 = x5+2;
            
            using (fnt) {
                string str = StringManager.GetStringWithColon("IDS_NAME");
                SizeF strSize = g.MeasureString(str, fnt);
                PointF pt1 = new PointF();
                pt1.X = x1 - strSize.Width;
                pt1.Y = r.Top;
                g.DrawString(str, fnt, Brushes.Black, pt1);
                str = _bondedModemDslRecord.DslRecords[0].Name;
                strSize = g.MeasureString(str, fnt);
                pt1.X = x2;
                g.DrawString(str, fnt, Brushes.Navy, pt1);
               
                str = StringManager.GetStringWithColon("IDS_SD_DATE");
                strSize = g.MeasureString(str, fnt);
                pt1.X = x3 - strSize.Width;
                g.DrawString(str, fnt, Brushes.Black, pt1);
                // Date and time come from record 0 in short formats, followed by the time-zone
                // abbreviation from Utility.
                str = _bondedModemDslRecord.DslRecords[0].DateTime.ToShortDateString() + " " + _bondedModemDslRecord.DslRecords[0].DateTime.ToShortTimeString() + " " + Utility.GetTimeZoneAbrev();
                strSize = g.MeasureString(str, fnt);
                pt1.X = x4;
                g.DrawString(str, fnt, Brushes.Navy, pt1);

                str = "Connection Info:";
                strSize = g.MeasureString(str, fnt);
                pt1.X = x5 - strSize.Width;
                // This caption sits 15 units above the first row, over the vendor column.
                pt1.Y = r.Top-15;
                g.DrawString(str, fnt, Brushes.DarkCyan, pt1);
            
                str = StringManager.GetStringWithColon("IDS_DSL_VENDOR_ID");
                strSize = g.MeasureString(str, fnt);
                pt1.X = x5 - strSize.Width;
                pt1.Y = r.Top;
                g.DrawString(str, fnt, Brushes.Black, pt1);
                str = _bondedModemDslRecord.DslRecords[0].VendorId;
                strSize = g.MeasureString(str, fnt);
                pt1.X = x6;
                g.DrawString(str, fnt, Brushes.Navy, pt1);
              
                r.Y += 20;
                r.Height -= 20;
                str = StringManager.GetStringWithColon("IDS_DSL_TYPE");
                strSize = g.MeasureString(str, fnt);
                pt1.X = x1 - strSize.Width;
                pt1.Y = r.Top;
                g.DrawString(str, fnt, Brushes.Black, pt1);
                str = _bondedModemDslRecord.DslRecords[0].Type.ToString();
                strSize = g.MeasureString(str, fnt);
                pt1.X = x2;
                g.DrawString(str, fnt, Brushes.Navy, pt1);
                // The profile pair is skipped for an empty profile, matching the on-screen label,
                // which is hidden in that case.
                if (_bondedModemDslRecord.DslRecords[0].Profile != "")
                {
                    str = StringManager.GetStringWithColon("IDS_DSL_PROFILE");
                    strSize = g.MeasureString(str, fnt);
                    pt1.X = x3 - strSize.Width;
                    g.DrawString(str, fnt, Brushes.Black, pt1);
                    str = _bondedModemDslRecord.DslRecords[0].Profile;
                    strSize = g.MeasureString(str, fnt);
                    pt1.X = x4;
                    g.DrawString(str, fnt, Brushes.Navy, pt1);
                }
                str = "Length:";
                strSize = g.MeasureString(str, fnt);
                pt1.X = x5 - strSize.Width;
                g.DrawString(str, fnt, Brushes.Black, pt1);
                str = _bondedModemDslRecord.DslRecords[0].MeasureLengthString.ToString();
                strSize = g.MeasureString(str, fnt);
                pt1.X = x6;
                g.DrawString(str, fnt, Brushes.Navy, pt1);
               
                r.Y += 20;
                r.Height -= 20;
                str = StringManager.GetStringWithColon("IDS_DSL_MODEM_VERSION");
                strSize = g.MeasureString(str, fnt);
                pt1.X = x1 - strSize.Width;
                pt1.Y = r.Top;
                g.DrawString(str, fnt, Brushes.Black, pt1);
                str = _bondedModemDslRecord.DslRecords[0].ModemVersion;
                strSize = g.MeasureString(str, fnt);
                pt1.X = x2;
                g.DrawString(str, fnt, Brushes.Navy, pt1);
                //Phy Ver
                str = "Phy Ver:";
                strSize = g.MeasureString(str, fnt);
                pt1.X = x3 - strSize.Width;
                g.DrawString(str, fnt, Brushes.Black, pt1);
                str = "Phy Ver:";
                strSize = g.MeasureString(str, fnt);
                pt1.X = x3 - strSize.Width;
                g.DrawString(str, fnt, Brushes.Black, pt1);

                str = _bondedModemDslRecord.DslRecords[0].PhyVer;
                strSize = g.MeasureString(str, fnt);
                pt1.X = x4;
                g.DrawString(str, fnt, Brushes.Navy, pt1);
              
                str = "Lapse Time:";
                strSize = g.MeasureString(str, fnt);
                pt1.X = x5 - strSize.Width;
                g.DrawString(str, fnt, Brushes.Black, pt1);
                str = _bondedModemDslRecord.DslRecords[0].LapseTime.ToString();
                strSize = g.MeasureString(str, fnt);
                pt1.X = x6;
                g.DrawString(str, fnt, Brushes.Navy, pt1);
              
                // Two 20-unit steps after the last row: one ends the row and one leaves a gap
                // before the next section.
                r.Y += 20;
                r.Height -= 20;
                r.Y += 20;
                r.Height -= 20;
            }
        }

        /// <summary>
        /// Works on a copy in the left half and never moves r. With r.X 50 and r.Width 700: X
        /// becomes 110, and Width is 350 + 50 - 110 - 10 = 280, ending at 390.
        /// </summary>
        private void DrawGroupShowTime(Graphics g, ref Rectangle r)
        {
            Rectangle newRect = new Rectangle(r.X, r.Y, r.Width, r.Height);
            newRect.X += 60;
            newRect.Width = (r.Width / 2) + r.X - newRect.X - 10 ;

            Font fnt = new Font("Arial", 14, FontStyle.Regular);

            using (fnt)
            {
                string line = StringManager.GetString("IDS_DSL_GROUP") + " " + StringManager.GetString("IDS_DSL_SHOWTIME");
                SizeF strSize = g.MeasureString(line, fnt);
                PointF pt1 = new PointF();
                pt1.X = newRect.Left + newRect.Width / 2 - strSize.Width / 2;
                pt1.Y = newRect.Top + 5;
                g.DrawString(line, fnt, Brushes.Black, pt1);
                // The table starts just below the title: title height plus 2.
                newRect.Y += (int)strSize.Height +2;
            }

            // A width of 0 for column 0 means the description takes whatever space is left, since
            // DrawDataRow left-aligns column 0 and lays out the other columns from the right edge.
            int[] colWidths = new int[3] { 0, 75, 75 };
            // Six horizontal rules bound five bands; the fill method uses the first four (the
            // header and three group rows).
            DrawDataGrid(g, ref newRect, 6, colWidths, new FillGrid(DrawGroupShowtimeGrid));
        }

        /// <summary>
        /// Mirrors DrawGroupShowTime in the right half. With r.X 50 and r.Width 700: X = 350 + 50 +
        /// 10 = 410, and Width = 700 + 50 - 410 - 60 = 280, ending at 690, 60 units from the right
        /// as the left table is from the left.
        /// </summary>
        private void DrawGroupLineFailure(Graphics g, ref Rectangle r)
        {
            Rectangle newRect = new Rectangle(r.X, r.Y, r.Width, r.Height);
            newRect.X = (r.Width / 2) + r.X + 10;
            newRect.Width = r.Width + r.X - newRect.X - 60;

            Font fnt = new Font("Arial", 14, FontStyle.Regular);

            using (fnt)
            {
                string line = StringManager.GetString("IDS_DSL_GROUP") + " " + StringManager.GetString("IDS_DSL_LINE_FAILURE");
                SizeF strSize = g.MeasureString(line, fnt);
                PointF pt1 = new PointF();
                pt1.X = newRect.Left + newRect.Width / 2 - strSize.Width / 2;
                pt1.Y = newRect.Top + 5;
                g.DrawString(line, fnt, Brushes.Black, pt1);
                newRect.Y += (int)strSize.Height + 2;
            }

            int[] colWidths = new int[3] { 0, 75, 75 };
            // Seven rules bound six bands: the header, the four group counters, and one spare
            // band.
            DrawDataGrid(g, ref newRect, 7, colWidths, new FillGrid(FillGroupLineFailureGrid));
        }

        /// <summary>
        /// Centres a 12-point title in the left half of r and always consumes 20 units, whatever
        /// the text height.
        /// </summary>
        private void DrawTitle(string str, Graphics g, ref Rectangle r, int offset)
        {
            Rectangle newRect = new Rectangle(r.X, r.Y, r.Width, r.Height);
            newRect.X += offset;
            newRect.Width = (r.Width/2) + r.X - newRect.X -10;

            Font fnt = new Font("Arial", 12, FontStyle.Regular);
 
            using (fnt) {
                string line = str;
                SizeF strSize = g.MeasureString(line, fnt);
                PointF pt1 = new PointF();
                pt1.X = newRect.Left + newRect.Width/2 - strSize.Width/2;
                pt1.Y = newRect.Top + 5;
                g.DrawString(line, fnt, Brushes.Black, pt1);
                r.Y += 20;
                r.Height -= 20;
            }
        }
        /// <summary>
        /// Record 1 goes to the right half and any other index to the left half, using the same
        /// geometry as the group tables. The parameter shadows the index field, and the
        /// FillShowtimeGrid delegate reads the field, so callers must set both to the same record.
        /// </summary>
        private void DrawShowtime(Graphics g, ref Rectangle r, int index)
        {
            Rectangle newRect = new Rectangle(r.X, r.Y, r.Width, r.Height);
            if(index != 1)
            {      
                newRect.X += 60;
                newRect.Width = (r.Width / 2) + r.X - newRect.X - 10;
            }
            else if(index == 1)
            {
                newRect.X = (r.Width / 2) + r.X + 10;
                newRect.Width = (r.Width + r.X) - newRect.X - 60;
            }
            Font fnt = new Font("Arial", 12, FontStyle.Regular);

            using (fnt)
            {
                var hHeader = index + 1;
                string line = StringManager.GetString("IDS_DSL_SHOWTIME") + "-Line " + hHeader.ToString();
                SizeF strSize = g.MeasureString(line, fnt);
                PointF pt1 = new PointF();
                pt1.X = newRect.Left + newRect.Width / 2 - strSize.Width / 2;
                pt1.Y = newRect.Top + 5;
                g.DrawString(line, fnt, Brushes.Black, pt1);
                newRect.Y += (int)strSize.Height +2;
            }

            int[] colWidths = new int[3] {0,75, 75};
            // Ten rules give nine bands: the header plus eight showtime rows, which is exactly as
            // far as FillShowtimeGrid reaches (yPos[9]).
            DrawDataGrid(g, ref newRect, 10, colWidths, new FillGrid(FillShowtimeGrid));

        }

        /// <summary>
        /// Same half-page placement as DrawShowtime. The record shown is taken from the index field
        /// read by FillLineFailureGrid.
        /// </summary>
        private void DrawLineFailure(Graphics g, ref Rectangle r,int index)
        {
            Rectangle newRect = new Rectangle(r.X, r.Y, r.Width, r.Height);
            if (index != 1)
            {
                newRect.X += 60;
                newRect.Width = (r.Width / 2) + r.X - newRect.X - 10;
            }
            else if (index == 1)
            {
                newRect.X = (r.Width / 2) + r.X + 10;
                newRect.Width = r.Width + r.X - newRect.X - 60;
            }

            Font fnt = new Font("Arial", 12, FontStyle.Regular);

            using (fnt)
            {
                var hHeader = index + 1;
                string line = StringManager.GetString("IDS_DSL_LINE_FAILURE") + String.Format("-Line {0}",hHeader);
                SizeF strSize = g.MeasureString(line, fnt);
                PointF pt1 = new PointF();
                pt1.X = newRect.Left + newRect.Width / 2 - strSize.Width / 2;
                pt1.Y = newRect.Top + 5;
                g.DrawString(line, fnt, Brushes.Black, pt1);
                newRect.Y += (int)strSize.Height + 3;
            }

            int[] colWidths = new int[3] {0, 75, 75 };
            // Eight rules give seven bands: the header plus the six failure counters read by
            // FillLineFailureGrid up to yPos[7].
            DrawDataGrid(g, ref newRect, 8, colWidths, new FillGrid(FillLineFailureGrid));

        }

        /// <summary>
        /// Both lines use the same x offset of 160, so line 2 is placed below line 1 rather than
        /// beside it. The method moves r down 160 itself for that reason. The table has the
        /// header row plus a row per band.
        /// </summary>
        private void DrawBandStatus(Graphics g, ref Rectangle r, int index)
        {
            Rectangle newRect = new Rectangle(r.X, r.Y, r.Width, r.Height);

            if (index == 0)
            {
                newRect.X          += 160;
                newRect.Width      = (r.Width / 2) - 10;
            }
            else if (index == 1)
            {
                newRect.X += 160;
                newRect.Width = (r.Width / 2) - 10;
            }
            Font fnt = new Font("Arial", 12, FontStyle.Regular);

            using (fnt)
            {
                var hHeader = index + 1;
                string line = StringManager.GetString("IDS_DSL_BAND_STATUS") + String.Format("-Line {0}",hHeader);
                SizeF strSize = g.MeasureString(line, fnt);
                PointF pt1 = new PointF();
                pt1.X = newRect.Left + newRect.Width / 2 - strSize.Width / 2;
                pt1.Y = newRect.Top + 5;
                g.DrawString(line, fnt, Brushes.Black, pt1);
                newRect.Y += (int)strSize.Height + 2;
            }

            int[] colWidths = new int[5] { 0, 50, 50, 75, 75 };
            // BandStatusCount + 2 rules give one band for the header and one per band record. A
            // count of 8 yields 10 rules, and FillBandStatusGrid's last row spans yPos[8] to
            // yPos[9]. The widths total 250, and the band name takes the rest.
            DrawDataGrid(g, ref newRect, _bondedModemDslRecord.DslRecords[index].BandStatusCount + 2, colWidths, new FillGrid(FillBandStatusGrid));

            r.Y += 160;
            r.Height -= 160;
        }

        private void DrawDataGrid(Graphics g, ref Rectangle r, int rowCnt, int[] colWidths, FillGrid fillGrid)
        {
            float[] yPos = new float[rowCnt];
            using (Pen p = new Pen(Brushes.LightGray)) {
 
                PointF pt1 = new PointF(); // Left-Top
                PointF pt2 = new PointF(); // Right-Bottom
 
                pt1.X = r.Left;
                pt2.X = r.Right;
                const float rowHeight = 15;
                for (int i = 0; i < rowCnt; i++) {
                    // With r.Top 200 and rowCnt 6, the lines fall at 200, 215, 230, 245, 260 and
                    // 275.
                    yPos[i] = pt1.Y = pt2.Y = r.Top + i * rowHeight;
                    yPos[i] += 1;
                    if (i <= 1 || i == rowCnt - 1) {
                        using (Pen pp = new Pen(Brushes.Black)) {
                            g.DrawLine(pp, pt1, pt2);
                        }
                    }
                    else {
                        g.DrawLine(p, pt1, pt2);
                    }
                }
 
                // Final height
                r.Height = (int)pt1.Y - r.Top;
                // r.Height is now the last line's Y minus the top (75 in the six-row example), so
                // the vertical borders stop at the bottom rule and the caller's rectangle records
                // the grid's actual height.
                pt1.Y = r.Top;
                pt2.Y = r.Bottom;
                using (Pen pp = new Pen(Brushes.Black)) {
                    pt2.X = pt1.X = r.Right;
                    g.DrawLine(pp, pt1, pt2);
                    pt2.X = pt1.X = r.Left;
                    g.DrawLine(pp, pt1, pt2);
                }
                // Dividers start one unit inside the top and bottom rules.
                pt1.Y += 1;
                pt2.Y -= 1;
                // Dividers are placed from the right edge inward. Widths {0, 75, 75} put lines at
                // Right - 75 and Right - 150, and the zero width for column 0 draws again at Right
                // - 150.
                int x = r.Right;
                for (int i = colWidths.Length-1; i >=0; i--) {
                    x -= colWidths[i];
                    pt2.X = pt1.X = x;
                    g.DrawLine(p, pt1, pt2);
                }
                // The delegate gets the rectangle after its height has been set, along with the
                // rule positions, so it can place text inside the bands.
                fillGrid(g, r, yPos, colWidths);
            }
        }

        /// <summary>
        /// The header row goes between r.Top and yPos[1], and each data row between the next pair
        /// of rules. Rates are printed with default formatting and capacity in "F" format, the same
        /// as the on-screen grid.
        /// </summary>
        private void DrawGroupShowtimeGrid(Graphics g, Rectangle r, float[] yPos, int[] colWidths)
        {
            Color color = Color.Black;
            string[] row = new string[] { StringManager.GetString("IDS_DSL_TEST"), StringManager.GetString("IDS_DSL_UP"), StringManager.GetString("IDS_DSL_DOWN") };
            DrawDataRow(g, r, yPos[1], r.Top, row, colWidths, Color.Black);
        
       
            string desc = StringManager.GetString("IDS_DSL_LINK_RATE");
            string upstream = string.Format("{0}",BondedModemDslRecord.GroupLinkRateUp());
            string downstream = string.Format("{0}",BondedModemDslRecord.GroupLinkRateDown());
            
            string[] row2 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[2], yPos[1], row2, colWidths, color);

            desc = StringManager.GetString("IDS_DSL_MAX_RATE");
            upstream = string.Format("{0}",BondedModemDslRecord.GroupMaxRateUp());
            downstream = string.Format("{0}",BondedModemDslRecord.GroupMaxRateDown());

            string[] row3 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[3], yPos[2], row3, colWidths, color);
            
            desc = StringManager.GetString("IDS_DSL_CAPACITY");
            upstream = BondedModemDslRecord.GroupCapacityUp().ToString("F");
            downstream = BondedModemDslRecord.GroupCapacityDown().ToString("F");
            string[] row4 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[4], yPos[3], row4, colWidths, color);
          
        }

        /// <summary>
        /// Same band layout as the group showtime table, with four counter rows captioned "Group
        /// FEC" through "Group LOF".
        /// </summary>
        private void FillGroupLineFailureGrid(Graphics g, Rectangle r, float[] yPos, int[] colWidths)
        {
            Color color = Color.Black;
            string[] row = new string[] { StringManager.GetString("IDS_DSL_TEST"), StringManager.GetString("IDS_DSL_UP"), StringManager.GetString("IDS_DSL_DOWN") };
            DrawDataRow(g, r, yPos[1], r.Top, row, colWidths, Color.Black);

            string desc = "Group FEC";
            string upstream = BondedModemDslRecord.GetGroupUpLineFailureFec().ToString();
            string downstream = BondedModemDslRecord.GetGroupDownLineFailureFec().ToString();
            string[] row2 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[2], yPos[1], row2, colWidths, color);
            
            desc = "Group CRC";
            upstream = BondedModemDslRecord.GetGroupUpLineFailureCrc().ToString();
            downstream = BondedModemDslRecord.GetGroupDownLineFailureCrc().ToString();
            string[] row3 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[3], yPos[2], row3, colWidths, color);
            
            desc = "Group LOS";
            upstream = BondedModemDslRecord.GetGroupUpLineFailureLos().ToString();
            downstream = BondedModemDslRecord.GetGroupDownLineFailureLos().ToString();
            string[] row4 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[4], yPos[3], row4, colWidths, color);
            
            desc = "Group LOF";
            upstream = BondedModemDslRecord.GetGroupUpLineFailureLof().ToString();
            downstream = BondedModemDslRecord.GetGroupDownLineFailureLof().ToString();
            string[] row5 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[5], yPos[4], row5, colWidths, color);
        }

        /// <summary>
        /// Reads the index field, not a parameter, so dsl_Print must set index to a valid record
        /// before DrawDataGrid calls this. Rows follow the on-screen order: rates and delay in
        /// default format, the other values in "F" format.
        /// </summary>
        private void FillShowtimeGrid(Graphics g, Rectangle r, float[] yPos, int[] colWidths)
        {
            Color color = Color.Black;
            string[] row = new string[] { StringManager.GetString("IDS_DSL_TEST"), StringManager.GetString("IDS_DSL_UP"), StringManager.GetString("IDS_DSL_DOWN") };
            DrawDataRow(g, r, yPos[1], r.Top, row, colWidths, Color.Black);

            string desc = StringManager.GetString("IDS_DSL_LINK_RATE");
            
            string upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.LinkRate.ToString();
            string downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.LinkRate.ToString();
            
            string[] row2 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[2], yPos[1], row2, colWidths, color);

            desc = StringManager.GetString("IDS_DSL_MAX_RATE");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.MaxRate.ToString();
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.MaxRate.ToString();

            string[] row3 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[3], yPos[2], row3, colWidths, color);
            
            desc = StringManager.GetString("IDS_DSL_CAPACITY");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.Capacity.ToString("F");
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.Capacity.ToString("F");
            string[] row4 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[4], yPos[3], row4, colWidths, color);
            
            desc = StringManager.GetString("IDS_DSL_SNR_MARGIN");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.SnrMargin.ToString("F");
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.SnrMargin.ToString("F");
            string[] row5 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[5], yPos[4], row5, colWidths, color);
            
            
            desc = StringManager.GetString("IDS_DSL_POWER");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.Power.ToString("F");
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.Power.ToString("F");
            string[] row6 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[6], yPos[5], row6, colWidths, color);

            desc = StringManager.GetString("IDS_DSL_ATTENUATION");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.Attenuation.ToString("F");
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.Attenuation.ToString("F");
            string[] row7 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[7], yPos[6], row7, colWidths, color);
           
            desc = StringManager.GetString("IDS_DSL_INP");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.Inp.ToString("F");
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.Inp.ToString("F");
            string[] row8 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[8], yPos[7], row8, colWidths, color);
           
            desc = StringManager.GetString("IDS_DSL_INT_DELAY");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.IntDelay.ToString();
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.IntDelay.ToString();
            string[] row9 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[9], yPos[8], row9, colWidths, color);
        }

        /// <summary>
        /// Writes the same rows as the overload above; it takes the rectangle by ref but does not
        /// change it.
        /// </summary>
        private void FillShowtimeGrid(Graphics g, ref Rectangle r, float[] yPos, int[] colWidths)
        {
            Color color = Color.Black;
            string[] row = new string[] { StringManager.GetString("IDS_DSL_TEST"), StringManager.GetString("IDS_DSL_UP"), StringManager.GetString("IDS_DSL_DOWN") };
            DrawDataRow(g, r, yPos[1], r.Top, row, colWidths, Color.Black);

            string desc = StringManager.GetString("IDS_DSL_LINK_RATE");

            string upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.LinkRate.ToString();
            string downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.LinkRate.ToString();

            string[] row2 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[2], yPos[1], row2, colWidths, color);

            desc = StringManager.GetString("IDS_DSL_MAX_RATE");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.MaxRate.ToString();
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.MaxRate.ToString();

            string[] row3 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[3], yPos[2], row3, colWidths, color);

            desc = StringManager.GetString("IDS_DSL_CAPACITY");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.Capacity.ToString("F");
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.Capacity.ToString("F");
            string[] row4 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[4], yPos[3], row4, colWidths, color);

            desc = StringManager.GetString("IDS_DSL_SNR_MARGIN");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.SnrMargin.ToString("F");
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.SnrMargin.ToString("F");
            string[] row5 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[5], yPos[4], row5, colWidths, color);


            desc = StringManager.GetString("IDS_DSL_POWER");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.Power.ToString("F");
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.Power.ToString("F");
            string[] row6 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[6], yPos[5], row6, colWidths, color);

            desc = StringManager.GetString("IDS_DSL_ATTENUATION");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.Attenuation.ToString("F");
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.Attenuation.ToString("F");
            string[] row7 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[7], yPos[6], row7, colWidths, color);

            desc = StringManager.GetString("IDS_DSL_INP");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.Inp.ToString("F");
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.Inp.ToString("F");
            string[] row8 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[8], yPos[7], row8, colWidths, color);

            desc = StringManager.GetString("IDS_DSL_INT_DELAY");
            upstream = _bondedModemDslRecord.DslRecords[index].UpStreamShowtime.IntDelay.ToString();
            downstream = _bondedModemDslRecord.DslRecords[index].DownStreamShowtime.IntDelay.ToString();
            string[] row9 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[9], yPos[8], row9, colWidths, color);
        }

        /// <summary>
        /// The six counters of record [index] in the FEC, CRC, ES, UAS, LOS, LOF order, upstream
        /// then downstream.
        /// </summary>
        private void FillLineFailureGrid(Graphics g, Rectangle r, float[] yPos, int[] colWidths)
        {
            Color color = Color.Black;
            string[] row = new string[] { StringManager.GetString("IDS_DSL_TEST"), StringManager.GetString("IDS_DSL_UP"), StringManager.GetString("IDS_DSL_DOWN") };
            DrawDataRow(g, r, yPos[1], r.Top, row, colWidths, Color.Black);

            string desc = "FEC";
            
            string upstream = _bondedModemDslRecord.DslRecords[index].UpLineFailure.Fec.ToString();
            string downstream = _bondedModemDslRecord.DslRecords[index].DownLineFailure.Fec.ToString();
            string[] row2 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[2], yPos[1], row2, colWidths, color);
            
            desc = "CRC";
            upstream = _bondedModemDslRecord.DslRecords[index].UpLineFailure.Crc.ToString();
            downstream = _bondedModemDslRecord.DslRecords[index].DownLineFailure.Crc.ToString();
            string[] row3 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[3], yPos[2], row3, colWidths, color);

            desc = "ES";
            upstream = _bondedModemDslRecord.DslRecords[index].UpLineFailure.Es.ToString();
            downstream = _bondedModemDslRecord.DslRecords[index].DownLineFailure.Es.ToString();
            string[] row4 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[4], yPos[3], row4, colWidths, color);
            
            desc = "UAS";
            upstream = _bondedModemDslRecord.DslRecords[index].UpLineFailure.Uas.ToString();
            downstream = _bondedModemDslRecord.DslRecords[index].DownLineFailure.Uas.ToString();
            string[] row5 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[5], yPos[4], row5, colWidths, color);
            
            desc = "LOS";
            upstream = _bondedModemDslRecord.DslRecords[index].UpLineFailure.Los.ToString();
            downstream = _bondedModemDslRecord.DslRecords[index].DownLineFailure.Los.ToString();
            string[] row6 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[6], yPos[5], row6, colWidths, color);

            desc = "LOF";
            upstream = _bondedModemDslRecord.DslRecords[index].UpLineFailure.Lof.ToString();
            downstream = _bondedModemDslRecord.DslRecords[index].DownLineFailure.Lof.ToString();
            string[] row7 = new string[] { desc, upstream, downstream };
            DrawDataRow(g, r, yPos[7], yPos[6], row7, colWidths, color);
            
        }

        /// <summary>
        /// The row count comes from the record's BandStatusCount and not from the Version rule used
        /// on screen, so the printed table can hold a different number of rows than the on-screen
        /// grid.
        /// </summary>
        private void FillBandStatusGrid(Graphics g, Rectangle r, float[] yPos, int[] colWidths)
        {
            Color color = Color.Black;
            string[] row = new string[] { StringManager.GetString("IDS_DSL_BAND"), "LATN", "SATN", StringManager.GetString("IDS_DSL_SNR_MARGIN"), StringManager.GetString("IDS_DSL_POWER") };
            DrawDataRow(g, r, yPos[1], r.Top, row, colWidths, Color.Black);
            
            // Rows follow BandStatusCount for the current index.
            for (int i = 0; i < _bondedModemDslRecord.DslRecords[index].BandStatusCount;i++ )
            {
                DslBandStatusRecord rec= _bondedModemDslRecord.DslRecords[index][i];
                
                string band = rec.BandName;
                string latn = rec.LineAttenuation.ToString("F");
                string satn = rec.SignalAttenuation.ToString("F");
                string snr  = rec.SnrMargin.ToString("F");
                string pwr  = rec.TxPower.ToString("F");
                
                string[] data = new string[] { band, latn, satn, snr,pwr };
                // Band i goes between rules i+1 and i+2, because rule 1 closes the header band.
                DrawDataRow(g, r, yPos[i+2], yPos[i+1], data, colWidths, color);
            }
        }

        /// <summary>
        /// Centres the text vertically between two rules using column 0's height. With pos1 216,
        /// pos2 201 and height 15, Y = 208.5 - 7.5 = 201. Columns are placed right to left: column
        /// i is centred in its width measured from r.Right, and column 0 is left-aligned at r.Left
        /// + 5. colValues must have at least as many entries as colWidths.
        /// </summary>
        private void DrawDataRow(Graphics g, Rectangle r, float pos1, float pos2, string[] colValues, int[] colWidths, Color c)
        {
            using (Font fnt = new Font("Arial", 10, FontStyle.Regular)) {
                SizeF strSize;
                PointF pt1 = new PointF();
 
                strSize = g.MeasureString(colValues[0], fnt);
                pt1.Y = (pos1 + pos2) / 2 - strSize.Height / 2;
 
                int w = 0;
                for (int i = colWidths.Length - 1; i >= 0; i--) {
                    if (colWidths.Length > 0) {
                        string str = colValues[i];
                        strSize = g.MeasureString(str, fnt);
 
                        if (i > 0) {
                            // With widths {0, 75, 75}, column 2 is centred at Right - 37 and
                            // column 1 at Right - 75 - 37; 75/2 uses integer division.
                            pt1.X = r.Right - w - colWidths[i] / 2 - strSize.Width / 2;
                            w += colWidths[i];
 
                        } else
                            pt1.X = r.Left + 5;

                        g.DrawString(str, fnt, Brushes.Black, pt1);
                    }
                }
            }
        }

        /// <summary>
        /// Scales the image to fit inside size without distortion by using the smaller of the two
        /// ratios. A 400x200 image fitted into 200x200 gives ratios 0.5 and 1.0, so the result is
        /// 200x100. A non-zero x or y offsets the drawing inside the new bitmap, which crops its
        /// far edge. The caller owns the returned bitmap.
        /// </summary>
        private static Image resizeImage(Image imgToResize, Size size, int x, int y)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;
 
            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;
 
            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);
 
            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;
 
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);
 
            Bitmap b = new Bitmap(destWidth, destHeight);
            Graphics g = Graphics.FromImage((Image)b);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
 
            g.DrawImage(imgToResize, x, y, destWidth, destHeight);
            g.Dispose();
 
            return (Image)b;
        }

        #region FillCell

        /// <summary>
        /// Overloads that take row enums resolve the row through the matching dictionary and cast
        /// the column enum to its index. The double forms store "F" text, and the ulong forms store
        /// the raw number, which the grid then renders with its default formatting.
        /// </summary>
        private void FillCell(DataGridView grid, RowId rowId, ColId colId, ulong data)
        {
            int row = rowIds[rowId];
            int col = (int)colId;
            grid.Rows[row].Cells[col].Value = data;
        }

        private void FillCell(DataGridView grid, RowId rowId, ColId colId, string data)
        {
            int row = rowIds[rowId];
            int col = (int)colId;
            grid.Rows[row].Cells[col].Value = data;
        }

        private void FillCell(DataGridView grid, RowId rowId, ColId colId, double data)
        {
            FillCell(grid, rowId, colId, data.ToString("F"));
        }

        private void FillCell(DataGridView grid, RowBandStatusId rowId, BandColId colId, string data)
        {
            int row = rowBandStatus[rowId];
            int col = (int)colId;
            grid.Rows[row].Cells[col].Value = data;
        }

        private void FillCell(DataGridView grid, RowBandStatusId rowId, BandColId colId, double data)
        {
            FillCell(grid, rowId, colId, data.ToString("F"));
        }
        private void FillCell(DataGridView grid, RowBandStatusId2 rowId, BandColId colId, string data)
        {
            int row = rowBandStatus2[rowId];
            int col = (int)colId;
            grid.Rows[row].Cells[col].Value = data;
        }
        private void FillCell(DataGridView grid, RowBandStatusId2 rowId, BandColId colId, double data)
        {
            FillCell(grid, rowId, colId, data.ToString("F"));
        }
        private void FillCell(DataGridView grid, GroupRowId1 rowId, ColId colId, string data)
        {
            int row = grouprowIds1[rowId];
            int col = (int)colId;
            grid.Rows[row].Cells[col].Value = data;
        }
        private void FillCell(DataGridView grid, GroupRowId1 rowId, ColId colId, ulong data)
        {
            int row = grouprowIds1[rowId];
            int col = (int)colId;
            grid.Rows[row].Cells[col].Value = data;
        }
        /// <summary>
        /// Integer overloads bypass the dictionaries; they rely on rows having been added in enum
        /// order, so the literal index equals the row position.
        /// </summary>
        private void FillCell(DataGridView grid, int row, int col, string data)
        {
            grid.Rows[row].Cells[col].Value = data;
        }
        private void FillCell(DataGridView grid, int row, int col, double data )
        {
            FillCell(grid,row,col,data.ToString("F"));
        }
        private void FillCell(DataGridView grid, int row, int col, ulong data)
        {
            grid.Rows[row].Cells[col].Value = data;
        }
        #endregion

        /// <summary>
        /// The signature the print fill methods must match: the rectangle by value, the yPos from
        /// DrawDataGrid, and the column widths.
        /// </summary>
        private delegate void FillGrid(Graphics g, Rectangle r, float[] yPos, int[] colWidths);

        /// <summary>
        /// The button's caption holds the toggle state. Showing "Line2" means the next click
        /// switches to "Line1" (green) and calls ToggleDataToList; otherwise it reverts to "Line2"
        /// (blue) and re-sends both lines through SetDataToList. The other three handlers follow
        /// the same pattern for their plots.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if ( button1.Text.Contains("Line2"))
            {
                button1.Text = "Line1";
                button1.ForeColor = Color.Green;
                hlogPlot1.ToggleDataToList(hplotLines);
            }
            else
            {
                button1.Text = "Line2";
                button1.ForeColor = Color.Blue;
                hlogPlot1.SetDataToList(hplotLines);
            }
        }

        /// <summary>
        /// Same caption-driven toggle as button1_Click, applied to the bits-per-tone plot and its
        /// list.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (button2.Text.Contains("Line2"))
            {
                button2.Text = "Line1";
                button2.ForeColor = Color.Green;
                bitsPerPlot1.ToggleDataToList(bitPlotLines);
            }
            else
            {
                button2.Text = "Line2";
                button2.ForeColor = Color.Blue;
                bitsPerPlot1.SetDataToList(bitPlotLines);
            }
        }

        /// <summary>
        /// Same caption-driven toggle, applied to the SNR plot and snrData.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (button3.Text.Contains("Line2"))
            {
                button3.Text = "Line1";
                button3.ForeColor = Color.Green;
                snrPlot1.ToggleDataToList(snrData);
            }
            else
            {
                button3.Text = "Line2";
                button3.ForeColor = Color.Blue;
                snrPlot1.SetDataToList(snrData);
            }
        }

        /// <summary>
        /// Same caption-driven toggle, applied to the QLN plot and qlnData.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (button4.Text.Contains("Line2"))
            {
                button4.Text = "Line1";
                button4.ForeColor = Color.Green;
                qlnPlot1.ToggleDataToList(qlnData);
            }
            else
            {
                button4.Text = "Line2";
                button4.ForeColor = Color.Blue;
                qlnPlot1.SetDataToList(qlnData);
            }

        }
    }


}
