/*
 * Holds one stored model result for a field and crop year: farm, field and crop-year identifiers,
 * three NI65 figures, a status, notes, an invalid flag and an update date kept as text. Each
 * property keeps its value in an UndoRedo<T> container, and its setter acts only when the value
 * changes, then sets IsDirty and raises a change notification. AddToList merges a record into
 * DataAccess.Data.ModelResultsLRList, matching on ID or on field and year, using CopyTo to
 * overwrite a matched entry and deleting the other matches before saving. The nested Mapper turns
 * database rows into records, with defaults for missing or empty columns, and Reader hands that
 * mapper to the shared reader base.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Security.Cryptography;

using SnapPlus.DejaDAL;
using DejaVu;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// OnPropertyChanged, called by every setter below, is not declared here and comes through the
    /// SnapPlusBase&lt;ModelResultsLR&gt; base.
    /// </summary>
    public class ModelResultsLR : SnapPlusBase<ModelResultsLR>
    {
        #region Constructors
        /// <summary>
        /// Sets UndoVisible to true; both public constructors go through _ModelResultsLR.
        /// </summary>
        public ModelResultsLR()
        {
            _ModelResultsLR(true);
        }

        public ModelResultsLR(bool type)
        {
            _ModelResultsLR(type);
        }

        /// <summary>
        /// Runs after the field initializers, so IsDirty, which m_isDirty initialises to true,
        /// starts false for every new record, and a fresh ID from Guid.NewGuid is already in place.
        /// </summary>
        private void _ModelResultsLR(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }
        #endregion

        #region Properties
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Starts true, but each constructor resets it to false; any setter that changes a value
        /// sets it back to true, and the Mapper clears it once a row is loaded.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        /// ID
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        /// <summary>
        /// Each new instance starts with its own Guid.NewGuid value, so a record whose ID is never
        /// assigned still has a distinct key.
        /// </summary>
        public Guid ID
        {
            get { return m_ID.Value; }
            set
            {
                // Assigning the current value does nothing: IsDirty is left as it is and no change
                // notification fires.
                if (value != m_ID.Value)
                {
                    // The value goes through ToString and Guid.Parse, which gives back the same
                    // Guid, so the parse cannot fail here.
                    string val = value.ToString();

                    string prop = GetType().Name + ".ID " + val;
                    if (UndoVisible & val != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }
        /// farmID
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
        /// <summary>
        /// farmID, fieldID and cropYearID default to Guid.Empty and follow the same setter pattern
        /// as ID.
        /// </summary>
        public Guid farmID
        {
            get { return m_farmID.Value; }
            set
            {
                if (value != m_farmID.Value)
                {
                    string val = value.ToString();
                    string prop = GetType().Name + ".farmID " + val;
                    if (UndoVisible & val != Guid.Empty.ToString())
                    {
                        m_farmID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }
        /// fieldID
        private UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", Guid.Empty);
        public Guid fieldID
        {
            get { return m_fieldID.Value; }
            set
            {
                if (value != m_fieldID.Value)
                {
                    string val = value.ToString();
                    string prop = GetType().Name + ".fieldID " + val;
                    if (UndoVisible & val != Guid.Empty.ToString())
                    {
                        m_fieldID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                    else
                    {
                        m_fieldID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                }
            }
        }
        /// cropYearID
        private UndoRedo<Guid> m_cropYearID = new UndoRedo<Guid>("cropYearID", Guid.Empty);
        public Guid cropYearID
        {
            get { return m_cropYearID.Value; }
            set
            {
                if (value != m_cropYearID.Value)
                {
                    string val = value.ToString();
                    string prop = GetType().Name + ".cropYearID " + val;
                    if (UndoVisible & val != Guid.Empty.ToString())
                    {
                        m_cropYearID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("cropYearID");
                    }
                    else
                    {
                        m_cropYearID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("cropYearID");
                    }
                }
            }
        }
        /// cropYear
        private UndoRedo<int> m_cropYear = new UndoRedo<int>("cropYear", 0);
        /// <summary>
        /// Defaults to 0; the Mapper also uses 0 when the column is missing or empty.
        /// </summary>
        public int cropYear
        {
            get { return m_cropYear.Value; }
            set
            {
                if (value != m_cropYear.Value)
                {
                    string prop = GetType().Name + ".cropYear " + value.ToString();
                    if (UndoVisible)
                    {
                        m_cropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("cropYear");
                    }
                    else
                    {
                        m_cropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("cropYear");
                    }
                }
            }
        }
        /// RecNI65
        private UndoRedo<double> m_RecNI65 = new UndoRedo<double>("RecNI65", 0);
        /// <summary>
        /// RecNI65, AppNI65 and BalNI65 start at 0. The != test is exact, so any difference in the
        /// double, however small, counts as a change; a NaN assigned over NaN also counts, since
        /// NaN != NaN is true.
        /// </summary>
        public double RecNI65
        {
            get { return m_RecNI65.Value; }
            set
            {
                if (value != m_RecNI65.Value)
                {
                    string prop = GetType().Name + ".RecNI65 " + value.ToString();
                    if (UndoVisible)
                    {
                        m_RecNI65.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RecNI65");
                    }
                    else
                    {
                        m_RecNI65.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RecNI65");
                    }
                }
            }
        }
        /// AppNI65
        private UndoRedo<double> m_AppNI65 = new UndoRedo<double>("AppNI65", 0);
        public double AppNI65
        {
            get { return m_AppNI65.Value; }
            set
            {
                if (value != m_AppNI65.Value)
                {
                    string prop = GetType().Name + ".AppNI65 " + value.ToString();
                    if (UndoVisible)
                    {
                        m_AppNI65.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AppNI65");
                    }
                    else
                    {
                        m_AppNI65.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AppNI65");
                    }
                }
            }
        }
        /// BalNI65
        private UndoRedo<double> m_BalNI65 = new UndoRedo<double>("BalNI65", 0);
        public double BalNI65
        {
            get { return m_BalNI65.Value; }
            set
            {
                if (value != m_BalNI65.Value)
                {
                    string prop = GetType().Name + ".BalNI65 " + value.ToString();
                    if (UndoVisible)
                    {
                        m_BalNI65.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("BalNI65");
                    }
                    else
                    {
                        m_BalNI65.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("BalNI65");
                    }
                }
            }
        }
        /// Status
        private UndoRedo<string> m_Status = new UndoRedo<string>("Status", "NA");
        /// <summary>
        /// Defaults to "NA".
        /// </summary>
        public string Status
        {
            get { return m_Status.Value; }
            set
            {
                if (value != m_Status.Value)
                {
                    // A null is stored as an empty string, so after Status = null the getter
                    // returns "" rather than null or "NA".
                    string val = value ?? "";
                    string prop = GetType().Name + ".Status " + val;
                    if (UndoVisible)
                    {
                        m_Status.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Status");
                    }
                    else
                    {
                        m_Status.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Status");
                    }
                }
            }
        }
        /// Notes
        private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");
        public string Notes
        {
            get { return m_Notes.Value; }
            set
            {
                if (value != m_Notes.Value)
                {
                    string val = value ?? "";
                    string prop = GetType().Name + ".Notes " + val;
                    if (UndoVisible)
                    {
                        m_Notes.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                    else
                    {
                        m_Notes.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                }
            }
        }
        /// InvalidModel
        private UndoRedo<bool> m_InvalidModel = new UndoRedo<bool>("InvalidModel", true);
        /// <summary>
        /// Defaults to true, as does the Mapper when the column is missing or empty.
        /// </summary>
        public bool InvalidModel
        {
            get { return m_InvalidModel.Value; }
            set
            {
                if (value != m_InvalidModel.Value)
                {
                    string prop = GetType().Name + ".InvalidModel " + value.ToString();
                    if (UndoVisible)
                    {
                        m_InvalidModel.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("InvalidModel");
                    }
                    else
                    {
                        m_InvalidModel.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("InvalidModel");
                    }
                }
            }
        }
        /// ModelUpdateDate
        private UndoRedo<string> m_ModelUpdateDate = new UndoRedo<string>("ModelUpdateDate", "1980-01-01");
        /// <summary>
        /// The date is kept as text and never parsed; "1980-01-01" is the default here, in Validate
        /// and in the Mapper.
        /// </summary>
        public string ModelUpdateDate
        {
            get { return m_ModelUpdateDate.Value; }
            set
            {
                if (value != m_ModelUpdateDate.Value)
                {
                    // A null becomes "", which Validate later resets to the default date.
                    string val = value ?? "";
                    string prop = GetType().Name + ".ModelUpdateDate " + val;
                    if (UndoVisible)
                    {
                        m_ModelUpdateDate.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("ModelUpdateDate");
                    }
                    else
                    {
                        m_ModelUpdateDate.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("ModelUpdateDate");
                    }
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Restores defaults for the text properties. Through the setters a null is stored as "",
        /// so an empty Status or Notes is left as it is; only the empty-date check changes such an
        /// assignment, e.g. ModelUpdateDate = null stores "" and Validate then sets "1980-01-01",
        /// marking the record dirty.
        /// </summary>
        public void Validate()
        {
            if (Status == null) Status = "NA";
            if (Notes == null) Notes = "";
            if (ModelUpdateDate == null) ModelUpdateDate = "1980-01-01";
            if (ModelUpdateDate.Length == 0) ModelUpdateDate = "1980-01-01";
        }

        /// <summary>
        /// Uses only obj and the shared DataAccess.Data store, not the instance it is called on.
        /// Example: stored A (ID a) and B (ID b) share field f and year 2020; obj has ID b, field
        /// f, year 2020. The matches are [A, B], the lookup below finds B at index 1, obj's values
        /// are copied onto B, keep becomes 1, A is deleted and the method returns false.
        /// </summary>
        public bool AddToList(ModelResultsLR obj, bool save)
        {
            // Matches on ID or on fieldID and cropYear, so this list holds every stored record that
            // shares the ID or the field and year with obj; the field's other years are no matches.
            List<ModelResultsLR> list = DataAccess.Data.ModelResultsLRList.FindAll(delegate (ModelResultsLR f)
            { return (f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear)); });
            int iLen = list.Count;
            int keep = 0;
            if (iLen == 0)
            {
                DataAccess.Data.ModelResultsLRList.Add(obj);
            }
            else
            {
                // Among the matches, only an entry with both obj's ID and obj's fieldID is merged;
                // a record matched by field and year alone is never overwritten.
                int index = list.FindIndex(delegate (ModelResultsLR f) { return (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)); });

                // Otherwise obj is appended and keep stays 0. The Guid.Empty test applies when
                // obj.ID is empty, since the found entry carries obj's ID; such an obj is appended
                // instead of merged. Example: obj with a new ID c for field f, 2020 against [A, B]
                // gives index -1, so obj is added, A at list[0] is kept and B is deleted.
                if (index < 0 || list[index] == null || list[index].ID.Equals(Guid.Empty))
                {
                    DataAccess.Data.ModelResultsLRList.Add(obj);
                }
                else
                {
                    ModelResultsLR tmp1 = list[index];
                    // CopyTo writes obj's values into tmp1 and returns that same object; passing
                    // tmp1.ID, which here equals obj.ID, keeps the entry's own ID.
                    tmp1 = obj.CopyTo(tmp1.ID, tmp1);
                    keep = index;
                }
            }
            if (iLen > 0)
            {
                // Keeps the entry updated above, or list[0] when obj was appended, and deletes every
                // other match.
                for (int i = 0; i < iLen; i++) if (i != keep) DataAccess.Data.Delete(list[i]);
                // The store is saved whenever at least one match was found, whatever save says.
                DataAccess.Data.Save(typeof(ModelResultsLR), false);
            }
            // With no match, this is the only save of the new entry and runs only when save is
            // true; with a match and save true, Save runs a second time.
            if (save) DataAccess.Data.Save(typeof(ModelResultsLR), false);

            // Returns true only when no stored record shared the ID or the field and year with obj,
            // that is, when obj was added as a brand new entry.
            return (iLen == 0);
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// Copies every property of this record onto obj through its setters, so obj is marked
        /// dirty and notified only for values that differ. When objID is not Guid.Empty it replaces
        /// the copied ID; with Guid.Empty the copy keeps this.ID, so source and copy then share one
        /// ID.
        /// </summary>
        public ModelResultsLR CopyTo(Guid objID, ModelResultsLR obj)
        {
            // A null target is replaced by a new record with UndoVisible true, and that new record
            // is what gets returned.
            if (obj == null) obj = new ModelResultsLR();

            obj.ID = this.ID;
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
            if (!objID.Equals(Guid.Empty)) obj.ID = objID;
            return obj;
        }
        /// <summary>
        /// Compares all twelve stored values, not just ID, and needs the exact same runtime type.
        /// The doubles are compared with ==, so a record holding NaN in an NI65 value is not equal
        /// even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return (this.ID == ((ModelResultsLR)obj).ID && 
                    this.farmID == ((ModelResultsLR)obj).farmID && 
                    this.fieldID == ((ModelResultsLR)obj).fieldID && 
                    this.cropYearID == ((ModelResultsLR)obj).cropYearID && 
                    this.cropYear == ((ModelResultsLR)obj).cropYear && 
                    this.RecNI65 == ((ModelResultsLR)obj).RecNI65 && 
                    this.AppNI65 == ((ModelResultsLR)obj).AppNI65 && 
                    this.BalNI65 == ((ModelResultsLR)obj).BalNI65 && 
                    this.Status == ((ModelResultsLR)obj).Status && 
                    this.Notes == ((ModelResultsLR)obj).Notes && 
                    this.InvalidModel == ((ModelResultsLR)obj).InvalidModel && 
                    this.ModelUpdateDate == ((ModelResultsLR)obj).ModelUpdateDate);
       }

        /// <summary>
        /// Equal records always share an ID, so hashing on ID alone agrees with Equals; records
        /// that differ elsewhere but share an ID get the same hash. The hash changes whenever ID is
        /// set.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion

        #region Mapper
        /// <summary>
        /// Private, so it is reached only through Reader.GetMapper.
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<ModelResultsLR>
        {
        /// <summary>
        /// Reads one row by column name. Each column read is wrapped so that a missing column falls
        /// back to a default instead of failing; values go through the public setters, whose dirty
        /// marks are cleared at the end.
        /// </summary>
        protected override ModelResultsLR Map(IDataRecord record)
            {
                try
                {
                    ModelResultsLR result = new ModelResultsLR();
                    string strTmp = null;
                    Guid tmpGuid;
                    // A missing ID column gives a fresh random ID, while a present but short
                    // value, such as the empty text of a database null, gives Guid.Empty. Text of
                    // 36 characters or more that does not parse leaves the ID assigned by the
                    // constructor.
                    try { strTmp = record["ID"].ToString(); } catch { strTmp = Guid.NewGuid().ToString(); }
                    if (strTmp.Length < 36) strTmp = Guid.Empty.ToString();
                    if (Guid.TryParse(strTmp, out tmpGuid)) result.ID = tmpGuid;

                    // The other identifier columns end up as Guid.Empty when missing, short or
                    // unparsable, the last because the property keeps its Guid.Empty default.
                    try { strTmp = record["farmID"].ToString(); } catch { strTmp = Guid.Empty.ToString(); }
                    if (strTmp.Length < 36) strTmp = Guid.Empty.ToString();
                    if (Guid.TryParse(strTmp, out tmpGuid)) result.farmID = tmpGuid;

                    try { strTmp = record["fieldID"].ToString(); } catch { strTmp = Guid.Empty.ToString(); }
                    if (strTmp.Length < 36) strTmp = Guid.Empty.ToString();
                    if (Guid.TryParse(strTmp, out tmpGuid)) result.fieldID = tmpGuid;

                    try { strTmp = record["cropYearID"].ToString(); } catch { strTmp = Guid.Empty.ToString(); }
                    if (strTmp.Length < 36) strTmp = Guid.Empty.ToString();
                    if (Guid.TryParse(strTmp, out tmpGuid)) result.cropYearID = tmpGuid;

                    // A missing column or empty text, which a database null gives, becomes 0.
                    try { strTmp = record["cropYear"].ToString(); } catch { strTmp = "0"; }
                    if (strTmp == "") strTmp = "0";
                    // Convert.ToInt32 throws on a non-numeric value. The exception is
                    // rethrown, so one bad row stops MapAll from mapping the rest.
                    result.cropYear = Convert.ToInt32(strTmp);

                    try { strTmp = record["RecNI65"].ToString(); } catch { strTmp = "0"; }
                    if (strTmp == "") strTmp = "0";
                    result.RecNI65 = Convert.ToDouble(strTmp);

                    try { strTmp = record["AppNI65"].ToString(); } catch { strTmp = "0"; }
                    if (strTmp == "") strTmp = "0";
                    result.AppNI65 = Convert.ToDouble(strTmp);

                    try { strTmp = record["BalNI65"].ToString(); } catch { strTmp = "0"; }
                    if (strTmp == "") strTmp = "0";
                    result.BalNI65 = Convert.ToDouble(strTmp);

                    // A missing column gives "NA", but a database null gives "", which Validate
                    // leaves as it is.
                    try { strTmp = record["Status"].ToString(); } catch { strTmp = "NA"; }
                    result.Status = strTmp;

                    try { strTmp = record["Notes"].ToString(); } catch { strTmp = ""; }
                    result.Notes = strTmp;

                    try { strTmp = record["InvalidModel"].ToString(); } catch { strTmp = "true"; }
                    if (strTmp == "") strTmp = "true";
                    // Convert.ToBoolean accepts only "True" or "False" in any case; stored text
                    // such as "1" throws.
                    result.InvalidModel = Convert.ToBoolean(strTmp);

                    // A database null gives "", which Validate turns back into the default date.
                    try { strTmp = record["ModelUpdateDate"].ToString(); } catch { strTmp = "1980-01-01"; }
                    result.ModelUpdateDate = strTmp;

                    // Clears the dirty flag set by the setters above, so a freshly loaded record
                    // reads as unchanged.
                    result.IsDirty = false;
                    return result;
                }
                catch { throw; }
            }
        /// <summary>
        /// Maps rows in reader order until Read returns false, each Map call reading the row Read
        /// just moved to; an exception from Map leaves the partly built list unreturned.
        /// </summary>
        public UndoRedoList<ModelResultsLR> MapAll(IDataReader reader)
            {
                var result = new UndoRedoList<ModelResultsLR>();
                while (reader.Read()) { try { result.Add(Map(reader)); } catch { throw;} }
                return result;
                }
            }
        #endregion

        #region Reader
        /// <summary>
        /// Supplies the private nested Mapper to SnapPlusReaderBase, since nothing outside this
        /// class can create one.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ModelResultsLR>
        {
            /// <summary>
            /// Returns a new Mapper on each call.
            /// </summary>
            protected override global::DejaDAL.Abstract.MapperBase<ModelResultsLR> GetMapper()
            {
                return new Mapper();
            }
            public Reader() { }
            /// <summary>
            /// Stores the connection string in the base's ConnectionString property; the
            /// parameterless form leaves it as the base sets it.
            /// </summary>
            public Reader(string connectionString) { this.ConnectionString = connectionString; }
        }
        #endregion

    }
}
