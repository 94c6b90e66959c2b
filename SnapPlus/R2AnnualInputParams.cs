using SnapPlus.Abstract;
using SnapPlus.Models;
using System;
using System.Collections.Generic;
namespace SnapPlus
{
    /// <summary>
    /// Serializable so a whole run's inputs can be stored or passed as one record; Clone below
    /// gives callers an independent copy before changing one.
    /// </summary>
    [Serializable]
    public class R2AnnualInputParams : AbstractSnapPlusModel, ICloneable
    {   // This structure is just the array of input parameters that are passed to the model in a call. 
        //      1) it's here just for handy self-documentation of the order of the parameters.  
        //      2) it's also useful for creating a single location that can be dumped for a log file

        // Annual Run Setup
        public Guid FieldID;
        public int CropYear;
        public bool IsFauxYear;
        public bool CropYearInRotation = true;
        public string Crop;
        public int CropCount;
        // Rotation Info
        public string Tillage;
        /// <summary>
        /// Fixed at four slots; entries stay null until set, and DumpToText prints the array's type
        /// name, not its contents.
        /// </summary>
        public string[] CoverDate = new string[4];
        public YieldGoalData YieldGoal;

        public List<ManureAppParamsRec> ManureApps = new List<ManureAppParamsRec>();                // A list of manure application events, this is optional.
        public List<FertAppParamsRec> FertApps = new List<FertAppParamsRec>();                      // A list of fertilizer application events, this is optional.
        public string Management; //Termination methods for cover crops, Denoted in parentheses in 2020 Factors.txt

        /// <summary>
        /// Lists every public field by reflection, so a new public field shows up in the log with
        /// no change here; null fields are skipped entirely.
        /// </summary>
        public string DumpToText()          // Dump out a description of the instance of the parameters
        {
            String retval = "";
            String CRLF = "\r\n";
            String pad = "\t";
            Type myType = this.GetType();
            string ClassName = this.GetType().Name;
            string Spaces = "";
            for (int i = 0; i < ClassName.Length; i++)
                Spaces += "=";
            retval += ("*** " + ClassName + " ***" + CRLF);
            retval += ("    " + Spaces + "    " + CRLF);
            retval += CRLF;
            retval += ("    I N P U T S" + CRLF);
            retval += ("    ===========" + CRLF);
            System.Reflection.FieldInfo[] fi = myType.GetFields();
            int width = 0;
            foreach (System.Reflection.FieldInfo field in fi)
                width = Math.Max(width, field.Name.Length);
            foreach (System.Reflection.FieldInfo field in fi)
            {
                // No field here is named Input, so this filter currently passes everything.
                if (field.Name != "Input")                          // exclude the Input record from being output again
                {
                    object thatVal = field.GetValue(this);
                    ClassName = String.Format("{0," + width.ToString() + "}", field.Name);          // right justified
                    if (thatVal != null)
                        retval += ClassName + pad + (thatVal != null ? thatVal.ToString() : null) + CRLF;
                }
            }
            //we are done

            return retval;
        }

        public object Clone()
        {
            R2AnnualInputParams thatOne = new R2AnnualInputParams();
            // MemberwiseClone copies every field at once; the object created just above is
            // discarded.
            thatOne = (R2AnnualInputParams)this.MemberwiseClone();
            // The clone gets its own list so adding or removing manure events on it leaves the
            // source untouched.
            thatOne.ManureApps = new List<ManureAppParamsRec>();
            foreach (ManureAppParamsRec mar in ManureApps)              // duplicate each sub-record also
                thatOne.ManureApps.Add((ManureAppParamsRec)mar.Clone());
            // YieldGoal must be non-null here or Clone throws. FertApps and CoverDate get their own
            // list and array, so changing those on the copy leaves the source untouched.
            thatOne.YieldGoal = (YieldGoalData)YieldGoal.Clone();
            if (FertApps != null)
                thatOne.FertApps = new List<FertAppParamsRec>(FertApps);
            if (CoverDate != null)
                thatOne.CoverDate = (string[])CoverDate.Clone();
            return thatOne;
        }


    } // EOClass
} // EONamespace
