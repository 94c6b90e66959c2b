using System;
using System.Collections.Generic;
using System.Diagnostics;
using DejaDAL.Abstract;
using System.Data;
using DejaVu;
using DejaVu.Collections.Generic;
using Dapper;
using SnapPlus.Abstract;

namespace SnapPlus.DejaDAL {
    /// <summary>
    /// Links a farm to a site by their keys, with the same undo, change-notification and
    /// dirty-tracking pattern as the other records.
    /// </summary>
    public class FarmSitesXref: SnapPlusBase<FarmSitesXref> {
        public FarmSitesXref() {
            _FarmSitesXref(true);
        }

        public FarmSitesXref(Boolean type) {
            _FarmSitesXref(type);
        }

        /// <summary>
        /// Clears the dirty flag, which the field initializer starts as true. The default keys are
        /// set on the wrappers directly, so a new instance is clean.
        /// </summary>
        void _FarmSitesXref(Boolean type) {
			this.IsDirty = false;
			this.UndoVisible = type;
        }

		public Boolean UndoVisible { get; set; }

		private Boolean m_isDirty = true;
        public Boolean IsDirty {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

#region Properties
		// <summary>
		// unique key value
		// </summary>
		private UndoRedo<Guid>  m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        public Guid ID {
            get { return m_ID.Value; }
			set {
				// Equal values return early without marking the record dirty or notifying.
				if (value != m_ID.Value) {
					String s = value.ToString();
					Debug.WriteLine(GetType().Name + ".ID " + s);
					// Both branches store, mark dirty and notify in the same way, whatever
					// UndoVisible or the key value is.
					if (this.UndoVisible && s != Guid.Empty.ToString()) {
						m_ID.Value = Guid.Parse(s);
						this.IsDirty = true;
						OnPropertyChanged("ID");
					} else {
						m_ID.Value = Guid.Parse(s);
						this.IsDirty = true;
						OnPropertyChanged("ID");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Guid> m_siteID = new UndoRedo<Guid>("siteID", new Guid());
        public Guid siteID {
            get { return m_siteID.Value; }
			set {
				if (value != m_siteID.Value) {
					String s = value.ToString();
					Debug.WriteLine(GetType().Name + ".siteID " + s);
					if (this.UndoVisible && s != Guid.Empty.ToString()) {
						m_siteID.Value = Guid.Parse(s);
						this.IsDirty = true;
						OnPropertyChanged("siteID");
					} else {
						m_siteID.Value = Guid.Parse(s);
						this.IsDirty = true;
						OnPropertyChanged("siteID");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());
        public Guid farmID {
            get { return m_farmID.Value; }
			set {
				if (value != m_farmID.Value) {
					String s = value.ToString();
					Debug.WriteLine(GetType().Name + ".farmID " + s);
					if (this.UndoVisible && s != Guid.Empty.ToString()) {
						m_farmID.Value = Guid.Parse(s);
						this.IsDirty = true;
						OnPropertyChanged("farmID");
					} else {
						m_farmID.Value = Guid.Parse(s);
						this.IsDirty = true;
						OnPropertyChanged("farmID");
					}
				}
			}
        }

#endregion

        // <summary>
        // set any non-null defaults that would be violated, i.e. value from the database does
        // not match, current values are null, etc
        // </summary>
        public void Validate() {
        }

        // <summary>
        // add object to upstream list
        // <param name="obj">object to add to list</param>
        // <returns>true if object was inserted into list, false if object was updated instead</returns>
        // </summary>
        public Boolean AddToList(FarmSitesXref obj, bool save) {

            List<FarmSitesXref> l = DataAccess.Data.FarmSitesXrefList.FindAll(delegate(FarmSitesXref f) { return (f.ID.Equals(obj.ID)); });
			int c = l.Count;

			// object if not found in list, add it
			if (c == 0) {
				DataAccess.Data.FarmSitesXrefList.Add(obj);
			} else {
            // found one so update its values with current instance
                FarmSitesXref xobj = l[0];
                // Keeps the existing entry's ID while copying siteID and farmID into it.
                xobj = obj.CopyTo(xobj.ID, xobj);
			}

			// if object was in list, remove extra instances
			if (c > 0) {
				for (int i = 1; i < c; i++) {
					DataAccess.Data.Delete(l[i]);
				}


				// Runs whenever a match existed, whatever the save flag says. When save is true as
				// well, Save runs twice.
				DataAccess.Data.Save(typeof(FarmSitesXref), false);
			}

			// save instance if requested
			if (save) {
				DataAccess.Data.Save(typeof(FarmSitesXref), false);
			}

			// returns true if inserting at least one object, returns false if updated object insteab
			return c == 0;
        }

        // <summary>
        // copies the property values of the current object to the supplied object
        // <param name="objID">
        // key value of the object to copy to (may want to maintain same key while copying contents of an object in)</param>
        // <param name="obj">
        // object to copy to (may also want to create a new instance to copy to if in some situations)</param>
        // <returns>object instance that was copied to</returns>
        // </summary>
        public FarmSitesXref CopyTo(Guid objID, FarmSitesXref obj) {
            if (obj == null) {
                obj = new FarmSitesXref();
            }

obj.ID = this.ID;

obj.siteID = this.siteID;

obj.farmID = this.farmID;

            
            // override key value if supplied
            if (!objID.Equals(Guid.Empty)) {
                obj.ID = objID;
            }

            return obj;
        }

        /// <summary>
        /// The hash uses only ID, which stays consistent with this comparison because equal records
        /// share an ID.
        /// </summary>
        public override bool Equals(object obj) {
			//Check for null and compare run-time types.
			if ((obj == null) || (GetType() != obj.GetType()))  {
				return false;
			}
			return ((ID == ((FarmSitesXref)obj).ID) &&
              (siteID == ((FarmSitesXref)obj).siteID) &&
              (farmID == ((FarmSitesXref)obj).farmID));
        }

		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}

		private class Mapper: MapperBase<FarmSitesXref> {


            protected override FarmSitesXref Map(System.Data.IDataRecord record) {
                try {
                    var instance = new FarmSitesXref();

                    var s = "";

                    // A missing ID column gives a new random key. A value shorter than 36
                    // characters becomes Guid.Empty.
                    try { s = record["ID"].ToString(); } catch {s = Guid.NewGuid().ToString(); }
if (s.Length < 36) s = new Guid().ToString();
                    
Guid ID;
                    if (Guid.TryParse(s, out ID)) {
                        instance.ID = ID;
                    }

                    // A missing, null or short siteID or farmID value ends up as Guid.Empty, which
                    // is also the field's default.
                    try { s = record["siteID"].ToString(); } catch {s = new Guid().ToString(); }
if (s.Length < 36) s = new Guid().ToString();
                    
Guid siteID;
                    if (Guid.TryParse(s, out siteID)) {
                        instance.siteID = siteID;
                    }

                    try { s = record["farmID"].ToString(); } catch {s = new Guid().ToString(); }
if (s.Length < 36) s = new Guid().ToString();
                    
Guid farmID;
                    if (Guid.TryParse(s, out farmID)) {
                        instance.farmID = farmID;
                    }
// Must stay last, because the setters above marked the instance dirty.
instance.IsDirty = false;
                    return instance;
                } catch {
                    throw;
                }
            }

            public UndoRedoList<FarmSitesXref> MapAll(IDataReader reader) {
                var instances = new UndoRedoList<FarmSitesXref>();
                while(reader.Read()) {
                    try {
                        instances.Add(Map(reader));
                    } catch { throw; }
                }

                return instances;
            }
        }

        public class Reader: SnapPlusReaderBase<FarmSitesXref> {
			protected override MapperBase<FarmSitesXref> GetMapper() { return new Mapper(); }

            public Reader(): base() {}

            public Reader(String connectionString) {
                base.ConnectionString = connectionString;
            }
        }
    }
}
