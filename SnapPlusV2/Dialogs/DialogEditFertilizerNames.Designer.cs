using System.Windows.Forms;
namespace SnapPlusV2.Dialogs
{
    partial class DialogEditFertilizerNames
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogEditFertilizerNames));
            this.panelSave = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.listBoxFertilizers = new System.Windows.Forms.ListBox();
            this.groupBoxShowType = new System.Windows.Forms.GroupBox();
            this.radioButtonSelLiquid = new System.Windows.Forms.RadioButton();
            this.radioButtonSelDry = new System.Windows.Forms.RadioButton();
            this.panelFormulation = new System.Windows.Forms.Panel();
            this.labelFormulation = new System.Windows.Forms.Label();
            this.labelNPKS = new System.Windows.Forms.Label();
            this.buttonEditName = new System.Windows.Forms.Button();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelSave.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.groupBoxShowType.SuspendLayout();
            this.panelFormulation.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSave
            // 
            this.panelSave.Controls.Add(this.buttonClose);
            this.panelSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSave.Location = new System.Drawing.Point(0, 436);
            this.panelSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSave.Name = "panelSave";
            this.panelSave.Size = new System.Drawing.Size(551, 40);
            this.panelSave.TabIndex = 5;
            // 
            // buttonClose
            // 
            this.buttonClose.AllowDrop = true;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(444, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.buttonAdd);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(551, 50);
            this.panelHeader.TabIndex = 4;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(224, 19);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(140, 26);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add a new fertilizer";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Visible = false;
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.listBoxFertilizers);
            this.panelLeft.Controls.Add(this.groupBoxShowType);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 50);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(207, 386);
            this.panelLeft.TabIndex = 6;
            this.panelLeft.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.panelLeft_HelpRequested);
            // 
            // listBoxFertilizers
            // 
            this.listBoxFertilizers.FormattingEnabled = true;
            this.listBoxFertilizers.ItemHeight = 16;
            this.listBoxFertilizers.Location = new System.Drawing.Point(0, 71);
            this.listBoxFertilizers.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listBoxFertilizers.Name = "listBoxFertilizers";
            this.listBoxFertilizers.Size = new System.Drawing.Size(207, 244);
            this.listBoxFertilizers.TabIndex = 3;
            this.listBoxFertilizers.SelectedValueChanged += new System.EventHandler(this.listBoxFertilizers_SelectedValueChanged);
            // 
            // groupBoxShowType
            // 
            this.groupBoxShowType.Controls.Add(this.radioButtonSelLiquid);
            this.groupBoxShowType.Controls.Add(this.radioButtonSelDry);
            this.groupBoxShowType.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxShowType.Location = new System.Drawing.Point(0, 0);
            this.groupBoxShowType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxShowType.Name = "groupBoxShowType";
            this.groupBoxShowType.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxShowType.Size = new System.Drawing.Size(207, 71);
            this.groupBoxShowType.TabIndex = 0;
            this.groupBoxShowType.TabStop = false;
            this.groupBoxShowType.Text = "Show sources of type";
            // 
            // radioButtonSelLiquid
            // 
            this.radioButtonSelLiquid.AutoSize = true;
            this.radioButtonSelLiquid.Location = new System.Drawing.Point(122, 33);
            this.radioButtonSelLiquid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonSelLiquid.Name = "radioButtonSelLiquid";
            this.radioButtonSelLiquid.Size = new System.Drawing.Size(60, 20);
            this.radioButtonSelLiquid.TabIndex = 2;
            this.radioButtonSelLiquid.Text = "Liquid";
            this.radioButtonSelLiquid.UseVisualStyleBackColor = true;
            this.radioButtonSelLiquid.Click += new System.EventHandler(this.radioButtonSelFertilizer_Click);
            // 
            // radioButtonSelDry
            // 
            this.radioButtonSelDry.AutoSize = true;
            this.radioButtonSelDry.Checked = true;
            this.radioButtonSelDry.Location = new System.Drawing.Point(22, 33);
            this.radioButtonSelDry.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonSelDry.Name = "radioButtonSelDry";
            this.radioButtonSelDry.Size = new System.Drawing.Size(46, 20);
            this.radioButtonSelDry.TabIndex = 1;
            this.radioButtonSelDry.TabStop = true;
            this.radioButtonSelDry.Text = "Dry";
            this.radioButtonSelDry.UseVisualStyleBackColor = true;
            this.radioButtonSelDry.Click += new System.EventHandler(this.radioButtonSelFertilizer_Click);
            // 
            // panelFormulation
            // 
            this.panelFormulation.Controls.Add(this.labelFormulation);
            this.panelFormulation.Controls.Add(this.labelNPKS);
            this.panelFormulation.Controls.Add(this.buttonEditName);
            this.panelFormulation.Controls.Add(this.textBoxNote);
            this.panelFormulation.Controls.Add(this.labelName);
            this.panelFormulation.Controls.Add(this.textBoxName);
            this.panelFormulation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFormulation.Location = new System.Drawing.Point(207, 50);
            this.panelFormulation.Name = "panelFormulation";
            this.panelFormulation.Size = new System.Drawing.Size(344, 386);
            this.panelFormulation.TabIndex = 7;
            this.panelFormulation.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.panelLeft_HelpRequested);
            // 
            // labelFormulation
            // 
            this.labelFormulation.Location = new System.Drawing.Point(20, 236);
            this.labelFormulation.Name = "labelFormulation";
            this.labelFormulation.Size = new System.Drawing.Size(298, 20);
            this.labelFormulation.TabIndex = 28;
            this.labelFormulation.Text = "The formulation is from the first crop year found.";
            this.labelFormulation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelNPKS
            // 
            this.labelNPKS.Location = new System.Drawing.Point(20, 256);
            this.labelNPKS.Name = "labelNPKS";
            this.labelNPKS.Size = new System.Drawing.Size(302, 28);
            this.labelNPKS.TabIndex = 27;
            this.labelNPKS.Text = "NPKS(,,,)";
            this.labelNPKS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonEditName
            // 
            this.buttonEditName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEditName.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditName.Image")));
            this.buttonEditName.Location = new System.Drawing.Point(292, 195);
            this.buttonEditName.Name = "buttonEditName";
            this.buttonEditName.Size = new System.Drawing.Size(26, 26);
            this.buttonEditName.TabIndex = 4;
            this.buttonEditName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEditName, "Edit the fertilizer name");
            this.buttonEditName.UseVisualStyleBackColor = true;
            this.buttonEditName.Click += new System.EventHandler(this.buttonEditName_Click);
            this.buttonEditName.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.buttonEditName_HelpRequested);
            // 
            // textBoxNote
            // 
            this.textBoxNote.Location = new System.Drawing.Point(17, 7);
            this.textBoxNote.Multiline = true;
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.ReadOnly = true;
            this.textBoxNote.Size = new System.Drawing.Size(305, 155);
            this.textBoxNote.TabIndex = 25;
            this.textBoxNote.TabStop = false;
            this.textBoxNote.Text = "Note: <see code for text>";
            this.textBoxNote.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.panelLeft_HelpRequested);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(20, 176);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(85, 16);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "Source name";
            // 
            // textBoxName
            // 
            this.textBoxName.CausesValidation = false;
            this.textBoxName.Location = new System.Drawing.Point(17, 195);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.textBoxName.Size = new System.Drawing.Size(271, 22);
            this.textBoxName.TabIndex = 5;
            this.textBoxName.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.buttonEditName_HelpRequested);
            // 
            // DialogEditFertilizerNames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 476);
            this.Controls.Add(this.panelFormulation);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelSave);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogEditFertilizerNames";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit or Merge Fertilizer Names";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogEditFertilizerNames_HelpButtonClicked);
            this.Load += new System.EventHandler(this.DialogEditFertilizerNames_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.panelLeft_HelpRequested);
            this.panelSave.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.groupBoxShowType.ResumeLayout(false);
            this.groupBoxShowType.PerformLayout();
            this.panelFormulation.ResumeLayout(false);
            this.panelFormulation.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Panel panelSave;
        private Button buttonClose;
        private Panel panelHeader;
        private Button buttonAdd;
        private Panel panelLeft;
        private GroupBox groupBoxShowType;
        private RadioButton radioButtonSelLiquid;
        private RadioButton radioButtonSelDry;
        private ListBox listBoxFertilizers;
        private Panel panelFormulation;
        private Button buttonEditName;
        private TextBox textBoxNote;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelNPKS;
        private Label labelFormulation;
        private ToolTip toolTip1;
    }
}
