/*
 * Stores one contact: an integer TypeMask plus name, organization, license, address, phone,
 * e-mail, web address and notes, all as text. Values come in through the private Mapper, which
 * reads each column by name from a data record. It falls back to "" or 0 when a column can't be
 * read, and clears IsDirty once the object is filled. Reader exposes that Mapper to
 * SnapPlusReaderBase. All string setters store null as "", so the string getters return empty text
 * rather than null.
 */
using BasicDAL.Abstract;
using SnapPlus.Abstract;
using SnapPlus.SharedDAL;
using System;
using System.Data;

namespace SnapPlus.SharedDAL
{
    public class MyContacts : SnapPlusBase<MyContacts>
    {
        public MyContacts()
            : base()
        {

        }

        /// <summary>
        /// True for a new contact and set by every property setter except this flag's own. It goes
        /// false only when assigned directly.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new contact gets a random ID. Mapper.Map overwrites it when the record supplies one
        /// that parses.
        /// </summary>
        private Guid m_ID = System.Guid.NewGuid();
        /// <summary>
        /// Defaults to 0. The Mapper also uses 0 when the column is missing or null.
        /// </summary>
        private int m_TypeMask;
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

        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        public Guid ID { get { return m_ID; } set { string op = value.ToString(); m_ID = Guid.Parse(op); IsDirty = true; } }
        public int TypeMask { get { return m_TypeMask; } set { m_TypeMask = value; IsDirty = true; } }
        public string FirstName { get { return m_FirstName; } set { string newValue = value == null ? "" : value; m_FirstName = newValue; IsDirty = true; } }
        public string LastName { get { return m_LastName; } set { string newValue = value == null ? "" : value; m_LastName = newValue; IsDirty = true; } }
        /// <summary>
        /// Stored on its own; setting FirstName or LastName does not change this value.
        /// </summary>
        public string FullName { get { return m_FullName; } set { string newValue = value == null ? "" : value; m_FullName = newValue; IsDirty = true; } }
        public string OrgName { get { return m_OrgName; } set { string newValue = value == null ? "" : value; m_OrgName = newValue; IsDirty = true; } }
        public string License { get { return m_License; } set { string newValue = value == null ? "" : value; m_License = newValue; IsDirty = true; } }
        public string Addr1 { get { return m_Addr1; } set { string newValue = value == null ? "" : value; m_Addr1 = newValue; IsDirty = true; } }
        public string Addr2 { get { return m_Addr2; } set { string newValue = value == null ? "" : value; m_Addr2 = newValue; IsDirty = true; } }
        public string City { get { return m_City; } set { string newValue = value == null ? "" : value; m_City = newValue; IsDirty = true; } }
        public string StateAbbr { get { return m_StateAbbr; } set { string newValue = value == null ? "" : value; m_StateAbbr = newValue; IsDirty = true; } }
        public string County { get { return m_County; } set { string newValue = value == null ? "" : value; m_County = newValue; IsDirty = true; } }
        public string ZipCode { get { return m_ZipCode; } set { string newValue = value == null ? "" : value; m_ZipCode = newValue; IsDirty = true; } }
        public string Phone1 { get { return m_Phone1; } set { string newValue = value == null ? "" : value; m_Phone1 = newValue; IsDirty = true; } }
        public string Phone2 { get { return m_Phone2; } set { string newValue = value == null ? "" : value; m_Phone2 = newValue; IsDirty = true; } }
        public string Cell { get { return m_Cell; } set { string newValue = value == null ? "" : value; m_Cell = newValue; IsDirty = true; } }
        public string Fax { get { return m_Fax; } set { string newValue = value == null ? "" : value; m_Fax = newValue; IsDirty = true; } }
        public string Email { get { return m_Email; } set { string newValue = value == null ? "" : value; m_Email = newValue; IsDirty = true; } }
        public string Url { get { return m_Url; } set { string newValue = value == null ? "" : value; m_Url = newValue; IsDirty = true; } }
        public string Notes { get { return m_Notes; } set { string newValue = value == null ? "" : value; m_Notes = newValue; IsDirty = true; } }

        /// <summary>
        /// Any replacement made here goes through a setter and so marks the contact dirty. A
        /// contact with no null strings is left untouched, dirty flag included.
        /// </summary>
        public void Validate()
        {
            if (FirstName == null) FirstName = "";
            if (LastName == null) LastName = "";
            if (FullName == null) FullName = "";
            if (OrgName == null) OrgName = "";
            if (License == null) License = "";
            if (Addr1 == null) Addr1 = "";
            if (Addr2 == null) Addr2 = "";
            if (City == null) City = "";
            if (StateAbbr == null) StateAbbr = "";
            if (County == null) County = "";
            if (ZipCode == null) ZipCode = "";
            if (Phone1 == null) Phone1 = "";
            if (Phone2 == null) Phone2 = "";
            if (Cell == null) Cell = "";
            if (Fax == null) Fax = "";
            if (Email == null) Email = "";
            if (Url == null) Url = "";
            if (Notes == null) Notes = "";
        }

