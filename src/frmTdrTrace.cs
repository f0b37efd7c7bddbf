/*
 * Shows one TDR record, held in trace, as header labels, one to three plotted sample series, and
 * event markers on plotTdr. Showing the form runs VisibleChanged, then InitTDRForm, then
 * InitializeStrings and RefreshTrace, so CurrentRecord has to be set first. RefreshTrace rebuilds
 * the plot, the grid rows and the markers from the record's own events and from a per-test XML
 * file named path + TestId + "_tdr.xml". When the record's IPower is above -1, a notes editor and
 * add/delete marker buttons appear. A point picked on the plot reaches modelView through
 * IdentityUpdated and is inserted into the XML file. Each raise of the private TaskCompleted event
 * sets waitHandle, and the add/delete handlers block on that handle once for each raise they
 * expect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing.Printing;

namespace FentaTra
{
	public class frmTdrTrace : System.Windows.Forms.Form
	{
		private MilalioPlotCtrl plotTdr;
		private TV220EventType currentTv220EventType;
        private Label lblHdr;
		private Label lblNameTxt;
		private Label lblNameVal;
		private Label lblDateVal;
		private Label lblDateTxt;
        private Label lblVopTxt;
        private Label lblCableInfo;
        private Label lblCableInfoVal;
        private Label lblTestVal;
        private Label lblTest;
        private Label lblGainLevelVal;
        private Label lblGainLevel;
        private CheckBox cbPlot1;
        private CheckBox cbPlot2;
        private CheckBox cbPlot3;
        private MaskedTextBox tbVp;
        private Label lblVpUnit;
        private Button buttonRecalculate;
        /// <summary>
        /// Set from tbVp on Load, then overwritten in tbVp_Validated with the Vp that was in force
        /// before the edit.
        /// </summary>
        private string origVp;
        private Panel panel1;
        private DataGridViewTextBoxColumn evtIndex;
        private DataGridViewTextBoxColumn evtType;
        private DataGridViewTextBoxColumn evtLocation;
        private DataGridViewTextBoxColumn evtReturnLoss;
        private Label lblEvtdbLimitVal;
        private Label lblEvtdbLimit;
        private Label lblSerNoVal;
        private Label lblSerNo;
        private DataGridView dgvEvents;
        private Label label1;
        private Label lCableType;
        private Label lblCableTypeValue;
        private Label lblPwValue;
        private TextBox textBox1;
        private Button BtAddMarker;
        private Button BtDeleteRow;
        /// <summary>
        /// Set in AddUserMarkerToXml to the per-test XML path and exposed through XmlFileName;
        /// callers may also assign it, but the add path rebuilds it before use.
        /// </summary>
        string xmlFileName;
        List<TV220Event> TV220EventList;
        /// <summary>
        /// Device events converted to the display length unit, rebuilt on each refresh by
        /// DrawMarkerFromTV220TdrFile; ToleranceDistanceAllowedForTraceMarkers compares a new
        /// marker against these locations.
        /// </summary>
        List<TV220Event> TV220EventListFromRawData;
        /// <summary>
        /// The one pending user marker; plotTdr_IdentityUpdated overwrites its fields each time a
        /// point is picked, and BtAddMarker_Click_1 inserts this same instance into the XML file.
        /// </summary>
        TV220Event modelView;
        /// <summary>
        /// Static, so the lock around modelView updates is shared by every instance of this form.
        /// </summary>
        private static readonly object _locker = new object();
        /// <summary>
        /// Backing delegate of TaskCompleted; RefreshTrace, AddUserMarkerToXml,
        /// GetMarkerLocationToBeRemoved and RemoveUserMarkerInXmlFile invoke it directly, and each
        /// invocation sets waitHandle once through the constructor's handler.
        /// </summary>
        private EventHandler ct;
        /// <summary>
        /// Note lines captured while page one is printed; later pages keep reading from this array,
        /// resuming at currentTextLine.
        /// </summary>
        private string[] textLines;
        /// <summary>
        /// X positions of device event markers, reset at the start of each RefreshTrace and
        /// appended to in DrawMarkerFromTV220TdrFile.
        /// </summary>
        List <float> traceLocationList;
        private PrintDocument pd;
        private DataGridViewPrinter dataPrinting;
        /// <summary>
        /// Static, so the value is shared by all instances; it holds the plot height from
        /// construction and is reset to 0 by SaveTv220Bmp.
        /// </summary>
        private static int currentHeight = 0;
        private delegate void ChangeIndexDelegate(int x);
        /// <summary>
        /// Root folder with a trailing backslash; every XML helper below builds its file as path +
        /// TestId + "_tdr.xml".
        /// </summary>
        string path = Utility.GetTV220RootDir() + @"\";
        private Button BtSaveText;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Static index of the next note line to print; it carries progress from one printed page
        /// to the next and is reset to 0 on page one and before a bitmap export.
        /// </summary>
        private static int currentTextLine = 0;
        private ComboBox comboBox1;
        /// <summary>
        /// Auto-reset and created unsignalled: one Set releases exactly one WaitOne. Two Sets with
        /// no waiter in between still release only one, so callers must wait once per raise of ct,
        /// in order.
        /// </summary>
        AutoResetEvent waitHandle = new AutoResetEvent(false);
        private Panel panel2;
        /// <summary>
        /// Last note text after the length limit in textBox1_TextChanged has been applied.
        /// </summary>
        string _textData = string.Empty;
        /// <summary>
        /// -1 until RefreshTrace meets a record whose IPower is 0; then GetWizardIpPower supplies
        /// the source power that plotTdr_IdentityUpdated uses instead of IPower.
        /// </summary>
        private double _wizardIpPower = -1.0;
        private System.ComponentModel.Container components;

		public System.String XmlFileName
		{
			set
			{
				xmlFileName = value;
			}
			get
			{
				return xmlFileName;
			}
		}

		/// <summary>
		/// Passes through the plot control's current marker position; nothing is cached here.
		/// </summary>
		public int EventMarker
		{
			get { return plotTdr.MarkerLocation; }
		}
		
        /// <summary>
        /// Lock-free subscription: each accessor reads ct, builds the combined or reduced delegate,
        /// and CompareExchange stores it only if ct still equals the value read. If another thread
        /// changed ct in between, the loop retries with the newer value.
        /// </summary>
        event EventHandler TaskCompleted
        {
          add
          {
            EventHandler handler = this.ct;
            EventHandler comparand;
            do
            {
              comparand = handler;
              EventHandler value2 = (EventHandler)Delegate.Combine((Delegate) comparand, (Delegate) value);
              // CompareExchange returns what ct held before the call; the loop ends only when that
              // equals comparand, which means this thread's value was stored.
              handler = Interlocked.CompareExchange<EventHandler>(ref this.ct, value2, comparand);
            }
            while (handler != comparand);
          }
          remove
          {
            EventHandler handler = this.ct;
            EventHandler comparand;
            do
            {
              comparand = handler;
              EventHandler value2 = (EventHandler) Delegate.Remove((Delegate) comparand, (Delegate) value);
              handler = Interlocked.CompareExchange<EventHandler>(ref this.ct, value2, comparand);
            }
            while (handler != comparand);
          }
        }

		

		/// <summary>
		/// Indices returned by plotTdr.AddData, -1 until a series is added. The checkbox handlers
		/// toggle visibility by these indices, so cbPlot1 maps to the primary trace and
		/// cbPlot2/cbPlot3 to the supplemental ones.
		/// </summary>
		private int Plot1Index = -1;
		private int Plot2Index = -1;
		private int Plot3Index = -1;


		/// <summary>
		/// Builds the controls and prepares the form to be hosted inside another container. It also
		/// wires the completion signal used by the add/delete handlers, and listens for user marker
		/// picks from the plot.
		/// </summary>
		public frmTdrTrace()
		{
			EventHandler eventHandler = null;
       
			InitializeComponent();

			Dock = System.Windows.Forms.DockStyle.Fill;
			// TopLevel false lets the form be added as a child control; Dock Fill then sizes it to
			// that parent.
			TopLevel = false;
			currentHeight = plotTdr.Height;
			pd = new PrintDocument();
           
            TV220EventListFromRawData = new List<TV220Event>();
            modelView = new TV220Event();
          
            pd = new PrintDocument();
            // Printer state for the grid; PrintTdrTrace and SaveTv220Bmp replace this instance
            // before use, so pagination starts fresh each time.
            dataPrinting = new DataGridViewPrinter(dgvEvents, pd, true);
            // The only subscriber set up here: every raise of ct releases one pending
            // waitHandle.WaitOne.
            eventHandler = (object sender, EventArgs e) =>
            {
                waitHandle.Set();
            };
            TaskCompleted += eventHandler;

			// Each user pick on the plot arrives in plotTdr_IdentityUpdated, which fills modelView
			// for a later add.
			plotTdr.IdentityUpdated += this.plotTdr_IdentityUpdated;
		}

		private ITdrRecord trace;

		/// <summary>
		/// Must be set before the form loads or becomes visible, because InitializeStrings reads
		/// trace.Version without a null check. RefreshTrace itself does nothing when trace is null.
		/// </summary>
		public ITdrRecord CurrentRecord
		{
			get
			{
				return trace;
			}

			set
			{
				trace = value;
			}
		}

		
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Fills the static captions from the string resources. The header joins a device name
		/// chosen by Version with a pulse or step summary chosen by whether NumTraces is above
		/// zero.
		/// </summary>
		private void InitializeStrings()  
		{
            lblHdr.Text = (trace.Version == TdrVersion.TV220_PULSES ? StringManager.GetString("IDS_SD_TV220_DEVICE") : StringManager.GetString("IDS_SD_SIDEKICK")) + " - " + StringManager.GetString(trace.NumTraces > 0 ? "IDS_SD_PULSE_SUMMARY" : "IDS_SD_STEP_SUMMARY");
            lblNameTxt.Text = StringManager.GetStringWithColon("IDS_NAME");
            lblDateTxt.Text = StringManager.GetStringWithColon("IDS_SD_DATE");
            lblVopTxt.Text = StringManager.GetStringWithColon("IDS_VP");
			lblVpUnit.Text = SidekickDesktopSettings.GetDefaultVpUnit();
			lblCableInfo.Text = StringManager.GetStringWithColon("IDS_CABLE_TYPE");
			lblTest.Text = StringManager.GetStringWithColon("IDS_HDR_TEST");
			lblGainLevel.Text = StringManager.GetStringWithColon("IDS_GAIN_LEFT1");
			cbPlot1.Text = StringManager.GetString("IDS_SD_PLOT1");
			cbPlot2.Text = StringManager.GetString("IDS_SD_PLOT2");
			cbPlot3.Text = StringManager.GetString("IDS_SD_PLOT3");
			buttonRecalculate.Text = StringManager.GetString("IDS_SD_RECALCULATE");
			lblEvtdbLimit.Text = StringManager.GetStringWithColon("IDS_SD_TV220_EVTDBLIMIT");
			lblSerNo.Text = StringManager.GetStringWithColon("IDS_SD_SERIAL_NO");           
        }

		void frmTdrTrace_Load(object sender, System.EventArgs e)
		{
			InitializeStrings();

			// Captures the Vp text as it stands at load time.
			origVp = tbVp.Text.ToString();

			// Lists every TV220EventType value; picking one fires comboBox1_SelectedValueChanged,
			// which sets the type given to the next user marker.
			comboBox1.DataSource = Enum.GetValues(typeof(TV220EventType));
		 
		}

		/// <summary>
		/// Hides the notes editor and its Type picker first, and rebuilds only when the form
		/// becomes visible. RefreshTrace later re-shows them when the record's IPower is above -1.
		/// </summary>
		private void frmTdrTrace_VisibleChanged(object sender, System.EventArgs e)
		{
            // Changing textBox1.Visible fires textBox1_VisibleChanged; LoadDataToTextBox reloads
            // notes only when the box is being shown, so hiding it here reads nothing.
            textBox1.Visible = false;
            label3.Visible = false;
            comboBox1.Visible = false;
			if ( Visible )
				InitTDRForm();
		}

		/// <summary>
		/// Public entry for the host: refreshes captions, then rebuilds the plot, grid and markers
		/// from the current record.
		/// </summary>
		public void InitTDRForm()
		{
			InitializeStrings();
			
			RefreshTrace();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{         
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            lblHdr = new System.Windows.Forms.Label();
            lblNameTxt = new System.Windows.Forms.Label();
            lblNameVal = new System.Windows.Forms.Label();
            lblDateVal = new System.Windows.Forms.Label();
            lblDateTxt = new System.Windows.Forms.Label();
            lblVopTxt = new System.Windows.Forms.Label();
            lblCableInfo = new System.Windows.Forms.Label();
            lblCableInfoVal = new System.Windows.Forms.Label();
            lblTestVal = new System.Windows.Forms.Label();
            lblTest = new System.Windows.Forms.Label();
            lblGainLevelVal = new System.Windows.Forms.Label();
            lblGainLevel = new System.Windows.Forms.Label();
            cbPlot1 = new System.Windows.Forms.CheckBox();
            cbPlot2 = new System.Windows.Forms.CheckBox();
            cbPlot3 = new System.Windows.Forms.CheckBox();
            tbVp = new System.Windows.Forms.MaskedTextBox();
            lblVpUnit = new System.Windows.Forms.Label();
            buttonRecalculate = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            lCableType = new System.Windows.Forms.Label();
            lblCableTypeValue = new System.Windows.Forms.Label();
            lblPwValue = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lblSerNoVal = new System.Windows.Forms.Label();
            lblSerNo = new System.Windows.Forms.Label();
            lblEvtdbLimitVal = new System.Windows.Forms.Label();
            lblEvtdbLimit = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BtSaveText = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.BtAddMarker = new System.Windows.Forms.Button();
            this.BtDeleteRow = new System.Windows.Forms.Button();
            this.evtIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.evtType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.evtLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.evtReturnLoss = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvEvents = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.plotTdr = new MilalioPlotCtrl();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHdr
            // 
            lblHdr.Dock = System.Windows.Forms.DockStyle.Top;
            lblHdr.Font = new System.Drawing.Font("Arial", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHdr.Location = new System.Drawing.Point(0, 0);
            lblHdr.Name = "lblHdr";
            lblHdr.Size = new System.Drawing.Size(936, 32);
            lblHdr.TabIndex = 1;
            lblHdr.Text = "lblHdr";
            lblHdr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblNameTxt
            // 
            lblNameTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblNameTxt.Location = new System.Drawing.Point(17, 9);
            lblNameTxt.Name = "lblNameTxt";
            lblNameTxt.Size = new System.Drawing.Size(100, 19);
            lblNameTxt.TabIndex = 2;
            lblNameTxt.Text = "lblNameTxt";
            lblNameTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNameVal
            // 
            lblNameVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblNameVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            lblNameVal.Location = new System.Drawing.Point(123, 9);
            lblNameVal.Name = "lblNameVal";
            lblNameVal.Size = new System.Drawing.Size(150, 19);
            lblNameVal.TabIndex = 3;
            lblNameVal.Text = "lblNameVal";
            lblNameVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateVal
            // 
            lblDateVal.AutoSize = true;
            lblDateVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDateVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            lblDateVal.Location = new System.Drawing.Point(710, 31);
            lblDateVal.Name = "lblDateVal";
            lblDateVal.Size = new System.Drawing.Size(73, 18);
            lblDateVal.TabIndex = 5;
            lblDateVal.Text = "lblDateVal";
            lblDateVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateTxt
            // 
            lblDateTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDateTxt.Location = new System.Drawing.Point(572, 33);
            lblDateTxt.Name = "lblDateTxt";
            lblDateTxt.Size = new System.Drawing.Size(117, 20);
            lblDateTxt.TabIndex = 4;
            lblDateTxt.Text = "lblDateTxt";
            lblDateTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVopTxt
            // 
            lblVopTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblVopTxt.Location = new System.Drawing.Point(17, 33);
            lblVopTxt.Name = "lblVopTxt";
            lblVopTxt.Size = new System.Drawing.Size(100, 20);
            lblVopTxt.TabIndex = 6;
            lblVopTxt.Text = "lblVopTxt";
            lblVopTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCableInfo
            // 
            lblCableInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCableInfo.Location = new System.Drawing.Point(17, 67);
            lblCableInfo.Name = "lblCableInfo";
            lblCableInfo.Size = new System.Drawing.Size(100, 18);
            lblCableInfo.TabIndex = 8;
            lblCableInfo.Text = "lblCableInfo";
            lblCableInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCableInfoVal
            // 
            lblCableInfoVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCableInfoVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            lblCableInfoVal.Location = new System.Drawing.Point(120, 67);
            lblCableInfoVal.Name = "lblCableInfoVal";
            lblCableInfoVal.Size = new System.Drawing.Size(150, 19);
            lblCableInfoVal.TabIndex = 9;
            lblCableInfoVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTestVal
            // 
            lblTestVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTestVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            lblTestVal.Location = new System.Drawing.Point(710, 57);
            lblTestVal.Name = "lblTestVal";
            lblTestVal.Size = new System.Drawing.Size(78, 20);
            lblTestVal.TabIndex = 11;
            lblTestVal.Text = "lblTestVal";
            lblTestVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTest
            // 
            lblTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTest.Location = new System.Drawing.Point(572, 57);
            lblTest.Name = "lblTest";
            lblTest.Size = new System.Drawing.Size(117, 20);
            lblTest.TabIndex = 10;
            lblTest.Text = "lblTest";
            lblTest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGainLevelVal
            // 
            lblGainLevelVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblGainLevelVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            lblGainLevelVal.Location = new System.Drawing.Point(710, 83);
            lblGainLevelVal.Name = "lblGainLevelVal";
            lblGainLevelVal.Size = new System.Drawing.Size(78, 18);
            lblGainLevelVal.TabIndex = 13;
            lblGainLevelVal.Text = "lblGainLevelVal";
            lblGainLevelVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGainLevel
            // 
            lblGainLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblGainLevel.Location = new System.Drawing.Point(572, 81);
            lblGainLevel.Name = "lblGainLevel";
            lblGainLevel.Size = new System.Drawing.Size(117, 20);
            lblGainLevel.TabIndex = 12;
            lblGainLevel.Text = "lblGainLevel";
            lblGainLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPlot1
            // 
            cbPlot1.AutoSize = true;
            cbPlot1.Checked = true;
            cbPlot1.CheckState = System.Windows.Forms.CheckState.Checked;
            cbPlot1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbPlot1.Location = new System.Drawing.Point(441, 11);
            cbPlot1.Name = "cbPlot1";
            cbPlot1.Size = new System.Drawing.Size(80, 22);
            cbPlot1.TabIndex = 14;
            cbPlot1.Text = "cbPlot1";
            cbPlot1.UseVisualStyleBackColor = true;
            cbPlot1.CheckedChanged += new System.EventHandler(this.cbPlot1_CheckedChanged);
            // 
            // cbPlot2
            // 
            cbPlot2.AutoSize = true;
            cbPlot2.Checked = true;
            cbPlot2.CheckState = System.Windows.Forms.CheckState.Checked;
            cbPlot2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbPlot2.Location = new System.Drawing.Point(441, 39);
            cbPlot2.Name = "cbPlot2";
            cbPlot2.Size = new System.Drawing.Size(80, 22);
            cbPlot2.TabIndex = 15;
            cbPlot2.Text = "cbPlot2";
            cbPlot2.UseVisualStyleBackColor = true;
            cbPlot2.CheckedChanged += new System.EventHandler(this.cbPlot2_CheckedChanged);
            // 
            // cbPlot3
            // 
            cbPlot3.AutoSize = true;
            cbPlot3.Checked = true;
            cbPlot3.CheckState = System.Windows.Forms.CheckState.Checked;
            cbPlot3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbPlot3.Location = new System.Drawing.Point(441, 67);
            cbPlot3.Name = "cbPlot3";
            cbPlot3.Size = new System.Drawing.Size(80, 22);
            cbPlot3.TabIndex = 16;
            cbPlot3.Text = "cbPlot3";
            cbPlot3.UseVisualStyleBackColor = true;
            cbPlot3.CheckedChanged += new System.EventHandler(this.cbPlot3_CheckedChanged);
            // 
            // tbVp
            // 
            tbVp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbVp.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            tbVp.HidePromptOnLeave = true;
            tbVp.Location = new System.Drawing.Point(123, 33);
            tbVp.Name = "tbVp";
            tbVp.Size = new System.Drawing.Size(100, 24);
            tbVp.TabIndex = 17;
            tbVp.Text = "tbVp";
            tbVp.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.tbVp_MaskInputRejected);
            tbVp.Validating += new System.ComponentModel.CancelEventHandler(this.tbVp_Validating);
            tbVp.Validated += new System.EventHandler(this.tbVp_Validated);
            // 
            // lblVpUnit
            // 
            lblVpUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblVpUnit.Location = new System.Drawing.Point(232, 31);
            lblVpUnit.Name = "lblVpUnit";
            lblVpUnit.Size = new System.Drawing.Size(60, 20);
            lblVpUnit.TabIndex = 18;
            lblVpUnit.Text = "lblVpUnit";
            lblVpUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonRecalculate
            // 
            buttonRecalculate.BackColor = System.Drawing.Color.Silver;
            buttonRecalculate.Location = new System.Drawing.Point(264, 123);
            buttonRecalculate.Name = "buttonRecalculate";
            buttonRecalculate.Size = new System.Drawing.Size(110, 35);
            buttonRecalculate.TabIndex = 19;
            buttonRecalculate.Text = "buttonRecalculate";
            buttonRecalculate.UseVisualStyleBackColor = false;
            buttonRecalculate.Click += new System.EventHandler(this.buttonRecalculate_Click);
            // 
            // panel1
            // 
            panel1.Controls.Add(lCableType);
            panel1.Controls.Add(lblCableTypeValue);
            panel1.Controls.Add(lblPwValue);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(lblSerNoVal);
            panel1.Controls.Add(lblSerNo);
            panel1.Controls.Add(lblEvtdbLimitVal);
            panel1.Controls.Add(lblEvtdbLimit);
            panel1.Controls.Add(buttonRecalculate);
            panel1.Controls.Add(lblVpUnit);
            panel1.Controls.Add(tbVp);
            panel1.Controls.Add(cbPlot3);
            panel1.Controls.Add(cbPlot2);
            panel1.Controls.Add(cbPlot1);
            panel1.Controls.Add(lblGainLevelVal);
            panel1.Controls.Add(lblGainLevel);
            panel1.Controls.Add(lblTestVal);
            panel1.Controls.Add(lblTest);
            panel1.Controls.Add(lblCableInfoVal);
            panel1.Controls.Add(lblCableInfo);
            panel1.Controls.Add(lblVopTxt);
            panel1.Controls.Add(lblDateVal);
            panel1.Controls.Add(lblDateTxt);
            panel1.Controls.Add(this.lblNameVal);
            panel1.Controls.Add(this.lblNameTxt);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 32);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(936, 174);
            panel1.TabIndex = 20;
            // 
            // lCableType
            // 
            lCableType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lCableType.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            lCableType.Location = new System.Drawing.Point(17, 92);
            lCableType.Name = "lCableType";
            lCableType.Size = new System.Drawing.Size(94, 23);
            lCableType.TabIndex = 27;
            lCableType.Text = "Cable Name";
            lCableType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCableTypeValue
            // 
            lblCableTypeValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCableTypeValue.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            lblCableTypeValue.Location = new System.Drawing.Point(123, 92);
            lblCableTypeValue.Name = "lblCableTypeValue";
            lblCableTypeValue.Size = new System.Drawing.Size(150, 20);
            lblCableTypeValue.TabIndex = 26;
            // 
            // lblPwValue
            // 
            lblPwValue.AutoSize = true;
            lblPwValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblPwValue.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblPwValue.Location = new System.Drawing.Point(120, 123);
            lblPwValue.Name = "lblPwValue";
            lblPwValue.Size = new System.Drawing.Size(16, 18);
            lblPwValue.TabIndex = 25;
            lblPwValue.Text = "1";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(20, 123);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(97, 18);
            label1.TabIndex = 24;
            label1.Text = "lblPulseWidth";
            // 
            // lblSerNoVal
            // 
            lblSerNoVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblSerNoVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            lblSerNoVal.Location = new System.Drawing.Point(710, 9);
            lblSerNoVal.Name = "lblSerNoVal";
            lblSerNoVal.Size = new System.Drawing.Size(150, 19);
            lblSerNoVal.TabIndex = 23;
            lblSerNoVal.Text = "lbSerNoVal";
            lblSerNoVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSerNo
            // 
            lblSerNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblSerNo.Location = new System.Drawing.Point(589, 9);
            lblSerNo.Name = "lblSerNo";
            lblSerNo.Size = new System.Drawing.Size(100, 19);
            lblSerNo.TabIndex = 22;
            lblSerNo.Text = "lbSerNo";
            lblSerNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEvtdbLimitVal
            // 
            lblEvtdbLimitVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblEvtdbLimitVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            lblEvtdbLimitVal.Location = new System.Drawing.Point(710, 109);
            lblEvtdbLimitVal.Name = "lblEvtdbLimitVal";
            lblEvtdbLimitVal.Size = new System.Drawing.Size(78, 19);
            lblEvtdbLimitVal.TabIndex = 21;
            lblEvtdbLimitVal.Text = "lblEvtdbLimitVal";
            lblEvtdbLimitVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEvtdbLimit
            // 
            lblEvtdbLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblEvtdbLimit.Location = new System.Drawing.Point(572, 109);
            lblEvtdbLimit.Name = "lblEvtdbLimit";
            lblEvtdbLimit.Size = new System.Drawing.Size(117, 20);
            lblEvtdbLimit.TabIndex = 20;
            lblEvtdbLimit.Text = "lblEvtdbLimit";
            lblEvtdbLimit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(720, 765);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(40, 17);
            label3.TabIndex = 29;
            label3.Text = "Type";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(723, 785);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(159, 24);
            this.comboBox1.TabIndex = 28;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Snow;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 18);
            this.label2.TabIndex = 30;
            this.label2.Text = "Notes";
            // 
            // BtSaveText
            // 
            this.BtSaveText.BackColor = System.Drawing.Color.Transparent;
            this.BtSaveText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BtSaveText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtSaveText.Location = new System.Drawing.Point(746, 51);
            this.BtSaveText.Name = "BtSaveText";
            this.BtSaveText.Size = new System.Drawing.Size(90, 45);
            this.BtSaveText.TabIndex = 29;
            this.BtSaveText.Text = "Save";
            this.BtSaveText.UseVisualStyleBackColor = false;
            this.BtSaveText.Visible = false;
            this.BtSaveText.Click += new System.EventHandler(this.BtSaveText_Click);
            // 
            // textBox1
            // 
            this.textBox1.AcceptsReturn = true;
            this.textBox1.AcceptsTab = true;
            this.textBox1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(11, 51);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(716, 154);
            this.textBox1.TabIndex = 28;
            this.textBox1.Text = "Note";
            this.textBox1.Visible = false;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.VisibleChanged += new System.EventHandler(this.textBox1_VisibleChanged);
            // 
            // BtAddMarker
            // 
            this.BtAddMarker.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.BtAddMarker.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BtAddMarker.Font = new System.Drawing.Font("Lucida Sans Unicode", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtAddMarker.Location = new System.Drawing.Point(723, 827);
            this.BtAddMarker.Name = "BtAddMarker";
            this.BtAddMarker.Size = new System.Drawing.Size(60, 29);
            this.BtAddMarker.TabIndex = 29;
            this.BtAddMarker.Text = "+";
            this.BtAddMarker.UseVisualStyleBackColor = false;
            this.BtAddMarker.Visible = false;
            this.BtAddMarker.Click += new System.EventHandler(this.BtAddMarker_Click_1);
            // 
            // BtDeleteRow
            // 
            this.BtDeleteRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BtDeleteRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BtDeleteRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtDeleteRow.Location = new System.Drawing.Point(723, 877);
            this.BtDeleteRow.Name = "BtDeleteRow";
            this.BtDeleteRow.Size = new System.Drawing.Size(60, 28);
            this.BtDeleteRow.TabIndex = 30;
            this.BtDeleteRow.Text = "--";
            this.BtDeleteRow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.BtDeleteRow.UseVisualStyleBackColor = false;
            this.BtDeleteRow.Visible = false;
            this.BtDeleteRow.Click += new System.EventHandler(this.BtDeleteRow_Click_1);
            // 
            // evtIndex
            // 
            this.evtIndex.HeaderText = "Index";
            this.evtIndex.Name = "evtIndex";
            this.evtIndex.ReadOnly = true;
            // 
            // evtType
            // 
            this.evtType.HeaderText = "Type";
            this.evtType.Name = "evtType";
            this.evtType.ReadOnly = true;
            // 
            // evtLocation
            // 
            this.evtLocation.HeaderText = "Location";
            this.evtLocation.Name = "evtLocation";
            this.evtLocation.ReadOnly = true;
            // 
            // evtReturnLoss
            // 
            this.evtReturnLoss.HeaderText = "Event Return Loss";
            this.evtReturnLoss.Name = "evtReturnLoss";
            this.evtReturnLoss.ReadOnly = true;
            // 
            // dgvEvents
            // 
            this.dgvEvents.AllowUserToAddRows = false;
            this.dgvEvents.AllowUserToDeleteRows = false;
            this.dgvEvents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEvents.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.evtIndex,
            this.evtType,
            this.evtLocation,
            this.evtReturnLoss});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEvents.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEvents.Location = new System.Drawing.Point(12, 765);
            this.dgvEvents.MultiSelect = false;
            this.dgvEvents.Name = "dgvEvents";
            this.dgvEvents.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEvents.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEvents.RowTemplate.Height = 24;
            this.dgvEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEvents.Size = new System.Drawing.Size(688, 175);
            this.dgvEvents.TabIndex = 21;
            this.dgvEvents.SelectionChanged += new System.EventHandler(this.dgvEvents_SelectionChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.BtSaveText);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Location = new System.Drawing.Point(12, 946);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(848, 217);
            this.panel2.TabIndex = 31;
            // 
            // plotTdr
            // 
			plotTdr.Dock = System.Windows.Forms.DockStyle.Top;
			plotTdr.FormatCursorLabel = null;
			plotTdr.HorizontalGridCount = 8;
			plotTdr.HorizontalUnitText = null;
			plotTdr.IsBondedModem = false;
			plotTdr.Location = new System.Drawing.Point(0, 206);
			plotTdr.Margin = new System.Windows.Forms.Padding(4);
			plotTdr.MarkerLocation = 0;
			plotTdr.Name = "plotTdr";
			plotTdr.Padding = new System.Windows.Forms.Padding(8);
			plotTdr.SelectedMarker = -1;
			plotTdr.Size = new System.Drawing.Size(936, 305);
			plotTdr.TabIndex = 0;
			plotTdr.VerticalGridCount = 9;
			plotTdr.VerticalUnitText = null;
			plotTdr.XYDataFoatArray = null;
			plotTdr.XYIndex = 0;
            // 
            // frmTdrTrace
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(956, 747);
            this.ControlBox = false;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(label3);
            this.Controls.Add(BtDeleteRow);
            this.Controls.Add(this.panel2);
            this.Controls.Add(plotTdr);
            this.Controls.Add(BtAddMarker);
            this.Controls.Add(panel1);
            this.Controls.Add(lblHdr);
            this.Controls.Add(this.dgvEvents);

			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "frmTdrTrace";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmTdrTrace_Load);
            this.VisibleChanged += new System.EventHandler(this.frmTdrTrace_VisibleChanged);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Rebuilds everything shown from trace: labels, plot series, Y range, checkbox captions
        /// and colours, grid rows and markers, then the visibility of the notes and marker controls
        /// and the plot height. When trace is non-null it ends by raising ct, which the add/delete
        /// handlers wait on. When trace is null nothing is updated and ct is not raised.
        /// </summary>
        private void RefreshTrace()
        {
            // Hidden first so that re-showing it further down fires VisibleChanged, which reloads
            // the notes from the XML file.
            textBox1.Visible = false;

            // Fresh event and location lists for this pass; traceLocationList refills as device
            // events are drawn.
            TV220EventList = new List<TV220Event>();

            traceLocationList = new List<float>();
            

            if (trace != null)
            {
                lblNameVal.Text = trace.TestId;
                lblPwValue.Text = string.Format("{0} nSec", trace.PulseWidth);
                lblCableTypeValue.Text = trace.CableName;
                lblDateVal.Text = trace.TestDate.ToShortDateString() + " " + trace.TestDate.ToShortTimeString() + " " + Utility.GetTimeZoneAbrev();
                lblSerNoVal.Text = trace.SerialNumber;
                // Vp is shown converted to percent of c; tbVp_Validated converts the edited text
                // back with the same unit.
                tbVp.Text = SidekickDesktopSettings.ConvertFromVpStr(trace.VelocityOfPropagation, VpUnit.PercentC);

                plotTdr.HorizontalUnitText = SidekickDesktopSettings.GetDefaultLengthUnit();

                // Records with NumTraces above zero plot DataPoints; the others plot the first 4K
                // trace, GetData4KPoints(0), and get the step-summary header.
                if (trace.NumTraces > 0)
                {
                    // Copies each sample into a new float array, the element type the plot data
                    // expects.
                    var dataFloatArray = new float[trace.DataPoints.Length];

                    for (int i = 0; i < trace.DataPoints.Length; i++)
                    {
                        dataFloatArray[i] = trace.DataPoints[i];
                    }
                    // ClearData drops all earlier series, so the AddData on the primary series
                    // below returns the index stored in Plot1Index.
                    plotTdr.ClearData();
                    MilalioPlotData dataSet = new MilalioPlotData();
                    // XMin and the end point are both converted from the record's DataUnit to the
                    // display length unit before subtracting.
                    dataSet.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                    // DataRange is converted max minus converted min; for example, with X_MinValue
                    // 0 and X_MaxValue 1000 the range is the display-unit equivalent of 1000 data
                    // units.
                    dataSet.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                    dataSet.Data = dataFloatArray;
                    Plot1Index = plotTdr.AddData(dataSet);
 
                    // The Y scale is fixed by record version rather than derived from the data:
                    // TV220_PULSES and TDR_131K use -32000..32000, and others use 0..1200.
                    if (trace.Version == TdrVersion.TV220_PULSES || trace.Version == TdrVersion.TDR_131K)
                    { 
                        plotTdr.SetYAxisRange(-32000, 32000);
                    }
                    else
                    {
                        plotTdr.SetYAxisRange(0, 1200);
                    }

                    lblHdr.Text = (trace.Version == TdrVersion.TV220_PULSES ? StringManager.GetString("IDS_SD_TV220_DEVICE") : StringManager.GetString("IDS_SD_SIDEKICK")) + " - " + StringManager.GetString(trace.NumTraces > 0 ? "IDS_SD_PULSE_SUMMARY" : "IDS_SD_STEP_SUMMARY");                        
                }
                else
                {
                    // GetData4KPoints(0) is called again for the length test and for each element
                    // inside the loop.
                    var dataFloatArray = new float[trace.GetData4KPoints(0).Length];

                    for (int i = 0; i < trace.GetData4KPoints(0).Length; i++)
                    {
                        dataFloatArray[i] = trace.GetData4KPoints(0)[i];
                    }
                    plotTdr.ClearData();
                    MilalioPlotData dataSet = new MilalioPlotData();
                    dataSet.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                    dataSet.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                    dataSet.Data = dataFloatArray;
                    Plot1Index = plotTdr.AddData(dataSet);

                    
                    if (trace.Version == TdrVersion.TV220_PULSES || trace.Version == TdrVersion.TDR_131K)
                    {
                        plotTdr.SetYAxisRange(-32000, 32000);
                    }
                    else
                    {
                        plotTdr.SetYAxisRange(0, 1200);
                    }

                    // In this branch the header is always the step summary, replacing what
                    // InitializeStrings set.
                    lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_STEP_SUMMARY");
                }

                // TDR_32K records hide the cable, test-type and gain fields and all three plot
                // checkboxes; every other version shows them and fills them below.
                if (trace.Version == TdrVersion.TDR_32K) // version 0
                {
                    lblCableInfo.Visible = false;
                    lblCableInfoVal.Visible = false;
                    lblTest.Visible = false;
                    lblTestVal.Visible = false;
                    lblGainLevel.Visible = false;
                    lblGainLevelVal.Visible = false;
                    cbPlot1.Visible = false;
                    cbPlot2.Visible = false;
                    cbPlot3.Visible = false;
                }
                else // version > 0, these fields should be populated
                {
                    lblCableInfo.Visible = true;
                    lblCableInfoVal.Visible = true;
                    lblTest.Visible = true;
                    lblTestVal.Visible = true;
                    lblGainLevel.Visible = true;
                    lblGainLevelVal.Visible = true;
                    cbPlot1.Visible = true;
                    cbPlot1.Enabled = true;
                    cbPlot1.ForeColor = System.Drawing.Color.Blue;
                    // The handlers toggle rather than set visibility. Assigning Checked its
                    // current value does nothing, but changing it from unchecked fires
                    // cbPlot1_CheckedChanged and toggles the series just added.
                    cbPlot1.Checked = true;

                    lblCableInfoVal.Text = trace.CableDia;
                    lblGainLevelVal.Text = trace.GainLevel.ToString();

                    // The test type decides the caption and how many supplemental series are
                    // added. Each case first looks for supplemental traces (NumSupTraces), then
                    // falls back to 4K traces.
                    switch (trace.TestType)
                    {
                        case TdrTestType.Tdr_RefPair:
                            lblTestVal.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_6");
                            cbPlot1.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_6");
                            if (trace.Version == TdrVersion.TV220_PULSES)
                            {
                                cbPlot1.Visible = false;
                            }
                            else
                            {
                                cbPlot1.Enabled = false;
                            }
                            cbPlot2.Visible = false;
                            cbPlot3.Visible = false;
                            break;

                        // TestPair and unknown types share one path: only the primary series
                        // exists, and its checkbox is hidden for TV220_PULSES or disabled
                        // otherwise, so it cannot be switched off.
                        case TdrTestType.Tdr_TestPair:
                        default:
                            lblTestVal.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_1");
                            cbPlot1.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_1");
                            if (trace.Version == TdrVersion.TV220_PULSES)
                            {
                                cbPlot1.Visible = false;
                            }
                            else
                            {
                                cbPlot1.Enabled = false;
                            }
                            cbPlot2.Visible = false;
                            cbPlot3.Visible = false;
                            break;

                        case TdrTestType.Tdr_TestRefPair:
                            lblTestVal.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_2");
                            // One supplemental trace is enough here; without one, two 4K traces
                            // are needed, with index 1 as the reference. Otherwise cbPlot2 is
                            // hidden and no second series is added.
                            if (trace.NumSupTraces >= 1)
                            {
                                var dataFloat0 = new float[trace.DataPointsSup1.Length];

                                for (int i = 0; i < trace.DataPointsSup1.Length; i++)
                                {
                                    dataFloat0[i] = trace.DataPointsSup1[i];
                                }
                              
                                MilalioPlotData dataSet0 = new MilalioPlotData();
                                dataSet0.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.Data = dataFloat0;
                                dataSet0.PenColor = System.Drawing.Color.Red;
                                Plot2Index = plotTdr.AddData(dataSet0);
                                cbPlot1.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_1");
                                cbPlot2.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_6");
                                cbPlot2.Visible = true;
                                cbPlot2.Checked = true;
                                cbPlot2.ForeColor = System.Drawing.Color.Red;
                            }
                            else if (trace.Num4KTraces >= 2)
                            {
                                // GetData4KPoints(1) is the second 4K trace; index 0 was already
                                // plotted as the primary series.
                                var dataFloat0 = new float[trace.GetData4KPoints(1).Length];
                                for (int i = 0; i < trace.GetData4KPoints(1).Length; i++)
                                {
                                    dataFloat0[i] = trace.GetData4KPoints(1)[i];
                                }

                                MilalioPlotData dataSet0 = new MilalioPlotData();
                                dataSet0.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.Data = dataFloat0;
                                dataSet0.PenColor = System.Drawing.Color.Red;
                                Plot2Index = plotTdr.AddData(dataSet0);
                                cbPlot1.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_1");
                                cbPlot2.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_6");
                                cbPlot2.Visible = true;
                                cbPlot2.Checked = true;
                                cbPlot2.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                cbPlot2.Visible = false;
                            }
                            cbPlot3.Visible = false;

                            break;

                        case TdrTestType.Tdr_TestDiffRefPair:
                        case TdrTestType.Tdr_TestMinusRef:
                            lblTestVal.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_3");
                            // This case needs two supplemental traces, or failing that three 4K
                            // traces. Otherwise only the primary series is shown.
                            if (trace.NumSupTraces >= 2)
                            {
                                var dataFloat0 = new float[trace.DataPointsSup1.Length];

                                for (int i = 0; i < trace.DataPointsSup1.Length; i++)
                                {
                                    dataFloat0[i] = trace.DataPointsSup1[i];
                                }
                                
                                MilalioPlotData dataSet0 = new MilalioPlotData();
                                dataSet0.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.Data = dataFloat0;
                                dataSet0.PenColor = System.Drawing.Color.Red;
                                Plot2Index = plotTdr.AddData(dataSet0);

                                var dataFloat1 = new float[trace.DataPointsSup2.Length];

                                for (int i = 0; i < trace.DataPointsSup2.Length; i++)
                                {
                                    // Each sample of the second supplemental trace is shifted up
                                    // by 600 before plotting; the 4K branch below adds no offset.
                                    dataFloat1[i] = trace.DataPointsSup2[i] + 600;
                                }
                                
                                MilalioPlotData dataSet1 = new MilalioPlotData();
                                dataSet1.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet1.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet1.Data = dataFloat1;
                                dataSet1.PenColor = System.Drawing.Color.Green;
                                Plot3Index = plotTdr.AddData(dataSet1);
                                cbPlot1.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_1");
                                cbPlot2.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_6");
                                cbPlot3.Text = StringManager.GetString("IDS_DIFF");
                                cbPlot2.Visible = true;
                                cbPlot2.Checked = true;
                                cbPlot2.ForeColor = System.Drawing.Color.Red;
                                cbPlot3.Visible = true;
                                cbPlot3.Checked = true;
                                cbPlot3.ForeColor = System.Drawing.Color.Green;
                            }
                            else if (trace.Num4KTraces >= 3)
                            {
                                var dataFloat0 = new float[trace.GetData4KPoints(1).Length];
                                for (int i = 0; i < trace.GetData4KPoints(1).Length; i++)
                                {
                                    dataFloat0[i] = trace.GetData4KPoints(1)[i];
                                }
                               
                                MilalioPlotData dataSet0 = new MilalioPlotData();
                                dataSet0.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.Data = dataFloat0;
                                dataSet0.PenColor = System.Drawing.Color.Red;
                                Plot2Index = plotTdr.AddData(dataSet0);

                                var dataFloat1 = new float[trace.GetData4KPoints(2).Length];
                                for (int i = 0; i < trace.GetData4KPoints(2).Length; i++)
                                {
                                    dataFloat1[i] = trace.GetData4KPoints(2)[i];
                                }
                               
                                MilalioPlotData dataSet1 = new MilalioPlotData();
                                dataSet1.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet1.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet1.Data = dataFloat1;
                                dataSet1.PenColor = System.Drawing.Color.Green;
                                Plot3Index = plotTdr.AddData(dataSet1);
                                cbPlot1.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_1");
                                cbPlot2.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_6");
                                cbPlot3.Text = StringManager.GetString("IDS_DIFF");
                                cbPlot2.Visible = true;
                                cbPlot2.Checked = true;
                                cbPlot2.ForeColor = System.Drawing.Color.Red;
                                cbPlot3.Visible = true;
                                cbPlot3.Checked = true;
                                cbPlot3.ForeColor = System.Drawing.Color.Green;
                            }
                            else
                            {
                                cbPlot2.Visible = false;
                                cbPlot3.Visible = false;
                            }
                            break;

                        // Intermittent tests plot the Min and Max series, both drawn in green,
                        // with the same thresholds as the difference case.
                        case TdrTestType.Tdr_TestIntermittent:
                            lblTestVal.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_5");
                            if (trace.NumSupTraces >= 2)
                            {
                                var dataFloat0 = new float[trace.DataPointsSup1.Length];
                                for (int i = 0; i < trace.DataPointsSup1.Length; i++)
                                {
                                    dataFloat0[i] = trace.DataPointsSup1[i];
                                }
                                
                                MilalioPlotData dataSet0 = new MilalioPlotData();
                                dataSet0.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.Data = dataFloat0;
                                dataSet0.PenColor = System.Drawing.Color.Green;
                                Plot2Index = plotTdr.AddData(dataSet0);

                                var dataFloat1 = new float[trace.DataPointsSup2.Length];
                                for (int i = 0; i < trace.DataPointsSup2.Length; i++)
                                {
                                    dataFloat1[i] = trace.DataPointsSup2[i];
                                }
                                
                                MilalioPlotData dataSet1 = new MilalioPlotData();
                                dataSet1.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet1.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet1.Data = dataFloat1;
                                dataSet1.PenColor = System.Drawing.Color.Green;
                                Plot3Index = plotTdr.AddData(dataSet1);
                                cbPlot1.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_1");
                                cbPlot2.Text = StringManager.GetString("IDS_MIN");
                                cbPlot3.Text = StringManager.GetString("IDS_MAX");
                                cbPlot2.Visible = true;
                                cbPlot2.Checked = true;
                                cbPlot2.ForeColor = System.Drawing.Color.Green;
                                cbPlot3.Visible = true;
                                cbPlot3.Checked = true;
                                cbPlot3.ForeColor = System.Drawing.Color.Green;
                            }
                            else if (trace.Num4KTraces >= 3)
                            {
                                var dataFloat0 = new float[trace.GetData4KPoints(1).Length];
                                for (int i = 0; i < trace.GetData4KPoints(1).Length; i++)
                                {
                                    dataFloat0[i] = trace.GetData4KPoints(1)[i];
                                }
                                

                                MilalioPlotData dataSet0 = new MilalioPlotData();
                                dataSet0.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet0.Data = dataFloat0;
                                dataSet0.PenColor = System.Drawing.Color.Green;
                                Plot2Index = plotTdr.AddData(dataSet0);

                                var dataFloat1 = new float[trace.GetData4KPoints(2).Length];
                                for (int i = 0; i < trace.GetData4KPoints(2).Length; i++)
                                {
                                    dataFloat1[i] = trace.GetData4KPoints(2)[i];
                                }

                                MilalioPlotData dataSet1 = new MilalioPlotData();
                                dataSet1.XMin = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet1.DataRange = (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MaxValue, trace.DataUnit) - (float)SidekickDesktopSettings.ConvertFromLength(trace.X_MinValue, trace.DataUnit);
                                dataSet1.Data = dataFloat1;
                                dataSet1.PenColor = System.Drawing.Color.Green;
                                Plot3Index = plotTdr.AddData(dataSet1);
                                cbPlot1.Text = StringManager.GetString("IDS_TDR_TEST_TYPE_1");
                                cbPlot2.Text = StringManager.GetString("IDS_MIN");
                                cbPlot3.Text = StringManager.GetString("IDS_MAX");
                                cbPlot2.Visible = true;
                                cbPlot2.Checked = true;
                                cbPlot2.ForeColor = System.Drawing.Color.Green;
                                cbPlot3.Visible = true;
                                cbPlot3.Checked = true;
                                cbPlot3.ForeColor = System.Drawing.Color.Green;
                            }
                            else
                            {
                                cbPlot2.Visible = false;
                                cbPlot3.Visible = false;
                            }
                            break;

                    }

                }
                
                // Rows are cleared before both marker passes. DrawMarkerFromTV220TdrFile relies on
                // the grid being empty because it styles rows by loop index.
                dgvEvents.Rows.Clear();
                // Adds markers from the record's own events; for TV220 records this also adds grid
                // rows and refills TV220EventListFromRawData.
                DrawMarkerFromTdrFile(trace);
                // Appends user markers from the XML file; their row numbers continue after the
                // device events.
                DrawMarkerFromUserXmlFile();
            
                // An IPower above -1 enables note editing and marker add/delete. Otherwise all of
                // those controls stay hidden.
                if (trace.IPower > -1)
                {
                    textBox1.Visible = true;
                    BtAddMarker.Visible = true;
                    BtDeleteRow.Visible = true;
                    BtSaveText.Visible = true;
                    label2.Visible = true;
                    label3.Visible = true;
                    this.comboBox1.Visible = true;
                    // Decided after the rows are added, so the delete button appears only when at
                    // least one row exists.
                    SetDeleteButtonVisible();
                }
                else
                {
                    textBox1.Visible = false;
                    BtDeleteRow.Visible = false;
                    BtAddMarker.Visible = false;
                    BtSaveText.Visible = false;
                    label2.Visible = false;
                    this.comboBox1.Visible = false;
                    label3.Visible = false;
                }


                // A record IPower of exactly 0 means no usable source power, so one is derived
                // from the trace at LocationIDX for later return-loss calculations.
                if (trace.IPower == 0)
                {
                    _wizardIpPower = GetWizardIpPower();
                }

                // With the grid shown, the plot stretches down to 6 px above the grid; otherwise
                // it stretches to 4 px above the form's bottom edge.
                if (dgvEvents.Visible)
                {
                    plotTdr.Height = dgvEvents.Top - plotTdr.Top - 6;
                }
                else
                {
                    plotTdr.Height = this.Top + this.Height - plotTdr.Top - 4;
                }

                plotTdr.DrawFullTrace();

                // Releases one waitHandle.WaitOne; BtAddMarker_Click_1 and BtDeleteRow_Click_1
                // each wait once for this refresh.
                if (ct != null)
                {
                    ct(this, EventArgs.Empty);
                }

                // Hides the Index column after the rows are filled; the index values are still
                // stored in the cells.
                dgvEvents.Columns[0].Visible = false;
                
            }

        }

        /// <summary>
        /// Shows the print dialog and prints only when the user does not cancel. Any exception
        /// during setup or printing is caught and dropped without a message.
        /// </summary>
        public void PrintTdrTrace(ref PrintDialog prnDlg)
        {
 
            if (prnDlg.ShowDialog(this) == DialogResult.Cancel)
                return;
            try
            {
                pd.PrinterSettings = prnDlg.PrinterSettings;
                pd.DefaultPageSettings = prnDlg.PrinterSettings.DefaultPageSettings;
                // Margins of 50 on every side, in the hundredths of an inch that PrintDocument
                // uses.
                pd.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
                // A new printer resets grid pagination and page numbering for this print job.
                dataPrinting = new DataGridViewPrinter(dgvEvents, pd, true);

                // Removing before adding keeps exactly one PrintPage handler, however many times
                // this method runs on the same pd.
                pd.PrintPage -= Sidekick_PrintTdr;
                pd.PrintPage += Sidekick_PrintTdr;

                pd.Print();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// TV220_PULSES records go to the multi-page PrintTV220. Every other version prints a
        /// single page with header, summary and plot.
        /// </summary>
        private void Sidekick_PrintTdr(object sender, PrintPageEventArgs ev)
        {
            var g = ev.Graphics;
            int plotMargin = 5;


            if (trace.Version == TdrVersion.TV220_PULSES)
            {
                PrintTV220(ev, g);

                return;
            }


            Rectangle r = ev.MarginBounds;
            DrawHeader(g, r);
            DrawSummary(g, r);

            Rectangle plotRectangle = new Rectangle();
            // The plot is placed as far below the top margin as it sits below the top of the form
            // on screen, plus 5.
            plotRectangle.Location = new System.Drawing.Point(r.X + plotMargin, r.Y + plotMargin + (plotTdr.Top - ClientRectangle.Top));
            // The height is two thirds of the width: with a 750 wide margin area the plot is 740
            // by 493.
            plotRectangle.Size = new Size(r.Width - 2 * plotMargin, (r.Width - 2 * plotMargin) * 2 / 3);

            plotTdr.PrintTheTrace(g, plotRectangle);

            ev.HasMorePages = false;
        }

        /// <summary>
        /// Page 1 draws the info block, plot and grid, and the notes once the grid has ended; later
        /// pages continue the grid, then the notes from currentTextLine. HasMorePages is reassigned
        /// several times and the last assignment before returning wins.
        /// </summary>
        private void PrintTV220(PrintPageEventArgs ev, Graphics g)
        {
            Rectangle r = ev.MarginBounds;
             int margin = 50;
            bool DragPlotChaecker = false;
            bool FirstPage = false;
            Font fontBoldUnderLine = new Font("Arial", 12, FontStyle.Underline);
            Font fontRegular = new Font("Arial", 10, FontStyle.Regular);
            StringFormat drawFormat = new StringFormat();
            drawFormat.Trimming = StringTrimming.Word;
            drawFormat.Alignment = StringAlignment.Near;

            // Page number and title are drawn on every page, including continuation pages.
            dataPrinting.DrawPageNumber(g);
            dataPrinting.DrawTitle(g, lblHdr.Text);
                
            // PageNumber below 2 marks the first page, which alone gets the info block and the
            // plot.
            if (dataPrinting.PageNumber < 2)
            {
                dataPrinting.DrawTV220ViewInfo(g, trace);

                // Printable width less one extra margin; for example PageWidth 850 with left and
                // right margins of 50 gives 700. Subtracting plotRet 100 then makes the plot 600
                // wide and 400 tall.
                float plotMargin = dataPrinting.PageWidth  - (dataPrinting.RightMargin + dataPrinting.LeftMargin + margin);
                int plotRet = 2 * margin;

                Rectangle plotRectangle = new Rectangle();
                // The plot starts 50 above the printer's current Y, which DrawTV220ViewInfo has
                // already advanced.
                plotRectangle.Location = new System.Drawing.Point((int)dataPrinting.CurrentX + margin, (int)dataPrinting.CurrentY - 50);
                int Cwidth = (int)plotMargin - plotRet;
                int CHeight = Cwidth * 2 / 3;
                plotRectangle.Size = new Size(Cwidth, CHeight);

                plotTdr.PrintTheTrace(g, plotRectangle);

                // Moves the cursor below the plot so the grid starts beneath it.
                dataPrinting.CurrentY += CHeight;

                if (dgvEvents.Rows.Count > 0)
                {
                    DragPlotChaecker = true;
                }

                if (DragPlotChaecker == true)
                {
                    // DrawDataGridView returns true when rows remain for another page; FirstPage
                    // holds that result.
                    FirstPage = dataPrinting.DrawDataGridView(g);
                    if (FirstPage)
                    {
                        ev.HasMorePages = true;
                    }
                    else
                    {
                        ev.HasMorePages = false;
                    }
                }

                // This assignment replaces the grid's result; later assignments below replace it
                // again.
                if (dataPrinting.IsNextPage() == true)
                {
                    ev.HasMorePages = true;
                }
                else
                {
                    ev.HasMorePages = false;
                }

                if (textBox1.Visible == true)
                {
                    // Refreshed only when notes are visible; otherwise textLines keeps whatever an
                    // earlier print left in it.
                    textLines = dataPrinting.TextBoxArray(textBox1);
                }

                bool noteTextFirstPage = false;

                // Notes always restart from the first line on page one.
                currentTextLine = 0;

                // Notes start on page one only when the whole grid fitted there.
                if (textLines != null && !FirstPage)
                {
                    noteTextFirstPage = DrawTextValue(g, dataPrinting, textLines);
                }

                // This is the final HasMorePages for page one: more pages follow if the grid
                // overflowed or the notes did not fit.
                if (noteTextFirstPage == true || FirstPage)
                {
                    ev.HasMorePages = true;
                }
                else
                {
                    ev.HasMorePages = false;
                }

            }

            else
            {
            // Continuation pages finish the grid first; notes resume only on a page where the grid
            // reports no more pages.
            if (dataPrinting.IsNextPageForDataGridView)
            {
                ev.HasMorePages = dataPrinting.DrawDataGridView(g);
            }
            if (!ev.HasMorePages && textLines != null && textLines.Length > 0)
               {
                if (currentTextLine < textLines.Length)
                {
                    ev.HasMorePages = DrawTextValue(g, dataPrinting, textLines);
                }
               }
            }

        }

        /// <summary>
        /// Draws a "Notes:" heading and then lines from currentTextLine onward. It returns true
        /// when the page fills before the last line, leaving currentTextLine at the next unprinted
        /// line, and false when all lines are drawn or notes are hidden. The heading is drawn again
        /// on each page that continues the notes.
        /// </summary>
        private bool DrawTextValue(Graphics g, DataGridViewPrinter dataPrinting, string[] textLines)
        {
            if (textBox1.Visible == false)
                return false;
            else
            {
                if (textLines.Length <= 0 || textLines == null)
                    return false;
                else
                {
                    Font fontBoldU = new Font("Arial", 12, FontStyle.Underline);
                    Font fontReg = new Font("Arial", 10, FontStyle.Regular);
                    StringFormat format = new StringFormat();
                    format.Trimming = StringTrimming.None;
                    format.Alignment = StringAlignment.Near;

                    string TextHeader = "Notes:";
                    dataPrinting.CurrentY += g.MeasureString(TextHeader, fontBoldU).Height;
                    RectangleF TextrecH = new RectangleF(dataPrinting.LeftMargin, dataPrinting.CurrentY, this.Width, g.MeasureString(TextHeader, fontBoldU).Height);
                    g.DrawString(TextHeader, fontBoldU, new SolidBrush(Color.Navy), TextrecH, format);
                    dataPrinting.CurrentY += g.MeasureString(TextHeader, fontBoldU).Height;
                    string newText = null;
                    // If every line was already printed, it returns true straight after the
                    // heading.
                    if (currentTextLine == textLines.Length)
                        return true;
                    while (currentTextLine < textLines.Length)
                    {
                        try
                        {
                            newText = textLines[currentTextLine];
                            
                            RectangleF Textrec = new RectangleF(dataPrinting.LeftMargin, dataPrinting.CurrentY, this.Width, g.MeasureString(newText, fontReg).Height);
                            g.DrawString(newText, fontReg, new SolidBrush(Color.Navy), Textrec, format);
                            dataPrinting.CurrentY += g.MeasureString(newText, fontReg).Height;

                            // currentTextLine is advanced before returning so the next page
                            // resumes at the following line, not the one just drawn.
                            if (dataPrinting.IsNextPage() == true)
                            {
                                currentTextLine++;
                                return true;
                            }
                             currentTextLine++;



                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Operation failed: " + ex.Message.ToString(), Application.ProductName + " - Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                        }
                    }

                    return false;
                }

            }
        }


        /// <summary>
        /// Writes a JPEG of SaveAsBmp to a temp file with a GUID name and returns a minimal HTML
        /// page whose img points at that absolute path.
        /// </summary>
        public string TDRHtmlString(string fileName)
        {
            string path = System.IO.Path.GetTempPath();
            string fullPath = path + Guid.NewGuid().ToString() + ".jpeg";
            var bmp = SaveAsBmp();
            bmp.Save(fullPath, ImageFormat.Jpeg);


            StringBuilder sb = new StringBuilder();
            char q = '"';
            // The path is wrapped in double quotes so spaces in the temp path stay within the
            // attribute.
            sb.Append("<html>\r\n" + "<img src=" + q + fullPath + q + "/>\r\n" + "</html>");

            return sb.ToString();
        }

        /// <summary>
        /// Non-TV220 records are saved as the single screen-style bitmap. TV220_PULSES records use
        /// the two-part SaveTv220Bmp layout, and any exception there is written to the console
        /// instead.
        /// </summary>
        public void SaveAsBmpFile(string fileName)
        {
            if (trace.Version != TdrVersion.TV220_PULSES)
            {
                var bmp = SaveAsBmp();
                bmp.Save(fileName, ImageFormat.Bmp);
            }
            else
            {
                try
                {
                    SaveTv220Bmp(fileName);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }



        /// <summary>
        /// Renders a bitmap the size of the client area: header and summary first, then the event
        /// table for TV220 records with events, then the plot image at its on-screen position. The
        /// caller owns the returned bitmap.
        /// </summary>
        public Bitmap SaveAsBmp()
        {
            Rectangle r = ClientRectangle;
            Bitmap printImage = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            var g = Graphics.FromImage(printImage);

            DrawHeader(g, r);
            DrawSummary(g, r);

            if (trace.NumTV220Events > 0 && trace.Version == TdrVersion.TV220_PULSES)
            {
                // The margin is half of 1% of the width; for width 956 that is (956 - 946.44) / 2
                // = 4.78, truncated to 4.
                var EventRectMargin = (int)((r.Width - r.Width * 0.99F) / 2.0f);
                Rectangle EventRectangle = new Rectangle();
                EventRectangle.Location = new System.Drawing.Point(r.Left + EventRectMargin, plotTdr.Top + plotTdr.Height + EventRectMargin);
                EventRectangle.Size = new Size(r.Width - (EventRectMargin * 2), r.Height - plotTdr.Top - plotTdr.Height - (2 * EventRectMargin));

                DrawEvents(g, EventRectangle);
            }


            // Drawn last so the plot covers that part of the white header fill.
            Bitmap plotImage = plotTdr.GetTraceBitmap();
            g.DrawImage(plotImage,
               plotTdr.Left,
                        plotTdr.Top,
                        plotTdr.ClientRectangle,
                        GraphicsUnit.Pixel);

            g.Dispose();

            return printImage;
        }

        /// <summary>
        /// Builds a top image with title, info block and plot, and a bottom image with grid and
        /// notes drawn from Y = 0. It stacks them with MergeTwoImages and saves the result as BMP.
        /// </summary>
        public void SaveTv220Bmp(string fileName)
        {
            int PageWidth = dataPrinting.PageWidth;
            int RightMargin = dataPrinting.RightMargin;
            int LeftMargin = dataPrinting.LeftMargin;
            // Replaces the shared printer, so the page metrics read just above come from the
            // previous instance.
            dataPrinting = new DataGridViewPrinter(this.dgvEvents, this.pd, false);

            // Both bitmaps take the client-area size, so grid and notes beyond that height fall
            // outside the image.
            Bitmap eventBitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            Bitmap tdrGraphBitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);


            using (var g = Graphics.FromImage(eventBitmap))
            {
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                dataPrinting.DrawTitle(g, lblHdr.Text);
                // Leaves room below the title equal to the on-screen header height.
                dataPrinting.CurrentY += lblHdr.Height;
                dataPrinting.DrawTV220ViewInfo(g, trace);

                Bitmap plotImage = plotTdr.GetTraceBitmap();
                g.DrawImage(plotImage,
                   plotTdr.Left - 20,
                    plotTdr.Top,
                    plotTdr.ClientRectangle,
                    GraphicsUnit.Pixel); 
            }

            // The second bitmap is a separate canvas, so drawing restarts at its top.
            dataPrinting.CurrentY = 0;
            currentHeight = (int)dataPrinting.CurrentY;
            using (var g = Graphics.FromImage(tdrGraphBitmap))
            {
                int pages = 1;
                dataPrinting.PageNumber = pages;
                // The grid is drawn only if it is showing and has rows.
                if (dgvEvents.Visible && dgvEvents.Rows.Count > 0)
                {
                    dataPrinting.DrawDataGridView(g);
                }

                if (textBox1.Visible == true)
                {
                    dataPrinting.CurrentY += 5;
                    // A local array, split on the platform newline; the field of the same name
                    // used for printing is left untouched.
                    string[] textLines = textBox1.Text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
                    currentTextLine = 0;
                    
                    // The return value is ignored, so drawing stops after the first line where the
                    // printer reports a page break, and later lines are not in the image.
                    if(textLines != null)
                    DrawTextValue(g, dataPrinting, textLines);
                }
               
               
            }
            Bitmap NotImage = null;
            Bitmap ChartImage = null;
            if (tdrGraphBitmap != null)
                ChartImage = tdrGraphBitmap;

            if (eventBitmap != null)
                NotImage = eventBitmap;

            // The second image is overlapped onto the first, 100 px above its bottom; see
            // MergeTwoImages.
            Bitmap output = MergeTwoImages(NotImage, ChartImage);
            output.Save(fileName, ImageFormat.Bmp);  
            if (NotImage != null)
                NotImage.Dispose();
            if (ChartImage != null)
                ChartImage.Dispose();
            eventBitmap.Dispose();
            tdrGraphBitmap.Dispose();
            output.Dispose();
        }

        /// <summary>
        /// Draws a bordered four-column table of the record's device events: index, type, location
        /// converted from ns with the record's Vp, and return loss.
        /// </summary>
        private void DrawEvents(Graphics g, Rectangle r)
        {
            using (Pen pen = new Pen(Brushes.Black))
            {
                Size drawSize = r.Size;
                Rectangle R = new Rectangle(r.Location, drawSize);
                g.FillRectangle(Brushes.White, R);
                g.DrawRectangle(pen, R);

                Font fontReg = new Font("Arial", 10, FontStyle.Regular);

                int xGap = 5;
                string title1 = "00";
                SizeF T1Size = g.MeasureString(title1, fontReg);
                PointF txtDrawPoint = new PointF();

                // Index values are right-aligned to the width of "00" plus the gap.
                float xPos1 = R.X + T1Size.Width + xGap;
                // 70% of the right edge's X coordinate, not of the width: with R.X 4 and width
                // 948, xPos2 is 952 * 0.7 = 666.4. Locations are right-aligned there.
                float xPos2 = (R.X + R.Width) * 0.7F;
                // The Type column starts one third of the way from xPos1 to xPos2.
                float xPos3 = (xPos2 - xPos1) * 1 / 3 + xPos1;
                
                float xPos4 = R.X + R.Width - xGap;
                using (Font fontEventValue = fontReg)
                {
                    txtDrawPoint.Y = R.Top + 6;
                    title1 = StringManager.GetString("IDS_SD_TV220_EVT_INDEX");
                    txtDrawPoint.X = r.X + xGap;
                    g.DrawString(title1, fontReg, Brushes.Black, txtDrawPoint);

                    title1 = StringManager.GetString("IDS_SD_TV220_EVT_TYPE");
                    txtDrawPoint.X = xPos3;
                    g.DrawString(title1, fontReg, Brushes.Black, txtDrawPoint);

                    title1 = StringManager.GetString("IDS_SD_TV220_EVT_LOC");
                    T1Size = g.MeasureString(title1, fontReg);
                    txtDrawPoint.X = xPos2 - T1Size.Width;
                    g.DrawString(title1, fontReg, Brushes.Black, txtDrawPoint);

                    title1 = StringManager.GetString("IDS_SD_TV220_EVT_LOSS");
                    T1Size = g.MeasureString(title1, fontReg);
                    txtDrawPoint.X = xPos4 - T1Size.Width;
                    g.DrawString(title1, fontReg, Brushes.Black, txtDrawPoint);

                    txtDrawPoint.Y += T1Size.Height;
                    txtDrawPoint.Y += 2;
                    g.DrawLine(pen, R.X, txtDrawPoint.Y, R.X + R.Width, txtDrawPoint.Y);
                    txtDrawPoint.Y += 2;

                    for (int i = 0; i < trace.NumTV220Events; ++i)
                    {

                        // Indices print with two digits, so event 3 shows as "03".
                        title1 = string.Format("{0:00}", i);
                        T1Size = g.MeasureString(title1, fontReg);
                        txtDrawPoint.X = xPos1 - T1Size.Width;
                        g.DrawString(title1, fontReg, Brushes.Black, txtDrawPoint);

                        title1 = string.Format("{0}", StringManager.GetString(EnumDescription.GetDescription(trace.TdrTV220Events[i].EventType)));
                        T1Size = g.MeasureString(title1, fontReg);
                        txtDrawPoint.X = xPos3;
                        g.DrawString(title1, fontReg, Brushes.Black, txtDrawPoint);

                        title1 = string.Format("{0:F2} {1}", SidekickDesktopSettings.ConvertNsToDist(trace.TdrTV220Events[i].EventLocation, trace.VelocityOfPropagation, SidekickDesktopSettings.DefaultLengthUnit), EnumDescription.GetDescription(SidekickDesktopSettings.DefaultLengthUnit));
                        T1Size = g.MeasureString(title1, fontReg);
                        txtDrawPoint.X = xPos2 - T1Size.Width;
                        g.DrawString(title1, fontReg, Brushes.Black, txtDrawPoint);


                        // ReturnLoss is held in tenths of a dB: 235 prints as "23.5" followed by
                        // the dB caption.
                        title1 = string.Format("{0:F1} {1}", trace.TdrTV220Events[i].ReturnLoss / 10.0F, StringManager.GetString("IDS_DB"));
                        T1Size = g.MeasureString(title1, fontReg);
                        txtDrawPoint.X = xPos4 - T1Size.Width;
                        g.DrawString(title1, fontReg, Brushes.Black, txtDrawPoint);

                        // Only the Y cursor advances per row; rows beyond the rectangle's height
                        // are not clipped.
                        txtDrawPoint.Y += T1Size.Height;

                    } 
                }
            }
        }

        /// <summary>
        /// Fills the whole rectangle white and outlines it. It then centres the same title text
        /// InitializeStrings builds, 5 px below the top, in red underlined Arial 16.
        /// </summary>
        private void DrawHeader(Graphics g, Rectangle r)
        {
            using (Pen pen = new Pen(Brushes.Black))
            {
                g.FillRectangle(Brushes.White, r);
                Size drawSize = r.Size;
                // The outline is 1 px smaller so its right and bottom edges fall inside the filled
                // area.
                drawSize.Width -= 1;
                drawSize.Height -= 1;
                Rectangle R = new Rectangle(r.Location, drawSize);
                g.DrawRectangle(pen, R);
            }

            Font fontTitle = new Font("Arial", 16, FontStyle.Underline);
            using (Font fontTitle2 = fontTitle)
            {
                string title1 = (trace.Version == TdrVersion.TV220_PULSES ? 
                    StringManager.GetString("IDS_SD_TV220_DEVICE") : StringManager.GetString("IDS_SD_SIDEKICK")) + " - " + StringManager.GetString(trace.NumTraces > 0 ? "IDS_SD_PULSE_SUMMARY" : "IDS_SD_STEP_SUMMARY");                        
                SizeF T1size = g.MeasureString(title1, fontTitle);
                PointF txtDrawPoint = new PointF();
                txtDrawPoint.X = r.Left + r.Width / 2 - T1size.Width / 2.0F;
                txtDrawPoint.Y = r.Top + 5;
                g.DrawString(title1, fontTitle, Brushes.Red, txtDrawPoint);
            
            }
        }

        /// <summary>
        /// Lays out four rows 20 px apart starting 45 px below the top. Left labels are
        /// right-aligned to col1Width with values at col2Width; right labels end at col3Width with
        /// values at col4Width.
        /// </summary>
        private void DrawSummary(Graphics g, Rectangle r)
        {
            Font fontNormal = new Font("Arial", 10, FontStyle.Regular);

            // r.Width / 4 is integer division before the float conversion: width 956 gives 239 -
            // 10 = 229.
            float col1Width = r.Width / 4 - 10;
            float xGap = 2;
            float col2Width = col1Width + xGap;
            float col3Width = r.Width / 4 * 3 - 40;
            float col4Width = r.X + r.Width - 10;
           
            using (Font fontEventValue = fontNormal)
            {
                string drawValue = StringManager.GetStringWithColon("IDS_NAME");
                SizeF drawSize = g.MeasureString(drawValue, fontNormal);
                PointF txtDrawPoint = new PointF();
                txtDrawPoint.X = col1Width - drawSize.Width;

                txtDrawPoint.Y = r.Top + 45;
                g.DrawString(drawValue, fontNormal, Brushes.Black, txtDrawPoint);

                drawValue = trace.TestId;
                drawSize = g.MeasureString(drawValue, fontNormal);

                txtDrawPoint.X = col2Width;
                g.DrawString(drawValue, fontNormal, Brushes.Navy, txtDrawPoint);


                drawValue = trace.TestDate.ToShortDateString() + " " + trace.TestDate.ToShortTimeString() + " " + Utility.GetTimeZoneAbrev();
                drawSize = g.MeasureString(drawValue, fontNormal);

                // The right-hand columns are anchored to the date: its value ends 5 px from the
                // right edge, and every later right-column value starts at that same X. For
                // example, with r.X 0, width 956 and a date 150 wide, col4Width is 801 and
                // col3Width 799.
                col4Width = r.X + r.Width - drawSize.Width - 5;
                col3Width = col4Width - xGap;
                txtDrawPoint.X = col4Width;
        
                g.DrawString(drawValue, fontNormal, Brushes.Navy, txtDrawPoint);


                drawValue = StringManager.GetStringWithColon("IDS_SD_TESTDATE");

                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col3Width - drawSize.Width;

                g.DrawString(drawValue, fontNormal, Brushes.Black, txtDrawPoint);
                        
                drawValue = StringManager.GetStringWithColon("IDS_VP");
                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col1Width - drawSize.Width;

                txtDrawPoint.Y = r.Top + 65;
                g.DrawString(drawValue, fontNormal, Brushes.Black, txtDrawPoint);

                drawValue = SidekickDesktopSettings.ConvertFromVpStr(trace.VelocityOfPropagation, VpUnit.PercentC);
                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col2Width;

                g.DrawString(drawValue, fontNormal, Brushes.Navy, txtDrawPoint);

                drawValue = StringManager.GetStringWithColon("IDS_TEST_TYPE");
                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col3Width - drawSize.Width;
                       
                g.DrawString(drawValue, fontNormal, Brushes.Black, txtDrawPoint);
                        

                drawValue = trace.TdrTestTypeText();
                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col4Width;
                        
                g.DrawString(drawValue, fontNormal, Brushes.Navy, txtDrawPoint);

                drawValue = StringManager.GetStringWithColon("IDS_CABLE_TYPE1");
                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col1Width - drawSize.Width;
                       
                txtDrawPoint.Y = r.Top + 85;
                g.DrawString(drawValue, fontNormal, Brushes.Black, txtDrawPoint);

                drawValue = trace.CableName;
                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col2Width;
                
                g.DrawString(drawValue, fontNormal, Brushes.Navy, txtDrawPoint);

                drawValue = StringManager.GetStringWithColon("IDS_GAIN_LEFT1");
                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col3Width - drawSize.Width;
                       
                g.DrawString(drawValue, fontNormal, Brushes.Black, txtDrawPoint);
                        
                drawValue = trace.GainLevel.ToString();
                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col4Width;
                        
                g.DrawString(drawValue, fontNormal, Brushes.Navy, txtDrawPoint);


                drawValue = StringManager.GetStringWithColon("IDS_SD_SERIAL_NO");
                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col1Width - drawSize.Width;
                       
                txtDrawPoint.Y = r.Top + 105;
                g.DrawString(drawValue, fontNormal, Brushes.Black, txtDrawPoint);

                drawValue = trace.SerialNumber;
                drawSize = g.MeasureString(drawValue, fontNormal);
                txtDrawPoint.X = col2Width;
                
                g.DrawString(drawValue, fontNormal, Brushes.Navy, txtDrawPoint);

                // The event dB limit row appears only for TV220_PULSES records that have events,
                // matching when the event table is drawn.
                if (trace.NumTV220Events > 0 && trace.Version == TdrVersion.TV220_PULSES)
                {
                        drawValue = StringManager.GetStringWithColon("IDS_SD_TV220_EVTDBLIMIT");
                        drawSize = g.MeasureString(drawValue, fontNormal);
                        txtDrawPoint.X = col3Width - drawSize.Width;
                       
                        g.DrawString(drawValue, fontNormal, Brushes.Black, txtDrawPoint);

                        drawValue = trace.EventdBLimit.ToString();
                        drawSize = g.MeasureString(drawValue, fontNormal);
                        txtDrawPoint.X = col4Width;
                        
                        g.DrawString(drawValue, fontNormal, Brushes.Navy, txtDrawPoint);
                }               
            }
        }

        /// <summary>
        /// Stacks two images into one bitmap as wide as the wider image and as tall as both plus 1.
        /// Both callers in this file pass non-null bitmaps.
        /// </summary>
        private Bitmap MergeTwoImages(Image firstImage, Image secondImage)
        {
            bool fisImageExist = true;
            bool secondImageExist = true;
            int ImgHeight =0;
            if (firstImage == null)
            {
                fisImageExist = false;
            }

            if (secondImage == null)
            {
                secondImageExist = false;
            }
            
            

            int w = firstImage.Width > secondImage.Width ? firstImage.Width : secondImage.Width;
            if (secondImageExist && fisImageExist != false)
            {
                ImgHeight = firstImage.Height + secondImage.Height + 1;
            }
            else if (secondImageExist)
            {
                ImgHeight = secondImage.Height + 1;
            }
            else
            {
                ImgHeight = firstImage.Height + 1;
            }


            Bitmap outputImg = new Bitmap(w, ImgHeight, PixelFormat.Format32bppArgb);
            using (Graphics grph = Graphics.FromImage(outputImg))
            {
                grph.DrawImage(firstImage,
                    new Rectangle(new System.Drawing.Point(), firstImage.Size),
                    new Rectangle(new System.Drawing.Point(), firstImage.Size),
                    GraphicsUnit.Pixel);
                // The second image starts 100 px above the bottom of the first, overlapping it.
                // With two 956x747 images the output is 956x1495, the second image spans Y 647 to
                // 1394, and the rest stays transparent.
                grph.DrawImage(secondImage,
                    new Rectangle(new System.Drawing.Point(0, firstImage.Height - 100), secondImage.Size),
                    new Rectangle(new System.Drawing.Point(), secondImage.Size),
                    GraphicsUnit.Pixel);
            }

            return outputImg;
        }

        /// <summary>
        /// Toggles, rather than sets, the visibility of the primary series, then redraws.
        /// </summary>
        private void cbPlot1_CheckedChanged(object sender, EventArgs e)
        {
            plotTdr.ToggleShowData(Plot1Index);
            plotTdr.DrawFullTrace();
        }

        private void cbPlot2_CheckedChanged(object sender, EventArgs e)
        {
            plotTdr.ToggleShowData(Plot2Index);
            plotTdr.DrawFullTrace();
        }

        private void cbPlot3_CheckedChanged(object sender, EventArgs e)
        {
            plotTdr.ToggleShowData(Plot3Index);
            plotTdr.DrawFullTrace();
        }

        /// <summary>
        /// Runs only after tbVp_Validating accepted the text. It stores the new Vp and scales the X
        /// range by the ratio of new to old Vp. For example, X_MaxValue 1000 with Vp going from 66
        /// to 70 becomes 1000 / 66 * 70, about 1060.6. It then rebuilds the view.
        /// </summary>
        private void tbVp_Validated(object sender, EventArgs e)
        {
 
            float OldVp = trace.VelocityOfPropagation;
            trace.VelocityOfPropagation = (float)(SidekickDesktopSettings.ConvertToVp((Convert.ToDouble(tbVp.Text)), VpUnit.PercentC));
            // Dividing by the old Vp comes before its replacement is used, which is why OldVp is
            // captured first.
            trace.X_MaxValue = (trace.X_MaxValue/OldVp) * trace.VelocityOfPropagation;
            trace.X_MinValue = (trace.X_MinValue/OldVp) * trace.VelocityOfPropagation;
            origVp = OldVp.ToString();
            RefreshTrace();
        }

        /// <summary>
        /// Only redraws the plot with data already loaded; no values are recomputed here.
        /// </summary>
        private void buttonRecalculate_Click(object sender, EventArgs e)
        {          
            plotTdr.DrawFullTrace();
        }

        /// <summary>
        ///This Fumction Checks the Range of Vp
        ///</summary>
        bool ValidateRange(string titleBar, string input, double min, double max)
        {
            double result;
            string resultString;
            string message;

            // Rejects text that does not parse as a double or falls outside [min, max], both ends
            // inclusive, and shows a warning.
            if (!Double.TryParse(input, out result) ||
                result < min || result > max)
            {
                resultString = StringManager.GetString("IDS_CHOOSE_INT_RANGE");
                // The resource uses C-style placeholders: a literal backslash-n followed by %d
                // becomes {0}, and the remaining %d becomes {1}. For example, "between\n%d and %d"
                // turns into "between{0} and {1}" before formatting.
                message = resultString.Replace("\\n%d", "{0}");
                message = message.Replace("%d", "{1}");
                message = String.Format(message, min, max);
                MessageBox.Show(message, titleBar, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            return true;
        }

        private void tbVp_Validating(object sender, CancelEventArgs e)
        {

            // The range is the percent-of-c equivalents of 0.1 and 0.99; cancelling keeps focus in
            // tbVp and prevents tbVp_Validated from running.
            if (!ValidateRange(StringManager.GetString("IDS_CHNG_VP"),
                    tbVp.Text.ToString(),
                    SidekickDesktopSettings.ConvertFromVp(.1, VpUnit.PercentC),
                    SidekickDesktopSettings.ConvertFromVp(.99, VpUnit.PercentC)))
                e.Cancel = true;
        }

        private void tbVp_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {

        }

        private void dgvEvents_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvEvents.RowCount <= 0 || dgvEvents.CurrentCell == null)
            {
                return;
            }
                plotTdr.RefreshCursor();
                // Grid rows and plot markers share indices because every marker is added with
                // MarkerIndex set to its row index, so selecting a row highlights its marker.
                plotTdr.SelectedMarker = dgvEvents.CurrentCell.RowIndex;
        }

        /// <summary>
        /// Called when the user picks a point on the plot. It computes that point's return loss
        /// against the record's IPower when positive, or else against _wizardIpPower, and stores
        /// type, location and loss in modelView for the next add.
        /// </summary>
        private void plotTdr_IdentityUpdated(object sender, UserMarkerUpdate e)
        {
            var XValueFromMarker = e.XValueFromMarker;
            var YValueFromMarker = e.YValueFromMarker;
            var IndexFromMarker = e.IndexFromMarker;
            int pulseWidthIndex = GetPulseWidthIndex();
            int intToFeet = trace.PulseWidth;
            double userMarkerReturnLoss = -1;


            if (trace.IPower > 0)
            {
                userMarkerReturnLoss = CalculatReturnLoss(IndexFromMarker, trace.IPower);
            }
            else
            {
                userMarkerReturnLoss = CalculatReturnLoss(IndexFromMarker, _wizardIpPower);
            }
            
            TV220Utility.UserEventReturnLoss((float)userMarkerReturnLoss, XValueFromMarker, pulseWidthIndex, (float)trace.CableLoss, SidekickDesktopSettings.DefaultLengthUnit);
            // Held while writing so the four modelView fields are updated together.
            lock (_locker)
            {
                modelView.EventType = currentTv220EventType;
                modelView.EventLocation = XValueFromMarker;

                // The cast drops the fraction: a loss of 12.7 is stored as 12.
                modelView.ReturnLoss = (ushort)userMarkerReturnLoss;
                modelView.EventReturnLoss = (ushort)userMarkerReturnLoss;
            }
            Thread.Sleep(1);
        }

        /// <summary>
        /// Maps the 1, 5 and 25 ns widths to their indices; any other width is treated as 100 ns.
        /// </summary>
        private int GetPulseWidthIndex()
        {
            if (trace.PulseWidth == (int)TdrPulseWidth.PW_1_NANO)
                return (int)TdrPulseWidthIndex.PW_1_NANO;
            if (trace.PulseWidth == (int)TdrPulseWidth.PW_5_NANO)
                return (int)TdrPulseWidthIndex.PW_5_NANO;
            if (trace.PulseWidth == (int)TdrPulseWidth.PW_25_NANO)
                return (int)TdrPulseWidthIndex.PW_25_NANO;

            return (int)TdrPulseWidthIndex.PW_100_NANO; 
        }

        private float[] GetXYValue()
        {
            return plotTdr.XYData;
        }


        /// <summary>
        /// Return loss in dB is 20 * log10(source / reflection); with source 1000 and reflection
        /// 100 that gives 20.
        /// </summary>
        private double CalculatReturnLoss(int index, double sourcePower)
        {
            var reflectionPower = GetReflectionPower(index);
            double erl = 0;
            erl = 20 * Math.Log10(sourcePower / reflectionPower);
            return erl;
        }


        /// <summary>
        /// Estimates the reflection amplitude at a sample index from a 30-sample window. Data that
        /// is not exactly 2048 samples returns 0.
        /// </summary>
        public float GetReflectionPower(int index)
        {
            float[] data3 = new float[30];
            float[] data = GetXYValue();
            ushort result = 0;

            if (data.Length != 2048)
            {
                return result;
            }

            // The window runs forward from index when index + 30 stays below 2048; otherwise it
            // runs backward from index so it stays within the array.
            var SampleRegionCheck = index + 30;
            float MarkerValue = data[index];
            if (SampleRegionCheck < 2048)
            {
                for (int i = 0; i < 30; i++)
                {
                    data3[i] = data[index + i];
                }
            }
            else
            {
                for (int i = 0; i < 30; i++)
                {
                    data3[i] = data[index - i];
                }
            }

            float min = 0;
            float max = 0;
            min = data3.Min();
            max = data3.Max();
            var diff = max - min;


            // The result is the peak-to-peak span when that exceeds max minus the marker sample;
            // otherwise it is the marker sample minus the minimum. With min 100, max 400 and
            // marker 150, the span is 300 and the other value 250, so 300 is returned.
            var refAmpSide = max - MarkerValue;


            float maxA;
            if (diff > refAmpSide)
                maxA = diff;
            else
                maxA = MarkerValue - min;
            if (maxA == 0) { maxA = 1; } //prevent divide by 0

            return maxA;
        }


        /// <summary>
        /// Derives a source power from the reflection at index and the first device event's return
        /// loss.
        /// </summary>
        private double GetIPower(int index)
        {
            var reflectionPower = GetReflectionPower(index);
            double result = CalculateIpPower(reflectionPower);

            return result;
        }

        private double CalculateERL(double source, double reflect)
        {

            return 20 * Math.Log10(source / reflect);

        }

        /// <summary>
        /// Inverse of the return-loss formula: source = reflection * 10^(erl / 20). It reads
        /// TdrTV220Events[0], so at least one event must exist; GetWizardIpPower checks this.
        /// </summary>
        private double CalculateIpPower(double reflect)
        {
            // The event's ReturnLoss is in tenths of a dB: 200 becomes 20 dB, giving a factor of
            // 10.
            double erl = trace.TdrTV220Events[0].ReturnLoss / 10.0;
            double db = erl / 20;

            double x = Math.Pow(10, db);

            return reflect * x;

        }

        /// <summary>
        /// Inserts a user event into the per-test XML file with the type currently chosen in
        /// comboBox1. Insert errors are written to the console. ct is raised at the end whether or
        /// not the insert succeeded, releasing the WaitOne in BtAddMarker_Click_1.
        /// </summary>
        private void AddUserMarkerToXml(TV220Event tv220Ev)
        {

            // Also updates the XmlFileName property as a side effect.
            xmlFileName = path + trace.TestId + "_tdr.xml";

            TV220Record.ITv200Repository tRep = new FentaTra.TV220Record.TV220EventRepository(xmlFileName);
            XDocument userData_1 = XDocument.Load(xmlFileName);



            tRep.Unit = SidekickDesktopSettings.DefaultLengthUnit.ToString();

            try
            {
                // The type is taken from the combo box at insert time, replacing what
                // plotTdr_IdentityUpdated put in the event.
                tv220Ev.EventType = (TV220EventType)comboBox1.SelectedValue;
                tRep.Insert(tv220Ev, tRep.Unit);
                if (BtDeleteRow.Visible == false)
                {
                    BtDeleteRow.Visible = true;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }



            if (ct != null)
            {
                ct(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The delete button is shown exactly when the grid has at least one row.
        /// </summary>
        private void SetDeleteButtonVisible()
        {
            if (dgvEvents.RowCount > 0)
            {
                BtDeleteRow.Visible = true;
                return;
            }

            BtDeleteRow.Visible = false;
        }

        /// <summary>
        /// Adds a grid row and a plot marker for each user event in the XML file and returns the
        /// expected total of device plus user rows. It returns 0 when the file does not exist.
        /// </summary>
        private int DrawMarkerFromUserXmlFile()
        {
            

            var tdrDataFolderPath = System.IO.Path.Combine(path, trace.TestId + "_tdr.xml");
            // Shown before the existence check, so the button stays visible even when no file is
            // found.
            BtDeleteRow.Visible = true;
            FileInfo file = new FileInfo(tdrDataFolderPath);
            if (!file.Exists) 
            {
                return 0;
            }
            file.Refresh();
            XDocument userData = XDocument.Load(tdrDataFolderPath);

            List<TV220Event> eventList = new List<TV220Event>();

            TV220Record.ITv200Repository tRep = new FentaTra.TV220Record.TV220EventRepository(tdrDataFolderPath);
            TV220Event tTv220 = new TV220Event();
            LengthUnit length = SidekickDesktopSettings.DefaultLengthUnit;
            tRep.Unit = length.ToString();

            eventList = tRep.GetList(userData, tRep.Unit);
            // User rows are numbered after the device events, so with 3 device events the first
            // user row gets 3.
            var rowNumber = trace.NumTV220Events;
            var rowCount = eventList.Count + rowNumber;
            // If the grid already holds that many rows, nothing is added. Right after RefreshTrace
            // clears the grid, this happens when the file has no events and the device events
            // already fill the grid.
            if(dgvEvents.RowCount == rowCount)
            {
                return rowCount;
            }


            // Clears any marker selection before the new markers are added.
            plotTdr.SelectedMarker = -1;

            foreach (var tv in eventList)
            {

                double meters =SidekickDesktopSettings.ConvertNsToDist(tv.EventLocation, trace.VelocityOfPropagation, SidekickDesktopSettings.DefaultLengthUnit);     


                // The location cell shows the stored value with the display unit appended;
                // GetMarkerLocationToBeRemoved later parses the number before the first space.
                var newDataGridRow = dgvEvents.Rows.Add(rowNumber, StringManager.GetString(EnumDescription.GetDescription(tv.EventType)),
                        string.Format("{0:F2} {1}", tv.EventLocation, EnumDescription.GetDescription(SidekickDesktopSettings.DefaultLengthUnit)),
                        string.Format("{0:F1} {1}", tv.EventReturnLoss, StringManager.GetString("IDS_DB")));
           
            
               rowNumber++;

                MarkerInfo markerInfo = new MarkerInfo();
                markerInfo.XValue = (float)SidekickDesktopSettings.ConvertFromLength(tv.EventLocation, SidekickDesktopSettings.DefaultLengthUnit);
           
                // Rows.Add returns the new row's index, which becomes the marker's index so grid
                // selection can find it.
                markerInfo.MarkerIndex = newDataGridRow;
                markerInfo.MarkerDesc = "x";


                plotTdr.AddMarker(markerInfo);
            }
            lblEvtdbLimit.Show();
            lblEvtdbLimitVal.Show();
            dgvEvents.Show();
            return rowCount;
        }

        /// <summary>
        /// For each device event it adds a coloured grid row, a summary entry in
        /// TV220EventListFromRawData, and a lettered plot marker. Locations are converted from ns
        /// using the record's Vp.
        /// </summary>
        private void DrawMarkerFromTV220TdrFile(ITdrRecord trace)
        {
             
            lblEvtdbLimitVal.Text = trace.EventdBLimit.ToString();

                plotTdr.SelectedMarker = -1;

                TV220EventListFromRawData.Clear();

                // The counter is a ushort; it is compared against NumTV220Events and used directly
                // as the grid row index.
                for (ushort i = 0; i < trace.NumTV220Events; i++)
                {
                    TV220Event mview = new TV220Event();
                    double meters = SidekickDesktopSettings.ConvertNsToDist(trace.TdrTV220Events[i].EventLocation, trace.VelocityOfPropagation, SidekickDesktopSettings.DefaultLengthUnit);
                    var newDataGridRow = dgvEvents.Rows.Add(i, StringManager.GetString(EnumDescription.GetDescription(trace.TdrTV220Events[i].EventType)),
                        string.Format("{0:F2} {1}", meters, EnumDescription.GetDescription(SidekickDesktopSettings.DefaultLengthUnit)),
                        string.Format("{0:F1} {1}", trace.TdrTV220Events[i].ReturnLoss / 10.0F, StringManager.GetString("IDS_DB")));
                    // Styling Rows[i] assumes the grid was empty before this loop, which
                    // RefreshTrace guarantees by clearing it first.
                    dgvEvents.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;

                    mview.EventLocation = (float)(meters);
                    // Tenths of a dB to dB, then truncated by the ushort cast: 235 becomes 23.5
                    // and is stored as 23.
                    var returnLoss = (trace.TdrTV220Events[i].ReturnLoss / 10.0F);
                    mview.EventReturnLoss = (ushort)returnLoss;
                    mview.EventType = trace.TdrTV220Events[i].EventType;
                    mview.ReturnLoss = 0;

                    TV220EventListFromRawData.Add(mview);

                    MarkerInfo markerInfo = new MarkerInfo();
                    markerInfo.XValue = (float)SidekickDesktopSettings.ConvertFromLength(meters, SidekickDesktopSettings.DefaultLengthUnit);

                    traceLocationList.Add(markerInfo.XValue);
                    markerInfo.MarkerIndex = newDataGridRow;

                    // Each event type gets a short label; a type not listed here keeps the
                    // marker's default description.
                    switch (trace.TdrTV220Events[i].EventType)
                    {
                        case TV220EventType.TE_NONE:
                            markerInfo.MarkerDesc = "U";
                            break;
                        case TV220EventType.TE_BRIDGETAP:
                            markerInfo.MarkerDesc = "T";
                            break;
                        case TV220EventType.TE_OPEN:
                            markerInfo.MarkerDesc = "O";
                            break;
                        case TV220EventType.TE_SHORT:
                            markerInfo.MarkerDesc = "X";
                            break;
                        case TV220EventType.TE_LOADCOIL:
                            markerInfo.MarkerDesc = "88";
                            break;
                        case TV220EventType.TE_SPLICE:
                            markerInfo.MarkerDesc = "Υ";
                            break;
                        case TV220EventType.TE_SPLIT:
                            markerInfo.MarkerDesc = "Λ";
                            break;
                        case TV220EventType.TE_RISING:
                            markerInfo.MarkerDesc = "R";
                            break;
                        case TV220EventType.TE_FALLING:
                            markerInfo.MarkerDesc = "F";
                            break;
                        case TV220EventType.TE_RISINGECHO:
                            markerInfo.MarkerDesc = "RE";
                            break;
                        case TV220EventType.TE_FALLINGECHO:
                            markerInfo.MarkerDesc = "FE";
                            break;
                        case TV220EventType.TE_UNKNOWN:
                            markerInfo.MarkerDesc = "?";
                            break;
                    }
                    plotTdr.AddMarker(markerInfo);
                    lblEvtdbLimit.Show();
                    lblEvtdbLimitVal.Show();
                }
                
        }

        /// <summary>
        /// Three steps on the UI thread, each followed by one WaitOne that consumes one raise of
        /// ct. GetMarkerLocationToBeRemoved removes the row and raises ct,
        /// RemoveUserMarkerInXmlFile deletes from the XML file and raises ct, and RefreshTrace
        /// raises ct when trace is set. A step that does not raise ct would leave its WaitOne
        /// blocking the UI thread.
        /// </summary>
        private void BtDeleteRow_Click_1(object sender, EventArgs e)
        {
            
            // Reads the selected row's location and removes that row from the grid before the file
            // is touched.
            float marker = GetMarkerLocationToBeRemoved();

            try
            {
                waitHandle.WaitOne();
                RemoveUserMarkerInXmlFile(marker);
                waitHandle.WaitOne();
                RefreshTrace();
                waitHandle.WaitOne();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Refuses the add when modelView's location is too close to an existing event; otherwise
        /// it writes the event and refreshes. Each step is matched by one WaitOne.
        /// </summary>
        private void BtAddMarker_Click_1(object sender, EventArgs e)
        {

            bool check = ToleranceDistanceAllowedForTraceMarkers(modelView.EventLocation);

            if (check == true)
            {
                return;
            }

            AddUserMarkerToXml(modelView);
            // The signal consumed here comes from AddUserMarkerToXml raising ct, which it also
            // does when the insert throws.
            waitHandle.WaitOne();
            RefreshTrace();
            // Consumes the signal that RefreshTrace raises at its end.
            waitHandle.WaitOne();
        }

        /// <summary>
        /// Limits the notes to 1023 units. The UTF-8 byte count differs from the decoded char count
        /// only when the text has non-ASCII characters. In that case, once there are 1023 or more
        /// bytes, the text is cut to the first 1023 code points through UTF-32, four bytes each.
        /// ASCII-only text is cut to 1023 chars.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(textBox1.Text);
            int utf_B = System.Text.Encoding.UTF8.GetByteCount(textBox1.Text);
            int utf_C = System.Text.Encoding.UTF8.GetCharCount(utf8Bytes);

            // Example: 600 copies of a two-byte letter are 1200 bytes but 600 chars, so the UTF-32
            // branch runs. The text becomes 2400 bytes, under the 4092-byte cap, so all of it is
            // kept.
            if (utf_C != utf_B && utf_B >= 1023)
            {
                byte[] utf32Bytes = Encoding.UTF32.GetBytes(textBox1.Text);
                textBox1.Text = System.Text.Encoding.UTF32.GetString(utf32Bytes, 0, Math.Min(utf32Bytes.Length, 1023 * 4));
            }
            else if (textBox1.Text.Length >= 1023)
            {
                // For example, 1100 ASCII characters are cut to the first 1023.
                textBox1.Text = textBox1.Text.Substring(0, 1023);
            }          
            // Assigning Text above fires this handler again, so _textData ends up holding the
            // final trimmed text.
            _textData = textBox1.Text;
        }

        /// <summary>
        /// Runs only while the box is visible: it clears the box and appends each stored line
        /// followed by a newline. It stops early if the repository returns no text.
        /// </summary>
        private void LoadDataToTextBox()
        {
            if (textBox1.Visible)
            {
                textBox1.Clear();
                string xmlFileName = path + trace.TestId + "_tdr.xml";
                TV220Record.ITv200Repository tRep = new FentaTra.TV220Record.TV220EventRepository(xmlFileName);


                var textArray = tRep.LoadText();
                if (textArray == null)
                    return;

                foreach (var text in textArray)
                {
                    textBox1.AppendText(text + System.Environment.NewLine);
                }

                
            }
        }


        /// <summary>
        /// RefreshTrace toggles textBox1's visibility, so each refresh that shows the box reloads
        /// its notes from the file.
        /// </summary>
        private void textBox1_VisibleChanged(object sender, EventArgs e)
        {
            LoadDataToTextBox();
        }

        /// <summary>
        /// Deletes all stored text first, so saving replaces the notes rather than appending to
        /// them.
        /// </summary>
        private void SaveTextBoxData()
        {
            string xmlFileName = path + trace.TestId + "_tdr.xml";
            TV220Record.ITv200Repository tRep = new FentaTra.TV220Record.TV220EventRepository(xmlFileName);

            tRep.DeleteText();
            createXmlTags(tRep);
        }

        /// <summary>
        /// Saves the notes one line per entry, split on the platform newline. Plain text of 1023 or
        /// more characters is cut to 1023 here, matching the editor's limit.
        /// </summary>
        private void createXmlTags(TV220Record.ITv200Repository trep)
        {
            byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(textBox1.Text);
            int utf_B = System.Text.Encoding.UTF8.GetByteCount(textBox1.Text);
            int utf_C = System.Text.Encoding.UTF8.GetCharCount(utf8Bytes);

            if (utf_C != utf_B && utf_B >= 1023)
            {
                textBox1.Text = System.Text.Encoding.UTF32.GetString(Encoding.UTF32.GetBytes(textBox1.Text), 0, 1023);
            }
            else if (textBox1.Text.Length >= 1023)
            {
                textBox1.Text = textBox1.Text.Substring(0, 1023);
            }

            // StringSplitOptions.None keeps empty lines, so blank lines are saved as empty entries
            // in their original order.
            var textArray = textBox1.Text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
            for (int i = 0; i < textArray.Length; i++)
            {
                trep.InsertText(textArray[i]);
            }

        }

        private void BtSaveText_Click(object sender, EventArgs e)
        {
            SaveTextBoxData();

        }

        /// <summary>
        /// Remembers the chosen type; plotTdr_IdentityUpdated copies it into modelView on the next
        /// pick.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {            
            currentTv220EventType = (TV220EventType)comboBox1.SelectedValue;
        }

        /// <summary>
        /// SetDatagridViewVisible classifies the record. TDR records with events get plot markers
        /// only, with no grid rows. TV220 records with events get rows and markers through
        /// DrawMarkerFromTV220TdrFile. Other kinds add nothing.
        /// </summary>
        private void DrawMarkerFromTdrFile(ITdrRecord trace)
        {
            var checkint = SetDatagridViewVisible();
            var markerDistances = new List<int> { };
            if (checkint == (int)TransactionType.TDR)
            {
                for (ushort i = 0; i < trace.NumTraceEvents; i++)
                {                

                    MarkerInfo markerInfo = new MarkerInfo();
                    // Event locations are converted from the record's DataUnit, the same unit used
                    // for the plotted X range.
                    markerInfo.XValue = (float)SidekickDesktopSettings.ConvertFromLength(trace.DataEvents[i].EventLocation, trace.DataUnit);
                    switch (trace.DataEvents[i].EventType)
                    {
                        // TE_None events, and any type not listed below, are skipped through
                        // continue, so they get no marker.
                        case TraceEventType.TE_None:
                            continue;

                        case TraceEventType.TE_BridgeTap:
                            markerInfo.MarkerDesc = "T";
                            break;
                        case TraceEventType.TE_Open:
                            markerInfo.MarkerDesc = "O";
                            break;
                        case TraceEventType.TE_Short:
                            markerInfo.MarkerDesc = "X";
                            break;
                        case TraceEventType.TE_LoadCoil:
                            markerInfo.MarkerDesc = "88";
                            break;
                        case TraceEventType.TE_Splice:
                            markerInfo.MarkerDesc = "Υ";
                            break;
                        case TraceEventType.TE_Split:
                            markerInfo.MarkerDesc = "Λ";
                            break;
                        case TraceEventType.TE_Unknown:
                            markerInfo.MarkerDesc = "?";
                            break;
                        default:
                            continue;
                    }
                    plotTdr.AddMarker(markerInfo);
                }
            }
            else if (checkint == (int)TransactionType.TV220)
            {              
                    lblEvtdbLimitVal.Text = trace.EventdBLimit.ToString();

                    plotTdr.SelectedMarker = -1;
                    DrawMarkerFromTV220TdrFile(trace);
      
            }
        }

        /// <summary>
        /// Returns true when key lies within half a pulse-width distance of any device event or
        /// saved user event, and the add is then refused. UserTv220EventList is read from disk once,
        /// with or without device events.
        /// </summary>
        private bool ToleranceDistanceAllowedForTraceMarkers(float key)
        {


            bool error1 = false;
            bool error2 = false;
            float  distance1 = 0F;
            float distance2 = 0F;      
            float percentOfDistance = 0F;


                // The unit name decides feet or metres by looking for "ft" in lower case.
                string t = SidekickDesktopSettings.DefaultLengthUnit.ToString();
                if (t.ToLower().Contains("ft"))
                {
                    // Half of the pulse's distance. At 5 ns with Vp 0.66, the distance is 1.5 /
                    // 0.66, about 2.27 m, so the tolerance is about 1.14 m. A pick at 10.0 m next
                    // to an event at 10.9 m is refused.
                    percentOfDistance = PulseWidthDistanceInFeet()/2.000f;
                }
                else
                {
                    percentOfDistance = PulseWidthDistanceInMeter()/2.000f;
                }
            // Device events from the last refresh, already in the display unit.
            foreach (var item in TV220EventListFromRawData)
            {
            
                distance1 = Math.Abs(item.EventLocation - key);
                if (distance1 <= percentOfDistance)
                {
                     error1 = true;
                     break;
                }
            }
            // UserTv220EventList loads the per-test XML file, so that file has to exist when this
            // runs.
            foreach (var item2 in UserTv220EventList())
            {
                distance2 = Math.Abs(item2.EventLocation - key);
                if (distance2 <= percentOfDistance)
                {
                    error2 = true;
                    break;
                }
            }

            if (!error1)
                return error2;         

            else
                return true;
        }


        /// <summary>
        /// Returns 0.3 * width in ns divided by Vp for the 1, 5 and 25 ns widths. Any other width
        /// returns 0, which makes the tolerance 0, so only an exact location match is refused.
        /// </summary>
        private float PulseWidthDistanceInMeter()
        {
                var distance = 0.0f;
                if (trace.PulseWidth == (int)TdrPulseWidth.PW_1_NANO)
                {
                    distance = ((0.3f / trace.VelocityOfPropagation));
                }
                else if (trace.PulseWidth == (int)TdrPulseWidth.PW_5_NANO)
                {
                    distance = ((1.5f / trace.VelocityOfPropagation));
                }
                else if (trace.PulseWidth == (int)TdrPulseWidth.PW_25_NANO)
                {
                    distance = ((0.3f * 25) / trace.VelocityOfPropagation);
                }

              
                return distance;



        }

        /// <summary>
        /// The same distance converted from metres to feet.
        /// </summary>
        private float PulseWidthDistanceInFeet()
        {
            return (float)SidekickDesktopSettings.ConvertMeterToFeet(PulseWidthDistanceInMeter());
        }

        /// <summary>
        /// Derives a source power from the trace at LocationIDX when that index is positive and the
        /// record has at least one device event. Otherwise it returns 0.0.
        /// </summary>
        private double GetWizardIpPower()
        {
            double power = 0.0;
            int pivot = (int)trace.LocationIDX;
            if (pivot > 0)
            {
                if (trace.NumTV220Events > 0)
                {
                    power = GetIPower(pivot);
                    return power;
                }
            }  
            return power;
        }

        /// <summary>
        /// Classifies the record for marker drawing. TV220_PULSES gives NoNum without events and
        /// TV220 with them; any other version gives Vetoed without trace events and TDR with them.
        /// TDR and TV220 show the grid and the dB limit labels; the other results only hide the
        /// labels and leave the grid's visibility as it was.
        /// </summary>
        private int SetDatagridViewVisible()
        {
            int check = -1;
            

            if (trace.Version == TdrVersion.TV220_PULSES )
            {
                if (trace.NumTV220Events <= 0)
                {                   
                  check = (int)TransactionType.NoNum;
               }
                else if (trace.NumTV220Events > 0)
                {                  
                    check = (int)TransactionType.TV220;
                }
                else
                    check = (int)TransactionType.Step;
            }
            else
            {
                if (trace.NumTraceEvents <= 0)
                    check = (int)TransactionType.Vetoed;
                else
                    check = (int)TransactionType.TDR;
            }

           
            if(check == (int)TransactionType.TV220 || check == (int)TransactionType.TDR)
            {          
                    dgvEvents.Visible = true;                
                    lblEvtdbLimit.Visible = true;
                    lblEvtdbLimitVal.Visible = true;
            }
            else
            {
                lblEvtdbLimit.Hide();
                lblEvtdbLimitVal.Hide();
            }
          
          
  
            return check;
        }

        /// <summary>
        /// Parses the location from the selected row's Location cell, removes that row from the
        /// grid, and raises ct. A parse failure is shown in a message box and yields 0. With no
        /// selection nothing is removed, but ct is still raised.
        /// </summary>
        private float GetMarkerLocationToBeRemoved()
        {
            char[] delimiterChars = { ' ' };
            int datGridviewSelectedRow;
            float markerNumber = 0;
            try
            {

                string[] splitToken;
                if (dgvEvents.SelectedRows.Count > 0)
                {
                    datGridviewSelectedRow = dgvEvents.SelectedRows[0].Index;
                    DataGridViewRow rw = dgvEvents.SelectedRows[0];
                    string date = Convert.ToString(rw.Cells[2].Value);
                    splitToken = date.Split(delimiterChars);
                    // The cell text looks like "12.34 ft"; splitting on the space and converting
                    // the first part gives 12.34.
                    markerNumber = Convert.ToSingle(splitToken[0]);


                    dgvEvents.Rows.RemoveAt(datGridviewSelectedRow);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);

            }

            // Raised whether or not a row was removed, releasing the first WaitOne in
            // BtDeleteRow_Click_1.
            if (ct != null)
            {
                ct(this, EventArgs.Empty);
            }

            return markerNumber;
        }

        /// <summary>
        /// Deletes the XML event at the given location in the current display unit, or shows a
        /// message if no event is found there. ct is raised either way.
        /// </summary>
        private void RemoveUserMarkerInXmlFile(float data)
        {

            string xmlFileName = path + trace.TestId + "_tdr.xml";

            TV220Record.ITv200Repository tRep = new FentaTra.TV220Record.TV220EventRepository(xmlFileName);
            tRep.Unit = SidekickDesktopSettings.DefaultLengthUnit.ToString();

            // Device rows can also be selected; their locations are not in the file, so they reach
            // the message branch.
            bool check = tRep.GetEventByLocation(data, tRep.Unit);
            if (check)
            {
                tRep.Delete(data, SidekickDesktopSettings.DefaultLengthUnit.ToString());

            }
            else
            {
                MessageBox.Show("Can Not Remove This Data");
            }
            
            if (ct != null)
            {
                ct(this, EventArgs.Empty);
            }


        }



        /// <summary>
        /// Loads the user events from disk on each call, in the current display length unit.
        /// </summary>
        private List<TV220Event> UserTv220EventList()
        {
            var tdrDataFolderPath = System.IO.Path.Combine(path, trace.TestId + "_tdr.xml");

            string pathToXml = tdrDataFolderPath;

            TV220Record.ITv200Repository tRep = new FentaTra.TV220Record.TV220EventRepository(tdrDataFolderPath);



            XDocument userData = XDocument.Load(tdrDataFolderPath);
            tRep.Unit = SidekickDesktopSettings.DefaultLengthUnit.ToString();
            return tRep.GetList(userData, tRep.Unit);
        }
		}
}
