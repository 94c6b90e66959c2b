/*
 * Pairs a farm Guid (farmID) with a SnapMapFarmID string and the farm's name, file name, file
 * path, owner, user token, and creation and update details, all kept as text. The private Mapper
 * fills a new object from a data record column by column, uses defaults for values it can't read,
 * and then clears IsDirty. Reader passes that Mapper to SnapPlusReaderBase. Setters mark the
 * object dirty and store null strings as "".
 */
using BasicDAL.Abstract;
using SnapPlus.Abstract;
using SnapPlus.SharedDAL;
using System;

namespace SnapPlus.SharedDAL
{
    public class mapFarmXRef : SnapPlusBase<mapFarmXRef>
    {
        public mapFarmXRef()
            : base()
        {

        }

        /// <summary>
        /// Starts true and is set again by every data setter. Only a direct assignment, as at the
        /// end of Mapper.Map, makes it false.
        /// </summary>
        private bool m_isDirty = true;
        private Guid m_ID = System.Guid.NewGuid();
        /// <summary>
        /// Unlike ID, this is not generated: a new object holds Guid.Empty until farmID is set or
        /// mapped.
        /// </summary>
        private Guid m_farmID;
        private string m_SnapMapFarmID = "";
        private string m_FarmName = "";
        private string m_FileName = "";
        private string m_FilePath = "";
        private string m_OwnerName = "";
        private string m_UserToken = "";
        /// <summary>
        /// Dates are plain strings. Nothing here parses or checks their format, so whatever text
        /// the record yields is kept.
        /// </summary>
        private string m_CreationDate = "";
        private string m_UpdateDate = "";
        private string m_UpdateBy = "";

        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        public Guid ID { get { return m_ID; } set { string op = value.ToString(); m_ID = Guid.Parse(op); IsDirty = true; } }
        /// <summary>
        /// Uses the same Guid round-trip and dirty marking as the ID setter.
        /// </summary>
        public Guid farmID { get { return m_farmID; } set { string op = value.ToString(); m_farmID = Guid.Parse(op); IsDirty = true; } }
        public string SnapMapFarmID { get { return m_SnapMapFarmID; } set { string newValue = value == null ? "" : value; m_SnapMapFarmID = newValue; IsDirty = true; } }
        public string FarmName { get { return m_FarmName; } set { string newValue = value == null ? "" : value; m_FarmName = newValue; IsDirty = true; } }
        public string FileName { get { return m_FileName; } set { string newValue = value == null ? "" : value; m_FileName = newValue; IsDirty = true; } }
        public string FilePath { get { return m_FilePath; } set { string newValue = value == null ? "" : value; m_FilePath = newValue; IsDirty = true; } }
        public string OwnerName { get { return m_OwnerName; } set { string newValue = value == null ? "" : value; m_OwnerName = newValue; IsDirty = true; } }
        public string UserToken { get { return m_UserToken; } set { string newValue = value == null ? "" : value; m_UserToken = newValue; IsDirty = true; } }
        public string CreationDate { get { return m_CreationDate; } set { string newValue = value == null ? "" : value; m_CreationDate = newValue; IsDirty = true; } }
        public string UpdateDate { get { return m_UpdateDate; } set { string newValue = value == null ? "" : value; m_UpdateDate = newValue; IsDirty = true; } }
        public string UpdateBy { get { return m_UpdateBy; } set { string newValue = value == null ? "" : value; m_UpdateBy = newValue; IsDirty = true; } }

        public void Validate()
        {
            if (SnapMapFarmID == null) SnapMapFarmID = "";
            if (FarmName == null) FarmName = "";
            if (FileName == null) FileName = "";
            if (FilePath == null) FilePath = "";
            if (OwnerName == null) OwnerName = "";
            if (UserToken == null) UserToken = "";
            if (CreationDate == null) CreationDate = "";
            if (UpdateDate == null) UpdateDate = "";
            if (UpdateBy == null) UpdateBy = "";
        }

