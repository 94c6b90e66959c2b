/*
 * Holds one contact record (person and organization names, license, address, phones, email, URL,
 * notes, a farm Guid and an integer type mask) and moves it between database records and the
 * shared in-memory list BasicDataAccess.Data.ContactNamesList. A nested Reader supplies the
 * private Mapper, which builds a ContactNames from each IDataRecord, falling back to defaults for
 * missing columns, and then clears IsDirty. Every property setter marks the object dirty, and the
 * text setters turn null into an empty string. AddToList merges an object into the shared list by
 * ID, using CopyTo to overwrite an existing entry and deleting duplicates before saving.
 */
#region

using System;
using System.Collections.Generic;
using BasicDAL.Abstract;

#endregion

namespace SnapPlus.BasicDAL
{
    public class ContactNames : SnapPlusBase<ContactNames>
    {
        private System.Guid m_farmID;
        private int m_TypeMask;
        /// <summary>
        /// Starts true, so a newly constructed object counts as changed until Mapper clears the
        /// flag after a load.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new instance gets a fresh random ID; Mapper replaces it only when the record's ID
        /// text parses.
        /// </summary>
        private System.Guid m_ID = System.Guid.NewGuid();
        private string m_FirstName = "";
        private string m_LastName = "";
        private string m_FullName = "";
        private string m_OrgName = "";
        private string m_License = "";
        private string m_Addr1 = "";
        private string m_Addr2 = "";
        private string m_City = "";
        private string m_StateAbbr = "";
        private string m_County = "";
        private string m_ZipCode = "";
        private string m_Phone1 = "";
        private string m_Phone2 = "";
        private string m_Cell = "";
        private string m_Fax = "";
        private string m_Email = "";
        private string m_Url = "";
        private string m_Notes = "";

        public ContactNames()
        {
        }

        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        /// <summary>
        /// Stores a Guid equal to the value after a trip through its string form; this setter and
        /// every setter below set IsDirty even when the value is unchanged.
        /// </summary>
        public System.Guid ID { get { return m_ID; } set { m_ID = System.Guid.Parse(value.ToString()); IsDirty = true; } }
        public System.Guid farmID { get { return m_farmID; } set { m_farmID = System.Guid.Parse(value.ToString()); IsDirty = true; } }
        public int TypeMask { get { return m_TypeMask; } set { m_TypeMask = value; IsDirty = true; } }
        /// <summary>
        /// Null becomes an empty string, so the text getters of this class never return null; the
        /// same pattern holds for each text property below.
        /// </summary>
        public string FirstName { get { return m_FirstName; } set { m_FirstName = value != null ? value : ""; IsDirty = true; } }
        public string LastName { get { return m_LastName; } set { m_LastName = value != null ? value : ""; IsDirty = true; } }
        public string FullName { get { return m_FullName; } set { m_FullName = value != null ? value : ""; IsDirty = true; } }
        public string OrgName { get { return m_OrgName; } set { m_OrgName = value != null ? value : ""; IsDirty = true; } }
        public string License { get { return m_License; } set { m_License = value != null ? value : ""; IsDirty = true; } }
        public string Addr1 { get { return m_Addr1; } set { m_Addr1 = value != null ? value : ""; IsDirty = true; } }
        public string Addr2 { get { return m_Addr2; } set { m_Addr2 = value != null ? value : ""; IsDirty = true; } }
        public string City { get { return m_City; } set { m_City = value != null ? value : ""; IsDirty = true; } }
        public string StateAbbr { get { return m_StateAbbr; } set { m_StateAbbr = value != null ? value : ""; IsDirty = true; } }
        public string County { get { return m_County; } set { m_County = value != null ? value : ""; IsDirty = true; } }
        public string ZipCode { get { return m_ZipCode; } set { m_ZipCode = value != null ? value : ""; IsDirty = true; } }
        public string Phone1 { get { return m_Phone1; } set { m_Phone1 = value != null ? value : ""; IsDirty = true; } }
        public string Phone2 { get { return m_Phone2; } set { m_Phone2 = value != null ? value : ""; IsDirty = true; } }
        public string Cell { get { return m_Cell; } set { m_Cell = value != null ? value : ""; IsDirty = true; } }
        public string Fax { get { return m_Fax; } set { m_Fax = value != null ? value : ""; IsDirty = true; } }
        public string Email { get { return m_Email; } set { m_Email = value != null ? value : ""; IsDirty = true; } }
        public string Url { get { return m_Url; } set { m_Url = value != null ? value : ""; IsDirty = true; } }
        public string Notes { get { return m_Notes; } set { m_Notes = value != null ? value : ""; IsDirty = true; } }

