/*
 * Helpers for the FF2-to-V2 conversion. They find entries in the in-memory lists, look up names in
 * the FF2 or V2 databases, and write version, user, site and farm records into the V2 database.
 * getSiteIDs and getFarmIDs fill paired lists that map each old ID to a new GUID, where an old ID
 * and its new one sit at the same index. getFarmIDs passes the client lists that getSiteIDs fills
 * to replaceGuid, so the order of those two calls matters. Most failures are caught, added to
 * ErrorLog and written to Syslog, and the method then goes on with an empty list or a default
 * result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Security.Principal;
using SnapPlus.Utility;
using Syslog = SnapPlus.Logging.Syslog;

using SnapPlus.Abstract;
using SnapPlus.BasicDAL;
using SnapPlus.SnapPlusV1DAL;

namespace SnapPlus.DataBaseConversion
{
    public sealed partial class FF2ToSnapDb : AbstractSnapPlus
    {
        #region Private support methods
        #region Support getters ( indexOf = int ; ids = string or IDs = Guid)

        /// <summary>
        /// Returns the index of the first rotation whose Name equals the given name exactly
        /// (case-sensitive), or -1 when there is none.
        /// </summary>
        private int getIndexOfRotationName(string name)
        {
            return RotationsNameList.FindIndex(Source => Source.Name.Equals(name));
        }

        /// <summary>
        /// Formats the date as yyyy-MM-dd before comparing it with the stored TestDate text, so the
        /// time of day is ignored: 2013-04-05 14:30 matches "2013-04-05". Returns -1 when no test
        /// matches.
        /// </summary>
        private int getIndexOfSoilTest(Guid farmID, Guid fieldID, DateTime date)
        {
            return SoilTestList.FindIndex(Source => Source.farmID.Equals(farmID) && Source.fieldID.Equals(fieldID) && Source.TestDate.Equals(date.ToString("yyyy-MM-dd")));
        }
        /// <summary>
        /// The text must equal TestDate exactly, so callers must pass the date in the stored
        /// yyyy-MM-dd form.
        /// </summary>
        private int getIndexOfSoilTest(Guid farmID, Guid fieldID, string textDate)
        {
            return SoilTestList.FindIndex(Source => Source.farmID.Equals(farmID) && Source.fieldID.Equals(fieldID) && Source.TestDate.Equals(textDate));
        }
        /// <summary>
        /// Matches on the test's own ID, still limited to the given farm and field.
        /// </summary>
        private int getIndexOfSoilTest(Guid farmID, Guid fieldID, Guid testID)
        {
            return SoilTestList.FindIndex(Source => Source.farmID.Equals(farmID) && Source.fieldID.Equals(fieldID) && Source.ID.Equals(testID));
        }
        /// <summary>
        /// Returns only the first sample of the test. Any further samples for the same test need
        /// their own search.
        /// </summary>
        private int getIndexOfSoilTestSample(Guid farmID, Guid fieldID, Guid testID)
        {
            return SoilTestSamplesList.FindIndex(Source => Source.farmID.Equals(farmID) && Source.fieldID.Equals(fieldID) && Source.testID.Equals(testID));
        }

        /// <summary>
        /// Searches CropYearList as it stands. Unlike getCropYearID, it never loads the list from
        /// the database, so it returns -1 while the list is empty.
        /// </summary>
        private int getIndexOfCropYear(Guid farmID, Guid fieldID, int cropYear)
        {
            return CropYearList.FindIndex(Source => Source.farmID.Equals(farmID) && Source.fieldID.Equals(fieldID) && Source.CropYear.Equals(cropYear));
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal: O'Brien
        /// becomes O''Brien. Null passes through as null.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        #endregion Support getters

        #region Find FF2_Names

        /// <summary>
        /// Looks up a farm name in the FF2 SnapFarms table. If no row matches or the read fails, it
        /// returns the ID itself, so callers always get some text to show.
        /// </summary>
        private string getFF2_FarmNameFromID(string theID)
        {
            string table = "getFF2_FarmNameFromID";
            string rtn = theID;
            List<SnapFarms> theList;

            try
            {
                SnapFarms.Reader dbReader = new SnapFarms.Reader(FF2_DataSource);
                theList = dbReader.ExecuteWhere("WHERE farmID='" + escapeSql(theID) + "';");
                dbReader.Dispose();
            }
            catch (Exception ex)
            {
                // An empty list makes the count check below fall through, so the ID is returned.
                theList = new List<SnapFarms>();
                string message = ex.Message;
                ErrorLog.Add("Failure : " + table + "-" + message);
                Syslog.Log.WriteEntry(ex.Message, LogVerbosity, Syslog.Log.Error);
            }
            if (theList.Count > 0)
            {
                rtn = theList[0].farmName;
            }
            theList.Clear();
            theList = null;

            return rtn;
        }


        /// <summary>
        /// Same pattern as the farm lookup, run against the FF2 SnapFields table and returning
        /// fieldName.
        /// </summary>
        private string getFF2_FieldNameFromID(string theID)
        {
            string table = "getFF2_FieldNameFromID";
            string rtn = theID;
            List<SnapFields> theList;

            try
            {
                SnapFields.Reader dbReader = new SnapFields.Reader(FF2_DataSource);
                theList = dbReader.ExecuteWhere("WHERE fieldID='" + escapeSql(theID) + "';");
                dbReader.Dispose();
            }
            catch (Exception ex)
            {
                theList = new List<SnapFields>();
                string message = ex.Message;
                ErrorLog.Add("Failure : " + table + "-" + message);
                Syslog.Log.WriteEntry(ex.Message, LogVerbosity, Syslog.Log.Error);
            }
            if (theList.Count > 0)
            {
                rtn = theList[0].fieldName;
            }
            theList.Clear();
            theList = null;
            return rtn;
        }

        /// <summary>
        /// Same pattern again, but it reads the V2 Farms table through the class's V2_DataSource
        /// and returns Name.
        /// </summary>
        private string getFarmNameFromID(string theID)
        {
            string table = "getFarmNameFromID";
            string rtn = theID;
            List<Farms> theList;

            try
            {

                Farms.Reader dbReader = new Farms.Reader(V2_DataSource);
                theList = dbReader.ExecuteWhere("WHERE farmID='" + escapeSql(theID) + "';");
                dbReader.Dispose();
            }
            catch (Exception ex)
            {
                theList = new List<Farms>();
                string message = ex.Message;
                ErrorLog.Add("Failure : " + table + "-" + message);
                Syslog.Log.WriteEntry(ex.Message, LogVerbosity, Syslog.Log.Error);
            }
            if (theList.Count > 0)
            {
                rtn = theList[0].Name;
            }
            theList.Clear();
            theList = null;
            return rtn;
        }

        /// <summary>
        /// Searches only the in-memory FieldList, with no database read. A missing ID gives
        /// "Unknown" and is logged to both ErrorLog and Syslog.
        /// </summary>
        private string getFieldNameForID(Guid theID)
        {
            string rtn = "Unknown";

            int idx = FieldList.FindIndex(Source => Source.ID.Equals(theID));
            if (idx >= 0)
            {
                rtn = FieldList[idx].Name;
            }
            else
            {
                string table = "getFieldNameFromID";
                string message = "ID=(" + theID.ToString() + ") - field name not found";

                Syslog.Log.WriteEntry(message, LogVerbosity, Syslog.Log.Error);
                ErrorLog.Add("Error: " + table + message);
            }
            return rtn;
        }

        #endregion Find FF2_Names


        #region Get/Set methods

        /// <summary>
        /// Returns the ID of the CropYears row for this farm, field and year, or new Guid() when
        /// there is none. The whole table is loaded into CropYearList on first use and reused by
        /// later calls.
        /// </summary>
        private Guid getCropYearID(Guid farmID, Guid fieldID, int cropYear)
        {
            string table = "getCropYearID";
            Guid rtn = new Guid();
            // The load runs whenever the list is empty. If the V2 table has no rows, every call
            // reads it again.
            if (CropYearList.Count <= 0)
            {
                try
                {
                    CropYears.Reader dbReader = new CropYears.Reader(V2_DataSource);
                    CropYearList = dbReader.Execute();
                    dbReader.Dispose();
                }
                catch (Exception ex)
                {
                    CropYearList.Clear();
                    string message = ex.Message;

                    ErrorLog.Add("Failure : " + table + "-" + message);
                    Syslog.Log.WriteEntry(ex.Message, LogVerbosity, Syslog.Log.Error);
                }
            }

            if (CropYearList.Count > 0)
            {
                // These three filters in a row keep exactly the rows that match farm, field and
                // year together.
                List<CropYears> theFarm = CropYearList.FindAll(Source => Source.farmID.Equals(farmID));
                theFarm = theFarm.FindAll(Source => Source.fieldID.Equals(fieldID));
                theFarm = theFarm.FindAll(Source => Source.CropYear.Equals(cropYear));

                if (theFarm.Count > 0)
                {
                    rtn = theFarm[0].ID;
                    // Duplicates are logged with the field's name from getFieldNameForID, and the
                    // first match is still returned.
                    if (theFarm.Count > 1)
                    {
                        string fieldName = getFieldNameForID(fieldID);
                        string message = "CropYears has multiple GUIDs for :field,year :" + fieldName + ", " + cropYear.ToString();

                        Syslog.Log.WriteEntry(message, LogVerbosity, Syslog.Log.Error);
                        ErrorLog.Add("Error: " + table + "-" + message);
                    }
                }
                theFarm.Clear();
                theFarm = null;
            }
            return rtn;
        }

        /// <summary>
        /// Reads the whole CFactorLookup table only to see whether the read succeeds, returning
        /// true when no exception occurs. The parameter hides the class member of the same name, so
        /// the source passed in is the one checked.
        /// </summary>
        private bool testCFactor(string V2_DataSource)
        {
            bool rtn = false;
            try
            {
                CFactorLookup.Reader dbReader = new CFactorLookup.Reader(V2_DataSource);
                dbReader.Execute();
                dbReader.Dispose();
                rtn = true;
            }
            catch (Exception ex)
            {
                new List<CFactorLookup>();
                string table = "testCFactor()";
                // The carriage return splits the ErrorLog text over two lines. For Syslog it is
                // replaced with "-" so the entry stays on one line.
                string message = "Read: " + V2_DataSource + "\r" + ex.Message;
                ErrorLog.Add("Error: " + table + "-" + message);
                message = message.Replace("\r", "-");
                Syslog.Log.WriteEntry(message, LogVerbosity, Syslog.Log.Error);
            }
            return rtn;
        }

        /// <summary>
        /// Copy the VERSION from the FF2 database (DELETE and create new FV)
        /// Update the Database Version (dbVersion)
        /// NOTES - this should also be used to update the database version in a V2 database
        /// </summary>
        /// <returns>success</returns>
        private dbVersion setVersion(string fileName, string FF2_DataSource, string V2_DataSource, DateTime narrativeDate)
        {
            // Reads the FF2 FarmVersion rows, calling ExecuteCreateTable first. It then builds a
            // record for this conversion and, when FF2 has a version row, a second record for the
            // FF2 source. Both are inserted into the V2 dbVersion table. The conversion record is
            // returned even if the read or the insert failed.
            string table = "setVersion()";

            List<FarmVersion> theList;
            List<dbVersion> dbList = new List<dbVersion>();
            dbVersion dbObj;


            try
            {
                FarmVersion.Reader dbReader = new FarmVersion.Reader(FF2_DataSource);
                dbReader.ExecuteCreateTable();
                theList = dbReader.Execute();
                dbReader.Dispose();
            }
            catch (Exception ex)
            {

                theList = new List<FarmVersion>();
                string message = fileName + " - " + ex.Message;
                ErrorLog.Add("Failure : " + table + "-" + message);
                Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
            }

            dbObj = new dbVersion
            {
                UpdateBy = WindowsIdentity.GetCurrent().Name,
                UpdateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                Filename = Path.GetFileName(fileName),
                FilePath = Path.GetDirectoryName(fileName),
                Version = DatabaseVersion,
                Build = DatabaseBuild,
                R2MosesVersionDate = "1.37.0.0",
                A2809VersionDate = Lists.Data.A2809VersionDateStr[2009],
                SnapPlusVersion = "A2809 Nov 2013"
            };

            // for testing files - if the date from FF2 is wrong (come from this decade
            // AND the files are updated BUT the data is not...
            // change these

            bool thisYear;
            bool thisMonth;
            // thisMonth keeps the result of getFieldsFromUpdatedCounties. When a FF2 row exists,
            // thisYear is recomputed from the file date below, and the two together choose the
            // A2809 date.
            thisYear = thisMonth = getFieldsFromUpdatedCounties(FF2_DataSource);
            thisYear = true;
            DateTime fileDT = DateTime.Now; // default date
            // The lookup year starts at 2013 and stays there when FF2 has no version row.
            GetLookup.Data.A2809_VersionYear = 2013;
            // this only gets ran once.
            if (theList.Count > 0)
            {
                // Starts from the creation time of the FF2 path. The narrative date can only move
                // it earlier, and only when its year is after 1990.
                fileDT = File.GetCreationTime(theList[0].thePath);
                if (narrativeDate.Year > 1990)
                {
                    // use date  only if early than FF2 file (files created date likely more correct)
                    // but data may have been copied in from an additional source
                    if (DateTime.Compare(narrativeDate, fileDT) < 0)
                    {
                        fileDT = narrativeDate;
                    }
                }

                // When the path is a directory, the earliest last-write time of its files wins.
                // For example, creation 2014-03-01, narrative 2012-10-15 and a file last written
                // 2012-09-20 give 2012-09-20. When the path is not a directory, no files are
                // scanned.
                string[] fileList = Directory.Exists(theList[0].thePath) ? Directory.GetFiles(theList[0].thePath) : new string[0];
                foreach (string fileN in fileList)
                {
                    DateTime changeDate = File.GetLastWriteTime(fileN);
                    if (DateTime.Compare(changeDate, fileDT) < 0)
                    {
                        fileDT = changeDate;
                    }
                }
                dbObj.SnapPlusVersion = fileDT.ToString("yyyy-MM-dd HH:mm:ss");
                // True for dates from September 2012 on: 2012-09-20 gives true, 2012-08-31 gives
                // false.
                thisYear = (fileDT.Year >= 2013) || ((fileDT.Year == 2012) && (fileDT.Month > 8));


                // Both flags are already computed, so the non-short-circuit | acts like ||. Either
                // one picks the 2013 lookup date and year. Otherwise the file date itself is
                // stored and the lookup year becomes 2009.
                if (thisMonth | thisYear)
                {
                    dbObj.A2809VersionDate = Lists.Data.A2809VersionDateStr[2013];
                    GetLookup.Data.A2809_VersionYear = 2013;
                }
                else
                {
                    dbObj.A2809VersionDate = fileDT.ToString("yyyy-MM-dd");
                    GetLookup.Data.A2809_VersionYear = 2009;
                }

                dbList.Add(dbObj);

                // Describes the FF2 source: its stored date, its path, and its trimmed version
                // text. It copies the A2809 date and SnapPlusVersion just chosen for the
                // conversion record, which is added to the list first.
                dbVersion db2Obj = new dbVersion
                {
                    UpdateBy = WindowsIdentity.GetCurrent().Name,
                    UpdateDate = theList[0].theDate.ToString("yyyy-MM-dd HH:mm:ss"),
                    Filename = Path.GetFileName(theList[0].thePath),
                    FilePath = Path.GetDirectoryName(theList[0].thePath),
                    Version = theList[0].theVersion.Trim(),
                    Build = "",
                    R2MosesVersionDate = "2.2.13.0",
                    A2809VersionDate = dbObj.A2809VersionDate,
                    SnapPlusVersion = dbObj.SnapPlusVersion
                };
                // An empty version text is replaced so the stored row never has a blank Version.
                if (db2Obj.Version.Length == 0)
                {
                    db2Obj.Version = "FF2 - unknown version";
                }
                dbList.Add(db2Obj);
            }
            else
            {
                // With no FF2 version row, only the conversion record is written, keeping its
                // default SnapPlusVersion text and the 2009 entry of A2809VersionDateStr.
                dbList.Add(dbObj);
            }

            theList.Clear();
            theList = null;

            try
            {
                if (dbList.Count > 0)
                {
                    dbVersion.Reader dbReader = new dbVersion.Reader(V2_DataSource);
                    dbReader.ExecuteInsertAll(dbList);
                    dbReader.Dispose();
                }

            }
            catch (Exception ex)
            {
                string message = fileName + " - " + ex.Message;
                ErrorLog.Add("Failure : " + table + "-" + message);
                Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
            }

            return dbObj;
        }

        /// <summary>
        /// Update the current USER
        /// </summary>
        /// <returns>dbUser object</returns>
        private dbUsers setUsers(string fileName, string V2_DataSource)
        {
            // Builds a session record for the current Windows account, with in and out times both
            // set to now, zero hours and fixed version numbers 1.132.8.0. It inserts the record
            // into the given V2 source. The object is returned even when the insert fails, so it
            // can later be passed to updateUsers.
            string table = "setUsers()";

            dbUsers dbObj = new dbUsers
            {
                Name = WindowsIdentity.GetCurrent().Name,
                FilePath = fileName,
                InDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                OutDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ClosedProperly = true,
                ElapsedHours = 0.0,
                Major = 1,
                Minor = 132,
                Build = 8,
                ReleaseNumber = 0
            };
            try
            {
                dbUsers.Reader dbReader = new dbUsers.Reader(V2_DataSource);
                dbReader.ExecuteInsert(dbObj);
                dbReader.Dispose();

            }
            catch (Exception ex)
            {
                string message = fileName + " - " + ex.Message;
                ErrorLog.Add("Failure : " + table + "-" + message);
                Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
            }

            return dbObj;
        }


        /// <summary>
        /// Update the Last Date, ElapsedHours, etc.
        /// </summary>
        /// <returns>bool - success</returns>
        private bool updateUsers(dbUsers dbObj, double hours)
        {
            // Stamps the out time and elapsed hours onto the object from setUsers and updates it
            // through the class's V2_DataSource, not a parameter. Returns true only when the
            // update raises no exception.
            string table = "updateUsers()";
            bool rtn = false;

            dbObj.OutDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            dbObj.ElapsedHours = hours;
            try
            {
                dbUsers.Reader dbReader = new dbUsers.Reader(V2_DataSource);
                dbReader.ExecuteUpdate(dbObj);
                dbReader.Dispose();
                rtn = true;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                ErrorLog.Add("Failure : " + table + "-" + message);
                Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
            }
            return rtn;
        }

        /// <summary>
        /// Get SnapSites from FF2 (from SnapClients)
        /// </summary>
        /// <returns>count</returns>
        private int getSiteIDs(string FF2_DataSource, string V2_DataSource)
        {
            // Turns each FF2 SnapClients row into a V2 Sites row with a new GUID and records the
            // old-to-new mapping in snapClientIDs and V2clientIDs. A failed read returns 0 at
            // once. Otherwise the return value is the count that ExecuteInsertAll reports.
            string table = "getSiteIDs";
            List<SnapClients> theList;
            List<Sites> siteObj;
            int rtn;

            try
            {
                SnapClients.Reader dbReader = new SnapClients.Reader(FF2_DataSource);
                dbReader.ExecuteCreateTable();
                theList = dbReader.Execute();
                dbReader.Dispose();
            }
            catch (Exception ex)
            {
                theList = new List<SnapClients>();
                string message = ex.Message;

                ErrorLog.Add("Failure : " + table + "-" + message);
                Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                return 0;
            }

            siteObj = new List<Sites>();
            int total = theList.Count;

            // build list of sites in SnapClient.db
            foreach (SnapClients obj in theList)
            {
                obj.clientID = verifyGuid("Client: ", obj.clientName, " has a bad GUID ", obj.clientID);

                // A client ID seen before reuses its existing V2 ID, so the mapping lists hold one
                // entry per distinct old ID.
                int idx = snapClientIDs.IndexOf(obj.clientID);
                if (idx < 0)
                {
                    snapClientIDs.Add(obj.clientID);

                    Guid tempID = Guid.NewGuid();
                    // The defaultGUID value is mapped to new Guid() instead of a fresh GUID, so it
                    // stays recognisable after mapping.
                    if (obj.clientID.Equals(defaultGUID))
                    {
                        tempID = new Guid();
                    }
                    V2clientIDs.Add(tempID.ToString());
                    idx = snapClientIDs.Count - 1;
                }
                // The rewritten ID stays only on the in-memory row. Its V2 form is what the Sites
                // entry below uses.
                obj.clientID = V2clientIDs[idx];

                Sites sn = new Sites
                {
                    ID = new Guid(V2clientIDs[idx]),
                    Name = obj.clientName
                };
                siteObj.Add(sn);
            }

            rtn = 0;
            if (siteObj.Count > 0)
            {
                // Insert Object into destination database
                try
                {
                    Sites.Reader dbReader = new Sites.Reader(V2_DataSource);
                    rtn = dbReader.ExecuteInsertAll(siteObj);
                    dbReader.Dispose();
                }
                catch (Exception ex)
                {
                    string message = ex.Message;

                    ErrorLog.Add("Failure : " + table + "-" + message);
                    Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    rtn = 0;
                }
            }
            // When the count of rows read differs from the count inserted, a tab-indented summary
            // is added to ErrorLog.
            if (total != rtn)
            {
                ErrorLog.Add("\tSnapClients: FF2 recs=" + (theList.Count).ToString() + "; V2 recs=" + rtn.ToString());
            }
            theList.Clear();
            theList = null;
            siteObj.Clear();
            siteObj = null;
            return rtn;
        }

        /// <summary>
        /// Get FarmIDs from FF2
        /// </summary>
        private int getFarmIDs(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // Reads the FF2 farms selected by sqlWhere and writes four V2 sets in this order:
            // Farms, ContactsXref, Sites and FarmSitesXref. The return value is the number of
            // inserted Farms and ContactsXref rows together. Sites and FarmSitesXref inserts are
            // only checked and logged.
            string table = "getFarmIDs";
            List<SnapFarms> theList;
            List<Sites> siteObj;
            List<FarmSitesXref> tempObj;
            string str;
            int orphans;

            try
            {
                SnapFarms.Reader dbReader = new SnapFarms.Reader(FF2_DataSource);
                dbReader.ExecuteCreateTable();
                theList = dbReader.Execute(sqlWhere);
                dbReader.Dispose();
            }
            catch (Exception ex)
            {
                theList = new List<SnapFarms>();
                string message = ex.Message;

                ErrorLog.Add("Failure : " + table + "-" + message);
                Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                return 0;
            }

            siteObj = new List<Sites>();
            tempObj = new List<FarmSitesXref>();

            orphans = 0;
            foreach (SnapFarms obj in theList)
            {
                // FF2_FarmCount counts every row read, including orphans, while V2_FarmCount below
                // counts only inserted farms.
                FF2_FarmCount++;
                // replaceGuid gets the client mapping lists that getSiteIDs filled, so the farm's
                // clientID can be rewritten to its V2 form.
                obj.clientID = replaceGuid("Farms :", obj.farmName, " has a bad client ID ", obj.clientID, snapClientIDs, V2clientIDs);
                obj.farmID = verifyGuid("Farms :", obj.farmName, " has a bad GUID ", obj.farmID);
                obj.farmContactID = obj.farmContactID.Trim();
                obj.farmConsultantID = obj.farmConsultantID.Trim();

                // A farm whose client or farm ID equals the new Guid() text counts as an orphan.
                // It is still processed, and the count only appears in the summary line below.
                if (obj.clientID.Equals((new Guid()).ToString()) || obj.farmID.Equals((new Guid()).ToString()))
                {
                    orphans += 1;
                }

                // Farm IDs are mapped the same way as client IDs in getSiteIDs: fresh GUID on
                // first sight, new Guid() for defaultGUID, and reuse for repeats.
                int idx = snapFarmIDs.IndexOf(obj.farmID);
                if (idx < 0)
                {
                    snapFarmIDs.Add(obj.farmID);
                    Guid tempID = Guid.NewGuid();
                    if (obj.farmID.Equals(defaultGUID))
                    { tempID = new Guid(); }
                    V2farmIDs.Add(tempID.ToString());
                    idx = snapFarmIDs.Count - 1;
                }
                obj.farmID = V2farmIDs[idx];

                // Only farms whose client and farm IDs both differ from defaultGUID get their own
                // Sites row and a FarmSitesXref row.
                if (!obj.clientID.Equals(defaultGUID) && !obj.farmID.Equals(defaultGUID))
                {
                    Sites sn = new Sites();
                    sn.Name = obj.farmName;
                    siteObj.Add(sn);

                    FarmSitesXref tx = new FarmSitesXref();
                    // The xref takes the ID the new Sites object already carries, so the site row
                    // and its link share that ID when both are inserted.
                    tx.siteID = sn.ID;
                    tx.farmID = new Guid(obj.farmID);
                    tempObj.Add(tx);
                }
            }
            List<Farms> frm = new List<Farms>();
            FF2TOSQLite.XRef.xref_Farms farmXref = new FF2TOSQLite.XRef.xref_Farms();
            List<ContactsXref> farmContXref = new List<ContactsXref>();
            // Runs after the loop because it builds the Farms and farm-contact rows from the
            // SnapFarms entries whose IDs the loop has already rewritten.
            farmXref.GetInsertObjList(theList, out frm, out farmContXref);
            farmXref.Dispose();


            int records = 0;
            int rtn = 0;
            if (frm.Count > 0)
            {
                try
                {
                    Farms.Reader dbReader = new Farms.Reader(V2_DataSource);
                    rtn = dbReader.ExecuteInsertAll(frm);
                    dbReader.Dispose();
                }
                catch (Exception ex)
                {
                    string message = ex.Message;

                    ErrorLog.Add("Failure : " + table + "-" + message);
                    Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    rtn = 0;
                }
                // V2_FarmCount and records grow by the count inserted. FarmsList receives every
                // built Farms row, whatever that count is.
                V2_FarmCount += rtn;
                records += rtn;
                // used to create SnapFieldsV2 in FF2ToSnapV2
                FarmsList.AddRange(frm);
            }
            // The summary also reports the orphan count, which helps explain rows that did not
            // arrive.
            if (theList.Count != rtn)
            {
                ErrorLog.Add("\tSnapFarms: FF2 recs=" + (theList.Count).ToString() + ";  V2 recs=" + rtn.ToString() + ";  orphans=" + orphans.ToString());
            }

            // rtn is reset before each stage so every count check compares only that table's rows.
            rtn = 0;
            if (farmContXref.Count > 0)
            {
                try
                {
                    ContactsXref.Reader dbReader = new ContactsXref.Reader(V2_DataSource);
                    rtn = dbReader.ExecuteInsertAll(farmContXref);
                    dbReader.Dispose();
                }
                catch (Exception ex)
                {
                    string message = ex.Message;

                    ErrorLog.Add("Failure : " + table + "-" + message);
                    Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    rtn = 0;
                }
                records += rtn;
            }
            if (farmContXref.Count != rtn)
            {
                ErrorLog.Add("\tContacts(Farm): FF2 recs=" + (farmContXref.Count).ToString() + ";  V2 recs=" + rtn.ToString());
            }

            rtn = 0;
            if (siteObj.Count > 0)
            {
                try
                {
                    Sites.Reader dbReader = new Sites.Reader(V2_DataSource);
                    rtn = dbReader.ExecuteInsertAll(siteObj);
                    dbReader.Dispose();
                }
                catch (Exception ex)
                {
                    string message = ex.Message;

                    ErrorLog.Add("Failure : " + table + "-" + message);
                    Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    rtn = 0;
                }
            }
            if (siteObj.Count != rtn)
            {
                ErrorLog.Add("\tSites: FF2 recs=" + (siteObj.Count).ToString() + ";  V2 recs=" + rtn.ToString());
            }

            rtn = 0;
            if (tempObj.Count > 0)
            {
                try
                {
                    FarmSitesXref.Reader dbReader = new FarmSitesXref.Reader(V2_DataSource);
                    rtn = dbReader.ExecuteInsertAll(tempObj);
                    dbReader.Dispose();
                }
                catch (Exception ex)
                {
                    string message = ex.Message;

                    ErrorLog.Add("Failure : " + table + "-" + message);
                    Syslog.Log.WriteEntry(message + ":" + ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    rtn = 0;
                }
            }
            if (tempObj.Count != rtn)
            {
                ErrorLog.Add("\tFarmSites: FF2 recs=" + (tempObj.Count).ToString() + ";  V2 recs=" + rtn.ToString());
            }
            // Clearing these lists does not touch the rows already appended to FarmsList.
            theList.Clear();
            theList = null;
            frm.Clear();
            frm = null;
            farmContXref.Clear();
            farmContXref = null;
            siteObj.Clear();
            siteObj = null;
            tempObj.Clear();
            tempObj = null;

            // The total covers only Farms and ContactsXref inserts, so a failed Sites or
            // FarmSitesXref insert does not lower it.
            return records;
        }

        #endregion Get/Set methods

        #endregion Private support methods
    }
}
