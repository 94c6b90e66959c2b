/*
 * Builds, runs and reads back a field erosion simulation through an R2Interface instance.
 * calcR2Erosion checks the input, the soil erodibility and the connection, flushes the profile and
 * closes open files, then calls getErosion. getErosion sets climate, soil and slope, opens one
 * management per annual input, sets yield goals, inserts manure, fertilizer and no-op operations,
 * and pulls back ending dates so each management ends before the next begins. It then chains the
 * managements into a rotation, runs, and reads totals plus per-year and per-season values. Every
 * attribute write goes through SetAttrValue or SetAttrSize, which record successful writes in
 * Inputs.R2Attrs, so Inputs must be assigned first; RotStartDate is set only after the managements
 * are chained, and the daily-value lookups depend on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using R2_Rusle_Lib;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus.Models {
    /// <summary>
    /// Holds one R2Interface and the state of the current field run: the open management handles,
    /// the rotation start date and the inputs of the run. One instance handles one field at a time,
    /// because RunName, Inputs and m_RotStartDate are overwritten by each run.
    /// </summary>
    public class ErosionModel : SnapPlusModel<R2InputParams, R2ResultParams>, IDisposable {

        /// <summary>
        /// Null when the parameterless constructor is used; the attribute wrappers below check for
        /// null and return their defaults, but several model methods call it directly.
        /// </summary>
        public R2Interface R2;

        /// <summary>
        /// Left at 0 and used as the index for single-valued attributes and for the first operation
        /// of a management.
        /// </summary>
        short R2_BASE_INDEX;
        /// <summary>
        /// Indices 1 to 4 select size classes in SLOPE_NET_SIZE_CLASS_MASS_P_AREA; clay uses
        /// R2_CLAY_INDEX, which is 0.
        /// </summary>
        short R2_SILT_INDEX = 1;
        short R2_SAND_INDEX = 2;
        short R2_SMALLAGG_INDEX = 3;
        short R2_LARGEAGG_INDEX = 4;
        /// <summary>
        /// Left at 0, so clay reads the first entry of the size-class array, the same index as
        /// R2_BASE_INDEX.
        /// </summary>
        short R2_CLAY_INDEX;
        /// <summary>
        /// Guards Dispose so that the R2 object is released at most once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Start of the simulation for zone 1 (any zone other than "4") as month/day/year with year
        /// 1; these strings rely on a culture that parses month first, and Convert.ToDateTime reads
        /// a one-digit year as 2001.
        /// </summary>
        string ZONE1_SIM_START = "10/15/1";
        /// <summary>
        /// Start of the simulation for zone "4", in the same month/day/year form.
        /// </summary>
        string ZONE4_SIM_START = "11/1/1";

        /// <summary>
        /// Filled by addManureToManagement with the merged applications, keyed by the application
        /// date string; several applications landing on the same date share one list.
        /// </summary>
        private Dictionary<string, List<AbstractSnapPlusModel.ManureAppParamsRec>> LookupManureApps = new Dictionary<string, List<AbstractSnapPlusModel.ManureAppParamsRec>>();
        /// <summary>
        /// Empty until setRotStartDate runs; while it is empty, getDayOfRotation logs a parse error
        /// and returns day 0.
        /// </summary>
        private String m_RotStartDate="";

        public String RunName;
        /// <summary>
        /// Set by calcR2Erosion; the setters write into Inputs.R2Attrs and RotLastDate reads
        /// Inputs.AnnualInputs, so both fail if it is still null.
        /// </summary>
        public R2InputParams Inputs;
        /// <summary>
        /// Name of the per-operation attribute that receives the yield goal in setR2YieldGoal and
        /// is shown as the yield in GetR2Operations.
        /// </summary>
        private string MAN_OP_VEG_NUM_HARV_UNITS = "MAN_OP_VEG_NUM_HARV_UNITS";

        /// <summary>
        /// Maps each opened management string to its handle so that OpenR2File can close a previous
        /// handle for the same string and CloseR2Files can close them all.
        /// </summary>
        public Dictionary<string, UIntPtr> R2Files = new Dictionary<string, UIntPtr>();
        

        /// <summary>
        /// Creates the model without an R2 object, so the wrapper methods return their empty or
        /// zero defaults.
        /// </summary>
        public ErosionModel() {
        }

        public ErosionModel(string R2DirRoot, string R2DbFile) {
            // Opens the R2 interface on a directory root and database file.
            R2 = new R2Interface(R2DirRoot, R2DbFile);
            _disposed = false;
        }

        public ErosionModel(string r2DLLPath, string r2DirRoot, string r2DbFile) {
            // Same as the two-argument constructor, with an explicit library path for R2Interface.
            R2 = new R2Interface(r2DLLPath, r2DirRoot, r2DbFile);
            _disposed = false;
        }

        ~ErosionModel() {
            // Runs the disposing path with false, which only marks the object disposed and leaves
            // R2 alone, because other managed objects may already have been finalized.
            Dispose(false);
        }

        /// <summary>Free and close anything we might need to.</summary>
        public void Dispose() {
            // Releases R2 and then suppresses the finalizer, since nothing is left for it to do.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing) { // Dispose code.
            if (!this._disposed) { // We only act if the Dispose method has not been called before. 
                // R2 is released only on an explicit Dispose call, never from the finalizer.
                if (disposing) {
                    // If disposing equals true, dispose all managed and not managed resources.
                    if (R2 != null) {
                        R2.Dispose();
                    }
                }
                // Set even when R2 was null, so a second call does nothing.
                _disposed = true;
            }

        }

        /// <summary>Only used in formatting terminal data output.</summary>
        private string runLogName {
            // Prefix such as "<Farm-Field> " put in front of the log lines of a run; RunName is
            // set in getErosion.
            get { return "<" + RunName + "> "; }
        }
        /// <summary>The start and end dates for R2.</summary>

        public String RotStartDate {
            get {
                // Holds the value computed by setRotStartDate for the current run.
                return m_RotStartDate;
            }
        }
        /// <summary>Read-Only last date in R2 model run.</summary>
        public String RotLastDate {
            get {
                // Derived from the rotation start and the number of annual inputs; see
                // getRotLastDate for a worked value.
                return getRotLastDate(Inputs.AnnualInputs.Count);
            }
        }

        #region EROSION LIBRARY Functions

        /// <summary>Initialize untilities and finders and sets up persistent pointer references.</summary>
        /// <param name="lookupDBPath">MDB path.</param>
        public override bool Init(string lookupDBPath) {
            // Defers entirely to the base model initialization with the lookup database path.
            return base.Init(lookupDBPath);
        }

        public UIntPtr OpenR2File(string mgtStr) {
            // Returned unchanged (zero) when R2 is null, so callers test the handle against
            // UIntPtr.Zero.
            UIntPtr mgtPtr=new UIntPtr();
            if (R2 != null) {
                // Opening the same string twice closes the old handle first, so each key holds one
                // live handle; getErosion appends "#<year>" to identical management strings to
                // keep one handle per year.
                if (R2Files.ContainsKey(mgtStr)) {
                    R2.CloseR2File(R2Files[mgtStr]);                    
                }
                // Open and save in persistent R2Files list
                mgtPtr = R2.OpenR2File(mgtStr);
                // Stored even if it is zero, so a failed open still occupies the key until
                // CloseR2Files clears it.
                R2Files[mgtStr] = mgtPtr;
            } else {
                Syslog.Log.WriteEntry("R2 not running, cannot open " + mgtStr, Syslog.Log.Error);
            }
            return mgtPtr;
        }

        /// <summary>Close all R2 files that persist between field runs.</summary>
        public bool CloseR2Files() {
            // Every file is tried even after a failure; the result is false if any close failed,
            // and the map is emptied either way.
            bool ok=true;
            foreach (string k in R2Files.Keys) {
                if(!R2.CloseR2File(R2Files[k])){
                    ok = false;
                }
            }
            R2Files.Clear();
            return ok;
        }

        public bool FlushProfile() {
            // Called by calcR2Erosion before CloseR2Files; a false result stops the run.
            return R2.FlushProfile();
        }

        private int getR2ScienceVersion() {
            return R2.getR2ScienceVersion();
        }

        private string getR2Version() {
            return "";
        }

        private string getR2Name() {
            return "";
        }

        private string getR2DatabaseName() {
            return R2.getR2DatabaseName();
        }

        private string getR2DatabaseDate() {
            return R2.getR2DatabaseDate();
        }

        public string GetAttrValue(UIntPtr mgtPtr, string item, short index) {
            // Exceptions from the interface are caught and logged, and an empty string is returned
            // in that case and when R2 is null.
            string val = "";
            try {
                if (R2 != null) {
                    val = R2.GetAttrValue(mgtPtr, item, index);
                }
            } catch (Exception e) {
                Syslog.Log.WriteEntry("Problem in R2 GetAttrValue:" + e.Message + e.StackTrace, Syslog.Log.Error);
            }
            return val;
        }

        public string GetAttrValue(string item, short index) {
            // Reads from the current model rather than a management handle; without R2 it returns
            // "0.0", which getNumericResult turns into 0, and exceptions are not caught here.
            string val = "0.0";
            if (R2 != null) {
                val = R2.GetAttrValue(item, index);
            }
            return val;
        }

        public int GetAttrSize(string item) {
            // Zero when R2 is null, so loops bounded by a size simply do not run.
            int val = 0;
            if (R2 != null) {
                val = R2.GetAttrSize(item);
            }
            return val;
        }

        public int GetAttrSize(UIntPtr mgtPtr, string item) {
            int val = 0;
            if (R2 != null) {
                val = R2.GetAttrSize(mgtPtr, item);
            }
            return val;
        }

        public short SetAttrSize(string item, short setValue) {
            // Zero is returned when R2 is null; a negative value from the interface is treated as
            // an error.
            short err = 0;
            if (R2 != null) {
                err = R2.SetAttrSize(item, setValue);
                if (err < 0) {
                    Syslog.Log.WriteEntry("Problem setting size" + item + "=" + setValue, Syslog.Log.Error);
                } else {
                    Syslog.Log.WriteEntry(true, runLogName + item + " size  = " + setValue, 5);
                    // A successful size change is recorded under "<item>-size", for example
                    // "MAN_LAYER-size" = "2".
                    Inputs.R2Attrs[item+"-size"] = setValue.ToString();
                }
            }
            return err;
        }

        private short SetAttrValue(UIntPtr mgtPtr, string item, string setValue, short index) {
            // Zero is returned when R2 is null, which callers treat as success; a negative value
            // is logged as an error and is not recorded.
            short err = 0;
            if (R2 != null) {
                err = R2.SetAttrValue(mgtPtr, item, setValue, index);
                if (err < 0) {
                    Syslog.Log.WriteEntry("Problem setting (379) " + item + "=" + setValue + (Syslog.Log.Verbosity >= 4 ? " [" + mgtPtr.ToString() + "]" : ""), Syslog.Log.Error);
                } else {
                    Syslog.Log.WriteEntry(true, runLogName + item + (index>0?"[" + index.ToString() + "]":"") + " = " + setValue, 5);
                    // The record key includes handle and index only for index above 0, e.g.
                    // OP_DATE on handle 1234 at index 3 becomes "OP_DATE[1234-3]"; index 0 uses
                    // the bare name, so index-0 writes on different handles share one key.
                    Inputs.R2Attrs[item + (index>0 ? "[" + mgtPtr.ToString() + "-" + index.ToString() + "]" : "")] = setValue;
                }
            }
            return err;
        }

        private short SetAttrValue(string item, string setValue, short index) {
            // Writes to the current model rather than a management handle, with the same zero and
            // negative return rules as the handle version.
            short err = 0;
            if (R2 != null) {
                err = R2.SetAttrValue(item, setValue, index);
                if (err < 0) {
                    Syslog.Log.WriteEntry("Problem setting (405) " + item + "=" + setValue, Syslog.Log.Error);
                } else {
                    Syslog.Log.WriteEntry(true, runLogName + item + (index > 0 ? "[" + index.ToString() + "]" : "") + " = " + setValue, 5);
                    // Key is "<item>[<index>]" for index above 0, e.g. "SEG_HYPOT[2]", and the
                    // bare name for index 0.
                    Inputs.R2Attrs[item + (index > 0 ? "[" + index.ToString() + "]" : "")] = setValue;
                }
            }
            return err;
        }

        public string GetLastError(UIntPtr mgtPtr) {
            // Exceptions and a null R2 both give an empty string.
            string val = "";
            try {
                if (R2 != null) {
                    val = R2.GetLastError(mgtPtr);
                }
            } catch (Exception e) {
                Syslog.Log.WriteEntry("Problem in R2 GetAttrValue:" + e.Message + e.StackTrace, Syslog.Log.Error);
            }
            return val;
        }

        #endregion EROSION LIBRARY Functions

        #region MODEL Functions

        // Verify that management ends before the next management starts; update OP_DATE for last management
        public bool checkEndingDates(UIntPtr mgtPtr, short index, DateTime theDate, int verbosity) {
            string rDate;
            DateTime d1=theDate;
            // Fallback date used when an operation date cannot be parsed.
            DateTime d2 = new DateTime(1980,1,1);                

            // Verify (and update if needed) OP_DATE of management passed to the routine 
            if (index >= 0) {
                string dDateStr;
                // A zero handle means the operations are read from the model's base management
                // rather than from a management file.
                if (mgtPtr == UIntPtr.Zero) {
                    dDateStr = GetAttrValue("#RD:MAN_BASE_PTR:OP_DATE", index);
                } else {
                    dDateStr = GetAttrValue(mgtPtr, "OP_DATE", index);
                }
                try {
                    d2 = Convert.ToDateTime(dDateStr);
                } catch (Exception e) {
                    Syslog.Log.WriteEntry("<" + RunName + ">Problem with date " + dDateStr + ", using 1/1/1980. " + e.Message + e.StackTrace, Syslog.Log.Error);
                    // With the fallback the target is also placed in 1980, so the comparison still
                    // runs.
                    d2 = new DateTime(1980, 1, 1);
                }
                // Only month and day come from theDate; the year comes from the operation, so the
                // check works across the year-1, year-2 numbering of the managements.
                d1 = new DateTime(d2.Year, d1.Month, d1.Day);

                Syslog.Log.WriteEntry(true, "<" + RunName + "> checkEndingDates [" + index.ToString() + "] targetDate: " + d1.ToString("M/d/yy") + " lastDate: " + d2.ToString("M/d/yy"), verbosity);
                // Equal dates count as a clash, so after the adjustment the operation ends
                // strictly before the next start.
                if (d1 <= d2) {
                    Syslog.Log.WriteEntry(true, "<" + RunName + ">  recursion checkEndingDates...", verbosity);
                    var date1 = new DateTime();
                    try {
                        // The subtraction can only fail at DateTime.MinValue; the method then
                        // reports failure without changing anything.
                        date1 = theDate.AddDays(-1);
                    } catch (Exception e) {
                        Syslog.Log.WriteEntry("Problem -1 date " + theDate.ToString() + " " + e.Message, Syslog.Log.Error);
                        return false;
                    }
                    // Earlier operations are adjusted first so that, after this one moves, the
                    // dates still increase along the list.
                    if (!(checkEndingDates(mgtPtr, (short)(index - 1), date1, verbosity))) {
                        return false;
                    }

                    d1 = d1.AddDays(-1);
                    // Years from 2000 on are written without the century, e.g. 2002 gives "2",
                    // matching the short form the management dates use.
                    string y1 = d1.Year >= 2000 ? (d1.Year - 2000).ToString() : d1.Year.ToString();
                    rDate = d1.Month.ToString() + "/" + d1.Day.ToString() + "/" + y1;

                    y1 = d2.Year >= 2000 ? (d2.Year - 2000).ToString() : d1.Year.ToString();
                    String opStr = mgtPtr==UIntPtr.Zero ? GetAttrValue("#RD:MAN_BASE_PTR:OP_PTR", index) : GetAttrValue(mgtPtr, "OP_PTR", index);
                    Syslog.Log.WriteEntry(true, "*** <" + RunName + "> Resetting " + opStr + " from " + d2.Month.ToString() + "/" + d2.Day.ToString() + "/" + y1 + " to " + rDate, verbosity-1);
                    short err = 0;
                    if (mgtPtr == UIntPtr.Zero) {
                        err = SetAttrValue("#RD:MAN_BASE_PTR:OP_DATE", rDate, index);
                    } else {
                        err = SetAttrValue(mgtPtr, "OP_DATE", rDate, index);
                    }
                    // Success means the new date was accepted; a zero returned for a null R2 also
                    // counts as success.
                    return err >= 0;
                }
            }
            return true;
        }

        // If the first management operation is later than the start date, addition a no-operation to the management schedule.
        public string addInitialNoOpIfNeeded(UIntPtr mgtPtr, string zoneStr) {

            string opDateStr = this.GetAttrValue(mgtPtr, "OP_DATE", R2_BASE_INDEX);
            string noOpDateStr;
            string firstOpDateStr = opDateStr;
            if (zoneStr == "4") {
                noOpDateStr = ZONE4_SIM_START;
            } else {
                noOpDateStr = ZONE1_SIM_START;
            }
            // An unparsable first date makes Convert.ToDateTime throw, and the exception leaves
            // this method.
            if (Convert.ToDateTime(opDateStr) > Convert.ToDateTime(noOpDateStr)){
                // Writing "#INSERT" opens a new row at index 0; the next two writes fill its date
                // and operation, which is the pattern used throughout this class to add an
                // operation.
                this.SetAttrValue(mgtPtr, "OP_DATE", "#INSERT", R2_BASE_INDEX);
                this.SetAttrValue(mgtPtr, "OP_DATE", noOpDateStr, R2_BASE_INDEX);
                this.SetAttrValue(mgtPtr, "OP_PTR", "operations\\No operation", R2_BASE_INDEX);
                firstOpDateStr = noOpDateStr;
            }

            int verbosity = 3;
            Syslog.Log.WriteEntry("firstOpDateStr: " + opDateStr + " noOpDateStr: " + noOpDateStr, "addInitialNoOpIfNeeded", verbosity);
            return firstOpDateStr;
        }

        /// <summary>Returns numeric attribute result form R2 script.</summary>
        public double getNumericResult(string attr, short index) {
            string valStr = "";
            double val = -9999;
            try {
                valStr = this.GetAttrValue(attr, index);
                if (valStr != "NaN" && !String.IsNullOrWhiteSpace(valStr)) {
                    val = Convert.ToDouble(valStr);
                }
            } catch (Exception e) {
                Syslog.Log.WriteEntry("Could not convert R2 attribute " + attr + ", index:" + index + " to double: value=" + valStr + " Exception: "+e.Message, this.ToString(), Syslog.Log.Error);
            }
            return val;
        }

        /// <summary>
        /// Returns the curve number at the day after a reference date and the surface and canopy
        /// covers at the day before it, plus the spring residue cover at a fixed date. The
        /// reference is the latest manure spreading in the given season and rotation year, or a
        /// default seasonal date; dates are turned into simulation day indices through
        /// getDayInSimFromOpDate, which depends on RotStartDate.
        /// </summary>
        private DailyR2Values getDailyR2Values(int yearInRot, int maxYear, int season, string zoneStr) {
            // Stores CN, Surface Cover, Canopy Cover , and date of R2 values during period.
            DailyR2Values results = new DailyR2Values();
            results.CurveNumber = -1;
            results.SurfaceCover = -1;
            results.CanopyCover = -1;
            results.CoverDate = "";
            results.SpringSurfaceResidueCover = -1;

            string priorDateToTargetStr = "";
            string targetDateStr = "";

            // Index of the last operation in the base management; it is -1 when the management has
            // no operations.
            short opsCount = (short)(this.GetAttrSize("#RD:MAN_BASE_PTR:OP_DATE") - 1);

            string simStart;
            // Any zone other than "1" uses the zone-4 start here, while other methods test for "4"
            // instead.
            if (!zoneStr.Equals("1")) {
                simStart = ZONE4_SIM_START;
            } else {
                simStart = ZONE1_SIM_START;
            }

            switch (season) {
                case 0: //Fall values are read in the day before the first operation listed for a season 
                    // In the first year the target is the zone start, or the first operation when
                    // that comes on or before the start; unparsable dates keep the zone start.
                    if (yearInRot == 1) { // First year fall 
                        string firstOpDateStr = this.GetAttrValue("#RD:MAN_BASE_PTR:OP_DATE", this.R2_BASE_INDEX);
                        targetDateStr = simStart; //Default of the rotation
                        // Keep values from before the first operation.
                        try {
                            if (Convert.ToDateTime(targetDateStr) >= Convert.ToDateTime(firstOpDateStr)) {
                                targetDateStr = firstOpDateStr;
                            }
                        } catch {
                        }
                        // The prior date is taken from the last operation of the whole management.
                        priorDateToTargetStr = this.GetAttrValue("#RD:MAN_BASE_PTR:OP_DATE", (short)opsCount);
                    } else {
                        targetDateStr = "10/15/" + yearInRot.ToString();
                        priorDateToTargetStr = "10/14/" + yearInRot.ToString();
                    }
                    break;
                case 1: //				This winter setting takes the CN at 01/15 to repesent winter and not fall residue created Dec 31 or later
                    targetDateStr = "1/15/" + (yearInRot + 1).ToString();
                    priorDateToTargetStr = "1/14/" + (yearInRot + 1).ToString();
                    break;
                case 2: // Spring residue cover is taken at the day before 1st May or the first operation listed in spring.
                    targetDateStr = "4/25/" + (yearInRot + 1).ToString();
                    priorDateToTargetStr = "4/24/" + (yearInRot + 1).ToString();
                    var k = (short)(opsCount);
                    // Only the first operation on or after April 1 of the next year matters: if it
                    // falls before 4/25 it becomes the target and the day before it the prior date
                    // (e.g. "4/10/2" gives a prior date of "4/09/2"); either way the scan stops
                    // there.
                    for (var i = (short)0; i < k; ++i) {
                        var opDateStr = this.GetAttrValue("#RD:MAN_BASE_PTR:OP_DATE", i);
                        if (Convert.ToDateTime(opDateStr) >= Convert.ToDateTime("4/1/" + (yearInRot + 1).ToString())) {
                            if (Convert.ToDateTime(opDateStr) < Convert.ToDateTime(targetDateStr)) {
                                Syslog.Log.WriteEntry(true, "getDailyR2Values spring date change: target old " + targetDateStr + ", new " + opDateStr, 5);
                                targetDateStr = opDateStr;
                                var dPrior = Convert.ToDateTime(opDateStr);
                                dPrior = dPrior.AddDays(-1);
                                priorDateToTargetStr = dPrior.ToString("M/dd/y");
                                break;
                            } else if (Convert.ToDateTime(opDateStr) >= Convert.ToDateTime(targetDateStr)) {
                                break;
                            }
                        }
                    }
                    break;
                case 3: //Summer values are taken at the end of July.
                    targetDateStr = "7/27/" + (yearInRot + 1).ToString();
                    priorDateToTargetStr = "7/26/" + (yearInRot + 1).ToString();
                    break;
                default:
                    Syslog.Log.WriteEntry("Invalid season (throw)" + season, "ErosionModel::getDailyR2Values()", Syslog.Log.Error);
                    // Any season outside 0 to 3 throws; getErosion catches this per season.
                    throw new Exception("Invalid season " + season);
            }
            // Detect invalid arguments
            if (String.IsNullOrWhiteSpace(targetDateStr) || String.IsNullOrWhiteSpace(priorDateToTargetStr)) {
                Syslog.Log.WriteEntry("Problem with R2 dates: Season " + season + " yearInRot " + yearInRot + " opsCount " + opsCount + " targetDate " + targetDateStr + " priorDate " + priorDateToTargetStr, Syslog.Log.Error);
                if (String.IsNullOrWhiteSpace(targetDateStr)) {
                    // Placeholder dates used only when a date could not be built; both are
                    // replaced below.
                    targetDateStr = "10/15/0";
                }
                if (String.IsNullOrWhiteSpace(priorDateToTargetStr)) {
                    priorDateToTargetStr = "10/14/0";
                }
            }

            // Check for manure operations in this time period...

            // Gather dates for applications
            String refOpDate = "";
            // Uses the spreader operations of the model's base management; each entry from
            // GetR2Operations starts with "date: operation", so splitting on ':' gives the date
            // and then the operation path.
            var appDatesR2 = GetR2Operations().FindAll(item => item.Contains("operations\\Manure spreader"));
            foreach (string line in appDatesR2) {
                String[] parts = line.Split(':');
                String opDate = parts[0];
                String opName = parts[1];
                int yr = base.r2dateStrToYear(opDate);
                int sn = base.r2dateStrToSeasonCode(opDate);
                // Make sure this crop is the last one in the rotation
                int adjCrop = sn == 2 || sn == 3 || sn == 1 ? yearInRot + 1 : yearInRot;
                // The latest matching spreading date wins, compared as parsed dates rather than as
                // text.
                if (yr == adjCrop && sn == season) {
                    if (String.IsNullOrWhiteSpace(refOpDate)) {
                        refOpDate = opDate;
                    }
                    if (Convert.ToDateTime(refOpDate) < Convert.ToDateTime(opDate)) {
                        refOpDate = opDate;
                    }
                }
            }
            if (String.IsNullOrWhiteSpace(refOpDate)) {
                // With no spreading in the season, a fixed seasonal date from getSeasonManAppDate
                // is used instead.
                refOpDate = getSeasonManAppDate(yearInRot, season, zoneStr);
            }

            // Both dates are set from the reference here. When the reference equals the rotation
            // start, the prior date wraps to the end of the rotation: with start "10/15/1" and two
            // years, RotLastDate is "10/14/2", and two days back plus one year gives "10/12/3".
            if (refOpDate == RotStartDate) {
                DateTime newD = Convert.ToDateTime(RotLastDate);                                    
                newD = newD.AddDays(-2);  // Last op is + 1 after last valid date
                newD = newD.AddYears(1);
                priorDateToTargetStr = newD.ToString("M/d/y");                
            } else {
                // Otherwise the prior date is the day before the reference, e.g. "4/24/2" gives
                // "4/23/2".
                DateTime newD = Convert.ToDateTime(refOpDate);
                newD = newD.AddDays(-1);
                priorDateToTargetStr = newD.ToString("M/d/y");
            }

            DateTime d = Convert.ToDateTime(refOpDate);
            d = d.AddDays(1);
            // Target is the day after the reference, e.g. "10/15/1" gives "10/16/1" ("y" prints
            // the year without century or leading zero).
            targetDateStr = d.ToString("M/d/y");

            // maxYear is the rotation length, used to wrap dates earlier than the first operation
            // to the end of the rotation.
            short targetP1Index = this.getDayInSimFromOpDate(zoneStr, targetDateStr, (short)maxYear);
            short priorP1Index = this.getDayInSimFromOpDate(zoneStr, priorDateToTargetStr, (short)maxYear);

            // Curve number at the target day, covers at the prior day; each read returns -9999 if
            // the model gives no number.
            results.CurveNumber = this.getNumericResult("SEG_SIM_DAY_CN", targetP1Index);
            results.SurfaceCover = this.getNumericResult("SEG_SIM_DAY_NET_SURF_COV", priorP1Index);

            results.CanopyCover = this.getNumericResult("SEG_SIM_DAY_NET_CANOPY_COVER", priorP1Index);
            results.CoverDate = priorDateToTargetStr;

            // Spring surface residue cover
            priorDateToTargetStr = (zoneStr == "1") ? "6/1/" + (yearInRot + 1).ToString() : "5/20/" + (yearInRot + 1).ToString();
            priorP1Index = this.getDayInSimFromOpDate(zoneStr, priorDateToTargetStr, (short)maxYear);
            results.SpringSurfaceResidueCover = this.getNumericResult("SEG_SIM_DAY_NET_SURF_COV", priorP1Index);

            string seasonName = "";
            // The season name and the four log lines are built only at verbosity 5 or more; winter
            // (1) has no name here.
            if (Syslog.Log.Verbosity >= 5) {
                if (season == 0) {
                    seasonName = "Fall";
                } else if (season == 2) {
                    seasonName = "Spring";
                } else if (season == 3) {
                    seasonName = "Summer";
                }
                Syslog.Log.WriteEntry(true, "*** " + seasonName + " values for year in rotation " + yearInRot.ToString() + " ***", 4);
                Syslog.Log.WriteEntry(true, "" + targetDateStr + " SEG_SIM_DAY_CN[" + targetP1Index + "] " + results.CurveNumber, 4);
                Syslog.Log.WriteEntry(true, priorDateToTargetStr + " SEG_SIM_DAY_NET_SURF_COV[" + priorP1Index + "] " + results.SurfaceCover, 4);
                Syslog.Log.WriteEntry(true, priorDateToTargetStr + " SEG_SIM_DAY_NET_CANOPY_COVER[" + priorP1Index + "] " + results.CanopyCover, 4);
            }

            return results;
        }

        /// <summary>
        /// Default application date per season: fall on the zone start day in rotation year
        /// yearInRot, the other seasons in yearInRot + 1. Example: spring with yearInRot 2 gives
        /// "4/24/3". Codes 3 and 4 both map to summer, and any other code logs and gives January 1
        /// of yearInRot.
        /// </summary>
        private string getSeasonManAppDate(int yearInRot, int season, string zone) {
            string targetDateStr = "";
            switch (season) {
                case 0: // fall
                    targetDateStr = (zone.Equals("1") ? "10/15/" : "11/1/") + yearInRot.ToString();
                    break;
                case 1: // winter
                    targetDateStr = "1/21/" + (yearInRot + 1).ToString();
                    break;
                case 2: // spring
                    targetDateStr = "4/24/" + (yearInRot + 1).ToString();
                    break;
                case 3: // summer
                case 4:
                    targetDateStr = "7/27/" + (yearInRot + 1).ToString();                        
                    break;
                default:
                    Syslog.Log.WriteEntry("Can't set R2 app date for " + season + " zone " + zone);
                    targetDateStr = "1/1/" + yearInRot.ToString();
                    break;
            }
            return targetDateStr;
        }

        /// <summary>
        /// Converts a date into an index of the simulation's daily arrays, counted from the first
        /// operation of the base management. Example: start "10/15/1", first operation "10/15/1"
        /// and date "10/16/1" give index 1; a date of "10/10/1" gives -5, which wraps to 2 * 365 -
        /// 5 = 725 for a two-year rotation.
        /// </summary>
        private short getDayInSimFromOpDate(string zoneStr, string opDate, short rotLength) {
            int iYear1 = 0;
            Int16 iYear1Offset;
            string firstOpDateStr = this.GetAttrValue("#RD:MAN_BASE_PTR:OP_DATE", R2_BASE_INDEX);
            if (firstOpDateStr == null) {
                Syslog.Log.WriteEntry("Problem firstOpDateStr is null, opDate=" + opDate, Syslog.Log.Error);
                // When no first date can be read, the zone start stands in for it.
                firstOpDateStr = zoneStr == "4" ? ZONE4_SIM_START : ZONE1_SIM_START;
            }
            // Set the Offset variables to correspond to the year in the rotation (zero based)
            iYear1Offset = Convert.ToInt16(iYear1 * rotLength + this.getDayOfRotation(firstOpDateStr));

            int val  = iYear1 * rotLength + this.getDayOfRotation(opDate) - iYear1Offset;
            // Dates before the first operation wrap around to the end of the rotation.
            if (val<0) { // Flag unmatched yet used day index values
                val = rotLength * 365 + val;
            }
            
            return Convert.ToInt16(val);
        }

        /// <summary>
        /// Days from RotStartDate to the date with February 29 days removed, so that every year
        /// counts as 365 days; either date failing to parse gives 0.
        /// </summary>
        private int getDayOfRotation(string dateStr) {

            int a = 0;
            var baseDate = new DateTime();
            var theDate = new DateTime();
            bool invalidFormat = false;
            if(!DateTime.TryParse(dateStr, out theDate)) {
                Syslog.Log.WriteEntry("Problem converting to day of rotation in getDayOfRotation(" + dateStr + ")", Syslog.Log.Error);
                invalidFormat = true;
            }
            if (!DateTime.TryParse(RotStartDate, out baseDate)) {
                Syslog.Log.WriteEntry("Problem converting to rotation start date in getDayOfRotation(" + RotStartDate + ")", Syslog.Log.Error);
                invalidFormat = true;
            }
            if (invalidFormat) {
                return a;
            }
            // Truncated to whole days; a date before the rotation start gives a negative count,
            // which subtractLeapDays returns unchanged.
            a = (int)((theDate - baseDate).TotalDays);
            a = this.subtractLeapDays(baseDate, theDate, a);

            return a;
        }

        /// <summary>
        /// Subtract a day for each February within leap years included in a span of dates.
        /// </summary>
        private int subtractLeapDays(DateTime start, DateTime end, int days) {
            if (days < 5) {
                return days;
            }
            int leapDays = 0;
            // Find out how many leap years are spanned.
            for (int i = start.Year; i <= end.Year; i++) {
                if (DateTime.IsLeapYear(i))
                    leapDays++;
            }
            // Does the range of days contain any leap days? (shortcut)
            if (leapDays < 1) {
                return days;
            }
            // Don't double subtract if start year is leap year
            if (DateTime.IsLeapYear(start.Year) && start.Month > 2) {
                // A start after February in a leap year has already passed that year's leap day.
                leapDays--;
            }
            // Does the range of days contain a leap day? (shortcut)
            if (leapDays < 1) {
                return days;
            }
            // If end year is leap year, then subtract it. But double subtraction if in Jan or Feb!
            if (DateTime.IsLeapYear(end.Year)) {
                if (start.Year.Equals(end.Year)) {
                    if (start.Month <= 2 && end.Month > 2) {
                        leapDays--;
                    }
                } else if (end.Month <= 2) {
                    // In a later leap year that ends in January or February, the leap day has not
                    // yet been reached.
                    leapDays--;
                }
            }
            return days - leapDays;
        }

        /// <summary>
        /// Sets RotStartDate to the earlier of the base management's first operation and the zone
        /// start; getErosion calls it after the managements are chained so the base management
        /// holds the rotation.
        /// </summary>
        private void setRotStartDate(string zoneStr) {
            string opDateStr = "";
            string beginSimDate;
            if (zoneStr == "4") {
                beginSimDate = ZONE4_SIM_START;
            } else {
                beginSimDate = ZONE1_SIM_START;
            }            

            opDateStr = this.GetAttrValue("#RD:MAN_BASE_PTR:OP_DATE", R2_BASE_INDEX);
            if (opDateStr == null) {
                opDateStr = beginSimDate;
            }
            // If the first operation comes after the zone start date, use the zone start date
            if (Convert.ToDateTime(opDateStr) > Convert.ToDateTime(beginSimDate)) {
                opDateStr = beginSimDate;
            }
            m_RotStartDate = opDateStr;
        }

        /// <summary>
        /// Returns the day before the start's month and day, with the rotation length as the year.
        /// Example: start "10/15/1" and 2 years give "10/14/2". A start of January 1 with more than
        /// one year uses one year less, e.g. "1/1/1" and 3 years give "12/31/2".
        /// </summary>
        private string getRotLastDate(int rotLength) {

            string rLength = rotLength.ToString();
            string[] parts = this.RotStartDate.Split(new char[] { '/' });
            if (rotLength>1 && parts.Length > 1 && parts[0] == "1" && parts[1] == "1"){
                rLength=(rotLength-1).ToString();
            }                                
            DateTime d = Convert.ToDateTime(RotStartDate);
            d = d.AddDays(-1);
            return d.ToString("M/d/")+rLength.ToString();
        }

        public string getR2SoilString(string theState, string theCounty, string soilSymbol, string soilName) {
            // The lookup is tried with the soil name first and, when that gives nothing, with
            // state, county and symbol only.
            string soilStr = GetLookup.Data.getR2SoilString(theState, theCounty, soilSymbol, soilName);
            if (String.IsNullOrWhiteSpace(soilStr)) {
                soilStr = GetLookup.Data.getR2SoilString(theState, theCounty, soilSymbol);
            }
            return soilStr;
        }

        /// <summary>
        /// The lookup database is tried first; a failure there is logged as a warning and the R2
        /// interface answers instead, with 0 when R2 is null.
        /// </summary>
        public double getDefaultSlope(string soilSymbol, string soilName, string state, string county) {
            try {
                var soilsData = GetLookup.Data.getR2Soil( state,  county, soilSymbol, soilName);
                // General DB route...
                if (soilsData != null) {
                    return soilsData.Slope;
                }
            } catch (Exception e) {
                Syslog.Log.WriteEntry(e.Message, "ErosionModel::getDefaultSlope()", Syslog.Log.Warning);
            }
            if (R2 != null) {
                return this.R2.getDefaultSlope(getR2SoilString(state, county, soilSymbol, soilName));
            } else {
                return 0d;
            }
        }

        /// <summary>
        /// Lookup lengths are multiplied by 0.3048 when meters are asked for, so they are treated
        /// as feet, e.g. 150 gives 45.72; the R2 fallback gets the inMeters flag itself.
        /// </summary>
        public double getDefaultSlopeLength(string soilSymbol, string soilName, string state, string county, bool inMeters) {
            try {
                var soilsData = GetLookup.Data.getR2Soil(state, county, soilSymbol, soilName);
                // General DB route...
                if (soilsData != null) {
                    double convert = 1.0;
                    if(inMeters){
                        convert = 0.3048;
                    }
                    return soilsData.SlopeLength*convert;
                }
            } catch (Exception e) {
                Syslog.Log.WriteEntry(e.Message, "ErosionModel::getDefaultSlopeLength()", Syslog.Log.Warning);
            }
            if (R2 != null) {
                return this.R2.getDefaultSlopeLength(getR2SoilString(state, county, soilSymbol, soilName), inMeters);
            } else {
                return 0d;
            }
        }

        /// <summary>
        /// Falls back to the R2 interface when the lookup fails or finds nothing, and returns -9999
        /// if that call throws, including when R2 is null.
        /// </summary>
        public double getSoilT(string theState, string theCounty, string soilSymbol, string soilName) {
            try {
                var soilsData = GetLookup.Data.getR2Soil(theState, theCounty, soilSymbol, soilName);
                // General DB route...
                if (soilsData != null) {
                    return soilsData.T;
                }
            } catch (Exception e) {
                Syslog.Log.WriteEntry(e.Message, "ErosionModel::getSoilT()", Syslog.Log.Warning);
            }
            try {
                return this.R2.getSoilT(getR2SoilString(theState, theCounty, soilSymbol, soilName));
            } catch (Exception e) {
                Syslog.Log.WriteEntry(e.Message, "ErosionModel::getSoilT(Error getting soil symbol)", Syslog.Log.Warning);
                return -9999d;
            }
        }

        /// <summary>
        /// Same order as getSoilT: lookup first, then R2, then -9999.
        /// </summary>
        public double getSoilK(string theState, string theCounty, string soilSymbol, string soilName) {
            try {
                var soilsData = GetLookup.Data.getR2Soil(theState, theCounty, soilSymbol, soilName);
                // General DB route...
                if (soilsData != null) {
                    return soilsData.K;
                }
            } catch (Exception e) {
                Syslog.Log.WriteEntry(e.Message, "ErosionModel::getSoilK()", Syslog.Log.Warning);
            }
            try {
                return this.R2.getSoilK(getR2SoilString(theState, theCounty, soilSymbol, soilName));
            } catch (Exception e) {
                Syslog.Log.WriteEntry(e.Message, "ErosionModel::getSoilK(Error getting soil symbol)", Syslog.Log.Warning);
                return -9999d;
            }
        }

        /// <summary>
        /// Same order as getSoilT, with "Missing" as the last resort instead of -9999.
        /// </summary>
        public string getSoilTexture(string theState, string theCounty, string soilSymbol, string soilName) {
            try {
                var soilsData = GetLookup.Data.getR2Soil(theState, theCounty, soilSymbol, soilName);
                // General DB route...
                if (soilsData != null) {
                    return soilsData.Texture;
                }
            } catch (Exception e) {
                Syslog.Log.WriteEntry(e.Message, "ErosionModel::getSoilTexture()", Syslog.Log.Warning);
            }
            try {
                return this.R2.getSoilTexture(getR2SoilString(theState, theCounty, soilSymbol, soilName));
            } catch (Exception e) {
                Syslog.Log.WriteEntry(e.Message, "ErosionModel::getSoilTexture(Error getting soil symbol()", Syslog.Log.Warning);                
                return "Missing";
            }
        }

        public string getR2ManagementString(string cropStr, string tillageStr, string zoneStr) {
            // Management path for a crop, tillage and zone, taken from the lookup database;
            // getErosion treats a blank result as an input failure.
            return GetLookup.Data.getR2ManagementString(cropStr, tillageStr, zoneStr);
        }

        /// <summary>Checks and applies the yield factor from the R2 lookup to the R2 Yield Goal and sets it in R2.</summary>
        public bool setR2YieldGoal(UIntPtr mgtPtr, string crop, double yieldGoal, int whichCrop) {

            string valStr = "";
            int maxSetVal = 0;

            bool setNeeded = false;
            bool set = false;
            double yGoal = yieldGoal;
            var yieldFactor = GetLookup.Data.getR2YieldFactor(crop, whichCrop);
            if (yieldFactor == 0) {
                set = true;
            } else if (yieldFactor > 0) {
                // Adjust yield goal by YIELD_FACTOR from lookup database
                if ((yGoal / yieldFactor) < 1) {
                    yGoal *= yieldFactor;
                }
                // Set the yield goal
                maxSetVal = this.GetAttrSize(mgtPtr, MAN_OP_VEG_NUM_HARV_UNITS);
                // A management without harvest entries cannot take a goal, so the result is false.
                if (maxSetVal == 0) {
                    var msg = "Problem no R2 management for " + crop + "[" + whichCrop + "]";
                    Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
                    return set;
                }
                for (short i = 0; i < maxSetVal; ++i) {
                    try {
                        valStr = this.GetAttrValue(mgtPtr, MAN_OP_VEG_NUM_HARV_UNITS, i);
                    } catch (Exception) {
                        // An entry that cannot be read counts as empty and is skipped.
                        valStr = "";
                    }
                    if (valStr.Length > 0) {
                        // setNeeded marks that the first harvest entry has been passed, so for
                        // crop 2 only the second non-empty entry is written; with a single harvest
                        // the result stays false.
                        if (setNeeded && whichCrop > 1) {
                            Syslog.Log.WriteEntry(true, "Setting crop 2 yield goal MAN_OP_VEG_NUM_HARV_UNITS [2]: " + crop + " " + yGoal +" from "+valStr, 4);
                            double err = this.SetAttrValue(mgtPtr, MAN_OP_VEG_NUM_HARV_UNITS, yGoal.ToString(), i);
                            if (err < 0) {
                                var msg = "Problem setting R2 yield goal " + crop + ", " + yGoal;
                                Syslog.Log.WriteEntry(msg, "setR2YieldGoal(2)", Syslog.Log.Warning);
                                return false;                                
                            }
                            set = true;
                            break; // Don't set more than once              
                        } else {
                            setNeeded = true;
                            if (whichCrop == 1) {
                                Syslog.Log.WriteEntry(true, "Setting crop 1 yield goal MAN_OP_VEG_NUM_HARV_UNITS [1]: " + crop + " " + yGoal + " from " + valStr, 4);
                                double err = this.SetAttrValue(mgtPtr, MAN_OP_VEG_NUM_HARV_UNITS, yGoal.ToString(), i);
                                if (err < 0) {
                                    var msg = "Problem setting R2 yield goal " + crop + " to " + yGoal;
                                    Syslog.Log.WriteEntry(msg, "setR2YieldGoal(1)", Syslog.Log.Warning);
                                    return false;                                    
                                }
                                set = true;
                                // Don't set more than once for crop 1
                                break;
                            }
                        }
                    }
                }
            }

            return set;
        }

        public bool setR2YieldGoal(UIntPtr mgtPtr, string crop, double yieldGoal) {
            // Sets the first crop's yield goal only.
            return setR2YieldGoal(mgtPtr, crop, yieldGoal, 1);
        }

        /// <summary>Returns pertinent day of month year information to appropriately add applications to independent R2 management strings.</summary>
        private string getApplicationDate(string source, string season, string zone, out string minAppDate) {
            string targetDateStr = "1/1/1";
            minAppDate = "1/1/1";
            int seasonCode = Utility.Lists.Data.GetSeasonCode(season);
            switch (seasonCode) {
                case 0: // fall
                    targetDateStr = (zone.Equals("1") ? "10/15/1" : "11/1/1");
                    minAppDate = "9/1/1";
                    break;
                case 1: // winter
                    targetDateStr = "1/15/2";
                    minAppDate = "1/16/2";
                    break;
                case 2: // spring
                    targetDateStr = "4/25/2";
                    minAppDate = "4/1/2";
                    break;
                case 3: // summer
                case 4:
                    targetDateStr = "7/27/2";
                    minAppDate = "7/28/2";
                    break;
                default:
                    Syslog.Log.WriteEntry("Can't set R2 " + source + " app date for " + season + " zone " + zone);
                    targetDateStr = "1/1/1";
                    minAppDate = "1/1/1";
                    break;
            }
            return targetDateStr;
        }

        /// <summary>Adds applications of fertilizers to an individual R2 management string.</summary>
        private void addFertToManagement(UIntPtr mgtPtr, List<Abstract.AbstractSnapPlus.FertAppParamsRec> fertApps, int cropCount, string theZone) {
            fertApps.ForEach(fertApp => {
                string minAppDate;
                string appDate = this.getApplicationDate("fertilizer", fertApp.Season, theZone, out minAppDate);
                DateTime d1 = Convert.ToDateTime(appDate);
                // Rewrites the parsed date in the short form, e.g. 10/15/2001 becomes "10/15/1".
                string y2 = d1.Year >= 2000 ? (d1.Year - 2000).ToString() : d1.Year.ToString();
                appDate = d1.Month.ToString() + "/" + d1.Day.ToString() + "/" + y2;

                // Add operation for the fertilizer application in the appropriate order
                // Current calendar day index for operation
                Int16 opsCount = (Int16)this.GetAttrSize(mgtPtr, "OP_DATE");
                Syslog.Log.WriteEntry(true, "FertAppData-- CropYear " + fertApp.CropYear + " Source " + fertApp.sourceName + " Season " + fertApp.Season + " operations " + opsCount, 3);
                dumpOperationsFromManagement(mgtPtr, 4);
                

                string opDateStr = "1/1/1";
                Int16 addAfter = 0;
                bool cropBefore = false;

                for (Int16 i = 0; i < opsCount; ++i) {
                    opDateStr = this.GetAttrValue(mgtPtr, "OP_DATE", (short)i);                    
                    Syslog.Log.WriteEntry(true, "Op[" + i + "] " + fertApp.Season + " OP_DATE: " + opDateStr, 4);
                    // Outside winter and summer the first operation on or after minAppDate is the
                    // insertion point, and an earlier crop operation pulls the application date
                    // back to its own date.
                    if (!fertApp.Season.Equals("Winter", StringComparison.OrdinalIgnoreCase)
                        && !fertApp.Season.Equals("Summer", StringComparison.OrdinalIgnoreCase)
                        && Convert.ToDateTime(opDateStr) >= Convert.ToDateTime(minAppDate)) {
                        cropBefore = true;
                        addAfter = i;
                        if(Convert.ToDateTime(opDateStr) < Convert.ToDateTime(appDate)){
                            appDate=opDateStr; // Keep pre-plant fert apps right before crop starts
                        }
                        break;
                    } else  if (Convert.ToDateTime(opDateStr) >= Convert.ToDateTime(appDate)){
                        addAfter = i;
                        cropBefore = true;
                        break;
                    }
                }

                if (!cropBefore) {
                    // With no later operation the application is appended after the last one.
                    addAfter = opsCount;
                }

                // The row opens at the found index, so the found operation moves one place later
                // and the application sits before it.
                this.SetAttrValue(mgtPtr, "OP_DATE", "#INSERT", addAfter);
                if (this.SetAttrValue(mgtPtr, "OP_DATE", appDate, addAfter) >= 0) {
                    Syslog.Log.WriteEntry(true, "Adding application[" + addAfter + "] on " + appDate, 4);
                }

                // Only the log line depends on this result.
                if (this.SetAttrValue(mgtPtr, "OP_PTR", "operations\\Fert. applic. anhyd knife 30 in", addAfter) >= 1) {
                    Syslog.Log.WriteEntry(true, fertApp.Season + "; " + fertApp.sourceName + " - operations\\Fert. applic. anhyd knife 30 in [" + addAfter + "] on " + appDate, 4);
                }
            });
        }

        /// <summary>
        /// True only for an injected application (Incorp 2) outside winter with a positive rate
        /// whose tillage abbreviation, taken from the lookup, is in the season's list; seasons
        /// other than fall, spring and summer have an empty list. Matching is exact and
        /// case-sensitive.
        /// </summary>
        private bool addInjectionToManagement(AbstractSnapPlusModel.ManureAppParamsRec manureApp) {
            bool add = false;

            if (!manureApp.Incorp.Equals(2) || manureApp.Season.Equals("Winter", StringComparison.OrdinalIgnoreCase) || manureApp.Rate<=0.0) {                
                return add;
            }
            List<string> tillageTypes = new List<string>();
            if(manureApp.Season.Equals("Fall", StringComparison.OrdinalIgnoreCase)){
                tillageTypes = new List<string>() {"CP/Dcvr","CP/NTcvr","None/Dcvr","None/NTcvr","NT/CP","NT/Fcult","NT/D","SCD/Fcult","SCD/D","SCD/NT","SCD/om","SCD/pm","SCND/Fcult","SCND/D","SCND/NT","SFC/NT","SP/D","Cult","D","MP/Dcvr","MP/NTcvr","NT","NT/Dcvr","NT/NTcvr","NT/VT","None","SCD","SCD/Dcvr","SCD/NTcvr","SCND","SCND/Dcvr","SCND/NTcvr","SFC","SFC/Dcvr","SFC/NTcvr","SP","SP/Dcvr","SP/NTcvr","SVT","SVT/Dcvr","SVT/NTcvr","ST","ST/Dcvr","ST/NTcvr","T","T/Dcvr","T/om","T/pm"};
            } else if (manureApp.Season.Equals("Spring", StringComparison.OrdinalIgnoreCase)) {
                tillageTypes = new List<string>() {"None/Dcvr", "None/NTcvr", "FCND/NT", "FFC/NT", "FVT/NT", "VT/NT", "VT/Fcult", "FFC", "FFC/Dcvr", "FFC/NTcvr", "NT", "NT/Dcvr", "NT/NTcvr", "None"};
            } else if(manureApp.Season.Equals("Summer", StringComparison.OrdinalIgnoreCase)){
                tillageTypes = new List<string>() {"None/Dcvr", "None/NTcvr", "FCD/NT", "FCND/NT", "FFC/NT", "FVT/NT", "NT/CP", "NT/Fcult", "NT/D", "SCD/NT", "SCND/NT", "SFC/NT", "VT/NT", "D", "FFC", "FFC/Dcvr", "FFC/NTcvr", "Fcult/Dcvr", "NT", "NT/Dcvr", "NT/NTcvr", "None", "SCD/Dcvr", "SCD/NTcvr", "SCND", "SCND/Dcvr", "SCND/NTcvr", "SFC/Dcvr", "SFC/NTcvr", "SP/Dcvr", "SP/NTcvr", "SVT", "SVT/Dcvr", "SVT/NTcvr", "ST", "ST/Dcvr", "ST/NTcvr"};
            }
            string tillageAbbr = GetLookup.Data.getCropData_TillageAbbr(manureApp.Tillage);
            add = tillageTypes.FindIndex(t => t.Equals(tillageAbbr)) >= 0;            
            return add;
        }

        /// <summary>Adds applications of manure to an individual R2 management string.
        /// Adds to LookupManureApps reference list.</summary>
        private void addManureToManagement(UIntPtr mgtPtr, List<AbstractSnapPlusModel.ManureAppParamsRec> manureApps, int cropCount, string theZone) {
            string FN = "addManureToManagement(...) - ADD PRE-TILLAGE)";

            // Merge manure apps with the same source/residue propoerty and season
            var manureMergeApps = new Dictionary<string, AbstractSnapPlusModel.ManureAppParamsRec>();
            manureApps.ForEach(manureAppParam =>{
                // Key is season, ':' and residue path, e.g. "Spring:residues\\Manure, slurry", so
                // sources with the same residue type in one season become one application.
                string key = getManureSeasonResidue(manureAppParam);
                if (!manureMergeApps.ContainsKey(key)) {
                    // The first application of a group supplies season, year, incorporation,
                    // tillage and the pre-tillage flag; later ones only add rate and dry matter
                    // and extend the type and source lists.
                    manureMergeApps[key] = new AbstractSnapPlusModel.ManureAppParamsRec();
                    manureMergeApps[key].Season = manureAppParam.Season;
                    manureMergeApps[key].CropYear = manureAppParam.CropYear;
                    manureMergeApps[key].Incorp = manureAppParam.Incorp;
                    manureMergeApps[key].Tillage = manureAppParam.Tillage;
                    manureMergeApps[key].Rate = 0;
                    manureMergeApps[key].TotalDryMatter = 0;
                    manureMergeApps[key].InsertSpringLiquidManurePreTillage = manureAppParam.InsertSpringLiquidManurePreTillage;
                }
                manureMergeApps[key].TotalDryMatter += manureAppParam.TotalDryMatter;
                manureMergeApps[key].Rate += manureAppParam.Rate;
                manureMergeApps[key].ManureType = manureMergeApps[key].ManureType + ":" + manureAppParam.ManureType;
                manureMergeApps[key].SourceName = manureMergeApps[key].SourceName + ":" + manureAppParam.SourceName;                
            });

            foreach (var key in manureMergeApps.Keys) {
                var manureApp = manureMergeApps[key];
                Syslog.Log.WriteEntry("ManureApp " + manureApp.CropYear + ":" + manureApp.ManureType + " @ " + manureApp.Rate, 4);
                // Groups whose summed rate is zero or less get no operation.
                if (manureApp.Rate <= 0) { //  Rate<0 means the source amount is unknown
                    Syslog.Log.WriteEntry("Manure app rate is invalid, skipping. "+manureApp.CropYear+" "+manureApp.SourceName+":"+manureApp.Rate, 2);
                    continue;
                }
                string minAppDate;
                string appDate = this.getApplicationDate("manure", manureApp.Season, theZone, out minAppDate);
                DateTime d1 = Convert.ToDateTime(appDate);
                string y2 = d1.Year >= 2000 ? (d1.Year - 2000).ToString() : d1.Year.ToString();
                appDate = d1.Month.ToString() + "/" + d1.Day.ToString() + "/" + y2;

                // Add operation for the manure application in the appropriate order
                // Current calendar day index for operation
                Int16 opsCount = (Int16)this.GetAttrSize(mgtPtr, "OP_DATE");
                Syslog.Log.WriteEntry(true, "AppData-- CropYear " + manureApp.CropYear + " Source " + manureApp.SourceName + " Season " + manureApp.Season + " operations " + opsCount, 3);                
                dumpOperationsFromManagement(mgtPtr, 4);

                Int16 addAfterPre = 0;
                Int16 addAfter = 0;
                string opDateStr = "1/1/1";
                bool cropBefore = false;

                for (Int16 i = 0; i < opsCount; ++i) {
                    opDateStr = this.GetAttrValue(mgtPtr, "OP_DATE", (short)i);
                    Syslog.Log.WriteEntry(true, "Op[" + i + "] " + manureApp.Season + " OP_DATE: " + opDateStr, 4);
                    // Same placement rules as addFertToManagement: outside winter and summer, the
                    // first operation on or after minAppDate, taking its date when it is earlier
                    // than the target.
                    if (!manureApp.Season.Equals("Winter", StringComparison.OrdinalIgnoreCase)
                        && !manureApp.Season.Equals("Summer", StringComparison.OrdinalIgnoreCase)
                        && Convert.ToDateTime(opDateStr) >= Convert.ToDateTime(minAppDate)) {
                        cropBefore = true;
                        addAfter = i;
                        if (Convert.ToDateTime(opDateStr) < Convert.ToDateTime(appDate)) {
                            appDate=opDateStr; // Keep pre-plant fert apps right before crop starts
                        }
                        break;
                    } else if (Convert.ToDateTime(opDateStr) >= Convert.ToDateTime(appDate)) {
                        addAfter = i;
                        cropBefore = true;
                        break;
                    }
                }

                if (!cropBefore) {
                    // With no later operation the application is appended.
                    addAfter = opsCount;
                }

                // Check for injection of the source app
                bool addTillage = addInjectionToManagement(manureApp);
                // Add operation before the source app for pre-tillage
                bool doesHaveTillage = false;
                string tillageDateStr = "";
                string preAppDateStr = "";
                string tillageOpStr = "";
                string preOpStr = "";
                string newTillageDateStr = "";
                short tillageOpAddAfter=-1;
                // Pre-tillage handling applies only when the flag is set and the crop year is 2020
                // or later. When the season's tillage operation sits at or after the chosen slot,
                // the application moves to just after it, dated the day after the tillage. With
                // incorporation code 1, a light finishing disk is also added one day after the
                // application. A tillage before the slot leaves the application as it is.
                if (manureApp.InsertSpringLiquidManurePreTillage && manureApp.CropYear >= 2020) {
                    // Returns the tillage date plus one day and, through tillageOpAddAfter, the
                    // tillage's index; when none is found the index is the operation count.
                    String thisTillageDateStr = this.getTillageOperationDateFromManagement(mgtPtr, manureApp.Season, out tillageOpAddAfter);
                    if (tillageOpAddAfter >= addAfter) {
                        addAfterPre = addAfter;
                        // Both indices point just after the tillage; the disk goes in first and
                        // the application is then inserted at the same index, which pushes the
                        // disk one row later. Example: tillage at index 4 on "04/10/2" gives
                        // application at 5 on "04/11/2" and disk at 6 on "04/12/2".
                        addAfter = (short)(tillageOpAddAfter + 1);
                        tillageOpAddAfter = (short)(tillageOpAddAfter + 1);
                        preAppDateStr = appDate;
                        tillageDateStr = thisTillageDateStr;
                        if (manureApp.Incorp.Equals(1)) {
                            preOpStr = "operations\\Manure spreader, slurry";
                            DateTime d;
                            DateTime.TryParse(tillageDateStr, out d);
                            d = d.AddDays(1);
                            // Formatted in full and then shortened by removing "200", e.g.
                            // 04/12/2002 becomes "04/12/2".
                            newTillageDateStr = d.ToString("MM/dd/yyyy").Replace("200","");
                            tillageOpStr = "operations\\disk, tandem light finishing ";
                        } else {
                            preOpStr = "operations\\Manure injector, liquid high disturb.30 inch";
                        }
                        doesHaveTillage = true;
                    }
                }

                string minOpStr = "";
                if (addTillage == true) {
                    minOpStr = "operations\\Manure injector, liquid high disturb.30 inch";
                } else if (doesHaveTillage == true) {
                    // The application takes the day after the tillage.
                    appDate = tillageDateStr;
                    minOpStr = preOpStr;
                } else {
                    minOpStr = "operations\\Manure spreader, slurry";
                }

                if (doesHaveTillage && !String.IsNullOrWhiteSpace(tillageOpStr)) {
                    // Only incorporated applications (Incorp 1) have a disk operation to add.
                    this.SetAttrValue(mgtPtr, "OP_DATE", "#INSERT", tillageOpAddAfter);
                    if (this.SetAttrValue(mgtPtr, "OP_DATE", newTillageDateStr, tillageOpAddAfter) >= 0) {
                        Syslog.Log.WriteEntry("Adding pre-tillage [" + tillageOpAddAfter + "] on " + newTillageDateStr, FN, Syslog.Log.Info);
                    }
                    this.SetAttrValue(mgtPtr, "OP_PTR", tillageOpStr, tillageOpAddAfter);
                    dumpOperationsFromManagement(mgtPtr, 0);
                }

                // Inserted after the disk so that the disk ends up behind the application.
                this.SetAttrValue(mgtPtr, "OP_DATE", "#INSERT", addAfter);
                if (this.SetAttrValue(mgtPtr, "OP_DATE", appDate, addAfter) >= 0) {
                    if (doesHaveTillage) {
                        Syslog.Log.WriteEntry("Adding application[" + addAfter + "] on " + appDate, FN, Syslog.Log.Info);
                    } else {
                        Syslog.Log.WriteEntry(true, "Adding application[" + addAfter + "] on " + appDate, 4);
                    }
                }
                this.SetAttrValue(mgtPtr, "OP_PTR", minOpStr, addAfter);
                // The second part of the merge key is the residue path, e.g. "residues\\Manure,
                // slurry", and that is what EXT_RES_PTR receives.
                string sourceName = key.Split(':').Length > 1 ? key.Split(':')[1] : "";
                this.SetAttrValue(mgtPtr, "EXT_RES_PTR", sourceName, addAfter);
                var res = this.GetAttrValue(mgtPtr, "RES_ADDED", addAfter);
                // The residue added is the summed dry matter of the merged group.
                this.SetAttrValue(mgtPtr, "RES_ADDED", manureApp.TotalDryMatter.ToString(), addAfter);
                res = this.GetAttrValue(mgtPtr, "RES_ADDED", addAfter);

                // Moved applications are logged at Info level with their old and new index and
                // date.
                if (doesHaveTillage) {
                    string injection = "Injected";
                    if (manureApp.Incorp.Equals(1)) {
                        injection = "Incorporated";
                    }
                    string log = "Source" + manureApp.SourceName + "\r\n\t   Season: " + manureApp.Season + "\r\n\t  Tillage: " + manureApp.Tillage + "\r\n\t   Incorp: " + injection + "\r\n\t    opNum: from  [" + addAfterPre + "] to  [" + addAfter + "]\r\n\t     Date: from '" + preAppDateStr + "' to '" + appDate + "'\r\n\tOperation: '" +
                        minOpStr + "'\r\n";
                    if (!String.IsNullOrWhiteSpace(tillageOpStr)) {
                        log += "\tNew tillage: [" + tillageOpAddAfter + "] " + newTillageDateStr + ": '" + tillageOpStr + "'";
                    }
                    Syslog.Log.WriteEntry(log, FN, Syslog.Log.Info);
                }

                try {
                    // The two checks make sure a list exists for the date before adding; a failure
                    // here is only logged.
                    if (!LookupManureApps.ContainsKey(appDate)) {
                        LookupManureApps[appDate] = new List<AbstractSnapPlusModel.ManureAppParamsRec>();
                    }
                    if (LookupManureApps[appDate] == null) {
                        LookupManureApps[appDate] = new List<AbstractSnapPlusModel.ManureAppParamsRec>();
                    }
                    LookupManureApps[appDate].Add(manureApp);
                }catch(Exception e){
                    Syslog.Log.WriteEntry(e.Message, "ErosionMidel.cs: addManureToManagement()", Syslog.Log.Warning);
                }
            }
        }

        private string getManureSeasonResidue(AbstractSnapPlusModel.ManureAppParamsRec manureApp) {
            // Merge key made of season, ':' and the residue path for the application.
            return manureApp.Season + ":" + this.getR2ManureResidue(manureApp);
        }

        /// <summary>
        /// Picks the residue for an application from its animal group and rounded dry matter
        /// percentage. Poultry below 40% is slurry and otherwise moderate bedding; compost in the
        /// "Other" group is compost; everything else is slurry below 20%, moderate bedding from 20
        /// to below 40, and solid with bedding from 40 to 100, e.g. 25% gives moderate bedding.
        /// Values outside 0 to 100 keep the slurry default.
        /// </summary>
        private string getR2ManureResidue(AbstractSnapPlusModel.ManureAppParamsRec manureApp) {
            var incorpResString = "residues\\Manure, slurry";
            var theGroup = GetLookup.Data.getManureSourceAnimalGroupFromType(manureApp.CropYear, manureApp.ManureType);
            var pctDM = Utility.SnapMath.RoundCorrect(manureApp.PctDryMatter);

            if (theGroup == "Poultry") {
                if (pctDM < 40) {
                    incorpResString = "residues\\Manure, slurry";
                } else {
                    incorpResString = "residues\\Manure, mod. bedding";
                }
            } else if (theGroup == "Other" && manureApp.ManureType == "Compost") {   //Compost
                incorpResString = "residues\\compost";
            } else if (pctDM >= 0 && pctDM < 20) {
                incorpResString = "residues\\Manure, slurry";
            } else if (pctDM >= 20 && pctDM < 40) {
                incorpResString = "residues\\Manure, mod. bedding";
            } else if (pctDM >= 40 && pctDM <= 100) {
                incorpResString = "residues\\Manure, solid, signif. bedding";
            }
            return incorpResString;
        }

        /// <summary>
        /// Logs a numbered listing of a management's operations and returns it: the first entry is
        /// the run prefix, each operation gives "date:operation", and a non-blank RES_ADDED adds a
        /// separate entry with one decimal. Example: "4/25/2", a spreader and "12.34" give
        /// "4/25/2:operations\\Manure spreader, slurry" and "12.3".
        /// </summary>
        private List<string> dumpOperationsFromManagement(UIntPtr mgtPtr, int verbosity) {
            short maxI = (short)GetAttrSize(mgtPtr, "OP_DATE");
            string outStr = "";
            var attrs = new List<string> { "OP_DATE", "OP_PTR", "RES_ADDED" };
            Syslog.Log.WriteEntry(true, "<"+RunName+"> R2 Mgmt " + mgtPtr.ToString()+" with operations "+maxI, verbosity);
            var key = "";
            List<string> processed = new List<string>();
            processed.Add("<" + RunName + "> ");
            int i;
            for (i = 0; i < maxI; ++i) {
                outStr = "[" + i.ToString() + "] ";
                var pair = "";
                foreach (var attr in attrs) {
                    String val = GetAttrValue(mgtPtr, attr, (short)i);
                    if (attr == "OP_DATE") {
                        pair = val + ":";
                    } else {
                        // Blank residue values are skipped before conversion, so only a
                        // non-numeric non-blank value throws here.
                        if (attr == "RES_ADDED" && val != "") {
                            val = Convert.ToDouble(val).ToString("n1");
                        }
                        if (!String.IsNullOrWhiteSpace(val)) {
                            key = pair + val;
                            // The date is consumed by the first non-blank value, so the residue
                            // entry carries no date.
                            pair = "";
                            processed.Add(key);
                            outStr += key;
                        }
                    }
                }
            }
            outStr = "";
            int count = 0;
            foreach (var line in processed) {
                count++;
                outStr += "[" + count + "] " + line + "\r\n";
            }
            if (!String.IsNullOrWhiteSpace(outStr)) {
                // Trailing text is trimmed before the listing is logged under the "OPS_DUMP" tag.
                Utility.Parsers.Data.TrimIt(ref outStr);
                Syslog.Log.WriteEntry(true, outStr, "OPS_DUMP", verbosity);                
            }
            return processed;
        }

        /// <summary>
        /// Finds the first tillage operation whose day of year falls in the season's window and
        /// returns its date plus one day, with its index through index. Example for spring:
        /// operations "10/20/1" harvest, "4/10/2" disk and "4/28/2" planter give index 1 and
        /// "04/11/2". Without a tillage, the first operation in the window is used the same way;
        /// with nothing in the window, index is the operation count and the date is the last
        /// operation's date unchanged.
        /// </summary>
        private string getTillageOperationDateFromManagement(UIntPtr mgtPtr, string season, out short index) {
            index = -1;
            string startDateSpan;
            string endDateSpan;
            int seasonIndex;
            // Windows run March 15 to June 15 for spring, June 15 to September 1 for summer,
            // September 1 to December 15 for fall, and December 15 to March 15 for any other
            // season.
            if(season.Equals("Spring", StringComparison.OrdinalIgnoreCase)){
                startDateSpan = "-03-15";
                endDateSpan = "-06-15";
                seasonIndex = 2;
            } else if(season.Equals("Summer", StringComparison.OrdinalIgnoreCase)){
                startDateSpan = "-06-15";
                endDateSpan = "-09-01";
                seasonIndex = 3;
            } else if(season.Equals("Fall", StringComparison.OrdinalIgnoreCase)){
                startDateSpan = "-09-01";
                endDateSpan = "-12-15";
                seasonIndex = 0;
            } else {
                startDateSpan = "-12-15";
                endDateSpan = "-03-15";
                seasonIndex = 1;
            }
            // The windows are built in 2001 only to get days of the year; operations in any year
            // are compared by day of year.
            startDateSpan = "2001" + startDateSpan;
            endDateSpan = "2001" + endDateSpan;
            DateTime d1 = Convert.ToDateTime(startDateSpan);
            DateTime d2 = Convert.ToDateTime(endDateSpan);
            var theDate = new DateTime();
            string retStr = "";
            short retIndex=-1;
            string allTillageResults = "";

            var maxI = (short)GetAttrSize(mgtPtr, "OP_DATE");
            string outStr = "";
            string dateStr = "";
            var attrs = new List<string> { "OP_DATE", "OP_PTR", "RES_ADDED" };
            List<string> processed = new List<string>();
            int insertIndex = 0;
            short i;
            for (i = 0; i < maxI; ++i) {
                outStr = "[" + i.ToString() + "] ";
                foreach (var attr in attrs) {
                    String val = GetAttrValue(mgtPtr, attr, i);
                    if (attr.Equals("OP_DATE",StringComparison.OrdinalIgnoreCase)) {
                        dateStr = val;
                        theDate = Convert.ToDateTime(val);
                    } else if (attr.Equals("OP_PTR", StringComparison.OrdinalIgnoreCase) && index<0) {
                        short refIndex = -1;
                        if (seasonIndex != 1 && theDate.DayOfYear >= d1.DayOfYear && theDate.DayOfYear <= d2.DayOfYear) {
                            theDate = theDate.AddDays(1);
                            refIndex = i;
                        } else if (seasonIndex == 1 && (theDate.DayOfYear >= d1.DayOfYear || theDate.DayOfYear <= d2.DayOfYear)) {
                            theDate = theDate.AddDays(1);
                            refIndex = i;
                        }
                        // Remembers the first in-window operation as the fallback when no tillage
                        // is found.
                        if (retIndex < 0 && refIndex>=0) {
                            retStr = theDate.ToString("MM/dd/yyyy").Replace("200", "");
                            retIndex = refIndex;
                        }

                        string valLower = val.ToLower();
                        // Names that mention manure, fertilizer application or strip till never
                        // count, even when they contain a tillage word.
                        if (!valLower.Contains("manure") && !valLower.Contains("fert. app") && !valLower.Contains("fert app") &&
                            !valLower.Contains("strip till") && (
                            valLower.Contains("seedbed conditioner") || valLower.Contains("disk") || valLower.Contains("cultivat") || valLower.Contains("chisel")
                            || valLower.Contains("coulter") || valLower.Contains("plow") || valLower.Contains("harrow") || valLower.Contains("bed shaper") || valLower.Contains("bedder")
                            || valLower.Contains("rototill")) && refIndex>=0) {

                            allTillageResults = theDate.ToString("MM/dd/yyyy").Replace("200", "");
                            index = refIndex;
                        }
                    }
                    if (attr == "RES_ADDED" && val != "") {
                        val = Convert.ToDouble(val).ToString("n1");
                    }
                    string keyInfo = val + (attr == "OP_DATE" ? ": " : " ");
                    processed.Add(keyInfo);
                    outStr += keyInfo;
                }
                if (insertIndex == 0) {
                    processed.Insert(insertIndex, "<" + RunName + "> ");
                    insertIndex = 99;
                }
            }

            if (index < 0) {
                if (retIndex >= 0) {
                    index = retIndex;
                    allTillageResults = retStr;
                } else {
                    index = maxI;
                    allTillageResults = dateStr;
                }
            }

            return allTillageResults;
        }

        /// <summary>
        /// Lists a management's operations for the run log: a header "R2 Mgmt
        /// &lt;string&gt;[count]" and then "date[index] operation residue" per row, trimmed.
        /// </summary>
        private List<String> getOperationsFromManagement(UIntPtr mgtPtr, string mgtStr) {
            List<String> fullPath = new List<String>();
            short maxI = (short)GetAttrSize(mgtPtr, "OP_DATE");
            var key="R2 Mgmt " + mgtStr + "[" + maxI + "]";
            fullPath.Add(key);
            for (short i = 0; i < maxI; ++i) {
                key = GetAttrValue(mgtPtr, "OP_DATE", i) + "[" + i + "]";
                key+=" "+GetAttrValue(mgtPtr, "OP_PTR", i);
                key+=" "+GetAttrValue(mgtPtr, "EXT_RES_PTR", i);
                fullPath.Add(key.Trim());
            }
            return fullPath;
        }

        // Checks operations list. opp is the operation. Date is optionally used.
        private bool checkForSpecifics(string module, List<string> operations, string opp, string date, int debugVerbosity) {

            // Check for OP
            var found = operations.Find(path => path.Contains(opp)) != null;

            // Check date, if needed
            if (!String.IsNullOrWhiteSpace(date) && date.Equals("Any",StringComparison.OrdinalIgnoreCase)) {
                found |= (operations.Find(path => path.Contains(date)) != null);
            }

            // Check of "no op"
            found = operations.FindIndex(path => path.Contains("No op")) >= 0;

            // Dump list if found
            if (found) {
                // Each operation is put on its own tab-indented line of one log entry.
                var list = "Operations: ";
                foreach (var op in operations) {
                    list += "\r\n\t" + op;                    
                }
                Syslog.Log.WriteEntry(list, debugVerbosity);
            }

            return found;
        }

        private bool isMidYearCrop(UIntPtr mgtPtr) {
            return false;
        }

        /// <summary>Calculates erosion and soil solids transmission for R2. Checks input of annual arrays. Used by taskEngine.</summary>
        private R2ResultParams getR2Erosion(R2InputParams inputs) {
            return getErosion(false, inputs);
        }

        /// <summary>Calculates erosion and soil solids transmission from R2. Used by SNAP in single mode and taskengine in single and bestinput.</summary>
        private R2ResultParams getErosion(bool restartTimer, R2InputParams inputs) {

            if (restartTimer) {
                Syslog.Log.Timer.Restart();
            }
            bool fnVerbose = true;
            Syslog.Log.WriteEntry(fnVerbose, runLogName + "***** R2 getErosion " + (inputs.ModelRunType == ErosionModelRunType.Sequence ? " (seq) " : "") + "for field "+inputs.FieldName+" *****", 2);

            R2ResultParams result = new R2ResultParams();
            result.Input = inputs;
            result.SoilSymbol = inputs.SoilSymbol;
            // Set before any log line that uses runLogName.
            RunName = inputs.FarmName + "-" + inputs.FieldName;

            int errNum = -99;

            // Cleared so that it records only the attributes written by this run.
            inputs.R2Attrs.Clear();
            var zone = inputs.Zone;

            // Open all MGT managements that will persist between field runs
            OpenR2File("strip-barrier-systems\\Filter strips\\Actual width\\30-ft Cool season grass filter strip");
            OpenR2File("strip-barrier-systems\\Contour Buffer Strips\\Actual width 15 ft\\2-Cool season grass buffers not at end 15 feet wide");

            
            // Handle bad county name
            if (inputs.County.StartsWith("lacrosse")) {
                inputs.County = "La Crosse";
            }

            // Set climate, soil, and slope values
            this.SetAttrValue("CLIMATE_PTR", "climates\\USA\\Wisconsin\\" + inputs.County + " County", R2_BASE_INDEX);
            
            var soilStr = this.getR2SoilString(inputs.State, inputs.County, inputs.SoilSymbol, inputs.SoilName);
            this.SetAttrValue("SOIL_PTR", soilStr, R2_BASE_INDEX);

            if(inputs.Slopes.Count<1){
                Syslog.Log.WriteEntry("Problem no input slopes", Syslog.Log.Error);
                // Returns without running, carrying whatever status and log were set so far.
                return result;
            }
            // Only the first slope is used.
            R2SlopeParams slope = inputs.Slopes[0];

            // Set slope values
            if (slope.SegmentSlope <= 0) {
                slope.SegmentSlope = 1;
            }
            if(slope.SegmentLength<=0){
                slope.SegmentLength = 200;
            }

            this.SetAttrValue("SLOPE_STEEP", slope.SegmentSlope.ToString(), R2_BASE_INDEX);
            this.SetAttrValue("SLOPE_HYPOT", slope.SegmentLength.ToString(), R2_BASE_INDEX);

            // Apply previous crop management, yield goals, and new crop management based
            List<String> managementStrList = new List<string>();
            List<UIntPtr> managementPtrList = new List<UIntPtr>();
            string mgtStr = "";
            UIntPtr mgtPtr;
            int rotYr = 0;
            // Rotation length in years: one annual input per year.
            int cropLength = inputs.AnnualInputs.Count;
            Syslog.Log.WriteEntry(fnVerbose, runLogName + "Rotation Length (years) = " + (cropLength).ToString(), 2);
            bool problemWithR2Files=false;
            string managementsLog = "";
            foreach (var annualInput in inputs.AnnualInputs) {
                Syslog.Log.WriteEntry(fnVerbose, runLogName + annualInput.CropYear + " Crop: " + annualInput.Crop + ", Tillage:" + annualInput.Tillage + ", Manure Apps: " + annualInput.ManureApps.Count, 3);
                mgtPtr = new UIntPtr();

                // A missing crop is recorded as an input failure but processing continues with the
                // lookup.
                if (String.IsNullOrWhiteSpace(annualInput.Crop)) {
                    var msg = "Problem no crop. " + inputs.FarmName + "::" + inputs.FieldName + " " + annualInput.CropYear;
                    result.RunLog = result.RunLog + msg + "\r\n";
                    result.RunStatus = (int)RunStatusType.InputFailure;
                    Syslog.Log.WriteEntry(runLogName + msg, Syslog.Log.Error);
                }

                // Get R2 management for crop and tillage
                mgtStr = this.getR2ManagementString(annualInput.Crop, annualInput.Tillage, zone);
                if (String.IsNullOrWhiteSpace(mgtStr)) {
                    var msg = "Problem no R2 management found. " + inputs.FarmName + "::" + inputs.FieldName + " " + annualInput.CropYear + " crop:" + annualInput.Crop + " tillage:" + annualInput.Tillage;
                    result.RunLog = result.RunLog + msg + "\r\n";
                    result.LogEntry = createLogEntry(inputs, annualInput, RunStatusType.InputFailure, msg);
                    result.RunStatus = (int)RunStatusType.InputFailure;
                    Syslog.Log.WriteEntry(runLogName + msg, Syslog.Log.Error);
                }
                // The bare management string is stored back on the annual input before the year
                // suffix is added.
                annualInput.Management = mgtStr;
                ++rotYr;
                // E.g. the same management in years 1 and 3 becomes "...#1" and "...#3", so
                // OpenR2File keeps two separate handles instead of closing the first.
                mgtStr = mgtStr + "#" + rotYr; // Adds extra info to keep separate identical string
                Syslog.Log.WriteEntry(fnVerbose, runLogName + "Setting R2 management: " + mgtStr, 3);

                mgtPtr = this.OpenR2File(mgtStr);
                if (mgtPtr == UIntPtr.Zero) {
                    // Once set, later date problems are not reported again, since they would
                    // follow from the failed open.
                    problemWithR2Files = true;
                    var msg = "Problem in R2 management Farm: " + inputs.FarmName + " field: " + inputs.FieldName + " " + annualInput.CropYear+" crop:"+annualInput.Crop+" tillage:"+annualInput.Tillage;
                    result.RunLog = result.RunLog + msg + (Syslog.Log.Verbosity >= 2 ? " R2: " + mgtStr : "") + "\r\n";
                    result.RunStatus = (int)RunStatusType.InputFailure;
                    Syslog.Log.WriteEntry(this.runLogName + msg + " R2: " + mgtStr, Syslog.Log.Error);
                }
                List<String> mgPath = this.getOperationsFromManagement(mgtPtr, mgtStr);
                managementsLog += (rotYr - 1) + ". " + mgtStr + "\r\n";
                // Lines are logged from the last operation down to the first, leaving out the
                // header entry.
                for (int h = mgPath.Count-1; h > 0; --h) {
                    managementsLog += "\t" + h + "  " + mgPath[h] + "\r\n";
                }

                // Sets yield goal crop yield from input data of field (it is reset by R2 script while loading)
                if (!this.setR2YieldGoal(mgtPtr, annualInput.Crop, annualInput.YieldGoal.Crop1.Average, 1)) {
                    var msg = "Problem setting R2 yield goal " + annualInput.Crop + "[1] " + annualInput.CropYear + " to " + annualInput.YieldGoal.Crop1.Average;
                    if (mgtPtr != UIntPtr.Zero) {
                        result.RunLog = result.RunLog + msg + "\r\n";
                        result.RunStatus = (int)RunStatusType.InputFailure;
                        Syslog.Log.WriteEntry(runLogName + msg, "getErosion(1)", Syslog.Log.Warning);
                    }
                }
                if (!this.setR2YieldGoal(mgtPtr, annualInput.Crop, annualInput.YieldGoal.Crop2.Average, 2)) {
                    var msg = "Problem setting R2 yield goal " + annualInput.Crop + "[2] " + annualInput.CropYear + " to " + annualInput.YieldGoal.Crop1.Average;
                    if (mgtPtr != UIntPtr.Zero) {
                        result.RunLog = result.RunLog + msg + "\r\n";
                        result.RunStatus = (int)RunStatusType.InputFailure;
                        Syslog.Log.WriteEntry(runLogName + msg, "getErosion(2)", Syslog.Log.Warning);
                    }
                }

                // Manure
                addManureToManagement(mgtPtr, annualInput.ManureApps, annualInput.CropCount, zone);

                // Fertilizer
                addFertToManagement(mgtPtr, annualInput.FertApps, annualInput.CropCount, zone);

                // Each management gets a starting no-op when its first operation is later than the
                // zone start.
                if (rotYr == 1) {
                    this.addInitialNoOpIfNeeded(mgtPtr, zone);
                } else {
                    this.addInitialNoOpIfNeeded(mgtPtr, zone);
                }

                // Processing new crop progression
                managementPtrList.Add(mgtPtr);
                managementStrList.Add(mgtStr);

                Syslog.Log.WriteEntry(fnVerbose, runLogName + "Setting R2 yield goals for " + annualInput.CropYear + ":" + annualInput.Crop + " " + annualInput.YieldGoal.Crop1.Ave + "/" + annualInput.YieldGoal.Crop2.Ave, 3);
            }

            // STEP 2) Break chain between dates of mgmts to ensure soil profile is ready for the next crop.
            // All R2 dates must be monotonically increasing.
            // This demands that the date at the end of each crop's R2 management (aside from the last) should be adjusted 
            // so that it does not produce a non-monotonically increasing list of dates. 
            Syslog.Log.WriteEntry(fnVerbose, runLogName + "Check for date alignments between managements", 3);
            // Each management except the last is compared with the start of the next one;
            // checkEndingDates moves trailing operations back to the day before that start.
            for (var i = 0; i <= inputs.AnnualInputs.Count - 2; ++i) {
                
                Int16 opsCount;
                try {
                    // A management with no operations gives -1, which checkEndingDates accepts
                    // without change; a failed read gives 0.
                    opsCount = Convert.ToInt16(this.GetAttrSize(managementPtrList[i], "OP_DATE") - 1);
                } catch (Exception e) {
                    opsCount = 0;
                    int crpYr = 1900;
                    try {
                        crpYr = inputs.AnnualInputs[i].CropYear;
                    } catch {
                        crpYr = 1900;
                    }
                    var msg1 = "Problem in R2 OP_DATE  field: " + inputs.FieldName + " " + crpYr+"["+i+"] "+ (Syslog.Log.Verbosity >= 2 ? managementStrList[i] : "");
                    if (!problemWithR2Files) {                        
                        result.LogEntry = createLogEntry(inputs, i, RunStatusType.InputFailure, msg1);
                        result.RunLog = result.RunLog + msg1 + "\r\n";
                        result.RunStatus = (int)RunStatusType.InputFailure;
                        Syslog.Log.WriteEntry(this.runLogName + msg1 + " " + e.Message + e.StackTrace, Syslog.Log.Error);
                    }
                }
                DateTime opDate1;
                try {
                    // If the next start cannot be read, the year-1 default date is used and the
                    // failure is recorded only at verbosity 3 or more.
                    opDate1 = Convert.ToDateTime(this.GetAttrValue(managementPtrList[i + 1], "OP_DATE", R2_BASE_INDEX));
                } catch(Exception e) {
                    opDate1 = new DateTime();
                    if (Syslog.Log.Verbosity >= 3) {
                        var msg = "Problem in R2 OP_DATE  field: " + inputs.FieldName + (Syslog.Log.Verbosity >= 2 ? ":" + e.Message : "");
                        result.LogEntry = createLogEntry(inputs, i, RunStatusType.InputFailure, msg);
                        result.RunLog = result.RunLog + msg + "\r\n";
                        result.RunStatus = (int)RunStatusType.InputFailure;

                        Syslog.Log.WriteEntry(this.runLogName + "Problem in OP_DATE ending field " + inputs.FieldName + " " + e.Message + e.StackTrace, Syslog.Log.Error);
                        // Won't be written also to R2 syslog due to timing.
                    }
                }
                if (!checkEndingDates(managementPtrList[i], opsCount, opDate1, 4)) {
                    var msg = "Problem in R2 date: " + opDate1 + " field: " + inputs.FieldName + " rotation: "+(i+2)+" of "+inputs.AnnualInputs.Count+" year: "+inputs.AnnualInputs[i+1].CropYear+" crop: "+inputs.AnnualInputs[i+1].Crop;
                    if(!problemWithR2Files){
                        result.RunLog = result.RunLog + msg + "\r\n";
                        Syslog.Log.WriteEntry(this.runLogName + msg, Syslog.Log.Error);
                        result.LogEntry = createLogEntry(inputs, i + 1, RunStatusType.InputFailure, msg);
                    }
                }
            }
            // For Crop Sequences that rotate, check the wrap around from the last crop to the first
            if (inputs.AnnualInputs.Count > 1) {
                Syslog.Log.WriteEntry(true, runLogName + "Check rotation wrapround dates", 4);
                var lastIndex = inputs.AnnualInputs.Count-1;
                try {
                    var lopsCount = Convert.ToInt16(this.GetAttrSize(managementPtrList[lastIndex], "OP_DATE") - 1);
                    var opDate1 = Convert.ToDateTime(this.GetAttrValue(managementPtrList[0], "OP_DATE", R2_BASE_INDEX));
                    if (!checkEndingDates(managementPtrList[lastIndex], lopsCount, opDate1, 4)) {
                        var msg = "Problem in R2 dates field: " + inputs.FieldName + ": cannot determine wrap around date for rotation";
                        if (!problemWithR2Files) {
                            result.RunLog = result.RunLog + msg + "\r\n";
                            result.RunStatus = (int)RunStatusType.InputFailure;
                            Syslog.Log.WriteEntry(runLogName + msg, Syslog.Log.Warning);
                        }
                    }
                } catch (Exception e) {
                    var msg = "Problem in R2 dates field: " + inputs.FieldName + (Syslog.Log.Verbosity >= 2 ? ":" + e.Message : "");
                    if (Syslog.Log.Verbosity >= 3) {
                        result.RunLog = result.RunLog + msg + "\r\n";
                        result.LogEntry = createLogEntry(inputs, inputs.AnnualInputs[0], RunStatusType.InputFailure, msg);
                        result.RunStatus = (int)RunStatusType.InputFailure;
                        Syslog.Log.WriteEntry(runLogName + msg+e.StackTrace, Syslog.Log.Error);
                        // Won't be written also to R2 syslog due to timing.
                    }
                }
            }

            // With several years each management fills one slot of the rotation builder; slot 0 is
            // written directly and every later slot is first opened with "#INSERT".
            short maxManagements = (short)managementStrList.Count;
            for (Int16 i = 0; i < maxManagements; ++i) {
                // Apply management string...
                // Note: Multiple managements chain to SLOPE root object
                if (inputs.AnnualInputs.Count > 1) {
                    // Add a new entry in the chain for each management (except the first which should already exist)
                    if (i > 0) {
                        this.SetAttrValue("#RD:SLOPE_ROT_BUILD_SUB_OBJ_PTR:NUM_ROTATION_BUILDER_MANS", "#INSERT", i);
                    }
                    this.SetAttrValue("#RD:SLOPE_ROT_BUILD_SUB_OBJ_PTR:ROTATION_BUILDER_MAN_PTRS", managementStrList[i], i);
                } else {
                    // With a single year the base management points at that year's management
                    // string, suffix included.
                    this.SetAttrValue("MAN_BASE_PTR", mgtStr, R2_BASE_INDEX);
                }
            }
            // Both paths apply the rotation builder; only sequence and daily-value runs turn the
            // base rotation choice off.
            if (inputs.ModelRunType == ErosionModelRunType.Sequence || inputs.ModelRunType == ErosionModelRunType.DailyValues) {
                this.SetAttrValue("#RD:SLOPE_ROT_BUILD_SUB_OBJ_PTR:ROT_BUILD_APPLY", "Yes", R2_BASE_INDEX);
                // For getting daily values via ErosionModel.
                this.SetAttrValue("#RD:MAN_BASE_PTR:MAN_BASE_ROTATION_CHOICE", "No", R2_BASE_INDEX);
            } else {
                this.SetAttrValue("#RD:SLOPE_ROT_BUILD_SUB_OBJ_PTR:ROT_BUILD_APPLY", "Yes", R2_BASE_INDEX);
                // Need to overwrite R2 default...
                this.SetAttrValue("#RD:MAN_BASE_PTR:MAN_BASE_ROTATION_CHOICE", "Yes", R2_BASE_INDEX);
            }

            // Set rotStartDate
            setRotStartDate(zone);

            // Dump operations and yields
            DumpOperationsToSyslog(fnVerbose, inputs, 4);
            DumpYieldsToSyslog(fnVerbose, inputs, 4);

            // Single storm sizing setup
            this.SetAttrValue("SINGLE_STORM_MODEL_CHOICE", "SINGLE_STORM_MODEL_CHOICE_NORMAL", R2_BASE_INDEX);            

            // Control options (for running R2 through SnapPlus)
            Int16 numSegments = 0;
            
            // The contour system is set when a filter strip type above 1 or any contouring is
            // requested.
            if (inputs.FilterStrip>1 || inputs.Contour>0) {
                this.SetAttrValue("CONTOUR_SYSTEM_PTR", "contour-systems\\e. relative row grade 10 percent of slope grade", R2_BASE_INDEX);
            }
            // Strip cropping adds one slope segment.
            if (inputs.Contour == 2) {
                this.SetAttrValue("STRIP_BARRIER_SYSTEM_PTR", "strip-barrier-systems\\Strip cropping\\2strip rotational 0-2", R2_BASE_INDEX);
                numSegments++;
                Syslog.Log.WriteEntry(fnVerbose, runLogName + "Strip cropping added with " + R2.GetAttrSize("MAN_LAYER") + " segments", 3);
            }

            // Common filter strip size
            // Lengthen the slope length and divide by number of segments
            Syslog.Log.WriteEntry(fnVerbose, "Filterstrip (Buffer) index: " + inputs.FilterStrip, 3);
            // Edge-of-field strip: the slope is lengthened by 30, one more segment is added, the
            // field part gets length / segments and the added segment 30 with a grass management.
            // Example: length 200 without strip cropping gives 230 in total, segment 0 of 200 and
            // segment 1 of 30; with strip cropping, 100 per field segment and segment 2 of 30.
            if (inputs.FilterStrip == 1) {
                this.SetAttrValue("SLOPE_HYPOT", (slope.SegmentLength+30).ToString(), R2_BASE_INDEX);
                numSegments++;
                if (SetAttrSize("MAN_LAYER", numSegments) < 0) {
                    var msg = "Can't create new management slope segment for edge of field buffer. ErrorVal: " + errNum;
                    result.RunLog = result.RunLog + msg + "\r\n";
                    result.RunStatus = (int)RunStatusType.InputFailure;
                    result.LogEntry = createLogEntry(inputs, inputs.AnnualInputs[0], RunStatusType.InputFailure, msg);
                    Syslog.Log.WriteEntry(runLogName + msg);
                }
                var newLength = slope.SegmentLength / numSegments;
                this.SetAttrValue("SEG_HYPOT", newLength.ToString(), R2_BASE_INDEX);
                this.SetAttrValue("SEG_HYPOT", "30", numSegments);
                this.SetAttrValue("MAN_PTR", "managements\\Strip/Barrier Managements\\Cool season grass; not harvestedforsnap", (short)numSegments);
            } else if (inputs.FilterStrip == 2 && inputs.Contour<2) {
                this.SetAttrValue("STRIP_BARRIER_SYSTEM_PTR", "strip-barrier-systems\\Contour Buffer Strips\\Actual width 15 ft\\1-Cool season grass buffer midslope 15 feet wide", R2_BASE_INDEX);
                this.SetAttrValue("#RD:STRIP_BARRIER_SYSTEM_PTR:#RD:STRIP_BARRIER_MANAGEMENT:OP_DATE", "1/1/0", R2_BASE_INDEX);
                numSegments = 2;
                Syslog.Log.WriteEntry(fnVerbose, runLogName + "* One 15 ft in-field filter strip added. Number of slope segments: " + R2.GetAttrSize("MAN_LAYER"), 3);
            }
            // Stored on the inputs with the count the output reads below depend on.
            inputs.SegmentCount = numSegments;

            // Verify mgmt strings
            DumpOperationsToSyslog(fnVerbose, inputs, 2);

            // Save R2 Operation description to report on below
            inputs.R2Operations = GetR2Operations();
            inputs.R2Managements = managementStrList;

            // Run Model but don't update rotation build submodel data
            // During sequences, this is where the model might terminate early (most likely place)
            // outside of generic problems

            Syslog.Log.WriteEntry(fnVerbose, runLogName + "** Run R2 " + (inputs.ModelRunType == ErosionModelRunType.Sequence ? "(seq) " : "") + "**", 2);
            if (R2.run()) {

                // Only a status still in progress becomes Success; failures recorded during setup
                // are kept.
                if (result.RunStatus == (int)RunStatusType.InProgress) {
                    result.RunStatus = (int)RunStatusType.Success;
                }                

                // Collect result information into a table record

                if (inputs.FilterStrip == 1) {
                    if (numSegments > 0) {
                        result.AveSoilLoss = this.getNumericResult("MAN_PIECE_SED_DELIVERY", (Int16)(numSegments - 1));
                    } else {
                        var msg = "Problem: Edge of field filter strip must have more than one slope segment.";
                        result.RunLog = result.RunLog + msg + "\r\n";
                        result.RunStatus = (int)RunStatusType.InputFailure;
                        result.LogEntry = createLogEntry(inputs, inputs.AnnualInputs[0], RunStatusType.InputFailure, msg);
                        Syslog.Log.WriteEntry(runLogName + msg, Syslog.Log.Error);
                    }
                } else {
                    // Without an edge-of-field strip the average loss is the slope degradation.
                    result.AveSoilLoss = this.getNumericResult("SLOPE_DEGRAD", R2_BASE_INDEX);
                }
                
                // Get segment value of the last slope segment            
                if (numSegments > 0) {
                    result.MAN_PIECE_SED_DELIVERY = this.getNumericResult("MAN_PIECE_SED_DELIVERY", (Int16)(numSegments - 1));
                }

                result.SLOPE_DEGRAD = this.getNumericResult("SLOPE_DEGRAD", R2_BASE_INDEX);
                Syslog.Log.WriteEntry(fnVerbose, runLogName + "Field " + inputs.FieldName + " SoilLoss: " + result.AveSoilLoss.ToString("F"), 2);                

                // MAN_DURATION = Attr 100002 : Management duration (number of days) : Number
                result.ManagementDuration = this.getNumericResult("MAN_DURATION", R2_BASE_INDEX);

                // NET_C_FACTOR = Attr. 85825 : Net C factor
                result.NetCFactor = this.getNumericResult("NET_C_FACTOR", R2_BASE_INDEX);
                result.WISnapFrostFreeCN = this.getNumericResult("#RD:WI_SNAP_PTR:WI_SNAP_FROST_FREE_CN", R2_BASE_INDEX);
                inputs.RotStartDate = this.RotStartDate;

                Syslog.Log.WriteEntry(fnVerbose, runLogName + "MAN_DURATION=" + result.ManagementDuration.ToString("F"), 2);

                result.SedimentDeliveryTotal = this.getNumericResult("SLOPE_DELIVERY", R2_BASE_INDEX);
                var small = this.getNumericResult("SLOPE_DEGRAD", R2_BASE_INDEX);

                // SoilConditioningIndex 
                result.SoilConditioningIndex = this.getNumericResult("#RD:SOIL_COND_INDEX_PTR:SOIL_COND_INDEX_RESULT", R2_BASE_INDEX);

                // SoilTillageIntensityRating (STIR)
                result.SoilTillageIntensityRating = this.getNumericResult("#RD:SOIL_COND_INDEX_PTR:SOIL_COND_INDEX_STIR_VAL", R2_BASE_INDEX);

                // Sediment delivery by size class
                result.SedimentDeliveryClay = this.getNumericResult("SLOPE_NET_SIZE_CLASS_MASS_P_AREA", R2_CLAY_INDEX);
                result.SedimentDeliverySilt = this.getNumericResult("SLOPE_NET_SIZE_CLASS_MASS_P_AREA", R2_SILT_INDEX);
                result.SedimentDeliverySand = this.getNumericResult("SLOPE_NET_SIZE_CLASS_MASS_P_AREA", R2_SAND_INDEX);
                result.SedimentDeliverySmallAgg = this.getNumericResult("SLOPE_NET_SIZE_CLASS_MASS_P_AREA", R2_SMALLAGG_INDEX);
                result.SedimentDeliveryLargeAgg = this.getNumericResult("SLOPE_NET_SIZE_CLASS_MASS_P_AREA", R2_LARGEAGG_INDEX);

                // Get yearly annual outputs
                Int16 groupLength = (Int16)(inputs.AnnualInputs.Count);
                string yrlySDCDebug = "Year, Frost,Fall,Winter,Spring,Summer";
                for (Int16 i = 0; i < groupLength; ++i) {
                    yrlySDCDebug += "\r\n";
                    var r2AResult = new SnapPlus.R2AnnualResultParams();
                    r2AResult.SoilSymbol = result.SoilSymbol;
                    Int16 index0;

                    // Calculate some indexes for output reads
                    var numMgmts = numSegments + 1;
                    var iteratedLine = new string[numMgmts];
                    for(short k=0;k< numMgmts;++k){
                        iteratedLine[k] = "";
                    }

                    // Read straight from the R2 interface; R2 is known to exist here because the
                    // run succeeded.
                    r2AResult.Dates = R2.GetAttrValue("YEARLY_DATES", i);
                    var siteSpecificFilterStrip = "SEG_YEARLY_SOIL_LOSS"; // Attr 86012 Information Location.Segment-Yearly-History.Yearly sim soil loss : Tn/Acre
                    var siteSpecificFilterStripSedDel = "SEG_YEARLY_SED_DEL"; // Attr 86011 : Information Location.Segment-Yearly-History.Yearly sediment delivery : Tn/Acre
                    Int16 offset = 0;
                    Int16 offset2 = 0;
                    // Yearly segment arrays are segment-major, index = segment * years + year.
                    // Soil loss always reads segment 0 (offset 0), while sediment delivery reads
                    // segment 1 with an edge-of-field strip, or 2 when strip cropping is added;
                    // e.g. 3 years, offset2 1 and year index 2 read index 5. An in-field strip
                    // reads slope degradation instead.
                    if (inputs.Contour == 0 && inputs.FilterStrip == 0) {
                        // Note: YEARLY_SOIL_LOSS & YEARLY_SED_DEL can also be used to output the same info as index2-0

                    } else if (inputs.Contour == 0 && inputs.FilterStrip == 1) {
                        // Edge of field 30 feet
                        offset2 = 1;
                    } else if (inputs.Contour == 0 && inputs.FilterStrip == 2) {
                        // All slope filterStrip
                        siteSpecificFilterStrip = "SLOPE_YEARLY_DEGRAD"; // Attr 86010 Info Loc.Slope-Yearly-History.Yearly degradation : Tn/Acre
                    } else if (inputs.Contour == 1 && inputs.FilterStrip == 0) {
                        offset = 0;

                    } else if (inputs.Contour == 1 && inputs.FilterStrip == 1) {
                        offset2 = 1;
                    } else if (inputs.Contour == 1 && inputs.FilterStrip == 2) {
                        siteSpecificFilterStrip = "SLOPE_YEARLY_DEGRAD";

                    } else if (inputs.Contour == 2 && inputs.FilterStrip == 0) {
                        siteSpecificFilterStrip = "SEG_YEARLY_SOIL_LOSS";
                        offset = 0;

                    } else if (inputs.Contour == 2 && inputs.FilterStrip == 1) {
                        offset2 = 2;

                    } else if (inputs.Contour == 2 && inputs.FilterStrip == 2) {
                    }

                    if (siteSpecificFilterStrip.Equals("none",StringComparison.OrdinalIgnoreCase)) {
                        r2AResult.SoilLoss = (double)-9999;
                    } else {
                        r2AResult.SoilLoss = this.getNumericResult(siteSpecificFilterStrip, (Int16)(offset * groupLength + i)); ;
                    }
                    r2AResult.SedDeliveryTotal = this.getNumericResult(siteSpecificFilterStripSedDel, (Int16)(offset2 * groupLength + i));

                    // Debug values for every segment of this year, using the same segment-major
                    // layout.
                    for (short k = 0; k <= numSegments; ++k) {
                        iteratedLine[k] += "soilLoss=" + this.getNumericResult("SEG_YEARLY_SOIL_LOSS", System.Convert.ToInt16((k * groupLength + i))).ToString() + ":";
                        iteratedLine[k] += "soilLossDegrad=" + this.getNumericResult("SEG_YEARLY_DEGRAD", System.Convert.ToInt16((k * groupLength + i))).ToString() + ":";
                        iteratedLine[k] += "sedDelTot=" + this.getNumericResult("SEG_YEARLY_SED_DEL", System.Convert.ToInt16((k * groupLength + i))).ToString() + ":";
                    }

                    // Frost free CN
                    r2AResult.FrostFreeCN = this.getNumericResult("#RD:WI_SNAP_PTR:WI_SNAP_FROST_FREE_YEARLY_CN", i);
                    yrlySDCDebug+=(i+1) + ", " + r2AResult.FrostFreeCN.ToString("N3") + ", ";

                    // Get daily values (CNs and Covers) from R2 (for annual year i)
                    var annualInput = inputs.AnnualInputs[i];
                    r2AResult.CropYear = annualInput.CropYear;
                    r2AResult.FieldID = annualInput.FieldID;
                    r2AResult.SoilSymbol = inputs.SoilSymbol;

                    // Fall
                    try {
                        // Rotation years are 1-based for getDailyR2Values; a failure in one season
                        // is logged and leaves only that season's values unset.
                        DailyR2Values values = this.getDailyR2Values(i + 1, groupLength, 0, zone);
                        yrlySDCDebug+=values.CurveNumber.ToString("N3") + ", ";
                        r2AResult.FallCN = values.CurveNumber;
                        r2AResult.FallSurfaceCover = values.SurfaceCover;
                        r2AResult.FallCanopyCover = values.CanopyCover;                        
                        annualInput.CoverDate[0] = values.CoverDate;

                    } catch (Exception e) {
                        var msg = "Problem with Daily R2 Values for FALL in field " + inputs.FieldName + " rot year " + i;
                        result.RunLog = result.RunLog + msg + "\r\n";
                        Syslog.Log.WriteEntry(runLogName + msg + ":" + e.Message, Syslog.Log.Error);
                    }

                    // Winter
                    try {
                        // Winter gives only the debug curve number and the cover date; no winter
                        // values go into the annual result.
                        DailyR2Values values = this.getDailyR2Values(i + 1, groupLength, 1, zone);
                        yrlySDCDebug+=values.CurveNumber.ToString("N3").PadLeft(3,'0') + ", ";
                        annualInput.CoverDate[1] = values.CoverDate;
                    } catch (Exception e) {
                        var msg = "Problem with Daily R2 Values for WINTER in field " + inputs.FieldName + " rot year " + i;
                        result.RunLog = result.RunLog + msg + "\r\n"; ;
                        Syslog.Log.WriteEntry(runLogName + msg + ":" + e.Message, Syslog.Log.Error);
                    }

                    // Spring
                    try {
                        DailyR2Values values = this.getDailyR2Values(i+1, groupLength, 2, zone);
                        yrlySDCDebug+=values.CurveNumber.ToString("N3") + ", ";
                        r2AResult.SpringCN = values.CurveNumber;
                        r2AResult.SpringSurfaceCover = values.SurfaceCover;
                        r2AResult.SpringCanopyCover = values.CanopyCover;
                        r2AResult.SpringSurfaceResCov = values.SpringSurfaceResidueCover;

                        annualInput.CoverDate[2] = values.CoverDate;
                    } catch (Exception e) {
                        var msg = "Problem with Daily R2 Values for SPRING in field " + inputs.FieldName + " rot year " + i;
                        result.RunLog = result.RunLog + msg + "\r\n"; ;
                        Syslog.Log.WriteEntry(runLogName + msg + ":" + e.Message, Syslog.Log.Error);
                    }

                    // Summer
                    try {
                        DailyR2Values values = this.getDailyR2Values(i + 1, groupLength, 3, zone);
                        yrlySDCDebug += values.CurveNumber.ToString("N3") + ", ";
                        r2AResult.SummerCN = values.CurveNumber;
                        r2AResult.SummerSurfaceCover = values.SurfaceCover;
                        r2AResult.SummerCanopyCover = values.CanopyCover;

                        annualInput.CoverDate[3] = values.CoverDate;
                    } catch (Exception e) {
                        var msg = "Problem with Daily R2 Values for SUMMER in field " + inputs.FieldName + " rot year " + i;
                        result.RunLog = result.RunLog + msg + "\r\n"; ;
                        Syslog.Log.WriteEntry(runLogName + msg + ":" + e.Message, Syslog.Log.Error);
                    }

                    // Accumulate sediment numbers for field and all segments
                    if (inputs.Contour == 2) {
                        // Yearly size-class arrays are class-major, index = class * years + year;
                        // e.g. 2 years and year index 1 read sand at 2 * 2 + 1 = 5.
                        index0 = (short)(0 + i);
                        r2AResult.SedDeliveryClay = this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", index0);

                        Int16 index1 = (Int16)(1 * groupLength + i);
                        r2AResult.SedDeliverySilt = this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", index1);

                        Int16 index2 = (Int16)(2 * groupLength + i);
                        r2AResult.SedDeliverySand = this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", index2);

                        Int16 index3 = (Int16)(3 * groupLength + i);
                        r2AResult.SedDeliverySmallAgg = this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", index3);

                        Int16 index4 = (Int16)(4 * groupLength + i);
                        r2AResult.SedDeliveryLargeAgg = this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", index4);
                    } else {
                        // just bare (50-50, sand, silt clay) ground (or any other site specific config with 3 segments)
                        index0 = (short)(0 + i);
                        r2AResult.SedDeliveryClay = this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", index0);

                        Int16 index1 = (Int16)(1 * groupLength + i);
                        r2AResult.SedDeliverySilt = this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", index1);

                        Int16 index2 = (Int16)(2 * groupLength + i);
                        r2AResult.SedDeliverySand = this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", index2);

                        Int16 index3 = (Int16)(3 * groupLength + i);
                        r2AResult.SedDeliverySmallAgg = this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", index3);

                        Int16 index4 = (Int16)(4 * groupLength + i);
                        r2AResult.SedDeliveryLargeAgg = this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", index4);
                    }
                    for (short k = 0; k <= numSegments; ++k) {
                        iteratedLine[k] += "clay seg=" + this.getNumericResult("SEG_YEARLY_SED_CLASS_MASS_P_AREA", System.Convert.ToInt16((0 + i))).ToString() + ":";
                        iteratedLine[k] += "clay slope=" + this.getNumericResult("SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA", System.Convert.ToInt16((0 + i))).ToString() + ":";
                    }

                    // load debug output strings
                    for (short k = 0; k <= numSegments; ++k) {
                        // The per-segment lines are kept on the annual result as notes.
                        r2AResult.SedDeliveryNotes+="\r\nSEG["+k+"] "+iteratedLine[k];
                    }

                    result.AnnualResults.Add(r2AResult);
                }

            } else {// R2.run() is not-true
                // A failed run marks soil loss with -9999 and returns no annual results.
                result.AveSoilLoss = (double)-9999;
                result.RunStatus = (int)RunStatusType.Failure;
                var msg = "Problem: R2 Run Soil loss calculation failed to run for " + inputs.FarmName + "::" + inputs.FieldName;
                result.RunLog+=msg;
                // The 1900 goes to the index overload, so unless there are that many annual inputs
                // the entry's year falls back to 1900.
                result.LogEntry = createLogEntry(inputs, 1900, RunStatusType.Failure, msg);
                result.RunStatus = (int)RunStatusType.InputFailure;
                Syslog.Log.WriteEntry(runLogName + msg, Syslog.Log.Error);
            }

            Syslog.Log.WriteEntry(fnVerbose, runLogName + "***** Finished R2 getErosion " + (inputs.ModelRunType == ErosionModelRunType.Sequence ? "(seq) " : "") + " for field " + inputs.FieldName + " *****", 2);

            return result;
        }
        /// <summary>
        /// The year comes from the annual input, or 1900 when it cannot be read, e.g. for a null
        /// input.
        /// </summary>
        private RunLogEntry createLogEntry(R2InputParams inputs, SnapPlus.R2AnnualInputParams annualInput, int status, string message) {
            int year=1900;
            try {
                year = annualInput.CropYear;
            } catch {
                year = 1900;
            }
            return new RunLogEntry(inputs.FieldID, inputs.FieldName, year, status, inputs.ModelType, message);
        }
        private RunLogEntry createLogEntry(R2InputParams inputs, SnapPlus.R2AnnualInputParams annualInput, RunStatusType runStatus, string message) {            
            return createLogEntry(inputs, annualInput, (int)runStatus, message);            
        }
        /// <summary>
        /// The year comes from the annual input at index i, or 1900 when the index is out of range.
        /// </summary>
        private RunLogEntry createLogEntry(R2InputParams inputs, int i, int status, string message) {
            int year = 1900;
            try {
                year = inputs.AnnualInputs[i].CropYear;
            } catch {
                year = 1900;
            }
            return new RunLogEntry(inputs.FieldID, inputs.FieldName, year, status, inputs.ModelType, message);
        }
        private RunLogEntry createLogEntry(R2InputParams inputs, int i, RunStatusType runStatus, string message) {
            return createLogEntry(inputs, i, (int)runStatus, message);
        }

        #endregion MODEL Functions

        #region PUBLIC SnapPlus Interface Functions

        /// <summary>Calls for R2 through db.</summary>
        public R2ResultParams calcR2Erosion(R2InputParams input) {

            // Replaced by getErosion's result once the run starts; the early returns fill this
            // one.
            R2ResultParams result = new R2ResultParams();
            // Must be set before the run, because the attribute setters and RotLastDate read it.
            this.Inputs = input;

            // Check inputs
            try{
                // The first failing rule throws; the field is then reported as an input failure
                // with outputs set to -9999 and R2 is not touched.
                checkInput(input);
            }catch(ErosionModelInputException e){
                result.Input = input;
                invalidateR2Result(result);
                result.RunStatus = (int)RunStatusType.InputFailure;
                var msg = "Field "+input.FieldName+": "+e.Message;
                int errorYear = e.Year;
                if(errorYear==0){
                    // Get smallest good crop year in sequence...
                    try {
                        foreach (var annualInput in input.AnnualInputs) {
                            errorYear = Math.Min(annualInput.CropYear, errorYear);
                        }
                    } catch {
                    }
                }
                result.LogEntry = new RunLogEntry(input.FieldID, input.FieldName, e.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.Erosion, e.Message+" "+input.RotStartDate);
                result.RunLog = msg + "\r\n";
                result.RunStatus = (int)RunStatusType.InputFailure;
                Syslog.Log.WriteEntry("Problem ErosionModel input for "+input.FarmName +" --- "+ msg, Syslog.Log.Warning);
                return result;
            }

            // Run R2
            if (R2 == null || R2.isConnected != true) {
                result.Input = input;
                invalidateR2Result(result);
                result.RunStatus = (int)RunStatusType.Failure;
                result.RunLog = "No R2 connection on run for " + input.FarmName + "::" + input.FieldName+"\r\n";
                Syslog.Log.WriteEntry(result.RunLog, Syslog.Log.Error);
                return result;
            }

            double k2 = 0;
            try {
                // A soil without a positive erodibility, or one whose lookup throws, is rejected
                // before running, with soil loss -9999.
                k2 = GetLookup.Data.getR2SoilK(input.State, input.County, input.SoilSymbol, input.SoilName);
            } catch {
                k2 = 0;
            }
            if(k2<=0){
                result.Input = input;
                result.AveSoilLoss = -9999;
                result.RunStatus = (int)RunStatusType.InputFailure;
                result.RunLog = "Problem with ErosionModel erodability for " + input.FarmName + " --- " + input.FieldName + 
                    "  State: "+input.State + " County: "+input.County + " SoilSymbol: "+input.SoilSymbol+ " SoilName: "+input.SoilName+"\r\n";
                Syslog.Log.WriteEntry(result.RunLog, Syslog.Log.Error);
                return result;
            }
            // Run R2

            // Save and free up (and reopen) persistent R2 files
            // Flush the R2 File Attribute Profile for successive model runs

            try {
                // The profile must flush before the files are closed; getErosion opens them again,
                // and the result of closing is not checked.
                if (FlushProfile()) {
                    this.CloseR2Files();
                    // Load, adjust, and save values to profile() variables into newly opened associations
                    try {
                        result = this.getR2Erosion(input);
                        // Outputs of a run that ended with a negative status are replaced with
                        // -9999.
                        if (result.RunStatus < 0) {
                            invalidateR2Result(result);
                        }
                        result.SoilK = k2;
                        // T and texture come from the lookup database only, without the R2
                        // fallback that getSoilT and getSoilTexture use.
                        result.SoilT = GetLookup.Data.getR2SoilT(input.State, input.County, input.SoilSymbol, input.SoilName);
                        result.SoilTexture = GetLookup.Data.getR2SoilTexture(input.State, input.County, input.SoilSymbol, input.SoilName);
                    } catch (Exception e) {
                        result.AveSoilLoss = (double)-9999;
                        result.RunStatus = (int)RunStatusType.Failure;
                        result.RunLog += "Problem flushing R2 Profile for: " + input.FarmName + " --- " + input.FieldName + "\r\n";
                        Syslog.Log.WriteEntry(e.Message, result.RunLog, Syslog.Log.Error);
                    }
                } else {
                    result.AveSoilLoss = (double)-9999;
                    result.RunStatus = (int)RunStatusType.Failure;
                    result.RunLog += "Problem flushing R2 Profile for: " + input.FarmName + " --- " + input.FieldName + "\r\n";
                    Syslog.Log.WriteEntry(result.RunLog, Syslog.Log.Error);
                }
            } catch (Exception e) {
                // Some error occured in the R2 run.
                invalidateR2Result(result);
                result.RunStatus = (int)RunStatusType.Failure;
                result.RunLog = result.RunLog + "Problem in R2 run for field " + input.FieldName;                
                // Status -100 marks a failure before the operation list was captured in
                // getErosion.
                if(input.R2Operations==null || input.R2Operations.Count==0){
                    result.RunStatus = -100;
                    result.RunLog += ": Missing R2 Operations";
                }
                result.RunLog += "\r\n";
                Syslog.Log.WriteEntry(result.RunLog+"::" + e.Message + e.StackTrace, Syslog.Log.Error);
            }
            // Set again here so that every path out of the run carries the input.
            result.Input = input;
            return result;
        }

        /// <summary>Checks R2 inputs for qualifying errors.</summary>
        private void checkInput(R2InputParams input){
            if (input.FieldID == Guid.Empty) {
                throw new ErosionModelInputException("Field is missing");
            }
            if (String.IsNullOrWhiteSpace(input.SoilName)) {
                throw new ErosionModelInputException("No critical soil map unit defined");
            }
            foreach (var slope in input.Slopes) {
                if (slope.SegmentLength <= 0) {
                    throw new ErosionModelInputException("Slope length of 0 found");
                }
            }
            if (input.ModelRunType == ErosionModelRunType.Normal || input.ModelRunType == ErosionModelRunType.Sequence || input.ModelRunType == ErosionModelRunType.DailyValues) {
                if (input.AnnualInputs.Count == 0) {
                    throw new ErosionModelInputException("Annual inputs from cropping are missing");
                }
                // A rotation longer than the number of cropping years is rejected; fewer years
                // than inputs is allowed.
                if (input.SequenceLength > input.AnnualInputs.Count) {
                    throw new ErosionModelInputException("Invalid rotation data -- rotation length: " + input.SequenceLength + " cropping years: " + input.AnnualInputs.Count);
                }                

                foreach (var annual in input.AnnualInputs) {
                    if (annual.CropYearInRotation) {
                        if(Utility.Parsers.Data.isEmptyOrNone(annual.Crop)){
                            throw new ErosionModelInputException("No crop in year " + annual.CropYear);
                        }
                        if (annual.CropYear == 0) {
                            throw new ErosionModelInputException("Bad cropYear " + annual.CropYear);
                        }
                        if (String.IsNullOrWhiteSpace(annual.Tillage)) {
                            Syslog.Log.WriteEntry("No tillage in year " + annual.CropYear, Syslog.Log.Error);
                            throw new ErosionModelInputException("No tillage in year " + annual.CropYear, annual.CropYear);
                        }
                        // A yield goal of exactly 0 passes; only a missing goal or a negative
                        // average fails.
                        if (annual.YieldGoal == null || annual.YieldGoal.Crop1 == null || annual.YieldGoal.Crop1.Average < 0) {
                            Syslog.Log.WriteEntry("No yield goal in year " + annual.CropYear, Syslog.Log.Error);
                            throw new ErosionModelInputException("No yield goal in year " + annual.CropYear);
                        }
                    }
                }
            }
        }

        // Invalidate results that are not likely applicable.
        private void invalidateR2Result(R2ResultParams r2result) {
            // Uses the same -9999 marker that getNumericResult returns for a missing value; annual
            // results and SLOPE_DEGRAD are left as they are.
            r2result.AveSoilLoss = -9999;
            r2result.NetCFactor = -9999;
            r2result.SedimentDeliveryClay = -9999;
            r2result.SedimentDeliveryLargeAgg = -9999;
            r2result.SedimentDeliverySand = -9999;
            r2result.SedimentDeliverySilt = -9999;
            r2result.SedimentDeliverySmallAgg = -9999;
            r2result.SedimentDeliveryTotal = -9999;
            r2result.SmallSedimentFraction = -9999;
            r2result.SoilConditioningIndex = -9999;
            r2result.SoilTillageIntensityRating = -9999;
            r2result.WISnapFrostFreeCN = -9999;
        }

        /// <summary>Calls for R2 via ErosionModel. SnapPlusSubModel calls for updating.</summary>
        public override bool Update() {
            // Creates a fresh result wrapper, then runs calcR2Erosion on the input parameters; it
            // returns true whatever the run status, so callers read the status from the result.
            this.Result = new SnapPlusModelResult<R2InputParams, R2ResultParams>();
            this.Result.Params = new R2ResultParams();
            this.Result.Input = this.Input;
            this.Result.Params = this.calcR2Erosion(this.Input.Params);
            return true;
        }

        public override SnapPlusModelInput<R2InputParams> getInput(R2InputParams inputParams) {
            return base.getInput(inputParams);
        }

        public override SnapPlusModelInput<R2InputParams> getInput() {
            return base.getInput();
        }

        public override R2InputParams getInputParams() {
            // Returns the parameters of the last calcR2Erosion call, or null before the first.
            return this.Inputs;
        }

        #endregion PUBLIC SnapPlus Interface Functions

        #region Util

        public DejaDAL.ModelResultsR2 convertToModelResultsR2(SnapPlus.R2AnnualResultParams result, DejaDAL.ModelResultsR2 resultR2) {
            // Copies the annual values into the database record; the soil symbol alone goes the
            // other way, from the record into the annual result.
            result.SoilSymbol = resultR2.SoilSymbol;
            resultR2.FallCanopyCover = result.FallCanopyCover;
            resultR2.FallCN = result.FallCN;
            resultR2.FallSurfaceCover = result.FallSurfaceCover;
            resultR2.FrostFreeCN = result.FrostFreeCN;
            resultR2.SedDeliveryClay = result.SedDeliveryClay;
            resultR2.SedDeliveryLargeAgg = result.SedDeliveryLargeAgg;
            resultR2.SedDeliverySand = result.SedDeliverySand;
            resultR2.SedDeliverySilt = result.SedDeliverySilt;
            resultR2.SedDeliverySmallAgg = result.SedDeliverySmallAgg;
            resultR2.SedDeliveryTotal = result.SedDeliveryTotal;
            resultR2.SoilLoss = result.SoilLoss;
            resultR2.SpringCanopyCover = result.SpringCanopyCover;
            resultR2.SpringCN = result.SpringCN;
            resultR2.SpringSurfaceCover = result.SpringSurfaceCover;
            resultR2.SpringSurfaceResidueCover = result.SpringSurfaceResCov;
            resultR2.SummerCanopyCover = result.SummerCanopyCover;
            resultR2.SummerCN = result.SummerCN;
            resultR2.SummerSurfaceCover = result.SummerSurfaceCover;
            return resultR2;
        }

        /// <summary>Dumps the operation names to syslog. Used for debug.</summary>
        public void DumpOperationsToSyslog(bool useTimer, R2InputParams rotInputParams, int debugVerbosity) {
            // Returns before reading any operations when the log would drop the message.
            if (debugVerbosity > Syslog.Log.Verbosity) return;
            var operations = GetR2Operations();

            Syslog.Log.WriteEntry(useTimer, "<" + this.RunName + "> ** Getting R2 operations for field " + rotInputParams.FieldName + " **", debugVerbosity);

            int k = 0;
            var output = "<" + this.RunName + "> ** R2 operations for field " + rotInputParams.FieldName + " **\r\n";
            foreach (var op in operations) {
                output += "#" + k + " " + op + "\r\n";
                ++k;
            }
            Syslog.Log.WriteEntry(useTimer, output, debugVerbosity);
        }

        /// <summary>Dumps R2 yields inserted into model run to syslog. Used for debug.</summary>
        public void DumpYieldsToSyslog(bool useTimer, R2InputParams rotInputParams, int debugVerbosity) {
            if (debugVerbosity > Syslog.Log.Verbosity) return;
            // Entries that do not parse print as 0, since TryParse sets the value to 0; values are
            // rounded to two places, e.g. 3.456 prints as "3.46".
            var size = GetAttrSize("#RD:SLOPE_YIELD_INPUTS_PTR:YIELD_INPUTS_YIELD");
            var log = "<" + this.RunName + "> ** R2 yields for field " + rotInputParams.FieldName + " **\r\n";
            for (var i = 0; i < size; ++i) {
                var text = GetAttrValue("#RD:SLOPE_YIELD_INPUTS_PTR:YIELD_INPUTS_YIELD", (short)i).Trim();
                if (!String.IsNullOrWhiteSpace(text)) {
                    double val = -1;
                    double.TryParse(text, out val);
                    val = Math.Round(val, 2);
                    log += i + ". " + val.ToString("#######0.##");
                }
            }
            Syslog.Log.WriteEntry(useTimer, log, debugVerbosity);
        }

        /// <summary>Gets the operation string for the current values on the R2 core (string contains OP_DATE, OP_PTR, & MAN_OP_VEG_NUM_HARV_UNITS)</summary>
        public List<string> GetR2Operations() {
            var r2Ops = new List<string>();
            var attrSize = GetAttrSize("#RD:MAN_BASE_PTR:OP_DATE");
            for (Int16 i = 0; i < attrSize; ++i) {
                try {
                    string opString = "";
                    string opDateStr = GetAttrValue("#RD:MAN_BASE_PTR:OP_DATE", i) + ": " + GetAttrValue("#RD:MAN_BASE_PTR:OP_PTR", i);
                    opString += opDateStr;
                    double yield = this.getNumericResult("#RD:MAN_BASE_PTR:MAN_OP_VEG_NUM_HARV_UNITS", i);
                    if (yield != -9999) {
                        opString += " Yield goal: " + yield;
                    }
                    // The match is tested only past position 0, which holds for these entries
                    // since the date comes first.
                    if (opString.IndexOf("Manure spreader, slurry") > 0 || opString.IndexOf("Manure injector") > 0) {
                        opString += ": " + GetAttrValue("#RD:MAN_BASE_PTR:EXT_RES_PTR", i) + "- added:" + getNumericResult("#RD:MAN_BASE_PTR:RES_ADDED", i).ToString("f0");
                        
                    }
                    r2Ops.Add(opString);                   
                } catch (Exception e) {
                    // A failing operation is logged and left out, so the list can be shorter than
                    // the operation count.
                    Syslog.Log.WriteEntry("<" + RunName + "> Problem in R2 operation " + i+":"+e.Message, Syslog.Log.Error);
                }
            }

            return r2Ops;
        }

        #endregion Util
    }
}
