/*
 * Builds the input objects handed to the rotation wizard's step pages, keeps the rotation,
 * subfarm, group and field-selection controls in step with farm data, and runs the chosen sequence
 * when the wizard finishes. The get…Inputs methods read spinner values, saved settings, earlier
 * step outputs and farm data, and package them into step input types. The refresh methods share
 * selectedFields, unselectedFields and the Initialized, DisableSubFarmEvents and DisableFieldNames
 * flags; repopulating a combo box can clear both field lists, and the flags stop handlers from
 * re-entering while lists are rebuilt. finishIt saves the field selections, dispatches on SeqName,
 * saves, then recomputes each selected field plan's rotation and tillage codes.
 * AddPriorYearsForRotation and AddGapYearInRotation fill empty crop years before a rotation start
 * by walking the rotation backward, and record each filled year in rotationChanges.
 */
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlusV2.CropRotations
{
    public partial class RotationWizardDlg : Form
    {
        #region Inputs

        /// <summary>
        /// Builds the step 4 input: one crop abbreviation per rotation entry, the span of calendar
        /// years the rotation covers, and the manure, grazing and fertilizer sources to offer. The
        /// span runs from the earliest step 3 start year to the latest start year plus the rotation
        /// length minus one. Source names come from farm data for that span, merged with names
        /// already used in this rotation's applications. If no names result, every name on the farm
        /// is used. Each name then becomes a TApplicationSources filed by class.
        /// </summary>
        private TInputsAddStep4 getAddStep4Inputs(List<RotationData> rotationDataList)
        {
            TInputsAddStep4 ret = new TInputsAddStep4();

            List<TOutputsAddStep3> results = addCropStep3.getResults();

            //list of crop abbrev
            foreach (RotationData rd in rotationDataList)
            {
                string ca = SnapPlus.GetLookup.Data.getCropAbbrev(rd.Crop);

                ret.CropAbbrevList.Add(ca);
            }

            // The sentinels are replaced by the first step 3 result. With no results, MinYear
            // stays 9999 and MaxYear ends up as the rotation length minus one.
            int minYear = 9999;
            int maxYear = 0;

            foreach (TOutputsAddStep3 r in results)
            {
                minYear = Math.Min(r.StartYear, minYear);
                maxYear = Math.Max(r.StartYear, maxYear);
            }

            // Extends the span to the last year of a rotation begun in the latest start year.
            // Example: start years 2020 and 2022 with a 3-crop rotation give MinYear 2020 and
            // MaxYear 2022 + 2 = 2024.
            maxYear += rotationDataList.Count - 1;

            ret.MinYear = minYear;
            ret.MaxYear = maxYear;

            List<TInputsOutPutsAddStep4> rotationApplications = addCropStep4.getRotationApplications(rotationDataList);

            List<string> nutrientSourceNamesList = SnapPlus.GetData.Data.fillNutrientSourceNamesList(FarmID, minYear, maxYear);

            // Application names whose class starts with "M" or "G" are appended only when they are
            // not already listed, so this merge adds no duplicates.
            foreach (TInputsOutPutsAddStep4 apps in rotationApplications)
            {
                if (apps.SourceClass.StartsWith("M") || (apps.SourceClass.StartsWith("G")))
                {
                    if (nutrientSourceNamesList.IndexOf(apps.SourceName) < 0)
                        nutrientSourceNamesList.Add(apps.SourceName);
                }
            }

            //use all if none used in fields
            if (nutrientSourceNamesList.Count <= 0)
                nutrientSourceNamesList = SnapPlus.GetData.Data.fillNutrientNamesList(FarmID);

            // Each name resolves to its most recent nutrient source record. A record whose ID is
            // Guid.Empty is skipped, so a name with no stored source produces no entry.
            foreach (string ns in nutrientSourceNamesList)
            {
                NutrientSources n = SnapPlus.GetData.Data.getLastNutrientSource(FarmID, ns, 0);

                if (n.ID.Equals(Guid.Empty)) continue;

                TApplicationSources ts = new TApplicationSources();

                ts.IsSolid = n.IsSolid;
                ts.ParentID = n.nutrientID;
                ts.SourceName = n.nutrientName;

                // The class is chosen by whether the nutrient type is a key of
                // ManureGrazingGroups: NutrientClassStr[2] when it is, NutrientClassStr[0] when it
                // is not. The class then decides whether the source goes to GrazingList or
                // NutrientList.
                bool grazingSource = SnapPlus.Utility.Lists.Data.ManureGrazingGroups.ContainsKey(n.nutrientType);
                if (!grazingSource)
                    ts.SourceClass = SnapPlus.Utility.Lists.Data.NutrientClassStr[0];
                else
                    ts.SourceClass = SnapPlus.Utility.Lists.Data.NutrientClassStr[2];

                ts.SourceType = n.nutrientType;

                ts.SourceID = n.ID;

                if (ts.SourceClass.Equals(SnapPlus.Utility.Lists.Data.NutrientClassStr[0]))
                {
                    ret.NutrientList.Add(ts);
                }
                else
                {
                    ret.GrazingList.Add(ts);
                }

                // SourceClassList receives each class once, in the order the classes are first met
                // across the nutrient and fertilizer loops.
                int ndx = ret.SourceClassList.IndexOf(ts.SourceClass);

                //add extra classes
                if (ndx < 0)
                    ret.SourceClassList.Add(ts.SourceClass);
            }

            // Fertilizer sources follow the same pattern as nutrients, matched on the "F" class
            // prefix. The class is always NutrientClassStr[1], and the type text depends only on
            // IsSolid.
            List<string> fertilizerSourceNamesList = SnapPlus.GetData.Data.fillFertilizerSourceNamesList(FarmID, minYear, maxYear);

            foreach (TInputsOutPutsAddStep4 apps in rotationApplications)
            {
                if (apps.SourceClass.StartsWith("F"))
                {
                    if (fertilizerSourceNamesList.IndexOf(apps.SourceName) < 0)
                        fertilizerSourceNamesList.Add(apps.SourceName);
                }
            }

            //use all if none used in fields
            if (fertilizerSourceNamesList.Count <= 0)
                fertilizerSourceNamesList = SnapPlus.GetData.Data.fillFertilizerNamesList(FarmID);

            foreach (string fs in fertilizerSourceNamesList)
            {
                FertilizerSources n = SnapPlus.GetData.Data.getLastFertilizerSource(FarmID, fs, 0);

                if (n.ID.Equals(Guid.Empty)) continue;

                TApplicationSources ts = new TApplicationSources();

                ts.IsSolid = n.IsSolid;
                ts.ParentID = n.fertilizerID;
                ts.SourceName = n.fertilizerName;
                ts.SourceClass = SnapPlus.Utility.Lists.Data.NutrientClassStr[1];

                if (n.IsSolid)
                    ts.SourceType = "Dry fertilizer";
                else
                    ts.SourceType = "Liquid fertilizer";

                ts.SourceID = n.ID;

                ret.FertilizerList.Add(ts);

                int ndx = ret.SourceClassList.IndexOf(ts.SourceClass);

                //add extra classes
                if (ndx < 0)
                    ret.SourceClassList.Add(ts.SourceClass);

            }

            return ret;
        }

        /// <summary>
        /// For each of the start and end spinners, a saved setting outside minYear..maxYear is
        /// first replaced by the spinner's current value, and the spinner then shows the setting.
        /// NumericUpDown throws ArgumentOutOfRangeException when Value is set outside its
        /// Minimum..Maximum, so the range check protects that assignment only when the bounds match
        /// the control's limits.
        /// </summary>
        private void setChangeStartEndYear(int minYear, int maxYear)
        {
            NumericUpDown numericUpDown = numericUpDownChangeStart;

            int year = (int)numericUpDown.Value;

            if (Properties.Settings.Default.RotationChangeStartYear < minYear || Properties.Settings.Default.RotationChangeStartYear > maxYear)
                Properties.Settings.Default.RotationChangeStartYear = year;

            // The handler is detached while Value is set in code so that
            // NumericUpDownChangeYear_ValueChanged does not run for this change. It is attached
            // again right after.
            numericUpDown.ValueChanged -= new EventHandler(NumericUpDownChangeYear_ValueChanged);
            numericUpDown.Value = (decimal)Properties.Settings.Default.RotationChangeStartYear;
            numericUpDown.ValueChanged += new EventHandler(NumericUpDownChangeYear_ValueChanged);

            numericUpDown = numericUpDownChangeEnd;

            year = (int)numericUpDown.Value;

            if (Properties.Settings.Default.RotationChangeEndYear < minYear || Properties.Settings.Default.RotationChangeEndYear > maxYear)
                Properties.Settings.Default.RotationChangeEndYear = year;

            numericUpDown.ValueChanged -= new EventHandler(NumericUpDownChangeYear_ValueChanged);
            numericUpDown.Value = (decimal)Properties.Settings.Default.RotationChangeEndYear;
            numericUpDown.ValueChanged += new EventHandler(NumericUpDownChangeYear_ValueChanged);
        }

        /// <summary>
        /// Assembles the change-crop step 3 input. When isNext is false, OutputsChangeCropStep3 is
        /// first reloaded from the step page; otherwise the outputs stored earlier are reused. The
        /// saved start and end years are checked against the start spinner's Minimum and the end
        /// spinner's Maximum before being read, which is the widest range the spinners allow.
        /// </summary>
        private TInputsChangeCropStep3 getChangeCropStep3Inputs(bool isNext)
        {
            TInputsChangeCropStep3 ret = new TInputsChangeCropStep3();

            ret.FarmID = FarmID;

            if (!isNext)
                OutputsChangeCropStep3 = changeCropStep3.GetResults();

            //no planted crops in year before start
            int startYear = (int)numericUpDownChangeStart.Minimum;

            //no planted crops in year after end
            int endYear = (int)numericUpDownChangeEnd.Maximum;

            setChangeStartEndYear(startYear, endYear);

            ret.StartYear = (int)numericUpDownChangeStart.Value;
            ret.EndYear = (int)numericUpDownChangeEnd.Value;

            //list of actual field names
            ArrayList arrayList = new ArrayList();

            // The selected names come from the dual list control and are copied one by one into
            // FieldNames after it is cleared, so the result holds only the current selection.
            arrayList = dualListControlFields.getSelectedList();

            ret.FieldNames.Clear();

            foreach (string s in arrayList)
                ret.FieldNames.Add(s);

            // CropNames is every crop on the farm. The current and prior crop filters come from
            // the step 3 outputs stored above.
            ret.CropNames = SnapPlus.GetData.Data.fillCropsList(FarmID);

            ret.CropIs = OutputsChangeCropStep3.CurrentCrop;
            ret.CropPrior1 = OutputsChangeCropStep3.Prior1Crop;
            ret.CropPrior2 = OutputsChangeCropStep3.Prior2Crop;

            return ret;
        }

        /// <summary>
        /// Resolves the selected field names to field records, passing Guid.Empty as the farm and
        /// dropping any name that does not resolve. It then reads the earliest and latest rotation
        /// start and end years across those fields. The defaults copy crops and applications from
        /// the current crop year into the next one, for one year, deleting nothing. If the fields'
        /// rotation ranges differ, the user must confirm. Cancelling is reported only by
        /// NumberOfYears being 0.
        /// </summary>
        private TCopyCroppingDataStep3 getCopyCropStep3Inputs()
        {
            TCopyCroppingDataStep3 ret = new TCopyCroppingDataStep3();

            List<SnapPlus.DejaDAL.Fields> FieldList = new List<SnapPlus.DejaDAL.Fields>();

            foreach (string fd in selectedFields)
            {
                SnapPlus.DejaDAL.Fields f = SnapPlus.GetData.Data.getFieldByName(Guid.Empty, fd);

                if (f != null && !f.ID.Equals(Guid.Empty))
                    FieldList.Add(f);
            }

            //min/max rotation start year, min/max rotation end year
            int minRotStart = 0;
            int maxRotStart = 0;
            int minRotEnd = 0;
            int maxRotEnd = 0;

            SnapPlus.GetData.Data.getMinMaxCropYears(FieldList, out minRotStart, out maxRotStart, out minRotEnd, out maxRotEnd);

            ret.StartYear = SnapPlus.Utility.Parsers.Data.getCropYear(DateTime.Now);
            ret.CopyToYear = ret.StartYear + 1;
            ret.CopyCrops = true;
            ret.CopyApplications = true;
            ret.DeleteManure = false;
            ret.DeleteFertilizer = false;
            ret.DeleteLime = false;
            ret.NumberOfYears = 1;

            // If the latest rotation end falls before the copy target, MaxYear moves past the
            // target so the target stays selectable. Example: CopyToYear 2025 and maxRotEnd 2023
            // give MaxYear 2026.
            if (maxRotEnd < ret.CopyToYear)
                maxRotEnd = ret.CopyToYear + 1;

            ret.MaxYear = maxRotEnd;
            ret.MinYear = minRotEnd;

            //min range difference
            int diffStart = Math.Abs(minRotEnd - minRotStart);

            //max range difference
            int diffEnd = Math.Abs(maxRotEnd - maxRotStart);

            // A nonzero spread means the selected fields do not share the same earliest and latest
            // rotation years. The message then warns that the selectable year range is restricted.
            if (diffStart != 0 || diffEnd != 0)
            {
                string msg = "The fields you've selected have various rotation ";

                if (diffStart != 0) msg += "start ";

                if (diffEnd != 0) msg += "and end years. ";

                msg += "The range of years you will be able to select from will be restricted.\r\n\r\nContinue?";

                // When only the end years differ, the text reads "various rotation and end years."
                // Removing " and " turns it into "various rotation end years."
                if (!msg.Contains("start")) msg = msg.Replace(" and ", " ");

                DialogResult result1 = MessageBox.Show(msg, "Copy crop years", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (result1 != DialogResult.OK)
                {
                    ret.NumberOfYears = 0;
                }
            }

            return ret;
        }

        /// <summary>
        /// Assembles the change-application step 3 input. Unlike the change-crop version, it does
        /// not revalidate the saved years or reload step outputs; it reads both spinners as they
        /// stand and uses the stored OutputsChangeAppStep3 for the crop filters. DeleteExisting
        /// mirrors the delete-data radio button.
        /// </summary>
        private TInputsChangeAppStep3 getChangeAppStep3Inputs()
        {
            TInputsChangeAppStep3 ret = new TInputsChangeAppStep3();

            ret.FarmID = FarmID;

            ret.StartYear = (int)numericUpDownChangeStart.Value;
            ret.EndYear = (int)numericUpDownChangeEnd.Value;
            ret.DeleteExisting = radioButtonDeleteData.Checked;

            //list of actual field names
            ArrayList arrayList = new ArrayList();

            arrayList = dualListControlFields.getSelectedList();

            ret.FieldNames.Clear();

            foreach (string s in arrayList)
                ret.FieldNames.Add(s);

            ret.CropIs = OutputsChangeAppStep3.CurrentCrop;
            ret.CropPrior1 = OutputsChangeAppStep3.Prior1Crop;
            ret.CropPrior2 = OutputsChangeAppStep3.Prior2Crop;

            return ret;
        }

        /// <summary>
        /// Maps each rotation entry's crop to its abbreviation through the lookup, keeping the
        /// rotation's order and length. This is the same mapping getAddStep4Inputs performs inline.
        /// </summary>
        private List<string> getCropAbbrev(List<RotationData> rotationDataList)
        {
            List<string> cropAbbrevList = new List<string>();

            foreach (RotationData rd in rotationDataList)
            {
                string ca = SnapPlus.GetLookup.Data.getCropAbbrev(rd.Crop);

                cropAbbrevList.Add(ca);
            }

            return cropAbbrevList;
        }

        #endregion Inputs

        #region Refreshes

        /// <summary>
        /// Brings the saved rotation year settings into line with the farm's crop years. With no
        /// crop years, all three settings become the current crop year. A saved start before the
        /// earliest crop year moves to the later of that year and the current crop year. A saved
        /// start more than one year past the latest crop year moves to the year after it; for
        /// example, a latest year of 2024 and a saved 2027 give 2025. In every other case the
        /// settings are left alone. The change start and end settings are reset only together with
        /// the start year.
        /// </summary>
        private void refreshStartYear()
        {
            int currentYr = SnapPlus.Utility.Parsers.Data.getCropYear();

            Guid farmId = SnapPlus.GetData.Data.getFarmID();

            int minYr, maxYr;

            if (!SnapPlus.GetData.Data.getMinMaxCropYears(farmId, Guid.Empty, out minYr, out maxYr))
            {
                Properties.Settings.Default.RotationStartYear = currentYr;
                Properties.Settings.Default.RotationChangeStartYear = currentYr;
                Properties.Settings.Default.RotationChangeEndYear = currentYr;
            }
            else if (minYr > Properties.Settings.Default.RotationStartYear)
            {
                if (minYr > currentYr) currentYr = minYr;

                Properties.Settings.Default.RotationStartYear = currentYr;
                Properties.Settings.Default.RotationChangeStartYear = currentYr;
                Properties.Settings.Default.RotationChangeEndYear = currentYr;
            }
            else if ((maxYr + 1) < Properties.Settings.Default.RotationStartYear)
            {
                currentYr = maxYr + 1;
                Properties.Settings.Default.RotationStartYear = currentYr;
                Properties.Settings.Default.RotationChangeStartYear = currentYr;
                Properties.Settings.Default.RotationChangeEndYear = currentYr;
            }
        }

        //returns whether it possibly worked
        private bool refreshRotations()
        {
            // Reloads the supported rotations into the combo box and reselects the previous one by
            // name. A list of one item is always selected; an unmatched name falls back to the
            // first item; an empty list clears the box. It then reloads the field lists. The
            // result is true once the rotation list has loaded. A failure inside the inner block
            // shows a message and returns before the field lists are reloaded. Outer failures are
            // logged, and the flag keeps the value it had reached.
            bool flag = false;
            string s2 = ("Rotation Wizard refreshRotations()");

            try
            {
                // The current field choices are saved first because the dual list is rebuilt from
                // selectedFields and unselectedFields at the end of this method.
                SaveFieldSelections();

                if (comboBoxRotations.SelectedItem != null)
                {
                    comboBoxRotations.Text = comboBoxRotations.SelectedItem.ToString();
                }

                // The name is taken before Items.Clear, which would drop the selection and leave
                // nothing to match against afterwards.
                selectedRotation = comboBoxRotations.Text;

                try
                {
                    //Get the rotation names
                    string errorString = null;

                    //only supported rotations
                    List<Rotations> tempList = SnapPlus.GetData.Data.getRotationsList(FarmID, s2, true, out errorString);

                    //Fill the user combo box with rotation names.
                    RotationNamesList.Clear();
                    comboBoxRotations.Items.Clear();

                    foreach (Rotations ro in tempList)
                    {
                        RotationNamesList.Add(ro);
                        comboBoxRotations.Items.Add(ro.Name);
                    }

                    //find the rotation name
                    int selectedRotationNdx = -1;
                    int rotationCount = -1;

                    // If rotation names repeat, the last matching position wins.
                    foreach (Rotations ro in RotationNamesList)
                    {
                        rotationCount++;

                        if (selectedRotation.Equals(ro.Name))
                            selectedRotationNdx = rotationCount;
                    }

                    if (comboBoxRotations.Items.Count == 1)
                    {
                        selectedRotationNdx = 0;
                    }

                    if (selectedRotationNdx >= 0)
                    {
                        comboBoxRotations.Text = comboBoxRotations.Items[selectedRotationNdx].ToString();
                        comboBoxRotations.SelectedItem = comboBoxRotations.Items[selectedRotationNdx];
                        comboBoxRotations.SelectedIndex = selectedRotationNdx;
                    }
                    else if (RotationNamesList.Count > 0)
                    {
                        comboBoxRotations.Text = comboBoxRotations.Items[0].ToString();
                        comboBoxRotations.SelectedItem = comboBoxRotations.Items[0];
                        comboBoxRotations.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBoxRotations.Text = "";
                        comboBoxRotations.SelectedItem = null;
                        comboBoxRotations.SelectedIndex = -1;
                    }

                    flag = true;
                }
                catch
                {
                    TopMostMessageBox.Show(Location, "refreshRotations() - No farm file is open?");
                    return flag;
                }

                // Collection names are loaded only on the first run. Initialized is still false at
                // this point, so both combo refreshes repopulate their boxes and clear
                // selectedFields and unselectedFields before the dual list is loaded. Initialized
                // becomes true only after the dual list is loaded.
                if (!Initialized) refreshCollectionNames(null);

                dualListControlFields.loadLists(selectedFields, unselectedFields);

                dualListControlFields.setSelectedLabel("Selected " + selectedFields.Count);

                dualListControlFields.setUnselectedLabel("Unselected " + unselectedFields.Count);

                Initialized = true;
            }
            catch (Exception exception)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exception.Message, "refreshRotations()", SnapPlus.Logging.Syslog.Log.Error);
            }

            return flag;
        }

        /// <summary>
        /// Rebuilds the subfarm combo box from the farm's subfarm names, with "Show all fields."
        /// inserted at index 0. The existing items count as unchanged only when fields are
        /// selected, the current text (or the first item, if the text is blank) is in the new list,
        /// the item counts match, and every current item appears in the new list. If the wizard is
        /// not initialized or the items differ, the box is refilled and both field lists are
        /// cleared. The method returns the box's selected index, including after a logged
        /// exception.
        /// </summary>
        private int refreshSubFarmItems()
        {
            ComboBox cb = comboBoxSubFarms;

            try
            {
                List<string> copyList = null;

                copyList = verifySubfarmList(SnapPlus.GetData.Data.fillSubfarmOrGroupNamesList(true));

                copyList.Insert(0, "Show all fields.");

                //Find the selected index.
                int ndx = -1;
                string compareItem = "";
                bool areEqual = false;

                compareItem = cb.Text;

                if (string.IsNullOrWhiteSpace(compareItem))
                {
                    if (cb.Items.Count > 0)
                        compareItem = cb.Items[0].ToString();
                }

                //if not same then find selected item index
                ndx = copyList.IndexOf(compareItem);

                //combo and copy item count same?
                areEqual = (selectedFields.Count > 0) && (ndx >= 0) &&
                copyList.Count.Equals(cb.Items.Count);

                if (areEqual)
                {
                    if (ndx < 0)
                        areEqual = false;
                    else
                    {
                        foreach (string s in cb.Items)
                            if (copyList.IndexOf(s) < 0)
                                areEqual = false;
                    }
                }

                //Fill the Combo box.
                if (!Initialized || !areEqual)
                {
                    selectedFields.Clear();
                    unselectedFields.Clear();
                    cb.Items.Clear();

                    foreach (string s in copyList)
                        cb.Items.Add(s);

                    //Set index to first.
                    ndx = 0;
                }

                if (ndx >= 0)
                {
                    // The selection is set from comboBoxSubFarmDataSourceItem, not from ndx. ndx
                    // only decides between selecting and clearing the box.
                    cb.SelectedItem = comboBoxSubFarmDataSourceItem;
                }
                else
                {
                    cb.Text = "";
                    cb.SelectedItem = null;
                    cb.SelectedIndex = -1;
                }
            }
            catch (Exception exc)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exc.Message, "refreshSubFarmItems()", SnapPlus.Logging.Syslog.Log.Error);
            }

            return cb.SelectedIndex;
        }

        /// <summary>
        /// Does the same for groups, after removing one "..." entry and one empty entry from the
        /// name list (List.Remove drops only the first match). compareItem starts empty here, so
        /// the comparison uses the box's first current item, or an empty string when the box has no
        /// items. Unlike the subfarm version, ndx is not reset after a refill. The selection
        /// therefore comes from comboBoxGroupDataSourceItem only when that first item is found in
        /// the new list.
        /// </summary>
        private int refreshGroupItems()
        {
            ComboBox cb = comboBoxGroups;

            try
            {
                List<string> copyList = null;

                copyList = SnapPlus.GetData.Data.fillSubfarmOrGroupNamesList(false);
                copyList.Remove("...");
                copyList.Remove("");
                copyList.Insert(0, "Show all fields.");

                //Find the selected index.
                int ndx = -1;
                string compareItem = "";
                bool areEqual = false;

                if (string.IsNullOrWhiteSpace(compareItem))
                {
                    if (cb.Items.Count > 0)
                        compareItem = cb.Items[0].ToString();
                }

                ndx = copyList.IndexOf(compareItem);

                //combo and copy item count same?
                areEqual = (selectedFields.Count > 0) && (ndx >= 0) &&
                copyList.Count.Equals(cb.Items.Count);

                if (string.IsNullOrWhiteSpace(compareItem))
                {
                    if (cb.Items.Count > 0)
                        compareItem = cb.Items[0].ToString();
                }

                if (areEqual)
                {
                    if (ndx < 0)
                        areEqual = false;
                    else
                    {
                        foreach (string s in cb.Items)
                            if (copyList.IndexOf(s) < 0)
                                areEqual = false;
                    }
                }

                //Fill the Combo box.
                if (!Initialized || !areEqual)
                {
                    selectedFields.Clear();
                    unselectedFields.Clear();
                    cb.Items.Clear();

                    foreach (string s in copyList)
                        cb.Items.Add(s);
                }

                if (ndx >= 0)
                {
                    cb.SelectedItem = comboBoxGroupDataSourceItem;
                }
                else
                {
                    cb.Text = "";
                    cb.SelectedItem = null;
                    cb.SelectedIndex = -1;
                }
            }
            catch (Exception exc)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exc.Message, "refreshGroupItems()", SnapPlus.Logging.Syslog.Log.Error);
            }

            //return the selected index
            return cb.SelectedIndex;
        }

        /// <summary>
        /// Updates the subfarm and group labels. When sender is null, it also rebuilds both combo
        /// boxes, groups first and then subfarms. It returns true only if both end with a
        /// selection; for example, indexes 0 and 2 give true, while a group index of -1 gives
        /// false. With a non-null sender, only the labels change and the result is false.
        /// DisableSubFarmEvents stays true for the whole call and is cleared even after a logged
        /// exception.
        /// </summary>
        private bool refreshCollectionNames(object sender)
        {
            int ndx = -1;

            DisableSubFarmEvents = true;

            try
            {
                labelUseSubFarms.Visible = UsingSubFarm;
                labelUseGroups.Visible = !UsingSubFarm;

                //Check if this is part of a event.
                if (sender == null)
                {
                    //refresh grping item
                    int grpNdx = refreshGroupItems();

                    //refresh subfarm item
                    int subNdx = refreshSubFarmItems();

                    if (grpNdx >= 0 && subNdx >= 0)
                        ndx = (grpNdx + subNdx);
                }
            }
            catch (Exception exc)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exc.Message, "refreshCollectionNames()", SnapPlus.Logging.Syslog.Log.Error);
            }

            DisableSubFarmEvents = false;
            return ndx >= 0;
        }

        /// <summary>
        /// Called when the Field List Combo changes
        /// </summary>
        private void refreshFieldNames()
        {
            // DisableFieldNames blocks re-entry while the lists are rebuilt. Setting SelectedItem,
            // SelectedIndex or Text below can raise combo box events that would call this method
            // again.
            if (DisableFieldNames)
                return;

            DisableFieldNames = true;

            try
            {
                List<string> copyList = new List<string>();

                //Collection combobox
                ComboBox cb = null;

                if (UsingSubFarm)
                    cb = comboBoxSubFarms;
                else
                    cb = comboBoxGroups;

                // A pending theCollectionName is applied to the active box once and then cleared,
                // so later calls use whatever the box shows.
                if (!string.IsNullOrWhiteSpace(theCollectionName))
                {
                    int ndx = cb.Items.IndexOf(theCollectionName);

                    if (ndx < 0)
                        cb.SelectedItem = cb.Items[0];
                    else
                        cb.SelectedItem = cb.Items[ndx];

                    cb.SelectedIndex = ndx;
                    cb.Text = theCollectionName;
                    theCollectionName = "";
                }

                string a = cb.Text;

                // With a multi-selection, the field names of every listed subfarm or group are
                // concatenated. Otherwise only the collection named in the box's text is used.
                if (UsingSubFarm)
                {
                    if (MultiSelectList.Count > 0)
                    {
                        copyList.Clear();

                        //put all field names together
                        foreach (string s in MultiSelectList)
                        {
                            List<string> list = SnapPlus.GetData.Data.getFieldNamesInSubFarm(FarmID, s);

                            foreach (string f in SnapPlus.GetData.Data.getFieldNamesInSubFarm(FarmID, s))
                                copyList.Add(f);
                        }
                    }
                    else
                        copyList = SnapPlus.GetData.Data.getFieldNamesInSubFarm(FarmID, a);
                }
                else
                {
                    if (MultiSelectList.Count > 0)
                    {
                        copyList.Clear();

                        //put all field names together
                        foreach (string s in MultiSelectList)
                        {
                            foreach (string f in SnapPlus.GetData.Data.getFieldNamesInGroup(FarmID, s))
                                copyList.Add(f);
                        }
                    }
                    else
                        copyList = SnapPlus.GetData.Data.getFieldNamesInGroup(FarmID, a);
                }

                //unselected = all
                unselectedFields.Clear();

                // Fields already selected stay selected across collection changes. Every other
                // gathered name becomes unselected, so the unselected side always reflects the
                // current collection.
                foreach (string s in copyList)
                {
                    //but don't add ones already selected
                    if (selectedFields.IndexOf(s) < 0)
                        unselectedFields.Add(s);
                }

                dualListControlFields.loadLists(selectedFields, unselectedFields);

                dualListControlFields.setSelectedLabel("Selected " + selectedFields.Count);
                dualListControlFields.setUnselectedLabel("Unselected " + unselectedFields.Count);
                dualListControlFields.Refresh();
            }
            catch (Exception exc)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exc.Message, "refreshFieldNames()", SnapPlus.Logging.Syslog.Log.Error);
            }

            DisableFieldNames = false;
        }

        #endregion Refreshes

        /// <summary>
        /// Makes the dual list control the source of the field lists before anything reads
        /// selectedFields. Both lists are cleared and then replaced with what the control holds
        /// now.
        /// </summary>
        private void SaveFieldSelections()
        {
            //unselected items are lost
            selectedFields.Clear();
            selectedFields = dualListControlFields.getSelectedList();
            unselectedFields.Clear();
            unselectedFields = dualListControlFields.getUnselectedList();
        }

        #region Finish It

        /// <summary>
        /// Runs the finishing routine for the current sequence and reports the outcome. Only
        /// AddData respects the overwrite radio button; every other sequence passes deleteData as
        /// true. Data is saved in finally, so it is saved even when a routine throws. Each selected
        /// field that resolves in the current farm then gets its plan's RotCode and TillageCode
        /// recomputed, followed by a second save. The method returns DialogResult.OK on every path.
        /// </summary>
        private DialogResult finishIt()
        {
            bool flag = true;
            //ovveride selection if data exists in add data
            bool deleteData = radioButtonOverwrite.Checked;
            DialogResult dResult = DialogResult.OK;

            SaveFieldSelections();

            rotationChanges = new RotationWizardAppliedEventArgs();

            rotationChanges.CropRotationYearArgs = new List<CropRotationYearChangedEventArgs>();
            rotationChanges.CropRotationInfoArgs = new List<CropRotationInfoChangedEventArgs>();

            Cursor.Current = Cursors.WaitCursor;

            //cleared in each finish() call
            string resuString = "";

            try
            {
                if (!SeqName.Equals(TSeq.AddData))
                    deleteData = true;

                // ChangeData branches on the radio buttons: changing cropping runs
                // finishChangeCrop, and anything else runs finishChangeApp. A SeqName matching
                // none of these cases leaves flag true and resuString empty.
                if (SeqName.Equals(TSeq.AddData))
                {
                    flag = finishAdd(deleteData, out resuString);
                }
                else if (SeqName.Equals(TSeq.ChangeData))
                {
                    if (radioButtonChangeCropping.Checked) //changed crop
                        flag = finishChangeCrop(deleteData, out resuString);
                    else //changed apps
                        flag = finishChangeApp(deleteData, out resuString);
                }
                else if (SeqName.Equals(TSeq.CopyCropping))
                {
                    flag = finishCopyCrop(out resuString);
                }
                else if (SeqName.Equals(TSeq.DeleteData))
                {
                    flag = finishDelete(deleteData, out resuString);
                }
                else if (SeqName.Equals(TSeq.EditData))
                {
                    flag = finishEdit(deleteData, out resuString);
                }
                else if (SeqName.Equals(TSeq.EditMRTN))
                {
                    flag = finishMRTN(deleteData, out resuString);
                }
            }
            catch (Exception exc)
            {
                flag = false;
                // Any partial result text is kept inside the logged message, so what had run
                // before the failure stays visible.
                resuString = "Problem running Rotation Wizard: " + resuString + "\r\n\r\n" + exc.Message;
                SnapPlus.Logging.Syslog.Log.WriteEntry(resuString, "Rotation Wizard finishIt(1)", SnapPlus.Logging.Syslog.Log.Error);
            }
            finally
            {
                SnapPlus.DataAccess.Data.Save(false);
            }

            // The outcome is copied here because flag is overwritten to true once the
            // post-processing succeeds. The results check below needs the routine's own outcome.
            bool taskSucceeded = flag;

            try
            {
                //get rotation listing in fieldplans

                Guid FarmID = SnapPlus.GetData.Data.getCurrentFarmID();

                // FarmID here is a local that shadows the field of the same name, so lookups use
                // the farm that is current now.
                foreach (string fd in selectedFields)
                {
                    Fields f = SnapPlus.GetData.Data.getFieldByName(FarmID, fd);

                    if (!f.ID.Equals(Guid.Empty))
                    {
                        FieldPlans fp = SnapPlus.GetData.Data.getFieldPlans(f.farmID, f.ID);

                        fp.RotCode = SnapPlus.GetData.Data.getRotationCropAbbrev(f.farmID, f.ID);
                        fp.TillageCode = SnapPlus.GetData.Data.getRotationTillageAbbrev(f.farmID, f.ID);
                    }
                }

                flag = true;

                SnapPlus.DataAccess.Data.Save(false);

                Cursor.Current = Cursors.Default;

                //always ok
                dResult = DialogResult.OK;

                //check what should have been done - must have nonempty string
                if (resuString.Length > 0)
                {
                    // The condition reduces to: the task failed, or "show results" is checked, or
                    // the text contains "Failure". A quiet success with the box unchecked
                    // therefore shows nothing.
                    if (!(taskSucceeded && !checkBoxShowResults.Checked) || resuString.Contains("Failure"))
                    {
                        if (!resuString.Contains("Failure"))
                            resuString += "\r\n\r\nAll changed fields will be updated when you close this window.";

                        TopMostMessageBox.Show(this.Location, resuString, "Rotation Wizard Results");
                    }
                }
            }
            catch (Exception exc)
            {
                flag = false;
                resuString = "Problem after running Rotation Wizard: \r\n\r\n" + exc.Message;
                SnapPlus.Logging.Syslog.Log.WriteEntry(resuString, "Rotation Wizard finishIt(2)", SnapPlus.Logging.Syslog.Log.Error);
            }

            return dResult;
        }

        //update main so it updates all open tabs
        private void UpdateFieldNamesUpdated()
        {
            // Adds each selected field name to FieldNamesUpdated. AddToFieldNames skips blank
            // names and names already present.
            foreach (string fd in selectedFields)
            {
                //all selected fields (actual fields in farm)
                AddToFieldNames(fd);
            }
        }

        //perform a unique add of field name to list
        private void AddToFieldNames(string ss)
        {
            if (string.IsNullOrWhiteSpace(ss)) return;

            //if not found in list then add
            if (FieldNamesUpdated.IndexOf(ss) < 0)
                FieldNamesUpdated.Add(ss);
        }

        #endregion Finish It

        /// <summary>
        /// Converts a position within a rotation to a calendar year. The offset from the rotation's
        /// start position wraps once by the rotation length. Example: startYear 2020,
        /// rotationNumber 1, length 4, start position 3 and position 2 give an offset of -1, which
        /// wraps to 3, so the year is 2020 + 4 + 3 = 2027. A single wrap suffices only while both
        /// positions lie within one rotation length.
        /// </summary>
        private int getRotationCropYear(int startYear, int rotationNumber, int rotationLength, int startYearInRotation, int yearInRotation)
        {
            int yearsDiff = yearInRotation - startYearInRotation;

            if (yearsDiff < 0)
                yearsDiff = rotationLength + yearsDiff;

            int cropYear = startYear + rotationNumber * rotationLength + yearsDiff;

            return cropYear;
        }

        /// <summary>
        /// Fills one crop year before the rotation with dataList[priorRotIndex]. It returns 0 and
        /// changes nothing when cy already has a real crop; otherwise it returns 1. When cy is
        /// null, a new record for the field and year is created, assigned back through the ref
        /// parameter, and flagged with addedCropYear. Crop, yield goal and tillage are copied and
        /// the year is made active. A change entry with manure and nutrient flags set is always
        /// appended to rotationChanges for the filled year.
        /// </summary>
        private int AddGapYearInRotation(SnapPlus.DejaDAL.Fields theField, SnapPlus.DejaDAL.FieldPlans thePlan, int cropYear, int priorRotIndex, List<SnapPlus.DejaDAL.RotationData> dataList, ref SnapPlus.DejaDAL.CropYears cy, out bool addedCropYear)
        {
            int ret = 0;

            addedCropYear = false;

            //check if it has a crop, return if so
            if (cy != null && !SnapPlus.Utility.Parsers.Data.isEmptyOrNone(cy.CropName))
                return ret;

            //must be at least number of crops worth of prior years
            ret = 1;

            //does this cropyear exist, but just not active (crop name empty or none)
            if (cy == null)
            {
                addedCropYear = true;

                cy = new SnapPlus.DejaDAL.CropYears();
                cy.farmID = theField.farmID;
                cy.fieldID = theField.ID;
                cy.CropYear = cropYear;
            }

            //set all needed crop year fields to their rotation data
            SnapPlus.DejaDAL.RotationData rd = dataList[priorRotIndex];

            cy.CropName = rd.Crop;
            cy.YieldGoal = rd.YieldGoal;
            cy.Tillage = rd.Tillage;
            cy.IsActive = true;
            SnapPlus.UpdateData.Data.getPriceRatio(cy);

            //is it a prior-planned crop, try to find soil tests
            if (cy.soilTestID.Equals(Guid.Empty) || cy.soilTestDate.Contains("1980"))
            {
                //try to use the associated (active) crop year soil data
                SnapPlus.DejaDAL.CropYears ccy = SnapPlus.DataAccess.Data.CropYearsList.Find(yy => yy.fieldID.Equals(theField.ID) &&
                yy.CropYear.Equals(thePlan.StartYear));

                //if not found then use regular soil data
                if (ccy == null)
                {
                    //get a soiltest reference
                    SnapPlus.DejaDAL.SoilTests st = SnapPlus.DataAccess.Data.SoilTestsList.Find(s => s.fieldID.Equals(theField.ID));

                    if (st != null)
                    {
                        cy.soilTestDate = st.TestDate;
                        cy.soilTestID = st.ID;
                    }
                }
                else
                {
                    cy.soilTestDate = ccy.soilTestDate;
                    cy.soilTestID = ccy.soilTestID;
                }
            }

            //need to add to list because later others in rotation may be found to exist.
            if (addedCropYear)
                SnapPlus.UpdateData.Data.AddToList(cy, true);

            SnapPlusV2.Events.CropRotationYearChangedEventArgs cr = new CropRotationYearChangedEventArgs(cy.fieldID, cy.CropYear);
            cr.ManureApp = true;
            cr.NutrientApp = true;
            cr.CropName = cy.CropName;
            cr.YieldGoal = cy.YieldGoal;
            cr.Tillage = cy.Tillage;

            rotationChanges.CropRotationYearArgs.Add(cr);

            return ret;
        }

        /// <summary>
        /// Fills empty crop years before startRot with the crops the rotation would have had,
        /// walking backward from the rotation's position. Only years from the field's earliest
        /// existing crop year before startRot up to startRot - 1 are considered, and the return
        /// value counts the years filled. Example: 3 crops, yearInRot 1, startRot 2024 and earliest
        /// year 2021 give yearsBack 2 and cropDefndx 3. ccc starts at -1, normalized to 2, and the
        /// loop assigns indexes 0, 1 and 2 to 2021, 2022 and 2023.
        /// </summary>
        private int AddPriorYearsForRotation(SnapPlus.DejaDAL.Fields theField, SnapPlus.DejaDAL.FieldPlans thePlan, int startRot, int endRot, int yearInRot, List<SnapPlus.DejaDAL.RotationData> dataList, out bool addedCropYear)
        {
            int ret = 0;
            addedCropYear = false;

            // The list is taken once, before the loop. Records added while filling are not seen
            // here, but each year is visited only once in any case.
            List<SnapPlus.DejaDAL.CropYears> priorCyList = SnapPlus.DataAccess.Data.CropYearsList.ToList().FindAll(yy => yy.fieldID.Equals(theField.ID) &&
            yy.CropYear < startRot).OrderBy(o => o.CropYear).ToList();

            int rcount = priorCyList.Count;

            //if none exist (based on startYear) then return
            if (rcount.Equals(0))
                return ret;

            //the first crop year of any list
            int minCropYear = priorCyList[0].CropYear;

            //max (prior) year goes before the rotation plan
            int maxCropYear = (startRot - 1);

            //number of years in the rotation 'dataList.Count'
            int dataCount = dataList.Count;

            //year in rotation index 
            int yirIndex = yearInRot - 1;

            //loop back years to rotation start
            int yearsBack = yirIndex + dataCount - 1;

            // yearsBack is the 0-based rotation position of startRot - 1. For example, position 0
            // in a 3-crop rotation gives 2.
            yearsBack %= dataCount;

            //crop start plan year index in rotation
            int cropDefndx = startRot - minCropYear;

            // ccc is the position one step before minCropYear, because the loop increments it
            // before each use.
            int ccc = yearsBack - cropDefndx;

            // One addition of dataCount is not enough when cropDefndx exceeds yearsBack by more
            // than a rotation length, so it is added again until ccc is no longer negative.
            if (ccc < 0)
            {
                ccc += dataCount;

                while (ccc < 0)
                    ccc += dataCount;
            }

            for (int y = minCropYear; y <= maxCropYear; y++)
            {
                //index into rotation BACK
                ccc++;
                ccc %= dataCount;

                // A year with no record at all yields null. AddGapYearInRotation then creates a
                // new record for it.
                SnapPlus.DejaDAL.CropYears cy = priorCyList.Find(yy => yy.CropYear.Equals(y));

                //only add if needed
                if (cy == null || SnapPlus.Utility.Parsers.Data.isEmptyOrNone(cy.CropName))
                {
                    // Only years with no crop year record, or with an empty or "none" crop, are
                    // filled. addedCropYear tells whether any year was added.
                    ret += AddGapYearInRotation(theField, thePlan, y, ccc, dataList, ref cy, out bool addedThisYear);
                    // Accumulates with OR, so addedCropYear ends true when at least one year
                    // needed a new record.
                    addedCropYear |= addedThisYear;
                }
            }

            return ret;
        }
    }
}
