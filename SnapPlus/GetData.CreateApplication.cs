/*
 * Builds new manure, fertilizer and lime application records for a field and works out which CAFO
 * SWQMA strategy code applies to a manure application. Each createApplication overload first
 * normalises the rate through SnapMath.getAppRate. Most overloads then return null for a missing
 * field or source, copy identifiers and units from the source, and derive applied acres, percent
 * of field and total applied. They then recompute the rate through getRate and let
 * getDefaultSpreadableAcres adjust the acreage last. The strategy code combines the farm's
 * spreading-mask bits with incorporation method, tillage, rotation, seasonal crop cover from R2
 * model results and a soil-texture maximum liquid rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using Syslog = SnapPlus.Logging.Syslog;
namespace SnapPlus
{
    public partial class GetData : Abstract.AbstractSnapPlus
    {
        #region "Rates"

        /// <summary>
        /// Derives the effective per-field rate from the applied rate and percent of field, and
        /// fills TotalApplied on the same app. For non-actual apps, percent is computed only when
        /// it is not already positive, so a caller-set percent survives. Example: spreadable 40,
        /// applied acres 30, percent 0 gives 75%; with applied rate 100, Rate becomes 75 and
        /// TotalApplied becomes 3000.
        /// </summary>
        public double getRate(ref FertilizerApps app)
        {
            // Stays 1.0 unless the field has no spreadable area; field actuals always keep 1.0.
            double multiplier = 1.0;

            // for field actuals the user indicates percent of field
            // percent is input by  the user so rate should be able to be 
            // calculated from values that are input 
            // If percent of field is input and the fieldAcres is the total 
            // field acres then acres is found from the percent of field
            // because we are now using spreadable area rather than
            // overall field area then it is entirely possible to get into 
            // setups where ppaplication and spreadable area could be 
            // greater than the field and therefore where percent of field 
            // could be greater than 100%
            if (!app.IsActual)
            {
                // Spreadable area here is the field's farmed acres, looked up by field ID.
                double spreadable = getFarmedAcres(app.fieldID);

                // Applied acres at or below .001 are snapped to exactly zero so later products
                // come out as clean zeros.
                if (app.AppliedAcres <= .001)
                {
                    app.AppliedAcres = 0.0;
                }

                // if spreadable acres = 0 then percent of field will be set to zero
                if (spreadable < .001)
                {
                    // With no spreadable area, Rate and TotalApplied both become zero, whatever
                    // the applied acres.
                    app.PercentOfField = 0.0;
                    multiplier = 0.0;
                }
                else if (app.AppliedAcres <= .001)
                {
                    // if applied acres is zero then set percent of field to 0
                    app.PercentOfField = 0.0;
                }
                else if (app.PercentOfField <= 0.0)
                {
                    // Example: 12 applied of 48 spreadable gives 0.25, stored as 25 percent.
                    double applied = app.AppliedAcres / spreadable;
                    app.PercentOfField = applied * 100.0;
                }
            }

            // rate = applied Rate * Percent of field
            app.Rate = app.AppliedRate * (app.PercentOfField / 100.0);

            // totalApplied = applied acres * applied rate if not field actual or
            //                  field acres * applied rate * multiplier
            app.TotalApplied = app.AppliedAcres * app.AppliedRate * multiplier;

            // The same value is also written to app.Rate, so callers can use either.
            return app.Rate;
        }
                
        #endregion

        #region "Create Application functions"

        /// <summary>
        /// Builds a manure application that takes an incorporation code directly; AcresCode is
        /// always 10 here. Returns null when the field or source is missing or has an empty ID. bio
        /// stays null unless the source is in the biosolid group and has no biosolid record for its
        /// crop year yet.
        /// </summary>
        public NutrientApps createApplication(Fields field, NutrientSources source, double rate, int seasonCode, int incorpCode, out BiosolidSources bio)
        {
            // getAppRate may rewrite the rate through ref; a false result is only logged, and
            // construction goes on with the rewritten value.
            if (!SnapMath.getAppRate(ref rate))
                Syslog.Log.WriteEntry("NutrientApps Apps rate set to 0", "5291 NutrientApps    createApplication", Syslog.Log.Warning);

            bio = null;
            NutrientApps app = null;

            // Bail-outs happen after bio is set to null, so the out parameter is always assigned.
            if (field == null || field.ID.Equals(Guid.Empty))
                return app;
            if (source == null || source.ID.Equals(Guid.Empty))
                return app;

            // An unknown season code falls back to Unknown so the SeasonStr lookup further down
            // cannot miss.
            if (!Lists.Data.SeasonStr.ContainsKey(seasonCode))
                seasonCode = (int)CropPeriods.Unknown;

            // Grazing sources keep Winter but turn every other season into Transition, and their
            // incorporation is always NotAvailable.
            if (Lists.Data.ManureGrazingGroups.ContainsKey(source.nutrientType))
            {
                if (!seasonCode.Equals((int)ManureAppSeasons.Winter))
                    seasonCode = (int)ManureAppSeasons.Transition;

                // iterated from 1/5/2017
                incorpCode = (int)ManureIncorpCodes.NotAvailable;
            }

            // Rejects NaN and negative rates so the stored rates and totals are never NaN or below
            // zero.
            if (double.IsNaN(rate) || rate < 0.0)
            {
                rate = 0.0;
            }

            app = new NutrientApps();

            app.farmID = field.farmID;
            app.fieldID = field.ID;
            app.AppliedRate = rate;
            app.Rate = rate;
            // Units depend only on whether the source is solid; the biosolid branch below may
            // replace them.
            app.RateUnits = Lists.Data.ManureRateUnitStr[source.IsSolid];
            app.AcresCode = 10;
            app.CropYear = source.CropYear;
            app.Season = Lists.Data.SeasonStr[seasonCode];
            app.SeasonCode = seasonCode;
            app.Incorp = incorpCode;
            app.IsFrozenGround = seasonCode.Equals((int)ManureAppSeasons.Winter);
            app.IsSolid = source.IsSolid;
            app.sourceID = source.ID;
            app.sourceName = source.nutrientName;
            // Applied acres come from the spreadable-acre lookup for this app, so the season and
            // acres code set above must already be on it.
            app.AppliedAcres = getSpreadableAcres(app);
            app.TotalApplied = app.AppliedAcres * app.AppliedRate;
            // Percent of field is spreadable acres over farmed acres. Example: 30 of 40 gives 75.
            // With zero farmed acres it stays 0 rather than dividing by zero.
            double allAcres = GetData.Data.getFarmedAcres(field);
            double prct = 0.0;
            if (allAcres > 0.0)
                prct = app.AppliedAcres / allAcres;
            app.PercentOfField = prct * 100.0;
            // Recomputes Rate and TotalApplied from the percent just stored.
            getRate(ref app);

            // A new biosolid record is prepared only when none exists yet for this source ID and
            // crop year.
            if (Lists.Data.ManureBiosolidGroups.ContainsKey(source.nutrientType) && getBiosolidSource(source.ID, source.CropYear) == null)
            {
                bool foundBio = false;
                // Looks for another biosolid record with the same name, type and year to use as a
                // template.
                BiosolidSources bioSrc = getBiosolidSource(source.nutrientName, source.nutrientType, source.CropYear);
                bio = new BiosolidSources();
                if (bioSrc != null)
                {
                    // The template is copied and given a fresh ID, so the new record does not
                    // share the template's identity.
                    Classes.CopyTo(bioSrc, bio);
                    bio.ID = Guid.NewGuid();
                    foundBio = true;
                }
                bio.farmID = source.farmID;
                bio.sourceID = source.ID;
                bio.CropYear = source.CropYear;
                if (app.IsSolid)
                {
                    bio.SolidUnits = (int)BiosolidWetType.Dry;
                }
                else
                {
                    bio.SolidUnits = (int)BiosolidWetType.Wet;
                }
                // Biosolid apps take their rate units from the dry/wet choice, replacing the
                // manure units set earlier.
                app.RateUnits = Lists.Data.BioSolidAppRateUnitsStr[bio.SolidUnits];

                // if an existing biosolid has been copied then leave it alone
                if (!foundBio)
                {
                    // Without a template, defaults for the nutrient type are filled into bio.
                    Data.CopyToBiosolidSource(source.nutrientType, ref bio);
                }
            }
            // Runs last so it sees the final rate, percent and acres; it may adjust the app in
            // place.
            getDefaultSpreadableAcres(field, ref app);
            return app;
        }

        /// <summary>
        /// Converts a spread-method string into an incorporation code and delegates to the overload
        /// that takes appTime, notes and areaCode. spreadMethod is passed by ref, so
        /// GetSpreadMethodCode may rewrite the local copy. The rate is normalised here and again in
        /// the target overload.
        /// </summary>
        public NutrientApps createApplication(Fields field, NutrientSources source, double rate, int seasonCode, string spreadMethod, string appTime, string notes, int areaCode, out BiosolidSources bio)
        {
            if (!SnapMath.getAppRate(ref rate))
                Syslog.Log.WriteEntry("NutrientApps Apps rate set to 0", "5396 NutrientApps     createApplication", Syslog.Log.Warning);

            bio = null;
            bool grazing = Lists.Data.ManureGrazingGroups.ContainsKey(source.nutrientType);
            // The first argument is true for manure; the grazing flag lets the lookup pick
            // grazing-specific codes.
            int incorpCode = Lists.Data.GetSpreadMethodCode(true, grazing, ref spreadMethod);

            return createApplication(field, source, rate, seasonCode, incorpCode, appTime, notes, areaCode, out bio);
        }

        /// <summary>
        /// Same build as the incorporation-code overload, but AcresCode comes from areaCode and
        /// appTime and notes are stored. The null checks, season fallback, grazing overrides,
        /// biosolid handling and final getDefaultSpreadableAcres call follow the same order.
        /// </summary>
        public NutrientApps createApplication(Fields field, NutrientSources source, double rate, int seasonCode, int incorpCode, string appTime, string notes, int areaCode, out BiosolidSources bio)
        {
            if (!SnapMath.getAppRate(ref rate))
                Syslog.Log.WriteEntry("NutrientApps Apps rate set to 0", "5415 NutrientApps     createApplication", Syslog.Log.Warning);

            bio = null;
            NutrientApps app = null;

            if (field == null || field.ID.Equals(Guid.Empty))
                return app;
            if (source == null || source.ID.Equals(Guid.Empty))
                return app;

            if (!Lists.Data.SeasonStr.ContainsKey(seasonCode))
                seasonCode = (int)CropPeriods.Unknown;

            if (Lists.Data.ManureGrazingGroups.ContainsKey(source.nutrientType))
            {
                if (!seasonCode.Equals((int)ManureAppSeasons.Winter))
                    seasonCode = (int)ManureAppSeasons.Transition;

                // iterated from 1/5/2017
                incorpCode = (int)ManureIncorpCodes.NotAvailable; 
            }

            if (double.IsNaN(rate) || rate < 0.0)
            {
                rate = 0.0;
            }

            app = new NutrientApps();

            app.farmID = field.farmID;
            app.fieldID = field.ID;
            app.AppliedRate = rate;
            app.Rate = rate;
            app.RateUnits = Lists.Data.ManureRateUnitStr[source.IsSolid];
            app.CropYear = source.CropYear;
            app.Season = Lists.Data.SeasonStr[seasonCode];
            app.SeasonCode = seasonCode;
            app.Incorp = incorpCode;
            // Set before getSpreadableAcres(app) so the acreage lookup can take the caller's area
            // code into account.
            app.AcresCode = areaCode;
            app.IsFrozenGround = seasonCode.Equals((int)ManureAppSeasons.Winter);
            app.IsSolid = source.IsSolid;
            app.sourceID = source.ID;
            app.sourceName = source.nutrientName;
            app.AppliedAcres = getSpreadableAcres(app);
            app.TotalApplied = app.AppliedAcres * app.AppliedRate;
            // Sets the same manure units as earlier; the biosolid branch can still override them.
            app.RateUnits = Lists.Data.ManureRateUnitStr[app.IsSolid];
            app.appTime = appTime;
            app.Notes = notes;

            double allAcres = GetData.Data.getFarmedAcres(field);
            double prct = 0.0;
            if (allAcres > 0.0)
                prct = app.AppliedAcres / allAcres;
            app.PercentOfField = prct * 100.0;

            // Recomputes the rate from the percent just derived, before any biosolid unit change.
            getRate(ref app);
            // As in the other manure overload, a BiosolidSources record is built only if the
            // source has none for this crop year.
            if (Lists.Data.ManureBiosolidGroups.ContainsKey(source.nutrientType) && getBiosolidSource(source.ID, source.CropYear) == null)
            {
                bool foundBio = false;
                BiosolidSources bioSrc = getBiosolidSource(source.nutrientName, source.nutrientType, source.CropYear);
                bio = new BiosolidSources();
                if (bioSrc != null)
                {
                    Classes.CopyTo(bioSrc, bio);
                    bio.ID = Guid.NewGuid();
                    foundBio = true;
                }
                bio.farmID = source.farmID;
                bio.sourceID = source.ID;
                bio.CropYear = source.CropYear;
                if (app.IsSolid)
                {
                    bio.SolidUnits = (int)BiosolidWetType.Dry;
                }
                else
                {
                    bio.SolidUnits = (int)BiosolidWetType.Wet;
                }
                app.RateUnits = Lists.Data.BioSolidAppRateUnitsStr[bio.SolidUnits];

                // if an existing biosolid has been copied then leave it alone
                if (!foundBio)
                {
                    Data.CopyToBiosolidSource(source.nutrientType, ref bio);
                }
            }
            // Final acreage adjustment; it may overwrite values set above.
            getDefaultSpreadableAcres(field, ref app);
            return app;
        }

        /// <summary>
        /// Builds a fertilizer application over the field's whole farmed area, with AcresCode 0.
        /// Returns null for a missing field or source. Unlike the manure builders, it has no NaN or
        /// negative-rate guard after getAppRate, and it does not set PercentOfField before getRate
        /// runs.
        /// </summary>
        public FertilizerApps createApplication(Fields field, FertilizerSources source, double rate, int seasonCode, int incorpCode)
        {
            if (!SnapMath.getAppRate(ref rate))
                Syslog.Log.WriteEntry("5525 FertilizerApps Apps rate set to 0", "FertilizerApps   createApplication", Syslog.Log.Warning);

            FertilizerApps app = null;

            if (field == null || field.ID.Equals(Guid.Empty))
                return app;

            if (source == null || source.ID.Equals(Guid.Empty))
                return app;

            if (!Lists.Data.SeasonStr.ContainsKey(seasonCode))
                seasonCode = (int)CropPeriods.Unknown;

            app = new FertilizerApps();

            app.farmID = field.farmID;
            app.fieldID = field.ID;
            app.AppliedRate = rate;
            app.Rate = rate;
            app.RateUnits = Lists.Data.FertilizerRateUnitStr[source.IsSolid];
            app.AcresCode = 0;
            app.CropYear = source.CropYear;
            app.Season = Lists.Data.SeasonStr[seasonCode];
            app.SeasonCode = seasonCode;
            app.Incorp = incorpCode;
            app.IsSolid = source.IsSolid;
            app.sourceID = source.ID;
            app.sourceName = source.fertilizerName;
            // Fertilizer is assumed to cover all farmed acres rather than a season-specific
            // spreadable area.
            app.AppliedAcres = GetData.Data.getFarmedAcres(field);
            app.TotalApplied = app.AppliedAcres * app.AppliedRate;
            // calculates app.Rate = app.AppliedRate * ( app.PercentOfField / 100 )
            getRate(ref app);
            // Incorporation defaulting runs after the rate calculation, so it cannot affect Rate
            // or TotalApplied here.
            Data.getDefaultIncorpCode(ref app);
            getDefaultSpreadableAcres(field, ref app);
            return app;
        }

        /// <summary>
        /// Turns a fertilizer spread-method string into an incorporation code, with both flags
        /// false (not manure, not grazing), and delegates to the full fertilizer overload.
        /// </summary>
        public FertilizerApps createApplication(Fields field, FertilizerSources source, double rate, int seasonCode, string spreadMethod, int acresCode, string appTime, string notes)
        {
            if (!SnapMath.getAppRate(ref rate))
                Syslog.Log.WriteEntry("FertilizerApps Apps rate set to 0", "5589 FertilizerApps   createApplication", Syslog.Log.Warning);

            int incorpCode = Lists.Data.GetSpreadMethodCode(false, false, ref spreadMethod);

            return createApplication(field, source, rate, seasonCode, incorpCode, acresCode, appTime, notes);
        }

        /// <summary>
        /// Full fertilizer builder that stores acres code, appTime and notes and fixes percent of
        /// field at 100. getRate runs last, after the default incorporation code and spreadable
        /// acres are set. With 100 percent and nonzero acres, Rate equals AppliedRate: an applied
        /// rate of 150 gives Rate 150.
        /// </summary>
        public FertilizerApps createApplication(Fields field, FertilizerSources source, double rate, int seasonCode, int incorpCode, int acresCode, string appTime, string notes)
        {
            if (!SnapMath.getAppRate(ref rate))
                Syslog.Log.WriteEntry("Fertilizer Apps rate set to 0", "5608 FertilizerApps  createApplication", Syslog.Log.Warning);

            FertilizerApps app = null;

            if (field == null || field.ID.Equals(Guid.Empty))
                return app;

            if (source == null || source.ID.Equals(Guid.Empty))
                return app;

            if (!Lists.Data.SeasonStr.ContainsKey(seasonCode))
                seasonCode = (int)CropPeriods.Unknown;

            app = new FertilizerApps();

            app.farmID = field.farmID;
            app.fieldID = field.ID;
            app.AppliedRate = rate;
            app.Rate = rate;
            app.RateUnits = Lists.Data.FertilizerRateUnitStr[source.IsSolid];
            app.AcresCode = 0;
            app.CropYear = source.CropYear;
            app.Season = Lists.Data.SeasonStr[seasonCode];
            app.SeasonCode = seasonCode;
            app.Incorp = incorpCode;
            app.IsSolid = source.IsSolid;
            // Replaces the 0 assigned a few lines above with the caller's acres code.
            app.AcresCode = acresCode;
            app.sourceID = source.ID;
            app.sourceName = source.fertilizerName;
            app.AppliedAcres = GetData.Data.getFarmedAcres(field);
            app.TotalApplied = app.AppliedAcres * app.AppliedRate;
            app.appTime = appTime;
            app.Notes = notes;
            // this used to calculate pecent of field with the updateFertApp function
            // clients only call createApplication and then call getRate
            // therefore users were overridding the rate with incorrect values
            // when inserting to the database
            // the problem was prct was undefined and was evaluated as 0
            // prct should really be 100% because this is fertilizer broadcast applied
            app.PercentOfField = 100.0;
            // Both defaulting calls run before getRate, so any acreage change they make feeds into
            // TotalApplied.
            getDefaultIncorpCode(ref app);
            getDefaultSpreadableAcres(field, ref app);
            // Because percent is already 100, getRate keeps it unless spreadable or applied acres
            // are below .001, in which case percent becomes 0.
            getRate(ref app);
            return app;
        }

        /// <summary>
        /// Builds a lime application, always in Spring. It has no null checks, so field and source
        /// must be non-null.
        /// </summary>
        public LimeApps createApplication(Fields field, LimeSources source, double rate)
        {
            if (!SnapMath.getAppRate(ref rate))
                Syslog.Log.WriteEntry("LimeApps Apps rate set to 0", "5669 LimeApps   createApplication", Syslog.Log.Warning);

            LimeApps app = new LimeApps();

            app.farmID = field.farmID;
            app.fieldID = field.ID;
            app.AcresCode = 0;
            app.CropYear = source.CropYear;
            app.sourceID = source.ID;
            app.sourceName = source.limeName;
            app.NI = source.NI;
            app.Rate = rate;
            app.TotalAt65NI = app.NI / 65.0;
            app.Season = Lists.Data.SeasonStr[(int)ManureAppSeasons.Spring];
            app.SeasonCode = (int)ManureAppSeasons.Spring;
            app.AcresCode = 0;
            app.AppliedRate = app.Rate;
            // Applied acres are looked up by field ID, while the percent denominator below is
            // looked up from the Fields object.
            app.AppliedAcres = GetData.Data.getFarmedAcres(app.fieldID);
            app.TotalApplied = app.Rate * app.AppliedAcres;
            // Replaces the earlier NI/65 value with the rate scaled by NI relative to 65. Example:
            // rate 2 and NI 80 give 2 × 80 / 65 ≈ 2.46.
            app.TotalAt65NI = app.Rate * (source.NI / 65.0);

            double allAcres = GetData.Data.getFarmedAcres(field);
            double prct = 0.0;
            if (allAcres > 0.0)
                prct = app.AppliedAcres / allAcres;
            // Percent is applied acres over farmed acres times 100, or 0 when farmed acres are
            // zero.
            app.PercentOfField = prct * 100.0;
            Data.getDefaultSpreadableAcres(field, ref app);
            return app;
        }

        /// <summary>
        /// Returns the maximum surface liquid manure rate from a soil-texture by crop-cover table,
        /// or -1 when there is no usable data. A missing farm gives 0, and a false useTable3 gives
        /// a flat 12000. A missing R2 result is loaded for the field and crop year before cover is
        /// read. Example: SILT_LOAM maps to column 1; spring surface cover 0.4 then gives 7500, and
        /// low cover on a non-CAFO farm gives 5000.
        /// </summary>
        public double getMaxSurfaceLiquidManureRateInSWQMA(Farms farm, Fields field, ModelResultsR2 r2, int cropYear, int seasonCode, bool useTable3, bool isLongTermNoTill, bool isOutOfRotation)
        {
            double max = 0.0;

            // This early return happens before field is used, so a null field with a null farm
            // still returns 0.
            if (farm == null || farm.ID.Equals(Guid.Empty))
            {
                return max;
            }

            if (!useTable3)
            {
                // use table 6
                return 12000.0;
            }

            // An R2 record passed in with an empty ID is treated as missing and reloaded.
            if (r2 == null || r2.ID.Equals(Guid.Empty))
                r2 = getModelResultsR2(field.farmID, field.ID, cropYear);

            // Season names the code cannot resolve fall back to Fall for the cover lookup.
            string season = "Fall";
            if (Lists.Data.SeasonStr.ContainsKey(seasonCode))
            {
                season = Lists.Data.SeasonStr[seasonCode];
            }

            max = 0.0;
            string soilTexture;
            string aglandTexture;
            // For CAFO long-term no-till or out-of-rotation fields, the Ag soil symbol and series
            // are tried first and the other pair is the fallback; otherwise the order is reversed.
            if ((farm.IsCafo && isLongTermNoTill) || isOutOfRotation )
            {
                soilTexture = GetLookup.Data.getR2SoilTexture(field.StateAbbr, field.County, field.SoilSymbolAg, field.SoilSeriesAg);
                aglandTexture = GetLookup.Data.getR2SoilTexture(field.StateAbbr, field.County, field.SoilSymbol, field.SoilSeries);
            }
            else
            {
                soilTexture = GetLookup.Data.getR2SoilTexture(field.StateAbbr, field.County, field.SoilSymbol, field.SoilSeries);
                aglandTexture = GetLookup.Data.getR2SoilTexture(field.StateAbbr, field.County, field.SoilSymbolAg, field.SoilSeriesAg);
            }

            // map enumerated soil type index
            Dictionary<string, int> soilLookup = new Dictionary<string, int>
            {
                {"CLAY", 0 },
                {"CLAY_LOAM", 0 },
                {"SILTY_CLAY", 0 },
                {"SILTY_CLAY_LOAM", 0 },

                {"SANDY_CLAY", 1 },
                {"SANDY_CLAY_LOAM", 1 },
                {"LOAM", 1 },
                {"SILT", 1 },
                {"SILT_LOAM", 1 },

                {"SANDY_LOAM", 2 },
                {"LOAMY_SAND", 2 },
                {"SAND", 2 },
                {"ORGANIC", 2 },
                {"UNKNOWN", -1}
            };

            //rates                C            L            S            Rate per   
            double[,] table =   {
                             {   3000.0,      5000.0,      7000.0 },  // no crop or cover.
                             {   5000.0,      7500.0,      10000.0 }   // yes crop or cover
                                 };

            // Textures not in the map, and UNKNOWN itself, both give -1.
            int index = soilLookup.ContainsKey(soilTexture) ? soilLookup[soilTexture] : -1;
            // The fallback texture is tried only when the first gives no column and the fallback
            // is not blank.
            if (index < 0 && !string.IsNullOrWhiteSpace(aglandTexture))
            {
                index = soilLookup.ContainsKey(aglandTexture) ? soilLookup[aglandTexture] : -1;
            }

            // special table for long term no till and cafo farms

            if (farm.IsCafo && isLongTermNoTill)
            {
                // CAFO long-term no-till always uses the with-cover row, without reading seasonal
                // cover.
                if (index < 0)
                    max = -1.0;
                else
                    max = table[1, index];

                return max;
            }

            // get coverresults for season

            GetData.cropCover cover = getSeasonCover(r2, season);

            // Checks run in order: texture first, then missing cover data, then enough cover, then
            // CAFO with too little cover.
            if (index < 0)
            {
                max = -1.0; // "No Data"
            }
            else if (cover.Surface < 0.0 && cover.Canopy < 0.0)
            {
                // Cover data counts as missing only when both surface and canopy are negative.
                max = -1.0;  // "No Data"
            }
            else if (cover.Surface > 0.3 || cover.Canopy > 30)
            {
                // Enough cover here means surface above 0.3 or canopy above 30, both strict
                // comparisons.
                max = table[1, index];
            }
            else if (farm.IsCafo)
            {
                // could not be warm or transition which is setting operation
                // because of current month
                // given crop cover condition in this case require incorp.
                max = -1.0; // "No Data"
            }
            else
            {
                // Non-CAFO farms with little cover use the lower no-cover row.
                max = table[0, index];
            }

            return max;
        }

        /// <summary>
        /// Picks R2 canopy and surface cover for a season name. Transition uses the Summer slot,
        /// and Winter always reads 0. Unknown codes, or a failure while resolving the name, leave
        /// the cover at its defaults.
        /// </summary>
        private GetData.cropCover getSeasonCover(ModelResultsR2 resultsR2, string appSeason)
        {
            cropCover result = new cropCover();

            List<double> canopyCovers = new List<double>();
            List<double> surfaceCovers = new List<double>();

            // Four slots are created so the list positions can be indexed directly by season code.
            for (int i = 0; i <= 3; i++)
            {
                canopyCovers.Add(0.0);
                surfaceCovers.Add(0.0);
            }

            canopyCovers[0] = resultsR2.FallCanopyCover;         // Fall
            // The Winter slot is kept at zero; R2 cover is not read for it.
            canopyCovers[1] = 0.0;
            canopyCovers[2] = resultsR2.SpringCanopyCover;       // Spring
            canopyCovers[3] = resultsR2.SummerCanopyCover;       // Summer

            surfaceCovers[0] = resultsR2.FallSurfaceCover;         // Fall
            surfaceCovers[1] = 0.0;
            surfaceCovers[2] = resultsR2.SpringSurfaceCover;       // Spring
            surfaceCovers[3] = resultsR2.SummerSurfaceCover;       // Summer

            try
            {
                // 0-Fall, 1-Winter, 2-Spring, 3-Summer, 4-Transition
                int code = Lists.Data.GetSeasonCode(appSeason);
                // Transition applications borrow Summer cover.
                if (code.Equals((int)ManureAppSeasons.Transition))
                    code = (int)CropPeriods.Summer;
                // Codes outside the four slots leave the result unset instead of throwing.
                if (code >= 0 && code < canopyCovers.Count)
                {
                    result.Canopy = canopyCovers[code];
                    result.Surface = surfaceCovers[code];
                }
            }
            catch (Exception e)
            {
                // The error is logged with the season name and the default cover is returned.
                Syslog.Log.WriteEntry(e.Message, "GetData: getSeasonCover(" + appSeason + ")", Syslog.Log.Error);
            }
            return result;
        }

        /// <summary>
        /// Wraps the season lookup and returns whether both covers are non-negative. hasCover is
        /// true when surface is at least 0.30 or canopy at least 30, both inclusive. Example:
        /// surface 0.30 and canopy 10 give valid true and hasCover true.
        /// </summary>
        private bool getSeasonCover(ModelResultsR2 r2, string appSeason, ref double surface, ref double canopy, ref bool hasCover)
        {
            cropCover cover = getSeasonCover(r2, appSeason);
            surface = cover.Surface;
            canopy = cover.Canopy;

            // A negative value marks missing cover data, so the result counts as valid only when
            // both values exist.
            bool valid = surface >= 0.0 && canopy >= 0.0;

            bool hasSurface = surface >= .30;
            bool hasCanopy = canopy >= 30.0;

            hasCover = hasSurface || hasCanopy;

            return valid;
        }

        /// <summary>
        /// Reports restricted spreading acres for a field as the gap between two spreadable-acre
        /// entries, chosen by CAFO status and restriction code. The entry with season code 12 is
        /// the baseline, and without it the result is false with zero acres. Example: a baseline of
        /// 40 and a comparison entry of 32 give 8 restricted acres.
        /// </summary>
        public bool getRestrictedAcres(bool isCAFO, Fields field, CropYears cropYear, int code, out double restrictedAcres)
        {
            restrictedAcres = 0.0;
            var acres = getSpreadableAcres(field);
            // Find returns null when no entry has this code, which ends the check early.
            FieldSpreadableAcres field1Acres = acres.Find(f => f.SeasonCode.Equals(12));
            if (field1Acres == null)
                return false;
            FieldSpreadableAcres field2Acres;
            if (isCAFO)
            {
                // winter spreading restriction
                if (code == (int)SpreadDates.LCMM_WinterSpreading)
                {
                    // CAFO winter spreading compares the baseline with the entry coded 19.
                    field2Acres = acres.Find(f => f.SeasonCode.Equals(19));
                    if (field2Acres != null)
                    {
                        // Differences of 0.1 acre or less are ignored as rounding noise.
                        var checkrestricted = field1Acres.Acres - field2Acres.Acres;
                        if (checkrestricted > .1)
                            restrictedAcres = checkrestricted;
                    }
                }
                else // all others are 25%
                {
                    // For other CAFO codes, the acres of the entry coded 14 are used directly, not
                    // as a difference.
                    field2Acres = acres.Find(f => f.SeasonCode.Equals(14));
                    if (field2Acres != null && field2Acres.Acres > .1)
                        restrictedAcres = field2Acres.Acres;
                }
            }
            else
            {
                // winter spreading restriction
                if (code == (int)SpreadDates.LCMM_WinterSpreading)
                {
                    // Non-CAFO winter spreading compares the baseline with the entry coded 18.
                    field2Acres = acres.Find(f => f.SeasonCode.Equals(18));
                    if (field2Acres != null)
                    {
                        var checkrestricted = field1Acres.Acres - field2Acres.Acres;
                        if (checkrestricted > .1)
                            restrictedAcres = checkrestricted;
                    }
                }
                else // all others are 25%
                {
                    // For other non-CAFO codes, the acres of the entry coded 20 are used directly.
                    field2Acres = acres.Find(f => f.SeasonCode.Equals(20));
                    if (field2Acres != null && field2Acres.Acres > .1)
                        restrictedAcres = field2Acres.Acres;
                }
            }

            // True exactly when more than 0.1 acre ended up restricted.
            return restrictedAcres > .1 ? true : false;
        }

        /// <summary>
        /// Chooses the CAFO SWQMA strategy code for a manure application from the farm's
        /// spreading-mask flags, incorporation method, tillage, rotation and cover. Missing farm,
        /// plan or crop year are loaded from the app's keys. Quick exits come first; the remaining
        /// cases are tested in a fixed order, and anything unmatched gives NotSWQMALCMM.
        /// </summary>
        public int getCafoSWQMAApplicationStrategyBuffer(Farms farm, Fields field, FieldPlans fieldPlan, CropYears cropYear, NutrientApps app)
        {
            // app must be non-null, since its keys are used to load whatever was not passed in.
            if (farm == null)
                farm = getCurrentFarm();

            if (fieldPlan == null)
                fieldPlan = getFieldPlans(app.farmID, app.fieldID);

            if (cropYear == null)
                cropYear = getCropYear(app.farmID, app.fieldID, app.CropYear);

            // Without incorporation information the strategy follows the operating year; no mask
            // or cover is consulted.
            if (app.Incorp.Equals((int)ManureIncorpCodes.NotAvailable))
            {
                // Desc: No Info Provided
                return (int)ManureCropStrategy.SWQMAAsOperatingYear;
            }

            bool appIsHddH = app.Incorp.Equals((int)ManureIncorpCodes.HaulDragHose);
            bool appIsBroadcastHarrow = app.Incorp.Equals((int)ManureIncorpCodes.BroadcastHarrowDisc);
            bool appIsBroadcast = app.Incorp.Equals((int)ManureIncorpCodes.Broadcast);
            GetLookup.Data.isTillageNoTill(cropYear.Tillage);

            // Each flag is tested on the farm's strategy mask through SnapMath.isMaskKeySet.
            bool isSWQMA = SnapMath.isMaskKeySet(farm.SWQMASpreadingStrategyMask, (int)SpreadDates.LCMM_SWQMASpreading);
            bool isSpecialLMM = SnapMath.isMaskKeySet(farm.SWQMASpreadingStrategyMask, (int)SpreadDates.LCMM_SpecialLMM);
            bool houseHoldWWaste = SnapMath.isMaskKeySet(farm.SWQMASpreadingStrategyMask, (int)SpreadDates.LCMM_HouseholdWaste);
            bool lmmLiqIncorp = SnapMath.isMaskKeySet(farm.SWQMASpreadingStrategyMask, (int)SpreadDates.LCMM_LiqMan_Incorp_Req);
            bool solidIncorp = SnapMath.isMaskKeySet(farm.SWQMASpreadingStrategyMask, (int)SpreadDates.LCMM_bSolidMan_Incorp_Req);
            bool liqIncorp = SnapMath.isMaskKeySet(farm.SWQMASpreadingStrategyMask, (int)SpreadDates.LCMM_Liq_Incorp_Req_if_cover);

            // SWQMA spreading without special LMM and without a solid-incorporation rule.
            bool surfaceOnlySWQMA = isSWQMA && !isSpecialLMM && !solidIncorp;

            // neither spreading strategy applies
            if (!isSWQMA && !isSpecialLMM)
                return (int)ManureCropStrategy.NotSWQMALCMM;

            // Non-short-circuit & is used here; with booleans it gives the same result as &&.
            if (surfaceOnlySWQMA & appIsBroadcast)
                return (int)ManureCropStrategy.NotSWQMALCMM;

            // Haul-drag-hose under SWQMA always follows LCMM guidelines, ahead of all later
            // checks.
            if (isSWQMA & appIsHddH)
                return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;

            // True if any incorporation-related flag is set on the mask.
            bool hasIncorpRule = houseHoldWWaste | lmmLiqIncorp | solidIncorp | liqIncorp;
            // These compare the whole mask with a single flag value, so extra bits make them
            // false.
            bool isSWQMAOnly = farm.SWQMASpreadingStrategyMask.Equals((int)SpreadDates.LCMM_SWQMASpreading);
            bool isSpecialLMMOnly = farm.SWQMASpreadingStrategyMask.Equals((int)SpreadDates.LCMM_SpecialLMM);
            bool isSWQMAWithRules = (isSWQMA && !isSpecialLMM) & hasIncorpRule;
            bool isSpecialLMMWithRules = !isSWQMA & isSpecialLMM & hasIncorpRule;
            bool longTermNoTill = isLongTermNoTill(cropYear);

            // Stays at MaxValue for solid or winter applications, so the rate comparisons below
            // can never reject those.
            double maxSurface = double.MaxValue;
            double surface = 0.0;
            double canopy = 0.0;
            bool hasCover = false;

            // get r2 from field and crop year
            ModelResultsR2 r2 = getModelResultsR2(app.farmID, app.fieldID, app.CropYear);
            // Cover and validity are computed here for the rule blocks below.
            bool valid = getSeasonCover(r2, app.Season, ref surface, ref canopy, ref hasCover);

            // liquid applications outside of winter are limited to a maximum surface rate
            if (!app.IsSolid)
            {
                // The liquid limit is computed only outside winter; rotation status is checked
                // only for CAFO farms, otherwise false is passed.
                if (!app.SeasonCode.Equals((int)ManureAppSeasons.Winter))
                {
                    bool isOutOfRotation = false;
                    if (farm.IsCafo)
                        isOutOfRotation = getCropYearIsOutOfRotation(fieldPlan, app.CropYear);
                    maxSurface = getMaxSurfaceLiquidManureRateInSWQMA(farm, field, r2, app.CropYear, app.SeasonCode, true, longTermNoTill, isOutOfRotation);
                }
            }

            // With the SWQMA flag alone, only broadcast fails.
            if (isSWQMAOnly)
            {
                if (appIsBroadcast)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
            }

            // With special LMM alone, an application needs long-term no-till and must not be
            // broadcast-harrow-disc. Valid cover data that shows too little cover rejects it.
            // Solids then pass, and liquids pass only if the applied rate does not exceed the
            // maximum. A -1 "No Data" maximum therefore rejects any positive liquid rate.
            if (isSpecialLMMOnly)
            {
                if (!longTermNoTill)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                if (appIsHddH)
                    return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
                if (appIsBroadcastHarrow)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                // Invalid cover data does not reject here; only valid data that shows too little
                // cover does.
                if (valid && !hasCover)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                if (app.IsSolid)
                    return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
                // Example: maximum 7500 with applied rate 8000 gives NotSWQMALCMM; 7000 passes.
                if (app.AppliedRate > maxSurface)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
            }

            if (isSWQMAWithRules)
            {
                if (appIsBroadcast)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
            }

            // With both flags, every non-broadcast method passes; broadcast then goes through the
            // no-till, cover and rate checks.
            if (isSWQMA && isSpecialLMM)
            {
                if (!appIsBroadcast)
                    return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
                if (!longTermNoTill)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                if (valid && !hasCover)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                if (app.IsSolid)
                    return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
                if (app.AppliedRate > maxSurface)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
            }

            // With special LMM plus incorporation rules, non-broadcast methods pass only on
            // long-term no-till; the rest face the same cover and rate checks.
            if (isSpecialLMMWithRules)
            {
                if (!appIsBroadcast & longTermNoTill)
                    return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
                if (!longTermNoTill)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                if (valid && !hasCover)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                if (app.IsSolid)
                    return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
                if (app.AppliedRate > maxSurface)
                    return (int)ManureCropStrategy.NotSWQMALCMM;
                return (int)ManureCropStrategy.SWQMAIncorpByLcmmGuidelines;
            }

            // Reached only for mask combinations none of the blocks above handled.
            return (int)ManureCropStrategy.NotSWQMALCMM;
        }

        /// <summary>
        /// A crop year is out of rotation when it falls outside the plan's start year plus rotation
        /// length. A missing plan, or one with an empty ID, counts as out of rotation.
        /// </summary>
        public bool getCropYearIsOutOfRotation(FieldPlans fieldPlan, int CropYear)
        {
            if (fieldPlan == null || fieldPlan.ID.Equals(Guid.Empty))
                return true;

            int startYear = fieldPlan.StartYear;
            // The range is inclusive. Example: start 2020 with length 4 covers 2020–2023, so 2024
            // is out.
            int endYear = startYear + fieldPlan.RotationLength - 1;

            return CropYear < startYear || CropYear > endYear;
        }

        /// <summary>
        /// Recomputes default spreadable acres for an existing manure application, as the log path.
        /// It fills a TSpreadableAcreInputs from the app and field, runs getDefaultSpreadableAcres
        /// on it, writes the results back onto app, and reports whether anything changed. A null
        /// app returns false and changes nothing.
        /// </summary>
        public bool getDefaultSpreadableAcresLog(Fields field, ref NutrientApps app)
        {
            bool changed = false;
            if (app == null)
            {
                return changed;
            }

            // Marked as a non-actual, log-originated calculation for the crop year of the app.
            TSpreadableAcreInputs inputs = new TSpreadableAcreInputs();
            inputs.IsActual = false;
            inputs.IsFromLog = true;
            inputs.Field = field;
            inputs.CropYear = app.CropYear;
            double cropingAcres = getFarmedAcres(field);
            double spreadable = getSpreadableAcres(app);

            bool isGrazing = Data.getIsGrazing(app);
            bool isBiosolid = Data.getIsBiosolid(app);

            // Grazing and biosolid apps use the full farmed acres as spreadable area; other manure
            // uses the season lookup.
            if (isGrazing)
            {
                inputs.sourceClass = (int)NutrientClass.GrazingManure;
                spreadable = getFarmedAcres(field);  // allways areas 10
            }
            else if (isBiosolid)
            {
                inputs.sourceClass = (int)NutrientClass.Biosolids;
                spreadable = getFarmedAcres(field);  // allways areas 10
            }
            else
            {
                // buildups are allways 10 and area is farmedAcres field->uarea the app season has
                // been used to look up the spreadable area from these values getSpreadableAcres(app)
                // should be working 

                inputs.sourceClass = (int)NutrientClass.Manure;
                spreadable = getSpreadableAcres(app);

                // if app is in winter season then spreadable is defined based on
                // the UWAArea so we need to calculate from acres and recalculate 
                // rate which went in the table using something slightly differenct
                if (app.SeasonCode.Equals((int)ManureAppSeasons.Winter))
                    spreadable = getWinterManureAcres(field);
            }

            // The app's current figures are passed in so the calculation can compare against them
            // and adjust them.
            inputs.CalculatedRate = app.Rate;
            inputs.AppliedRate = app.AppliedRate;
            inputs.PercentOfField = app.PercentOfField;
            inputs.TotalApplied = app.TotalApplied;
            inputs.CroppingAcres = cropingAcres;
            inputs.ApplicationSpreadable = spreadable;
            inputs.AppliedAcres = app.AppliedAcres;
            inputs.AcresCode = app.AcresCode;
            // No-manure acres are passed for all areas and for the 25 and 100 UNMA categories
            // separately.
            inputs.NoManureAcres = getNoManureAcres(field, (int)SpreadingAcresType.All);
            inputs.NoManureAcres25 = getNoManureAcres(field, (int)SpreadingAcresType.UNMAAcres25);
            inputs.NoManureAcres100 = getNoManureAcres(field, (int)SpreadingAcresType.UNMAAcres100);
            // The flag is true only for ordinary manure, not for grazing or biosolid apps.
            inputs.NoWinterManureAcres = getNoWinterManureAcres(field, !(isGrazing | isBiosolid), app);

            // The returned inputs carry the corrected figures and their own Changes flag.
            TSpreadableAcreInputs results = getDefaultSpreadableAcres(inputs);
            changed = results.Changes;

            // Each difference is rounded to one decimal before comparison. Example: a rate
            // difference of 0.14 rounds to 0.1 and does not count, while 0.16 rounds to 0.2 and
            // marks a change.
            if ((Math.Abs(Math.Round((double)(app.Rate - results.CalculatedRate), 1)) > .1) ||
                   (Math.Abs(Math.Round((double)(app.AppliedRate - results.AppliedRate), 1)) > .1) ||
                   (Math.Abs(Math.Round((double)(app.AppliedAcres - results.AppliedAcres), 1)) > .1) ||
                   (Math.Abs(Math.Round((double)(app.PercentOfField - results.PercentOfField), 1)) > .1) ||
                   (Math.Abs(Math.Round((double)(app.TotalApplied - results.TotalApplied), 1)) > .1))
            {
                changed = true;
            }

            // The results are written back even when no change was flagged, so small differences
            // are still replaced.
            app.Rate = results.CalculatedRate;
            app.AppliedRate = results.AppliedRate;
            app.AppliedAcres = results.AppliedAcres;
            app.PercentOfField = results.PercentOfField;
            app.TotalApplied = results.TotalApplied;
            app.AcresCode = results.AcresCode;
            return changed;
        }

        #endregion

    }
}
