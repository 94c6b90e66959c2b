using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static SnapPlus.DataAccess;
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Models;
using SnapPlus.Utility;
using SnapPlusV2.Events;


namespace SnapPlusV2.Dialogs
{
    public partial class DialogMrtnData : System.Windows.Forms.Form
    {
        private const string className = "UserControlFarm ";
        public MrtnDataOutputs outputs;
        double priceRatioLast, priceRatioInput;
        double priceNInput, priceCornInput;
        int  rangeLast, rangeInput;   
        SnapPlus.DejaDAL.Fields theField;
        SnapPlus.DejaDAL.CropYears dbCropYear;
        SnapPlus.DejaDAL.ModelResultsNM dbResultsNM;

        string fieldName;
        string a2809Crop1;
        string a2809Crop2;
        string MRTNFormat = "F2";

        bool isCorn=false, isWheat=false;
        bool isInitializing = true;                 //to keep from doing calcs when setting up form

        //handler raised when the MRTN data has changed
        public EventHandler<MrtnDataChangedEventArgs> MrtnDataChanged;

        public double dbResultsNM_TotalRec_N
        {
            get
            {
                // The total is the model's N recommendation plus the crop year's special N, and it
                // is never allowed to go below zero. Example: a RecN of -20 with a SpecialN of 5
                // returns 0.
                double temp = dbResultsNM.RecN + dbCropYear.SpecialN;
                return temp > 0 ? temp : 0;
            }
        }


        bool isDirty
        {
            get {
                // The form counts as dirty while initializing or when the range index or the
                // numeric value of the selected ratio differs from the values last saved. The
                // ratio is compared as a double, so "0.10" and "0.1" are treated as equal.
                return ( isInitializing || comboBoxRangePoint.SelectedIndex != rangeLast)   ||
                    ( Convert.ToDouble(comboBoxPriceRatio.SelectedItem) != priceRatioLast) ;
            }
        }

        bool DisableChanged = false;

        DialogBrowser dialogBrowser = null;

        //Constructor
        public DialogMrtnData(SnapPlus.DejaDAL.CropYears cropYear, SnapPlus.DejaDAL.ModelResultsNM resultsNM)
        {
            InitializeComponent();

            dbCropYear = cropYear;
            dbResultsNM = resultsNM;

            priceRatioInput = dbCropYear.PriceRatio;
            priceNInput = dbCropYear.PriceN;
            priceCornInput = dbCropYear.CropPrice;
        }

        public int CropYear { get; set; }
        