        /// <summary>
        /// Compares ID, farmID and all nine string properties using ordinal, case-sensitive ==.
        /// IsDirty is excluded.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return ID == ((mapFarmXRef)obj).ID &&
                   farmID == ((mapFarmXRef)obj).farmID &&
                   SnapMapFarmID == ((mapFarmXRef)obj).SnapMapFarmID &&
                   FarmName == ((mapFarmXRef)obj).FarmName &&
                   FileName == ((mapFarmXRef)obj).FileName &&
                   FilePath == ((mapFarmXRef)obj).FilePath &&
                   OwnerName == ((mapFarmXRef)obj).OwnerName &&
                   UserToken == ((mapFarmXRef)obj).UserToken &&
                   CreationDate == ((mapFarmXRef)obj).CreationDate &&
                   UpdateDate == ((mapFarmXRef)obj).UpdateDate &&
                   UpdateBy == ((mapFarmXRef)obj).UpdateBy;
        }

        /// <summary>
        /// Based on ID only, which keeps it consistent with Equals. ID should not change while the
        /// object is a key in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        private class Mapper : MapperBase<mapFarmXRef>
        {
            protected override mapFarmXRef Map(System.Data.IDataRecord record)
            {
                try
                {
                    mapFarmXRef t = new mapFarmXRef();
                    string val = null;
                    Guid gref;

                    // If the ID column can't be read, a new random Guid is used. Text shorter than
                    // 36 characters, such as a null column's "", becomes Guid.Empty. Longer
                    // unparsable text keeps the constructor's ID.
                    try { val = record["ID"].ToString(); }
                    catch { val = System.Guid.NewGuid().ToString(); }
                    if (val.Length < 36) val = System.Guid.Empty.ToString();
                    if (Guid.TryParse(val, out gref))
                    {
                        t.ID = gref;
                    }

                    // Unlike ID, a read failure here falls back to Guid.Empty rather than a new
                    // Guid. As a result, an absent, null, short or unparsable value all leave
                    // farmID as Guid.Empty.
                    try { val = record["farmID"].ToString(); }
                    catch { val = System.Guid.Empty.ToString(); }
                    if (val.Length < 36) val = System.Guid.Empty.ToString();
                    if (Guid.TryParse(val, out gref))
                    {
                        t.farmID = gref;
                    }

                    try { val = record["SnapMapFarmID"].ToString(); }
                    catch { val = ""; }
                    t.SnapMapFarmID = val;

                    try { val = record["FarmName"].ToString(); }
                    catch { val = ""; }
                    t.FarmName = val;

                    try { val = record["FileName"].ToString(); }
                    catch { val = ""; }
                    t.FileName = val;

                    try { val = record["FilePath"].ToString(); }
                    catch { val = ""; }
                    t.FilePath = val;

                    try { val = record["OwnerName"].ToString(); }
                    catch { val = ""; }
                    t.OwnerName = val;

                    try { val = record["UserToken"].ToString(); }
                    catch { val = ""; }
                    t.UserToken = val;

                    // If the column holds a DateTime rather than text, ToString formats it with
                    // the current culture, so the stored string depends on the machine's settings.
                    try { val = record["CreationDate"].ToString(); }
                    catch { val = ""; }
                    t.CreationDate = val;

                    try { val = record["UpdateDate"].ToString(); }
                    catch { val = ""; }
                    t.UpdateDate = val;

                    try { val = record["UpdateBy"].ToString(); }
                    catch { val = ""; }
                    t.UpdateBy = val;

                    // Cleared last because every setter above marked the object dirty.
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
        /// Public reader for mapFarmXRef rows. The string constructor sets the inherited
        /// ConnectionString, and GetMapper returns a new private Mapper each time.
        /// </summary>
        public class Reader : SnapPlusReaderBase<mapFarmXRef>
        {
            protected override MapperBase<mapFarmXRef> GetMapper()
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
