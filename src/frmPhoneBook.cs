/*
 * Shows a two-column name and number grid as a child control that fills its parent. Rows come from
 * a comma-separated string through LoadData or from a text file through LoadTextFile, with
 * PhoneEntry splitting each line into name and number. SavePhoneBook writes the grid back to the
 * file LoadTextFile remembered. Cell edits and row deletions set the modified flag, and loading an
 * existing file or a finished save clears it. Header and column captions are re-read from
 * StringManager on load and whenever the form becomes visible.
 */
using System;
using System.Collections.Generic;     // List
using System.Collections.ObjectModel; // Observable collection
using System.Windows.Forms;

namespace FentaTra
{
    public partial class frmPhoneBook : Form
    {
        /// <summary>
        /// Target of SavePhoneBook. It is null when no file was found or reading failed, and then
        /// saving does nothing.
        /// </summary>
        private string pbfileName;
        private bool dataModified;

        /// <summary>
        /// With TopLevel false the form can be placed inside another control's Controls, which a
        /// top-level form cannot.
        /// </summary>
        public frmPhoneBook()
        {
            this.InitializeComponent();
            this.TopLevel = false;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// Only the grid changes. Passing false makes every cell read-only, which also stops
        /// CellBeginEdit from setting the modified flag.
        /// </summary>
        public void EnableAllControls(bool state)
        {
            dgvPhoneBook.ReadOnly = !state;
        }

        /// <summary>
        /// Load the phonebook with the specified comma seperated data.
        /// </summary>
        /// <param name="sData"></param>
        public void LoadData(string sData)
        {
            // Replaces the rows but leaves pbfileName and the modified flag as they were, so a
            // later save still goes to the last loaded file.
            this.dgvPhoneBook.Rows.Clear();

            // Splitting on '\n' and trimming '\r' accepts both line endings. For "Ann,555\r\nBob",
            // "Ann,555" becomes a row and "Bob" is skipped because it has no comma.
            string[] sEntries = sData.Split('\n');
            foreach (string sEntry in sEntries)
            {
                string entry = sEntry.Trim(new char[] { '\r', '\n' });
                if(entry.Contains(","))
                {
                    // Only the first two fields are kept, so "Ann,555,9" gives name "Ann" and
                    // number "555".
                    PhoneEntry ent = new PhoneEntry(entry);
                    int i = this.dgvPhoneBook.Rows.Add();
                    this.dgvPhoneBook.Rows[i].Cells[0].Value = ent.Name;
                    this.dgvPhoneBook.Rows[i].Cells[1].Value = ent.Number;
                }
            }
        }

        private void InitializeStrings()
        {
            lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK") + " - " +
                StringManager.GetString("IDS_PHONEBOOK");
            colName.HeaderText = StringManager.GetString("IDS_NAME");
            colNumber.HeaderText = StringManager.GetString("IDS_SD_NUMBER");
        }

        /// <summary>
        /// Load a textfile with the specfied name.
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadTextFile(string fileName)
        {
            try
            {
                // The grid is cleared before the existence check. A missing file leaves an empty
                // grid and no save target.
                this.dgvPhoneBook.Rows.Clear();
                pbfileName = null;

                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                if (fileInfo.Exists == false)
                    return;

                pbfileName = fileName;
                // the window reuses this form: a flag left set by the previous file, edited and
                // not saved, would make the file just read look edited
                dataModified = false;

                System.IO.FileStream file = new System.IO.FileStream(
                    fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader reader = new System.IO.StreamReader(file);
                if (reader == null)
                    return;

                // Unlike LoadData, every line becomes a row, including empty ones. A line without
                // a comma gives a row with a null number.
                while (reader.EndOfStream == false)
                {
                    string sLine = reader.ReadLine();
                    PhoneEntry entry = new PhoneEntry(sLine);
                    int i = this.dgvPhoneBook.Rows.Add();
                    this.dgvPhoneBook.Rows[i].Cells[0].Value = entry.Name;
                    this.dgvPhoneBook.Rows[i].Cells[1].Value = entry.Number;
                }

                reader.Close();
                file.Close();
            }
            catch (Exception ex)
            {
                // Rows read before the failure stay in the grid. The file name is dropped so a
                // later save cannot overwrite the partly read file.
                pbfileName = null;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Save the current filename.
        /// </summary>
        public void SavePhoneBook()
        {
            try
            {
                // Commits the cell being edited so its value is part of what gets written.
                this.dgvPhoneBook.EndEdit();

                if (pbfileName == null || pbfileName.Length == 0)
                    return;

                // FileMode.Create truncates an existing file, so the file ends up holding only the
                // rows written below.
                System.IO.FileStream file = new System.IO.FileStream(
                    pbfileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter writer = new System.IO.StreamWriter(file);
                if (writer == null)
                    return;

                int rows = this.dgvPhoneBook.Rows.Count;
                for (int i = 0; i < rows; i++)
                {
                    string name = null;
                    string number = null;

                    if (this.dgvPhoneBook.Rows[i].Cells[0].Value != null)
                        name = this.dgvPhoneBook.Rows[i].Cells[0].Value.ToString();
                    if (this.dgvPhoneBook.Rows[i].Cells[1].Value != null)
                        number = this.dgvPhoneBook.Rows[i].Cells[1].Value.ToString();

                    // A row is written only when both cells hold a value, so a name without a
                    // number is lost on save. The grid's empty new-entry row is skipped the same
                    // way.
                    if(name != null && number != null)
                    {
                        string entry = string.Format("{0},{1}", name, number);
                        writer.WriteLine(entry);
                    }
                }

                writer.Close();
                file.Close();

                // Reached only after a complete write. Any exception is swallowed and leaves the
                // flag set, so callers still see unsaved changes.
                dataModified = false;
            }
            catch (Exception)
            {
            }
        }

        private void dgvPhoneBook_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Set as soon as editing starts, even if the edit is cancelled or the value ends up
            // unchanged.
            dataModified = true;
        }

        /// <summary>
        /// Get or set whether the phonebook was modified.
        /// </summary>
        /// <returns></returns>
        public bool PhoneBookModified
        {
            get {return dataModified;}
            set { dataModified = value;}
        }

        private void dgvPhoneBook_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            dataModified = true;
        }

        private void dgvPhoneBook_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // A comma separates the name from the number in the file, so neither may hold one.
            dgvPhoneBook.Rows[e.RowIndex].ErrorText = "";
            // Cancelling keeps focus in the cell until the comma is removed, and the row shows the
            // error text.
            if (e.FormattedValue.ToString().Contains(","))
            {
                e.Cancel = true;
                dgvPhoneBook.Rows[e.RowIndex].ErrorText = "A comma cannot be used here.";
            }
        }

        private void frmPhoneBook_Load(object sender, EventArgs e)
        {
            InitializeStrings();
        }

        private void frmPhoneBook_VisibleChanged(object sender, EventArgs e)
        {
            // Re-reading on each show lets captions follow a language change made while the form
            // was hidden.
            if (this.Visible)
                InitializeStrings();
        }
    }

    /// <summary>
    /// One entry from the Phonebook.
    /// </summary>
    public class PhoneEntry
    {
        private string name;
        private string number;

        public PhoneEntry(string data)
        {
            char[] splitchar = { ',' };
            // A line without a comma yields a name and a null Number. For "Bob" the name is "Bob".
            string[] list = data.Split(splitchar);
            if(list != null && list.Length > 0)
            {
                name = list[0];
                if (list.Length > 1)
                    number = list[1];
            }
        }

        public PhoneEntry(string nm, string num)
        {
            name = nm;
            number = num;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }
    }
}