        /// <summary>
        /// Replaces any null text property with an empty string through its setter, so each
        /// replacement would also mark the object dirty.
        /// </summary>
        public void Validate()
        {
            if(FirstName == null)
                FirstName = "";

            if(LastName == null)
                LastName = "";

            if(FullName == null)
                FullName = "";

            if(OrgName == null)
                OrgName = "";

            if(License == null)
                License = "";

            if(Addr1 == null)
                Addr1 = "";

            if(Addr2 == null)
                Addr2 = "";

            if(City == null)
                City = "";

            if(StateAbbr == null)
                StateAbbr = "";

            if(County == null)
                County = "";

            if(ZipCode == null)
                ZipCode = "";

            if(Phone1 == null)
                Phone1 = "";

            if(Phone2 == null)
                Phone2 = "";

            if(Cell == null)
                Cell = "";

            if(Fax == null)
                Fax = "";

            if(Email == null)
                Email = "";

            if(Url == null)
                Url = "";

            if(Notes == null)
                Notes = "";

        }

        /// <summary>
        /// Builds a ContactNames from one data record; every column read is wrapped so that a
        /// missing column yields a default value instead of an exception.
        /// </summary>
        private class Mapper : MapperBase<ContactNames>
        {
            protected override ContactNames Map(System.Data.IDataRecord record)
            {
                try
                {
                    ContactNames obj = new ContactNames();
                    string temp = null;
                    System.Guid id;
                    // A missing ID column yields a freshly generated Guid. Text shorter than 36
                    // characters, such as the empty text of a DB null or a 32-digit Guid without
                    // hyphens, becomes the empty Guid, so the loaded ID is Guid.Empty. Text of 36
                    // or more characters that fails TryParse leaves the constructor's random ID in
                    // place.
                    try
                    { temp = record["ID"].ToString(); }
                    catch { temp = (System.Guid.NewGuid()).ToString(); }
                    if(temp.Length < 36) { temp = (new System.Guid()).ToString(); }
                    if(System.Guid.TryParse(temp, out id))
                        obj.ID = id;

                    // Unlike ID, a short or missing farmID is never assigned, so the field keeps
                    // its Guid.Empty default; longer text that fails TryParse also leaves it
                    // unchanged.
                    try
                    { temp = record["farmID"].ToString(); }
                    catch { temp = (new System.Guid()).ToString(); }
                    if(temp.Length < 36) { temp = (new System.Guid()).ToString(); }
                    else
                    {
                        if(System.Guid.TryParse(temp, out id))
                            obj.farmID = id;
                    }

                    // A missing TypeMask column counts as 0.
                    try { temp = record["TypeMask"].ToString(); } catch { temp = "0"; }
                    // An empty string from a DB null reads as 0. Other non-numeric text makes
                    // Convert.ToInt32 throw, and the rethrow below passes that to the caller.
                    if (temp == "") { temp = "0"; }
                    obj.TypeMask = Convert.ToInt32(temp);

                    // Each text column falls back to an empty string when the column is missing; a
                    // DB null also reads as empty because DBNull converts to an empty string.
                    try { temp = record["FirstName"].ToString(); } catch { temp = ""; }
                    obj.FirstName = temp;

                    try { temp = record["LastName"].ToString(); } catch { temp = ""; }
                    obj.LastName = temp;

                    try { temp = record["FullName"].ToString(); } catch { temp = ""; }
                    obj.FullName = temp;

                    try { temp = record["OrgName"].ToString(); } catch { temp = ""; }
                    obj.OrgName = temp;

                    try { temp = record["License"].ToString(); } catch { temp = ""; }
                    obj.License = temp;

                    try { temp = record["Addr1"].ToString(); } catch { temp = ""; }
                    obj.Addr1 = temp;

                    try { temp = record["Addr2"].ToString(); } catch { temp = ""; }
                    obj.Addr2 = temp;

                    try { temp = record["City"].ToString(); } catch { temp = ""; }
                    obj.City = temp;

                    try { temp = record["StateAbbr"].ToString(); } catch { temp = ""; }
                    obj.StateAbbr = temp;

                    try { temp = record["County"].ToString(); } catch { temp = ""; }
                    obj.County = temp;

                    try { temp = record["ZipCode"].ToString(); } catch { temp = ""; }
                    obj.ZipCode = temp;

                    try { temp = record["Phone1"].ToString(); } catch { temp = ""; }
                    obj.Phone1 = temp;

                    try { temp = record["Phone2"].ToString(); } catch { temp = ""; }
                    obj.Phone2 = temp;

                    try { temp = record["Cell"].ToString(); } catch { temp = ""; }
                    obj.Cell = temp;

                    try { temp = record["Fax"].ToString(); } catch { temp = ""; }
                    obj.Fax = temp;

                    try { temp = record["Email"].ToString(); } catch { temp = ""; }
                    obj.Email = temp;

                    try { temp = record["Url"].ToString(); } catch { temp = ""; }
                    obj.Url = temp;

                    try { temp = record["Notes"].ToString(); } catch { temp = ""; }
                    obj.Notes = temp;

                    // Cleared last because every setter above marked the object dirty; without
                    // this a freshly loaded contact would look modified.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }

            }
        }

