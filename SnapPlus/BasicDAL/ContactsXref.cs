/*
 * Holds a link record that ties a contact ID and a parent ID to a farm ID, and moves it between
 * database records and the shared BasicDataAccess.Data.ContactsXrefList. The nested Reader hands
 * SnapPlusReaderBase a private Mapper that fills each Guid from an IDataRecord and then clears
 * IsDirty, while every setter marks the object dirty. AddToList merges by ID through CopyTo and
 * removes duplicate entries; Equals compares all four Guids while GetHashCode uses ID alone.
 */
#region

using System;
using System.Collections.Generic;
using BasicDAL.Abstract;

#endregion

namespace SnapPlus.BasicDAL
{
    public class ContactsXref : SnapPlusBase<ContactsXref>
    {
        private System.Guid m_farmID;
        private System.Guid m_contactID;
        private System.Guid m_parentID;
        /// <summary>
        /// Starts true; only Mapper clears it after a load.
        /// </summary>
        private bool m_isDirty = true;
        private System.Guid m_ID = System.Guid.NewGuid();

        public ContactsXref()
        {
        }

        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        public System.Guid ID { get { return m_ID; } set { m_ID = System.Guid.Parse(value.ToString()); IsDirty = true; } }
        public System.Guid farmID { get { return m_farmID; } set { m_farmID = System.Guid.Parse(value.ToString()); IsDirty = true; } }
        public System.Guid contactID { get { return m_contactID; } set { m_contactID = System.Guid.Parse(value.ToString()); IsDirty = true; } }
        public System.Guid parentID { get { return m_parentID; } set { m_parentID = System.Guid.Parse(value.ToString()); IsDirty = true; } }

        /// <summary>
        /// Has nothing to check, since every field is a Guid and cannot be null.
        /// </summary>
        public void Validate()
        {
        }

        private class Mapper : MapperBase<ContactsXref>
        {
            protected override ContactsXref Map(System.Data.IDataRecord record)
            {
                try
                {
                    ContactsXref obj = new ContactsXref();
                    string temp = null;
                    System.Guid id;
                    // ID follows the same rules as in ContactNames: a missing column gives a fresh
                    // Guid, text under 36 characters gives Guid.Empty, and longer text that fails
                    // to parse keeps the constructor's random ID.
                    try
                    { temp = record["ID"].ToString(); }
                    catch { temp = (System.Guid.NewGuid()).ToString(); }
                    if(temp.Length < 36) { temp = (new System.Guid()).ToString(); }
                    if(System.Guid.TryParse(temp, out id))
                        obj.ID = id;

                    // Short or missing farmID, contactID and parentID values are skipped rather
                    // than assigned, leaving each field at its Guid.Empty default.
                    try
                    { temp = record["farmID"].ToString(); }
                    catch { temp = (new System.Guid()).ToString(); }
                    if(temp.Length < 36) { temp = (new System.Guid()).ToString(); }
                    else
                    {
                        if(System.Guid.TryParse(temp, out id))
                            obj.farmID = id;
                    }

                    try
                    { temp = record["contactID"].ToString(); }
                    catch { temp = (new System.Guid()).ToString(); }
                    if(temp.Length < 36) { temp = (new System.Guid()).ToString(); }
                    else
                    {
                        if(System.Guid.TryParse(temp, out id))
                            obj.contactID = id;
                    }

                    try
                    { temp = record["parentID"].ToString(); }
                    catch { temp = (new System.Guid()).ToString(); }
                    if(temp.Length < 36) { temp = (new System.Guid()).ToString(); }
                    else
                    {
                        if(System.Guid.TryParse(temp, out id))
                            obj.parentID = id;
                    }

                    // Must follow the setters, each of which set IsDirty.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }

            }
        }

        public class Reader : SnapPlusReaderBase<ContactsXref>
        {

            protected override MapperBase<ContactsXref> GetMapper()
            {
                return new Mapper();
            }

            public Reader()
            {
            }

            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }

        /// <summary>
        /// Returns true only when obj was new to ContactsXrefList. Otherwise the first match is
        /// overwritten in place and any further matches are deleted before a save; for two matches,
        /// entry 0 is updated and entry 1 is deleted.
        /// </summary>
        public bool AddToList(ContactsXref obj, bool save)
        {
            List<ContactsXref> foundList;
            int xx;
            foundList = BasicDataAccess.Data.ContactsXrefList.FindAll(f => f.ID.Equals(obj.ID));
            xx = foundList.Count;
            if(xx == 0)
            {
                BasicDataAccess.Data.ContactsXrefList.Add(obj);
            }
            else
            {
                ContactsXref tmp = foundList[0];
                tmp = obj.CopyTo(tmp.ID, tmp);
            }

            if(xx > 0)
            {
                for(int i = 1; i < xx; i++)
                    BasicDataAccess.Data.Delete(foundList[i]);
                BasicDataAccess.Data.Save(typeof(ContactsXref));
            }

            if(save)
            {
                BasicDataAccess.Data.Save(typeof(ContactsXref));
            }

            return (xx == 0);
        }

        /// <summary>
        /// Copies all four Guids onto obj, or onto a new instance when obj is null; objID then
        /// overrides the copied ID unless it is Guid.Empty.
        /// </summary>
        public ContactsXref CopyTo(System.Guid objID, ContactsXref obj)
        {
            if(obj == null)
            {
                obj = new ContactsXref();
            }

            obj.ID = ID;
            obj.farmID = farmID;
            obj.contactID = contactID;
            obj.parentID = parentID;

            if(!objID.Equals(System.Guid.Empty))
                obj.ID = objID;

            return obj;
        }

        public override bool Equals(object obj)
        {
            //Check for null and compare runtime types.
            if((obj == null) || this.GetType() != obj.GetType())
            {
                return false;
            }
            return (ID == ((ContactsXref)obj).ID)
                && (farmID == ((ContactsXref)obj).farmID)
                && (contactID == ((ContactsXref)obj).contactID)
                && (parentID == ((ContactsXref)obj).parentID)
;
        }

        /// <summary>
        /// Uses ID only, which is consistent with Equals since equal objects share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

    }
}
