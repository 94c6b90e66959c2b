/*
 * Runs the repair passes for an opened farm database and records which passes are done as bit keys
 * (2, 4, 8 and so on up to 256) in the RepairVersionMask of dbUsers rows. UpdateRepairDatabase
 * picks the last saved row and asks NeedVersionRepaired whether a key is already stored. It then
 * runs each pass that the row's Major and the stored keys allow, timing every step and reporting
 * progress through the callback. Passes set keys in this instance's mask, and the
 * SetVersionRepaired overloads that take a user copy a key or the whole mask to dbUsers rows and
 * save that table, so later runs can skip finished passes. foreignkeyrepairtest and
 * foreignkeyrepair separately rebuild field and map tables to add or remove cascading foreign
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using SnapPlus.Abstract;

using static SnapPlus.Logging.Syslog;  //Syslog.Log.Info, WriteEntry()
using SnapPlus.Utility;               //SnapMath.isMaskKeySet()
using Dapper;
using SnapPlus.DejaDAL;

namespace SnapPlus.DataClasses.DatabaseMaint
{
    public partial class RepairDatabase : AbstractSnapPlus
    {
        /// <summary>
        /// Prefix for module names sent to the log; UpdateRepairDatabase appends its own method
        /// name to it.
        /// </summary>
        private const string className = "DatabaseMaint::RepairDatabase ";
        /// <summary>
        /// Optional progress sink. StatusBarUpdate calls it with a message and a percent only when
        /// it is not null, so leaving it unset just skips progress reports.
        /// </summary>
        public RepairProgressCallbackType callbackRepairProgress;
        /// <summary>
        /// Keys of the repair passes finished during this instance's run, set through
        /// SetVersionRepaired(int). It starts at 0, and SetVersionRepaired(dbUsers,
        /// List&lt;int&gt;) writes nothing while it is still 0.
        /// </summary>
        int _repairVersionMask = 0;
        public int RepairVersionMask { get { return _repairVersionMask; } set { _repairVersionMask = value; } }


        public RepairDatabase() { }


        /// <summary>
        /// Sends the message to the system log with level 3 when the entry type equals Log.Info and
        /// level 2 for any other type.
        /// </summary>
        void WriteToSysLog(string message, string module, EventLogEntryType log)
        {
            int i = 3;
            if (!log.Equals(Log.Info)) { i = 2; }
            Log.WriteEntry(message, module, i, log);
        }
        /// <summary>
        /// Counts the tokens of the stored CREATE statement of mapSoilSamplePoints that are exactly
        /// fk_mapID. sqlite_master keeps the statement as it was written, and the text is split on
        /// punctuation, spaces and tabs. For example, "CONSTRAINT fk_mapID\t FOREIGN KEY" gives
        /// CONSTRAINT, fk_mapID, FOREIGN and KEY, so one constraint yields 1. A missing table
        /// leaves the list empty, indexing it throws, and the catch rethrows with the message and
        /// stack trace.
        /// </summary>
        public int foreignkeyrepairtest(string connectionString)
        {
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            using (connection)
            {
                connection.Open();
               
                try
                {

                    string sql2 = "SELECT sql FROM sqlite_master WHERE name = 'mapSoilSamplePoints';";
                    List<string> sql3 = connection.Query<string>(sql2).ToList();

                    string[] words = sql3[0].Split(new Char[] { '.', '?', '!', ' ', ';', ':', ',','\t' }, StringSplitOptions.RemoveEmptyEntries);
                    String searchTerm = "fk_mapID";
                   
                    // The match is exact and case-sensitive, so a token such as fk_mapID2 is not
                    // counted.
                    return words.Where(word => word.ToString() == searchTerm).Count();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error in foreignkeyrepairtest: table: " + ex.Message + ex.StackTrace);
                }
            }
        }
        /// <summary>
        /// Rebuilds field and map tables according to the count from foreignkeyrepairtest. A count
        /// of 1 leaves everything as it is, and 2 strips the fk_mapID constraint from the three map
        /// tables. Any other count, such as 0 when the constraint is absent, rewrites all seven
        /// tables. Each table is copied through a scratch table named TEMPF, since SQLite cannot
        /// add or drop a constraint on an existing table.
        /// </summary>
        public void foreignkeyrepair(string connectionString)
        {
            //0 = no test, 1 = test and pass, 2 test and fail
            int foreignkeytest = foreignkeyrepairtest(connectionString);
            if (foreignkeytest == 1)
            {

                // pass test do nothing
            }
            else
            {
                // Tables are processed in this order, and mapFields, whose SnapMapFieldID gains
                // UNIQUE, is the last one rebuilt.
                List<string> Tableslist = new List<string>();
                Tableslist.Add("FarmFieldsXref");
                Tableslist.Add("FieldSpreadableAcres");
                Tableslist.Add("mapFieldSoils");
                Tableslist.Add("mapRestrictions");
                Tableslist.Add("mapSoilSamplePoints");
                Tableslist.Add("mapSpreadableAcres");
                Tableslist.Add("mapFields");
                

                foreach (string table in Tableslist)
                {
                    // Each table gets a fresh connection and its own transaction. If one table
                    // fails, the tables before it keep their rebuilt form and the loop stops at
                    // the rethrow.
                    SQLiteConnection connection = new SQLiteConnection(connectionString);
                    using (connection)
                    {
                        connection.Open();
                       
                        try
                        {
                            // The name comes from the fixed list above. SQLline[0] below assumes
                            // the table exists: if it does not, indexing the empty list throws and
                            // the catch reports that table.
                            string sql1 = "SELECT sql FROM sqlite_master WHERE name = '" + table + "';";
                            List<string> SQLline = connection.Query<string>(sql1).ToList();
                            string newFkey;

                            if (foreignkeytest == 2)
                            {
                                // failed delete cascade test, strip delete cascade parameters
                                if ((table == "mapRestrictions" || table == "mapFieldSoils" || table == "mapSoilSamplePoints") && SQLline[0].IndexOf("fk_mapID") > -1 )
                                {
                                    // Removes the exact constraint fragment that the add branch
                                    // inserts, tabs and runs of spaces included. If the stored
                                    // text differs by any character, Replace finds nothing and the
                                    // table is rebuilt unchanged.
                                    newFkey = SQLline[0].Replace("PRIMARY KEY (ID)," +
                                                                        "CONSTRAINT fk_mapID" +
                                                                        "\t    FOREIGN KEY (SnapMapFieldID)" +
                                                                        "\t    REFERENCES mapFields(SnapMapFieldID)" +
                                                                        "    ON DELETE CASCADE", "PRIMARY KEY (ID)");

                                    // Replaces every occurrence of the table name, turning the
                                    // statement into CREATE TABLE TEMPF with the same columns and
                                    // constraints.
                                    newFkey = newFkey.Replace(table, "TEMPF");
                                    // The sequence is: create TEMPF, copy the rows, drop the
                                    // original, recreate it under its own name from the same text,
                                    // copy back, then drop TEMPF. Both tables share one
                                    // definition, so SELECT * lines up the columns. Disposing the
                                    // transaction without Commit rolls it back, which leaves this
                                    // table as it was if a step fails.
                                    using (SQLiteTransaction mytransaction = connection.BeginTransaction())
                                    {
                                        connection.Execute(newFkey);
                                        connection.Execute("INSERT INTO TEMPF SELECT * FROM " + table + ";");
                                        connection.Execute("DROP TABLE " + table + ";");
                                     
                                        // Reverses the rename, so the original table returns with
                                        // the rewritten definition.
                                        newFkey = newFkey.Replace("TEMPF", table);
                                        connection.Execute(newFkey);
                                        connection.Execute("INSERT INTO " + table + " SELECT * FROM TEMPF;");
                                        connection.Execute("DROP TABLE TEMPF;");
                                       
                                        mytransaction.Commit();

                                    }
                                }
                            }
                            else
                            {

                                //foreignkeytest == 0 
                                if (table == "FarmFieldsXref" || table == "FieldSpreadableAcres")
                                {

                                    // Adds ON DELETE CASCADE to the Fields(ID) reference, so
                                    // deleting a field row removes its rows here whenever SQLite
                                    // enforces foreign keys.
                                    newFkey = SQLline[0].Replace("REFERENCES Fields(ID)", " REFERENCES Fields(ID) ON DELETE CASCADE");

                                }
                                else if (table == "mapRestrictions" || table == "mapFieldSoils" || table == "mapSoilSamplePoints" )
                                {
                                    // Inserts the fk_mapID constraint right after the primary key.
                                    // This exact text, with its tabs and spaces, is what the strip
                                    // branch searches for and what foreignkeyrepairtest counts as
                                    // one fk_mapID token.
                                    newFkey = SQLline[0].Replace("PRIMARY KEY (ID)",
                                                                "PRIMARY KEY (ID)," +
                                                                "CONSTRAINT fk_mapID" +
                                                                "\t    FOREIGN KEY (SnapMapFieldID)" +
                                                                "\t    REFERENCES mapFields(SnapMapFieldID)" +
                                                                "    ON DELETE CASCADE" );
                                    // The rename to TEMPF happens here for these three tables, so
                                    // the shared rename below finds no table name left and changes
                                    // nothing for them.
                                    newFkey = newFkey.Replace(table, "TEMPF");
                                }
                                else if (table == "mapSpreadableAcres")
                                {
                                    // Matching the doubled parenthesis ties the edit to the
                                    // reference that closes the column list, and the replacement
                                    // puts that parenthesis back after ON DELETE CASCADE.
                                    newFkey = SQLline[0].Replace("mapFields(ID))", " mapFields(ID) ON DELETE CASCADE)");

                                }
                                else
                                {
                                    // Only mapFields reaches this branch. SQLite requires a
                                    // foreign key's parent column to be unique or the primary key,
                                    // and the fk_mapID constraints on mapFields(SnapMapFieldID)
                                    // depend on that.
                                    newFkey = SQLline[0].Replace("SnapMapFieldID Text", "SnapMapFieldID Text UNIQUE");
                                }
                                newFkey = newFkey.Replace(table, "TEMPF");
                                // Same rebuild sequence as the strip branch; it runs whether or
                                // not the Replace above changed anything.
                                using (SQLiteTransaction mytransaction = connection.BeginTransaction())
                                {
                                    connection.Execute(newFkey);
                                    connection.Execute("INSERT INTO TEMPF SELECT * FROM " + table + ";");
                                    connection.Execute("DROP TABLE " + table + ";");

                                    newFkey = newFkey.Replace("TEMPF", table);
                                    connection.Execute(newFkey);
                                    connection.Execute("INSERT INTO " + table + " SELECT * FROM TEMPF;");
                                    connection.Execute("DROP TABLE TEMPF;");
                                    

                                    mytransaction.Commit();

                                }
                            }
                                
                                    
                        }
                        catch (Exception ex)
                        {
                            connection.Execute("");
                            // Wraps the error with the table name and ends the loop; tables
                            // already committed stay rebuilt.
                            throw new Exception("Error in foreignkeyrepair: table: " + table + " " + ex.Message + ex.StackTrace);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Counts dbUsers rows marked with versionKey or any higher key up to 256, doubling the key
        /// on each step. For versionKey 64 it checks 64, 128 and 256: one row with 128 and another
        /// with 256 give 2, and a row holding both counts twice. Most callers here treat a count
        /// above 0 as done, so a later pass recorded also marks the earlier ones done. versionKey
        /// must be positive, because with 0 the key never grows; keys above 256 skip the loop and
        /// count 0.
        /// </summary>
        public int NeedVersionRepaired(int versionKey)
        {
            int needRepair = 0;
            int key = versionKey;
            while (key <= 256)
            {
                needRepair += DataAccess.Data.dbUsersList.FindAll(f => SnapMath.isMaskKeySet(f.RepairVersionMask, key)).Count;
                key *= 2;
            }

            // Maps keys 128 through 8192 to a year; only the year for key 256 affects the result
            // below.
            int upgradeYear = 0;
            if (versionKey.Equals(128)) { upgradeYear = 2019; }
            else if (versionKey.Equals(256)) { upgradeYear = 2020; }
            else if (versionKey.Equals(512)) { upgradeYear = 2021; }
            else if (versionKey.Equals(1024)) { upgradeYear = 2022; }
            else if (versionKey.Equals(2048)) { upgradeYear = 2023; }
            else if (versionKey.Equals(4096)) { upgradeYear = 2024; }
            else if (versionKey.Equals(8192)) { upgradeYear = 2025; }

            // For key 256 only, the count is replaced by -1 while the current time is before the
            // fixed date parsed below. Every caller in this file compares with > 0 or > 1, so -1
            // reads as not yet repaired.
            if (upgradeYear.Equals(2020))
            {
                //Test the dates when repairs come up - ONLY FOR 1 REPAIR
                //-1 = repair required, but date is out of range
                string dateString = "2021-05-15";
                string[] parts = dateString.Split('-');
                if (parts.Length == 3)
                {
                    try
                    {
                        int year = 0;
                        // A part that fails to parse stays 0, and the DateTime constructor then
                        // throws for a zero year, month or day. The catch logs a warning and the
                        // count is returned unchanged.
                        int.TryParse(parts[0], out year);
                        int month = 0;
                        int.TryParse(parts[1], out month);
                        int day = 0;
                        int.TryParse(parts[2], out day);

                        DateTime repairDate = new DateTime(year, month, day);

                        if (DateTime.Now < repairDate)
                        {
                            needRepair = -1;
                        }

                    }
                    catch (Exception e)
                    {
                        Log.WriteEntry(e.Message, "NeedVersionRepaired(" + upgradeYear.ToString() + ")", Log.Warning);
                    }
                }
            }
            return needRepair;
         }

        /// <summary>
        /// Sets the key in this instance's mask first, even when currentUser is null. It then sets
        /// the key on the matching row in dbUsersList, found by ID, and on currentUser itself, and
        /// saves the dbUsers table. The update on currentUser runs whether or not a matching row
        /// was found.
        /// </summary>
        public void SetVersionRepaired(dbUsers currentUser, int key)
        {
            SetVersionRepaired(key);
            string msg = "";
            if (currentUser == null) { return; }
            dbUsers dbUser = DataAccess.Data.dbUsersList.Find(f => f.ID.Equals(currentUser.ID));
            if (dbUser != null)
            {
                dbUser.RepairVersionMask = SnapMath.SetMaskKey(dbUser.RepairVersionMask, key, true, ref msg);
            }


            currentUser.RepairVersionMask = SnapMath.SetMaskKey(currentUser.RepairVersionMask, key, true, ref msg);
            DataAccess.Data.Save(typeof(dbUsers));
        }
        /// <summary>
        /// Records the key only in this instance's mask. The mask reaches a stored row only through
        /// SetVersionRepaired(dbUsers, List&lt;int&gt;).
        /// </summary>
        public void SetVersionRepaired(int key)
        {
            string msg = "";
            RepairVersionMask = SnapMath.SetMaskKey(RepairVersionMask, key, true, ref msg);
        }
        /// <summary>
        /// Writes this instance's whole mask to the dbUsers row for the given version, matched on
        /// Major from versionNumbers[0] and, when present, on Minor and Build. Among the matches
        /// the newest by InDateTime wins. The stored mask is replaced, not merged, and the method
        /// returns at once while no key has been set in this run.
        /// </summary>
        public void SetVersionRepaired(dbUsers currentUser, List<int> versionNumbers)
        {
            if (RepairVersionMask == 0) { return; }

            // InDateTime is a yyyy-MM-dd HH:mm:ss string, so sorting it as text gives time order;
            // for example, a value ending 10:05:00 sorts after one ending 09:59:59 on the same
            // day.
            List<dbUsers> versions = GetData.Data.getUsersByVersion(versionNumbers[0]).OrderByDescending(o => o.InDateTime).ToList();
            if (versionNumbers.Count > 1)
            {
                versions = versions.FindAll(f => f.Minor.Equals(versionNumbers[1]));
                if (versionNumbers.Count > 2)
                {
                    versions = versions.FindAll(f => f.Build.Equals(versionNumbers[2]));
                }
            }
            // When no row exists for this version, a new one is built from currentUser. This path
            // reads versionNumbers[1] through [3], so it needs at least four numbers or it throws.
            if (versions.Count == 0)
            {
                dbUsers dbUsersRow = new dbUsers();
                // The ID from the new row's constructor is saved and restored around CopyTo, so
                // whatever CopyTo writes to ID is undone.
                Guid id = dbUsersRow.ID;
                Classes.CopyTo(currentUser, dbUsersRow);
                dbUsersRow.ID = id;
                dbUsersRow.InDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                dbUsersRow.OutDateTime = "";
                dbUsersRow.ElapsedHours = 0;
                dbUsersRow.Name = "SnapPlus Repair";
                dbUsersRow.RepairVersionMask = RepairVersionMask;
                dbUsersRow.Major = versionNumbers[0];
                dbUsersRow.Minor = versionNumbers[1];
                dbUsersRow.Build = versionNumbers[2];
                dbUsersRow.ReleaseNumber = versionNumbers[3];
                UpdateData.Data.AddToList(dbUsersRow, false);
            }
            else 
            { 
                // Overwrites the mask of the newest matching row.
                versions[0].RepairVersionMask = RepairVersionMask; 
            }
            DataAccess.Data.Save(typeof(dbUsers));
        }
        void StatusBarUpdate(string message, int percent)
        {
            if (callbackRepairProgress != null)
            { callbackRepairProgress(message, percent); }
        }

        /// <summary>
        /// Repairs an opened farm database and returns one line per timed step, giving the step
        /// name and its elapsed time, followed by the messages from RepairAlways. It returns an
        /// empty list when farmID is empty or when no dbUsers row can serve as lastSaved. Passes
        /// are gated by lastSaved.Major and by keys already stored in dbUsers rows. Keys set during
        /// the run are written to CurrentUser and to the row for snapVersion.
        /// </summary>
        public List<string> UpdateRepairDatabase(Guid farmID, List<int> openDatabaseVersion, List<int> snapVersion, bool validateCropYears,
                                                 ref dbUsers CurrentUser,
                                                 ref List<Guid> changedFieldsAllModels, ref List<Guid> changedFieldsNonErosionModels)
        {
            string module = className + "UpdateRepairDatabase()";

            List<string> repairStatusMessages = new List<string>();
            // This result is replaced by the RepairPercentOfField count before it is ever read.
            int rateIsZero = GetData.Data.getRateIsZero("UpdateRepairDatabase(0)", false);
             
            // There are 100 step timers. Each step adds a name to modules, times itself with
            // sw[modIndex] and then advances modIndex, and this includes steps inside the
            // per-version repair methods. More than 100 steps would index past the list.
            List<Stopwatch> sw = new List<Stopwatch>();
            for (int x = 0; x < 100; x++) { sw.Add(new Stopwatch()); }

            List<string> modules = new List<string>();
            int modIndex = 0;
            int theMajor = 0;
            int theMinor = 0;

            if (farmID.Equals(Guid.Empty)) { return repairStatusMessages; }
            // Get the farm data
            Farms theFarm = GetData.Data.getFarmByID(farmID);

            dbUsers openDatabaseVer = null;
            // Finds the highest version in dbUsers by Major, then Minor, then ReleaseNumber,
            // ignoring rows with Major below 1. Its Major becomes theMajor, which is passed to
            // every repair.
            List<dbUsers> repairDatabaseVerColl = DataAccess.Data.dbUsersList.FindAll(Item => Item.Major >= 1).OrderByDescending(Item => Item.Major).ThenByDescending(Item => Item.Minor).ThenByDescending(Item => Item.ReleaseNumber).ToList();
            if (repairDatabaseVerColl.Count > 0)
            {
                openDatabaseVer = repairDatabaseVerColl[0];
            }
            
            // When the caller passed no version, the caller's own list is filled with that Major,
            // so the change is visible to the caller.
            if (openDatabaseVersion.Count.Equals(0) && openDatabaseVer != null)
            {
                openDatabaseVersion.Add(openDatabaseVer.Major);
            }

            
            if (openDatabaseVer != null)
            {
                theMajor = openDatabaseVer.Major;
                theMinor = openDatabaseVer.Minor;
            }
            dbUsers lastSaved = null;
            // lastSaved is the second newest row by InDateTime, passing over the newest; rows
            // entered at times A < B < C give B. With a single row it falls back to
            // openDatabaseVer, and if that is also null the method returns before any repair.
            List<dbUsers> usersColl = DataAccess.Data.dbUsersList.OrderByDescending(o=>o.InDateTime).ToList();
            if(usersColl.Count>1) { lastSaved = usersColl[1]; }
            if (lastSaved == null) { lastSaved = openDatabaseVer; }
            if (lastSaved == null) { return repairStatusMessages; }

            
            RepairIDs(farmID, theMajor, ref modules, ref sw, ref modIndex);

            GetData.Data.getVersionNeedsRepair();

            //Anything less that V2 needs to be repaired - this is base repairs for all versions 2 and after.
            bool repaired = DataAccess.Data.dbUsersList.FindAll(f => SnapMath.isMaskKeySet(f.RepairVersionMask, 2)).Count > 0;
            // Key 2 is checked directly on the rows, so only a stored key 2 counts. RepairVersion2
            // sets key 2 in this instance's mask, and the SetVersionRepaired(CurrentUser,
            // snapVersion) call after the version 14 pass writes it to a row.
            if (lastSaved.Major < 14 && !repaired)
            {
                string modMsg = "Version 2 repairs";
                StatusBarUpdate(modMsg, 10);
                WriteToSysLog(modMsg, module, Log.Info);
                modules.Add(modMsg);
                sw[modIndex].Start();
                RepairVersion2(validateCropYears, theFarm.IsCafo, theMajor, ref modules, ref sw, ref modIndex, ref changedFieldsAllModels, ref changedFieldsNonErosionModels);
                sw[modIndex].Stop();
                modIndex++;
            }

            // Keys 4 through 256 all count here, so a database already marked with any later key
            // skips this pass.
            repaired = this.NeedVersionRepaired(4) > 0;
            if (lastSaved.Major < 14 && !repaired)
            {
                string modMsg = "Version 14 repairs";
                StatusBarUpdate(modMsg, 10);
                WriteToSysLog(modMsg, module, Log.Info);

                modules.Add(modMsg);
                sw[modIndex].Start();
                Repair2014(theMajor, ref modules, ref sw, ref modIndex);
                sw[modIndex].Stop();
                modIndex++;
                // Key 4 is present only when Repair2014 finished both of its groups, so a partly
                // failed pass is not recorded and runs again on the next call.
                if (SnapMath.isMaskKeySet(RepairVersionMask, 4))
                {
                    SetVersionRepaired(lastSaved, 4);
                    SetVersionRepaired(CurrentUser, 4);
                }
            }
            // Stores the keys set so far in this run on the row for the running version; this does
            // nothing while the mask is 0.
            SetVersionRepaired(CurrentUser, snapVersion);

            // Lookup repairs run for every database at Major 15 or below, whatever the keys say.
            // The two Repair2015 calls around them run only when no key from 8 up is stored.
            repaired = NeedVersionRepaired(8) > 0;
            if (lastSaved.Major <= 15)
            {
                bool v15 = (lastSaved.Major <= 15 && !repaired);
                //Version15() must come before Lookup() - both depend upon it!
                if (v15)
                {
                    string modMsg = "Version 15a repairs";
                    StatusBarUpdate(modMsg, 10);
                    WriteToSysLog(modMsg, module, Log.Info);
                    modules.Add(modMsg);
                    sw[modIndex].Start();
                    Repair2015(theMajor, ref modules, ref sw, ref modIndex);
                    sw[modIndex].Stop();
                    modIndex++;
                }

                string lookupMsg = "Lookup table repairs";
                StatusBarUpdate(lookupMsg, 10);
                WriteToSysLog(lookupMsg, module, Log.Info);
                modules.Add(lookupMsg);
                sw[modIndex].Start();
                RepairLookup(theMajor, ref modules, ref sw, ref modIndex);
                sw[modIndex].Stop();
                modIndex++;

                if (v15)
                {
                    string modMsg = "Version 15b repairs";
                    StatusBarUpdate(modMsg, 10);
                    WriteToSysLog(modMsg, module, Log.Info);
                    modules.Add(modMsg);
                    sw[modIndex].Start();
                    Repair2015(theMajor, ref modules, ref sw, ref modIndex);
                    DataAccess.Data.Save(false);
                    sw[modIndex].Stop();
                    modIndex++;
                }
            }

            repaired = NeedVersionRepaired(16) > 0;
            if (lastSaved.Major <= 16 && !repaired)
            {
                string modMsg = "Version 16 repairs";
                StatusBarUpdate(modMsg, 10);
                WriteToSysLog(modMsg, module, Log.Info);
                sw[modIndex].Start();
                modules.Add(modMsg);
                Repair2016(theMajor, ref modules, ref sw, ref modIndex, ref changedFieldsAllModels);
                DataAccess.Data.Save(false);
                sw[modIndex].Stop();
                modIndex++;
                // Key 16 is stored on lastSaved and CurrentUser only when it was set in this
                // instance's mask during the pass.
                if (SnapMath.isMaskKeySet(RepairVersionMask, 16))
                {
                    SetVersionRepaired(lastSaved, 16);
                    SetVersionRepaired(CurrentUser, 16);
                }
            }
            // Uses the same Major limit of 16 as the pass before it, with key 32 as the marker.
            repaired = NeedVersionRepaired(32) > 0;
            if (lastSaved.Major <= 16 && !repaired)
            {
                string modMsg = "Version 17 repairs";
                StatusBarUpdate(modMsg, 10);
                WriteToSysLog(modMsg, module, Log.Info);
                modules.Add(modMsg);
                sw[modIndex].Start();
                Repair2017(theMajor, ref modules, ref sw, ref modIndex);
                DataAccess.Data.Save(false);
                sw[modIndex].Stop();
                modIndex++;
                if (SnapMath.isMaskKeySet(RepairVersionMask, 32))
                {
                    SetVersionRepaired(lastSaved, 32);
                    SetVersionRepaired(CurrentUser, 32);
                }
            }
            DataAccess.Data.Save(false);
            repaired = NeedVersionRepaired(64) > 0;
            if (lastSaved.Major <= 17 && !repaired)
            {
                string modMsg = "Version 18 repairs";
                StatusBarUpdate(modMsg, 10);
                WriteToSysLog(modMsg, module, Log.Info);
                modules.Add(modMsg);
                sw[modIndex].Start();
                Repair2018(theMajor, ref modules, ref sw, ref modIndex);
                sw[modIndex].Stop();
                modIndex++;
                if (SnapMath.isMaskKeySet(RepairVersionMask, 64))
                {
                    SetVersionRepaired(lastSaved, 64);
                    SetVersionRepaired(CurrentUser, 64);
                }
            }
            DataAccess.Data.Save(false);

            List<string> msgs = RepairAlways();

            // A single stored mark is not enough here, since the count must exceed 1: one row with
            // key 128 or key 256 still lets this pass run.
            repaired = NeedVersionRepaired(128) > 1;
            if (lastSaved.Major <= 18 && !repaired)
            {
                string modMsg = "Version 19 repairs";
                StatusBarUpdate(modMsg, 10);
                WriteToSysLog(modMsg, module, Log.Info);
                modules.Add(modMsg);
                sw[modIndex].Start();
                Repair2019(theMajor, ref modules, ref sw, ref modIndex);
                sw[modIndex].Stop();
                modIndex++;
                // Key 128 is stored on CurrentUser only, not on lastSaved.
                if (SnapMath.isMaskKeySet(RepairVersionMask, 128)) { SetVersionRepaired(CurrentUser, 128); }
            }
            DataAccess.Data.Save(false);
            repaired = NeedVersionRepaired(256) > 1;
            // Unlike the other passes, the two conditions are joined by OR. The pass runs at Major
            // 19 or below regardless of keys. At any Major it also runs while at most one key-256
            // mark is stored, or while NeedVersionRepaired returns -1 before its fixed date.
            if (lastSaved.Major <= 19 || !repaired)
            {
                string modMsg = "Version 20 repairs";
                StatusBarUpdate(modMsg, 20);
                WriteToSysLog(modMsg, module, Log.Info);
                modules.Add(modMsg);
                sw[modIndex].Start();
                Repair2020(theMajor, ref modules, ref sw, ref modIndex);
                sw[modIndex].Stop();
                modIndex++;
                if (SnapMath.isMaskKeySet(RepairVersionMask, 256)) { SetVersionRepaired(CurrentUser, 256); }
            }

            SetVersionRepaired(CurrentUser, snapVersion);

            // Any user row already carrying key 8 marks the cleanup as done.
            repaired = DataAccess.Data.dbUsersList.FindAll(f => SnapMath.isMaskKeySet(f.RepairVersionMask, 8)).Count > 0;
            // This pass stores key 8 on lastSaved and CurrentUser without first checking the
            // instance mask.
            if (lastSaved.Major <= 15 && !repaired)
            {
                string modMsg = "Version 15 cleanup";
                StatusBarUpdate(modMsg, 10);
                WriteToSysLog(modMsg, module, Log.Info);
                modules.Add(modMsg);
                sw[modIndex].Start();

                Update2015();
                UpdateSoilSeries();

                sw[modIndex].Stop();
                modIndex++;
                SetVersionRepaired(lastSaved, 8);
                SetVersionRepaired(CurrentUser, 8);
            }
            SetVersionRepaired(CurrentUser, snapVersion);

            // From here on, the steps run on every call for any version.
            string msg = "Soil series repairs";
            StatusBarUpdate(msg, 10);
            WriteToSysLog(msg, module, Log.Info);
            modules.Add(msg);
            sw[modIndex].Start();
            RepairSoilSeries();
            sw[modIndex].Stop();
            modIndex++;

            DataAccess.Data.Save(false);
            msg = "Repair applications % of field";
            StatusBarUpdate(msg, 10);
            WriteToSysLog(msg, module, Log.Info);
            modules.Add(msg);
            sw[modIndex].Start();
            // Returns a count that is logged only when it is above 0.
            rateIsZero = UpdateData.Data.RepairPercentOfField();
            sw[modIndex].Stop();
            modIndex++;
            if (rateIsZero > 0)
            { Log.WriteEntry(msg + "(" + rateIsZero.ToString() + ")", module, Log.Info); }

            msg = "Log zero rate applications";
            StatusBarUpdate(msg, 30);
            WriteToSysLog(msg, module, Log.Info);

            // Not added to modules, so it has no timing line in the result; the same holds for the
            // step below.
            rateIsZero = GetData.Data.getRateIsZero(msg, false);
            if (rateIsZero > 0)
            { Log.WriteEntry(msg + "(" + rateIsZero.ToString() + ")", module, Log.Info); }

            msg = "Log database repair times";
            StatusBarUpdate(msg, 30);
            WriteToSysLog(msg, module, Log.Info);

            // Pairs modules[x] with sw[x] for each step counted by modIndex, showing seconds above
            // 60 as minutes with two decimals. For example, 90500 ms is 90.5 s and shows as 1.51
            // minutes, while 45230 ms shows as 45.23 seconds. Exactly 60 s stays in seconds.
            for (int x = 0; x < modIndex; x++)
            {
                double elapsedSeconds = Convert.ToDouble((double)sw[x].ElapsedMilliseconds / 1000);

                string repairLine = modules[x];

                string repairTime = "";
                if (elapsedSeconds > 60)
                {
                    double elapsedMinutes = elapsedSeconds / 60;
                    repairTime = "Elapsed time: " + elapsedMinutes.ToString("F2") + " minutes";
                }
                else { repairTime = "Elapsed time: " + elapsedSeconds.ToString("F2") + " seconds"; }
                repairStatusMessages.Add(repairLine + "  --  " + repairTime);
            }
            // RepairAlways ran earlier on every call, and its messages follow the timing lines.
            if (msgs.Count > 0)
            {
                repairStatusMessages.AddRange(msgs);
            }
            DataAccess.Data.Save(false);
            return repairStatusMessages;
        }



        /// <summary>
        /// Runs the base repairs in a fixed order, each timed as its own step, and sets key 2 in
        /// this instance's mask only after all of them finish. Any exception ends the remaining
        /// steps and is logged as an error, not rethrown, so UpdateRepairDatabase goes on with key
        /// 2 left unset.
        /// </summary>
        void RepairVersion2(bool validateCropYears, bool isCAFO, int major, ref List<string> modules, ref List<Stopwatch> sw, ref int modIndex,
            ref List<Guid> changedFieldsAllModels, ref List<Guid> changedFieldsNonErosionModels)
        {
            try
            {
                modules.Add("Repair 2.0 Crop Names");
                sw[modIndex].Start();
                RepairCropNames();
                sw[modIndex].Stop();
                modIndex++;

                modules.Add("Repair 2.0 Fields");
                sw[modIndex].Start();
                RepairFields(ref changedFieldsAllModels, ref changedFieldsNonErosionModels);
                sw[modIndex].Stop();
                modIndex++;

                modules.Add("Repair 2.0 Soil Tests");
                sw[modIndex].Start();
                RepairSoilTestIDs(ref changedFieldsAllModels);
                RepairSoilTestSamples(ref changedFieldsAllModels);
                sw[modIndex].Stop();
                modIndex++;

                modules.Add("Repair 2.0 Names, Sources, Apps");
                sw[modIndex].Start();
                RepairNutrientSourceNames(ref changedFieldsAllModels);
                RepairFertilizerSourceNames(ref changedFieldsAllModels);
                RepairLimeSourceNames(ref changedFieldsNonErosionModels);
                RepairHerdsSources();
                RepairRotationApps();
                sw[modIndex].Stop();
                modIndex++;

                modules.Add("Repair 2.0 Crop Years (Orphans)");
                sw[modIndex].Start();
                RepairOrphans();
                sw[modIndex].Stop();
                modIndex++;

                modules.Add("Repair 2.0 Crop Years (2ndYearP2O5andK2O)");
                sw[modIndex].Start();
                Repair2ndYearP2O5andK2O5();
                sw[modIndex].Stop();
                modIndex++;

                // RepairOrphans runs a second time, after the second-year P2O5 and K2O repair.
                modules.Add("Repair 2.0 Orphans");
                sw[modIndex].Start();
                RepairOrphans();
                sw[modIndex].Stop();
                modIndex++;

                modules.Add("Repair 2.0 Field Restrictions");
                sw[modIndex].Start();
                RepairFieldRestrictions(ref changedFieldsNonErosionModels, isCAFO);
                sw[modIndex].Stop();
                modIndex++;

                // ValidateCropYears runs only when the caller asks for it; key 2 is set either
                // way.
                if (validateCropYears)
                {
                    modules.Add("Repair 2.0 ValidateCropYears()");
                    sw[modIndex].Start();
                    ValidateCropYears();
                    sw[modIndex].Stop();
                    modIndex++;
                }

                SetVersionRepaired(2);
            }
            catch (Exception e)
            {
                WriteToSysLog(e.Message, "Repair Database (V2)", Log.Error);
            }
        }
        /// <summary>
        /// Runs two groups of repairs, each in its own try. A failure in the first is logged and
        /// clears firstStepsDone, but the second group still runs. Key 4 is set only when both
        /// groups complete. The outer catch logs anything the inner ones let through, such as an
        /// error adding the step name or starting its timer.
        /// </summary>
        void Repair2014(int major, ref List<string> modules, ref List<Stopwatch> sw, ref int modIndex)
        {
            try
            {
                modules.Add("Repair 14.0 Stuff");
                bool firstStepsDone = true;
                sw[modIndex].Start();
                try
                {
                    RepairCropWheatWinter();
                    // RepairYieldGoals returns how many yield goals it changed, and a positive
                    // count is logged as a warning.
                    int repairResult = RepairYieldGoals();
                    if (repairResult > 0)
                    {
                        Log.WriteEntry(repairResult.ToString() + " yield goals repaired", "RepairYieldGoals()", Log.Warning);
                    }
                    RepairDailyLog();
                    RepairDailyLogXref();
                    RepairDailyLogSoilConditions();

                    RepairApplicationAcres(true, true, true);

                }
                catch (Exception e)
                {
                    WriteToSysLog(e.Message, "Repair Database (V14)", Log.Error);
                    firstStepsDone = false;
                }
                try
                {
                    RepairCountyNames();
                    RepairDuplicateSourceNames();
                    RepairLegumeCredit();
                    sw[modIndex].Stop();
                    modIndex++;
                    if (firstStepsDone) { SetVersionRepaired(4); }
                }
                catch (Exception e)
                {
                    WriteToSysLog(e.Message, "Repair Database (v14a)", Log.Error);
                }
            }
            catch (Exception e)
            {
                WriteToSysLog(e.Message, "Repair Database (2014)", Log.Error);
            }
        }

        /// <summary>
        /// Adds no step name of its own, moves no timer and sets no key, so UpdateRepairDatabase
        /// does the timing and decides when to call it; it is called twice when the version 15 pass
        /// runs. Errors are logged and not rethrown.
        /// </summary>
        void Repair2015(int major, ref List<string> modules, ref List<Stopwatch> sw, ref int modIndex)
        {

            try
            {
                RepairCropNames2016();
                RepairTillageAbbr2016();

                //always run this repair, FA&D can cause problems
                RepairApplicationAcres(true, true, true);
            }
            catch (Exception e)
            {
                WriteToSysLog(e.Message, "Repair Database (2015)", Log.Error);
            }
        }
    }
}