        /// <summary>
        /// Connects the private Mapper to SnapPlusReaderBase through GetMapper; the string
        /// constructor stores its argument in the base ConnectionString property.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ContactNames>
        {

            protected override MapperBase<ContactNames> GetMapper()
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
        /// Merges obj into the shared ContactNamesList by ID and returns true only when obj was
        /// added as a new entry. Example: with three entries sharing obj.ID, the first receives
        /// obj's values in place, the second and third are passed to Delete, and the type is saved;
        /// when save is true, Save is called again.
        /// </summary>
        public bool AddToList(ContactNames obj, bool save)
        {
            List<ContactNames> foundList;
            int xx;
            foundList = BasicDataAccess.Data.ContactNamesList.FindAll(f => f.ID.Equals(obj.ID));
            xx = foundList.Count;
            if(xx == 0)
            {
                BasicDataAccess.Data.ContactNamesList.Add(obj);
            }
            else
            {
                ContactNames tmp = foundList[0];
                // CopyTo writes into the existing list entry itself and returns that same
                // instance, so the list sees the new values without any replacement; passing
                // tmp.ID keeps that entry's ID.
                tmp = obj.CopyTo(tmp.ID, tmp);
            }

            if(xx > 0)
            {
                // Index 0 is the entry just updated, so deletion starts at 1.
                for(int i = 1; i < xx; i++)
                    BasicDataAccess.Data.Delete(foundList[i]);
                BasicDataAccess.Data.Save(typeof(ContactNames));
            }

            if(save)
            {
                BasicDataAccess.Data.Save(typeof(ContactNames));
            }

            return (xx == 0);
        }

        /// <summary>
        /// Copies every persisted field onto obj, creating a new instance when obj is null, and
        /// returns it; each setter marks the target dirty. objID then replaces the copied ID unless
        /// it is Guid.Empty, so CopyTo(Guid.Empty, null) yields a copy with the same ID, while
        /// passing another Guid yields a copy under that ID.
        /// </summary>
        public ContactNames CopyTo(System.Guid objID, ContactNames obj)
        {
            if(obj == null)
            {
                obj = new ContactNames();
            }

            obj.ID = ID;
            obj.farmID = farmID;
            obj.TypeMask = TypeMask;
            obj.FirstName = FirstName;
            obj.LastName = LastName;
            obj.FullName = FullName;
            obj.OrgName = OrgName;
            obj.License = License;
            obj.Addr1 = Addr1;
            obj.Addr2 = Addr2;
            obj.City = City;
            obj.StateAbbr = StateAbbr;
            obj.County = County;
            obj.ZipCode = ZipCode;
            obj.Phone1 = Phone1;
            obj.Phone2 = Phone2;
            obj.Cell = Cell;
            obj.Fax = Fax;
            obj.Email = Email;
            obj.Url = Url;
            obj.Notes = Notes;

            if(!objID.Equals(System.Guid.Empty))
                obj.ID = objID;

            return obj;
        }

        /// <summary>
        /// Compares every persisted field, text by ordinal string equality, but not IsDirty; a
        /// CopyTo(Guid.Empty, null) copy therefore equals its source even though the copy is dirty
        /// and the source may not be.
        /// </summary>
        public override bool Equals(object obj)
        {
            //Check for null and compare runtime types.
            if((obj == null) || this.GetType() != obj.GetType())
            {
                return false;
            }
            return (ID == ((ContactNames)obj).ID)
                && (farmID == ((ContactNames)obj).farmID)
                && (TypeMask == ((ContactNames)obj).TypeMask)
                && (FirstName == ((ContactNames)obj).FirstName)
                && (LastName == ((ContactNames)obj).LastName)
                && (FullName == ((ContactNames)obj).FullName)
                && (OrgName == ((ContactNames)obj).OrgName)
                && (License == ((ContactNames)obj).License)
                && (Addr1 == ((ContactNames)obj).Addr1)
                && (Addr2 == ((ContactNames)obj).Addr2)
                && (City == ((ContactNames)obj).City)
                && (StateAbbr == ((ContactNames)obj).StateAbbr)
                && (County == ((ContactNames)obj).County)
                && (ZipCode == ((ContactNames)obj).ZipCode)
                && (Phone1 == ((ContactNames)obj).Phone1)
                && (Phone2 == ((ContactNames)obj).Phone2)
                && (Cell == ((ContactNames)obj).Cell)
                && (Fax == ((ContactNames)obj).Fax)
                && (Email == ((ContactNames)obj).Email)
                && (Url == ((ContactNames)obj).Url)
                && (Notes == ((ContactNames)obj).Notes)
;
        }

        /// <summary>
        /// Hashes ID alone, which stays consistent with Equals because equal objects must share an
        /// ID; objects with the same ID but different fields share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

    }
}
