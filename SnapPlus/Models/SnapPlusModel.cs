/*
 * Base class for a single model run over one farm, field and year. A manager sets Farm, Field and
 * the year properties, fills Input, then calls Update. In this base, Update only creates an empty
 * Result of type Tresult that is tied to that Input. Messages added with WriteLog build up in Log,
 * and GetLog reads them back as one text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Timers;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlus.DejaDAL;




namespace SnapPlus.Models
{
    public abstract class SnapPlusModel<Tinput,Tresult> : AbstractSnapPlusModel
        where Tresult : new()
    {
        public List<LogMessage> Log = new List<LogMessage>();
        public bool InRotation;

        public Farms Farm
        {
            get;
            set;
        }
        public Fields Field
        {
            get;
            set;
        }
        public int CropYear
        {
            get;
            set;
        }
        public int StartYear
        {
            get;
            set;
        }
        public int EndYear
        {
            get;
            set;
        }
        public int PlanYear
        {
            get;
            set;
        }

        public SnapPlusModelInput<Tinput> Input;
        public SnapPlusModelResult<Tinput,Tresult> Result;

        public bool SoilErosionOnly;

        public SnapPlusModel() { }
        public virtual bool Init() { return true; }
        /// <summary>
        /// Loads the lookup database and reports success only when at least one row was read, so
        /// zero rows gives false.
        /// </summary>
        public virtual bool Init(String lookupDatabaseFile)
        {
            int rowCount = GetLookup.Data.InitializeLookup(lookupDatabaseFile);
            return rowCount > 0;
        }

        public abstract Tinput getInputParams();

        public virtual SnapPlusModelInput<Tinput> getInput(Tinput inputParams)
        {
            SnapPlusModelInput<Tinput> input = getInput();
            input.Params = inputParams;

            return input;
        }

        /// <summary>
        /// Copies the farm and field identity when they are set. A CropYear of 0 means no year is
        /// chosen, so Year and CropYearID keep their defaults. Otherwise the crop-year record is
        /// looked up by farm, field and year, which needs both Farm and Field to be set.
        /// </summary>
        public virtual SnapPlusModelInput<Tinput> getInput()
        {
            SnapPlusModelInput<Tinput> input = new SnapPlusModelInput<Tinput>();
            if (Farm != null)
            {
                input.FarmID = Farm.ID;
                input.FarmName = Farm.Name;
            }
            if (Field != null)
            {
                input.FieldID = Field.ID;
                input.FieldName = Field.Name;
            }
            if (CropYear != 0)
            {
                input.Year = CropYear;
                input.CropYearID = GetData.Data.getCropYear(Farm.ID, Field.ID, CropYear).ID;
            }

            return input;
        }

        public virtual bool Update()
        {
            //--------------------------------------------------------------------
            // This version is supplied for backwards compatability with testing.
            // New Run ... ignore the return value.
            // The standard manager-based run will ignore the return value as well.
            //--------------------------------------------------------------------
            Result = new SnapPlusModelResult<Tinput, Tresult>(); //Plugins need to overrided creation logic and setting

            // Each call replaces Result, so a result from an earlier year is not reused, and the
            // new result keeps a reference to the current Input.
            Result.Params = new Tresult();
            Result.Input = Input;
            return true;
        }

        public virtual String GetLog()
        {
            String logText = "";

            // Messages are joined without separators, but WriteLog already appends CRLF to each
            // one, so the text has one line per entry.
            foreach(LogMessage log in this.Log)
            {
                logText += log.Message;
            }

            return logText;
        }

        public virtual void WriteLog(String msg, int level)
        {
            Log.Add(new LogMessage(msg + "\r\n", level));
        }

        public virtual void WriteLog(String msg, EventLogEntryType entryType)
        {
            Log.Add(new LogMessage(msg + "\r\n", entryType));
        }

    }


}
