/*
 * Answers field, sub-farm, group and query-builder lookups for the partial GetData class by
 * filtering the in-memory lists under DataAccess.Data, with no direct database queries here. Two
 * sub-farm name strings act as sentinels throughout: "Show all fields." selects every field, and
 * "..." or a blank name selects fields that have no sub-farm. The name-returning methods are built
 * on the Fields-returning ones: they dedupe names case-insensitively, optionally mark inactive
 * fields with an " (inactive)" suffix, and sort the result. Most methods catch exceptions, log
 * them through Syslog, and return whatever list they had built, often empty, instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.Abstract;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using static SnapPlus.Utility.Parsers;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        #region Fields Methods

        /// <summary>
        /// Picks fields by sub-farm name, including inactive ones, and orders them by
        /// AlphaNumericName. The filter looks only at each field's subFarmName. A null name becomes
        /// the all-fields sentinel, and the name is trimmed before comparing, so " Show all fields.
        /// " also returns every field.
        /// </summary>
        public List<Fields> getAllFieldsInSubFarm(Guid farmID, string subfarmName)
        {
            string methodName = "getFieldsInSubFarm";
            farmID = getFarmID(farmID);
            List<Fields> theList = new List<Fields>();
            try
            {
                if (subfarmName == null) subfarmName = "Show all fields.";
                subfarmName = subfarmName.Trim();
                if (subfarmName.Equals("Show all fields.", StringComparison.OrdinalIgnoreCase))
                {
                    theList = DataAccess.Data.FieldsList.ToList();
                }
                else if (subfarmName.Equals("...") || string.IsNullOrWhiteSpace(subfarmName))
                {
                    theList = DataAccess.Data.FieldsList.ToList().FindAll(f => string.IsNullOrWhiteSpace(f.subFarmName) || f.subFarmName.Equals("...", StringComparison.OrdinalIgnoreCase));
                    
                }
                else
                {
                    theList = DataAccess.Data.FieldsList.ToList().FindAll(f => string.Equals(f.subFarmName, subfarmName, StringComparison.OrdinalIgnoreCase));
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, className + methodName, Log.Error); 
            }
            // This runs after the catch, so a failure still returns a sorted list, which may be
            // empty.
            return theList.OrderBy(o => o.AlphaNumericName).ToList();
        }


        /// <summary>
        /// Reports whether at least one field matches the sub-farm name. A null name becomes "Show
        /// all fields.", but this method gives that sentinel no special branch, so it is matched
        /// literally against subFarmName. Only blank or "..." names select fields with no sub-farm.
        /// </summary>
        public bool AnyFieldsInSubFarm(string subfarmName)
        {
            Fields fld = null;
            if (subfarmName == null) subfarmName = "Show all fields.";
            subfarmName = subfarmName.Trim();
            if ( string.IsNullOrWhiteSpace(subfarmName) || subfarmName.Equals("...")) 
            {
                fld = DataAccess.Data.FieldsList.Find((delegate (Fields Item)
                    { return string.IsNullOrWhiteSpace(Item.subFarmName) || Item.subFarmName.Equals("...");}));   
            }
            else 
            {
                fld = DataAccess.Data.FieldsList.Find((delegate (Fields Item)
                    { return string.Equals(Item.subFarmName, subfarmName, StringComparison.OrdinalIgnoreCase); }));
            }
            return fld != null;
        }

        /// <summary>
        /// Returns distinct field names for a sub-farm. The field list comes from
        /// getFieldsInSubFarm, not from getAllFieldsInSubFarm.
        /// </summary>
        public List<string> getFieldNamesInSubFarm(Guid farmID, string subfarmName) 
        {

            string methodName = "getFieldNamesInSubFarm";
            List<string> theList = new List<string>();
            if (subfarmName == null) subfarmName = "Show all fields.";
            farmID = getFarmID(farmID);
            try
            {
                List<Fields> cs = getFieldsInSubFarm(farmID, subfarmName);
                foreach (Fields dbObj in cs)
                {
                    // Names are deduped without regard to case, so "North" and "north" produce one
                    // entry, the first one met.
                    if (theList.FindIndex(f => f.Equals(dbObj.Name, StringComparison.OrdinalIgnoreCase)) < 0)
                    {
                        theList.Add(dbObj.Name);
                    }
                }
                theList = theList.SortNumericList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, className + methodName, Log.Error);
            }
            return theList;
        }



        /// <summary>
        /// Builds names from getAllFieldsInSubFarm, so inactive fields are included with "
        /// (inactive)" appended to the name.
        /// </summary>
        public List<string> getAllFieldNamesInSubFarm(Guid farmID, string subfarmName)
        {

            string methodName = "getFieldNamesInSubFarm";
            List<string> theList = new List<string>();
            if (subfarmName == null) subfarmName = "Show all fields.";
            farmID = getFarmID(farmID);
            try
            {
                List<Fields> cs = getAllFieldsInSubFarm(farmID, subfarmName);
                foreach (Fields dbObj in cs)
                {
                    // The duplicate check compares list entries with the raw field name. An entry
                    // that already carries the " (inactive)" suffix does not match an active field
                    // of the same name, so both can appear.
                    if (theList.FindIndex(f => f.Equals(dbObj.Name, StringComparison.OrdinalIgnoreCase)) < 0)
                    {
                        if (dbObj.IsActive)
                        {
                            theList.Add(dbObj.Name);
                        }
                        else
                        {
                            string nm = dbObj.Name + " (inactive)";
                            theList.Add(nm);
                        }   
                    }
                }
                theList = theList.SortNumericList();
                // Puts active names first, since false orders before true, and inactive names
                // after them. Within each group the default string comparer orders the names, and
                // the earlier SortNumericList order is kept only where two names tie.
                theList = theList.OrderBy(i => i.EndsWith(" (inactive)")).ThenBy(i => i).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, className + methodName, Log.Error);
            }
            return theList;
        }

        /// <summary>
        /// Returns the names of active fields that have no sub-farm, meaning subFarmName is blank
        /// or exactly "...".
        /// </summary>
        public List<string> getFieldNamesWithNoSubFarm(Guid farmID)
        {
            List<string> theList = new List<string>();

            try
            {
                farmID = getFarmID(farmID);
                var allFlds = DataAccess.Data.FieldsList.FindAll(f => f.IsActive && (string.IsNullOrWhiteSpace(f.subFarmName) || f.subFarmName.Equals("...")));
                
                // Grouping by Name keeps one field per exact, case-sensitive name. Both "A" and
                // "a" survive, but two fields named "A" give one entry.
                List<Fields> qry = (from x in allFlds
                                        group x by x.Name into g
                                        select g.First()).ToList();

                foreach (var x in qry)
                {
                    theList.Add(x.Name);
                }
                theList = theList.SortNumericList();

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, "GetData:  fillSubFarmNamesList", Log.Error);
            }
            return theList;
        }


        #endregion

        #region SubFarms
        /// <summary>
        /// Returns a list of subFarm Names as strings
        /// </summary>
        /// <returns></returns>
        public List<string> fillSubFarmNamesList(Guid farmID) 
        {
            // Lists the sub-farm names that belong to the resolved farm, leaving out the two
            // sentinel names. Duplicates are not removed.
            List<string> theList = new List<string>();
            try
            {
                farmID = getFarmID(farmID);
                DataAccess.Data.SubFarmNamesList.FindAll(f => f.farmID.Equals(farmID) && !f.Name.Equals("...") && !f.Name.Equals("Show all fields.")).ForEach(delegate(SubFarmNames s)
                {
                    theList.Add(s.Name);
                });
                theList = theList.SortNumericList();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "GetDAta::fillSubFarmNamesList", Log.Error);
            }
            return theList;
        }

        #endregion

        #region Group's Methods

        /// <summary>
        /// Finds a group by ID alone and returns null if no group matches.
        /// </summary>
        public GroupNames getGroupName(Guid farmID, Guid groupID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.GroupNamesList.Find((delegate(GroupNames Item) { return Item.ID.Equals(groupID); } ));
        }
        /// <summary>
        /// Looks up a group by name, ignoring case. The all-fields sentinel is mapped to "...", so
        /// it finds the group stored under that name. theName must not be null, because .Equals is
        /// called on it directly.
        /// </summary>
        public GroupNames getGroupName(Guid farmID, string theName)
        {
            farmID = getFarmID(farmID);
            GroupNames theGrp = null;
            if (theName.Equals("Show all fields.")) theName = "...";
            // The lookup runs only when TrimIt returns false. Otherwise theGrp stays null and null
            // is returned.
            if (!SnapPlus.Utility.Parsers.Data.TrimIt(ref theName))
                theGrp = DataAccess.Data.GroupNamesList.Find((delegate(GroupNames Item) { return Item.Name.Equals(theName, StringComparison.OrdinalIgnoreCase); }));
            return theGrp;
        }

        /// <summary>
        /// Returns the groups a user can pick, ordered by Name. It leaves out the default group,
        /// empty IDs, blank names and both sentinel names. When the database is not active it logs
        /// a warning and returns an empty list without touching GroupNamesList.
        /// </summary>
        public List<GroupNames> getGroupNames(Guid farmID)
        {

            string methodName = "getGroupNames";
            List<GroupNames> theList = new List<GroupNames>();
            if (!isDatabaseActive())
            {
                Log.WriteEntry("Database not active", className + methodName, Log.Warning);
                return theList;
            }
            farmID = getFarmID(farmID);
            try
            {
                theList = DataAccess.Data.GroupNamesList.FindAll(f => !f.ID.Equals(Const.GROUP_DEFAULT_GUID) && !f.ID.Equals(Guid.Empty) && !f.Name.Equals("Show all fields.") && !f.Name.Equals("...") && !string.IsNullOrWhiteSpace(f.Name)).OrderBy(x => x.Name).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, className + methodName, Log.Error);
            }
            return theList;
        }

        /// <summary>
        /// Returns every cross-reference row for a field, whatever its group. The match is on
        /// fieldID only.
        /// </summary>
        public List<GroupFieldsXref> getGroupFieldsXref(Guid farmID, Guid fieldID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.GroupFieldsXrefList.FindAll((delegate(GroupFieldsXref Item) { return Item.fieldID.Equals(fieldID); }));
        }

        /// <summary>
        /// Returns the cross-reference rows linking a group to fields within the resolved farm. The
        /// empty GUID and the all-fields sub-farm ID have no rows of their own, so they give an
        /// empty list.
        /// </summary>
        public List<GroupFieldsXref> getGroupFieldsXrefsByID(Guid farmID, Guid groupID)
        {
            string methodName = "getGroupFieldsXref";
            List<GroupFieldsXref> theList = new List<GroupFieldsXref>();
            try
            {
                if (groupID.Equals(Guid.Empty) || groupID.Equals(Const.SUBFARMID_ALL_FIELDS)) 
                    return theList;

                farmID = getFarmID(farmID);
                theList = DataAccess.Data.GroupFieldsXrefList.FindAll(f => f.farmID.Equals(farmID) && f.groupID.Equals(groupID) && !f.fieldID.Equals(Guid.Empty)).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, className + methodName, Log.Error);
            }

            return theList;
        }

        /// <summary>
        /// Returns all cross-reference rows that carry a farm ID, or an empty list when the farm
        /// database is not active.
        /// </summary>
        public List<GroupFieldsXref> getGroupFieldsXrefs()
        {
            List<GroupFieldsXref> theList = new List<GroupFieldsXref>();
            if (!isFarmDatabaseActive())
                return theList;

            theList = DataAccess.Data.GroupFieldsXrefList.FindAll(f => !f.farmID.Equals(Guid.Empty)).ToList();
            return theList;
        }
        #endregion

        #region group- fields

        /// <summary>
        /// Returns the active fields in a group, each field once by ID, sorted by AlphaNumericName.
        /// The empty GUID, the all-fields ID and the default group all expand to getFields(farmID,
        /// true) instead of reading cross-references.
        /// </summary>
        public List<Fields> getFieldsInGroup(Guid farmID, Guid groupID)
        {
            string methodName = "getFieldsInGroup";
            farmID = getFarmID(farmID);
            List<Fields> theList = new List<Fields>();
            try
            {
                if (groupID.Equals(Guid.Empty) || groupID.Equals(Const.SUBFARMID_ALL_FIELDS) || groupID.Equals(Const.GROUP_DEFAULT_GUID))
                {
                    theList = getFields(farmID, true).ToList();
                }
                else
                {
                    List<GroupFieldsXref> gxrs = DataAccess.Data.GroupFieldsXrefList.FindAll(f => f.groupID.Equals(groupID)).ToList();
                    foreach (GroupFieldsXref dbObj in gxrs)
                    {
                        Fields f = getFieldByID(farmID, dbObj.fieldID);
                        // Skips fields whose ID is Guid.Empty, fields that are inactive, and
                        // fields already added. One field linked twice to the same group therefore
                        // appears once.
                        if (!f.ID.Equals(Guid.Empty) && f.IsActive && theList.FindIndex(e => e.ID.Equals(f.ID)) < 0)
                        {
                            theList.Add(f);
                        }
                    }
                }
                theList = theList.OrderBy(o => o.AlphaNumericName).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, className + methodName, Log.Error);
            }
            return theList;
        }


        /// <summary>
        /// Works like the Guid overload of getFieldsInGroup, but keeps inactive fields. The default
        /// group is not special-cased here, so its members come from its cross-reference rows.
        /// </summary>
        public List<Fields> getAllFieldsInGroup(Guid farmID, Guid groupID)
        {
            string methodName = "getAllFieldsInGroup";
            farmID = getFarmID(farmID);
            List<Fields> theList = new List<Fields>();
            try
            {
                if (groupID.Equals(Guid.Empty) || groupID.Equals(Const.SUBFARMID_ALL_FIELDS))
                {
                    theList = getFields(farmID, true).ToList();
                }
                else
                {
                    List<GroupFieldsXref> gxrs = DataAccess.Data.GroupFieldsXrefList.FindAll(f => f.groupID.Equals(groupID)).ToList();
                    foreach (GroupFieldsXref dbObj in gxrs)
                    {
                        Fields f = getFieldByID(farmID, dbObj.fieldID);
                        if (!f.ID.Equals(Guid.Empty) && theList.FindIndex(e => e.ID.Equals(f.ID)) < 0)
                        {
                            theList.Add(f);
                        }
                    }
                }
                theList = theList.OrderBy(o => o.AlphaNumericName).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, className + methodName, Log.Error);
            }
            return theList;
        }

        /// <summary>
        /// Returns the distinct names of a group's fields. It first resolves the group through
        /// getGroupName, and an unknown ID gives an empty list. When inactive is false, only active
        /// fields are kept. When it is true, inactive fields are added with the " (inactive)"
        /// suffix, and active names sort ahead of them.
        /// </summary>
        public List<string> getFieldNamesInGroup(Guid farmID, Guid groupID, bool inactive)
        {
            string MethodName = "getFieldNamesInGroup( inactive " + inactive.ToString() + ")";
            List<Fields> fields = new List<Fields>();
            List<string> theNames = new List<string>();
            farmID = getFarmID(farmID);
            try
            {
                GroupNames groupName = getGroupName(farmID, groupID);
                if (groupName != null)
                {
                    List<GroupFieldsXref> fieldIDs = DataAccess.Data.GroupFieldsXrefList.FindAll(f => f.groupID.Equals(groupName.ID)).ToList();
                    // A field is kept when any cross-reference row for the group points at its ID.
                    // This reads FieldsList directly instead of calling getFieldByID per row.
                    fields = DataAccess.Data.FieldsList.ToList().FindAll(f => fieldIDs.FindIndex(q => q.fieldID.Equals(f.ID)) >= 0);
                    if (!inactive) fields = fields.FindAll(f => f.IsActive);
                    foreach (Fields fld in fields)
                    {
                        if (theNames.FindIndex(f => f.Equals(fld.Name, StringComparison.OrdinalIgnoreCase)) < 0)
                        {
                            if(fld.IsActive) theNames.Add(fld.Name);
                            else
                            {
                                string nm = fld.Name + " (inactive)";
                                theNames.Add(nm);
                            }
                        }
                    }
                }
                theNames = theNames.OrderBy(i => i.EndsWith(" (inactive)")).ThenBy(i => i).ToList();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, MethodName, Log.Error);
            }
            return theNames;
        }

        /// <summary>
        /// Gathers fields from every group whose name matches exactly, with case counting. Several
        /// groups can share a name, and a field in more than one of them appears once per group.
        /// </summary>
        public List<Fields> getFieldsInGroup(Guid farmID, string name)
        {
            List<Fields> theList = new List<Fields>();
            farmID = getFarmID(farmID);
            try
            {
                List<GroupNames> nams = DataAccess.Data.GroupNamesList.FindAll(n => n.Name.Equals(name));
                foreach (GroupNames grp in nams)
                {
                    List<Fields> flds = getFieldsInGroup(farmID, grp.ID);
                    if (flds.Count > 0) theList.AddRange(flds);
                }
                theList = theList.OrderBy(o => o.AlphaNumericName).ToList();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, " getFieldsInGroup", Log.Error);
            }

            return theList;
        }

        /// <summary>
        /// Returns field names for a group chosen by name. A null or empty name and the all-fields
        /// sentinel all go to fillFieldsList. Otherwise the name is resolved case-insensitively,
        /// and an unknown name gives an empty list.
        /// </summary>
        public List<string> getFieldNamesInGroup(Guid farmID, string groupName)
        {

            string methodName = "GetData: getFieldNamesInGroup";
            List<string> theList = new List<string>();
            farmID = getFarmID(farmID);
            try
            {
                if (groupName == null) groupName = "Show all fields.";

                if (groupName.Equals("") || groupName.Equals("Show all fields."))
                {
                    theList = fillFieldsList(farmID);
                }
                else
                {
                    GroupNames grp = getGroupName(farmID, groupName);
                    if (grp != null)
                    {
                        // With two Guid arguments this calls the Guid overload below, not the one
                        // that takes an inactive flag. That overload returns active field names
                        // only.
                        theList = getFieldNamesInGroup(farmID, grp.ID);
                    }
                }
                theList = theList.SortNumericList();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, methodName, Log.Error);
            }
            return theList;
        }

        /// <summary>
        /// Returns the distinct active field names in a group by calling getFieldsInGroup. The
        /// empty GUID and the all-fields ID return an empty list here. The default group is not
        /// excluded, so it expands to getFields(farmID, true).
        /// </summary>
        public List<string> getFieldNamesInGroup(Guid farmID, Guid groupID)
        {

            string methodName = "getFieldNamesInGroup";
            List<string> theList = new List<string>();
            farmID = getFarmID(farmID);
            try
            {
                if (!groupID.Equals(Guid.Empty) && !groupID.Equals(Const.SUBFARMID_ALL_FIELDS))
                {
                    List<Fields> fields = getFieldsInGroup(farmID, groupID);
                    if (fields.Count > 0)
                    {
                        foreach (Fields fld in fields)
                        {
                            if (fld.ID != Guid.Empty && theList.FindIndex(f => f.Equals(fld.Name, StringComparison.OrdinalIgnoreCase)) < 0)
                            {
                                theList.Add(fld.Name);
                            }
                        }
                    }
                    theList = theList.SortNumericList();
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, methodName, Log.Error);
            }
            return theList;
        }
        #endregion

        #region group Methods
        /// <summary>
        /// Returns a list of group Names as strings
        /// </summary>
        /// <returns></returns>
        public List<string> fillGroupNamesList(Guid farmID) {

            string methodName = "fillGroupNamesList";
            List<string> theList = new List<string>();
            try
            {
                farmID = getFarmID(farmID);
                DataAccess.Data.GroupNamesList.FindAll(f => f.farmID.Equals(farmID) && !f.Name.Equals("...") && !f.Name.Equals("Show all fields.")).ForEach(delegate(GroupNames s)
                {
                    theList.Add(s.Name);
                });
                theList = theList.SortNumericList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, className + methodName, Log.Error);
            }
            return theList;
        }

        #endregion

        #region QueryBuilder Method(s)
        /// <summary>
        /// Returns the query builder with the given ID, or null when none matches.
        /// </summary>
        public QueryBuilder getQueryBuilder(Guid ID)
        {
            return DataAccess.Data.QueryBuilderList.Find((delegate(QueryBuilder Item) { return Item.ID.Equals(ID); }));
        }

        /// <summary>
        /// Returns every query builder whose ID is not the empty GUID.
        /// </summary>
        public List<QueryBuilder> getQueryBuilders()
        {
            return DataAccess.Data.QueryBuilderList.FindAll((delegate(QueryBuilder Item) { return !Item.ID.Equals(Guid.Empty); }));
        }
        #endregion


    }
}
