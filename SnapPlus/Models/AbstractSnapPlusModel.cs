/*
 * Works out nutrient credits and recommendations for the nutrient-management models. It turns
 * stored manure and fertilizer applications into per-acre N, P2O5 and K2O credits, and derives
 * nitrogen recommendations and prior legume credits from soil and crop lookups. It also checks
 * rotation tillage and reads date strings. Every method reads its records through the
 * GetData.Data, GetLookup.Data and Lists.Data objects, so results depend on their current state,
 * including A2809_VersionYear, which some manure credit paths set to 2009 and then restore.
 * Several helpers rewrite fields on records they are given, such as rate units, incorporation
 * codes and legume density, so callers see those changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using SnapPlus.Utility;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus.Models
{
    /// <summary>
    /// Declares no instance fields of its own. Its methods get every record and lookup through
    /// GetData.Data, GetLookup.Data and Lists.Data, and pass intermediate results between each
    /// other as arguments and nested record classes.
    /// </summary>
    [Serializable()]
    public class AbstractSnapPlusModel : AbstractSnapPlus
    {
        #region models
        /// <summary>
        /// Each model bit is a distinct power of two, so models combine with bitwise OR and are
        /// tested with AND. AllModelsMask works out to 1 + 2 + 4 + 8 + 16 = 31.
        /// </summary>
        public const int ErosionMask = 1;
        public const int PIMask = 2;
        public const int NutBalMask = 4;
        public const int LimeRecMask = 8;
        public const int ComplianceMask = 16;
        /// <summary>
        /// Bits 32 and 64 are not assigned among these constants, so 128 stands apart from the five
        /// model bits.
        /// </summary>
        public const int ErosionSeqMask = 128;
        /// <summary>
        /// The sequence mask 128 is not part of either combined mask.
        /// </summary>
        public const int AllModelsMask = ErosionMask | PIMask | NutBalMask | LimeRecMask | ComplianceMask;
        /// <summary>
        /// Equals AllModelsMask with the erosion bit cleared, e.g. 31 with bit 1 removed gives 30.
        /// </summary>
        public const int NonErosionModelsMask = PIMask | NutBalMask | LimeRecMask | ComplianceMask;
        #endregion

        #region lookups

        /// <summary>
        /// Passes the year straight to the lookup object. A true result switches getNRec and
        /// CalcManureCredit onto their 2013-only adjustments.
        /// </summary>
        protected bool isA2809_2013(int cropYear)
        {
            return GetLookup.Data.isA2809_2013(cropYear);
        }

        /// <summary>
        /// Asks the crop lookup whether this crop and year use the corn MRTN table. getNRec uses
        /// the answer to choose its corn-only soil and yield-potential changes and the
        /// organic-matter override on S soils.
        /// </summary>
        protected bool isCorn_2013(string a2809crop, int cropYear)
        {
            return GetLookup.Data.getCropData_UsesCornMRTN(a2809crop, cropYear);
        }

        /// <summary>
        /// Same lookup as isCorn_2013 but for the wheat MRTN flag. getNRec only asks it when the
        /// crop is not corn, so a crop flagged for both is treated as corn.
        /// </summary>
        protected bool isWheat_2013(string a2809crop, int cropYear)
        {
            return GetLookup.Data.getCropData_UsesWheatMRTN(a2809crop, cropYear);
        }

        #endregion

        #region public manure functions
        /// <summary>
        /// One row per manure application, filled by getManures. Season, year, incorporation and
        /// rate come from the application; nutrient contents and credits come from the source;
        /// solubility and dry-matter values come from the manure lookup tables. All fields are
        /// public and unchecked.
        /// </summary>
        [Serializable()]
        public class ManureAppParamsRec : ICloneable
        {
            public int CropYear;
            public string SourceID;
            public string SourceName;
            public string ManureType;
            public string Season;
            public double TotalP;
            public double PctSolubleP;
            public bool Solid;
            public bool FrozenGround;
            public double FractionOnSurface;
            public double IncorpFactor1;
            public double IncorpFactor2;
            /// <summary>
            /// Incorporation code. Codes 0 and 3 are handled as surface applications and codes 1
            /// and 2 as incorporated. The pre-tillage test in getManures treats only 0 as
            /// unincorporated.
            /// </summary>
            public int Incorp;
            public string Tillage;
            public double PctWater;
            public double PctDryMatter;
            public double TotalDryMatter;
            public double Rate;
            public string Units;
            public double TotalAmount;
            public double CreditsN;
            public double CreditsP2O5;
            public double CreditsK2O;
            public double AvailN;
            public double AvailIncorpN;
            public double AvailP2O5;
            public double AvailK2O;
            public bool NitrificationInhibitor;
            /// <summary>
            /// Starts false for every record and is only changed inside the pre-tillage block of
            /// getManures.
            /// </summary>
            public bool InsertSpringLiquidManurePreTillage;

            /// <summary>
            /// Lets callers change a copy's value fields without touching the record it came from.
            /// </summary>
            public object Clone()
            {
                ManureAppParamsRec o = new ManureAppParamsRec();
                // MemberwiseClone makes a shallow copy; strings are immutable, so the copy shares
                // no mutable state.
                return (ManureAppParamsRec)this.MemberwiseClone();
            }
        }

        /// <summary>
        /// Holds one P value for each of the four seasons.
        /// </summary>
        public class SeasonP
        {
            public double FallP;
            public double WinterP;
            public double SpringP;
            public double SummerP;
        }

        /// <summary>
        /// Holds a P loss value split between frozen and non-frozen ground.
        /// </summary>
        public class AcuteLossP
        {
            public double Frozen;
            public double NonFrozen;
        }

        /// <summary>
        /// Loads the crop year, that year's nutrient applications, and the farm's nutrient and
        /// biosolid sources, then hands them all to the list-based overload. UpdatePreTillageMasks
        /// is called on the crop-year record before anything else is read, and before the overload
        /// tests its SpreadingPracticesMask.
        /// </summary>
        public List<ManureAppParamsRec> getManures(Guid farmID, Guid fieldID, int cropYear)
        {
            var cy = GetData.Data.getCropYear(farmID, fieldID, cropYear);
            GetData.Data.UpdatePreTillageMasks(cy);
            var nutApps = GetData.Data.getNutrientApps(farmID, fieldID, cropYear).ToList<NutrientApps>();
            var nutSources = GetData.Data.getNutrientSources(farmID, cropYear);
            var bioSrcs = GetData.Data.getBiosolidSources(farmID, cropYear);
            return getManures(cy, nutSources, bioSrcs, nutApps);
        }

        /// <summary>
        /// True for a spring application when neither the pre-May-15 bit nor the
        /// tillage-regulations bit is set. True for a fall application when neither the
        /// corn-production bit nor the tillage-regulations bit is set. Any other season, e.g.
        /// Summer or Winter, gives false. Season names are compared ignoring case.
        /// </summary>
        public bool isPreTillageValid(CropYears cy, string Season)
        {
            bool mgtCorn = SnapMath.isMaskKeySet(cy.SpreadingPracticesMask, (int)Constants.eSpreadingPracticesMask.Manure_Apps_pre_tillage_Corn_production);
            bool mgtPreMay = SnapMath.isMaskKeySet(cy.SpreadingPracticesMask, (int)Constants.eSpreadingPracticesMask.Manure_Apps_pre_tillage_do_not_count_pre_May_15);
            bool inCompliance = SnapMath.isMaskKeySet(cy.SpreadingPracticesMask, (int)Constants.eSpreadingPracticesMask.Follow_Tillage_Regulations);

            bool isSpring = Season.Equals("Spring", StringComparison.OrdinalIgnoreCase);
            bool isFall = Season.Equals("Fall", StringComparison.OrdinalIgnoreCase);

            bool t1 = isSpring && !mgtPreMay && !inCompliance;
            bool t2 = isFall && !mgtCorn && !inCompliance;

            return (t1 || t2);
        }

        /// <summary>
        /// Builds one ManureAppParamsRec per application whose source ID is in nutSources, so the
        /// result can be shorter than nutApps. Years under the 2013 rules use the 2013 manure table
        /// and a correction chosen from the source's DM band. Other years use the older table's
        /// r2DryMatterCorrection. bioSources only feeds the pre-2013 density ratio. The unit
        /// helpers called here may rewrite Units on the record and RateUnits on the application.
        /// </summary>
        public List<ManureAppParamsRec> getManures(CropYears cy, List<NutrientSources> nutSources, List<BiosolidSources> bioSources, List<NutrientApps> nutApps)
        {
            List<ManureAppParamsRec> locals = new List<ManureAppParamsRec>();

            foreach (NutrientApps nutApp in nutApps)
            {
                // Find returns null when no source has this ID, and the application is then
                // dropped without any log entry.
                NutrientSources nutSource = nutSources.Find(f => f.ID.Equals(nutApp.sourceID));
                if (nutSource != null)
                {
                    // May be null when the source has no biosolid record. getNutrientDensity then
                    // leaves its ratio unscaled for cubic-yard rates.
                    BiosolidSources bioSrc = bioSources.Find(f => f.sourceID.Equals(nutSource.ID));

                    ManureAppParamsRec local = new ManureAppParamsRec();
                    local.Season = nutApp.Season;
                    local.CropYear = nutApp.CropYear;
                    local.FrozenGround = nutApp.IsFrozenGround;
                    local.Solid = nutApp.IsSolid;
                    local.Incorp = nutApp.Incorp;
                    // Tillage is taken from the crop year, not from the application, so every
                    // record built in one call carries the same tillage.
                    local.Tillage = cy.Tillage;
                    local.Rate = nutApp.Rate;
                    local.Units = nutApp.RateUnits;
                    local.TotalAmount = nutApp.TotalApplied;
                    local.ManureType = nutSource.nutrientType;
                    local.SourceName = nutApp.sourceName;

                    local.NitrificationInhibitor = nutApp.Nitrification;
                    local.InsertSpringLiquidManurePreTillage = false;

                    // Only liquid, non-winter applications from crop year 2020 on can be flagged
                    // as pre-tillage, and only when both spreading-practice bits are set.
                    if (local.CropYear >= 2020  && (!local.Solid) && (!local.Season.Equals("Winter", StringComparison.OrdinalIgnoreCase)))
                    {
                        local.InsertSpringLiquidManurePreTillage = SnapMath.isMaskKeySet(cy.SpreadingPracticesMask, (int)Constants.eSpreadingPracticesMask.Unincorporated_and_NOT_Immediately_Disked_in_Months_3_4_5) &&
                                                                   SnapMath.isMaskKeySet(cy.SpreadingPracticesMask, (int)Constants.eSpreadingPracticesMask.Liquid_manure_Applied_Pre_Tillage);
                        if (local.InsertSpringLiquidManurePreTillage)
                        {
                            if (local.Incorp.Equals(0)) // Unincorp
                            {
                                bool mgtCornProd = SnapMath.isMaskKeySet(cy.SpreadingPracticesMask, (int)Constants.eSpreadingPracticesMask.Follow_Tillage_Regulations);
                                bool mgtDairy = SnapMath.isMaskKeySet(cy.SpreadingPracticesMask, (int)Constants.eSpreadingPracticesMask.Manure_Apps_pre_tillage_dairy);
                                // The March bit only counts for spring applications and the July
                                // bit only for summer ones. With the season Fall, for example,
                                // neither of them can cancel the flag.
                                bool mgtMar = SnapMath.isMaskKeySet(cy.SpreadingPracticesMask, (int)Constants.eSpreadingPracticesMask.Manure_Apps_pre_tillage_Mar) &&
                                              local.Season.Equals("Spring", StringComparison.OrdinalIgnoreCase);
                                bool mgtJul = SnapMath.isMaskKeySet(cy.SpreadingPracticesMask, (int)Constants.eSpreadingPracticesMask.Manure_Apps_pre_tillage_Jul) &&
                                              local.Season.Equals("Summer", StringComparison.OrdinalIgnoreCase);

                                // For unincorporated applications, any one of the pre-tillage
                                // management bits cancels the flag.
                                local.InsertSpringLiquidManurePreTillage = !(mgtCornProd || mgtDairy || mgtJul || mgtMar);
                            }
                            else
                                local.InsertSpringLiquidManurePreTillage = isPreTillageValid(cy, local.Season);
                        }
                    }

                    // The rule set is chosen per application from its own crop year, so one call
                    // can return a mix of records from the 2013 table and from the older table.
                    if (GetLookup.Data.isA2809_2013(nutApp.CropYear))
                    {
                        MiscData_ManureNutrient2013 lkup = GetLookup.Data.getMiscData_ManureNutrient2013(local.ManureType);
                        // Applications whose manure type has no lookup row are skipped; a blank
                        // type is skipped without logging.
                        if(lkup == null || lkup.ID.Equals(Guid.Empty)) 
                        {
                            if (string.IsNullOrWhiteSpace(local.ManureType))
                                continue;

                            Syslog.Log.WriteEntry("No manure " + local.ManureType + " in lookup", Syslog.Log.Warning);
                            continue;
                        }

                        local.PctSolubleP = lkup.P2O5_PctSoluble;
                        local.PctDryMatter = nutSource.DM;
                        // Water is the complement of the source's dry matter, e.g. 30% dry matter
                        // gives 70% water.
                        local.PctWater = 100 - local.PctDryMatter;
                        double priorFrac;
                        double fracOnSurf = 0;
                        double lbsCorrection;
                        // Liquid rates are scaled by 0.001 and solid rates by 1 before the credits
                        // are worked out.
                        priorFrac = local.Solid ? 1 : 0.001; // liquid to acres per acre inch, solid to lbs per acre
                        lbsCorrection = getLbsWeightCorrection(local);
                        // Codes 0 and 3 take the unincorporated fraction and codes 1 and 2 the
                        // incorporated one. Any other code leaves fracOnSurf at 0, which sends
                        // TotalP to 0 in the next step.
                        if (local.Incorp == 0 || local.Incorp == 3)
                            fracOnSurf = lkup.P2O5_UnincorpFrac1;
                        else if (local.Incorp == 1 || local.Incorp == 2)
                        {
                            fracOnSurf = lkup.P2O5_IncorpFrac1;
                        }
                        // TotalP is P2O5 / fraction * rate * priorFrac * 0.44. For example, a
                        // solid source with 10 P2O5, fraction 0.5 and rate 20 gives 10 / 0.5 * 20
                        // * 1 * 0.44 = 176.
                        if (fracOnSurf > 0)
                            local.TotalP = ((nutSource.P2O5) / fracOnSurf) * local.Rate * priorFrac * 0.44;
                        else
                            local.TotalP = 0;
                        local.AvailN = nutSource.N;
                        local.AvailIncorpN = nutSource.NIncorp;
                        local.AvailP2O5 = nutSource.P2O5;
                        local.AvailK2O = nutSource.K2O;
                        // Incorporated codes 1 and 2 take the source's NIncorp, and every other
                        // code takes its surface N. The injected N value is not used in this
                        // method.
                        double n = (local.Incorp == 1 || local.Incorp == 2) ? local.AvailIncorpN : local.AvailN; // ? n % of urea
                        // Each credit is content * rate * priorFrac. For example, a solid source
                        // with 12 N at 15 tons/acre gives 12 * 15 * 1 = 180.
                        local.CreditsN = n * local.Rate * priorFrac;
                        local.CreditsP2O5 = local.AvailP2O5 * local.Rate * priorFrac;
                        local.CreditsK2O = local.AvailK2O * local.Rate * priorFrac;

                        // The same manure-type lookup is repeated here; since it matched above,
                        // these checks only skip the record if the second lookup returns a
                        // different result.
                        lkup = GetLookup.Data.getMiscData_ManureNutrient2013(local.ManureType);
                        double dmcorrection = 1.0;

                        if (lkup == null || lkup.ID.Equals(Guid.Empty))
                        {
                            if (string.IsNullOrWhiteSpace(local.ManureType))
                                continue;

                            Syslog.Log.WriteEntry("No manure " + local.ManureType + " in lookup", Syslog.Log.Warning);
                            continue;
                        }

                        // The type name is compared exactly against "Poulty"; any other spelling
                        // falls through to the general 20% and 40% dry-matter thresholds.
                        if (lkup.ManureType == "Poulty")
                        {
                            if (nutSource.DM < 40)
                                dmcorrection = 0.5;
                            else
                                dmcorrection = 1.0;
                        }
                        else
                        {
                            // The middle and upper bands both give 1.0, so for non-poultry types
                            // only DM below 20 changes the result. For example, DM 15 halves the
                            // dry matter and DM 25 leaves it whole.
                            if (nutSource.DM < 20)
                                dmcorrection = 0.5;
                            else if ((nutSource.DM >= 20) && (nutSource.DM < 40))
                                dmcorrection = 1.0;
                            else
                                dmcorrection = 1.0;
                        }

                        // This overload reads the source again from the data layer by farm and
                        // source ID, rather than using nutSource. For cubic-yard rates it also
                        // fetches the biosolid record itself.
                        double ratioCorrection = getNutrientDensity(nutApp);
                        
                        // Dry matter = rate * lbs per unit * dry-matter correction * ratio, e.g.
                        // 10 tons/acre * 2000 * 1.0 * 0.25 = 5000 lb/acre.
                        local.TotalDryMatter = local.Rate * lbsCorrection * dmcorrection * ratioCorrection;
                    }
                    else
                    {
                        // Pre-2013 years use the older manure table. A missing row or an empty ID
                        // skips the application without any log entry, unlike the 2013 branch.
                        MiscData_ManureNutrient lkup = GetLookup.Data.getMiscData_ManureNutrient(local.ManureType);
                        if (lkup == null)
                            continue;

                        if(lkup.ID.Equals(Guid.Empty)) 
                            continue;

                        local.PctSolubleP = lkup.P2O5_PctSoluble;
                        local.PctDryMatter = nutSource.DM;
                        local.PctWater = 100 - local.PctDryMatter;
                        double priorFrac;
                        double fracOnSurf = 0;
                        double lbsCorrection;
                        priorFrac = local.Solid ? 1 : 0.001; // liquid to acres per acre inch, solid to lbs per acre
                        lbsCorrection = getLbsWeightCorrection(local);
                        if (local.Incorp == 0 || local.Incorp == 3)
                            fracOnSurf = lkup.P2O5_UnincorpFrac1;
                        else if (local.Incorp == 1 || local.Incorp == 2)
                        {
                            fracOnSurf = lkup.P2O5_IncorpFrac1;
                        }
                        if (fracOnSurf > 0)
                            local.TotalP = ((nutSource.P2O5) / fracOnSurf) * local.Rate * priorFrac * 0.44;
                        else
                            local.TotalP = 0;
                        local.AvailN = nutSource.N;
                        local.AvailIncorpN = nutSource.NIncorp;
                        local.AvailP2O5 = nutSource.P2O5;
                        local.AvailK2O = nutSource.K2O;
                        double n = (local.Incorp == 1 || local.Incorp == 2) ? local.AvailIncorpN : local.AvailN; // ? n % of urea
                        local.CreditsN = n * local.Rate * priorFrac;
                        local.CreditsP2O5 = local.AvailP2O5 * local.Rate * priorFrac;
                        local.CreditsK2O = local.AvailK2O * local.Rate * priorFrac;

                        lkup = GetLookup.Data.getMiscData_ManureNutrient(local.ManureType);

                        if (lkup == null)
                            continue;

                        if(lkup.ID.Equals(Guid.Empty))
                            continue;

                        double ratioCorrection = getNutrientDensity(nutSource, bioSrc, nutApp);// the ratio part
                        // Here the dry-matter correction comes from the table row. For example, 10
                        // tons/acre * 2000 lb * correction 0.5 * ratio 0.2 gives 2000 lb/acre.
                        local.TotalDryMatter = local.Rate * lbsCorrection * lkup.r2DryMatterCorrection * ratioCorrection;
                    }
                    // Only records that reach this line are returned. Every continue above leaves
                    // its application out of the list.
                    locals.Add(local);
                }
            }
            return locals;
        }

        /// <summary>
        /// Returns pounds per rate unit and may rewrite the record's Units to a default. Liquid
        /// records resolve to gallons even when Units names another known unit. Solid records use
        /// the unit found in Lists.Data.NutrientRateUnitLookup. An unknown solid unit is logged as
        /// a warning and becomes tons/acre, which gives 2000.
        /// </summary>
        public double getLbsWeightCorrection(ManureAppParamsRec manApp)
        {
            // Pounds per rate unit: tons and dry tons count as 2000, gallons as 8.3 and
            // cubic yards as 1; any other known unit stays at 1.
            double lbsPer = 1; // the doc is confusing
            NutrientRateUnits rateUnit = NutrientRateUnits.TonsPerAcre;
            // The key test runs before Solid is checked. Units are rewritten only when the key is
            // missing, so a known liquid unit such as tons/acre is kept on the record while still
            // being read as gallons.
            bool hasNRU = Lists.Data.NutrientRateUnitLookup.ContainsKey(manApp.Units);
            if (!manApp.Solid)
            {
                rateUnit = NutrientRateUnits.GalPerAcre;
                // Liquid applications are always treated as gallons whatever their units; a unit
                // that is not in the list is rewritten on the record.
                if (!hasNRU)
                    manApp.Units = "gals/acre";
            }
            else
            {
                if (hasNRU)
                    rateUnit = Lists.Data.NutrientRateUnitLookup[manApp.Units];
                else
                {
                    Syslog.Log.WriteEntry("Unknown rate units: '" + manApp.Units + "' set to 'tons/acre'", "AbstractSnapPlusModel:: " + "getLbsWeightCorrection()", Syslog.Log.Warning);
                    manApp.Units = "tons/acre";
                }
            }
            if (rateUnit == NutrientRateUnits.TonsPerAcre)
                lbsPer = 2000.0;
            else if (rateUnit == NutrientRateUnits.GalPerAcre)
                lbsPer = 8.3;
            else if (rateUnit == NutrientRateUnits.DryTonsPerAcre)
                lbsPer = 2000.0;
            else if (rateUnit == NutrientRateUnits.CuYdPerAcre)
                lbsPer = 1.0;

            return lbsPer;
        }

        /// <summary>
        /// Returns the fraction that turns a rate into dry-matter weight. It reads the source, and
        /// for cubic yards the biosolid record, through the data layer. It branches on the
        /// application's IsSolid rather than the source's. Unknown units are written back to
        /// manApp.RateUnits as gals/acre or tons/acre, which changes the caller's record.
        /// </summary>
        public double getNutrientDensity(NutrientApps manApp)
        {
            // The starting ratio is the source's dry matter as a fraction, e.g. 25% gives 0.25;
            // dry tons reset it to 1 and cubic yards multiply it by the biosolid density.
            double ratioCorrection = GetData.Data.getNutrientSource(manApp.farmID, manApp.sourceID).DM / 100.0;
            NutrientRateUnits rateUnit = NutrientRateUnits.TonsPerAcre;
            bool hasNRU = Lists.Data.NutrientRateUnitLookup.ContainsKey(manApp.RateUnits);
            if (!manApp.IsSolid)
            {
                rateUnit = NutrientRateUnits.GalPerAcre;
                if (!hasNRU)
                    manApp.RateUnits = "gals/acre";
            }
            else
            {
                if (hasNRU)
                    rateUnit = Lists.Data.NutrientRateUnitLookup[manApp.RateUnits];
                else
                {
                    Syslog.Log.WriteEntry("Unknown rate units: '" + manApp.RateUnits + "'", "AbstractSnapPlusModel:: " + "getLbsWeightCorrection(manApp)", Syslog.Log.Warning);
                    manApp.RateUnits = "tons/acre";
                }
            }
            // For example, DM 25 at cubic yards with a biosolid density of 1.2 gives 0.25 * 1.2 =
            // 0.3. At dry tons the result is 1 whatever the DM, and at gallons or tons it stays
            // 0.25.
            if (rateUnit == NutrientRateUnits.DryTonsPerAcre)
                ratioCorrection = 1.0;
            else if (rateUnit == NutrientRateUnits.CuYdPerAcre)
            {
                // As in the overload below, a source with no biosolid record that year keeps the ratio.
                BiosolidSources bioSrc = GetData.Data.getBiosolidSource(manApp.sourceID, manApp.CropYear);
                if (bioSrc != null)
                    ratioCorrection *= bioSrc.Density;
            }
            return ratioCorrection;
        }

        /// <summary>
        /// Same calculation as the overload above, but the source and biosolid record come from the
        /// caller, so it reads no data. It branches on the source's IsSolid instead of the
        /// application's. An unknown solid unit is logged at error level rather than warning, and
        /// RateUnits on the application is still rewritten.
        /// </summary>
        public double getNutrientDensity(NutrientSources nutSource, BiosolidSources bioSrc, NutrientApps manApp)
        {
            double ratioCorrection = nutSource.DM / 100.0;
            NutrientRateUnits rateUnit = NutrientRateUnits.TonsPerAcre;
            bool hasNRU = Lists.Data.NutrientRateUnitLookup.ContainsKey(manApp.RateUnits);
            if (!nutSource.IsSolid)
            {
                rateUnit = NutrientRateUnits.GalPerAcre;
                if (!hasNRU)
                    manApp.RateUnits = "gals/acre";
            }
            else
            {
                if (hasNRU)
                    rateUnit = Lists.Data.NutrientRateUnitLookup[manApp.RateUnits];
                else
                {
                    Syslog.Log.WriteEntry("Unknown rate units: " + manApp.RateUnits, "AbstractSnapPlusModel:: " + "getNutrientDensity(manApp, bioSrc)", Syslog.Log.Error);
                    manApp.RateUnits = "tons/acre";
                }
            }

            if (rateUnit == NutrientRateUnits.DryTonsPerAcre)
                ratioCorrection = 1.0;
            else if (rateUnit.Equals(NutrientRateUnits.CuYdPerAcre))
            {
                // A null bioSrc leaves the DM fraction unscaled, e.g. 0.25 stays 0.25.
                if (bioSrc != null)
                    ratioCorrection *= bioSrc.Density;
            }
            return ratioCorrection;
        }
        #endregion

        #region public fertilizer functions
        /// <summary>
        /// Lists one field's fertilizer applications for a crop year as FertAppParamsRec entries,
        /// with credits from calcFertilizerCredit; model is passed through to it. An entry is added
        /// only when the source and the crop-year record both exist with non-empty IDs. Each
        /// qualifying application reads the crop-year record again.
        /// </summary>
        public List<FertAppParamsRec> getFertilizersR2(int model, Fields field, int cropYear)
        {
            // All of the field's fertilizer applications are fetched, with no year argument, and
            // then filtered to cropYear in memory.
            var fertApps = GetData.Data.getFertilizerApps(field.farmID, field.ID).FindAll(item => item.CropYear == cropYear).ToList<FertilizerApps>();
            List<FertAppParamsRec> locals = new List<FertAppParamsRec>();
            foreach (FertilizerApps fertApp in fertApps)
            {
                FertAppParamsRec local = new FertAppParamsRec();
                local.Season = fertApp.Season;
                FertilizerSources fertSrc = GetData.Data.getFertilizerSource(field.farmID, fertApp.sourceID);
#pragma warning disable RCS1018
#pragma warning disable RCS1023
                // fertSrc is dereferenced here before the null and empty-ID check below, so that
                // later check only guards the inner block; only sources with N of 82, no P2O5 or
                // K2O, and Incorp 2 are returned, all other fertilizer applications are dropped
                // from the list.
                if (((fertSrc.N == 82) && (fertSrc.K2O == 0) && (fertSrc.P2O5 == 0)) && (fertApp.Incorp == 2))
#pragma warning restore RCS1023
#pragma warning restore RCS1018
                {
                    if (fertSrc != null && !fertSrc.ID.Equals(Guid.Empty))
                    {
                        // The crop year is only checked for existence; none of its fields are
                        // copied into the entry.
                        CropYears cy = GetData.Data.getCropYear(field.farmID, field.ID, cropYear);
                        if (cy != null && !cy.ID.Equals(Guid.Empty))
                        {
                            local.CropYear = fertApp.CropYear;
                            local.isSolid = fertApp.IsSolid;
                            local.Incorp = fertApp.Incorp;
                            local.Rate = fertApp.Rate;
                            local.RateUnits = fertApp.RateUnits;
                            local.sourceName = fertApp.sourceName;
                            local.sourceID = fertApp.sourceID;
                            // ApplicationDate receives the season string, the same value stored in
                            // Season.
                            local.ApplicationDate = fertApp.Season;
                            local.Season = fertApp.Season;
                            NPKValues i = calcFertilizerCredit(model, fertApp);
                            local.Ncredits = i.N;
                            local.P2O5credits = i.P2O5;
                            local.K2Ocredits = i.K2O;
                            locals.Add(local);
                        }
                    }
                }
            }
            return locals;
        }
        #endregion

        #region Crop properties
        /// <summary>
        /// Looks up the first and second crop-slot names of each crop year, always against 2013
        /// crop data, and keeps the largest demand code. An empty list returns 0. For example,
        /// demands 1 and 1 with one irrigated year give 2, while demands 1 and 3 give 3 with or
        /// without irrigation.
        /// </summary>
        public static int getPKDemand(List<CropYears> cropYears)
        {
            int d = 0;
            bool irrigation = false;
            foreach (CropYears cropYear in cropYears)
            {
                // The highest P/K demand over both crop slots of every year is kept; a demand of 1
                // becomes 2 if any year is irrigated.
                d = Math.Max(d, GetLookup.Data.getCropData_PKDemand(GetLookup.Data.getA2809Crop(cropYear.CropName, cropYear.CropYear, 1), 2013));
                d = Math.Max(d, GetLookup.Data.getCropData_PKDemand(GetLookup.Data.getA2809Crop(cropYear.CropName, cropYear.CropYear, 2), 2013));
                irrigation |= cropYear.IsIrrigated;
            }
            if ((d == 1) && irrigation)
                d = 2;
            return d;
        }
        #endregion

        #region N
        /// <summary>
        /// Returns the N recommendation from the crop-data lookup after adjusting yield potential
        /// and irrigation from the soil map unit in 2013-rule years. field and fieldPlan are loaded
        /// when null. A missing map unit in a 2013-rule year returns before the lookup. After the
        /// lookup, corn on S soils and wheat on L or O soils get fixed adjustments.
        /// </summary>
        protected double getNRec(string a2809Crop, string prevA2809Crop, string yieldGoalLow, ref string yieldPotential, CropYears cropYear, double soilTestOM, double soilTestP, double MRTNpriceRatio, int MRTNrange, Fields field = null, FieldPlans fieldPlan = null)
        {
            double nrec = 0;
            string subsoilGroup;
            bool irrigated = cropYear.IsIrrigated;
            int cylook = cropYear.CropYear;
            if (field == null)
                field = GetData.Data.getFieldByID(cropYear.farmID, cropYear.fieldID);
            if (fieldPlan == null)
                fieldPlan = GetData.Data.getFieldPlans(cropYear.farmID, cropYear.fieldID);
            // Every crop year that counts as a 2013-rules year is looked up as 2013.
            if (isA2809_2013(cylook)) cylook = 2013;
            // The subsoil group is looked up with the real crop year, not the 2013 year, and it
            // feeds the final recommendation lookup.
            subsoilGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County, field.SoilSeriesAg, field.SoilSymbolAg, cropYear.CropYear);
            string subsoilGroupP = GetLookup.Data.getSoilsData_SubSoilGroupP(field.StateAbbr, field.County, field.SoilSeriesAg, field.SoilSymbolAg, cropYear.CropYear, soilTestP, cropYear.IsIrrigated);
            if (isA2809_2013(cropYear.CropYear))
            {
                SoilsData_A2809MapUnits soilsMap = GetLookup.Data.getSoilsMapUnitData(field.County, field.SoilSymbolAg, field.SoilSeriesAg);
                if (soilsMap == null)
                {
                    Syslog.Log.WriteEntry("Problem finding soil " + field.SoilSymbolAg + " in county " + field.County, Syslog.Log.Error);
                    // -9999 is returned as the failure value when the soil map unit cannot be
                    // found, and no recommendation is made.
                    return -9999;
                }
                // Raises M to H on artificially drained fields when the soil group is L and the
                // county is not in the tiled list. The drainage class must also be P or VP, the
                // AWC code neither L nor VL, and the bedrock depth code not S. This test reads the
                // caller's yieldPotential, not the map unit's, and applies to every crop.
                if (field.ArtificalDrainage > 0)
                {
                    if (yieldPotential.Equals("M"))
                    {
                        if (soilsMap.SoilGroup.Equals("L"))
                        {
                            if (!isInList(field.County, Lists.Data.TiledYieldPotentialCounties))
                            {
                                if (soilsMap.DrainageClassCode.Equals("P") || soilsMap.DrainageClassCode.Equals("VP"))
                                {
                                    if (!soilsMap.AWCCode.Equals("L") && !soilsMap.AWCCode.Equals("VL") && !soilsMap.BedrockDepthCode.Equals("S"))
                                        yieldPotential = "H";
                                }
                            }
                        }
                    }
                }
                // A negative GDD override means there is none, and then an "H" corn yield
                // potential is lowered to "M" after the upgrades above.
                bool noGDD = GetData.Data.getGDDOverrideByField(field) < 0 ? true : false;
                // The soil-based changes from here on apply only to crops using the corn MRTN
                // table.
                if (isCorn_2013(a2809Crop, cropYear.CropYear))
                {
                    if (soilsMap.SoilGroup == "S")
                    {
                        // Corn on "S" soils with organic matter from 10 to 20 is looked up as not
                        // irrigated.
                        if (soilTestOM >= 10 && soilTestOM <= 20)
                            irrigated = false;
                    }
                    if (soilsMap.SoilGroup == "L")
                    {
                        // Irrigated corn on L soils is raised to H when the map unit's own yield
                        // potential is M, the drainage class is neither P nor VP, and the county
                        // is not in the tiled list.
                        if (cropYear.IsIrrigated)
                        {
                            if (soilsMap.YieldPotential == "M")
                            {
                                if (soilsMap.DrainageClassCode != "P" && soilsMap.DrainageClassCode != "VP" &&
                                    !isInList(field.County, Lists.Data.TiledYieldPotentialCounties))
                                {
                                    yieldPotential = "H";
                                }
                            }
                        }
                    }
                    if (soilsMap.SoilGroup == "L")
                    {
                        // Tiled fields in the field plan also raise M map units to H, unless
                        // bedrock depth is S or AWC is L or VL. This test has no county check.
                        if (fieldPlan.Tiled > 0)
                        {
                            if (soilsMap.YieldPotential == "M")
                            {
                                if (soilsMap.BedrockDepthCode != "S")
                                {
                                    if (soilsMap.AWCCode != "VL" && soilsMap.AWCCode != "L")
                                        yieldPotential = "H";
                                }
                            }
                        }
                    }
                    if (noGDD)
                    {
                        if (yieldPotential == "H")
                            yieldPotential = "M";
                    }
                }
            }
            // For second-crop seedings a blank low yield goal is sent to the lookup as 0. The
            // change stays local because yieldGoalLow is not a ref parameter.
            if (GetLookup.Data.IsSecondCropSeeding(cropYear.CropName))
            {
                if (string.IsNullOrWhiteSpace(yieldGoalLow))
                {
                    yieldGoalLow = "0";
                }
            }
            // yieldPotential is a ref parameter, so the upgrades and downgrades above also reach
            // the caller.
            nrec = GetLookup.Data.getCropData_Nrec(a2809Crop, cropYear.CropYear, prevA2809Crop, yieldGoalLow, irrigated,
                                                                    yieldPotential, subsoilGroup, soilTestOM, MRTNpriceRatio, MRTNrange);
            if (isA2809_2013(cropYear.CropYear))
            {
                // The 2013 adjustments only apply to non-negative recommendations, so failure
                // values pass through unchanged.
                if (nrec >= 0)
                {
                    // The map unit is read again here. The first 2013 block already returned -9999
                    // when this lookup gave null.
                    SoilsData_A2809MapUnits soilsMap = GetLookup.Data.getSoilsMapUnitData(field.County, field.SoilSymbolAg, field.SoilSeriesAg);
                    if (isCorn_2013(a2809Crop, cropYear.CropYear))
                    {
                        if (soilsMap.SoilGroup == "S")
                        {
                            // For example, corn on an S soil with organic matter 25 gets 80
                            // whatever the lookup gave. Organic matter from 10 to 20 was instead
                            // looked up as not irrigated.
                            if (soilTestOM > 20)
                                nrec = 80;
                        }
                    }
                    else if (isWheat_2013(a2809Crop, cropYear.CropYear))
                    {
                        // For example, a looked-up 100 on an L soil becomes 130 at 1.5% organic
                        // matter and 70 at 12%. Values from 2 to 10 are left unchanged.
                        if (soilsMap.SoilGroup == "L")
                        {
                            // Wheat on "L" soils gets 30 more below 2% organic matter and 30 less
                            // above 10%; "O" soils get no N.
                            if (soilTestOM < 2)
                                nrec = nrec + 30;
                            if (soilTestOM > 10)
                                nrec = nrec - 30;
                        }
                        if (soilsMap.SoilGroup == "O")
                            nrec = 0;
                    }
                }
            }
            return nrec;
        }

        /// <summary>
        /// Exact, case-sensitive match of the value against the list. A null list gives false.
        /// </summary>
        private bool isInList(string strVal, List<string> strList)
        {
            bool match = false;
            if (strList != null)
            {
                match = strList.Exists(item => item == strVal);
            }
            return match;
        }
        #endregion

        #region legume
        /// <summary>
        /// Maps the crop name to its legume-credit crop for theYear, then asks for the credit in
        /// the following year with the given density, height and first-year flag.
        /// </summary>
        protected double getLegumeCredit(string theCrop, int theYear, int theDensity, int theHeight, bool firstYearCredit, string subsoilGroup)
        {
            double cr = 0;
            string a2809Lcrop;

            a2809Lcrop = GetLookup.Data.getLegumeCreditCrop(theCrop, theYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished);
            // A crop with no legume-credit crop name gives no credit; the credit is looked up for
            // the year after the legume.
            if (a2809Lcrop.Length > 0)
            {
                cr = GetLookup.Data.getA2809LegumeCredit(a2809Lcrop, theYear + 1, theDensity, theHeight, firstYearCredit, subsoilGroup);
            }
            return cr;
        }

        /// <summary>
        /// Lower-cases the name, then requires it to start with pasture and contain legume, e.g.
        /// "Legume pasture" does not match.
        /// </summary>
        private bool isLegumePasture(string cropName)
        {
            cropName = cropName.ToLower();
            return cropName.StartsWith("pasture") && cropName.Contains("legume");
        }

        /// <summary>
        /// cropYears[0] is the current year and index 1 and 2 are the two years before it; fewer
        /// than two entries gives 0.
        /// </summary>
        protected double getPriorLegumeCreditN(Fields theField, List<CropYears> cropYears) // this loads values from end of one season into start of next season
        {
            // n collects the legume credit from the year before or two years before, and extraN
            // holds the farm's extra legume credit. There are three cases. If last year has a
            // cover-crop name, that year's credit is used. If last year or the year before was a
            // legume, the larger credit of those years is used. Otherwise n stays 0 and only
            // extraN is returned.
            double n = 0;
            double extraN = 0;

            // The count checks come first, so cropYears[0] and cropYears[1] can be read safely
            // below. Both cases log at level 4 and return 0.
            if (cropYears.Count < 1)
            {
                string strm = "No crop years in " + theField.Name;
                Syslog.Log.WriteEntry(strm, 4);
                return n;
            }
            if (cropYears.Count < 2)
            {
                string strm = "No prior crop years " + theField.Name;
                Syslog.Log.WriteEntry(strm, 4);
                return n;
            }

            string cropName = cropYears[0].CropName;
            int cropYear = cropYears[0].CropYear;

            // Pastures, and legumes or legume pastures in the current year, get no prior legume
            // credit; for those, extraN is still 0 when returned.
            if (cropName.StartsWith("Pasture,", StringComparison.OrdinalIgnoreCase))
                return n;

            if (GetLookup.Data.isLegume(cropName, cropYear, LegumeType.All, SeedingYearType.Seeding)) // override, e.g. lespedeza as first crop
                return n + extraN;

            if (isLegumePasture(cropName))
                return n + extraN;

            // The farm's extra legume credit only applies when the previous year's crop is a
            // legume.
            extraN = GetLookup.Data.isLegume(cropYears[1].CropName, cropYears[1].CropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished) ? GetData.Data.getExtraLegumeCredit(theField.farmID, theField.ID, cropYears[0].CropYear) : 0;

            string subsoilGroup;
            List<string> gcrops = new List<string>();

            subsoilGroup = GetLookup.Data.getSoilsData_SubsoilGroup(theField.StateAbbr, theField.County, theField.SoilSeriesAg, theField.SoilSymbolAg, cropYears[0].CropYear);

            // use for comparison
            gcrops.Clear();
            string cj = GetLookup.Data.getA2809Crop(cropName, cropYear, 1);
            string cn = GetLookup.Data.getA2809Crop(cropName, cropYear, 2);
            // Empty or none names become an empty string, so later StartsWith and
            // IsNullOrWhiteSpace tests see a blank slot.
            if (Parsers.Data.isEmptyOrNone(cj))
                cj = "";
            if (Parsers.Data.isEmptyOrNone(cn))
                cn = "";

            string pj = "";
            string pn = "";
            string pb = "";  // cover crop
            string oj = "";
            string on = "";
            string ob = "";  // third year cover crop

            // isECj and isECo test the whole crop name of the year before and of two years before
            // as a legume. isLCj, isLCp and isLCpc test last year's first, second and third slot
            // names. isLCo tests the third slot of two years before.
            bool isECj = false;
            bool isECo = false;
            bool isLCj = false;
            bool isLCp = false;
            bool isLCpc = false;
            bool isLCo = false;
            // Count is at least 2 at this point, so this block always runs.
            if (cropYears.Count > 1)
            {
                pb = GetLookup.Data.getLegumeCoverCrop(cropYears[1].CropName);
                // isLCpc is only worked out when the legume cover-crop lookup gives nothing and
                // the third crop slot is used instead. Otherwise it stays false.
                if (Parsers.Data.isEmptyOrNone(pb))
                {
                    pb = GetLookup.Data.getA2809Crop(cropYears[1].CropName, cropYears[1].CropYear, 3);
                    if (Parsers.Data.isEmptyOrNone(pb))
                        pb = "";
                    isLCpc = GetLookup.Data.isA2809Legume(pb, cropYears[1].CropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished);
                }

                pj = GetLookup.Data.getA2809Crop(cropYears[1].CropName, cropYears[1].CropYear, 1);
                pn = GetLookup.Data.getA2809Crop(cropYears[1].CropName, cropYears[1].CropYear, 2);
                if (Parsers.Data.isEmptyOrNone(pj))
                    pj = "";
                if (Parsers.Data.isEmptyOrNone(pn))
                    pn = "";

                isECj = GetLookup.Data.isLegume(cropYears[1].CropName, cropYears[1].CropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished);
                isLCj = GetLookup.Data.isA2809Legume(pj, cropYears[1].CropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished);
            }

            if (cropYears.Count > 1)
            {
                if (cropYears.Count > 2)
                {
                    isECo = GetLookup.Data.isLegume(cropYears[2].CropName, cropYears[2].CropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished);

                    oj = GetLookup.Data.getA2809Crop(cropYears[2].CropName, cropYears[2].CropYear, 1);
                    on = GetLookup.Data.getA2809Crop(cropYears[2].CropName, cropYears[2].CropYear, 2);
                    ob = GetLookup.Data.getA2809Crop(cropYears[2].CropName, cropYears[2].CropYear, 3);
                    isLCo = GetLookup.Data.isA2809Legume(ob, cropYears[2].CropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished);
                    if (Parsers.Data.isEmptyOrNone(oj))
                        oj = "";
                    if (Parsers.Data.isEmptyOrNone(on))
                        on = "";
                    if (Parsers.Data.isEmptyOrNone(ob))
                        ob = "";

                    // Two years before only stays a legume year in three cases: its third slot is
                    // a legume, its second slot is empty, or its second slot is a non-hay legume
                    // in its seeding year. In any other case isECo is cleared.
                    if (!isLCo)
                    {
                        if (!string.IsNullOrWhiteSpace(on))
                        {
                            if (!GetLookup.Data.isA2809Legume(on, cropYears[2].CropYear, LegumeType.NonHay, SeedingYearType.Seeding))
                            {
                                isECo = false;
                            }
                        }
                    }
                }
                else
                {
                    // With only two years, every two-years-before value is reset to empty or
                    // false.
                    isECo = false;
                    oj = "";
                    on = "";
                    ob = "";
                    isLCo = false;
                }

                isLCp = GetLookup.Data.isA2809Legume(pn, cropYears[1].CropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished);
            }

            if (!string.IsNullOrWhiteSpace(pb))
            {
                // A cover-crop legume last year takes precedence; zone 1 uses density 2, otherwise
                // 1, and a positive green-manure credit replaces the looked-up value.
                int soiltype = GetLookup.Data.getR2Zone(theField.StateAbbr, theField.County);
                int density = 1;
                if (soiltype == 1)
                    density = 2;

                // The credit is looked up by last year's whole crop name, not by the cover-crop
                // name held in pb, with its regrowth passed as the height.
                n = GetLookup.Data.getA2809LegumeCredit(cropYears[1].CropName, cropYears[1].CropYear, density, cropYears[1].LegumeCreditRegrowth, true, subsoilGroup);

                double ng = GetLookup.Data.getGreenCreditN(cropYears[1].CropName, cropYears[1].LegumeCreditRegrowth);
                if (ng > 0)
                    n = ng;
            }
            else
            {
                if (cropYears.Count > 1)
                {
                    // Without a cover crop, a credit is given only when the crop of the year
                    // before or of two years before is a legume. Otherwise n stays 0.
                    if (isECj || isECo)
                    {
                        // Soybean in either of last year's slots counts; it is matched by prefix,
                        // ignoring case.
                        bool isSoybean = pj.StartsWith("Soybean", StringComparison.OrdinalIgnoreCase) || pn.StartsWith("Soybean", StringComparison.OrdinalIgnoreCase);
                        if (cropYears[0].CropYear >= 2013)
                        {
                            // From 2013 on, soybean followed by corn or wheat using MRTN gets only
                            // the extra credit.
                            if (isSoybean && GetLookup.Data.getCropData_UsesCornOrWheatMRTN(cj, cn, cropYears[0].CropYear))
                            {
                                return extraN; // no legume credit to follow for 2013 legume
                            }
                        }
                        // ec is the larger of last year's first-year credit and the earlier year's
                        // later-year credit, as returned by getMaxLegumeCreditN.
                        double ec = getMaxLegumeCreditN(cropYears[1], cropYears.Count > 2 ? cropYears[2] : null, subsoilGroup);

                        if (isECo)
                        {
                            double pc = 0;
                            // pc is the credit of two years before with firstYearCredit false,
                            // using that year's stored density and regrowth.
                            pc = getLegumeCredit(cropYears[2].CropName, cropYears[2].CropYear, 
                                                        cropYears[2].LegumeCreditDensity, 
                                                        cropYears[2].LegumeCreditRegrowth, false, subsoilGroup);

                            // Both tests use non-hay legume types: last year may be seeding or
                            // established, and two years before must be in its seeding year.
                            bool extRyeAnnRyeGrass = GetLookup.Data.isLegume(cropYears[1].CropName, cropYears[1].CropYear, LegumeType.NonHay, SeedingYearType.BothSeedingAndEstablished);
                            bool extRyeAnnRyeGrassCrimsonClover = GetLookup.Data.isLegume(cropYears[2].CropName, cropYears[2].CropYear, LegumeType.NonHay, SeedingYearType.Seeding);
                            if (extRyeAnnRyeGrass && extRyeAnnRyeGrassCrimsonClover)
                            {
                                bool isLeg = GetLookup.Data.isA2809Legume(pn, cropYears[1].CropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished); // HAY
                                bool isEmpty = string.IsNullOrWhiteSpace(pn);
                                if (isLeg || isEmpty)
                                {
                                    n = ec;
                                }
                                else
                                {
                                    // The larger of the credits from the year before and two years
                                    // before is used, apart from the rye/crimson clover case where
                                    // hay or an empty second slot uses ec.
                                    n = Math.Max(pc, ec);
                                }
                            }
                            else
                            {
                                n = Math.Max(pc, ec);
                            }
                        }
                        else if (isECj)
                        {
                            // When last year's first slot is itself a legume, the second slot's
                            // credit is used if a name is there, with density and height 0.
                            // Otherwise the credit for the whole crop is used.
                            if (isLCj)
                            {
                                if (!string.IsNullOrWhiteSpace(pn))
                                    n = GetLookup.Data.getA2809LegumeCredit(pn, cropYears[1].CropYear, 0, 0, true, subsoilGroup);
                                else
                                {
                                    if (GetLookup.Data.IsNotHayLegume(cropYears[1].CropName, cropYears[1].CropYear))
                                    {
                                        // Non-hay legumes have their density and regrowth zeroed
                                        // on the shared crop-year record before the lookup.
                                        cropYears[1].LegumeCreditDensity = 0;
                                        cropYears[1].LegumeCreditRegrowth = 0;
                                    }
                                    n = getLegumeCredit(cropYears[1].CropName, cropYears[1].CropYear, cropYears[1].LegumeCreditDensity, cropYears[1].LegumeCreditRegrowth, true, subsoilGroup);
                                }
                            }
                            else
                            {
                                bool isEmpty = string.IsNullOrWhiteSpace(pn);
                                // When the first slot is not a legume but the second or the cover
                                // slot is, a blank second slot or soybean takes ec, and anything
                                // else takes last year's own credit. With neither, n stays 0.
                                if (isLCp || isLCpc)
                                {
                                    if (isEmpty || isSoybean)
                                    {
                                        n = ec;
                                    }
                                    else
                                    {
                                        n = getLegumeCredit(cropYears[1].CropName, cropYears[1].CropYear, cropYears[1].LegumeCreditDensity, cropYears[1].LegumeCreditRegrowth, true, subsoilGroup);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return n + extraN;
        }

        /// <summary>
        /// Returns the larger of last year's first-year credit and the earlier year's later-year
        /// credit, with a null year counting as 0. For example, 40 and 25 give 40, and a null
        /// earlier year with 30 gives 30.
        /// </summary>
        private double getMaxLegumeCreditN(CropYears cropYearPrior1, CropYears cropYearPrior2, string subsoilGroup)
        {
            double cc1 = 0;
            double cc2 = 0;
            if (cropYearPrior1 != null)
            {
                cc1 = getLegumeCredit(cropYearPrior1.CropName, cropYearPrior1.CropYear, cropYearPrior1.LegumeCreditDensity, cropYearPrior1.LegumeCreditRegrowth, true, subsoilGroup);
            }
            if (cropYearPrior2 != null)
            {
                cc2 = getLegumeCredit(cropYearPrior2.CropName, cropYearPrior2.CropYear, cropYearPrior2.LegumeCreditDensity, cropYearPrior2.LegumeCreditRegrowth, false, subsoilGroup);
            }
            return Math.Max(cc1, cc2);
        }

        #endregion

        #region Manures
        /// <summary>
        /// Sums the manure credits of every nutrient application made whichYear years before
        /// theYear. Sources that cannot be found, and biosolid-group sources with no biosolid
        /// record for that year, are logged as errors and skipped. The running totals are handed to
        /// CalcManureCredit for each application, and its returned totals are kept.
        /// </summary>
        public NPKValues getManureCredit(Guid farmID, Guid fieldID, int theYear, int whichYear, int model)
        {
            string f;
            NutrientSources nutSource;
            BiosolidSources bioSource;
            NPKValues credits;

            Fields field = GetData.Data.getFieldByID(farmID, fieldID);
            f = field.Name;
            credits = new NPKValues();
            // cropYear is the year the applications were made, e.g. theYear 2022 with whichYear 1
            // reads the 2021 applications.
            int cropYear = theYear - whichYear;

            Farms farm = GetData.Data.getFarmByID(farmID);
            var nutApps = GetData.Data.getNutrientApps(farmID, fieldID, cropYear);
            if (nutApps.Count == 0)
                return credits;

            foreach (var item in nutApps)
            {
                nutSource = GetData.Data.getNutrientSource(farmID, item.sourceID);
                // An empty ID from the source lookup marks a missing source.
                if (nutSource.ID == Guid.Empty)
                {
                    string strm = "Field " + f + " Nutrient source " + item.sourceName + " for " + cropYear.ToString() + "cannot be found.";
                    Syslog.Log.WriteEntry(strm, Syslog.Log.Error);
                    continue;
                }
                // Only sources whose type is in the biosolid group need a biosolid record. Other
                // sources pass null, which sends CalcManureCredit down its manure branch.
                if (GetLookup.Data.isBiosolidGroup(nutSource.nutrientType))
                {
                    bioSource = GetData.Data.getBiosolidSource(item.sourceID, cropYear);
                    if (bioSource == null || bioSource.ID == Guid.Empty)
                    {
                        string strm = "Field " + f + " " + nutSource.nutrientType + " " + item.sourceName + " for " + cropYear.ToString() + " not defined.";
                        Syslog.Log.WriteEntry(strm, Syslog.Log.Error);
                        continue;
                    }
                }
                else
                    bioSource = null;
                credits = CalcManureCredit(cropYear, whichYear, farm, item, nutSource, bioSource, credits);
            }

            return credits;
        }

        /// <summary>
        /// Adds one application's N, P2O5 and K2O credit for the given carry-over year to credits
        /// and returns the totals. A biosolid record with an ID uses the source contents in year 0
        /// and the record's second- or third-year values later, depending on CAFO status and
        /// ExtendedCredits. Without such a record, N comes from getAvailN. Carry-over P2O5 and K2O
        /// before 2013 are scaled by lookup fractions, and from 2013 on they are 0.
        /// </summary>
        public NPKValues CalcManureCredit(int cropYear, int whichYear, Farms farm, NutrientApps nutApp, NutrientSources nutSource, BiosolidSources bioSource, NPKValues credits)
        {
            double priorFrac = 0;

            double rate = getFieldRate(nutApp);
            int incorp = nutApp.Incorp;
            string n = nutSource.nutrientName;

            NPKValues theNut = new NPKValues();
            NPKValues densityCorrection = new NPKValues();
            NPKValues prev_Dens_Corr = new NPKValues();

            // Liquid rates are scaled by 0.001 and solid rates by 1, e.g. 10000 gal/acre at 5
            // units per 1000 gal gives 5 * 10000 * 0.001 = 50 lb/acre.
            priorFrac = nutSource.IsSolid ? 1 : 0.001; // liquid to acres per acre inch, solid to lbs per acre

            string type = nutSource.nutrientType;
            // isDirBio matches type names that start with Biosolid, ignoring case. Together with
            // CAFO status it unlocks the full second- and third-year biosolid values.
            bool isDirBio = type.StartsWith("Biosolid", StringComparison.OrdinalIgnoreCase);

            if (bioSource != null)
            {
                if (!bioSource.ID.Equals(Guid.Empty))
                {
                    // In year 0, incorporated codes 1 and 2 take NIncorp. The injected N value
                    // that getAvailN uses for code 2 is not used on this path.
                    if (whichYear == 0)
                    {
                        if (incorp == 1 || incorp == 2)
                            theNut.N = nutSource.NIncorp;
                        else
                            theNut.N = nutSource.N;
                        theNut.P2O5 = nutSource.P2O5;
                        theNut.K2O = nutSource.K2O;
                    }
                    else if (whichYear == 1)
                    {
                        // Non-short-circuit & evaluates both operands; the result is the same as
                        // && for these bools.
                        if (farm.IsCafo & isDirBio)
                        {
                            theNut.N = bioSource.SecondYearN;
                            theNut.P2O5 = bioSource.SecondYearP2O5;
                            theNut.K2O = bioSource.SecondYearK2O;
                        }
                        else if (farm.ExtendedCredits >= 1)
                        {
                            // Non-CAFO or non-direct-biosolid sources need ExtendedCredits of 1 or
                            // more for second-year N. P2O5 and K2O are only set when the crop year
                            // is not a 2013-rule year.
                            theNut.N = bioSource.SecondYearN;
                            if (!isA2809_2013(cropYear))
                            {
                                theNut.P2O5 = bioSource.SecondYearP2O5;
                                theNut.K2O = bioSource.SecondYearK2O;
                            }
                        }
                    }
                    else if (whichYear == 2)
                    {
                        if (farm.IsCafo & isDirBio)
                        {
                            theNut.N = bioSource.ThirdYearN;
                            theNut.P2O5 = bioSource.ThirdYearP2O5;
                            theNut.K2O = bioSource.ThirdYearK2O;
                        }
                        else if (farm.ExtendedCredits == 2)
                        {
                            // Third-year credit here needs ExtendedCredits of exactly 2, while the
                            // CAFO branch above needs none.
                            theNut.N = bioSource.ThirdYearN;
                            if (!isA2809_2013(cropYear))
                            {
                                theNut.P2O5 = bioSource.ThirdYearP2O5;
                                theNut.K2O = bioSource.ThirdYearK2O;
                            }
                        }
                    }
                    // From 2013 on, carry-over years never credit P2O5 or K2O for biosolids, even
                    // when the CAFO or extended-credit branches above set them.
                    if (whichYear >= 1 && cropYear >= 2013)
                    {
                        theNut.P2O5 = 0;
                        theNut.K2O = 0;
                    }
                }
                else
                {
                    // A biosolid record with an empty ID is credited in the same way as a manure
                    // source, through getAvailN and the lookup fractions.
                    if (whichYear == 0)
                    {

                        // getAvailN may overwrite the application's Incorp with 3 for grazing. The
                        // incorp value read at the top can therefore differ from the code used for
                        // N.
                        theNut.N = getAvailN(farm, nutApp, whichYear);
                        theNut.P2O5 = nutSource.P2O5;
                        theNut.K2O = nutSource.K2O;
                    }
                    else if (farm.ExtendedCredits >= whichYear)
                    {
                        // For carry-over years ExtendedCredits must be at least whichYear, e.g. a
                        // value of 1 allows second-year credit but not third-year credit.
                        int old = GetLookup.Data.A2809_VersionYear;
                        try
                        {
                            theNut.N = getAvailN(farm, nutApp, whichYear);
                            if (cropYear >= 2013)
                            {
                                theNut.P2O5 = 0;
                                theNut.K2O = 0;
                            }
                            else
                            {
                                // The lookup version year is shared state; it is set to 2009 for
                                // the pre-2013 fraction lookups and put back afterwards, or in the
                                // catch when a lookup throws.
                                GetLookup.Data.A2809_VersionYear = 2009;
                                // Fractions are looked up by manure type, nutrient, incorporation
                                // code, crop year and carry-over year. For example, a fraction of
                                // 0.5 on 40 P2O5 credits 20 before the rate is applied.
                                densityCorrection.P2O5 = GetLookup.Data.getMiscData_ManureNutrientFraction(type, "P2O5", incorp, cropYear, whichYear);
                                densityCorrection.K2O = GetLookup.Data.getMiscData_ManureNutrientFraction(type, "K2O", incorp, cropYear, whichYear);
                                GetLookup.Data.A2809_VersionYear = old;
                                theNut.P2O5 = nutSource.P2O5 * densityCorrection.P2O5;
                                theNut.K2O = nutSource.K2O * densityCorrection.K2O;
                            }
                        }
                        catch
                        {
                            GetLookup.Data.A2809_VersionYear = old;
                            theNut.N = 0;
                            theNut.P2O5 = 0;
                            theNut.K2O = 0;
                        }
                    }
                }
            }
            else
            {
                // Without a biosolid record the same rules apply as for a biosolid record with an
                // empty ID.
                if (whichYear == 0)
                {
                    theNut.N = getAvailN(farm, nutApp, whichYear);
                    theNut.P2O5 = nutSource.P2O5;
                    theNut.K2O = nutSource.K2O;
                }
                else if (farm.ExtendedCredits >= whichYear)
                {
                    int old = GetLookup.Data.A2809_VersionYear;
                    try
                    {
                        theNut.N = getAvailN(farm, nutApp, whichYear);
                        if (cropYear >= 2013)
                        {
                            theNut.P2O5 = 0;
                            theNut.K2O = 0;
                        }
                        else
                        {
                            // The same temporary switch to 2009 as the biosolid branch, put back
                            // in the catch when a lookup throws.
                            GetLookup.Data.A2809_VersionYear = 2009;
                            densityCorrection.P2O5 = GetLookup.Data.getMiscData_ManureNutrientFraction(type, "P2O5", incorp, cropYear, whichYear);
                            densityCorrection.K2O = GetLookup.Data.getMiscData_ManureNutrientFraction(type, "K2O", incorp, cropYear, whichYear);
                            GetLookup.Data.A2809_VersionYear = old;
                            theNut.P2O5 = nutSource.P2O5 * densityCorrection.P2O5;
                            theNut.K2O = nutSource.K2O * densityCorrection.K2O;
                        }
                    }
                    catch
                    {
                        GetLookup.Data.A2809_VersionYear = old;
                        theNut.N = 0;
                        theNut.P2O5 = 0;
                        theNut.K2O = 0;
                    }
                }
            }
            // The -999999 sentinel from getAvailN replaces the running N total instead of being
            // added to it, so one failed lookup marks the whole N credit as invalid while P2O5 and
            // K2O keep accumulating.
            if (theNut.N == -999999)
                credits.N = -999999;
            else
                credits.N = credits.N + (theNut.N * rate * priorFrac);

            // P2O5 and K2O always add to the totals, e.g. 40 P2O5 at rate 5 on a solid source adds
            // 40 * 5 * 1 = 200.
            credits.P2O5 = credits.P2O5 + (theNut.P2O5 * rate * priorFrac);
            credits.K2O = credits.K2O + (theNut.K2O * rate * priorFrac);

            return credits;
        }

        /// <summary>
        /// The field's farmed acres are read only for this test; acres never scale the returned
        /// rate.
        /// </summary>
        public double getFieldRate(NutrientApps app)
        {
            double a = GetData.Data.getFarmedAcres(app.fieldID);
            double rate = app.Rate;
            // Fields with no farmed acres, or a zero or negative rate, get a rate of 0, which
            // makes every credit for this application zero.
            if (a <= 0 || rate <= 0)
                rate = 0;
            rate = Math.Max(0, rate);
            return rate;
        }

        /// <summary>
        /// Computes a first-year credit for one application on its own, loading the source and farm
        /// by ID and starting from zero totals. N comes from getAvailN with year 0, and biosolid
        /// records are not consulted. For example, a liquid source with 4 P2O5 at 10000 gal/acre
        /// gives 4 * 10000 * 0.001 = 40.
        /// </summary>
        public NPKValues CalcManureCredit(NutrientApps manApp)
        {
            NPKValues results = new NPKValues();

            NutrientSources nutSource;
            Farms farm;
            int cropYear;
            double priorFrac = 0;

            nutSource = GetData.Data.getNutrientSource(manApp.farmID, manApp.sourceID);
            farm = GetData.Data.getFarmByID(manApp.farmID);
            double rate = getFieldRate(manApp);
            // cropYear takes the incorporation code here, and it is never read afterwards in this
            // method.
            cropYear = manApp.Incorp;
            string n = nutSource.nutrientName;

            NPKValues theNut = new NPKValues();
            NPKValues corrFract = new NPKValues();

            priorFrac = nutSource.IsSolid ? 1 : 0.001; // liquid to acres per acre inch, solid to lbs per acre
            string type = nutSource.nutrientType;
            string lcType = type.ToLower();

            theNut.N = getAvailN(farm, manApp, 0);
            // The version year is switched to 2009 and restored straight away with no lookup in
            // between, so corrFract stays 1 and P2O5 and K2O credits equal the source values
            // unchanged.
            int old = GetLookup.Data.A2809_VersionYear;
            GetLookup.Data.A2809_VersionYear = 2009;
            corrFract.P2O5 = 1;
            corrFract.K2O = 1;
            GetLookup.Data.A2809_VersionYear = old;
            theNut.P2O5 = nutSource.P2O5 * corrFract.P2O5;
            theNut.K2O = nutSource.K2O * corrFract.K2O;

            if (theNut.N == -999999)
                results.N = -999999;
            else
                results.N = results.N + (theNut.N * rate * priorFrac);

            results.P2O5 = results.P2O5 + (theNut.P2O5 * rate * priorFrac);
            results.K2O = results.K2O + (theNut.K2O * rate * priorFrac);

            return results;
        }

        /// <summary>
        /// Same as the single-application CalcManureCredit, except that it uses AppliedRate as
        /// given. It skips getFieldRate's farmed-acres test and does not clamp the rate to zero.
        /// </summary>
        public NPKValues CalcManureAppliedRateCredit(NutrientApps manApp)
        {
            NPKValues results = new NPKValues();

            NutrientSources nutSource = GetData.Data.getNutrientSource(manApp.farmID, manApp.sourceID);
            Farms farm = GetData.Data.getFarmByID(manApp.farmID);

            double priorFrac;
            string n = nutSource.nutrientName;

            NPKValues theNut = new NPKValues();
            theNut.N = getAvailN(farm, manApp, 0);
            theNut.P2O5 = nutSource.P2O5;
            theNut.K2O = nutSource.K2O;

            priorFrac = nutSource.IsSolid ? 1 : 0.001;
            double rate = manApp.AppliedRate;

            if (theNut.N == -999999)
                results.N = -999999;
            else
                results.N += (theNut.N * rate * priorFrac);

            results.P2O5 += (theNut.P2O5 * rate * priorFrac);
            results.K2O += (theNut.K2O * rate * priorFrac);

            return results;
        }

        /// <summary>
        /// Returns available N per unit of source: the source's N for the incorporation code times
        /// this year's N fraction divided by the first-year fraction. In year 0 the two fractions
        /// come from the same lookup, so the ratio is 1. For example, fractions 0.2 and 0.4 in year
        /// 1 scale 10 N to 10 * 0.2 / 0.4 = 5.
        /// </summary>
        private double getAvailN(Farms farm, NutrientApps nutApp, int whichYear)
        {
            // The source is read again by farm and source ID, so a caller's copy of it is not used
            // here.
            NutrientSources nutSource = GetData.Data.getNutrientSource(farm.ID, nutApp.sourceID);
            int cropYear = nutApp.CropYear;
            double availN = 0;
            double fraction = 0;
            double yearFrac, firstYearFrac;

            if (GetData.Data.getIsGrazing(nutApp))
            {
                if (!nutApp.Incorp.Equals(3))
                {
                    if (!nutApp.Incorp.Equals(0))
                    {
                        Fields field = GetData.Data.getFieldByID(nutApp.farmID, nutApp.fieldID);
                        Syslog.Log.WriteEntry("Field:" + field.Name + " - Problem with manure nutrient incorp (" + nutApp.Incorp.ToString() + ") " + nutSource.nutrientName + "(" + cropYear.ToString() + ")", Syslog.Log.Warning);
                    }
                    // Grazing applications are always treated as code 3; any code other than 0 or
                    // 3 is logged before being overwritten, and the overwrite changes the caller's
                    // NutrientApps record.
                    nutApp.Incorp = 3;
                }
            }

            // Both fractions use the Incorp value after any grazing overwrite, e.g. a grazing
            // record with code 1 is looked up as code 3.
            yearFrac = GetLookup.Data.getMiscData_ManureNutrientFraction(nutSource.nutrientType, "N", nutApp.Incorp, cropYear, whichYear);
            firstYearFrac = GetLookup.Data.getMiscData_ManureNutrientFraction(nutSource.nutrientType, "N", nutApp.Incorp, cropYear, 0);
            // A zero first-year fraction would divide by zero, so the sentinel -999999 marks the
            // failure instead; callers test for this exact value and pass it through as the N
            // credit rather than adding it.
            if (firstYearFrac == 0)
            {
                fraction = -999999;
                Syslog.Log.WriteEntry("Problem with manure nutrient fraction for " + nutSource.nutrientName + "(" + cropYear.ToString() + ")", Syslog.Log.Error);
            }
            else
                fraction = yearFrac / firstYearFrac;

            // Codes 0 and 3 use surface N, 1 uses incorporated N and 2 uses injected N; any other
            // code leaves availN at 0.
            if (nutApp.Incorp == 0 || nutApp.Incorp == 3)
                availN = nutSource.N;
            else if (nutApp.Incorp == 1)
                availN = nutSource.NIncorp;
            else if (nutApp.Incorp == 2)
                availN = nutSource.NInject;

            // The sentinel is returned before availN is applied, so an unknown incorporation code
            // still gives -999999 when the fraction failed.
            if (fraction <= -999999)
                return -999999;
            return availN * fraction;
        }
        #endregion

        #region Fertilsers
        #region credits
        /// <summary>
        /// Gives percent analysis times the raw rate, e.g. 46% N at a rate of 100 gives 46. A
        /// source with an empty ID gives zeros, and S is not worked out here.
        /// </summary>
        public NPKValues CalcFertilizerCredit(int model, FertilizerApps theApp)
        {
            NPKValues fc = new NPKValues();
            FertilizerSources fs = GetData.Data.getFertilizerSource(theApp.farmID, theApp.sourceID);

            if(fs.ID.Equals(Guid.Empty))
                return fc;

            // Unlike calcFertilizerCredit, this uses the raw rate with no density or liquid
            // handling and no clamping of negative values.
            fc.N = fs.N / 100.0 * theApp.Rate;
            fc.P2O5 = fs.P2O5 / 100.0 * theApp.Rate;
            fc.K2O = fs.K2O / 100.0 * theApp.Rate;
            return fc;
        }

        /// <summary>
        /// Returns N, P2O5, K2O and S credits from the source's percent analysis, the density and
        /// the clamped rate. A missing source, an empty ID or a zero rate gives all zeros, and a
        /// negative analysis counts as 0.
        /// </summary>
        protected NPKValues calcFertilizerCredit(int model, FertilizerApps fertApp)
        {
            NPKValues fc = new NPKValues();
            NPKValues den;
            FertilizerSources fs = GetData.Data.getFertilizerSource(fertApp.farmID, fertApp.sourceID);
            if(fs == null)
                return fc;
            if(fs.ID == Guid.Empty)
                return fc;

            double rate = getFieldRate(fertApp);
            double n = fs.N;
            double p = fs.P2O5;
            double k = fs.K2O;
            double s = fs.S;
            if (rate <= 0)
                return fc;

            if (n < 0)
                n = 0;
            if (p < 0)
                p = 0;
            if (k < 0)
                k = 0;
            if (s < 0)
                s = 0;

            den = new NPKValues();
            // Solid fertilizer uses a density of 1; liquid uses the source's liquid density, and a
            // zero or negative density becomes 0, which cancels the liquid credit.
            den.N = fertApp.IsSolid ? 1 : fs.LiquidDensity <= 0 ? 0 : fs.LiquidDensity;
            // For liquids, P2O5, K2O and S share the N density, so one source density drives all
            // four credits.
            den.P2O5 = fertApp.IsSolid ? 1 : den.N;
            den.K2O = fertApp.IsSolid ? 1 : den.N;
            den.S = fertApp.IsSolid ? 1 : den.N;

            double credit;
            // Percent analysis times density times rate, e.g. 28% N at 10.6 lb/gal and 20 gal/acre
            // gives 0.28 * 10.6 * 20 = 59.36 lb N/acre; only positive results are added.
            credit = n / 100 * den.N * rate;
            if (credit > 0)
                fc.N = fc.N + credit;
            credit = p / 100 * den.P2O5 * rate;
            if (credit > 0)
                fc.P2O5 = fc.P2O5 + credit;
            credit = k / 100 * den.K2O * rate;
            if (credit > 0)
                fc.K2O = fc.K2O + credit;
            credit = s / 100 * den.S * rate;
            if (credit > 0)
                fc.S = fc.S + credit;

            return fc;
        }

        /// <summary>
        /// Only clamps a negative rate to 0. Unlike the manure overload, it does not check the
        /// field's farmed acres.
        /// </summary>
        public double getFieldRate(FertilizerApps app)
        {
            double rate = app.Rate;
            rate = Math.Max(0, rate);
            return rate;
        }

        /// <summary>
        /// Adds up calcFertilizerCredit for every fertilizer application on the field in theYear,
        /// including S. An empty list returns zeros.
        /// </summary>
        protected NPKValues getFertCredit(Farms farm, Guid fieldID, int theYear, int model)
        {
            Guid farmID = farm.ID;
            Fields field;
            string f;
            field = GetData.Data.getFieldByID(farmID, fieldID);
            f = field.Name;
            NPKValues credits = new NPKValues();

            var fertApps = GetData.Data.getFertilizerApps(farmID, fieldID, theYear);
            if (fertApps.Count == 0)
                return credits;

            foreach (var item in fertApps)
            {
                NPKValues fc = calcFertilizerCredit(model, item);
                credits.N = credits.N + fc.N;
                credits.K2O = credits.K2O + fc.K2O;
                credits.P2O5 = credits.P2O5 + fc.P2O5;
                credits.S = credits.S + fc.S;
            }

            return credits;
        }
        #endregion
        #endregion

        #region soil
        /// <summary>
        /// Subsoil group for the field's soil in the crop's year, the same lookup that getNRec and
        /// getPriorLegumeCreditN make inline.
        /// </summary>
        protected string getSubSoilGroup(Fields field, CropYears cropYear)
        {
            return GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County, field.SoilSeriesAg, field.SoilSymbolAg, cropYear.CropYear);
        }

        /// <summary>
        /// Passes the soil test's AvgpH and the crop year's irrigation flag as lookup inputs, along
        /// with the field's soil identity.
        /// </summary>
        protected string getSubSoilGroupP(Fields field, CropYears cropYear, SoilTests soilTest)
        {
            return GetLookup.Data.getSoilsData_SubSoilGroupP(field.StateAbbr, field.County, field.SoilSeriesAg, field.SoilSymbolAg, cropYear.CropYear, soilTest.AvgpH, cropYear.IsIrrigated);
        }

        /// <summary>
        /// Returns the field's N restriction code. It returns an empty string when there is no
        /// restriction record or its ID is empty.
        /// </summary>
        protected string getFieldNRestrictions(Fields field)
        {
            string restN = "";
            FieldRestrictions fR = GetData.Data.getFieldRestrictions(field.farmID, field.ID);
            if (fR != null)
            {
                if (!fR.ID.Equals(Guid.Empty))
                    restN = fR.NRestriction;
            }
            return restN;
        }

        /// <summary>
        /// Maps an interpretation string to its enum through Lists.Data.SoilTestInterpLookup. Blank
        /// or unknown strings give None.
        /// </summary>
        protected SoilTestInterpretation lookupSoilTestInterp(string interp)
        {
            SoilTestInterpretation retVal = SoilTestInterpretation.None;
            if (string.IsNullOrWhiteSpace(interp))
                return retVal;
            if (Lists.Data.SoilTestInterpLookup.ContainsKey(interp))
                retVal = Lists.Data.SoilTestInterpLookup[interp];
            return retVal;
        }
        #endregion

        #region NMeditor
        /// <summary>
        /// Any tillage other than Any counts as valid, compared ignoring case, e.g. "any" gives
        /// false and "No-till" gives true.
        /// </summary>
        protected bool isR2CropTillage(string tillage)
        {
            return !tillage.Equals("Any", StringComparison.OrdinalIgnoreCase);
        }

        protected bool isR2CropYear(CropYears cropYear)
        {
            return isR2CropTillage(cropYear.Tillage);
        }

        /// <summary>
        /// True only when every crop year inside the plan's rotation has a tillage other than Any.
        /// A rotation with no crop years in range gives true, and an exception while reading crop
        /// years gives false.
        /// </summary>
        protected bool isR2CropField(Fields field)
        {
            bool isValid = true;
            List<CropYears> cropYears = new List<CropYears>();
            try
            {
                cropYears = GetData.Data.getCropYears(field.farmID, field.ID);
            }
            catch (Exception) // no crop years in rotation
            {
                cropYears = new List<CropYears>();
                return false;
            }

            FieldPlans fieldPlan = GetData.Data.getFieldPlans(field.farmID, field.ID);
            int startYear = fieldPlan.StartYear;
            // The rotation covers StartYear up to StartYear + RotationLength - 1, e.g. 2020 with
            // length 4 covers 2020 to 2023.
            int endYear = fieldPlan.StartYear + fieldPlan.RotationLength - 1;

            cropYears = cropYears.FindAll(item => startYear <= item.CropYear && item.CropYear <= endYear).ToList<CropYears>();
            foreach (CropYears cropYear in cropYears)
            {
                // &= keeps the result false once any year fails, while the loop still checks the
                // rest.
                isValid &= isR2CropYear(cropYear);
            }
            return isValid;
        }

        /// <summary>
        /// Lists the crop name and year, e.g. "Corn (2021)", for each in-rotation crop year whose
        /// tillage is Any. It uses the same range as isR2CropField, but an exception while reading
        /// crop years is not caught here.
        /// </summary>
        protected List<string> getR2InvalidCrops(Fields field)
        {
            List<string> retVal = new List<string>();
            List<CropYears> cropYears = GetData.Data.getCropYears(field.farmID, field.ID);
            FieldPlans fieldPlan = GetData.Data.getFieldPlans(field.farmID, field.ID);
            int startYear = fieldPlan.StartYear;
            int endYear = fieldPlan.StartYear + fieldPlan.RotationLength - 1;

            cropYears = cropYears.FindAll(item => startYear <= item.CropYear && item.CropYear <= endYear).ToList<CropYears>();
            foreach (CropYears cropYear in cropYears)
            {
                if (!isR2CropTillage(cropYear.Tillage))
                {
                    retVal.Add(cropYear.CropName + " (" + cropYear.CropYear.ToString() +")");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same inclusive range test as the rotation filters, e.g. start 2020 with length 3
        /// includes 2020 to 2022 and excludes 2023.
        /// </summary>
        public bool InRotation(CropYears cropYear)
        {
            FieldPlans fieldPlan = GetData.Data.getFieldPlans(cropYear.farmID, cropYear.fieldID);
            return fieldPlan.StartYear <= cropYear.CropYear && !(cropYear.CropYear > (fieldPlan.StartYear + fieldPlan.RotationLength - 1));
        }
        #endregion

        #region R2
        protected int r2dateStrToYear (string dateStr)
        {
            string strYear = "";
            // Splits on slashes, e.g. "4/15/2021" gives 2021.
            string[] parts = dateStr.Split('/');
            if (parts.Length > 2)
                strYear = parts[2];
            // Dates are read as month/day/year; a string with fewer than three parts gives an
            // empty year, which Convert.ToInt32 rejects with a FormatException.
            return Convert.ToInt32(strYear);
        }
        /// <summary>
        /// Reads the month from the first part, e.g. "4/15/2021" gives 2 and "12/1/2020" gives 1.
        /// Fewer than three parts, or a month below 1, gives 0. A non-numeric month or day part
        /// makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        protected int r2dateStrToSeasonCode(string dateStr)
        {
            int seasonCode = 0;
            string[] parts = dateStr.Split('/');
            if (parts.Length > 2)
            {
                int  Month = Convert.ToInt32(parts[0]);
                int Day = Convert.ToInt32(parts[1]);
                // Seasons by month: 9 to 11 gives 0, 12 to 2 gives 1, 3 to 5 gives 2, and 6 to 8
                // gives 3; unparsable input gives 0.
                if(1 <= Month && Month < 3)
                {
                    seasonCode = 1;
                }
                else if (3 <= Month && Month < 6)
                {
                    seasonCode = 2;
                }
                else if (6 <= Month && Month < 9)
                {
                    seasonCode = 3;
                }
                else if (9 <= Month && Month < 12)
                {
                    seasonCode = 0;
                }
                else if(12 <= Month)
                {
                    seasonCode = 1;
                }
            }
            return seasonCode;
        }
        #endregion

        #region errors and gudance messages

        /// <summary>
        /// Flags for rotation-wide soil loss and P index checks, with a free-text Details that
        /// starts as an empty string.
        /// </summary>
        protected class RotationalProblems
        {
            public bool RotationalSoilLoss;
            public bool InvalidSoilLoss;
            public bool RotationalPI;
            public bool InvalidPI;
            public int ExcessLevelBalanceTargetP2O5;
            public string Details = "";
        }

        /// <summary>
        /// Per-field findings on soil loss, P index, soil test sampling, incorporation under
        /// no-till and spreader calibration. Details starts null, unlike the other problem classes.
        /// </summary>
        protected class SpecialProblems
        {
            public double SoilLoss;
            public bool InvalidSoilLoss;
            public bool InvalidPI;
            public double PIAnnual12;
            public int SoilTestSampleDensityTooFew;
            public bool SoilTestDateTooOld;
            public bool IncorpNotPossibleNoTill;
            public bool SpreaderCalibrationMissing;
            public string Details;
        }

        /// <summary>
        /// Collects one field's nutrient-restriction findings. It holds under-applied amounts,
        /// integer bit masks for guidance, problems, warnings and compliance, and text fields that
        /// all start empty. Boolean flags cover conduits, strategies, CAFO winter rules and WCS
        /// checks.
        /// </summary>
        protected class FieldRestrictionProblems
        {
            public NutrientAppType HasAppProblems;
            public double NUnderApplied;
            public double P2O5UnderApplied;
            public double K2OUnderApplied;
            public bool UnderApplied;
            public bool SWQMA;
            public int Guidance590Mask;
            public int GuidanceCafoMask;
            public int Problems590Mask;
            public int ProblemsCafoMask;
            public int ProblemsWinterMask;
            public int Warnings590Mask;
            public int WarningsCafoMask;
            public int ComplianceMask;
            public string GuidanceMessage = "";
            public string NRestrictedSoil = "";
            public string NRestrictionSoilCode = "";
            public string CafoNRestrictedSoil = "";
            public string CafoNRestrictionSoilCode = "";
            public string Details = "";
            public string CafoDetails = "";
            public string Explanations = "";
            public string BalReqTestP2O5 = "";

            // for problems
            public bool Well50;
            public bool Sinkhole;
            public bool FracBedrock;
            public bool Well200;
            public bool NonMetalicMine;
            public bool OtherConduit;
            public bool IncorpNotPossibleNoTill;

            // for Warnings
            public bool StrategyUnicorpLongTermNoTill;
            public bool StrategyImmediateIncorpOnly;
            public bool StrategyUnder30PercentResidue;
            public bool StrategyOverTable3LiquidRate;
            public bool StrategyUsesBuffer100;

            // for CAFO problems
            public bool FebruaryMarchLiquidManureProhibition;
            public bool ExcessSWQMAorTileRate;
            public bool LocalWinterProhibition;
            public bool WinterLiquidManureRateOver7000;
            public bool WinterSlopeOver9or12;
            public bool WinterSWQMA;
            public bool ExcessSWQMARate;

            public double WinterAppRate;
            public double WinterMaxRate;
            public bool NoRunoffManagementSWQMA;

            // for problems
            public double Cover;
            public bool HasCafoWinterManureApp;
            public bool HasCafoWinterSolidManureApp;
            public bool IsManureAppliedWithRRestriction;
            public bool IsManureAppliedWithWRestriction;
            public bool IsSoilTstGT200ppm;
            public bool IsSoilTest100To200ppm;
            public bool WCSNoManureAppliedRateGT60;
            public bool WCSNoSolidManureAppliedSlopeGT9;
            public bool WCSNoManureAppliedTillage;
            public bool WCSNoManureAppliedSlopeGT2;
            public bool WCSNoManureAppliedSlopeGT6;
            public bool WCSNoManureAppliedSlopeGT2NoContour;
            public bool WCSNoManureAppliedSlopeGT6NoContour;
            public bool WCSNoSolidManureDMLT20;
            public bool WCSNoLiquidManureApplied;
            public bool IsSWQMASpreadingStrategySelected;

            // for warnings
            public bool CheckWSoilManureApp;
            public bool CheckRSoilManureApp;
        }
        #endregion
    }
}
