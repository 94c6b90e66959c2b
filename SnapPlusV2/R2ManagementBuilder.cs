/*
 * Builds a wizard-style dialog for putting together a dual-crop or cover-crop management: crop
 * names from the lookup data fill three combo boxes, and tillages fill a bound grid where the user
 * ticks one row. The Load handler must run before navigation, because it fills the parallel page
 * and title lists that the Previous and Next buttons walk through. Crops load each time the form
 * becomes visible while a farm database is active. Tillages reload whenever the type radio buttons
 * change, and the Cover crop choice filters them. GridDataSource and the DisableDirtyCell flag are
 * shared between the tillage loader and the grid's change handlers, which keep only one row
 * ticked.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using static SnapPlus.Logging.Syslog;
using SnapPlus.LookupDAL;

namespace SnapPlusV2
{
    /// <summary>
    /// Wizard-style dialog. Pages advance in the order of MyTabPageSequence, and the tillage grid
    /// keeps at most one row marked.
    /// </summary>
    public class R2ManagementBuilder : Form
    {
        /// <summary>
        /// Backs dataGridView1. The rows are rebuilt whenever the crop type changes.
        /// </summary>
        private BindingList<TR2Managements> GridDataSource = new BindingList<TR2Managements>();
        /// <summary>
        /// While true, dataGridView1_CellValueChanged returns at once. This stops grid rebinding
        /// and the handler's own writes from re-running the one-row rule.
        /// </summary>
        private bool DisableDirtyCell;

        /// <summary>
        /// MyTabPageSequence and SequenceName are parallel lists, so index i gives both the page
        /// and its header title.
        /// </summary>
        private List<TabPage> MyTabPageSequence = new List<TabPage>();
        private List<string> SequenceName = new List<string>();

        /// <summary>
        /// Gets every name that is also added to comboBox1, in the same order.
        /// </summary>
        private List<string> CropNames = new List<string>();
        private List<string> CoverNames = new List<string>();

        /// <summary>
        /// Owns toolTip1, and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        private Panel panelHeader;
        private Panel panelFooter;
        private TabControl tabControl1;
        private TabPage tabPageSetup;
        private GroupBox groupBoxCover;
        private RadioButton radioButtonCoverCrop;
        private RadioButton radioButtonDualCrop;
        private TabPage tabPageDual;
        private TabPage tabPageTillage;
        private Label labelTitle;
        private Button buttonNextCropYear;
        private Button buttonPrevCropYear;
        private Button buttonApply;
        private Button buttonClose;
        private GroupBox groupBox1;
        private CheckBox checkBoxZone4;
        private CheckBox checkBoxZone1;
        private Panel panel2;
        private TextBox textBoxBase;
        private TextBox textBoxCrops;
        private Panel panel1;
        private Label label1;
        private ComboBox comboBoxCover2;
        private Label label2ndCrop;
        private Label label1st;
        private ComboBox comboBox2;
        private ComboBox comboBox1;
        private DataGridView dataGridView1;
        private DataGridViewCheckBoxColumn ColumnAdd;
        private DataGridViewTextBoxColumn ColumnAbbr;
        private DataGridViewTextBoxColumn ColumnTillage;
        private DataGridViewTextBoxColumn ColumnSeason;
        private DataGridViewTextBoxColumn ColumnOperation;
        private ToolTip toolTip1;


        /// <summary>
        /// Row model for the tillage grid. Add holds 0 or 1, matching the checkbox column's
        /// FalseValue "0" and TrueValue "1".
        /// </summary>
        public class TR2Managements
        {
            /// <summary>
            /// An int stored as 0 or 1, bound to the "Yes" checkbox column through DataPropertyName
            /// "Add".
            /// </summary>
            public int Add { get; set; }
            public string Abbr { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// The tillage's season code, shown in the "Code" column with format N0 and passed to
            /// the lookup that fills Operation.
            /// </summary>
            public int Season { get; set; }
            public string Operation {get;set;}

            /// <summary>
            /// Strings start empty rather than null, so a new row shows blank text cells.
            /// </summary>
            public TR2Managements()
            {
                Add = 0;
                Abbr = "";
                Name = "";
                Season = 0;
                Operation = "";
            }
        }

        public R2ManagementBuilder()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The managed components are disposed only on an explicit Dispose, not from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Neither radio button starts checked, so the tillage grid stays empty until the user
        /// picks a type. Both navigation buttons share one Click handler, and both radio buttons
        /// share one CheckedChanged handler. The default textBoxBase path matches the one the dual
        /// crop branch sets.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(R2ManagementBuilder));
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle addStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle seasonStyle = new DataGridViewCellStyle();
            panelHeader = new Panel();
            labelTitle = new Label();
            panelFooter = new Panel();
            buttonNextCropYear = new Button();
            buttonPrevCropYear = new Button();
            buttonApply = new Button();
            buttonClose = new Button();
            tabControl1 = new TabControl();
            tabPageSetup = new TabPage();
            groupBox1 = new GroupBox();
            checkBoxZone4 = new CheckBox();
            checkBoxZone1 = new CheckBox();
            groupBoxCover = new GroupBox();
            radioButtonCoverCrop = new RadioButton();
            radioButtonDualCrop = new RadioButton();
            tabPageDual = new TabPage();
            dataGridView1 = new DataGridView();
            ColumnAdd = new DataGridViewCheckBoxColumn();
            ColumnAbbr = new DataGridViewTextBoxColumn();
            ColumnTillage = new DataGridViewTextBoxColumn();
            ColumnSeason = new DataGridViewTextBoxColumn();
            ColumnOperation = new DataGridViewTextBoxColumn();
            panel2 = new Panel();
            textBoxBase = new TextBox();
            textBoxCrops = new TextBox();
            panel1 = new Panel();
            label1 = new Label();
            comboBoxCover2 = new ComboBox();
            label2ndCrop = new Label();
            label1st = new Label();
            comboBox2 = new ComboBox();
            comboBox1 = new ComboBox();
            tabPageTillage = new TabPage();
            toolTip1 = new ToolTip(components);
            panelHeader.SuspendLayout();
            panelFooter.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPageSetup.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBoxCover.SuspendLayout();
            tabPageDual.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            //
            // panelHeader
            //
            panelHeader.Controls.Add(labelTitle);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(684, 36);
            panelHeader.TabIndex = 0;
            //
            // labelTitle
            //
            labelTitle.Dock = DockStyle.Fill;
            labelTitle.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelTitle.Location = new Point(0, 0);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(684, 36);
            labelTitle.TabIndex = 2;
            labelTitle.Text = "Setup";
            labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            //
            // panelFooter
            //
            panelFooter.Controls.Add(buttonNextCropYear);
            panelFooter.Controls.Add(buttonPrevCropYear);
            panelFooter.Controls.Add(buttonApply);
            panelFooter.Controls.Add(buttonClose);
            panelFooter.Dock = DockStyle.Bottom;
            panelFooter.Location = new Point(0, 402);
            panelFooter.Name = "panelFooter";
            panelFooter.Size = new Size(684, 60);
            panelFooter.TabIndex = 1;
            //
            // buttonNextCropYear
            //
            buttonNextCropYear.BackgroundImageLayout = ImageLayout.Center;
            buttonNextCropYear.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            buttonNextCropYear.Image = (Image)resources.GetObject("buttonNextCropYear.Image");
            buttonNextCropYear.Location = new Point(54, 22);
            buttonNextCropYear.Name = "buttonNextCropYear";
            buttonNextCropYear.Size = new Size(34, 18);
            buttonNextCropYear.TabIndex = 77;
            toolTip1.SetToolTip(buttonNextCropYear, "Next page");
            buttonNextCropYear.UseVisualStyleBackColor = true;
            buttonNextCropYear.Click += new EventHandler(buttonNavigatePages_Click);
            //
            // buttonPrevCropYear
            //
            buttonPrevCropYear.BackgroundImageLayout = ImageLayout.Center;
            buttonPrevCropYear.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            buttonPrevCropYear.Image = (Image)resources.GetObject("buttonPrevCropYear.Image");
            buttonPrevCropYear.Location = new Point(16, 22);
            buttonPrevCropYear.Name = "buttonPrevCropYear";
            buttonPrevCropYear.Size = new Size(34, 18);
            buttonPrevCropYear.TabIndex = 76;
            toolTip1.SetToolTip(buttonPrevCropYear, "Previous page");
            buttonPrevCropYear.UseVisualStyleBackColor = true;
            buttonPrevCropYear.Click += new EventHandler(buttonNavigatePages_Click);
            //
            // buttonApply
            //
            buttonApply.Location = new Point(305, 18);
            buttonApply.Name = "buttonApply";
            buttonApply.Size = new Size(75, 26);
            buttonApply.TabIndex = 75;
            buttonApply.Text = "Apply";
            buttonApply.UseVisualStyleBackColor = true;
            //
            // buttonClose
            //
            buttonClose.DialogResult = DialogResult.Cancel;
            buttonClose.Location = new Point(591, 18);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(75, 26);
            buttonClose.TabIndex = 74;
            buttonClose.Text = "Close";
            buttonClose.UseVisualStyleBackColor = true;
            //
            // tabControl1
            //
            tabControl1.Controls.Add(tabPageSetup);
            tabControl1.Controls.Add(tabPageDual);
            tabControl1.Controls.Add(tabPageTillage);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(0, 36);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(684, 366);
            tabControl1.TabIndex = 2;
            //
            // tabPageSetup
            //
            tabPageSetup.BackColor = SystemColors.Control;
            tabPageSetup.Controls.Add(groupBox1);
            tabPageSetup.Controls.Add(groupBoxCover);
            tabPageSetup.Location = new Point(4, 25);
            tabPageSetup.Name = "tabPageSetup";
            tabPageSetup.Padding = new Padding(3);
            tabPageSetup.Size = new Size(676, 337);
            tabPageSetup.TabIndex = 0;
            tabPageSetup.Text = "Setup";
            //
            // groupBox1
            //
            groupBox1.Controls.Add(checkBoxZone4);
            groupBox1.Controls.Add(checkBoxZone1);
            groupBox1.Location = new Point(47, 138);
            groupBox1.Margin = new Padding(3, 4, 3, 4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(3, 4, 3, 4);
            groupBox1.Size = new Size(374, 70);
            groupBox1.TabIndex = 9;
            groupBox1.TabStop = false;
            groupBox1.Text = "Select zones";
            //
            // checkBoxZone4
            //
            checkBoxZone4.AutoSize = true;
            checkBoxZone4.Checked = true;
            checkBoxZone4.CheckState = CheckState.Checked;
            checkBoxZone4.Location = new Point(266, 25);
            checkBoxZone4.Name = "checkBoxZone4";
            checkBoxZone4.Size = new Size(66, 20);
            checkBoxZone4.TabIndex = 10;
            checkBoxZone4.Text = "Zone 4";
            checkBoxZone4.UseVisualStyleBackColor = true;
            //
            // checkBoxZone1
            //
            checkBoxZone1.AutoSize = true;
            checkBoxZone1.Checked = true;
            checkBoxZone1.CheckState = CheckState.Checked;
            checkBoxZone1.Location = new Point(42, 25);
            checkBoxZone1.Name = "checkBoxZone1";
            checkBoxZone1.Size = new Size(66, 20);
            checkBoxZone1.TabIndex = 9;
            checkBoxZone1.Text = "Zone 1";
            checkBoxZone1.UseVisualStyleBackColor = true;
            //
            // groupBoxCover
            //
            groupBoxCover.Controls.Add(radioButtonCoverCrop);
            groupBoxCover.Controls.Add(radioButtonDualCrop);
            groupBoxCover.Location = new Point(47, 23);
            groupBoxCover.Margin = new Padding(3, 4, 3, 4);
            groupBoxCover.Name = "groupBoxCover";
            groupBoxCover.Padding = new Padding(3, 4, 3, 4);
            groupBoxCover.Size = new Size(374, 70);
            groupBoxCover.TabIndex = 6;
            groupBoxCover.TabStop = false;
            groupBoxCover.Text = "Select type";
            //
            // radioButtonCoverCrop
            //
            radioButtonCoverCrop.AutoSize = true;
            radioButtonCoverCrop.Location = new Point(254, 29);
            radioButtonCoverCrop.Margin = new Padding(3, 4, 3, 4);
            radioButtonCoverCrop.Name = "radioButtonCoverCrop";
            radioButtonCoverCrop.Size = new Size(87, 20);
            radioButtonCoverCrop.TabIndex = 1;
            radioButtonCoverCrop.TabStop = true;
            radioButtonCoverCrop.Text = "Cover crop";
            radioButtonCoverCrop.UseVisualStyleBackColor = true;
            radioButtonCoverCrop.CheckedChanged += new EventHandler(radioButtonDualCrop_CheckedChanged);
            //
            // radioButtonDualCrop
            //
            radioButtonDualCrop.AutoSize = true;
            radioButtonDualCrop.Location = new Point(30, 29);
            radioButtonDualCrop.Margin = new Padding(3, 4, 3, 4);
            radioButtonDualCrop.Name = "radioButtonDualCrop";
            radioButtonDualCrop.Size = new Size(81, 20);
            radioButtonDualCrop.TabIndex = 0;
            radioButtonDualCrop.TabStop = true;
            radioButtonDualCrop.Text = "Dual crop";
            radioButtonDualCrop.UseVisualStyleBackColor = true;
            radioButtonDualCrop.CheckedChanged += new EventHandler(radioButtonDualCrop_CheckedChanged);
            //
            // tabPageDual
            //
            tabPageDual.BackColor = SystemColors.Control;
            tabPageDual.Controls.Add(dataGridView1);
            tabPageDual.Controls.Add(panel2);
            tabPageDual.Controls.Add(panel1);
            tabPageDual.Location = new Point(4, 25);
            tabPageDual.Name = "tabPageDual";
            tabPageDual.Padding = new Padding(3);
            tabPageDual.Size = new Size(676, 337);
            tabPageDual.TabIndex = 1;
            tabPageDual.Text = "Dual Crops";
            //
            // dataGridView1
            //
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ColumnAdd, ColumnAbbr, ColumnTillage, ColumnSeason, ColumnOperation });
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(3, 69);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(670, 199);
            dataGridView1.TabIndex = 18;
            toolTip1.SetToolTip(dataGridView1, "Select Tillage");
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(dataGridView1_CurrentCellDirtyStateChanged);
            //
            // ColumnAdd
            //
            ColumnAdd.DataPropertyName = "Add";
            addStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            addStyle.NullValue = "0";
            ColumnAdd.DefaultCellStyle = addStyle;
            ColumnAdd.FalseValue = "0";
            ColumnAdd.HeaderText = "Yes";
            ColumnAdd.MinimumWidth = 20;
            ColumnAdd.Name = "ColumnAdd";
            ColumnAdd.Resizable = DataGridViewTriState.True;
            ColumnAdd.SortMode = DataGridViewColumnSortMode.Automatic;
            ColumnAdd.TrueValue = "1";
            ColumnAdd.Width = 30;
            //
            // ColumnAbbr
            //
            ColumnAbbr.DataPropertyName = "Abbr";
            ColumnAbbr.HeaderText = "Abbr";
            ColumnAbbr.Name = "ColumnAbbr";
            ColumnAbbr.ReadOnly = true;
            ColumnAbbr.Width = 80;
            //
            // ColumnTillage
            //
            ColumnTillage.DataPropertyName = "Name";
            ColumnTillage.HeaderText = "Tillage";
            ColumnTillage.Name = "ColumnTillage";
            ColumnTillage.ReadOnly = true;
            ColumnTillage.Width = 250;
            //
            // ColumnSeason
            //
            ColumnSeason.DataPropertyName = "Season";
            seasonStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            seasonStyle.Format = "N0";
            ColumnSeason.DefaultCellStyle = seasonStyle;
            ColumnSeason.HeaderText = "Code";
            ColumnSeason.Name = "ColumnSeason";
            ColumnSeason.ReadOnly = true;
            ColumnSeason.Width = 40;
            //
            // ColumnOperation
            //
            ColumnOperation.DataPropertyName = "Operation";
            ColumnOperation.HeaderText = "Operation";
            ColumnOperation.Name = "ColumnOperation";
            ColumnOperation.ReadOnly = true;
            ColumnOperation.Width = 150;
            //
            // panel2
            //
            panel2.Controls.Add(textBoxBase);
            panel2.Controls.Add(textBoxCrops);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(3, 268);
            panel2.Name = "panel2";
            panel2.Size = new Size(670, 66);
            panel2.TabIndex = 17;
            //
            // textBoxBase
            //
            textBoxBase.Location = new Point(4, 7);
            textBoxBase.Name = "textBoxBase";
            textBoxBase.Size = new Size(648, 22);
            textBoxBase.TabIndex = 17;
            textBoxBase.Text = @"managements\CMZ 01\a.Single Year/Single Crop Templates\Double crops\";
            //
            // textBoxCrops
            //
            textBoxCrops.Location = new Point(4, 38);
            textBoxCrops.Name = "textBoxCrops";
            textBoxCrops.Size = new Size(648, 22);
            textBoxCrops.TabIndex = 16;
            textBoxCrops.Text = "oatlage/Sorghum forage; FC, twist, disk, fcult, z1";
            //
            // panel1
            //
            panel1.Controls.Add(label1);
            panel1.Controls.Add(comboBoxCover2);
            panel1.Controls.Add(label2ndCrop);
            panel1.Controls.Add(label1st);
            panel1.Controls.Add(comboBox2);
            panel1.Controls.Add(comboBox1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(670, 66);
            panel1.TabIndex = 16;
            //
            // label1
            //
            label1.Location = new Point(448, 10);
            label1.Name = "label1";
            label1.Size = new Size(200, 20);
            label1.TabIndex = 25;
            label1.Text = "Legume cover crop";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            //
            // comboBoxCover2
            //
            comboBoxCover2.FormattingEnabled = true;
            comboBoxCover2.Location = new Point(448, 32);
            comboBoxCover2.Margin = new Padding(3, 4, 3, 4);
            comboBoxCover2.Name = "comboBoxCover2";
            comboBoxCover2.Size = new Size(200, 24);
            comboBoxCover2.TabIndex = 24;
            //
            // label2ndCrop
            //
            label2ndCrop.Location = new Point(231, 10);
            label2ndCrop.Name = "label2ndCrop";
            label2ndCrop.Size = new Size(200, 20);
            label2ndCrop.TabIndex = 23;
            label2ndCrop.Text = "2nd crop";
            label2ndCrop.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label1st
            //
            label1st.Location = new Point(8, 10);
            label1st.Name = "label1st";
            label1st.Size = new Size(200, 20);
            label1st.TabIndex = 22;
            label1st.Text = "1st crop";
            label1st.TextAlign = ContentAlignment.MiddleCenter;
            //
            // comboBox2
            //
            comboBox2.FormattingEnabled = true;
            comboBox2.Location = new Point(231, 32);
            comboBox2.Margin = new Padding(3, 4, 3, 4);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new Size(200, 24);
            comboBox2.TabIndex = 21;
            //
            // comboBox1
            //
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(9, 32);
            comboBox1.Margin = new Padding(3, 4, 3, 4);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(200, 24);
            comboBox1.TabIndex = 20;
            //
            // tabPageTillage
            //
            tabPageTillage.BackColor = SystemColors.Control;
            tabPageTillage.Location = new Point(4, 25);
            tabPageTillage.Name = "tabPageTillage";
            tabPageTillage.Padding = new Padding(3);
            tabPageTillage.Size = new Size(676, 337);
            tabPageTillage.TabIndex = 2;
            tabPageTillage.Text = "Tillages";
            //
            // R2ManagementBuilder
            //
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(684, 462);
            Controls.Add(tabControl1);
            Controls.Add(panelFooter);
            Controls.Add(panelHeader);
            Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "R2ManagementBuilder";
            Text = "R2ManagementBuilder";
            Load += new EventHandler(R2ManagementBuilder_Load);
            VisibleChanged += new EventHandler(R2ManagementBuilder_VisibleChanged);
            panelHeader.ResumeLayout(false);
            panelFooter.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPageSetup.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBoxCover.ResumeLayout(false);
            groupBoxCover.PerformLayout();
            tabPageDual.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Fills the three crop combo boxes. The lists are appended to, not cleared, each time this
        /// runs.
        /// </summary>
        private void loadCrops()
        {
            var secondaryCrops = new List<string>();
            // Both passes below walk this same name-sorted list, so each combo box lists its crops
            // alphabetically.
            var o = SnapPlus.LookupDataAccess.Data.CropData_Crops2013List.OrderBy(Item => Item.Name).ToList();
            int loc;

            foreach (var crop in o)
            {
                // The match must come after the first character, so a name starting with "
                // seeding" is kept.
                if (crop.Name.IndexOf(" seeding") > 0)
                {
                    secondaryCrops.Add(crop.Name);
                    continue;
                }
                // For "X establish", both that name and the base name "X" are excluded from the
                // combos.
                loc = crop.Name.IndexOf(" establish");
                if (loc > 0)
                {
                    secondaryCrops.Add(crop.Name);
                    // For "Rye establish", IndexOf gives 3 and Remove(3) leaves "Rye", so both
                    // names go into the exclusion list.
                    secondaryCrops.Add(crop.Name.Remove(loc));
                    continue;
                }
            }

            foreach (var crop in o)
            {
                // The first pass must finish before this one, because a base name can sort ahead
                // of its " establish" variant.
                if (secondaryCrops.IndexOf(crop.Name) < 0) // remove crops with "seeding" or "establish" in name
                {
                    // Names containing "+" or "&" never appear in any combo.
                    if (crop.Name.Contains("+") == false && crop.Name.Contains("&") == false)
                    {
                        // A name reaches this point only if it is in neither exclusion list and
                        // contains neither "+" nor "&".
                        CropNames.Add(crop.Name);
                        comboBox1.Items.Add(crop.Name);
                        // Every crop goes to the 1st crop list. Crops found in the legume list go
                        // to the legume cover list, and the rest go to the 2nd crop list.
                        var ss = SnapPlus.LookupDataAccess.Data.CropData_Legumes2013List.Find(Item => Item.Legume.Equals(crop.Name));

                        // Find returns null when no legume entry has this exact name, so the
                        // comparison is exact and case-sensitive.
                        if (ss == null)
                        {
                            comboBox2.Items.Add(crop.Name);
                        }
                        else
                        {
                            comboBoxCover2.Items.Add(crop.Name);
                        }
                    }
                }
            }
            // Drop-down widths are recomputed only after all items are added, so they can fit the
            // longest name.
            comboBox1.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBox1);
            comboBox2.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBox2);
            comboBoxCover2.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxCover2);
        }

        private void loadTillages()
        {
            // Sorting by name gives the grid alphabetical rows before any user sort.
            var o = SnapPlus.LookupDataAccess.Data.CropData_TillageList.OrderBy(Item => Item.Name).ToList();

            // The flag is cleared after the catch, so it is reset even when the load fails.
            DisableDirtyCell = true;
            try
            {
                // Clearing first means a switch between dual and cover modes replaces the rows
                // rather than adding to them.
                GridDataSource.Clear();
                TR2Managements mg;
                foreach (var rr in o)
                {
                    mg = new TR2Managements();

                    // Cover crop mode lists only tillages whose Abbr contains "cvr". Dual crop
                    // mode lists all the others.
                    if (radioButtonCoverCrop.Checked == true)
                    {
                        if (rr.Abbr.Contains("cvr") == false)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (rr.Abbr.Contains("cvr") == true)
                        {
                            continue;
                        }
                    }

                    // Every rebuilt row starts unticked, so switching type drops any earlier
                    // selection.
                    mg.Add = 0;
                    mg.Abbr = rr.Abbr;
                    mg.Name = rr.Name;
                    mg.Season = rr.Season;
                    // Operation is text looked up from the row's Season code.
                    mg.Operation = SnapPlus.GetLookup.Data.getCropData_TillageSeasons(mg.Season);
                    GridDataSource.Add(mg);
                }
                // The same BindingList is assigned on every call, so the grid stays bound to one
                // list object.
                dataGridView1.DataSource = GridDataSource;
            }
            catch (Exception ex)
            {
                // Rows added before the exception stay in GridDataSource. The DataSource
                // assignment is skipped on that call.
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "loadTillages()", Log.Warning);
            }
            DisableDirtyCell = false;
        }

        void R2ManagementBuilder_Load(object sender, EventArgs e)
        {
            // Clearing first keeps the two parallel lists at two entries each if Load runs again.
            MyTabPageSequence.Clear();
            SequenceName.Clear();

            MyTabPageSequence.Add(tabPageSetup);
            SequenceName.Add("Setup Builder");

            MyTabPageSequence.Add(tabPageDual);
            SequenceName.Add("Define Dual Crops");
            // The tillage page is not in the sequence, so Next stops at the Dual Crops page.
            SnapPlus.Utility.Controls.SetTabsInvisible(tabControl1);
            SnapPlus.Utility.GridColors.SetGridColors(dataGridView1);
        }

        private void R2ManagementBuilder_VisibleChanged(object sender, EventArgs e)
        {
            // Crops reload only when the form becomes visible, not when it is hidden.
            if (this.Visible == false)
            {
                return;
            }
            // Without an active farm database, the crop combos are left as they are.
            if (SnapPlus.GetData.Data.isFarmDatabaseActive() == true)
            {
                loadCrops();
            }
        }

        private void buttonNavigatePages_Click(object sender, EventArgs e)
        {
            // The result is -1 when the selected tab is not in the sequence. Previous then leaves
            // the page unchanged, and Next moves to the first page.
            var np = MyTabPageSequence.IndexOf(tabControl1.SelectedTab);

            // On the first page np is 0, so Previous leaves it at 0 and only rewrites the same
            // page and title.
            if (sender == buttonPrevCropYear) //first crop
            {
                if (np > 0)
                {
                    np--;
                }
            }
            else
            {
                // SequenceName is empty only until the Load handler has run.
                if (SequenceName.Count == 0)
                {
                    np = 0;
                    MessageBox.Show("Select management type");
                }
                else
                {
                    // On the last page Next does nothing, so the index stops at
                    // MyTabPageSequence.Count - 1.
                    if (np < MyTabPageSequence.Count - 1)
                    {
                        np++;
                    }
                }
            }

            // This guard stops an index of -1 from reaching the lists. For example, Previous
            // pressed on a page outside the sequence leaves np at -1, and nothing changes.
            if (np >= 0 && np < SequenceName.Count)
            {
                tabControl1.SelectedTab = MyTabPageSequence[np];
                labelTitle.Text = SequenceName[np];
            }
        }

        #region ------------------------------------------Form2-------------------------------------------------

        /// <summary>
        /// Both radio buttons share this handler, and CheckedChanged fires on each of them, so one
        /// switch reloads the tillages twice.
        /// </summary>
        private void radioButtonDualCrop_CheckedChanged(object sender, EventArgs e)
        {
            // Dual crop enables the 2nd crop combo and the CMZ 01 double-crop path. Cover crop
            // enables the legume cover combo and the CMZ 04 path instead.
            if (radioButtonDualCrop.Checked == true)
            {
                comboBox2.Enabled = true;
                comboBoxCover2.Enabled = false;
                textBoxBase.Text = @"managements\CMZ 01\a.Single Year/Single Crop Templates\Double crops\";
            }
            else
            {
                comboBox2.Enabled = false;
                comboBoxCover2.Enabled = true;
                textBoxBase.Text = @"managements\CMZ 04\a.Single Year/Single Crop Templates\";
            }
            // Runs on every call, so each CheckedChanged event rebuilds the grid with the current
            // radio state.
            loadTillages();
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            var gr = (DataGridView)sender;
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    var cell = gr.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    cell.Value = 0;

                    e.ThrowException = false;
                    e.Cancel = true;
                    e.ThrowException = false;
                    return;
                }
                e.Cancel = true;
                e.ThrowException = false;
            }
            catch (Exception ep)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ep.Message, "UserControlField::DataError()", Log.Warning);
                e.Cancel = true;
                e.ThrowException = false;
            }
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView ss = sender as DataGridView;

            // CurrentCell is null when the grid has no rows, for example before a type is chosen.
            if (ss.CurrentCell == null)
            {
                return;
            }

            // Checkbox edits are committed at once, so CellValueChanged fires on the click instead
            // of when the cell loses focus.
            if (ss.IsCurrentCellDirty == true && ss.CurrentCell.EditType == typeof(DataGridViewCheckBoxCell))
            {
                ss.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (DisableDirtyCell == true)
            {
                return;
            }
            // e.RowIndex is used below as an index into GridDataSource, so this rule relies on
            // grid row i showing list item i.
            DataGridView gr = (DataGridView)sender;
            DataGridViewCell cell = gr.CurrentCell;

            if (cell == null)
            {
                return;
            }
            // A null value on the current cell ends the handler before the row and column checks.
            if (cell.Value == null)
            {
                return;
            }
            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            if (rowIndex < 0 || colIndex < 0 || rowIndex >= gr.RowCount) //row range
            {
                return;
            }
            // Only edits to the Yes column enforce the single-selection rule.
            if (colIndex != ColumnAdd.Index) //column range
            {
                return;
            }
            // Any change to the Yes column marks the edited row and clears all others. Unticking
            // the marked row ticks it again.
            DisableDirtyCell = true;
            // With three rows and row 1 clicked, the loop sets Add to 0, 1 and 0, whatever the row
            // held before.
            for (int i = 0; i < GridDataSource.Count; i++)
            {
                if (i != rowIndex)
                {
                    GridDataSource[i].Add = 0;
                }
                else
                {
                    GridDataSource[i].Add = 1;
                }
            }
            // TR2Managements raises no change notifications, so the grid is redrawn explicitly to
            // show the new values.
            gr.Refresh();
            // The flag is cleared only after all the writes and the redraw, so none of them
            // re-enters this handler.
            DisableDirtyCell = false;


        }
    }
    #endregion
}
