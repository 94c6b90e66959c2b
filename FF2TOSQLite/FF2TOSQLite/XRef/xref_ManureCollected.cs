/*
 * Converts older manure collection records into pit or spreader rows: collectionType 0 gives a
 * pit, and any other value a spreader. Pit names and spreader names are each listed once, ignoring
 * case. Every kept record becomes its own source row, keyed by the record's ID and linked to its
 * name entry. Spreader rows also get a calibration date parsed from the record's date text, with a
 * warning logged when non-blank text fails to parse. Their calibration rate is read from the first
 * suitable number in the notes.
 */
using SnapPlus.BasicDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.SnapPlusV1DAL;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;

namespace FF2TOSQLite.XRef
{
    class xref_ManureCollected
    {
        /// <summary>
        /// Combined with the method name to form the log entry's source.
        /// </summary>
        String className = "xref_ManureCollected";
        public xref_ManureCollected()
        {
        }
        ~xref_ManureCollected()
        {
            GC.SuppressFinalize(this);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both helpers match names exactly and case-sensitively, returning -1 when none matches.
        /// </summary>
        int getIndexOfPitName(List<PitNames> dbObjsNames, String name)
        {
            return dbObjsNames.FindIndex(Source => Source.Name.Equals(name));
        }
        int getIndexOfSpreaderName(List<SpreaderNames> dbObjsNames, String name)
        {
            return dbObjsNames.FindIndex(Source => Source.Name.Equals(name));
        }

        public bool GetInsertObjList(List<SnapManureCollected> dbObjList, out List<PitNames> dbObjsPitNames, out List<PitSources> dbObjsPitSources, out List<SpreaderNames> dbObjsSpreaderNames, out List<SpreaderSources> dbObjsSpreaderSources)
        {
            String functionName = "GetInsertObjList";
            String zeroGUID = new Guid().ToString();
            dbObjsPitNames = new List<PitNames>();
            dbObjsPitSources = new List<PitSources>();
            dbObjsSpreaderNames = new List<SpreaderNames>();
            dbObjsSpreaderSources = new List<SpreaderSources>();
            // Separators for cutting the notes into pieces when searching for a calibration rate.
            char[] splits = { '/', '-' };
            foreach (SnapManureCollected v1 in dbObjList)
            {
                // Records with a default-Guid client, farm or record ID, or a plan year of zero or
                // less, are skipped.
                if ((!v1.ClientID.Equals(zeroGUID)) && (!v1.FarmID.Equals(zeroGUID)) && (!v1.ID.Equals(zeroGUID)) && (v1.PlanYear > 0))
                {
                    if (v1.collectionType == 0)
                    {
                        // Ignores case: the first spelling seen becomes the shared name, and its
                        // ID is reused for later pits with the same name.
                        int theNameIndex = dbObjsPitNames.FindIndex(Item => Item.Name.Equals(v1.Name, StringComparison.OrdinalIgnoreCase));
                        if (theNameIndex < 0)
                        {
                            PitNames newName = new PitNames();
                            newName.farmID = new Guid(v1.FarmID);
                            newName.Name = v1.Name;
                            dbObjsPitNames.Add(newName);
                            theNameIndex = dbObjsPitNames.Count - 1;
                        }
                        PitSources newObj = new PitSources();
                        // Pit sources are not merged; each record yields one row keyed by its own
                        // ID.
                        newObj.ID = new Guid(v1.ID);
                        newObj.farmID = new Guid(v1.FarmID);
                        newObj.CropYear = v1.PlanYear;
                        newObj.LoadsPerYear = v1.Loads;
                        newObj.pitID = dbObjsPitNames[theNameIndex].ID;
                        newObj.pitName = dbObjsPitNames[theNameIndex].Name;
                        newObj.Notes = v1.Notes;
                        newObj.StorageSize = v1.Size;
                        newObj.StorageUnits = v1.Units;
                        newObj.TotalPerYear = v1.Total;

                        dbObjsPitSources.Add(newObj);
                    }
                    else
                    {
                        int theNameIndex = dbObjsSpreaderNames.FindIndex(Item => Item.Name.Equals(v1.Name, StringComparison.OrdinalIgnoreCase));
                        if (theNameIndex < 0)
                        {
                            SpreaderNames newName = new SpreaderNames();
                            newName.farmID = new Guid(v1.FarmID);
                            newName.Name = v1.Name;
                            dbObjsSpreaderNames.Add(newName);
                            theNameIndex = dbObjsSpreaderNames.Count - 1;
                        }
                        SpreaderSources newObj = new SpreaderSources();
                        // Trims the date text in the caller's record before parsing.
                        v1.PitSpreaderDate = v1.PitSpreaderDate.Trim();
                        String errMsg = "";
                        DateTime outDate;
                        String outDate2="";
                        // On failure the conversion goes on and only non-blank text is logged.
                        // CalibrationDate still takes whatever text the parser returned in
                        // outDate2.
                        if (!Parsers.Data.getDateFromString(v1.PitSpreaderDate, "yyyy-MM-dd", out outDate, out outDate2, out errMsg))
                        {
                            if (!String.IsNullOrWhiteSpace(v1.PitSpreaderDate))
                            {
                                errMsg = "Unknown date v1--<" + v1.PitSpreaderDate + "> v2--<" + outDate2 + ">";
                                Log.WriteEntry(errMsg, className + functionName, Log.Warning);
                            }
                        }
                        newObj.ID = new Guid(v1.ID);
                        newObj.farmID = new Guid(v1.FarmID);
                        newObj.CropYear = v1.PlanYear;
                        newObj.CalibrationDate = outDate2;
                        newObj.CalibrationRate = 0;
                        newObj.LoadsPerYear = v1.Loads;
                        newObj.spreaderID = dbObjsSpreaderNames[theNameIndex].ID;
                        newObj.spreaderName = dbObjsSpreaderNames[theNameIndex].Name;
                        newObj.Notes = v1.Notes;
                        newObj.StorageSize = v1.Size;
                        // Spreader units pass through Wordify, while pit units are copied
                        // unchanged.
                        newObj.StorageUnits = SnapPlus.Utility.Classes.Wordify(v1.Units);
                        newObj.TotalPerYear = v1.Total;

                        dbObjsSpreaderSources.Add(newObj);
                        // Takes the first piece of the lowercased notes that parses, under the
                        // current culture, as a number above 0 and at most 100000. For example,
                        // "cal 12/8.5" splits into "cal 12" and "8.5"; the first fails to parse,
                        // so the rate becomes 8.5. Text "-5" splits into "" and "5", so it is read
                        // as 5.
                        String[] bits = v1.Notes.ToLower().Split(splits);
                        for (int i = 0; i < bits.Length; i++)
                        {
                            double outDouble = 0;
                            if (Double.TryParse(bits[i], out outDouble))
                            {
                                if ((outDouble>0)&&(outDouble<=100000))
                                {
                                    newObj.CalibrationRate = outDouble;
                                }
                            }
                            // Stops at the first accepted value, so later numbers in the notes are
                            // ignored. Pieces that fail to parse or fall out of range keep the
                            // scan going.
                            if (newObj.CalibrationRate>0)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return true;
        }
    }
}
