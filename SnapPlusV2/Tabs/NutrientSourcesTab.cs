/*
 * Carries out the data actions of the nutrient sources tab: copying manure, fertilizer and grazing
 * herd sources across crop years, changing a manure source's nutrient type, and renaming or
 * merging manure and fertilizer source names. Records are read through SnapPlus.GetData, edited in
 * place, and written with SnapPlus.DataAccess.Data.Save(false). Fields whose nutrient values may
 * have changed are gathered so their erosion, PI and other models can be invalidated and rerun.
 * One shared instance holds the working crop year, the bindable list of source names and the value
 * ranges used to check analysis grid cells. Renames and merges report counts in a message box and
 * then rebuild the name list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.Abstract;
using static SnapPlus.GetData;
using SnapPlus.LookupDAL;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Events;
using SnapPlus.DejaDAL;
using static SnapPlus.UpdateData;
using static SnapPlus.DataAccess;
using System.ComponentModel;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using static SnapPlus.RemoveData;
using SnapPlus.Models;

namespace SnapPlusV2.Tabs
{
    public class NutrientSourcesTab : AbstractSnapPlus
    {
        /// <summary>
        /// Prefix for the source argument of log entries; the method name and its argument follow
        /// it, as in "NutrientSourcesTab ModifySourceName(new name)", and the trailing space keeps
        /// the two apart.
        /// </summary>
        private const string className = "NutrientSourcesTab ";
        private const string exceptionHeader = "NutrientSourcesTab exception: ";
        // Singleton
        private static readonly NutrientSourcesTab instance = new NutrientSourcesTab();

        /// <summary>
        /// Working crop year. CopySources offers it as the default year to copy from, and both
        /// UpdateSourceName overloads rebuild NutrientSourceNames from the sources of this year.
        /// </summary>
        public int _CurrentCropYear { get; set; }
        /// <summary>
        /// A BindingList, so controls bound to it see each Clear and Add that the UpdateSourceName
        /// overloads make when they rebuild it after a rename or merge.
        /// </summary>
        public BindingList<string> NutrientSourceNames { get; set; }

        /// <summary>
        /// Each MinMax array holds the allowed range as [minimum, maximum]; checkCellValueError
        /// reads index 0 and index 1 as the inclusive bounds.
        /// </summary>
        public double[] MinMaxDM = new double[2] { 0.1, 90 };
        public double[] MinMaxNH4 = new double[2] { 0.1, 100 };
        public double[] MinMaxNSurface = new double[2] { 0.1, 100 };
        public double[] MinMaxNIncorp = new double[2] { 0.1, 100 };
        public double[] MinMaxNInject = new double[2] { 0.1, 100 };
        public double[] MinMaxP2O5 = new double[2] { 0.1, 500 };
        public double[] MinMaxK2O = new double[2] { 0.1, 500 };
        public double[] MinMaxS = new double[2] { 0.1, 500 };

        /// <summary>
        /// Set by Init and reported by sourceIsActive; nothing else in this class reads it.
        /// </summary>
        private bool Initialized = false;
        /// <summary>
        /// Private so the static instance below is the only one; the working year starts as the
        /// program's current crop year.
        /// </summary>
        private NutrientSourcesTab()
        {
            _CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
            NutrientSourceNames = new BindingList<string>();
        }
        /// <summary>
        /// Access point for the single shared instance, which is created when the class is first
        /// used.
        /// </summary>
        public static NutrientSourcesTab Data
        {
            get { return instance; }
        }
        /// <summary>
        /// Sets the flag the first time it is called, and later calls change nothing; the result is
        /// therefore always true.
        /// </summary>
        public bool Init()
        {
            if (!Initialized)
            {
                Initialized = true;
            }
            return Initialized;
        }
        /// <summary>
        /// Reports whether Init has run on the shared instance.
        /// </summary>
        public bool sourceIsActive()
        {
            return Initialized;
        }
        /// <summary>
        /// Set the current working year.
        /// </summary>
        /// <param name="year">The new working year</param>
        public void SetCropYear(int year)
        {
            // Any year outside 1981 through 2099 is swapped for the current crop year rather than
            // rejected; for example 1975 or 2150 becomes the current crop year.
            if ((year < 1981) || (year > 2099))
                year = SnapPlus.GetData.Data.getCurrentCropYear();
            _CurrentCropYear = year;
        }
        /// <summary>
        /// Shows the copy dialog, pre-filled with the farm's sources for the working year, and then
        /// copies or deletes the chosen sources over the chosen year span. It returns true only
        /// when the copy branch copied at least one record; the delete branch leaves count at zero,
        /// so it returns false.
        /// </summary>
        public bool CopySources(UserControlNutrientSources userCntlNutrientSources)
        {
            bool retVal = false;

            TCopyNutrientSourcesInputsOutputs theOptions = new TCopyNutrientSourcesInputsOutputs();

            int minYear = 0, maxYear = 0;
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            // The year span offered in the dialog is the union of the farm's crop-year span and
            // its nutrient-source span; for example crops 2015 to 2020 and sources 2012 to 2018
            // give 2012 to 2020.
            SnapPlus.GetData.Data.getMinMaxCropYears(farmID, Guid.Empty, out minYear, out maxYear);
            theOptions.MinYear = minYear;
            theOptions.MaxYear = maxYear;
            SnapPlus.GetData.Data.getMinMaxNutrientSources(farmID, out minYear, out maxYear);
            theOptions.MinYear = Math.Min(minYear, theOptions.MinYear);
            theOptions.MaxYear = Math.Max(maxYear, theOptions.MaxYear);
            theOptions.CropYear = _CurrentCropYear;
            // Defaults for the dialog: overwrite existing records and copy both the sources and
            // their cost values.
            theOptions.Overwrite = true;
            theOptions.CopySources = true;
            theOptions.CopyValues = true;

            // These lists are kept after the dialog closes; the names chosen in the dialog are
            // matched back to these objects to learn which records to copy or delete.
            List<NutrientSources> manures = SnapPlus.GetData.Data.getNutrientSources(farmID, theOptions.CropYear);
            foreach (NutrientSources ngs in manures)
                theOptions.Manures.Add(ngs.nutrientName);
            List<FertilizerSources> ferts = SnapPlus.GetData.Data.getFertilizerSources(farmID, theOptions.CropYear);
            foreach (FertilizerSources fgs in ferts)
                theOptions.Fertilizers.Add(fgs.fertilizerName);
            List<GrazingHerds> herds = SnapPlus.GetData.Data.getGrazingHerds(farmID, theOptions.CropYear);
            foreach (GrazingHerds ggs in herds)
                theOptions.Herds.Add(ggs.HerdName);
            int count = 0;
            DialogCopyNutrientSources dlg = new DialogCopyNutrientSources();
            // When Init fails the dialog is never shown and the method returns false, but the
            // dialog is still disposed below.
            if( dlg.Init(theOptions))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    TCopyNutrientSourcesInputsOutputs theResults = dlg.TheOutputs;

                    List<NutrientSources> cms = new List<NutrientSources>();
                    foreach (NutrientSources ms in manures)
                        if (theResults.Manures.Contains(ms.nutrientName))
                        {
                            cms.Add(ms);
                            // Manure and fertilizer sources chosen in the dialog are passed to the
                            // user control's change handler; grazing herds are not.
                            userCntlNutrientSources.OnSourceChanged(ms);
                        }
                    List<FertilizerSources> cfs = new List<FertilizerSources>();
                    foreach (FertilizerSources fs in ferts)
                        if (theResults.Fertilizers.Contains(fs.fertilizerName))
                        {
                            cfs.Add(fs);
                            userCntlNutrientSources.OnSourceChanged(fs);
                        }
                    List<GrazingHerds> chs = new List<GrazingHerds>();
                    foreach (GrazingHerds gh in herds)
                    {
                        if (theResults.Herds.Contains(gh.HerdName))
                            chs.Add(gh);
                    }

                    List<Fields> changedFields = new List<Fields>();
                    // The dialog's CopySources flag picks between copying to the year span and
                    // deleting from it. Nutrient costs are copied only when values were asked for
                    // and at least one manure source was chosen.
                    if (theResults.CopySources)
                    {
                        count += copyNutrientSources(farmID, cms, cfs, chs, theResults.CropYear, theResults.MinYear, theResults.MaxYear, theResults.Overwrite, out changedFields);
                        if (theResults.CopyValues && (theResults.Manures.Count > 0))
                            SnapPlus.GetData.Data.copyNutrientCosts(farmID, theResults.CropYear, theResults.MinYear, theResults.MaxYear, theResults.Overwrite);
                    }
                    else
                    {
                        DeleteNutrientSources(farmID, cms, cfs, chs, theResults.CropYear, theResults.MinYear, theResults.MaxYear);
                    }
                    // Runs after either branch. After a delete changedFields is still the empty
                    // list made above, so no fields are invalidated or rerun.
                    updateModels(changedFields);

                    retVal = (count > 0);
                }
            }
            dlg.Dispose();
            return retVal;
        }
        /// <summary>
        /// Copies one crop year's nutrient cost record to the years from startYear to endYear. It
        /// returns -1 when the farm has no cost record for cropYear (the record's ID is
        /// Guid.Empty); otherwise it returns the count from the data layer's copy.
        /// </summary>
        public int CopyNutrientCosts(Guid farmID, int cropYear, int startYear, int endYear, bool overwite)
        {
            int counter = -1;

            NutrientCosts cc = SnapPlus.GetData.Data.getNutrientCosts(farmID, cropYear);

            if (cc.ID.Equals(Guid.Empty))
                return counter;

            counter = SnapPlus.GetData.Data.copyNutrientCosts(farmID, cropYear, startYear, endYear, overwite);

            return counter;
        }
        /// <summary>
        /// Copies each chosen manure source, fertilizer source and herd to the year span one record
        /// at a time, adding up the counts the data layer returns and collecting every field it
        /// reports as changed. cropYear is not read here, since each source object carries its own
        /// year.
        /// </summary>
        private int copyNutrientSources(Guid farmID, List<NutrientSources> copyManure, List<FertilizerSources> copyFert, 
            List<GrazingHerds> copyHerd, int cropYear, int startYear, int endYear, bool overwrite, out List<Fields> changedFields)
        {
            int counter = 0;
            changedFields = new List<Fields>();
            foreach (NutrientSources ms in copyManure)
            {
                List<Fields> chm;
                counter += SnapPlus.UpdateData.Data.copyNutrientSources(farmID, ms, startYear, endYear, overwrite, out chm);
                changedFields.AddRange(chm);
            }
            foreach (FertilizerSources fs in copyFert)
            {
                List<Fields> chs = new List<Fields>();
                counter += SnapPlus.UpdateData.Data.copyFertilizerSources(farmID, fs, startYear, endYear, overwrite, out chs);
                // Fertilizer and herd copies may hand back no field list, so a null list is
                // skipped before its fields are merged in.
                if (chs != null)
                    changedFields.AddRange(chs);
            }
            foreach (GrazingHerds ghs in copyHerd)
            {
                List<Fields> chs = new List<Fields>();
                counter += SnapPlus.UpdateData.Data.copyGrazingHerds(farmID, ghs, startYear, endYear, overwrite, out chs);
                if ((chs != null) && (chs.Count > 0))
                    changedFields.AddRange(chs);
            }

            return counter;
        }
        /// <summary>
        /// Removes the chosen manures, fertilizers and herds from startYear through endYear and
        /// saves once after all three lists; the return is the sum of the three delete counts.
        /// </summary>
        public int DeleteNutrientSources(Guid farmID, List<NutrientSources> copyManure, List<FertilizerSources> copyFert,
            List<GrazingHerds> copyHerd, int cropYear, int startYear, int endYear)
        {
            int counter = 0;
            counter += SnapPlus.RemoveData.Data.DeleteFromList(copyManure, startYear, endYear);
            counter += SnapPlus.RemoveData.Data.DeleteFromList(copyFert, startYear, endYear);
            counter += SnapPlus.RemoveData.Data.DeleteFromList(copyHerd, startYear, endYear);

            SnapPlus.DataAccess.Data.Save(false);
            return counter;
        }
        /// <summary>
        /// Brings models up to date for fields whose source values changed: erosion and PI results
        /// are invalidated for each field, then the non-erosion models run on the current farm for
        /// those fields. Progress is reported at 10, 40 and 70 percent, and -1 with "Done" signals
        /// the end. Last, the fields are removed from the Fields tab's list of changed fields.
        /// </summary>
        private void updateModels(List<Fields> fields)
        {
            SnapPlus.Models.ErosionModelManager eroMgr = new SnapPlus.Models.ErosionModelManager();
            SnapPlus.Models.PIModelManager piMgr = new SnapPlus.Models.PIModelManager();
            NutrientSourcesTab_UpdateProgress("Invalidating Erosion ...", 10);
            fields.ForEach(f => eroMgr.Invalidate(f));

            NutrientSourcesTab_UpdateProgress("Invalidating PI ...", 40);
            fields.ForEach(f => piMgr.Invalidate(f));

            SnapPlus.Models.ModelUtil mu = new SnapPlus.Models.ModelUtil();
            NutrientSourcesTab_UpdateProgress("Updating non-Erosion models...", 70);
            mu.RunNonErosionModels(FarmsTab.Data.CurrentFarm, fields);

            NutrientSourcesTab_UpdateProgress("Done", -1);
            FieldsTab.Data.RemoveFromChangedFields(fields);
        }
        /// <summary>
        /// Snapshot of a nutrient type's standard analysis values, taken from the lookup tables;
        /// ModifySourceNutrientType fills one for the old type and one for the new type so it can
        /// compare and copy them.
        /// </summary>
        private class TAnalysisValues
        {
            public double N;
            public double NIncorp;
            public double NInject;
            public double K2O;
            public double P2O5;
            public double S;
            public double DM;
            public bool IsSolid;
        }

        /// <summary>
        /// Checks a grid value against the range for its column name, compared without regard to
        /// case. All four N columns use the MinMaxNSurface range, P, K and S use MinMaxP2O5, NH4
        /// uses MinMaxNH4 and "Dry Matter %" uses MinMaxDM. Any other name is never an error. It
        /// returns true when the value is out of range and builds err from the name and the range.
        /// </summary>
        public bool checkCellValueError(string name, double val, out string err)
        {
            bool ch = false;
            err = "";
            string ext = "";
            string formatter = "";
            double min = 0;
            double max = 0;
            if ((name.Equals("Total N", StringComparison.OrdinalIgnoreCase)) ||
                (name.Equals("N Surface", StringComparison.OrdinalIgnoreCase)) ||
                (name.Equals("N Incorp", StringComparison.OrdinalIgnoreCase)) || 
                (name.Equals("N Inject", StringComparison.OrdinalIgnoreCase)))
            {
                min = MinMaxNSurface[0];
                max = MinMaxNSurface[1];
                // Both bounds are inclusive; only values strictly below min or above max are
                // flagged.
                if ((val < min) || (val > max))
                {
                    // ext adds a space before the closing parenthesis for the N, P, K and S
                    // columns only.
                    ext = " ";
                    ch = true;
                }
            }
            else if ((name.Equals("P", StringComparison.OrdinalIgnoreCase)) ||
                (name.Equals("K", StringComparison.OrdinalIgnoreCase)) ||
                (name.Equals("S", StringComparison.OrdinalIgnoreCase)))
            {
                min = MinMaxP2O5[0];
                max = MinMaxP2O5[1];
                if ((val < min) || (val > max))
                {
                    ext = " ";
                    ch = true;
                }
            }
            else if ((name.Equals("NH4", StringComparison.OrdinalIgnoreCase)))
            {
                min = MinMaxNH4[0];
                max = MinMaxNH4[1];
                if ((val < min) || (val > max))
                    ch = true;
            }
            else if ((name.Equals("Dry Matter %", StringComparison.OrdinalIgnoreCase)))
            {
                min = MinMaxDM[0];
                max = MinMaxDM[1];
                if ((val < min) || (val > max))
                    ch = true;
            }
            if (ch)
                err = name + " (" + formatter + min.ToString("N0") + " to " + max.ToString("N0") + ext + ")";
            return ch;
        }
        /// <summary>
        /// Keys each sample by "date:number" and records the key in sampleNames, so a later call
        /// with the same date and number gets the duplicate message. A blank number or a duplicate
        /// sets err and leaves the list unchanged; the return value is always true, so callers must
        /// test err to find a problem.
        /// </summary>
        public bool validSampleNumber(string sampleDate, string sampleNumber, ref List<string> sampleNames, out string err)
        {
            bool retVal = true;
            err = "";
            string totalSampleNumber = sampleDate + ":" + sampleNumber;
            if (String.IsNullOrWhiteSpace(sampleNumber))
            {
                err = "Missing Sample Number";
            }
            else if (sampleNames.IndexOf(totalSampleNumber) >= 0)
            {
                err = "Duplicate Sample Number";
            }
            else
                sampleNames.Add(totalSampleNumber);

            return retVal;
        }
        /// <summary>
        /// Looks up the name on the current farm; a null result or a record with an empty ID counts
        /// as invalid and sets err.
        /// </summary>
        public bool validManureName(string theName, out string err)
        {
            bool retVal = true;
            err = "";
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();

            NutrientNames nn = SnapPlus.GetData.Data.getNutrientName(farmID, theName);
            if ((nn == null) || (nn.ID.Equals(Guid.Empty)))
            {
                err = "Bad Nutrient Name: " + theName;
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Passes only when the name exists on the current farm and a source with that name exists
        /// for cropYear. The source is looked up with the farm ID stored on the name record, not
        /// the current farm ID.
        /// </summary>
        public bool validManureSource(int cropYear, string theName, out string err)
        {
            bool retVal = false;
            err = "";
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();

            NutrientNames nn = SnapPlus.GetData.Data.getNutrientName(farmID, theName);
            if ((nn == null) || (nn.ID.Equals(Guid.Empty)))
            {
                err = "Bad Nutrient Name: " + theName;
                return retVal;
            }

            NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(nn.farmID, theName, cropYear);
            // The result of getNutrientSource is used without a null test; a missing source is
            // expected as a record with an empty ID.
            if (ns.ID.Equals(Guid.Empty))
            {
                err = "Unknown Manure Source";
            }
            else
                retVal = true;

            return retVal;
        }
        /// <summary>
        /// Changes the nutrient type of every source, across all years, that uses this name. A
        /// source's analysis is swapped for the new type's standard values only when it is still
        /// the old type's standard, or when solid versus liquid changes. Fields with applications
        /// of each source are added to changedFields without duplicates. It returns false, with no
        /// save, when the type is unchanged, the name is missing or it has no sources; otherwise it
        /// saves and returns true.
        /// </summary>
        public bool ModifySourceNutrientType(NutrientNames InputName, string nutrientType, bool displayResults, ref List<Fields> changedFields)
        {
            bool retVal = false;

            if (changedFields == null)
                changedFields = new List<Fields>();
            if (InputName.NutrientType.Equals(nutrientType))
                return retVal;

            // Guid.Empty as the farm argument is passed to look the name up by its ID alone; the
            // record found here, not InputName, gets the new type.
            NutrientNames nn = SnapPlus.GetData.Data.getNutrientName(Guid.Empty, InputName.ID);
            if( nn == null)
            {
                MessageBox.Show("Source name not found: " + InputName.Name, "Modify nutrient source nutrient type.");
                return retVal;
            }
            List<NutrientSources> ns = SnapPlus.GetData.Data.getNutrientSources(Guid.Empty, InputName.ID);
            if (ns.Count <= 0)
            {
                MessageBox.Show("No sources found: " + InputName.Name, "Modify nutrient source nutrient type.");
                return retVal;
            }
            string results = "Modify nutrient source nutrient type from '" + InputName.NutrientType + "' to '" + nutrientType + "'";
            int numSources = 0;
            int numAnalyses = 0;

            nn.NutrientType = nutrientType;

            foreach (NutrientSources s in ns)
            {
                TAnalysisValues oldAv = new TAnalysisValues();
                TAnalysisValues newAv = new TAnalysisValues();
                // Sources before crop year 2013 take standard values from the older lookup table,
                // where both incorporated and injected N use the incorporated value. Later sources
                // use the 2013 table, with separate values for incorporation within 72 hours and
                // for injection.
                if (s.CropYear < 2013)
                {
                    MiscData_ManureNutrient oldType = SnapPlus.GetLookup.Data.getMiscData_ManureNutrient(s.nutrientType);
                    oldAv.N = oldType.N_UnincorpAvail1;
                    oldAv.NIncorp = oldType.N_IncorpAvail1;
                    oldAv.NInject = oldType.N_IncorpAvail1;
                    oldAv.P2O5 = oldType.P2O5_UnincorpAvail1;
                    oldAv.K2O = oldType.K2O_UnincorpAvail1;
                    oldAv.DM = oldType.pctDryMatter;
                    oldAv.IsSolid = oldType.IsSolid;

                    MiscData_ManureNutrient newType = SnapPlus.GetLookup.Data.getMiscData_ManureNutrient(nutrientType);
                    newAv.N = newType.N_UnincorpAvail1;
                    newAv.NIncorp = newType.N_IncorpAvail1;
                    newAv.NInject = newType.N_IncorpAvail1;
                    newAv.P2O5 = newType.P2O5_UnincorpAvail1;
                    newAv.K2O = newType.K2O_UnincorpAvail1;
                    newAv.S = newType.S_UnincorpAvail1;
                    newAv.DM = newType.pctDryMatter;
                    newAv.IsSolid = newType.IsSolid;
                }
                else
                {
                    MiscData_ManureNutrient2013 oldType = SnapPlus.GetLookup.Data.getMiscData_ManureNutrient2013(s.nutrientType);
                    oldAv.N = oldType.N_UnincorpAvail1;
                    oldAv.NIncorp = oldType.N_IncorpAvailLT72;
                    oldAv.NInject = oldType.N_IncorpAvailInject;
                    oldAv.P2O5 = oldType.P2O5_UnincorpAvail1;
                    oldAv.K2O = oldType.K2O_UnincorpAvail1;
                    oldAv.DM = oldType.pctDryMatter;
                    oldAv.IsSolid = oldType.IsSolid;

                    MiscData_ManureNutrient2013 newType = SnapPlus.GetLookup.Data.getMiscData_ManureNutrient2013(nutrientType);
                    newAv.N = newType.N_UnincorpAvail1;
                    newAv.NIncorp = newType.N_IncorpAvailLT72;
                    newAv.NInject = newType.N_IncorpAvailInject;
                    newAv.P2O5 = newType.P2O5_UnincorpAvail1;
                    newAv.K2O = newType.K2O_UnincorpAvail1;
                    newAv.S = newType.S_UnincorpAvail1;
                    newAv.DM = newType.pctDryMatter;
                    newAv.IsSolid = newType.IsSolid;
                }

                // The analysis counts as unedited when N, NIncorp, P2O5, K2O and DM all equal the
                // old type's values; S and NInject are not part of that test. A changed
                // solid/liquid flag forces the new values even over an edited analysis.
                if ((!s.IsSolid.Equals(newAv.IsSolid)) ||
                    ((s.N.Equals(oldAv.N)) && (s.NIncorp.Equals(oldAv.NIncorp)) && (s.P2O5.Equals(oldAv.P2O5)) && (s.K2O.Equals(oldAv.K2O)) && 
                    (s.DM.Equals(oldAv.DM))))
                {
                    s.N = newAv.N;
                    s.NIncorp = newAv.NIncorp;
                    s.NInject = newAv.NInject;
                    s.P2O5 = newAv.P2O5;
                    s.K2O = newAv.K2O;
                    s.S = newAv.S;
                    s.DM = newAv.DM;
                    numAnalyses++;
                }
                // Type and solid flag are always updated, even when the edited analysis values are
                // kept.
                s.IsSolid = newAv.IsSolid;
                s.nutrientType = nutrientType;
                numSources++;

                List<NutrientApps> apps = SnapPlus.GetData.Data.getNutrientAppsBySourceID(s.farmID, s.ID);
                foreach (NutrientApps app in apps)
                {
                    Fields f = SnapPlus.GetData.Data.getFieldByID(app.farmID, app.fieldID);
                    if ((f == null) || (f.ID.Equals(Guid.Empty)))
                        continue;
                    // A field already in the list, including one the caller passed in, is not
                    // added a second time.
                    if (changedFields.FindIndex(Item => Item.ID.Equals(app.fieldID)) < 0)
                        changedFields.Add(f);
                }
            }

            int numFields = changedFields.Count;
            // Plural forms come from Replace on the whole message; for example 3 sources give "3
            // nutrient source types changed." and 1 field gives "1 field affected."
            results = results + "\r\n\t" + numSources.ToString() + " nutrient source type changed.";
            if( numSources != 1)
                results = results.Replace("source type", "source types");
            results = results + "\r\n\t" + numAnalyses.ToString() + " nutrient source analysis changed.";
            if (numAnalyses != 1)
                results = results.Replace("analysis", "analyses");
            results = results + "\r\n\t" + numFields.ToString() + " field affected.";
            if (numFields != 1)
                results = results.Replace("field", "fields");
            if( displayResults)
                MessageBox.Show(results, "Modify nutrient source nutrient type.");
            retVal = true;
            SnapPlus.DataAccess.Data.Save(false);
            return retVal;
        }
        public event EventHandler<ReportProgressEventArgs> ReportProgress;
        /// <summary>
        /// The handler is copied to a local first so a subscriber removed between the null test and
        /// the call cannot cause a null call.
        /// </summary>
        protected virtual void OnReportProgress(ReportProgressEventArgs e)
        {
            EventHandler<ReportProgressEventArgs> tmp = ReportProgress;
            if (tmp != null)
                tmp(this, e);
        }
        /// <summary>
        /// Wraps a message and percentage in event args and raises ReportProgress; updateModels
        /// uses -1 to mark the end.
        /// </summary>
        public void NutrientSourcesTab_UpdateProgress(string message, int percentDone)
        {
            ReportProgressEventArgs rpts = new ReportProgressEventArgs();
            rpts.Message = message;
            rpts.PercentDone = percentDone;
            OnReportProgress(rpts);
        }
        /// <summary>
        /// Handles a rename typed for a manure source name. A blank or identical name only shows a
        /// message. A name already used by a source of the same nutrient type leads, after OK, to a
        /// merge into it. A name used by a different type is refused. Otherwise the source is
        /// renamed. The name list is rebuilt afterwards, except after a cancel or a refused type.
        /// </summary>
        public bool UpdateSourceName(NutrientNames CurrentName, string name, ref List<Fields> changedFields)
        {
            bool retVal = false;

            // Clean up the input (remove leading and trailing blanks).
            name = name.Trim();

            if (changedFields == null)
                changedFields = new List<Fields>();

            // Guid.Empty as the farm argument is used to look the name up by its text; null means
            // no such name is in use.
            NutrientNames mTo = SnapPlus.GetData.Data.getNutrientName(Guid.Empty, name);
            if(String.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show("The source name may not be blank.  Re-try");
            }
            else if(CurrentName.Name.Equals(name))
            {
                MessageBox.Show("The source name is the same.  Re-try");
            }
            else if (mTo != null)
            {
                if (CurrentName.NutrientType.Equals(mTo.NutrientType))
                {
                    const string message = "This nutrient source name is in use.\r\n\r\n" +
                        "Do you intend to merge these nutrient sources?";
                    DialogResult dr = MessageBox.Show(message, "Merge nutrient sources", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.Cancel)
                        return retVal;
                    retVal = MergeSourceNames(CurrentName, mTo, name, ref changedFields);
                }
                else
                {
                    string message = "This nutrient source name is in use and of a different nutrient type.\r\n" +
                        "\tCurrent type: '" + CurrentName.NutrientType + "\r\n\tOther type: '" + mTo.NutrientType +
                        "\r\n\r\n\tRe-try";
                    MessageBox.Show(message);
                    return retVal;
                }
            }
            else if(!CurrentName.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
            {
                retVal = ModifySourceName(CurrentName, name, true);
            }
            NutrientSourceNames.Clear();
            // Rebuilds the bound list in name order, keeping one entry per name even when several
            // sources share it.
            List<NutrientSources> sources = SnapPlus.GetData.Data.getNutrientSources(Guid.Empty, _CurrentCropYear).OrderBy(o => o.nutrientName).ToList();
            foreach (NutrientSources ms in sources)
                if (NutrientSourceNames.IndexOf(ms.nutrientName) < 0)
                    NutrientSourceNames.Add(ms.nutrientName);
            return retVal;
        }
        //------------------------------------------------------------------------
        // Name change of a source type that is being used
        private bool ModifySourceName(NutrientNames InputName, string name, bool displayResults)
        {
            bool retVal = true;

            // Nothing is renamed when there is no input name, but the result is still true.
            if ((InputName == null) || (String.IsNullOrWhiteSpace(InputName.Name)))
                return retVal;
            // An empty ID is replaced with the nutrient ID of the latest source with this name; if
            // none is found the method returns true without renaming.
            if (InputName.ID.Equals(Guid.Empty))
            {   // Okay, this is an older manure source name that has not been assigned an ID.
                // Attempt to find an ID that is associated with a name and year.
                NutrientSources lastNutSource = SnapPlus.GetData.Data.getLastNutrientSource(Guid.Empty, InputName.Name);
                if((lastNutSource == null) || lastNutSource.ID.Equals(Guid.Empty))
                    return retVal;
                InputName.ID = lastNutSource.nutrientID;
            }

            Controls.setWaitCursor();
            List<NutrientApps> changedApps = new List<NutrientApps>();
            try 
            {
                string results = "Modify nutrient source name from '" + InputName.Name + "' to '" + name + "'";
                int numSources = 0;
                int numApps = 0;
                int numDailyLogs = 0;
                int numRotationApps = 0;
                int numAnalyses = 0;

                // Snapshot of the name record under the new name, keeping the ID, farm, type and
                // nitrification. It is added back only after the old record has been removed
                // below.
                NutrientNames newInputName = new NutrientNames()
                {
                    farmID = InputName.farmID,
                    ID = InputName.ID,
                    Name = name,
                    Nitrification = InputName.Nitrification,
                    NutrientType = InputName.NutrientType,
                };
                // Change the name of the manure source
                List<NutrientSources> ngss = SnapPlus.GetData.Data.getNutrientSources(Guid.Empty, InputName.ID);
                foreach (NutrientSources ngs in ngss)
                {
                    ngs.nutrientName = name;
                    ngs.nutrientID = newInputName.ID;
                    ngs.nutrientType = newInputName.NutrientType;
                    numSources++;
                    List<NutrientApps> apps = SnapPlus.GetData.Data.getNutrientAppsBySourceID(ngs.farmID, ngs.ID);
                    foreach (NutrientApps app in apps)
                    {
                        app.sourceName = name;
                        numApps++;
                    }
                    // Change names of all the manure analyses that have the same name.
                    List<ManureAnalysis> mas = SnapPlus.GetData.Data.getManureAnalysis(ngs.farmID, InputName.Name);
                    foreach (ManureAnalysis ma in mas)
                    {
                        ma.sourceName = name;
                        numAnalyses++;
                    }
                    // Change the name of all daily log applications that contain this source name.
                    List<NutrientDailyLog> dlss = SnapPlus.GetData.Data.getDailyLogsBySourceID(ngs.farmID, ngs.ID);
                    foreach (NutrientDailyLog dls in dlss)
                    {
                        dls.sourceName = name;
                        numDailyLogs++;
                    }
                    // Change the name of all the rotation applications that contain this source name.
                    List<RotationApps> ras = SnapPlus.GetData.Data.getRotationAppsBySourceID(ngs.farmID, ngs.ID);
                    foreach (RotationApps ra in ras)
                    {
                        ra.sourceName = name;
                        numRotationApps++;
                    }
                }
                // The old name record is removed once nothing uses its name any more (a name in use
                // may not be deleted). A copy with the same ID and the new name is added back only
                // if that delete succeeded, so the ID stays the same across the rename.
                bool wasDeleted = SnapPlus.UpdateData.Data.DeleteFromDatabase(InputName, true);
                // Saved here so the removal is written before any later saves.
                SnapPlus.DataAccess.Data.Save(false);

                // The caller's object now carries the new name even when the old record could not
                // be removed.
                InputName.Name = name;

                results = results + "\r\n\t" + numSources.ToString() + " nutrient source name changed.";
                if (numSources != 1) results = results.Replace("source name", "source names");
                string xx = "\r\n\t" + numApps.ToString() + " nutrient application name changed.";
                if (numApps != 1) xx = xx.Replace("application name", "application names");
                results += xx;
                xx = "\r\n\t" + numAnalyses.ToString() + " manure analysis name changed.";
                if (numAnalyses != 1) xx = xx.Replace("analysis name", "analysis names");
                results += xx;
                xx = "\r\n\t" + numDailyLogs.ToString() + " daily log application name changed.";
                if (numDailyLogs != 1) xx = xx.Replace("application name", "application names");
                results += xx;
                xx = "\r\n\t" + numRotationApps.ToString() + " rotation application name changed.";
                if (numRotationApps != 1) xx = xx.Replace("application name", "application names");
                results += xx;
                // Farms that are not CAFO call their logs "record logs", so the message wording is
                // switched to match.
                if (!SnapPlus.GetData.Data.isFarmCAFO())
                    results = results.Replace("daily log", "record log");
                if (displayResults)
                    MessageBox.Show(results, "Modify nutrient source name.");

                SnapPlus.DataAccess.Data.Save(false);
                // Adding the copy only after a successful delete keeps a single name record for
                // this ID.
                if (wasDeleted)
                    SnapPlus.UpdateData.Data.AddToList(newInputName, true);
                SnapPlus.DataAccess.Data.Save(false);

                Controls.restoreDefaultCursor();
                retVal = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged with the method and the new name and gives false.
                Log.WriteEntry(ex.Message, className + "ModifySourceName(" + name + ")", Log.Error);
                retVal = false;
            }

            return retVal;
        }

        //-----------------------------------------------
        // Merge to existing manure source and delete 'from' manure Source
        private bool MergeSourceNames(NutrientNames FromName, NutrientNames ToName, string name, ref List<Fields> changedFields)
        {
            bool retVal = false;

            if (changedFields == null)
                changedFields = new List<Fields>();

            Guid fromID = FromName.ID;
            string fromName = FromName.Name;
            string fromType = FromName.NutrientType;

            List<int> years = new List<int>();
            string results = "Merge nutrient source names from '" + FromName.Name + "' to '" + name + "'";
            int counter = 0;
            int counterApps = 0;
            int counterDailyLogs = 0;
            int counterRotationApps = 0;

            bool fromOK = true;
            List<NutrientSources> fromNGSs = SnapPlus.GetData.Data.getNutrientSources(Guid.Empty, FromName.ID);
            foreach (NutrientSources fromNGS in fromNGSs)
            {
                if (years.IndexOf(fromNGS.CropYear) < 0)
                    years.Add(fromNGS.CropYear);
                Guid oldID = fromNGS.ID;
                string oldName = fromNGS.nutrientName;
                string oldType = fromNGS.nutrientType;

                // See if there is an existing source that matches the 'to' value.
                bool wasDeleted = true;
                NutrientSources toNGS = SnapPlus.GetData.Data.getNutrientSource(Guid.Empty, name, fromNGS.CropYear);
                if (toNGS != null)
                {   // Both 'from' and 'to' exist, if they are the same then do not delete the 'from'
                    // The same record found under both names is left alone, so it is not deleted
                    // below and its amount is not doubled.
                    if (fromNGS.ID.Equals(toNGS.ID))
                        wasDeleted = false;
                    else
                        toNGS.TotalAmount += fromNGS.TotalAmount;
                }
                else
                {   // From exists but to does not
                    // Just change the 'from' into a 'to'
                    toNGS = SnapPlus.GetData.Data.getNutrientSource(Guid.Empty, ToName.ID, fromNGS.CropYear);
                    if (toNGS == null)
                    {
                        // The 'from' record is reused as the 'to' record, so the value tests below
                        // compare it with itself and find no change.
                        toNGS = fromNGS;
                        toNGS.nutrientID = ToName.ID;
                        toNGS.nutrientName = ToName.Name;
                        wasDeleted = false;
                    }
                    else
                    {
                        toNGS.TotalAmount += fromNGS.TotalAmount;
                    }
                }
                // Check to see if manure source has changed
                bool checkApps = false;
                // Any difference in N, NIncorp, NInject, P2O5, K2O or the solid flag means
                // applications will calculate differently, so their fields are collected for model
                // updates. A change in DM or S alone does not collect them.
                if (!fromNGS.NIncorp.Equals(toNGS.NIncorp)) checkApps = true;
                if (!fromNGS.NInject.Equals(toNGS.NInject)) checkApps = true;
                if (!fromNGS.N.Equals(toNGS.N)) checkApps = true;
                if (!fromNGS.P2O5.Equals(toNGS.P2O5)) checkApps = true;
                if (!fromNGS.K2O.Equals(toNGS.K2O)) checkApps = true;
                if (!fromNGS.IsSolid.Equals(toNGS.IsSolid)) checkApps = true;

                // The 'from' record gets the 'to' name and ID even when it is about to be deleted,
                // so it is no longer listed under the old name.
                fromNGS.nutrientID = toNGS.nutrientID;
                fromNGS.nutrientName = toNGS.nutrientName;
                counter++;

                // Now move all the nutrient applications that use the manure source.
                List<NutrientApps> apps = SnapPlus.GetData.Data.getNutrientAppsBySourceID(fromNGS.farmID, oldID);
                foreach (NutrientApps app in apps)
                {
                    app.sourceName = name;
                    app.sourceID = toNGS.ID;
                    counterApps++;
                    if (checkApps)
                    {   // If manure source was changed and it IS used in 'from' field then change the app's data - this is
                        // the same code as 'UpdateMaterialCalculations'
                        if (changedFields.FindIndex(Item => Item.ID.Equals(app.fieldID)) < 0)
                        {
                            Fields f = SnapPlus.GetData.Data.getFieldByID(app.farmID, app.fieldID);
                            if( !f.ID.Equals(Guid.Empty))
                                changedFields.Add(f);
                        }
                    }
                }
                // Move all the daily logs that use the manure source
                List<NutrientDailyLog> dlss = SnapPlus.GetData.Data.getDailyLogsBySourceID(fromNGS.farmID, oldID);
                foreach (NutrientDailyLog dls in dlss)
                {
                    dls.sourceName = name;
                    dls.sourceID = toNGS.ID;
                    counterDailyLogs++;
                }
                // Move all the rotation applications that use the manure source
                List<RotationApps> ras = SnapPlus.GetData.Data.getRotationAppsBySourceID(fromNGS.farmID, oldID);
                foreach (RotationApps ra in ras)
                {
                    ra.sourceName = name;
                    ra.sourceID = toNGS.ID;
                    counterRotationApps++;
                }
                // Now delete the old manure analyses and the old manure source
                if (wasDeleted)
                {
                    // Analyses are deleted by the old source ID before the source itself, and the
                    // changes are saved for each source.
                    List<ManureAnalysis> mas = SnapPlus.GetData.Data.getManureAnalysisBySourceID(fromNGS.farmID, oldID);
                    SnapPlus.DataAccess.Data.Delete(mas);
                    SnapPlus.RemoveData.Data.DeleteFromList(fromNGS);
                    SnapPlus.DataAccess.Data.Save(false);
                }
            }
            // Delete the old names.
            if (fromOK)
            {
                SnapPlus.RemoveData.Data.DeleteFromList(FromName);
                SnapPlus.DataAccess.Data.Save(false);
            }
            results = results + "\r\n\t" + counter.ToString() + " nutrient source name changed.";
            if (counter != 1) results = results.Replace("source name", "source names");
            results = results + "\r\n\t" + counterApps.ToString() + " nutrient application name changed.";
            if (counterApps != 1) results = results.Replace("application name", "application names");
            results = results + "\r\n\t" + counterDailyLogs.ToString() + " daily log application name changed.";
            if (counterDailyLogs != 1) results = results.Replace("daily log application name", "daily log application names");
            results = results + "\r\n\t" + counterRotationApps.ToString() + " rotation application name changed.";
            if (counterRotationApps != 1) results = results.Replace("rotation application name", "rotation application names");
            if (!SnapPlus.GetData.Data.isFarmCAFO())
                results = results.Replace("daily log", "record log");
            MessageBox.Show(results, "Modify nutrient source name.");

            SnapPlus.DataAccess.Data.Save(false);

            retVal = true;
            return retVal;
        }
        //------------------------------------------------------------------------
        public bool UpdateSourceName(FertilizerNames CurrentName, string name, ref List<Fields> changedFields)
        {
            bool retVal = false;

            // Clean up the input (remove leading and trailing blanks).
            name = name.Trim();

            if (changedFields == null)
                changedFields = new List<Fields>();

            FertilizerNames mTo = SnapPlus.GetData.Data.getFertilizerName(Guid.Empty, name);
            if (String.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show("The source name may not be blank.  Re-try");
            }
            else if (CurrentName.Name.Equals(name))
            {
                MessageBox.Show("The source name is the same.  Re-try");
            }
            else if (mTo != null)
            {
                FertilizerSources oldSource = SnapPlus.GetData.Data.getLastFertilizerSource(Guid.Empty, CurrentName.Name);
                FertilizerSources newSource = SnapPlus.GetData.Data.getLastFertilizerSource(Guid.Empty, name);

                // The standard fertilizer test is done only on this path, when the new name is
                // already used; a rename to an unused name does not check it.
                MiscData_SnapFertilizer standardFert = (oldSource != null) ? SnapPlus.GetLookup.Data.getMiscData_Fertilizer(oldSource.fertilizerName) : null;
                if( (standardFert != null) && !standardFert.ID.Equals(Guid.Empty))
                {
                    MessageBox.Show("This fertilizer is one of the standard fertilizers and may not be renamed.");
                    return retVal;
                }

                // Without a latest source under both names the grades cannot be compared, so the
                // rename falls to the refusal message.
                if((oldSource != null) && (newSource != null) && oldSource.N.Equals(newSource.N) &&
                    oldSource.P2O5.Equals(newSource.P2O5) && oldSource.K2O.Equals(newSource.K2O))
                {
                    const string message = "This fertilizer source name is in use.\r\n\r\n" +
                        "Do you intend to merge these fertilizer sources?";
                    DialogResult dr = MessageBox.Show(message, "Merge nutrient sources", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.Cancel)
                        return retVal;
                    retVal = MergeSourceNames(CurrentName, mTo, name, ref changedFields);
                }
                else
                {
                    string message = "This fertilizer source name is in use and has different formulation.";
                    if ((oldSource != null) && (newSource != null))
                    {
                        // Grades are shown as N-P2O5-K2O, for example "10-10-10" against "46-0-0".
                        message = message + "\r\n\tCurrent : '" + oldSource.N.ToString() + "-" + oldSource.P2O5.ToString() + "-" + oldSource.K2O.ToString() +
                            "\r\n\tOther   : '" + newSource.N.ToString() + "-" + newSource.P2O5.ToString() + "-" + newSource.K2O.ToString() +
                            "\r\n\r\n\tRe-try";
                    }
                    message += "\r\n\r\n\tRe-try";
                    MessageBox.Show(message);
                    return retVal;
                }
            }
            else if (!CurrentName.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
            {
                retVal = ModifySourceName(CurrentName, name, true);
            }
            NutrientSourceNames.Clear();
            // The list is refilled with the names the data layer returns for the working year, in
            // the order it gives them.
            List<string> names = SnapPlus.GetData.Data.fillFertilizerSourceNamesList(Guid.Empty, _CurrentCropYear);
            foreach (string s in names)
                NutrientSourceNames.Add(s);
            return retVal;
        }
        //------------------------------------------------------------------------
        // Change the name of the fertilizer source and of the applications that use it.
        private bool ModifySourceName(FertilizerNames InputName, string name, bool displayResults)
        {
            bool retVal = false;

            FertilizerNames currentName = SnapPlus.GetData.Data.getFertilizerName(InputName.farmID, InputName.ID);
            if (currentName == null)
                return retVal;
            string results = "Modify fertilizer source name from '" + InputName.Name + "' to '" + name + "'";
            int numSources = 0;
            int numApps = 0;
            int numRotationApps = 0;

            List<FertilizerSources> fromNGSs = SnapPlus.GetData.Data.getFertilizerSources(Guid.Empty, InputName.ID);
            foreach(FertilizerSources fromNGS in fromNGSs)        
            {
                // Fix the fertilizer source itself.
                fromNGS.fertilizerName = name;
                numSources++;

                // Now fix the fertilizer applications that use the fertilizer source.
                List<FertilizerApps> apps = SnapPlus.GetData.Data.getFertilizerAppsBySourceID(fromNGS.farmID, fromNGS.ID);
                foreach (FertilizerApps app in apps)
                {
                    app.sourceName = name;
                    numApps++;
                }

                // Now fix the rotation applications that use the fertilizer source.
                List<RotationApps> ras = SnapPlus.GetData.Data.getRotationAppsBySourceID(fromNGS.farmID, fromNGS.ID);
                foreach (RotationApps ra in ras)
                {
                    ra.sourceName = name;
                    numRotationApps++;
                }
                            
            }
            results = results + "\r\n\t" + numSources.ToString() + " fertilizer source name changed.";
            if (numSources != 1)
                results = results.Replace("source name", "source names");
            results = results + "\r\n\t" + numApps.ToString() + " fertilizer application name changed.";
            if (numApps != 1)
                results = results.Replace("application name", "application names");
            results = results + "\r\n\t" + numRotationApps.ToString() + " rotation application name changed.";
            if (numRotationApps != 1)
                results = results.Replace("rotation application name", "rotation application names");
            if (displayResults)
                MessageBox.Show(results, "Modify nutrient source name.");

            // The name record is renamed only after the message, and the single save below writes
            // it with the renamed sources and applications.
            currentName.Name = name;
            SnapPlus.DataAccess.Data.Save(false);

            retVal = true;
            return retVal;
        }
        //-----------------------------------------------
        // Merge to existing fertilizer source and delete 'from' fertilizer Source
        private bool MergeSourceNames(FertilizerNames FromName, FertilizerNames ToName, string name, ref List<Fields> changedFields)
        {
            bool retVal = false;

            if (changedFields == null)
                changedFields = new List<Fields>();

            Guid fromID = FromName.ID;
            string fromName = FromName.Name;

            List<int> years = new List<int>();
            string results = "Merge fertilizer source names from '" + FromName.Name + "' to '" + name + "'";
            int counter = 0;
            int counterApps = 0;
            int counterRotationApps = 0;
            bool fromOK = true;
            List<FertilizerSources> fromNGSs = SnapPlus.GetData.Data.getFertilizerSources(Guid.Empty, FromName.ID);
            foreach (FertilizerSources fromNGS in fromNGSs)
            {
                if (years.IndexOf(fromNGS.CropYear) < 0)
                    years.Add(fromNGS.CropYear);
                Guid oldID = fromNGS.ID;
                string oldName = fromNGS.fertilizerName;

                // See if there is an existing source that matches the 'to' value.
                bool wasDeleted = true;
                FertilizerSources toNGS = SnapPlus.GetData.Data.getFertilizerSource(fromNGS.farmID, fromNGS.CropYear, name);
                // A record with an empty ID counts as not found, so the lookup falls through to
                // the search by 'to' ID.
                if ((toNGS != null) && !toNGS.ID.Equals(Guid.Empty))
                {   // Both 'from' and 'to' exist, if they are the same then do not delete the 'from'
                    if (fromNGS.ID.Equals(toNGS.ID))
                        wasDeleted = false;
                }
                else
                {   // From exists but to does not
                    // Just change the 'from' into a 'to'
                    toNGS = SnapPlus.GetData.Data.getFertilizerSourceByID(fromNGS.farmID, Guid.Empty, ToName.ID, fromNGS.CropYear);
                    if ((toNGS == null) || toNGS.ID.Equals(Guid.Empty))
                    {
                        toNGS = fromNGS;
                        toNGS.fertilizerID = ToName.ID;
                        toNGS.fertilizerName = ToName.Name;
                        wasDeleted = false;
                    }
                }
                // Check to see if fertilizer source has changed
                bool checkApps = false;
                // N, P2O5, K2O, the solid flag and liquid density all change how fertilizer
                // applications are calculated; any difference sends the fields using the source to
                // model updates.
                if (!fromNGS.N.Equals(toNGS.N)) checkApps = true;
                if (!fromNGS.P2O5.Equals(toNGS.P2O5)) checkApps = true;
                if (!fromNGS.K2O.Equals(toNGS.K2O)) checkApps = true;
                if (!fromNGS.IsSolid.Equals(toNGS.IsSolid)) checkApps = true;
                if (!fromNGS.LiquidDensity.Equals(toNGS.LiquidDensity)) checkApps = true;

                fromNGS.fertilizerID = toNGS.fertilizerID;
                fromNGS.fertilizerName = toNGS.fertilizerName;
                counter++;

                // Now move all the fertilizer applications that use the fertilizer source.
                List<FertilizerApps> apps = SnapPlus.GetData.Data.getFertilizerAppsBySourceID(fromNGS.farmID, oldID);
                foreach (FertilizerApps app in apps)
                {
                    app.sourceName = name;
                    app.sourceID = toNGS.ID;
                    counterApps++;
                    if (checkApps)
                    {   // If fertilizer source was changed and it IS used in 'from' field then change the app's data - this is
                        // the same code as 'UpdateMaterialCalculations'
                        if (changedFields.FindIndex(Item => Item.ID.Equals(app.fieldID)) < 0)
                        {
                            Fields f = SnapPlus.GetData.Data.getFieldByID(app.farmID, app.fieldID);
                            if (!f.ID.Equals(Guid.Empty))
                                changedFields.Add(f);
                        }
                    }
                }
                // Now move all the rotation applications that use the fertilizer source
                List<RotationApps> ras = SnapPlus.GetData.Data.getRotationAppsBySourceID(fromNGS.farmID, oldID);
                foreach (RotationApps ra in ras)
                {
                    ra.sourceName = name;
                    ra.sourceID = toNGS.ID;
                    counterRotationApps++;
                }
                // Now delete the old fertilizer source
                if (wasDeleted)
                {
                    // The 'from' source is deleted and saved only when a separate 'to' record was
                    // found for that year.
                    SnapPlus.RemoveData.Data.DeleteFromList(fromNGS);
                    SnapPlus.DataAccess.Data.Save(false);
                }
            }
            // Delete the old names.
            if (fromOK)
                SnapPlus.RemoveData.Data.DeleteFromList(FromName);
            results = results + "\r\n\t" + counter.ToString() + " fertilizer source name changed.";
            if (counter != 1) results = results.Replace("source name", "source names");
            results = results + "\r\n\t" + counterApps.ToString() + " fertilizer application name changed.";
            if (counterApps != 1) results = results.Replace("application name", "application names");
            results = results + "\r\n\t" + counterRotationApps.ToString() + " rotation application name changed.";
            if (counterRotationApps != 1) results = results.Replace("rotation application name", "rotation application names");
            MessageBox.Show(results, "Modify fertilizer source name.");

            SnapPlus.DataAccess.Data.Save(false);
            retVal = true;
            return retVal;
        }

    }
}
