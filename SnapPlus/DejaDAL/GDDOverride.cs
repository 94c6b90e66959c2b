/*
 * Holds one override record with a source ID, an integer override value and notes, and loads such
 * records from database rows. Each value lives in an undo/redo wrapper, and a setter stores only a
 * changed value, marks the object dirty and raises a change notification. The mapper fills a new
 * instance through those setters, then clears the dirty flag. AddToList merges an instance into
 * DataAccess.Data.GDDOverrideList by ID through CopyTo, which keeps the target's ID.
 */
namespace SnapPlus.DejaDAL
{
    using System;
    using System.Data;
    using global::DejaDAL.Abstract;
    using SnapPlus.Utility;

    public class GDDOverride : SnapPlusBase<GDDOverride>
    {
        #region Internal Variables
        /// <summary>
        /// Starts true, but both constructors set it false through IsDirty, so a new instance
        /// begins clean.
        /// </summary>
        private bool m_isDirty = true;
        private DejaVu.UndoRedo<Guid> m_ID = new DejaVu.UndoRedo<Guid>("ID", Guid.NewGuid());
private DejaVu.UndoRedo<Guid> m_sourceID = new DejaVu.UndoRedo<Guid>("sourceID", Guid.Empty);
private DejaVu.UndoRedo<Int32> m_Override = new DejaVu.UndoRedo<Int32>("Override", 0);
/// <summary>
/// Notes start as empty text. The setter turns null into empty text, so values stored through it
/// are never null.
/// </summary>
private DejaVu.UndoRedo<String> m_Notes = new DejaVu.UndoRedo<String>("Notes", "");
        #endregion
        #region Constructors
        /// <summary>
        /// The mapper and CopyTo create instances through this constructor, so those instances have
        /// UndoVisible set to true.
        /// </summary>
        public GDDOverride()
        {
            _GDDOverride(true);
        }

        public GDDOverride(Boolean type)
        {
            _GDDOverride(type);
        }

        /// <summary>
        /// Shared by both constructors: it clears the dirty flag set by the field initializer and
        /// stores the argument as UndoVisible.
        /// </summary>
        private void _GDDOverride(Boolean type)
        {
            this.IsDirty = false;
            this.UndoVisible = type;
        }
        #endregion

        #region Properties
        public Boolean UndoVisible { get; set; }

        /// <summary>
        /// Plain flag with no notification; setters set it true on a real change, and the mapper
        /// resets it after loading.
        /// </summary>
        public Boolean IsDirty
        {
            get
            {
                return m_isDirty;
            }
            set
            {
                m_isDirty = value;
                
            }
        }
        
