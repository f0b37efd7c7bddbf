/*
 * Shows one of three cable tables (factory, user or custom) in a grid hosted inside another
 * control, lets the user copy selected rows from one table into another, and lets them edit the
 * custom table directly. LoadCableList picks the table from the file name it gets, or takes a byte
 * buffer as a device list. ConfigureForm then points rcdCurrentList at that record and sets which
 * buttons and grid edits are allowed, and RefreshCableList rebuilds the grid rows from the record.
 * Edits made in the custom grid reach rcdCustomList only when UpdateCustomListRcd copies them
 * back, which happens on every table switch and before the custom save prompt. Dirty flags on the
 * user and custom records decide when the save prompts appear, and cableListPath gives the folder
 * those saves go to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace FentaTra
{
    public partial class frmTV220CableList : Form
    {
        /// <summary>
        /// LoadCableList matches these names as substrings of the path it is given. The copy
        /// buttons and save prompts repeat the same text as literals, so renaming a file means
        /// changing both places.
        /// </summary>
        private const string CUSTOM_CABLE_NAME = "CustomCables.lst";
        private const string USER_CABLE_NAME = "UserCables.lst";
        private const string FACTORY_CABLE_NAME = "FactoryCables.lst";

        /// <summary>
        /// The three records live as long as the form. rcdCurrentList is only a reference to
        /// whichever one is shown, so checks such as rcdCurrentList == rcdFactoryList compare
        /// identity, not contents.
        /// </summary>
        private TV220CableRecord rcdFactoryList;
        private TV220CableRecord rcdUserList;
        private TV220CableRecord rcdCustomList;
        private TV220CableRecord rcdCurrentList;
        /// <summary>
        /// cableListName is the full path SaveCableList writes to. cableListPath is set only by
        /// user or custom loads and cleared by the byte overload, so after a factory load it still
        /// holds the folder of the last user or custom file.
        /// </summary>
        private string cableListName, cableListPath;
        /// <summary>
        /// True only after the byte-buffer overload; ConfigureForm reads it to turn off factory
        /// loading and row deletion for the user table.
        /// </summary>
        private bool deviceList;
        /// <summary>
        /// Set to true between CellBeginEdit and CellEndEdit. CellValidating checks values only
        /// while it is true, so moving across cells without typing triggers no warning.
        /// </summary>
        private bool editMode;
        /// <summary>
        /// Each of the three buttons sets this to true and nothing in this class clears it; reading
        /// and resetting it is left to the owner through the property.
        /// </summary>
        private bool updateSelection;  // if the user press button to update list

        /// <summary>
        /// Null when the last LoadCableList call got a name that matched none of the three files.
        /// </summary>
        public TV220CableRecord RcdCurrentList
        {
            get { return rcdCurrentList; }
        }

        public bool DeviceList
        {
            get { return deviceList; }
            set { deviceList = value; }
        }

        public bool EditMode
        {
            get { return editMode; }
            set { editMode = value; }
        }

        public bool UpdateSelection
        {
            get { return updateSelection; }
            set { updateSelection = value; }
        }

        /// <summary>
        /// Covers only the user and custom records, since the factory table is never saved from
        /// here. An edit started in the custom grid counts as soon as it begins, even before
        /// UpdateCustomListRcd copies it into the record.
        /// </summary>
        public bool RecordDirty
        {
            get { return (rcdCustomList.RecordDirty || rcdUserList.RecordDirty); }
        }

        
        /**************************************************
         * Function:    frmTV220CableList
         * Description: This is a constructor function.
         *****************************************************/
        public frmTV220CableList()
        {
            // TopLevel must be false before the form is added to a parent control's Controls
            // collection; Dock Fill then sizes it to that parent.
            InitializeComponent();
            TopLevel = false;
            this.Dock = DockStyle.Fill;


            // initialize the records
            rcdFactoryList = new TV220CableRecord();
            // The records start empty and marked clean, so no save prompt appears until something
            // changes.
            rcdUserList = new TV220CableRecord();
            rcdCustomList = new TV220CableRecord();
            rcdCurrentList = null;
            rcdCustomList.RecordDirty = false;
            rcdUserList.RecordDirty = false;

            // add the cable type column to the datagridview
            AddColumnCableType();
        }

