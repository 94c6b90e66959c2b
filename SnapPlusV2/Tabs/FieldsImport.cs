/*
 * Reads fields and the records hanging off them from another SQLite file and rebuilds them as new
 * objects tied to a given farm. The one shared instance pulls six whole tables through
 * FieldsDelete's connection helpers. It then converts the rows stage by stage: fields first, then
 * plans, restrictions, soil tests, soil test samples and crop years. Two parallel lists map each
 * source field ID to the ID of its new field object, and every dependent row is reattached through
 * them. A failure in any stage shows a message box naming that stage and returns false, leaving
 * the out lists holding whatever earlier stages had already built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Tabs
{
	/// <summary>
	/// Singleton wrapper around the import routine, reached only through the static Data property
	/// because the constructor is private.
	/// </summary>
	public class FieldsImport : AbstractSnapPlus
	{
		#region Private Data

		/// <summary>
		/// Built once when the type is first used, so every caller shares this object and its
		/// connection field.
		/// </summary>
		private static readonly FieldsImport instance = new FieldsImport();
		/// <summary>
		/// Replaced by each getDatabaseFields call with the connection opened for that call's
		/// source file and left set afterward, so calls sharing the instance overwrite each other's
		/// value.
		/// </summary>
		SQLiteConnection dbConnection;

		#endregion

		private FieldsImport()
		{
			// Starts as an empty list so a caller can read it before anything has been added.
			LastError = new List<string>();
		}

		public static FieldsImport Data
		{
			get { return instance; }
		}

        public List<string> LastError { get; set; }

        /// <summary>
        /// Returns true only when all six tables were read and every stage converted its rows
        /// without an exception; false otherwise. Every source table must have each column named
        /// below, because indexing a DataRow by a missing column name throws and aborts the stage
        /// that hit it.
        /// </summary>
        public bool getDatabaseFields(string fileName, Guid farmID, out List<Fields> theFields, out List<FieldPlans> thePlans, out List<FieldRestrictions> theRestrictions, out List<SoilTests> theTests, out List<SoilTestSamples> theSamples, out List<CropYears> theCropYears)
        {
            bool rtn = false;
            string tmpstring = "";

            // All six out lists are assigned before any work, so they are non-null on every return
            // path, including the earliest failure.
            theFields = new List<Fields>();
            thePlans = new List<FieldPlans>();
            theRestrictions = new List<FieldRestrictions>();
            theTests = new List<SoilTests>();
            theSamples = new List<SoilTestSamples>();
            theCropYears = new List<CropYears>();

            // Filled by the reader helper below; each table holds the whole source table, since
            // every query selects all rows with no filter.
            DataTable tblFields = new DataTable();
            DataTable tblFieldPlans = new DataTable();
            DataTable tblFieldRestrictions = new DataTable();
            DataTable tblSoilTests = new DataTable();
            DataTable tblSoilTestSamples = new DataTable();
            DataTable tblCropYears = new DataTable();
            // Kept in step by index: position i in oldFieldIDs is a source field ID and position i
            // in newFieldIDs is the ID of the field built from it. Only the Fields stage adds to
            // them, so that stage must run before any dependent table is converted.
            List<Guid> oldFieldIDs = new List<Guid>();
            List<Guid> newFieldIDs = new List<Guid>();

            try
            {
                // A failure to open the file or to run any of the six queries lands in the catch
                // below and returns false with every out list still empty.
                this.dbConnection = FieldsDelete.Data.getConnection(fileName);
                FieldsDelete.Data.getDbReaderTable(this.dbConnection, "SELECT * FROM Fields", out tblFields);
                FieldsDelete.Data.getDbReaderTable(this.dbConnection, "SELECT * FROM FieldPlans", out tblFieldPlans);
                FieldsDelete.Data.getDbReaderTable(this.dbConnection, "SELECT * FROM FieldRestrictions", out tblFieldRestrictions);
                FieldsDelete.Data.getDbReaderTable(this.dbConnection, "SELECT * FROM SoilTests", out tblSoilTests);
                FieldsDelete.Data.getDbReaderTable(this.dbConnection, "SELECT * FROM SoilTestSamples", out tblSoilTestSamples);
                FieldsDelete.Data.getDbReaderTable(this.dbConnection, "SELECT * FROM CropYears", out tblCropYears);
            }
            catch (Exception ex)
            {
                // The caption names the stage, so a user report shows whether reading or
                // converting failed.
                MessageBox.Show(ex.Message, "FieldsImport::getDatabaseFields(read tables)");
                return rtn;
            }

            try  //Fields
            {
                // Every source field row becomes a new field with no filtering; only the farm
                // assignment comes from the caller rather than the row.
                foreach (DataRow row in tblFields.Rows)
                {
                    Fields aField = new Fields();

                    // we need to match the old fieldIDs to the new fieldIDs
                    tmpstring = Convert.ToString(row["ID"]);
                    // new Guid throws a FormatException on an empty or malformed string; a NULL ID
                    // reads as an empty string through Convert.ToString, so one bad row ends the
                    // whole Fields stage.
                    oldFieldIDs.Add(new Guid(tmpstring));   // collect old ID index number
                    // The ID is read from the freshly built object rather than the row, so the new
                    // field keeps whatever ID its constructor gave it, and the source ID survives
                    // only in oldFieldIDs.
                    newFieldIDs.Add(aField.ID);   // collect new ID index number

                    // The caller's farm overrides any farm the source row belonged to, so fields
                    // from several source farms all land on this one.
                    aField.farmID = farmID;
                    aField.Name = Convert.ToString(row["Name"]);
                    aField.subFarmName = Convert.ToString(row["subFarmName"]);


                    tmpstring = Convert.ToString(row["IsActive"]);
                    // Convert.ToBoolean on a string accepts only "True" or "False", in any letter
                    // case; a column that prints as 1 or 0, or an empty string from NULL, throws
                    // and stops the stage.
                    aField.IsActive = Convert.ToBoolean(tmpstring);

                    tmpstring = Convert.ToString(row["ArtificalDrainage"]);
                    aField.ArtificalDrainage = Convert.ToInt32(tmpstring);
                    
                    aField.FsaTract = Convert.ToString(row["FsaTract"]);
                    aField.FsaField = Convert.ToString(row["FsaField"]);
                    aField.County = Convert.ToString(row["County"]);
                    aField.StateAbbr = Convert.ToString(row["StateAbbr"]);

                    tmpstring = Convert.ToString(row["Acres"]);
                    aField.Acres = Convert.ToDouble(tmpstring);
                    tmpstring = Convert.ToString(row["TillableAcres"]);
                    aField.TillableAcres = Convert.ToDouble(tmpstring);
                    tmpstring = Convert.ToString(row["Slope"]);
                    aField.Slope = Convert.ToDouble(tmpstring);
                    tmpstring = Convert.ToString(row["SlopeLength"]);
                    aField.SlopeLength = Convert.ToDouble(tmpstring);
                    aField.SlopeToWater = Convert.ToString(row["SlopeToWater"]);
                    aField.SlopeLengthToWater = Convert.ToString(row["SlopeLengthToWater"]);

                    aField.SoilSymbol = Convert.ToString(row["SoilSymbol"]);
                    aField.SoilSeries = Convert.ToString(row["SoilSeries"]);
                    aField.SoilSymbolAg = Convert.ToString(row["SoilSymbolAg"]);
                    aField.SoilSeriesAg = Convert.ToString(row["SoilSeriesAg"]);

                    aField.RestrictionFeatures = Convert.ToString(row["RestrictionFeatures"]);
                    aField.Notes = Convert.ToString(row["Notes"]);

                    tmpstring = Convert.ToString(row["DistToHomeBase"]);
                    aField.DistToHomeBase = Convert.ToDouble(tmpstring);
                    tmpstring = Convert.ToString(row["DistToWater"]);
                    aField.DistToWater = Convert.ToDouble(tmpstring);

                    aField.SoilHydroCode = Convert.ToString(row["SoilHydroCode"]);

                    // The object is only added after every column converted, so a failing row is
                    // never half-added, though the rows before it stay in the list.
                    theFields.Add(aField);
                }
            }
            catch (Exception ex)
            {
                // When this returns, theFields may hold the rows converted before the bad one,
                // while every dependent list is still empty.
                MessageBox.Show(ex.Message, "FieldsImport::getDatabaseFields(fields)");
                return rtn;
            }



            try  // FieldPlans
            {
                // Each dependent stage repeats the same pattern: read the row's fieldID, look it
                // up among the imported source IDs, and build a record only on a match.
                foreach (DataRow row in tblFieldPlans.Rows)
                {
                    // new value for field ID
                    tmpstring = Convert.ToString(row["fieldID"]);
                    Guid tmpID = new Guid(tmpstring);
                    // Example: if the Fields rows had IDs A then B, oldFieldIDs is [A, B] and
                    // newFieldIDs is [nA, nB]; a plan with fieldID B gives k = 1 and gets nB.
                    // IndexOf is a linear scan returning the first match, so a duplicated source
                    // field ID always maps to its first new field.
                    int k = oldFieldIDs.IndexOf(tmpID);
                    // A plan whose field is not among the imported fields gives k = -1 and is
                    // dropped with no message. A malformed fieldID still throws above, before this
                    // check.
                    if (k >= 0)
                    {
                        FieldPlans aPlan = new FieldPlans();

                        // Plans get the caller's farm, just like their fields, so both stay on the
                        // same farm.
                        aPlan.farmID = farmID;
                        aPlan.fieldID = newFieldIDs[k]; // get the new field ID matching up with old ID

                        tmpstring = Convert.ToString(row["IsActive"]);
                        aPlan.IsActive = Convert.ToBoolean(tmpstring);

                        tmpstring = Convert.ToString(row["StartYear"]);
                        aPlan.StartYear = Convert.ToInt32(tmpstring);
                        tmpstring = Convert.ToString(row["RotationLength"]);
                        aPlan.RotationLength = Convert.ToInt32(tmpstring);

                        tmpstring = Convert.ToString(row["PBalStartYear"]);
                        aPlan.PBalStartYear = Convert.ToInt32(tmpstring);
                        tmpstring = Convert.ToString(row["PBalRotationLength"]);
                        aPlan.PBalRotationLength = Convert.ToInt32(tmpstring);

                        tmpstring = Convert.ToString(row["FilterStrip"]);
                        aPlan.FilterStrip = Convert.ToInt32(tmpstring);

                        tmpstring = Convert.ToString(row["Contour"]);
                        aPlan.Contour = Convert.ToInt32(tmpstring);

                        tmpstring = Convert.ToString(row["Terraced"]);
                        aPlan.Terraced = Convert.ToInt32(tmpstring);

                        tmpstring = Convert.ToString(row["Tiled"]);
                        aPlan.Tiled = Convert.ToInt32(tmpstring);

                        tmpstring = Convert.ToString(row["HasPotatoes"]);
                        // Same text-to-boolean rule as above: only "True" or "False" in any case,
                        // anything else aborts the plans stage.
                        aPlan.HasPotatoes = Convert.ToBoolean(tmpstring);

                        aPlan.TillageCode = Convert.ToString(row["TillageCode"]);
                        aPlan.RotCode = Convert.ToString(row["RotCode"]);

                        tmpstring = Convert.ToString(row["SoilT"]);
                        aPlan.SoilT = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["SoilK"]);
                        aPlan.SoilK = Convert.ToDouble(tmpstring);

                        aPlan.SoilTexture = Convert.ToString(row["SoilTexture"]);

                        tmpstring = Convert.ToString(row["ConsSoilLoss"]);
                        aPlan.ConsSoilLoss = Convert.ToDouble(tmpstring);

                        thePlans.Add(aPlan);
                    }
                }
            }
            catch (Exception ex)
            {
                // theFields stays filled on this path, while plans and every later list are empty
                // or partly filled.
                MessageBox.Show(ex.Message, "FieldsImport::getDatabaseFields(plans)");
                return rtn;
            }


            try  // FieldRestrictions
            {
                foreach (DataRow row in tblFieldRestrictions.Rows)
                {
                    // new value for field ID
                    tmpstring = Convert.ToString(row["fieldID"]);
                    Guid tmpID = new Guid(tmpstring);
                    // Same lookup as for plans; restrictions tied to fields that were not imported
                    // are skipped.
                    int k = oldFieldIDs.IndexOf(tmpID);
                    if (k >= 0)
                    {
                        FieldRestrictions aR = new FieldRestrictions();

                        aR.farmID = farmID;
                        // All twelve flag columns below go through Convert.ToBoolean, so each one
                        // must read as "True" or "False" text.
                        aR.fieldID = newFieldIDs[k]; // get the new field ID matching up with old ID

                        aR.NRestriction = Convert.ToString(row["NRestriction"]);
                        aR.NRestrictionSoilSymbol = Convert.ToString(row["NRestrictionSoilSymbol"]);
                        aR.RestrictionProblems = Convert.ToString(row["RestrictionProblems"]);
                        aR.RestrictionExplanations = Convert.ToString(row["RestrictionExplanations"]);

                        tmpstring = Convert.ToString(row["CafoSWQMA"]);
                        aR.CafoSWQMA = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["CafoWSoils"]);
                        aR.CafoWSoils = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["FracBedrock"]);
                        aR.FracBedrock = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["Listed303d"]);
                        aR.Listed303d = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["LocalProhibition"]);
                        aR.LocalProhibition = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["OtherConduit"]);
                        aR.OtherConduit = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["Sinkhole"]);
                        aR.Sinkhole = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["SWQMA"]);
                        aR.SWQMA = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["TileInlet"]);
                        aR.TileInlet = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["Well50"]);
                        aR.Well50 = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["Well200"]);
                        aR.Well200 = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["WinterSlope"]);
                        aR.WinterSlope = Convert.ToBoolean(tmpstring);

                        theRestrictions.Add(aR);
                    }
                }
            }
            catch (Exception ex)
            {
                // Returns false with fields and plans already built and restrictions possibly
                // partly filled.
                MessageBox.Show(ex.Message, "FieldsImport::getDatabaseFields(restrictions)");
                return rtn;
            }


            try  // SoilTests
            {
                foreach (DataRow row in tblSoilTests.Rows)
                {
                    // new value for field ID
                    tmpstring = Convert.ToString(row["fieldID"]);
                    Guid tmpID = new Guid(tmpstring);
                    // Soil tests are filtered the same way, so only tests for imported fields are
                    // kept.
                    int k = oldFieldIDs.IndexOf(tmpID);
                    if (k >= 0)
                    {
                        SoilTests aTest = new SoilTests();

                        tmpstring = Convert.ToString(row["ID"]);
                        // Unlike fields, a soil test keeps its source ID. Samples and crop years
                        // below also keep the source test ID, so links to a test still match
                        // inside the returned lists.
                        aTest.ID = new Guid(tmpstring);
                        aTest.farmID = farmID;
                        // The field link is remapped even though the test's own ID is not, so a
                        // test points at its new field while keeping its source identity.
                        aTest.fieldID = newFieldIDs[k]; // get the new field ID matching up with old ID

                        aTest.TestDate = Convert.ToString(row["TestDate"]);
                        aTest.LabName = Convert.ToString(row["LabName"]);
                        aTest.LabNumber = Convert.ToString(row["LabNumber"]);
                        aTest.Notes = Convert.ToString(row["Notes"]);

                        tmpstring = Convert.ToString(row["SampleDensity"]);
                        aTest.SampleDensity = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["PlowDepth"]);
                        aTest.PlowDepth = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgpH"]);
                        aTest.AvgpH = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgOM"]);
                        aTest.AvgOM = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgP"]);
                        aTest.AvgP = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgP_Raw"]);
                        aTest.AvgP_Raw = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgK"]);
                        aTest.AvgK = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgCa"]);
                        aTest.AvgCa = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgMg"]);
                        aTest.AvgMg = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgCEC"]);
                        aTest.AvgCEC = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgB"]);
                        aTest.AvgB = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgMn"]);
                        aTest.AvgMn = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgZn"]);
                        aTest.AvgZn = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgS"]);
                        aTest.AvgS = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgCu"]);
                        aTest.AvgCu = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgFe"]);
                        aTest.AvgFe = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgBpH"]);
                        aTest.AvgBpH = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AdjLimeRec"]);
                        aTest.AdjLimeRec = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["FieldLimeRec"]);
                        aTest.FieldLimeRec = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["HasPotatoes"]);
                        aTest.HasPotatoes = Convert.ToBoolean(tmpstring);
                        tmpstring = Convert.ToString(row["LastLimeYear"]);
                        // Years are stored as whole numbers, so text with a fractional part such
                        // as "2010.5" throws here.
                        aTest.LastLimeYear = Convert.ToInt32(tmpstring);
                        tmpstring = Convert.ToString(row["MinApp"]);
                        aTest.MinApp = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["TargetpH"]);
                        aTest.TargetpH = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["FirstValidYear"]);
                        aTest.FirstValidYear = Convert.ToInt32(tmpstring);


                        theTests.Add(aTest);
                    }
                }
            }
            catch (Exception ex)
            {
                // Returns false with the earlier lists filled and theTests possibly partly filled.
                MessageBox.Show(ex.Message, "FieldsImport::getDatabaseFields(soil tests)");
                return rtn;
            }


            try  // SoilTestSamples
            {
                foreach (DataRow row in tblSoilTestSamples.Rows)
                {
                    // new value for field ID
                    tmpstring = Convert.ToString(row["fieldID"]);
                    Guid tmpID = new Guid(tmpstring);
                    // Samples are matched to fields, not to tests, so a sample is kept whenever
                    // its field was imported, even if the test it names was not.
                    int k = oldFieldIDs.IndexOf(tmpID);
                    if (k >= 0)
                    {
                        tmpstring = Convert.ToString(row["testID"]);
                        // A NULL or malformed testID throws here and aborts the samples stage for
                        // all remaining rows.
                        Guid oldID = new Guid(tmpstring);

                        SoilTestSamples aT = new SoilTestSamples();
                        aT.farmID = farmID;
                        aT.fieldID = newFieldIDs[k]; // get the new field ID matching up with old ID
                        // Because tests kept their source IDs above, this value equals the ID of
                        // the matching entry in theTests when that test was imported.
                        aT.testID = oldID;        // we will update this later to new test ID
                        
                        aT.Name = Convert.ToString(row["Name"]);
                        aT.Notes = Convert.ToString(row["Notes"]);

                        tmpstring = Convert.ToString(row["pH"]);
                        aT.pH = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["OM"]);
                        aT.OM = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["P"]);
                        aT.P = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["K"]);
                        aT.K = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["Ca"]);
                        aT.Ca = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["Mg"]);
                        aT.Mg = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["CEC"]);
                        aT.CEC = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["B"]);
                        aT.B = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["Mn"]);
                        aT.Mn = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["Zn"]);
                        aT.Zn = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["AvgS"]);
                        aT.S = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["Cu"]);
                        aT.Cu = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["Fe"]);
                        aT.Fe = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["BpH"]);
                        aT.BpH = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["LimeRec"]);
                        aT.LimeRec = Convert.ToDouble(tmpstring);


                        theSamples.Add(aT);
                    }
                }
            }
            catch (Exception ex)
            {
                // Returns false with fields, plans, restrictions and tests already built and
                // samples possibly partly filled.
                MessageBox.Show(ex.Message, "FieldsImport::getDatabaseFields(soil test samples)");
                return rtn;
            }


            try  // CropYears
            {
                foreach (DataRow row in tblCropYears.Rows)
                {
                    // new value for field ID
                    tmpstring = Convert.ToString(row["fieldID"]);
                    Guid tmpID = new Guid(tmpstring);
                    // Crop years follow the same field lookup; rows for fields that were not
                    // imported are dropped.
                    int k = oldFieldIDs.IndexOf(tmpID);
                    if (k >= 0)
                    {
                        CropYears aRow = new CropYears();
                                                
                        aRow.farmID = farmID;
                        aRow.fieldID = newFieldIDs[k]; // get the new field ID matching up with old ID

                        aRow.CropName = Convert.ToString(row["CropName"]);
                        aRow.YieldGoal = Convert.ToString(row["YieldGoal"]);
                        aRow.Tillage = Convert.ToString(row["Tillage"]);
                        aRow.Notes = Convert.ToString(row["Notes"]);
                        aRow.SpecialNeedsNote = Convert.ToString(row["SpecialNeedsNote"]);
                        aRow.ExcessNotesN = Convert.ToString(row["ExcessNotesN"]);
                        // The source value is ignored and every imported crop year gets this fixed
                        // date instead.
                        aRow.ModelUpdateDate = "1980-01-01";
                        aRow.soilTestDate = Convert.ToString(row["soilTestDate"]);

                        tmpstring = Convert.ToString(row["soilTestID"]);
                        // Left as the source test ID, which matches the ID kept on the imported
                        // soil test; an empty or NULL value throws and ends this stage.
                        aRow.soilTestID = new Guid(tmpstring);

                        tmpstring = Convert.ToString(row["IsIrrigated"]);
                        aRow.IsIrrigated = Convert.ToBoolean(tmpstring);

                        tmpstring = Convert.ToString(row["CropYear"]);
                        // CropYear and the legume and MRTN values below must be whole-number text,
                        // or this stage stops.
                        aRow.CropYear = Convert.ToInt32(tmpstring);

                        tmpstring = Convert.ToString(row["LegumeCreditDensity"]);
                        aRow.LegumeCreditDensity = Convert.ToInt32(tmpstring);

                        tmpstring = Convert.ToString(row["LegumeCreditRegrowth"]);
                        aRow.LegumeCreditRegrowth = Convert.ToInt32(tmpstring);

                        tmpstring = Convert.ToString(row["MRTNRange"]);
                        aRow.MRTNRange = Convert.ToInt32(tmpstring);

                        tmpstring = Convert.ToString(row["InvalidModel"]);
                        // The source column must still exist, since indexing the row by a missing
                        // name throws, but the stored flag is always 1 whatever it holds.
                        aRow.InvalidModel = 1;              // must be because database conversion complete but no data from new yet

                        tmpstring = Convert.ToString(row["AdditionalNCredit"]);
                        aRow.AdditionalNCredit = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["SpecialN"]);
                        aRow.SpecialN = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["SpecialP2O5"]);
                        aRow.SpecialP2O5 = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["SpecialK2O"]);
                        aRow.SpecialK2O = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["CropPrice"]);
                        aRow.CropPrice = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["PriceN"]);
                        aRow.PriceN = Convert.ToDouble(tmpstring);
                        tmpstring = Convert.ToString(row["PriceRatio"]);
                        aRow.PriceRatio = Convert.ToDouble(tmpstring);

                        theCropYears.Add(aRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // The last stage: returning here leaves every other list complete and theCropYears
                // possibly partly filled.
                MessageBox.Show(ex.Message, "FieldsImport::getDatabaseFields(crop years)");
                return rtn;
            }


            // Reached only after all six stages finished with no exception, so the caller can
            // treat true as a complete import.
            rtn = true;

            return rtn;
        }
	}
}
