/*
 * Copies one of the user's own rotations into the shared database under a chosen name. On load the
 * form lists the local rotation names and caches the names already shared. Picking a rotation puts
 * its name in the read-only "Shared As" box, which the edit button can replace. Export calls
 * ShareRotation, which refuses cached names, then copies the rotation header, each crop-year row
 * and each row's applications into shared records and saves them. The cache and ExportCount last
 * as long as the dialog, so a name shared earlier in the session is also refused.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using static SnapPlus.GetData;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogExportRotation : Form
    {
        /// <summary>
        /// Names already in the shared database, loaded on Load and extended after each export.
        /// They are compared ignoring case, so "Corn" blocks "corn".
        /// </summary>
        private List<string> SharedRotationNames = new List<string>();
        /// <summary>
        /// Count of successful exports in this dialog session, shown in labelExported.
        /// </summary>
        private int ExportCount = 0;

        public DialogExportRotation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true only after at least one crop-year row has been copied and saved. A name
        /// clash or an unknown source rotation shows a message and returns false before anything is
        /// added.
        /// </summary>
        private bool ShareRotation(string myName, string sharedName)
        {
            bool rVal = false;
            if (SharedRotationNames.FindIndex(r => r.Equals(sharedName, System.StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                MessageBox.Show(this, "The 'Shared As rotation name' already exists.");
                return rVal;
            }
            SnapPlus.DejaDAL.Rotations rot = Data.getRotation(System.Guid.Empty, myName);
            // A null result or an empty ID both count as not found.
            if (rot == null || rot.ID.Equals(System.Guid.Empty))
            {
                MessageBox.Show(this, "My rotation not found: " + myName);
                return rVal;
            }
            List<SnapPlus.DejaDAL.RotationData> lstRotationData= Data.getRotationDataList(rot.farmID, rot.ID);

            SnapPlus.SharedDAL.RotationNames sharedRot = new SnapPlus.SharedDAL.RotationNames();
            sharedRot.Name = sharedName;
            sharedRot.farmID = rot.farmID;
            SnapPlus.GetShared.Data.AddToList(sharedRot);

            // The name is cached as soon as the header is queued, so a later export in this
            // session under the same name is refused.
            SharedRotationNames.Add(sharedRot.Name);

            foreach (SnapPlus.DejaDAL.RotationData rd in lstRotationData)
            {
                SnapPlus.SharedDAL.RotationCropData rcd = new SnapPlus.SharedDAL.RotationCropData();
                rcd.farmID = sharedRot.farmID;
                // Child rows take the shared header's farm and ID rather than the source
                // rotation's, which ties them to the shared copy.
                rcd.rotationID = sharedRot.ID;
                rcd.Crop = rd.Crop;
                rcd.Irrigated = rd.Irrigated;
                rcd.RotYear = rd.RotYear;
                rcd.Tillage = rd.Tillage;
                rcd.YieldGoal = rd.YieldGoal;
                SnapPlus.GetShared.Data.AddToList(rcd);

                List<SnapPlus.DejaDAL.RotationApps> lstRotationApps = Data.getRotationAppsList(rd.farmID, rd.rotationID, rd.ID);
                foreach (SnapPlus.DejaDAL.RotationApps ra in lstRotationApps)
                {
                    SnapPlus.SharedDAL.RotationApplications rap = new SnapPlus.SharedDAL.RotationApplications();
                    rap.farmID = sharedRot.farmID;
                    rap.rotationID = sharedRot.ID;
                    rap.Rate = ra.Rate;
                    // Each application points, through rcd.ID, to the shared crop-year record it
                    // was copied beside.
                    rap.rotYearID = rcd.ID;
                    rap.Season = ra.Season;
                    rap.SeasonCode = ra.SeasonCode;
                    rap.SourceClass = ra.SourceClass;
                    rap.SpreadMethod = ra.SpreadMethod;
                    rap.sourceID = ra.sourceID;
                    rap.sourceName = ra.sourceName;
                    SnapPlus.GetShared.Data.AddToList(rap);
                }
                // Saves once per crop-year row, after that row and its applications are queued.
                SnapPlus.GetShared.Data.SaveToDatabase();
                rVal = true;
            }
            return rVal;
        }

        private void DialogExportRotation_Load(object sender, System.EventArgs e)
        {
            // Puts each sentence on its own line: "A.  B." becomes "\r\nA.\r\n  B.\r\n".
            this.textBoxheader.Text = "\r\n" + this.textBoxheader.Text;
            this.textBoxheader.Text = this.textBoxheader.Text.Replace(".", ".\r\n");
            SharedRotationNames.Clear();
            // Replaces the list with the shared store's names, so the Clear above acts on the old
            // list.
            SharedRotationNames = SnapPlus.GetShared.Data.getRotationNames();
            comboBoxRotationNames.Items.Clear();
            List<string>RotationNames = Data.getRotationNames(System.Guid.Empty);
            foreach (string s in RotationNames)
                comboBoxRotationNames.Items.Add(s);
        }

        /// <summary>
        /// Wired to SelectedIndexChanged. Each new selection resets the shared name to the chosen
        /// local name.
        /// </summary>
        private void comboBoxRotationNames_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            textBoxNewName.Text = "";
            if (comboBoxRotationNames.SelectedItem != null)
                textBoxNewName.Text = comboBoxRotationNames.SelectedItem.ToString();
        }

        private void buttonEditSaredRotationName_Click(object sender, System.EventArgs e)
        {
            if (comboBoxRotationNames.SelectedItem == null)
                return;
            string saredRotationName = comboBoxRotationNames.SelectedItem.ToString();
            DialogInputBox dlgInput = new DialogInputBox("Edit shared rotation name", saredRotationName);
            if (dlgInput.ShowDialog(this) == DialogResult.OK)
            { }
        }

        private void buttonEditExportName_Click(object sender, System.EventArgs e)
        {
            if (comboBoxRotationNames.SelectedItem == null)
                return;
            string sharedName = this.textBoxNewName.Text;
            DialogInputBox dlg = new DialogInputBox("Edit shared rotation name", sharedName);
            bool bOK = (dlg.ShowDialog(this) == DialogResult.OK);
            if (bOK)
            {
                // Uses the same case-insensitive check as ShareRotation, so a clashing name is
                // refused here and the box keeps its old text.
                if (SharedRotationNames.FindIndex(r => r.Equals(dlg.TheText, System.StringComparison.OrdinalIgnoreCase)) >= 0)
                {
                    MessageBox.Show(this, "The 'Shared As rotation name' already exists.");
                    return;
                }
                textBoxNewName.Text = dlg.TheText;
            }
        }

        private void buttonExport_Click(object sender, System.EventArgs e)
        {
            if (comboBoxRotationNames.SelectedItem != null)
            {
                string myRotationName = comboBoxRotationNames.SelectedItem.ToString();
                string sharedRotationName = this.textBoxNewName.Text;
                if (ShareRotation(myRotationName, sharedRotationName))
                    ExportCount++;
            }
            // Runs even when nothing is selected or the export fails, so the label always shows
            // the running total.
            labelExported.Text = ExportCount.ToString() + " rotations exported.";
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
