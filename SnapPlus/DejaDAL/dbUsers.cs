/*
 * Holds one record of thirteen fields as a change-tracked object, and turns database rows into
 * such objects. Each field sits in an UndoRedo wrapper. A setter ignores a write equal to the
 * current value; any other write stores it, sets IsDirty and raises OnPropertyChanged. The nested
 * Reader hands the private Mapper to its base class, and Mapper builds each object through those
 * same setters, falling back to defaults for absent columns, then clears IsDirty. AddToList merges
 * an instance into DataAccess.Data.dbUsersList by ID, CopyTo moves every field between instances,
 * and Validate fills null or empty text fields with defaults.
 */
using System;
using System.Data;
using DejaVu;
using System.Collections.Generic;
using DejaDAL.Abstract;
using DejaVu.Collections.Generic;


namespace SnapPlus.DejaDAL {
        /// <summary>
        /// dbUsers is auto generated class
        /// </summary>
        public class dbUsers :  SnapPlusBase<dbUsers>
        {
        	/// <summary>
        	/// Starts true, but every constructor path runs _dbUsers, which clears it, so a freshly
        	/// built object reports clean until a setter changes a value.
        	/// </summary>
        	private bool m_isDirty = true;  
            /// <summary>
            /// Each wrapper is created with the column name and the value a new instance starts
            /// with; ID starts as a freshly generated Guid, so new objects get distinct IDs unless
            /// one is assigned. These defaults match the ones in Validate and in Mapper's catch
            /// blocks, so changing one means changing all three places.
            /// </summary>
            private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
            private UndoRedo<string> m_OperatingSystem = new UndoRedo<string>("OperatingSystem", @"");
            private UndoRedo<string> m_Name = new UndoRedo<string>("Name", @"missing");
            private UndoRedo<string> m_FilePath = new UndoRedo<string>("FilePath", @"");
            private UndoRedo<bool> m_ClosedProperly = new UndoRedo<bool>("ClosedProperly", false);
            private UndoRedo<string> m_InDateTime = new UndoRedo<string>("InDateTime", @"");
            private UndoRedo<string> m_OutDateTime = new UndoRedo<string>("OutDateTime", @"");
            private UndoRedo<double> m_ElapsedHours = new UndoRedo<double>("ElapsedHours", 0.0);
            private UndoRedo<int> m_Major = new UndoRedo<int>("Major", 0);
            private UndoRedo<int> m_Minor = new UndoRedo<int>("Minor", 0);
            private UndoRedo<int> m_Build = new UndoRedo<int>("Build", 0);
            private UndoRedo<int> m_ReleaseNumber = new UndoRedo<int>("ReleaseNumber", 0);
            private UndoRedo<int> m_RepairVersionMask = new UndoRedo<int>("RepairVersionMask", 0);
            /// <summary>
            /// Initializes a new instance of the <see cref="dbUsers" /> class.
            /// </summary>
            public dbUsers()
            {
                // The parameterless constructor leaves UndoVisible on; Mapper and CopyTo create
                // their instances this way.
                _dbUsers(true);
            }
            /// <summary>
            /// Lets the caller choose the initial UndoVisible value.
            /// </summary>
            public dbUsers(bool type)
            {
                _dbUsers(type);
            }
            /// <summary>
            /// Shared constructor body: clears the dirty flag that the field initializer set to
            /// true, and stores the UndoVisible choice.
            /// </summary>
            private void _dbUsers(bool type)
            {
                IsDirty = false;
                
                UndoVisible = type;
            }

            /// <summary>
            /// Gets or sets the Undo visible flag.
            /// </summary>
            public bool UndoVisible { get; set; }

