/*
 * Dialog that gathers checklist report inputs: a report year, a P strategy choice, a sub-farm or
 * group scope and a preparer. Each constructor runs InitializeComponent first, then loads year
 * ranges, sub-farm and group lists through ReportDAL.Util and fills the controls. The two
 * constructors fill the year spinners differently. On OK the radio choice is compared with the
 * code captured at open time, and only a change rewrites the current farm's PManagementStrategy,
 * invalidates the models and saves. Callers read the results through the public spinners, radio
 * buttons and getters once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SnapPlus.ReportDAL;

namespace SnapPlus.Reports.Dialogs
{
    public class CheckListInputForm : Form
    {
        /// <summary>
        /// Year ranges from getYearData; the spinner bounds are set once per entry, so the last
        /// entry in the list sets the final bounds.
        /// </summary>
        List<RangeofDataInYears> m_rangeList;

        /// <summary>
        /// Crop-year rule: through May it is the current calendar year, and from June on it is the
        /// next one. startYear and endYear start from the same value and are overwritten by the
        /// constructors.
        /// </summary>
        int currentCropYear = (System.DateTime.Now.Month <= 5) ? System.DateTime.Now.Year : System.DateTime.Now.Year + 1;
        int startYear = (System.DateTime.Now.Month <= 5) ? System.DateTime.Now.Year : System.DateTime.Now.Year + 1;
        /// <summary>
        /// SY is replaced by the spinner built in InitializeComponent, while EY and PY keep these
        /// instances and are filled only by setYearRange.
        /// </summary>
        public NumericUpDown EY = new NumericUpDown();
        public NumericUpDown SY = new NumericUpDown();
        public NumericUpDown PY = new NumericUpDown();
        int endYear = (System.DateTime.Now.Month <= 5) ? System.DateTime.Now.Year : System.DateTime.Now.Year + 1;

        /// <summary>
        /// startYear keeps its crop-year initializer, and only endYear is recomputed before
        /// setYearRange clamps both and fills SY, EY and PY.
        /// </summary>
        public CheckListInputForm()
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            m_rangeList = SnapPlus.ReportDAL.Util.getYearData();
            endYear = Util.computeEndYear();
            this.setYearRange();
            m_SubFarmList = SnapPlus.ReportDAL.Util.getSubFarmList();
            this.m_GroupsList = SnapPlus.ReportDAL.Util.getGroupsList();
            this.mySubFarmComboBox1.setComboBoxCollection(m_SubFarmList, m_GroupsList);      
            this.preparerComboBox1.populateComboBox();
            this.setPStrategyRadioButtons();
        }

        /// <summary>
        /// Both bounds come from Util, and SetYearRange fills only SY, so EY and PY keep their
        /// default bounds and value. The border style is left as the designer set it.
        /// </summary>
        public CheckListInputForm( string reportTitle)
        {
            InitializeComponent();
            this.label2.Text = reportTitle;
            this.m_rangeList = SnapPlus.ReportDAL.Util.getYearData();
            this.startYear = Util.computeStartYear();
            this.endYear = Util.computeEndYear();
            this.m_SubFarmList = SnapPlus.ReportDAL.Util.getSubFarmList();
            this.m_GroupsList = SnapPlus.ReportDAL.Util.getGroupsList();
            this.mySubFarmComboBox1.setComboBoxCollection(m_SubFarmList, m_GroupsList);
            this.SetYearRange();
            this.preparerComboBox1.populateComboBox();
            this.setPStrategyRadioButtons();
        }

        public int getReportMode()
        {
            return mySubFarmComboBox1.SubFarmMode;
        }

        public Boolean IsSubFarmMode()
        {
            return (mySubFarmComboBox1.SubFarmMode == 1);
        }

        /// <summary>
        /// Mode 1 reads the sub-farm combo, mode 2 reads the group combo, and any other mode gives
        /// "All". A null selection stays null, and a non-string value throws InvalidCastException.
        /// </summary>
        public String SubFarmGroupName() {
            if (mySubFarmComboBox1.SubFarmMode == 1)
            {
                return (String)mySubFarmComboBox1.comboBoxSubFarm.SelectedValue;
            }
            else if (mySubFarmComboBox1.SubFarmMode == 2)
            {
                return (String)mySubFarmComboBox1.comboBoxGroup.SelectedValue;
            }
            else {
                return ("All");
            }
        }

        /// <summary>
        /// For each range, a startYear outside the range or after endYear resets to minYear, and an
        /// endYear outside it resets to maxYear. Bounds are set before values because NumericUpDown
        /// rejects a Value outside Minimum..Maximum. Example: range M..M+10 with startYear and
        /// endYear both M+12 gives startYear M and endYear M+10, so EY is M+7 and PY spans M..M+10.
        /// An empty list leaves the designer settings untouched.
        /// </summary>
        private void setYearRange()
        {
            foreach (RangeofDataInYears r in m_rangeList)
            {
                if (startYear < r.minYear || startYear > r.maxYear || startYear > endYear)
                {
                    startYear = r.minYear;
                }
                if (endYear > r.maxYear || endYear < r.minYear)
                {
                    endYear = r.maxYear;
                }
                
                this.SY.Minimum = r.minYear;
                this.SY.Maximum = r.maxYear;
                this.EY.Minimum = r.minYear;
                this.EY.Maximum = r.maxYear;
                this.PY.Minimum = startYear;
                this.PY.Maximum = endYear;
                this.SY.Value = startYear;
                // EY covers at most eight years from startYear, capped at endYear.
                this.EY.Value = ((startYear + 7) > endYear) ? endYear : startYear + 7;
                
                // Same crop-year rule as the field initializers; PY falls back to endYear when the
                // crop year lies outside startYear..endYear.
                int cropYear = (System.DateTime.Now.Month >= 6) ? System.DateTime.Now.Year + 1 : System.DateTime.Now.Year;
                if (cropYear >= startYear && cropYear <= endYear)
                {
                    this.PY.Value = cropYear;
                }
                else {
                    this.PY.Value = endYear;
                }                

            }
        }

        

        /// <summary>
        /// Bounds SY by each range, then picks the current crop year if it lies within
        /// startYear..endYear, else startYear. It does not clamp startYear, so computeStartYear
        /// must return a year inside the range, since an out-of-range Value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetYearRange()
        {
            foreach (RangeofDataInYears r in m_rangeList)
            {
                this.SY.Minimum = r.minYear;
                this.SY.Maximum = r.maxYear;

                             
                if (currentCropYear >= startYear && currentCropYear <= endYear)
                {
                    this.SY.Value = currentCropYear;
                }
                else 
                {
                    this.SY.Value = startYear;
                }
             
            }
            
        }

        /// <summary>
        /// Reads the shared setting rather than preparerComboBox1, which the layout hides.
        /// </summary>
        public String getPreparerInfo()
        {
            return (SnapReportsSettings.PreparerValue);
        }

        
       

        /// <summary>
        /// Radio codes here are PI 0, Soil Test P 1 and Both 2, matching changedPStrat, while the
        /// farm stores Both 0, Soil Test P 1 and PI 2. Example: farm value 2 opens with PI checked
        /// and changedPStrat 0. Choosing Soil Test P gives 1, which differs, so the farm gets 1,
        /// all four models are invalidated and the data is saved. DialogResult OK is set either
        /// way, which closes a modally shown form.
        /// </summary>
        private void Button1_Click_1(object sender, EventArgs e)
        {
            SnapPlus.DejaDAL.Farms snapFarm = GetData.Data.getCurrentFarm();
            int newPstrat = 0;
            SnapPlus.Models.ErosionModelManager erosionManager = new SnapPlus.Models.ErosionModelManager();
            SnapPlus.Models.PIModelManager pIModelManager = new SnapPlus.Models.PIModelManager();
            SnapPlus.Models.NutBalModelManager nutBalModelManager = new SnapPlus.Models.NutBalModelManager();
            var complianceModelManager = new SnapPlus.Models.ComplianceModelManager();

            if (this.radioPI.Checked)
            {
                newPstrat = 0;
            }
            else if (this.radioSoilTP.Checked)
            {
                newPstrat = 1;
            }
            else
            {
                newPstrat = 2;
            }

            if (this.changedPStrat != newPstrat)
            {
                SnapPlus.Utility.SnapPlusSettings.PIModelStatus = false;
                SnapPlus.Utility.SnapPlusSettings.NonErosionModelStatus = false;

                if (this.radioBoth.Checked)
                {
                    snapFarm.PManagementStrategy = 0;
                    MessageBox.Show("Both: P Index and Soil Test P");
                    erosionManager.Invalidate(snapFarm);
                    nutBalModelManager.Invalidate(snapFarm);
                    pIModelManager.Invalidate(snapFarm);
                    complianceModelManager.Invalidate(snapFarm);
                }
                else if (this.radioPI.Checked)
                {
                    snapFarm.PManagementStrategy = 2;
                    MessageBox.Show(@"P strategy changed to P Index.");
                    erosionManager.Invalidate(snapFarm);
                    nutBalModelManager.Invalidate(snapFarm);
                    pIModelManager.Invalidate(snapFarm);
                    complianceModelManager.Invalidate(snapFarm);

                }
                else if (this.radioSoilTP.Checked)
                {
                    snapFarm.PManagementStrategy = 1;
                    MessageBox.Show(@"P strategy changed to Soil Test P.");
                    erosionManager.Invalidate(snapFarm);
                    nutBalModelManager.Invalidate(snapFarm);
                    pIModelManager.Invalidate(snapFarm);
                    complianceModelManager.Invalidate(snapFarm);

                }
                // Reached only when the strategy changed; an unchanged choice skips invalidation
                // and saving.
                DataAccess.Data.Save(false);


            }
            this.DialogResult = DialogResult.OK;
        }

        private void Button2_Click_1(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds the layout and replaces the SY field with the spinner placed on the form, so it
        /// must run before any constructor step that touches controls. radioBoth starts checked
        /// here, but setPStrategyRadioButtons overrides it.
        /// </summary>
        private void InitializeComponent()
        {
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SY = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioBoth = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.radioPI = new System.Windows.Forms.RadioButton();
            this.radioSoilTP = new System.Windows.Forms.RadioButton();
            this.mySubFarmComboBox1 = new SnapPlus.Reports.Dialogs.mySubFarmComboBox();
            this.preparerComboBox1 = new SnapPlus.Reports.Dialogs.PreparerComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.SY)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(185, 283);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(105, 28);
            this.button2.TabIndex = 49;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.Button2_Click_1);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(13, 283);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(104, 28);
            this.button1.TabIndex = 48;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click_1);
            // 
            // SY
            // 
            this.SY.Location = new System.Drawing.Point(147, 50);
            this.SY.Margin = new System.Windows.Forms.Padding(4);
            this.SY.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.SY.Minimum = new decimal(new int[] {
            1980,
            0,
            0,
            0});
            this.SY.Name = "SY";
            this.SY.Size = new System.Drawing.Size(121, 22);
            this.SY.TabIndex = 46;
            this.SY.Value = new decimal(new int[] {
            2013,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(16, 7);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(220, 19);
            this.label2.TabIndex = 43;
            this.label2.Text = "SnapPlus CheckList Report";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Green;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label2);
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Location = new System.Drawing.Point(3, 5);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(528, 41);
            this.panel1.TabIndex = 50;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(13, 50);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 23);
            this.label1.TabIndex = 47;
            this.label1.Text = "Report Year:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioBoth);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.radioPI);
            this.groupBox1.Controls.Add(this.radioSoilTP);
            this.groupBox1.Location = new System.Drawing.Point(13, 80);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(477, 59);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            // 
            // radioBoth
            // 
            this.radioBoth.AutoSize = true;
            this.radioBoth.Checked = true;
            this.radioBoth.Location = new System.Drawing.Point(387, 34);
            this.radioBoth.Margin = new System.Windows.Forms.Padding(4);
            this.radioBoth.Name = "radioBoth";
            this.radioBoth.Size = new System.Drawing.Size(53, 20);
            this.radioBoth.TabIndex = 12;
            this.radioBoth.TabStop = true;
            this.radioBoth.Text = "Both";
            this.radioBoth.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(8, 32);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 23);
            this.label3.TabIndex = 41;
            this.label3.Text = "590 Soil Test P or PI";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radioPI
            // 
            this.radioPI.AutoSize = true;
            this.radioPI.Location = new System.Drawing.Point(208, 34);
            this.radioPI.Margin = new System.Windows.Forms.Padding(4);
            this.radioPI.Name = "radioPI";
            this.radioPI.Size = new System.Drawing.Size(38, 20);
            this.radioPI.TabIndex = 9;
            this.radioPI.Text = "PI";
            this.radioPI.UseVisualStyleBackColor = true;
            // 
            // radioSoilTP
            // 
            this.radioSoilTP.AutoSize = true;
            this.radioSoilTP.Location = new System.Drawing.Point(268, 34);
            this.radioSoilTP.Margin = new System.Windows.Forms.Padding(4);
            this.radioSoilTP.Name = "radioSoilTP";
            this.radioSoilTP.Size = new System.Drawing.Size(91, 20);
            this.radioSoilTP.TabIndex = 11;
            this.radioSoilTP.Text = "Soil Test P";
            this.radioSoilTP.UseVisualStyleBackColor = true;
            // 
            // mySubFarmComboBox1
            // 
            this.mySubFarmComboBox1.Location = new System.Drawing.Point(-1, 148);
            this.mySubFarmComboBox1.Margin = new System.Windows.Forms.Padding(5);
            this.mySubFarmComboBox1.Name = "mySubFarmComboBox1";
            this.mySubFarmComboBox1.Size = new System.Drawing.Size(291, 106);
            this.mySubFarmComboBox1.TabIndex = 53;
            // 
            // preparerComboBox1
            // 
            this.preparerComboBox1.Location = new System.Drawing.Point(324, 148);
            this.preparerComboBox1.Margin = new System.Windows.Forms.Padding(5);
            this.preparerComboBox1.Name = "preparerComboBox1";
            this.preparerComboBox1.Size = new System.Drawing.Size(303, 126);
            this.preparerComboBox1.TabIndex = 51;
            this.preparerComboBox1.Visible = false;
            // 
            // CheckListInputForm
            // 
            this.ClientSize = new System.Drawing.Size(544, 325);
            this.Controls.Add(this.mySubFarmComboBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.SY);
            this.Controls.Add(this.preparerComboBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Name = "CheckListInputForm";
            ((System.ComponentModel.ISupportInitialize)(this.SY)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Loaded in the constructors and passed, together with m_GroupsList, to the sub-farm
        /// combo.
        /// </summary>
        private List<SubFarm> m_SubFarmList;
        private List<Groups> m_GroupsList;

        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private PreparerComboBox preparerComboBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton radioBoth;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.RadioButton radioPI;
        public System.Windows.Forms.RadioButton radioSoilTP;
        public int changedPStrat;
        private mySubFarmComboBox mySubFarmComboBox1;

        /// <summary>
        /// Farm value 2 checks PI, 1 checks Soil Test P, and any other value, 0 included, checks
        /// Both.
        /// </summary>
        private void setPStrategyRadioButtons()
        {
            SnapPlus.DejaDAL.Farms snapFarm = GetData.Data.getCurrentFarm();

            // Keep track of the current PStrategeyMethod so the models can be invalidated if it changes.
            if (snapFarm.PManagementStrategy.Equals(2))
            {
                this.radioPI.Checked = true;
                this.changedPStrat = 0;
            }
            else if (snapFarm.PManagementStrategy.Equals(1))
            {
                this.radioSoilTP.Checked = true;
                this.changedPStrat = 1;
            }
            else
            {
                this.radioBoth.Checked = true;
                this.changedPStrat = 2;
            }
        }
       
       
    }

}
