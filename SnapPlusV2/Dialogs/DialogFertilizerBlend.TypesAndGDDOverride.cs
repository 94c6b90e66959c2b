/*
 * Holds small data types nested in the fertilizer blend dialog, plus a modal dialog for the corn
 * GDD override setting. The data types are a self-ordering min/max pair, nutrient amounts, a
 * nutrient index enum and a crop's nutrient needs. The dialog reads at construction whether any
 * field has an override. The user can toggle the check box or press Reset to clear overrides
 * everywhere. Afterwards the caller reads GDDOverrideReset and ResetAll.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
namespace SnapPlusV2.Dialogs {
    public partial class DialogFertilizerBlend : Form {
        /// <summary>
        /// Keeps Min &lt;= Max and both &gt;= 0 by swapping roles, so starting from 0..50, setting
        /// Min = 70 gives Min 50 and Max 70, and negatives become 0.
        /// </summary>
        private class TMinMax {
            private int _minValue = 0, _maxValue = 50;
            public int Min {
                get { return _minValue; }
                set { if (value < 0) value = 0; if (value <= _maxValue) _minValue = value; else { _minValue = _maxValue; _maxValue = value; } }
            }
            public int Max {
                get { return _maxValue; }
                // Likewise with 10..50, setting Max = 5 gives Min 5 and Max 10.
                set { if (value < 0) value = 0; if (value >= _minValue) _maxValue = value; else { _maxValue = _minValue; _minValue = value; } }
            }
        }
        private class TMinerals { public double N = 0.0, P2O5 = 0.0, K2O = 0.0, S = 0.0; }
        /// <summary>The index of a nutrient in MinMaxValues and the min/max text boxes.</summary>
        private enum TReceiver { N = 0, P2O5 = 1, K2O = 2 }
        private class TViewNeeds {
            public string Name = "", NeedsName = "";
            public double N = 0.0, P2O5 = 0.0, K2O = 0.0;
            public bool IsAlfalfa = false, IsCorn = false, IsCornOnCorn = false;
        }
    }
    public class DialogGDDOverride : Form {
        private bool gddOverrideInitial;
        private CheckBox checkBoxOverride;
        private Label labelStory;
        private Button btnAccept;
        private Button btnCancel;
        private Button btnReset;
        private ToolTip toolTip1;
        private Label labelExplain;
        private PictureBox pictureBox1;
        private GroupBox groupBox1;
        private Label labelGroupName;
        private IContainer components = null;
        /// <summary>
        /// Read after closing, since Accept and Cancel both close the dialog through their
        /// DialogResult.
        /// </summary>
        public bool GDDOverrideReset { get { return checkBoxOverride.Checked; } }
        private bool m_resetAll = false;
        public bool ResetAll { get { return m_resetAll; } }
        public DialogGDDOverride(string collection) {
            InitializeComponent();
            labelGroupName.Text = collection;
            // Kept so Cancel can restore the starting check state.
            gddOverrideInitial = SnapPlus.GetData.Data.HasFieldGDDOverride();
            checkBoxOverride.Checked = gddOverrideInitial;
            // Reset is usable only when an override exists; when disabled it is drawn with dimmed
            // colors.
            btnReset.Enabled = gddOverrideInitial;
            if (!btnReset.Enabled) { btnReset.BackColor = Color.Goldenrod; btnReset.ForeColor = Color.Gray; }
            this.ActiveControl = btnAccept;
        }
        private void btnReset_Click(object sender, EventArgs e) {
            // Setting m_resetAll last matters, because unchecking fires CheckedChanged, which
            // clears the flag.
            checkBoxOverride.Checked = false; btnReset.BackColor = SystemColors.ControlDark; btnReset.ForeColor = SystemColors.Info; m_resetAll = true;
        }
        private void btnAccept_Click(object sender, EventArgs e) { Close(); }
        private void btnCancel_Click(object sender, EventArgs e) { checkBoxOverride.Checked = gddOverrideInitial; m_resetAll = false; }
        /// <summary>
        /// Any manual toggle cancels a pending Reset.
        /// </summary>
        private void checkBoxOverride_CheckedChanged(object sender, EventArgs e) { m_resetAll = false; }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DialogGDDOverride));
            this.checkBoxOverride = new CheckBox();
            this.labelStory = new Label();
            this.btnAccept = new Button();
            this.btnCancel = new Button();
            this.btnReset = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.labelExplain = new Label();
            this.pictureBox1 = new PictureBox();
            this.groupBox1 = new GroupBox();
            this.labelGroupName = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // checkBoxOverride
            this.checkBoxOverride.AutoSize = true;
            this.checkBoxOverride.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.checkBoxOverride.Location = new Point(6, 14);
            this.checkBoxOverride.Name = "checkBoxOverride";
            this.checkBoxOverride.Size = new Size(87, 36);
            this.checkBoxOverride.TabIndex = 1;
            this.checkBoxOverride.Text = "GDD \r\nOverride";
            this.checkBoxOverride.UseVisualStyleBackColor = true;
            this.checkBoxOverride.CheckedChanged += this.checkBoxOverride_CheckedChanged;
            // labelStory
            this.labelStory.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelStory.Location = new Point(12, 0);
            this.labelStory.Name = "labelStory";
            this.labelStory.Padding = new Padding(8);
            this.labelStory.Size = new Size(319, 225);
            this.labelStory.TabIndex = 1;
            this.labelStory.Text = resources.GetString("labelStory.Text");
            // btnAccept
            this.btnAccept.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAccept.BackColor = SystemColors.Highlight;
            this.btnAccept.DialogResult = DialogResult.OK;
            this.btnAccept.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnAccept.ForeColor = SystemColors.HighlightText;
            this.btnAccept.Location = new Point(59, 109);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new Size(70, 33);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "Accept";
            this.toolTip1.SetToolTip(this.btnAccept, "Accept new setting");
            this.btnAccept.UseVisualStyleBackColor = false;
            this.btnAccept.Click += this.btnAccept_Click;
            // btnCancel
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.BackColor = SystemColors.ButtonFace;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancel.Location = new Point(176, 109);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(62, 33);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "Cancel";
            this.toolTip1.SetToolTip(this.btnCancel, "Cancel and keep old setting");
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += this.btnCancel_Click;
            // btnReset
            this.btnReset.BackColor = SystemColors.Info;
            this.btnReset.FlatAppearance.BorderColor = Color.Gray;
            this.btnReset.FlatAppearance.BorderSize = 2;
            this.btnReset.FlatStyle = FlatStyle.Flat;
            this.btnReset.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnReset.ForeColor = SystemColors.ControlText;
            this.btnReset.Location = new Point(18, 56);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(60, 32);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "Reset";
            this.toolTip1.SetToolTip(this.btnReset, "Reset all GDD overrides for all field groups");
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += this.btnReset_Click;
            // labelExplain
            this.labelExplain.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelExplain.Location = new Point(93, 16);
            this.labelExplain.Name = "labelExplain";
            this.labelExplain.Size = new Size(202, 77);
            this.labelExplain.TabIndex = 4;
            this.labelExplain.Text = "On if any fields or groups of fields use GDD Override,  \r\n\r\nUse Reset to turn off for all fields.";
            // pictureBox1
            this.pictureBox1.Image = SnapPlusV2.Properties.Resources.WI_GDDmap;
            this.pictureBox1.Location = new Point(335, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(375, 412);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // groupBox1
            this.groupBox1.BackColor = SystemColors.ControlLightLight;
            this.groupBox1.Controls.Add(this.checkBoxOverride);
            this.groupBox1.Controls.Add(this.labelExplain);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnReset);
            this.groupBox1.Controls.Add(this.btnAccept);
            this.groupBox1.FlatStyle = FlatStyle.Flat;
            this.groupBox1.Location = new Point(15, 253);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(301, 148);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // labelGroupName
            this.labelGroupName.AutoSize = true;
            this.labelGroupName.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelGroupName.Location = new Point(18, 225);
            this.labelGroupName.Name = "labelGroupName";
            this.labelGroupName.Size = new Size(43, 18);
            this.labelGroupName.TabIndex = 7;
            this.labelGroupName.Text = "Farm";
            // DialogGDDOverride
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(711, 413);
            this.Controls.Add(this.labelGroupName);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelStory);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "DialogGDDOverride";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "GDD Override for Corn";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
