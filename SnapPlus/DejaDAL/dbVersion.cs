/*
 * Holds one record of eleven fields, ten of them text (Build included), as a change-tracked
 * object, and turns database rows into such objects. A setter ignores a write equal to the current
 * value; any other write stores it, with null text stored as empty, sets IsDirty and raises
 * OnPropertyChanged. The nested Reader hands the private Mapper to its base class, and Mapper
 * applies each column through the setters before clearing IsDirty. AddToList merges an instance
 * into DataAccess.Data.dbVersionList by ID, CopyTo moves all fields between instances, and
 * Validate replaces null or empty text with defaults.
 */
using System;
using System.Data;
using DejaVu;
using System.Collections.Generic;
using DejaDAL.Abstract;
using DejaVu.Collections.Generic;


namespace SnapPlus.DejaDAL {
        /// <summary>
        /// dbVersion is auto generated class
        /// </summary>
        public class dbVersion :  SnapPlusBase<dbVersion>
        {
        	/// <summary>
        	/// Starts true, but every constructor path clears it through _dbVersion, so a new
        	/// object reports clean until a setter changes a value.
        	/// </summary>
        	private bool m_isDirty = true;  
            /// <summary>
            /// ID starts as a freshly generated Guid, so new objects get distinct IDs unless one is
            /// assigned.
            /// </summary>
            private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
            private UndoRedo<string> m_Filename = new UndoRedo<string>("Filename", @"missing");
            private UndoRedo<string> m_FilePath = new UndoRedo<string>("FilePath", @"missing");
            /// <summary>
            /// Several text fields start with non-empty defaults. The same literals reappear in
            /// Validate and in Mapper's catch blocks, so changing a default means changing all
            /// three places.
            /// </summary>
            private UndoRedo<string> m_R2MosesVersionDate = new UndoRedo<string>("R2MosesVersionDate", @"2.4.1.0");
            private UndoRedo<string> m_A2809VersionDate = new UndoRedo<string>("A2809VersionDate", @"2012-11-15");
            private UndoRedo<string> m_Version = new UndoRedo<string>("Version", @"1.132.6");
            /// <summary>
            /// Build is text in this class, so it is compared and stored as a string and never
            /// parsed as a number.
            /// </summary>
            private UndoRedo<string> m_Build = new UndoRedo<string>("Build", @"0");
            private UndoRedo<string> m_UpdateDate = new UndoRedo<string>("UpdateDate", @"1980-01-01");
            private UndoRedo<string> m_UpdateBy = new UndoRedo<string>("UpdateBy", @"missing");
            private UndoRedo<string> m_SnapPlusVersion = new UndoRedo<string>("SnapPlusVersion", @"1980-01-01");
            private UndoRedo<string> m_ReportTreeViewState = new UndoRedo<string>("ReportTreeViewState", @"");
            /// <summary>
            /// Initializes a new instance of the <see cref="dbVersion" /> class.
            /// </summary>
            public dbVersion()
            {
                // Leaves UndoVisible on; Mapper and CopyTo create instances this way.
                _dbVersion(true);
            }
            /// <summary>
            /// Lets the caller choose the initial UndoVisible value.
            /// </summary>
            public dbVersion(bool type)
            {
                _dbVersion(type);
            }
            /// <summary>
            /// Shared constructor body: clears the dirty flag that the field initializer set, and
            /// stores the UndoVisible choice.
            /// </summary>
            private void _dbVersion(bool type)
            {
                IsDirty = false;
                
                UndoVisible = type;
            }

            /// <summary>
            /// Gets or sets the Undo visible flag.
            /// </summary>
            public bool UndoVisible { get; set; }

