/*
 * Holds one model result for a field and crop year: three NI65 amounts, a status, notes, an
 * invalid-model flag and an update date kept as text. Every setter marks the object dirty, and the
 * nested Mapper builds objects from data records and clears that flag last. The public Reader
 * hands that Mapper to its base reader. AddToList keeps BasicDataAccess.Data.ModelResultsLRList
 * down to one result per ID and per field and crop year. It either updates a stored match through
 * CopyTo or appends the new object and deletes every match.
 */
using System;
using System.Collections.Generic;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.BasicDAL
{
    public class ModelResultsLR : SnapPlusBase<ModelResultsLR>
    {
        private bool m_isDirty = true;

        /// <summary>
        /// A new object gets a random ID, which the mapper keeps when the record's ID column can't
        /// be read.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        public Guid ID
        {
            get { return this.m_ID; }
            // Round-trips the value through its string form, which yields the same Guid, then
            // marks the object dirty.
            set
            {
                string str = value.ToString();
                this.m_ID = Guid.Parse(str);
                this.IsDirty = true;
            }
        }



            private Guid m_farmID = new Guid();
            private Guid m_fieldID = new Guid();
            private Guid m_cropYearID = new Guid();
            /// <summary>
            /// The crop year is compared directly in AddToList, separately from cropYearID.
            /// </summary>
            private int m_cropYear = 0;

            private double m_RecNI65 = 0;
            private double m_AppNI65 = 0;
            private double m_BalNI65 = 0;

            /// <summary>
            /// New objects start with "NA" as status and the model marked invalid, the same
            /// defaults the mapper uses for unreadable columns.
            /// </summary>
            private string m_Status = "NA";
            private string m_Notes = "";
            private bool m_InvalidModel = true;
            /// <summary>
            /// Kept as plain text and never parsed, so any string, including a non-date, is
            /// accepted.
            /// </summary>
            private string m_ModelUpdateDate = "1980-01-01";

        public ModelResultsLR() : base()
        {
        }



            public Guid farmID
            {
                get { return this.m_farmID; }
                set
                {
                    string str = value.ToString();
                    this.m_farmID = Guid.Parse(str);
                    this.IsDirty = true;
                }
            }
            public Guid fieldID
            {
                get { return this.m_fieldID; }
                set
                {
                    string str = value.ToString();
                    this.m_fieldID = Guid.Parse(str);
                    this.IsDirty = true;
                }
            }
            public Guid cropYearID
            {
                get { return this.m_cropYearID; }
                set
                {
                    string str = value.ToString();
                    this.m_cropYearID = Guid.Parse(str);
                    this.IsDirty = true;
                }
            }
            public int cropYear
            {
                get { return this.m_cropYear; }
                set
                {
                    this.m_cropYear = value;
                    this.IsDirty = true;
                }
            }

            public double RecNI65
            {
                get { return this.m_RecNI65; }
                set
                {
                    this.m_RecNI65 = value;
                    this.IsDirty = true;
                }
            }
            public double AppNI65
            {
                get { return this.m_AppNI65; }
                set
                {
                    this.m_AppNI65 = value;
                    this.IsDirty = true;
                }
            }
            public double BalNI65
            {
                get { return this.m_BalNI65; }
                set
                {
                    this.m_BalNI65 = value;
                    this.IsDirty = true;
                }
            }

            public string Status
            {
                get { return this.m_Status; }
                set
                {
                    // Null is stored as empty text, so Status never returns null; the same holds
                    // for Notes and ModelUpdateDate.
                    string str = value ?? "";
                    this.m_Status = str;
                    IsDirty = true;
                }
            }
            public string Notes
            {
                get { return this.m_Notes; }
                set
                {
                    string str = value ?? "";
                    this.m_Notes = str;
                    IsDirty = true;
                }
            }
            public bool InvalidModel
            {
                get { return this.m_InvalidModel; }
                set
                {
                    this.m_InvalidModel = value;
                    this.IsDirty = true;
                }
            }
            public string ModelUpdateDate
            {
                get { return this.m_ModelUpdateDate; }
                set
                {
                    string str = value ?? "";
                    this.m_ModelUpdateDate = str;
                    IsDirty = true;
                }
            }

            /// <summary>
            /// Only ModelUpdateDate has an empty-string check; an empty Status or Notes is kept as
            /// it is.
            /// </summary>
            public void Validate()
            {
                if (this.Status == null) { this.Status = "NA"; }
                if (this.Notes == null) { this.Notes = ""; }
                if (this.ModelUpdateDate == null) { this.ModelUpdateDate = "1980-01-01"; }
                if (this.ModelUpdateDate.Length == 0) { this.ModelUpdateDate = "1980-01-01"; }
            }

            /// <summary>
            /// Matches on the same ID or the same field and crop year, so each field keeps one
            /// result per crop year. Returns true only when no match existed at all.
            /// </summary>
            public bool AddToList(ModelResultsLR obj, bool save)
            {
                // A stored result matches when it has obj's ID, or when it has obj's field and
                // crop year under any ID.
                List<ModelResultsLR> list = BasicDataAccess.Data.ModelResultsLRList.FindAll(f =>
                    f.ID.Equals(obj.ID) ||
                    (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear));

                //remove duplicates that have the same ID or same field ID and crop year
                int listcount = list.Count;
                int keepIndex = -1;

                if (listcount == 0)
                {
                    BasicDataAccess.Data.ModelResultsLRList.Add(obj);
                }
                else
                {
                    // The match to update must share both ID and field with obj. For example, a
                    // stored result with obj's ID but another field gives -1 here, so obj is
                    // appended and that result is deleted.
                    int foundID = list.FindIndex(f =>
                        f.ID.Equals(obj.ID) &&
                        f.fieldID.Equals(obj.fieldID));

                    // An appended obj is not in the match list, so it survives the deletions
                    // below. Every match, index 0 included, is then deleted.
                    if (foundID < 0 || list[foundID] == null || list[foundID].ID.Equals(Guid.Empty))
                    {
                        BasicDataAccess.Data.ModelResultsLRList.Add(obj);
                    }
                    else
                    {
                        ModelResultsLR objsource = list[foundID];
                        objsource = obj.CopyTo(objsource.ID, objsource);
                        // Marks the one match the deletion loop below skips; it stays -1 when obj
                        // was appended.
                        keepIndex = foundID;
                    }
                }

                // When obj is already the stored instance, it matches itself here, is copied onto
                // itself, and is the one match kept.
                if (listcount > 0)
                {
                    // Only the match updated in place stays.
                    // The rest are deleted, for example the second and third of three matches on
                    // one field and crop year.
                    for (int x = 0; x < listcount; x++)
                    {
                        if (x == keepIndex) { continue; }
                        BasicDataAccess.Data.Delete(list[x]);
                    }
                    // This save runs whenever any match existed, whether obj replaced matches or
                    // updated one.
                    BasicDataAccess.Data.Save(typeof(ModelResultsLR));
                }

                if (save)
                {
                    BasicDataAccess.Data.Save(typeof(ModelResultsLR));
                }

                // Returns false whenever a match existed, even if obj was appended and every match
                // deleted.
                return listcount == 0;
            }

            /// <summary>
            /// Copies all twelve fields onto obj, creating a new object when obj is null. objID
            /// then replaces the copied ID unless it is Guid.Empty, so a stored match keeps its own
            /// ID when updated.
            /// </summary>
            public ModelResultsLR CopyTo(Guid objID, ModelResultsLR obj)
            {
                if (obj == null) { obj = new ModelResultsLR(); }
                obj.ID = ID;
                obj.farmID = this.farmID;
                obj.fieldID = this.fieldID;
                obj.cropYearID = this.cropYearID;
                obj.cropYear = this.cropYear;
                obj.RecNI65 = this.RecNI65;
                obj.AppNI65 = this.AppNI65;
                obj.BalNI65 = this.BalNI65;
                obj.Status = this.Status;
                obj.Notes = this.Notes;
                obj.InvalidModel = this.InvalidModel;
                obj.ModelUpdateDate = this.ModelUpdateDate;

                if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
                return obj;
            }
        #region Compare Overrides
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null) { return false; }
            if (GetType() != obj.GetType()) { return false; }

            if (ID != ((ModelResultsLR)obj).ID) { return false; }
            if (farmID != ((ModelResultsLR)obj).farmID) { return false; }
            if (fieldID != ((ModelResultsLR)obj).fieldID) { return false; }
            if (cropYearID != ((ModelResultsLR)obj).cropYearID) { return false; }
            if (cropYear != ((ModelResultsLR)obj).cropYear) { return false; }
            // The three amounts are compared as exact doubles.
            if (RecNI65 != ((ModelResultsLR)obj).RecNI65) { return false; }
            if (AppNI65 != ((ModelResultsLR)obj).AppNI65) { return false; }
            if (BalNI65 != ((ModelResultsLR)obj).BalNI65) { return false; }
            if (Status != ((ModelResultsLR)obj).Status) { return false; }
            if (Notes != ((ModelResultsLR)obj).Notes) { return false; }
            if (InvalidModel != ((ModelResultsLR)obj).InvalidModel) { return false; }
            if (ModelUpdateDate != ((ModelResultsLR)obj).ModelUpdateDate) { return false; }

            return true;
        }

        /// <summary>
        /// Hashes only on ID, which Equals also checks, so equal results share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region Mapper Class
        /// <summary>
        /// Builds a ModelResultsLR from one data record. Each column has its own fallback when it
        /// can't be read, and numeric text that can't be converted makes Convert throw.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<ModelResultsLR>
            {
            protected override ModelResultsLR Map(System.Data.IDataRecord record)
            {
                try
                {
                    ModelResultsLR obj = new ModelResultsLR();

                    string val = null;
                    Guid id;

                    try { val = record["ID"].ToString(); }
                    catch { id = Guid.NewGuid(); val = id.ToString(); }
                    // Text under 36 characters, such as an empty null column, becomes Guid.Empty;
                    // longer text that TryParse rejects leaves the field at its default. farmID,
                    // fieldID and cropYearID repeat these steps with Guid.Empty as the fallback.
                    if (val.Length < 36) { id = Guid.Empty; val = id.ToString(); }
                    if (Guid.TryParse(val, out id)) { obj.ID = id; }

                    try { val = record["farmID"].ToString(); }
                    catch { id = Guid.Empty; val = id.ToString(); }
                    if (val.Length < 36) { id = Guid.Empty; val = id.ToString(); }
                    if (Guid.TryParse(val, out id)) { obj.farmID = id; }

                    try { val = record["fieldID"].ToString(); }
                    catch { id = Guid.Empty; val = id.ToString(); }
                    if (val.Length < 36) { id = Guid.Empty; val = id.ToString(); }
                    if (Guid.TryParse(val, out id)) { obj.fieldID = id; }

                    try { val = record["cropYearID"].ToString(); }
                    catch { id = Guid.Empty; val = id.ToString(); }
                    if (val.Length < 36) { id = Guid.Empty; val = id.ToString(); }
                    if (Guid.TryParse(val, out id)) { obj.cropYearID = id; }

                    try { val = record["cropYear"].ToString(); }
                    catch { val = "0"; }
                    // Blank or unreadable numeric columns read as 0 here and for the three amounts
                    // below. Text like "abc" instead makes Convert throw, and the outer catch
                    // rethrows it.
                    if (val == "") { val = "0"; }
                    // An empty cropYear value is read as 0, like the other numeric columns.
                    obj.cropYear = Convert.ToInt32(val);

                    try { val = record["RecNI65"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    obj.RecNI65 = Convert.ToDouble(val);

                    try { val = record["AppNI65"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    obj.AppNI65 = Convert.ToDouble(val);

                    try { val = record["BalNI65"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") { val = "0"; }
                    obj.BalNI65 = Convert.ToDouble(val);

                    // An unreadable Status column gives "NA", but a present null value gives empty
                    // text, because no blank check follows.
                    try { val = record["Status"].ToString(); }
                    catch { val = "NA"; }
                    obj.Status = val;

                    try { val = record["Notes"].ToString(); }
                    catch { val = ""; }
                    obj.Notes = val;

                    try { val = record["InvalidModel"].ToString(); }
                    catch { val = "true"; }
                    if (val == "") { val = "true"; }
                    // A present but empty InvalidModel value, like a missing column, falls back
                    // to "true".
                    obj.InvalidModel = Convert.ToBoolean(val);

                    // The date text is stored as read; an unreadable column gives the same default
                    // string as the field's initial value.
                    try { val = record["ModelUpdateDate"].ToString(); }
                    catch { val = "1980-01-01"; }
                    obj.ModelUpdateDate = val;

                    // Cleared last, because every setter above set it to true.
                    obj.IsDirty = false;

                    return obj;
                }
                catch { throw; }
            }


        }
        #endregion

        #region Custom Reader
        /// <summary>
        /// Reads ModelResultsLR rows through the base reader, which takes its mapper from
        /// GetMapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ModelResultsLR>
        {
                protected override global::BasicDAL.Abstract.MapperBase<ModelResultsLR> GetMapper()
                {
                    return new ModelResultsLR.Mapper();
                }

            public Reader() : base()
            { }

            public Reader(string connectionString) : base()
            {
                // The connection string is set after the base constructor has run.
                this.ConnectionString = connectionString;
            }
        }
        #endregion

    }
}
