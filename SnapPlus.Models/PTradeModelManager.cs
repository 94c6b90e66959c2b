/*
 * Produces P-trade results by running a PI model manager (piMgr) and converting its per-field,
 * per-year PI results into P-trade types, with PTP set to TotalPI times field acres. ModelInit
 * must run for a field before Update: it binds farm and field to Model and its PIModelTool and
 * initializes piMgr. UpdateAll repeats that pair for each field and turns input exceptions into a
 * failure entry. getInputParams assembles P-trade inputs straight from stored data, computing Bray
 * P1 through piMgr and PIModelTool. Invalidation is handed to piMgr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;


namespace SnapPlus.Models
{
    using static SnapPlus.GetData;

    public class PTradeModelManager : SnapPlusModelManager<PTradeModel, PTradeInputParams, PTradeResultParams>
    {
        /// <summary>
        /// ModelInit resets this to negative infinity; getInputParams copies it into each input and
        /// into the Bray P1 request.
        /// </summary>
        public double PrevInitialBrayP;
        /// <summary>
        /// Copied unchanged into each input built by getInputParams; 0.0 unless a caller sets it.
        /// </summary>
        public double FallSolubleCarryoverP = 0.0;
        public double WinterSolubleCarryoverP = 0.0;
        /// <summary>
        /// First year of the rotation window in getInputParams; UpdateAll passes it to ModelInit
        /// and initPIModel copies it onto Model.
        /// </summary>
        public int PTradeStartYear;


        /// <summary>
        /// Runs the PI model for whole rotations; Update reads its Results, and ModelInit and the
        /// Invalidate methods delegate to it.
        /// </summary>
        private PIModelManager piMgr = new PIModelManager(ErosionModelRunType.RotationModel);



        public PTradeModelManager(int startYear) : base()
        {
            this.PTradeStartYear = startYear;
            return;
        }  // end constructor


        


        /// <summary>
        /// Prepares one field for a run and returns piMgr.ModelInit's result. Its own checks report
        /// failure by exception rather than false: every exception inside the try, including the
        /// ones thrown here, is rethrown as PTradeModelInputException naming farm and field. A null
        /// farm fails at getCropYears and arrives as that wrapped exception.
        /// </summary>
        public bool ModelInit(Farms farm, Fields field, int startYear)
        {
            string farmName = "NULL";
            string functionName = "PTradeModelManager::ModelInit - ";

            try
            {
                this.StartYear = startYear;

                // Farm and field are bound before the null check, so Model holds the arguments
                // even when this method throws.
                Model.Farm = farm;
                Model.Field = field;
                Model.PlanYear = PlanYear;

                this.Model.PIModelTool.Farm = farm;
                this.Model.PIModelTool.Field = field;
                this.Model.PIModelTool.PlanYear = PlanYear;                


                // prevBray
                this.PrevInitialBrayP = Double.NegativeInfinity;


                if (field == null)
                {
                    string msg = "No field";
                    throw new PTradeModelInputException(msg);
                }

                if (farm != null)
                {
                    farmName = farm.Name;
                }

                FieldPlans fieldPlans = Data.getFieldPlans(field.farmID, field.ID);
                // An empty ID means no stored plan, so a new plan with a fresh ID is used; here
                // the plan only supplies the years in the error message.
                if (fieldPlans.ID == Guid.Empty)
                {
                    fieldPlans = new FieldPlans();
                    fieldPlans.ID = Guid.NewGuid();
                }

                CropYears = Data.getCropYears(farm.ID, field.ID);
                if (CropYears.Count < 0)
                {
                    string msg = "No cropYears in farm: " + farmName + " field: " + field.Name
                                 + " for years " + fieldPlans.StartYear.ToString() + " - " + (fieldPlans.StartYear - 1 + fieldPlans.RotationLength).ToString();

                    throw new PTradeModelInputException(msg);
                }

            }
            catch (Exception e)
            {
                // Only the caught exception's message is kept in the text; the exception itself is
                // not attached as InnerException.
                string msg = "Error in " + functionName + " for farm: " + farmName + "; field: " + (field != null ? field.Name : "NULL") + "\r\n"
                             + e.Message;
                throw new PTradeModelInputException(msg);
            }

            piMgr.ForceUpdate = ModelUpdateType.Results;

            // Reached only when the checks above passed; the bool is piMgr's, with ForceUpdate
            // already set to Results for that call.
            return piMgr.ModelInit(farm, field);

        }  // end function



        public override SnapPlusModelInput<PTradeInputParams> getModelInput()
        {
            return getModelInput(Model.CropYear);

        }  // end function



        private SnapPlusModelInput<PTradeInputParams> getModelInput(int cropYear)
        {
            // getInputParams reads Model.CropYear, so it must be set first.
            Model.CropYear = cropYear;
            PTradeInputParams ip = getInputParams();

            return Model.getInput(ip);

        }  // end function



        /// <summary>
        /// Assembles P-trade inputs for Model.CropYear from stored farm, field, plan, tillage,
        /// fertilizer and R2 data, plus a Bray P1 run; Model.Farm and Model.Field must be set, as
        /// ModelInit does.
        /// </summary>
        private PTradeInputParams getInputParams()
        {
            PTradeInputParams ip = new PTradeInputParams();


            Farms farm = Model.Farm;
            Fields field = Model.Field;
            int startYear = PTradeStartYear;
            // The window spans as many years as the field has crop years: start 2020 with 4 crop
            // years gives endYear 2023.
            int rotationLength = Data.getCropYears(farm.ID, field.ID).ToList().Count;
            int endYear = startYear + rotationLength - 1;

            int cropYear = Model.CropYear;


            ip.FarmID = farm.ID;
            ip.FarmName = farm.Name;
            ip.PlanYear = cropYear;
            ip.CropYearID = Data.getCropYear(farm.ID, field.ID, cropYear).ID;

            ip.County = field.County;
            ip.State = field.StateAbbr;

            ip.FieldID = field.ID;
            ip.FieldName = field.Name;
            ip.Slope = field.Slope;
            ip.BelowFieldSlope = field.SlopeToWater;
            ip.BelowFieldSlopeLength = field.SlopeLengthToWater;
            ip.TPDF = GetLookup.Data.getTpdf(ip.BelowFieldSlope, ip.BelowFieldSlopeLength);

            // The shared lookup's A2809 version year is switched to 2009 for the fertility group
            // lookups and restored afterwards, so SoilGroup and later callers see the saved
            // version.
            Int32 savedA2809Year = SnapPlus.GetLookup.Data.A2809_VersionYear;
            SnapPlus.GetLookup.Data.A2809_VersionYear = 2009;
            ip.SoilFertilityGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County, field.SoilSeriesAg, field.SoilSymbolAg, 2009);
            // An empty result is retried with " VARIANT" removed from the soil series name.
            if (String.IsNullOrWhiteSpace(ip.SoilFertilityGroup))
            {
                string soilName = field.SoilSeriesAg.Replace(" VARIANT", "");
                ip.SoilFertilityGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County, soilName, field.SoilSymbolAg, 2009);
            }
            SnapPlus.GetLookup.Data.A2809_VersionYear = savedA2809Year;
            // Uses the restored version year, so SoilGroup can differ from SoilFertilityGroup.
            ip.SoilGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County, field.SoilSeriesAg, field.SoilSymbolAg, GetLookup.Data.A2809_VersionYear);

           
            FieldPlans fieldPlans = Data.getFieldPlans(field.farmID, field.ID);


            // from bray2
            ip.InRotation = true;
            ip.PrevInitialBrayP = this.PrevInitialBrayP;
            ip.SolubleCarryoverPFall = FallSolubleCarryoverP;
            ip.SolubleCarryoverPWinter = WinterSolubleCarryoverP;

            ip.Contour = fieldPlans.Contour;
            ip.FilterStrip = fieldPlans.FilterStrip;

            // Stored tillage names for this and last year; the next two lines turn this and next
            // year's tillage into lookup codes.
            ip.CurrentTillage = Data.getTillage(field.ID, cropYear);
            ip.PreviousYearTillage = Data.getTillage(field.ID, cropYear - 1);
            ip.TillageThisYear = GetLookup.Data.getCropData_TillageCode(Data.getTillage(field.ID, cropYear));
            ip.TillageNextYear = GetLookup.Data.getCropData_TillageCode(Data.getTillage(field.ID, cropYear + 1));


            ip.SlopeList = new List<AbstractSnapPlus.SlopeRec>();
            AbstractSnapPlus.SlopeRec sRec = new AbstractSnapPlus.SlopeRec();

            ip.ManureList = new List<AbstractSnapPlusModel.ManureAppParamsRec>();
            AbstractSnapPlusModel.ManureAppParamsRec manureRec = new AbstractSnapPlusModel.ManureAppParamsRec();


            ip.FertilizerList = new List<AbstractSnapPlus.FertAppParamsRec>();

            // One slope segment covers the whole field, with zero roughness and depth.
            sRec.SegmentSlope = field.Slope;
            sRec.SegmentLength = field.SlopeLength;
            sRec.SegmentRoughness = 0.0;
            sRec.SegmentDepth = 0.0;
            ip.SlopeList.Add(sRec); 

            ip.ManureList = getManures(field.farmID, field.ID, cropYear);
            ip.FertilizerList = Data.getFertilizers(field.farmID, field.ID, cropYear);


            // input params for calcBrayP1
            PIBrayInputParams brayParams = new PIBrayInputParams();
            // Bray P1 inputs come from piMgr using this year's crop year record, the rotation
            // window, both soil groups, the year's manure and fertilizer lists and
            // PrevInitialBrayP.
            brayParams = piMgr.getPIBrayInput( Data.getCropYear( field.farmID, field.ID, ip.PlanYear ), startYear, endYear,
                                                  ip.SoilGroup, ip.SoilFertilityGroup, ip.ManureList, ip.FertilizerList, ip.PrevInitialBrayP );            
            // On input failure the method returns early with only a failed Bray result; Bray
            // values, sediment delivery and curve numbers are not set. An empty inputs log is
            // replaced by a generic message.
            if( brayParams.RunStatus == RunStatusType.InputFailure )
            {
                PIBrayResultParams brayResult = new PIBrayResultParams();
                brayResult.Inputs = brayParams;
                brayResult.RunLog += (brayParams.RunLog != null && brayParams.RunLog != "") ? brayParams.RunLog : "Missing Bray PTrade inputs" + "\r\n";
                brayResult.RunStatus = RunStatusType.InputFailure;
                ip.ResultsBrayP1 = brayResult;

                return ip;
            }
            


            // calc BrayP1s
            PIBrayResultParams rp = Model.PIModelTool.calcAdjBrayP1(brayParams);
            // Three cases: no inputs gives a failure with an empty inputs object and an error log
            // entry; inputs flagged as failed append their own log; otherwise each required value
            // is checked.
            if (rp.Inputs == null)
            {
                string logMsg = "BrayP1 missing inputs";
                rp.RunLog += logMsg + "\r\n";
                rp.RunStatus = RunStatusType.InputFailure;
                rp.Inputs = new PIBrayInputParams();

                Log.WriteEntry("Bad BrayP1 results for " + Model.Farm.Name + ":" + Model.Field.Name + " " + Model.CropYear, Log.Error);
            }
            else if (rp.Inputs.RunStatus == RunStatusType.InputFailure)
            {
                rp.RunLog += " BrayP1 bad inputs\r\n";
                rp.RunLog += rp.Inputs.RunLog;
                rp.RunStatus = RunStatusType.InputFailure;
                Log.WriteEntry("Bad BrayP1 input for " + Model.Farm.Name + ":" + Model.Field.Name + " " + Model.CropYear, Log.Error);
            }
            else
            {
                // Negative numbers and blank strings count as missing; each check appends its own
                // text, so several missing values are all reported in one log.
                if (rp.Inputs.BufferCapacity < 0.0)
                {
                    rp.RunLog += " BrayP1 missing buffer capacity";
                    rp.RunStatus = RunStatusType.InputFailure;
                }

                if (String.IsNullOrWhiteSpace(rp.Inputs.SoilFertilityGroup))
                {
                    rp.RunLog += " BrayP1 missing soil group";
                    rp.RunStatus = RunStatusType.InputFailure;
                }

                if (rp.Inputs.StratificationFactor < 0.0)
                {
                    rp.RunLog += " BrayP1 missing soil stratification factor in soil " + ip.SoilSymbol + "(" + ip.SoilFertilityGroup + ") tillage " + ip.CurrentTillage;
                    rp.RunStatus = RunStatusType.InputFailure;
                }

                if (rp.Inputs.SurfaceBufferConsolidationFactor < 0.0)
                {
                    rp.RunLog += " BrayP1 missing surface buffer consolidation factor";
                    rp.RunStatus = RunStatusType.InputFailure;
                }

                if (String.IsNullOrWhiteSpace(rp.Inputs.TillageName))
                {
                    rp.RunLog += " BrayP1 missing field tillage";
                    rp.RunStatus = RunStatusType.InputFailure;
                }
            }

            // The Bray result and its values are copied whatever its RunStatus, so a failed run
            // still passes on its numbers.
            ip.ResultsBrayP1 = rp;

            ip.BulkSoilTotalP = rp.BulkSoilTotalP;
            ip.AdjSurfaceBrayP1 = rp.AdjSurfaceBrayP1;
            ip.AdjFallSurfaceBrayP1 = rp.AdjFallSurfaceBrayP1;
            ip.AdjPlowBrayP1 = rp.AdjPlowBrayP1;


            // get r2PTrade inputs
            ModelResultsR2PTrade r2PTradeParams = Data.getModelResultsR2PTrade( field.farmID, field.ID, ip.PlanYear );

            // These come from stored R2 P-trade results for this field and plan year: soil symbol,
            // sediment delivery per particle class and seasonal curve numbers.
            ip.SoilSymbol = r2PTradeParams.SoilSymbol;
            ip.SedimentDeliveryClay = r2PTradeParams.SedDeliveryClay;
            ip.SedimentDeliverySilt = r2PTradeParams.SedDeliverySilt;
            ip.SedimentDeliverySand = r2PTradeParams.SedDeliverySand;
            ip.SedimentDeliverySmallAgg = r2PTradeParams.SedDeliverySmallAgg;
            ip.SedimentDeliveryLargeAgg = r2PTradeParams.SedDeliveryLargeAgg;
            ip.SedimentDeliveryTotal = r2PTradeParams.SedDeliveryTotal;

            // CN takes the frost-free curve number.
            ip.CN = r2PTradeParams.FrostFreeCN;
            ip.CNFall = r2PTradeParams.FallCN;
            ip.CNSpring = r2PTradeParams.SpringCN;
            ip.CNSummer = r2PTradeParams.SummerCN;

            return ip;
            
        }  // end function



        /// <summary>
        /// Runs piMgr.Update and returns its result, then rebuilds this manager's Results for every
        /// field in piMgr.Results, replacing each field's year map whole. Each year's PI result is
        /// converted by copyModelResult and gets PTP = TotalPI × acres: 2.5 lb/ac on a 40-acre
        /// field gives 100 lb. No -9999.0 marker is used here; a negative TotalPI is scaled like
        /// any other.
        /// </summary>
        public override bool Update()
        {
            bool updated = piMgr.Update();
            foreach( Guid fieldID in piMgr.Results.Keys )
            {
                Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>> resultsByYear = piMgr.Results[fieldID];

                Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> newResultsByYear =
                    new Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>();

                foreach( SnapPlusModelResult<PIInputParams, PIResultParams> modelResult in resultsByYear.Values )
                {
                    // Acres come from the field record found by the IDs in the PI result's params
                    // input.
                    Fields field = SnapPlus.GetData.Data.getFieldByID( modelResult.Params.Input.FarmID, modelResult.Params.Input.FieldID );


                    SnapPlusModelResult<PTradeInputParams, PTradeResultParams> newResult = new SnapPlusModelResult<PTradeInputParams, PTradeResultParams>();
                    copyModelResult(modelResult, newResult);

                    // PTP for field instead of acre

                    newResult.Params.PTP = modelResult.Params.TotalPI * field.Acres;   // lb/field instead of lb/ac (TotalPI)


                    // save
                    newResultsByYear[modelResult.Input.Year] = newResult;
                }

                // save
                Results[fieldID] = newResultsByYear;

            }  // end fieldID loop

            return updated;
            
        }  // end function


        
        /// <summary>
        /// Converts one PI result into a P-trade result: params and input params go through the
        /// reflection copy constructors, then remaining public fields of the input wrapper and of
        /// the result are copied by name. Any field that cannot be copied is skipped without
        /// notice.
        /// </summary>
        private void copyModelResult(SnapPlusModelResult<PIInputParams, PIResultParams> inResult, SnapPlusModelResult<PTradeInputParams, PTradeResultParams> outResult)
        {
            Type outResultType = outResult.GetType();

            outResult.Params = new PTradeResultParams( inResult.Params );
            outResult.Input = new SnapPlusModelInput<PTradeInputParams>();
            outResult.Input.Params = new PTradeInputParams( inResult.Input.Params );



            foreach( FieldInfo fieldInfo in inResult.Input.GetType().GetFields() )
            {
                try
                {
                    // Params is not copied across; the P-trade params built above are run through
                    // the copy constructor again, which works because PTradeInputParams derives
                    // from PIInputParams.
                    if( fieldInfo.Name == "Params" )
                    {
                        outResult.Input.Params = new PTradeInputParams( (PIInputParams)outResult.Input.Params );
                        continue;
                    }

                    // A name absent on the target makes GetField return null and SetValue throw;
                    // the catch below skips that field.
                    outResult.Input.GetType().GetField(fieldInfo.Name).SetValue(outResult.Input, fieldInfo.GetValue(inResult.Input));    
                }
                catch(Exception ex)
                {
                    string msg = ex.Message;
                    continue;
                }
                
            }


            foreach (FieldInfo fieldInfo in inResult.GetType().GetFields())
            {
                try
                {
                    // Params and Input were already built at the top of this method.
                    if (fieldInfo.Name == "Params")
                    {
                        continue;
                    }

                    if (fieldInfo.Name == "Input")
                    {
                        // input is in separate class
                        continue;
                    }


                    outResultType.GetField(fieldInfo.Name).SetValue(outResult, fieldInfo.GetValue(inResult));    
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                    continue;
                }
            }
            
        }  // end function


        
        /// <summary>
        /// Only piMgr is updated; this manager's Results and Model.Result are left as they were.
        /// </summary>
        public override bool Update(Farms farm, Fields field, int planYear)
        {
            bool updated = piMgr.Update(farm, field, planYear);

            return updated;

        }  // end function



        /// <summary>
        /// Needs Model.Input set: initPIModel copies it into PIModelTool before piMgr runs, and
        /// Model.Result is then rebuilt from PIModelTool's result.
        /// </summary>
        public override bool Update(int planYear)
        {
            initPIModel();
            bool updated = piMgr.Update( planYear );

            Model.Result = new SnapPlusModelResult<PTradeInputParams, PTradeResultParams>();

            // PTP becomes TotalPI × acres, or -9999.0 when TotalPI is negative: TotalPI -1.0 gives
            // -9999.0, TotalPI 0.5 on 20 acres gives 10.
            Model.Result.Params = new PTradeResultParams( Model.PIModelTool.Result.Params );
            // PTP for field instead of acre
            Model.Result.Params.PTP = Model.Result.Params.TotalPI >= 0.0 ? Model.Result.Params.TotalPI * Model.Field.Acres : -9999.0;     // lb/field instead of lb/ac (TotalPI)

            return updated;


        }  // end function


        /// <summary>
        /// Copies Model.Input's IDs, names and year one by one into a new PI input wrapper, with
        /// Params converted by the PIInputParams constructor.
        /// </summary>
        private void initPIModel()
        {
            Model.PTradeStartYear = this.PTradeStartYear;

            Model.PIModelTool.Input = new SnapPlusModelInput<PIInputParams>();

            Model.PIModelTool.Input.CropYearID = Model.Input.CropYearID;
            Model.PIModelTool.Input.FarmID = Model.Input.FarmID;
            Model.PIModelTool.Input.FarmName = Model.Input.FarmName;
            Model.PIModelTool.Input.FieldID = Model.Input.FieldID;
            Model.PIModelTool.Input.FieldName = Model.Input.FieldName;
            Model.PIModelTool.Input.Year = Model.Input.Year;

            Model.PIModelTool.Input.Params = new PIInputParams( Model.Input.Params );



        }  // end function



        /// <summary>
        /// Rebuilds Results from scratch for the farm's fields. A PTradeModelInputException marks
        /// that field failed under key 0 with the message and current Model.Input, is logged, and
        /// the loop goes on; any other exception ends the call.
        /// </summary>
        public override bool UpdateAll(Farms farm)
        {
            bool success = true;
            Model.Farm = farm;

            this.Model.PIModelTool.Farm = farm;

            Results.Clear();
            foreach (Fields field in Data.getFields(Model.Farm.ID, true).ToList())
            {
                try
                {
                    ModelInit( Model.Farm, field, this.PTradeStartYear );
                    // &= always runs Update, so one false result does not stop later fields.
                    success &= Update();
                }
                catch( PTradeModelInputException e )
                {
                    Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> res =
                        new Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>();
                    // Key 0 is not a crop year; it holds the failure entry for the field.
                    res[0] = new SnapPlusModelResult<PTradeInputParams, PTradeResultParams>();
                    res[0].RunStatus = RunStatusType.Failure;
                    res[0].RunLog = e.Message;

                    res[0].Input = Model.Input;
                    Results[field.ID] = res;
                    Log.WriteEntry("Problem in PI Model Init: " + e.Message, Log.Error);
                    // keep going, no break
                    success = false;
                }
            }

            return success;

        }  // end function



        /// <summary>
        /// Same as UpdateAll(Farms) but over the given list instead of the fields read from Data.
        /// </summary>
        public override bool UpdateAll(Farms farm, List<Fields> fields)
        {
            bool success = true;
            Model.Farm = farm;

            this.Model.PIModelTool.Farm = farm;

            Results.Clear();
            foreach (Fields field in fields)
            {
                try
                {
                    ModelInit( Model.Farm, field, this.PTradeStartYear );
                    success &= Update();
                }
                catch( PTradeModelInputException e )
                {
                    Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> res =
                        new Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>();
                    res[0] = new SnapPlusModelResult<PTradeInputParams, PTradeResultParams>();
                    res[0].RunStatus = RunStatusType.Failure;
                    res[0].RunLog = e.Message;

                    res[0].Input = Model.Input;
                    Results[field.ID] = res;
                    Log.WriteEntry("Problem in PI Model Init: " + e.Message, Log.Error);
                    success = false;
                }
            }

            return success;

        }  // end function



        /// <summary>
        /// Reads fields with the one-argument getFields, not the getFields(farm.ID, true) used by
        /// UpdateAll.
        /// </summary>
        public override void Invalidate(Farms farm)
        {
            foreach (Fields field in Data.getFields(farm.ID).ToList())
            {
                Invalidate(field);
            }

        }  // end function



        /// <summary>
        /// Invalidation reaches piMgr only; this manager's Results keep their entries.
        /// </summary>
        public override void Invalidate(Fields field)
        {
            piMgr.Invalidate( field );
            
        }  // end function



        public override void Invalidate(Fields field, int planYear)
        {
            piMgr.Invalidate( field, planYear );

        }  // end function

    }  // end class

}  // end namespace
