/*
 * Copies fields and their linked records from another farm file into the open farm, exports
 * selected fields to a new farm file, and asks the user which fields and crop years an export
 * should cover. ImportFields reads everything from the source file through MergeFarms, with each
 * old field ID paired by list position to a freshly made one. It then posts in three guarded
 * stages: counties, crops, sub-farms, fields with their plans, restrictions, map rows and soil
 * tests; then crop years, lime, fertilizer and nutrient names, sources and applications, and
 * nearby map features; then it reruns the non-erosion models. Names and sources that already exist
 * are reused, and a clashing formulation gets a prefixed or postfixed copy, recorded in
 * replacement dictionaries keyed by source ID so applications can be relinked. ImportFarms calls
 * ImportFields once per chosen file, and every caller shares the single instance returned by Data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Tabs;
using SnapPlus.Utility;
using DatabaseMaint;
using SnapPlus.DejaDAL;
using SnapPlus.Models;
using Common_Core_Classes;
using System.Diagnostics;
using System.IO;
using NetTopologySuite.IO;
namespace SnapPlusV2.ImportExport
{
    /// <summary>
    /// One shared instance is reached through Data, and the private constructor stops any other
    /// from being made. LastError collects messages from getSubFarmNameData. callBackProgress may
    /// stay null because it is invoked with ?., and main is the owner handed to each message box.
    /// </summary>
    public class FieldsImport : AbstractSnapPlus
    {
        /// <summary>
        /// Codes accepted as exportCode by getExportFields and getExportFieldsSubfarm. 0 reads
        /// nutrient application years, 1 reads soil test dates, and 2 reads fertilizer and lime
        /// application years. Any other value makes those methods return false.
        /// </summary>
        public const int EXPORT_NUTRIENTS = 0;
        public const int EXPORT_SOILTESTS = 1;
        public const int EXPORT_FERTILIZERS = 2;
        /// <summary>
        /// Each entry is the data table name, a dash and the error text, appended by
        /// getSubFarmNameData. Nothing in this class clears the list.
        /// </summary>
        public List<string> LastError { get; set; }
        /// <summary>
        /// Built once when the class is first used and returned by Data, so all callers share
        /// LastError, callBackProgress and main.
        /// </summary>
        private static readonly FieldsImport instance = new FieldsImport();
        private FieldsImport() 
        {
            LastError = new List<string>();
        }
        public static FieldsImport Data { get { return instance; } }
        /// <summary>
        /// Two lime sources count as the same formulation when their NI values are equal, and no
        /// other property is compared. A false result sends the import on to search other
        /// formulations, and if none matches it creates a prefixed lime name.
        /// </summary>
        private bool isSameFormulation(LimeSources mySource, LimeSources obj)
        {
            bool retVal = true;
            if (!mySource.NI.Equals(obj.NI)) retVal = false;
            return retVal;
        }
        /// <summary>
        /// Fertilizer sources are compared on IsSolid, LiquidDensity, N, P2O5, K2O and S, stopping
        /// at the first unequal value. Example: two solid 46-0-0 sources with equal density and S
        /// match, but 46-0-0 against 45-0-0 fails on N and leads to a separately named source.
        /// </summary>
        private bool isSameFormulation(FertilizerSources mySource, FertilizerSources obj)
        {
            bool retVal = true;
            if (!mySource.IsSolid.Equals(obj.IsSolid)) retVal = false;
            else if (!mySource.LiquidDensity.Equals(obj.LiquidDensity)) retVal = false;
            else if (!mySource.N.Equals(obj.N)) retVal = false;
            else if (!mySource.P2O5.Equals(obj.P2O5)) retVal = false;
            else if (!mySource.K2O.Equals(obj.K2O)) retVal = false;
            else if (!mySource.S.Equals(obj.S)) retVal = false;
            return retVal;
        }
        /// <summary>
        /// Nutrient sources are compared on IsSolid, DM, N, NIncorp, NInject, P2O5 and K2O in that
        /// order; S is not part of this test. The first unequal value ends the comparison with
        /// false.
        /// </summary>
        private bool isSameFormulation(NutrientSources mySource, NutrientSources obj)
        {
            bool retVal = true;
            if (!mySource.IsSolid.Equals(obj.IsSolid)) retVal = false;
            else if (!mySource.DM.Equals(obj.DM)) retVal = false;
            else if (!mySource.N.Equals(obj.N)) retVal = false;
            else if (!mySource.NIncorp.Equals(obj.NIncorp)) retVal = false;
            else if (!mySource.NInject.Equals(obj.NInject)) retVal = false;
            else if (!mySource.P2O5.Equals(obj.P2O5)) retVal = false;
            else if (!mySource.K2O.Equals(obj.K2O)) retVal = false;
            return retVal;
        }
        /// <summary>
        /// Builds a field name that IndexOfField does not report as taken. It makes sure the farm
        /// prefix is present, then tries a " (dup)" ending, then numbered forms. Example with
        /// prefix "F1", spacer " " and name "North": it returns "F1 North" if free, else "F1 North
        /// (dup)", else the first free "F1 North (dup-01)" up to "(dup-99)", because
        /// i.ToString("-00") writes the dash as a literal. If all 99 are taken, "F1 North (dup)" is
        /// returned.
        /// </summary>
        private string getDuplicateName(string FarmPrefix, string spacer, string theName)
        {
            string retval = theName;
            // A name that already starts with the prefix is left unchanged, so calling this twice
            // on the same field does not stack the prefix.
            if (theName.StartsWith(FarmPrefix) == false) retval = FarmPrefix + spacer + theName;
            // An IndexOfField result below zero is taken to mean the name is free in any
            // farm, because it is called with Guid.Empty.
            if (GetData.Data.IndexOfField(Guid.Empty, retval) < 0) return retval;
            // The ending is added only when it is absent, so a repeated call never produces "(dup)
            // (dup)".
            if (theName.EndsWith(" (dup)") == false) retval = retval + " (dup)";
            if (GetData.Data.IndexOfField(Guid.Empty, retval) < 0) return retval;
            //check for a free name
            if (string.IsNullOrWhiteSpace(retval) == false) theName = retval;
            if (theName.StartsWith(FarmPrefix) == false) theName = FarmPrefix + spacer + retval;
            else if (theName.EndsWith(" (dup)") == false) theName = retval + " (dup)";
            // At this point the candidate ends in " (dup)". The numbered search strips that ending
            // and takes the first form from " (dup-01)" upward that IndexOfField does not find.
            if (theName.EndsWith(" (dup)") == true)
            {
                string baseName = theName.Replace(" (dup)", "");
                for (int i = 1; i < 100; i++)
                {
                    string testName = baseName + " (dup" + i.ToString("-00") + ")";
                    if (GetData.Data.IndexOfField(Guid.Empty, testName) < 0)
                    {
                        retval = testName;
                        break;
                    }
                }
            }
            else if (theName.Contains(" (dup")==true)
            {
                int index = theName.IndexOf(" (dup)");
                string basename = theName.Substring(0, index);
                for (int i = 1; i < 100; i++)
                {
                    string testName = basename + " (dup" + i.ToString("-00") + ")";
                    if (GetData.Data.IndexOfField(Guid.Empty, testName) < 0)
                    {
                        retval = testName;
                        break;
                    }
                }
            }
            else retval = theName + " (dup)";
            return retval;
        }
        /// <summary>
        /// Receives the file name being imported and a whole-number percent. ImportFarms calls it
        /// before each file and once with "Import Complete" and 100 at the end.
        /// </summary>
        public CallFieldImportProgress callBackProgress = null;
        /// <summary>
        /// Owner window for the message boxes shown by ImportFarms and ExportFields.
        /// </summary>
        public MainForm main;
        /// <summary>
        /// Import a SnapPlus farm.  Two steps.
        /// 1.  Create master lists that link nutrient, fertilizer, and lime apps.
        /// 2.  Post all SnapPlus data.
        /// </summary>
        /// <param name="importParams">The farm prefix is appened to the field name.</param>
        public string ImportFields(TDialogFieldImportExportParams importParams, bool importextramapfeatures)
        {
            string retVal = "";
            //Master Lists.  Tie Guid in source file to guid in currently open farm.
            //  Gathers needed data, may be more than some of the dependent apps.
            List<string> currentFieldNames = new List<string>();
            List<string> currentCropNames = new List<string>();
            List<string> currentCountyNames = new List<string>();
            List<Fields> selectedFields = new List<Fields>();
            // The open farm's ID is passed to every MergeFarms reader and stamped on every posted
            // record.
            Guid currentFarmID = GetData.Data.getCurrentFarmID();
            // The year range is set on the shared MergeFarms instance before the readers below
            // run; those reader calls take no year arguments.
            MergeFarms.Data.StartYear = importParams.StartYear;
            MergeFarms.Data.EndYear = importParams.EndYear;
            List<string> allCrops = new List<string>();
            List<SelectedCrops> selectedCrops = new List<SelectedCrops>();
            List<SelectedCounties> selectedCounties = new List<SelectedCounties>();
            //Will import fields regardless of farm, but not all options 
            //  imported crops and counties
            try
            {
                // allCrops is reused. It first holds the open farm's selected crop names for the
                // crop reader, then the selected county names for the county reader.
                allCrops = GetData.Data.fillSelectedCropsList();
                selectedCrops = MergeFarms.Data.getSelectedCropData(importParams.FarmFile, currentFarmID, allCrops);
                allCrops = GetData.Data.fillSelectedCountiesList();
                selectedCounties = MergeFarms.Data.getSelectedCountyData(importParams.FarmFile, currentFarmID, allCrops);
            }
            catch (Exception e5)
            {
                Log.WriteEntry(e5.Message, "Import Fields", Log.Error);
                return e5.Message;
            }
            //  existing field info needed to link soil data.
            currentFieldNames = new List<string>();
            List<Fields> sourceFields = new List<Fields>();
            //linking table vs. field keys may exist. 
            List<Guid> oldFieldIDs = new List<Guid>();
            //overlapping fieldID is updated in the currently open farm.
            List<Guid> newFieldIDs = new List<Guid>();
            List<Fields> replacedFields = new List<Fields>();
            //
            //convert the farm file fields from use set by the user via IsSelected  to all selected for the rest of the routine.
            List<FieldPlans> fieldPlans = new List<FieldPlans>();
            List<FieldRestrictions> fieldRestrictions = new List<FieldRestrictions>();
            List<FarmFieldsXref> currentFarmFields = new List<FarmFieldsXref>();
            List<FieldSpreadableAcres> fieldSpreadableAcres = new List<FieldSpreadableAcres>();
            try
            {
                // The open farm's field names go to getFieldData so it can see which names exist.
                // A cross-reference row for each existing field is also kept and posted again
                // later.
                foreach (Fields obj in GetData.Data.getFieldsNotEmpty())
                {
                    currentFieldNames.Add(obj.Name);
                    FarmFieldsXref fr = new FarmFieldsXref {  farmID = currentFarmID, fieldID=obj.ID };
                    currentFarmFields.Add(fr);
                }
                // Each selected source field gets a fresh Guid at the same list position, so
                // oldFieldIDs[i] and newFieldIDs[i] always describe the same field. Every reader
                // below and the posting loop rely on that pairing to relink child rows.
                foreach (Fields field in importParams.SelectedFields)
                {
                    sourceFields.Add(field);
                    oldFieldIDs.Add(field.ID);
                    newFieldIDs.Add(Guid.NewGuid());
                }
                // Each reader receives both ID lists. The posting loop later matches each returned
                // field's ID against either list, so a field may come back carrying its old ID or
                // its new one.
                replacedFields = MergeFarms.Data.getFieldData(importParams.FarmFile, currentFarmID, oldFieldIDs, newFieldIDs, currentFieldNames);
                fieldPlans = MergeFarms.Data.getFieldPlanData(importParams.FarmFile, currentFarmID, oldFieldIDs, newFieldIDs);
                fieldRestrictions = MergeFarms.Data.getFieldRestrictionData(importParams.FarmFile, currentFarmID, oldFieldIDs, newFieldIDs);
                fieldSpreadableAcres = MergeFarms.Data.getFieldSpreadableAcresData(importParams.FarmFile, currentFarmID, oldFieldIDs, newFieldIDs);
            }
            catch (Exception e4)
            {
                Log.WriteEntry(e4.Message, "Import Fields", Log.Error);
                return e4.Message;
            }

            DataAccess.Data.Save(false);
            // Sub-farm names are listed with Guid.Empty as the farm ID. getSubFarmNameData
            // rewrites each imported field's subFarmName to the matching spelling and returns only
            // the names that are new, which are posted later.
            List<string> subFarmNames = GetData.Data.fillSubFarmNamesList(Guid.Empty); //no farm
            List<SubFarmNames> subFarmNameNameList = getSubFarmNameData(importParams.FarmFile, currentFarmID, subFarmNames, ref replacedFields);

            List<Guid> NewSoilTestIDs = new List<Guid>();
            List<Guid> OldSoilTestIDs = new List<Guid>();
            // getSoilTestData fills NewSoilTestIDs and OldSoilTestIDs as paired lists. Samples and
            // crop years are read after it, so they receive the filled lists.
            List<SoilTests> soilTests = MergeFarms.Data.getSoilTestData(importParams.FarmFile, currentFarmID, oldFieldIDs, newFieldIDs, ref NewSoilTestIDs, ref OldSoilTestIDs);
            List<SoilTestSamples> soilTestSamples = MergeFarms.Data.getSoilTestSampleData(importParams.FarmFile, currentFarmID, oldFieldIDs, newFieldIDs, NewSoilTestIDs, OldSoilTestIDs);

            List<CropYears> cropYears = MergeFarms.Data.getCropYearData(importParams.FarmFile, currentFarmID, oldFieldIDs, newFieldIDs, NewSoilTestIDs, OldSoilTestIDs);
            List<NutrientNames> nutNames = new List<NutrientNames>();
            List<NutrientSources> nutSources = new List<NutrientSources>();
            List<BiosolidSources> BiosolidSources = new List<BiosolidSources>();
            List<NutrientApps> nutApps = new List<NutrientApps>();
            List<ManureAnalysis> manureAnalysis = new List<ManureAnalysis>();
            List<Guid> oldNutNameIDs = new List<Guid>();
            List<Guid> oldNutSourceIDs = new List<Guid>();
            // Application data is read only for the kinds chosen in importParams. For a kind that
            // is not chosen the lists stay empty and its posting loops below do nothing. The name
            // reader fills the old name IDs that the source reader needs, and the source reader
            // fills the old source IDs used by the application reader, so this order must stay.
            if (importParams.UseNutrientApps)
            {
                // allCrops is cleared before each name reader, so these readers get an empty list
                // instead of the county names left from above.
                allCrops.Clear();
                nutNames = MergeFarms.Data.getNutrientNameData(importParams.FarmFile, currentFarmID, allCrops, ref oldNutNameIDs);
                nutSources = MergeFarms.Data.getNutrientSourceData(importParams.FarmFile, currentFarmID, nutNames, oldNutNameIDs, ref oldNutSourceIDs);
                BiosolidSources = MergeFarms.Data.getBiosolidSourceData(importParams.FarmFile, currentFarmID, nutSources,oldNutSourceIDs);
                nutApps = MergeFarms.Data.getNutrientAppData(importParams.FarmFile, currentFarmID, oldFieldIDs, newFieldIDs, nutSources, oldNutSourceIDs);
            }

            List<FertilizerNames> fertNames = new List<FertilizerNames>();
            List<FertilizerSources> fertSources = new List<FertilizerSources>();
            List<FertilizerApps> fertApps = new List<FertilizerApps>();
            List<Guid> oldFertNameIDs = new List<Guid>();
            List<Guid> oldFertSourceIDs = new List<Guid>();
            if (importParams.UseFertilizerApps)
            {
                allCrops.Clear();
                fertNames = MergeFarms.Data.getFertilizerNameData(importParams.FarmFile, currentFarmID, allCrops, ref oldFertNameIDs);
                fertSources = MergeFarms.Data.getFertilizerSourceData(importParams.FarmFile, currentFarmID, fertNames, oldFertNameIDs, ref oldFertSourceIDs);
                fertApps = MergeFarms.Data.getFertilizerAppDta(importParams.FarmFile, currentFarmID, oldFieldIDs, newFieldIDs, fertSources, oldFertSourceIDs);
            }
            List<LimeNames> limeNames = new List<LimeNames>();
            List<LimeSources> limeSources = new List<LimeSources>();
            List<LimeApps> limeApps = new List<LimeApps>();
            List<Guid> oldLimeNameIDs = new List<Guid>();
            List<Guid> oldLimeSourceIDs = new List<Guid>();
            if (importParams.UseLimeApps)
            {
                allCrops.Clear();
                limeNames = MergeFarms.Data.getLimeNameData(importParams.FarmFile, currentFarmID, allCrops, ref oldLimeNameIDs);
                limeSources = MergeFarms.Data.getLimeSourceData(importParams.FarmFile, currentFarmID, limeNames, oldLimeNameIDs, ref oldLimeSourceIDs);
                limeApps = MergeFarms.Data.getLimeAppData(importParams.FarmFile, currentFarmID, oldFieldIDs, newFieldIDs, limeSources, oldLimeSourceIDs);
            }

            // geoFarm supplies the SnapMapFarmID stamped on every imported map field, soil,
            // restriction and nearby feature row.
            Guid geoFarmID = GetData.Data.getCurrentFarmID();
            mapFarm geoFarm = GetData.Data.getMapFarm(geoFarmID);
            List<mapFarm> geoMapFarmList = new List<mapFarm>();
            List<mapFields> geoMapFieldList = new List<mapFields>();
            List<mapFieldSoils> geoMapFieldSoilsList = new List<mapFieldSoils>();
            List<mapRestrictions> geoMapRestrictionList = new List<mapRestrictions>();
            List<mapFeatures> geoFeatureList = new List<mapFeatures>();
            List<mapPolygonFeatures> geoPolygonFeatureList = new List<mapPolygonFeatures>();
            List<mapSoilSamplePoints> geoSoilSampleFeatureList = new List<mapSoilSamplePoints>();
            List<mapSpreadableAcres> geoSpreadableAcreList = new List<mapSpreadableAcres>();
            // Map data is read only when at least one field was read. Otherwise every geo list
            // stays empty and the map steps below find nothing.
            if (replacedFields.Count > 0)
            {
                geoMapFarmList = MergeFarms.Data.getMapFarmList(importParams.FarmFile);
                geoMapFieldList = MergeFarms.Data.getMapFieldsList(importParams.FarmFile, oldFieldIDs, newFieldIDs,replacedFields);
                geoMapFieldSoilsList = MergeFarms.Data.getMapFieldSoilsList(importParams.FarmFile, oldFieldIDs, newFieldIDs, geoMapFieldList);
                geoMapRestrictionList = MergeFarms.Data.getMapRestrictionsList(importParams.FarmFile, oldFieldIDs, newFieldIDs, geoMapFieldList);
                geoFeatureList = MergeFarms.Data.getMapFeaturesList(importParams.FarmFile);
                geoPolygonFeatureList = MergeFarms.Data.getMapPolygonFeaturesList(importParams.FarmFile);
                geoSoilSampleFeatureList = MergeFarms.Data.getMapSoilSampleFeaturesList(importParams.FarmFile);
                geoSpreadableAcreList = MergeFarms.Data.getMapSpreadableAcresList(importParams.FarmFile);
            }
            //
            int value = 0;
            // The spacer placed between FarmPrefix and a field name is a space, unless the prefix
            // parses as a number, already ends with a space or dash, or is blank. Examples with
            // the field "North": prefix "Farm" gives "Farm North", "12" gives "12North" and "F-"
            // gives "F-North".
            string spacer = " ";
            if (Int32.TryParse(importParams.FarmPrefix, out value)) spacer = "";
            else if (importParams.FarmPrefix.EndsWith(" ")) spacer = "";
            else if (importParams.FarmPrefix.EndsWith("-")) spacer = "";
            else if (string.IsNullOrWhiteSpace(importParams.FarmPrefix.Replace(" ", "").Trim())) spacer = "";
            try
            {
                // A county is added only when getSelectedCounty finds none by that name. Crops,
                // new sub-farm names and the open farm's field cross-references are added without
                // a check, each restamped with the current farm ID.
                foreach (SelectedCounties county in selectedCounties)
                {
                    county.farmID = currentFarmID;
                    if (GetData.Data.getSelectedCounty(county.countyName) == null) UpdateData.Data.AddToList(county, false);
                }
                foreach (SelectedCrops crop in selectedCrops)
                {
                    crop.farmID = currentFarmID;
                    SelectedCrops selCrop = GetData.Data.getSelectedCrop(crop.cropName);
                    UpdateData.Data.AddToList(crop, false);
                }
                foreach (SubFarmNames obj in subFarmNameNameList)
                {
                    obj.farmID = currentFarmID;
                    UpdateData.Data.AddToList(obj, false);
                }
                foreach (FarmFieldsXref obj in currentFarmFields)
                {
                    obj.farmID = currentFarmID;
                    UpdateData.Data.AddToList(obj, false);
                }
                //Add the fields to the current farm. Use the new GUIDs. Use old GUIDs to access the arrays of master data. Update the master arrays as applicable.
                foreach (Fields obj in replacedFields)
                {
                    string tmpName = obj.Name;
                    Guid oldFieldID = Guid.Empty;
                    Guid newFieldID = Guid.Empty;
                    // The field's current ID is searched for in both lists, and whichever list
                    // matches gives the index that pairs it with its partner. Example: if obj.ID
                    // equals newFieldIDs[3], oldFieldID becomes oldFieldIDs[3]. If the ID is in
                    // neither list, both stay Guid.Empty and the field takes Guid.Empty as its ID
                    // below.
                    int oldFieldIndex = oldFieldIDs.FindIndex(f => f.Equals(obj.ID));
                    int newFieldIndex = newFieldIDs.FindIndex(f => f.Equals(obj.ID));
                    if (oldFieldIndex < 0 && newFieldIndex >= 0) //not in old field lists but replaced with new IDs
                    {
                        newFieldID = newFieldIDs[newFieldIndex];
                        oldFieldID = oldFieldIDs[newFieldIndex];
                    }
                    if (newFieldIndex < 0 && oldFieldIndex >= 0) //just update field no new IDS needed.
                    {
                        oldFieldID = oldFieldIDs[oldFieldIndex];
                        newFieldID = newFieldIDs[oldFieldIndex];
                    }
                    // PrefixCode chooses what goes in front of the name. 4 uses FsaTract, 2 uses
                    // subFarmName, 1 uses FarmPrefix with the spacer, and any other value adds
                    // nothing. The chosen value must be non-blank, otherwise the name stays as it
                    // is. Example: code 2 with the sub-farm "East" turns "North" into "East
                    // North".
                    if (importParams.PrefixCode == 4 && string.IsNullOrWhiteSpace(obj.FsaTract) == false)
                    {
                        obj.Name = obj.FsaTract + " " + obj.Name;
                    }
                    if (importParams.PrefixCode == 2 && string.IsNullOrWhiteSpace(obj.subFarmName) == false)
                    {
                        obj.Name = obj.subFarmName + " " + obj.Name;
                    }
                    if (importParams.PrefixCode == 1 && string.IsNullOrWhiteSpace(importParams.FarmPrefix) == false)
                    {
                        obj.Name = importParams.FarmPrefix + spacer + obj.Name;
                    }
                    // When the prefixed name is already in use, getDuplicateName is applied, and
                    // applied again if the result is still found. Both calls pass FarmPrefix even
                    // when PrefixCode chose another prefix, so the name may also gain FarmPrefix.
                    if (GetData.Data.IndexOfField(obj.farmID, obj.Name) >= 0)
                    {
                        obj.Name = getDuplicateName(importParams.FarmPrefix, spacer, obj.Name);

                        if (GetData.Data.IndexOfField(obj.farmID, obj.Name) >= 0)
                            obj.Name = getDuplicateName(importParams.FarmPrefix, spacer, obj.Name);
                    }

                    // From here the field carries its new ID and the open farm's ID. The child
                    // lookups below search by obj.ID and fall back to oldFieldID.
                    obj.ID = newFieldID;
                    obj.AlphaNumericName = Parsers.Data.GetAlphaNumericString(obj.Name);
                    obj.farmID = currentFarmID;
                    // The label is built from the soil symbols as imported, before the checks
                    // below may blank them. Example: "F1 North" with symbols "A" and "B" gives "F1
                    // North (A,B)".
                    obj.Label = obj.Name + " (" + obj.SoilSymbol + "," + obj.SoilSymbolAg + ")";
                    // Each soil symbol and series pair is checked against the map unit lookup for
                    // the field's county. When the lookup returns null or an empty ID, both values
                    // of that pair are set to empty strings.
                    SnapPlus.LookupDAL.SoilsData_A2809MapUnits rec = 
                        GetLookup.Data.getSoilsMapUnitData(obj.County, obj.SoilSymbol, obj.SoilSeries);
                    if (rec == null || rec.ID.Equals(Guid.Empty))
                    {
                        obj.SoilSymbol = "";
                        obj.SoilSeries = "";
                    }
                    rec = GetLookup.Data.getSoilsMapUnitData(obj.County, obj.SoilSymbolAg, obj.SoilSeriesAg);
                    if (rec == null || rec.ID.Equals(Guid.Empty))
                    {
                        obj.SoilSymbolAg = "";
                        obj.SoilSeriesAg = "";
                    }

                    // Only a field that getField does not find by its new ID and name is posted,
                    // together with its plan, restriction and map rows. A field that is found is
                    // not posted, but it is still added to selectedFields for the model run.
                    Fields sameField = GetData.Data.getField(obj.ID, obj.Name);
                    if (sameField == null)
                    {
                        // The field's earliest imported crop year is passed to AddToList; with no
                        // crop years, DateTimeUtil's current crop year is used instead. Example:
                        // crop years 2022, 2020 and 2021 give 2020.
                        List<CropYears> minCY = cropYears.FindAll(f => f.fieldID.Equals(obj.ID)).OrderBy(o => o.CropYear).ToList<CropYears>();
                        if (minCY.Count > 0)
                        {
                            SnapPlus.UpdateData.Data.AddToList(obj, minCY[0].CropYear, false);
                        }
                        else
                        {
                            int defaultYear = DateTimeUtil.getCropYear();
                            SnapPlus.UpdateData.Data.AddToList(obj, defaultYear, false);
                        }
                        
                        // The source plan is looked up first by the new field ID and then by the
                        // old one, since the reader may have stored either.
                        FieldPlans plan = fieldPlans.Find(f => f.fieldID.Equals(newFieldID));
                        if (plan == null) plan = fieldPlans.Find(f => f.fieldID.Equals(oldFieldID));
                        FieldPlans tmpplan = GetData.Data.getFieldPlans(obj.farmID, obj.ID);
                        // If the open farm already has a plan for this field, that plan is
                        // overwritten in place from the source plan and relinked to this farm and
                        // field. With no source plan it gets the current year and a one-year
                        // rotation instead. Otherwise a new plan is built the same way, given a
                        // new ID and posted.
                        if (tmpplan != null && tmpplan.ID.Equals(Guid.Empty) == false)
                        {
                            if (plan != null)
                            {
                                Guid id = obj.ID;
                                SnapPlus.Utility.Classes.CopyTo(plan, tmpplan);
                                tmpplan.ID = id;
                                tmpplan.farmID = obj.farmID;
                                tmpplan.fieldID = obj.ID;
                            }
                            else
                            {
                                tmpplan.StartYear = DateTime.Now.Year;
                                tmpplan.RotationLength = 1;
                            }

                        }
                        else
                        {
                            FieldPlans tmpFP = new FieldPlans();
                            if (plan != null)
                            {
                                SnapPlus.Utility.Classes.CopyTo(plan, tmpFP);
                            }
                            else
                            {
                                tmpFP.StartYear = DateTime.Now.Year;
                                tmpFP.RotationLength = 1;
                            }
                            tmpFP.ID = Guid.NewGuid();
                            tmpFP.farmID = obj.farmID;
                            tmpFP.fieldID = obj.ID;
                            UpdateData.Data.AddToList(tmpFP, false);
                        }
                        // Restrictions follow the plan pattern. An existing restriction with no
                        // source counterpart is left unchanged, and a new one without a source
                        // gets only its IDs.
                        FieldRestrictions restrict = fieldRestrictions.Find(f => f.fieldID.Equals(newFieldID));
                        if (restrict == null) restrict = fieldRestrictions.Find(f => f.fieldID.Equals(oldFieldID));
                        FieldRestrictions tmpRestrict = GetData.Data.getFieldRestrictions(obj.farmID, obj.ID);
                        if (tmpRestrict != null && tmpRestrict.ID.Equals(Guid.Empty) == false)
                        {
                            if (restrict != null)
                            {
                                Guid id = obj.ID;
                                SnapPlus.Utility.Classes.CopyTo(restrict, tmpRestrict);
                                tmpRestrict.ID = id;
                                tmpRestrict.farmID = obj.farmID;
                                tmpRestrict.fieldID = obj.ID;
                            }
                        }
                        else
                        {
                            FieldRestrictions tmpFR = new FieldRestrictions();
                            if (restrict != null)
                            {
                                SnapPlus.Utility.Classes.CopyTo(restrict, tmpFR);
                            }
                            tmpFR.ID = Guid.NewGuid();
                            tmpFR.farmID = obj.farmID;
                            tmpFR.fieldID = obj.ID;
                            UpdateData.Data.AddToList(tmpFR, false);
                        }
                        // Map rows are handled only for fields that have a source map field, found
                        // by the field's new ID.
                        mapFields mapfield = geoMapFieldList.Find(f => f.fieldID.Equals(obj.ID));
                        if (mapfield != null)
                        {
                            // The old SnapMapFieldID and map ID are captured before the row is
                            // relinked, because soils and restrictions are matched on the former
                            // and spreadable acres on the latter. A blank SnapMapFieldID is
                            // replaced by the text "NULL" for that matching.
                            string snapMapFieldID = mapfield.SnapMapFieldID;
                            Guid oldMapID = mapfield.ID;
                            if (string.IsNullOrWhiteSpace(snapMapFieldID)) snapMapFieldID = "NULL";
                            mapfield.ID = Guid.NewGuid();
                            mapfield.farmID = currentFarmID;
                            mapfield.fieldID = obj.ID;
                            mapfield.Name = obj.Name;
                            mapfield.Label = obj.Name;
                            // Crop and tillage labels start as "[na]". The acres label uses
                            // thousands separators and at most two decimals, so 1234.5 acres gives
                            // "North [1,234.5]" and 40 gives "North [40]".
                            mapfield.LabelCropTillage = obj.Name + " [na]";
                            mapfield.LabelCropYield = obj.Name + " [na]";
                            mapfield.LabelNameAcres = obj.Name + " [" + obj.Acres.ToString("###,###,###,##0.##") + "]";
                            mapfield.SnapMapFarmID = geoFarm.SnapMapFarmID;
                            mapfield.SnapMapFieldID = "";
                            // A distance text starting with "Miss" is replaced by the field's
                            // SlopeLengthToWater when the measured distance is not negative. The
                            // new text can then fall into the "More" branch that follows.
                            if (mapfield.DistanceToPerennialWater.StartsWith("Miss") && mapfield.DistToWaterFeet >= 0)
                            {
                                //test for use of the listed slopetowater value - likely closer than missing string or not an accurate distance
                                mapfield.DistanceToPerennialWater = obj.SlopeLengthToWater;
                            }
                            // A text starting with "More" is replaced by the list entry for the
                            // band that holds DistToWaterFeet. Example: 800 feet is not below 301
                            // but is below 1001, so the entry keyed 650 is used, and 25000 feet
                            // falls through to the entry keyed 50000.
                            if (mapfield.DistanceToPerennialWater.StartsWith("More") && mapfield.DistToWaterFeet >= 0)
                            {
                                if (mapfield.DistToWaterFeet < 301) mapfield.DistanceToPerennialWater = Lists.Data.DistanceToPerennialWaterStr[150];
                                else if (mapfield.DistToWaterFeet < 1001) mapfield.DistanceToPerennialWater = Lists.Data.DistanceToPerennialWaterStr[650];
                                else if (mapfield.DistToWaterFeet < 5001) mapfield.DistanceToPerennialWater = Lists.Data.DistanceToPerennialWaterStr[2550];
                                else if (mapfield.DistToWaterFeet < 10001) mapfield.DistanceToPerennialWater = Lists.Data.DistanceToPerennialWaterStr[7500];
                                else if (mapfield.DistToWaterFeet < 20001) mapfield.DistanceToPerennialWater = Lists.Data.DistanceToPerennialWaterStr[15000];
                                else mapfield.DistanceToPerennialWater = Lists.Data.DistanceToPerennialWaterStr[50000];
                            }

                            // The slope text follows the same two steps using SlopeToWaterPercent.
                            // For example, 5.0 percent is below 6.1 and takes the entry keyed 4,
                            // and 15 percent takes the entry keyed 50.
                            if (mapfield.BelowFieldSlopeToWater.StartsWith("Miss") && mapfield.SlopeToWaterPercent >= 0)
                            {
                                //test for use of the listed slopetowater value - likely closer than missing string or not an accurate distance
                                mapfield.BelowFieldSlopeToWater = obj.SlopeToWater;
                            }
                            if (mapfield.BelowFieldSlopeToWater.StartsWith("More") && mapfield.SlopeToWaterPercent >= 0)
                            {
                                if (mapfield.SlopeToWaterPercent < 2.1) mapfield.BelowFieldSlopeToWater = Lists.Data.BelowFieldSlopeToWaterStr[1];
                                else if (mapfield.SlopeToWaterPercent < 6.1) mapfield.BelowFieldSlopeToWater = Lists.Data.BelowFieldSlopeToWaterStr[4];
                                else if (mapfield.SlopeToWaterPercent < 12.1) mapfield.BelowFieldSlopeToWater = Lists.Data.BelowFieldSlopeToWaterStr[9];
                                else mapfield.BelowFieldSlopeToWater = Lists.Data.BelowFieldSlopeToWaterStr[50];
                            }
                            // Geometry is compared as exact WKT text. A match with any map field
                            // already in the open farm, or with an incoming map field of a
                            // different field, blanks this field's GeoFeature, adds a message to
                            // the return text and logs it. This must run before the soils,
                            // restrictions and acres steps, which drop their rows when the
                            // geometry is blank.
                            List<mapFields> currentMapFields = GetData.Data.getMapFieldsList();
                            mapFields sameGeo = new mapFields();
                            if (mapfield.GeoFeature != "" && mapfield.GeoFeature != null)
                            {
                                sameGeo = currentMapFields.Find(x => x.GeoFeature == mapfield.GeoFeature);
                            }
                            else
                            {
                                sameGeo = null;
                            }

                            mapFields SameGeofield = geoMapFieldList.Find(x => x.GeoFeature == mapfield.GeoFeature && x.fieldID!=obj.ID);
                            if (sameGeo != null || (SameGeofield!=null && !string.IsNullOrWhiteSpace(mapfield.GeoFeature)))
                            {
                                mapfield.GeoFeature = "";
                                string name = "";
                                if (sameGeo != null) name = sameGeo.Name;
                                else name = SameGeofield.Name;
                                string message = "Geometry was removed for SnapMap field " + mapfield.Name + " because the field geometry was identical to the existing field " + name;
                                retVal += "\r\n\r\n" + message;
                                Log.WriteEntry(message, "FieldsImport::ImportFields()", EventLogEntryType.Error);
                            }
                            UpdateData.Data.AddToList(mapfield, false);

                            // Soils are matched by the new field ID or the saved SnapMapFieldID,
                            // falling back to the old field ID when nothing matches. With blank
                            // geometry, including geometry just removed above, they are dropped
                            // and logged. Otherwise each gets a new ID, this farm's SnapMapFarmID,
                            // a blank SnapMapFieldID and the new field ID.
                            List<mapFieldSoils> fieldSoils = geoMapFieldSoilsList.FindAll(f => f.fieldID.Equals(obj.ID) || (!string.IsNullOrWhiteSpace(f.SnapMapFieldID) && f.SnapMapFieldID.Equals(snapMapFieldID)));
                            if (fieldSoils.Count == 0) fieldSoils = geoMapFieldSoilsList.FindAll(f => f.fieldID.Equals(oldFieldID) || (!string.IsNullOrWhiteSpace(f.SnapMapFieldID) && f.SnapMapFieldID.Equals(snapMapFieldID)));
                            if ((mapfield.GeoFeature == "" || mapfield.GeoFeature == null) && fieldSoils.Count > 0)
                            {
                                fieldSoils.Clear();
                                string message = "Soils removed for SnapMap field " + mapfield.Name + " because the field geometry did not exist";
                                Log.WriteEntry(message, "FieldsImport::ImportFields()", 2, EventLogEntryType.Error);

                            }
                            foreach (mapFieldSoils soils in fieldSoils)
                            {
                                soils.ID = Guid.NewGuid();
                                soils.SnapMapFarmID = mapfield.SnapMapFarmID;
                                soils.SnapMapFieldID = "";
                                soils.fieldID = obj.ID;
                            }
                            UpdateData.Data.AddToList(fieldSoils, false);
                            // Map restrictions go through the same matching, dropping and
                            // relinking as soils.
                            List<mapRestrictions> mapfieldRestrictions = geoMapRestrictionList.FindAll(f => f.fieldID.Equals(obj.ID) || (!string.IsNullOrWhiteSpace(f.SnapMapFieldID) && f.SnapMapFieldID.Equals(snapMapFieldID)));
                            if (mapfieldRestrictions.Count == 0) mapfieldRestrictions = geoMapRestrictionList.FindAll(f => f.fieldID.Equals(oldFieldID) || (!string.IsNullOrWhiteSpace(f.SnapMapFieldID) && f.SnapMapFieldID.Equals(snapMapFieldID)));
                            if ((mapfield.GeoFeature == "" || mapfield.GeoFeature == null) && mapfieldRestrictions.Count > 0)
                            {
                                mapfieldRestrictions.Clear();
                                string message = "Restrictions removed for SnapMap field " + mapfield.Name + " because the field geometry did not exist";
                                Log.WriteEntry(message, "FieldsImport::ImportFields()", 2, EventLogEntryType.Error);
                            }
                            foreach (mapRestrictions restrictions in mapfieldRestrictions)
                            {
                                restrictions.ID = Guid.NewGuid();
                                restrictions.SnapMapFarmID = mapfield.SnapMapFarmID;
                                restrictions.SnapMapFieldID = "";
                                restrictions.fieldID = obj.ID;
                            }
                            UpdateData.Data.AddToList(mapfieldRestrictions, false);
                            // Spreadable acres hang off the map row, so they are found by oldMapID
                            // and moved onto the new mapfield.ID. Like soils, they are dropped
                            // when the geometry is blank.
                            List<mapSpreadableAcres> mapfieldAcres = geoSpreadableAcreList.FindAll(f => f.mapID.Equals(oldMapID));
                            if ((mapfield.GeoFeature == "" || mapfield.GeoFeature == null) && mapfieldAcres.Count > 0)
                            {
                                mapfieldAcres.Clear();
                                string message = "Spreadable acres removed for SnapMap field " + mapfield.Name + " because the field geometry did not exist";
                                Log.WriteEntry(message, "FieldsImport::ImportFields()", 2, EventLogEntryType.Error);
                            }
                            foreach (mapSpreadableAcres acres in mapfieldAcres)
                            {
                                acres.ID = Guid.NewGuid();
                                acres.farmID = obj.farmID;
                                acres.mapID = mapfield.ID;
                            }
                            UpdateData.Data.AddToList(mapfieldAcres, false);
                        }
                    }
                    // Every field handled by this loop is listed for invalidation and the model
                    // run, whether it was posted or found already present.
                    selectedFields.Add(obj);
                }
                // Plans and restrictions in the source lists are added only when the open farm
                // has no record for that field. This avoids rows already written above for the
                // same field.
                foreach (FieldPlans obj in fieldPlans)
                {
                    obj.farmID = currentFarmID;
                    FieldPlans tmp = GetData.Data.getFieldPlans(obj.farmID, obj.fieldID);
                    if (tmp == null || tmp.ID.Equals(Guid.Empty))
                        UpdateData.Data.AddToList(obj, false);
                }
                foreach (FieldRestrictions obj in fieldRestrictions)
                {
                    obj.farmID = currentFarmID;
                    FieldRestrictions tmp = GetData.Data.getFieldRestrictions(obj.farmID, obj.fieldID);
                    if (tmp == null || tmp.ID.Equals(Guid.Empty))
                        UpdateData.Data.AddToList(obj, false);
                }
                // Spreadable acres, soil tests and samples are posted without an existence check,
                // restamped only with the open farm's ID.
                foreach (FieldSpreadableAcres obj in fieldSpreadableAcres)
                {
                    obj.farmID = currentFarmID;
                    UpdateData.Data.AddToList(obj, false);
                }
                foreach (SoilTests obj in soilTests)
                {
                    obj.farmID = currentFarmID;
                    UpdateData.Data.AddToList(obj, false);
                }
                foreach (SoilTestSamples obj in soilTestSamples)
                {
                    obj.farmID = currentFarmID;
                    UpdateData.Data.AddToList(obj, false);
                }

            }
            catch (Exception e3)
            {
                // An error here stops the rest of the field posting, and the import stops with
                // its message.
                Log.WriteEntry(e3.Message, "Import Fields", Log.Error);
                return e3.Message;
            }
            // Fields and their linked rows are saved before the second stage, so a failure there
            // leaves them in place.
            DataAccess.Data.Save(false);
            try
            {
                // Each crop year is moved to the open farm. Its yield goal is passed through
                // getYieldGoal for that year and crop, and a changed value is logged as a warning
                // with the field name before it is kept. A blank or "None" crop name is replaced
                // by the result of getA2809Crop.
                foreach (CropYears obj in cropYears)
                {
                    obj.farmID = currentFarmID;
                    Fields currentField = GetData.Data.getFieldByID(obj.farmID, obj.fieldID);
                    string yG = obj.YieldGoal;
                    yG = GetLookup.Data.getYieldGoal(obj.CropYear, obj.CropName, obj.YieldGoal);
                    if (obj.YieldGoal.Equals(yG) == false)
                    {
                        Log.WriteEntry(obj.CropYear + " Field:" + currentField.Name + " Crop:" + obj.CropName + "  Yield:'" + obj.YieldGoal + "' changed to '" + yG + "'", "Import Fields", Log.Warning);
                        obj.YieldGoal = yG;
                    }
                    if (string.IsNullOrWhiteSpace(obj.CropName.Trim()) || obj.CropName.Trim().Equals("None", StringComparison.OrdinalIgnoreCase))
                    {
                        obj.CropName = GetLookup.Data.getA2809Crop(obj.CropName, obj.CropYear, 1);
                    }
                    Log.WriteEntry("field '" + currentField.Name + "'; " + obj.CropYear + "; cropName '" + obj.CropName + "'; yieldGoal" + obj.YieldGoal, "ImportField", Log.Info);
                    UpdateData.Data.AddToList(obj, false);
                }
                // Lime names are merged by name, ignoring case. A name already in the open farm or
                // already posted in this import is reused and recorded in replacementLimeNames
                // under the source name's ID; otherwise the source name is posted and remembered
                // in dupLimeNames. Example: importing "Ag Lime" and "ag lime" posts one name and
                // maps the second ID to it.
                Dictionary<Guid, LimeNames> replacementLimeNames = new Dictionary<Guid, LimeNames>();
                List<LimeNames> dupLimeNames = new List<LimeNames>();
                foreach (LimeNames obj in limeNames)
                {
                    obj.farmID = currentFarmID;
                    LimeNames tmpname = GetData.Data.getLimeName(currentFarmID, obj.Name);
                    if (tmpname == null || tmpname.ID.Equals(Guid.Empty))
                    {
                        tmpname = dupLimeNames.Find(delegate (LimeNames Item) { return Item.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase); });
                    }
                    if (tmpname == null || tmpname.ID.Equals(Guid.Empty))
                    {
                        tmpname = obj;
                        dupLimeNames.Add(obj);
                        UpdateData.Data.AddToList(obj, false);
                    }
                    else if (!replacementLimeNames.ContainsKey(obj.ID)) replacementLimeNames.Add(obj.ID, tmpname);

                }
                Dictionary<Guid, LimeSources> replacementLimeSources = new Dictionary<Guid, LimeSources>();
                List<LimeSources> dupLimeSources = new List<LimeSources>();
                // Each lime source first has its name resolved, either through
                // replacementLimeNames, which also rewrites limeID and limeName, or by looking the
                // name up in the farm and then in this import. A source whose name cannot be
                // resolved is not posted.
                foreach (LimeSources obj in limeSources)
                {
                    obj.farmID = currentFarmID;
                    LimeNames name = null;
                    if (replacementLimeNames.ContainsKey(obj.limeID))
                    {
                        name = replacementLimeNames[obj.limeID];
                        obj.limeID = name.ID;
                        obj.limeName = name.Name;
                    }
                    else
                    {
                        name = GetData.Data.getLimeName(currentFarmID, obj.limeName);
                        if (name == null || name.ID.Equals(Guid.Empty))
                        {
                            name = dupLimeNames.Find(delegate (LimeNames Item) { return Item.Name.Equals(obj.limeName, StringComparison.OrdinalIgnoreCase); });
                        }
                    }
                    if (name == null || name.ID.Equals(Guid.Empty))
                    {
                        continue;
                    }
                    // The open farm and this import's earlier sources are searched for a source
                    // with the same name and crop year. When none is found the source is posted as
                    // it is and remembered in dupLimeSources.
                    LimeSources limeSource = GetData.Data.getLimeSource(obj.farmID, obj.limeName, obj.CropYear);
                    if (limeSource == null || limeSource.ID.Equals(Guid.Empty))
                    {
                        limeSource = dupLimeSources.Find(delegate (LimeSources Item) { return Item.limeName.Equals(obj.limeName, StringComparison.OrdinalIgnoreCase) && Item.CropYear.Equals(obj.CropYear); });
                    }
                    if (limeSource == null || limeSource.ID.Equals(Guid.Empty))
                    {
                        UpdateData.Data.AddToList(obj, false);
                        dupLimeSources.Add(obj); //keeps one lime source per year
                    }
                    else
                    {
                        // A found source with the same NI is reused: this source's ID is mapped to
                        // it so that applications point at the existing row, and this source is
                        // not posted.
                        if (isSameFormulation(limeSource, obj))
                        {
                            obj.limeID = limeSource.limeID;
                            obj.limeName = limeSource.limeName;
                            if (!replacementLimeSources.ContainsKey(obj.ID)) replacementLimeSources.Add(obj.ID, limeSource);
                        }
                        else
                        {
                            // When NI differs, the candidates are the farm's formulations for that
                            // year and name, plus this import's posted sources of the same year
                            // whose name starts or ends with the found name, which catches earlier
                            // prefixed copies. The first candidate with the same NI is reused.
                            List<LimeSources> tmpLimeSource = GetData.Data.getLimeSourcesFormulations(obj.farmID, obj.ID, limeSource.CropYear, limeSource.limeName);
                            List<LimeSources> limeSourceFrml = dupLimeSources.FindAll(delegate (LimeSources Item) { bool retval = false; if (Item.ID.Equals(obj.ID) == false) if (Item.CropYear.Equals(limeSource.CropYear)) retval = Item.limeName.StartsWith(limeSource.limeName, StringComparison.OrdinalIgnoreCase) || Item.limeName.EndsWith(limeSource.limeName, StringComparison.OrdinalIgnoreCase); return retval; });
                            foreach (LimeSources obj1 in limeSourceFrml)
                                tmpLimeSource.Add(obj1);
                            limeSource = null;
                            foreach (LimeSources obj1 in tmpLimeSource)
                            {

                                if (isSameFormulation(obj1, obj))
                                {
                                    limeSource = obj1;
                                    obj.limeID = limeSource.limeID;
                                    obj.limeName = limeSource.limeName;
                                    if (!replacementLimeSources.ContainsKey(obj.ID)) replacementLimeSources.Add(obj.ID, limeSource);
                                    break;
                                }
                            }
                            // When nothing matches, a new lime name of FarmPrefix, a space and the
                            // source name is posted. The source's current lime ID is mapped to it,
                            // and the source is posted under it. Example: prefix "F2" and a second
                            // "Ag Lime" for 2023 with a new NI gives "F2 Ag Lime"; a later "Ag
                            // Lime" for 2023 with that NI matches it through the EndsWith test.
                            if (limeSource == null)
                            {
                                LimeNames dupName = new LimeNames();
                                dupName.farmID = currentFarmID;
                                dupName.Name = importParams.FarmPrefix + " " + obj.limeName;
                                dupLimeNames.Add(dupName);
                                UpdateData.Data.AddToList(dupName, false);
                                if (!replacementLimeNames.ContainsKey(obj.limeID)) replacementLimeNames.Add(obj.limeID, dupName);
                                obj.limeID = dupName.ID;
                                obj.limeName = dupName.Name;
                                dupLimeSources.Add(obj);
                                UpdateData.Data.AddToList(obj, false);
                            }
                        }
                    }
                }
                // Applications are relinked through replacementLimeSources first, then by source
                // name and crop year in the farm, then by source ID and year among this import's
                // posted sources. An application with no resolved source is dropped; otherwise it
                // moves to the open farm with the resolved source's ID and lime name.
                foreach (LimeApps obj in limeApps)
                {
                    LimeSources replacedSource = null;
                    if (replacementLimeSources.ContainsKey(obj.sourceID))
                    {
                        replacedSource = replacementLimeSources[obj.sourceID];
                    }
                    else
                    {
                        replacedSource = GetData.Data.getLimeSource(obj.farmID, obj.sourceName, obj.CropYear);
                        if (replacedSource == null || replacedSource.ID.Equals(Guid.Empty))
                        {
                            replacedSource = dupLimeSources.Find(delegate (LimeSources Item) { return Item.ID.Equals(obj.sourceID) && Item.CropYear.Equals(obj.CropYear); });
                        }
                    }
                    if (replacedSource == null || replacedSource.ID.Equals(Guid.Empty)) { continue; }
                    obj.farmID = currentFarmID;
                    obj.sourceID = replacedSource.ID;
                    obj.sourceName = replacedSource.limeName;
                    UpdateData.Data.AddToList(obj, false);
                }
                // Fertilizer names are merged like lime names, except that only a null lookup
                // result counts as not found.
                Dictionary<Guid, FertilizerNames> replacementFertilizerNames = new Dictionary<Guid, FertilizerNames>();
                List<FertilizerNames> dupFertilizerNames = new List<FertilizerNames>();
                foreach (FertilizerNames obj in fertNames)
                {
                    obj.farmID = currentFarmID;
                    FertilizerNames tmpname = GetData.Data.getFertilizerName(obj.farmID, obj.Name);
                    if (tmpname == null || tmpname.ID.Equals(Guid.Empty))
                    {
                        tmpname = dupFertilizerNames.Find(delegate (FertilizerNames Item) { return Item.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase); });
                    }
                    if (tmpname == null)
                    {
                        tmpname = obj;
                        dupFertilizerNames.Add(obj);
                        UpdateData.Data.AddToList(obj, false);
                    }
                    else if (!replacementFertilizerNames.ContainsKey(obj.ID)) replacementFertilizerNames.Add(obj.ID, tmpname);
                }
                Dictionary<Guid, FertilizerSources> replacementFertilizerSources = new Dictionary<Guid, FertilizerSources>();
                Dictionary<string, FertilizerSources> replacementFertilizerSourcesByName = new Dictionary<string, FertilizerSources>();
                List<FertilizerSources> dupFertilizerSources = new List<FertilizerSources>();
                foreach (FertilizerSources obj in fertSources)
                {
                    obj.farmID = currentFarmID;
                    FertilizerNames name = null;
                    if (replacementFertilizerNames.ContainsKey(obj.fertilizerID))
                    {
                        name = replacementFertilizerNames[obj.fertilizerID];
                        obj.fertilizerID = name.ID;
                        obj.fertilizerName = name.Name;
                    }
                    else
                    {
                        name = GetData.Data.getFertilizerName(obj.farmID, obj.fertilizerName);
                        if (name == null || name.ID.Equals(Guid.Empty))
                        {
                            name = dupFertilizerNames.Find(delegate (FertilizerNames Item) { return Item.Name.Equals(obj.fertilizerName, StringComparison.OrdinalIgnoreCase); });
                        }
                    }
                    if (name == null || name.ID.Equals(Guid.Empty))
                    {
                        continue;
                    }
                    // The search for an existing source uses the farm, crop year and name. The
                    // steps after it mirror the lime steps but use the fertilizer formulation
                    // test.
                    FertilizerSources fertSource = GetData.Data.getFertilizerSource(obj.farmID, obj.CropYear, obj.fertilizerName);
                    if (fertSource == null || fertSource.ID.Equals(Guid.Empty))
                    {
                        fertSource = dupFertilizerSources.Find(delegate (FertilizerSources Item) { return Item.CropYear.Equals(obj.CropYear) && Item.fertilizerName.Equals(obj.fertilizerName, StringComparison.OrdinalIgnoreCase); });
                    }
                    if (fertSource == null || fertSource.ID.Equals(Guid.Empty))
                    {
                        UpdateData.Data.AddToList(obj, false);
                        dupFertilizerSources.Add(obj);
                    }
                    else
                    {
                        if (isSameFormulation(fertSource, obj))
                        {
                            obj.fertilizerID = fertSource.fertilizerID;
                            obj.fertilizerName = fertSource.fertilizerName;
                            if (!replacementFertilizerSources.ContainsKey(obj.ID)) replacementFertilizerSources.Add(obj.ID, fertSource);
                        }
                        else
                        {
                            // Candidate formulations come from the farm under this source's
                            // fertilizer ID, year and name, plus this import's same-year sources
                            // whose names start or end with the found name.
                            List<FertilizerSources> tmpFertilizerSource = GetData.Data.getFertilizerSourcesFormulations(obj.farmID, obj.fertilizerID, obj.CropYear, obj.fertilizerName);
                            List<FertilizerSources> fertSourceFrml = dupFertilizerSources.FindAll(delegate (FertilizerSources Item) { bool retval = false; if (Item.ID.Equals(obj.ID) == false) if (Item.CropYear.Equals(fertSource.CropYear)) retval = Item.fertilizerName.StartsWith(fertSource.fertilizerName, StringComparison.OrdinalIgnoreCase) || Item.fertilizerName.EndsWith(fertSource.fertilizerName, StringComparison.OrdinalIgnoreCase); return retval; });
                            foreach (FertilizerSources obj1 in fertSourceFrml)
                            {
                                tmpFertilizerSource.Add(obj1);
                            }
                            fertSource = null;
                            foreach (FertilizerSources obj1 in tmpFertilizerSource)
                            {
                                if (isSameFormulation(obj1, obj))
                                {
                                    fertSource = obj1;
                                    obj.fertilizerID = fertSource.fertilizerID;
                                    obj.fertilizerName = fertSource.fertilizerName;
                                    if (!replacementFertilizerSources.ContainsKey(obj.ID)) replacementFertilizerSources.Add(obj.ID, fertSource);
                                    break;
                                }
                            }
                            // A new fertilizer name puts FarmPostfix after the name when it is
                            // set, and otherwise puts FarmPrefix in front. Example: from
                            // ImportFarms, the first file's postfix "(IMP001)" turns "Urea" into
                            // "Urea (IMP001)"; with a blank postfix and prefix "F2" it becomes "F2
                            // Urea".
                            if (fertSource == null)
                            {
                                FertilizerNames dupName = new FertilizerNames();
                                dupName.farmID = currentFarmID;
                                if (string.IsNullOrWhiteSpace(importParams.FarmPostfix) == false)
                                    dupName.Name = obj.fertilizerName + " " + importParams.FarmPostfix;
                                else
                                    dupName.Name = importParams.FarmPrefix + " " + obj.fertilizerName;
                                dupFertilizerNames.Add(dupName);
                                UpdateData.Data.AddToList(dupName, false);
                                if (!replacementFertilizerNames.ContainsKey(obj.fertilizerID)) replacementFertilizerNames.Add(obj.fertilizerID, dupName);
                                obj.fertilizerID = dupName.ID;
                                obj.fertilizerName = dupName.Name;
                                dupFertilizerSources.Add(obj);
                                UpdateData.Data.AddToList(obj, false);
                            }
                        }
                    }
                }
                // Fertilizer applications resolve through replacementFertilizerSources, then by
                // source ID in the farm, then among this import's sources with the same ID and
                // year. Applications that stay unresolved are dropped.
                foreach (FertilizerApps obj in fertApps)
                {
                    FertilizerSources replacedSource = null;
                    if (replacementFertilizerSources.ContainsKey(obj.sourceID))
                    {
                        replacedSource = replacementFertilizerSources[obj.sourceID];
                    }
                    else
                    {
                        replacedSource = GetData.Data.getFertilizerSource(obj.farmID, obj.sourceID);
                        if (replacedSource == null || replacedSource.ID.Equals(Guid.Empty))
                        {
                            replacedSource = dupFertilizerSources.Find(delegate (FertilizerSources Item) { return Item.ID.Equals(obj.sourceID) && Item.CropYear.Equals(obj.CropYear); });
                        }
                    }
                    if (replacedSource == null || replacedSource.ID.Equals(Guid.Empty))
                    {
                        continue;
                    }
                    obj.farmID = currentFarmID;
                    obj.sourceID = replacedSource.ID;
                    obj.sourceName = replacedSource.fertilizerName;
                    UpdateData.Data.AddToList(obj, false);
                }
                // Nutrient names are merged like lime names, with only a null lookup result
                // counting as not found.
                Dictionary<Guid, NutrientNames> replacementNutrientNames = new Dictionary<Guid, NutrientNames>();
                List<NutrientNames> dupNutrientNames = new List<NutrientNames>();
                foreach (NutrientNames obj in nutNames)
                {
                    obj.farmID = currentFarmID;
                    NutrientNames tmpname = GetData.Data.getNutrientName(obj.farmID, obj.Name);
                    if (tmpname == null)
                    {
                        tmpname = dupNutrientNames.Find(delegate (NutrientNames Item) { return Item.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase); });
                    }
                    if (tmpname == null)
                    {
                        tmpname = obj;
                        dupNutrientNames.Add(obj);
                        UpdateData.Data.AddToList(obj, false);
                    }
                    else if (!replacementNutrientNames.ContainsKey(obj.ID)) replacementNutrientNames.Add(obj.ID, tmpname);

                }
                Dictionary<Guid, NutrientSources> replacementSourceIDs = new Dictionary<Guid, NutrientSources>();
                List<NutrientSources> dupNutrientSources = new List<NutrientSources>();
                foreach (NutrientSources obj in nutSources)
                {
                    obj.farmID = currentFarmID;
                    NutrientNames name = null;
                    if (replacementNutrientNames.ContainsKey(obj.nutrientID))
                    {
                        name = replacementNutrientNames[obj.nutrientID];
                        obj.nutrientID = name.ID;
                        obj.nutrientName = name.Name;
                    }
                    else
                    {
                        name = GetData.Data.getNutrientName(obj.farmID, obj.nutrientName);
                        if (name == null || name.ID.Equals(Guid.Empty))
                        {
                            name = dupNutrientNames.Find(delegate (NutrientNames Item) { return Item.Name.Equals(obj.nutrientName, StringComparison.OrdinalIgnoreCase); });
                        }
                    }
                    if (name == null || name.ID.Equals(Guid.Empty))
                    {
                        continue;
                    }
                    // Nutrient sources follow the lime pattern, but the search for an existing
                    // source passes Guid.Empty as the farm ID and uses the nutrient formulation
                    // test.
                    NutrientSources nutrientSource = GetData.Data.getNutrientSource(Guid.Empty, obj.nutrientName, obj.CropYear);
                    if (nutrientSource == null || nutrientSource.ID.Equals(Guid.Empty))
                    {
                        nutrientSource = dupNutrientSources.Find(delegate (NutrientSources Item) { return Item.CropYear.Equals(obj.CropYear) && Item.nutrientName.Equals(obj.nutrientName, StringComparison.OrdinalIgnoreCase); });
                    }
                    if (nutrientSource == null || nutrientSource.ID.Equals(Guid.Empty))
                    {
                        UpdateData.Data.AddToList(obj, false);
                        dupNutrientSources.Add(obj);
                    }
                    else
                    {
                        if (isSameFormulation(nutrientSource, obj))
                        {
                            obj.nutrientID = nutrientSource.nutrientID;
                            obj.nutrientName = nutrientSource.nutrientName;
                            if (!replacementSourceIDs.ContainsKey(obj.ID)) replacementSourceIDs.Add(obj.ID, nutrientSource);
                        }
                        else
                        {
                            List<NutrientSources> tmpNutrientSource = GetData.Data.getNutrientSourceFormulations(obj.farmID, obj.ID, nutrientSource.CropYear, nutrientSource.nutrientName);
                            List<NutrientSources> nutrientSourceFrmls = dupNutrientSources.FindAll(delegate (NutrientSources Item) { bool retval = false; if (Item.ID.Equals(obj.ID) == false) if (Item.CropYear.Equals(nutrientSource.CropYear)) retval = Item.nutrientName.StartsWith(nutrientSource.nutrientName, StringComparison.OrdinalIgnoreCase) || Item.nutrientName.EndsWith(nutrientSource.nutrientName, StringComparison.OrdinalIgnoreCase); return retval; });
                            foreach (NutrientSources obj1 in nutrientSourceFrmls)
                                tmpNutrientSource.Add(obj1);
                            nutrientSource = null;
                            foreach (NutrientSources obj1 in tmpNutrientSource)
                            {
                                if (isSameFormulation(obj1, obj))
                                {
                                    nutrientSource = obj1;
                                    obj.nutrientID = nutrientSource.nutrientID;
                                    obj.nutrientName = nutrientSource.nutrientName;
                                    if (!replacementSourceIDs.ContainsKey(obj.ID)) replacementSourceIDs.Add(obj.ID, nutrientSource);
                                    break;
                                }
                            }
                            if (nutrientSource == null)
                            {
                                //else add a new farm specific nutrient name and new source, reset the properties in the object to be saved.
                                NutrientNames dupName = new NutrientNames();
                                dupName.farmID = currentFarmID;
                                dupName.Name = importParams.FarmPrefix + " " + obj.nutrientName;
                                // The new name keeps the source's nutrientType, which the biosolid
                                // step below checks.
                                dupName.NutrientType = obj.nutrientType;
                                dupNutrientNames.Add(dupName);
                                UpdateData.Data.AddToList(dupName, false);
                                if (!replacementNutrientNames.ContainsKey(obj.nutrientID)) replacementNutrientNames.Add(obj.nutrientID, dupName);
                                obj.nutrientID = dupName.ID;
                                obj.nutrientName = dupName.Name;
                                //update name and update ID before writing the biosolid sources update and App.
                                dupNutrientSources.Add(obj);
                                UpdateData.Data.AddToList(obj, false);
                            }
                        }
                    }
                }
                // A biosolid source follows its nutrient source through replacementSourceIDs, then
                // a lookup by ID, then this import's posted sources. It is dropped when no source
                // is found or when the source's nutrientType is not a key of ManureBiosolidGroups.
                // If its ID already exists in the farm or in this pass, a new BiosolidSources
                // keeps the ID it was built with, takes the other values through CopyTo, and is
                // posted in its place.
                List<BiosolidSources> biosolidSources = new List<BiosolidSources>();
                foreach (BiosolidSources obj in BiosolidSources)
                {
                    NutrientSources replacedSource = null;
                    if (replacementSourceIDs.ContainsKey(obj.sourceID))
                    {
                        replacedSource = replacementSourceIDs[obj.sourceID];
                    }
                    else
                    {
                        replacedSource = GetData.Data.getNutrientSource(Guid.Empty, obj.sourceID);
                        if (replacedSource == null)
                        {
                            replacedSource = dupNutrientSources.Find(delegate (NutrientSources Item) { return Item.ID.Equals(obj.sourceID); });
                        }
                    }
                    if (replacedSource == null || replacedSource.ID.Equals(Guid.Empty)) { continue; }
                    obj.farmID = currentFarmID;
                    obj.sourceID = replacedSource.ID;
                    if (!Lists.Data.ManureBiosolidGroups.ContainsKey(replacedSource.nutrientType)) { continue; }
                    BiosolidSources test = null;
                    test = GetData.Data.getBiosolidSource(currentFarmID, obj.ID);
                    if (test == null) test = biosolidSources.Find(f => f.ID.Equals(obj.ID));
                    if (test == null)
                    {
                        biosolidSources.Add(obj);
                        UpdateData.Data.AddToList(obj, false);
                    }
                    else
                    {
                        test = new BiosolidSources();
                        Guid id = test.ID;
                        Classes.CopyTo(obj, test);
                        test.ID = id;
                        biosolidSources.Add(test);
                        UpdateData.Data.AddToList(test, false);
                    }

                }
                // Nutrient applications resolve through replacementSourceIDs, then by source ID
                // and year in the farm, then among this import's sources; an unresolved
                // application is dropped, and a resolved one takes the source's ID and nutrient
                // name.
                foreach (NutrientApps obj in nutApps)
                {
                    NutrientSources replacedSource = null;
                    if (replacementSourceIDs.ContainsKey(obj.sourceID))
                    {
                        replacedSource = replacementSourceIDs[obj.sourceID];
                    }
                    else
                    {
                        replacedSource = GetData.Data.getNutrientSource(obj.farmID, obj.sourceID, obj.CropYear);
                        if (replacedSource == null || replacedSource.ID.Equals(Guid.Empty))
                        {
                            replacedSource = dupNutrientSources.Find(delegate (NutrientSources Item) { return Item.ID.Equals(obj.sourceID) && Item.CropYear.Equals(obj.CropYear); });
                        }
                    }
                    if (replacedSource == null || replacedSource.ID.Equals(Guid.Empty))
                    {
                        continue;
                    }
                    obj.farmID = currentFarmID;
                    obj.sourceID = replacedSource.ID;
                    obj.sourceName = replacedSource.nutrientName;
                    UpdateData.Data.AddToList(obj, false);
                }

                // Nearby map features are copied only when some incoming map field has geometry.
                // Each incoming map field is then handled inside its own try block, so a geometry
                // that fails to parse or intersect is logged at info level and the loop moves to
                // the next field.
                WKTReader parser = new WKTReader();
                List<mapFields> geometryFields = geoMapFieldList.FindAll(delegate (mapFields f) { return f.GeoFeature != null && f.GeoFeature != ""; });
                if (geometryFields.Count > 0)
                {
                    foreach (mapFields mapField in geoMapFieldList)
                    {
                        try
                        {
                            List<mapFeatures> newFeatureList = new List<mapFeatures>();
                            if (mapField.GeoFeature != "")
                            {
                                // The field's WKT is parsed once. Each source point feature is
                                // buffered by 300 feet, given in meters as 300 × 0.3048 = 91.44,
                                // and intersected with the field; any overlap marks the feature as
                                // near the field.
                                NetTopologySuite.Geometries.Geometry field = parser.Read(mapField.GeoFeature);
                                //
                                foreach (mapFeatures obj in geoFeatureList)
                                {
                                    GeoProjection proj = new GeoProjection();
                                    NetTopologySuite.Geometries.Geometry t1 = parser.Read(proj.Buffer(obj.GeoFeature, 300.0 * 0.3048));
                                    NetTopologySuite.Geometries.Geometry buffIntersection = t1.Intersection(field);
                                    if (buffIntersection.IsEmpty == false)
                                    {
                                        obj.SnapMapFarmID = geoFarm.SnapMapFarmID;
                                        // A near feature is posted only when no map feature in the
                                        // open farm has the same ID, the same non-blank
                                        // SnapMapPointID or identical WKT, and it has not already
                                        // been handled for this field. The posted copy gets a new
                                        // ID and a blank SnapMapPointID.
                                        mapFeatures temp = GetData.Data.getMapFeaturesList().Find(delegate (mapFeatures f) { return f.ID.Equals(obj.ID) || (string.IsNullOrWhiteSpace(obj.SnapMapPointID) == false && f.SnapMapPointID.Equals(obj.SnapMapPointID)) || (string.IsNullOrWhiteSpace(obj.GeoFeature) == false && f.GeoFeature.Equals(obj.GeoFeature)); });
                                        if (temp == null || temp.ID.Equals(Guid.Empty)) { temp = newFeatureList.Find(delegate (mapFeatures Item) { return Item.ID.Equals(obj.ID); }); }
                                        if (temp == null)
                                        {
                                            temp = new mapFeatures();
                                            SnapPlus.Utility.Classes.CopyTo(obj, temp);
                                            temp.ID = Guid.NewGuid();
                                            temp.SnapMapPointID = "";
                                            newFeatureList.Add(obj);
                                            UpdateData.Data.AddToList(temp, false);
                                        }
                                    }
                                }
                                List<mapPolygonFeatures> newPolygonFeatureList = new List<mapPolygonFeatures>();
                                foreach (mapPolygonFeatures obj in geoPolygonFeatureList)
                                {
                                    GeoProjection proj = new GeoProjection();
                                    NetTopologySuite.Geometries.Geometry t1;
                                    // Categories 10, 11 and 2 are buffered by 91.44 meters and
                                    // category 9 by 1000 × 0.3048 = 304.8 meters; every other
                                    // category is intersected without a buffer.
                                    if (obj.FeatureCategory == 10 || obj.FeatureCategory == 11 || obj.FeatureCategory == 2) // streamed or drainage use the buffer
                                        t1 = parser.Read(proj.Buffer(obj.GeoFeature, 300.0 * 0.3048));
                                    else if (obj.FeatureCategory == 9)// ditches use a 1000 foot buffer
                                        t1 = parser.Read(proj.Buffer(obj.GeoFeature, 1000.0 * 0.3048));
                                    else
                                        t1 = parser.Read(obj.GeoFeature);//lakes and pounds use the actual geometry
                                    NetTopologySuite.Geometries.Geometry buffIntersection = t1.Intersection(field);
                                    if (buffIntersection.IsEmpty == false)
                                    {
                                        obj.SnapMapFarmID = geoFarm.SnapMapFarmID;
                                        // A polygon feature counts as present when one in the open
                                        // farm has the same ID, the same non-blank
                                        // SnapMapFeatureID or identical WKT. Otherwise it is
                                        // posted with a new ID and a blank SnapMapFeatureID.
                                        mapPolygonFeatures temp = GetData.Data.getMapPolygonFeaturesList().Find(delegate (mapPolygonFeatures f) { return f.ID.Equals(obj.ID) ||
                                        (string.IsNullOrWhiteSpace(obj.SnapMapFeatureID) == false && f.SnapMapFeatureID.Equals(obj.SnapMapFeatureID)) ||
                                        (string.IsNullOrWhiteSpace(obj.GeoFeature) == false && f.GeoFeature.Equals(obj.GeoFeature)); });
                                        if (temp == null || temp.ID.Equals(Guid.Empty)) { temp = newPolygonFeatureList.Find(delegate (mapPolygonFeatures Item) { return Item.ID.Equals(obj.ID); }); }
                                        if (temp == null)
                                        {
                                            temp = new mapPolygonFeatures();
                                            SnapPlus.Utility.Classes.CopyTo(obj, temp);
                                            temp = obj;
                                            temp.ID = Guid.NewGuid();
                                            temp.SnapMapFeatureID = "";
                                            newPolygonFeatureList.Add(obj);
                                            UpdateData.Data.AddToList(temp, false);
                                        }
                                    }
                                }
                                List<mapSoilSamplePoints> newSoilSampleList = new List<mapSoilSamplePoints>();
                                foreach (mapSoilSamplePoints obj in geoSoilSampleFeatureList)
                                {
                                    // Soil sample points must overlap the field itself, with no
                                    // buffer. They are then matched and posted the same way as
                                    // polygon features.
                                    NetTopologySuite.Geometries.Geometry t1 = parser.Read(obj.GeoFeature);
                                    NetTopologySuite.Geometries.Geometry buffIntersection = t1.Intersection(field);
                                    if (buffIntersection.IsEmpty == false)
                                    {
                                        obj.SnapMapFarmID = geoFarm.SnapMapFarmID;
                                        mapSoilSamplePoints temp = GetData.Data.getMapSoilSamplePointsList().Find(delegate (mapSoilSamplePoints f) { return f.ID.Equals(obj.ID) || (string.IsNullOrWhiteSpace(obj.SnapMapFeatureID) == false && f.SnapMapFeatureID.Equals(obj.SnapMapFeatureID)) || (string.IsNullOrWhiteSpace(obj.GeoFeature) == false && f.GeoFeature.Equals(obj.GeoFeature)); });
                                        if (temp == null || temp.ID.Equals(Guid.Empty)) { temp = newSoilSampleList.Find(delegate (mapSoilSamplePoints Item) { return Item.ID.Equals(obj.ID); }); }
                                        if (temp == null)
                                        {
                                            temp = new mapSoilSamplePoints();
                                            SnapPlus.Utility.Classes.CopyTo(obj, temp);
                                            temp = obj;
                                            temp.ID = Guid.NewGuid();
                                            temp.SnapMapFeatureID = "";
                                            newSoilSampleList.Add(obj);
                                            UpdateData.Data.AddToList(temp, false);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteEntry(ex.Message, "Import Fields", 3, Log.Info);
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                // One error ends all remaining crop-year, application and feature posting. The
                // models still run below, and the message is added to the return text.
                Log.WriteEntry(ex2.Message, "Import Fields", Log.Error);
                retVal += "\r\n\r\n" + ex2.Message;
            }
            // Models are invalidated for every field handled above, including fields that were
            // already present. The farm is then saved, the non-erosion models run over the same
            // fields, and the farm is saved again.
            UpdateData.Data.InvalidateModels(selectedFields, true);
            DataAccess.Data.Save(false);
            RunModels all = new RunModels();
            int total = selectedFields.Count;
            int current = 0;

            all.RunNonErosionModels(GetData.Data.getCurrentFarm(), selectedFields, total, ref current);
            DataAccess.Data.Save(false);
            // The count comes from replacedFields. Any geometry or posting error messages follow it.
            retVal = replacedFields.Count.ToString() + " fields imported." + retVal;
            // The sub-farm and field tabs are refreshed so that the imported names appear.
            SubFarmsTab.Data.RefreshSubFarms();
            FieldsTab.Data.RefreshCurrentFields();
            return retVal;
        }
        //Note that we should only have one farm open at a time, so farm access will be limited by farm, even if we qualify it in the columns.
        public List<string> ImportFarms(string currentFarmPath,bool addApplications)
        {
            List<string> retVal = new List<string>();
            OpenFileDialog farmBrowse = new OpenFileDialog();
            farmBrowse.Title = "Import field data";
            farmBrowse.Filter = "Import files (SnapPlus farms) | *" + Files.getSnapPlusExtention();
            farmBrowse.Multiselect = true;
            if (farmBrowse.ShowDialog() != DialogResult.OK) { return retVal; }
            // FileName, the first selected file, is the one compared with the open farm's path
            // here and checked for its version below.
            if (farmBrowse.FileName.Equals(currentFarmPath, StringComparison.OrdinalIgnoreCase))
            {
                TopMostMessageBox.Show(main, "This is the currently open farm, select another.");
                return retVal;
            }
            // getLatestVersion and the chosen file's getVersion must be equal; otherwise the user
            // is told to open that file in the current version first.
            int importedVersion = GetData.Data.getLatestVersion();
            int currentVersion = MergeFarms.Data.getVersion(farmBrowse.FileName);
            if (importedVersion.Equals(currentVersion) == false)
            {
                string errormsg = farmBrowse.FileName + " must be opened in the current version before importing.";
                TopMostMessageBox.Show(main, errormsg);
                return retVal;
            } 
            
            TDialogFieldImportExportParams IEParams = new TDialogFieldImportExportParams();
            // Both branches set the years 2000 through the current year plus 80, so
            // addApplications changes only FieldsOnly and the Use flags set below.
            if (addApplications)
            {
                IEParams.StartYear = 2000;
                IEParams.EndYear = DateTime.Now.Year + 80;
                IEParams.FieldsOnly = false;
            }
            else
            {
                IEParams.FieldsOnly = true;
                IEParams.StartYear = 2000;
                IEParams.EndYear = DateTime.Now.Year + 80;
            }
            DialogFarmPrefix dialogFarmPrefix = new DialogFarmPrefix();
            if (dialogFarmPrefix.ShowDialog() == DialogResult.Cancel) return retVal;
            bool useFarm;
            bool useSubFarms;
            bool useCounty;
            Controls.setWaitCursor();
            IEParams.FarmPrefix = dialogFarmPrefix.getResults(out useFarm, out useSubFarms, out useCounty);
            IEParams.FarmPostfix = "IMP";
            IEParams.UseFertilizerApps = addApplications;
            IEParams.UseLimeApps = addApplications;
            IEParams.UseNutrientApps = addApplications;
            IEParams.FieldsOnly = !addApplications;
            // PrefixCode starts at 0 and each later check overrides the earlier ones, so when farm
            // and county are both chosen it ends at 1. ImportFields maps 4 to FsaTract, 2 to
            // subFarmName and 1 to FarmPrefix.
            IEParams.PrefixCode = 0;
            if (useFarm) IEParams.PrefixCode = 2;
            if (useSubFarms) IEParams.PrefixCode = 4;
            if (useCounty) IEParams.PrefixCode = 1;
            int c = 0;
            // interval splits 100 percent across the files plus one more step. Three files report
            // 25, 50 and 75 before the final 100; with two files, integer division gives 33 and
            // 66.
            int interval = 100 / (farmBrowse.FileNames.Length + 1);
            string prefix = IEParams.FarmPrefix;
            foreach (string FarmFile in farmBrowse.FileNames)
            {
                string file = Path.GetFileNameWithoutExtension(FarmFile);
                c++;
                try
                {
                    callBackProgress?.Invoke(file, c * interval);
                    // When several files are chosen, each gets its own numbered prefix and postfix
                    // through the "00#" format, such as "F001" and "(IMP001)" for the prefix "F",
                    // so duplicates from different files receive different names. A single file
                    // keeps the prefix as entered but still gets "(IMP001)".
                    if (farmBrowse.FileNames.Length > 1)
                    {
                        IEParams.FarmPrefix = prefix + c.ToString("00#");
                    }
                    IEParams.FarmPostfix = "(IMP" + c.ToString("00#") + ")";
                    IEParams.FarmFile = FarmFile;
                    // Every field in the file is imported, ordered by name.
                    IEParams.SelectedFields = DatabaseMaint.MergeFarms.Data.getFieldData(FarmFile).OrderBy(Item => Item.Name).ToList();
                    string retval = ImportFields(IEParams, true);
                    retval = retval.Trim();
                    if (!string.IsNullOrWhiteSpace(retval)) retVal.Add(file + ": " + retval);
                }
                catch (Exception fe)
                {
                    // A failure in one file is recorded under its name, and the loop carries on
                    // with the next file.
                    retVal.Add(file + ": " + fe.Message);
                }

            }
            callBackProgress?.Invoke("Import Complete", 100);
            Controls.restoreDefaultCursor();
            return retVal;
        }
        /// <summary>
        /// Writes the selected fields to a new farm file by copying the whole source farm to
        /// exportParams.FarmFile and then passing every unselected field's ID to DeleteFields. The
        /// outcome is shown in a message box and returned, and it counts as failed when
        /// DeleteFields reports zero or fewer actions.
        /// </summary>
        public bool ExportFields(string sourceFullPath,TDialogFieldImportExportParams exportParams)
        {
            bool retVal = false;
            DataAccess.Data.Save(false);
            //
            List<Fields> deleteFields = new List<Fields>();
            List<Guid> deleteFieldIDList = new List<Guid>();
            List<Guid> geoFieldIDList = new List<Guid>();
            foreach (Fields obj in GetData.Data.getFieldsNotEmpty())
            {
                // Fields that are absent from SelectedFields, matched by ID, are the ones to
                // delete.
                if (exportParams.SelectedFields.FindIndex(Item => Item.ID.Equals(obj.ID)) < 0)
                {
                    deleteFieldIDList.Add(obj.ID);
                    deleteFields.Add(obj);
                    mapFields mapfield = GetData.Data.getMapField(obj.ID);
                    if (mapfield != null) geoFieldIDList.Add(mapfield.ID);
                }
            }
            // An empty selection stops the export before any file is touched and returns false.
            if (exportParams.SelectedFields.Count == 0)
            {
                string msg = "No fields are selected.  Export not possible.";
                TopMostMessageBox.Show(main, msg);
                return retVal;
            }
            string FarmFile = exportParams.FarmFile;
            // An existing target file is deleted and replaced by a copy of the source farm before
            // DeleteFields is called with exportParams.
            if (File.Exists(FarmFile)) File.Delete(FarmFile);
            Files.CopyFile(sourceFullPath, FarmFile, true);
            int actions = FieldsDelete.Data.DeleteFields(exportParams,deleteFieldIDList);
            if (actions <= 0)
            {
                TopMostMessageBox.Show(main, "Export fields failed." + "\r\n\r\n" + FarmFile);
                retVal = false;
            }
            else
            {
                TopMostMessageBox.Show(main, "Export fields success." + "\r\n\r\n" + FarmFile);
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Matches each imported field's sub-farm name, ignoring case, against the existing names
        /// and then against the names already new in this call, and rewrites the field to the
        /// spelling found. Example: an existing "North Lot" turns an imported "north lot" into
        /// "North Lot". A name matched nowhere becomes a new SubFarmNames row with a valid ID, and
        /// a blank name becomes "". On an error the message goes to LastError and the log, and the
        /// rows built so far are returned.
        /// </summary>
        private List<SubFarmNames> getSubFarmNameData(string importFile, Guid farmID, List<string> theNames, ref List<Fields> importedFields)
        {
            string dataTableName = "getSubFarmNameData";
            List<SubFarmNames> retVal = new List<SubFarmNames>();
            try
            {
                List<string> allNames = new List<string>();
                foreach (Fields obj in importedFields)
                {
                    if (String.IsNullOrWhiteSpace(obj.subFarmName) == false)
                    {
                        int i = theNames.FindIndex(f => f.Equals(obj.subFarmName, StringComparison.OrdinalIgnoreCase));
                        if (i < 0)
                        {
                            int j = retVal.FindIndex(f => f.Name.Equals(obj.subFarmName, StringComparison.OrdinalIgnoreCase));
                            if (j < 0)
                            {
                                SubFarmNames newOne = new SubFarmNames();
                                newOne.ID = Validity.getValidGuid(newOne.ID);
                                newOne.farmID = farmID;
                                newOne.Name = obj.subFarmName;
                                retVal.Add(newOne);
                            }
                            else obj.subFarmName = retVal[j].Name;
                        }
                        else obj.subFarmName = theNames[i];
                    }
                    else obj.subFarmName = "";
                }
            }
            catch (Exception e)
            {
                string error = "table.read failure. " + e.Message;
                LastError.Add(dataTableName + " - " + error);
                Log.WriteEntry(error, Log.Error);
            }
            finally { }
            return retVal;
        }
        /// <summary>
        /// The years come from the first and last soil tests after ordering by TestDate; a date
        /// that does not parse leaves that end out. With no tests, min stays int.MaxValue and max
        /// stays int.MinValue, which the callers' 1981 to 2099 check treats as no data.
        /// </summary>
        private void getSoilTestMinMaxYears(List<Guid> fieldIDs, out int min,out int max)
        {
            min = int.MaxValue;
            max = int.MinValue;

            List<SoilTests> tests = GetData.Data.getSoilTests(Guid.Empty, fieldIDs, 1981, 2099).OrderBy(o => o.TestDate).ToList();
            if (tests.Count > 0)
            {
                DateTime tmp = new DateTime();
                if (DateTime.TryParse(tests[0].TestDate, out tmp))
                {
                    min = Math.Min(min, tmp.Year);
                    max = Math.Max(max, tmp.Year);
                }

                int j = tests.Count - 1;
                if (DateTime.TryParse(tests[j].TestDate, out tmp))
                {
                    min = Math.Min(min, tmp.Year);
                    max = Math.Max(max, tmp.Year);
                }
            }

        }
        /// <summary>
        /// With no nutrient applications the sentinels int.MaxValue and int.MinValue are returned,
        /// and otherwise the smallest and largest CropYear.
        /// </summary>
        private void getNutrientsMinMaxYears(List<Guid> fieldIDs, out int min,out int max)
        {
            min = int.MaxValue;
            max = int.MinValue;
            List<NutrientApps> nuts = GetData.Data.getNutrientApps(Guid.Empty,fieldIDs,1981,2099);
            if (nuts.Count > 0)
            {
                min = nuts.Min(Item => Item.CropYear);
                max = nuts.Max(Item => Item.CropYear);
            }
        }
        /// <summary>
        /// Fertilizer and lime application years are combined, and a kind with no rows keeps its
        /// sentinels, which Math.Min and Math.Max then ignore. Example: fertilizer 2019 to 2021 and
        /// lime 2018 to 2020 give 2018 to 2021.
        /// </summary>
        private void getFertilizerMinMaxYears(List<Guid> fieldIDs, out int min, out int max)
        {
            min = int.MaxValue;
            max = int.MinValue;
            List<FertilizerApps> fert = GetData.Data.getFertilizerApps(Guid.Empty, fieldIDs,1981,2099);
            if (fert.Count > 0)
            {
                min = fert.Min(Item => Item.CropYear);
                max = fert.Max(Item => Item.CropYear);
            }
            int min2 = int.MaxValue;
            int max2 = int.MinValue;
            List<LimeApps> lime = GetData.Data.getLimeApps(Guid.Empty, fieldIDs, 1981, 2099);
            if (lime.Count > 0)
            {
                min2 = lime.Min(Item => Item.CropYear);
                max2 = lime.Max(Item => Item.CropYear);
            }
            min = Math.Min(min, min2);
            max = Math.Max(max, max2);
        }
        /// <summary>
        /// Returns false when the user cancels a dialog or when exportCode is not one of the three
        /// EXPORT codes. selectedFields holds the chosen field names. cropYears comes from
        /// DialogExportParams, or stays empty when no field is chosen or when the earliest year
        /// found is outside 1981 to 2099.
        /// </summary>
        public bool getExportFields(string theTitle,string theCaption,int theCropYear,  bool allFields, int exportCode, out List<string> selectedFields, out List<int> cropYears)
        {
            bool retVal = true;
            List<Guid> fieldIDs = new List<Guid>();
            selectedFields = new List<string>();
            cropYears= new List<int>();
            List<string> allFieldNames = new List<string>();
            foreach (Fields obj in GetData.Data.getFieldsNotEmpty())
            {
                allFieldNames.Add(obj.Name);
                if (allFields)
                {
                    selectedFields.Add(obj.Name);
                    fieldIDs.Add(obj.ID);
                }
            }
            if (allFields == false)
            {
                DialogDualList dList = new DialogDualList();
                dList.Init(theTitle, theCaption , allFieldNames);
                // The chosen names are read back and turned into IDs even after a cancel; retVal
                // is then false, so the year step is skipped.
                if (dList.ShowDialog() != DialogResult.OK) retVal = false;
                selectedFields = dList.SelectedList;
                List<Fields> del = GetData.Data.getFields(Guid.Empty, selectedFields);
                foreach (Fields f in del) fieldIDs.Add(f.ID);
                dList.Dispose();
            }
            if (retVal)
            {
                // An empty selection returns true with cropYears left empty.
                if (selectedFields.Count == 0) return retVal;
                int minYear = int.MaxValue;
                int maxYear=int.MinValue;
                if (exportCode == EXPORT_SOILTESTS)
                {
                    getSoilTestMinMaxYears(fieldIDs,out minYear,out maxYear);
                }
                else if (exportCode == EXPORT_NUTRIENTS)
                {
                    getNutrientsMinMaxYears(fieldIDs, out minYear, out maxYear);
                }
                else if (exportCode == EXPORT_FERTILIZERS)
                {
                    getFertilizerMinMaxYears(fieldIDs, out minYear, out maxYear);
                }
                else return false;
                if (minYear > 1980 && minYear < 2100)
                {
                    DialogExportParams dialogExport = new DialogExportParams();
                    dialogExport.Init(minYear, maxYear, theCropYear);
                    retVal = dialogExport.ShowDialog() == DialogResult.OK;
                    dialogExport.getResults(out  cropYears);
                    dialogExport.Dispose();
                }
                else
                    cropYears = new List<int>();

            }
            return retVal;
        }
        /// <summary>
        /// Works like getExportFields, but the list offers sub-farm names and then selects every
        /// field whose subFarmName exactly matches a chosen name; List.IndexOf compares with case
        /// sensitivity. A cancelled list returns false with both outputs empty.
        /// </summary>
        public bool getExportFieldsSubfarm(string theTitle,string theCaption,int theCropYear, int exportCode, out List<string> selectedFields, out List<int> cropYears)
        {
            bool retVal = true;
            selectedFields = new List<string>();
            cropYears = new List<int>();
            List<string> allFieldNames = GetData.Data.fillSubFarmNamesList(Guid.Empty);
            DialogDualList dList = new DialogDualList();
            dList.Init(theTitle, theCaption , allFieldNames);
            if (dList.ShowDialog() != DialogResult.OK) retVal = false;

            if (retVal)
            {
                List<Guid> fieldIDs = new List<Guid>();
                foreach (Fields obj in GetData.Data.getFieldsNotEmpty())
                {
                    if (dList.SelectedList.IndexOf(obj.subFarmName) >= 0)
                    {
                        selectedFields.Add(obj.Name);
                        fieldIDs.Add(obj.ID);
                    }
                }
                if (selectedFields.Count == 0) return retVal;
                int minYear = int.MaxValue;
                int maxYear = int.MinValue;
                if (exportCode == EXPORT_SOILTESTS)
                {
                    getSoilTestMinMaxYears(fieldIDs, out minYear, out maxYear);
                }
                else if (exportCode == EXPORT_NUTRIENTS)
                {
                    getNutrientsMinMaxYears(fieldIDs, out minYear, out maxYear);
                }
                else if (exportCode == EXPORT_FERTILIZERS)
                {
                    getFertilizerMinMaxYears(fieldIDs, out minYear, out maxYear);
                }
                else return false;
                if (minYear > 1980 && minYear < 2100)
                {
                    DialogExportParams dialogExport = new DialogExportParams();
                    dialogExport.Init(minYear, maxYear, theCropYear);
                    retVal = dialogExport.ShowDialog() == DialogResult.OK;
                    dialogExport.getResults(out  cropYears);
                    dialogExport.Dispose();
                }
                else
                    cropYears = new List<int>();
            }
            dList.Dispose();
            return retVal;
        }
    }
}