        /// <summary>
        /// Init loads the field, the A2809 crop names and the crop type, fills both combo boxes,
        /// and restores the saved choices. Any exception is logged and swallowed, which can leave
        /// the form partly filled.
        /// </summary>
        void Init()
        {
            try
            {
                theField = SnapPlus.GetData.Data.getFieldByID(dbCropYear.farmID, dbCropYear.fieldID);
                CropYear = dbCropYear.CropYear;
                fieldName = SnapPlus.GetData.Data.getFieldByID(dbCropYear.farmID, dbCropYear.fieldID).Name;
                a2809Crop1 = SnapPlus.GetLookup.Data.getA2809Crop(dbCropYear.CropName, dbCropYear.CropYear, 1);
                a2809Crop2 = SnapPlus.GetLookup.Data.getA2809Crop(dbCropYear.CropName, dbCropYear.CropYear, 2);

                isCorn = SnapPlus.GetLookup.Data.getCropData_UsesCornMRTN(a2809Crop1, dbCropYear.CropYear) || SnapPlus.GetLookup.Data.getCropData_UsesCornMRTN(a2809Crop2, dbCropYear.CropYear);
                isWheat = SnapPlus.GetLookup.Data.getCropData_UsesWheatMRTN(a2809Crop1, dbCropYear.CropYear) || SnapPlus.GetLookup.Data.getCropData_UsesWheatMRTN(a2809Crop2, dbCropYear.CropYear);

                // Wheat ratios are formatted with three decimals and corn ratios with two. These
                // strings must match the list items exactly for IndexOf to find the stored ratio.
                MRTNFormat = "F2";
                if (isWheat) MRTNFormat = "F3";

                // The message and label text say corn in the designer and are switched to wheat
                // for any crop that does not use the corn MRTN.
                if (!isCorn) labelMessage.Text = labelMessage.Text.Replace("corn", "wheat");
                if (!isCorn) labelCornPrice.Text = labelCornPrice.Text.Replace("Corn", "Wheat");

                // The "vers" placeholder in the message is replaced with the publication year that
                // matches the crop year's A2809 table set.
                labelMessage.Text = labelMessage.Text.Replace("vers", SnapPlus.GetLookup.Data.isA2809_2013(dbCropYear.CropYear) ? "2012" : "2006");

                // Hook up price ratio combo box.
                List<string> priceRatioList = SnapPlus.Utility.Lists.Data.fillMRTNPriceRatio(isCorn);
                comboBoxPriceRatio.DataSource = priceRatioList;

                string PriceRatiotoCompare = dbCropYear.PriceRatio.ToString(MRTNFormat);
                if (priceRatioList.IndexOf(PriceRatiotoCompare) >= 0)
                    comboBoxPriceRatio.SelectedItem = PriceRatiotoCompare;

                // Hook up range list combo box.
                List<string> rangeList = SnapPlus.Utility.Lists.Data.fillMRTNRangePoint();
                comboBoxRangePoint.DataSource = rangeList;

                // Label that shows the crop year.
                labelCropYear.Text = dbCropYear.CropYear.ToString();

                // Label that shows crop name.
                labelCropName.Text = dbCropYear.CropName;

                if (SnapPlus.Logging.Syslog.Log.Verbosity > 2 )
                {
                    SnapPlus.DejaDAL.Fields field = SnapPlus.GetData.Data.getFieldByID(dbCropYear.farmID, dbCropYear.fieldID);
                    labelYieldPotential.Text = SnapPlus.GetLookup.Data.getSoilYieldPotential(field.StateAbbr, field.County, field.SoilSymbolAg, field.SoilSeriesAg, a2809Crop1, dbCropYear.CropYear);
                    labelYieldPotential.Visible = true;
                    labelYieldPotentialName.Visible = true;
                }
                
                
                string RecNFormat = isCorn ? "{0:0.00}" : "{0:0.000}";

                // DisableChanged is set before the price boxes are filled, so those assignments do
                // not run the text-change handler while the form is being set up.
                DisableChanged = true;

                // If this is the first time through, display the corrected (rounded) price ratio values on the form;
                // otherwise, display the restored values from the database.
                PriceRatiotoCompare = dbCropYear.PriceRatio.ToString(MRTNFormat);
                int index = comboBoxPriceRatio.Items.IndexOf(PriceRatiotoCompare);
                if (index >= 0)
                    comboBoxPriceRatio.SelectedItem = PriceRatiotoCompare;
                else
                {
                    comboBoxPriceRatio.SelectedItem = comboBoxPriceRatio.Items[0];
                    dbCropYear.PriceRatio = Convert.ToDouble(comboBoxPriceRatio.SelectedItem.ToString());
                }

                index = dbCropYear.MRTNRange;
                if (index >= 0 && index < comboBoxRangePoint.Items.Count)
                    comboBoxRangePoint.SelectedItem = comboBoxRangePoint.Items[index];
                else
                {
                    comboBoxRangePoint.SelectedItem = comboBoxRangePoint.Items[0];
                    dbCropYear.MRTNRange = 0;
                }

                priceRatioLast = dbCropYear.PriceRatio; 
                rangeLast = dbCropYear.MRTNRange;
                rangeInput = dbCropYear.MRTNRange;

                TextBoxPriceN.Text = string.Format("{0:0.00}", dbCropYear.PriceN);
                TextBoxPriceCorn.Text = string.Format("{0:0.00}", dbCropYear.CropPrice);

                DisableChanged = false;

                // calcMRTN runs while isInitializing is still true, so it always saves the data,
                // reruns the models and shows the recommendation once when the dialog loads.
                calcMRTN();

                isInitializing = false;

            }
            catch
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Problem loading MRTN information", SnapPlus.Logging.Syslog.Log.Error);
            }

        }

