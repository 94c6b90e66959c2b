/*
 * Drives a model across the crop years of a field and collects the results for each year. A
 * manager creates its Tmodel when it is constructed and loads the lookup database. ModelInit then
 * binds the model to a farm and field and loads the crop years of the field plan. Update walks
 * those years and runs the model for each through Update(int), which builds the input with the
 * subclass's getModelInput. It records run time, processor time and memory on each result, then
 * files the results in Results by field ID and year. The file also defines the shared enums for
 * run types, run status, nutrient applications and model types.
 */
using System;
using System.Collections.Generic;

using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using Syslog = SnapPlus.Logging.Syslog;
using System.Diagnostics;

namespace SnapPlus
{
    /// <summary>
    /// Only Normal has an explicit value, so the rest count up from it: ErosionOnly is 1 and PI is
    /// 6.
    /// </summary>
    public enum ErosionModelRunType
    {
        Normal = 0,
        ErosionOnly,
        Sequence,
        Trade,
        DailyValues,
        RotationModel,
        PI,
    }
}

namespace SnapPlus.Models
{
    /// <summary>
    /// Failure states are negative, InProgress is 0, and Success and the other outcomes are
    /// positive, so the sign alone separates failures.
    /// </summary>
    public enum RunStatusType
    {
        InputFailure = -2,
        Failure = -1,
        InProgress = 0,
        Success = 1,
        ValidModel = 2,
        InvalidCrop = 3,
        OutOfRotation = 4,
        Warning = 5,
    };


    /// <summary>
    /// Each value is a distinct bit (Both is ManureApp | FertApp), so they can be combined as flags.
    /// </summary>
    public enum NutrientAppType
    {
        None = 0,
        ManureApp = 1,
        FertApp = 2,
        ManureP2O5App = 4,
        FertP2O5App = 8,
        FertK2OApp = 16,
        /// <summary>
        /// Both equals 3, so a value holding Both tests true for ManureApp and for FertApp with
        /// HasFlag or a bitwise and.
        /// </summary>
        Both = ManureApp | FertApp,
        CAFORestricted = 32,
        PastureDryLot = 64,
        Latesummerorfallmanureon4orristrictedsoilswned590 = 128,
        Latesummerorfallsynfertilizeron4orristrictedsoilswned590 = 256,
        /// <summary>
        /// N is 512, the highest bit; a value combining every flag totals 1023.
        /// </summary>
        N = 512,
    }

    /// <summary>
    /// None is 13 rather than 0, so an unset field of this type reads All, not None.
    /// </summary>
    public enum SnapPlusModelType
    {
        All = 0,
        AllButCompliance = 1,
        Erosion = 2,
        ErosionSeq = 3,
        NonErosion = 4,
        PI = 5,
        NutBal = 6,
        Compliance = 7,
        LimeRec = 8,
        Precision = 9,
        PTradeModel = 10,
        PTrade = 11,
        PrecisionRecsAll = 12,
        None = 13,
        TestFields = 14,
    }
   
