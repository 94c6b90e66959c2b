/*
 * Fills a list with the names of the nutrient systems that getSystemsList returns, in that order.
 * On OK or a double click it loads the chosen system and its applications into the public
 * properties. The list index is used directly on systems, so both must keep the same order. With
 * no systems the caption says so and OK does nothing, which leaves Cancel as the way out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Picks one of the farm's nutrient systems (made in the nutrient system editor) and hands
    /// back the system with its applications.
    /// </summary>
    public class DialogSelectSystem : Form
    {
        private Label labelCaption = new Label();
        private ListBox listBoxSystems = new ListBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();
        private List<Rotations> systems;

        /// <summary>The chosen system; null when none is chosen.</summary>
        public Rotations SystemToApply { get; private set; }
        /// <summary>The applications of the chosen system.</summary>
        public List<RotationApps> AppsToApply { get; private set; }

        public DialogSelectSystem()
        {
            InitializeComponent();
            systems = GetData.Data.getSystemsList();
            foreach (Rotations system in systems)
                listBoxSystems.Items.Add(system.Name);
            if (listBoxSystems.Items.Count > 0)
                listBoxSystems.SelectedIndex = 0;
            else
                labelCaption.Text = "There are no nutrient systems. Make one in the nutrient system editor.";
        }

        /// <summary>
        /// A double click on a system runs the same handler as OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelCaption.SetBounds(12, 9, 300, 24);
            labelCaption.Text = "Select the nutrient system to apply.";
            listBoxSystems.SetBounds(12, 36, 300, 200);
            listBoxSystems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBoxSystems.DoubleClick += buttonOK_Click;
            buttonOK.Text = "OK";
            buttonOK.SetBounds(146, 246, 80, 25);
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(232, 246, 80, 25);
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ClientSize = new Size(324, 282);
            this.Controls.AddRange(new Control[] { labelCaption, listBoxSystems, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Nutrient System";
            this.ResumeLayout(false);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int index = listBoxSystems.SelectedIndex;
            if (index < 0)
                return;
            SystemToApply = systems[index];
            // Applications are fetched only now, and only for the chosen system, by its farm ID
            // and ID.
            AppsToApply = GetData.Data.getRotationAppsByRotID(SystemToApply.farmID, SystemToApply.ID);
            // The OK button carries no DialogResult of its own, so the dialog closes only here,
            // after a system has been found.
            DialogResult = DialogResult.OK;
        }
    }
}
