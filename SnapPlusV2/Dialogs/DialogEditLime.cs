/*
 * Implements a modal editor for the current farm's lime source names and their per-crop-year
 * sources. Load picks the farm and year, fills NamesList, SourcesList and CropYearSourcesList,
 * adds name entries for any source whose name is missing, and builds the year range before
 * loadPage fills the list box. The Name and Source radio buttons switch what the list shows. The
 * list box's selected index is read as an index into NamesList or CropYearSourcesList, so any
 * change to how rows are filled must keep these in step. Add, edit and delete change records
 * through the SnapPlus data layer, call Save, and then reload the lists. Fields whose applications
 * got a new NI are collected as the user works and refreshed once when the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlusV2.Dialogs
{
    public class DialogEditLime : Form
    {
        private const string className = "UserControlFarm ";

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panelSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.TextBox textBoxNI;
        private System.Windows.Forms.TextBox textBoxNote;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.ListBox listBoxNames;
        private System.Windows.Forms.Panel panelCropYear;
        private System.Windows.Forms.ComboBox comboBoxCropYear;
        private System.Windows.Forms.Label labelYear;
        private System.Windows.Forms.GroupBox groupBoxSelect;
        private System.Windows.Forms.RadioButton radioButtonSource;
        private System.Windows.Forms.RadioButton radioButtonName;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label labelApps;

        /// <summary>
        /// Set from the current farm in Load before any list is loaded; every data lookup in this
        /// dialog passes it.
        /// </summary>
        Guid FarmID = Guid.Empty;
        /// <summary>
        /// Stays 0 unless SetCropYear is called before the dialog is shown; Load then replaces any
        /// year outside 1981 to 2099, and the year combo and loadSources change it later.
        /// </summary>
        int CropYear = 0;

        /// <summary>
        /// Sorted by name when loaded, so in Name mode the list box rows follow this order index
        /// for index.
        /// </summary>
        List<LimeNames> NamesList = new List<LimeNames>();
        /// <summary>
        /// Holds sources of every year in the loaded range; loadSources filters it again on each
        /// year change rather than querying the data layer.
        /// </summary>
        List<LimeSources> SourcesList = new List<LimeSources>();
        /// <summary>
        /// Only the sources of CropYear; in Source mode the list box rows are built from it in this
        /// order.
        /// </summary>
        List<LimeSources> CropYearSourcesList = new List<LimeSources>();

        /// <summary>
        /// IDs of fields whose lime applications had their NI rescaled; AddToChangedFields keeps
        /// each ID once.
        /// </summary>
        List<Guid> fieldChanges = new List<Guid>();

        private System.ComponentModel.IContainer components = null;

        public DialogEditLime()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Meant to be called before ShowDialog, because Load reads the value once to choose the
        /// starting year.
        /// </summary>
        public void SetCropYear(int cropYear)
        {
            this.CropYear = cropYear;
        }

        /// <summary>
        /// Returns the year last shown, which may differ from the one passed in if the user picked
        /// another year in the combo.
        /// </summary>
        public int GetCropYear()
        {
            return this.CropYear;
        }

        /// <summary>
        /// Rebuilds the list and buttons for the current mode. In Name mode list rows match
        /// NamesList indexes, and in Source mode they match CropYearSourcesList indexes; the
        /// index-based handlers depend on this.
        /// </summary>
        private void loadPage()
        {
            // The detail boxes are emptied first, so a mode switch with no selected row leaves
            // nothing stale on screen.
            textBoxName.Text = "";
            textBoxNI.Text = "";

            // The NI box and the year selector make sense only for year-specific sources, so Name
            // mode hides both.
            textBoxNI.Visible = radioButtonSource.Checked;
            panelCropYear.Visible = radioButtonSource.Checked;

            if (radioButtonName.Checked)
            {
                // The previous selection index is kept so the same position is reselected after
                // the list is rebuilt.
                int xx = listBoxNames.SelectedIndex;
                toolTip1.SetToolTip(buttonEdit, "Edit source name for all crop years");
                listBoxNames.Items.Clear();
                foreach (LimeNames item in NamesList)
                    listBoxNames.Items.Add(item.Name);
                // setListBoxItem clamps the old index into the new list, which may be shorter or
                // longer than before.
                setListBoxItem(xx);
                buttonAdd.Text = "Add a source name";
                toolTip1.SetToolTip(buttonAdd, "Add Lime source name");
                // Names have no delete action here; only year-specific sources can be deleted.
                buttonDelete.Visible = false;
                // The edit button is moved beside the box whose value it changes: the name in Name
                // mode, the NI in Source mode.
                buttonEdit.Top = textBoxName.Top;
            }
            else
            {
                // loadSources refilters from the in-memory SourcesList and keeps the old selection
                // position itself.
                loadSources(CropYear);
                toolTip1.SetToolTip(buttonEdit, "Edit source NI value for " + CropYear.ToString());
                buttonAdd.Text = "Add a " + CropYear.ToString() + " source";
                toolTip1.SetToolTip(buttonAdd, "Add Lime source for selected year");
                buttonDelete.Text = "Delete a " + CropYear.ToString() + " source";
                buttonDelete.Visible = true;
                buttonEdit.Top = textBoxNI.Top;
            }
        }



        /// <summary>
        /// Clamps an index into the list bounds. Past the end becomes the last item, negative
        /// becomes the first item when there is one, and an empty list leaves nothing selected.
        /// </summary>
        private void setListBoxItem(int xx)
        {
            try
            {
                if (xx >= listBoxNames.Items.Count)
                    xx = listBoxNames.Items.Count - 1;
                else if (xx < 0 && listBoxNames.Items.Count > 0)
                    xx = 0;

                // Setting SelectedItem changes the selected index, so
                // listBoxNames_SelectedIndexChanged runs and fills the detail boxes for that row.
                if (xx >= 0)
                    listBoxNames.SelectedItem = listBoxNames.Items[xx];
            }
            catch (Exception ex)
            {
                // Errors are logged; a message box is shown only when logging verbosity is above
                // 1.
                string message = "DialogEditLime::setListBoxItem()";
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, message, SnapPlus.Logging.Syslog.Log.Error);
                if (SnapPlus.Logging.Syslog.Log.Verbosity > 1)
                    MessageBox.Show(this, "Error: " + message + "\r\n\r\n" + ex.Message);
            }
        }


        /// <summary>
        /// Reloads all three lists from the data layer. Callers run it after a Save so that new or
        /// deleted records show up before loadPage rebuilds the list box.
        /// </summary>
        private void loadLists()
        {
            NamesList = SnapPlus.GetData.Data.getLimeNames(FarmID).OrderBy(item => item.Name).ToList();
            // Sorted by crop year then name. Load relies on this order for the min and max years,
            // and the list box index in Source mode maps straight onto CropYearSourcesList.
            SourcesList = SnapPlus.GetData.Data.getLimeSources(FarmID, 1981, 2099).OrderBy(item => item.CropYear).ThenBy(item => item.limeName).ToList();
            // Uses the CropYear current at call time; Load calls this only after it has settled
            // the year.
            CropYearSourcesList = SourcesList.FindAll(Item => Item.CropYear.Equals(CropYear));
        }

        /// <summary>
        /// Also sets CropYear, so the year-specific button texts and the add and delete actions
        /// follow the year shown.
        /// </summary>
        private void loadSources(int cropYear)
        {
            textBoxName.Text = "";
            textBoxNI.Text = "";

            // The old index is kept, so after a year change the same row position is selected,
            // which may now hold a different source name.
            int xx = listBoxNames.SelectedIndex;
            listBoxNames.Items.Clear();

            CropYear = cropYear;
            CropYearSourcesList = SourcesList.FindAll(Item => Item.CropYear.Equals(CropYear));

            foreach (LimeSources ls in CropYearSourcesList)
                listBoxNames.Items.Add(ls.limeName + ";   NI=" + ls.NI.ToString());

            setListBoxItem(xx);
        }




        /// <summary>
        /// Renames a name across all years: every source, application and daily log that uses the
        /// old name gets the new one.
        /// </summary>
        private void RenameSource(int xx)
        {
            if (xx < 0 || xx > NamesList.Count) return;

            // The entry comes from the list that is shown, which matches the row the user picked.
            LimeNames limeName = NamesList[xx];

            // The input box starts empty, so the user always types the whole new name.
            DialogInputBox changeSourceName = new DialogInputBox("Edit lime source name '" + limeName.Name + "'\r\n\r\nEnter Name:", "");
            if (changeSourceName.ShowDialog(this) == DialogResult.OK)
            {
                string oldName = limeName.Name;
                string newName = changeSourceName.TheText;

                // The comparison is case-sensitive, so a change that only alters letter case
                // counts as a new name.
                if (oldName.Equals(newName))
                {
                    MessageBox.Show(this, "The new name is the same.");
                    return;
                }
                else if (string.IsNullOrWhiteSpace(newName))
                {
                    MessageBox.Show(this, "The new source name may mot be blank.");
                    return;
                }

                string text = "";
                // The validator returns false together with a message in text; the message decides
                // below whether the rename stops or only warns.
                if (!Validity.isValidSourceName(newName, out text))
                {
                    // Validation text containing "not valid)" blocks the rename; any other message
                    // is only a warning the user may accept.
                    if (text.Contains("not valid)"))
                    {
                        MessageBox.Show(this, text);
                        return;
                    }
                    else if (MessageBox.Show(this, text, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        return;
                }

                // Reloaded before editing, but limeName still refers to the entry taken from the
                // earlier list.
                NamesList = SnapPlus.GetData.Data.getLimeNames(FarmID).OrderBy(item => item.Name).ToList();
                // These three lookups use the old name with no year, so records of every crop year
                // are collected.
                List<LimeSources> sources = SnapPlus.GetData.Data.getLimeSources(FarmID, oldName);
                List<LimeApps> apps = SnapPlus.GetData.Data.getLimeApplications(FarmID, oldName);
                List<NutrientDailyLog> dailyLogs = SnapPlus.GetData.Data.getNutrientDailyLog(FarmID, "Lime", oldName);

                // Only property values change in these loops; the single Save(false) further down
                // writes them.
                foreach (LimeSources item in sources)
                    item.limeName = newName;

                foreach (LimeApps item in apps)
                    item.sourceName = newName;

                foreach (NutrientDailyLog item in dailyLogs)
                    item.sourceName = newName;

                limeName.Name = newName;

                // The summary counts sources and applications; daily log entries are renamed as
                // well but are not counted.
                string message = "Lime Source Name '" + oldName + "' changed to '" + newName + "'\r\n\r\n\t" + sources.Count.ToString() + " sources\r\n\t" + apps.Count.ToString() + " applications\r\n";
                MessageBox.Show(this, message);
                SnapPlus.DataAccess.Data.Save(false);

                // Rebuilds the Name list so the row shows the new name.
                loadPage();
            }
        }





        /// <summary>
        /// Changes the NI of one source name within the selected crop year, together with that
        /// year's applications using it.
        /// </summary>
        private void ResetNI(int xx)
        {
            if (xx < 0 || xx > CropYearSourcesList.Count) return;

            LimeSources limeSource = CropYearSourcesList[xx];
            // The NI is stored as a double but the display table is keyed by int; Convert.ToInt32
            // rounds to the nearest whole number, so 84.6 looks up 85.
            int lastNI = Convert.ToInt32(limeSource.NI);
            if (!SnapPlus.Utility.Lists.Data.LimeNIContentStr.ContainsKey(lastNI))
            {
                // An NI with no entry in the display table falls back to 65 so the lookup below
                // cannot miss; the "same NI" comparison then uses 65, not the stored value.
                lastNI = 65;
            }
            // oldNI is the display text of the NI, used in the dialog caption and in the final
            // message.
            string oldNI = SnapPlus.Utility.Lists.Data.LimeNIContentStr[lastNI];

            // The choices come from the same lookup tables that are used to turn the picked text
            // back into a number below.
            List<string> NIList = SnapPlus.Utility.Lists.Data.fillLimeNIList();

            DialogComboBox changeNI = new DialogComboBox("Edit lime source '" + limeSource.limeName + "'  NI=" + oldNI, "Select NI: ", NIList, false);

            // Any result except Cancel is taken as a choice.
            if (changeNI.ShowDialog(this) != DialogResult.Cancel)
            {
                int newNIvalue = 0;
                // getResult returns the chosen display text, which LimeNIContent maps back to its
                // numeric NI.
                string newNI = changeNI.getResult();
                // If the chosen text has no entry, newNIvalue stays 0 and, unless the old NI is
                // also 0, 0 is what gets stored.
                if (SnapPlus.Utility.Lists.Data.LimeNIContent.ContainsKey(newNI))
                {
                    newNIvalue = SnapPlus.Utility.Lists.Data.LimeNIContent[newNI];
                }
                if (lastNI.Equals(newNIvalue))
                {
                    MessageBox.Show(this, "The new NI is the same.");
                    return;
                }

                // The box shows the new value right away; the list rows are refreshed by
                // loadSources after the save.
                textBoxNI.Text = "NI = " + newNIvalue.ToString();

                // Sources and applications are looked up by name and year, so every same-named
                // source in this year is updated.
                List<LimeSources> sources = SnapPlus.GetData.Data.getLimeSources(FarmID, limeSource.limeName, limeSource.CropYear);
                List<LimeApps> apps = SnapPlus.GetData.Data.getLimeApplications(FarmID, limeSource.limeName, limeSource.CropYear);

                // oldNIvalue is the selected source's NI. Every application found for this name
                // and year is rescaled from it, whatever NI that application held.
                double oldNIvalue = limeSource.NI;
                foreach (LimeSources item in sources)
                    item.NI = Convert.ToDouble(newNIvalue);

                foreach (LimeApps item in apps)
                {
                    item.NI = Convert.ToDouble(newNIvalue);
                    // Rescales the stored total by new NI / old NI; the old value is saved in
                    // oldNIvalue before any source is updated. Example: old NI
                    // 65, new NI 85, TotalAt65NI 2.0 becomes 2.0 * 85 / 65 ≈ 2.615.
                    item.TotalAt65NI *= item.NI / oldNIvalue;
                    // Each affected field is recorded once so its model data is recomputed when
                    // the dialog closes.
                    AddToChangedFields(item.fieldID);
                }

                // The application loop divides by the old NI saved before the source loop.
                limeSource.NI = Convert.ToDouble(newNIvalue);
                // The NI changes to sources, applications and the selected source are written
                // here, before the list is refreshed.
                SnapPlus.DataAccess.Data.Save(false);

                string message = "Lime Source Name '" + limeSource.limeName + "' NI '" + oldNI + "'changed to '" + newNI + "'\r\n\r\n\t" + sources.Count.ToString() + " sources\r\n\t" + apps.Count.ToString() + " applications\r\n";
                // Rebuilding the list shows the new NI in the row text and keeps the same row
                // position selected.
                loadSources(CropYear);
                MessageBox.Show(this, message);
                SnapPlus.DataAccess.Data.Save(false);
            }
        }

        /// <summary>
        /// Keeps fieldChanges free of duplicates, so a field touched by several NI edits is
        /// refreshed only once on close.
        /// </summary>
        private void AddToChangedFields(Guid id)
        {
            // A linear scan, which is enough for the few fields one dialog session touches.
            int xx = fieldChanges.FindIndex(Item => Item.Equals(id));
            if (xx < 0)
            {
                fieldChanges.Add(id);
            }
        }



        /// <summary>
        /// The order matters. The farm ID must be known before loading, the year must be within
        /// range before loadLists filters by it, and missing names are added before the year range
        /// is built. loadPage runs last so the list box matches the finished lists.
        /// </summary>
        private void DialogEditLime_Load(object sender, EventArgs e)
        {
            // The Add button gets initial focus.
            ActiveControl = this.buttonAdd;

            // The note text is built here at run time and replaces the designer text.
            textBoxNote.Text = "Note: Modifying the source name or NI will change those data for ALL cropping years.\r\n\r\n";
            textBoxNote.Text += "Modifying the NI for a named source will affect model results.\r\n\r\n";
            textBoxNote.Text += "If you require a similar source with a different NI, you are encouraged to ADD a new source with that NI.";

            // Every later lookup and add in this dialog uses this farm ID.
            FarmID = SnapPlus.GetData.Data.getCurrentFarmID();
            // Years outside 1981 to 2099, including the unset 0, are replaced with the current
            // crop year; this matches the range loaded in loadLists.
            if (CropYear < 1981 || CropYear > 2099) CropYear = DateTimeUtil.getCropYear();

            int minYear = CropYear;
            int maxYear = CropYear;
            // The data layer supplies the farm's lowest and highest crop years through the out
            // parameters.
            SnapPlus.GetData.Data.getMinMaxCropYears(FarmID, Guid.Empty, out minYear, out maxYear);


            // Runs after CropYear is in range, so CropYearSourcesList is filtered for the year
            // that will be shown.
            loadLists();

            if (SourcesList.Count > 0)
            {
                // Makes sure every source has a matching name entry, compared case-insensitively.
                // A missing one is created and the source is linked to its new ID, so Name mode
                // lists every name any year uses.
                foreach (LimeSources src in SourcesList)
                {
                    LimeNames limeName = NamesList.Find(n => n.Name.Equals(src.limeName, StringComparison.OrdinalIgnoreCase));
                    if (limeName == null || limeName.ID.Equals(Guid.Empty))
                    {
                        limeName = new LimeNames();
                        limeName.farmID = src.farmID;
                        limeName.Name = src.limeName;
                        SnapPlus.UpdateData.Data.AddToList(limeName, true);
                        src.limeID = limeName.ID;
                        NamesList.Add(limeName);
                    }
                }
                // A single save stores all name entries created in the loop and the new limeID
                // links on their sources.
                SnapPlus.DataAccess.Data.Save(false);

                // SourcesList is sorted by crop year, so its first and last entries give the
                // earliest and latest source years and widen the farm's year range to cover them.
                if (SourcesList[0].CropYear < minYear)
                    minYear = SourcesList[0].CropYear;

                // Relies on the crop-year sort in loadLists: the last entry holds the latest year.
                int last = SourcesList.Count - 1;

                if (SourcesList[last].CropYear > maxYear)
                    maxYear = SourcesList[last].CropYear;
            }

            // The range always includes the current crop year so it can be selected below.
            if (minYear > CropYear)
                minYear = CropYear;

            if (maxYear < CropYear)
                maxYear = CropYear;

            // Rebuilt on every load so the years offered match the range worked out above.
            comboBoxCropYear.Items.Clear();
            // With one year the item is added as a boxed int, while the loop adds strings.
            // Selecting CropYear.ToString() at line 343 then matches only the string items, so the
            // single-year case is preselected here instead.
            if (minYear == maxYear)
            {
                comboBoxCropYear.Items.Add((object)minYear);
                comboBoxCropYear.SelectedItem = comboBoxCropYear.Items[0];
            }
            else
            {
                // Example: minYear 2012 and maxYear 2015 add "2012", "2013", "2014" and "2015" in
                // ascending order.
                for (int yr = minYear; yr <= maxYear; yr++)
                {
                    comboBoxCropYear.Items.Add(yr.ToString());
                }
            }
            // Unhooked while the selection is set from code so loadSources is not run before
            // loadPage; hooked again right after.
            comboBoxCropYear.SelectionChangeCommitted -=  new System.EventHandler(this.comboBoxCropYear_SelectionChangeCommitted);
            // Setting the selection from code does not raise SelectionChangeCommitted, which fires
            // only for user choices.
            comboBoxCropYear.SelectedItem = CropYear.ToString();
            comboBoxCropYear.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCropYear_SelectionChangeCommitted);
            
            // The designer checks the Source radio button, so the dialog opens in Source mode for
            // CropYear.
            loadPage();
        }

        /// <summary>
        /// Model data for every field whose applications had their NI changed is refreshed here,
        /// once per field, whether the dialog closes through Close or the title bar.
        /// </summary>
        private void DialogEditLime_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (Guid id in fieldChanges)
                SnapPlusV2.Tabs.FieldsTab.Data.UpdateLimeModelData(FarmID, id);
        }


        /// <summary>
        /// The title-bar help button and the help key open the same help topic string.
        /// </summary>
        private void DialogEditLime_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string helpTopic = "669";
            HelpTopics.SnapPlusHelp(this, helpTopic);
        }

        /// <summary>
        /// Reached through the help key; it shows the same topic as the title-bar help button.
        /// </summary>
        private void DialogEditLime_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string helpTopic = "669";
            HelpTopics.SnapPlusHelp(this, helpTopic);
        }

        /// <summary>
        /// Wired to CheckedChanged of both radio buttons, so a mode switch calls loadPage once for
        /// the button being cleared and once for the one being checked; both calls rebuild the page
        /// for the final checked state.
        /// </summary>
        private void radioButtonEditModeCheckChanged_Click(object sender, EventArgs e)
        {
            loadPage();
        }

        /// <summary>
        /// The year panel is visible only in Source mode, so in practice the user reaches this
        /// handler only from that mode.
        /// </summary>
        private void comboBoxCropYear_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.comboBoxCropYear.SelectedItem == null)
                return;

            // CropYear is updated by TryParse only when the selected text parses as a number.
            if (int.TryParse(this.comboBoxCropYear.SelectedItem.ToString(), out CropYear))
            {
                // loadSources sets CropYear again and refilters SourcesList, so no data-layer
                // reload is needed to change years.
                loadSources(CropYear);
                if (radioButtonSource.Checked)
                {
                    buttonAdd.Text = "Add a " + CropYear.ToString() + " source";
                    toolTip1.SetToolTip(buttonEdit, "Edit source NI value for " + CropYear.ToString());
                }
            }
        }

        /// <summary>
        /// Fills the detail boxes from the list for the current mode. In Source mode the
        /// application count is looked up by source ID and year.
        /// </summary>
        private void listBoxNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            int xx = listBoxNames.SelectedIndex;
            textBoxName.Text = "";
            textBoxNI.Text = "";
            labelApps.Text = "";

            // A -1 index occurs while the list is cleared or empty; the boxes then stay blank.
            if (xx < 0) return;

            if (radioButtonName.Checked)
            {
                textBoxName.Text = NamesList[xx].Name;
                labelApps.Text = "";
            }
            else
            {
                textBoxName.Text = CropYearSourcesList[xx].limeName;
                textBoxNI.Text = "NI = " + CropYearSourcesList[xx].NI.ToString();

                LimeSources src = CropYearSourcesList[xx];
                List<LimeApps> apps = SnapPlus.GetData.Data.getLimeApplicationsBySourceID(FarmID, src.ID, src.CropYear);
                labelApps.Text = apps.Count.ToString() + " applications";
                // Changes the label text to the singular form when the count is exactly one.
                if (apps.Count == 1)
                    labelApps.Text = labelApps.Text.Replace("applications", "application");
            }
        }

        /// <summary>
        /// The meaning of the selected index depends on the mode. Name mode edits a name for all
        /// years, and Source mode edits the NI of one year's source.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            int xx = listBoxNames.SelectedIndex;
            if (xx < 0)
            {
                MessageBox.Show(this, "No list box item is selected.");
                return;
            }

            else if (radioButtonName.Checked)
            {
                RenameSource(xx);
            }
            else
            {
                ResetNI(xx);
            }
        }



        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // If the user cancels the dialog, xx keeps the old selection, and the same row is
            // selected again after loadPage.
            int xx = listBoxNames.SelectedIndex;
            string theName = "";

            if (radioButtonSource.Checked)
            {
                List<string> lst = new List<string>();
                // Offers only the names that have no source in the selected year, since each name
                // may appear once per year.
                foreach (LimeNames item in NamesList)
                    if (CropYearSourcesList.FindIndex(Item => Item.limeName.Equals(item.Name)) < 0)
                        lst.Add(item.Name);

                lst.Sort();

                // The last argument lets the user type a name that is not in the offered list.
                DialogComboBox addSource = new DialogComboBox("Add lime source for " + CropYear.ToString(), "Select source name \r\n(or type in new name)", lst, true);
                if (addSource.ShowDialog(this) == DialogResult.OK)
                {
                    theName = addSource.getResult();
                    // The result is read before the dialog is disposed.
                    addSource.Dispose();
                    if (string.IsNullOrWhiteSpace(theName))
                    {
                        MessageBox.Show(this, "The source name may not be blank.");
                        return;
                    }

                    // A non-negative index means the name already has a source in this year.
                    int yy = SnapPlus.GetData.Data.getLimeSourceIndex(FarmID, theName, CropYear);
                    if (yy >= 0)
                    {
                        MessageBox.Show(this, "This source already exists in " + CropYear.ToString() + ".");
                        return;
                    }

                    // A case-insensitive match reuses an existing name entry. Typing "ag lime"
                    // when "Ag Lime" exists links the new source to that entry and stores its
                    // spelling "Ag Lime".
                    LimeNames limeName = NamesList.Find(item => item.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
                    if (limeName == null)
                    {
                        limeName = new LimeNames();
                        limeName.farmID = FarmID;
                        limeName.Name = theName;

                        // The new entry is added to the data layer but not to NamesList; loadLists
                        // picks it up after the save.
                        SnapPlus.UpdateData.Data.AddToList(limeName, true);
                    }

                    // A source with the same name in another year provides the NI. Otherwise the
                    // NI comes from the first listed number found in the name, defaulting to 65.
                    // Example: "Ag Lime 85" gives 85, but "Lime 100" matches no earlier entry and
                    // also gives 100.
                    LimeSources src = SnapPlus.GetData.Data.getOtherLimeSource(FarmID, theName, CropYear);
                    double newNI = 65.0;

                    if (src != null && !src.ID.Equals(Guid.Empty))
                        newNI = src.NI;
                    else
                    {
                        if (theName.Contains((25).ToString())) newNI = 25.0;
                        else if (theName.Contains((35).ToString())) newNI = 35.0;
                        else if (theName.Contains((45).ToString())) newNI = 45.0;
                        else if (theName.Contains((55).ToString())) newNI = 55.0;
                        else if (theName.Contains((65).ToString())) newNI = 65.0;
                        else if (theName.Contains((75).ToString())) newNI = 75.0;
                        else if (theName.Contains((85).ToString())) newNI = 85.0;
                        else if (theName.Contains((95).ToString())) newNI = 95.0;
                        else if (theName.Contains((100).ToString())) newNI = 100.0;
                    }

                    // The new source copies the farm, ID and stored spelling from the name entry
                    // and takes the crop year shown.
                    LimeSources limeSource = new LimeSources();

                    limeSource.farmID = limeName.farmID;
                    limeSource.CropYear = CropYear;
                    limeSource.limeID = limeName.ID;
                    limeSource.limeName = limeName.Name;

                    limeSource.NI = newNI;
                    SnapPlus.UpdateData.Data.AddToList(limeSource, true);

                    SnapPlus.DataAccess.Data.Save(false);
                    // A reload is needed so CropYearSourcesList holds the new source before its
                    // index is looked up.
                    loadLists();
                    
                    // The new entry is found again after reloading so it can be selected; the
                    // match is case-sensitive here.
                    xx = CropYearSourcesList.FindIndex(Item=> Item.limeName.Equals(theName));
                }
            }
            else
            {
                // In Name mode only a name entry is created; it gets no source in any year until
                // one is added in Source mode.
                DialogInputBox addSource = new DialogInputBox("Enter lime source name", "");
                if (addSource.ShowDialog(this) == DialogResult.OK)
                {
                    theName = addSource.TheText;
                    addSource.Dispose();

                    if (string.IsNullOrWhiteSpace(theName))
                    {
                        MessageBox.Show(this, "The new source name may mot be blank.");
                        return;
                    }

                    // Blocks a duplicate name before a new name entry is created.
                    LimeNames limeName = SnapPlus.GetData.Data.getLimeName(FarmID, theName);
                    if (limeName != null && !limeName.ID.Equals(Guid.Empty))
                    {
                        MessageBox.Show(this, "This anme already exists.");
                        return;
                    }

                    // A new entry is always created here, replacing any empty result from the
                    // lookup.
                    limeName = new LimeNames();

                    limeName.farmID = FarmID;
                    limeName.Name = theName;
                    SnapPlus.UpdateData.Data.AddToList(limeName, true);

                    // Only the LimeNames table is written here, unlike the full Save used
                    // elsewhere.
                    SnapPlus.UpdateData.Data.SaveToDatabase(typeof(LimeNames));
                    loadLists();
                    
                    // theName is the exact text stored, so this finds the new entry in the freshly
                    // sorted NamesList.
                    xx = NamesList.FindIndex(Item => Item.Name.Equals(theName));
                }
            }

            // Rebuilds the list and then selects the added item, which is -1 when nothing was
            // added, so setListBoxItem falls back to the first row.
            loadPage();

            // loadPage has already reselected the old position; this moves the selection to the
            // added row.
            setListBoxItem(xx);
        }

        /// <summary>
        /// Only reachable in Source mode, the only mode that shows this button, so the index refers
        /// to CropYearSourcesList.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int xx = listBoxNames.SelectedIndex;
            if (xx < 0) return;

            bool deleteSource = false;

            LimeSources limeSource = CropYearSourcesList[xx];
            // Applications are matched by the source's ID and year, the same lookup the list's
            // application count uses.
            List<LimeApps> apps = SnapPlus.GetData.Data.getLimeApplicationsBySourceID(FarmID, limeSource.ID, limeSource.CropYear);
            // With no applications the user is only asked to confirm the source delete.
            if (apps.Count < 1)
            {
                string message = "There are no '" + limeSource.limeName + "' applications in " + limeSource.CropYear.ToString() + "\r\n\r\nContinue deleting source?";

                DialogResult dgResult = MessageBox.Show(this, message, "Delete lime source", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (dgResult != DialogResult.OK) return;

                deleteSource = true;
            }
            else
            {
                string message = "WARNING: Deleting this source will also delete the "
                    + "\r\n" + apps.Count.ToString() + " applications using this source in " + limeSource.CropYear.ToString() + "."
                    + "\r\n\r\nYes - Delete source and applications.\r\nNo  - Delete applications only.\r\nCancel - Do not delete anything.";
                // Changes the message to the singular form when only one application is affected.
                if (apps.Count == 1)
                    message = message.Replace("applications", "application");

                DialogResult dgResult = MessageBox.Show(this, message, "Delete lime source", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dgResult == DialogResult.Cancel) return;
                // Yes deletes the source. No deletes only the applications and keeps the source
                // for this year.
                if (dgResult == DialogResult.Yes)
                {
                    deleteSource = true;
                }
            }

            // The source record is deleted when deleteSource is set; otherwise only this year's
            // applications for it are deleted.
            if (deleteSource)
                SnapPlus.RemoveData.Data.DeleteFromList(limeSource);
            else
                SnapPlus.RemoveData.Data.DeleteFromList(apps);

            SnapPlus.DataAccess.Data.Save(false);

            // Cleared directly, because rebuilding the list does not always raise a selection
            // change that would reset it.
            labelApps.Text = "0 applications";
            // loadLists must come first, because loadPage filters the refreshed SourcesList for
            // the current year.
            loadLists();
            loadPage();            
        }

        /// <summary>
        /// components owns toolTip1, so disposing it also releases the tooltip.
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
        /// Builds the layout. The Close button has DialogResult Cancel, so it closes the dialog
        /// with no click handler, and FormClosing then refreshes changed fields. The year combo is
        /// a DropDownList, so only the years added in Load can be chosen. Button texts and the note
        /// set here are overwritten by loadPage and Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogEditLime));
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelSave = new System.Windows.Forms.Panel();
            this.labelApps = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.panelRight = new System.Windows.Forms.Panel();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.textBoxNI = new System.Windows.Forms.TextBox();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.listBoxNames = new System.Windows.Forms.ListBox();
            this.panelCropYear = new System.Windows.Forms.Panel();
            this.comboBoxCropYear = new System.Windows.Forms.ComboBox();
            this.labelYear = new System.Windows.Forms.Label();
            this.groupBoxSelect = new System.Windows.Forms.GroupBox();
            this.radioButtonSource = new System.Windows.Forms.RadioButton();
            this.radioButtonName = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelSave.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelCropYear.SuspendLayout();
            this.groupBoxSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.AllowDrop = true;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(454, 9);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // panelSave
            // 
            this.panelSave.Controls.Add(this.labelApps);
            this.panelSave.Controls.Add(this.buttonDelete);
            this.panelSave.Controls.Add(this.buttonClose);
            this.panelSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSave.Location = new System.Drawing.Point(0, 399);
            this.panelSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSave.Name = "panelSave";
            this.panelSave.Size = new System.Drawing.Size(554, 40);
            this.panelSave.TabIndex = 6;
            // 
            // labelApps
            // 
            this.labelApps.AutoSize = true;
            this.labelApps.Location = new System.Drawing.Point(186, 12);
            this.labelApps.Name = "labelApps";
            this.labelApps.Size = new System.Drawing.Size(88, 16);
            this.labelApps.TabIndex = 14;
            this.labelApps.Text = "# applications";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(20, 7);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(160, 26);
            this.buttonDelete.TabIndex = 9;
            this.buttonDelete.Text = "Delete a 2015 source";
            this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonDelete, "Delete the selected fertilizer");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(554, 50);
            this.panel1.TabIndex = 7;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(224, 12);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(150, 26);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add a 2015 source";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.buttonEdit);
            this.panelRight.Controls.Add(this.textBoxNI);
            this.panelRight.Controls.Add(this.textBoxNote);
            this.panelRight.Controls.Add(this.labelName);
            this.panelRight.Controls.Add(this.textBoxName);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(207, 50);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(347, 349);
            this.panelRight.TabIndex = 12;
            // 
            // buttonEdit
            // 
            this.buttonEdit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.Location = new System.Drawing.Point(296, 215);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(26, 26);
            this.buttonEdit.TabIndex = 4;
            this.buttonEdit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEdit, "Edit source NI value");
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // textBoxNI
            // 
            this.textBoxNI.CausesValidation = false;
            this.textBoxNI.Location = new System.Drawing.Point(17, 252);
            this.textBoxNI.Name = "textBoxNI";
            this.textBoxNI.ReadOnly = true;
            this.textBoxNI.Size = new System.Drawing.Size(271, 22);
            this.textBoxNI.TabIndex = 6;
            this.textBoxNI.TabStop = false;
            // 
            // textBoxNote
            // 
            this.textBoxNote.Location = new System.Drawing.Point(17, 7);
            this.textBoxNote.Multiline = true;
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.ReadOnly = true;
            this.textBoxNote.Size = new System.Drawing.Size(305, 175);
            this.textBoxNote.TabIndex = 25;
            this.textBoxNote.TabStop = false;
            this.textBoxNote.Text = "Note: <see code for text>";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(20, 196);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(85, 16);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "Source name";
            // 
            // textBoxName
            // 
            this.textBoxName.CausesValidation = false;
            this.textBoxName.Location = new System.Drawing.Point(17, 215);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.textBoxName.Size = new System.Drawing.Size(271, 22);
            this.textBoxName.TabIndex = 5;
            this.textBoxName.TabStop = false;
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.listBoxNames);
            this.panelLeft.Controls.Add(this.panelCropYear);
            this.panelLeft.Controls.Add(this.groupBoxSelect);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 50);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(207, 349);
            this.panelLeft.TabIndex = 11;
            // 
            // listBoxNames
            // 
            this.listBoxNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxNames.FormattingEnabled = true;
            this.listBoxNames.ItemHeight = 16;
            this.listBoxNames.Location = new System.Drawing.Point(0, 112);
            this.listBoxNames.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listBoxNames.Name = "listBoxNames";
            this.listBoxNames.Size = new System.Drawing.Size(207, 237);
            this.listBoxNames.TabIndex = 34;
            this.listBoxNames.SelectedIndexChanged += new System.EventHandler(this.listBoxNames_SelectedIndexChanged);
            // 
            // panelCropYear
            // 
            this.panelCropYear.Controls.Add(this.comboBoxCropYear);
            this.panelCropYear.Controls.Add(this.labelYear);
            this.panelCropYear.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCropYear.Location = new System.Drawing.Point(0, 51);
            this.panelCropYear.Name = "panelCropYear";
            this.panelCropYear.Size = new System.Drawing.Size(207, 61);
            this.panelCropYear.TabIndex = 33;
            // 
            // comboBoxCropYear
            // 
            this.comboBoxCropYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCropYear.FormattingEnabled = true;
            this.comboBoxCropYear.Location = new System.Drawing.Point(40, 29);
            this.comboBoxCropYear.Name = "comboBoxCropYear";
            this.comboBoxCropYear.Size = new System.Drawing.Size(121, 24);
            this.comboBoxCropYear.TabIndex = 3;
            this.comboBoxCropYear.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCropYear_SelectionChangeCommitted);
            // 
            // labelYear
            // 
            this.labelYear.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelYear.Location = new System.Drawing.Point(0, 0);
            this.labelYear.Name = "labelYear";
            this.labelYear.Size = new System.Drawing.Size(207, 26);
            this.labelYear.TabIndex = 0;
            this.labelYear.Text = "Crop Year";
            this.labelYear.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // groupBoxSelect
            // 
            this.groupBoxSelect.Controls.Add(this.radioButtonSource);
            this.groupBoxSelect.Controls.Add(this.radioButtonName);
            this.groupBoxSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSelect.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSelect.Name = "groupBoxSelect";
            this.groupBoxSelect.Size = new System.Drawing.Size(207, 51);
            this.groupBoxSelect.TabIndex = 32;
            this.groupBoxSelect.TabStop = false;
            this.groupBoxSelect.Text = "Select editing mode";
            // 
            // radioButtonSource
            // 
            this.radioButtonSource.AutoSize = true;
            this.radioButtonSource.Checked = true;
            this.radioButtonSource.Location = new System.Drawing.Point(111, 25);
            this.radioButtonSource.Name = "radioButtonSource";
            this.radioButtonSource.Size = new System.Drawing.Size(67, 20);
            this.radioButtonSource.TabIndex = 2;
            this.radioButtonSource.TabStop = true;
            this.radioButtonSource.Text = "Source";
            this.radioButtonSource.UseVisualStyleBackColor = true;
            this.radioButtonSource.CheckedChanged += new System.EventHandler(this.radioButtonEditModeCheckChanged_Click);
            // 
            // radioButtonName
            // 
            this.radioButtonName.AutoSize = true;
            this.radioButtonName.Location = new System.Drawing.Point(12, 25);
            this.radioButtonName.Name = "radioButtonName";
            this.radioButtonName.Size = new System.Drawing.Size(60, 20);
            this.radioButtonName.TabIndex = 1;
            this.radioButtonName.Text = "Name";
            this.radioButtonName.UseVisualStyleBackColor = true;
            this.radioButtonName.CheckedChanged += new System.EventHandler(this.radioButtonEditModeCheckChanged_Click);
            // 
            // DialogEditLime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 439);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelSave);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogEditLime";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Lime Names and Sources";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogEditLime_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogEditLime_FormClosing);
            this.Load += new System.EventHandler(this.DialogEditLime_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogEditLime_HelpRequested);
            this.panelSave.ResumeLayout(false);
            this.panelSave.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.panelCropYear.ResumeLayout(false);
            this.groupBoxSelect.ResumeLayout(false);
            this.groupBoxSelect.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