    /// <summary>
    /// Tresult needs a parameterless constructor because the model's Update creates it with new().
    /// </summary>
    public abstract class SnapPlusModelManager<Tmodel, Tinput, Tresult> : AbstractSnapPlusModel
        where Tmodel : SnapPlusModel<Tinput,Tresult>
        where Tresult : new()
    {
        /// <summary>
        /// Set once the lookup database loads without an exception; Init uses it to skip reloading.
        /// </summary>
        protected bool isInitialized = false;
        public SnapPlusModelManager()
        {
            // This runs after the field initializers, so Model already exists here. If loading the
            // lookup throws, isInitialized stays false, Model.Init is not called, and the
            // exception is logged rather than rethrown.
            try
            {
                GetLookup.Data.InitializeLookup(Paths.SnapPlusLookupDBFile);
                isInitialized = true;
                Model.Init();
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Problem starting SnapPlusModelManager: " + ex.Message + ex.StackTrace, Syslog.Log.Error);
            }
        }

        public SnapPlusModelManager(String lookupDBPath)
        {
            // Loads the given lookup file, then calls Model.Init(lookupDBPath), which in the base
            // model loads the file again; its true or false result is not checked.
            try
            {
                GetLookup.Data.InitializeLookup(lookupDBPath);
                isInitialized = true;
                Model.Init(lookupDBPath);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Problem starting SnapPlusModelManager: " + ex.Message + ex.StackTrace, Syslog.Log.Error);
            }
        }

        public virtual bool Init(String lookupDBPath)
        {
            // Once initialized, later calls return true without loading anything, so a different
            // path passed afterwards is ignored.
            if(isInitialized)
            { return isInitialized; }
            try
            {
                GetLookup.Data.InitializeLookup(lookupDBPath);
                isInitialized = true;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Error in Init: " + ex.Message, Syslog.Log.Error);
            }

            return isInitialized;
        }

        /// <summary>
        /// Binds Model to the farm, field and year range and loads CropYears from the field plan.
        /// It returns false, with a logged reason, when the field is null, when the plan or its
        /// crop years are missing, or when any step throws.
        /// </summary>
        public virtual bool ModelInit(Farms farm, Fields field)
        {
            bool result = false;

            String resultMessage = "";
            String errorSource = "SnapPlusModelManager::ModelInit";

            //-------------------------------------
            // cannot ini if no field specified
            //-------------------------------------
            if (field == null)
            {
                resultMessage = "Field is null";
                // The numeric suffix on errorSource, (0) to (3), tells which exit produced the log
                // entry.
                Syslog.Log.WriteEntry(resultMessage, errorSource + "(0)", Syslog.Log.Warning);
                return result;
            }

            //-------------------------------------
            // get the farm name if known
            //-------------------------------------
            String farmName = "NULL";
            if (farm != null)
            {
                farmName = farm.Name;
            }
            try
            {
                Model.Farm = farm;
                Model.Field = field;
                Model.StartYear = StartYear;
                Model.EndYear = EndYear;
                Model.PlanYear = PlanYear;

                FieldPlans fieldPlans = GetData.Data.getFieldPlans(field.farmID, field.ID);
                // A plan whose ID is Guid.Empty is treated as absent.
                if (fieldPlans.ID.Equals(Guid.Empty))
                {
                    resultMessage = "No fieldPlans for farm: " + farmName + "; field: " + field.Name;
                    Syslog.Log.WriteEntry(resultMessage, errorSource + "(1)", Syslog.Log.Error);
                    return result;
                }

                //--------------------------------------
                // This is wrong.
                // Cropyears refers to a programmed range (like in SnapPlus.UI) not the number of records in the Cropyears Table
                // We should not need these to run ... or we should make these calls just gets.
                //--------------------------------------
                CropYears = GetData.Data.getCropYears(farm.ID, field.ID, fieldPlans.StartYear, fieldPlans.StartYear - 1 + fieldPlans.RotationLength);

                // The range is StartYear through StartYear - 1 + RotationLength, so a plan
                // starting in 2020 with a 4-year rotation asks for 2020 to 2023. An empty list
                // ends setup with false.
                if (CropYears.Count == 0)
                {
                    resultMessage = "No cropYears for farm: " + farmName + "; field: " + field.Name +
                                        " for years " +
                                        fieldPlans.StartYear.ToString() +
                                        " - " + (fieldPlans.StartYear - 1 + fieldPlans.RotationLength).ToString();
                    Syslog.Log.WriteEntry(resultMessage, errorSource + "(2)", Syslog.Log.Error);
                    return result;
                }

                // Success means CropYears holds at least one year for Update to walk.
                result = true;
            }
            catch (Exception ex)
            {
                // farm may be null here and is logged as NULL, but field cannot be null because of
                // the earlier check.
                resultMessage = "Error for farm: " + farmName + "; field: " + field.Name + "\r\n" + ex.Message;
                Syslog.Log.WriteEntry(resultMessage, errorSource + "(3)", Syslog.Log.Error);
            }

            return result;
        }

        /// <summary>
        /// Runs the model once for each loaded crop year. It returns false if any year failed but
        /// still goes through the rest. Nothing runs until CropYears has been filled, as ModelInit
        /// does.
        /// </summary>
        public virtual bool Update()
        {

            bool result = true;
            //------------------------------------
            // Update the model for all cropyears
            //------------------------------------
            Process currentProcess = Process.GetCurrentProcess();

            // Built new on each call and stored under the field ID at the end, replacing any
            // earlier results for that field.
            var modelResults = new Dictionary<int, SnapPlusModelResult<Tinput, Tresult>>();
            if (this.CropYears != null)
            {
                foreach (CropYears cy in this.CropYears)
                {
                    long startTime = Syslog.Log.Timer.ElapsedMilliseconds;
                    // Refresh discards cached process data, so the WorkingSet64 read below is
                    // current.
                    currentProcess.Refresh();
                    TimeSpan startProcTime = currentProcess.TotalProcessorTime;
                    // &= keeps result false after the first failing year without stopping the
                    // loop.
                    result &= this.Update(cy.CropYear);

                    if (Model.Result != null)
                    {
                        // Elapsed milliseconds become seconds: 2500 ms gives 2.5.
                        Model.Result.RunTime = (Syslog.Log.Timer.ElapsedMilliseconds-startTime)/1000.0;
                        Model.Result.ProcessorTime = currentProcess.TotalProcessorTime.Subtract(startProcTime).TotalSeconds;
                        // PeakMemory takes the process working set as read after this year's run.
                        Model.Result.PeakMemory = currentProcess.WorkingSet64;

                        modelResults[cy.CropYear] = Model.Result;
                    }
                }
                // Uses Model.Field, so the field must have been set earlier, as ModelInit does.
                Results[Model.Field.ID] = modelResults;
            }

            return result;
        }

        /// <summary>
        /// Runs one year without ModelInit, so CropYears and Results are left unchanged.
        /// </summary>
        public virtual bool Update(Farms farm, Fields field, int planYear)
        {
            //--------------------------
            // Update the specific farm/field
            //--------------------------
            Model.Farm = farm;
            Model.Field = field;
            Model.CropYear = planYear;

            return this.Update(planYear);
        }

        /// <summary>
        /// Results are keyed first by field ID, then by crop year; only the parameterless Update
        /// fills them.
        /// </summary>
        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<Tinput, Tresult>>> Results = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<Tinput, Tresult>>>();

        public virtual bool Update(int planYear)
        {
            // Returns false without running when the farm or field is missing or has an empty ID,
            // and Model.Result is left as it was.
            if (Model.Farm == null || Model.Field == null)
            { return false; }

            if (Model.Farm.ID == Guid.Empty || Model.Field.ID == Guid.Empty)
            { return false; }

            // Set before getModelInput, so input built through the model's getInput, which reads
            // CropYear, gets this year.
            Model.CropYear = planYear;
            Model.Input = getModelInput();

            return Model.Update();
        }

        /// <summary>
        /// Copied from the system log verbosity when the manager is created, so later changes to
        /// that setting are not seen here.
        /// </summary>
        public int SnapDebug = Syslog.Log.Verbosity;

        public ModelUpdateType ForceUpdate;

        /// <summary>
        /// Defaults to the crop year DateTimeUtil reports when the manager is created.
        /// </summary>
        public int PlanYear = DateTimeUtil.getCropYear();

        public bool SoilLossOnlyMode;

        /// <summary>
        /// Created through Activator, so Tmodel needs a public parameterless constructor; this
        /// manager reuses the one instance for every field and year.
        /// </summary>
        public Tmodel Model = Activator.CreateInstance<Tmodel>();

        /// <summary>
        /// Get a list of CropYear to model
        /// depending up application 
        /// </summary>
        public List<CropYears> CropYears;
        /// <summary>
        /// ModelInit copies these onto the model; the crop years themselves come from the field
        /// plan, not from this range.
        /// </summary>
        public int StartYear;
        public int EndYear;

        
        //-------------------------------
        // To be overriden
        //-------------------------------
        public abstract bool UpdateAll(Farms farm);
        /// <summary>
        /// Subclasses supply the batch runs, the input construction used by Update(int), and the
        /// Invalidate overloads.
        /// </summary>
        public abstract bool UpdateAll(Farms farm, List<Fields> fields);
        public abstract SnapPlusModelInput<Tinput> getModelInput();
        public abstract void Invalidate(Farms farm);
        public abstract void Invalidate(Fields field);
        public abstract void Invalidate(Fields field, int planYear);
    }


