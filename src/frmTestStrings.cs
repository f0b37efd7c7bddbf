/*
 * Fills a grid with one row per string id, pairing each fixed id with the text
 * StringManager.GetString returns for it. Both the Load and VisibleChanged handlers call
 * InitializeStrings, which empties the grid and then calls AddString once per id in a fixed
 * written order. Rows therefore appear in that order, and the whole list is rebuilt each time the
 * form becomes visible. AddString appends one row, putting the id in the first cell and the
 * looked-up text in the second. No state is kept apart from the grid rows themselves.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace FentaTra
{
    public partial class frmTestStrings : Form
    {
        public frmTestStrings()
        {
            // InitializeComponent must run first. It creates dgvStrings and its two columns and
            // attaches the Load and VisibleChanged handlers; without it, AddString would have no
            // grid to fill and neither handler would ever run.
            InitializeComponent();
        }

        /// <summary>
        /// Load fills the grid before the form is first shown. VisibleChanged can also fire with
        /// Visible true on that same first showing, so the list may be built twice in a row; that
        /// does no harm because InitializeStrings clears the grid before adding anything.
        /// </summary>
        private void frmTestStrings_Load(object sender, EventArgs e)
        {
            InitializeStrings();
        }

        private void frmTestStrings_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on hiding as well as showing, and this check limits the rebuild
            // to when the form becomes visible. Each later showing re-reads every string from
            // StringManager. It also throws away any text the user typed into cells, since the
            // columns are left editable.
            if (Visible)
            {
                InitializeStrings();
            }
        }

        private void AddString(String szId)
        {
            // Rows.Add() appends one empty row and returns its index. The grid keeps its default
            // new-row placeholder at the bottom, so the row goes just above it and the index
            // equals the number of real rows before the call, e.g. 0 for the first id after a
            // clear.
            int row = dgvStrings.Rows.Add();
            // Cell 0 is colName and cell 1 is colText, following the order in which the designer
            // adds the columns; changing that order would put the id under the Text header.
            dgvStrings.Rows[row].Cells[0].Value = szId;
            // The text is looked up separately for each row at the moment of the call, and
            // whatever GetString returns is stored as is. Nothing here checks whether the id was
            // found, and repeats are not filtered: an id passed twice gives two identical rows.
            dgvStrings.Rows[row].Cells[1].Value = StringManager.GetString(szId);
        }

        /// <summary>
        /// Rebuilds the full list with 711 AddString calls, so after it returns the grid holds rows
        /// 0 through 710 plus the placeholder row.
        /// </summary>
        private void InitializeStrings()
        {
            // Clearing first is what lets both Load and VisibleChanged call this method. Without
            // it, every showing would append another 711 rows, e.g. 1422 after the second showing.
            dgvStrings.Rows.Clear();
            // Call order is row order: IDS_INS_PATH becomes row 0, IDS_SLEEP_KEY row 1, and each
            // following call takes the next index. The list is not alphabetical. The columns keep
            // the grid's default sort mode, so the user can click the Name header to sort it.
            AddString("IDS_INS_PATH");
            AddString("IDS_SLEEP_KEY");
            AddString("IDS_HDR_ACV");
            AddString("IDS_HDR_DCV");
            AddString("IDS_HDR_VOLTS");
            AddString("IDS_HDR_STRESS");
            AddString("IDS_HDR_CUR");
            AddString("IDS_DB");
            AddString("IDS_HDR_AUTO");
            AddString("IDS_TIP");
            AddString("IDS_RING");
            AddString("IDS_F_EMPTY");
            AddString("IDS_RES_REV");
            AddString("IDS_RFL");
            AddString("IDS_TDR");
            AddString("IDS_START");
            AddString("IDS_LKG");
            AddString("IDS_TR");
            AddString("IDS_TG");
            AddString("IDS_RG");
            AddString("IDS_RES");
            AddString("IDS_EXIT_HELP");
            // IDS_EXIT takes row 22, just after IDS_EXIT_HELP at row 21. Ids that share a prefix
            // sit together only when their calls are written next to each other, as here.
            AddString("IDS_EXIT");
            AddString("IDS_SUSPENDING");
            AddString("IDS_WAKEUP");
            AddString("IDS_3LEAD");
            AddString("IDS_GRND");
            AddString("IDS_MAINMENU");
            AddString("IDS_ABOUT");
            AddString("IDS_PHONEBOOK");
            AddString("IDS_NEW");
            AddString("IDS_DELETE");
            AddString("IDS_DIAL");
            AddString("IDS_ENTER_NAME");
            AddString("IDS_ENTER_PH");
            AddString("IDS_BKL_ON");
            AddString("IDS_BKL_OFF");
            AddString("IDS_RD_CALC");
            AddString("IDS_19_GAUGE");
            AddString("IDS_22_GAUGE");
            AddString("IDS_24_GAUGE");
            AddString("IDS_26_GAUGE");
            AddString("IDS_CALC_R");
            AddString("IDS_CALC_D");
            AddString("IDS_ENTER_TMP");
            AddString("IDS_ENTER_OHM");
            AddString("IDS_ENTER_DIS");
            AddString("IDS_TONES");
            AddString("IDS_OPEN");
            AddString("IDS_SINGLE_PAIR");
            AddString("IDS_SEL_CONFIG");
            AddString("IDS_SETAS_CUSTOM");
            AddString("IDS_CURR_RLY_OPEN");
            AddString("IDS_HIT_MINUS");
            AddString("IDS_BAT_TYPE_LITHIUM");
            // IDS_DASHES lands at row 55. Moving, adding or removing any call above this one
            // shifts the index of every row below it by one per call.
            AddString("IDS_DASHES");
            AddString("IDS_FA_TXT");
            AddString("IDS_CHOOSE_RANGE");
            AddString("IDS_CHOOSE_INT_RANGE");
            AddString("IDS_BKL_AUTO");
            AddString("IDS_GRAPH_BUTTON");
            AddString("IDS_METER_BUTTON");
            AddString("IDS_ZOOM_IN_BUTTON");
            AddString("IDS_ZOOM_OUT_BUTTON");
            AddString("IDS_IMP_NSE_ABBR");
            AddString("IDS_EXPAND");
            AddString("IDS_MARKER");
            AddString("IDS_LESS_CABLE");
            AddString("IDS_MORE_CABLE");
            AddString("IDS_GAIN_LEFT");
            AddString("IDS_FMT_VP");
            AddString("IDS_UNIT_FT");
            AddString("IDS_UNIT_KFT");
            AddString("IDS_UNIT_METER");
            AddString("IDS_UNIT_KM");
            AddString("IDS_UNIT_NM");
            AddString("IDS_TEST_PAIR");
            // IDS_Y and IDS_B take rows 77 and 78. Single-letter ids are passed exactly as written
            // and each gets its own row like any other.
            AddString("IDS_Y");
            AddString("IDS_B");
            AddString("IDS_REF");
            AddString("IDS_SETUP");
            AddString("IDS_UNIT");
            AddString("IDS_BLK");
            AddString("IDS_FAULT");
            AddString("IDS_GOOD1");
            AddString("IDS_GOOD2");
            AddString("IDS_RED");
            AddString("IDS_PI");
            AddString("IDS_NOISE");
            AddString("IDS_RED1");
            AddString("IDS_GREEN1");
            AddString("IDS_BLACK1");
            AddString("IDS_SAVE");
            AddString("IDS_RECALL");
            AddString("IDS_CONFIG");
            AddString("IDS_HDR_TEST");
            AddString("IDS_HDR_VAL");
            AddString("IDS_HDR_STATUS");
            // IDS_AC at row 98 and IDS_DC at row 99 are separate rows from IDS_AC_VOLTS at row 170
            // and IDS_DC_VOLTS at row 171. Each id is looked up on its own, even when one name
            // starts with another.
            AddString("IDS_AC");
            AddString("IDS_DC");
            AddString("IDS_STORE");
            AddString("IDS_CALLER_ID");
            AddString("IDS_CANCEL");
            AddString("IDS_STOP");
            AddString("IDS_CID_MSG");
            AddString("IDS_EDIT");
            AddString("IDS_NEXT");
            AddString("IDS_PREVIOUS");
            AddString("IDS_CONFIG_IMPEDANCE");
            AddString("IDS_CONFIG_TERM_MODE1");
            AddString("IDS_CONFIG_TERM_MODE2");
            // The eight IDS_CONFIG_CT_ ids run from 1 to 8 at rows 111 through 118. With single
            // digits, this order is both numeric and text order.
            AddString("IDS_CONFIG_CT_1");
            AddString("IDS_CONFIG_CT_2");
            AddString("IDS_CONFIG_CT_3");
            AddString("IDS_CONFIG_CT_4");
            AddString("IDS_CONFIG_CT_5");
            AddString("IDS_CONFIG_CT_6");
            AddString("IDS_CONFIG_CT_7");
            AddString("IDS_CONFIG_CT_8");
            AddString("IDS_CONFIG_CABLE");
            AddString("IDS_CABLE_CG");
            AddString("IDS_CABLE_TMP");
            AddString("IDS_CABLE_TYPE");
            AddString("IDS_RESISTANCE");
            AddString("IDS_METER");
            AddString("IDS_RFL_SETUP");
            AddString("IDS_SELECT");
            AddString("IDS_CHOOSE");
            AddString("IDS_VP");
            AddString("IDS_DIA");
            AddString("IDS_CABLE_TYPE1");
            AddString("IDS_CHNG_DIA");
            AddString("IDS_CHNG_VP");
            AddString("IDS_DECIMAL");
            AddString("IDS_DEFINE_CABLE");
            AddString("IDS_TEST_TYPE");
            AddString("IDS_PREV_MENU");
            // The six IDS_TDR_TEST_TYPE_ ids fill rows 137 through 142, in numeric order.
            AddString("IDS_TDR_TEST_TYPE_1");
            AddString("IDS_TDR_TEST_TYPE_2");
            AddString("IDS_TDR_TEST_TYPE_3");
            AddString("IDS_TDR_TEST_TYPE_4");
            AddString("IDS_TDR_TEST_TYPE_5");
            AddString("IDS_TDR_TEST_TYPE_6");
            AddString("IDS_STEP");
            AddString("IDS_PULSE");
            AddString("IDS_EVENT_DETECTION");
            AddString("IDS_GAIN_LEFT1");
            // IDS_AUTOTEST_START at row 147 is the first of six IDS_AUTOTEST_ ids. Right after
            // them come nine IDS_AT_ ids, ending with IDS_AT_CUR at row 161.
            AddString("IDS_AUTOTEST_START");
            AddString("IDS_AUTOTEST_STOP");
            AddString("IDS_AUTOTEST_ABORT");
            AddString("IDS_AUTOTEST_GOOD");
            AddString("IDS_AUTOTEST_FAILED");
            AddString("IDS_AUTOTEST_MARGINAL");
            AddString("IDS_AT_STRESS");
            AddString("IDS_AT_LC");
            AddString("IDS_AT_PI");
            AddString("IDS_AT_NOISE");
            AddString("IDS_AT_LOSS");
            AddString("IDS_AT_LKG");
            AddString("IDS_AT_RES");
            AddString("IDS_AT_LEN");
            AddString("IDS_AT_CUR");
            AddString("IDS_ENTER_FREQ");
            AddString("IDS_ENTER_TESTID");
            AddString("IDS_CAL_NEXT");
            AddString("IDS_CAL_PREV");
            AddString("IDS_BKSPC");
            AddString("IDS_NFARAD");
            AddString("IDS_FT");
            AddString("IDS_LEN_MODE");
            AddString("IDS_AC_VOLTS");
            AddString("IDS_DC_VOLTS");
            AddString("IDS_TONETYPE_SIMPLEX");
            AddString("IDS_TONETYPE_METALLIC");
            AddString("IDS_TONETYPE_GT");
            AddString("IDS_TONETYPE_GR");
            AddString("IDS_TONETYPE_LREF");
            AddString("IDS_YES");
            AddString("IDS_NO");
            AddString("IDS_DIAL_MSG");
            AddString("IDS_DIAL_CONNECTED");
            AddString("IDS_DIAL_ONHOOK");
            AddString("IDS_DIAL_MODEM_INIT");
            AddString("IDS_RFL_UNIT_O");
            AddString("IDS_RFL_UNIT_FT");
            AddString("IDS_RFL_UNIT_MT");
            AddString("IDS_VOLT_ON_LINE");
            AddString("IDS_VERIFIED_BAD");
            AddString("IDS_LKG_NORMAL");
            AddString("IDS_NAME");
            AddString("IDS_PHONE");
            AddString("IDS_SYS_SETTING");
            AddString("IDS_LEN_UNIT");
            AddString("IDS_TMP_UNIT");
            AddString("IDS_IDLE_TIMER");
            AddString("IDS_BKL_TIMER");
            AddString("IDS_AUTOTEST_TXT");
            // The three IDS_VOLT_RANGE_ ids sit at rows 197 to 199, and the four IDS_RES_RANGE_
            // ids that follow take rows 200 to 203.
            AddString("IDS_VOLT_RANGE_100");
            AddString("IDS_VOLT_RANGE_200");
            AddString("IDS_VOLT_RANGE_300");
            AddString("IDS_RES_RANGE_RX1");
            AddString("IDS_RES_RANGE_RX1K");
            AddString("IDS_RES_RANGE_RX10K");
            AddString("IDS_RES_RANGE_RX100K");
            AddString("IDS_DATETIME_SETTING");
            AddString("IDS_DATE_TXT");
            AddString("IDS_TIME_TXT");
            AddString("IDS_NO_HELP");
            // Thirteen IDS_HLP_HDR_ ids fill rows 208 through 220, directly after IDS_NO_HELP at
            // row 207.
            AddString("IDS_HLP_HDR_VOLT");
            AddString("IDS_HLP_HDR_STRESS");
            AddString("IDS_HLP_HDR_LKG");
            AddString("IDS_HLP_HDR_RES");
            AddString("IDS_HLP_HDR_LEN");
            AddString("IDS_HLP_HDR_CUR");
            AddString("IDS_HLP_HDR_LC");
            AddString("IDS_HLP_HDR_TDR");
            AddString("IDS_HLP_HDR_RFL");
            AddString("IDS_HLP_HDR_LOSS");
            AddString("IDS_HLP_HDR_NOISE");
            AddString("IDS_HLP_HDR_PI");
            AddString("IDS_HLP_HDR_AT");
            AddString("IDS_RETEST");
            AddString("IDS_RX_SCALE_AUTO");
            AddString("IDS_RX_SCALE_RX1");
            AddString("IDS_RX_SCALE_RX1K");
            AddString("IDS_RX_SCALE_RX10K");
            AddString("IDS_RX_SCALE_RX100K");
            AddString("IDS_MODULATION");
            AddString("IDS_TONE_LEVEL");
            AddString("IDS_MSG_SEND_TONE");
            AddString("IDS_ENTER_VP");
            AddString("IDS_ENTER_DATE");
            AddString("IDS_ENTER_TIME");
            AddString("IDS_INIT_RFL");
            AddString("IDS_BACK");
            AddString("IDS_DIAL_NOISE");
            AddString("IDS_DIAL_PI");
            AddString("IDS_DIAL_LOSS");
            AddString("IDS_DIAL_STATE");
            AddString("IDS_DIAL_CON");
            // From IDS_TR_REV at row 240 to IDS_TG_CUR at row 260, the ids come in triples of TR,
            // RG and TG forms, 21 rows in all. The order within a triple is not the same every
            // time; for example, the ACV triple puts TG before RG.
            AddString("IDS_TR_REV");
            AddString("IDS_RG_REV");
            AddString("IDS_TG_REV");
            AddString("IDS_TR_ACV");
            AddString("IDS_TG_ACV");
            AddString("IDS_RG_ACV");
            AddString("IDS_TR_DCV");
            AddString("IDS_TG_DCV");
            AddString("IDS_RG_DCV");
            AddString("IDS_TR_LKG");
            AddString("IDS_RG_LKG");
            AddString("IDS_TG_LKG");
            AddString("IDS_TR_RES");
            AddString("IDS_RG_RES");
            AddString("IDS_TG_RES");
            AddString("IDS_TR_LEN");
            AddString("IDS_RG_LEN");
            AddString("IDS_TG_LEN");
            AddString("IDS_TR_CUR");
            AddString("IDS_RG_CUR");
            AddString("IDS_TG_CUR");
            AddString("IDS_CONT");
            AddString("IDS_RFL_BFAULT");
            AddString("IDS_VERIFIED_GOOD");
            // The eight ids from IDS_BAT_INFO to IDS_BAT_CHARGE_NA take rows 264 through 271.
            // IDS_BAT_TYPE_LITHIUM sits apart at row 54 because its call is written far earlier.
            AddString("IDS_BAT_INFO");
            AddString("IDS_BAT_TYPE_TXT");
            AddString("IDS_BAT_TYPE_ALK");
            AddString("IDS_BAT_TYPE_NIMH");
            AddString("IDS_BAT_VOLT");
            AddString("IDS_BAT_CHARGE");
            AddString("IDS_BAT_CHARGE_CHR");
            AddString("IDS_BAT_CHARGE_NA");
            AddString("IDS_VON_LINE");
            AddString("IDS_RES_FAULT");
            AddString("IDS_LOW_BATTERY");
            AddString("IDS_VERIFIED_INVALID");
            AddString("IDS_NO_STRAP");
            AddString("IDS_AC_DETECT");
            AddString("IDS_USB_DETECT");
            AddString("IDS_NO_BLUE_STRAP");
            // IDS_LANG at row 280 is followed by six ids at rows 281 through 286.
            AddString("IDS_LANG");
            AddString("IDS_ENGLISH");
            AddString("IDS_SPANISH");
            AddString("IDS_FRENCH");
            AddString("IDS_GERMAN");
            AddString("IDS_RUSSIAN");
            AddString("IDS_ITALIAN");
            AddString("IDS_PI_TXT");
            AddString("IDS_NS_TXT");
            AddString("IDS_BL_TXT");
            AddString("IDS_SW_TXT");
            AddString("IDS_FW_TXT");
            AddString("IDS_SN_TXT");
            AddString("IDS_CNTR_TXT");
            AddString("IDS_SPKR_TXT");
            AddString("IDS_SVOL_TXT");
            AddString("IDS_REST_TXT");
            // IDS_VeG_CUR, at row 297, keeps its mixed case when passed to GetString, as do the
            // later Ve, VeG and negVeG ids; AddString changes nothing about an id before the
            // lookup.
            AddString("IDS_VeG_CUR");
            AddString("IDS_TELCO_TYPE");
            AddString("IDS_ENTER_DATE_UK");
            AddString("IDS_DATE_FORMAT");
            AddString("IDS_DATE_FORMAT_UK");
            AddString("IDS_DATE_FORMAT_US");
            AddString("IDS_GND_VERIFY");
            AddString("IDS_A_TIP");
            AddString("IDS_B_RING");
            // IDS_FIFTY_Hz and IDS_SIXTY_Hz take rows 306 and 307, and IDS_MAINS_FREQ follows at
            // row 308.
            AddString("IDS_FIFTY_Hz");
            AddString("IDS_SIXTY_Hz");
            AddString("IDS_MAINS_FREQ");
            AddString("IDS_BKS_TXT");
            AddString("IDS_SPC_TXT");
            AddString("IDS_DON_TXT");
            AddString("IDS_MSR_TXT");
            AddString("IDS_MTONE_TXT");
            AddString("IDS_MRING_TXT");
            AddString("IDS_MRGDT_TXT");
            AddString("IDS_MPNBK_TXT");
            AddString("IDS_MCONF_TXT");
            AddString("IDS_MCLID_TXT");
            AddString("IDS_MCALC_TXT");
            AddString("IDS_MABOT_TXT");
            AddString("IDS_MDIAL_TXT");
            AddString("IDS_PT_TXT");
            AddString("IDS_WG_TXT");
            AddString("IDS_DIS_TXT");
            AddString("IDS_TT_TXT");
            AddString("IDS_FRQ_TXT");
            AddString("IDS_R_FAULT");
            AddString("IDS_VOLTS_TXT");
            AddString("IDS_COIL_CNT");
            AddString("IDS_TESTING_TXT");
            AddString("IDS_GOOD_TXT");
            AddString("IDS_BFAULT_TXT");
            AddString("IDS_HIGHR_TXT");
            AddString("IDS_EVOLT_TXT");
            AddString("IDS_MFAIL_TXT");
            AddString("IDS_REVERSED_TXT");
            AddString("IDS_THRES_TXT");
            AddString("IDS_FT_TXT");
            AddString("IDS_MT_TXT");
            AddString("IDS_BTN_TXT_FT");
            AddString("IDS_BTN_TXT_MT");
            AddString("IDS_BTN_TXT_F");
            AddString("IDS_BTN_TXT_C");
            AddString("IDS_BTN_UNIT_HDR");
            AddString("IDS_BTN_TMP_HDR");
            AddString("IDS_VOLTS_DETECTED");
            AddString("IDS_NOT_INSTALLED");
            AddString("IDS_CONTACT_TEMPO");
            // The twelve IDS_DOT ids occupy rows 349 through 360: the eight ending in _CU come
            // first, then the four ending in _AL.
            AddString("IDS_DOT32MM_CU");
            AddString("IDS_DOT40MM_CU");
            AddString("IDS_DOT50MM_CU");
            AddString("IDS_DOT60MM_CU");
            AddString("IDS_DOT63MM_CU");
            AddString("IDS_DOT65MM_CU");
            AddString("IDS_DOT80MM_CU");
            AddString("IDS_DOT90MM_CU");
            AddString("IDS_DOT50MM_AL");
            AddString("IDS_DOT60MM_AL");
            AddString("IDS_DOT70MM_AL");
            AddString("IDS_DOT80MM_AL");
            // Rows 361 through 372 hold this run of twelve IDS_SCRIPT_ ids. Three more
            // IDS_SCRIPT_IMP_ ids appear later, at rows 498 through 500, because grouping depends
            // only on where each call is written.
            AddString("IDS_SCRIPT_ACVOLTS");
            AddString("IDS_SCRIPT_HAZARD");
            AddString("IDS_SCRIPT_PASS");
            AddString("IDS_SCRIPT_DCVOLTS");
            AddString("IDS_SCRIPT_STRESS");
            AddString("IDS_SCRIPT_CAPBAL");
            AddString("IDS_SCRIPT_LONGBAL");
            AddString("IDS_SCRIPT_CURRENT");
            AddString("IDS_SCRIPT_LOSS");
            AddString("IDS_SCRIPT_PI");
            AddString("IDS_SCRIPT_NOISE");
            AddString("IDS_SCRIPT_IMP_TIME");
            // IDS_AB, IDS_AG and IDS_BG take rows 373 to 375. The AB, AG, BG, Ve, VeG and negVeG
            // ids that follow, through IDS_AG_CUR at row 416, are not in a regular order, so
            // finding a given combination means checking each name.
            AddString("IDS_AB");
            AddString("IDS_AG");
            AddString("IDS_BG");
            AddString("IDS_VeG_ACV");
            AddString("IDS_BG_ACV");
            AddString("IDS_negVeG_ACV");
            AddString("IDS_AB_DCV");
            AddString("IDS_Ve_DCV");
            AddString("IDS_AG_DCV");
            AddString("IDS_VeG_DCV");
            AddString("IDS_BG_DCV");
            AddString("IDS_negVeG_DCV");
            AddString("IDS_AB_LKG");
            AddString("IDS_Ve_LKG");
            AddString("IDS_BG_LKG");
            AddString("IDS_negVeG_LKG");
            AddString("IDS_AG_LKG");
            AddString("IDS_VeG_LKG");
            AddString("IDS_AB_RES");
            AddString("IDS_AB_REV");
            AddString("IDS_Ve_REV");
            AddString("IDS_BG_REV");
            AddString("IDS_negVeG_REV");
            AddString("IDS_AG_REV");
            AddString("IDS_VeG_REV");
            AddString("IDS_AB_ACV");
            AddString("IDS_Ve_ACV");
            AddString("IDS_AG_ACV");
            AddString("IDS_Ve_RES");
            AddString("IDS_BG_RES");
            AddString("IDS_negVeG_RES");
            AddString("IDS_AG_RES");
            AddString("IDS_VeG_RES");
            AddString("IDS_AB_LEN");
            AddString("IDS_Ve_LEN");
            AddString("IDS_BG_LEN");
            AddString("IDS_negVeG_LEN");
            AddString("IDS_AG_LEN");
            AddString("IDS_VeG_LEN");
            AddString("IDS_AB_CUR");
            AddString("IDS_Ve_CUR");
            AddString("IDS_BG_CUR");
            AddString("IDS_negVeG_CUR");
            AddString("IDS_AG_CUR");
            // IDS_DURATION_FILTER starts at row 417, directly after IDS_AG_CUR at row 416.
            AddString("IDS_DURATION_FILTER");
            AddString("IDS_DISPLAY_MODE");
            AddString("IDS_MORE_BUTTON");
            AddString("IDS_IMP_NSE_SETUP_HDR");
            AddString("IDS_IMP_TERM_MODE");
            AddString("IDS_IMP_MEAS_FILTER");
            AddString("IDS_IMP_TEST_TIME");
            AddString("IDS_IMP_THRESH_1");
            AddString("IDS_IMP_THRESH_2");
            AddString("IDS_IMP_THRESH_3");
            AddString("IDS_IMP_BLANKING");
            AddString("IDS_CLEAR_BUTTON");
            AddString("IDS_DONE_BUTTON");
            AddString("IDS_SECONDS");
            AddString("IDS_SECONDS_ABBR");
            AddString("IDS_IMPULSES");
            AddString("IDS_IMPULSES_ABBR");
            AddString("IDS_GETTING_DATA");
            AddString("IDS_TEST_NOT_STARTED");
            AddString("IDS_OPTIONS_BUTTON");
            AddString("IDS_CANNOT_SAVE");
            AddString("IDS_ENTER_TRACE_NAME");
            AddString("IDS_NO_SAVED_DATA");
            AddString("IDS_SAVED_DATA");
            AddString("IDS_DISPLAY_DATA");
            AddString("IDS_DATA_NOT_AVAIL");
            AddString("IDS_VOICEBAND_PI");
            AddString("IDS_VOICEBAND_NOISE");
            AddString("IDS_VOICEBAND_STRESS");
            AddString("IDS_WIDEBAND_BUTTON");
            AddString("IDS_HERTZ");
            AddString("IDS_HERTZ_ABBR");
            AddString("IDS_PEAK");
            AddString("IDS_OPEN_TRACE");
            AddString("IDS_DELETE_TRACE");
            AddString("IDS_PI_AVG");
            AddString("IDS_NOISE_AVG");
            AddString("IDS_STRESS_AVG");
            AddString("IDS_BOX_DISABLED");
            AddString("IDS_BOX_OPTION");
            AddString("IDS_IN_TXT");
            AddString("IDS_CHECK_CABLES");
            AddString("IDS_RFL_OPTIONAL");
            AddString("IDS_RFL_FAR_END");
            AddString("IDS_RFL_STRAP");
            AddString("IDS_RFL_CABLE_SETUP");
            AddString("IDS_FONT_LARGE");
            AddString("IDS_FONT_SMALL");
            AddString("IDS_RESET_POPUPS");
            AddString("IDS_RESET_POPUP_ASK");
            AddString("IDS_UNITS");
            AddString("IDS_WBNOISE_SETUP");
            AddString("IDS_GRAPH_FONT");
            AddString("IDS_DB_SELECT");
            AddString("IDS_RESET_POPUPS_SELECT");
            AddString("IDS_REF2");
            AddString("IDS_MIN");
            AddString("IDS_MAX");
            AddString("IDS_DIFF");
            AddString("IDS_USE_ARROWS");
            AddString("IDS_IMP_DURATION");
            AddString("IDS_IMP_COUNT");
            AddString("IDS_DATA");
            AddString("IDS_ZOOM_BUTTON");
            AddString("IDS_NOT_SET");
            AddString("IDS_RESET_REQD_HDR");
            AddString("IDS_RESET_REQD_TXT");
            AddString("IDS_WITHHELD");
            AddString("IDS_UNAVAILABLE");
            AddString("IDS_MSG_WAITING");
            AddString("IDS_MSG_WAITING_OFF");
            AddString("IDS_PAUSE");
            AddString("IDS_PL_TXT");
            AddString("IDS_IM_TXT");
            AddString("IDS_CP_TXT");
            AddString("IDS_FILE_EXISTS");
            AddString("IDS_MEASURING");
            AddString("IDS_SHUTDOWN");
            AddString("IDS_MARGINAL");
            AddString("IDS_GREEN");
            AddString("IDS_GND_VER_INS");
            AddString("IDS_SCRIPT_IMP_FILTER");
            AddString("IDS_SCRIPT_IMP_TERMMODE");
            AddString("IDS_SCRIPT_IMP_BLANKTIME");
            AddString("IDS_DIAMETER");
            AddString("IDS_CIRCUMFERENCE");
            AddString("IDS_NOISE_TO_GROUND");
            AddString("IDS_CONFIRM");
            AddString("IDS_DELETE_FILE");
            AddString("IDS_POWER_OFF");
            AddString("IDS_NB_STRESS");
            AddString("IDS_MAGNITUDE");
            AddString("IDS_PRI_INFL");
            AddString("IDS_INDUCTANCE");
            AddString("IDS_CAPACITANCE");
            AddString("IDS_PHASE");
            AddString("IDS_BLUETOOTH_ON");
            AddString("IDS_BLUETOOTH_OFF");
            AddString("IDS_OVERWRITE_FILE");
            AddString("IDS_BRIDGE_TAP");
            AddString("IDS_SWITCH_TO");
            AddString("IDS_DST");
            AddString("IDS_TIMEZONE");
            AddString("IDS_SECTION");
            AddString("IDS_BAD_MULTIGAUGE");
            AddString("IDS_MATERIAL");
            AddString("IDS_RESISTIVITY");
            AddString("IDS_TEMPERATURE");
            AddString("IDS_COEFFICIENT");
            AddString("IDS_SAVE_CHANGES");
            // IDS_DBM, IDS_DBRN and IDS_DBRN2 take rows 527 to 529. They are separate lookups from
            // IDS_DB at row 7.
            AddString("IDS_DBM");
            AddString("IDS_DBRN");
            AddString("IDS_DBRN2");
            AddString("IDS_MILLIWATT");
            AddString("IDS_MICROWATT");
            AddString("IDS_NANOWATT");
            AddString("IDS_HOLD");
            AddString("IDS_AUTO");
            AddString("IDS_WAVELENGTH");
            AddString("IDS_POWER_LEVEL");
            AddString("IDS_POWER_RANGE");
            AddString("IDS_CONTINUOUS_WAVE");
            AddString("IDS_OPTICAL_METER");
            AddString("IDS_OPTICAL_POWER_METER");
            AddString("IDS_OPTICAL_SOURCE");
            AddString("IDS_SET_REF");
            // IDS_OFF and IDS_ON at rows 543 and 544 are separate rows from IDS_BKL_ON and
            // IDS_BKL_OFF at rows 35 and 36, and from IDS_BLUETOOTH_ON and IDS_BLUETOOTH_OFF at
            // rows 513 and 514.
            AddString("IDS_OFF");
            AddString("IDS_ON");
            // IDS_SD_USBCONNECT_HDR at row 545 begins the unbroken run of IDS_SD_ ids that ends
            // the list at row 710, 166 rows in all.
            AddString("IDS_SD_USBCONNECT_HDR");
            AddString("IDS_SD_VERSION");
            AddString("IDS_SD_AUTOTEST_CONFIGS");
            AddString("IDS_SD_VOLTS_REQUIRED");
            AddString("IDS_SD_OK");
            AddString("IDS_SD_PASSWORD_CHNG");
            AddString("IDS_SD_PASSWORD_ENTER");
            AddString("IDS_SD_PASSWORD_NEW");
            AddString("IDS_SD_PASSWORD_CONFIRM");
            AddString("IDS_SD_PASSWORD_OLD");
            AddString("IDS_SD_PASSWORD_VERIFY");
            AddString("IDS_SD_FAIL");
            AddString("IDS_SD_CONFIGURATION");
            AddString("IDS_SD_TESTDATE");
            AddString("IDS_SD_AUTOTEST_SUMMARY");
            AddString("IDS_SD_AUTOTEST_RESULT");
            AddString("IDS_SD_OVERALL_STATUS");
            AddString("IDS_SD_RECALCULATE");
            AddString("IDS_SD_SYSTEM_INFO");
            AddString("IDS_SD_USER_CONFIG");
            AddString("IDS_SD_CABLE_NAME");
            AddString("IDS_SD_FILE");
            AddString("IDS_SD_NAME_CABLE");
            AddString("IDS_SD_ADD_CABLE");
            AddString("IDS_SD_ADMIN_PASSWORD");
            AddString("IDS_SD_AUTOTEST_CONFIG");
            AddString("IDS_SD_CABLE_INFO");
            AddString("IDS_SD_CABLE_PROP");
            AddString("IDS_SD_CANNOT_ADD");
            AddString("IDS_SD_CLOSE");
            AddString("IDS_SD_CONFIGURE");
            AddString("IDS_SD_CONFIGURE_SETTINGS");
            AddString("IDS_SD_COPY_ALL");
            AddString("IDS_SD_COPY_RECORD_PC");
            AddString("IDS_SD_COPY_TEST");
            AddString("IDS_SD_CUSTOM_CABLE");
            AddString("IDS_SD_DATE");
            AddString("IDS_SD_DEFAULT_RFL");
            AddString("IDS_SD_DEFAULT_TDR");
            AddString("IDS_SD_DELETE_ALL");
            AddString("IDS_SD_DELETE_RECORD");
            AddString("IDS_SD_DELETE_TEST");
            AddString("IDS_SD_DESCRIPTION");
            AddString("IDS_SD_DETAILS");
            AddString("IDS_SD_DISCONNECTED");
            AddString("IDS_SD_DOWNLOAD");
            AddString("IDS_SD_EXPORT");
            AddString("IDS_SD_FLAG");
            AddString("IDS_SD_GAUGE");
            AddString("IDS_SD_HELP");
            AddString("IDS_SD_IMP_NOISE_DATA");
            AddString("IDS_SD_LC_SUMMARY");
            AddString("IDS_SD_MATERIAL");
            AddString("IDS_SD_CANT_ADD_SEGMENT");
            AddString("IDS_SD_MULTIGAUGE");
            AddString("IDS_SD_NAME_AUTOTEST");
            AddString("IDS_SD_NUMBER");
            AddString("IDS_SD_NUMBER_COILS");
            AddString("IDS_SD_OLD_PASSWORD");
            AddString("IDS_SD_OPEN_EXIST");
            AddString("IDS_SD_OPEN_FILE");
            AddString("IDS_SD_PASSWORD");
            AddString("IDS_SD_PASSWORD_CASE_FAIL");
            AddString("IDS_SD_PASSWORD_INVALID");
            AddString("IDS_SD_PASSWORD_LENGTH");
            AddString("IDS_SD_PASSWORD_MISMATCH");
            AddString("IDS_SD_PASSWORD_NO_MATCH");
            AddString("IDS_SD_PLOT1");
            AddString("IDS_SD_PLOT2");
            AddString("IDS_SD_PLOT3");
            AddString("IDS_SD_PRINT");
            AddString("IDS_SD_PRINT_FILE");
            AddString("IDS_SD_PRINT_TEST");
            AddString("IDS_SD_PULSE_SUMMARY");
            AddString("IDS_SD_READY");
            AddString("IDS_SD_REFRESH");
            AddString("IDS_SD_RENAME_CABLE");
            AddString("IDS_SD_RESISTIVITY_UNIT");
            AddString("IDS_SD_SAVE_AS");
            AddString("IDS_SD_SAVE_CURRENT");
            AddString("IDS_SD_SAVE_FILE");
            AddString("IDS_SD_SAVE_NEW_NAME");
            AddString("IDS_SD_SCRIPT_NAME");
            AddString("IDS_SD_SET_PASSWORD");
            AddString("IDS_SD_SIDEKICK");
            AddString("IDS_SD_SIDEKICK_INFO");
            AddString("IDS_SD_SIDEKICK_DEVICE");
            AddString("IDS_SD_SPECTRAL");
            AddString("IDS_SD_SPECTRAL_SUMMARY");
            AddString("IDS_SD_STEP_SUMMARY");
            AddString("IDS_SD_SYNC_CLOCK");
            AddString("IDS_SD_SYNC_PC");
            AddString("IDS_SD_SYSTEM_SETTINGS");
            AddString("IDS_SD_TDR_CABLE");
            AddString("IDS_SD_TEMP_COEF");
            AddString("IDS_SD_VALID_VALUES");
            AddString("IDS_SD_TOTAL_IM");
            AddString("IDS_SD_TRACE");
            AddString("IDS_SD_TDR_SUMMARY");
            AddString("IDS_SD_TRACE_TYPE");
            AddString("IDS_SD_UNKNOWN");
            AddString("IDS_SD_ALLFILES");
            AddString("IDS_SD_CLOCK_SET");
            AddString("IDS_SD_CSVFORMAT");
            AddString("IDS_SD_ERR_SETTING_TIME");
            AddString("IDS_SD_HTMLFORMAT");
            AddString("IDS_SD_LOCALPC");
            AddString("IDS_SD_MODIFIED");
            AddString("IDS_SD_TIMESYNC_UNAVAIL");
            AddString("IDS_SD_TXTFILES");
            AddString("IDS_SD_BMPFILES");
            AddString("IDS_SD_IMPULSE_NOISE");
            AddString("IDS_SD_NATIVEFORMAT");
            AddString("IDS_SD_NOT_MODIFIED");
            AddString("IDS_SD_PROGRAMNAME");
            AddString("IDS_SD_TDR_TRACES");
            AddString("IDS_SD_VERIFY_DELETE");
            AddString("IDS_SD_VERIFY_DELETE_NOCOPY");
            AddString("IDS_SD_CAPBALRANGE");
            AddString("IDS_SD_MIN_DURATION");
            AddString("IDS_SD_NONEGVALUES");
            AddString("IDS_SD_ALL");
            AddString("IDS_SD_CROSSED_BATTERY");
            AddString("IDS_SD_CROSS_REG_BATT");
            AddString("IDS_SD_CROSS_REG_FAULT");
            AddString("IDS_SD_DSL_ALERT");
            AddString("IDS_SD_FAILED_CROSS_BATT");
            AddString("IDS_SD_GOOD_BATTERY");
            AddString("IDS_SD_INACTIVE_SCRIPT");
            AddString("IDS_SD_INVALID");
            AddString("IDS_SD_IPR_FAIL_WPR_GOOD");
            AddString("IDS_SD_LAST_MODIFIED");
            // The twelve IDS_SD_MONTH_ ids are written in text order: 1, 10, 11, 12, then 2
            // through 9. Month 10 therefore shows at row 678, right after month 1 at row 677, and
            // month 9 comes last at row 688. Sorting the Name column gives this same text order.
            AddString("IDS_SD_MONTH_1");
            AddString("IDS_SD_MONTH_10");
            AddString("IDS_SD_MONTH_11");
            AddString("IDS_SD_MONTH_12");
            AddString("IDS_SD_MONTH_2");
            AddString("IDS_SD_MONTH_3");
            AddString("IDS_SD_MONTH_4");
            AddString("IDS_SD_MONTH_5");
            AddString("IDS_SD_MONTH_6");
            AddString("IDS_SD_MONTH_7");
            AddString("IDS_SD_MONTH_8");
            AddString("IDS_SD_MONTH_9");
            AddString("IDS_SD_POSS_REG_PAIR");
            AddString("IDS_SD_TIME");
            AddString("IDS_SD_COPY_FAILED");
            AddString("IDS_SD_COPY_SUCCESSFUL");
            AddString("IDS_SD_INDEX");
            AddString("IDS_SD_NUMBER_DATAPOINTS");
            AddString("IDS_SD_NUMBER_THRESHOLDS");
            AddString("IDS_SD_OHMS");
            AddString("IDS_SD_RETRIEVING");
            AddString("IDS_SD_USER_SETTINGS");
            AddString("IDS_SD_DOUBLECLICK_TO_RETURN");
            AddString("IDS_SD_EVENT");
            AddString("IDS_SD_LOCATION");
            AddString("IDS_SD_NONE");
            AddString("IDS_SD_POWER_INFLUENCE");
            AddString("IDS_SD_RANGE");
            AddString("IDS_SD_SHORT_CIRCUIT");
            AddString("IDS_SD_SPLICE");
            AddString("IDS_SD_SPLIT");
            AddString("IDS_SD_TYPE");
            AddString("IDS_SD_MINUTES");
            // IDS_SD_INCHES is the last call, at row 710. With 711 rows added, an id appended
            // after it would become row 711.
            AddString("IDS_SD_INCHES");
        }
    }
}