        //Raises the MrtnDataChanged handler
        public virtual void OnMrtnDataChanged(MrtnDataChangedEventArgs e)
        {
            EventHandler<MrtnDataChangedEventArgs> handler = MrtnDataChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<ReportProgressEventArgs> ReportProgress;
        public void OnReportProgress(ReportProgressEventArgs e)
        {
            EventHandler<ReportProgressEventArgs> handler = ReportProgress;
            if (handler != null) handler(this, e);
        }


        #region Events handlers dialog

        private void DialogMrtnData_Load(object sender, EventArgs e)
        {
            try
            {
                Init();              

            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, this.Name, Log.Error);
            }

        }
        #endregion

        #region Events handlers buttons

        /// <summary>
        /// The NutBal model is invalidated after calcMRTN has saved the new arguments, so a later
        /// run recalculates the N recommendation with them.
        /// </summary>
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            //calcMRTN will set user data and valid data if there was a change
            calcMRTN();

            //close form
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            
            //The NUTBAL model needs to be re-run to get N rec consistent with the updated MRTN argument values
            SnapPlusV2.Tabs.FieldsTab.Data.InvalidateNutBalModel(theField);
        }
        
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            //restore price ratio
            string PriceRatio = priceRatioInput.ToString(MRTNFormat);
            comboBoxPriceRatio.SelectedItem = PriceRatio;

            //restore range and prices
            if (rangeInput >= 0 && rangeInput < comboBoxRangePoint.Items.Count)
                comboBoxRangePoint.SelectedIndex = rangeInput;
            DisableChanged = true;
            TextBoxPriceN.Text = string.Format("{0:0.00}", priceNInput);
            TextBoxPriceCorn.Text = string.Format("{0:0.00}", priceCornInput);
            DisableChanged = false;
            dbCropYear.PriceN = priceNInput;
            dbCropYear.CropPrice = priceCornInput;
        }

        /// <summary>
        /// Closing the form by any path, including Cancel, runs the accept logic and sets
        /// DialogResult to OK. Cancel puts the original ratio, range and prices back before this
        /// runs.
        /// </summary>
        private void DialogMrtnData_FormClosed(object sender, FormClosedEventArgs e)
        {
            buttonAccept_Click(sender, e);

            this.DialogResult = System.Windows.Forms.DialogResult.OK;

            //close open dialog form if not closed already
            if (dialogBrowser != null)
                dialogBrowser.Dispose();
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            //don't assume price ratio is valid good to calc anyfay
            calcMRTN();
        } 
        


        #endregion

        #region events  - textboxes

        private void TextBoxCalcChanged(object sender, EventArgs e)
        {
            if (DisableChanged) return;

            double priceN = 0, priceC = 0;

            labelPriceRatioCalc.Text = "?";

            DisableChanged = true;

            // Remove any + or - characters entered in either of the two entry fields.

            TextBoxPriceN.Text = TextBoxPriceN.Text.Replace("-", "");
            TextBoxPriceN.Text = TextBoxPriceN.Text.Replace("+", "");
            TextBoxPriceCorn.Text = TextBoxPriceCorn.Text.Replace("-", "");
            TextBoxPriceCorn.Text = TextBoxPriceCorn.Text.Replace("+", "");

            TextBox source = sender as TextBox;

            // For an input to be blank, it has to reference a single space, not the total empty string.
            string str = TextBoxPriceN.Text;
            SnapPlus.Utility.Parsers.Data.TrimIt(ref str);

            TextBoxPriceN.Text = str;

            str = TextBoxPriceCorn.Text;
            SnapPlus.Utility.Parsers.Data.TrimIt(ref str);
            TextBoxPriceCorn.Text = str;

            // Convert the numbers to floating point decimals.
            string strPriceN = TextBoxPriceN.Text;
            string strPriceCorn = TextBoxPriceCorn.Text;
            // When a box does not parse, the edited box is cleared rather than set to "0.00", and
            // only the other box is set to "0.00". Every Text assignment in this method can raise
            // TextChanged again, so DisableChanged must already be true before any of these
            // writes.
            if (!double.TryParse(strPriceN, out priceN))
            {
                // If the input for N is invalid, set N = 0.0.
                if (sender == TextBoxPriceN)
                    source.Text = "";       // Should this be Text = "0.00"?   No, because in that case the 
                                            // inputs where one is blank cause this routine to stack overflow.
                else
                    TextBoxPriceN.Text = "0.00";
            }

            if (!double.TryParse(strPriceCorn, out priceC))
            {
                // If the input for C is invalid, set C = 0.0.
                if (sender == TextBoxPriceCorn)
                    source.Text = "";       // Should this be Text = "0.00"?   No, because in that case the 
                                            // inputs where one is blank cause this routine to stack overflow.
                else
                    TextBoxPriceCorn.Text = "0.00";
            }

            // Now that the numbers have been converted to floating pt, now really check if they need normalizing.
            // At this point we did not know beforehand if as a combination they are at least parsable as floats.
            strPriceN = TextBoxPriceN.Text;
            strPriceCorn = TextBoxPriceCorn.Text;
            if (double.TryParse(strPriceN, out priceN) && double.TryParse(strPriceCorn, out priceC))
            {
                // change the entry to include 2 decimals if it needs to
                double unformattedN = priceN;
                priceN = Math.Round(priceN, 2, MidpointRounding.AwayFromZero);
                string formattedN = unformattedN.ToString("F2");

                int indexOfPt = TextBoxPriceN.Text.IndexOf(".");
                int numAfterPt = TextBoxPriceN.Text.Length - indexOfPt - 1;

                if (priceN != unformattedN)
                    TextBoxPriceN.Text = formattedN;
                else if (indexOfPt >= 0 && numAfterPt > 2)
                    TextBoxPriceN.Text = formattedN;


                double unformattedC = priceC;
                priceC = Math.Round(priceC, 2, MidpointRounding.AwayFromZero);
                string formattedC = unformattedC.ToString("F2");


                indexOfPt = TextBoxPriceCorn.Text.IndexOf(".");
                numAfterPt = TextBoxPriceCorn.Text.Length - indexOfPt - 1;

                if (priceC != unformattedC)
                    TextBoxPriceCorn.Text = formattedC;
                else if (indexOfPt >= 0 && numAfterPt > 2)
                    TextBoxPriceCorn.Text = formattedC;

                // The ratio is shown only when the grain price is positive, which avoids a
                // division by zero; otherwise the label keeps "?". Example: 0.50 / 4.00 = 0.125,
                // which rounds away from zero to 0.13 and is shown as "0.13". The ratio is only
                // displayed here; the user still has to pick a combo value.
                if (priceC > 0)
                {
                    double ratio = priceN / priceC;
                    // Display the ratio with two decimal places, but actual variable holds full precision.
                    ratio = Math.Round(ratio, 2, MidpointRounding.AwayFromZero);
                    labelPriceRatioCalc.Text = string.Format("{0:0.00}", ratio);
                }

            }
            DisableChanged = false;

            return;
        }

        #endregion

        #region event handlers - Show MRTN table

        private void buttonShowMRTNTable_Click(object sender, EventArgs e)
        {
            #region spec changes for MRTN
            //set up argument values
            bool isVersion2013 = SnapPlus.GetLookup.Data.A2809_VersionYear == 2013;

            //If the crop year is a MRTN year that needs MRTN van 3.0, then we need to show the new tables
            bool MRTN3 = isVersion2013 | SnapPlus.GetLookup.Data.isA2809_2013(CropYear); ;
            #endregion

            // A single browser window is reused while it is still alive; the form disposes it when
            // the form closes.
            if (dialogBrowser == null || dialogBrowser.IsDisposed)
                dialogBrowser = new DialogBrowser();

            if (dialogBrowser.Visible == false)
            {
                string strResource = "";
                // Tables for the newer version are chosen by crop type. Older years always use the
                // corn card, and fall back to the current corn card when the previous one is
                // missing.
                if (MRTN3)
                {
                    if (isCorn)
                        strResource = SnapPlus.Utility.References.NPM_MRTN_CornExtendedCard;
                    else
                        strResource = SnapPlus.Utility.References.NPM_MRTN_WheatExtendedCard;
                }
                else
                {
                    strResource = SnapPlus.Utility.References.NPM_MRTN_PreviousCornExtendedCard;
                    if (!SnapPlus.Utility.Files.FileExists(strResource))
                        strResource = SnapPlus.Utility.References.NPM_MRTN_CornExtendedCard;
                }
                if (!string.IsNullOrWhiteSpace(strResource))
                {
                    dialogBrowser.StartPosition = FormStartPosition.CenterParent;
                    dialogBrowser.Init("Data from the UW Nutrient and Pest Management program.", strResource);
                    dialogBrowser.Show(this);
                }
            }
        }

        #endregion
       
        #region Handle HELP

        #region  GENERIC
        private void DialogMrtnData_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string strTopic = "603";
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, strTopic);
        }

        // Handles the HelpRequested event, which is
        // invoked when the user presses F1.
        private void DialogMrtnData_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string strTopic = "603";
            // Call the SnapPlusHelp helper function.
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, strTopic);
        }
        #endregion

        #endregion
        
        #region Calc MRTN

        void calcMRTN()
        {
            // Typed prices are copied into the crop year before the dirty check, so they are kept
            // even when the ratio and range are unchanged. A stored price is replaced by a
            // non-positive entry only if the stored value is itself non-positive, so clearing a
            // box to 0 does not erase a saved price.
            double priceN = -1;

            if (double.TryParse(TextBoxPriceN.Text, out priceN))
                if (dbCropYear.PriceN <= 0 || priceN > 0)
                    dbCropYear.PriceN = priceN;

            if (double.TryParse(TextBoxPriceCorn.Text, out priceN))
                if (dbCropYear.CropPrice <= 0 || priceN > 0)
                    dbCropYear.CropPrice = priceN;

            // Nothing after this point runs unless the range index or the selected ratio differs
            // from the last saved values, or the form is still initializing. This means the first
            // call from Init always saves the data and reruns the models.
            if (!isDirty)
                return;

            //set up new data
            dbCropYear.MRTNRange = comboBoxRangePoint.SelectedIndex;
            dbCropYear.PriceRatio =  Convert.ToDouble(comboBoxPriceRatio.SelectedItem.ToString());
            
            rangeLast = dbCropYear.MRTNRange;
            priceRatioLast = dbCropYear.PriceRatio;            

            //save and update because crop year changed by user
            SnapPlus.DataAccess.Data.Save(false);
            updateModelData(true);
            SnapPlus.DataAccess.Data.Save(false);

            #region Display new N recommendation

            // WI - EVEN THOUGH CROP2 MIGHT BE MISSING, DISPLAY FROM ABOVE DIRECTLY BECAUSE ALL WILL BE ZERO SINCE NO LOGIC FOR ADDITIONAL CROPS
            double Crop1N = SnapPlus.Utility.Parsers.Data.isEmptyOrNone(a2809Crop2) ? dbResultsNM.RecN : dbResultsNM.RecN - dbResultsNM.RecCrop2N;
            double Crop2N = SnapPlus.Utility.Parsers.Data.isEmptyOrNone(a2809Crop2) ? 0 : dbResultsNM.RecCrop2N;
            labelRecN.Text = a2809Crop2.ToLower().Contains("corn") ? Crop2N.ToString("n0") : Crop1N.ToString("n0");

            #endregion
          

            #region update ratio, range, and price n and price corn

            string RecNFormat = isCorn ? "{0:0.00}" : "{0:0.000}";
            
            //the ratio
            DisableChanged = true;

            string PriceRatiotoCompare = dbCropYear.PriceRatio.ToString(MRTNFormat);
            int index = comboBoxPriceRatio.Items.IndexOf(PriceRatiotoCompare);
            if (index >= 0)
                comboBoxPriceRatio.SelectedItem = PriceRatiotoCompare;
            else
            {
                comboBoxPriceRatio.SelectedItem = comboBoxPriceRatio.Items[0];
                dbCropYear.PriceRatio = Convert.ToDouble(comboBoxPriceRatio.SelectedItem.ToString());
            }

            //the rang
            index = dbCropYear.MRTNRange;
            if (index >= 0 && index < comboBoxRangePoint.Items.Count)
                comboBoxRangePoint.SelectedItem = comboBoxRangePoint.Items[index];
            else
            {
                comboBoxRangePoint.SelectedItem = comboBoxRangePoint.Items[0];
                dbCropYear.MRTNRange = 0;
            }

            //set up last
            priceRatioLast = dbCropYear.PriceRatio;
            rangeLast = dbCropYear.MRTNRange;

            //the price of N and corn
            TextBoxPriceN.Text = string.Format("{0:0.00}", dbCropYear.PriceN);
            TextBoxPriceCorn.Text = string.Format("{0:0.00}", dbCropYear.CropPrice);

            DisableChanged = false;
            #endregion

            //event handler
            MrtnDataChangedEventArgs  e = new MrtnDataChangedEventArgs();
                OnMrtnDataChanged(e);
        }

        bool checkInputs()
        {
            //check ratio and range?
            return true;
        }

        bool updateModels()
        {
            bool success = true;
            string strError = "";

            // The assignment inside the condition is intentional, because success starts from the
            // input check. A NutBal failure does not stop the Compliance run; either failure makes
            // the method return false.
            if (success = checkInputs())
            {
                Cursor.Current = Cursors.WaitCursor;

                // Run the NutBal and Compliance models for this farm.
                SnapPlus.Models.RunModels runModels = new RunModels(SnapPlus.Utility.SnapPlusSettings.SoilLossOnlyMode);
                runModels.ForceUpdate = ModelUpdateType.Force;

                try
                {
                    // Progress values are 25 and 50 while the models run; -1 is sent on failure
                    // and when the method is done.
                    OnReportProgress(new ReportProgressEventArgs("NutBal model running...", 25));
                    runModels.RunNutBalModel( SnapPlus.GetData.Data.getFarmByID(dbCropYear.farmID), SnapPlus.GetData.Data.getFieldByID(dbCropYear.farmID, dbCropYear.fieldID));
                }
                catch ( Exception e)
                {
                    success = false;
                    strError = "Problem running NutBal model: ";
                    OnReportProgress(new ReportProgressEventArgs("NutBal model failed", -1));
                    Log.WriteEntry(strError + e.Message + e.StackTrace, Log.Error);
                }
                try
                {
                    OnReportProgress( new ReportProgressEventArgs( "Compliance model running...", 50));
                    runModels.RunComplianceModel( SnapPlus.GetData.Data.getFarmByID(dbCropYear.farmID), SnapPlus.GetData.Data.getFieldByID(dbCropYear.farmID, dbCropYear.fieldID));
                }
                catch (Exception e)
                {
                    success = false;
                    OnReportProgress(new ReportProgressEventArgs("Compliance model failed", -1));
                    strError = "Problem running Compliance model: ";
                    Log.WriteEntry(strError + e.Message + e.StackTrace, Log.Error);
                    
                }
                Cursor.Current = Cursors.Default;


            }
            else
            {
                strError = "Problem running NutBal and Complianace models: checkInputs - failure";
                Log.WriteEntry(strError, Log.Error);
            }

            OnReportProgress(new ReportProgressEventArgs("Done", -1));

            return success;


        }

        /// <summary>
        /// The displayResults flag does not change the outcome; the method returns whether the
        /// models ran without error.
        /// </summary>
        bool updateModelData(bool displayResults)
        {
            if (!updateModels())
            {
                
                return false;
            }

            if (!displayResults)
                return true;

            return true;
                      
        }
        #endregion
      
    }
}
