/*
 * Shows a farm's fertilizer names filtered to dry or liquid sources, the NPKS values of the
 * selected name, and a rename action that checks for a clash with the other type before saving.
 * The constructor only stores the farm and crop year; the Load handler runs Init, which resets
 * state and calls FillList. FillList reloads names and sources from the data layer and selects the
 * first entry. Choosing a list item or renaming updates CurrentName through CopyToCurrentName,
 * which reads the sources FillList loaded. Renames add the fields they affect to the public
 * changedFields list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Windows.Forms;
using static SnapPlus.GetData;
using SnapPlus.DejaDAL;
using static SnapPlus.GetLookup;
using SnapPlus.LookupDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using static SnapPlusV2.Tabs.NutrientSourcesTab;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogEditFertilizerNames : Form
    {
        private Guid FarmID;
        private int CropYear;
        private FertilizerNames CurrentName;
        /// <summary>
        /// Reloaded on every FillList call; CopyToCurrentName searches this list for NPKS values,
        /// so it shows stale or "na" values if called before FillList has loaded it.
        /// </summary>
        private List<FertilizerSources> theSources = new List<FertilizerSources>();
        /// <summary>
        /// Public so it can be read outside the dialog; Init clears it on each Load, and every
        /// successful rename appends to it by ref.
        /// </summary>
        public List<Fields> changedFields = new List<Fields>();

        /// <summary>
        /// No data is read here; loading waits for the Load event so the controls exist before
        /// FillList fills them.
        /// </summary>
        public DialogEditFertilizerNames(Guid farmID, int theCropYear)
        {
            InitializeComponent();
            FarmID = farmID;
            CropYear = theCropYear;
        }

        private void Init(Guid farmID, int theCropYear)
        {
            try
            {
                ActiveControl = buttonAdd;
                changedFields.Clear();

                FarmID = farmID;
                CropYear = theCropYear;

                // ID stays Guid.Empty until a list entry is found and copied in.
                CurrentName = new FertilizerNames();
                CurrentName.ID = Guid.Empty;

                textBoxNote.Text = "Note: Modifying the source name may change those data for ALL cropping years.\r\n\r\n";
                textBoxNote.Text +=
                    "If you require a similar source, you are encouraged to ADD a new source.";

                radioButtonSelDry.Checked = true;

                // With an empty farm ID the header, detail panel and type selector are disabled,
                // but FillList still runs and may fill the list.
                if (farmID.Equals(Guid.Empty))
                {
                    panelHeader.Enabled = false;
                    panelFormulation.Enabled = false;
                    groupBoxShowType.Enabled = false;
                }

                FillList();
            }
            catch (Exception ex)
            {
                Log.WriteEntry("Error Initializing:" + ex.Message, "DialogEditFertilizerNames::Init()", Log.Error);
            }
        }

        /// <summary>
        /// A name is listed only when at least one source with that name's ID matches the chosen
        /// type, so a name with both a dry and a liquid source appears under both buttons.
        /// </summary>
        private void FillList()
        {
            listBoxFertilizers.Items.Clear();
            var theName = getFertilizerNames(FarmID);
            theSources = getFertilizerSources(FarmID);
            // Returning here leaves the name box and edit button as they were before the call.
            if (theName == null) return;
            if (radioButtonSelDry.Checked)
            {
                foreach (var Item in theName)
                {
                    if (theSources.FindIndex(delegate(FertilizerSources item) { return item.fertilizerID.Equals(Item.ID) && item.IsSolid; }) < 0) continue;
                    listBoxFertilizers.Items.Add(Item.Name);
                }
            }
            else
            {
                foreach (var Item in theName)
                {
                    if (theSources.FindIndex(delegate(FertilizerSources item) { return item.fertilizerID.Equals(Item.ID) && !item.IsSolid; }) < 0) continue;
                    listBoxFertilizers.Items.Add(Item.Name);
                }
            }
            
            if (listBoxFertilizers.Items.Count > 0)
            {
                string seltext = listBoxFertilizers.Items[0].ToString();
                FertilizerNames nameItem = getFertilizerName(seltext);
                if (nameItem != null)
                {
                    CopyToCurrentName(nameItem);
                    // Moving from -1 to 0 raises SelectedValueChanged, so the selection handler
                    // repeats the same lookup and copy.
                    listBoxFertilizers.SelectedIndex = 0;
                    listBoxFertilizers.SelectedItem = listBoxFertilizers.Items[0];
                    textBoxName.Text = CurrentName.Name;
                }
            }
            else
            {
                listBoxFertilizers.SelectedIndex = -1;
                listBoxFertilizers.SelectedItem = null;
                textBoxName.Text = "";
            }
            
            textBoxName.ReadOnly = true;
            // Renaming is offered only when the filtered list has at least one entry.
            buttonEditName.Enabled = listBoxFertilizers.Items.Count > 0;
        }

        /// <summary>
        /// Copies the fields into the existing CurrentName instead of replacing it, and marks it
        /// clean. NPKS comes from the first source with this ID, whatever its type; for N=46 and
        /// the rest 0 the label reads "NPKS = (46, 0, 0, 0)".
        /// </summary>
        private void CopyToCurrentName(FertilizerNames theName)
        {
            if (theName == null) return;
            CurrentName.ID = theName.ID;
            CurrentName.farmID = theName.farmID;
            CurrentName.Name = theName.Name;
            CurrentName.IsDirty = false;
            FertilizerSources item = theSources.Find(delegate(FertilizerSources i) { return i.fertilizerID.Equals(CurrentName.ID); });
            if (item != null)
            {
                labelNPKS.Text = "NPKS = (" + item.N.ToString() + ", " + item.P2O5.ToString() + ", " + item.K2O.ToString() + ", " + item.S.ToString() + ")";
            }
            else
            {
                labelNPKS.Text = "NPKS = (na,na,na,na)";
            }
        }

        #region Data Access
        /// <summary>
        /// Looks up by the displayed text and passes Guid.Empty rather than FarmID as the farm
        /// argument.
        /// </summary>
        private FertilizerNames getFertilizerName(string theName)
        {
            return SnapPlus.GetData.Data.getFertilizerName(Guid.Empty, theName);
        }

        private List<FertilizerNames> getFertilizerNames(Guid farmID)
        {
            return SnapPlus.GetData.Data.getFertilizerNames(farmID);
        }

        private List<FertilizerSources> getFertilizerSources(Guid farmID)
        {
            List<FertilizerSources> fertilizerSources =
                SnapPlus.GetData.Data.getFertilizerSources(farmID);
            return fertilizerSources;
        }

        #endregion

        private void DialogEditFertilizerNames_Load(object sender, EventArgs e)
        {
            Init(FarmID, CropYear);
        }

        private void radioButtonSelFertilizer_Click(object sender, EventArgs e)
        {
            FillList();
        }

        /// <summary>
        /// A new name may match an existing source of the same type, since only a type mismatch is
        /// rejected. If no farm source has that name, the standard fertilizer lookup is checked for
        /// the same type mismatch. The dialog title switches to "Edit LIQUID fertilizer name" when
        /// Liquid is selected.
        /// </summary>
        private void buttonEditName_Click(object sender, EventArgs e)
        {
            // Get name
            var theInputBox = new DialogInputBox("Modify fertilizer source name", CurrentName.Name);
            if (theInputBox.ShowDialog(this) == DialogResult.OK)
            {
                // Trimming first means "  Urea " is checked and saved as "Urea".
                string theName = theInputBox.TheText.Trim();
                theInputBox.Dispose();

                // Test that the name doesn't already exist
                FertilizerSources theSource = SnapPlus.GetData.Data.getFertilizerSourceByName(theName);
                if (theSource != null && !theSource.ID.Equals(Guid.Empty))
                {
                    if (theSource.IsSolid != radioButtonSelDry.Checked)
                    {
                        string Title = "Edit DRY fertilizer name";
                        if (radioButtonSelLiquid.Checked) Title = Title.Replace("DRY", "LIQUID");
                        var msg = "The name you entered '" + theSource.fertilizerName + "' already exists as a ";
                        if (theSource.IsSolid) msg += "dry"; else msg += "liquid";
                        msg += " fertilizer.\r\n\r\nEnter a different name.";
                        MessageBox.Show(this, msg, Title);
                        return;
                    }
                }
                else
                {
                    // test standard fertilizers
                    MiscData_SnapFertilizer standardFert = SnapPlus.GetLookup.Data.getMiscData_Fertilizer(theName);
                    if (standardFert != null && !standardFert.ID.Equals(Guid.Empty) && standardFert.IsSolid != radioButtonSelDry.Checked)
                    {
                        string Title = "Edit DRY fertilizer name";
                        if (radioButtonSelLiquid.Checked) Title = Title.Replace("DRY", "LIQUID");
                        var msg = "The name you entered '" + standardFert.Name + "' already exists as a standard ";
                        if (standardFert.IsSolid) msg += "dry"; else msg += "liquid";
                        msg += " fertilizer.\r\n\r\nEnter a different name.";
                        MessageBox.Show(this, msg, Title);
                        return;
                    }
                }

                // Stores the new name and adds affected fields to changedFields; FillList then
                // reloads the list, so the selection moves back to the first entry.
                SnapPlusV2.Tabs.NutrientSourcesTab.Data.UpdateSourceName(CurrentName, theName, ref changedFields);

                FillList();
            }
        }

        private void listBoxFertilizers_SelectedValueChanged(object sender, EventArgs e)
        {
            int i = listBoxFertilizers.SelectedIndex;
            // Clearing the list or setting the index to -1 raises this event with an index of -1,
            // which is skipped here.
            if (i < 0 || i >= listBoxFertilizers.Items.Count) return;
            string seltext = listBoxFertilizers.Items[i].ToString();
            FertilizerNames nameItem = getFertilizerName(seltext);
            if (nameItem != null)
            {
                CopyToCurrentName(nameItem);
                textBoxName.Text = CurrentName.Name;
            }
        }

        #region Help
        /// <summary>
        /// Each of the three help handlers opens the same topic string.
        /// </summary>
        private void buttonEditName_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string helpString = "533";
            HelpTopics.SnapPlusHelp(this, helpString);
        }

        private void panelLeft_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string helpString = "533";
            HelpTopics.SnapPlusHelp(this, helpString);
        }

        private void DialogEditFertilizerNames_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string helpString = "533";
            HelpTopics.SnapPlusHelp(this, helpString);
        }
        #endregion

    }
}