//***********************************************************************************
// These functions manage the dgvCableList grid container
//***********************************************************************************
        /**************************************************
         * Function:    LoadCableList
         * Description: load the file, and update the grid
         *****************************************************/
        public void LoadCableList(string fileName)
        {
            // The name is checked in order (factory, user, custom), so a path containing more than
            // one of the names takes the first match. DeviceList is reset before ConfigureForm so
            // the buttons are enabled as they should be for a file-based list.
            cableListName = fileName;
            DeviceList = false;

            // check the file name and configure the factory list/custom list/user list
            if (cableListName.Contains(FACTORY_CABLE_NAME))
            {
                // The factory branch leaves cableListPath alone, so the user and custom save paths
                // keep pointing to their earlier folder.
                ConfigureForm(rcdFactoryList);
            }
            else if (cableListName.Contains(USER_CABLE_NAME))
            {
                // The folder is kept so that the copy buttons and save prompts can build the
                // sibling file names, for example folder plus "\\UserCables.lst".
                cableListPath = System.IO.Path.GetDirectoryName(cableListName);
                ConfigureForm(rcdUserList);
            }
            else if (cableListName.Contains(CUSTOM_CABLE_NAME))
            {
                cableListPath = System.IO.Path.GetDirectoryName(cableListName);
                ConfigureForm(rcdCustomList);
            }
            else
            {
                // Unknown names skip ConfigureForm, so the grid and buttons keep their old state
                // while rcdCurrentList becomes null.
                rcdCurrentList = null;
            }

            if (rcdCurrentList != null)
            {
                // The record is emptied first. When LoadCableRecord returns false for the factory
                // file, the built-in table is added to this empty record and written to the same
                // path, so the next load reads it from disk. A user or custom file that fails to
                // load is not re-created.
                rcdCurrentList.CableList.Clear();
                // load record
                if (!rcdCurrentList.LoadCableRecord(fileName))
                {
                    // if not found, re-create it if it is factory list
                    if (rcdCurrentList == rcdFactoryList)
                    {
                        CreateFactoryList();
                        rcdCurrentList.SaveCableRecord(cableListName);
                    }
                }
                // Runs whether or not the load succeeded, so the grid always matches the record.
                RefreshCableList();
            }
        }

        /// <summary>
        /// Treats the buffer as the user table in device mode. ConfigureForm always sets
        /// rcdCurrentList to rcdUserList here, so the null check passes.
        /// </summary>
        public void LoadCableList(ref byte[] data)
        {
            // Both path parts are cleared because the data did not come from a file.
            cableListPath = "";
            cableListName = "";
            DeviceList = true;
            ConfigureForm(rcdUserList);
            if (rcdCurrentList != null)
            {
                rcdCurrentList.CableList.Clear();
                // load record
                rcdCurrentList.LoadCableRecord(ref data);
                RefreshCableList();
            }

        }

        public void LoadFactoryCableList()
        {
            // The file name built here contains FACTORY_CABLE_NAME, so LoadCableList takes its
            // factory branch.
            string tvDirPath = Utility.GetTV220RootDir();
            tvDirPath += "\\" + "Config" + "\\" + "FactoryCables.lst";
            LoadCableList(tvDirPath);
        }

        public void SaveCableList()
        {
            // The factory table is never written from here. For the custom table, grid edits reach
            // the file only if UpdateCustomListRcd has already copied them into the record, for
            // example through a table switch or CableListChanged.
            if (rcdCurrentList != rcdFactoryList)
            {
                rcdCurrentList.SaveCableRecord(cableListName);
                rcdCurrentList.RecordDirty = false;
            }
        }

        public void CreateFactoryList()
        {
            // Appends the built-in entries, each with the generic type plus Vp and loss values,
            // without clearing first. LoadCableList calls this right after emptying the record, so
            // entries are not doubled there. Every Vp lies in 0.3–1 and every loss in 0.3–40, the
            // same ranges CellValidating enforces.
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber T10   412 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 7.050f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber T10   500 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 5.680f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber T10   625 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 4.690f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber T10   750 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 3.870f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber T10   875 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 3.380f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber T10  1000 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 3.150f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber T10    59 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 17.800f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber T10     6 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 14.500f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber T10   611 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 11.800f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber T10    11 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 9.350f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber TX10  565 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.890f, 4.690f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber TX10  700 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.890f, 3.770f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber TX10  840 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.890f, 3.280f));
            rcdFactoryList.CableList.Add(new TV220Cable("Times Fiber TX10 1160 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.890f, 2.530f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope 59 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 18.700f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope  6 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 15.090f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope  7 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 12.040f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope 11 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 9.510f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope P 500 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 5.670f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope P 625 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 4.690f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope P 750 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.890f, 3.870f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope P 875 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 3.380f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope P 1000 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 3.150f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope(QR) 540 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.880f, 4.890f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope(QR) 715 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.880f, 3.900f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope(QR) 860 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.880f, 3.280f));
            rcdFactoryList.CableList.Add(new TV220Cable("Comm/Scope(QR) 1125 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.880f, 2.620f));
            rcdFactoryList.CableList.Add(new TV220Cable("Trilogy 59 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 17.720f));
            rcdFactoryList.CableList.Add(new TV220Cable("Trilogy  6 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 14.270f));
            rcdFactoryList.CableList.Add(new TV220Cable("Trilogy  7 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 11.300f));
            rcdFactoryList.CableList.Add(new TV220Cable("Trilogy 11 Series", TV220CableType.GENERIC_CABLE_TYPE, 0.850f, 9.310f));
            rcdFactoryList.CableList.Add(new TV220Cable("Trilogy MC2 (.440)", TV220CableType.GENERIC_CABLE_TYPE, 0.930f, 5.640f));
            rcdFactoryList.CableList.Add(new TV220Cable("Trilogy MC2 (.500)", TV220CableType.GENERIC_CABLE_TYPE, 0.930f, 4.860f));
            rcdFactoryList.CableList.Add(new TV220Cable("Trilogy MC2 (.650)", TV220CableType.GENERIC_CABLE_TYPE, 0.930f, 3.900f));
            rcdFactoryList.CableList.Add(new TV220Cable("Trilogy MC2 (.750)", TV220CableType.GENERIC_CABLE_TYPE, 0.930f, 3.380f));
            rcdFactoryList.CableList.Add(new TV220Cable("Trilogy MC2 (1.00)", TV220CableType.GENERIC_CABLE_TYPE, 0.930f, 2.560f));
            rcdFactoryList.CableList.Add(new TV220Cable("Belden RG-59/U",TV220CableType.GENERIC_CABLE_TYPE, 0.820f, 19.530f));
            rcdFactoryList.CableList.Add(new TV220Cable("Belden RG-6/U", TV220CableType.GENERIC_CABLE_TYPE, 0.820f, 15.480f));
            rcdFactoryList.CableList.Add(new TV220Cable("Belden RG-11/U", TV220CableType.GENERIC_CABLE_TYPE, 0.820f, 9.940f));
            rcdFactoryList.CableList.Add(new TV220Cable("IKX", TV220CableType.GENERIC_CABLE_TYPE, 0.670f, 12.750f));
            rcdFactoryList.CableList.Add(new TV220Cable("NKX", TV220CableType.GENERIC_CABLE_TYPE, 0.870f, 6.540f));
            rcdFactoryList.CableList.Add(new TV220Cable("QKX", TV220CableType.GENERIC_CABLE_TYPE, 0.887f, 4.320f));
            rcdFactoryList.CableList.Add(new TV220Cable("SKX", TV220CableType.GENERIC_CABLE_TYPE, 0.887f, 3.060f));
            rcdFactoryList.CableList.Add(new TV220Cable("Sumitomo  5C-SA", TV220CableType.GENERIC_CABLE_TYPE, 0.880f, 12.000f));
            rcdFactoryList.CableList.Add(new TV220Cable("Sumitomo  8C-SA", TV220CableType.GENERIC_CABLE_TYPE, 0.880f, 7.300f));
            rcdFactoryList.CableList.Add(new TV220Cable("Sumitomo 12C-SA", TV220CableType.GENERIC_CABLE_TYPE, 0.880f, 5.400f));
            rcdFactoryList.CableList.Add(new TV220Cable("Sumitomo 17C-SA", TV220CableType.GENERIC_CABLE_TYPE, 0.880f, 3.700f));
            rcdFactoryList.CableList.Add(new TV220Cable("Fujikura  8C-5AF", TV220CableType.GENERIC_CABLE_TYPE, 0.900f, 7.500f));
            rcdFactoryList.CableList.Add(new TV220Cable("Fujikura 12C-5AF", TV220CableType.GENERIC_CABLE_TYPE, 0.900f, 5.700f));
            rcdFactoryList.CableList.Add(new TV220Cable("Fujikura 17C-5AF", TV220CableType.GENERIC_CABLE_TYPE, 0.900f, 3.900f));
            rcdFactoryList.CableList.Add(new TV220Cable("Furukawa AH-C-8ZE", TV220CableType.GENERIC_CABLE_TYPE, 0.91f, 7.40f));
            rcdFactoryList.CableList.Add(new TV220Cable("Furukawa AH-C-12ZE", TV220CableType.GENERIC_CABLE_TYPE, 0.910f, 5.500f));
            rcdFactoryList.CableList.Add(new TV220Cable("Furukawa AH-C-17ZE", TV220CableType.GENERIC_CABLE_TYPE, 0.910f, 3.900f));
            rcdFactoryList.CableList.Add(new TV220Cable("Syouwa MFH-8AC", TV220CableType.GENERIC_CABLE_TYPE, 0.910f, 6.600f));
            rcdFactoryList.CableList.Add(new TV220Cable("Syouwa MFH-12AC", TV220CableType.GENERIC_CABLE_TYPE, 0.910f, 5.600f));
            rcdFactoryList.CableList.Add(new TV220Cable("Syouwa MFH-17AC", TV220CableType.GENERIC_CABLE_TYPE, 0.910f, 3.900f));
            rcdFactoryList.CableList.Add(new TV220Cable("TC 3.15/13.70 E", TV220CableType.GENERIC_CABLE_TYPE, 0.88f, 4.95f));
            rcdFactoryList.CableList.Add(new TV220Cable("TC 4.22/18.20 E", TV220CableType.GENERIC_CABLE_TYPE, 0.880f, 3.90f));
        }

        /**************************************************
         * Function:    RefreshCableList
         *****************************************************/
        private void RefreshCableList()
        {
            // Rebuilds all rows in record order. The type is shown as its description text, which
            // must equal one of colType's items or the combo cell will not accept it. Callers must
            // make sure rcdCurrentList is not null.
            dgvCableList.Rows.Clear();
            for (int i = 0; i < rcdCurrentList.CableList.Count; i++)
            {
                dgvCableList.Rows.Add(new object[] {  rcdCurrentList.CableList[i].CableName, 
                     EnumDescription.GetDescription( rcdCurrentList.CableList[i].CableType),
                     rcdCurrentList.CableList[i].CableVp,
                    rcdCurrentList.CableList[i].CableLoss});
            }
        }

        /**************************************************
         * Function:    UpdateCustomListRcd
         * Description: update the current cable list
         *****************************************************/
        private void UpdateCustomListRcd()
        {
            // Acts only when the custom table is on screen and has been edited, because only then
            // does the grid hold newer data than rcdCustomList. The record is rebuilt from scratch
            // in grid order.
            if (rcdCustomList.RecordDirty && (rcdCurrentList == rcdCustomList))
            {
                rcdCustomList.CableList.Clear();
                try
                {
                    foreach (DataGridViewRow dgvr in dgvCableList.Rows)
                    {
                        // Any row with an empty cell is left out. This includes the blank new-row
                        // line at the bottom of the editable grid, and a row with a name and type
                        // but no Vp, which is dropped.
                        if (!RowContainsNull(dgvr))
                        {
                            rcdCustomList.CableList.Add(ConvertRowtoCable(dgvr));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /**************************************************
         * Function:    ConfigureForm
         *****************************************************/
        private void ConfigureForm(TV220CableRecord rcd)
        {

            // Runs before rcdCurrentList changes so that custom edits still in the grid are
            // captured. ConfigureForm does not reload the grid itself; every caller calls
            // RefreshCableList after it.
            UpdateCustomListRcd();
            if (rcd == rcdFactoryList)
            {
                rcdCurrentList = rcdFactoryList;
                // From the factory table, rows can be copied to either the user or the custom
                // table, but the factory table cannot be reloaded onto itself.
                buttonUserList.Enabled = true;
                buttonCustomList.Enabled = true;
                buttonFactoryCables.Enabled = false;

                dgvCableList.ReadOnly = true; ;
                // Full-row selection lets SelectedRows feed the copy buttons.
                dgvCableList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgvCableList.AllowUserToAddRows = false;
                dgvCableList.AllowUserToDeleteRows = false;

                labelTitle.Text = StringManager.GetString("IDS_FACTORYLIST");
            }
            else if (rcd == rcdUserList)
            {
                rcdCurrentList = rcdUserList;
                buttonUserList.Enabled = false;
                buttonCustomList.Enabled = false;
                // DeviceList must already be set before this call, because both this line and the
                // deletion rule below read it.
                buttonFactoryCables.Enabled = DeviceList?false:true;  // disable load factory list for the device
                dgvCableList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgvCableList.ReadOnly = true; ;
                dgvCableList.AllowUserToAddRows = false;
                dgvCableList.AllowUserToDeleteRows = DeviceList?false:true; // disable deletion for the device list
                labelTitle.Text = StringManager.GetString(DeviceList ? "IDS_DEVICELIST" : "IDS_USERLIST");
            }


            else if (rcd == rcdCustomList)
            {
                rcdCurrentList = rcdCustomList;
                buttonUserList.Enabled = true;
                buttonCustomList.Enabled = false;
                buttonFactoryCables.Enabled = true;
                // RowHeaderSelect lets cells be edited while clicking a row header still selects
                // whole rows for deletion or copying.
                dgvCableList.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                dgvCableList.ReadOnly = false;
                dgvCableList.AllowUserToAddRows = true;
                dgvCableList.AllowUserToDeleteRows = true;

                labelTitle.Text = StringManager.GetString("IDS_CUSTOMLIST");
            }
            else  // not used at this time
            {
                rcdCurrentList = null;
                buttonUserList.Enabled = false;
                buttonCustomList.Enabled = false;
                buttonFactoryCables.Enabled = false;
                cableListPath = "";
                labelTitle.Text = "";
            }
        }


        /**************************************************
         * Function:    dgvCableList_UserDeletingRow
         *****************************************************/
        private void dgvCableList_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // search for the record to delete
            TV220Cable RecordFound = rcdCurrentList.CableList.Find(cable =>cable.CableName == Convert.ToString(e.Row.Cells["colName"].Value));
            // A grid row whose name is not in the record, such as a custom row typed but not yet
            // copied back, is deleted from the grid without a prompt. Only the first record with a
            // matching name is removed.
            if (RecordFound != null)
            {
                e.Cancel = (MessageBox.Show("Do you want really to delete the selected row", "Confirm", MessageBoxButtons.OKCancel) !=
                        DialogResult.OK);
                if (!e.Cancel)
                {
                    rcdCurrentList.CableList.Remove(RecordFound);
                    // Marks whichever record is shown as dirty; the user table reaches here only
                    // when deletion is allowed, that is, outside device mode.
                    rcdCurrentList.RecordDirty = true;
                }
            }
        }

        /**************************************************
         * Function:    dgvCableList_CellBeginEdit
         *****************************************************/
        private void dgvCableList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the custom grid is editable (the other tables are read-only), so any edit that
            // starts here marks the custom record dirty.
            EditMode = true;
            rcdCustomList.RecordDirty = true;
        }

        /**************************************************
         * Function:    dgvCableList_CellEndEdit
         *****************************************************/
        private void dgvCableList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            EditMode = false;
        }

        /**************************************************
        * Function:    ValidateRange
        *****************************************************/
        private bool ValidateRange(string titleBar, string input, float min, float max)
        {
            // Returns true when the input is rejected, so callers can assign the result straight
            // to e.Cancel. Both bounds are inclusive. Example: "0.25" with min 0.3 shows the
            // warning and returns true, "abc" fails to parse and returns true, and "1" with max 1
            // is accepted.
            bool ret = false;
            float SelectVal;
            if (!Single.TryParse(input, out SelectVal) || (SelectVal < min) || (SelectVal > max))
            {
                string str = StringManager.GetString("IDS_CHOOSE_INT_RANGE");
                // swap the format strings for .NET useage
                str = str.Replace("\\n%d", "{0:F2}");
                str = str.Replace("%d", "{1:F2}");
                string msg = string.Format(str, min, max);
                MessageBox.Show(msg, titleBar, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ret = true;
            }
            return ret;
        }

        private bool ValidateCableName(string cName)
        {
            // Returns true when rejected: either the name is longer than 31 characters, or a
            // record in the shown table already has exactly this name (case-sensitive). A
            // 32-character name fails before the duplicate search runs.
            bool ret = false;
            
            if (cName.Length > 31)
            {
                MessageBox.Show(StringManager.GetString("IDS_SD_TV220_NAME_LENGTH"), StringManager.GetString("IDS_SD_TV220_CABLE_NAME"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ret = true;
            }
            else
            {
                // The search covers the record, not the other grid rows, so a name typed in
                // another row counts only after UpdateCustomListRcd has copied it in.
                TV220Cable RecordFound = rcdCurrentList.CableList.Find(cable => cable.CableName == cName);
                if (RecordFound != null)
                {
                    MessageBox.Show(StringManager.GetString("IDS_SD_TV220_NAME_EXISTS"), StringManager.GetString("IDS_SD_TV220_CABLE_NAME"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ret = true;
                }
            }
            return ret;
        }

        /**************************************************
        * Function:    dgvCableList_CellValidating
        *****************************************************/
        private void dgvCableList_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (EditMode)
                {
                    // The TV220CableEditIndex values must match the designer's column order: Name,
                    // Type, Vp, Loss. The Type combo needs no check because it accepts only its
                    // listed items.
                    switch (e.ColumnIndex)
                    {
                        case (int)TV220CableEditIndex.CABLE_NAME:
                            // The check runs only if the text differs from the value already
                            // stored in the cell. Otherwise, committing an unchanged name such as
                            // "A" would find its own record and be rejected as a duplicate.
                            e.Cancel = (e.FormattedValue.ToString() != Convert.ToString(dgvCableList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
                                && ValidateCableName(e.FormattedValue.ToString());
                            break;
                        case (int)TV220CableEditIndex.CABLE_VP:
                            e.Cancel = ValidateRange(StringManager.GetString("IDS_SD_TV220_CABLE_VP"), e.FormattedValue.ToString(), 0.3f, 1f);
                            break;
                        case (int)TV220CableEditIndex.CABLE_LOSS:
                            e.Cancel = ValidateRange(StringManager.GetString("IDS_SD_TV220_CABLE_LOSS"), e.FormattedValue.ToString(), 0.3f, 40f);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /**************************************************
         * Function:    buttonFactoryCables_MouseClick
         *****************************************************/
        private void buttonFactoryCables_MouseClick(object sender, MouseEventArgs e)
        {
            // Offers to save custom changes and then user changes before the factory table
            // replaces what is on screen.
            UpdateSelection = true;
            // special request to ask whether to save the current record if it is dirty
            CustomCableListChanged();
            UserCableListChanged();
            LoadFactoryCableList();
        }

        /**************************************************
         * Function:    buttonUserList_MouseClick
         *****************************************************/
        private void buttonUserList_MouseClick(object sender, MouseEventArgs e)
        {
            // Asking about the custom table first also copies its grid edits back to the record.
            // That clears its dirty flag, so the ConfigureForm call below finds nothing left to
            // copy.
            UpdateSelection = true;
            // special request to ask whether to save the current record if it is dirty
            CustomCableListChanged();

            foreach (DataGridViewRow dgvr in dgvCableList.SelectedRows)
            {
                // Skips incomplete rows, such as the blank new-row line of the custom grid.
                if (RowContainsNull(dgvr))
                {
                    continue;
                }
                // Rows are matched by name only; a selected cable whose name is already in the
                // user table is not added again, even if its values differ.
                TV220Cable RecordFound = rcdUserList.CableList.Find(cable => cable.CableName == dgvr.Cells["colName"].Value.ToString());
                if (RecordFound == null)
                {
                    rcdUserList.CableList.Add(ConvertRowtoCable(dgvr));
                    // The user table is only marked dirty here; it is written later, when the user
                    // says Yes at a save prompt.
                    rcdUserList.RecordDirty = true;
                }
            }
            ConfigureForm(rcdUserList);
            // Setting this points SaveCableList at the user file in the same folder.
            cableListName = cableListPath + "\\" + "UserCables.lst";
            RefreshCableList();
        }

        /**************************************************
         * Function:    buttonCustomList_Click
         *****************************************************/
        private void buttonCustomList_Click(object sender, EventArgs e)
        {
            UpdateSelection = true;
            foreach (DataGridViewRow dgvr in dgvCableList.SelectedRows)
            {
                // This button is enabled only from the factory or user table, where the grid
                // cannot add rows, so the selected rows come straight from a record.
                TV220Cable RecordFound = rcdCustomList.CableList.Find(cable => cable.CableName == dgvr.Cells["colName"].Value.ToString());
                if (RecordFound == null)
                {
                    rcdCustomList.CableList.Add(ConvertRowtoCable(dgvr));
                    rcdCustomList.RecordDirty = true;
                }
            }
            // The custom table is not yet on screen, so the UpdateCustomListRcd call inside
            // ConfigureForm does nothing, and the rows just added are not overwritten by the old
            // grid.
            ConfigureForm(rcdCustomList);
            cableListName = cableListPath + "\\" + "CustomCables.lst";
            RefreshCableList();
        }

        /**************************************************
         * Function:    ConvertRowtoCable
         *****************************************************/
        private TV220Cable ConvertRowtoCable(DataGridViewRow dgvr)
        {
            // Returns null for a row with any empty cell. Otherwise Vp and loss are read back from
            // their cell text; text that does not parse leaves 0. Example: "0.87" gives 0.87f, and
            // "x" gives 0f.
            float tempLoss = 0, tempVp = 0;
            if (RowContainsNull(dgvr))
            {
                return null;
            }
            Single.TryParse(dgvr.Cells["colVp"].Value.ToString(), out tempVp);
            Single.TryParse(dgvr.Cells["colLoss"].Value.ToString(), out tempLoss);
            // The type is taken from the displayed combo text and mapped back to the enum by
            // substring.
            TV220Cable tCab = new TV220Cable(dgvr.Cells["colName"].Value.ToString(),
                ConvertStrtoCableType(dgvr.Cells["colType"].FormattedValue.ToString()),
                tempVp, tempLoss);
            return tCab;
        }

        /**************************************************
        * Function:    ConvertStrtoCableType
        * Description: this is a tricky function - if str expression is incomplete or incorrect then
        *              default to generic cable type
        *****************************************************/
        private TV220CableType ConvertStrtoCableType(string str)
        {
            // The tests ignore case and run in order: generic, then foam, then air. Any text
            // matching none of them, including an empty string, becomes Coaxial_PE_Solid. Text
            // containing both "foam" and "air" becomes foam.
            TV220CableType CableType = TV220CableType.GENERIC_CABLE_TYPE;
            if (str.ToLower().Contains("generic"))
            {
                CableType = TV220CableType.GENERIC_CABLE_TYPE; ;
            }
            else if (str.ToLower().Contains("foam"))
            {
                CableType = TV220CableType.Coaxial_PE_Foam;
            }
            else if (str.ToLower().Contains("air"))
            {
                CableType = TV220CableType.Coaxial_PE_Air;
            }
            else
            {
                CableType = TV220CableType.Coaxial_PE_Solid;
            }
            return CableType;
        }

        /**************************************************
         * Function:    RowContainsNull
         *****************************************************/
        private bool RowContainsNull(DataGridViewRow dgvr)
        {
            bool ret = false;
            // if any of the columns is null, ignore this row
            foreach (DataGridViewCell dgvc in dgvr.Cells)// next row
            {
                // Only null counts as missing; a cell holding an empty string passes this check.
                if (dgvc.Value == null) // missing data
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        private void dgvCableList_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // default values for combobox
            e.Row.Cells["colType"].Value = EnumDescription.GetDescription(TV220CableType.GENERIC_CABLE_TYPE);
        }

        private void CustomCableListChanged()
        {
            // Copies grid edits back first, so the prompt and the save both see the latest rows.
            UpdateCustomListRcd();
            if (rcdCustomList.RecordDirty)
            {
                string tmsg = StringManager.GetString("IDS_CUSTOMLIST") + " " + StringManager.GetString("IDS_SD_MODIFIED") + ". " + StringManager.GetString("IDS_SAVE_CHANGES"); ;
                string tcap = StringManager.GetString("IDS_CUSTOMLIST") + " " + StringManager.GetString("IDS_SD_MODIFIED");
                DialogResult dr = MessageBox.Show(tmsg, tcap
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    rcdCustomList.SaveCableRecord(cableListPath + "\\" + "CustomCables.lst");
                }
                // Cleared whichever answer is given. After No, the edits stay in memory but no
                // further prompt appears until the table is edited again.
                rcdCustomList.RecordDirty = false;
            }
        }

        private void UserCableListChanged()
        {
            // No grid copy is needed here: the user grid is read-only, and copies and deletions
            // change rcdUserList directly.
            if (rcdUserList.RecordDirty)
            {
                string tmsg = StringManager.GetString("IDS_USERLIST") + " " + StringManager.GetString("IDS_SD_MODIFIED") + ". " + StringManager.GetString("IDS_SAVE_CHANGES"); ;
                string tcap = StringManager.GetString("IDS_USERLIST") + " " + StringManager.GetString("IDS_SD_MODIFIED");
                DialogResult dr = MessageBox.Show(tmsg, tcap
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    rcdUserList.SaveCableRecord(cableListPath + "\\" + "UserCables.lst");
                }
                rcdUserList.RecordDirty = false;
            }
        }

        private void frmTV220CableList_Leave(object sender, EventArgs e)
        {
            // Losing focus to another control runs both save prompts.
            CableListChanged();
        }

        public void CableListChanged()
        {
            // Custom first, then user, the same order the factory button uses.
            CustomCableListChanged();
            UserCableListChanged();
        }

        // Special Combo Box Column
        // add cable type table
        private void AddColumnCableType()
        {
            // These description strings must match the ones written by RefreshCableList and
            // DefaultValuesNeeded. With ValueType set to string, cells store the text, and
            // ConvertStrtoCableType maps it back.
            colType.Items.AddRange(EnumDescription.GetDescription(TV220CableType.GENERIC_CABLE_TYPE),
                EnumDescription.GetDescription(TV220CableType.Coaxial_PE_Air), EnumDescription.GetDescription(TV220CableType.Coaxial_PE_Foam), EnumDescription.GetDescription(TV220CableType.Coaxial_PE_Solid));
            colType.ValueType = typeof(string);
            dgvCableList.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvCableList_EditingControlShowing);
        }

        //Handle the EditingControlShowing event of the dgvCableList DataGridView to work around the issue that occurs in the DataGridView
        //when committing changes and attempting to select the cable type combobox item.
        private void dgvCableList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing controls from cell to cell, so the handler is removed
            // before it is added, which keeps one subscription per combo box. Non-combo editors
            // such as text boxes are ignored.
            ComboBox cb = e.Control as ComboBox;
            if (cb != null)
            {
                cb.SelectedIndexChanged -=
                    new EventHandler(ComboBox_SelectedIndexChanged);

                cb.SelectedIndexChanged +=
                    new EventHandler(ComboBox_SelectedIndexChanged);
            }

        }

        //This function is called by the SelectedIndexChanged event handler
        //of the cable type combobox to work around the issue that occurs in the DataGridView
        //when committing changes and attempting to select the cable type combobox item.
        //It is attached in the dgvCableList_EditingControlShowing function above.
        private void ComboBox_SelectedIndexChanged(object sender,
                                       EventArgs e)
        {
            // All items added in AddColumnCableType are strings, so the cast succeeds; the
            // selected item is assigned back to the combo unchanged.
            ComboBox currentcb = (ComboBox)sender;
            currentcb.SelectedItem =
                      (string)currentcb.SelectedItem;
        }
    }
}
