/*
 * A Windows Forms dialog where the user enters a lab analysis for one biosolid or organic
 * by-product nutrient source and year, and sees the nutrients available over three years. The
 * constructor stamps the source's IDs and year onto the BiosolidSources record. Load then creates
 * three grid rows, binds them and calls Init, which fills the controls from that record. Whenever
 * a box loses focus or Refresh is pressed, UpdateResultsGrid clamps and rewrites the entries,
 * derives a rate coefficient, and refills the rows. The initializing flag keeps Init's own writes
 * from marking changes or triggering calculation, and getResults returns filled copies of both
 * records.
 */
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    public class DialogBiosolidAnalysis : Form
    {
        /// <summary>
        /// Upper bound for every percentage entry: getDoubleValue clamps to it and textBox_Leave
        /// rejects values above it.
        /// </summary>
        private const double MAX_PERCENT = 100.0;

        private TextBox textBoxNote;
        private Label labelSource;
        private Label labelType;
        private GroupBox groupBoxUnits;
        private RadioButton radioButtonCubicYards;
        private RadioButton radioButtonTons;
        private Panel panelSolids;
        private TextBox textBoxSolids;
        private Label labelUnitsSolids;
        private Label labelSolids;
        private Panel panelTKN;
        private TextBox textBoxTKN;
        private Label labelUnitsTKN;
        private Label labelTKN;
        private Panel panelNH4;
        private TextBox textBoxNH4;
        private Label labelUnitsNH4;
        private Label labelNH4;
        private Panel panelN;
        private TextBox textBoxN;
        private Label labelUnitsN;
        private Label labelN;
        private Panel panelK;
        private TextBox textBoxK2O;
        private Label labelUnitsK;
        private Label labelK;
        private Panel panelP;
        private TextBox textBoxP2O5;
        private Label labelUnitsP;
        private Label labelP;
        private Panel panelDensity;
        private TextBox textBoxDensity;
        private Label labelUnitsDensity;
        private Label labelDensity;
        private Panel panelNI;
        private ComboBox comboBoxNI;
        private Label labelUnitsNI;
        private Label labelNI;
        private Label labelAvailable;
        private Panel panel1;
        private Button buttonOK;
        private Button buttonCancel;
        private DataGridView dataGridViewAvail;
        private Button buttonRefresh;
        private DataGridViewTextBoxColumn ColumnN;
        private DataGridViewTextBoxColumn ColumnNIncorp;
        private DataGridViewTextBoxColumn ColumnP2O5;
        private DataGridViewTextBoxColumn ColumnK2O;

        public NutrientSources MySource { get; set; }
        /// <summary>
        /// The record this dialog edits in place: the constructor stamps IDs and year on it, and
        /// Init fills the controls from it. getResults copies it rather than handing it back.
        /// </summary>
        public BiosolidSources MyBiosolid { get; set; }
        /// <summary>
        /// Holds three rows, one per year: application, second and third. UpdateResultsGrid indexes
        /// rows 0 to 2 directly, so Load must have created them first.
        /// </summary>
        private BindingList<TBiosolidCalc> GridDataSource { get; set; }

        /// <summary>
        /// Set by the TextChanged, grid and unit handlers; nothing in this class clears them, so
        /// they report whether anything was edited since the dialog opened.
        /// </summary>
        public bool ChangedNPK = false;
        public bool ChangedDryMatter = false;

        /// <summary>
        /// Working values that UpdateResultsGrid parses and clamps; getResults copies them into the
        /// returned record.
        /// </summary>
        private double Density = 0.0;
        private double TKN = 0.0;
        private double NH4 = 0.0;
        private string NI = "NA";
        private double OrgN = 0.0;
        private double PctSolids = 0.0;
        private double P2O5 = 0.0;
        private double K2O = 0.0;

        /// <summary>
        /// Multipliers for the P2O5 and K2O entries. Each array holds the shares for the
        /// application, second and third year, indexed by grid row.
        /// </summary>
        private double MAX_P2O5 = 45.5;
        private double MAX_K2O = 24.125;
        private double[] percentP2O5 = { 0.6, 0.1, 0.05 };
        private double[] percentK2O = { 0.6, 0.1, 0.05 };

        //the following two variables are used when the 2013 A2809 kicks in.
        private double[] percentP2O5_2013 = { 0.8, 0.0, 0.0 };
        /// <summary>
        /// Used instead of the two arrays above whenever isA2809_2013 is true for the crop year, so
        /// only the application year gets any P2O5 or K2O.
        /// </summary>
        private double[] percentK2O_2013 = { 0.8, 0.0, 0.0 };

        /// <summary>
        /// While true, UpdateResultsGrid returns at once and the TextChanged handlers leave the
        /// change flags alone.
        /// </summary>
        private bool initializing = true;
        /// <summary>
        /// 0 for dry tons, 1 for cubic yards, 2 for non-solid sources. It indexes the unit string
        /// tables and is saved as SolidUnits.
        /// </summary>
        private int VolumeUnitsCode = 0;

        private IContainer components = null;

        /// <summary>
        /// Biosolid analysis entry form
        /// </summary>
        /// <param name="theSource">NutrisSources 'source data'</param>
        public DialogBiosolidAnalysis(NutrientSources theSource, BiosolidSources theBiosolid)
        {
            // The controls must exist before the text replacement below, so InitializeComponent
            // runs first.
            InitializeComponent();
            initializing = true;
            MySource = theSource;
            MyBiosolid = theBiosolid;

            // Ties the analysis record to its source before any editing, so getResults sees
            // matching IDs and year.
            MyBiosolid.CropYear = MySource.CropYear;
            MyBiosolid.sourceID = MySource.ID;
            MyBiosolid.farmID = MySource.farmID;

            // Under isA2809_2013 only the application year carries P2O5 and K2O, so the stored
            // later-year values are zeroed up front.
            if (SnapPlus.GetLookup.Data.isA2809_2013(theSource.CropYear))
            {
                MyBiosolid.SecondYearK2O = 0.0;
                MyBiosolid.SecondYearP2O5 = 0.0;
                MyBiosolid.ThirdYearK2O = 0.0;
                MyBiosolid.ThirdYearP2O5 = 0.0;
            }

            if (SnapPlus.GetLookup.Data.isBiosolidGroup(theSource.nutrientType))
            {
                // Organic-type sources in the biosolid group reuse this dialog, with the wording
                // swapped from biosolid to organic by-products.
                if (theSource.nutrientType.StartsWith("Organic"))
                {
                    textBoxNote.Text = textBoxNote.Text.Replace("biosolid", "organic by-products");
                    labelSource.Text = labelSource.Text.Replace("Biosolid", "Organic by-products");
                    labelType.Text = labelType.Text.Replace("Biosolid", "Organic by-products");
                }
            }

            // Rows are added in Load, not here.
            GridDataSource = new BindingList<TBiosolidCalc>();
        }						

        /// <summary>
        /// Rebinds the grid to GridDataSource. With AutoGenerateColumns off, only the four designer
        /// columns show, each matched by DataPropertyName, so NInject is kept in the rows but never
        /// displayed. A failure is logged, and the method still returns true.
        /// </summary>
        private bool BindGrid()
        {
            try
            {
                dataGridViewAvail.DataBindings.Clear();
                dataGridViewAvail.DataSource = null;

                dataGridViewAvail.AutoGenerateColumns = false;
                dataGridViewAvail.DataSource = GridDataSource;
            }
            catch (Exception e)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("FAILURE: DialogBiosolidAnalysis BindGrid()", e.Message);
            }

            return true;
        }

        /// <summary>
        /// Loads the record into the controls with initializing set, then clears the flag and runs
        /// the first calculation. A failure is logged, and the flag is cleared either way.
        /// </summary>
        private void Init()
        {
            initializing = true;

            string strUnits = "";
            try
            {
                panelNI.Visible = MySource.IsSolid;

                // Dry tons is chosen only when SolidUnits is 0, and any other value selects cubic
                // yards. Density is asked for only in cubic yards, because dry tons use a rate
                // coefficient of 1.
                if (MySource.IsSolid)
                {
                    radioButtonTons.Checked = MyBiosolid.SolidUnits == 0;
                    radioButtonCubicYards.Checked = !radioButtonTons.Checked;

                    if (radioButtonTons.Checked)
                    {
                        VolumeUnitsCode = 0;
                        panelDensity.Visible = false;
                    }
                    else
                    {
                        VolumeUnitsCode = 1;
                        panelDensity.Visible = true;
                    }

                    labelUnitsDensity.Text = Lists.Data.BioSolidAnalysisUnitsStr[VolumeUnitsCode];
                    strUnits = Lists.Data.BioSolidAnalysisUnitsStr[VolumeUnitsCode];
                }
                else
                {
                    // Non-solid sources are forced to code 2 with NI "NA", since the NI panel is
                    // hidden above. The density label and the results heading read different
                    // entries of the unit table, 2 and 3.
                    MyBiosolid.SolidUnits = 2;
                    MyBiosolid.NI = "NA";
                    VolumeUnitsCode = 2;
                    panelDensity.Visible = true;
                    labelUnitsDensity.Text = Lists.Data.BioSolidAnalysisUnitsStr[2];
                    strUnits = Lists.Data.BioSolidAnalysisUnitsStr[3];
                }

                labelAvailable.Text = "Available nutrients (" + strUnits + ")";

                comboBoxNI.Items.Clear();
                List<string> myList = new List<string>();
                myList = Lists.Data.fillLimeNIList();

                foreach (string str in myList)
                    comboBoxNI.Items.Add(str);

                // A stored NI that is not in the list falls back to the first item, so the combo
                // always has a selection.
                int i = myList.IndexOf(MyBiosolid.NI);

                if (i < 0)
                    i = 0;

                comboBoxNI.SelectedIndex = i;
                comboBoxNI.Text = comboBoxNI.Items[i].ToString();
                NI = comboBoxNI.Text;

                textBoxSolids.Text = MyBiosolid.PctSolids.ToString();
                textBoxTKN.Text = MyBiosolid.TKN.ToString();
                textBoxNH4.Text = MyBiosolid.NH4.ToString();
                textBoxN.Text = MyBiosolid.OrgN.ToString();
                textBoxP2O5.Text = MyBiosolid.TP.ToString();
                textBoxK2O.Text = MyBiosolid.TRK.ToString();
                textBoxDensity.Text = MyBiosolid.Density.ToString();
                // getDensity replaces an out-of-range stored density with the default and writes
                // it back to the box. For example, a solid with density 0 becomes 1684.
                MyBiosolid.Density = getDensity();
                // Cleared before UpdateResultsGrid so the first calculation actually runs. From
                // here on, any text it rewrites that differs from what was loaded sets the change
                // flags.
                initializing = false;
                UpdateResultsGrid();
            }
            catch (Exception Ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("FAILURE: DialogBiosolidAnalysis Init()", Ex.Message);
            }

            initializing = false;
        }		

        /// <summary>
        /// Rows must exist before the header loop and before Init, because UpdateResultsGrid writes
        /// to rows 0 to 2.
        /// </summary>
        private void DialogBiosolidAnalysis_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < 3; i++)
            {
                TBiosolidCalc row = new TBiosolidCalc();
                GridDataSource.Add(row);
            }
            BindGrid();

            labelSource.Text = "Source name: " + MySource.nutrientName + ", year " + MySource.CropYear;
            labelType.Text = "Source type: " + MySource.nutrientType;

            // The units choice applies only to solids.
            groupBoxUnits.Visible = MySource.IsSolid;
            GridColors.SetGridColors(dataGridViewAvail);

            foreach (DataGridViewRow row in dataGridViewAvail.Rows)
            {
                if (row.Index == 0)
                    row.HeaderCell.Value = "Application year";
                if (row.Index == 1)
                    row.HeaderCell.Value = "Second year";
                if (row.Index == 2)
                    row.HeaderCell.Value = "Third year";
            }
            Init();
        }

        private void DialogBiosolidAnalysis_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string strTopic = "509";
            HelpTopics.SnapPlusHelp(this, strTopic);
        }

        /// <summary>
        /// Recomputes the units code, labels and grid when either radio button changes. Unlike the
        /// TextChanged handlers, it sets both flags without checking initializing, so Init
        /// switching the buttons away from the designer default of tons also sets them.
        /// </summary>
        private void radioButtonUnits_CheckedChanged(object sender, EventArgs e)
        {
            string strUnits = "";
            if (!MySource.IsSolid)
                VolumeUnitsCode = 2;
            else
            {
                if (radioButtonTons.Checked)
                    VolumeUnitsCode = 0;
                else
                    VolumeUnitsCode = 1;
            }
            
            // Without a matching key, the heading shows empty units and the density label is left
            // as it was.
            if (Lists.Data.BioSolidAnalysisUnitsStr.ContainsKey(VolumeUnitsCode))
            {
                strUnits = Lists.Data.BioSolidAnalysisUnitsStr[VolumeUnitsCode];
                labelUnitsDensity.Text = Lists.Data.BioSolidAnalysisUnitsStr[VolumeUnitsCode];
            }
            labelAvailable.Text = "Available nutrients (" + strUnits + ")";
            // Density is shown for liquids and for cubic yards, the two cases where it enters the
            // rate coefficient.
            panelDensity.Visible = !MySource.IsSolid || radioButtonCubicYards.Checked;
            UpdateResultsGrid();
            ChangedNPK = true;
            ChangedDryMatter = true;
        }

        /// <summary>
        /// First check when a box loses focus. An empty box counts as 0, and a density under 0.001
        /// resets to 1684 for solids or 8.3 otherwise. A percentage outside 0 to 100, or any
        /// unparseable entry, shows a message and resets to 0 (density resets to its default).
        /// UpdateResultsGrid then applies the finer range checks; for example, a solid density of
        /// 500 passes here but becomes 1684 there.
        /// </summary>
        private void textBox_Leave(object sender, EventArgs e)
		{
            TextBox theBox = sender as TextBox;
            string entryStr = theBox.Text;
            Parsers.Data.TrimIt(ref entryStr);
            string returnStr = entryStr;
            if (returnStr.Length == 0)
                returnStr = "0";
            double theValue = 0.0;
            string strMessage = "0 to 100";
            if (theBox.Name.Equals("textBoxDensity"))
                strMessage = "greater than 0";

            if (Double.TryParse(returnStr, out theValue))
            {
                if (theBox.Name.Equals("textBoxDensity"))
                {
                    strMessage = "Greater than 0";
                    if (theValue < 0.001)
                    {
                        if (MySource.IsSolid)
                            theBox.Text = 1684.0.ToString();
                        else
                            theBox.Text = 8.3.ToString();
                    }
                }
                else
                {
                    if (theValue < 0.0 || theValue > MAX_PERCENT)
                    {
                        MessageBox.Show(this, "Out of Range.  Enter value 0 to 100", "% Dry Matter");
                        theBox.Text = "0";
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "Invalid entry.  Enter value " + strMessage, "% Dry Matter");
                theBox.Text = "0";
                if (theBox.Name.Equals("textBoxDensity"))
                {
                    if (MySource.IsSolid)
                        theBox.Text = 1684.0.ToString();
                    else
                        theBox.Text = 8.3.ToString();
                }
            }
            UpdateResultsGrid();
        }
    
        /// <summary>
        /// Enter moves focus through solids, TKN, NH4, K2O, P2O5, density and then NI. Moving focus
        /// this way fires the Leave handler of the box being left.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                TextBox theSender = sender as TextBox;
                if (theSender.Equals(textBoxSolids))
                    ActiveControl = textBoxTKN;
                else if (theSender.Equals(textBoxTKN))
                    ActiveControl = textBoxNH4;
                else if (theSender.Equals(textBoxNH4))
                    ActiveControl = textBoxK2O;
                else if (theSender.Equals(textBoxK2O))
                    ActiveControl = textBoxP2O5;
                else if (theSender.Equals(textBoxP2O5))
                    ActiveControl = textBoxDensity;
                else if (theSender.Equals(textBoxDensity))
                    ActiveControl = comboBoxNI;
            }
        }
    
        /// <summary>
        /// Only % solids marks dry matter as changed; the other boxes and the NI combo mark NPK.
        /// </summary>
        private void textBoxSolids_TextChanged(object sender, EventArgs e)
        {
            if (!initializing)
                ChangedDryMatter = true;
        }

        private void textBoxTKN_TextChanged(object sender, EventArgs e)
        {
            if (!initializing)
                ChangedNPK = true;
        }
    
        private void textBoxNH4_TextChanged(object sender, EventArgs e)
        {
            if (!initializing)
                ChangedNPK = true;
        }
    
        private void textBoxN_TextChanged(object sender, EventArgs e)
        {
            if (!initializing)
                ChangedNPK = true;
        }
    
        private void textBoxK2O_TextChanged(object sender, EventArgs e)
        {
            if (!initializing)
                ChangedNPK = true;
        }
    
        private void textBoxP2O5_TextChanged(object sender, EventArgs e)
        {
            if (!initializing)
                ChangedNPK = true;
        }

        private void textBoxDensity_TextChanged(object sender, EventArgs e)
        {
            if (!initializing)
                ChangedNPK = true;
        }
    
        private void comboBoxNI_ValueChanged(object sender, EventArgs e)
        {
            if (!initializing)
                ChangedNPK = true;
        }    

        /// <summary>
        /// Ignores events that isValidGridRowColunm rejects, then marks NPK changed when not
        /// initializing.
        /// </summary>
        private void dataGridViewAvail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = sender as DataGridView;

            if (!GridControl.isValidGridRowColunm(dgv, e.RowIndex, e.ColumnIndex))
                return;

            if (!initializing)
                ChangedNPK = true;
        }

        /// <summary>
        /// Only the OK button closes with DialogResult.OK. Cancel closes through its own
        /// DialogResult and the form's CancelButton.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (sender == buttonOK)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            UpdateResultsGrid();
        }

        /// <summary>
        /// Parses the text, clamps it to min..max and rounds to two places away from zero. For
        /// example, "150" with max 100 gives 100, and "3.14159" gives 3.14. An unparseable string
        /// yields 0 rather than min, because TryParse sets its out value to 0 on failure; every
        /// caller here passes min 0.
        /// </summary>
        private double getDoubleValue(string textStr, double min, double max)
        {
            double resultsVal = min;
            if (Double.TryParse(textStr, out resultsVal))
            {
                if (resultsVal < min)
                    resultsVal = min;
                else
                {
                    if (resultsVal > max)
                        resultsVal = max;
                }
            }
            resultsVal = Math.Round(resultsVal, 2, MidpointRounding.AwayFromZero);
            return resultsVal;
        }

        /// <summary>
        /// Reads the density box, keeps the value only if it falls in the source's range, and
        /// writes the result back. Solids accept 1000 up to but not including 10000 and default to
        /// 1684; other sources accept 7 up to 20 exclusive and default to 8.3. For a solid, "500"
        /// fails the range test and becomes 1684, and "10000" is clamped to 10000 and also becomes
        /// 1684.
        /// </summary>
        private double getDensity()
        {
            double getDensityResult = 0.0;
            double minDensity = 0.0;
            double maxDensity = 0.0;
            double defaultDensity = 0.0;
            if (MySource.IsSolid)
            {
                minDensity = 1000.0;
                maxDensity = 10000.0;
                defaultDensity = 1684.0;
            }
            else
            {
                minDensity = 7.0;
                maxDensity = 20.0;
                defaultDensity = 8.3;
            }
            getDensityResult = getDoubleValue(textBoxDensity.Text, 0, maxDensity);
            getDensityResult = Math.Round(getDensityResult, 2, MidpointRounding.AwayFromZero);
            if (getDensityResult < minDensity || getDensityResult >= maxDensity)
                getDensityResult = defaultDensity;
            textBoxDensity.Text = getDensityResult.ToString();
            return getDensityResult;
        }

        /// <summary>
        /// Recomputes the three grid rows from the boxes. Each entry is clamped to 0..100 and
        /// written back, so the boxes show exactly the values used.
        /// </summary>
        private void UpdateResultsGrid()
        {
            if (initializing)
                return;

            double rateCoeff = 0.0;
            PctSolids = getDoubleValue(textBoxSolids.Text, 0, MAX_PERCENT);
            textBoxSolids.Text = PctSolids.ToString();
            TKN = getDoubleValue(textBoxTKN.Text, 0, MAX_PERCENT);
            textBoxTKN.Text = TKN.ToString();
            NH4 = getDoubleValue(textBoxNH4.Text, 0, MAX_PERCENT);
            textBoxNH4.Text = NH4.ToString();
            OrgN = getDoubleValue(textBoxN.Text, 0, MAX_PERCENT);
            textBoxN.Text = OrgN.ToString();
            P2O5 = getDoubleValue(textBoxP2O5.Text, 0, MAX_PERCENT);
            textBoxP2O5.Text = P2O5.ToString();
            K2O = getDoubleValue(textBoxK2O.Text, 0, MAX_PERCENT);
            textBoxK2O.Text = K2O.ToString();
            Density = getDensity();
            if (comboBoxNI.SelectedItem != null)
                NI = comboBoxNI.SelectedItem.ToString();
            else
                NI = Lists.Data.LimeNIContentStr[0];
            
            // The coefficient scales every nutrient: 1 for dry tons, PctSolids × 0.00842 ×
            // Density/1684 for cubic yards, and PctSolids × 0.0417 × Density/8.3 otherwise. Cubic
            // yards at 50% solids and density 1684 give 0.421; a liquid at 5% and 8.3 gives
            // 0.2085.
            if (MySource.IsSolid)
            {
                if (radioButtonTons.Checked)
                    rateCoeff = 1.0;
                else
                {
                    // Cubic-yard sources below 0.01% solids get a coefficient of 0.
                    if (PctSolids < 0.01)
                        rateCoeff = 0.0;
                    else
                        rateCoeff = PctSolids * 0.00842 * (Density / 1684.0);
                }
            }
            else
            {
                rateCoeff = PctSolids * 0.0417 * (Density / 8.3);
            }
            
            // Organic N is always derived as TKN minus NH4, overriding the read-only box. A
            // negative or very small difference becomes 0, and the result is rounded to one place;
            // for example, TKN 3 and NH4 1 give 2.
            OrgN = TKN - NH4;
            if (OrgN < 0.01)
                OrgN = 0.0;
            OrgN = Math.Round(OrgN, 1, MidpointRounding.AwayFromZero);
            textBoxN.Text = OrgN.ToString();

            // Rows are zeroed first so no row keeps a value from an earlier run.
            for (int i = 0; i < 3; i++)
            {
                GridDataSource[i].N = 0.0;
                GridDataSource[i].NInject = 0.0;
                GridDataSource[i].NIncorp = 0.0;
                GridDataSource[i].K2O = 0.0;
                GridDataSource[i].P2O5 = 0.0;
            }

            // Row 0 is the application year; rows 1 and 2 are the following years. A trace with
            // tons (coefficient 1), NH4 1, OrgN 2, P2O5 2, K2O 4 and a year where isA2809_2013 is
            // false: row 0 N = 10 + 10 = 20, NIncorp = 20 + 10 = 30, P2O5 = 2 × 45.5 × 0.6 = 54.6
            // and K2O = 4 × 24.125 × 0.6 = 57.9. Row 1 N = 2 × 1.8 = 3.6, and row 2 N = 2 × 0.8 =
            // 1.6.
            for (int i = 0; i < 3; i++)
            {
                double p2o5Factor = 0.0;
                double k2oFactor = 0.0;
                switch (i)
                {
                    case 0:
                        // Only the application year credits NH4: 10 per unit on the surface and 20
                        // when incorporated. Injection takes the incorporated figure.
                        GridDataSource[i].N = (NH4*10.0 + OrgN*5.0) * rateCoeff;
                        GridDataSource[i].NIncorp = (NH4*20.0 + OrgN*5.0) * rateCoeff;
                        GridDataSource[i].NInject = GridDataSource[i].NIncorp;

                        // When isA2809_2013 is true, row 0 uses 0.8 instead of 0.6; with P2O5 2
                        // that gives 2 × 45.5 × 0.8 = 72.8. Rows 1 and 2 get factor 0.
                        if (SnapPlus.GetLookup.Data.isA2809_2013(MySource.CropYear))
                        {
                            p2o5Factor = MAX_P2O5 * percentP2O5_2013[i];
                            k2oFactor = MAX_K2O * percentK2O_2013[i];
                        }
                        else
                        {
                            p2o5Factor = MAX_P2O5 * percentP2O5[i];
                            k2oFactor = MAX_K2O * percentK2O[i];
                        }
                        break;
                    case 1:
                        // Later years credit only organic N, with no incorporation bonus, so all
                        // three N columns hold the same value.
                        GridDataSource[i].N = OrgN*1.8*rateCoeff;
                        GridDataSource[i].NIncorp = GridDataSource[i].N;
                        GridDataSource[i].NInject = GridDataSource[i].NIncorp;

                        if (SnapPlus.GetLookup.Data.isA2809_2013(MySource.CropYear))
                        {
                            p2o5Factor = MAX_P2O5 * percentP2O5_2013[i];
                            k2oFactor = MAX_K2O * percentK2O_2013[i];
                        }
                        else
                        {
                            p2o5Factor = MAX_P2O5 * percentP2O5[i];
                            k2oFactor = MAX_K2O * percentK2O[i];
                        }
                        break;
                    case 2:
                        GridDataSource[i].N = OrgN*0.8*rateCoeff;
                        GridDataSource[i].NIncorp = GridDataSource[i].N;
                        GridDataSource[i].NInject = GridDataSource[i].NIncorp;


                        if (SnapPlus.GetLookup.Data.isA2809_2013(MySource.CropYear))
                        {
                            p2o5Factor = MAX_P2O5 * percentP2O5_2013[i];
                            k2oFactor = MAX_K2O * percentK2O_2013[i];
                        }
                        else
                        {
                            p2o5Factor = MAX_P2O5 * percentP2O5[i];
                            k2oFactor = MAX_K2O * percentK2O[i];
                        }
                        break;
                }

                // Negatives are clamped before rounding to one place. NInject is copied again
                // after rounding so it matches NIncorp exactly.
                if (GridDataSource[i].N < 0.0)
                    GridDataSource[i].N = 0.0;

                if (GridDataSource[i].NIncorp < 0.0)
                {
                    GridDataSource[i].NIncorp = 0.0;
                    GridDataSource[i].NInject = 0.0;
                }
                GridDataSource[i].N = Math.Round(GridDataSource[i].N, 1, MidpointRounding.AwayFromZero);
                GridDataSource[i].NIncorp = Math.Round(GridDataSource[i].NIncorp, 1, MidpointRounding.AwayFromZero);
                GridDataSource[i].NInject = GridDataSource[i].NIncorp;

                var factorP = P2O5 * p2o5Factor;
                GridDataSource[i].P2O5 = factorP * rateCoeff;

                if (GridDataSource[i].P2O5 < 0.0)
                    GridDataSource[i].P2O5 = 0.0;
                GridDataSource[i].P2O5 = Math.Round(GridDataSource[i].P2O5, 1, MidpointRounding.AwayFromZero);

                var factorK = K2O * k2oFactor;
                GridDataSource[i].K2O = factorK * rateCoeff;

                if (GridDataSource[i].K2O < 0.0)
                    GridDataSource[i].K2O = 0.0;
                GridDataSource[i].K2O = Math.Round(GridDataSource[i].K2O, 1, MidpointRounding.AwayFromZero);
            }

            // TBiosolidCalc raises no change events, so the grid shows the new values only after
            // this Refresh.
            dataGridViewAvail.Refresh();
        }

        /// <summary>
        /// Returns copies of both records, filled from the dialog's latest values. Apart from
        /// giving MyBiosolid an ID when it has none, it writes only to the copies, and bioData gets
        /// a new ID on each call. If anything inside the try throws, it logs the error and returns
        /// false with partly filled copies.
        /// </summary>
        public bool getResults(out BiosolidSources bioData, out NutrientSources srcData)
        {
            bool result = false;
            bioData = new BiosolidSources();
            srcData = new NutrientSources();

            Classes.CopyTo(MyBiosolid, bioData);
            Classes.CopyTo(MySource, srcData);

            try
            {
                if (MyBiosolid.ID.Equals(Guid.Empty))
                    MyBiosolid.ID = Guid.NewGuid();
                bioData.ID = Guid.NewGuid();
                bioData.sourceID = MySource.ID;
                bioData.CropYear = MySource.CropYear;
                // getDensity runs again, so the saved density is range-checked even if the density
                // box was never left.
                bioData.Density = getDensity();
                bioData.farmID = MySource.farmID;
                bioData.NH4 = NH4;
                if (comboBoxNI.SelectedItem != null)
                    NI = comboBoxNI.SelectedItem.ToString();
                else
                    NI = Lists.Data.LimeNIContentStr[0];
                bioData.NI = NI;
                bioData.OrgN = OrgN;
                bioData.PctSolids = PctSolids;
                bioData.TKN = TKN;
                bioData.TP = P2O5;
                bioData.TRK = K2O;
                bioData.SolidUnits = VolumeUnitsCode;

                // Grid rows map to years. Row 0 fills the first-year fields, with injection taken
                // from NIncorp; rows 1 and 2 fill the second and third year, which store a single
                // N value each.
                int i = 0;
                bioData.FirstYearNSurface = GridDataSource[i].N;
                bioData.FirstYearK2O = GridDataSource[i].K2O;
                bioData.FirstYearNIncorp = GridDataSource[i].NIncorp;
                bioData.FirstYearNInject = GridDataSource[i].NIncorp;
                bioData.FirstYearP2O5 = GridDataSource[i].P2O5;

                i = 1;
                bioData.SecondYearN = GridDataSource[i].N;
                bioData.SecondYearK2O = GridDataSource[i].K2O;
                bioData.SecondYearP2O5 = GridDataSource[i].P2O5;

                i = 2;
                bioData.ThirdYearN = GridDataSource[i].N;
                bioData.ThirdYearK2O = GridDataSource[i].K2O;
                bioData.ThirdYearP2O5 = GridDataSource[i].P2O5;

                // The source record takes the first-year values as its nutrient content.
                srcData.DM = bioData.Density;
                srcData.N = bioData.FirstYearNSurface;
                srcData.NIncorp = bioData.FirstYearNIncorp;
                srcData.NInject = srcData.NIncorp;
                srcData.K2O = bioData.FirstYearK2O;
                srcData.P2O5 = bioData.FirstYearP2O5;
                srcData.DM = bioData.PctSolids;

                // For solids, any code other than 0 or 1 falls back to 0 before the units lookup;
                // non-solids always use 2.
                if (srcData.IsSolid)
                {
                    if (!(VolumeUnitsCode.Equals(1)) && !(VolumeUnitsCode.Equals(0)))
                        VolumeUnitsCode = 0;
                }
                else
                {
                    VolumeUnitsCode = 2;
                }

                srcData.Units = Lists.Data.BioSolidAppRateUnitsStr[VolumeUnitsCode];
                result = true;
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("FAILURE: DialogBiosolidAnalysis - getResults()", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Clean up any resources being used.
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
        /// Builds the layout and wires the handlers. The six editable boxes share textBox_KeyDown,
        /// all seven boxes (including read-only organic N) share textBox_Leave, and each box has
        /// its own TextChanged handler. Both radio buttons share radioButtonUnits_CheckedChanged.
        /// The grid is read-only, with four columns bound by DataPropertyName.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DialogBiosolidAnalysis));
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnNStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnNIncorpStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnP2O5Style = new DataGridViewCellStyle();
            DataGridViewCellStyle columnK2OStyle = new DataGridViewCellStyle();
            textBoxNote = new TextBox();
            labelSource = new Label();
            labelType = new Label();
            groupBoxUnits = new GroupBox();
            radioButtonCubicYards = new RadioButton();
            radioButtonTons = new RadioButton();
            panelSolids = new Panel();
            textBoxSolids = new TextBox();
            labelUnitsSolids = new Label();
            labelSolids = new Label();
            panelTKN = new Panel();
            textBoxTKN = new TextBox();
            labelUnitsTKN = new Label();
            labelTKN = new Label();
            panelNH4 = new Panel();
            textBoxNH4 = new TextBox();
            labelUnitsNH4 = new Label();
            labelNH4 = new Label();
            panelN = new Panel();
            textBoxN = new TextBox();
            labelUnitsN = new Label();
            labelN = new Label();
            panelK = new Panel();
            textBoxK2O = new TextBox();
            labelUnitsK = new Label();
            labelK = new Label();
            panelP = new Panel();
            textBoxP2O5 = new TextBox();
            labelUnitsP = new Label();
            labelP = new Label();
            panelDensity = new Panel();
            textBoxDensity = new TextBox();
            labelUnitsDensity = new Label();
            labelDensity = new Label();
            panelNI = new Panel();
            comboBoxNI = new ComboBox();
            labelUnitsNI = new Label();
            labelNI = new Label();
            labelAvailable = new Label();
            panel1 = new Panel();
            buttonRefresh = new Button();
            buttonOK = new Button();
            buttonCancel = new Button();
            dataGridViewAvail = new DataGridView();
            ColumnN = new DataGridViewTextBoxColumn();
            ColumnNIncorp = new DataGridViewTextBoxColumn();
            ColumnP2O5 = new DataGridViewTextBoxColumn();
            ColumnK2O = new DataGridViewTextBoxColumn();
            groupBoxUnits.SuspendLayout();
            panelSolids.SuspendLayout();
            panelTKN.SuspendLayout();
            panelNH4.SuspendLayout();
            panelN.SuspendLayout();
            panelK.SuspendLayout();
            panelP.SuspendLayout();
            panelDensity.SuspendLayout();
            panelNI.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)dataGridViewAvail).BeginInit();
            SuspendLayout();
            // 
            // textBoxNote
            // 
            textBoxNote.BackColor = SystemColors.ButtonFace;
            textBoxNote.BorderStyle = BorderStyle.None;
            textBoxNote.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBoxNote.Location = new Point(12, 14);
            textBoxNote.Multiline = true;
            textBoxNote.Name = "textBoxNote";
            textBoxNote.ReadOnly = true;
            textBoxNote.Size = new Size(548, 67);
            textBoxNote.TabIndex = 14;
            textBoxNote.TabStop = false;
            textBoxNote.Text = resources.GetString("textBoxNote.Text");
            // 
            // labelSource
            // 
            labelSource.AutoSize = true;
            labelSource.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelSource.Location = new Point(130, 79);
            labelSource.Name = "labelSource";
            labelSource.Size = new Size(224, 16);
            labelSource.TabIndex = 1;
            labelSource.Text = "Source name: Biosolid, year xxxx";
            // 
            // labelType
            // 
            labelType.AutoSize = true;
            labelType.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelType.Location = new Point(130, 99);
            labelType.Name = "labelType";
            labelType.Size = new Size(191, 16);
            labelType.TabIndex = 2;
            labelType.Text = "Source type: Biosolid, xxxxx";
            // 
            // groupBoxUnits
            // 
            groupBoxUnits.Controls.Add(radioButtonCubicYards);
            groupBoxUnits.Controls.Add(radioButtonTons);
            groupBoxUnits.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBoxUnits.Location = new Point(125, 125);
            groupBoxUnits.Name = "groupBoxUnits";
            groupBoxUnits.Size = new Size(340, 58);
            groupBoxUnits.TabIndex = 0;
            groupBoxUnits.TabStop = false;
            groupBoxUnits.Text = "Material applied as:";
            // 
            // radioButtonCubicYards
            // 
            radioButtonCubicYards.AutoSize = true;
            radioButtonCubicYards.Location = new Point(193, 21);
            radioButtonCubicYards.Name = "radioButtonCubicYards";
            radioButtonCubicYards.Size = new Size(132, 20);
            radioButtonCubicYards.TabIndex = 1;
            radioButtonCubicYards.Text = "Cubic yards/acre";
            radioButtonCubicYards.UseVisualStyleBackColor = true;
            radioButtonCubicYards.CheckedChanged += new EventHandler(radioButtonUnits_CheckedChanged);
            // 
            // radioButtonTons
            // 
            radioButtonTons.AutoSize = true;
            radioButtonTons.Checked = true;
            radioButtonTons.Location = new Point(17, 21);
            radioButtonTons.Name = "radioButtonTons";
            radioButtonTons.Size = new Size(109, 20);
            radioButtonTons.TabIndex = 0;
            radioButtonTons.TabStop = true;
            radioButtonTons.Text = "Dry tons/acre";
            radioButtonTons.UseVisualStyleBackColor = true;
            radioButtonTons.CheckedChanged += new EventHandler(radioButtonUnits_CheckedChanged);
            // 
            // panelSolids
            // 
            panelSolids.Controls.Add(textBoxSolids);
            panelSolids.Controls.Add(labelUnitsSolids);
            panelSolids.Controls.Add(labelSolids);
            panelSolids.Location = new Point(12, 184);
            panelSolids.Name = "panelSolids";
            panelSolids.Size = new Size(548, 30);
            panelSolids.TabIndex = 1;
            // 
            // textBoxSolids
            // 
            textBoxSolids.Location = new Point(296, 5);
            textBoxSolids.Name = "textBoxSolids";
            textBoxSolids.Size = new Size(61, 22);
            textBoxSolids.TabIndex = 1;
            textBoxSolids.Text = "0.00";
            textBoxSolids.TextAlign = HorizontalAlignment.Center;
            textBoxSolids.TextChanged += new EventHandler(textBoxSolids_TextChanged);
            textBoxSolids.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBoxSolids.Leave += new EventHandler(textBox_Leave);
            // 
            // labelUnitsSolids
            // 
            labelUnitsSolids.AutoSize = true;
            labelUnitsSolids.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelUnitsSolids.Location = new Point(366, 8);
            labelUnitsSolids.Name = "labelUnitsSolids";
            labelUnitsSolids.Size = new Size(87, 16);
            labelUnitsSolids.TabIndex = 1;
            labelUnitsSolids.Text = "% dry matter";
            labelUnitsSolids.Visible = false;
            // 
            // labelSolids
            // 
            labelSolids.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelSolids.Location = new Point(5, 8);
            labelSolids.Name = "labelSolids";
            labelSolids.Size = new Size(290, 16);
            labelSolids.TabIndex = 0;
            labelSolids.Text = "% Solids";
            labelSolids.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelTKN
            // 
            panelTKN.Controls.Add(textBoxTKN);
            panelTKN.Controls.Add(labelUnitsTKN);
            panelTKN.Controls.Add(labelTKN);
            panelTKN.Location = new Point(12, 213);
            panelTKN.Name = "panelTKN";
            panelTKN.Size = new Size(548, 30);
            panelTKN.TabIndex = 2;
            // 
            // textBoxTKN
            // 
            textBoxTKN.Location = new Point(296, 5);
            textBoxTKN.Name = "textBoxTKN";
            textBoxTKN.Size = new Size(61, 22);
            textBoxTKN.TabIndex = 2;
            textBoxTKN.Text = "0.00";
            textBoxTKN.TextAlign = HorizontalAlignment.Center;
            textBoxTKN.TextChanged += new EventHandler(textBoxTKN_TextChanged);
            textBoxTKN.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBoxTKN.Leave += new EventHandler(textBox_Leave);
            // 
            // labelUnitsTKN
            // 
            labelUnitsTKN.AutoSize = true;
            labelUnitsTKN.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelUnitsTKN.Location = new Point(366, 8);
            labelUnitsTKN.Name = "labelUnitsTKN";
            labelUnitsTKN.Size = new Size(87, 16);
            labelUnitsTKN.TabIndex = 1;
            labelUnitsTKN.Text = "% dry matter";
            // 
            // labelTKN
            // 
            labelTKN.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelTKN.Location = new Point(5, 8);
            labelTKN.Name = "labelTKN";
            labelTKN.Size = new Size(290, 16);
            labelTKN.TabIndex = 0;
            labelTKN.Text = "Total Kjeldahl Nitrogen (TKN)";
            labelTKN.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelNH4
            // 
            panelNH4.Controls.Add(textBoxNH4);
            panelNH4.Controls.Add(labelUnitsNH4);
            panelNH4.Controls.Add(labelNH4);
            panelNH4.Location = new Point(12, 242);
            panelNH4.Name = "panelNH4";
            panelNH4.Size = new Size(548, 30);
            panelNH4.TabIndex = 3;
            // 
            // textBoxNH4
            // 
            textBoxNH4.Location = new Point(296, 5);
            textBoxNH4.Name = "textBoxNH4";
            textBoxNH4.Size = new Size(61, 22);
            textBoxNH4.TabIndex = 3;
            textBoxNH4.Text = "0.00";
            textBoxNH4.TextAlign = HorizontalAlignment.Center;
            textBoxNH4.TextChanged += new EventHandler(textBoxNH4_TextChanged);
            textBoxNH4.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBoxNH4.Leave += new EventHandler(textBox_Leave);
            // 
            // labelUnitsNH4
            // 
            labelUnitsNH4.AutoSize = true;
            labelUnitsNH4.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelUnitsNH4.Location = new Point(366, 8);
            labelUnitsNH4.Name = "labelUnitsNH4";
            labelUnitsNH4.Size = new Size(87, 16);
            labelUnitsNH4.TabIndex = 1;
            labelUnitsNH4.Text = "% dry matter";
            // 
            // labelNH4
            // 
            labelNH4.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelNH4.Location = new Point(5, 8);
            labelNH4.Name = "labelNH4";
            labelNH4.Size = new Size(290, 16);
            labelNH4.TabIndex = 0;
            labelNH4.Text = "Ammonia Nitrogen (NH3)";
            labelNH4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelN
            // 
            panelN.Controls.Add(textBoxN);
            panelN.Controls.Add(labelUnitsN);
            panelN.Controls.Add(labelN);
            panelN.Location = new Point(12, 271);
            panelN.Name = "panelN";
            panelN.Size = new Size(548, 30);
            panelN.TabIndex = 4;
            // 
            // textBoxN
            // 
            textBoxN.Location = new Point(296, 5);
            textBoxN.Name = "textBoxN";
            textBoxN.ReadOnly = true;
            textBoxN.Size = new Size(61, 22);
            textBoxN.TabIndex = 4;
            textBoxN.Text = "0.00";
            textBoxN.TextAlign = HorizontalAlignment.Center;
            textBoxN.TextChanged += new EventHandler(textBoxN_TextChanged);
            textBoxN.Leave += new EventHandler(textBox_Leave);
            // 
            // labelUnitsN
            // 
            labelUnitsN.AutoSize = true;
            labelUnitsN.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelUnitsN.Location = new Point(366, 8);
            labelUnitsN.Name = "labelUnitsN";
            labelUnitsN.Size = new Size(87, 16);
            labelUnitsN.TabIndex = 1;
            labelUnitsN.Text = "% dry matter";
            // 
            // labelN
            // 
            labelN.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelN.Location = new Point(5, 8);
            labelN.Name = "labelN";
            labelN.Size = new Size(290, 16);
            labelN.TabIndex = 0;
            labelN.Text = "Organic Nitrogen";
            labelN.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelK
            // 
            panelK.Controls.Add(textBoxK2O);
            panelK.Controls.Add(labelUnitsK);
            panelK.Controls.Add(labelK);
            panelK.Location = new Point(12, 300);
            panelK.Name = "panelK";
            panelK.Size = new Size(548, 30);
            panelK.TabIndex = 5;
            // 
            // textBoxK2O
            // 
            textBoxK2O.Location = new Point(296, 5);
            textBoxK2O.Name = "textBoxK2O";
            textBoxK2O.Size = new Size(61, 22);
            textBoxK2O.TabIndex = 5;
            textBoxK2O.Text = "0.00";
            textBoxK2O.TextAlign = HorizontalAlignment.Center;
            textBoxK2O.TextChanged += new EventHandler(textBoxK2O_TextChanged);
            textBoxK2O.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBoxK2O.Leave += new EventHandler(textBox_Leave);
            // 
            // labelUnitsK
            // 
            labelUnitsK.AutoSize = true;
            labelUnitsK.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelUnitsK.Location = new Point(366, 8);
            labelUnitsK.Name = "labelUnitsK";
            labelUnitsK.Size = new Size(87, 16);
            labelUnitsK.TabIndex = 1;
            labelUnitsK.Text = "% dry matter";
            // 
            // labelK
            // 
            labelK.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelK.Location = new Point(5, 8);
            labelK.Name = "labelK";
            labelK.Size = new Size(290, 16);
            labelK.TabIndex = 0;
            labelK.Text = "Potassium (K), Total recoverable";
            labelK.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelP
            // 
            panelP.Controls.Add(textBoxP2O5);
            panelP.Controls.Add(labelUnitsP);
            panelP.Controls.Add(labelP);
            panelP.Location = new Point(12, 329);
            panelP.Name = "panelP";
            panelP.Size = new Size(548, 30);
            panelP.TabIndex = 6;
            // 
            // textBoxP2O5
            // 
            textBoxP2O5.Location = new Point(296, 5);
            textBoxP2O5.Name = "textBoxP2O5";
            textBoxP2O5.Size = new Size(61, 22);
            textBoxP2O5.TabIndex = 6;
            textBoxP2O5.Text = "0.00";
            textBoxP2O5.TextAlign = HorizontalAlignment.Center;
            textBoxP2O5.TextChanged += new EventHandler(textBoxP2O5_TextChanged);
            textBoxP2O5.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBoxP2O5.Leave += new EventHandler(textBox_Leave);
            // 
            // labelUnitsP
            // 
            labelUnitsP.AutoSize = true;
            labelUnitsP.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelUnitsP.Location = new Point(366, 8);
            labelUnitsP.Name = "labelUnitsP";
            labelUnitsP.Size = new Size(87, 16);
            labelUnitsP.TabIndex = 1;
            labelUnitsP.Text = "% dry matter";
            // 
            // labelP
            // 
            labelP.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelP.Location = new Point(5, 8);
            labelP.Name = "labelP";
            labelP.Size = new Size(290, 16);
            labelP.TabIndex = 0;
            labelP.Text = "Total Phosphorus (P)";
            labelP.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelDensity
            // 
            panelDensity.Controls.Add(textBoxDensity);
            panelDensity.Controls.Add(labelUnitsDensity);
            panelDensity.Controls.Add(labelDensity);
            panelDensity.Location = new Point(12, 358);
            panelDensity.Name = "panelDensity";
            panelDensity.Size = new Size(548, 30);
            panelDensity.TabIndex = 7;
            panelDensity.Visible = false;
            // 
            // textBoxDensity
            // 
            textBoxDensity.Location = new Point(296, 5);
            textBoxDensity.Name = "textBoxDensity";
            textBoxDensity.Size = new Size(61, 22);
            textBoxDensity.TabIndex = 7;
            textBoxDensity.Text = "0.00";
            textBoxDensity.TextAlign = HorizontalAlignment.Center;
            textBoxDensity.TextChanged += new EventHandler(textBoxDensity_TextChanged);
            textBoxDensity.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBoxDensity.Leave += new EventHandler(textBox_Leave);
            // 
            // labelUnitsDensity
            // 
            labelUnitsDensity.AutoSize = true;
            labelUnitsDensity.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelUnitsDensity.Location = new Point(366, 8);
            labelUnitsDensity.Name = "labelUnitsDensity";
            labelUnitsDensity.Size = new Size(100, 16);
            labelUnitsDensity.TabIndex = 1;
            labelUnitsDensity.Text = " lbs/cubic yard";
            // 
            // labelDensity
            // 
            labelDensity.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelDensity.Location = new Point(5, 8);
            labelDensity.Name = "labelDensity";
            labelDensity.Size = new Size(290, 16);
            labelDensity.TabIndex = 0;
            labelDensity.Text = "Density";
            labelDensity.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelNI
            // 
            panelNI.Controls.Add(comboBoxNI);
            panelNI.Controls.Add(labelUnitsNI);
            panelNI.Controls.Add(labelNI);
            panelNI.Location = new Point(12, 387);
            panelNI.Name = "panelNI";
            panelNI.Size = new Size(548, 30);
            panelNI.TabIndex = 8;
            // 
            // comboBoxNI
            // 
            comboBoxNI.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxNI.FormattingEnabled = true;
            comboBoxNI.Location = new Point(296, 4);
            comboBoxNI.Name = "comboBoxNI";
            comboBoxNI.Size = new Size(61, 24);
            comboBoxNI.TabIndex = 8;
            comboBoxNI.SelectedValueChanged += new EventHandler(comboBoxNI_ValueChanged);
            // 
            // labelUnitsNI
            // 
            labelUnitsNI.AutoSize = true;
            labelUnitsNI.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelUnitsNI.Location = new Point(366, 8);
            labelUnitsNI.Name = "labelUnitsNI";
            labelUnitsNI.Size = new Size(87, 16);
            labelUnitsNI.TabIndex = 1;
            labelUnitsNI.Text = "% dry matter";
            labelUnitsNI.Visible = false;
            // 
            // labelNI
            // 
            labelNI.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelNI.Location = new Point(5, 8);
            labelNI.Name = "labelNI";
            labelNI.Size = new Size(290, 16);
            labelNI.TabIndex = 0;
            labelNI.Text = "Neutralizing Index (NI)";
            labelNI.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelAvailable
            // 
            labelAvailable.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelAvailable.Location = new Point(5, 440);
            labelAvailable.Name = "labelAvailable";
            labelAvailable.Size = new Size(548, 16);
            labelAvailable.TabIndex = 13;
            labelAvailable.Text = "Available nutrients (lb/dry ton)";
            labelAvailable.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            panel1.Controls.Add(buttonRefresh);
            panel1.Controls.Add(buttonOK);
            panel1.Controls.Add(buttonCancel);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 553);
            panel1.Name = "panel1";
            panel1.Size = new Size(572, 49);
            panel1.TabIndex = 10;
            // 
            // buttonRefresh
            // 
            buttonRefresh.BackColor = SystemColors.Control;
            buttonRefresh.FlatStyle = FlatStyle.System;
            buttonRefresh.Font = new Font("Arial", 9.75F);
            buttonRefresh.ForeColor = SystemColors.ControlText;
            buttonRefresh.Location = new Point(31, 12);
            buttonRefresh.Name = "buttonRefresh";
            buttonRefresh.Size = new Size(75, 25);
            buttonRefresh.TabIndex = 9;
            buttonRefresh.Text = "Refresh";
            buttonRefresh.UseVisualStyleBackColor = false;
            buttonRefresh.Click += new EventHandler(buttonRefresh_Click);
            // 
            // buttonOK
            // 
            buttonOK.Location = new Point(248, 12);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 25);
            buttonOK.TabIndex = 10;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(463, 12);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 25);
            buttonCancel.TabIndex = 20;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // dataGridViewAvail
            // 
            dataGridViewAvail.AllowUserToAddRows = false;
            dataGridViewAvail.AllowUserToDeleteRows = false;
            dataGridViewAvail.AllowUserToResizeColumns = false;
            dataGridViewAvail.AllowUserToResizeRows = false;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewAvail.ColumnHeadersDefaultCellStyle = headerStyle;
            dataGridViewAvail.ColumnHeadersHeight = 24;
            dataGridViewAvail.Columns.AddRange(new DataGridViewColumn[] { ColumnN, ColumnNIncorp, ColumnP2O5, ColumnK2O });
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            defaultStyle.BackColor = SystemColors.Window;
            defaultStyle.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            defaultStyle.ForeColor = SystemColors.ControlText;
            defaultStyle.Format = "N2";
            defaultStyle.NullValue = null;
            defaultStyle.SelectionBackColor = SystemColors.Highlight;
            defaultStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultStyle.WrapMode = DataGridViewTriState.False;
            dataGridViewAvail.DefaultCellStyle = defaultStyle;
            dataGridViewAvail.Location = new Point(12, 459);
            dataGridViewAvail.MultiSelect = false;
            dataGridViewAvail.Name = "dataGridViewAvail";
            dataGridViewAvail.ReadOnly = true;
            dataGridViewAvail.RowHeadersWidth = 145;
            dataGridViewAvail.Size = new Size(548, 95);
            dataGridViewAvail.TabIndex = 9;
            dataGridViewAvail.TabStop = false;
            dataGridViewAvail.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewAvail_CellValueChanged);
            // 
            // ColumnN
            // 
            ColumnN.DataPropertyName = "N";
            columnNStyle.Format = "###,##0.#";
            ColumnN.DefaultCellStyle = columnNStyle;
            ColumnN.HeaderText = "N Surface";
            ColumnN.Name = "ColumnN";
            ColumnN.ReadOnly = true;
            // 
            // ColumnNIncorp
            // 
            ColumnNIncorp.DataPropertyName = "NIncorp";
            columnNIncorpStyle.Format = "###,##0.#";
            ColumnNIncorp.DefaultCellStyle = columnNIncorpStyle;
            ColumnNIncorp.HeaderText = "N Incorporated";
            ColumnNIncorp.Name = "ColumnNIncorp";
            ColumnNIncorp.ReadOnly = true;
            // 
            // ColumnP2O5
            // 
            ColumnP2O5.DataPropertyName = "P2O5";
            columnP2O5Style.Format = "###,##0.#";
            ColumnP2O5.DefaultCellStyle = columnP2O5Style;
            ColumnP2O5.HeaderText = "P2O5";
            ColumnP2O5.Name = "ColumnP2O5";
            ColumnP2O5.ReadOnly = true;
            // 
            // ColumnK2O
            // 
            ColumnK2O.DataPropertyName = "K2O";
            columnK2OStyle.Format = "###,##0.#";
            ColumnK2O.DefaultCellStyle = columnK2OStyle;
            ColumnK2O.HeaderText = "K2O";
            ColumnK2O.Name = "ColumnK2O";
            ColumnK2O.ReadOnly = true;
            // 
            // DialogBiosolidAnalysis
            // 
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(572, 602);
            Controls.Add(dataGridViewAvail);
            Controls.Add(panel1);
            Controls.Add(labelAvailable);
            Controls.Add(panelNI);
            Controls.Add(panelDensity);
            Controls.Add(panelP);
            Controls.Add(panelK);
            Controls.Add(panelN);
            Controls.Add(panelNH4);
            Controls.Add(panelTKN);
            Controls.Add(panelSolids);
            Controls.Add(groupBoxUnits);
            Controls.Add(labelType);
            Controls.Add(labelSource);
            Controls.Add(textBoxNote);
            Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            Icon = SnapPlusV2.Properties.Resources.SnapPlus;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DialogBiosolidAnalysis";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Biosolid analysis entry";
            HelpButtonClicked += new CancelEventHandler(DialogBiosolidAnalysis_HelpButtonClicked);
            Load += new EventHandler(DialogBiosolidAnalysis_Load);
            groupBoxUnits.ResumeLayout(false);
            groupBoxUnits.PerformLayout();
            panelSolids.ResumeLayout(false);
            panelSolids.PerformLayout();
            panelTKN.ResumeLayout(false);
            panelTKN.PerformLayout();
            panelNH4.ResumeLayout(false);
            panelNH4.PerformLayout();
            panelN.ResumeLayout(false);
            panelN.PerformLayout();
            panelK.ResumeLayout(false);
            panelK.PerformLayout();
            panelP.ResumeLayout(false);
            panelP.PerformLayout();
            panelDensity.ResumeLayout(false);
            panelDensity.PerformLayout();
            panelNI.ResumeLayout(false);
            panelNI.PerformLayout();
            panel1.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewAvail).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// One grid row of available nutrients for one year. UpdateResultsGrid fills it, and
        /// afterwards NInject equals NIncorp.
        /// </summary>
        public class TBiosolidCalc
        {
            public double N { get; set; }
            public double NInject { get; set; }
            public double NIncorp { get; set; }
            public double P2O5 { get; set; }
            public double K2O { get; set; }

            public TBiosolidCalc()
            {
                N = 0.0;
                NInject = 0.0;
                NIncorp = 0.0;
                P2O5 = 0.0;
                K2O = 0.0;
            }
        }
    }
}
