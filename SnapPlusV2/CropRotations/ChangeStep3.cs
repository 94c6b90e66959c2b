/*
 * Drives step 3 of a cropping-data change as a WinForms user control: Init takes the step inputs,
 * fills the crop combos (current, one- and two-year prior, and new crop) and the yield-goal and
 * tillage lists, and restores saved crop choices. Selection handlers on the crop combos rebuild
 * the yield-goal and tillage lists for one chosen crop, or for the values shared by several crops
 * picked in a check-list dialog, and record those multi-crop picks in MyOutputs. YieldGoalList and
 * TillageList are the shared lists that BindOther binds to their combos, and
 * DisableSelectIndexChanged stops that rebinding from re-entering the crop handler. GetResults
 * reads every control back, queries the matching crop years and maps placeholder entries such as
 * "No change" and "Any" to empty strings. Until Init has run, the visibility handler does nothing
 * and GetResults skips the crop query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.GetLookup;
using static SnapPlus.GetData;
using static SnapPlus.Utility.Lists;
using SnapPlus.UI;
using SnapPlus.Abstract;
using SnapPlusV2.Dialogs;
using static SnapPlusV2.Tabs.FarmsTab;
using Logging = SnapPlus.Logging;

namespace SnapPlusV2.CropRotations
{
    public partial class ChangeStep3 : UserControl
    {
        /// <summary>
        /// Creates the empty backing lists and the output object before any Init call, so the
        /// handlers have lists to work on; Initialized stays false until Init's lookups succeed.
        /// </summary>
        public ChangeStep3()
        {
            InitializeComponent();

            SelectedFieldList = new List<string>();
            YieldGoalList = new List<string>();
            TillageList = new List<string>();

            MyOutputs = new TOutputsChangeCropStep3();
            Initialized = false;
        }

        #region variables
        /// <summary>
        /// Set true only when Init's lookup block finishes without an exception; until then
        /// ChangeStep3_VisibleChanged ignores visibility changes and does not rebuild the combos
        /// from a null MyInputs.
        /// </summary>
        bool Initialized = false;

        public int DebugLevel { get; set; }

        /// <summary>
        /// Copied from the inputs in Init and passed to the crop-list reload and to both
        /// crop-sequence queries.
        /// </summary>
        Guid FarmID { get; set; }

        List<string> SelectedFieldList { get; set; }
        /// <summary>
        /// Backing list for comboBoxYieldGoal; BindOther binds whatever list this property holds at
        /// that moment, and the handlers either refill it in place or replace it with a fresh
        /// lookup result.
        /// </summary>
        List<string> YieldGoalList { get; set; }
        /// <summary>
        /// Backing list for comboBoxTillage, handled the same way as YieldGoalList.
        /// </summary>
        List<string> TillageList { get; set; }

        /// <summary>
        /// Set by Init and null until then, which ResetSavedData and GetResults check before using
        /// it.
        /// </summary>
        TInputsChangeCropStep3 MyInputs { get; set; }

        /// <summary>
        /// Collects the user's choices: the multi-crop lists are filled by the check-list dialogs
        /// in the crop handlers and cleared by BindCrop, and GetResults fills the remaining fields.
        /// </summary>
        TOutputsChangeCropStep3 MyOutputs { get; set; }

        /// <summary>
        /// True while comboBoxCropTo_SelectionChangeCommitted rebinds the yield and tillage combos,
        /// so that handler returns at once if it is re-entered during its own rebind.
        /// </summary>
        bool DisableSelectIndexChanged { get; set; }

        string NoChange = "No change" ;         // used in some comboboxes to indicate cropping data will not be changed
        string MultipleCrops = "Multiple";      // used in comboboxes to indicate multiple crops were selected
        string AnyCrops = "Any";                // used in a comboBox widget to indicate any crops can be selected

        #endregion

        /// <summary>
        /// Stores the inputs, resets the yield-goal and tillage lists to just "No change", and for
        /// a specific current crop appends that crop's yield goals and tillages. It then rebinds
        /// all combos and updates the year-range label. A lookup failure is logged and the rest of
        /// Init still runs with whatever the lists hold; the return value is always true.
        /// </summary>
        public bool Init(TInputsChangeCropStep3 myInputs)
        {
            MyInputs = myInputs;
            FarmID = MyInputs.FarmID;

            try
            {

                // Cleared first because Init can run again through ResetSavedData.
                YieldGoalList.Clear();
                YieldGoalList.Add(NoChange);

                TillageList.Clear();
                TillageList.Add(NoChange);

                // For "Any" or a blank crop, the lists keep only "No change", since no single
                // crop's values apply.
                if (!string.IsNullOrWhiteSpace(myInputs.CropIs) && !myInputs.CropIs.Equals("Any"))
                {
                    // The 2013 and 4 passed below are fixed arguments; the crop-change handler
                    // passes a county zone in the same position.
                    List<string> ygCalcParms = new List<string>();

                    // the fillYieldGoalList method allows for empty 
                    //          strings for the yield goal.
                    List<string> yieldGoals = SnapPlus.GetLookup.Data.fillYieldGoalList(2013, myInputs.CropIs, 4, out ygCalcParms);
                    YieldGoalList.AddRange(yieldGoals);

                    List<string> tillages = SnapPlus.GetLookup.Data.getTillageNameListForCrop(myInputs.CropIs, 4);
                    TillageList.AddRange(tillages);
                }


                // Make sure combos not cleared by event ChangeStep3_VisibleChanged
                Initialized = true;
            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - Init", Logging.Syslog.Log.Error);
            }

            // The guard is cleared so later crop selections are handled; the crop combos are bound
            // before BindOther rebinds the yield and tillage combos from the lists built above.
            DisableSelectIndexChanged = false;
            BindCrop( MyInputs.CropNames );
            BindOther( true );

            // Show the range of dates in the year selector on UI.
            labelSelectedYears.Text = "The selected years are " + myInputs.StartYear.ToString() + " to " + myInputs.EndYear.ToString() + ".";

            // Hide the yield goal and tillage label to reset data
            labelResetYield.Visible = false;
            labelResetTillage.Visible = false;
            
            return true;
        }

        /// <summary>
        /// Rebuilds the four crop combos from one name list and resets every other change control
        /// to its first entry. The current and prior crop combos get "Any" and "Multiple" ahead of
        /// the sorted crops, and the new-crop combo gets "No change" instead. Saved choices in
        /// MyInputs are then reselected and the legume combos refilled. Each stage has its own try,
        /// so a failure is logged and later stages still run; the result is always true.
        /// </summary>
        private bool BindCrop( List<string> cropNames)
        {
            bool result = true;

            // Multi-crop picks refer to the old combo contents, so they are dropped along with
            // them.
            MyOutputs.CurrentCrops.Clear();
            MyOutputs.Prior1Crops.Clear();
            MyOutputs.Prior2Crops.Clear();

            try
            {
                // DataSource is nulled before Items.Clear because the Items collection of a
                // data-bound combo cannot be modified.
                comboBoxCropTo.DataSource = null;
                comboBoxCropIs.DataSource = null;
                comboBoxCropPrior1.DataSource = null;
                comboBoxCropPrior2.DataSource = null;

                comboBoxCropTo.Items.Clear();
                comboBoxCropIs.Items.Clear();
                comboBoxCropPrior1.Items.Clear();
                comboBoxCropPrior2.Items.Clear();

                // Sort and the two Insert calls below act on the caller's list, so
                // MyInputs.CropNames itself ends up sorted with "Any" and "Multiple" at its head.
                cropNames.Sort();

                // copy list into those needed for various comboboxes
                // don't use addrange to copy - it only copies reference to original list
                List<string> cropIsNames = new List<string>();
                List<string> cropPrior1Names = new List<string>();
                List<string> cropPrior2Names = new List<string>();
                foreach (string crop in cropNames)
                {
                    cropIsNames.Add(crop);
                    cropPrior1Names.Add(crop);
                    cropPrior2Names.Add(crop);
                }

                // Inserting at 0 in reverse order puts "Any" at index 0 and "Multiple" at index 1;
                // the restore checks below rely on that layout.
                cropNames.Insert(0, MultipleCrops);
                cropNames.Insert(0, AnyCrops);

                cropIsNames.Insert(0, MultipleCrops);
                cropIsNames.Insert(0, AnyCrops);

                cropPrior1Names.Insert(0, MultipleCrops);
                cropPrior1Names.Insert(0, AnyCrops);

                // The new-crop list gets neither "Any" nor "Multiple", only "No change" at index
                // 0.
                cropPrior2Names.Insert(0, NoChange);

                // comboBoxCropPrior1 binds cropIsNames and comboBoxCropPrior2 binds
                // cropPrior1Names; those lists hold the same entries, so each of the three combos
                // shows "Any", "Multiple", then the crops.
                comboBoxCropIs.DataSource = null;
                comboBoxCropIs.DataSource = cropNames;
                if (comboBoxCropIs.Items.Count > 0) comboBoxCropIs.SelectedItem = comboBoxCropIs.Items[0];

                comboBoxCropPrior1.DataSource = null;
                comboBoxCropPrior1.DataSource = cropIsNames;
                if (comboBoxCropPrior1.Items.Count > 0) comboBoxCropPrior1.SelectedIndex = 0;

                comboBoxCropPrior2.DataSource = null;
                comboBoxCropPrior2.DataSource = cropPrior1Names;
                if (comboBoxCropPrior2.Items.Count > 0) comboBoxCropPrior2.SelectedIndex = 0;

                comboBoxCropTo.DataSource = null;
                comboBoxCropTo.DataSource = cropPrior2Names;
                if (comboBoxCropTo.Items.Count > 0) comboBoxCropTo.SelectedIndex = 0;

                // note that combo items might not be select-able if MyInputs has crop names not actually in use in fields etc.

                int pos = cropNames.IndexOf(MyInputs.CropIs);
                // pos > 1 restores a saved choice only when it is a real crop past "Any" and
                // "Multiple"; a saved "Any" (index 0) or a name absent from the list (-1) leaves
                // the first entry selected.
                if (pos > 1) comboBoxCropIs.SelectedItem = MyInputs.CropIs;                   

                pos = cropIsNames.IndexOf(MyInputs.CropPrior1);
                if (pos > 1) comboBoxCropPrior1.SelectedItem = MyInputs.CropPrior1;
                
                pos = cropPrior1Names.IndexOf(MyInputs.CropPrior2);
                if (pos > 1) comboBoxCropPrior2.SelectedItem = MyInputs.CropPrior2;

                // The other change controls fall back to their first entry and the notes text is
                // emptied.
                if (comboBoxYieldGoal.Items.Count > 0) comboBoxYieldGoal.SelectedIndex=0;
                if (comboBoxTillage.Items.Count > 0) comboBoxTillage.SelectedIndex = 0;
                if (comboBoxSoilTestDate.Items.Count > 0) comboBoxSoilTestDate.SelectedIndex = 0;
                if (comboBoxIrrigation.Items.Count > 0) comboBoxIrrigation.SelectedIndex = 0;
                if (comboBoxSeasonNotes.Items.Count > 0) comboBoxSeasonNotes.SelectedIndex = 0;

                textBoxSeasonNotes.Clear();
            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - BindCrop", Logging.Syslog.Log.Error);
            }

            try
            {
                // Both legume lists get "No change" prepended, which getSelection later maps to an
                // empty string.
                List<string> legumeDensityList = new List<string>();
                legumeDensityList = SnapPlus.Utility.Lists.Data.fillLegumeDensity();
                legumeDensityList.Insert(0, NoChange);

                comboBoxStandDensity.DataSource = null;
                comboBoxStandDensity.DataSource = legumeDensityList;
                if (comboBoxStandDensity.Items.Count > 0) comboBoxStandDensity.SelectedIndex = 0;

                List<string> legumeRegrowthList = new List<string>();
                legumeRegrowthList = SnapPlus.Utility.Lists.Data.fillLegumeRegrowth();
                legumeRegrowthList.Insert(0, NoChange);

                comboBoxStandHeight.DataSource = null;
                comboBoxStandHeight.DataSource = legumeRegrowthList;
                if (comboBoxStandHeight.Items.Count > 0) comboBoxStandHeight.SelectedIndex = 0;
            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - BindCrop - Set combobox items", Logging.Syslog.Log.Error);
            }


            try
            {
                // update crop widths 
                SnapPlus.Utility.Controls.UpdateDropDownWidth(comboBoxCropIs);
                SnapPlus.Utility.Controls.UpdateDropDownWidth(comboBoxCropPrior1);
                SnapPlus.Utility.Controls.UpdateDropDownWidth(comboBoxCropPrior2);
                SnapPlus.Utility.Controls.UpdateDropDownWidth(comboBoxCropTo);
            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - BindCrop - UpdateDropDownWidth", Logging.Syslog.Log.Error);
            }

            return result;
        }

        /// <summary>
        /// Binds comboBoxYieldGoal and comboBoxTillage to YieldGoalList and TillageList and selects
        /// each one's first item. With addNoChange it first puts "No change" at the front of either
        /// list that lacks it, making it the default; without it, the first real value becomes
        /// selected. Always returns true.
        /// </summary>
        private bool BindOther(bool addNoChange)
        {
            bool result = true;

            try
            {
                if (addNoChange)
                {
                    // The IndexOf check keeps a second "No change" out of a list that already has
                    // one, as after Init.
                    if (YieldGoalList.IndexOf(NoChange) < 0) YieldGoalList.Insert(0, NoChange);

                    if (TillageList.IndexOf(NoChange) < 0) TillageList.Insert(0, NoChange);
                }
            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - BindOther - addNoChange", Logging.Syslog.Log.Error);
            }

            try
            {

                // Nulling DataSource before reassigning forces a rebind, because the same List
                // object is often assigned again after its contents were changed in place.
                comboBoxYieldGoal.DataSource = null;
                comboBoxYieldGoal.Items.Clear();
                comboBoxYieldGoal.DataSource = YieldGoalList;
                if (comboBoxYieldGoal.Items.Count > 0) comboBoxYieldGoal.SelectedItem = comboBoxYieldGoal.Items[0];

                comboBoxTillage.DataSource = null;
                comboBoxTillage.Items.Clear();
                comboBoxTillage.DataSource = TillageList;
                if (comboBoxTillage.Items.Count > 0) comboBoxTillage.SelectedItem = comboBoxTillage.Items[0];

            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - BindOther", Logging.Syslog.Log.Error);
            }

            try
            {
                // update  width 
                SnapPlus.Utility.Controls.UpdateDropDownWidth(comboBoxTillage);
            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - BindOther - UpdateDropDownWidth", Logging.Syslog.Log.Error);
            }

            return result;
        }

        /// <summary>
        /// When the control becomes visible after Init, reloads the farm's crop names and rebinds
        /// everything only if a crop has appeared that the bound list lacks. For example old [A, B]
        /// with new [A] does not rebind, while new [A, C] does; the rebind resets the change combos
        /// and restores the crop choices saved in MyInputs.
        /// </summary>
        private void ChangeStep3_VisibleChanged(object sender, EventArgs e)
        {
            if (!Initialized) return;

            if (!Visible) return;

            List<string> tempCropNames = SnapPlus.GetData.Data.fillCropsList(FarmID);

            // if cropnames list has changed then use the new one
            foreach (string cropName in tempCropNames)
            {
                if (MyInputs.CropNames.IndexOf(cropName) < 0)
                {
                    // The list is fetched afresh rather than reusing tempCropNames; BindCrop then
                    // sorts it and adds "Any" and "Multiple" to it in place.
                    MyInputs.CropNames = SnapPlus.GetData.Data.fillCropsList(FarmID);
                    BindCrop(MyInputs.CropNames);
                    BindOther(true); 
                    break;
                }          
            }
        }

        /// <summary>
        /// Shared by comboBoxCropIs and comboBoxCropTo. For a single crop it reloads the tillage
        /// and yield-goal lists for the new crop, or for the current crop when the new crop is "No
        /// change", using the zone of the first selected county. "No change" is kept at the front
        /// of a list only when that list holds every value the current crop offers; otherwise a red
        /// "Must select." label shows for it. Multi-crop cases are handled inside
        /// SelectionChangeCommitted, which then returns false.
        /// </summary>
        private void comboBoxCropTo_SelectionChangeCommitted(object sender, EventArgs e)
        {
           
            // if run through this function from a calling function then skip to the end
            if (SnapPlusV2.Tabs.FarmsTab.Data.SelectedCountyNames.Count > 0)
            {
                // Returns at once while this handler's own BindOther call is rebinding the combos.
                if (DisableSelectIndexChanged) return;

                // need this check because bindcrop sets selectedindex = 0... caused an endless loop
                if (sender == comboBoxCropIs && !comboBoxCropTo.Text.Equals(NoChange)) return;

                // Only the first selected county sets the zone, looked up with the state code
                // "WI".
                string zoneCounty = SnapPlusV2.Tabs.FarmsTab.Data.SelectedCountyNames[0];                
                ComboBox control = sender as ComboBox;

                if (control.SelectedItem==null) 
                    return;

                // False means the helper already rebuilt the lists for several crops, or there was
                // no selection; either way nothing more is done here.
                if (!SelectionChangeCommitted(control)) return;

                string cropIs = comboBoxCropIs.Text;
                string selectedCrop = control.Text;

                // For example current crop "A" with new crop "No change" reloads A's own lists.
                if (sender.Equals(comboBoxCropTo) && selectedCrop.Equals(NoChange)) selectedCrop = cropIs;

                int zone = SnapPlus.GetLookup.Data.getStatData_Zone( "WI", zoneCounty);
                // These assignments replace the lists with new objects, which BindOther below
                // binds.
                TillageList = SnapPlus.GetLookup.Data.getTillageNameListForCrop(selectedCrop, zone);

                List<string> ygCalcParms = new List<string>();

                YieldGoalList = SnapPlus.GetLookup.Data.fillYieldGoalList(2013,selectedCrop, zone,out ygCalcParms);

                
                DisableSelectIndexChanged = true;

                // Checks that every yield goal of the current crop also exists for the selected
                // crop; if one is missing, "No change" is withheld so the user must pick a value
                // that exists for the new crop.
                bool yieldGoalsEqual = true; // assume that all yield goals are equal
                List<string> testYieldGoalList = SnapPlus.GetLookup.Data.fillYieldGoalList(2013,cropIs, zone, out ygCalcParms);
                foreach (string yieldGoal in testYieldGoalList)            
                {
                    if (YieldGoalList.IndexOf(yieldGoal) < 0)
                    {
                        yieldGoalsEqual = false;
                        break;
                    }                    
                }

                // Set the fall back values to the first item in the  
                // list after it has been reloaded.
                if (yieldGoalsEqual && YieldGoalList.Count > 1)
                {
                    // A list with one entry or fewer gets no "No change".
                    if (YieldGoalList.IndexOf(NoChange) < 0) YieldGoalList.Insert(0, NoChange);
                }

                bool tillagesEqual = true; // assume that all tillages are equal
                // testYieldGoalList is reused here for the current crop's tillages.
                testYieldGoalList = SnapPlus.GetLookup.Data.getTillageNameListForCrop(cropIs, zone);
                foreach (string tillageValue in testYieldGoalList)            
                {
                    if (TillageList.IndexOf(tillageValue) < 0)
                    {
                        tillagesEqual = false;
                        break;
                    }
                }

                // Set the fall back tillage to the first item in the  
                // list after it has been reloaded.

                if (tillagesEqual && TillageList.Count > 1)
                {
                    if (TillageList.IndexOf(NoChange) < 0) TillageList.Insert(0, NoChange);
                }
                    
                // false because "No change" was already added above only where allowed, and must
                // not be forced in otherwise.
                BindOther(false);

                DisableSelectIndexChanged = false;

                // Shows the reset text based on if they are showing
                // the first item of the list contains the label text.
                labelResetTillage.Visible = !tillagesEqual;
                labelResetYield.Visible = !yieldGoalsEqual;
                
            }
        }
                    
        /// <summary>
        /// Decides whether the crop handler should reload lists for a single crop. It returns true
        /// for a real new crop, for "No change" on the new crop when the current selection resolves
        /// to at most one crop, and for a current crop that resolves to at most one. Otherwise
        /// several current crops are involved: for comboBoxCropIs a check-list dialog lets the user
        /// pick them into MyOutputs.CurrentCrops, the yield and tillage lists become the values
        /// common to those crops with "No change" in front, and it returns false.
        /// </summary>
        private bool SelectionChangeCommitted(ComboBox control)
        {
            if (control.SelectedItem == null) return false;

            string value = control.SelectedItem.ToString();

            // a new crop was selected
            if (control.Equals(comboBoxCropTo) && !value.Equals(NoChange)) return true;

            // "No change" with a single current crop reloads that crop's own lists
            if (control.Equals(comboBoxCropTo) && SnapPlus.GetData.Data.GetSelectedCropNamesList(comboBoxCropIs.Text).Count <= 1) return true;

            bool result = false;
            

            // control comboBoxCropIs is used to determine if multiple crops are selected for change 
            // this is the current crop name in all other forms

            // multiple crops selected
            if (control.Equals(comboBoxCropIs))
            {
                // get a list of crop names
                List<string> cropNames = SnapPlus.GetData.Data.GetSelectedCropNamesList(value);

                // a single crop selected
                if (cropNames.Count <= 1) return true;

                // multiple crops selected
                DialogCheckListBox form = new DialogCheckListBox(true);
                form.Init("Multi-select prior crops", "Select crops", cropNames);
                form.SetChecked(value);

                // Cancel keeps the earlier CurrentCrops, which BindCrop may have left empty; an
                // empty list gives no common values, so the combos show only "No change".
                DialogResult dr = form.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    List<string> selectedCrops = form.GetResults();

                    MyOutputs.CurrentCrops.Clear();
                    MyOutputs.CurrentCrops.AddRange(selectedCrops);
                }
            }

            comboBoxCropTo.Enabled = true;
            comboBoxYieldGoal.Enabled = true;
            comboBoxTillage.Enabled = true;

            List<string> commonYieldGoals = new List<string>();
            commonYieldGoals = getCommonYieldGoals(MyOutputs.CurrentCrops);

            // Refilled in place, so the lists stay the same objects that BindOther rebinds.
            YieldGoalList.Clear();
            foreach (string item in commonYieldGoals)
            {
                YieldGoalList.Add(item);
            }

            List<string> commonTillages = new List<string>();
            commonTillages = getCommonTillages(MyOutputs.CurrentCrops);

            TillageList.Clear();
            foreach (string item in commonTillages)
            {
                TillageList.Add(item);
            }

            BindOther(true);
            return result;
        }

        /// <summary>
        /// Intersects the yield-goal lists of the given crops, skipping the "No change", "Multiple"
        /// and "Any" placeholders. For example [a, b, c], [b, c, d] and [c, e] aggregate to [c].
        /// Exactly one crop, or only placeholders, gives an empty list; Intersect also drops
        /// duplicates and keeps the first list's order.
        /// </summary>
        private List<string> getCommonYieldGoals(List<string> theCrops)
        {
            List<string> previousList = new List<string>();
            List<string> nextList = new List<string>();

            List<string> ygCalcParms = new List<string>();

            // if only one crop return empty string
            if (theCrops.Count == 1) return previousList;

            List<List<string>> cropLists = new List<List<string>>();

            for (int c = 0; c < theCrops.Count; c++)
            {
                string cropName = theCrops[c];

                if (cropName.Equals(NoChange) || cropName.Equals(MultipleCrops) || cropName.Equals(AnyCrops))
                {
                }
                else
                {
                    // This overload takes no zone, unlike the calls in the crop handler.
                    nextList = SnapPlus.GetLookup.Data.fillYieldGoalList(2013, cropName, out ygCalcParms);
                    cropLists.Add(nextList);
                }
            }

            // get intersection of lists in cropLists
            if (cropLists.Count > 0)
            {
                previousList  = cropLists.Aggregate((previous, next) =>
                    previous.Intersect(next).ToList());
            }

            return previousList;
        }

        /// <summary>
        /// Same intersection as getCommonYieldGoals, over tillage names, with a fixed 4 in the
        /// argument slot that the crop handler fills with a county zone.
        /// </summary>
        private List<string> getCommonTillages(List<string> theCrops)
        {
            List<string> previousList = new List<string>();
            List<string> nextList = new List<string>();

            // if only one crop return empty string
            if (theCrops.Count == 1) return previousList;

            List<List<string>> cropLists = new List<List<string>>();

            for (int c = 0; c < theCrops.Count; c++)
            {
                string cropName = theCrops[c];

                if (cropName.Equals(NoChange) || cropName.Equals(MultipleCrops) || cropName.Equals(AnyCrops))
                {
                }
                else
                {
                    nextList = SnapPlus.GetLookup.Data.getTillageNameListForCrop(cropName, 4);
                    cropLists.Add(nextList);
                }
            }

            // get intersection of lists in cropLists
            if (cropLists.Count > 0)
            {
                previousList =  cropLists.Aggregate((previous, next) =>
                    previous.Intersect(next).ToList());
            }

            return previousList;
        }

        /// <summary>
        /// Shared by both prior-crop combos. The one-year prior also sets whether the legume panel
        /// is enabled and clears Prior1Crops; the two-year prior clears Prior2Crops. When the
        /// selected entry resolves to more than one crop, a check-list dialog stores the picked
        /// crops in the matching list, and cancel leaves that list empty.
        /// </summary>
        private void comboBoxPriorCropIs_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox control = sender as ComboBox;
            bool isFirstPriorCrop = (control == comboBoxCropPrior1);

            if (isFirstPriorCrop)
            {
                // Runs before the null check, so the legume panel follows every commit on this
                // combo.
                setLegumePanelEnabled(control);

                MyOutputs.Prior1Crops.Clear();
            }

            if (control.SelectedItem == null) return;

            string value = control.SelectedItem.ToString();
            bool isSecondPriorCrop = (control == comboBoxCropPrior2);

            if (isSecondPriorCrop)
                MyOutputs.Prior2Crops.Clear();

            // get a list of crop names
            List<string> cropNames = SnapPlus.GetData.Data.GetSelectedCropNamesList(value);

            // multiple crops selected
            if (cropNames.Count > 1)
            {
                DialogCheckListBox form = new DialogCheckListBox(true);
                form.Init("Multi-select prior crops", "Select crops", cropNames);
                form.SetChecked(value);

                DialogResult dr = form.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    List<string> selectedCrops = form.GetResults();

                    if (isFirstPriorCrop)
                    {
                        MyOutputs.Prior1Crops.Clear();
                        MyOutputs.Prior1Crops.AddRange(selectedCrops);
                    }
                    else if (isSecondPriorCrop)
                    {
                        MyOutputs.Prior2Crops.Clear();
                        MyOutputs.Prior2Crops.AddRange(selectedCrops);
                    }
                }
            }
        }

        /// <summary>
        /// When the yield combo opens, checks whether the new crop, or failing that the current
        /// crop, has more than one crop entry with units and is not a second-crop seeding. If so, a
        /// dual-yield dialog can replace the list with the single yield string it returns;
        /// otherwise the normal list opens unchanged.
        /// </summary>
        private void comboBoxYieldGoal_DropDown(object sender, EventArgs e)
        {
            if (comboBoxCropIs.SelectedItem == null || comboBoxCropTo.SelectedItem == null) return;

            ComboBox control = sender as ComboBox;
            if (control.SelectedItem == null) return;

            string cropIs = comboBoxCropIs.SelectedItem.ToString();
            string cropTo = comboBoxCropTo.SelectedItem.ToString();

            try
            {
                string crops = "";
                string units = "";

                int cropCnt = SnapPlus.GetLookup.Data.getA2809Crops(cropTo, out crops, out units);

                if (SnapPlus.Utility.Parsers.Data.isEmptyOrNone(units)) units = "";

                // A zero count for the new crop falls back to the current crop, and cropTo takes
                // its name for the lookups below.
                if (cropCnt == 0)
                {
                    cropCnt = SnapPlus.GetLookup.Data.getA2809Crops(cropIs, out crops, out units);
                    if (cropCnt > 0) 
                        cropTo = cropIs;
                }

                bool isSecond = SnapPlus.GetLookup.Data.IsSecondCropSeeding(cropTo);

                if (!SnapPlus.Utility.Parsers.Data.isEmptyOrNone(units) && cropCnt > 1 && !isSecond)
                {
                    {
                        string selectedValue = "";
                        if (control.SelectedItem != null) selectedValue = control.SelectedItem.ToString();

                        List<string> ygCalcParms = new List<string>();
                        List<string> ys = SnapPlus.GetLookup.Data.fillYieldGoalList(2013, cropTo, out ygCalcParms);

                        DialogDualCropYield form = new DialogDualCropYield(crops, units, selectedValue, ys, ygCalcParms);
                        if (form.ShowDialog(this) == DialogResult.OK)
                        {                            
                            YieldGoalList.Clear();
                            YieldGoalList.Add(form.YGStr);

                            // if original crop is "No change" or the same crop then also add NoChange to list
                            bool addNoChange = cropIs.Equals(NoChange) || cropIs.Equals(cropTo);
                            BindOther(addNoChange);
                            

                            // After BindOther(true) the list is ["No change", YGStr], so index 1
                            // selects the new string; after BindOther(false) it is just [YGStr] at
                            // index 0.
                            if (control.Items.Count > 0)
                            {
                                if (control.Items.Count > 1)
                                    control.SelectedItem = control.Items[1];
                                else
                                    control.SelectedItem = control.Items[0];
                            }
                            // Focuses the combo and sends Enter so the list opened by this
                            // DropDown event commits the new selection and closes.
                            try
                            {
                                this.ActiveControl = control;
                                System.Windows.Forms.SendKeys.Send("{ENTER}");
                            }
                            catch (Exception theException)
                            {
                                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #2473 - comboBoxYieldGoal_DropDown close", Logging.Syslog.Log.Error);
                            }
                        }

                        form.Dispose();
                    }
                }
            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - comboBoxYieldGoal_DropDown", Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Previews which crop years match the chosen sequence and shows the returned text, or "No
        /// results." when it is empty. Unlike GetResults, it passes the raw combo texts, so
        /// placeholders such as "Any" reach getCropSequence unchanged; the returned list is not
        /// kept.
        /// </summary>
        private void buttonCheckForSequence_Click(object sender, EventArgs e)
        {
            try
            {
               string cropNames = "";
               string cropIs = comboBoxCropIs.Text;
               string cropPrior1 = comboBoxCropPrior1.Text;
               string cropPrior2 = comboBoxCropPrior2.Text;

               List<CropYears> list = SnapPlus.GetData.Data.getCropSequence
                   ( FarmID,
                     MyInputs.FieldNames, 
                     MyInputs.StartYear, 
                     MyInputs.EndYear, 
                     cropIs, 
                     cropPrior1, 
                     cropPrior2,
                     MyOutputs.CurrentCrops,
                     MyOutputs.Prior1Crops,
                     MyOutputs.Prior2Crops,
                     out cropNames);

                if (cropNames.Length == 0) cropNames = "No results.";

                TopMostMessageBox.Show(Location, cropNames);

            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - buttonCheckForSequence_Click", Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Puts every crop selection back to "Any", clears multi-crop picks and reruns Init on a
        /// copy of the inputs. Does nothing before the first Init, while MyInputs is null.
        /// </summary>
        public void ResetSavedData()
        {
            if (MyInputs != null)
            {
                MyOutputs.CurrentCrops.Clear();
                MyOutputs.Prior1Crops.Clear();
                MyOutputs.Prior2Crops.Clear();

                MyOutputs.CurrentCrop = "Any";
                MyOutputs.Prior1Crop = "Any";
                MyOutputs.Prior2Crop = "Any";

                MyInputs.CropIs = "Any";
                MyInputs.CropPrior1 = "Any";
                MyInputs.CropPrior2 = "Any";

                // Init then stores this copy as MyInputs.
                TInputsChangeCropStep3 inputsCopy = new TInputsChangeCropStep3();
                Classes.CopyTo(MyInputs, inputsCopy);

                Init(inputsCopy);
            }
        }

        /// <summary>
        /// Maps blank, "No change" and "Any" to an empty string and returns anything else as is;
        /// the match is case-sensitive, so GetResults repeats the checks ignoring case. For example
        /// "No change" gives "" and "Multiple" is returned unchanged.
        /// </summary>
        private string getSelection(string sel)
        {
            if (string.IsNullOrWhiteSpace(sel)) return "";
            else if (sel.Equals(NoChange)) return "";
            else if (sel.Equals("Any")) return "";
            else return sel;
        }

        /// <summary>
        /// Enables the legume panel when the prior crop is a legume of any type, seeding or
        /// established, preferring SelectedItem over Text when one is set. An exception is logged
        /// and leaves the panel as it was.
        /// </summary>
        private void setLegumePanelEnabled(ComboBox control)
        {
            try
            {
                string cropName = control.Text;
                if (control.SelectedItem != null) cropName = control.SelectedItem.ToString();

                panelLegumeData.Enabled = SnapPlus.GetLookup.Data.isLegume(cropName,
                    AbstractSnapPlus.LegumeType.All,
                    AbstractSnapPlus.SeedingYearType.BothSeedingAndEstablished);
            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - comboBoxCropPrior1_SelectedIndexChanged", Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Reads the control back into MyOutputs. When Init has run, it normalizes the crop choices
        /// with getSelection, queries the crop years matching them for the input fields and year
        /// range, and records crops and years; then each change combo and the notes text are read.
        /// The closing checks turn an "Any" or "No change" in any letter case into an empty string,
        /// which stands for no change. Errors are logged and the outputs gathered so far are
        /// returned.
        /// </summary>
        public TOutputsChangeCropStep3 GetResults()
        {
            try
            {
                if (MyInputs != null)
                {
                    // this information can not be changed on the control
                    string cropNames = "";
                    string cropIs = getSelection(comboBoxCropIs.Text);
                    string cropPrior1 = getSelection(comboBoxCropPrior1.Text);
                    string cropPrior2 = getSelection(comboBoxCropPrior2.Text);
                    string newCrop  = getSelection(comboBoxCropTo.Text);

                    MyOutputs.CropYearMatches = SnapPlus.GetData.Data.getCropSequence(
                        FarmID, 
                        MyInputs.FieldNames, 
                        MyInputs.StartYear, 
                        MyInputs.EndYear,
                        cropIs,
                        cropPrior1,
                        cropPrior2,
                        MyOutputs.CurrentCrops,
                        MyOutputs.Prior1Crops,
                        MyOutputs.Prior2Crops,
                        out cropNames);

                    MyOutputs.CurrentCrop = cropIs;
                    MyOutputs.Prior1Crop = cropPrior1;
                    MyOutputs.Prior2Crop = cropPrior2;
                    MyOutputs.CropName = newCrop;

                    MyOutputs.StartYear = MyInputs.StartYear;
                    MyOutputs.EndYear = MyInputs.EndYear;
                }

                MyOutputs.Irrigation = getSelection(comboBoxIrrigation.Text);
                // IsLegume follows the panel state set when the one-year prior crop was last
                // committed.
                MyOutputs.IsLegume = panelLegumeData.Enabled;
                MyOutputs.SoilTest = getSelection(comboBoxSoilTestDate.Text);
                MyOutputs.StandDensity = getSelection(comboBoxStandDensity.Text);
                MyOutputs.StandHeight = getSelection(comboBoxStandHeight.Text);
                MyOutputs.Tillage = getSelection(comboBoxTillage.Text);
                MyOutputs.YieldGoal = getSelection(comboBoxYieldGoal.Text);
                // Remove the nochange.
                MyOutputs.SeasonNotes = getSelection(comboBoxSeasonNotes.Text);
                MyOutputs.NewNotes = textBoxSeasonNotes.Text;
                

                // some letter case fixes
                if (MyOutputs.CurrentCrop.Equals("Any", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.CurrentCrop = "";

                if (MyOutputs.Prior1Crop.Equals("Any", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.Prior1Crop = "";

                if (MyOutputs.Prior2Crop.Equals("Any", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.Prior2Crop = "";
                
                // CropName should not get here as an "Any", but included just in case
                if (MyOutputs.CropName.Equals("Any", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.CropName = "";

                // the dialog returns "No change" for these if one is not selected
                if (MyOutputs.Irrigation.Equals("No change", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.Irrigation = "";

                if (MyOutputs.SoilTest.Equals("No change", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.SoilTest = "";

                if (MyOutputs.StandDensity.Equals("No change", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.StandDensity = "";

                if (MyOutputs.StandHeight.Equals("No change", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.StandHeight = "";

                if (MyOutputs.Tillage.Equals("No change", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.Tillage = "";

                if (MyOutputs.YieldGoal.Equals("No change", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.YieldGoal = "";

                if (MyOutputs.SeasonNotes.Equals("No change", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.SeasonNotes = "";

                // Catches notes text typed as "No change" in any letter case.
                if (MyOutputs.NewNotes.Equals("No change", StringComparison.OrdinalIgnoreCase))
                    MyOutputs.NewNotes = "";

            }
            catch (Exception theException)
            {
                Logging.Syslog.Log.WriteEntry(theException.Message, "ChangeStep3 #1665 - GetResults", Logging.Syslog.Log.Error);
            }

            return MyOutputs;
        }

    }
}