        /// <summary>
        /// Stores only a differing value, passing it through its string form and Guid.Parse, then
        /// sets IsDirty and raises the ID change event.
        /// </summary>
        public Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                if (value != m_ID.Value)
                {

                    String val = value.ToString();

                    string objectName = this.GetType().Name + ".ID " + val;

                    if(UndoVisible && val != Guid.Empty.ToString())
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
        
        
        /// <summary>
        /// An empty sourceID from the mapper equals the initial value, so it raises no event.
        /// </summary>
        public Guid sourceID
        {
            get
            {
                return m_sourceID.Value;
            }
            set
            {
                if (value != m_sourceID.Value)
                {

                    String val = value.ToString();

                    string objectName = this.GetType().Name + ".sourceID " + val;

                    if(UndoVisible && val != Guid.Empty.ToString())
                    {
                        m_sourceID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("sourceID");
                    }
                    else
                    {
                        m_sourceID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("sourceID");
                    }
                  
                }
            }
        }
        
        
        /// <summary>
        /// Compared and stored directly as an integer; an equal value changes nothing.
        /// </summary>
        public Int32 Override
        {
            get
            {
                return m_Override.Value;
            }
            set
            {
                if (value != m_Override.Value)
                {
                    String val = value.ToString();

                    string objectName = this.GetType().Name + ".Override " + val;

                    if(UndoVisible )
                    {
                        m_Override.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Override");
                    }
                    else
                    {
                        m_Override.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Override");
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Null is compared before it is converted. Setting null while Notes is empty still stores
        /// empty text, marks the object dirty and raises the event.
        /// </summary>
        public String Notes
        {
            get
            {
                return m_Notes.Value;
            }
            set
            {
                if (value != m_Notes.Value)
                {
                    String val = (value ?? "");

                    string objectName = this.GetType().Name + ".Notes " + val;

                    if(UndoVisible )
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
        #endregion

        #region Methods
        /// <summary>
        /// Replaces a null Notes with empty text through the setter.
        /// </summary>
        public void Validate()
        {
            if (Notes == null)
                Notes = "";
        }

        /// <summary>
        /// Matches by ID alone. With no match, obj is appended and true is returned. Otherwise
        /// obj's values go into the first match, which keeps its ID, every later match is deleted,
        /// the type is saved and false is returned. Example: two entries share obj's ID, so the
        /// first is updated and the second deleted; with save true, a second save follows.
        /// </summary>
        public Boolean AddToList(GDDOverride obj, bool save)
        {
            // check to see if object already exists - if so, replace it
            System.Collections.Generic.List<GDDOverride> dups = DataAccess.Data.GDDOverrideList.FindAll(delegate(GDDOverride f) { return (f.ID.Equals(obj.ID)); });
            int count = dups.Count;
            if (count == 0)
                DataAccess.Data.GDDOverrideList.Add(obj);
            else
                obj.CopyTo(dups[0].ID, dups[0]);
            if (count > 0)
            {
                // Starts at 1 because dups[0] received the copy and stays in the list.
                for (int i = 1; i < count; i++)
                    DataAccess.Data.Delete(dups[i]);
                DataAccess.Data.Save(typeof(GDDOverride), false);
            }
            if (save)
                DataAccess.Data.Save(typeof(GDDOverride), false);
            return (count == 0);
        }

        /// <summary>
        /// Copies each value onto obj, or onto a new instance when obj is null, then restores objID
        /// as the ID unless it is empty. Notes pass through the setter, so a null never reaches the
        /// target.
        /// </summary>
        public  GDDOverride CopyTo(Guid objID, GDDOverride obj)
        {
            if (obj == null) obj = new GDDOverride();
            obj.ID = this.ID;
            obj.sourceID = this.sourceID;
            obj.Override = this.Override;
            obj.Notes = this.Notes;
            if (!objID.Equals(Guid.Empty))
                obj.ID = objID; // restore correct objID
            return obj;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Compares every stored value; Notes are compared as text by value.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is not of the same type return false.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            // Return true if the fields match.
            return (this.ID == ((GDDOverride)obj).ID)
                        && (this.sourceID == ((GDDOverride)obj).sourceID)
                        && (this.Override == ((GDDOverride)obj).Override)
                        && (this.Notes == ((GDDOverride)obj).Notes);
        }

        /// <summary>
        /// Uses ID alone; equal objects always share an ID, so they share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Builds objects from rows through the property setters, so a value equal to the default
        /// leaves the field unchanged.
        /// </summary>
        class Mapper : MapperBase<GDDOverride>
            {
            protected override GDDOverride Map(IDataRecord record)
            {
             try
             {
                 GDDOverride target = new GDDOverride();
                 string val = null;
                 Guid guid;
                    // A missing ID column gives a new random ID. Text shorter than 36 characters,
                    // such as empty text from a null column, gives Guid.Empty, which replaces the
                    // constructor's random ID.
                    try { val = record["ID"].ToString(); }
                    catch { guid = Guid.NewGuid(); val = guid.ToString(); }
                    if (val.Length < 36) { guid = Guid.Empty; val = guid.ToString(); }
                 if (Guid.TryParse(val, out guid)) { target.ID = guid; }
				    // A missing or short sourceID becomes Guid.Empty.
				    try { val = record["sourceID"].ToString(); }
				    catch { guid = Guid.Empty; val = guid.ToString(); }
                    if (val.Length < 36) { guid = Guid.Empty; val = guid.ToString(); }
				 if (Guid.TryParse(val, out guid)) { target.sourceID = guid; }
				    // A missing column or a null column gives 0.
				    try { val = record["Override"].ToString(); }
				    catch { val = "0"; }
				    if (String.IsNullOrEmpty(val)) { val = "0"; }
				 // Text that is not an integer throws, and the rethrow below passes the exception
				 // to the caller.
				 target.Override = Convert.ToInt32(val);
				    // A null column reads as empty text, and a missing column also yields empty
				    // text.
				    try { val = record["Notes"].ToString(); }
				    catch { val = ""; }
				 target.Notes = (val ?? "");
                    // Cleared last because the setters above marked the new object dirty.
                    target.IsDirty = false;

                    return target;

             }
             catch
             {
                 throw;
             }
            }

            /// <summary>
            /// Maps every remaining row in order. An exception from any row ends the loop and
            /// propagates, so no partial list is returned.
            /// </summary>
            public DejaVu.Collections.Generic.UndoRedoList<GDDOverride> MapAll(System.Data.IDataReader reader)
        {
            DejaVu.Collections.Generic.UndoRedoList<GDDOverride> oList = new DejaVu.Collections.Generic.UndoRedoList<GDDOverride>();

                while (reader.Read())
                {
                    try
                    {
                        oList.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return oList;
            }
        }

        /// <summary>
        /// Supplies a new Mapper through GetMapper; the second constructor stores a connection
        /// string for the base reader.
        /// </summary>
        public class Reader : SnapPlusReaderBase<GDDOverride>
        {
            protected override MapperBase<GDDOverride> GetMapper()
            {
                return new Mapper();
            }
            public Reader() { }
            public Reader(string connectionString) { this.ConnectionString = connectionString; }
        }
    }
}
