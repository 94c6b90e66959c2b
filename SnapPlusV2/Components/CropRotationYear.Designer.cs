using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace SnapPlusV2.Components
{
    partial class CropRotationYear
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CropRotationYear));
            this.panelYear = new System.Windows.Forms.Panel();
            this.labelCropYear = new System.Windows.Forms.Label();
            this.panelCrop = new System.Windows.Forms.Panel();
            this.comboBoxCrop = new System.Windows.Forms.ComboBox();
            this.panelYield = new System.Windows.Forms.Panel();
            this.buttonIsActual = new System.Windows.Forms.Button();
            this.comboBoxYield = new System.Windows.Forms.ComboBox();
            this.panelTillage = new System.Windows.Forms.Panel();
            this.comboBoxTillage = new System.Windows.Forms.ComboBox();
            this.panelSoilTestDate = new System.Windows.Forms.Panel();
            this.comboBoxSoilTestDate = new System.Windows.Forms.ComboBox();
            this.panelLimeRec = new System.Windows.Forms.Panel();
            this.textBoxLimeRec = new System.Windows.Forms.TextBox();
            this.panelMRTN = new System.Windows.Forms.Panel();
            this.textBoxMRTN = new System.Windows.Forms.TextBox();
            this.checkBoxIrrigated = new System.Windows.Forms.CheckBox();
            this.panelNotes = new System.Windows.Forms.Panel();
            this.buttonGuidance = new System.Windows.Forms.Button();
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelUnits = new System.Windows.Forms.TableLayoutPanel();
            this.labelOverUnderN = new System.Windows.Forms.Label();
            this.labelOverUnderP2O5 = new System.Windows.Forms.Label();
            this.labelOverUnderK2O = new System.Windows.Forms.Label();
            this.labelTotalN = new System.Windows.Forms.Label();
            this.labelTotalP2O5 = new System.Windows.Forms.Label();
            this.labelTotalK2O = new System.Windows.Forms.Label();
            this.labelFertilizerN = new System.Windows.Forms.Label();
            this.labelFertilizerP2O5 = new System.Windows.Forms.Label();
            this.labelFertilizerK2O = new System.Windows.Forms.Label();
            this.labelManureN = new System.Windows.Forms.Label();
            this.labelManureP2O5 = new System.Windows.Forms.Label();
            this.labelManureK2O = new System.Windows.Forms.Label();
            this.labelManureCreditN = new System.Windows.Forms.Label();
            this.labelManureCreditP2O5 = new System.Windows.Forms.Label();
            this.labelManureCreditK2O = new System.Windows.Forms.Label();
            this.labelLegumeCreditN = new System.Windows.Forms.Label();
            this.labelLegumeCreditP2O5 = new System.Windows.Forms.Label();
            this.labelLegumeCreditK2O = new System.Windows.Forms.Label();
            this.labelAdjRecN = new System.Windows.Forms.Label();
            this.labelAdjRecP2O5 = new System.Windows.Forms.Label();
            this.labelAdjRecK2O = new System.Windows.Forms.Label();
            this.labelPriorN = new System.Windows.Forms.Label();
            this.labelPriorP2O5 = new System.Windows.Forms.Label();
            this.labelPriorK2O = new System.Windows.Forms.Label();
            this.labelRecK2O = new System.Windows.Forms.Label();
            this.labelUnitsK2O = new System.Windows.Forms.Label();
            this.labelUnitsP2O5 = new System.Windows.Forms.Label();
            this.labelUnitsN = new System.Windows.Forms.Label();
            this.labelRecN = new System.Windows.Forms.Label();
            this.labelRecP2O5 = new System.Windows.Forms.Label();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.panelParticulars = new System.Windows.Forms.Panel();
            this.labelSolublePI = new System.Windows.Forms.Label();
            this.labelTotalPI = new System.Windows.Forms.Label();
            this.labelAcuteWinterLossPI = new System.Windows.Forms.Label();
            this.labelParticulatePI = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelYear.SuspendLayout();
            this.panelCrop.SuspendLayout();
            this.panelYield.SuspendLayout();
            this.panelTillage.SuspendLayout();
            this.panelSoilTestDate.SuspendLayout();
            this.panelLimeRec.SuspendLayout();
            this.panelMRTN.SuspendLayout();
            this.panelNotes.SuspendLayout();
            this.tableLayoutPanelUnits.SuspendLayout();
            this.panelDetails.SuspendLayout();
            this.panelParticulars.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelYear
            // 
            this.panelYear.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelYear.Controls.Add(this.labelCropYear);
            this.panelYear.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelYear.Location = new System.Drawing.Point(0, 0);
            this.panelYear.Name = "panelYear";
            this.panelYear.Size = new System.Drawing.Size(155, 26);
            this.panelYear.TabIndex = 0;
            // 
            // labelCropYear
            // 
            this.labelCropYear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCropYear.Location = new System.Drawing.Point(0, 0);
            this.labelCropYear.Name = "labelCropYear";
            this.labelCropYear.Size = new System.Drawing.Size(151, 22);
            this.labelCropYear.TabIndex = 0;
            this.labelCropYear.Text = "NA";
            this.labelCropYear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelCropYear.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // panelCrop
            // 
            this.panelCrop.Controls.Add(this.comboBoxCrop);
            this.panelCrop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCrop.Location = new System.Drawing.Point(0, 26);
            this.panelCrop.Name = "panelCrop";
            this.panelCrop.Size = new System.Drawing.Size(155, 24);
            this.panelCrop.TabIndex = 1;
            // 
            // comboBoxCrop
            // 
            this.comboBoxCrop.BackColor = System.Drawing.SystemColors.Info;
            this.comboBoxCrop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCrop.DropDownWidth = 300;
            this.comboBoxCrop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxCrop.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxCrop.FormattingEnabled = true;
            this.comboBoxCrop.IntegralHeight = false;
            this.comboBoxCrop.Location = new System.Drawing.Point(0, 0);
            this.comboBoxCrop.MaxDropDownItems = 20;
            this.comboBoxCrop.Name = "comboBoxCrop";
            this.comboBoxCrop.Size = new System.Drawing.Size(155, 23);
            this.comboBoxCrop.TabIndex = 0;
            this.comboBoxCrop.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCrop_SelectionChangeCommitted);
            this.comboBoxCrop.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.comboBoxCrop_HelpRequested);
            this.comboBoxCrop.MouseEnter += new System.EventHandler(this.ComboBox_MouseEnter);
            // 
            // panelYield
            // 
            this.panelYield.Controls.Add(this.buttonIsActual);
            this.panelYield.Controls.Add(this.comboBoxYield);
            this.panelYield.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelYield.Location = new System.Drawing.Point(0, 50);
            this.panelYield.Name = "panelYield";
            this.panelYield.Size = new System.Drawing.Size(155, 24);
            this.panelYield.TabIndex = 2;
            // 
            // buttonIsActual
            // 
            this.buttonIsActual.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonIsActual.BackgroundImage")));
            this.buttonIsActual.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonIsActual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonIsActual.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonIsActual.Location = new System.Drawing.Point(118, 2);
            this.buttonIsActual.Name = "buttonIsActual";
            this.buttonIsActual.Size = new System.Drawing.Size(19, 19);
            this.buttonIsActual.TabIndex = 79;
            this.buttonIsActual.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonIsActual, "View guidance message.");
            this.buttonIsActual.UseVisualStyleBackColor = true;
            this.buttonIsActual.Visible = false;
            this.buttonIsActual.Click += new System.EventHandler(this.checkBoxIsActual_CheckedChanged);
            // 
            // comboBoxYield
            // 
            this.comboBoxYield.BackColor = System.Drawing.SystemColors.Info;
            this.comboBoxYield.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYield.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxYield.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxYield.FormattingEnabled = true;
            this.comboBoxYield.IntegralHeight = false;
            this.comboBoxYield.Location = new System.Drawing.Point(0, 0);
            this.comboBoxYield.Name = "comboBoxYield";
            this.comboBoxYield.Size = new System.Drawing.Size(155, 23);
            this.comboBoxYield.TabIndex = 1;
            this.comboBoxYield.DropDown += new System.EventHandler(this.comboBoxYield_DropDown);
            this.comboBoxYield.SelectionChangeCommitted += new System.EventHandler(this.comboBoxYield_SelectionChangeCommitted);
            this.comboBoxYield.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.comboBoxCrop_HelpRequested);
            this.comboBoxYield.MouseEnter += new System.EventHandler(this.ComboBox_MouseEnter);
            // 
            // panelTillage
            // 
            this.panelTillage.Controls.Add(this.comboBoxTillage);
            this.panelTillage.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTillage.Location = new System.Drawing.Point(0, 74);
            this.panelTillage.Name = "panelTillage";
            this.panelTillage.Size = new System.Drawing.Size(155, 24);
            this.panelTillage.TabIndex = 3;
            this.panelTillage.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.comboBoxTillage_HelpRequested);
            // 
            // comboBoxTillage
            // 
            this.comboBoxTillage.BackColor = System.Drawing.SystemColors.Info;
            this.comboBoxTillage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTillage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxTillage.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxTillage.FormattingEnabled = true;
            this.comboBoxTillage.IntegralHeight = false;
            this.comboBoxTillage.Location = new System.Drawing.Point(0, 0);
            this.comboBoxTillage.Name = "comboBoxTillage";
            this.comboBoxTillage.Size = new System.Drawing.Size(155, 23);
            this.comboBoxTillage.TabIndex = 2;
            this.comboBoxTillage.SelectionChangeCommitted += new System.EventHandler(this.comboBoxTillage_SelectionChangeCommitted);
            this.comboBoxTillage.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.comboBoxTillage_HelpRequested);
            this.comboBoxTillage.MouseEnter += new System.EventHandler(this.ComboBox_MouseEnter);
            // 
            // panelSoilTestDate
            // 
            this.panelSoilTestDate.Controls.Add(this.comboBoxSoilTestDate);
            this.panelSoilTestDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSoilTestDate.Location = new System.Drawing.Point(0, 98);
            this.panelSoilTestDate.Name = "panelSoilTestDate";
            this.panelSoilTestDate.Size = new System.Drawing.Size(155, 24);
            this.panelSoilTestDate.TabIndex = 4;
            // 
            // comboBoxSoilTestDate
            // 
            this.comboBoxSoilTestDate.BackColor = System.Drawing.SystemColors.Info;
            this.comboBoxSoilTestDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSoilTestDate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxSoilTestDate.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSoilTestDate.FormattingEnabled = true;
            this.comboBoxSoilTestDate.IntegralHeight = false;
            this.comboBoxSoilTestDate.Location = new System.Drawing.Point(0, 0);
            this.comboBoxSoilTestDate.Name = "comboBoxSoilTestDate";
            this.comboBoxSoilTestDate.Size = new System.Drawing.Size(155, 23);
            this.comboBoxSoilTestDate.TabIndex = 3;
            this.comboBoxSoilTestDate.SelectionChangeCommitted += new System.EventHandler(this.comboBoxSoilTestDate_SelectionChangeCommitted);
            this.comboBoxSoilTestDate.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.comboBoxCrop_HelpRequested);
            this.comboBoxSoilTestDate.MouseEnter += new System.EventHandler(this.ComboBox_MouseEnter);
            // 
            // panelLimeRec
            // 
            this.panelLimeRec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLimeRec.Controls.Add(this.textBoxLimeRec);
            this.panelLimeRec.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLimeRec.Location = new System.Drawing.Point(0, 122);
            this.panelLimeRec.Name = "panelLimeRec";
            this.panelLimeRec.Size = new System.Drawing.Size(155, 21);
            this.panelLimeRec.TabIndex = 5;
            // 
            // textBoxLimeRec
            // 
            this.textBoxLimeRec.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxLimeRec.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLimeRec.Location = new System.Drawing.Point(0, 0);
            this.textBoxLimeRec.Name = "textBoxLimeRec";
            this.textBoxLimeRec.Size = new System.Drawing.Size(153, 22);
            this.textBoxLimeRec.TabIndex = 0;
            this.textBoxLimeRec.Text = "NA";
            this.textBoxLimeRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.textBoxLimeRec, "Lime recommendation");
            this.textBoxLimeRec.Click += new System.EventHandler(this.textBoxLimeRec_Click);
            this.textBoxLimeRec.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.textBoxLimeRec_HelpRequested);
            this.textBoxLimeRec.MouseEnter += new System.EventHandler(this.TextBox_MouseEnter);
            // 
            // panelMRTN
            // 
            this.panelMRTN.Controls.Add(this.textBoxMRTN);
            this.panelMRTN.Controls.Add(this.checkBoxIrrigated);
            this.panelMRTN.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMRTN.Location = new System.Drawing.Point(0, 143);
            this.panelMRTN.Name = "panelMRTN";
            this.panelMRTN.Size = new System.Drawing.Size(155, 25);
            this.panelMRTN.TabIndex = 6;
            // 
            // textBoxMRTN
            // 
            this.textBoxMRTN.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxMRTN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMRTN.Location = new System.Drawing.Point(78, 1);
            this.textBoxMRTN.Name = "textBoxMRTN";
            this.textBoxMRTN.ReadOnly = true;
            this.textBoxMRTN.Size = new System.Drawing.Size(75, 22);
            this.textBoxMRTN.TabIndex = 1;
            this.textBoxMRTN.Text = "0.5/MRTN";
            this.textBoxMRTN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.textBoxMRTN, "Change MRTN (max economic return to nitrogen)");
            this.textBoxMRTN.Click += new System.EventHandler(this.LabelMRTN_Click);
            this.textBoxMRTN.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.comboBoxCrop_HelpRequested);
            this.textBoxMRTN.MouseEnter += new System.EventHandler(this.TextBox_MouseEnter);
            // 
            // checkBoxIrrigated
            // 
            this.checkBoxIrrigated.AutoSize = true;
            this.checkBoxIrrigated.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxIrrigated.Location = new System.Drawing.Point(5, 2);
            this.checkBoxIrrigated.Name = "checkBoxIrrigated";
            this.checkBoxIrrigated.Size = new System.Drawing.Size(73, 20);
            this.checkBoxIrrigated.TabIndex = 0;
            this.checkBoxIrrigated.Text = "Irrigated";
            this.checkBoxIrrigated.UseVisualStyleBackColor = true;
            this.checkBoxIrrigated.CheckedChanged += new System.EventHandler(this.checkBoxIrrigated_CheckedChanged);
            this.checkBoxIrrigated.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.comboBoxCrop_HelpRequested);
            // 
            // panelNotes
            // 
            this.panelNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelNotes.Controls.Add(this.buttonGuidance);
            this.panelNotes.Controls.Add(this.textBoxNotes);
            this.panelNotes.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNotes.Location = new System.Drawing.Point(0, 168);
            this.panelNotes.Name = "panelNotes";
            this.panelNotes.Size = new System.Drawing.Size(155, 22);
            this.panelNotes.TabIndex = 7;
            // 
            // buttonGuidance
            // 
            this.buttonGuidance.BackgroundImage = global::SnapPlusV2.Properties.Resources.Compass24_on_;
            this.buttonGuidance.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonGuidance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGuidance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGuidance.Location = new System.Drawing.Point(129, 1);
            this.buttonGuidance.Name = "buttonGuidance";
            this.buttonGuidance.Size = new System.Drawing.Size(19, 19);
            this.buttonGuidance.TabIndex = 76;
            this.buttonGuidance.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonGuidance, "View guidance message.");
            this.buttonGuidance.UseVisualStyleBackColor = true;
            this.buttonGuidance.Visible = false;
            this.buttonGuidance.Click += new System.EventHandler(this.buttonGuidance_Click);
            // 
            // textBoxNotes
            // 
            this.textBoxNotes.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxNotes.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNotes.Location = new System.Drawing.Point(0, 0);
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.ReadOnly = true;
            this.textBoxNotes.Size = new System.Drawing.Size(153, 22);
            this.textBoxNotes.TabIndex = 1;
            this.textBoxNotes.Text = "Notes";
            this.textBoxNotes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.textBoxNotes, "Add notes on this crop year");
            this.textBoxNotes.Click += new System.EventHandler(this.textBoxNotes_Click);
            this.textBoxNotes.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.comboBoxCrop_HelpRequested);
            // 
            // tableLayoutPanelUnits
            // 
            this.tableLayoutPanelUnits.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelUnits.ColumnCount = 3;
            this.tableLayoutPanelUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tableLayoutPanelUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanelUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanelUnits.Controls.Add(this.labelOverUnderN, 0, 9);
            this.tableLayoutPanelUnits.Controls.Add(this.labelOverUnderP2O5, 1, 9);
            this.tableLayoutPanelUnits.Controls.Add(this.labelOverUnderK2O, 2, 9);
            this.tableLayoutPanelUnits.Controls.Add(this.labelTotalN, 0, 8);
            this.tableLayoutPanelUnits.Controls.Add(this.labelTotalP2O5, 1, 8);
            this.tableLayoutPanelUnits.Controls.Add(this.labelTotalK2O, 2, 8);
            this.tableLayoutPanelUnits.Controls.Add(this.labelFertilizerN, 0, 7);
            this.tableLayoutPanelUnits.Controls.Add(this.labelFertilizerP2O5, 1, 7);
            this.tableLayoutPanelUnits.Controls.Add(this.labelFertilizerK2O, 2, 7);
            this.tableLayoutPanelUnits.Controls.Add(this.labelManureN, 0, 6);
            this.tableLayoutPanelUnits.Controls.Add(this.labelManureP2O5, 1, 6);
            this.tableLayoutPanelUnits.Controls.Add(this.labelManureK2O, 2, 6);
            this.tableLayoutPanelUnits.Controls.Add(this.labelManureCreditN, 0, 5);
            this.tableLayoutPanelUnits.Controls.Add(this.labelManureCreditP2O5, 1, 5);
            this.tableLayoutPanelUnits.Controls.Add(this.labelManureCreditK2O, 2, 5);
            this.tableLayoutPanelUnits.Controls.Add(this.labelLegumeCreditN, 0, 4);
            this.tableLayoutPanelUnits.Controls.Add(this.labelLegumeCreditP2O5, 1, 4);
            this.tableLayoutPanelUnits.Controls.Add(this.labelLegumeCreditK2O, 2, 4);
            this.tableLayoutPanelUnits.Controls.Add(this.labelAdjRecN, 0, 3);
            this.tableLayoutPanelUnits.Controls.Add(this.labelAdjRecP2O5, 1, 3);
            this.tableLayoutPanelUnits.Controls.Add(this.labelAdjRecK2O, 2, 3);
            this.tableLayoutPanelUnits.Controls.Add(this.labelPriorN, 0, 2);
            this.tableLayoutPanelUnits.Controls.Add(this.labelPriorP2O5, 1, 2);
            this.tableLayoutPanelUnits.Controls.Add(this.labelPriorK2O, 2, 2);
            this.tableLayoutPanelUnits.Controls.Add(this.labelRecK2O, 2, 1);
            this.tableLayoutPanelUnits.Controls.Add(this.labelUnitsK2O, 2, 0);
            this.tableLayoutPanelUnits.Controls.Add(this.labelUnitsP2O5, 1, 0);
            this.tableLayoutPanelUnits.Controls.Add(this.labelUnitsN, 0, 0);
            this.tableLayoutPanelUnits.Controls.Add(this.labelRecN, 0, 1);
            this.tableLayoutPanelUnits.Controls.Add(this.labelRecP2O5, 1, 1);
            this.tableLayoutPanelUnits.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelUnits.Location = new System.Drawing.Point(0, 190);
            this.tableLayoutPanelUnits.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanelUnits.Name = "tableLayoutPanelUnits";
            this.tableLayoutPanelUnits.RowCount = 10;
            this.tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanelUnits.Size = new System.Drawing.Size(155, 200);
            this.tableLayoutPanelUnits.TabIndex = 11;
            // 
            // labelOverUnderN
            // 
            this.labelOverUnderN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOverUnderN.BackColor = System.Drawing.SystemColors.Control;
            this.labelOverUnderN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOverUnderN.Location = new System.Drawing.Point(1, 181);
            this.labelOverUnderN.Margin = new System.Windows.Forms.Padding(0);
            this.labelOverUnderN.Name = "labelOverUnderN";
            this.labelOverUnderN.Size = new System.Drawing.Size(50, 19);
            this.labelOverUnderN.TabIndex = 27;
            this.labelOverUnderN.Text = "-";
            this.labelOverUnderN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelOverUnderN.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelOverUnderP2O5
            // 
            this.labelOverUnderP2O5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOverUnderP2O5.BackColor = System.Drawing.SystemColors.Control;
            this.labelOverUnderP2O5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOverUnderP2O5.Location = new System.Drawing.Point(52, 181);
            this.labelOverUnderP2O5.Margin = new System.Windows.Forms.Padding(0);
            this.labelOverUnderP2O5.Name = "labelOverUnderP2O5";
            this.labelOverUnderP2O5.Size = new System.Drawing.Size(50, 19);
            this.labelOverUnderP2O5.TabIndex = 28;
            this.labelOverUnderP2O5.Text = "-";
            this.labelOverUnderP2O5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelOverUnderP2O5.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelOverUnderK2O
            // 
            this.labelOverUnderK2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOverUnderK2O.BackColor = System.Drawing.SystemColors.Control;
            this.labelOverUnderK2O.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOverUnderK2O.Location = new System.Drawing.Point(106, 181);
            this.labelOverUnderK2O.Name = "labelOverUnderK2O";
            this.labelOverUnderK2O.Size = new System.Drawing.Size(45, 19);
            this.labelOverUnderK2O.TabIndex = 29;
            this.labelOverUnderK2O.Text = "-";
            this.labelOverUnderK2O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelOverUnderK2O.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelTotalN
            // 
            this.labelTotalN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalN.Location = new System.Drawing.Point(1, 161);
            this.labelTotalN.Margin = new System.Windows.Forms.Padding(0);
            this.labelTotalN.Name = "labelTotalN";
            this.labelTotalN.Size = new System.Drawing.Size(50, 19);
            this.labelTotalN.TabIndex = 24;
            this.labelTotalN.Text = "-";
            this.labelTotalN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTotalN.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelTotalP2O5
            // 
            this.labelTotalP2O5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalP2O5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalP2O5.Location = new System.Drawing.Point(52, 161);
            this.labelTotalP2O5.Margin = new System.Windows.Forms.Padding(0);
            this.labelTotalP2O5.Name = "labelTotalP2O5";
            this.labelTotalP2O5.Size = new System.Drawing.Size(50, 19);
            this.labelTotalP2O5.TabIndex = 25;
            this.labelTotalP2O5.Text = "-";
            this.labelTotalP2O5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTotalP2O5.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelTotalK2O
            // 
            this.labelTotalK2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalK2O.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalK2O.Location = new System.Drawing.Point(106, 161);
            this.labelTotalK2O.Name = "labelTotalK2O";
            this.labelTotalK2O.Size = new System.Drawing.Size(45, 19);
            this.labelTotalK2O.TabIndex = 26;
            this.labelTotalK2O.Text = "-";
            this.labelTotalK2O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTotalK2O.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelFertilizerN
            // 
            this.labelFertilizerN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFertilizerN.BackColor = System.Drawing.Color.White;
            this.labelFertilizerN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFertilizerN.Location = new System.Drawing.Point(1, 141);
            this.labelFertilizerN.Margin = new System.Windows.Forms.Padding(0);
            this.labelFertilizerN.Name = "labelFertilizerN";
            this.labelFertilizerN.Size = new System.Drawing.Size(50, 19);
            this.labelFertilizerN.TabIndex = 21;
            this.labelFertilizerN.Text = "NA";
            this.labelFertilizerN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelFertilizerN.TextChanged += new System.EventHandler(this.labelFertilizerN_TextChanged);
            this.labelFertilizerN.Click += new System.EventHandler(this.NutrientApplications_Click);
            // 
            // labelFertilizerP2O5
            // 
            this.labelFertilizerP2O5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFertilizerP2O5.BackColor = System.Drawing.Color.White;
            this.labelFertilizerP2O5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFertilizerP2O5.Location = new System.Drawing.Point(52, 141);
            this.labelFertilizerP2O5.Margin = new System.Windows.Forms.Padding(0);
            this.labelFertilizerP2O5.Name = "labelFertilizerP2O5";
            this.labelFertilizerP2O5.Size = new System.Drawing.Size(50, 19);
            this.labelFertilizerP2O5.TabIndex = 22;
            this.labelFertilizerP2O5.Text = "NA";
            this.labelFertilizerP2O5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelFertilizerP2O5.TextChanged += new System.EventHandler(this.labelFertilizerP2O5_TextChanged);
            this.labelFertilizerP2O5.Click += new System.EventHandler(this.NutrientApplications_Click);
            // 
            // labelFertilizerK2O
            // 
            this.labelFertilizerK2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFertilizerK2O.BackColor = System.Drawing.Color.White;
            this.labelFertilizerK2O.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFertilizerK2O.Location = new System.Drawing.Point(103, 141);
            this.labelFertilizerK2O.Margin = new System.Windows.Forms.Padding(0);
            this.labelFertilizerK2O.Name = "labelFertilizerK2O";
            this.labelFertilizerK2O.Size = new System.Drawing.Size(51, 19);
            this.labelFertilizerK2O.TabIndex = 23;
            this.labelFertilizerK2O.Text = "NA";
            this.labelFertilizerK2O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelFertilizerK2O.Click += new System.EventHandler(this.NutrientApplications_Click);
            // 
            // labelManureN
            // 
            this.labelManureN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelManureN.BackColor = System.Drawing.Color.White;
            this.labelManureN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManureN.Location = new System.Drawing.Point(1, 121);
            this.labelManureN.Margin = new System.Windows.Forms.Padding(0);
            this.labelManureN.Name = "labelManureN";
            this.labelManureN.Size = new System.Drawing.Size(50, 19);
            this.labelManureN.TabIndex = 18;
            this.labelManureN.Text = "NA";
            this.labelManureN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelManureN.TextChanged += new System.EventHandler(this.labelManureN_TextChanged);
            this.labelManureN.Click += new System.EventHandler(this.NutrientApplications_Click);
            // 
            // labelManureP2O5
            // 
            this.labelManureP2O5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelManureP2O5.BackColor = System.Drawing.Color.White;
            this.labelManureP2O5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManureP2O5.Location = new System.Drawing.Point(52, 121);
            this.labelManureP2O5.Margin = new System.Windows.Forms.Padding(0);
            this.labelManureP2O5.Name = "labelManureP2O5";
            this.labelManureP2O5.Size = new System.Drawing.Size(50, 19);
            this.labelManureP2O5.TabIndex = 19;
            this.labelManureP2O5.Text = "NA";
            this.labelManureP2O5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelManureP2O5.TextChanged += new System.EventHandler(this.labelManureP2O5_TextChanged);
            this.labelManureP2O5.Click += new System.EventHandler(this.NutrientApplications_Click);
            // 
            // labelManureK2O
            // 
            this.labelManureK2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelManureK2O.BackColor = System.Drawing.Color.White;
            this.labelManureK2O.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManureK2O.Location = new System.Drawing.Point(103, 121);
            this.labelManureK2O.Margin = new System.Windows.Forms.Padding(0);
            this.labelManureK2O.Name = "labelManureK2O";
            this.labelManureK2O.Size = new System.Drawing.Size(51, 19);
            this.labelManureK2O.TabIndex = 20;
            this.labelManureK2O.Text = "NA";
            this.labelManureK2O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelManureK2O.Click += new System.EventHandler(this.NutrientApplications_Click);
            // 
            // labelManureCreditN
            // 
            this.labelManureCreditN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelManureCreditN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManureCreditN.Location = new System.Drawing.Point(1, 101);
            this.labelManureCreditN.Margin = new System.Windows.Forms.Padding(0);
            this.labelManureCreditN.Name = "labelManureCreditN";
            this.labelManureCreditN.Size = new System.Drawing.Size(50, 19);
            this.labelManureCreditN.TabIndex = 15;
            this.labelManureCreditN.Text = "-";
            this.labelManureCreditN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelManureCreditN.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelManureCreditP2O5
            // 
            this.labelManureCreditP2O5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelManureCreditP2O5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManureCreditP2O5.Location = new System.Drawing.Point(52, 101);
            this.labelManureCreditP2O5.Margin = new System.Windows.Forms.Padding(0);
            this.labelManureCreditP2O5.Name = "labelManureCreditP2O5";
            this.labelManureCreditP2O5.Size = new System.Drawing.Size(50, 19);
            this.labelManureCreditP2O5.TabIndex = 16;
            this.labelManureCreditP2O5.Text = "-";
            this.labelManureCreditP2O5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelManureCreditP2O5.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelManureCreditK2O
            // 
            this.labelManureCreditK2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelManureCreditK2O.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManureCreditK2O.Location = new System.Drawing.Point(103, 101);
            this.labelManureCreditK2O.Margin = new System.Windows.Forms.Padding(0);
            this.labelManureCreditK2O.Name = "labelManureCreditK2O";
            this.labelManureCreditK2O.Size = new System.Drawing.Size(51, 19);
            this.labelManureCreditK2O.TabIndex = 17;
            this.labelManureCreditK2O.Text = "-";
            this.labelManureCreditK2O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelManureCreditK2O.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelLegumeCreditN
            // 
            this.labelLegumeCreditN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLegumeCreditN.BackColor = System.Drawing.Color.White;
            this.labelLegumeCreditN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLegumeCreditN.Location = new System.Drawing.Point(1, 81);
            this.labelLegumeCreditN.Margin = new System.Windows.Forms.Padding(0);
            this.labelLegumeCreditN.Name = "labelLegumeCreditN";
            this.labelLegumeCreditN.Size = new System.Drawing.Size(50, 19);
            this.labelLegumeCreditN.TabIndex = 12;
            this.labelLegumeCreditN.Text = "NA";
            this.labelLegumeCreditN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLegumeCreditN.Click += new System.EventHandler(this.LabelLegumeCredit_Click);
            // 
            // labelLegumeCreditP2O5
            // 
            this.labelLegumeCreditP2O5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLegumeCreditP2O5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLegumeCreditP2O5.Location = new System.Drawing.Point(52, 81);
            this.labelLegumeCreditP2O5.Margin = new System.Windows.Forms.Padding(0);
            this.labelLegumeCreditP2O5.Name = "labelLegumeCreditP2O5";
            this.labelLegumeCreditP2O5.Size = new System.Drawing.Size(50, 19);
            this.labelLegumeCreditP2O5.TabIndex = 13;
            this.labelLegumeCreditP2O5.Text = "-";
            this.labelLegumeCreditP2O5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLegumeCreditP2O5.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelLegumeCreditK2O
            // 
            this.labelLegumeCreditK2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLegumeCreditK2O.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLegumeCreditK2O.Location = new System.Drawing.Point(103, 81);
            this.labelLegumeCreditK2O.Margin = new System.Windows.Forms.Padding(0);
            this.labelLegumeCreditK2O.Name = "labelLegumeCreditK2O";
            this.labelLegumeCreditK2O.Size = new System.Drawing.Size(51, 19);
            this.labelLegumeCreditK2O.TabIndex = 14;
            this.labelLegumeCreditK2O.Text = "-";
            this.labelLegumeCreditK2O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLegumeCreditK2O.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelAdjRecN
            // 
            this.labelAdjRecN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAdjRecN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjRecN.Location = new System.Drawing.Point(1, 61);
            this.labelAdjRecN.Margin = new System.Windows.Forms.Padding(0);
            this.labelAdjRecN.Name = "labelAdjRecN";
            this.labelAdjRecN.Size = new System.Drawing.Size(50, 19);
            this.labelAdjRecN.TabIndex = 9;
            this.labelAdjRecN.Text = "-";
            this.labelAdjRecN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdjRecN.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelAdjRecP2O5
            // 
            this.labelAdjRecP2O5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAdjRecP2O5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjRecP2O5.Location = new System.Drawing.Point(52, 61);
            this.labelAdjRecP2O5.Margin = new System.Windows.Forms.Padding(0);
            this.labelAdjRecP2O5.Name = "labelAdjRecP2O5";
            this.labelAdjRecP2O5.Size = new System.Drawing.Size(50, 19);
            this.labelAdjRecP2O5.TabIndex = 10;
            this.labelAdjRecP2O5.Text = "-";
            this.labelAdjRecP2O5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdjRecP2O5.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelAdjRecK2O
            // 
            this.labelAdjRecK2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAdjRecK2O.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjRecK2O.Location = new System.Drawing.Point(103, 61);
            this.labelAdjRecK2O.Margin = new System.Windows.Forms.Padding(0);
            this.labelAdjRecK2O.Name = "labelAdjRecK2O";
            this.labelAdjRecK2O.Size = new System.Drawing.Size(51, 19);
            this.labelAdjRecK2O.TabIndex = 11;
            this.labelAdjRecK2O.Text = "-";
            this.labelAdjRecK2O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAdjRecK2O.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelPriorN
            // 
            this.labelPriorN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPriorN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPriorN.Location = new System.Drawing.Point(1, 41);
            this.labelPriorN.Margin = new System.Windows.Forms.Padding(0);
            this.labelPriorN.Name = "labelPriorN";
            this.labelPriorN.Size = new System.Drawing.Size(50, 19);
            this.labelPriorN.TabIndex = 6;
            this.labelPriorN.Text = "-";
            this.labelPriorN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPriorN.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelPriorP2O5
            // 
            this.labelPriorP2O5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPriorP2O5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPriorP2O5.Location = new System.Drawing.Point(52, 41);
            this.labelPriorP2O5.Margin = new System.Windows.Forms.Padding(0);
            this.labelPriorP2O5.Name = "labelPriorP2O5";
            this.labelPriorP2O5.Size = new System.Drawing.Size(50, 19);
            this.labelPriorP2O5.TabIndex = 7;
            this.labelPriorP2O5.Text = "-";
            this.labelPriorP2O5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPriorP2O5.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelPriorK2O
            // 
            this.labelPriorK2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPriorK2O.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPriorK2O.Location = new System.Drawing.Point(103, 41);
            this.labelPriorK2O.Margin = new System.Windows.Forms.Padding(0);
            this.labelPriorK2O.Name = "labelPriorK2O";
            this.labelPriorK2O.Size = new System.Drawing.Size(51, 19);
            this.labelPriorK2O.TabIndex = 8;
            this.labelPriorK2O.Text = "-";
            this.labelPriorK2O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPriorK2O.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelRecK2O
            // 
            this.labelRecK2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRecK2O.BackColor = System.Drawing.Color.White;
            this.labelRecK2O.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRecK2O.Location = new System.Drawing.Point(103, 21);
            this.labelRecK2O.Margin = new System.Windows.Forms.Padding(0);
            this.labelRecK2O.Name = "labelRecK2O";
            this.labelRecK2O.Size = new System.Drawing.Size(51, 19);
            this.labelRecK2O.TabIndex = 5;
            this.labelRecK2O.Text = "NA";
            this.labelRecK2O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelRecK2O.TextChanged += new System.EventHandler(this.labelRecK2O_TextChanged);
            this.labelRecK2O.Click += new System.EventHandler(this.LabelRec_Click);
            // 
            // labelUnitsK2O
            // 
            this.labelUnitsK2O.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnitsK2O.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelUnitsK2O.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelUnitsK2O.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnitsK2O.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelUnitsK2O.Location = new System.Drawing.Point(103, 1);
            this.labelUnitsK2O.Margin = new System.Windows.Forms.Padding(0);
            this.labelUnitsK2O.Name = "labelUnitsK2O";
            this.labelUnitsK2O.Size = new System.Drawing.Size(51, 19);
            this.labelUnitsK2O.TabIndex = 2;
            this.labelUnitsK2O.Text = "K2O";
            this.labelUnitsK2O.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelUnitsK2O.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelUnitsP2O5
            // 
            this.labelUnitsP2O5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnitsP2O5.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelUnitsP2O5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelUnitsP2O5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnitsP2O5.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelUnitsP2O5.Location = new System.Drawing.Point(52, 1);
            this.labelUnitsP2O5.Margin = new System.Windows.Forms.Padding(0);
            this.labelUnitsP2O5.Name = "labelUnitsP2O5";
            this.labelUnitsP2O5.Size = new System.Drawing.Size(50, 19);
            this.labelUnitsP2O5.TabIndex = 1;
            this.labelUnitsP2O5.Text = "P2O5";
            this.labelUnitsP2O5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelUnitsP2O5.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelUnitsN
            // 
            this.labelUnitsN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnitsN.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelUnitsN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelUnitsN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnitsN.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelUnitsN.Location = new System.Drawing.Point(1, 1);
            this.labelUnitsN.Margin = new System.Windows.Forms.Padding(0);
            this.labelUnitsN.Name = "labelUnitsN";
            this.labelUnitsN.Size = new System.Drawing.Size(50, 19);
            this.labelUnitsN.TabIndex = 0;
            this.labelUnitsN.Text = "N";
            this.labelUnitsN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelUnitsN.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelRecN
            // 
            this.labelRecN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRecN.BackColor = System.Drawing.Color.White;
            this.labelRecN.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRecN.Location = new System.Drawing.Point(1, 21);
            this.labelRecN.Margin = new System.Windows.Forms.Padding(0);
            this.labelRecN.Name = "labelRecN";
            this.labelRecN.Size = new System.Drawing.Size(50, 19);
            this.labelRecN.TabIndex = 3;
            this.labelRecN.Text = "NA";
            this.labelRecN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelRecN.TextChanged += new System.EventHandler(this.labelRecN_TextChanged);
            this.labelRecN.Click += new System.EventHandler(this.LabelRec_Click);
            // 
            // labelRecP2O5
            // 
            this.labelRecP2O5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRecP2O5.BackColor = System.Drawing.Color.White;
            this.labelRecP2O5.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRecP2O5.Location = new System.Drawing.Point(52, 21);
            this.labelRecP2O5.Margin = new System.Windows.Forms.Padding(0);
            this.labelRecP2O5.Name = "labelRecP2O5";
            this.labelRecP2O5.Size = new System.Drawing.Size(50, 19);
            this.labelRecP2O5.TabIndex = 4;
            this.labelRecP2O5.Text = "NA";
            this.labelRecP2O5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelRecP2O5.TextChanged += new System.EventHandler(this.labelRecP2O5_TextChanged);
            this.labelRecP2O5.Click += new System.EventHandler(this.LabelRec_Click);
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.panelParticulars);
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDetails.Location = new System.Drawing.Point(0, 390);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(155, 71);
            this.panelDetails.TabIndex = 14;
            // 
            // panelParticulars
            // 
            this.panelParticulars.Controls.Add(this.labelSolublePI);
            this.panelParticulars.Controls.Add(this.labelTotalPI);
            this.panelParticulars.Controls.Add(this.labelAcuteWinterLossPI);
            this.panelParticulars.Controls.Add(this.labelParticulatePI);
            this.panelParticulars.Location = new System.Drawing.Point(-1, 0);
            this.panelParticulars.Name = "panelParticulars";
            this.panelParticulars.Size = new System.Drawing.Size(155, 71);
            this.panelParticulars.TabIndex = 19;
            // 
            // labelSolublePI
            // 
            this.labelSolublePI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSolublePI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSolublePI.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSolublePI.Location = new System.Drawing.Point(0, 38);
            this.labelSolublePI.Name = "labelSolublePI";
            this.labelSolublePI.Size = new System.Drawing.Size(155, 17);
            this.labelSolublePI.TabIndex = 22;
            this.labelSolublePI.Text = "NA";
            this.labelSolublePI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSolublePI.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelTotalPI
            // 
            this.labelTotalPI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalPI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTotalPI.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalPI.Location = new System.Drawing.Point(0, 0);
            this.labelTotalPI.Name = "labelTotalPI";
            this.labelTotalPI.Size = new System.Drawing.Size(155, 21);
            this.labelTotalPI.TabIndex = 18;
            this.labelTotalPI.Text = "NA";
            this.labelTotalPI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTotalPI.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelAcuteWinterLossPI
            // 
            this.labelAcuteWinterLossPI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAcuteWinterLossPI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelAcuteWinterLossPI.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAcuteWinterLossPI.Location = new System.Drawing.Point(0, 55);
            this.labelAcuteWinterLossPI.Name = "labelAcuteWinterLossPI";
            this.labelAcuteWinterLossPI.Size = new System.Drawing.Size(155, 17);
            this.labelAcuteWinterLossPI.TabIndex = 21;
            this.labelAcuteWinterLossPI.Text = "NA";
            this.labelAcuteWinterLossPI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAcuteWinterLossPI.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // labelParticulatePI
            // 
            this.labelParticulatePI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParticulatePI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelParticulatePI.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParticulatePI.Location = new System.Drawing.Point(0, 21);
            this.labelParticulatePI.Name = "labelParticulatePI";
            this.labelParticulatePI.Size = new System.Drawing.Size(155, 17);
            this.labelParticulatePI.TabIndex = 20;
            this.labelParticulatePI.Text = "NA";
            this.labelParticulatePI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelParticulatePI.Click += new System.EventHandler(this.CropRotationYear_Enter);
            // 
            // CropRotationYear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CausesValidation = false;
            this.Controls.Add(this.panelDetails);
            this.Controls.Add(this.tableLayoutPanelUnits);
            this.Controls.Add(this.panelNotes);
            this.Controls.Add(this.panelMRTN);
            this.Controls.Add(this.panelLimeRec);
            this.Controls.Add(this.panelSoilTestDate);
            this.Controls.Add(this.panelTillage);
            this.Controls.Add(this.panelYield);
            this.Controls.Add(this.panelCrop);
            this.Controls.Add(this.panelYear);
            this.DoubleBuffered = true;
            this.Enabled = false;
            this.Font = new System.Drawing.Font("Arial", 9.25F);
            this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Name = "CropRotationYear";
            this.Size = new System.Drawing.Size(155, 465);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainControl_HelpRequested);
            this.Enter += new System.EventHandler(this.CropRotationYear_Enter);
            this.Leave += new System.EventHandler(this.CropRotationYear_Leave);
            this.panelYear.ResumeLayout(false);
            this.panelCrop.ResumeLayout(false);
            this.panelYield.ResumeLayout(false);
            this.panelTillage.ResumeLayout(false);
            this.panelSoilTestDate.ResumeLayout(false);
            this.panelLimeRec.ResumeLayout(false);
            this.panelLimeRec.PerformLayout();
            this.panelMRTN.ResumeLayout(false);
            this.panelMRTN.PerformLayout();
            this.panelNotes.ResumeLayout(false);
            this.panelNotes.PerformLayout();
            this.tableLayoutPanelUnits.ResumeLayout(false);
            this.panelDetails.ResumeLayout(false);
            this.panelParticulars.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
