/*
 * Finishes three wizard operations on the farm's selected fields: deleting a range of crop years,
 * editing rotation settings, and editing MRTN price settings. Each finish method reads its inputs
 * from the wizard controls or step results and walks selectedFields. It writes changes through the
 * GetData, UpdateData and RemoveData helpers, records change events in rotationChanges and field
 * names through AddToFieldNames, saves, and returns a summary in msg. Deletion runs in this order:
 * per-field range filtering and event recording, one cascade delete over the collected fields,
 * orphan cleanup, re-seeding fields left without crop years, field-plan adjustment and repair, and
 * finally database compaction.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.Abstract;
using SnapPlus.DataClasses.DatabaseMaint;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlusV2.Events;
using SnapPlus.Logging;
using Utility = SnapPlus.Utility;
using CheckData = SnapPlus.CheckData;

#endregion

namespace SnapPlusV2.CropRotations {
    /// <summary>
    /// This is a UI class for editing the crop rotation information for multiple fields in a Farm.
    /// </summary>
    public partial class RotationWizardDlg : Form {
        #region Finish Delete Crop Years

        /// <summary>
        /// Called to Finish the Delete Crop Years
        /// This should never be called with OverWrite == false.
        /// </summary>
        /// <param name="overWrite"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool finishDelete(bool overWrite, out string msg) {
            // The method has a single exit that returns true, so the outcome reaches the caller
            // only through msg.
            msg = "finishDelete ";
            string badFields = "";
            int minY = 0;
            int maxY = int.MaxValue;
            int deleteStart = Convert.ToInt32(numericUpDownDeleteStart.Value);
            // One RepairDatabase instance serves both the per-field crop-year validation in the
            // loop and the field-plan repair after the cascade delete.
            RepairDatabase repair = new RepairDatabase();

            // Cleared so that the list only holds fields touched by this run; the Fields-tab check
            // at the end may append one more.
            DeleteCropYearsList.Clear();

            labelStatus.Text = "";
            Syslog.Log.WriteEntry("Deleting crop years for " + selectedFields.Count.ToString() + " fields.",
                                  "finishDelete()", Syslog.Log.Info);

            int rowsDeleted = 0;
            List<Fields> fields = new List<Fields>();
            List<Fields> fieldsToReset = new List<Fields>();
            //minY and maxY are cropYear ranges.
            minY = Convert.ToInt32(numericUpDownDeleteStart.Value);
            maxY = int.MaxValue;
            // The range is either 0..start (delete to beginning) or start..2099. The values 0 and
            // 2099 also act as open-end markers that are tested below. For example, start 2015
            // with "to beginning" checked gives 0..2015.
            if (radioButtonDeleteToBeginning.Checked) {
                minY = 0;
                maxY = (int) (numericUpDownDeleteStart.Value);
            } else {
                maxY = 2099;
            }
            // These are reset on every field and end up holding the range passed to the cascade
            // delete after the loop; they equal minY/maxY unless an open end is replaced.
            int localDeleteStart = minY;
            int localDeleteEnd = maxY;
            int firstYear = 0, lastYear = 0;
            // Used only after the loop to decide the rotationFirstYear flag for the cascade
            // delete.
            int currentCropYear = Utility.Parsers.Data.getCropYear();
            foreach (string ID in selectedFields) {
                
                // Fields that can't be found or have an empty ID are skipped before being added to
                // fields, so the cascade delete and orphan repair never see them.
                var currentField = GetData.Data.getFieldByName(FarmID, ID);
                if (currentField == null || currentField.ID.Equals(Guid.Empty)) {
                    continue;
                }
                fields.Add(currentField);
                AddToFieldNames(currentField.Name);
                
                firstYear = 0;
                lastYear = 0;
                // A field for which no min/max crop years can be read stays in fields and in the
                // field names, but gets no per-field deletion or validation.
                if (!GetData.Data.getMinMaxCropYears(FarmID, currentField.ID, out firstYear, out lastYear)) {
                    continue;
                }
                

                // These two tests skip fields with no overlap. For example, range 2015..2099
                // against field years 2008..2012 gives lastYear < minY, so the field is skipped.
                if (lastYear < minY) {
                    continue;
                }

                if (firstYear > maxY) {
                    continue;
                }

                var fp = GetData.Data.getFieldPlans(currentField.farmID, currentField.ID);
                // The plan window runs from two years before the rotation start to the last
                // rotation year. For example, StartYear 2018 with RotationLength 4 gives
                // 2016..2021.
                int fpMinYr = fp.StartYear - 2;
                int fpMaxYr = fp.StartYear + fp.RotationLength - 1;


                localDeleteStart = minY;
                localDeleteEnd = maxY;
                // Open ends are narrowed to this field's own crop years. For example, "delete to
                // end" from 2020 on a field with years 2010..2024 gives 2020..2024.
                if (minY.Equals(0))
                    localDeleteStart = firstYear;
                if (maxY.Equals(2099))
                    localDeleteEnd = lastYear;

                // Deletion proceeds only when the range touches the plan window: either endpoint
                // lies inside it, as SnapMath.isBetween judges, or the range covers the whole
                // window.
                bool ok = SnapMath.isBetween(localDeleteStart, fpMinYr, fpMaxYr) ||
                          SnapMath.isBetween(localDeleteEnd, fpMinYr, fpMaxYr) ||
                          (localDeleteStart <= fpMinYr && localDeleteEnd >= fpMaxYr);
                if (ok) {
                    //The CropYears will be removed from the database automatically again below.
                    RemoveData.Data.DeleteCropYears(currentField.farmID, currentField.ID, minY, maxY);
                    
                    // Fields collected here are the ones whose crop years were removed in this
                    // per-field pass.
                    DeleteCropYearsList.Add(currentField);
                    
                    //these dislocate the existing data, so keep them to a minimum.
                    int newStart = 0;
                    // If the first year reported after verification falls outside the deleted
                    // range, it is also recorded as a deleted-year event.
                    UpdateData.Data.VerifyCropYears(currentField.farmID, currentField.ID, 0, out newStart);
                    if (newStart > 0 && (newStart < minY || newStart > maxY)) {
                        CropRotationYearChangedEventArgs arg = new CropRotationYearChangedEventArgs(currentField.ID, newStart);
                        rotationChanges.CropRotationYearArgs.Add(arg);
                        arg.Deleted = true;
                    }

                    // One Deleted event is recorded per year in the narrowed range, so 2020..2024
                    // adds five events.
                    for (int appRow = localDeleteStart; appRow <= localDeleteEnd; appRow++) {
                        CropRotationYearChangedEventArgs arg = new CropRotationYearChangedEventArgs(currentField.ID, appRow);
                        rotationChanges.CropRotationYearArgs.Add(arg);
                        arg.Deleted = true;
                    }
                }

                // This runs for every field that passed the overlap checks, whether or not it was
                // deleted above. A positive count marks the field for re-seeding after the cascade
                // delete and adds a line to the message.
                if (repair.ValidateCropYears(currentField, true) > 0) {
                    //repair is supposed to fix the crop years.
                    badFields += "\r\n" + currentField.Name + ": At least one crop year must remain; all associated data has been cleared. ";
                    fieldsToReset.Add(currentField);
                }
            }
            firstYear = 0;
            lastYear = 0;
            // Called with an empty field ID; the years it returns replace only the open ends of
            // the range used for the cascade delete.
            GetData.Data.getMinMaxCropYears(FarmID, Guid.Empty, out firstYear, out lastYear);
            if (minY.Equals(0))
                localDeleteStart = firstYear;
            if (maxY.Equals(2099))
                localDeleteEnd = lastYear;

            // True only when deletion starts after the current crop year. "Delete to beginning"
            // sets minY to 0, so it is always false there. For example, current 2024 with start
            // 2026 gives true.
            bool rotationFirstYear = minY > currentCropYear;
            rowsDeleted = RemoveData.Data.DeleteCropYearsCascade(fields, localDeleteStart, localDeleteEnd, rotationFirstYear);




            labelStatus.Text = "";
            // Saves the cascade delete before orphan cleanup and re-seeding read the data again.
            DataAccess.Data.Save(false);

            Syslog.Log.WriteEntry("Deleting crop years complete.", "finishDelete(" + rowsDeleted.ToString() + ")",
                                  Syslog.Log.Info);

            //Clear out all Application records without crop years.
            int orphanRows = 0;
            foreach (var f in fields) {
                // Runs over every collected field, including those skipped for range or missing
                // crop years, and totals the orphan rows for the message.
                orphanRows += UpdateData.Data.RepairApplicationsOrphans(f);
            }

            //The ones that have no crops will need crop years added back in.
            foreach (var f in fieldsToReset) {
                // Each field left without crop years gets one crop year at the current crop year,
                // with a one-year rotation starting there. This keeps the "at least one crop year
                // must remain" promise in the message.
                int dy = Utility.Parsers.Data.getCropYear(); //Appropriate.
                var fp = GetData.Data.getFieldPlans(f.farmID, f.ID);
                fp.StartYear = dy;
                fp.RotationLength = 1;

                var key = new CropYears();
                key.farmID = f.farmID;
                key.fieldID = f.ID;
                key.CropYear = dy;

                UpdateData.Data.AddToList(key, false);
            }
            // Only CropYears records are saved here; the plan edits made in the loop above are
            // saved later by the general Save.
            DataAccess.Data.Save(typeof(CropYears), false);

            // Pulls each plan's start and length back inside its surviving crop years; FieldPlans
            // are saved only when at least one plan changed.
            if (AdjustFieldPlanRotationStartAndLength(fields) > 0) {
                DataAccess.Data.Save(typeof(FieldPlans), false);
            }

            List<Guid> fieldPlansIDs = new List<Guid>();
            repair.RepairFieldPlans("RW::finishDelete()", ref fieldPlansIDs);

            // A final full save after the field-plan repair, so that the repair's edits are
            // written before compaction.
            DataAccess.Data.Save(false);

            msg += " - Rotation data updated. ";
            msg += "\r\n\t";

            // The wording switches to singular only for exactly one row.
            if (rowsDeleted == 1) msg += rowsDeleted.ToString() + " record deleted. ";
            else msg += rowsDeleted.ToString() + " records deleted. ";

            if (orphanRows > 0) {
                msg += "\r\n\t";
                if (orphanRows > 1) msg += orphanRows.ToString() + " orphan application records deleted. ";
                else msg += orphanRows.ToString() + " orphan application record deleted. ";
            }

            if (!string.IsNullOrWhiteSpace(badFields)) msg += badFields;
            msg += "\r\n\t";
            //Did this single MDB conversion.
            DatabaseMaint.Utility.Data.setConnection();
            DatabaseMaint.Utility.Data.CompactDB();

            // If the field shown in the Fields tab was among those processed, the change set is
            // flagged as a delete. The field is added to both lists unless an entry with the same
            // ID is already present.
            if (Tabs.FieldsTab.Data.CurrentField != null) {
                if (fields.Find(f => f.ID.Equals(Tabs.FieldsTab.Data.CurrentField.ID)) != null) {
                    this.rotationChanges.isDelete = true;
                    if (rotationChanges.FieldsList.Find(f => f.ID.Equals(Tabs.FieldsTab.Data.CurrentField.ID)) == null)
                        rotationChanges.FieldsList.Add(Tabs.FieldsTab.Data.CurrentField);
                    if (DeleteCropYearsList.Find(f => f.ID.Equals(Tabs.FieldsTab.Data.CurrentField.ID)) == null)
                        DeleteCropYearsList.Add(Tabs.FieldsTab.Data.CurrentField);
                }

            }

            return true;
        }
        #endregion Finish Delete Crop Years

        #region Finish Edit Crop Rotation Settings
        /// <summary>
        /// Called to Finish the Edit Crop Rotation Settings
        /// </summary>
        /// <param name="overWrite"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool finishEdit(bool overWrite, out string msg) {
            // Collects start-year warnings per field; they are shown in one list dialog after the
            // save instead of stopping the loop.
            var warningsList = new List<string>();
            msg = "Rotation Wizard Edit Rotation Settings";

            TOutputsEditRotationSettingsStep3 gInfo = editRotationSettingsStep3.GetResults();
            int cnt = 0;
            // Negative filter-strip and contour values, a length of zero or less, and a start year
            // before 1981 each mean "leave unchanged". Any one real value triggers the per-field
            // update. For example, -1, -1, 0, 0 means no changes.
            bool okToSave = (gInfo.FilterStrips >= 0 || gInfo.Contouring >= 0 || gInfo.LengthInYears > 0 ||
                            gInfo.StartYear >= 1981);
            if (!okToSave) {
                msg += " - No changes were selected.  ";
                msg += "\r\n\t";
                return true;
            } else {
                foreach (string fieldName in selectedFields) {
                    var f = GetData.Data.getFieldByName(FarmID, fieldName);
                    var fp = GetData.Data.getFieldPlans(f.farmID, f.ID);
                    // A plan with an empty ID is treated as new: it gets a fresh ID, is linked to
                    // its farm and field, and is queued for insertion.
                    if (fp.ID.Equals(Guid.Empty)) {
                        fp.ID = Guid.NewGuid();
                        fp.farmID = f.farmID;
                        fp.fieldID = f.ID;
                        UpdateData.Data.AddToList(fp, false);
                    }
                    // Only properties that actually change are set on the event, and the event is
                    // published only when isChanged is true.
                    var arg = new CropRotationInfoChangedEventArgs(f.ID);
                    bool isChanged = false;
                    // Marks a start-year or length request; it drives the P-balance length
                    // recompute and the rotation-length repair below.
                    bool sRLChanged = false;

                    if (gInfo.FilterStrips >= 0) {

                        if (!fp.FilterStrip.Equals(gInfo.FilterStrips)) {
                            isChanged = true;
                            fp.FilterStrip = gInfo.FilterStrips;
                            arg.FilterStrip = gInfo.FilterStrips;
                        }
                    }
                    if (gInfo.Contouring >= 0) {

                        if (!fp.Contour.Equals(gInfo.Contouring)) {
                            isChanged = true;
                            fp.Contour = gInfo.Contouring;
                            arg.Contour = gInfo.Contouring;
                        }

                    }
                    int minY, maxY;
                    // The field's existing crop-year bounds validate the requested start year and
                    // cap the rotation length.
                    GetData.Data.getMinMaxCropYears(fp.farmID, fp.fieldID, out minY, out maxY);
                    // A start year outside the field's crop years only adds a warning and leaves
                    // the plan's start alone. A valid new start also moves the P-balance start to
                    // match.
                    if (gInfo.StartYear >= 1981) {
                        if (gInfo.StartYear > maxY || gInfo.StartYear < minY)
                            warningsList.Add(f.Name + " - Start year " + gInfo.StartYear +
                                             " is out of bounds.");
                        else if (!fp.StartYear.Equals(gInfo.StartYear)) {
                            sRLChanged = true;
                            isChanged = true;
                            fp.StartYear = gInfo.StartYear;
                            arg.StartYear = gInfo.StartYear;
                            fp.PBalStartYear = fp.StartYear;
                            arg.PBalStartYear = fp.StartYear;
                            if (gInfo.LengthInYears <= 0) //Then we should detect if the length goes past the end.
                            {
                                // If no new length was requested, the end is clipped to the last
                                // crop year. For example, years 2015..2024 with a new start of
                                // 2022 and length 5 give end 2026, so the length becomes 3.
                                int eyr = fp.StartYear + fp.RotationLength - 1;
                                if (eyr > maxY) {
                                    fp.RotationLength = maxY - fp.StartYear + 1; //adjust.
                                    arg.RotationLength = fp.RotationLength;
                                }
                            }
                        }
                    }
                    if (gInfo.LengthInYears > 0) {
                        // Set even when the length is unchanged, so the P-balance length and the
                        // repair below still run.
                        sRLChanged = true;
                        if (!fp.RotationLength.Equals(gInfo.LengthInYears)) {
                            isChanged = true;
                            fp.RotationLength = gInfo.LengthInYears;
                            arg.RotationLength = gInfo.LengthInYears;
                        }
                    }
                    if (sRLChanged) {
                        // The P-balance length is the rotation length capped at four: 6 becomes 4,
                        // and 2 stays 2.
                        int newPbal = Math.Min(fp.RotationLength, 4);
                        fp.PBalRotationLength = newPbal;
                        arg.PBalRotationLength = fp.PBalRotationLength;
                    }

                    if (isChanged) {
                        //Add this one change to the event
                        rotationChanges.CropRotationInfoArgs.Add(arg);
                        AddToFieldNames(f.Name);
                    }

                    if (sRLChanged) {
                        //Are any crop years out of bounds?
                        RepairDatabase repair = new RepairDatabase();
                        // The repair reports whether crop years outside the new rotation were
                        // corrected; if so, the field is added to the changed fields.
                        if (repair.RepairRotationLength(f, fp)) AddToChangedFields(f);
                    }
                    // Counts every selected field visited, changed or not, so the message reports
                    // the whole selection.
                    ++cnt;
                } //end foreach
                DataAccess.Data.Save(false);

                msg += " - Rotation data updated. ";
                msg += "\r\n\t";
                if (cnt == 1) msg += cnt.ToString() + " field record was modified. ";
                else msg += cnt.ToString() + " field records were modified. ";
                msg += "\r\n\t";

                if (warningsList.Count > 0) {
                    //Show the warnings like done in import.
                    Dialogs.DialogShowList ds = new Dialogs.DialogShowList();
                    ds.Init("Rotation Wizard Edit Rotation Settings", warningsList);
                    ds.ShowDialog(this);
                    ds.Dispose();
                }
            }
            return true;
        }
        #endregion

        #region Finish Edit MRTN
        /// <summary>
        /// See Edit Rotation Settings for comments
        /// </summary>
        /// <param name="overWrite"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool finishMRTN(bool overWrite, out string msg) {
            msg = "Rotation Wizard Edit MRTN settings";

            TOutputsEditMRTNSettingsStep3 gInfo = editMRTNSettingsStep3.GetResults();
            int cnt = 0;
            // Nothing is saved only when all four values are unset: negative prices, a ratio of
            // zero or less, and a negative range point. These thresholds match the tests below, so
            // at least one value is written for each crop year that is counted.
            bool okToSave = !(gInfo.CropPrice < 0 && gInfo.NPrice < 0 && gInfo.PriceRatio <= 0 && gInfo.RangePoint < 0);
            if (!okToSave) {
                msg += " - No changes were selected.";
                msg += "\r\n\t";
                return true;
            } else {
                foreach (string fieldName in selectedFields) {
                    var fld = GetData.Data.getFieldByName(FarmID, fieldName);
                    // Only crop years between the requested start and end years are considered.
                    var cropYears = GetData.Data.getCropYears(fld.farmID, fld.ID, gInfo.StartYear, gInfo.EndYear);
                    foreach (var cy in cropYears) {
                        // The event is recorded before the crop check, so skipped years still add
                        // an event with NutRec left unset.
                        var arg = new CropRotationYearChangedEventArgs(cy.fieldID, cy.CropYear);
                        rotationChanges.CropRotationYearArgs.Add(arg);
                        bool hasCorn = CheckData.Data.HasCornMRTN(cy);
                        bool hasWheat = CheckData.Data.HasWheatMRTN(cy);
                        // IsCorn selects corn MRTN data; otherwise wheat is required. Years
                        // without the matching crop are left untouched and not counted.
                        if (gInfo.IsCorn && !hasCorn) {
                            continue;
                        }

                        if (!gInfo.IsCorn && !hasWheat) {
                            continue;
                        }

                        if (gInfo.CropPrice >= 0) {
                            cy.CropPrice = gInfo.CropPrice;
                            arg.NutRec = true;
                        }
                        if (gInfo.NPrice >= 0) {
                            cy.PriceN = gInfo.NPrice;
                            arg.NutRec = true;
                        }
                        if (gInfo.PriceRatio > 0) {
                            cy.PriceRatio = gInfo.PriceRatio;
                            arg.NutRec = true;
                        }
                        if (gInfo.RangePoint >= 0) {
                            cy.MRTNRange = gInfo.RangePoint;
                            arg.NutRec = true;
                        }
                        AddToFieldNames(fld.Name);
                        // Counts crop-year records, not fields, which is why the message speaks of
                        // crop year records.
                        ++cnt;
                    }
                } //end foreach
                DataAccess.Data.Save(false);

                msg += " - Rotation data updated. ";
                msg += "\r\n\t";
                if (cnt == 1) msg += cnt.ToString() + " crop year record was modified .";
                else msg += cnt.ToString() + " crop year records were modified. ";
                msg += "\r\n\t";
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Moves a field plan inside the field's existing crop years and re-places the P-balance
        /// window inside the rotation. It returns true if anything changed, and mirrors the result
        /// onto the Fields tab's current plan when that plan has the same ID.
        /// </summary>
        private bool AdjustFieldPlanRotationStartAndLength(Fields field, int cropYear) {
            bool changed = false;
            int minY;
            int maxY;
            // A field with no readable crop years is left unchanged.
            if (!GetData.Data.getMinMaxCropYears(FarmID, field.ID, out minY, out maxY)) return changed;
            var currentPlan = SnapPlusV2.Tabs.FieldsTab.Data.CurrentFieldPlan;
            var fp = GetData.Data.getFieldPlans(field.farmID, field.ID);
            int endCropYear = fp.StartYear + fp.RotationLength - 1;
            // For example, plan 2010 with length 8 (end 2017) against years 2012..2015 gives start
            // 2012; the end is still past 2015, so the length becomes 4 and the end 2015.
            if (minY > fp.StartYear) {
                fp.StartYear = minY;
                if (endCropYear > maxY)
                    fp.RotationLength = maxY - fp.StartYear + 1;
                endCropYear = fp.StartYear + fp.RotationLength - 1;
                changed = true;
            }
            // If the end is still past the last crop year, the rotation collapses to that single
            // year. For example, plan 2012 with length 8 against years 2010..2016 gives start 2016
            // and length 1.
            if (endCropYear > maxY) {
                fp.StartYear = maxY;
                fp.RotationLength = 1;
                changed = true;
            }

            endCropYear = fp.StartYear + fp.RotationLength - 1;
            int endPBalCropYear = fp.PBalStartYear + fp.PBalRotationLength - 1;
            // The P-balance window must lie inside the rotation; otherwise it is re-placed, always
            // with a length of the rotation length capped at four.
            if (fp.PBalStartYear < fp.StartYear || endPBalCropYear > endCropYear) {
                changed = true;

                // The branches are tried in order: a rotation starting at or after cropYear uses
                // its start; one with at least four years uses its last four. For example,
                // rotation 2018..2025 with cropYear 2024 gives a P-balance start of 2022 and
                // length 4.
                if (fp.StartYear >= cropYear) {
                    fp.PBalStartYear = fp.StartYear;
                    fp.PBalRotationLength = Math.Min(4, fp.RotationLength);
                } else if (endCropYear - 3 >= fp.StartYear) {
                    fp.PBalStartYear = endCropYear - 3;
                    fp.PBalRotationLength = Math.Min(4, fp.RotationLength);
                } else if (cropYear + 3 <= endCropYear) {
                    fp.PBalStartYear = cropYear; //current
                    fp.PBalRotationLength = Math.Min(4, fp.RotationLength);
                } else if (cropYear - 1 >= fp.StartYear && cropYear + 2 <= endCropYear) {
                    fp.PBalStartYear = cropYear - 1; //center
                    fp.PBalRotationLength = Math.Min(4, fp.RotationLength);
                } else {
                    fp.PBalStartYear = fp.StartYear; //beginning
                    fp.PBalRotationLength = Math.Min(4, fp.RotationLength);
                }
            }

            // The tab's plan object is updated in place with the rotation length capped at 8 and
            // the P-balance length capped at 4, so a ten-year rotation shows as 8 there.
            if (currentPlan != null &&
                currentPlan.ID.Equals(fp.ID)) {
                currentPlan.StartYear = fp.StartYear; //adjust.
                currentPlan.RotationLength = Math.Min(8, fp.RotationLength);
                currentPlan.PBalStartYear = fp.PBalStartYear;
                currentPlan.PBalRotationLength = Math.Min(4, fp.PBalRotationLength);
            }
            return changed;
        }

        /// <summary>
        /// Applies the single-field adjustment to each field, using one current crop year for all
        /// of them. It returns how many plans changed, which finishDelete uses to decide whether to
        /// save FieldPlans.
        /// </summary>
        private int AdjustFieldPlanRotationStartAndLength(List<Fields> theFields) {
            int rv = 0;
            int dy = Utility.Parsers.Data.getCropYear();
            foreach (var f in theFields) {
                if (AdjustFieldPlanRotationStartAndLength(f, dy)) rv++;
            }
            return rv;
        }

        #region Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Components are disposed only on an explicit dispose, not from a finalizer path; the
            // base form's cleanup then always runs.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
