/*
 * Rebuilds one or more fields' crop years and their fertilizer, nutrient and biosolid records from
 * a stored rotation. It also keeps related field data in step: plan years, labels after a rename,
 * spreadable acres, model-invalid flags and N restrictions. The name-based UpdateRotation finds
 * the rotation and resets each field's plan. Outside Post506 mode it clears the old applications
 * for the covered years, then hands per-field TUpdateRotation records on. The list-based overload
 * does the year-by-year work for a single field. New records go through AddToList and changed ones
 * are edited in place; most methods end with a SaveToDatabase or DataAccess save for the affected
 * table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Serialization;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
namespace SnapPlus
{
    public partial class UpdateData : AbstractSnapPlus
    {
        /// <summary>
        /// Writes the rotation rows onto the field in update, one crop year per row, and returns a
        /// message for each application whose source could not be found; an empty list means every
        /// application was created. Rows are placed relative to update.RotYear, so a field can join
        /// the rotation mid-cycle.
        /// </summary>
        public List<string> UpdateRotation( List<RotationData> rotationData, TUpdateRotation update, Const.UpdateRotationMode code )
        {
            List<string> errors = new List<string>();
            int startYear = update.StartInYear;
            SnapPlus.DejaDAL.Fields theField = update.Field;
            // When the field has no plan, neither plan object is changed, but crop years and
            // applications are still written below.
            SnapPlus.DejaDAL.FieldPlans theFieldPlan = GetData.Data.getFieldPlans( theField.farmID, theField.ID );
            if ( theFieldPlan != null )
            {
                theFieldPlan.StartYear = update.StartInYear;
                theFieldPlan.RotationLength = rotationData.Count;
                theFieldPlan.PBalStartYear = update.StartInYear;
                // PBal length is capped at four years: a 6-row rotation gives RotationLength 6 and
                // PBalRotationLength 4, while a 3-row one gives 3 for both.
                theFieldPlan.PBalRotationLength = Math.Min( 4, theFieldPlan.RotationLength );

                update.Plan.StartYear = update.StartInYear;
                update.Plan.RotationLength = rotationData.Count;
                update.Plan.PBalStartYear = update.StartInYear;
                update.Plan.PBalRotationLength = Math.Min( 4, theFieldPlan.RotationLength );
            }
            // Newest soil test first, so the first Find below picks the most recent test already
            // valid at the start year.
            List<SoilTests> soilTests = GetData.Data.getSoilTests( theField.farmID, theField.ID ).OrderByDescending( o => o.FirstValidYear ).ToList();

            foreach ( RotationData rd in rotationData )
            {
                // Shifts the row by update.RotYear and wraps once past the rotation end. With 4
                // rows and update.RotYear 3, row 1 lands on year 3, row 2 on year 4, row 3 on 5 −
                // 4 = 1 and row 4 on year 2.
                int rotYear = rd.RotYear + update.RotYear - 1;
                if ( rotYear > rotationData.Count )
                    rotYear -= rotationData.Count;
                // Calendar crop year of the shifted row: with StartInYear 2020 and rotYear 3 it is
                // 2022.
                int currentCY = update.StartInYear + rotYear - 1;
                CropYears cropYear = GetData.Data.getCropYear( theField.farmID, theField.ID, currentCY );
                bool verifyCYIsValid = false;
                // A missing crop year is built here and flagged to be added as new; an existing
                // one is edited in place and never added again.
                if ( cropYear == null || cropYear.ID.Equals( Guid.Empty ) )
                {
                    verifyCYIsValid = true;
                    cropYear = new CropYears();
                    cropYear.farmID = theField.farmID;
                    cropYear.fieldID = theField.ID;
                    cropYear.CropYear = currentCY;
                }
                // The soil test is chosen by startYear, not by currentCY, so every row of the
                // rotation gets the same test.
                SoilTests soilTest = soilTests.Find(f => f.FirstValidYear <= startYear );
                if ( soilTest == null )
                {
                    // If no test is valid yet, the earliest one that becomes valid on or after the
                    // start year is used; with no tests at all, a blank test with an empty ID and
                    // empty date is stored.
                    soilTest = soilTests.OrderBy( o => o.FirstValidYear ).ToList().Find( f => f.FirstValidYear >= startYear );
                    if ( soilTest == null )
                    {
                        soilTest = new SoilTests();
                        soilTest.ID = Guid.Empty;
                        soilTest.TestDate = "";
                    }
                }
                cropYear.soilTestDate = soilTest.TestDate;
                cropYear.soilTestID = soilTest.ID;
                cropYear.CropName = rd.Crop;
                // The yield goal lookup uses the year before the rotation starts for every row,
                // with the row's crop and yield goal.
                cropYear.YieldGoal = GetLookup.Data.getYieldGoal( startYear - 1, rd.Crop, rd.YieldGoal );
                cropYear.Tillage = rd.Tillage;
                cropYear.IsIrrigated = rd.Irrigated;
                // A row without a crop name never creates a new crop year, though an existing crop
                // year still takes the blank name and the other row values.
                if ( string.IsNullOrWhiteSpace( cropYear.CropName ) )
                    verifyCYIsValid = false;
                if ( verifyCYIsValid )
                    AddToList( cropYear, false );
                // Applications are read per rotation row by farm and row ID, and each is recreated
                // on this field for currentCY.
                List<RotationApps> rotApps = GetData.Data.getRotationAppsList( theField.farmID, rd.ID );
                foreach ( RotationApps ra in rotApps )
                {
                    // Source classes starting with "Fert" take the fertilizer branch; any other
                    // class is treated as a nutrient source.
                    if ( ra.SourceClass.StartsWith("Fert") )
                    {
                        // A fertilizer source already set up for this crop year is preferred.
                        FertilizerSources fertSource = GetData.Data.getFertilizerSourceByName( ra.sourceName, currentCY );
                        if ( fertSource == null || fertSource.ID.Equals( Guid.Empty ) )
                        {
                            // Failing that, a same-named source from any year is copied with a new
                            // ID into this farm and crop year and queued.
                            FertilizerSources fsrc = GetData.Data.getFertilizerSourceByName( ra.sourceName );
                            if ( fsrc != null && !fsrc.ID.Equals( Guid.Empty ) )
                            {
                                fertSource = new FertilizerSources();
                                Classes.CopyTo( fsrc, fertSource );
                                fertSource.ID = Guid.NewGuid();
                                fertSource.farmID = theField.farmID;
                                fertSource.CropYear = currentCY;
                                AddToList( fertSource, false );
                            }
                        }
                        if ( fertSource != null && !fertSource.ID.Equals( Guid.Empty ) )
                        {
                            // An AcresCode of -1 becomes 0, and the change is made on the rotation
                            // application object itself before use.
                            if ( ra.AcresCode.Equals( -1 ) )
                                ra.AcresCode = 0;
                            FertilizerApps app = GetData.Data.createApplication( theField, fertSource, ra.Rate, ra.SeasonCode, ra.SpreadMethod, ra.AcresCode, ra.appTime, ra.Notes);
                            AddToList( app, false );
                        }
                        else
                            errors.Add( "Fertilizer source '" + ra.sourceName + "'not found (" + rotYear.ToString() + ") " + currentCY.ToString());
                    }
                    else
                    {
                        // The nutrient source is looked up by name on this farm for currentCY.
                        NutrientSources nutSource = GetData.Data.getNutrientSource( theField.farmID, ra.sourceName, currentCY );
                        // For a source whose type is a key of ManureBiosolidGroups, a biosolid
                        // record for the year is ensured. When none exists, the one from
                        // getAnyBiosolidSource is copied with a new ID, this farm, year and source
                        // ID, then queued. This step only sees a source found by name, since it
                        // runs before the fallback copy below.
                        if ( nutSource != null && Lists.Data.ManureBiosolidGroups.ContainsKey( nutSource.nutrientType ) )
                        {
                            BiosolidSources biosolidSource = GetData.Data.getBiosolidSource( nutSource.ID, currentCY );
                            if (biosolidSource == null )
                            {
                                BiosolidSources biosolidMaster = GetData.Data.getAnyBiosolidSource( nutSource, currentCY );
                                if ( biosolidMaster != null )
                                {
                                    biosolidSource = new BiosolidSources();
                                    Classes.CopyTo( biosolidMaster, biosolidSource );
                                    biosolidSource.ID = Guid.NewGuid();
                                    biosolidSource.farmID = theField.farmID;
                                    biosolidSource.CropYear = currentCY;
                                    biosolidSource.sourceID = nutSource.ID;
                                    AddToList( biosolidSource, false );
                                }
                            }
                        }
                        if ( nutSource != null && !nutSource.ID.Equals( Guid.Empty ) )
                        {

                        }
                        else
                        {
                            // With no source for the year, the application's own farmID and
                            // sourceID locate the original source, which is copied into this farm
                            // and crop year with a new ID and queued.
                            NutrientSources nsrc = GetData.Data.getNutrientSource( ra.farmID, ra.sourceID );
                            if ( nsrc != null && !nsrc.ID.Equals( Guid.Empty ) )
                            {
                                nutSource = new NutrientSources();
                                Classes.CopyTo( nsrc, nutSource );
                                nutSource.ID = Guid.NewGuid();
                                nutSource.farmID = theField.farmID;
                                nutSource.CropYear = currentCY;
                                AddToList( nutSource, false );
                            }
                        }
                        if ( nutSource != null && !nutSource.ID.Equals( Guid.Empty ) )
                        {
                            BiosolidSources biosolidSource = null;
                            // createApplication also returns a BiosolidSources through its out
                            // parameter; the application is queued whatever that value is.
                            NutrientApps app = GetData.Data.createApplication( theField, nutSource, ra.Rate, ra.SeasonCode, ra.SpreadMethod, ra.appTime, ra.Notes, ra.AcresCode, out biosolidSource );
                            if ( biosolidSource != null )
                                SnapPlus.Logging.Syslog.Log.WriteEntry( nutSource.CropYear.ToString() +  "Biosource not found for " + nutSource.nutrientName, "UpdateRotation()", SnapPlus.Logging.Syslog.Log.Error );
                            AddToList( app, false );
                        }
                        else
                            errors.Add( "Nutrient source '" + ra.sourceName + "'not found (" + rotYear.ToString() + ") " + currentCY.ToString());
                    }
                }
            }
            return errors;
        }
        /// <summary>
        /// Applies the rotation named rotationName to every field in theFields from startYear on.
        /// It returns true only when the rotation exists with rows, at least one field is given and
        /// the per-field pass reports no errors. The messages gathered here stay local; the caller
        /// only gets the bool.
        /// </summary>
        public bool UpdateRotation( List<SnapPlus.DejaDAL.Fields> theFields, string rotationName, int startYear, Const.UpdateRotationMode code )
        {
            bool result = false;
            string callsTag = "DAL::UpdateData UpdateRotation(" + rotationName + ")";
            List<string> errors = new List<string>();
            Guid farmID = GetData.Data.getCurrentFarmID();
            string sqlErrors;
            // Names match after trimming rotationName and ignoring case, and the first match wins;
            // sqlErrors from this query is checked below along with the rotation.
            SnapPlus.DejaDAL.Rotations theSnapRotation = GetData.Data.getRotationsList( farmID, callsTag, true, out sqlErrors ).Find( r => r.Name.Equals( rotationName.Trim(), StringComparison.OrdinalIgnoreCase ) );
            List<SnapPlus.DejaDAL.RotationData> rotationDataList = new List<SnapPlus.DejaDAL.RotationData>();
            if ( theSnapRotation != null )
                rotationDataList = GetData.Data.getRotationDataList( farmID, theSnapRotation.ID );
            // Any of three problems stops before a field is touched: no rotation, no rows, or SQL
            // errors from the rotation list query.
            if ( theSnapRotation == null || rotationDataList.Count.Equals( 0 ) || !string.IsNullOrEmpty( sqlErrors) )
            {
                if ( theSnapRotation == null )
                    errors.Add( "Rotation not found: " + rotationName );
                else if ( !string.IsNullOrEmpty( sqlErrors ) )
                    errors.Add( sqlErrors );
                else
                    errors.Add( "Rotation data not found: " + rotationName );
                // Only the rotation-not-found case is written to the system log.
                if ( theSnapRotation == null )
                    SnapPlus.Logging.Syslog.Log.WriteEntry( errors[errors.Count - 1], "UpdateRotation()", SnapPlus.Logging.Syslog.Log.Error );
                return result;
            }
            // Post506 mode skips the clearing of old applications below.
            bool isPost506 = code.Equals( Const.UpdateRotationMode.eUpdateRotationModePost506 );
            if (theFields == null || theFields.Count == 0 )
                return result;
            SnapPlus.DejaDAL.FieldPlans saveSingleFieldplan = null;
            // For a single field the plan values are set aside so they can be written back after
            // the rotation pass; 5 rows started in 2021 give start 2021, length 5 and PBal length
            // 4.
            if ( theFields.Count.Equals( 1 ) )
            {
                saveSingleFieldplan = new FieldPlans();
                saveSingleFieldplan.StartYear = startYear;
                saveSingleFieldplan.RotationLength = rotationDataList.Count;
                saveSingleFieldplan.PBalStartYear = startYear;
                saveSingleFieldplan.PBalRotationLength = Math.Min( 4, rotationDataList.Count );
            }
            List<TUpdateRotation> updateins = new List<TUpdateRotation>();
            foreach (SnapPlus.DejaDAL.Fields theField in theFields )
            {
                // Each field's plan is used without a null check and reset to start at startYear
                // and span all rotation rows.
                SnapPlus.DejaDAL.FieldPlans theFieldPlan = GetData.Data.getFieldPlans( theField.farmID, theField.ID );
                theFieldPlan.StartYear = startYear;
                theFieldPlan.RotationLength = rotationDataList.Count;
                theFieldPlan.PBalStartYear = startYear;
                theFieldPlan.PBalRotationLength = Math.Min( 4, theFieldPlan.RotationLength );
                // Every field enters the rotation at its first row, RotYear 1, in the same start
                // year.
                TUpdateRotation update = new TUpdateRotation();
                update.Field = theField;
                update.StartInYear = startYear;
                update.RotYear = 1;
                update.Plan = theFieldPlan;
                updateins.Add( update );
            }
            // Outside Post506 mode, the existing nutrient, fertilizer and lime applications are
            // deleted for every year the rotation will cover, and the deletion is saved before the
            // new ones are queued. Every field passed is cleared.
            if ( !isPost506 )
            {
                // Covered years run from startYear to startYear + rows − 1, so a 3-row rotation
                // started in 2021 clears 2021, 2022 and 2023.
                int endingYear = startYear + rotationDataList.Count - 1;
                int beginningYear = startYear;
                foreach ( SnapPlus.DejaDAL.Fields clearField in theFields )
                for ( int theYear = beginningYear; theYear <= endingYear; ++theYear )
                {
                    List<NutrientApps> nutApps = GetData.Data.getNutrientApps( Guid.Empty, clearField.ID, theYear );
                    nutApps.ForEach(f => RemoveData.Data.DeleteFromList( f ) );
                    List<FertilizerApps> fertApps = GetData.Data.getFertilizerApps( Guid.Empty, clearField.ID, theYear );
                    fertApps.ForEach( f => RemoveData.Data.DeleteFromList( f ) );
                    List<LimeApps> limeApps = GetData.Data.getLimeApplications( Guid.Empty, clearField.ID, theYear );
                    limeApps.ForEach( f => RemoveData.Data.DeleteFromList( f ) );
                }
                UpdateData.Data.SaveToDatabase( false);
            }
            // The rotation and all per-field records go to the overload that takes them as a list;
            // its error list decides the return value.
            errors = UpdateRotation( theSnapRotation, updateins, code );
            // Written after that pass so the single field ends with these plan values whatever the
            // pass set; PBal length is recomputed with the same four-year cap.
            if ( saveSingleFieldplan != null )
            {
                SnapPlus.DejaDAL.Fields theField = theFields[0];
                SnapPlus.DejaDAL.FieldPlans theFieldPlan = GetData.Data.getFieldPlans( theField.farmID, theField.ID );
                theFieldPlan.StartYear = saveSingleFieldplan.StartYear;
                theFieldPlan.RotationLength = saveSingleFieldplan.RotationLength;
                theFieldPlan.PBalStartYear = saveSingleFieldplan.PBalStartYear;
                theFieldPlan.PBalRotationLength = Math.Min( 4, saveSingleFieldplan.RotationLength );
            }
            UpdateData.Data.SaveToDatabase( false);
            // The second save covers the records created by the rotation pass and the rewritten
            // plan.
            return errors.Count == 0;
        }
        /// <summary>
        /// Returns the farm's default group, trying four keys in turn and otherwise creating one.
        /// Whichever group is found is given the default ID, name and criteria, so the returned
        /// object always carries Const.GROUP_DEFAULT_GUID.
        /// </summary>
        public GroupNames getDefaultGroupName()
        {
            Guid farmID = GetData.Data.getFarmID();
            DejaDAL.GroupNames theGroup = null;
            theGroup = theGroup = GetData.Data.getGroupName( farmID, Const.GROUP_DEFAULT_GUID );
            // Each later key is tried only while no group has been found.
            if ( theGroup == null )
                theGroup = theGroup = GetData.Data.getGroupName( farmID, "..." );
            if ( theGroup == null )
                theGroup = theGroup = GetData.Data.getGroupName( farmID, "ffffffff-ffff-ffff-ffff-ffffffffffff" );
            if ( theGroup == null )
                theGroup = theGroup = GetData.Data.getGroupName( farmID, "Show all fields." );
            // A new group is queued with AddToList; a found group is changed in place and not
            // saved here.
            if ( theGroup == null )
            {
                theGroup = new DejaDAL.GroupNames();
                theGroup.farmID = farmID;
                theGroup.ID = Const.GROUP_DEFAULT_GUID;
                theGroup.Name = "...";
                theGroup.Criteria = "Default group for GDD";
                AddToList( theGroup, true );
            }
            else
            {
                theGroup.farmID = farmID;
                theGroup.ID = Const.GROUP_DEFAULT_GUID;
                theGroup.Name = "...";
                theGroup.Criteria = "Default group for GDD";
            }
            return theGroup;
        }
        #region RenameField
        /// <summary>
        /// Brings a field's daily logs and map fields in line with dbObj.Name, saves them and the
        /// field, and returns how many logs and map fields were touched; the field itself is not
        /// counted, so two logs and one map field give 3.
        /// </summary>
        public int RenameField( SnapPlus.DejaDAL.Fields dbObj )
        {
            int nItems = 0;
            Guid fieldID = dbObj.ID;
            // Derived names are refreshed from Name first so that the field row saved below
            // carries them.
            dbObj.AlphaNumericName = SnapPlus.Utility.Parsers.Data.GetAlphaNumericString( dbObj.Name );
            dbObj.Label = dbObj.Name;
            foreach ( SnapPlus.DejaDAL.NutrientDailyLog daily in GetData.Data.getDailyLogs( dbObj.farmID, dbObj.ID ) )
            {
                daily.fieldName = dbObj.Name;
                nItems++;
            }
            // Daily logs are saved here right after the rename and again at the end.
            this.SaveToDatabase( typeof( SnapPlus.DejaDAL.NutrientDailyLog ) );
            foreach ( SnapPlus.DejaDAL.mapFields map in GetData.Data.getMapFields( dbObj.farmID, fieldID ) )
            {
                map.Name = dbObj.Name;
                map.Label = map.Name;
                // Map labels are rebuilt from the new name with acres in N2 format, so "North"
                // with 12.5 acres gets "North [12.50]"; the culture sets the separators.
                // Crop-yield and tillage labels reset to "[na]".
                map.LabelNameAcres = map.Name + " [" + map.Acres.ToString( "N2" ) + "]";
                map.LabelCropYield = map.Name + " [na]";
                map.LabelCropTillage = map.Name + " [na]";
                nItems++;
            }
            List<object> items = new List<object>();
            items.Add( dbObj );
            // The field row is saved directly through DataAccess and its table refreshed before
            // the map fields and daily logs are saved.
            DataAccess.Data.SaveObj( typeof( SnapPlus.DejaDAL.Fields ), items );
            UpdateData.Data.RefreshTable( typeof( SnapPlus.DejaDAL.Fields ) );
            this.SaveToDatabase( typeof( SnapPlus.DejaDAL.mapFields ) );
            this.SaveToDatabase( typeof( SnapPlus.DejaDAL.NutrientDailyLog ) );
            return nItems;
        }
        #endregion
        #region UpdateFieldAcres
        /// <summary>
        /// Ensures the field has spreadable-acre rows for season codes 12 and 10, and returns
        /// whether the season 12 row's acres equal the field's acres. A newly built season 12 row
        /// is filled from field.Acres, so it always counts as valid.
        /// </summary>
        public bool UpdateFieldAcres( SnapPlus.DejaDAL.Fields field )
        {
            bool _isValidField = false;
            // Rows with an empty field ID are deleted right away; only rows tied to a field are
            // checked below.
            List<FieldSpreadableAcres> fullFieldAcres = GetData.Data.getSpreadableAcres( field ).FindAll(
                f => f.fieldID.Equals( Guid.Empty ) );
            DataAccess.Data.Delete( fullFieldAcres );
            List<FieldSpreadableAcres> theAcres = GetData.Data.getSpreadableAcres( field ).FindAll(
                f => !f.fieldID.Equals( Guid.Empty ) );
            // The crop year set on both rows comes from the current date, not from the field plan.
            int cropyear = SnapPlus.Utility.Parsers.Data.getCropYear( DateTime.Now );
            int soc = 12;
            FieldSpreadableAcres fsa = theAcres.Find( f => f.SeasonCode.Equals( soc ) );
            bool isNew = fsa == null;
            if (fsa == null )
            {
                fsa = new FieldSpreadableAcres();
                fsa.farmID = field.farmID;
                fsa.fieldID = field.ID;
                fsa.Acres = field.Acres;
            }
            // An existing season 12 row with other acres keeps its acres, only gets the new crop
            // year, and makes the result false: 40 against a 42-acre field returns false.
            _isValidField = fsa.Acres.Equals( field.Acres );
            fsa.cropYear = cropyear;
            fsa.SeasonCode = soc;
            if ( isNew )
                AddToList( fsa, false );
            soc = 10;
            fsa = theAcres.Find( f => f.SeasonCode.Equals( soc ) );
            // The season 10 row is created, or raised to the field's acres when below them, but
            // never lowered: 30 becomes 42 for a 42-acre field, while 50 stays 50 with its old
            // crop year.
            if ( fsa == null || fsa.Acres < field.Acres )
            {
                isNew = fsa == null;
                if ( fsa == null )
                {
                    fsa = new FieldSpreadableAcres();
                    fsa.farmID = field.farmID;
                    fsa.fieldID = field.ID;
                }
                fsa.Acres = field.Acres;
                fsa.cropYear = cropyear;
                fsa.SeasonCode = soc;
                if ( isNew )
                    AddToList( fsa, false );
            }
            DataAccess.Data.Save( false );
            return _isValidField;
        }
        #endregion
        #region UpdateFieldPlan
        /// <summary>
        /// Fits the field plan to the crop years the field actually has and saves the FieldPlans
        /// table; it always returns true.
        /// </summary>
        public bool UpdateFieldPlan( Guid farmID, Guid fieldID )
        {
            // These starting values are replaced by getMinMaxCropYears through its out parameters.
            int minCropYear = 0xFFFF;
            int maxCropYear = 0;
            GetData.Data.getMinMaxCropYears( farmID, fieldID, out minCropYear, out maxCropYear );
            FieldPlans fp = GetData.Data.getFieldPlans( farmID, fieldID );
            // A field without any crop year gets a one-year plan starting at the current crop
            // year.
            if ( !UpdateData.Data.VerifyHasCropYear( fieldID ))
            {
                int year = DateTimeUtil.getCropYear();
                fp.StartYear = year;
                fp.RotationLength = 1;
                fp.PBalStartYear = year;
                fp.PBalRotationLength = 1;
            }
            else
            {
                // The start only moves forward to the first crop year, and the length shrinks so
                // the plan ends by the last one. Start 2018, length 5 and crop years 2019 to 2021
                // give start 2019; 2019 + 5 − 1 = 2023 exceeds 2021, so length and PBal length
                // become 3.
                if ( fp.StartYear < minCropYear )
                {
                    fp.StartYear = minCropYear;
                    fp.PBalStartYear = fp.StartYear;
                }
                if ( fp.StartYear + fp.RotationLength - 1 > maxCropYear )
                {
                    fp.RotationLength = maxCropYear - fp.StartYear + 1;
                    fp.PBalRotationLength = Math.Min( 4, fp.RotationLength );
                }
            }
            SaveToDatabase( typeof( FieldPlans ) );
            return true;

        }
        #endregion
        #region InvalidateModels
        /// <summary>
        /// Marks one field's plan model as invalid, returning false when the database is not active
        /// or the field has no plan. The value replaces any earlier flag rather than being combined
        /// with it: 31 with erosion, 28 without. With save false, nothing is written here.
        /// </summary>
        public bool InvalidateModels( SnapPlus.DejaDAL.Fields field, bool erosion, bool save )
        {
            if ( !GetData.Data.isDatabaseActive() )
                return false;
            FieldPlans fp = GetData.Data.getFieldPlans( field.farmID, field.ID );
            if ( fp == null || fp.ID.Equals( Guid.Empty ) )
                return false;
            if ( erosion )
                fp.InvalidModel = 31;
            else
                fp.InvalidModel = 28;
            if ( save )
                SaveToDatabase( typeof( FieldPlans ) );
            return true;
        }
        /// <summary>
        /// Flags every field in the list, then saves FieldPlans once, even when some fields had no
        /// plan.
        /// </summary>
        public bool InvalidateModels( List<SnapPlus.DejaDAL.Fields> fields, bool erosion )
        {
            bool _result = true;
            if ( !GetData.Data.isDatabaseActive() )
                return false;
            foreach ( SnapPlus.DejaDAL.Fields field in fields )
            {
                // _result starts true and is combined with &=, so this overload returns true only
                // when every field returns true.
                _result &= InvalidateModels( field, erosion, false );
            }
            SaveToDatabase( typeof( FieldPlans ) );
            return _result;
        }
        /// <summary>
        /// Sets bit value 2 on plans with no invalid flag and a negative AvgPI and returns how many
        /// were flagged; as only InvalidModel 0 matches, each ends as exactly 2. Nothing is saved
        /// here.
        /// </summary>
        public int RefreshInvalidAvgPI()
        {
            int cnt = 0;
            DataAccess.Data.FieldPlansList.FindAll(p => p.InvalidModel.Equals(0)
                && p.AvgPI < 0 ).ForEach( p =>
                {
                    p.InvalidModel |= 2;
                    cnt++;
                } );
            return cnt;
        }
        #endregion
        #region CopyAndSaveRestrictions
        /// <summary>
        /// Copies fromRest onto the stored restrictions for rest's farm and field, or onto rest
        /// itself when none are stored, then saves FieldRestrictions. A null fromRest returns null
        /// with no change.
        /// </summary>
        public FieldRestrictions CopyAndSaveRestrictions( FieldRestrictions fromRest, FieldRestrictions rest )
        {
            if ( fromRest == null )
                return fromRest;
            FieldRestrictions theExistingRest = GetData.Data.getFieldRestrictions( rest.farmID, rest.fieldID );
            bool goodToAdd = false;
            if ( theExistingRest != null && !theExistingRest.ID.Equals( Guid.Empty ) )
                rest = theExistingRest;
            else
                goodToAdd = true;
            int asInt = 0;
            // A RestrictionProblems value that parses as an integer is cleared on fromRest itself,
            // so the caller's source object changes too.
            if ( int.TryParse( fromRest.RestrictionProblems, out asInt ) )
                fromRest.RestrictionProblems = "";
            // FieldRestrictionsCopy copies ID, farmID and fieldID from fromRest as well, so the
            // returned object takes fromRest's identity.
            rest = UpdateData.Data.FieldRestrictionsCopy( fromRest, rest );
            // Only a record that was not already stored is added; a stored one was changed in
            // place.
            if ( goodToAdd )
                AddToList( rest, true );
            UpdateData.Data.SaveToDatabase( typeof( FieldRestrictions ) );
            return rest;
        }
        /// <summary>
        /// Clears each field's conduit masks and recomputes its N restricted-soil data in both
        /// modes, returning how many fields had a nonzero conduit mask. Each field is expected to
        /// have restrictions, and nothing is saved here.
        /// </summary>
        public int UpdateNRestrictedSoils( List<SnapPlus.DejaDAL.Fields> allFields )
        {
            int retVal = 0; ;
            foreach ( SnapPlus.DejaDAL.Fields field in allFields )
            {
                FieldRestrictions fr = GetData.Data.getFieldRestrictions( field.farmID, field.ID );
                if ( fr.RestrictionMaskConduits > 0 || fr.RestrictionMaskConduitsCafo > 0 )
                {
                    retVal++;
                    fr.RestrictionMaskConduits = 0;
                    fr.RestrictionMaskConduitsCafo = 0;
                }
                string explanation;
                // Called with the first flag true and then false, the same values
                // UpdateNRestrictions uses for the regular and CAFO restrictions; the explanations
                // are discarded.
                GetData.Data.getNRestrictedSoilRestrictions( field, fr, true, true, out explanation );
                explanation = "";
                GetData.Data.getNRestrictedSoilRestrictions( field, fr, false, true, out explanation );
            }
            return retVal;
        }
        #endregion
        #region UpdateNRestrictions
        /// <summary>
        /// Recomputes N restrictions for every loaded field and returns true if any field's
        /// NRestriction or CafoNRestriction changed; changes are saved only when save is true.
        /// </summary>
        public bool UpdateNRestrictions( bool save )
        {
            bool _result = false;
            List<SnapPlus.DejaDAL.Fields> theFields = DataAccess.Data.FieldsList.ToList();
            foreach ( SnapPlus.DejaDAL.Fields field in theFields )
            {
                FieldRestrictions theRestrictions = GetData.Data.getFieldRestrictions( field.farmID, field.ID );
                // With |= the loop still visits every field after the first change.
                _result |= UpdateNRestrictions( field, ref theRestrictions );
            }
            if ( save )
                DataAccess.Data.Save( typeof( SnapPlus.DejaDAL.FieldRestrictions ), false );
            return _result;
        }
        /// <summary>
        /// Recomputes the N restriction and, on CAFO farms, the CAFO N restriction for one field,
        /// writing them into theRestrictions. It returns true if either string differs from its
        /// value on entry.
        /// </summary>
        public bool UpdateNRestrictions( SnapPlus.DejaDAL.Fields theField, ref FieldRestrictions theRestrictions )
        {
            // Entry values, compared at the end to report a change.
            string RestrictionMask = theRestrictions.NRestriction;
            string CafoNRestriction = theRestrictions.CafoNRestriction;

            bool hasNRestrictedSoil = CheckData.Data.hasNRestrictedSoil( theRestrictions, true );
            string restriction;
            string symbol = "";
            // The first flag true selects the regular restriction here; false is used for the CAFO
            // fields further down.
            restriction = GetData.Data.getNRestrictedSoilRestrictions( theField, theRestrictions, true, false, out symbol );
            // A non-blank restriction is stored with its soil symbol. A blank one sets the text to
            // empty and the symbol to "None", whichever way hasNRestrictedSoil turned out.
            if ( !string.IsNullOrWhiteSpace( restriction ) )
            {
                theRestrictions.NRestriction = restriction;
                theRestrictions.NRestrictionSoilSymbol = symbol;
            }
            else if ( hasNRestrictedSoil )
            {
                if ( string.IsNullOrWhiteSpace( restriction ) )
                {
                    theRestrictions.NRestrictionSoilSymbol = "None";
                    theRestrictions.NRestriction = "";
                }
            }
            else if ( !hasNRestrictedSoil )
            {
                theRestrictions.NRestrictionSoilSymbol = "None";
                theRestrictions.NRestriction = "";
            }
            // A blank NRestriction triggers one more lookup, whose text and symbol overwrite both
            // fields, including a "None" just set.
            if ( string.IsNullOrWhiteSpace( theRestrictions.NRestriction ) )
            {
                symbol = "";
                theRestrictions.NRestriction = GetData.Data.getNRestrictedSoilRestrictions( theField, theRestrictions, true, false, out symbol );
                theRestrictions.NRestrictionSoilSymbol = symbol;
            }

            // Only CAFO farms get a CAFO restriction computed; other farms have every CAFO
            // restriction field cleared.
            if ( GetData.Data.isFarmCAFO() )
            {
                restriction = GetData.Data.getNRestrictedSoilRestrictions( theField, theRestrictions, false, false, out symbol );
                hasNRestrictedSoil = CheckData.Data.hasNRestrictedSoil( theRestrictions, false );
                symbol = "";
                // The CAFO result used below comes from this second call, made after
                // hasNRestrictedSoil was read with the CAFO flag.
                restriction = GetData.Data.getNRestrictedSoilRestrictions( theField, theRestrictions, false, false, out symbol );
                if ( !string.IsNullOrWhiteSpace( restriction ) )
                {
                    theRestrictions.CafoNRestriction = restriction;
                    theRestrictions.CafoNRestrictionSoilSymbol = symbol;
                }
                else if ( hasNRestrictedSoil )
                {
                    if ( string.IsNullOrWhiteSpace( restriction ) )
                    {
                        theRestrictions.CafoNRestrictionSoilSymbol = "None";
                        theRestrictions.CafoNRestriction = "";
                    }
                }
                else if ( !hasNRestrictedSoil )
                {
                    if ( string.IsNullOrWhiteSpace( restriction ) )
                    {
                        theRestrictions.CafoNRestrictionSoilSymbol = "None";
                        theRestrictions.CafoNRestriction = "";
                    }
                }

                // As with NRestriction, a blank CAFO text is looked up once more and stored with
                // its symbol.
                if ( string.IsNullOrWhiteSpace( theRestrictions.CafoNRestriction ) )
                {
                    symbol = "";
                    theRestrictions.CafoNRestriction = GetData.Data.getNRestrictedSoilRestrictions( theField, theRestrictions, false, false, out symbol );
                    theRestrictions.CafoNRestrictionSoilSymbol = symbol;
                }
            }
            else
            {
                    theRestrictions.CafoNRestriction = "";
                   theRestrictions.CafoDrainsTo303dWaters = false;
                   theRestrictions.CafoNRestrictionSoilSymbol = "";
                    theRestrictions.CafoSWQMA = false;
                     theRestrictions.CafoWSoils = false;
            }
            // A change in either string counts: "W" becoming "" returns true, while two equal
            // pairs return false.
            return !RestrictionMask.Equals( theRestrictions.NRestriction ) || !CafoNRestriction.Equals( theRestrictions.CafoNRestriction );
         
        }


        /// <summary>
        /// Stores the rebuilt restriction object back through the ref parameter.
        /// </summary>
        public void UpdateCafoWandRrestrictionMask(bool isCafo, ref FieldRestrictions fieldRestrictions )
        {
            fieldRestrictions = updateCafoRandWRestrictionMask( isCafo, fieldRestrictions );
        }

        /// <summary>
        /// Rebuilds the W and R soil keys of RestrictionMaskCafo. Both keys are cleared first. On a
        /// CAFO farm, each is set again only when CafoNRestriction contains its letter, with the
        /// negation of CafoWSoils or CafoRSoils passed as the key's value. Non-CAFO farms end with
        /// both keys cleared, and the message from SetMaskKey is not used.
        /// </summary>
        private FieldRestrictions updateCafoRandWRestrictionMask( bool isCafo, FieldRestrictions fieldRestrictions )
        {
            string msg = "";
            fieldRestrictions.RestrictionMaskCafo = SnapMath.SetMaskKey( fieldRestrictions.RestrictionMaskCafo, Const.SETTING_RESTRICTED_WSOILS, false, ref msg );
            fieldRestrictions.RestrictionMaskCafo = SnapMath.SetMaskKey( fieldRestrictions.RestrictionMaskCafo, Const.SETTING_RESTRICTED_RSOILS, false, ref msg );

            if ( isCafo )
            {
                if ( fieldRestrictions.CafoNRestriction.Contains( "W" ) )
                    fieldRestrictions.RestrictionMaskCafo = SnapMath.SetMaskKey( fieldRestrictions.RestrictionMaskCafo, Const.SETTING_RESTRICTED_WSOILS, !fieldRestrictions.CafoWSoils, ref msg );
                if ( fieldRestrictions.CafoNRestriction.Contains( "R" ) )
                    fieldRestrictions.RestrictionMaskCafo = SnapMath.SetMaskKey( fieldRestrictions.RestrictionMaskCafo, Const.SETTING_RESTRICTED_RSOILS, !fieldRestrictions.CafoRSoils, ref msg );
            }

            return fieldRestrictions;
        }




        /// <summary>
        /// Copies each listed restriction field from fromRest onto toRest, creating toRest when it
        /// is null. fromRest must not be null, and ID, farmID and fieldID are copied along with the
        /// rest.
        /// </summary>
        public FieldRestrictions FieldRestrictionsCopy( FieldRestrictions fromRest, FieldRestrictions toRest )
        {
            if ( toRest == null )
                toRest = new FieldRestrictions();
            toRest.ID = fromRest.ID;
            toRest.farmID = fromRest.farmID;
            toRest.fieldID = fromRest.fieldID;
            // IsDirty is reset rather than copied.
            toRest.IsDirty = false;
            toRest.CafoDrainsTo303dWaters = fromRest.CafoDrainsTo303dWaters;
            toRest.CafoNRestriction = fromRest.CafoNRestriction;
            toRest.CafoNRestrictionSoilSymbol = fromRest.CafoNRestrictionSoilSymbol;
            toRest.CafoRSoils = fromRest.CafoRSoils;
            toRest.CafoWSoils = fromRest.CafoWSoils;
            toRest.CafoSWQMA = fromRest.CafoSWQMA;
            toRest.ConcentratedFlow = fromRest.ConcentratedFlow;
            toRest.FracBedrock = fromRest.FracBedrock;
            toRest.LocalProhibition = fromRest.LocalProhibition;
            toRest.NonMetallicMine = fromRest.NonMetallicMine;
            toRest.NRestriction = fromRest.NRestriction;
            toRest.NRestrictionSoilSymbol = fromRest.NRestrictionSoilSymbol;
            toRest.OtherConduit = fromRest.OtherConduit;
            toRest.RefreshSoilData = fromRest.RefreshSoilData;
            toRest.RestrictionExplanations = fromRest.RestrictionExplanations;
            toRest.RestrictionMask590 = fromRest.RestrictionMask590;
            toRest.RestrictionMaskCafo = fromRest.RestrictionMaskCafo;
            toRest.RestrictionMaskConduits = fromRest.RestrictionMaskConduits;
            toRest.RestrictionMaskConduitsCafo = fromRest.RestrictionMaskConduitsCafo;
            toRest.RestrictionMaskWinter = fromRest.RestrictionMaskWinter;
            toRest.RestrictionProblems = fromRest.RestrictionProblems;
            toRest.Sinkhole = fromRest.Sinkhole;
            toRest.SWQMA = fromRest.SWQMA;
            toRest.Well200 = fromRest.Well200;
            toRest.Well50 = fromRest.Well50;
            toRest.WinterSlope = fromRest.WinterSlope;
            return toRest;
        }
        #endregion //UpdateNRestrictions

    }

}
