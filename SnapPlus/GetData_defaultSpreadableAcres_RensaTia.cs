/*
 * Recalculates the acreage, percent of field, rates and acres code of manure, grazing, biosolid,
 * fertilizer and lime applications and of daily log entries. Each public getDefaultSpreadableAcres
 * overload fills a TSpreadableAcreInputs from the record and its field: cropping acres, spreadable
 * acres, the no-manure and no-winter acreage figures, and a source class (0 manure, 1 fertilizer,
 * 2 grazing, 3 lime, 4 biosolid). It then hands the inputs to the inputs-based
 * getDefaultSpreadableAcres and copies the outputs back onto the record, which is passed by ref
 * and changed in place. getAcresCode infers a code for a record whose code is unset (-1), and
 * getRateIsZero counts and logs applications with non-positive amounts. The private helpers choose
 * an acres code by matching applied acres against the acreage figures, and recompute percent of
 * field, rate and total applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class GetData : Abstract.AbstractSnapPlus
    {
        /// <summary>
        /// Recalculates the spreadable acres, rates and acres code of a manure, grazing or biosolid application.
        /// </summary>
        public bool getDefaultSpreadableAcres(Fields field, ref NutrientApps app)
        {
            // Returned as false for a null app; otherwise it becomes true when the calculation
            // reports a change or when any of the five amounts moves by the rounded margin checked
            // below.
            bool changes = false;

            // A null app exits before the field lookup, so a null field is only resolved when
            // there is an application to read its farm and field IDs from.
            if (app == null)
                return changes;

            //now get the field
            if (field == null)
                field = Data.getFieldByID(app.farmID, app.fieldID); //getting field by app value

            // An application counts as coming from a log when a daily log cross-reference exists
            // for its farm and ID.
            TSpreadableAcreInputs acreInputs = new TSpreadableAcreInputs();
            NutrientDailyLogXref xref = this.getDailyLogXrefByAppID(app.farmID, app.ID);
            acreInputs.IsActual = app.IsActual;
            acreInputs.IsFromLog = xref != null;
            acreInputs.Field = field;
            acreInputs.CropYear = app.CropYear;

            // The whole farmed acreage of the field, used as the cropping acres and as the
            // spreadable acres for grazing and biosolids.
            double croppingAcres = this.getFarmedAcres(field);
            double appSpreadableAcres = this.getSpreadableAcres(app);

            // When Practice C applies, applied acres are capped at the spreadable acres before
            // anything else reads them. For example, 35 applied acres on 30 spreadable acres
            // becomes 30.
            if (Data.isPracticeC_Valid(app)) app.AppliedAcres = Math.Min(appSpreadableAcres, app.AppliedAcres);

            bool isGrazing = Data.getIsGrazing(app);
            bool isBiosolid = Data.getIsBiosolid(app);

            // Grazing is tested before biosolids, so an application that both helpers accept is
            // treated as grazing.
            if (isGrazing)
            {
                //Graze
                acreInputs.AcresCode = 0;        //graze
                acreInputs.sourceClass = 2;
                appSpreadableAcres = croppingAcres;
            }
            else if (isBiosolid)
            {
                //Bioslid
                acreInputs.sourceClass = 4;
                appSpreadableAcres = croppingAcres;
            }
            else
            {
                //Manure
                NutrientApps newApp = new NutrientApps();
                //copy the application to work with
                Classes.CopyTo(app, newApp);
                newApp.fieldID = field.ID;  //changing fieldid
                acreInputs.sourceClass = 0;
                // For manure the spreadable acres come from the application itself, where grazing
                // and biosolids use the farmed acres.
                appSpreadableAcres = this.getSpreadableAcres(app);
            }

            acreInputs.CalculatedRate = app.Rate;
            acreInputs.AppliedRate = app.AppliedRate;
            acreInputs.PercentOfField = app.PercentOfField;
            acreInputs.TotalApplied = app.TotalApplied;
            acreInputs.CroppingAcres = croppingAcres;
            acreInputs.ApplicationSpreadable = appSpreadableAcres;
            acreInputs.AppliedAcres = app.AppliedAcres;
            // Replaces the code set in the grazing branch with the application's stored code, so
            // the stored code is what the calculation receives.
            acreInputs.AcresCode = app.AcresCode;
            // The three no-manure acreage figures, each looked up from the field with its own
            // code.
            acreInputs.NoManureAcres = this.getNoManureAcres(field, 20);
            acreInputs.NoManureAcres25 = this.getNoManureAcres(field, 14);
            acreInputs.NoManureAcres100 = this.getNoManureAcres(field, 17);

            acreInputs.NoWinterManureAcres = this.getNoWinterManureAcres(field, !(isGrazing | isBiosolid), app);//If winter grazing or winter biosolids then don't check the winter prohibit

            // Everything the calculation needs, including the current amounts, must be set on
            // acreInputs before this call, because the outputs are compared against the app's
            // values that are still unchanged.
            TSpreadableAcreInputs newOutputs = this.getDefaultSpreadableAcres(acreInputs);
            changes = newOutputs.Changes;
            // Each difference is rounded to one decimal before it is compared, so small drifts are
            // ignored. A difference of 0.12 rounds to 0.1 and does not count, while 0.18 rounds to
            // 0.2 and marks a change.
            if (Math.Abs(Math.Round(app.Rate - newOutputs.CalculatedRate, 1)) > 0.1
                | Math.Abs(Math.Round(app.AppliedRate - newOutputs.AppliedRate, 1)) > 0.1
                | Math.Abs(Math.Round(app.AppliedAcres - newOutputs.AppliedAcres, 1)) > 0.1
                | Math.Abs(Math.Round(app.PercentOfField - newOutputs.PercentOfField, 1)) > 0.1
                | Math.Abs(Math.Round(app.TotalApplied - newOutputs.TotalApplied, 1)) > 0.1)
            {
                changes = true;
            }
            // The outputs are written back whether or not a change was detected.
            app.Rate = newOutputs.CalculatedRate;
            app.AppliedRate = newOutputs.AppliedRate;
            app.AppliedAcres = newOutputs.AppliedAcres;
            app.PercentOfField = newOutputs.PercentOfField;
            app.TotalApplied = newOutputs.TotalApplied;
            app.AcresCode = newOutputs.AcresCode;

            // Runs after the outputs are copied so that it works on the updated acres and rates.
            this.getRate(ref app);
            return changes;
        }

        /// <summary>
        /// Recalculates the spreadable acres, rates and acres code of a fertilizer application.
        /// </summary>
        public bool getDefaultSpreadableAcres(Fields field, ref FertilizerApps app)
        {
            //now get the field
            if (field == null && app != null)
                field = Data.getFieldByID(app.farmID, app.fieldID);

            // Because the field lookup above is guarded by a null app, this early return leaves
            // both a null app and a null field untouched.
            bool changes = false;
            if (app == null)
                return changes;

            TSpreadableAcreInputs acreInputs = new TSpreadableAcreInputs();
            NutrientDailyLogXref xref = this.getDailyLogXrefByAppID(app.farmID, app.ID);
            acreInputs.IsActual = app.IsActual;
            acreInputs.IsFromLog = xref != null;
            // Fertilizer uses source class 1.
            acreInputs.sourceClass = 1;
            acreInputs.Field = field;
            acreInputs.CropYear = app.CropYear;
            acreInputs.AcresCode = app.AcresCode;

            acreInputs.NoManureAcres = this.getNoManureAcres(field, 20);
            acreInputs.NoManureAcres25 = this.getNoManureAcres(field, 14);
            acreInputs.NoManureAcres100 = this.getNoManureAcres(field, 17);

            // Passes false as the flag that the manure overload sets only for non-grazing,
            // non-biosolid applications.
            acreInputs.NoWinterManureAcres = this.getNoWinterManureAcres(field, false);

            double croppingAcres;
            double appSpreadableAcres;
            int mytest = 0;
            // The prohibited acreage for the crop year replaces both of the 25 and 100 no-manure
            // figures set just above, so those two inputs reach the calculation with the same
            // value.
            var testedAcres = this.getManureProhibitedAcres(field, false, app.CropYear, out mytest);
            acreInputs.NoManureAcres25 = testedAcres;
            acreInputs.NoManureAcres100 = testedAcres;

            croppingAcres = this.getFarmedAcres(field);
            // Fertilizer can be spread on the whole farmed acreage, so spreadable acres equal
            // cropping acres.
            appSpreadableAcres = croppingAcres;

            acreInputs.CalculatedRate = app.Rate;
            acreInputs.AppliedRate = app.AppliedRate;
            acreInputs.PercentOfField = app.PercentOfField;
            acreInputs.TotalApplied = app.TotalApplied;
            acreInputs.CroppingAcres = croppingAcres;
            acreInputs.ApplicationSpreadable = appSpreadableAcres;
            acreInputs.AppliedAcres = app.AppliedAcres;

            TSpreadableAcreInputs newOutputs = this.getDefaultSpreadableAcres(acreInputs);
            changes = newOutputs.Changes;
            // The same one-decimal rounded comparison as the manure overload, made before any
            // value is overwritten.
            if (Math.Abs(Math.Round(app.Rate - newOutputs.CalculatedRate, 1)) > 0.1
                | Math.Abs(Math.Round(app.AppliedRate - newOutputs.AppliedRate, 1)) > 0.1
                | Math.Abs(Math.Round(app.AppliedAcres - newOutputs.AppliedAcres, 1)) > 0.1
                | Math.Abs(Math.Round(app.PercentOfField - newOutputs.PercentOfField, 1)) > 0.1
                | Math.Abs(Math.Round(app.TotalApplied - newOutputs.TotalApplied, 1)) > 0.1)
            {
                changes = true;
            }
            app.Rate = newOutputs.CalculatedRate;
            app.AppliedRate = newOutputs.AppliedRate;
            app.AppliedAcres = newOutputs.AppliedAcres;
            app.PercentOfField = newOutputs.PercentOfField;
            // Total applied is recomputed from the applied rate and the applied acres just copied,
            // rounded to four places, rather than taken from the outputs. For example, 150 per
            // acre on 12.5 acres gives 1875.
            app.TotalApplied = Math.Round(newOutputs.AppliedRate * app.AppliedAcres, 4, MidpointRounding.AwayFromZero);
            app.AcresCode = newOutputs.AcresCode;

            // The whole-field rate is the applied rate scaled by percent of field. For example,
            // 200 applied on 50% of the field gives 100, and that replaces Rate when it differs
            // from it by more than 0.1.
            double calcRate = (app.AppliedRate) * (app.PercentOfField / 100);
            if (Math.Abs(calcRate - app.Rate) > 0.1)
            {
                changes = true;
                app.Rate = calcRate;
            }

            return changes;
        }

        /// <summary>
        /// Recalculates the spreadable acres, rates and acres code of a lime application.
        /// </summary>
        public bool getDefaultSpreadableAcres(Fields field, ref LimeApps app)
        {
            // Returned as false for a null app; otherwise set from the calculation and the
            // five-value comparison.
            bool changes = false;

            if (app == null)
                return changes;

            TSpreadableAcreInputs acreInputs = new TSpreadableAcreInputs();
            NutrientDailyLogXref xref = this.getDailyLogXrefByAppID(app.farmID, app.ID);
            acreInputs.IsActual = app.IsActual;
            acreInputs.IsFromLog = xref != null;
            // Lime uses source class 3 and, unlike the manure and fertilizer overloads, does not
            // look up a missing field.
            acreInputs.sourceClass = 3;
            acreInputs.Field = field;
            acreInputs.CropYear = app.CropYear;

            double croppingAcres = this.getFarmedAcres(field);
            // Lime is treated as spreadable on all farmed acres.
            double appSpreadableAcres = croppingAcres;

            acreInputs.CalculatedRate = app.Rate;
            acreInputs.AppliedRate = app.AppliedRate;
            acreInputs.PercentOfField = app.PercentOfField;
            acreInputs.TotalApplied = app.TotalApplied;
            acreInputs.CroppingAcres = croppingAcres;
            acreInputs.ApplicationSpreadable = appSpreadableAcres;
            acreInputs.AppliedAcres = app.AppliedAcres;
            acreInputs.AcresCode = app.AcresCode;

            acreInputs.NoManureAcres = this.getNoManureAcres(field, 20);
            acreInputs.NoManureAcres25 = this.getNoManureAcres(field, 14);
            acreInputs.NoManureAcres100 = this.getNoManureAcres(field, 17);

            acreInputs.NoWinterManureAcres = this.getNoWinterManureAcres(field, false);

            TSpreadableAcreInputs newOutputs = this.getDefaultSpreadableAcres(acreInputs);
            changes = newOutputs.Changes;
            if (Math.Abs(Math.Round(app.Rate - newOutputs.CalculatedRate, 1)) > 0.1
                | Math.Abs(Math.Round(app.AppliedRate - newOutputs.AppliedRate, 1)) > 0.1
                | Math.Abs(Math.Round(app.AppliedAcres - newOutputs.AppliedAcres, 1)) > 0.1
                | Math.Abs(Math.Round(app.PercentOfField - newOutputs.PercentOfField, 1)) > 0.1
                | Math.Abs(Math.Round(app.TotalApplied - newOutputs.TotalApplied, 1)) > 0.1)
            {
                changes = true;
            }
            app.Rate = newOutputs.CalculatedRate;
            app.AppliedRate = newOutputs.AppliedRate;
            app.AppliedAcres = newOutputs.AppliedAcres;
            app.PercentOfField = newOutputs.PercentOfField;
            app.TotalApplied = newOutputs.TotalApplied;
            app.AcresCode = newOutputs.AcresCode;

            // Recomputes the lime rate from the values that were just written back.
            Data.getRate(ref app);
            return changes;
        }

        /// <summary>
        /// Recalculates the percent of field, field acres and acres code of a daily log entry.
        /// </summary>
        public bool getDefaultSpreadableAcres(Fields field, ref NutrientDailyLog log)
        {
            // Starts false and is only ever OR-ed with the calculation's change flag, so this
            // overload has no rounded comparison of its own.
            bool changes = false;

            if (log == null)
                return changes;

            TSpreadableAcreInputs acreInputs = new TSpreadableAcreInputs();

            NutrientDailyLogXref xref = this.getDailyLogXrefByLogID(log.farmID, log.ID);
            // For a log entry, IsActual depends on whether a cross-reference to an application
            // exists, while IsFromLog is always true.
            acreInputs.IsActual = xref != null;
            acreInputs.IsFromLog = true;

            // Maps the log's class code onto the input source class: 0 and 4 become 0, 3 becomes
            // 2, 1 stays 1 and 2 becomes 3. Any other code leaves sourceClass unset here.
            int nutClass = Lists.Data.getLogSourceClassCode(log.sourceClass);
            if (nutClass.Equals(0) | nutClass.Equals(4))
            {
                acreInputs.sourceClass = 0;
            }
            else if (nutClass.Equals(3))
            {
                acreInputs.sourceClass = 2;
            }
            else if (nutClass.Equals(1))
            {
                acreInputs.sourceClass = 1;
            }
            else if (nutClass.Equals(2))
            {
                acreInputs.sourceClass = 3;
            }
            acreInputs.Field = field;
            acreInputs.CropYear = log.CropYear;
            double croppingAcres = this.getFarmedAcres(field);
            double appSpreadableAcres = this.getSpreadableAcres(log);


            //get the source class
            int nutSrcClass = -1;
            // A class name found in DailyLogClasses gives its code. Otherwise a name starting with
            // "Manure" counts as class 0, and anything else keeps -1 and takes the non-manure
            // branch.
            if (Lists.Data.DailyLogClasses.ContainsKey((log.sourceClass))) nutSrcClass = Lists.Data.DailyLogClasses[log.sourceClass];
            else if (log.sourceClass.StartsWith("Manure")) nutSrcClass = 0;

            // Classes 0 and 2 go through the manure path, which builds a temporary application so
            // the grazing, biosolid and Practice C helpers can be asked about the log.
            if (nutSrcClass == 0 | nutSrcClass == 2)
            {
                //lets calculate the percentOfField from the log data and the number of acres in the field
                if (croppingAcres > 0)
                    log.PercentOfField = (log.AcresApplied / croppingAcres) * 100;
                else
                    log.PercentOfField = 100;

                //build an application from the log to work with
                NutrientApps newApp = new NutrientApps();
                // Reads the field through acreInputs, so a field must be supplied for manure and
                // grazing logs.
                newApp.farmID = acreInputs.Field.farmID;
                newApp.fieldID = acreInputs.Field.ID;
                newApp.CropYear = log.CropYear;
                newApp.SeasonCode = log.SeasonCode;
                newApp.Season = log.Season;
                newApp.sourceID = log.sourceID;
                newApp.sourceName = log.sourceName;
                newApp.Rate = log.Rate;
                newApp.AppliedRate = log.Rate;
                newApp.AppliedAcres = log.AcresApplied;
                newApp.PercentOfField = log.PercentOfField;

                bool isBiosolid = Data.getIsBiosolid(newApp);
                bool isGrazing = Data.getIsGrazing(newApp);

                //grazing uses the cropping acres; winter uses the winter acres, halved if Practice C is valid
                if (isGrazing)
                {
                    // Grazing logs use the whole farmed acreage rather than the spreadable acres
                    // taken from the log.
                    appSpreadableAcres = croppingAcres;
                }
                else if (newApp.SeasonCode.Equals(1))
                {
                    appSpreadableAcres = this.getWinterManureAcres(field);
                    if (Data.isPracticeC_Valid(newApp)) appSpreadableAcres *= 0.5;
                }

                acreInputs.NoManureAcres = this.getNoManureAcres(field, 20);
                acreInputs.NoManureAcres25 = this.getNoManureAcres(field, 14);
                acreInputs.NoManureAcres100 = this.getNoManureAcres(field, 17);

                acreInputs.NoWinterManureAcres = this.getNoWinterManureAcres(field, !(isGrazing | isBiosolid), newApp);//If winter grazing or winter biosolids then don't check the winter prohibit

                // The acres code is inferred from how close the applied acres are to the
                // spreadable acres. For example, 29.95 applied on 30 spreadable gives 10, while 25
                // gives 20.
                if (Math.Abs(appSpreadableAcres - newApp.AppliedAcres) < 0.1)
                    newApp.AcresCode = 10;
                else
                    newApp.AcresCode = 20;
                acreInputs.AcresCode = newApp.AcresCode;

                acreInputs.CalculatedRate = newApp.Rate;
                acreInputs.AppliedRate = newApp.AppliedRate;
                // Overwritten further down by newApp.AppliedAcres, which holds the same
                // log.AcresApplied value.
                acreInputs.AppliedAcres = log.AcresApplied;
                acreInputs.PercentOfField = log.PercentOfField;
                acreInputs.TotalApplied = newApp.TotalApplied;
                acreInputs.CroppingAcres = croppingAcres;
                acreInputs.ApplicationSpreadable = appSpreadableAcres;
                acreInputs.AppliedAcres = newApp.AppliedAcres;
            }
            else
            {
                //non manure
                acreInputs.CalculatedRate = log.Rate;
                acreInputs.AppliedRate = log.Rate;
                acreInputs.AppliedAcres = log.AcresApplied;
                acreInputs.PercentOfField = log.PercentOfField;
                // Total applied is the rate times the acres. For example, 2.5 on 40 acres gives
                // 100.
                acreInputs.TotalApplied = log.Rate * log.AcresApplied;
                acreInputs.CroppingAcres = croppingAcres;
                // Non-manure logs always start with acres code 0 and use the whole farmed acreage
                // as spreadable acres.
                acreInputs.AcresCode = 0;
                acreInputs.ApplicationSpreadable = croppingAcres;
            }

            //now go and run the calculation for spreadable ccres and changes
            TSpreadableAcreInputs newOutputs = this.getDefaultSpreadableAcres(acreInputs);
            changes |= newOutputs.Changes;

            //now set the correct value to the log
            log.PercentOfField = newOutputs.PercentOfField;
            // fieldAcres comes from the inputs, not the outputs: it is the spreadable acreage
            // chosen above, such as winter acres or halved winter acres.
            log.fieldAcres = acreInputs.ApplicationSpreadable;
            log.AcresCode = newOutputs.AcresCode;
            return changes;
        }

        /// <summary>
        /// Determines the acres code from the applied acres when the acres code is not set (-1).
        /// </summary>
        public int getAcresCode(Fields field, int classKey, int acresCode, bool isActual, double AcresApplied, ref double percentOfField)
        {
            // Starts as the caller's code. A code other than -1 is returned unchanged, although
            // percentOfField is still normalised.
            int output = acresCode;
            // CAFO status comes from the current farm, not from the field, and it selects
            // different season codes and result codes below.
            bool isCafo = this.getCurrentFarm().IsCafo; //is Cafo
            // classKey follows the same numbering as the source class: 0 manure, 1 fertilizer, 2
            // grazing, 3 lime.
            bool isNutrient = classKey == 1; //is fertilizer
            bool isGrazing = classKey == 2;
            bool isManure = classKey == 0; //is manure
            bool isLime = classKey == 3; //is lime

            //let's round the percent of field value and ensure it is within reasonable values if it came from a log
            if (Double.IsNaN(percentOfField))
                percentOfField = 100;
            else if (Double.IsInfinity(percentOfField))
                percentOfField = 100;
            else if (Double.IsNegativeInfinity(percentOfField))
                percentOfField = 100;
            else if (!SnapMath.isBetween(percentOfField, 0, 100))
                percentOfField = 100;

            //get all of the spreadable acres for this field
            List<FieldSpreadableAcres> svalues = DataAccess.Data.FieldSpreadableAcresList.FindAll(delegate (FieldSpreadableAcres f)
            {
                // Keeps the spreadable-acre rows of this field only; the season lookups below
                // search just these rows.
                return f.fieldID.Equals(field.ID);
            });

            double croppingAcres = Data.getFarmedAcres(field);
            // Near-zero applied acres count as none and force percent of field to 0. AcresApplied
            // is a local copy, so the caller's value is not changed.
            if (AcresApplied <= 0.001)
            {
                AcresApplied = 0;
                percentOfField = 0;
            }
            else if (croppingAcres > 0.05)
                percentOfField = (AcresApplied / croppingAcres) * 100;

            if (acresCode.Equals(-1))
            {
                double thisAcres = croppingAcres;
                // Applied acres within 0.2 of the field, or more than the field, count as the
                // whole field. For example, 39.9 on a 40-acre field returns 0, or 10 for CAFO
                // manure.
                if (Math.Abs(AcresApplied - thisAcres) < 0.2 | AcresApplied > thisAcres)
                {
                    output = 0;
                    if (isCafo & isManure) output = 10;
                    return output;              //FORCE RETURN
                }
                else if (isLime | isGrazing)
                {
                    output = 20;
                    return output;              //FORCE RETURN
                }

                //winter
                if (isCafo)
                    thisAcres = svalues.Find(delegate (FieldSpreadableAcres x) { return x.SeasonCode.Equals(19); })?.Acres ?? double.NaN;
                else
                    thisAcres = svalues.Find(delegate (FieldSpreadableAcres x) { return x.SeasonCode.Equals(18); })?.Acres ?? double.NaN;
                if (Math.Abs(AcresApplied - thisAcres) < 0.2)
                {
                    return 2;
                }

                // Only fertilizer continues to the spring checks; manure and any other class key
                // that reaches this point return 20.
                if (!isNutrient)
                {
                    return 20;
                }

                //spring
                if (isCafo)
                    thisAcres = svalues.Find(delegate (FieldSpreadableAcres x) { return x.SeasonCode.Equals(17); })?.Acres ?? double.NaN;
                else
                    thisAcres = svalues.Find(delegate (FieldSpreadableAcres x) { return x.SeasonCode.Equals(20); })?.Acres ?? double.NaN;
                // A match returns 12 for CAFO farms and 1 for others.
                if (Math.Abs(AcresApplied - thisAcres) < 0.2)
                {
                    if (isCafo) return 12;
                    return 1;
                }

                // CAFO fertilizer gets one more match against season code 14, which returns 11.
                if (isCafo)
                {
                    thisAcres = svalues.Find(delegate (FieldSpreadableAcres x) { return x.SeasonCode.Equals(14); })?.Acres ?? double.NaN;
                    if (Math.Abs(AcresApplied - thisAcres) < 0.2)
                    {
                        return 11;
                    }
                }

                // Unmatched actual applications get 20; unmatched planned ones fall through and
                // return -1 unchanged.
                if (isActual) return 20;
            }
            return acresCode;
        }

        /// <summary>
        /// This will find any applications where the total applied is = 0 and rate/applied rate/applied acres are > 0
        /// </summary>
        public int getRateIsZero(string module, bool logit)
        {
            // Returns -1 when logging is off, so that case can be told apart from a real count of
            // 0.
            if (!logit)
                return -1;

            int totalCount = 0;
            List<int> classKeys = new List<int>();
            classKeys.Add(0); //manure
            classKeys.Add(1); //fertilizer
            classKeys.Add(2); //grazing
            classKeys.Add(3); //lime
            // Holds one counter per class key, indexed in the same order as classKeys.
            List<int> ctr = new List<int>();
            ctr.Add(0);
            ctr.Add(0);
            ctr.Add(0);
            ctr.Add(0);
            string str = " applications TotalApplied=0: ";
            string tStr = "";
            for (int c = 0; c < classKeys.Count; c++)
            {
                int classKeyID = classKeys[c];
                ctr[c] = 0;

                if (classKeyID.Equals(0))
                {
                    // Manure and grazing both come from the nutrient application list and are told
                    // apart by the grazing helper. An application is counted when any one of rate,
                    // applied rate, applied acres or total applied is zero or negative.
                    List<NutrientApps> apps = DataAccess.Data.NutrientAppsList.FindAll(delegate (NutrientApps f)
                    {
                        bool isGrazing = this.getIsGrazing(f);
                        return !isGrazing && (f.Rate <= 0 | f.AppliedRate <= 0 | f.AppliedAcres <= 0 | f.TotalApplied <= 0);
                    });
                    ctr[c] = apps.Count;
                    if (apps.Count > 1)
                    {
                        totalCount += ctr[c];
                        tStr = tStr + "\t" + Lists.Data.NutrientClassStr[classKeyID] + str + ctr[c].ToString() + "\r\n";
                    }
                }
                else if (classKeyID.Equals(2))
                {
                    List<NutrientApps> apps = DataAccess.Data.NutrientAppsList.FindAll(delegate (NutrientApps f)
                    {
                        bool isGrazing = this.getIsGrazing(f);
                        return isGrazing && (f.Rate <= 0 | f.AppliedRate <= 0 | f.AppliedAcres <= 0 | f.TotalApplied <= 0);
                    });
                    ctr[c] = apps.Count;
                    if (apps.Count > 1)
                    {
                        totalCount += ctr[c];
                        tStr = tStr + "\t" + Lists.Data.NutrientClassStr[classKeyID] + str + ctr[c].ToString() + "\r\n";
                    }
                }
                else if (classKeyID.Equals(1))
                {
                    List<FertilizerApps> apps = DataAccess.Data.FertilizerAppsList.FindAll(delegate(FertilizerApps f)
                    {
                        return f.Rate <= 0 | f.AppliedRate <= 0 | f.AppliedAcres <= 0 | f.TotalApplied <= 0;
                    });
                    ctr[c] = apps.Count;
                    if (apps.Count > 1)
                    {
                        totalCount += ctr[c];
                        tStr = tStr + "\t" + Lists.Data.NutrientClassStr[classKeyID] + str + ctr[c].ToString() + "\r\n";
                    }
                }
                else if (classKeyID.Equals(3))
                {
                    List<LimeApps> apps = DataAccess.Data.LimeAppsList.FindAll(delegate(LimeApps f)
                    {
                        return  f.Rate <= 0 | f.AppliedRate <= 0 | f.AppliedAcres <= 0 | f.TotalApplied <= 0;
                    });
                    ctr[c] = apps.Count;
                    if (apps.Count > 1)
                    {
                        // Lime is labelled with a fixed string instead of the NutrientClassStr
                        // lookup used by the other classes.
                        string tString = "Lime";
                        totalCount += ctr[c];
                        tStr = tStr + "\t" + tString + str + ctr[c].ToString() + "\r\n";
                    }
                }
            }

            // Writes one info entry holding a tab-indented line per reported class, and only when
            // at least one class was reported.
            if (!string.IsNullOrWhiteSpace(tStr.TrimEnd()))
                Logging.Syslog.Log.WriteEntry(tStr, module, Logging.Syslog.Log.Info);

            return totalCount;
        }

        /// <summary>
        /// Sets the manure acres code only when it is -1. The applied acres are compared within 0.1
        /// against cropping acres (0), spreadable acres (10) and no-winter acres (2), in that
        /// order, falling back to 20. The first match wins, so when cropping and spreadable acres
        /// are equal a matching application gets 0.
        /// </summary>
        private TSpreadableAcreInputs getActualSpreadableAcresManure(TSpreadableAcreInputs outputs)
        {
            if (outputs.AcresCode.Equals(-1))
            {
                outputs.AcresCode = 10;
                if (Math.Abs(outputs.AppliedAcres - outputs.CroppingAcres) < 0.1)
                {
                    outputs.AcresCode = 0;
                }
                else if (Math.Abs(outputs.AppliedAcres - outputs.ApplicationSpreadable) < 0.1)
                {
                    outputs.AcresCode = 10;
                }
                else if (Math.Abs(outputs.AppliedAcres - outputs.NoWinterManureAcres) < 0.1)
                {
                    outputs.AcresCode = 2;
                }
                else
                {
                    outputs.AcresCode = 20;
                }
            }
            return outputs;
        }
        /// <summary>
        /// Sets the fertilizer code only when it is -1. Zero applied acres and the whole field give
        /// 0. A match with any of the three no-manure figures gives 1, a match with the no-winter
        /// acres gives 2, and anything else gives 20. Each match uses a 0.1 tolerance.
        /// </summary>
        private TSpreadableAcreInputs getActualSpreadableAcresFertilizer(TSpreadableAcreInputs outputs)
        {
            if (outputs.AcresCode.Equals(-1))
            {
                if (Math.Abs(outputs.AppliedAcres) < 0.01)
                {
                    outputs.AcresCode = 0;
                }
                else if (Math.Abs(outputs.AppliedAcres - outputs.CroppingAcres) < 0.1)
                {
                    outputs.AcresCode = 0;
                }
                else if (Math.Abs(outputs.AppliedAcres - outputs.NoManureAcres) < 0.1)
                {
                    outputs.AcresCode = 1;
                }
                else if (Math.Abs(outputs.AppliedAcres - outputs.NoManureAcres25) < 0.1)
                {
                    outputs.AcresCode = 1;
                }
                else if (Math.Abs(outputs.AppliedAcres - outputs.NoManureAcres100) < 0.1)
                {
                    outputs.AcresCode = 1;
                }
                else if (Math.Abs(outputs.AppliedAcres - outputs.NoWinterManureAcres) < 0.1)
                {
                    outputs.AcresCode = 2;
                }
                else
                {
                    outputs.AcresCode = 20;
                }
            }
            return outputs;
        }
        /// <summary>
        /// Lime only tells the whole field, or no acres, with code 0 apart from everything else
        /// with code 20, and only when the code is -1.
        /// </summary>
        private TSpreadableAcreInputs getActualSpreadableAcresLime(TSpreadableAcreInputs outputs)
        {
            if (outputs.AcresCode.Equals(-1))
            {
                if (Math.Abs(outputs.AppliedAcres) < 0.01)
                {
                    outputs.AcresCode = 0;
                }
                else if (Math.Abs(outputs.AppliedAcres - outputs.CroppingAcres) < 0.1)
                {
                    outputs.AcresCode = 0;
                }
                else
                {
                    outputs.AcresCode = 20;
                }
            }
            return outputs;
        }
        /// <summary>
        /// Grazing gives 10 for both the whole field and the spreadable acres, 2 for a no-winter
        /// acreage match and 20 otherwise. Each match uses a 0.1 tolerance and only applies when
        /// the code is -1.
        /// </summary>
        private TSpreadableAcreInputs getActualSpreadableAcresGrazing(TSpreadableAcreInputs outputs)
        {
            if (outputs.AcresCode.Equals(-1))
            {
                outputs.AcresCode = 10;
                if (Math.Abs(outputs.AppliedAcres - outputs.CroppingAcres) < 0.1)
                {
                    outputs.AcresCode = 10;
                }
                else if (Math.Abs(outputs.AppliedAcres - outputs.ApplicationSpreadable) < 0.1)
                {
                    outputs.AcresCode = 10;
                }
                else if (Math.Abs(outputs.AppliedAcres - outputs.NoWinterManureAcres) < 0.1)
                {
                    outputs.AcresCode = 2;
                }
                else
                {
                    outputs.AcresCode = 20;
                }
            }
            return outputs;
        }
        /// <summary>
        /// Recomputes percent of field, whole-field rate and total applied from the applied acres
        /// and rate. The starting values are saved first so the change checks can compare against
        /// them. Changes is only ever set to true here, never cleared.
        /// </summary>
        private TSpreadableAcreInputs fixDefaultRate(TSpreadableAcreInputs outputs)
        {
            double initialrate = outputs.CalculatedRate;
            double initialTotalApplied = outputs.TotalApplied;
            double initialPercentOfField = outputs.PercentOfField;

            // Missing applied acres default to the spreadable acres, so the percent and total
            // below have a number to work from.
            if (double.IsNaN(outputs.AppliedAcres))
            {
                outputs.AppliedAcres = outputs.ApplicationSpreadable;
            }

            // An exact match gives 100. Otherwise a positive cropping acreage gives the ratio, and
            // a field with no cropping acres gives 100 if anything was applied and 0 if not.
            if (outputs.CroppingAcres.Equals(outputs.AppliedAcres))
            {
                outputs.PercentOfField = 100;
            }
            else if (outputs.CroppingAcres > 0)
            {
                double percentVal = (outputs.AppliedAcres / outputs.CroppingAcres) * 100;
                outputs.PercentOfField = percentVal;
            }
            else if (outputs.AppliedAcres > 0)
            {
                outputs.PercentOfField = 100;
            }
            else
            {
                outputs.PercentOfField = 0;
            }

            //should be a "bracket" on how much the difference needs to be to detect a change
            outputs.CalculatedRate = outputs.AppliedRate * (outputs.PercentOfField / 100.0);
            // For example, 12.5 acres at 150 per acre gives 1875, rounded to four places with
            // midpoints away from zero.
            outputs.TotalApplied = Math.Round(outputs.AppliedAcres * outputs.AppliedRate, 4, MidpointRounding.AwayFromZero);

            // The rate must move by more than 0.01 to count as a change, or more than 0.1 once the
            // new rate is above 1000. For example, 1200 against an initial 1199.95 is not a
            // change.
            double bracket = 1 / 100.0;
            if (outputs.CalculatedRate > 1000)
                bracket = 1 / 10.0;
            if (Math.Abs(initialrate - outputs.CalculatedRate) > bracket)
            {
                outputs.Changes = true;
            }

            // Total applied uses a looser margin: 0.1, or 1 once the new total is above 1000.
            bracket = 1/10.0;
            if (outputs.TotalApplied > 1000)
                bracket = 1;
            if (Math.Abs(initialTotalApplied - outputs.TotalApplied) > bracket)
            {
                outputs.Changes = true;
            }

            return outputs;
        }
    }
}