            /// <summary>
            /// Set to true by every setter that changes a value; cleared by the constructors and by
            /// Mapper after a row is applied.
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
                // back through Guid.Parse, which always accepts Guid.ToString output. Guid.Empty
                // is accepted as well, and both branches store the value, mark the object dirty
                // and notify.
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
            /// object's Filename property.
            /// </summary>
            public string Filename
            {
                get {return m_Filename.Value;}
                // Null becomes the empty string before storing. Because the equality test comes
                // first, assigning null to an empty field still marks the object dirty. Null or
                // empty input stores the empty string, not the "missing" default, which only
                // Validate restores. Every text setter below follows this pattern.
                set
                {
                    if (value != m_Filename.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_Filename.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("Filename");
                        }
                        else
                        {
                        	m_Filename.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("Filename");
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
            /// object's R2MosesVersionDate property.
            /// </summary>
            public string R2MosesVersionDate
            {
                get {return m_R2MosesVersionDate.Value;}
                // Stored as given; nothing here checks its format against the default.
                set
                {
                    if (value != m_R2MosesVersionDate.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_R2MosesVersionDate.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("R2MosesVersionDate");
                        }
                        else
                        {
                        	m_R2MosesVersionDate.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("R2MosesVersionDate");
                        }
                    }
                }
            }
            /// <summary>
            /// object's A2809VersionDate property.
            /// </summary>
            public string A2809VersionDate
            {
                get {return m_A2809VersionDate.Value;}
                set
                {
                    if (value != m_A2809VersionDate.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_A2809VersionDate.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("A2809VersionDate");
                        }
                        else
                        {
                        	m_A2809VersionDate.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("A2809VersionDate");
                        }
                    }
                }
            }
            /// <summary>
            /// object's Version property.
            /// </summary>
            public string Version
            {
                get {return m_Version.Value;}
                set
                {
                    if (value != m_Version.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_Version.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("Version");
                        }
                        else
                        {
                        	m_Version.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("Version");
                        }
                    }
                }
            }
            /// <summary>
            /// object's Build property.
            /// </summary>
            public string Build
            {
                get {return m_Build.Value;}
                set
                {
                    if (value != m_Build.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_Build.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("Build");
                        }
                        else
                        {
                        	m_Build.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("Build");
                        }
                    }
                }
            }
            /// <summary>
            /// object's UpdateDate property.
            /// </summary>
            public string UpdateDate
            {
                get {return m_UpdateDate.Value;}
                set
                {
                    if (value != m_UpdateDate.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_UpdateDate.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("UpdateDate");
                        }
                        else
                        {
                        	m_UpdateDate.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("UpdateDate");
                        }
                    }
                }
            }
            /// <summary>
            /// object's UpdateBy property.
            /// </summary>
            public string UpdateBy
            {
                get {return m_UpdateBy.Value;}
                set
                {
                    if (value != m_UpdateBy.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_UpdateBy.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("UpdateBy");
                        }
                        else
                        {
                        	m_UpdateBy.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("UpdateBy");
                        }
                    }
                }
            }
            /// <summary>
            /// object's SnapPlusVersion property.
            /// </summary>
            public string SnapPlusVersion
            {
                get {return m_SnapPlusVersion.Value;}
                set
                {
                    if (value != m_SnapPlusVersion.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_SnapPlusVersion.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("SnapPlusVersion");
                        }
                        else
                        {
                        	m_SnapPlusVersion.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("SnapPlusVersion");
                        }
                    }
                }
            }
            /// <summary>
            /// object's ReportTreeViewState property.
            /// </summary>
            public string ReportTreeViewState
            {
                get {return m_ReportTreeViewState.Value;}
                // Free text of any length, stored as given; its empty default is the only text
                // default in this class that Validate leaves empty.
                set
                {
                    if (value != m_ReportTreeViewState.Value)
                    {
                        string newVal = value ?? "";
                        if (UndoVisible)
                        {
                            m_ReportTreeViewState.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("ReportTreeViewState");
                        }
                        else
                        {
                        	m_ReportTreeViewState.Value = newVal;
                            IsDirty = true;
                            OnPropertyChanged("ReportTreeViewState");
                        }
                    }
                }
            }

        /// <summary>
        /// Each null test precedes the Length test on the same field, so Length is never read on
        /// null. Every text field except ReportTreeViewState gets its initializer default back when
        /// it is null or empty, and ReportTreeViewState stays empty. Assignments go through the
        /// setters, so only fields that actually change mark the object dirty and raise
        /// OnPropertyChanged.
        /// </summary>
        public void Validate()
        {
        	if (Filename == null) {Filename = @"missing";} ;
        	if (Filename.Length == 0) {Filename = @"missing";} ;
        	if (FilePath == null) {FilePath = @"missing";} ;
        	if (FilePath.Length == 0) {FilePath = @"missing";} ;
        	if (R2MosesVersionDate == null) {R2MosesVersionDate = @"2.4.1.0";} ;
        	if (R2MosesVersionDate.Length == 0) {R2MosesVersionDate = @"2.4.1.0";} ;
        	if (A2809VersionDate == null) {A2809VersionDate = @"2012-11-15";} ;
        	if (A2809VersionDate.Length == 0) {A2809VersionDate = @"2012-11-15";} ;
        	if (Version == null) {Version = @"1.132.6";} ;
        	if (Version.Length == 0) {Version = @"1.132.6";} ;
        	if (Build == null) {Build = @"0";} ;
        	if (Build.Length == 0) {Build = @"0";} ;
        	if (UpdateDate == null) {UpdateDate = @"1980-01-01";} ;
        	if (UpdateDate.Length == 0) {UpdateDate = @"1980-01-01";} ;
        	if (UpdateBy == null) {UpdateBy = @"missing";} ;
        	if (UpdateBy.Length == 0) {UpdateBy = @"missing";} ;
        	if (SnapPlusVersion == null) {SnapPlusVersion = @"1980-01-01";} ;
        	if (SnapPlusVersion.Length == 0) {SnapPlusVersion = @"1980-01-01";} ;
        	if (ReportTreeViewState == null) {ReportTreeViewState = @"";} ;
        	if (ReportTreeViewState.Length == 0) {ReportTreeViewState = @"";} ;
        }

        /// <summary>
        /// Adds the specified instance to the list of dbVersion being tracked by the data manager.
        /// </summary>
        /// <param name="obj">The instance to add.</param>
        /// <param name="save">if set to <c>true</c> the data manager will save the list of dbVersion.</param>
        /// <returns>
        /// <c>true</c> if the object was added to the list; otherwise, <c>false</c>.
        /// </returns>
        public bool AddToList(dbVersion obj, bool save)
        {
        // Collects every tracked entry with obj's ID. Only obj and the shared list affect the
        // result, not the instance this method is called on.
        var conds = DataAccess.Data.dbVersionList.FindAll(f => (f.ID.Equals(obj.ID)));
        var count = conds.Count;

        if(count == 0)
        {
            // No match: obj itself is added, and the method will return true.
            DataAccess.Data.dbVersionList.Add(obj);
        }
        else
        {
            // With matches, obj's fields are copied into the first one, which keeps its own ID,
            // and obj itself is not added.
            var tmp = conds[0];
            tmp = obj.CopyTo(tmp.ID, tmp);
            }

        // Matches after the first are deleted, and the dbVersion list is saved. For example, two
        // entries with obj's ID give count 2: entry 0 is updated, entry 1 is deleted, and false is
        // returned.
        if(count > 0)
        {
            for(int i = 1; i < count; i++)
            {
                DataAccess.Data.Delete(conds[i]);
            }

            DataAccess.Data.Save(typeof(dbVersion), false);
        }

        if(save)
        {
            // With save set, Save runs here too, so after a merge it runs twice.
            DataAccess.Data.Save(typeof(dbVersion), false);
        }

        // True only when obj was newly added.
        return (count == 0);
        }

        /// <summary>
        /// Copies the current instance to the specified object.
        /// </summary>
        /// <param name="objID">The object's ID.</param>
        /// <param name="obj">The specified object.</param>
        /// <returns>
        /// If 'obj' is null, the method will return a new instnace of dbVersion with the data from the current instance.
        /// If 'obj' is no null, the method will return the obj with its data 
        /// replinished with the data from the current instance.
        /// </returns>
        public dbVersion CopyTo(Guid objID, dbVersion obj)
        {
        // A null target gets a fresh instance, so the result is never null. The copy goes through
        // the target's setters, so only fields that differ mark it dirty and raise
        // OnPropertyChanged.
        if(obj == null)
        {
            obj = new dbVersion();
        }
            
        // Overwritten below whenever objID is not Guid.Empty, so passing Guid.Empty gives the
        // target this instance's ID.
        obj.ID = ID;
            
        obj.Filename = Filename;
            
        obj.FilePath = FilePath;
            
        obj.R2MosesVersionDate = R2MosesVersionDate;
            
        obj.A2809VersionDate = A2809VersionDate;
            
        obj.Version = Version;
            
        obj.Build = Build;
            
        obj.UpdateDate = UpdateDate;
            
        obj.UpdateBy = UpdateBy;
            
        obj.SnapPlusVersion = SnapPlusVersion;
            
        obj.ReportTreeViewState = ReportTreeViewState;
        if(!objID.Equals(Guid.Empty))
        {
            obj.ID = objID;
        }

        return obj;
        }

        /// <summary>
        /// Requires the exact same runtime type, then compares ID by value and the ten text
        /// properties with ordinal, case-sensitive ==. IsDirty and UndoVisible are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
        if (obj == null || GetType() != obj.GetType()) {
            return false;
        }
            
        return ((ID == ((dbVersion)obj).ID))
         && ((Filename == ((dbVersion)obj).Filename))
         && ((FilePath == ((dbVersion)obj).FilePath))
         && ((R2MosesVersionDate == ((dbVersion)obj).R2MosesVersionDate))
         && ((A2809VersionDate == ((dbVersion)obj).A2809VersionDate))
         && ((Version == ((dbVersion)obj).Version))
         && ((Build == ((dbVersion)obj).Build))
         && ((UpdateDate == ((dbVersion)obj).UpdateDate))
         && ((UpdateBy == ((dbVersion)obj).UpdateBy))
         && ((SnapPlusVersion == ((dbVersion)obj).SnapPlusVersion))
         && ((ReportTreeViewState == ((dbVersion)obj).ReportTreeViewState))
        ;
        }

        /// <summary>
        /// Uses only ID; objects Equals treats as equal share an ID, so they share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode() ;
        }

            /// <summary>
            /// Turns database rows into dbVersion objects. Each column is read by name in its own
            /// try, so a column the record lacks falls back to the field's default. A present value
            /// is taken through ToString, so a NULL arrives as the empty string and is stored as
            /// such, with no conversion that could fail.
            /// </summary>
            private class Mapper : MapperBase<dbVersion>
            {
                protected override dbVersion Map(IDataRecord record)
                {
                    try
                    {
                        // Built with the parameterless constructor; the setter calls below mark it
                        // dirty until the flag is cleared after the last column.
                        var result = new dbVersion();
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
                        // Text shorter than a hyphenated Guid (36 characters), such as the empty
                        // string from a NULL or a 32-digit form without hyphens, is replaced by
                        // default(Guid)'s text before parsing.
                        if (valStr.Length < 36)
                        {
                        	valStr = default(Guid).ToString();
                        }
                        // Text that still fails to parse leaves result with the random ID from its
                        // constructor.
                        if (Guid.TryParse(valStr, out tmpGuid))
                        {
                            result.ID = tmpGuid;
                        }

                        try
                        {
                            valStr = record["Filename"].ToString();
                        }
                        catch
                        {
                        	valStr = @"missing";
                        }
                        // A NULL or empty Filename is stored as the empty string; only an absent
                        // column gets the "missing" default here, and Validate covers the empty
                        // case.
                        result.Filename = valStr;

                        try
                        {
                            valStr = record["FilePath"].ToString();
                        }
                        catch
                        {
                        	valStr = @"missing";
                        }
                        result.FilePath = valStr;

                        try
                        {
                            valStr = record["R2MosesVersionDate"].ToString();
                        }
                        catch
                        {
                        	valStr = @"2.4.1.0";
                        }
                        result.R2MosesVersionDate = valStr;

                        try
                        {
                            valStr = record["A2809VersionDate"].ToString();
                        }
                        catch
                        {
                        	valStr = @"2012-11-15";
                        }
                        result.A2809VersionDate = valStr;

                        try
                        {
                            valStr = record["Version"].ToString();
                        }
                        catch
                        {
                        	valStr = @"1.132.6";
                        }
                        result.Version = valStr;

                        try
                        {
                            valStr = record["Build"].ToString();
                        }
                        catch
                        {
                        	valStr = @"0";
                        }
                        // Build is kept as the column's text, so a numeric column is simply
                        // formatted by ToString.
                        result.Build = valStr;

                        try
                        {
                            valStr = record["UpdateDate"].ToString();
                        }
                        catch
                        {
                        	valStr = @"1980-01-01";
                        }
                        result.UpdateDate = valStr;

                        try
                        {
                            valStr = record["UpdateBy"].ToString();
                        }
                        catch
                        {
                        	valStr = @"missing";
                        }
                        result.UpdateBy = valStr;

                        try
                        {
                            valStr = record["SnapPlusVersion"].ToString();
                        }
                        catch
                        {
                        	valStr = @"1980-01-01";
                        }
                        result.SnapPlusVersion = valStr;

                        try
                        {
                            valStr = record["ReportTreeViewState"].ToString();
                        }
                        catch
                        {
                        	valStr = @"";
                        }
                        result.ReportTreeViewState = valStr;

			            // Every setter call above set IsDirty, so clearing it last presents the
			            // loaded row as unchanged.
			            result.IsDirty = false;
                        return result;
                    }
                    catch
                    {
                        // Rethrows anything that escapes the per-column handling unchanged.
                        throw;
                    }
                }

                /// <summary>
                /// Maps each row in order until the reader is exhausted. A row that throws ends the
                /// loop and the exception propagates, so no partial list is returned; no rows gives
                /// an empty list.
                /// </summary>
                public UndoRedoList<dbVersion> MapAll(IDataReader reader)
                {
                    var result = new UndoRedoList<dbVersion>();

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
            /// Public entry point for reading: supplies the private Mapper through GetMapper.
            /// </summary>
            public class Reader : SnapPlusReaderBase<dbVersion> {
                protected override MapperBase<dbVersion> GetMapper()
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