        /// <summary>
        /// Two contacts are equal only with the same runtime type, ID, TypeMask and identical text
        /// in every string property. String == is ordinal and case-sensitive, so "Smith" and
        /// "smith" differ. IsDirty is ignored.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return ID == ((MyContacts)obj).ID &&
                   TypeMask == ((MyContacts)obj).TypeMask &&
                   FirstName == ((MyContacts)obj).FirstName &&
                   LastName == ((MyContacts)obj).LastName &&
                   FullName == ((MyContacts)obj).FullName &&
                   OrgName == ((MyContacts)obj).OrgName &&
                   License == ((MyContacts)obj).License &&
                   Addr1 == ((MyContacts)obj).Addr1 &&
                   Addr2 == ((MyContacts)obj).Addr2 &&
                   City == ((MyContacts)obj).City &&
                   StateAbbr == ((MyContacts)obj).StateAbbr &&
                   County == ((MyContacts)obj).County &&
                   ZipCode == ((MyContacts)obj).ZipCode &&
                   Phone1 == ((MyContacts)obj).Phone1 &&
                   Phone2 == ((MyContacts)obj).Phone2 &&
                   Cell == ((MyContacts)obj).Cell &&
                   Fax == ((MyContacts)obj).Fax &&
                   Email == ((MyContacts)obj).Email &&
                   Url == ((MyContacts)obj).Url &&
                   Notes == ((MyContacts)obj).Notes;
        }

        /// <summary>
        /// Only ID feeds the hash, so contacts with the same ID share a bucket and Equals decides
        /// the rest. ID should not change while the contact is a key in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        private class Mapper : MapperBase<MyContacts>
        {
            /// <summary>
            /// Builds one contact from the current record. Each column read is wrapped on its own,
            /// so a column missing from the query falls back to a default instead of stopping the
            /// row.
            /// </summary>
            protected override MyContacts Map(IDataRecord record)
            {
                try
                {
                    MyContacts t = new MyContacts();
                    string val = null;
                    Guid gref;

                    // If reading ID fails, a newly generated Guid is used. Values under 36
                    // characters, such as "" from a null column, become Guid.Empty. Longer text
                    // that Guid.TryParse rejects leaves the constructor's random ID.
                    try { val = record["ID"].ToString(); }
                    catch { val = System.Guid.NewGuid().ToString(); }
                    if (val.Length < 36) val = System.Guid.Empty.ToString();
                    if (Guid.TryParse(val, out gref))
                    {
                        t.ID = gref;
                    }

                    // A missing or null TypeMask both end as 0. Convert.ToInt32 accepts only
                    // whole-number text, so a value such as "2.5" throws FormatException out of
                    // Map.
                    try { val = record["TypeMask"].ToString(); }
                    catch { val = "0"; }
                    if (val.Length == 0) val = "0";
                    t.TypeMask = Convert.ToInt32(val);

                    // All text columns follow one pattern: a read failure or a null column gives
                    // "", and any other value is copied as-is with no trimming.
                    try { val = record["FirstName"].ToString(); }
                    catch { val = ""; }
                    t.FirstName = val;

                    try { val = record["LastName"].ToString(); }
                    catch { val = ""; }
                    t.LastName = val;

                    try { val = record["FullName"].ToString(); }
                    catch { val = ""; }
                    t.FullName = val;

                    try { val = record["OrgName"].ToString(); }
                    catch { val = ""; }
                    t.OrgName = val;

                    try { val = record["License"].ToString(); }
                    catch { val = ""; }
                    t.License = val;

                    try { val = record["Addr1"].ToString(); }
                    catch { val = ""; }
                    t.Addr1 = val;

                    try { val = record["Addr2"].ToString(); }
                    catch { val = ""; }
                    t.Addr2 = val;

                    try { val = record["City"].ToString(); }
                    catch { val = ""; }
                    t.City = val;

                    try { val = record["StateAbbr"].ToString(); }
                    catch { val = ""; }
                    t.StateAbbr = val;

                    try { val = record["County"].ToString(); }
                    catch { val = ""; }
                    t.County = val;

                    try { val = record["ZipCode"].ToString(); }
                    catch { val = ""; }
                    t.ZipCode = val;

                    try { val = record["Phone1"].ToString(); }
                    catch { val = ""; }
                    t.Phone1 = val;

                    try { val = record["Phone2"].ToString(); }
                    catch { val = ""; }
                    t.Phone2 = val;

                    try { val = record["Cell"].ToString(); }
                    catch { val = ""; }
                    t.Cell = val;

                    try { val = record["Fax"].ToString(); }
                    catch { val = ""; }
                    t.Fax = val;

                    try { val = record["Email"].ToString(); }
                    catch { val = ""; }
                    t.Email = val;

                    try { val = record["Url"].ToString(); }
                    catch { val = ""; }
                    t.Url = val;

                    try { val = record["Notes"].ToString(); }
                    catch { val = ""; }
                    t.Notes = val;

                    // Cleared last because each property assignment above set it to true.
                    t.IsDirty = false;
                    return t;
                }
                catch
                {
                    // pass this on up the chain
                    throw;
                }
            }
        }

        /// <summary>
        /// Public reader for MyContacts rows. SnapPlusReaderBase gets a fresh private Mapper from
        /// GetMapper, and the connection-string constructor sets the inherited ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<MyContacts>
        {
            protected override MapperBase<MyContacts> GetMapper()
            {
                return new Mapper();
            }

            public Reader()
            {
            }
            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }
        }
    }
}
