/*
 * Copies field, contact, preparer and selected-county records from an FF2 database into a V2
 * database, plus one method that checks whether any FF2 field lies in a county listed in
 * SoilUpdateCounties. Each converter follows the same path: it reads rows through a SnapPlusV1DAL
 * reader, rewrites their IDs with replaceGuid or verifyGuid, builds V2 objects (through an XRef
 * creator, or inline for preparers), inserts them with BasicDAL readers and returns a row count.
 * The methods share instance state with the rest of the class: parallel ID lists
 * (snapClientIDs/V2clientIDs, snapFarmIDs/V2farmIDs, snapFieldIDs/V2fieldIDs,
 * snapContactIDs/V2contactIDs), ErrorLog, Result and running counters. Only the field and contact
 * ID lists are extended here; the client and farm lists are only read. A failed read becomes an
 * empty list and a failed insert counts as zero, so errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SnapPlusV1DAL = SnapPlus.SnapPlusV1DAL;
using BasicDAL = SnapPlus.BasicDAL;
using XRef = FF2TOSQLite.XRef;
using LookupDataAccess = SnapPlus.LookupDataAccess;
using SoilLookupData = SnapPlus.LookupDAL.SoilsData_A2809MapUnits;

using Syslog = SnapPlus.Logging.Syslog;
using SnapPlus.Abstract;

namespace SnapPlus.DataBaseConversion
{
    public sealed partial class FF2ToSnapDb : AbstractSnapPlus
    {
        /// <summary>
        /// Method to determine if any FF2 field needs its soils updated
        /// </summary>
        /// <returns></returns>
        private bool getFieldsFromUpdatedCounties(string FF2_DataSource)
        {
            // ret starts false, so an empty or unreadable field table makes the method report that
            // no field needs its soils updated.
            bool ret = false;
            string method = "getFieldsFromUpdatedCounties()";

            List<SnapPlusV1DAL.SnapFields> snapFields;

            #region Get existing list of fields

            try
            {
                // Every read in this file follows the same order: create the reader on the FF2
                // source, call ExecuteCreateTable, run Execute, then Dispose. Here an empty string
                // is passed where the other readers get sqlWhere.
                var reader = new SnapPlusV1DAL.SnapFields.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                snapFields = reader.Execute("");
                reader.Dispose();
            }
            catch (Exception e)
            {
                // On any read failure the error goes to ErrorLog and the system log. The empty
                // list lets the loop below run zero times, so the method returns false.
                snapFields = new List<SnapPlusV1DAL.SnapFields>();

                string errMsg = e.Message;
                this.ErrorLog.Add("Failure : " + method + " -" + errMsg);
                Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
            }

            #endregion

            foreach (SnapPlusV1DAL.SnapFields FF2Field in snapFields)
            {
                // The county is lowercased before the lookup, so entries in SoilUpdateCounties
                // must be lowercase to match. One hit is enough, and later fields cannot set ret
                // back to false.
                if (SoilUpdateCounties.IndexOf(FF2Field.fieldCounty.ToLower()) >= 0)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Convert all the data in the old FF2 database into the new format database
        /// </summary>
        /// <param name="FF2_DataSource"></param>
        /// <param name="V2_DataSource"></param>
        /// <returns></returns>
        private int getFieldIDs(bool isCafo, string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // Reads the FF2 fields selected by sqlWhere and maps each field ID to a V2 ID. It then
            // builds V2 field, restriction and sub-farm rows with xref_Fields, checks every soil
            // against the lookup data and inserts all three sets. isCafo is only passed on to
            // GetInsertObjList.
            string method = "getFieldIDs";

            List<SnapPlusV1DAL.SnapFields> FF2Fields;

            #region Get FF2 Fields list

            try
            {
                var reader = new SnapPlusV1DAL.SnapFields.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                FF2Fields = reader.Execute(sqlWhere);
                reader.Dispose();
            }
            catch (Exception e)
            {
                // After a read failure the rest of the method works on an empty list.
                FF2Fields = new List<SnapPlusV1DAL.SnapFields>();
                string errMsg = e.Message;

                this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
            }

            #endregion

            List<BasicDAL.Fields> V2Fields = new List<BasicDAL.Fields>();
            List<BasicDAL.FieldRestrictions> V2FieldRestrictions = new List<BasicDAL.FieldRestrictions>();
            List<BasicDAL.SubFarmNames> V2FieldSubFarmNames = new List<BasicDAL.SubFarmNames>();

            // Both instance lists are refilled on every call, so afterwards they only describe the
            // fields from this call.
            FieldListFF2.Clear();
            FieldList.Clear();

            // orphans counts rows whose client, farm or field ID equals the empty Guid's string
            // after the ID rewrite. Orphans are still converted; the count only appears in the
            // mismatch message near the end.
            int orphans = 0;
            foreach (SnapPlusV1DAL.SnapFields FF2Field in FF2Fields)
            {
                // FF2_FieldCount is not reset here, so it keeps adding up across calls.
                FF2_FieldCount++;

                // Client and farm IDs are rewritten with the client and farm ID list pairs. This
                // method passes those lists along but never adds to them.
                FF2Field.clientID = this.replaceGuid("Fields :", FF2Field.fieldName, " has a bad client ID ", FF2Field.clientID, snapClientIDs, V2clientIDs);
                FF2Field.farmID = this.replaceGuid("Fields :", FF2Field.fieldName, " has a bad farm ID ", FF2Field.farmID, snapFarmIDs, V2farmIDs);
                // The field ID is only checked here. Its mapping to a V2 ID is done by the lookup
                // below.
                FF2Field.fieldID = this.verifyGuid("Fields :", FF2Field.fieldName, " has a bad GUID ", FF2Field.fieldID);
                        
                if ((FF2Field.clientID == new Guid().ToString()) ||
                    (FF2Field.farmID == new Guid().ToString()) ||
                    (FF2Field.fieldID == new Guid().ToString()))
                {
                    orphans++;
                }

                // snapFieldIDs and V2fieldIDs are parallel: position i holds an FF2 field ID in
                // the first list and its V2 replacement in the second. Both are appended together
                // so the positions stay aligned.
                int index = this.snapFieldIDs.IndexOf(FF2Field.fieldID);
                if (index < 0)
                {
                    this.snapFieldIDs.Add(FF2Field.fieldID);
                    // An unseen ID gets a fresh random Guid, except an ID equal to defaultGUID,
                    // which maps to the empty Guid instead.
                    Guid newGuid = Guid.NewGuid();
                    if (FF2Field.fieldID.Equals(defaultGUID))
                        newGuid = new Guid();

                    this.V2fieldIDs.Add(newGuid.ToString());
                    // The pair just appended sits at the last position of both lists.
                    index = (this.snapFieldIDs.Count - 1);

                    // FieldListFF2 gets only the first row for each FF2 field ID, while FF2Fields
                    // keeps every row.
                    this.FieldListFF2.Add(FF2Field);
                }

                // Example: two rows both carry FF2 ID A. The first row appends A and a new Guid g
                // at position n and becomes g. The second finds A at position n and also becomes
                // g. The mapping outlives the call because these lists are not cleared.
                FF2Field.fieldID = this.V2fieldIDs[index];
            }

            #region Create V2 Fields list

            XRef.xref_Fields fieldCreator = new XRef.xref_Fields();
            // GetInsertObjList reads the rewritten FF2Fields, which now hold V2 IDs, and fills the
            // three out lists, replacing the empty lists created above.
            fieldCreator.GetInsertObjList(isCafo, FF2Fields,
                out V2Fields,
                out V2FieldRestrictions,
                out V2FieldSubFarmNames);

            fieldCreator.Dispose();

            #endregion

            #region Insert the V2 Fields SubFarmNames

            // A "Sub-Farm" appears to have been added in snap for the FSA processing. 
            // V1 didn't have this, but we need to create an entry for it in V2.  
            // Ultimately if we "fix" this issue, this code section should be removed.
            int inserted = 0;
            // Sub-farm names are inserted before the fields. A failure here is logged and adds
            // nothing to inserted, but it does not stop the field insert.
            if (V2FieldSubFarmNames.Count > 0)
            {
                try
                {
                    var reader = new BasicDAL.SubFarmNames.Reader(V2_DataSource);
                    inserted += reader.ExecuteInsertAll(V2FieldSubFarmNames);
                    reader.Dispose();
                }
                catch (Exception e)
                {
                    string errMsg = e.Message;
                    this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                    Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
                }
            }

            #endregion

            #region Insert V2 Fields into V2 database

            // insertResult is reused for restrictions later, so the comparison after this region
            // sees field rows only.
            int insertResult = 0;
            if (V2Fields.Count > 0)
            {
                try
                {
                    foreach (BasicDAL.Fields V2Obj in V2Fields)
                    {
                        // FieldList holds the same object, so the soil corrections below also show
                        // up there.
                        this.FieldList.Add(V2Obj);

                        // note that this is to fix a case issue in the older soil file. can be removed later
                        V2Obj.County = V2Obj.County.Replace(" Du ", " du ");

                        // Any field in an update county raises the SoilNames2013Problem flag on
                        // Result; the field is still converted.
                        if (SoilUpdateCounties.IndexOf(V2Obj.County.ToLower()) >= 0)
                        {
                            Result.SoilNames2013Problem = true;
                        }
                        
                        // A symbol match needs the county to match ignoring case and SoilMU to
                        // equal SoilSymbol exactly, case included.
                        int soilNameIndex = LookupDataAccess.Data.SoilsData_A2809MapUnitsList.FindIndex(Item =>
                            Item.County.Equals(V2Obj.County, StringComparison.OrdinalIgnoreCase) &&
                            Item.SoilMU.Equals(V2Obj.SoilSymbol));

                        // A series match needs both the county and SoilName to match ignoring
                        // case. The series result is only consulted when the symbol was found.
                        int soilSeriesIndex = LookupDataAccess.Data.SoilsData_A2809MapUnitsList.FindIndex(Item =>
                            Item.County.Equals(V2Obj.County, StringComparison.OrdinalIgnoreCase) &&
                            Item.SoilName.Equals(V2Obj.SoilSeries, StringComparison.OrdinalIgnoreCase));
                        
                        if (soilNameIndex < 0)
                        {
                            // The V1 conversion may create some invalid soils, if they don't exist in the new soils database.  
                            // At some point, we need to figure out when that is happening and correct it in the code. 
                            // We can use this  debug loop to create a log of what's happening.  
                            // Sometimes the soil is a "new" soil that wasn't in db at all.
                            // Other times, the soil "series" name just isn't right.
                            // Could be a new county, missing soils, or missing conversion of old-style soil names.
                            string msg = "Problem: Cannot find soil " + V2Obj.SoilSymbol + " in Field: " + V2Obj.Name + " for County:" + V2Obj.County + " ";
                            // The message goes into RunLog indented with a tab.
                            Result.RunLog.Add ("\t" + msg);
                            // Status drops to -1 only if it is still zero or positive, so an
                            // earlier negative code is kept. Example: 0 becomes -1, while -2 stays
                            // -2.
                            Result.Status = (Result.Status >= 0) ? -1 : Result.Status;
                            Syslog.Log.WriteEntry("Problem in V1 to V2 conversion:" + msg, Syslog.Log.Warning);
                            
                            // must clear both soil symb and soil series if the soil does not exist
                            V2Obj.SoilSymbol = "";
                            // The Ag copies are cleared as well, so no soil field of the row still
                            // names the missing symbol.
                            V2Obj.SoilSeries = "";
                            V2Obj.SoilSymbolAg = "";
                            V2Obj.SoilSeriesAg = "";

                            // The restriction belongs to this field when its fieldID equals
                            // V2Obj.ID. Find clears only the first match, and a field without a
                            // restriction is skipped. The restrictions are not yet inserted, so
                            // the cleared symbol is what gets written.
                            BasicDAL.FieldRestrictions curRestriction = V2FieldRestrictions.Find(Item => Item.fieldID.Equals(V2Obj.ID));
                            if (curRestriction != null)
                            {
                                curRestriction.NRestrictionSoilSymbol = "";
                            }
                        }
                        else if (soilSeriesIndex < 0)
                        {
                            // This may be the issue we solved by converting all the V1 styles to V2.
                            // but in some cases, the nomenclature of the V1 files didn't include the variant part.

                            // If the problem is a variant, we need to change the series name only (add the word variant)
                            if (LookupDataAccess.Data.SoilsData_A2809MapUnitsList.FindIndex(Item =>
                                Item.County.Equals(V2Obj.County, StringComparison.OrdinalIgnoreCase) &&
                                Item.SoilName.Equals(V2Obj.SoilSeries + " VARIANT")) >= 0)
                            {
                                // This lookup compares SoilName with the suffixed series
                                // case-sensitively, unlike the two above. Example: a series Xyz
                                // found only as Xyz VARIANT becomes Xyz VARIANT in both series
                                // fields.
                                V2Obj.SoilSeries += " VARIANT";
                                V2Obj.SoilSeriesAg = V2Obj.SoilSeries;
                            }
                            else
                            {
                                // With no variant either, the soil symbol is kept and only the two
                                // series fields are cleared. This log line has no tab prefix.
                                string msg = "Problem: Cannot find soil series " + V2Obj.SoilSeries + " in Field: " + V2Obj.Name + " for County:" + V2Obj.County + " ";
                                Result.RunLog.Add(msg);
                                Result.Status = (Result.Status >= 0) ? -1 : Result.Status;
                                Syslog.Log.WriteEntry("Problem in V1 to V2 conversion:" + msg, Syslog.Log.Warning);

                                V2Obj.SoilSeries = "";
                                V2Obj.SoilSeriesAg = "";
                            }
                        }

                    }

                    // The insert runs only after the whole loop. An exception anywhere in the loop
                    // or in the insert skips it entirely and leaves insertResult at 0.
                    var reader = new BasicDAL.Fields.Reader(V2_DataSource);
                    insertResult = reader.ExecuteInsertAll(V2Fields);
                    reader.Dispose();
                }
                catch (Exception e)
                {
                    string errMsg = e.Message;
                    this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                    Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
                    insertResult = 0;
                }

                // V2_FieldCount adds up inserted field rows across calls.
                V2_FieldCount += insertResult;
                inserted += insertResult;
            }

            #endregion

            // FF2 rows read, duplicates included, are compared with field rows inserted. The
            // message reports V2Fields.Count, the number of objects built, rather than the insert
            // count.
            if (FF2Fields.Count != insertResult)
            {
                this.ErrorLog.Add("\tSnapFields: FF2 recs=" + FF2Fields.Count + ";  V2 recs=" + V2Fields.Count + ";  orphans=" + orphans);
            }

            #region Insert V2 FieldRestrictions into V2 database

            // Restrictions are inserted after the fields, and their count goes only into inserted.
            insertResult = 0;
            if (V2FieldRestrictions.Count > 0)
            {
                try
                {
                    var reader = new BasicDAL.FieldRestrictions.Reader(V2_DataSource);
                    insertResult = reader.ExecuteInsertAll(V2FieldRestrictions);
                    reader.Dispose();
                }
                catch (Exception e)
                {
                    string errMsg = e.Message;
                    this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                    Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
                    insertResult = 0;
                }
                inserted += insertResult;
            }

            #endregion

            // cleanup
            FF2Fields.Clear();
            // FieldList still refers to the V2 field objects after this, because Clear only
            // empties these lists.
            FF2Fields = null;
            V2Fields.Clear();
            V2Fields = null;
            V2FieldSubFarmNames.Clear();

            // The result is sub-farm names plus fields plus restrictions; V2_FieldCount tracks
            // fields alone.
            return inserted;
        }

        /// <summary>
        /// Convert all the Contact data in the old FF2 database into the new format database
        /// </summary>
        /// <param name="FF2_DataSource"></param>
        /// <param name="V2_DataSource"></param>
        /// <returns></returns>
        private int getContactNames(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // Reads the FF2 contacts selected by sqlWhere and rewrites their IDs. It then fills in
            // missing names, converts the rows with xref_Contacts into contact-name and
            // cross-reference rows, and inserts both sets.
            string method = "getContactNames";

            List<SnapPlusV1DAL.SnapContacts> FF2Contacts;

            #region Get FF2 contacts list
            try
            {
                var reader = new SnapPlusV1DAL.SnapContacts.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                FF2Contacts = reader.Execute(sqlWhere);
                reader.Dispose();
            }
            catch (Exception e)
            {
                FF2Contacts = new List<SnapPlusV1DAL.SnapContacts>();
                
                string errMsg = e.Message;
                this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
            }
            #endregion

            // Orphans are counted the same way as for fields. They are still converted and only
            // reported in the final mismatch message.
            int orphans = 0;
            foreach (SnapPlusV1DAL.SnapContacts FF2Contact in FF2Contacts)
            {
                FF2Contact.clientID = this.replaceGuid("ContactNames : '", FF2Contact.contactNameFull, "' has a bad client ID ", FF2Contact.clientID, snapClientIDs, V2clientIDs);
                FF2Contact.farmID = this.replaceGuid("ContactNames : '", FF2Contact.contactNameFull, "' has a bad farm ID ", FF2Contact.farmID, snapFarmIDs, V2farmIDs);
                // The contact ID is only checked, not mapped to a new V2 ID through a lookup list,
                // so xref_Contacts receives it as it stands.
                FF2Contact.contactID = this.verifyGuid("ContactNames : '", FF2Contact.contactNameFull, "' has a bad GUID ", FF2Contact.contactID);

                if ((FF2Contact.clientID == new Guid().ToString()) ||
                    (FF2Contact.farmID == new Guid().ToString()) ||
                    (FF2Contact.contactID == new Guid().ToString()))
                {
                    orphans++;
                }

                FF2Contact.contactNameFull = FF2Contact.contactNameFull.Trim();
                FF2Contact.contactNameFirst = FF2Contact.contactNameFirst.Trim();
                FF2Contact.contactNameLast = FF2Contact.contactNameLast.Trim();

                // Example: an empty full name with first Ann and last Lee becomes Ann Lee. With
                // last empty, Trim leaves just Ann. If all three are empty, the full name stays
                // empty and the last name is set to <missing>.
                if (FF2Contact.contactNameFull.Length == 0)
                {
                    FF2Contact.contactNameFull = (FF2Contact.contactNameFirst + " " + FF2Contact.contactNameLast).Trim();
                    if (FF2Contact.contactNameFull.Length == 0)
                    {
                        FF2Contact.contactNameLast = "<missing>";
                    }
                }
            }

            List<BasicDAL.ContactNames> V2ContactNames = new List<BasicDAL.ContactNames>();
            List<BasicDAL.ContactsXref> V2ContactsXrefList = new List<BasicDAL.ContactsXref>();

            #region Create V2 Contacts list

            // The creator returns separate lists for contact names and their cross-references.
            XRef.xref_Contacts contactCreator = new XRef.xref_Contacts();
            contactCreator.GetInsertObjList(FF2Contacts,
                out V2ContactNames,
                out V2ContactsXrefList);

            contactCreator.Dispose();

            #endregion

            int insertNamesResult = 0;
            int insertXrefResult = 0;

            #region Insert V2 Contacts into V2 database

            // insert names first then xrefs
            if (V2ContactNames.Count > 0)
            {
                try
                {
                    var reader = new BasicDAL.ContactNames.Reader(V2_DataSource);
                    insertNamesResult = reader.ExecuteInsertAll(V2ContactNames);
                    reader.Dispose();
                }
                catch (Exception e)
                {
                    string errMsg = e.Message;
                    this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                    Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
                    insertNamesResult = 0;
                }
            }

            // The cross-references are inserted even if the names insert failed. Their count joins
            // insertNamesResult only when this list is not empty.
            if (V2ContactsXrefList.Count > 0)
            {
                try
                {
                    var reader = new BasicDAL.ContactsXref.Reader(V2_DataSource);
                    insertXrefResult = reader.ExecuteInsertAll(V2ContactsXrefList);
                    reader.Dispose();
                }
                catch (Exception e)
                {
                    string errMsg = e.Message;
                    this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                    Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
                    insertXrefResult = 0;
                }
                insertNamesResult += insertXrefResult;
            }

            #endregion

            // FF2 rows are compared with cross-reference rows inserted, while the message prints
            // the number of name objects built.
            if (FF2Contacts.Count != insertXrefResult)
            {
                this.ErrorLog.Add("\tSnapContacts: FF2 recs=" + FF2Contacts.Count + ";  V2 recs=" + V2ContactNames.Count + ";  orphans=" + orphans);
            }

            // cleanup
            FF2Contacts.Clear();
            FF2Contacts = null;
            V2ContactNames.Clear();
            V2ContactNames = null;
            V2ContactsXrefList.Clear();
            V2ContactsXrefList = null;

            // The result counts name rows plus cross-reference rows.
            return insertNamesResult;
        }

        /// <summary>
        /// Convert all the Preparer data in the old FF2 database into the new format database
        /// </summary>
        /// <param name="FF2_DataSource"></param>
        /// <param name="V2_DataSource"></param>
        /// <returns></returns>
        private int getPreparerNames(string FF2_DataSource, string V2_DataSource)
        {
            // Converts every FF2 preparer with a company name into an Advisor contact attached to
            // the first farm in V2farmIDs. The rows are built inline instead of through an XRef
            // creator.
            string method = "getPreparerNames";

            List<SnapPlusV1DAL.SnapPreparers> FF2Preparers;

            #region Get FF2 preparers list
            try
            {
                var reader = new SnapPlusV1DAL.SnapPreparers.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                // Execute has no filter here, so the whole preparer table is read.
                FF2Preparers = reader.Execute();
                reader.Dispose();
            }
            catch (Exception e)
            {
                FF2Preparers = new List<SnapPlusV1DAL.SnapPreparers>();
                
                string errMsg = e.Message;
                this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
            }
            #endregion

            List<BasicDAL.ContactNames> V2ContactNames = new List<BasicDAL.ContactNames>();
            List<BasicDAL.ContactsXref> V2ContactsXrefList = new List<BasicDAL.ContactsXref>();

            #region Create V2 Contacts list

            int orphans = 0;
            int unnamed = 0;
            foreach (SnapPlusV1DAL.SnapPreparers FF2Preparer in FF2Preparers)
            {
                // The company name is used both as the label in the verifyGuid message and as the
                // contact's name.
                FF2Preparer.preparerID = this.verifyGuid("PreparerNames : '", FF2Preparer.preparerCompanyName, "' has a bad GUID ", FF2Preparer.preparerID);

                FF2Preparer.preparerCompanyName = FF2Preparer.preparerCompanyName.Trim();

                // Note that we are disregarding the ID in the SnapPreparers table
                // even if it is good.  This is necessary because they can change a preparer
                // per Field record.  Apparently for each new Field, a new preparer is 
                // created and that will over-write the FF2 ones that the Field records pointed to,
                // so nothing uses FF2 preparers any more except the Fixate_Variable.
                // So we need to make sure that all the FF2 preparer names get created in the V2 
                // ContactNames table, regardless of whether they are used.

                if (FF2Preparer.preparerCompanyName.Length == 0)
                {
                    // A preparer with no name is only counted. Its ID is not recorded, so it does
                    // not count as already added later.
                    unnamed++;
                }
                else if (snapContactIDs.IndexOf(FF2Preparer.preparerID) >= 0)
                {
                    // already added this preparer, skip it
                    orphans++;
                }
                else
                {
                    // new preparer company name
                    snapContactIDs.Add(FF2Preparer.preparerID);
                    // Each new preparer ID is recorded with a random V2 ID at the same position in
                    // both contact lists, even if the checks below then reject it. This keeps the
                    // lists aligned, and a later repeat of the ID is skipped as already added.
                    Guid newGuid = Guid.NewGuid();
                    this.V2contactIDs.Add(newGuid.ToString());
                    int index = (this.snapContactIDs.Count - 1);

                    // Three checks reject a preparer: its FF2 ID, its new V2 ID or the first farm
                    // ID equals defaultGUID. Each rejection counts as an orphan and creates no
                    // rows. V2farmIDs must hold at least one entry, because position 0 is read
                    // outside any try block.
                    if (FF2Preparer.preparerID.Equals(defaultGUID))
                        orphans++;
                    else if (V2contactIDs[index].Equals(defaultGUID))
                        orphans++;
                    else if (V2farmIDs[0].Equals(defaultGUID))
                        orphans++;
                    else
                    {
                        // save the preparer names/ID
                        BasicDAL.ContactNames V2Preparer = new BasicDAL.ContactNames();

                        // The V2 ID is parsed back from the string stored in V2contactIDs, and
                        // every preparer gets the first farm ID.
                        V2Preparer.ID = new Guid(this.V2contactIDs[index]);
                        V2Preparer.farmID = new Guid(this.V2farmIDs[0]);
                        V2Preparer.Addr1 = FF2Preparer.preparerAddr1;
                        V2Preparer.Addr2 = FF2Preparer.preparerAddr2;
                        V2Preparer.OrgName = FF2Preparer.preparerCompanyName;
                        V2Preparer.City = FF2Preparer.preparerCity;
                        V2Preparer.StateAbbr = FF2Preparer.preparerState;
                        V2Preparer.County = "";
                        V2Preparer.Email = FF2Preparer.preparerEmail;
                        V2Preparer.Phone1 = FF2Preparer.preparerPhone1;
                        V2Preparer.Phone2 = FF2Preparer.preparerPhone2;
                        V2Preparer.Cell = "";
                        V2Preparer.Fax = FF2Preparer.preparerFax;
                        V2Preparer.Url = FF2Preparer.preparerURL;
                        // The contact is typed as Advisor, and the company name fills both OrgName
                        // and FullName.
                        V2Preparer.TypeMask = (int)Utility.EContactType.Advisor;
                        V2Preparer.ZipCode = FF2Preparer.preparerPostalCode;
                        V2Preparer.FullName = FF2Preparer.preparerCompanyName;
                        V2Preparer.License = FF2Preparer.preparerLicense;

                        V2ContactNames.Add(V2Preparer);

                        // save the preparer farm xref
                        BasicDAL.ContactsXref V2PreparerFarmXref = new BasicDAL.ContactsXref();

                        // Each ContactNames row gets exactly one farm cross-reference with an
                        // empty parent, so the two lists always have the same length.
                        V2PreparerFarmXref.farmID = V2Preparer.farmID;
                        V2PreparerFarmXref.contactID = V2Preparer.ID;
                        V2PreparerFarmXref.parentID = Guid.Empty;

                        V2ContactsXrefList.Add(V2PreparerFarmXref);
                    }

                }
            }

            #endregion

            #region Insert V2 Contacts into V2 database

            int insertNamesResult = 0;
            if (V2ContactNames.Count > 0)
            {
                try
                {
                    var reader = new BasicDAL.ContactNames.Reader(V2_DataSource);
                    insertNamesResult = reader.ExecuteInsertAll(V2ContactNames);
                    reader.Dispose();
                }
                catch (Exception e)
                {
                    string errMsg = e.Message;
                    this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                    Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
                    insertNamesResult = 0;
                }
            }

            int insertXrefResult = 0;
            if (V2ContactsXrefList.Count > 0)
            {
                try
                {
                    var reader = new BasicDAL.ContactsXref.Reader(V2_DataSource);
                    insertXrefResult = reader.ExecuteInsertAll(V2ContactsXrefList);
                    reader.Dispose();
                }
                catch (Exception e)
                {
                    string errMsg = e.Message;
                    this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                    Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
                    insertXrefResult = 0;
                }
                // From here on, insertNamesResult holds name rows plus cross-reference rows. That
                // combined figure is both checked below and returned.
                insertNamesResult += insertXrefResult;
            }

            #endregion

            // unnamed is added back because nameless preparers were skipped without creating rows.
            if (FF2Preparers.Count != (insertNamesResult + unnamed))  // set new should be smaller for because we disregard the ID in this list
            {
                this.ErrorLog.Add("\tSnapPreparers: FF2 recs=" + FF2Preparers.Count + ";  V2 recs=" + insertNamesResult + ";  orphans=" + orphans);
            }

            // cleanup
            FF2Preparers.Clear();
            FF2Preparers = null;
            V2ContactNames.Clear();
            V2ContactNames = null;
            V2ContactsXrefList.Clear();
            V2ContactsXrefList = null;

            // The result counts contact-name rows plus cross-reference rows.
            return insertNamesResult;
        }

        /// <summary>
        /// Convert all the SelectedCounty data in the old FF2 database into the new format database
        /// </summary>
        /// <param name="FF2_DataSource"></param>
        /// <param name="V2_DataSource"></param>
        /// <returns></returns>
        private int getSelectedCounties(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // Reads the FF2 selected counties matched by sqlWhere and rewrites their client and
            // farm IDs. It strips the state prefix from each county name, counts orphans and
            // unknown counties, then converts and inserts the rows.
            string method = "getSelectedCounties";

            List<SnapPlusV1DAL.SnapSelectedCounties> FF2SelectedCounties;

            #region Get FF2 selected counties list
            try
            {
                var reader = new SnapPlusV1DAL.SnapSelectedCounties.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                FF2SelectedCounties = reader.Execute(sqlWhere);
                reader.Dispose();
            }
            catch (Exception e)
            {
                FF2SelectedCounties = new List<SnapPlusV1DAL.SnapSelectedCounties>();
                string errMsg = e.Message;
                this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
            }
            #endregion

            List<BasicDAL.SelectedCounties> V2SelectedCounties = new List<BasicDAL.SelectedCounties>();

            int orphans = 0;
            foreach (SnapPlusV1DAL.SnapSelectedCounties FF2SelectedCounty in FF2SelectedCounties)
            {
                // The farm ID doubles as the label in the log message. Both IDs are rewritten
                // against the shared client and farm lists.
                FF2SelectedCounty.clientID = this.replaceGuid("SelectedCounties :", FF2SelectedCounty.farmID, " has a bad client ID ", FF2SelectedCounty.clientID, snapClientIDs, V2clientIDs);
                FF2SelectedCounty.farmID = this.replaceGuid("SelectedCounties :", FF2SelectedCounty.farmID, " has a bad GUID ", FF2SelectedCounty.farmID, snapFarmIDs, V2farmIDs);

                // Example: the value ' WI-Adams ' becomes Adams. Replace removes every occurrence
                // of WI-, not only a leading one.
                FF2SelectedCounty.selectedCounty = FF2SelectedCounty.selectedCounty.Trim().Replace("WI-", "");

                // The county index is used only for counting; -1 means the lookup did not find the
                // county.
                int countyIndex = GetLookup.Data.getIndexOfCounty(FF2SelectedCounty.selectedCounty);

                // A row with bad IDs and an unknown county is counted once, because the county
                // check is an else branch.
                if ((FF2SelectedCounty.clientID == new Guid().ToString()) ||
                    (FF2SelectedCounty.farmID == new Guid().ToString()))
                {
                    orphans++;
                }
                else if (countyIndex < 0)
                {
                    orphans++;
                }
            }

            #region Create V2 SelectedCounties list

            XRef.xref_SelectedCounties selectedCountyCreator = new XRef.xref_SelectedCounties();
            // All rows go to the creator, orphans included, together with the countyNames and
            // countyFips tables.
            selectedCountyCreator.GetInsertObjList(FF2SelectedCounties, countyNames, countyFips, out V2SelectedCounties);
            selectedCountyCreator.Dispose();

            #endregion



            #region Insert V2 SelectedCounties into V2 database

            int insertResult = 0;
            if (V2SelectedCounties.Count > 0)
            {
                // The same Du casing change that getFieldIDs applies to field counties is applied
                // here, so both methods write county names with the same casing.
                foreach (BasicDAL.SelectedCounties V2Obj in V2SelectedCounties)
                {
                    // note that this is to fix a case issue in the older soil file. can be removed later
                    V2Obj.countyName = V2Obj.countyName.Replace(" Du ", " du ");
                }

                try
                {
                    var reader = new BasicDAL.SelectedCounties.Reader(V2_DataSource);
                    // All rows go in as one insert, and a failure leaves insertResult at 0.
                    insertResult = reader.ExecuteInsertAll(V2SelectedCounties);
                    reader.Dispose();
                }
                catch (Exception e)
                {
                    string errMsg = e.Message;
                    this.ErrorLog.Add("Failure : " + method + "-" + errMsg);
                    Syslog.Log.WriteEntry(errMsg + ":" + e.StackTrace, LogVerbosity, Syslog.Log.Error);
                    insertResult = 0;
                }
            }

            #endregion

            // The mismatch message appears whenever fewer rows were inserted than read, including
            // rows dropped by the creator.
            if (FF2SelectedCounties.Count != insertResult)
            {
                this.ErrorLog.Add("\tSnapSelectedCounties: FF2 recs=" + FF2SelectedCounties.Count + ";  V2 recs=" + insertResult + ";  orphans=" + orphans);
            }

            // cleanup
            FF2SelectedCounties.Clear();
            FF2SelectedCounties = null;
            V2SelectedCounties.Clear();
            V2SelectedCounties = null;

            // The result is the number of selected-county rows inserted.
            return insertResult;
        }
    }
}
