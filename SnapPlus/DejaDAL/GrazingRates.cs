/*
 * Represents one grazing-rate record (farm, herd, crop year, daily pounds, pasture size, grazing
 * days, percent of time grazed, application rate) as an object whose field values are held in
 * UndoRedo wrappers. Every property setter acts only on a changed value: it stores it, sets
 * IsDirty and raises a property-change notification. The nested Mapper builds objects from
 * database rows and falls back to defaults when a column is missing or empty, and Reader hands
 * that Mapper to its base class. AddToList merges an object into the shared GrazingRatesList by
 * ID, and CopyTo and Equals work on every field.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL.Abstract;
using Dapper;

using SnapPlus.Utility;


namespace SnapPlus.DejaDAL
{
    public partial class GrazingRates : SnapPlusBase<GrazingRates>
    {
        /// <summary>
        /// Starts as true but is always overwritten by _GrazingRates, which every constructor
        /// calls, so a new object begins clean.
        /// </summary>
        private bool m_isDirty = true;

        /// <summary>
        /// Only ID is given a freshly generated Guid as its starting value, so two new objects
        /// never share an ID unless one is assigned.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID");
        private UndoRedo<string> m_Name = new UndoRedo<string>("Name", "");
        private UndoRedo<bool> m_UseHerd = new UndoRedo<bool>("UseHerd");
        private UndoRedo<string> m_HerdName = new UndoRedo<string>("HerdName", "");
        private UndoRedo<Guid> m_HerdID = new UndoRedo<Guid>("HerdID");
        private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear");
        private UndoRedo<double> m_TotalLbsPerDay = new UndoRedo<double>("TotalLbsPerDay");
        private UndoRedo<double> m_PastureSize = new UndoRedo<double>("PastureSize");
        private UndoRedo<int> m_GrazingDays = new UndoRedo<int>("GrazingDays");
        private UndoRedo<int> m_PercentTimeGrazed = new UndoRedo<int>("PercentTimeGrazed");
        private UndoRedo<double> m_ApplicationRate = new UndoRedo<double>("ApplicationRate");


        /// <summary>
        /// The parameterless form turns UndoVisible on; Mapper creates its objects through this
        /// constructor.
        /// </summary>
        public GrazingRates()
        {
            _GrazingRates(true);
        }

        public GrazingRates(bool type)
        {
            _GrazingRates(type);
        }

        /// <summary>
        /// Runs after the field initializers, so clearing IsDirty here undoes the true given to
        /// m_isDirty at declaration.
        /// </summary>
        private void _GrazingRates(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }

        public bool UndoVisible { set; get; }
        /// <summary>
        /// Set by each property setter when a value really changes; cleared here at construction
        /// and by Mapper once a row has been loaded, so callers can tell edited objects from
        /// freshly read ones.
        /// </summary>
        public bool IsDirty
        {
            set
            {
                m_isDirty = value;
            }

            get { return m_isDirty; }
        }

        #region Properties
        /// <summary>
        /// Get/Set for ID. This has been declared as the primary key and/or unique identifier.
        /// </summary>
        public Guid ID
        {
            get { return m_ID.Value; }
            set
            {
                // An assignment equal to the current value does nothing, so re-assigning the same
                // ID during mapping or copying neither flags the object dirty nor raises a
                // notification.
                if (value != m_ID.Value)
                {
                    string temp = value.ToString();
            
                    if (UndoVisible && temp != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(temp);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(temp);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                } 
            }
        }

        /// <summary>
        /// Get/Set for parent table ID.
        /// </summary>
        public Guid farmID
        {
            get { return m_farmID.Value; }
            set
            {
                // Same change test as ID; farmID starts at whatever its wrapper was created with
                // and is usually set from the record's farmID column or by CopyTo.
                if (value != m_farmID.Value)
                {
                    string temp = value.ToString();
            
                    if (UndoVisible && temp != Guid.Empty.ToString())
                    {
                        m_farmID.Value = Guid.Parse(temp);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = Guid.Parse(temp);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                } 
            }
        }

        /// <summary>
        /// Get/Set for Name.
        /// </summary>
        public string Name
        {
            get { return m_Name.Value; }
            set 
            { 
                if (value != m_Name.Value)
                {
                    // Null is stored as "", so Name never holds null after an assignment.
                    string temp = value ?? "";
                    if (UndoVisible)
                    {
                        m_Name.Value = temp;
                        IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                    else
                    {
                        m_Name.Value = temp;
                        IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                }
            }
        }
        /// <summary>
        /// Get/Set for UseHerd.
        /// </summary>
        public bool UseHerd
        {
            get { return m_UseHerd.Value; }
            set 
            { 
                if (value != m_UseHerd.Value)
                {
                    if (UndoVisible)
                    {
                        m_UseHerd.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("UseHerd");
                    }
                    else
                    {
                        m_UseHerd.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("UseHerd");
                    }
                }
            }
        }
        /// <summary>
        /// Get/Set for HerdName.
        /// </summary>
        public string HerdName
        {
            get { return m_HerdName.Value; }
            set 
            { 
                if (value != m_HerdName.Value)
                {
                    // As with Name, a null herd name is stored as "".
                    string temp = value ?? "";
                    if (UndoVisible)
                    {
                        m_HerdName.Value = temp;
                        IsDirty = true;
                        OnPropertyChanged("HerdName");
                    }
                    else
                    {
                        m_HerdName.Value = temp;
                        IsDirty = true;
                        OnPropertyChanged("HerdName");
                    }
                }
            }
        }
        /// <summary>
        /// Get/Set for HerdID.
        /// </summary>
        public Guid HerdID
        {
            get { return m_HerdID.Value; }
            set
            {
                // HerdID follows the same change test, so a record with no herd keeps Guid.Empty
                // without raising a notification if it already holds Guid.Empty.
                if (value != m_HerdID.Value)
                {
                    string temp = value.ToString();
            
                    if (UndoVisible && temp != Guid.Empty.ToString())
                    {
                        m_HerdID.Value = Guid.Parse(temp);
                        IsDirty = true;
                        OnPropertyChanged("HerdID");
                    }
                    else
                    {
                        m_HerdID.Value = Guid.Parse(temp);
                        IsDirty = true;
                        OnPropertyChanged("HerdID");
                    }
                } 
            }
        }
        /// <summary>
        /// Get/Set for CropYear.
        /// </summary>
        public int CropYear
        {
            get { return m_CropYear.Value; }
            set 
            { 
                if (value != m_CropYear.Value)
                {
                    if (UndoVisible)
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                    else
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                }
            }
        }
        /// <summary>
        /// Get/Set for TotalLbsPerDay.
        /// </summary>
        public double TotalLbsPerDay
        {
            get { return m_TotalLbsPerDay.Value; }
            set 
            { 
                // Doubles are compared exactly, so even a tiny rounding difference such as 10.0
                // against 10.000000001 counts as a change and marks the object dirty.
                if (value != m_TotalLbsPerDay.Value)
                {
                    if (UndoVisible)
                    {
                        m_TotalLbsPerDay.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("TotalLbsPerDay");
                    }
                    else
                    {
                        m_TotalLbsPerDay.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("TotalLbsPerDay");
                    }
                }
            }
        }
        /// <summary>
        /// Get/Set for PastureSize.
        /// </summary>
        public double PastureSize
        {
            get { return m_PastureSize.Value; }
            set 
            { 
                if (value != m_PastureSize.Value)
                {
                    if (UndoVisible)
                    {
                        m_PastureSize.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PastureSize");
                    }
                    else
                    {
                        m_PastureSize.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PastureSize");
                    }
                }
            }
        }
        /// <summary>
        /// Get/Set for GrazingDays.
        /// </summary>
        public int GrazingDays
        {
            get { return m_GrazingDays.Value; }
            set 
            { 
                if (value != m_GrazingDays.Value)
                {
                    if (UndoVisible)
                    {
                        m_GrazingDays.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("GrazingDays");
                    }
                    else
                    {
                        m_GrazingDays.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("GrazingDays");
                    }
                }
            }
        }
        /// <summary>
        /// Get/Set for PercentTimeGrazed.
        /// </summary>
        public int PercentTimeGrazed
        {
            get { return m_PercentTimeGrazed.Value; }
            set 
            { 
                // No range is enforced here; any int, including values over 100 or below 0, is
                // stored as given.
                if (value != m_PercentTimeGrazed.Value)
                {
                    if (UndoVisible)
                    {
                        m_PercentTimeGrazed.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PercentTimeGrazed");
                    }
                    else
                    {
                        m_PercentTimeGrazed.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PercentTimeGrazed");
                    }
                }
            }
        }
        /// <summary>
        /// Get/Set for ApplicationRate.
        /// </summary>
        public double ApplicationRate
        {
            get { return m_ApplicationRate.Value; }
            set 
            { 
                if (value != m_ApplicationRate.Value)
                {
                    if (UndoVisible)
                    {
                        m_ApplicationRate.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ApplicationRate");
                    }
                    else
                    {
                        m_ApplicationRate.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ApplicationRate");
                    }
                }
            }
        }

        #endregion // Properties

        /// <summary>
        /// Guarantees both string properties are non-null before the object is used further,
        /// replacing a null with "" through the setters.
        /// </summary>
        public void Validate()
        {
            if (Name == null) Name = "";
            if (HerdName == null) HerdName = "";
        }

        #region Other Methods

        #region DerbyDejaVu Data Access

        /// <summary>
        /// Turns one data row into a GrazingRates, reading each column by name and converting it
        /// through its string form, with a fallback value for each column that cannot be read.
        /// </summary>
        class Mapper : MapperBase<GrazingRates>
        {
            protected override GrazingRates Map(IDataRecord record)
            {
                try
                {
                    GrazingRates o = new GrazingRates();

                    string temp = null;
                    Guid result;

                    // A missing ID column falls back to a new random Guid, while a DBNull ID gives
                    // "" and is turned into Guid.Empty on the next line, so the two cases produce
                    // different IDs.
                    try { temp = record["ID"].ToString(); }
                    catch { temp = Guid.NewGuid().ToString(); }
                    // Any text shorter than the 36 characters of a hyphenated Guid, including ""
                    // from DBNull, becomes Guid.Empty; for example "abc" gives
                    // 00000000-0000-0000-0000-000000000000 rather than a parse failure.
                    if (temp.Length < 36) temp = Guid.Empty.ToString();
                    // TryParse leaves ID unchanged on text of 36 or more characters that is not a
                    // valid Guid, so the object keeps the Guid it was constructed with.
                    if (Guid.TryParse(temp, out result)) o.ID = result;
                    try { temp = record["farmID"].ToString(); }
                    catch { temp = Guid.Empty.ToString(); }
                    if (temp.Length < 36) temp = Guid.Empty.ToString();
                    if (Guid.TryParse(temp, out result)) o.farmID = result;
                    try { temp = record["Name"].ToString(); }
                    catch { temp = ""; }
                    o.Name = temp;
                    try { temp = record["UseHerd"].ToString(); }
                    catch { temp = false.ToString(); }
                    // Convert.ToBoolean accepts only text such as "True" or "False"; any other
                    // text makes it throw, and the exception leaves Map.
                    o.UseHerd = Convert.ToBoolean(temp);
                    try { temp = record["HerdName"].ToString(); }
                    catch { temp = ""; }
                    o.HerdName = temp;
                    try { temp = record["HerdID"].ToString(); }
                    catch { temp = Guid.Empty.ToString(); }
                    if (temp.Length < 36) temp = Guid.Empty.ToString();
                    if (Guid.TryParse(temp, out result)) o.HerdID = result;
                    try { temp = record["CropYear"].ToString(); }
                    catch { temp = "0"; }
                    // A DBNull value in CropYear, GrazingDays or PercentTimeGrazed gives an empty
                    // string, so it is mapped to "0" before the conversion.
                    if (temp == "") temp = "0";
                    // Convert.ToInt32 throws on text that is not a whole number, for example
                    // "2.5", and the exception propagates out of Map and MapAll.
                    o.CropYear = Convert.ToInt32(temp);
                    try { temp = record["TotalLbsPerDay"].ToString(); }
                    catch { temp = 0.0.ToString(); }
                    if (temp == "") temp = "0";
                    o.TotalLbsPerDay = Convert.ToDouble(temp);
                    try { temp = record["PastureSize"].ToString(); }
                    catch { temp = 0.0.ToString(); }
                    if (temp == "") temp = "0";
                    o.PastureSize = Convert.ToDouble(temp);
                    try { temp = record["GrazingDays"].ToString(); }
                    catch { temp = 0.ToString(); }
                    if (temp == "") temp = "0";
                    o.GrazingDays = Convert.ToInt32(temp);
                    try { temp = record["PercentTimeGrazed"].ToString(); }
                    catch { temp = 0.ToString(); }
                    if (temp == "") temp = "0";
                    o.PercentTimeGrazed = Convert.ToInt32(temp);
                    try { temp = record["ApplicationRate"].ToString(); }
                    catch { temp = 0.0.ToString(); }
                    if (temp == "") temp = "0";
                    o.ApplicationRate = Convert.ToDouble(temp);

                    // The setters above marked the object dirty while loading, so the flag is
                    // cleared to show it matches the stored row.
                    o.IsDirty = false;

                    return o;
                }
                catch
                {
                    // Any conversion failure is passed to the caller unchanged; no partly filled
                    // object is returned.
                    throw;
                }
            }

            /// <summary>
            /// Reads rows until the reader is exhausted and adds one mapped object per row; an
            /// empty result gives an empty list, and an exception on any row stops the loop, so no
            /// list is returned at all.
            /// </summary>
            public UndoRedoList<GrazingRates> MapAll(IDataReader reader)
            {
                UndoRedoList<GrazingRates> list = new UndoRedoList<GrazingRates>();

                while (reader.Read())
                {
                    try { list.Add(Map(reader)); }
                    catch { throw; }
                }

                return list;
            }
        }

        /// <summary>
        /// Supplies the mapper for this type to SnapPlusReaderBase, which does the querying; the
        /// string overload only stores the connection string on the base.
        /// </summary>
        public class Reader : SnapPlusReaderBase<GrazingRates>
        {
            public Reader()
            {
            }

            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }

            /// <summary>
            /// A new Mapper is created on each call, so the mapper keeps no state between reads.
            /// </summary>
            protected override MapperBase<GrazingRates> GetMapper()
            {
                return new Mapper();
            }
        }
        #endregion

        /// <summary>
        /// Merges obj into the shared GrazingRatesList by ID and returns true only when obj was
        /// added as a new entry.
        /// </summary>
        public bool AddToList(GrazingRates obj, bool save)
        {
            // All entries with the same ID are collected, so duplicates already in the list can be
            // found and removed below.
            List<GrazingRates> oList = SnapPlus.DataAccess.Data.GrazingRatesList.FindAll(f => f.ID.Equals(obj.ID));
            int c = oList.Count;
            if (c == 0)
            {
                // No match, so obj itself is added; later changes to obj are seen through the
                // list.
                SnapPlus.DataAccess.Data.GrazingRatesList.Add(obj);
            }
            else
            {
                GrazingRates oo = oList[0];
                // The first match is updated in place with obj's values and keeps its own ID, so
                // obj itself is not put in the list.
                oo = obj.CopyTo(oo.ID, oo);
            }

            if (c > 0)
            {
                // Starting at index 1 keeps the first match and deletes every other one; for
                // example, with three matches the first is updated, two are deleted and the result
                // is false.
                for (int i = 1; i < c; i++)
                {
                    SnapPlus.DataAccess.Data.Delete(oList[i]);
                }
                // Saving happens here whenever a match was found, whatever the save argument says.
                SnapPlus.DataAccess.Data.Save(typeof(GrazingRates), false);
            }
            // When save is true and a match was found, this is a second save after the one above.
            if (save) SnapPlus.DataAccess.Data.Save(typeof(GrazingRates), false);

            // A count of 0 means obj was newly added; any match gives false.
            return (c == 0);
        }

        /// <summary>
        /// Copies every field of this object onto obj, creating a new object when obj is null, and
        /// returns it.
        /// </summary>
        public GrazingRates CopyTo(Guid objID, GrazingRates obj)
        {
            if (obj == null) obj = new GrazingRates();
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            // Assignments go through the setters, so the target is marked dirty and raises
            // notifications only for fields whose values differ.
            obj.Name = this.Name;
            obj.UseHerd = this.UseHerd;
            obj.HerdName = this.HerdName;
            obj.HerdID = this.HerdID;
            obj.CropYear = this.CropYear;
            obj.TotalLbsPerDay = this.TotalLbsPerDay;
            obj.PastureSize = this.PastureSize;
            obj.GrazingDays = this.GrazingDays;
            obj.PercentTimeGrazed = this.PercentTimeGrazed;
            obj.ApplicationRate = this.ApplicationRate;
            // A non-empty objID replaces the ID copied above; passing Guid.Empty keeps this
            // object's ID on the copy.
            if (!objID.Equals(Guid.Empty)) obj.ID = objID;

            return obj;
        }

        /// <summary>
        /// Two objects are equal only when they have the same run-time type and all twelve fields
        /// match.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null || GetType() != obj.GetType())
                return false;

            // Strings use ordinal value equality and doubles exact equality, so 0.1 + 0.2 and 0.3
            // would not compare equal.
            return (this.ID == ((GrazingRates)obj).ID) &&
                (this.farmID == ((GrazingRates)obj).farmID) &&
                (this.Name == ((GrazingRates)obj).Name) &&
                (this.UseHerd == ((GrazingRates)obj).UseHerd) &&
                (this.HerdName == ((GrazingRates)obj).HerdName) &&
                (this.HerdID == ((GrazingRates)obj).HerdID) &&
                (this.CropYear == ((GrazingRates)obj).CropYear) &&
                (this.TotalLbsPerDay == ((GrazingRates)obj).TotalLbsPerDay) &&
                (this.PastureSize == ((GrazingRates)obj).PastureSize) &&
                (this.GrazingDays == ((GrazingRates)obj).GrazingDays) &&
                (this.PercentTimeGrazed == ((GrazingRates)obj).PercentTimeGrazed) &&
                (this.ApplicationRate == ((GrazingRates)obj).ApplicationRate);
        }

        /// <summary>
        /// Hashing on ID alone stays consistent with Equals, since objects that compare equal
        /// always share an ID; objects with the same ID but other differing fields just share a
        /// hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion // Other Methods

    }
}