    /// <summary>
    /// Return the results of a model
    /// </summary>
    public class SnapPlusModelResult<Tinput, Tresult> : AbstractSnapPlusModel
    {
        /// <summary>
        /// Capture the input that generated the result
        /// </summary>
        public SnapPlusModelInput<Tinput> Input { get;  set; }

        /// <summary>
        /// These are the results
        /// </summary>
        public Tresult Params;
        /// <summary>
        /// Starts at InProgress, the zero value, until a model sets it.
        /// </summary>
        public RunStatusType RunStatus;
        /// <summary>
        /// Time in seconds to run the model
        /// </summary>
        public double RunTime;

        /// <summary>
        /// Processer time used to run the model - (U+K)
        /// </summary>
        public double ProcessorTime;

        /// <summary>
        /// Peak Memory used to run the model
        /// </summary>
        public long PeakMemory;

        /// <summary>
        /// Write log messages here
        /// </summary>
        public String RunLog;

        public RunLogEntry LogEntry;


        public SnapPlusModelResult()
        {
        }

        /// <summary>
        /// Gives the result an Input with only the farm and field IDs; the parameterless
        /// constructor leaves Input null, and both DumpToText and Clone dereference Input.
        /// </summary>
        public SnapPlusModelResult(Guid farmID, Guid fieldID)
        {
            Input = new SnapPlusModelInput<Tinput>();
            Input.FarmID = farmID;
            Input.FieldID = fieldID;
        }