            /// <summary>
            /// Set to true by every setter that changes a value, and back to false by the
            /// constructors and by Mapper once a row has been applied.
            /// </summary>
            public bool IsDirty
            {
                get { return m_isDirty; }
                set { m_isDirty = value; }
                
            }
            /// <summary>
            /// object's Guid (ID). 
            /// </summary>
            public Guid ID
            {
                get {return m_ID.Value;}
                // A write equal to the current ID is ignored. Otherwise the Guid goes to text and
                // back through Guid.Parse, which always accepts Guid.ToString output, so the
                // stored value equals the one given. Guid.Empty is accepted too; when UndoVisible
                // is on it simply takes the second branch, which does the same three steps.
                set
                {
                    if (value != m_ID.Value)
                    {
                        string newVal = value.ToString();
                        if (UndoVisible && newVal != Guid.Empty.ToString())
                        {
                            m_ID.Value = Guid.Parse(newVal);
                            IsDirty = true;
                            OnPropertyChanged("ID");
                        }
                        else
                        {
                        	m_ID.Value = Guid.Parse(newVal);
                            IsDirty = true;
                            OnPropertyChanged("ID");
                        }
                    }
                }
            }
            /// <summary>
            /// object's OperatingSystem property.
            /// </summary>
            public string OperatingSystem
            {
                get {return m_OperatingSystem.Value;}
                // Null is turned into the empty string before storing, so null is never stored.
                // Whichever UndoVisible is, the value is stored, IsDirty is set and
                // OnPropertyChanged is raised with the property name. Because the equality test
                // runs before the null step, assigning null to an already empty field still marks
                // the object dirty and raises the event. The other text setters in this class work
                // the same way.
                set
                {
                    if (value != m_OperatingSystem.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_OperatingSystem.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("OperatingSystem");
                        }
                        else
                        {
                        	m_OperatingSystem.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("OperatingSystem");
                        }
                    }
                }
            }
            /// <summary>
            /// object's Name property.
            /// </summary>
            public string Name
            {
                get {return m_Name.Value;}
                // Null or empty input stores the empty string, not the "missing" default; only
                // Validate puts that default back.
                set
                {
                    if (value != m_Name.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_Name.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("Name");
                        }
                        else
                        {
                        	m_Name.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("Name");
                        }
                    }
                }
            }
            /// <summary>
            /// object's FilePath property.
            /// </summary>
            public string FilePath
            {
                get {return m_FilePath.Value;}
                set
                {
                    if (value != m_FilePath.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_FilePath.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("FilePath");
                        }
                        else
                        {
                        	m_FilePath.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("FilePath");
                        }
                    }
                }
            }
            /// <summary>
            /// object's ClosedProperly property.
            /// </summary>
            public bool ClosedProperly
            {
                get {return m_ClosedProperly.Value;}
                // Value-type setters skip the null step: an exact inequality test, then store,
                // mark dirty and notify.
                set
                {
                    if (value != m_ClosedProperly.Value)
                    {
                        if (UndoVisible)
                        {
                            m_ClosedProperly.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("ClosedProperly");
                        }
                        else
                        {
                        	m_ClosedProperly.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("ClosedProperly");
                        }
                    }
                }
            }
            /// <summary>
            /// object's InDateTime property.
            /// </summary>
            public string InDateTime
            {
                get {return m_InDateTime.Value;}
                // Kept as free text; nothing here parses or checks it as a date.
                set
                {
                    if (value != m_InDateTime.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_InDateTime.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("InDateTime");
                        }
                        else
                        {
                        	m_InDateTime.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("InDateTime");
                        }
                    }
                }
            }
            /// <summary>
            /// object's OutDateTime property.
            /// </summary>
            public string OutDateTime
            {
                get {return m_OutDateTime.Value;}
                set
                {
                    if (value != m_OutDateTime.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_OutDateTime.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("OutDateTime");
                        }
                        else
                        {
                        	m_OutDateTime.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("OutDateTime");
                        }
                    }
                }
            }
            /// <summary>
            /// object's ElapsedHours property.
            /// </summary>
            public double ElapsedHours
            {
                get {return m_ElapsedHours.Value;}
                // Compared with the double != operator, so any different value counts as a change,
                // however small the difference.
                set
                {
                    if (value != m_ElapsedHours.Value)
                    {
                        if (UndoVisible)
                        {
                            m_ElapsedHours.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("ElapsedHours");
                        }
                        else
                        {
                        	m_ElapsedHours.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("ElapsedHours");
                        }
                    }
                }
            }
            /// <summary>
            /// object's Major property.
            /// </summary>
            public int Major
            {
                get {return m_Major.Value;}
                // Major, Minor, Build, ReleaseNumber and RepairVersionMask all follow the same
                // integer pattern: exact comparison, then store, mark dirty and notify.
                set
                {
                    if (value != m_Major.Value)
                    {
                        if (UndoVisible)
                        {
                            m_Major.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("Major");
                        }
                        else
                        {
                        	m_Major.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("Major");
                        }
                    }
                }
            }
            /// <summary>
            /// object's Minor property.
            /// </summary>
            public int Minor
            {
                get {return m_Minor.Value;}
                set
                {
                    if (value != m_Minor.Value)
                    {
                        if (UndoVisible)
                        {
                            m_Minor.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("Minor");
                        }
                        else
                        {
                        	m_Minor.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("Minor");
                        }
                    }
                }
            }
            /// <summary>
            /// object's Build property.
            /// </summary>
            public int Build
            {
                get {return m_Build.Value;}
                set
                {
                    if (value != m_Build.Value)
                    {
                        if (UndoVisible)
                        {
                            m_Build.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("Build");
                        }
                        else
                        {
                        	m_Build.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("Build");
                        }
                    }
                }
            }
            /// <summary>
            /// object's ReleaseNumber property.
            /// </summary>
            public int ReleaseNumber
            {
                get {return m_ReleaseNumber.Value;}
                set
                {
                    if (value != m_ReleaseNumber.Value)
                    {
                        if (UndoVisible)
                        {
                            m_ReleaseNumber.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("ReleaseNumber");
                        }
                        else
                        {
                        	m_ReleaseNumber.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("ReleaseNumber");
                        }
                    }
                }
            }
            /// <summary>
            /// object's RepairVersionMask property.
            /// </summary>
            public int RepairVersionMask
            {
                get {return m_RepairVersionMask.Value;}
                // Stored as a plain int; nothing in this class reads its individual bits.
                set
                {
                    if (value != m_RepairVersionMask.Value)
                    {
                        if (UndoVisible)
                        {
                            m_RepairVersionMask.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("RepairVersionMask");
                        }
                        else
                        {
                        	m_RepairVersionMask.Value = value;
                            IsDirty = true;
                            OnPropertyChanged("RepairVersionMask");
                        }
                    }
                }
            }

        /// <summary>
        /// Each null test runs before the Length test on the same field, so Length is never read on
        /// null. Only Name gets a non-empty replacement ("missing"). The other text fields fall
        /// back to the empty string, and FilePath is tested for null only. The assignments go
        /// through the setters, so a field that really changes, such as Name going from empty to
        /// "missing", marks the object dirty and raises OnPropertyChanged, while assigning a value
        /// equal to the current one does nothing.
        /// </summary>
        public void Validate()
        {
        	if (OperatingSystem == null) {OperatingSystem = @"";} ;
        	if (OperatingSystem.Length == 0) {OperatingSystem = @"";} ;
        	if (Name == null) {Name = @"missing";} ;
        	if (Name.Length == 0) {Name = @"missing";} ;
        	if (FilePath == null) {FilePath = @"";} ;
        	if (InDateTime == null) {InDateTime = @"";} ;
        	if (InDateTime.Length == 0) {InDateTime = @"";} ;
        	if (OutDateTime == null) {OutDateTime = @"";} ;
        	if (OutDateTime.Length == 0) {OutDateTime = @"";} ;
        }

        /// <summary>
        /// Adds the specified instance to the list of dbUsers being tracked by the data manager.
        /// </summary>
        /// <param name="obj">The instance to add.</param>
        /// <param name="save">if set to <c>true</c> the data manager will save the list of dbUsers.</param>
        /// <returns>
        /// <c>true</c> if the object was added to the list; otherwise, <c>false</c>.
        /// </returns>
        public bool AddToList(dbUsers obj, bool save)
        {
        // Collects every tracked entry whose ID equals obj's ID. The result depends only on obj
        // and the shared list, not on the instance this method is called on.
        var conds = DataAccess.Data.dbUsersList.FindAll(f => (f.ID.Equals(obj.ID)));
        var count = conds.Count;

        // No match: obj itself joins the list, and the method will return true.
        if(count == 0)
        {
            DataAccess.Data.dbUsersList.Add(obj);
        }
        else
        {
            // At least one match: obj's fields are copied into the first match, which stays in the
            // list, and obj itself is not added. Passing tmp.ID keeps that entry's ID, which here
            // already equals obj.ID; CopyTo returns the same object, so tmp still refers to the
            // listed entry.
            var tmp = conds[0];
            tmp = obj.CopyTo(tmp.ID, tmp);
            }

        // Every match after the first is removed through DataAccess.Data.Delete, and the dbUsers
        // list is then saved. For example, if three entries share obj's ID, count is 3: entry 0
        // receives obj's data, entries 1 and 2 are deleted, and the method returns false.
        if(count > 0)
        {
            for(int i = 1; i < count; i++)
            {
                DataAccess.Data.Delete(conds[i]);
            }

            DataAccess.Data.Save(typeof(dbUsers), false);
        }

        // With save set, Save runs here as well, so after a merge it runs a second time.
        if(save)
        {
            DataAccess.Data.Save(typeof(dbUsers), false);
        }

        // True only when obj was newly added; false means an existing entry was updated instead.
        return (count == 0);
        }

        /// <summary>
        /// Copies the current instance to the specified object.
        /// </summary>
        /// <param name="objID">The object's ID.</param>
        /// <param name="obj">The specified object.</param>
        /// <returns>
        /// If 'obj' is null, the method will return a new instnace of dbUsers with the data from the current instance.
        /// If 'obj' is no null, the method will return the obj with its data 
        /// replinished with the data from the current instance.
        /// </returns>
        public dbUsers CopyTo(Guid objID, dbUsers obj)
        {
        // A null target gets a fresh instance, so the result is never null. Each field goes
        // through the target's setters, so the target turns dirty and raises OnPropertyChanged
        // only for fields whose values differ.
        if(obj == null)
        {
            obj = new dbUsers();
        }
            
        // ID is copied first, then replaced by objID whenever objID is not Guid.Empty. Passing
        // Guid.Empty therefore gives the target this instance's ID, while passing the target's own
        // ID keeps its identity.
        obj.ID = ID;
            
        obj.OperatingSystem = OperatingSystem;
            
        obj.Name = Name;
            
        obj.FilePath = FilePath;
            
        obj.ClosedProperly = ClosedProperly;
            
        obj.InDateTime = InDateTime;
            
        obj.OutDateTime = OutDateTime;
            
        obj.ElapsedHours = ElapsedHours;
            
        obj.Major = Major;
            
        obj.Minor = Minor;
            
        obj.Build = Build;
            
        obj.ReleaseNumber = ReleaseNumber;
            
        obj.RepairVersionMask = RepairVersionMask;
        if(!objID.Equals(Guid.Empty))
        {
            obj.ID = objID;
        }

        return obj;
        }

        /// <summary>
        /// Requires the exact same runtime type, not just dbUsers or a subclass. It then compares
        /// all thirteen properties: Guids and numbers by value, and strings with ==, which is
        /// ordinal and case-sensitive. IsDirty and UndoVisible play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
        if (obj == null || GetType() != obj.GetType()) {
            return false;
        }
            
        return ((ID == ((dbUsers)obj).ID))
         && ((OperatingSystem == ((dbUsers)obj).OperatingSystem))
         && ((Name == ((dbUsers)obj).Name))
         && ((FilePath == ((dbUsers)obj).FilePath))
         && ((ClosedProperly == ((dbUsers)obj).ClosedProperly))
         && ((InDateTime == ((dbUsers)obj).InDateTime))
         && ((OutDateTime == ((dbUsers)obj).OutDateTime))
         && ((ElapsedHours == ((dbUsers)obj).ElapsedHours))
         && ((Major == ((dbUsers)obj).Major))
         && ((Minor == ((dbUsers)obj).Minor))
         && ((Build == ((dbUsers)obj).Build))
         && ((ReleaseNumber == ((dbUsers)obj).ReleaseNumber))
         && ((RepairVersionMask == ((dbUsers)obj).RepairVersionMask))
        ;
        }

        /// <summary>
        /// Uses only ID, so objects Equals treats as equal, which must share an ID, also share a
        /// hash code; the hash follows whatever ID currently holds.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode() ;
        }

            /// <summary>
            /// Turns database rows into dbUsers objects. Each column is read by name inside its own
            /// try, so a column the record lacks makes the indexer throw and the value falls back
            /// to the field's default. A present value is taken through ToString, so a NULL, which
            /// reads as DBNull, becomes the empty string.
            /// </summary>
            private class Mapper : MapperBase<dbUsers>
            {
                protected override dbUsers Map(IDataRecord record)
                {
                    try
                    {
                        // Built with the parameterless constructor, so every setter call below
                        // marks it dirty; the flag is cleared after the last column.
                        var result = new dbUsers();
                        string valStr = null;
                        Guid tmpGuid;

                        try
                        {
                            valStr = record["ID"].ToString();
                        }
                        catch
                        {
                        	// An absent ID column yields a newly generated ID.
                        	valStr = Guid.NewGuid().ToString();
                        }
                        // Text shorter than a hyphenated Guid (36 characters) is replaced by
                        // default(Guid)'s text. For example, a NULL ID reads as the empty string,
                        // and a 32-digit Guid without hyphens is also too short, so both end up as
                        // default(Guid). A braced 38-character form passes this test and TryParse
                        // accepts it.
                        if (valStr.Length < 36)
                        {
                        	valStr = default(Guid).ToString();
                        }
                        // If the text still fails to parse, result keeps the random ID from its
                        // constructor instead of a value from the row.
                        if (Guid.TryParse(valStr, out tmpGuid))
                        {
                            result.ID = tmpGuid;
                        }

                        try
                        {
                            valStr = record["OperatingSystem"].ToString();
                        }
                        catch
                        {
                        	valStr = @"";
                        }
                        result.OperatingSystem = valStr;

                        try
                        {
                            valStr = record["Name"].ToString();
                        }
                        catch
                        {
                        	valStr = @"missing";
                        }
                        // Name's "missing" default applies only when the column is absent; a NULL
                        // or empty Name is stored as the empty string.
                        result.Name = valStr;

                        try
                        {
                            valStr = record["FilePath"].ToString();
                        }
                        catch
                        {
                        	valStr = @"";
                        }
                        result.FilePath = valStr;

                        try
                        {
                            valStr = record["ClosedProperly"].ToString();
                        }
                        catch
                        {
                        	valStr = "false";
                        }
                        // A NULL column reads as empty and is taken as false. Convert.ToBoolean
                        // accepts only True or False in any letter case, so other text such as 1
                        // throws FormatException, which the outer catch rethrows, and the row
                        // fails.
                        if (valStr == "") {valStr = "false";}
                        result.ClosedProperly = Convert.ToBoolean(valStr);

                        try
                        {
                            valStr = record["InDateTime"].ToString();
                        }
                        catch
                        {
                        	valStr = @"";
                        }
                        result.InDateTime = valStr;

                        try
                        {
                            valStr = record["OutDateTime"].ToString();
                        }
                        catch
                        {
                        	valStr = @"";
                        }
                        result.OutDateTime = valStr;

                        try
                        {
                            valStr = record["ElapsedHours"].ToString();
                        }
                        catch
                        {
                        	valStr = 0.0.ToString();
                        }
                        if (valStr == "") {valStr = "0";}
                        result.ElapsedHours = Convert.ToDouble(valStr);

                        try
                        {
                            valStr = record["Major"].ToString();
                        }
                        catch
                        {
                        	valStr = "0";
                        }
                        // As with ElapsedHours, an empty string from a NULL in any of the integer
                        // columns is read as 0.
                        if (valStr == "") {valStr = "0";}
                        // Convert.ToInt32 throws on text such as 1.5 or on values outside the int
                        // range, which fails the whole row.
                        result.Major = Convert.ToInt32(valStr);

                        try
                        {
                            valStr = record["Minor"].ToString();
                        }
                        catch
                        {
                        	valStr = "0";
                        }
                        if (valStr == "") {valStr = "0";}
                        result.Minor = Convert.ToInt32(valStr);

                        try
                        {
                            valStr = record["Build"].ToString();
                        }
                        catch
                        {
                        	valStr = "0";
                        }
                        if (valStr == "") {valStr = "0";}
                        result.Build = Convert.ToInt32(valStr);

                        try
                        {
                            valStr = record["ReleaseNumber"].ToString();
                        }
                        catch
                        {
                        	valStr = "0";
                        }
                        if (valStr == "") {valStr = "0";}
                        result.ReleaseNumber = Convert.ToInt32(valStr);

                        try
                        {
                            valStr = record["RepairVersionMask"].ToString();
                        }
                        catch
                        {
                        	valStr = "0";
                        }
                        if (valStr == "") {valStr = "0";}
                        result.RepairVersionMask = Convert.ToInt32(valStr);

			            // Every setter call above set IsDirty, so it is cleared last to present a
			            // freshly loaded row as unchanged.
			            result.IsDirty = false;
                        return result;
                    }
                    catch
                    {
                        // Rethrows the exception unchanged, so a conversion failure reaches
                        // whoever called Map.
                        throw;
                    }
                }

                /// <summary>
                /// Reads rows until the reader is exhausted, mapping each through Map. The first
                /// row that throws ends the loop and the exception propagates, so no partial list
                /// is returned. An empty list means the reader had no rows.
                /// </summary>
                public UndoRedoList<dbUsers> MapAll(IDataReader reader)
                {
                    var result = new UndoRedoList<dbUsers>();

                    while (reader.Read())
                    {
                        try
                        {
                            result.Add(Map(reader));
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    return result;
                }
            }

            /// <summary>
            /// Public entry point for reading: supplies the private Mapper through GetMapper, the
            /// only way code outside this class reaches it.
            /// </summary>
            public class Reader : SnapPlusReaderBase<dbUsers> {
                protected override MapperBase<dbUsers> GetMapper()
                {
                    return new Mapper();
                }
                public Reader() { }
                public Reader(string connectionString)
                {
                    // Sets the base reader's ConnectionString; the parameterless constructor
                    // leaves it unset.
                    ConnectionString = connectionString;
                }
            }
        }
}
