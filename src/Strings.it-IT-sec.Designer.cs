namespace FentaTra {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Strings_it_IT_sec {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings_it_IT_sec() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FentaTra.Strings.it-IT-sec", typeof(Strings_it_IT_sec).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string IDS_19_GAUGE {
            get {
                return ResourceManager.GetString("IDS_19_GAUGE", resourceCulture);
            }
        }
        
        internal static string IDS_22_GAUGE {
            get {
                return ResourceManager.GetString("IDS_22_GAUGE", resourceCulture);
            }
        }
        
        internal static string IDS_24_GAUGE {
            get {
                return ResourceManager.GetString("IDS_24_GAUGE", resourceCulture);
            }
        }
        
        internal static string IDS_26_GAUGE {
            get {
                return ResourceManager.GetString("IDS_26_GAUGE", resourceCulture);
            }
        }
        
        internal static string IDS_3LEAD {
            get {
                return ResourceManager.GetString("IDS_3LEAD", resourceCulture);
            }
        }
        
        internal static string IDS_A_TIP {
            get {
                return ResourceManager.GetString("IDS_A_TIP", resourceCulture);
            }
        }
        
        internal static string IDS_AB {
            get {
                return ResourceManager.GetString("IDS_AB", resourceCulture);
            }
        }
        
        internal static string IDS_AB_ACV {
            get {
                return ResourceManager.GetString("IDS_AB_ACV", resourceCulture);
            }
        }
        
        internal static string IDS_AB_CUR {
            get {
                return ResourceManager.GetString("IDS_AB_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_AB_DCV {
            get {
                return ResourceManager.GetString("IDS_AB_DCV", resourceCulture);
            }
        }
        
        internal static string IDS_AB_LEN {
            get {
                return ResourceManager.GetString("IDS_AB_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_AB_LKG {
            get {
                return ResourceManager.GetString("IDS_AB_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_AB_RES {
            get {
                return ResourceManager.GetString("IDS_AB_RES", resourceCulture);
            }
        }
        
        internal static string IDS_AB_REV {
            get {
                return ResourceManager.GetString("IDS_AB_REV", resourceCulture);
            }
        }
        
        internal static string IDS_ABOUT {
            get {
                return ResourceManager.GetString("IDS_ABOUT", resourceCulture);
            }
        }
        
        internal static string IDS_AC {
            get {
                return ResourceManager.GetString("IDS_AC", resourceCulture);
            }
        }
        
        internal static string IDS_AC_DETECT {
            get {
                return ResourceManager.GetString("IDS_AC_DETECT", resourceCulture);
            }
        }
        
        internal static string IDS_AC_VOLTS {
            get {
                return ResourceManager.GetString("IDS_AC_VOLTS", resourceCulture);
            }
        }
        
        internal static string IDS_AG {
            get {
                return ResourceManager.GetString("IDS_AG", resourceCulture);
            }
        }
        
        internal static string IDS_AG_ACV {
            get {
                return ResourceManager.GetString("IDS_AG_ACV", resourceCulture);
            }
        }
        
        internal static string IDS_AG_CUR {
            get {
                return ResourceManager.GetString("IDS_AG_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_AG_DCV {
            get {
                return ResourceManager.GetString("IDS_AG_DCV", resourceCulture);
            }
        }
        
        internal static string IDS_AG_LEN {
            get {
                return ResourceManager.GetString("IDS_AG_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_AG_LKG {
            get {
                return ResourceManager.GetString("IDS_AG_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_AG_RES {
            get {
                return ResourceManager.GetString("IDS_AG_RES", resourceCulture);
            }
        }
        
        internal static string IDS_AG_REV {
            get {
                return ResourceManager.GetString("IDS_AG_REV", resourceCulture);
            }
        }
        
        internal static string IDS_APP_VER {
            get {
                return ResourceManager.GetString("IDS_APP_VER", resourceCulture);
            }
        }
        
        internal static string IDS_AT_CUR {
            get {
                return ResourceManager.GetString("IDS_AT_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_AT_LC {
            get {
                return ResourceManager.GetString("IDS_AT_LC", resourceCulture);
            }
        }
        
        internal static string IDS_AT_LEN {
            get {
                return ResourceManager.GetString("IDS_AT_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_AT_LKG {
            get {
                return ResourceManager.GetString("IDS_AT_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_AT_LOSS {
            get {
                return ResourceManager.GetString("IDS_AT_LOSS", resourceCulture);
            }
        }
        
        internal static string IDS_AT_NOISE {
            get {
                return ResourceManager.GetString("IDS_AT_NOISE", resourceCulture);
            }
        }
        
        internal static string IDS_AT_PI {
            get {
                return ResourceManager.GetString("IDS_AT_PI", resourceCulture);
            }
        }
        
        internal static string IDS_AT_RES {
            get {
                return ResourceManager.GetString("IDS_AT_RES", resourceCulture);
            }
        }
        
        internal static string IDS_AT_STRESS {
            get {
                return ResourceManager.GetString("IDS_AT_STRESS", resourceCulture);
            }
        }
        
        internal static string IDS_AUTO {
            get {
                return ResourceManager.GetString("IDS_AUTO", resourceCulture);
            }
        }
        
        internal static string IDS_AUTOTEST_ABORT {
            get {
                return ResourceManager.GetString("IDS_AUTOTEST_ABORT", resourceCulture);
            }
        }
        
        internal static string IDS_AUTOTEST_FAILED {
            get {
                return ResourceManager.GetString("IDS_AUTOTEST_FAILED", resourceCulture);
            }
        }
        
        internal static string IDS_AUTOTEST_GOOD {
            get {
                return ResourceManager.GetString("IDS_AUTOTEST_GOOD", resourceCulture);
            }
        }
        
        internal static string IDS_AUTOTEST_MARGINAL {
            get {
                return ResourceManager.GetString("IDS_AUTOTEST_MARGINAL", resourceCulture);
            }
        }
        
        internal static string IDS_AUTOTEST_START {
            get {
                return ResourceManager.GetString("IDS_AUTOTEST_START", resourceCulture);
            }
        }
        
        internal static string IDS_AUTOTEST_STOP {
            get {
                return ResourceManager.GetString("IDS_AUTOTEST_STOP", resourceCulture);
            }
        }
        
        internal static string IDS_AUTOTEST_TXT {
            get {
                return ResourceManager.GetString("IDS_AUTOTEST_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_B {
            get {
                return ResourceManager.GetString("IDS_B", resourceCulture);
            }
        }
        
        internal static string IDS_B_RING {
            get {
                return ResourceManager.GetString("IDS_B_RING", resourceCulture);
            }
        }
        
        internal static string IDS_BACK {
            get {
                return ResourceManager.GetString("IDS_BACK", resourceCulture);
            }
        }
        
        internal static string IDS_BAD_MULTIGAUGE {
            get {
                return ResourceManager.GetString("IDS_BAD_MULTIGAUGE", resourceCulture);
            }
        }
        
        internal static string IDS_BAT_CHARGE {
            get {
                return ResourceManager.GetString("IDS_BAT_CHARGE", resourceCulture);
            }
        }
        
        internal static string IDS_BAT_CHARGE_CHR {
            get {
                return ResourceManager.GetString("IDS_BAT_CHARGE_CHR", resourceCulture);
            }
        }
        
        internal static string IDS_BAT_CHARGE_NA {
            get {
                return ResourceManager.GetString("IDS_BAT_CHARGE_NA", resourceCulture);
            }
        }
        
        internal static string IDS_BAT_INFO {
            get {
                return ResourceManager.GetString("IDS_BAT_INFO", resourceCulture);
            }
        }
        
        internal static string IDS_BAT_TYPE_ALK {
            get {
                return ResourceManager.GetString("IDS_BAT_TYPE_ALK", resourceCulture);
            }
        }
        
        internal static string IDS_BAT_TYPE_LITHIUM {
            get {
                return ResourceManager.GetString("IDS_BAT_TYPE_LITHIUM", resourceCulture);
            }
        }
        
        internal static string IDS_BAT_TYPE_NIMH {
            get {
                return ResourceManager.GetString("IDS_BAT_TYPE_NIMH", resourceCulture);
            }
        }
        
        internal static string IDS_BAT_TYPE_TXT {
            get {
                return ResourceManager.GetString("IDS_BAT_TYPE_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_BAT_VOLT {
            get {
                return ResourceManager.GetString("IDS_BAT_VOLT", resourceCulture);
            }
        }
        
        internal static string IDS_BFAULT_TXT {
            get {
                return ResourceManager.GetString("IDS_BFAULT_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_BG {
            get {
                return ResourceManager.GetString("IDS_BG", resourceCulture);
            }
        }
        
        internal static string IDS_BG_ACV {
            get {
                return ResourceManager.GetString("IDS_BG_ACV", resourceCulture);
            }
        }
        
        internal static string IDS_BG_CUR {
            get {
                return ResourceManager.GetString("IDS_BG_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_BG_DCV {
            get {
                return ResourceManager.GetString("IDS_BG_DCV", resourceCulture);
            }
        }
        
        internal static string IDS_BG_LEN {
            get {
                return ResourceManager.GetString("IDS_BG_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_BG_LKG {
            get {
                return ResourceManager.GetString("IDS_BG_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_BG_RES {
            get {
                return ResourceManager.GetString("IDS_BG_RES", resourceCulture);
            }
        }
        
        internal static string IDS_BG_REV {
            get {
                return ResourceManager.GetString("IDS_BG_REV", resourceCulture);
            }
        }
        
        internal static string IDS_BKL_AUTO {
            get {
                return ResourceManager.GetString("IDS_BKL_AUTO", resourceCulture);
            }
        }
        
        internal static string IDS_BKL_OFF {
            get {
                return ResourceManager.GetString("IDS_BKL_OFF", resourceCulture);
            }
        }
        
        internal static string IDS_BKL_ON {
            get {
                return ResourceManager.GetString("IDS_BKL_ON", resourceCulture);
            }
        }
        
        internal static string IDS_BKL_TIMER {
            get {
                return ResourceManager.GetString("IDS_BKL_TIMER", resourceCulture);
            }
        }
        
        internal static string IDS_BKS_TXT {
            get {
                return ResourceManager.GetString("IDS_BKS_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_BKSPC {
            get {
                return ResourceManager.GetString("IDS_BKSPC", resourceCulture);
            }
        }
        
        internal static string IDS_BL_TXT {
            get {
                return ResourceManager.GetString("IDS_BL_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_BLACK1 {
            get {
                return ResourceManager.GetString("IDS_BLACK1", resourceCulture);
            }
        }
        
        internal static string IDS_BLK {
            get {
                return ResourceManager.GetString("IDS_BLK", resourceCulture);
            }
        }
        
        internal static string IDS_BLUETOOTH_OFF {
            get {
                return ResourceManager.GetString("IDS_BLUETOOTH_OFF", resourceCulture);
            }
        }
        
        internal static string IDS_BLUETOOTH_ON {
            get {
                return ResourceManager.GetString("IDS_BLUETOOTH_ON", resourceCulture);
            }
        }
        
        internal static string IDS_BOX_DISABLED {
            get {
                return ResourceManager.GetString("IDS_BOX_DISABLED", resourceCulture);
            }
        }
        
        internal static string IDS_BOX_OPTION {
            get {
                return ResourceManager.GetString("IDS_BOX_OPTION", resourceCulture);
            }
        }
        
        internal static string IDS_BRIDGE_TAP {
            get {
                return ResourceManager.GetString("IDS_BRIDGE_TAP", resourceCulture);
            }
        }
        
        internal static string IDS_BSP_NO {
            get {
                return ResourceManager.GetString("IDS_BSP_NO", resourceCulture);
            }
        }
        
        internal static string IDS_BTN_TMP_HDR {
            get {
                return ResourceManager.GetString("IDS_BTN_TMP_HDR", resourceCulture);
            }
        }
        
        internal static string IDS_BTN_TXT_C {
            get {
                return ResourceManager.GetString("IDS_BTN_TXT_C", resourceCulture);
            }
        }
        
        internal static string IDS_BTN_TXT_F {
            get {
                return ResourceManager.GetString("IDS_BTN_TXT_F", resourceCulture);
            }
        }
        
        internal static string IDS_BTN_TXT_FT {
            get {
                return ResourceManager.GetString("IDS_BTN_TXT_FT", resourceCulture);
            }
        }
        
        internal static string IDS_BTN_TXT_MT {
            get {
                return ResourceManager.GetString("IDS_BTN_TXT_MT", resourceCulture);
            }
        }
        
        internal static string IDS_BTN_UNIT_HDR {
            get {
                return ResourceManager.GetString("IDS_BTN_UNIT_HDR", resourceCulture);
            }
        }
        
        internal static string IDS_CABLE_CG {
            get {
                return ResourceManager.GetString("IDS_CABLE_CG", resourceCulture);
            }
        }
        
        internal static string IDS_CABLE_TMP {
            get {
                return ResourceManager.GetString("IDS_CABLE_TMP", resourceCulture);
            }
        }
        
        internal static string IDS_CABLE_TYPE {
            get {
                return ResourceManager.GetString("IDS_CABLE_TYPE", resourceCulture);
            }
        }
        
        internal static string IDS_CABLE_TYPE1 {
            get {
                return ResourceManager.GetString("IDS_CABLE_TYPE1", resourceCulture);
            }
        }
        
        internal static string IDS_CAL_NEXT {
            get {
                return ResourceManager.GetString("IDS_CAL_NEXT", resourceCulture);
            }
        }
        
        internal static string IDS_CAL_PREV {
            get {
                return ResourceManager.GetString("IDS_CAL_PREV", resourceCulture);
            }
        }
        
        internal static string IDS_CALC_D {
            get {
                return ResourceManager.GetString("IDS_CALC_D", resourceCulture);
            }
        }
        
        internal static string IDS_CALC_R {
            get {
                return ResourceManager.GetString("IDS_CALC_R", resourceCulture);
            }
        }
        
        internal static string IDS_CALLER_ID {
            get {
                return ResourceManager.GetString("IDS_CALLER_ID", resourceCulture);
            }
        }
        
        internal static string IDS_CANCEL {
            get {
                return ResourceManager.GetString("IDS_CANCEL", resourceCulture);
            }
        }
        
        internal static string IDS_CANNOT_SAVE {
            get {
                return ResourceManager.GetString("IDS_CANNOT_SAVE", resourceCulture);
            }
        }
        
        internal static string IDS_CAPACITANCE {
            get {
                return ResourceManager.GetString("IDS_CAPACITANCE", resourceCulture);
            }
        }
        
        internal static string IDS_CHECK_CABLES {
            get {
                return ResourceManager.GetString("IDS_CHECK_CABLES", resourceCulture);
            }
        }
        
        internal static string IDS_CHNG_CP {
            get {
                return ResourceManager.GetString("IDS_CHNG_CP", resourceCulture);
            }
        }
        
        internal static string IDS_CHNG_DIA {
            get {
                return ResourceManager.GetString("IDS_CHNG_DIA", resourceCulture);
            }
        }
        
        internal static string IDS_CHNG_VP {
            get {
                return ResourceManager.GetString("IDS_CHNG_VP", resourceCulture);
            }
        }
        
        internal static string IDS_CHOOSE {
            get {
                return ResourceManager.GetString("IDS_CHOOSE", resourceCulture);
            }
        }
        
        internal static string IDS_CHOOSE_INT_RANGE {
            get {
                return ResourceManager.GetString("IDS_CHOOSE_INT_RANGE", resourceCulture);
            }
        }
        
        internal static string IDS_CHOOSE_RANGE {
            get {
                return ResourceManager.GetString("IDS_CHOOSE_RANGE", resourceCulture);
            }
        }
        
        internal static string IDS_CID_MSG {
            get {
                return ResourceManager.GetString("IDS_CID_MSG", resourceCulture);
            }
        }
        
        internal static string IDS_CIRCUMFERENCE {
            get {
                return ResourceManager.GetString("IDS_CIRCUMFERENCE", resourceCulture);
            }
        }
        
        internal static string IDS_CLEAR_BUTTON {
            get {
                return ResourceManager.GetString("IDS_CLEAR_BUTTON", resourceCulture);
            }
        }
        
        internal static string IDS_CNTR_TXT {
            get {
                return ResourceManager.GetString("IDS_CNTR_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_COEFFICIENT {
            get {
                return ResourceManager.GetString("IDS_COEFFICIENT", resourceCulture);
            }
        }
        
        internal static string IDS_COIL_CNT {
            get {
                return ResourceManager.GetString("IDS_COIL_CNT", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG {
            get {
                return ResourceManager.GetString("IDS_CONFIG", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CABLE {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CABLE", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CT_1 {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CT_1", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CT_2 {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CT_2", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CT_3 {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CT_3", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CT_4 {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CT_4", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CT_5 {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CT_5", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CT_6 {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CT_6", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CT_7 {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CT_7", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_CT_8 {
            get {
                return ResourceManager.GetString("IDS_CONFIG_CT_8", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_IMPEDANCE {
            get {
                return ResourceManager.GetString("IDS_CONFIG_IMPEDANCE", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_TERM_MODE1 {
            get {
                return ResourceManager.GetString("IDS_CONFIG_TERM_MODE1", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIG_TERM_MODE2 {
            get {
                return ResourceManager.GetString("IDS_CONFIG_TERM_MODE2", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIRM {
            get {
                return ResourceManager.GetString("IDS_CONFIRM", resourceCulture);
            }
        }
        
        internal static string IDS_CONT {
            get {
                return ResourceManager.GetString("IDS_CONT", resourceCulture);
            }
        }
        
        internal static string IDS_CONTACT_TEMPO {
            get {
                return ResourceManager.GetString("IDS_CONTACT_TEMPO", resourceCulture);
            }
        }
        
        internal static string IDS_CONTINUOUS_WAVE {
            get {
                return ResourceManager.GetString("IDS_CONTINUOUS_WAVE", resourceCulture);
            }
        }
        
        internal static string IDS_CP_TXT {
            get {
                return ResourceManager.GetString("IDS_CP_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_CURR_RLY_OPEN {
            get {
                return ResourceManager.GetString("IDS_CURR_RLY_OPEN", resourceCulture);
            }
        }
        
        internal static string IDS_CUSTOMLIST {
            get {
                return ResourceManager.GetString("IDS_CUSTOMLIST", resourceCulture);
            }
        }
        
        internal static string IDS_DASHES {
            get {
                return ResourceManager.GetString("IDS_DASHES", resourceCulture);
            }
        }
        
        internal static string IDS_DATA {
            get {
                return ResourceManager.GetString("IDS_DATA", resourceCulture);
            }
        }
        
        internal static string IDS_DATA_NOT_AVAIL {
            get {
                return ResourceManager.GetString("IDS_DATA_NOT_AVAIL", resourceCulture);
            }
        }
        
        internal static string IDS_DATE_FORMAT {
            get {
                return ResourceManager.GetString("IDS_DATE_FORMAT", resourceCulture);
            }
        }
        
        internal static string IDS_DATE_FORMAT_UK {
            get {
                return ResourceManager.GetString("IDS_DATE_FORMAT_UK", resourceCulture);
            }
        }
        
        internal static string IDS_DATE_FORMAT_US {
            get {
                return ResourceManager.GetString("IDS_DATE_FORMAT_US", resourceCulture);
            }
        }
        
        internal static string IDS_DATE_TXT {
            get {
                return ResourceManager.GetString("IDS_DATE_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_DATETIME_SETTING {
            get {
                return ResourceManager.GetString("IDS_DATETIME_SETTING", resourceCulture);
            }
        }
        
        internal static string IDS_DB {
            get {
                return ResourceManager.GetString("IDS_DB", resourceCulture);
            }
        }
        
        internal static string IDS_DB_SELECT {
            get {
                return ResourceManager.GetString("IDS_DB_SELECT", resourceCulture);
            }
        }
        
        internal static string IDS_DBM {
            get {
                return ResourceManager.GetString("IDS_DBM", resourceCulture);
            }
        }
        
        internal static string IDS_DBRN {
            get {
                return ResourceManager.GetString("IDS_DBRN", resourceCulture);
            }
        }
        
        internal static string IDS_DBRN2 {
            get {
                return ResourceManager.GetString("IDS_DBRN2", resourceCulture);
            }
        }
        
        internal static string IDS_DC {
            get {
                return ResourceManager.GetString("IDS_DC", resourceCulture);
            }
        }
        
        internal static string IDS_DC_VOLTS {
            get {
                return ResourceManager.GetString("IDS_DC_VOLTS", resourceCulture);
            }
        }
        
        internal static string IDS_DECIMAL {
            get {
                return ResourceManager.GetString("IDS_DECIMAL", resourceCulture);
            }
        }
        
        internal static string IDS_DEFCABLENAME {
            get {
                return ResourceManager.GetString("IDS_DEFCABLENAME", resourceCulture);
            }
        }
        
        internal static string IDS_DEFINE_CABLE {
            get {
                return ResourceManager.GetString("IDS_DEFINE_CABLE", resourceCulture);
            }
        }
        
        internal static string IDS_DELETE {
            get {
                return ResourceManager.GetString("IDS_DELETE", resourceCulture);
            }
        }
        
        internal static string IDS_DELETE_FILE {
            get {
                return ResourceManager.GetString("IDS_DELETE_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_DELETE_TRACE {
            get {
                return ResourceManager.GetString("IDS_DELETE_TRACE", resourceCulture);
            }
        }
        
        internal static string IDS_DEVICELIST {
            get {
                return ResourceManager.GetString("IDS_DEVICELIST", resourceCulture);
            }
        }
        
        internal static string IDS_DIA {
            get {
                return ResourceManager.GetString("IDS_DIA", resourceCulture);
            }
        }
        
        internal static string IDS_DIAL {
            get {
                return ResourceManager.GetString("IDS_DIAL", resourceCulture);
            }
        }
        
        internal static string IDS_DIAL_CON {
            get {
                return ResourceManager.GetString("IDS_DIAL_CON", resourceCulture);
            }
        }
        
        internal static string IDS_DIAL_CONNECTED {
            get {
                return ResourceManager.GetString("IDS_DIAL_CONNECTED", resourceCulture);
            }
        }
        
        internal static string IDS_DIAL_LOSS {
            get {
                return ResourceManager.GetString("IDS_DIAL_LOSS", resourceCulture);
            }
        }
        
        internal static string IDS_DIAL_MODEM_INIT {
            get {
                return ResourceManager.GetString("IDS_DIAL_MODEM_INIT", resourceCulture);
            }
        }
        
        internal static string IDS_DIAL_MSG {
            get {
                return ResourceManager.GetString("IDS_DIAL_MSG", resourceCulture);
            }
        }
        
        internal static string IDS_DIAL_NOISE {
            get {
                return ResourceManager.GetString("IDS_DIAL_NOISE", resourceCulture);
            }
        }
        
        internal static string IDS_DIAL_ONHOOK {
            get {
                return ResourceManager.GetString("IDS_DIAL_ONHOOK", resourceCulture);
            }
        }
        
        internal static string IDS_DIAL_PI {
            get {
                return ResourceManager.GetString("IDS_DIAL_PI", resourceCulture);
            }
        }
        
        internal static string IDS_DIAL_STATE {
            get {
                return ResourceManager.GetString("IDS_DIAL_STATE", resourceCulture);
            }
        }
        
        internal static string IDS_DIAMETER {
            get {
                return ResourceManager.GetString("IDS_DIAMETER", resourceCulture);
            }
        }
        
        internal static string IDS_DIFF {
            get {
                return ResourceManager.GetString("IDS_DIFF", resourceCulture);
            }
        }
        
        internal static string IDS_DIS_TXT {
            get {
                return ResourceManager.GetString("IDS_DIS_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_DISPLAY_DATA {
            get {
                return ResourceManager.GetString("IDS_DISPLAY_DATA", resourceCulture);
            }
        }
        
        internal static string IDS_DISPLAY_MODE {
            get {
                return ResourceManager.GetString("IDS_DISPLAY_MODE", resourceCulture);
            }
        }
        
        internal static string IDS_DON_TXT {
            get {
                return ResourceManager.GetString("IDS_DON_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_DONE_BUTTON {
            get {
                return ResourceManager.GetString("IDS_DONE_BUTTON", resourceCulture);
            }
        }
        
        internal static string IDS_DOT32MM_CU {
            get {
                return ResourceManager.GetString("IDS_DOT32MM_CU", resourceCulture);
            }
        }
        
        internal static string IDS_DOT40MM_CU {
            get {
                return ResourceManager.GetString("IDS_DOT40MM_CU", resourceCulture);
            }
        }
        
        internal static string IDS_DOT50MM_AL {
            get {
                return ResourceManager.GetString("IDS_DOT50MM_AL", resourceCulture);
            }
        }
        
        internal static string IDS_DOT50MM_CU {
            get {
                return ResourceManager.GetString("IDS_DOT50MM_CU", resourceCulture);
            }
        }
        
        internal static string IDS_DOT60MM_AL {
            get {
                return ResourceManager.GetString("IDS_DOT60MM_AL", resourceCulture);
            }
        }
        
        internal static string IDS_DOT60MM_CU {
            get {
                return ResourceManager.GetString("IDS_DOT60MM_CU", resourceCulture);
            }
        }
        
        internal static string IDS_DOT63MM_CU {
            get {
                return ResourceManager.GetString("IDS_DOT63MM_CU", resourceCulture);
            }
        }
        
        internal static string IDS_DOT65MM_CU {
            get {
                return ResourceManager.GetString("IDS_DOT65MM_CU", resourceCulture);
            }
        }
        
        internal static string IDS_DOT70MM_AL {
            get {
                return ResourceManager.GetString("IDS_DOT70MM_AL", resourceCulture);
            }
        }
        
        internal static string IDS_DOT80MM_AL {
            get {
                return ResourceManager.GetString("IDS_DOT80MM_AL", resourceCulture);
            }
        }
        
        internal static string IDS_DOT80MM_CU {
            get {
                return ResourceManager.GetString("IDS_DOT80MM_CU", resourceCulture);
            }
        }
        
        internal static string IDS_DOT90MM_CU {
            get {
                return ResourceManager.GetString("IDS_DOT90MM_CU", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_ADDRESSES {
            get {
                return ResourceManager.GetString("IDS_DSL_ADDRESSES", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_ATM_TERMINATION {
            get {
                return ResourceManager.GetString("IDS_DSL_ATM_TERMINATION", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_ATTENUATION {
            get {
                return ResourceManager.GetString("IDS_DSL_ATTENUATION", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_AUTHENTICATION {
            get {
                return ResourceManager.GetString("IDS_DSL_AUTHENTICATION", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_BAND {
            get {
                return ResourceManager.GetString("IDS_DSL_BAND", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_BAND_STATUS {
            get {
                return ResourceManager.GetString("IDS_DSL_BAND_STATUS", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_BRIDGE {
            get {
                return ResourceManager.GetString("IDS_DSL_BRIDGE", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_CAPACITY {
            get {
                return ResourceManager.GetString("IDS_DSL_CAPACITY", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_DHCP_CLIENT {
            get {
                return ResourceManager.GetString("IDS_DSL_DHCP_CLIENT", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_DHCP_SERVER {
            get {
                return ResourceManager.GetString("IDS_DSL_DHCP_SERVER", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_DOWN {
            get {
                return ResourceManager.GetString("IDS_DSL_DOWN", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_INP {
            get {
                return ResourceManager.GetString("IDS_DSL_INP", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_INT_DELAY {
            get {
                return ResourceManager.GetString("IDS_DSL_INT_DELAY", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_IP_ADDRESS {
            get {
                return ResourceManager.GetString("IDS_DSL_IP_ADDRESS", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_LINE_FAILURE {
            get {
                return ResourceManager.GetString("IDS_DSL_LINE_FAILURE", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_LINK_RATE {
            get {
                return ResourceManager.GetString("IDS_DSL_LINK_RATE", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_MAX_RATE {
            get {
                return ResourceManager.GetString("IDS_DSL_MAX_RATE", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_MODE {
            get {
                return ResourceManager.GetString("IDS_DSL_MODE", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_MODEM_VERSION {
            get {
                return ResourceManager.GetString("IDS_DSL_MODEM_VERSION", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_MULTIPLEXING {
            get {
                return ResourceManager.GetString("IDS_DSL_MULTIPLEXING", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_PASSWORD {
            get {
                return ResourceManager.GetString("IDS_DSL_PASSWORD", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_PING {
            get {
                return ResourceManager.GetString("IDS_DSL_PING", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_POWER {
            get {
                return ResourceManager.GetString("IDS_DSL_POWER", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_PROFILE {
            get {
                return ResourceManager.GetString("IDS_DSL_PROFILE", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_SHOWTIME {
            get {
                return ResourceManager.GetString("IDS_DSL_SHOWTIME", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_SNR_MARGIN {
            get {
                return ResourceManager.GetString("IDS_DSL_SNR_MARGIN", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_STATIC_IP {
            get {
                return ResourceManager.GetString("IDS_DSL_STATIC_IP", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_SUBNET_MASK {
            get {
                return ResourceManager.GetString("IDS_DSL_SUBNET_MASK", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_TERMINATION {
            get {
                return ResourceManager.GetString("IDS_DSL_TERMINATION", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_TEST {
            get {
                return ResourceManager.GetString("IDS_DSL_TEST", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_TEST_RESULT {
            get {
                return ResourceManager.GetString("IDS_DSL_TEST_RESULT", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_TRACE {
            get {
                return ResourceManager.GetString("IDS_DSL_TRACE", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_TYPE {
            get {
                return ResourceManager.GetString("IDS_DSL_TYPE", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_UP {
            get {
                return ResourceManager.GetString("IDS_DSL_UP", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_USERNAME {
            get {
                return ResourceManager.GetString("IDS_DSL_USERNAME", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_VENDOR_ID {
            get {
                return ResourceManager.GetString("IDS_DSL_VENDOR_ID", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_VLAN_ENABLED {
            get {
                return ResourceManager.GetString("IDS_DSL_VLAN_ENABLED", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_VLAN_ID {
            get {
                return ResourceManager.GetString("IDS_DSL_VLAN_ID", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_VLAN_PRIORITY {
            get {
                return ResourceManager.GetString("IDS_DSL_VLAN_PRIORITY", resourceCulture);
            }
        }
        
        internal static string IDS_DSL_WAN_MODE {
            get {
                return ResourceManager.GetString("IDS_DSL_WAN_MODE", resourceCulture);
            }
        }
        
        internal static string IDS_DSP_VER {
            get {
                return ResourceManager.GetString("IDS_DSP_VER", resourceCulture);
            }
        }
        
        internal static string IDS_DST {
            get {
                return ResourceManager.GetString("IDS_DST", resourceCulture);
            }
        }
        
        internal static string IDS_DURATION_FILTER {
            get {
                return ResourceManager.GetString("IDS_DURATION_FILTER", resourceCulture);
            }
        }
        
        internal static string IDS_EDIT {
            get {
                return ResourceManager.GetString("IDS_EDIT", resourceCulture);
            }
        }
        
        internal static string IDS_ENGLISH {
            get {
                return ResourceManager.GetString("IDS_ENGLISH", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_DATE {
            get {
                return ResourceManager.GetString("IDS_ENTER_DATE", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_DATE_UK {
            get {
                return ResourceManager.GetString("IDS_ENTER_DATE_UK", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_DIS {
            get {
                return ResourceManager.GetString("IDS_ENTER_DIS", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_FREQ {
            get {
                return ResourceManager.GetString("IDS_ENTER_FREQ", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_NAME {
            get {
                return ResourceManager.GetString("IDS_ENTER_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_OHM {
            get {
                return ResourceManager.GetString("IDS_ENTER_OHM", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_PH {
            get {
                return ResourceManager.GetString("IDS_ENTER_PH", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_TESTID {
            get {
                return ResourceManager.GetString("IDS_ENTER_TESTID", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_TIME {
            get {
                return ResourceManager.GetString("IDS_ENTER_TIME", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_TMP {
            get {
                return ResourceManager.GetString("IDS_ENTER_TMP", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_TRACE_NAME {
            get {
                return ResourceManager.GetString("IDS_ENTER_TRACE_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_ENTER_VP {
            get {
                return ResourceManager.GetString("IDS_ENTER_VP", resourceCulture);
            }
        }
        
        internal static string IDS_EVENT_DETECTION {
            get {
                return ResourceManager.GetString("IDS_EVENT_DETECTION", resourceCulture);
            }
        }
        
        internal static string IDS_EVOLT_TXT {
            get {
                return ResourceManager.GetString("IDS_EVOLT_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_EXIT {
            get {
                return ResourceManager.GetString("IDS_EXIT", resourceCulture);
            }
        }
        
        internal static string IDS_EXIT_HELP {
            get {
                return ResourceManager.GetString("IDS_EXIT_HELP", resourceCulture);
            }
        }
        
        internal static string IDS_EXPAND {
            get {
                return ResourceManager.GetString("IDS_EXPAND", resourceCulture);
            }
        }
        
        internal static string IDS_F_EMPTY {
            get {
                return ResourceManager.GetString("IDS_F_EMPTY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_TXT {
            get {
                return ResourceManager.GetString("IDS_FA_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_FACTORYLIST {
            get {
                return ResourceManager.GetString("IDS_FACTORYLIST", resourceCulture);
            }
        }
        
        internal static string IDS_FAULT {
            get {
                return ResourceManager.GetString("IDS_FAULT", resourceCulture);
            }
        }
        
        internal static string IDS_FIFTY_Hz {
            get {
                return ResourceManager.GetString("IDS_FIFTY_Hz", resourceCulture);
            }
        }
        
        internal static string IDS_FILE_EXISTS {
            get {
                return ResourceManager.GetString("IDS_FILE_EXISTS", resourceCulture);
            }
        }
        
        internal static string IDS_FMT_VP {
            get {
                return ResourceManager.GetString("IDS_FMT_VP", resourceCulture);
            }
        }
        
        internal static string IDS_FONT_LARGE {
            get {
                return ResourceManager.GetString("IDS_FONT_LARGE", resourceCulture);
            }
        }
        
        internal static string IDS_FONT_SMALL {
            get {
                return ResourceManager.GetString("IDS_FONT_SMALL", resourceCulture);
            }
        }
        
        internal static string IDS_FPGA_VER {
            get {
                return ResourceManager.GetString("IDS_FPGA_VER", resourceCulture);
            }
        }
        
        internal static string IDS_FRENCH {
            get {
                return ResourceManager.GetString("IDS_FRENCH", resourceCulture);
            }
        }
        
        internal static string IDS_FREQUENCY {
            get {
                return ResourceManager.GetString("IDS_FREQUENCY", resourceCulture);
            }
        }
        
        internal static string IDS_FRQ_TXT {
            get {
                return ResourceManager.GetString("IDS_FRQ_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_FT {
            get {
                return ResourceManager.GetString("IDS_FT", resourceCulture);
            }
        }
        
        internal static string IDS_FT_TXT {
            get {
                return ResourceManager.GetString("IDS_FT_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_FW_TXT {
            get {
                return ResourceManager.GetString("IDS_FW_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_GAIN_LEFT {
            get {
                return ResourceManager.GetString("IDS_GAIN_LEFT", resourceCulture);
            }
        }
        
        internal static string IDS_GAIN_LEFT1 {
            get {
                return ResourceManager.GetString("IDS_GAIN_LEFT1", resourceCulture);
            }
        }
        
        internal static string IDS_GERMAN {
            get {
                return ResourceManager.GetString("IDS_GERMAN", resourceCulture);
            }
        }
        
        internal static string IDS_GETTING_DATA {
            get {
                return ResourceManager.GetString("IDS_GETTING_DATA", resourceCulture);
            }
        }
        
        internal static string IDS_GND_VER_INS {
            get {
                return ResourceManager.GetString("IDS_GND_VER_INS", resourceCulture);
            }
        }
        
        internal static string IDS_GND_VERIFY {
            get {
                return ResourceManager.GetString("IDS_GND_VERIFY", resourceCulture);
            }
        }
        
        internal static string IDS_GOOD_TXT {
            get {
                return ResourceManager.GetString("IDS_GOOD_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_GOOD1 {
            get {
                return ResourceManager.GetString("IDS_GOOD1", resourceCulture);
            }
        }
        
        internal static string IDS_GOOD2 {
            get {
                return ResourceManager.GetString("IDS_GOOD2", resourceCulture);
            }
        }
        
        internal static string IDS_GRAPH_BUTTON {
            get {
                return ResourceManager.GetString("IDS_GRAPH_BUTTON", resourceCulture);
            }
        }
        
        internal static string IDS_GRAPH_FONT {
            get {
                return ResourceManager.GetString("IDS_GRAPH_FONT", resourceCulture);
            }
        }
        
        internal static string IDS_GREEN {
            get {
                return ResourceManager.GetString("IDS_GREEN", resourceCulture);
            }
        }
        
        internal static string IDS_GREEN1 {
            get {
                return ResourceManager.GetString("IDS_GREEN1", resourceCulture);
            }
        }
        
        internal static string IDS_GRND {
            get {
                return ResourceManager.GetString("IDS_GRND", resourceCulture);
            }
        }
        
        internal static string IDS_GROUNDED_CAPACITANCE {
            get {
                return ResourceManager.GetString("IDS_GROUNDED_CAPACITANCE", resourceCulture);
            }
        }
        
        internal static string IDS_GROUNDED_RING {
            get {
                return ResourceManager.GetString("IDS_GROUNDED_RING", resourceCulture);
            }
        }
        
        internal static string IDS_GROUNDED_TIP {
            get {
                return ResourceManager.GetString("IDS_GROUNDED_TIP", resourceCulture);
            }
        }
        
        internal static string IDS_HDR_ACV {
            get {
                return ResourceManager.GetString("IDS_HDR_ACV", resourceCulture);
            }
        }
        
        internal static string IDS_HDR_AUTO {
            get {
                return ResourceManager.GetString("IDS_HDR_AUTO", resourceCulture);
            }
        }
        
        internal static string IDS_HDR_CUR {
            get {
                return ResourceManager.GetString("IDS_HDR_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_HDR_DCV {
            get {
                return ResourceManager.GetString("IDS_HDR_DCV", resourceCulture);
            }
        }
        
        internal static string IDS_HDR_STATUS {
            get {
                return ResourceManager.GetString("IDS_HDR_STATUS", resourceCulture);
            }
        }
        
        internal static string IDS_HDR_STRESS {
            get {
                return ResourceManager.GetString("IDS_HDR_STRESS", resourceCulture);
            }
        }
        
        internal static string IDS_HDR_TEST {
            get {
                return ResourceManager.GetString("IDS_HDR_TEST", resourceCulture);
            }
        }
        
        internal static string IDS_HDR_VAL {
            get {
                return ResourceManager.GetString("IDS_HDR_VAL", resourceCulture);
            }
        }
        
        internal static string IDS_HDR_VOLTS {
            get {
                return ResourceManager.GetString("IDS_HDR_VOLTS", resourceCulture);
            }
        }
        
        internal static string IDS_HERTZ {
            get {
                return ResourceManager.GetString("IDS_HERTZ", resourceCulture);
            }
        }
        
        internal static string IDS_HERTZ_ABBR {
            get {
                return ResourceManager.GetString("IDS_HERTZ_ABBR", resourceCulture);
            }
        }
        
        internal static string IDS_HIGHR_TXT {
            get {
                return ResourceManager.GetString("IDS_HIGHR_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_HIT_MINUS {
            get {
                return ResourceManager.GetString("IDS_HIT_MINUS", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_AT {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_AT", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_CUR {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_LC {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_LC", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_LEN {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_LKG {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_LOSS {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_LOSS", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_NOISE {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_NOISE", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_PI {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_PI", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_RES {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_RES", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_RFL {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_RFL", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_STRESS {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_STRESS", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_TDR {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_TDR", resourceCulture);
            }
        }
        
        internal static string IDS_HLP_HDR_VOLT {
            get {
                return ResourceManager.GetString("IDS_HLP_HDR_VOLT", resourceCulture);
            }
        }
        
        internal static string IDS_HOLD {
            get {
                return ResourceManager.GetString("IDS_HOLD", resourceCulture);
            }
        }
        
        internal static string IDS_IDLE_TIMER {
            get {
                return ResourceManager.GetString("IDS_IDLE_TIMER", resourceCulture);
            }
        }
        
        internal static string IDS_IM_TXT {
            get {
                return ResourceManager.GetString("IDS_IM_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_BLANKING {
            get {
                return ResourceManager.GetString("IDS_IMP_BLANKING", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_COUNT {
            get {
                return ResourceManager.GetString("IDS_IMP_COUNT", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_DURATION {
            get {
                return ResourceManager.GetString("IDS_IMP_DURATION", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_MEAS_FILTER {
            get {
                return ResourceManager.GetString("IDS_IMP_MEAS_FILTER", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_NSE_ABBR {
            get {
                return ResourceManager.GetString("IDS_IMP_NSE_ABBR", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_NSE_SETUP_HDR {
            get {
                return ResourceManager.GetString("IDS_IMP_NSE_SETUP_HDR", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_TERM_MODE {
            get {
                return ResourceManager.GetString("IDS_IMP_TERM_MODE", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_TEST_TIME {
            get {
                return ResourceManager.GetString("IDS_IMP_TEST_TIME", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_THRESH_1 {
            get {
                return ResourceManager.GetString("IDS_IMP_THRESH_1", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_THRESH_2 {
            get {
                return ResourceManager.GetString("IDS_IMP_THRESH_2", resourceCulture);
            }
        }
        
        internal static string IDS_IMP_THRESH_3 {
            get {
                return ResourceManager.GetString("IDS_IMP_THRESH_3", resourceCulture);
            }
        }
        
        internal static string IDS_IMPEDANCE {
            get {
                return ResourceManager.GetString("IDS_IMPEDANCE", resourceCulture);
            }
        }
        
        internal static string IDS_IMPULSES {
            get {
                return ResourceManager.GetString("IDS_IMPULSES", resourceCulture);
            }
        }
        
        internal static string IDS_IMPULSES_ABBR {
            get {
                return ResourceManager.GetString("IDS_IMPULSES_ABBR", resourceCulture);
            }
        }
        
        internal static string IDS_IN_TXT {
            get {
                return ResourceManager.GetString("IDS_IN_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_INDUCTANCE {
            get {
                return ResourceManager.GetString("IDS_INDUCTANCE", resourceCulture);
            }
        }
        
        internal static string IDS_INIT_RFL {
            get {
                return ResourceManager.GetString("IDS_INIT_RFL", resourceCulture);
            }
        }
        
        internal static string IDS_INS_PATH {
            get {
                return ResourceManager.GetString("IDS_INS_PATH", resourceCulture);
            }
        }
        
        internal static string IDS_ITALIAN {
            get {
                return ResourceManager.GetString("IDS_ITALIAN", resourceCulture);
            }
        }
        
        internal static string IDS_LANG {
            get {
                return ResourceManager.GetString("IDS_LANG", resourceCulture);
            }
        }
        
        internal static string IDS_LEAKAGE_RX_RANGE {
            get {
                return ResourceManager.GetString("IDS_LEAKAGE_RX_RANGE", resourceCulture);
            }
        }
        
        internal static string IDS_LEN_MODE {
            get {
                return ResourceManager.GetString("IDS_LEN_MODE", resourceCulture);
            }
        }
        
        internal static string IDS_LEN_UNIT {
            get {
                return ResourceManager.GetString("IDS_LEN_UNIT", resourceCulture);
            }
        }
        
        internal static string IDS_LENGTH {
            get {
                return ResourceManager.GetString("IDS_LENGTH", resourceCulture);
            }
        }
        
        internal static string IDS_LENGTH_CONFIGURATION {
            get {
                return ResourceManager.GetString("IDS_LENGTH_CONFIGURATION", resourceCulture);
            }
        }
        
        internal static string IDS_LESS_CABLE {
            get {
                return ResourceManager.GetString("IDS_LESS_CABLE", resourceCulture);
            }
        }
        
        internal static string IDS_LEVEL {
            get {
                return ResourceManager.GetString("IDS_LEVEL", resourceCulture);
            }
        }
        
        internal static string IDS_LKG {
            get {
                return ResourceManager.GetString("IDS_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_LKG_NORMAL {
            get {
                return ResourceManager.GetString("IDS_LKG_NORMAL", resourceCulture);
            }
        }
        
        internal static string IDS_LOW_BATTERY {
            get {
                return ResourceManager.GetString("IDS_LOW_BATTERY", resourceCulture);
            }
        }
        
        internal static string IDS_MABOT_TXT {
            get {
                return ResourceManager.GetString("IDS_MABOT_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MAGNITUDE {
            get {
                return ResourceManager.GetString("IDS_MAGNITUDE", resourceCulture);
            }
        }
        
        internal static string IDS_MAINMENU {
            get {
                return ResourceManager.GetString("IDS_MAINMENU", resourceCulture);
            }
        }
        
        internal static string IDS_MAINS_FREQ {
            get {
                return ResourceManager.GetString("IDS_MAINS_FREQ", resourceCulture);
            }
        }
        
        internal static string IDS_MARGINAL {
            get {
                return ResourceManager.GetString("IDS_MARGINAL", resourceCulture);
            }
        }
        
        internal static string IDS_MARKER {
            get {
                return ResourceManager.GetString("IDS_MARKER", resourceCulture);
            }
        }
        
        internal static string IDS_MATERIAL {
            get {
                return ResourceManager.GetString("IDS_MATERIAL", resourceCulture);
            }
        }
        
        internal static string IDS_MAX {
            get {
                return ResourceManager.GetString("IDS_MAX", resourceCulture);
            }
        }
        
        internal static string IDS_MCALC_TXT {
            get {
                return ResourceManager.GetString("IDS_MCALC_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MCLID_TXT {
            get {
                return ResourceManager.GetString("IDS_MCLID_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MCONF_TXT {
            get {
                return ResourceManager.GetString("IDS_MCONF_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MDIAL_TXT {
            get {
                return ResourceManager.GetString("IDS_MDIAL_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MEASURING {
            get {
                return ResourceManager.GetString("IDS_MEASURING", resourceCulture);
            }
        }
        
        internal static string IDS_METALLIC {
            get {
                return ResourceManager.GetString("IDS_METALLIC", resourceCulture);
            }
        }
        
        internal static string IDS_METER {
            get {
                return ResourceManager.GetString("IDS_METER", resourceCulture);
            }
        }
        
        internal static string IDS_METER_BUTTON {
            get {
                return ResourceManager.GetString("IDS_METER_BUTTON", resourceCulture);
            }
        }
        
        internal static string IDS_MFAIL_TXT {
            get {
                return ResourceManager.GetString("IDS_MFAIL_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MICROWATT {
            get {
                return ResourceManager.GetString("IDS_MICROWATT", resourceCulture);
            }
        }
        
        internal static string IDS_MILLIWATT {
            get {
                return ResourceManager.GetString("IDS_MILLIWATT", resourceCulture);
            }
        }
        
        internal static string IDS_MIN {
            get {
                return ResourceManager.GetString("IDS_MIN", resourceCulture);
            }
        }
        
        internal static string IDS_MODULATION {
            get {
                return ResourceManager.GetString("IDS_MODULATION", resourceCulture);
            }
        }
        
        internal static string IDS_MORE_BUTTON {
            get {
                return ResourceManager.GetString("IDS_MORE_BUTTON", resourceCulture);
            }
        }
        
        internal static string IDS_MORE_CABLE {
            get {
                return ResourceManager.GetString("IDS_MORE_CABLE", resourceCulture);
            }
        }
        
        internal static string IDS_MPNBK_TXT {
            get {
                return ResourceManager.GetString("IDS_MPNBK_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MRGDT_TXT {
            get {
                return ResourceManager.GetString("IDS_MRGDT_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MRING_TXT {
            get {
                return ResourceManager.GetString("IDS_MRING_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_SEND_TONE {
            get {
                return ResourceManager.GetString("IDS_MSG_SEND_TONE", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_WAITING {
            get {
                return ResourceManager.GetString("IDS_MSG_WAITING", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_WAITING_OFF {
            get {
                return ResourceManager.GetString("IDS_MSG_WAITING_OFF", resourceCulture);
            }
        }
        
        internal static string IDS_MSR_TXT {
            get {
                return ResourceManager.GetString("IDS_MSR_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MT_TXT {
            get {
                return ResourceManager.GetString("IDS_MT_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MTONE_TXT {
            get {
                return ResourceManager.GetString("IDS_MTONE_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_MUTUAL_CAPACITANCE {
            get {
                return ResourceManager.GetString("IDS_MUTUAL_CAPACITANCE", resourceCulture);
            }
        }
        
        internal static string IDS_NAME {
            get {
                return ResourceManager.GetString("IDS_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_NAME_LEN_ERROR {
            get {
                return ResourceManager.GetString("IDS_NAME_LEN_ERROR", resourceCulture);
            }
        }
        
        internal static string IDS_NANOWATT {
            get {
                return ResourceManager.GetString("IDS_NANOWATT", resourceCulture);
            }
        }
        
        internal static string IDS_NB_STRESS {
            get {
                return ResourceManager.GetString("IDS_NB_STRESS", resourceCulture);
            }
        }
        
        internal static string IDS_negVeG_ACV {
            get {
                return ResourceManager.GetString("IDS_negVeG_ACV", resourceCulture);
            }
        }
        
        internal static string IDS_negVeG_CUR {
            get {
                return ResourceManager.GetString("IDS_negVeG_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_negVeG_DCV {
            get {
                return ResourceManager.GetString("IDS_negVeG_DCV", resourceCulture);
            }
        }
        
        internal static string IDS_negVeG_LEN {
            get {
                return ResourceManager.GetString("IDS_negVeG_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_negVeG_LKG {
            get {
                return ResourceManager.GetString("IDS_negVeG_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_negVeG_RES {
            get {
                return ResourceManager.GetString("IDS_negVeG_RES", resourceCulture);
            }
        }
        
        internal static string IDS_negVeG_REV {
            get {
                return ResourceManager.GetString("IDS_negVeG_REV", resourceCulture);
            }
        }
        
        internal static string IDS_NEW {
            get {
                return ResourceManager.GetString("IDS_NEW", resourceCulture);
            }
        }
        
        internal static string IDS_NEXT {
            get {
                return ResourceManager.GetString("IDS_NEXT", resourceCulture);
            }
        }
        
        internal static string IDS_NFARAD {
            get {
                return ResourceManager.GetString("IDS_NFARAD", resourceCulture);
            }
        }
        
        internal static string IDS_NO {
            get {
                return ResourceManager.GetString("IDS_NO", resourceCulture);
            }
        }
        
        internal static string IDS_NO_BLUE_STRAP {
            get {
                return ResourceManager.GetString("IDS_NO_BLUE_STRAP", resourceCulture);
            }
        }
        
        internal static string IDS_NO_HELP {
            get {
                return ResourceManager.GetString("IDS_NO_HELP", resourceCulture);
            }
        }
        
        internal static string IDS_NO_SAVED_DATA {
            get {
                return ResourceManager.GetString("IDS_NO_SAVED_DATA", resourceCulture);
            }
        }
        
        internal static string IDS_NO_STRAP {
            get {
                return ResourceManager.GetString("IDS_NO_STRAP", resourceCulture);
            }
        }
        
        internal static string IDS_NOISE {
            get {
                return ResourceManager.GetString("IDS_NOISE", resourceCulture);
            }
        }
        
        internal static string IDS_NOISE_AVG {
            get {
                return ResourceManager.GetString("IDS_NOISE_AVG", resourceCulture);
            }
        }
        
        internal static string IDS_NOISE_TO_GROUND {
            get {
                return ResourceManager.GetString("IDS_NOISE_TO_GROUND", resourceCulture);
            }
        }
        
        internal static string IDS_NOT_INSTALLED {
            get {
                return ResourceManager.GetString("IDS_NOT_INSTALLED", resourceCulture);
            }
        }
        
        internal static string IDS_NOT_SET {
            get {
                return ResourceManager.GetString("IDS_NOT_SET", resourceCulture);
            }
        }
        
        internal static string IDS_NS_TXT {
            get {
                return ResourceManager.GetString("IDS_NS_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_OFF {
            get {
                return ResourceManager.GetString("IDS_OFF", resourceCulture);
            }
        }
        
        internal static string IDS_ON {
            get {
                return ResourceManager.GetString("IDS_ON", resourceCulture);
            }
        }
        
        internal static string IDS_OPEN {
            get {
                return ResourceManager.GetString("IDS_OPEN", resourceCulture);
            }
        }
        
        internal static string IDS_OPEN_TRACE {
            get {
                return ResourceManager.GetString("IDS_OPEN_TRACE", resourceCulture);
            }
        }
        
        internal static string IDS_OPTICAL_METER {
            get {
                return ResourceManager.GetString("IDS_OPTICAL_METER", resourceCulture);
            }
        }
        
        internal static string IDS_OPTICAL_POWER_METER {
            get {
                return ResourceManager.GetString("IDS_OPTICAL_POWER_METER", resourceCulture);
            }
        }
        
        internal static string IDS_OPTICAL_SOURCE {
            get {
                return ResourceManager.GetString("IDS_OPTICAL_SOURCE", resourceCulture);
            }
        }
        
        internal static string IDS_OPTIONS_BUTTON {
            get {
                return ResourceManager.GetString("IDS_OPTIONS_BUTTON", resourceCulture);
            }
        }
        
        internal static string IDS_OVERWRITE_FILE {
            get {
                return ResourceManager.GetString("IDS_OVERWRITE_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_PAUSE {
            get {
                return ResourceManager.GetString("IDS_PAUSE", resourceCulture);
            }
        }
        
        internal static string IDS_PEAK {
            get {
                return ResourceManager.GetString("IDS_PEAK", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE {
            get {
                return ResourceManager.GetString("IDS_PHASE", resourceCulture);
            }
        }
        
        internal static string IDS_PHONE {
            get {
                return ResourceManager.GetString("IDS_PHONE", resourceCulture);
            }
        }
        
        internal static string IDS_PHONEBOOK {
            get {
                return ResourceManager.GetString("IDS_PHONEBOOK", resourceCulture);
            }
        }
        
        internal static string IDS_PI {
            get {
                return ResourceManager.GetString("IDS_PI", resourceCulture);
            }
        }
        
        internal static string IDS_PI_AVG {
            get {
                return ResourceManager.GetString("IDS_PI_AVG", resourceCulture);
            }
        }
        
        internal static string IDS_PI_HDR {
            get {
                return ResourceManager.GetString("IDS_PI_HDR", resourceCulture);
            }
        }
        
        internal static string IDS_PI_TXT {
            get {
                return ResourceManager.GetString("IDS_PI_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_PIC_VER {
            get {
                return ResourceManager.GetString("IDS_PIC_VER", resourceCulture);
            }
        }
        
        internal static string IDS_PL_TXT {
            get {
                return ResourceManager.GetString("IDS_PL_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_POWER_LEVEL {
            get {
                return ResourceManager.GetString("IDS_POWER_LEVEL", resourceCulture);
            }
        }
        
        internal static string IDS_POWER_OFF {
            get {
                return ResourceManager.GetString("IDS_POWER_OFF", resourceCulture);
            }
        }
        
        internal static string IDS_POWER_RANGE {
            get {
                return ResourceManager.GetString("IDS_POWER_RANGE", resourceCulture);
            }
        }
        
        internal static string IDS_PREV_MENU {
            get {
                return ResourceManager.GetString("IDS_PREV_MENU", resourceCulture);
            }
        }
        
        internal static string IDS_PREVIOUS {
            get {
                return ResourceManager.GetString("IDS_PREVIOUS", resourceCulture);
            }
        }
        
        internal static string IDS_PRI_INFL {
            get {
                return ResourceManager.GetString("IDS_PRI_INFL", resourceCulture);
            }
        }
        
        internal static string IDS_PT_TXT {
            get {
                return ResourceManager.GetString("IDS_PT_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_PULSE {
            get {
                return ResourceManager.GetString("IDS_PULSE", resourceCulture);
            }
        }
        
        internal static string IDS_R_FAULT {
            get {
                return ResourceManager.GetString("IDS_R_FAULT", resourceCulture);
            }
        }
        
        internal static string IDS_RD_CALC {
            get {
                return ResourceManager.GetString("IDS_RD_CALC", resourceCulture);
            }
        }
        
        internal static string IDS_RECALL {
            get {
                return ResourceManager.GetString("IDS_RECALL", resourceCulture);
            }
        }
        
        internal static string IDS_RED {
            get {
                return ResourceManager.GetString("IDS_RED", resourceCulture);
            }
        }
        
        internal static string IDS_RED1 {
            get {
                return ResourceManager.GetString("IDS_RED1", resourceCulture);
            }
        }
        
        internal static string IDS_REF {
            get {
                return ResourceManager.GetString("IDS_REF", resourceCulture);
            }
        }
        
        internal static string IDS_REF2 {
            get {
                return ResourceManager.GetString("IDS_REF2", resourceCulture);
            }
        }
        
        internal static string IDS_REFERENCE {
            get {
                return ResourceManager.GetString("IDS_REFERENCE", resourceCulture);
            }
        }
        
        internal static string IDS_RES {
            get {
                return ResourceManager.GetString("IDS_RES", resourceCulture);
            }
        }
        
        internal static string IDS_RES_FAULT {
            get {
                return ResourceManager.GetString("IDS_RES_FAULT", resourceCulture);
            }
        }
        
        internal static string IDS_RES_RANGE_RX1 {
            get {
                return ResourceManager.GetString("IDS_RES_RANGE_RX1", resourceCulture);
            }
        }
        
        internal static string IDS_RES_RANGE_RX100K {
            get {
                return ResourceManager.GetString("IDS_RES_RANGE_RX100K", resourceCulture);
            }
        }
        
        internal static string IDS_RES_RANGE_RX10K {
            get {
                return ResourceManager.GetString("IDS_RES_RANGE_RX10K", resourceCulture);
            }
        }
        
        internal static string IDS_RES_RANGE_RX1K {
            get {
                return ResourceManager.GetString("IDS_RES_RANGE_RX1K", resourceCulture);
            }
        }
        
        internal static string IDS_RES_REV {
            get {
                return ResourceManager.GetString("IDS_RES_REV", resourceCulture);
            }
        }
        
        internal static string IDS_RESET_POPUP_ASK {
            get {
                return ResourceManager.GetString("IDS_RESET_POPUP_ASK", resourceCulture);
            }
        }
        
        internal static string IDS_RESET_POPUPS {
            get {
                return ResourceManager.GetString("IDS_RESET_POPUPS", resourceCulture);
            }
        }
        
        internal static string IDS_RESET_POPUPS_SELECT {
            get {
                return ResourceManager.GetString("IDS_RESET_POPUPS_SELECT", resourceCulture);
            }
        }
        
        internal static string IDS_RESET_REQD_HDR {
            get {
                return ResourceManager.GetString("IDS_RESET_REQD_HDR", resourceCulture);
            }
        }
        
        internal static string IDS_RESET_REQD_TXT {
            get {
                return ResourceManager.GetString("IDS_RESET_REQD_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_RESISTANCE {
            get {
                return ResourceManager.GetString("IDS_RESISTANCE", resourceCulture);
            }
        }
        
        internal static string IDS_RESISTIVITY {
            get {
                return ResourceManager.GetString("IDS_RESISTIVITY", resourceCulture);
            }
        }
        
        internal static string IDS_REST_TXT {
            get {
                return ResourceManager.GetString("IDS_REST_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_RETEST {
            get {
                return ResourceManager.GetString("IDS_RETEST", resourceCulture);
            }
        }
        
        internal static string IDS_REVERSED_TXT {
            get {
                return ResourceManager.GetString("IDS_REVERSED_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_RFL {
            get {
                return ResourceManager.GetString("IDS_RFL", resourceCulture);
            }
        }
        
        internal static string IDS_RFL_BFAULT {
            get {
                return ResourceManager.GetString("IDS_RFL_BFAULT", resourceCulture);
            }
        }
        
        internal static string IDS_RFL_CABLE_SETUP {
            get {
                return ResourceManager.GetString("IDS_RFL_CABLE_SETUP", resourceCulture);
            }
        }
        
        internal static string IDS_RFL_FAR_END {
            get {
                return ResourceManager.GetString("IDS_RFL_FAR_END", resourceCulture);
            }
        }
        
        internal static string IDS_RFL_OPTIONAL {
            get {
                return ResourceManager.GetString("IDS_RFL_OPTIONAL", resourceCulture);
            }
        }
        
        internal static string IDS_RFL_SETUP {
            get {
                return ResourceManager.GetString("IDS_RFL_SETUP", resourceCulture);
            }
        }
        
        internal static string IDS_RFL_STRAP {
            get {
                return ResourceManager.GetString("IDS_RFL_STRAP", resourceCulture);
            }
        }
        
        internal static string IDS_RFL_UNIT_FT {
            get {
                return ResourceManager.GetString("IDS_RFL_UNIT_FT", resourceCulture);
            }
        }
        
        internal static string IDS_RFL_UNIT_MT {
            get {
                return ResourceManager.GetString("IDS_RFL_UNIT_MT", resourceCulture);
            }
        }
        
        internal static string IDS_RFL_UNIT_O {
            get {
                return ResourceManager.GetString("IDS_RFL_UNIT_O", resourceCulture);
            }
        }
        
        internal static string IDS_RG {
            get {
                return ResourceManager.GetString("IDS_RG", resourceCulture);
            }
        }
        
        internal static string IDS_RG_ACV {
            get {
                return ResourceManager.GetString("IDS_RG_ACV", resourceCulture);
            }
        }
        
        internal static string IDS_RG_CUR {
            get {
                return ResourceManager.GetString("IDS_RG_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_RG_DCV {
            get {
                return ResourceManager.GetString("IDS_RG_DCV", resourceCulture);
            }
        }
        
        internal static string IDS_RG_LEN {
            get {
                return ResourceManager.GetString("IDS_RG_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_RG_LKG {
            get {
                return ResourceManager.GetString("IDS_RG_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_RG_RES {
            get {
                return ResourceManager.GetString("IDS_RG_RES", resourceCulture);
            }
        }
        
        internal static string IDS_RG_REV {
            get {
                return ResourceManager.GetString("IDS_RG_REV", resourceCulture);
            }
        }
        
        internal static string IDS_RING {
            get {
                return ResourceManager.GetString("IDS_RING", resourceCulture);
            }
        }
        
        internal static string IDS_RUSSIAN {
            get {
                return ResourceManager.GetString("IDS_RUSSIAN", resourceCulture);
            }
        }
        
        internal static string IDS_RX_SCALE_AUTO {
            get {
                return ResourceManager.GetString("IDS_RX_SCALE_AUTO", resourceCulture);
            }
        }
        
        internal static string IDS_RX_SCALE_RX1 {
            get {
                return ResourceManager.GetString("IDS_RX_SCALE_RX1", resourceCulture);
            }
        }
        
        internal static string IDS_RX_SCALE_RX100K {
            get {
                return ResourceManager.GetString("IDS_RX_SCALE_RX100K", resourceCulture);
            }
        }
        
        internal static string IDS_RX_SCALE_RX10K {
            get {
                return ResourceManager.GetString("IDS_RX_SCALE_RX10K", resourceCulture);
            }
        }
        
        internal static string IDS_RX_SCALE_RX1K {
            get {
                return ResourceManager.GetString("IDS_RX_SCALE_RX1K", resourceCulture);
            }
        }
        
        internal static string IDS_SAVE {
            get {
                return ResourceManager.GetString("IDS_SAVE", resourceCulture);
            }
        }
        
        internal static string IDS_SAVE_CHANGES {
            get {
                return ResourceManager.GetString("IDS_SAVE_CHANGES", resourceCulture);
            }
        }
        
        internal static string IDS_SAVED_DATA {
            get {
                return ResourceManager.GetString("IDS_SAVED_DATA", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_ACVOLTS {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_ACVOLTS", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_CAPBAL {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_CAPBAL", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_CURRENT {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_CURRENT", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_DCVOLTS {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_DCVOLTS", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_HAZARD {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_HAZARD", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_IMP_BLANKTIME {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_IMP_BLANKTIME", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_IMP_FILTER {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_IMP_FILTER", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_IMP_TERMMODE {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_IMP_TERMMODE", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_IMP_TIME {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_IMP_TIME", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_LONGBAL {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_LONGBAL", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_LOSS {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_LOSS", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_NOISE {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_NOISE", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_PASS {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_PASS", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_PI {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_PI", resourceCulture);
            }
        }
        
        internal static string IDS_SCRIPT_STRESS {
            get {
                return ResourceManager.GetString("IDS_SCRIPT_STRESS", resourceCulture);
            }
        }
        
        internal static string IDS_SECONDS {
            get {
                return ResourceManager.GetString("IDS_SECONDS", resourceCulture);
            }
        }
        
        internal static string IDS_SECONDS_ABBR {
            get {
                return ResourceManager.GetString("IDS_SECONDS_ABBR", resourceCulture);
            }
        }
        
        internal static string IDS_SECTION {
            get {
                return ResourceManager.GetString("IDS_SECTION", resourceCulture);
            }
        }
        
        internal static string IDS_SEL_CONFIG {
            get {
                return ResourceManager.GetString("IDS_SEL_CONFIG", resourceCulture);
            }
        }
        
        internal static string IDS_SELECT {
            get {
                return ResourceManager.GetString("IDS_SELECT", resourceCulture);
            }
        }
        
        internal static string IDS_SELECTED_UNIT {
            get {
                return ResourceManager.GetString("IDS_SELECTED_UNIT", resourceCulture);
            }
        }
        
        internal static string IDS_SET_REF {
            get {
                return ResourceManager.GetString("IDS_SET_REF", resourceCulture);
            }
        }
        
        internal static string IDS_SETAS_CUSTOM {
            get {
                return ResourceManager.GetString("IDS_SETAS_CUSTOM", resourceCulture);
            }
        }
        
        internal static string IDS_SETUP {
            get {
                return ResourceManager.GetString("IDS_SETUP", resourceCulture);
            }
        }
        
        internal static string IDS_SHUTDOWN {
            get {
                return ResourceManager.GetString("IDS_SHUTDOWN", resourceCulture);
            }
        }
        
        internal static string IDS_SIMPLEX {
            get {
                return ResourceManager.GetString("IDS_SIMPLEX", resourceCulture);
            }
        }
        
        internal static string IDS_SINGLE_PAIR {
            get {
                return ResourceManager.GetString("IDS_SINGLE_PAIR", resourceCulture);
            }
        }
        
        internal static string IDS_SIXTY_Hz {
            get {
                return ResourceManager.GetString("IDS_SIXTY_Hz", resourceCulture);
            }
        }
        
        internal static string IDS_SLEEP_KEY {
            get {
                return ResourceManager.GetString("IDS_SLEEP_KEY", resourceCulture);
            }
        }
        
        internal static string IDS_SN_TXT {
            get {
                return ResourceManager.GetString("IDS_SN_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_SPANISH {
            get {
                return ResourceManager.GetString("IDS_SPANISH", resourceCulture);
            }
        }
        
        internal static string IDS_SPC_TXT {
            get {
                return ResourceManager.GetString("IDS_SPC_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_SPKR_TXT {
            get {
                return ResourceManager.GetString("IDS_SPKR_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_START {
            get {
                return ResourceManager.GetString("IDS_START", resourceCulture);
            }
        }
        
        internal static string IDS_STEP {
            get {
                return ResourceManager.GetString("IDS_STEP", resourceCulture);
            }
        }
        
        internal static string IDS_STOP {
            get {
                return ResourceManager.GetString("IDS_STOP", resourceCulture);
            }
        }
        
        internal static string IDS_STORE {
            get {
                return ResourceManager.GetString("IDS_STORE", resourceCulture);
            }
        }
        
        internal static string IDS_STRESS_AVG {
            get {
                return ResourceManager.GetString("IDS_STRESS_AVG", resourceCulture);
            }
        }
        
        internal static string IDS_SUSPENDING {
            get {
                return ResourceManager.GetString("IDS_SUSPENDING", resourceCulture);
            }
        }
        
        internal static string IDS_SVOL_TXT {
            get {
                return ResourceManager.GetString("IDS_SVOL_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_SW_TXT {
            get {
                return ResourceManager.GetString("IDS_SW_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_SWITCH_TO {
            get {
                return ResourceManager.GetString("IDS_SWITCH_TO", resourceCulture);
            }
        }
        
        internal static string IDS_SYS_SETTING {
            get {
                return ResourceManager.GetString("IDS_SYS_SETTING", resourceCulture);
            }
        }
        
        internal static string IDS_TDR {
            get {
                return ResourceManager.GetString("IDS_TDR", resourceCulture);
            }
        }
        
        internal static string IDS_TDR_TEST_TYPE_1 {
            get {
                return ResourceManager.GetString("IDS_TDR_TEST_TYPE_1", resourceCulture);
            }
        }
        
        internal static string IDS_TDR_TEST_TYPE_2 {
            get {
                return ResourceManager.GetString("IDS_TDR_TEST_TYPE_2", resourceCulture);
            }
        }
        
        internal static string IDS_TDR_TEST_TYPE_3 {
            get {
                return ResourceManager.GetString("IDS_TDR_TEST_TYPE_3", resourceCulture);
            }
        }
        
        internal static string IDS_TDR_TEST_TYPE_4 {
            get {
                return ResourceManager.GetString("IDS_TDR_TEST_TYPE_4", resourceCulture);
            }
        }
        
        internal static string IDS_TDR_TEST_TYPE_5 {
            get {
                return ResourceManager.GetString("IDS_TDR_TEST_TYPE_5", resourceCulture);
            }
        }
        
        internal static string IDS_TDR_TEST_TYPE_6 {
            get {
                return ResourceManager.GetString("IDS_TDR_TEST_TYPE_6", resourceCulture);
            }
        }
        
        internal static string IDS_TELCO_TYPE {
            get {
                return ResourceManager.GetString("IDS_TELCO_TYPE", resourceCulture);
            }
        }
        
        internal static string IDS_TEMPERATURE {
            get {
                return ResourceManager.GetString("IDS_TEMPERATURE", resourceCulture);
            }
        }
        
        internal static string IDS_TEST_NOT_STARTED {
            get {
                return ResourceManager.GetString("IDS_TEST_NOT_STARTED", resourceCulture);
            }
        }
        
        internal static string IDS_TEST_PAIR {
            get {
                return ResourceManager.GetString("IDS_TEST_PAIR", resourceCulture);
            }
        }
        
        internal static string IDS_TEST_SETTING {
            get {
                return ResourceManager.GetString("IDS_TEST_SETTING", resourceCulture);
            }
        }
        
        internal static string IDS_TEST_TYPE {
            get {
                return ResourceManager.GetString("IDS_TEST_TYPE", resourceCulture);
            }
        }
        
        internal static string IDS_TESTING_TXT {
            get {
                return ResourceManager.GetString("IDS_TESTING_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_TG {
            get {
                return ResourceManager.GetString("IDS_TG", resourceCulture);
            }
        }
        
        internal static string IDS_TG_ACV {
            get {
                return ResourceManager.GetString("IDS_TG_ACV", resourceCulture);
            }
        }
        
        internal static string IDS_TG_CUR {
            get {
                return ResourceManager.GetString("IDS_TG_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_TG_DCV {
            get {
                return ResourceManager.GetString("IDS_TG_DCV", resourceCulture);
            }
        }
        
        internal static string IDS_TG_LEN {
            get {
                return ResourceManager.GetString("IDS_TG_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_TG_LKG {
            get {
                return ResourceManager.GetString("IDS_TG_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_TG_RES {
            get {
                return ResourceManager.GetString("IDS_TG_RES", resourceCulture);
            }
        }
        
        internal static string IDS_TG_REV {
            get {
                return ResourceManager.GetString("IDS_TG_REV", resourceCulture);
            }
        }
        
        internal static string IDS_THRES_TXT {
            get {
                return ResourceManager.GetString("IDS_THRES_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_TIME_TXT {
            get {
                return ResourceManager.GetString("IDS_TIME_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_TIMEZONE {
            get {
                return ResourceManager.GetString("IDS_TIMEZONE", resourceCulture);
            }
        }
        
        internal static string IDS_TIP {
            get {
                return ResourceManager.GetString("IDS_TIP", resourceCulture);
            }
        }
        
        internal static string IDS_TMP_UNIT {
            get {
                return ResourceManager.GetString("IDS_TMP_UNIT", resourceCulture);
            }
        }
        
        internal static string IDS_TONE_LEVEL {
            get {
                return ResourceManager.GetString("IDS_TONE_LEVEL", resourceCulture);
            }
        }
        
        internal static string IDS_TONE_MOD_ON {
            get {
                return ResourceManager.GetString("IDS_TONE_MOD_ON", resourceCulture);
            }
        }
        
        internal static string IDS_TONE_TYPE {
            get {
                return ResourceManager.GetString("IDS_TONE_TYPE", resourceCulture);
            }
        }
        
        internal static string IDS_TONES {
            get {
                return ResourceManager.GetString("IDS_TONES", resourceCulture);
            }
        }
        
        internal static string IDS_TONETYPE_GR {
            get {
                return ResourceManager.GetString("IDS_TONETYPE_GR", resourceCulture);
            }
        }
        
        internal static string IDS_TONETYPE_GT {
            get {
                return ResourceManager.GetString("IDS_TONETYPE_GT", resourceCulture);
            }
        }
        
        internal static string IDS_TONETYPE_LREF {
            get {
                return ResourceManager.GetString("IDS_TONETYPE_LREF", resourceCulture);
            }
        }
        
        internal static string IDS_TONETYPE_METALLIC {
            get {
                return ResourceManager.GetString("IDS_TONETYPE_METALLIC", resourceCulture);
            }
        }
        
        internal static string IDS_TONETYPE_SIMPLEX {
            get {
                return ResourceManager.GetString("IDS_TONETYPE_SIMPLEX", resourceCulture);
            }
        }
        
        internal static string IDS_TR {
            get {
                return ResourceManager.GetString("IDS_TR", resourceCulture);
            }
        }
        
        internal static string IDS_TR_ACV {
            get {
                return ResourceManager.GetString("IDS_TR_ACV", resourceCulture);
            }
        }
        
        internal static string IDS_TR_CUR {
            get {
                return ResourceManager.GetString("IDS_TR_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_TR_DCV {
            get {
                return ResourceManager.GetString("IDS_TR_DCV", resourceCulture);
            }
        }
        
        internal static string IDS_TR_LEN {
            get {
                return ResourceManager.GetString("IDS_TR_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_TR_LKG {
            get {
                return ResourceManager.GetString("IDS_TR_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_TR_RES {
            get {
                return ResourceManager.GetString("IDS_TR_RES", resourceCulture);
            }
        }
        
        internal static string IDS_TR_REV {
            get {
                return ResourceManager.GetString("IDS_TR_REV", resourceCulture);
            }
        }
        
        internal static string IDS_TT_TXT {
            get {
                return ResourceManager.GetString("IDS_TT_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_UNAVAILABLE {
            get {
                return ResourceManager.GetString("IDS_UNAVAILABLE", resourceCulture);
            }
        }
        
        internal static string IDS_UNIT {
            get {
                return ResourceManager.GetString("IDS_UNIT", resourceCulture);
            }
        }
        
        internal static string IDS_UNIT_FT {
            get {
                return ResourceManager.GetString("IDS_UNIT_FT", resourceCulture);
            }
        }
        
        internal static string IDS_UNIT_KFT {
            get {
                return ResourceManager.GetString("IDS_UNIT_KFT", resourceCulture);
            }
        }
        
        internal static string IDS_UNIT_KM {
            get {
                return ResourceManager.GetString("IDS_UNIT_KM", resourceCulture);
            }
        }
        
        internal static string IDS_UNIT_METER {
            get {
                return ResourceManager.GetString("IDS_UNIT_METER", resourceCulture);
            }
        }
        
        internal static string IDS_UNIT_NM {
            get {
                return ResourceManager.GetString("IDS_UNIT_NM", resourceCulture);
            }
        }
        
        internal static string IDS_UNITS {
            get {
                return ResourceManager.GetString("IDS_UNITS", resourceCulture);
            }
        }
        
        internal static string IDS_USB_DETECT {
            get {
                return ResourceManager.GetString("IDS_USB_DETECT", resourceCulture);
            }
        }
        
        internal static string IDS_USE_ARROWS {
            get {
                return ResourceManager.GetString("IDS_USE_ARROWS", resourceCulture);
            }
        }
        
        internal static string IDS_USERLIST {
            get {
                return ResourceManager.GetString("IDS_USERLIST", resourceCulture);
            }
        }
        
        internal static string IDS_Ve_ACV {
            get {
                return ResourceManager.GetString("IDS_Ve_ACV", resourceCulture);
            }
        }
        
        internal static string IDS_Ve_CUR {
            get {
                return ResourceManager.GetString("IDS_Ve_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_Ve_DCV {
            get {
                return ResourceManager.GetString("IDS_Ve_DCV", resourceCulture);
            }
        }
        
        internal static string IDS_Ve_LEN {
            get {
                return ResourceManager.GetString("IDS_Ve_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_Ve_LKG {
            get {
                return ResourceManager.GetString("IDS_Ve_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_Ve_RES {
            get {
                return ResourceManager.GetString("IDS_Ve_RES", resourceCulture);
            }
        }
        
        internal static string IDS_Ve_REV {
            get {
                return ResourceManager.GetString("IDS_Ve_REV", resourceCulture);
            }
        }
        
        internal static string IDS_VeG_ACV {
            get {
                return ResourceManager.GetString("IDS_VeG_ACV", resourceCulture);
            }
        }
        
        internal static string IDS_VeG_CUR {
            get {
                return ResourceManager.GetString("IDS_VeG_CUR", resourceCulture);
            }
        }
        
        internal static string IDS_VeG_DCV {
            get {
                return ResourceManager.GetString("IDS_VeG_DCV", resourceCulture);
            }
        }
        
        internal static string IDS_VeG_LEN {
            get {
                return ResourceManager.GetString("IDS_VeG_LEN", resourceCulture);
            }
        }
        
        internal static string IDS_VeG_LKG {
            get {
                return ResourceManager.GetString("IDS_VeG_LKG", resourceCulture);
            }
        }
        
        internal static string IDS_VeG_RES {
            get {
                return ResourceManager.GetString("IDS_VeG_RES", resourceCulture);
            }
        }
        
        internal static string IDS_VeG_REV {
            get {
                return ResourceManager.GetString("IDS_VeG_REV", resourceCulture);
            }
        }
        
        internal static string IDS_VERIFIED_BAD {
            get {
                return ResourceManager.GetString("IDS_VERIFIED_BAD", resourceCulture);
            }
        }
        
        internal static string IDS_VERIFIED_GOOD {
            get {
                return ResourceManager.GetString("IDS_VERIFIED_GOOD", resourceCulture);
            }
        }
        
        internal static string IDS_VERIFIED_INVALID {
            get {
                return ResourceManager.GetString("IDS_VERIFIED_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_VOICEBAND_NOISE {
            get {
                return ResourceManager.GetString("IDS_VOICEBAND_NOISE", resourceCulture);
            }
        }
        
        internal static string IDS_VOICEBAND_PI {
            get {
                return ResourceManager.GetString("IDS_VOICEBAND_PI", resourceCulture);
            }
        }
        
        internal static string IDS_VOICEBAND_STRESS {
            get {
                return ResourceManager.GetString("IDS_VOICEBAND_STRESS", resourceCulture);
            }
        }
        
        internal static string IDS_VOLT_ON_LINE {
            get {
                return ResourceManager.GetString("IDS_VOLT_ON_LINE", resourceCulture);
            }
        }
        
        internal static string IDS_VOLT_RANGE_100 {
            get {
                return ResourceManager.GetString("IDS_VOLT_RANGE_100", resourceCulture);
            }
        }
        
        internal static string IDS_VOLT_RANGE_200 {
            get {
                return ResourceManager.GetString("IDS_VOLT_RANGE_200", resourceCulture);
            }
        }
        
        internal static string IDS_VOLT_RANGE_300 {
            get {
                return ResourceManager.GetString("IDS_VOLT_RANGE_300", resourceCulture);
            }
        }
        
        internal static string IDS_VOLTS_DETECTED {
            get {
                return ResourceManager.GetString("IDS_VOLTS_DETECTED", resourceCulture);
            }
        }
        
        internal static string IDS_VOLTS_TXT {
            get {
                return ResourceManager.GetString("IDS_VOLTS_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_VON_LINE {
            get {
                return ResourceManager.GetString("IDS_VON_LINE", resourceCulture);
            }
        }
        
        internal static string IDS_VP {
            get {
                return ResourceManager.GetString("IDS_VP", resourceCulture);
            }
        }
        
        internal static string IDS_WAKEUP {
            get {
                return ResourceManager.GetString("IDS_WAKEUP", resourceCulture);
            }
        }
        
        internal static string IDS_WAVELENGTH {
            get {
                return ResourceManager.GetString("IDS_WAVELENGTH", resourceCulture);
            }
        }
        
        internal static string IDS_WBNOISE_SETUP {
            get {
                return ResourceManager.GetString("IDS_WBNOISE_SETUP", resourceCulture);
            }
        }
        
        internal static string IDS_WG_TXT {
            get {
                return ResourceManager.GetString("IDS_WG_TXT", resourceCulture);
            }
        }
        
        internal static string IDS_WIDEBAND_BUTTON {
            get {
                return ResourceManager.GetString("IDS_WIDEBAND_BUTTON", resourceCulture);
            }
        }
        
        internal static string IDS_WITHHELD {
            get {
                return ResourceManager.GetString("IDS_WITHHELD", resourceCulture);
            }
        }
        
        internal static string IDS_Y {
            get {
                return ResourceManager.GetString("IDS_Y", resourceCulture);
            }
        }
        
        internal static string IDS_YES {
            get {
                return ResourceManager.GetString("IDS_YES", resourceCulture);
            }
        }
        
        internal static string IDS_ZOOM_BUTTON {
            get {
                return ResourceManager.GetString("IDS_ZOOM_BUTTON", resourceCulture);
            }
        }
        
        internal static string IDS_ZOOM_IN_BUTTON {
            get {
                return ResourceManager.GetString("IDS_ZOOM_IN_BUTTON", resourceCulture);
            }
        }
        
        internal static string IDS_ZOOM_OUT_BUTTON {
            get {
                return ResourceManager.GetString("IDS_ZOOM_OUT_BUTTON", resourceCulture);
            }
        }
    }
}