        /// <summary>
        /// Builds a report. It starts with a "Farm::Field Year" heading underlined with one '=' per
        /// character, so "F::A 2021" gets 9. Next come the Params text, a RESULTS block of non-null
        /// public fields, and Params' own DumpToText. The Params text then repeats before an INPUTS
        /// block taken from Input.DumpToText.
        /// </summary>
        public virtual String DumpToText()
        {
            String resultText = "";
            String crlf = "\r\n";
            Type t = this.GetType();
            //-----------------------------------
            // ask the params to dump itself
            //-----------------------------------
            String paramString = this.Params.ToString();

            //------------------------------
            // prepare the table heading
            //------------------------------
            String headingText = this.Input.FarmName + "::" + this.Input.FieldName + " " + this.Input.Year.ToString();
            String underline = "";
            for (int i = 0; i < headingText.Length; i++)
            { underline += "="; }
            resultText += "*** " + headingText + " ***" + crlf;
            resultText += "    " + underline + "    " + crlf;
            resultText += crlf;

            //-----------------------------------
            // show the public vars
            //-----------------------------------
            resultText += paramString + crlf;
            resultText += "    R E S U L T S" + crlf;
            resultText += "    =============" + crlf;

            // GetFields returns public fields only; Params is skipped here because it is dumped
            // separately below.
            System.Reflection.FieldInfo[] fields = t.GetFields();
            foreach (System.Reflection.FieldInfo field in fields)
            {
                //-----------------------------
                // skip the input and results
                //-----------------------------
                if ((field.Name == "Input") ||
                    (field.Name == "Params"))
                    continue;

                object val = field.GetValue(this);
                if (val != null)
                {
                    resultText += field.Name + ": " + val.ToString() + crlf;
                }
            }

            //-----------------------------------
            // get the results
            //-----------------------------------
            System.Reflection.MethodInfo miDumpToTextParams = this.Params.GetType().GetMethod("DumpToText");
            // Tresult must have a public DumpToText, or GetMethod yields null and Invoke throws;
            // Params must also be non-null, as the earlier ToString already requires.
            resultText += miDumpToTextParams.Invoke(Params, null) + crlf;

            resultText += crlf;
            resultText += paramString + crlf;
            resultText += "    I N P U T S" + crlf;
            resultText += "    ===========" + crlf;
            resultText += crlf;

            //-----------------------------------
            // get the inputs
            //-----------------------------------
            System.Reflection.MethodInfo miDumpToTextInput = this.Input.GetType().GetMethod("DumpToText");
            // GetType gives the runtime type, so a subclass's DumpToText override is the one
            // invoked.
            resultText += miDumpToTextInput.Invoke(Input, null) + crlf;

            return resultText;
        }

        public virtual object Clone()
        {
            //-------------------------------------------
            // ** WARNING **: generics cannot be abstract
            // Must be overriden
            //-------------------------------------------
            SnapPlusModelResult<Tinput, Tresult> result = (SnapPlusModelResult<Tinput, Tresult>)MemberwiseClone();
            // MemberwiseClone copies only the Input reference, so Input is cloned separately to
            // give the copy its own input; the Params of both the result and the input stay
            // shared. Input must not be null here.
            result.Input = (SnapPlusModelInput<Tinput>)this.Input.Clone();
            return result;
        }
    }
}
