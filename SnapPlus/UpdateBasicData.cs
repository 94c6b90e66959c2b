/*
 * Wraps save, delete and refresh calls on BasicDataAccess.Data so that failures are logged through
 * Syslog and turned into return codes instead of exceptions. Saves go through only while
 * GetBasic.Data reports the data as writable, and refreshes only while the database is active.
 * IsValidFarm builds on these helpers: when more than one farm record exists, it keeps one farm
 * that has related data, deletes the others, and copies some of their text into the kept farm.
 * Callers get a count or a status code back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.BasicDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus
{
    public class UpdateBasicData:AbstractSnapPlus
    {
        string className = "UpdateBasicData::";
        /// <summary>
        /// Counts save calls in a row that were skipped because the data was read-only; any save
        /// made while writable resets it to zero.
        /// </summary>
        int SaveToReadOnlyCount = 0;

        public UpdateBasicData()
        {
        }

        /// <summary>
        /// Saves all pending basic data and returns the count from BasicDataAccess.Data.Save. It
        /// returns 0 when the data is read-only or the save throws.
        /// </summary>
        public int SaveToDatabase()
        {
            int retval = 0;

            if (GetBasic.Data.IsReadOnly == false) 
            {
                SaveToReadOnlyCount = 0;
  
                try
                {
                    retval = BasicDataAccess.Data.Save();
                }
                catch (Exception e)
                {
                     Log.WriteEntry(e.Message, "UpdateBasicData::SaveToDatabase()", Log.Warning);
                }
                //catch when db was closed before model was finished ...
            }
            else
            {
                SaveToReadOnlyCount++;
            }
            return retval;
        }

        /// <summary>
        /// Same as SaveToDatabase() but saves only the given type. It has the same read-only
        /// counting and returns 0 on failure.
        /// </summary>
        public int SaveToDatabase(Type dataType)
        {
            int retval = 0;

            if (GetBasic.Data.IsReadOnly == false)
            {
                SaveToReadOnlyCount = 0;
                try
                {
                    retval = BasicDataAccess.Data.Save(dataType);
                    
                }
                catch (Exception e)
                {
                    //users sometimes save after the db has closed due to a model error
                    // ... happens a lot if model errors occur so we better go tell them it happened
                    Log.WriteEntry(e.Message, "UpdateBasicData::SaveToDatabase(dataType)", Log.Warning);
                }
            }
            else
            {
                SaveToReadOnlyCount++;
            }

            return retval;
        }

        /// <summary>
        /// Returns false for a null object or a failed delete. When save is true, that type is
        /// still saved even after a failed delete, so other pending changes of the type are
        /// written.
        /// </summary>
        public bool DeleteFromDatabase(Object obj, bool save)
        {
            bool Success = false;
            if (obj == null)
            {
                return Success;
            }

            Type dataType = obj.GetType();

            try
            {
                Success = BasicDataAccess.Data.Delete(obj);
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "DeleteFromDatabase:" +dataType.Name, Log.Error);
                Success = false;
            }

            if (save == true)
            {
                SaveToDatabase(obj.GetType());
            }

            return Success;
        }
        /// <summary>
        /// Returns 0 for a null type or an inactive database, -1 if the refresh throws, and
        /// otherwise the count from BasicDataAccess.Data.Refresh.
        /// </summary>
        public int RefreshTable(Type obj)
        {
            int count = 0;

            if (obj == null)
            {
                return count;
            }

            string tableName = "";
            try
            {
                tableName = obj.Name;
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "UpdateBasicData::RefreshTable()", Log.Warning);
                // Placeholder name used only in the failure log below.
                tableName = "??";
            }

            if (GetBasic.Data.isDatabaseActive() == true && obj != null)
            {
                try
                {
                    count = BasicDataAccess.Data.Refresh(obj);
                }
                catch (Exception e)
                {
                    Log.WriteEntry(e.Message, "Basic UpdateData::RefreshTable '" + tableName + "'", Log.Error);
                    count = -1;
                }
            }

            return count;
        }

        /// <summary>
        /// Status codes: -9 on any exception, -2 when the farm list is null, -1 when the data is
        /// not active. With zero or one farm it returns the raw count. After a cleanup it returns
        /// the remaining farm count, with exactly one mapped to 10.
        /// </summary>
        public int IsValidFarm()
        {
            int retval = -9;

            try
            {

                // Check for null data or 'not Real' data
                if (BasicDataAccess.Data.FarmsList == null)
                {
                    retval = -2;
                    return retval;
                }
                if (BasicDataAccess.Data.IsActive == false)
                {
                    retval = -1;
                    return retval;
                }

                retval = BasicDataAccess.Data.FarmsList.Count;

                // Cleanup runs only with two or more farms; a single farm is left untouched.
                if (retval > 1)
                {
                    string RemovedFarms = "";
                    Farms UserFarm = null;
                    List<SnapPlus.BasicDAL.Farms> BadFarmsLIst = new List<Farms>();
                    List<SnapPlus.BasicDAL.Farms> RealFarmsList = new List<Farms>();

                    // These hold the values of the last farm chosen for copying; each later chosen
                    // farm overwrites them, so the last one wins.
                    string fName = "";
                    string fDate = "";
                    string fFsa = "";
                    string fConc = "";
                    string fConr = "";
                    string fNote = "";
                    string fNotr = "";

                    foreach (Farms farm in BasicDataAccess.Data.FarmsList)
                    {
                        int validSubData = 0;

                        // A farm counts as used if any related list refers to it. Sites are
                        // matched by farm name and every other list by farm ID.
                        validSubData = validSubData
                            + BasicDataAccess.Data.AnimalUnitsList.FindAll(f => f.farmID.Equals(farm.ID)).Count
                            + BasicDataAccess.Data.ContactsXrefList.FindAll(f => f.farmID.Equals(farm.ID)).Count
                            + BasicDataAccess.Data.FarmSitesXrefList.FindAll(f => f.farmID.Equals(farm.ID)).Count
                            + BasicDataAccess.Data.ModelResultsNMList.FindAll(f =>  f.farmID.Equals(farm.ID)).Count
                            + BasicDataAccess.Data.ModelResultsPIList.FindAll(f => f.farmID.Equals(farm.ID)).Count
                            + BasicDataAccess.Data.SitesList.FindAll(f => f.Name.Equals(farm.Name)).Count
                            + BasicDataAccess.Data.SubFarmNamesList.FindAll(f => f.farmID.Equals(farm.ID)).Count
                            + BasicDataAccess.Data.mapFarmList.FindAll(f => f.farmID.Equals(farm.ID)).Count
                            + BasicDataAccess.Data.FieldsList.FindAll(f => f.farmID.Equals(farm.ID)).Count
                            + BasicDataAccess.Data.CropYearsList.FindAll(f => f.farmID.Equals(farm.ID)).Count
                            + BasicDataAccess.Data.SelectedCropsList.FindAll(f => f.farmID.Equals(farm.ID)).Count
                            + BasicDataAccess.Data.SelectedCountiesList.FindAll(f => f.farmID.Equals(farm.ID)).Count
                         ;
                        bool AddIt = false;

                        // An empty farm is always deleted. Its text is still copied while
                        // RealFarmsList holds at most one entry, which lets an empty farm seen
                        // early give values to the kept farm.
                        if (validSubData == 0)
                        {
                            AddIt = (RealFarmsList.Count <= 1);
                            BadFarmsLIst.Add(farm);
                        }
                        else
                        {
                            // The first farm with related data becomes the one kept. Every later
                            // farm with data is deleted, but its text is copied. Example: A empty,
                            // B and C with data gives A copied then deleted, B kept, and C copied
                            // then deleted, so C's values end up in the fields.
                            if (UserFarm == null)
                            {
                                // take the first NON EMPTY farm
                                RealFarmsList.Add(farm);
                                UserFarm = farm;
                                AddIt = false;
                            }
                            else
                            {
                                BadFarmsLIst.Add(farm);
                                AddIt = true;
                            }
                        }

                        // Copied farms are also added to RealFarmsList, which raises its count and
                        // stops later empty farms from being copied.
                        if (AddIt == true)
                        {
                            RealFarmsList.Add(farm);
                            fName = farm.Name;
                            fDate = farm.NarrativeDate;
                            fFsa = farm.FsaCode;
                            fConc = farm.ConcFlowNotes;
                            fConr = farm.ConcFlowNotesRtf;
                            fNote = farm.Notes;
                            fNotr = farm.NotesRtf;
                        }
                    }

                    // Names are gathered only for the warning log; each bad farm is deleted from
                    // the in-memory data, then Farms is saved once.
                    BadFarmsLIst.ForEach(delegate(Farms f)
                    {
                        RemovedFarms += f.Name + "; ";
                        BasicDataAccess.Data.Delete(f);
                    });
                    SaveToDatabase(typeof(Farms));
                    Log.WriteEntry("Removed Farms: " + RemovedFarms, className + "IsValidFarm() ", Log.Warning);

                    // save data if needed
                    if (UserFarm != null)
                    {
                        // Copied values replace only fields that still look like defaults: the
                        // placeholder name, a date starting with 2001, an empty FSA code or flow
                        // notes, or the generated notes text.
                        if (UserFarm.Name.Equals ("My Farm") && string.IsNullOrWhiteSpace(fName) == false)
                        {
                            UserFarm.Name = fName;
                        }

                        if (UserFarm.NarrativeDate.StartsWith("2001") && string.IsNullOrWhiteSpace(fDate) == false)
                        {
                            UserFarm.NarrativeDate = fDate;
                        }

                        if (string.IsNullOrWhiteSpace(UserFarm.FsaCode) && string.IsNullOrWhiteSpace(fFsa) == false)
                        {
                            UserFarm.FsaCode = fFsa;
                        }

                        if (string.IsNullOrWhiteSpace(UserFarm.ConcFlowNotes) && string.IsNullOrWhiteSpace(fConc) == false)
                        {
                            // Only the plain-text notes are passed through
                            // Controls.GetRtfFormatting. The flow-notes RTF keeps the copied
                            // farm's RTF, while the notes RTF is rebuilt from the plain notes.
                            fConc = Controls.GetRtfFormatting(fConc);
                            UserFarm.ConcFlowNotes = fConc;
                            UserFarm.ConcFlowNotesRtf = fConr;
                        }
                        if (UserFarm.Notes.StartsWith ("This farm record was created") && string.IsNullOrWhiteSpace(fNote) == false)
                        {
                            fNotr = Controls.GetRtfFormatting(fNote);
                            UserFarm.Notes = fNote;
                            UserFarm.NotesRtf = fNotr;
                        }
                        // we leave gps, address &phone lsone as thre are lots of them ...
                    } // end if UserFarm != null

                    // A second save writes the merged fields back to the kept farm.
                    SaveToDatabase(typeof(Farms));
                    retval = BasicDataAccess.Data.FarmsList.Count;
                    if (retval == 1)
                    {
                        retval = 10;
                    }

                } // end if there are more than one farms
            }
            catch (Exception e)
            {
                retval = -9;
                Log.WriteEntry(e.Message, className + "IsValidFarm() ", Log.Error);
            }
            return retval;
        }

    }
}
