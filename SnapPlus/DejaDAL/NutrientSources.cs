/*
 * Holds one nutrient source record: ids, name, type, crop year, flags, nutrient amounts and units.
 * Each value sits in an UndoRedo<T> field behind a property whose setter marks the record dirty
 * and raises OnPropertyChanged. The private Mapper turns each database row into an instance, fills
 * blank or missing columns with defaults and clears IsDirty once all properties are set; Reader
 * hands that Mapper to SnapPlusReaderBase, the only outside path to it. AddToList merges a record
 * into DataAccess.Data.NutrientSourcesList by ID, updating the first match through CopyTo and
 * deleting further matches, while Equals compares every stored value and GetHashCode uses ID
 * alone.
 */
using System;
using System.Data;
using System.Collections.Generic;

using DejaVu;
using DejaVu.Collections.Generic;

using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
    #region NutrientSources

    #region NutrientSources NutrientSources
    
    public class NutrientSources : SnapPlusBase<NutrientSources>
    {

        #region [ Constructors ]

        /// <summary>
        /// The parameterless form turns UndoVisible on.
        /// </summary>
        public NutrientSources()
        {
            _NutrientSources(true);
        }

        public NutrientSources(bool type)
        {
            _NutrientSources(type);
        }

        /// <summary>
        /// Shared by both constructors. It runs after the field initializers, so it overrides
        /// m_isDirty's starting true and a new instance reports IsDirty false until a setter
        /// changes a value.
        /// </summary>
        private void _NutrientSources(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }

        #endregion

        #region [ Internal Variables ]

        /// <summary>
        /// Starts true, but every constructor clears it through _NutrientSources, so callers never
        /// see this initial value.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each instance gets its own random ID here; Mapper overwrites it unless the row's ID text
        /// is 36 or more characters and fails to parse.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        /// <summary>
        /// Each field pairs its name with a starting value: other Guids start as the empty Guid,
        /// strings as "" except Units ("none"), numbers as 0, IsActive true and IsSolid false.
        /// Mapper uses these same defaults for missing columns, except that a missing ID gets a new
        /// random Guid.
        /// </summary>
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());
        private UndoRedo<Guid> m_nutrientID = new UndoRedo<Guid>("nutrientID", new Guid());
        private UndoRedo<string> m_nutrientName = new UndoRedo<string>("nutrientName", "");
        private UndoRedo<string> m_nutrientType = new UndoRedo<string>("nutrientType", "");
        private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear", 0);
        private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true);
        private UndoRedo<bool> m_IsSolid = new UndoRedo<bool>("IsSolid", false);
        private UndoRedo<double> m_N = new UndoRedo<double>("N", 0);
        private UndoRedo<double> m_NIncorp = new UndoRedo<double>("NIncorp", 0);
        private UndoRedo<double> m_NInject = new UndoRedo<double>("NInject", 0);
        private UndoRedo<double> m_P2O5 = new UndoRedo<double>("P2O5", 0);
        private UndoRedo<double> m_K2O = new UndoRedo<double>("K2O", 0);
        private UndoRedo<double> m_S = new UndoRedo<double>("S", 0);
        private UndoRedo<double> m_DM = new UndoRedo<double>("DM", 0);
        private UndoRedo<double> m_TotalAmount = new UndoRedo<double>("TotalAmount", 0);
        private UndoRedo<string> m_Units = new UndoRedo<string>("Units", "none");
        private UndoRedo<string> m_AnalysisDate = new UndoRedo<string>("AnalysisDate", "");

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Set from the constructor argument, true for the parameterless constructor; the setters
        /// read it, but a new value is stored, marked dirty and announced whichever way it is set.
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Plain flag with no change event: the setters set it, while the constructors and
        /// Mapper.Map clear it.
        /// </summary>
        public bool IsDirty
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

        public Guid ID
        {
            get
            {
                return m_ID.Value;
            }

            // An equal value returns at once, with no dirty mark and no event. Otherwise the Guid
            // is turned into text and parsed back, which yields the same Guid, then stored,
            // IsDirty is set and OnPropertyChanged is raised with the property name.
            set
            {
                if ( value == m_ID.Value ) return;
                string val = value.ToString();
                string msg = this.GetType().Name + ".ID " + val;
                if (UndoVisible && (val != ( new Guid()).ToString() ) ) { m_ID.Value = Guid.Parse( val); IsDirty = true; OnPropertyChanged("ID"); return; } else { m_ID.Value = Guid.Parse( val); IsDirty = true; OnPropertyChanged("ID"); return; }
            
            }
        }

        public Guid farmID
        {
            get
            {
                return m_farmID.Value;
            }

            // Same steps as ID: an equal value is ignored, and anything else, the empty Guid
            // included, is stored, marks the record dirty and raises OnPropertyChanged("farmID").
            set
            {
                if ( value == m_farmID.Value ) return;
                string val = value.ToString();
                string msg = this.GetType().Name + ".farmID " + val;
                if (UndoVisible && (val != ( new Guid()).ToString() ) ) { m_farmID.Value = Guid.Parse( val); IsDirty = true; OnPropertyChanged("farmID"); return; } else { m_farmID.Value = Guid.Parse( val); IsDirty = true; OnPropertyChanged("farmID"); return; }
            
            }
        }

        public Guid nutrientID
        {
            get
            {
                return m_nutrientID.Value;
            }

            set
            {
                if ( value == m_nutrientID.Value ) return;
                string val = value.ToString();
                string msg = this.GetType().Name + ".nutrientID " + val;
                if (UndoVisible && (val != ( new Guid()).ToString() ) ) { m_nutrientID.Value = Guid.Parse( val); IsDirty = true; OnPropertyChanged("nutrientID"); return; } else { m_nutrientID.Value = Guid.Parse( val); IsDirty = true; OnPropertyChanged("nutrientID"); return; }
            
            }
        }

        public string nutrientName
        {
            get
            {
                return m_nutrientName.Value;
            }

            // The equality test runs before null becomes "", so assigning null over a stored "" is
            // not skipped: it stores "" again, sets IsDirty and raises the event. This setter
            // never stores null.
            set
            {
                if ( value == m_nutrientName.Value ) return; 
                string val = (value ?? "");
                string msg = this.GetType().Name + ".nutrientName " + val;
                if (UndoVisible) { m_nutrientName.Value = val; IsDirty = true; OnPropertyChanged("nutrientName"); return; } else { m_nutrientName.Value = val; IsDirty = true; OnPropertyChanged("nutrientName"); return; }
            }
        }

        public string nutrientType
        {
            get
            {
                return m_nutrientType.Value;
            }

            set
            {
                if ( value == m_nutrientType.Value ) return; 
                string val = (value ?? "");
                string msg = this.GetType().Name + ".nutrientType " + val;
                if (UndoVisible) { m_nutrientType.Value = val; IsDirty = true; OnPropertyChanged("nutrientType"); return; } else { m_nutrientType.Value = val; IsDirty = true; OnPropertyChanged("nutrientType"); return; }
            }
        }

        public int CropYear
        {
            get
            {
                return m_CropYear.Value;
            }

            // Value types need no null handling; only the equality test stops an unchanged value
            // from marking the record dirty.
            set
            {
                if ( value == m_CropYear.Value ) return; 
                string msg = this.GetType().Name + ".CropYear " + value.ToString();
                if (UndoVisible) { m_CropYear.Value = value; IsDirty = true; OnPropertyChanged("CropYear"); return; } else { m_CropYear.Value = value; IsDirty = true; OnPropertyChanged("CropYear"); return; }
            }
        }

        public bool IsActive
        {
            get
            {
                return m_IsActive.Value;
            }

            set
            {
                if ( value == m_IsActive.Value ) return; 
                string msg = this.GetType().Name + ".IsActive " + value.ToString();
                if (UndoVisible) { m_IsActive.Value = value; IsDirty = true; OnPropertyChanged("IsActive"); return; } else { m_IsActive.Value = value; IsDirty = true; OnPropertyChanged("IsActive"); return; }
            }
        }

        public bool IsSolid
        {
            get
            {
                return m_IsSolid.Value;
            }

            set
            {
                if ( value == m_IsSolid.Value ) return; 
                string msg = this.GetType().Name + ".IsSolid " + value.ToString();
                if (UndoVisible) { m_IsSolid.Value = value; IsDirty = true; OnPropertyChanged("IsSolid"); return; } else { m_IsSolid.Value = value; IsDirty = true; OnPropertyChanged("IsSolid"); return; }
            }
        }

        public double N
        {
            get
            {
                return m_N.Value;
            }

            // Doubles compare with ==, so only an exact match returns early; 0.1 + 0.2 assigned
            // over 0.3 counts as a change because the sum is 0.30000000000000004.
            set
            {
                if ( value == m_N.Value ) return; 
                string msg = this.GetType().Name + ".N " + value.ToString();
                if (UndoVisible) { m_N.Value = value; IsDirty = true; OnPropertyChanged("N"); return; } else { m_N.Value = value; IsDirty = true; OnPropertyChanged("N"); return; }
            }
        }

        public double NIncorp
        {
            get
            {
                return m_NIncorp.Value;
            }

            set
            {
                if ( value == m_NIncorp.Value ) return; 
                string msg = this.GetType().Name + ".NIncorp " + value.ToString();
                if (UndoVisible) { m_NIncorp.Value = value; IsDirty = true; OnPropertyChanged("NIncorp"); return; } else { m_NIncorp.Value = value; IsDirty = true; OnPropertyChanged("NIncorp"); return; }
            }
        }

        public double NInject
        {
            get
            {
                return m_NInject.Value;
            }

            set
            {
                if ( value == m_NInject.Value ) return; 
                string msg = this.GetType().Name + ".NInject " + value.ToString();
                if (UndoVisible) { m_NInject.Value = value; IsDirty = true; OnPropertyChanged("NInject"); return; } else { m_NInject.Value = value; IsDirty = true; OnPropertyChanged("NInject"); return; }
            }
        }

        public double P2O5
        {
            get
            {
                return m_P2O5.Value;
            }

            set
            {
                if ( value == m_P2O5.Value ) return; 
                string msg = this.GetType().Name + ".P2O5 " + value.ToString();
                if (UndoVisible) { m_P2O5.Value = value; IsDirty = true; OnPropertyChanged("P2O5"); return; } else { m_P2O5.Value = value; IsDirty = true; OnPropertyChanged("P2O5"); return; }
            }
        }

        public double K2O
        {
            get
            {
                return m_K2O.Value;
            }

            set
            {
                if ( value == m_K2O.Value ) return; 
                string msg = this.GetType().Name + ".K2O " + value.ToString();
                if (UndoVisible) { m_K2O.Value = value; IsDirty = true; OnPropertyChanged("K2O"); return; } else { m_K2O.Value = value; IsDirty = true; OnPropertyChanged("K2O"); return; }
            }
        }

        public double S
        {
            get
            {
                return m_S.Value;
            }

            set
            {
                if ( value == m_S.Value ) return; 
                string msg = this.GetType().Name + ".S " + value.ToString();
                if (UndoVisible) { m_S.Value = value; IsDirty = true; OnPropertyChanged("S"); return; } else { m_S.Value = value; IsDirty = true; OnPropertyChanged("S"); return; }
            }
        }

        public double DM
        {
            get
            {
                return m_DM.Value;
            }

            set
            {
                if ( value == m_DM.Value ) return; 
                string msg = this.GetType().Name + ".DM " + value.ToString();
                if (UndoVisible) { m_DM.Value = value; IsDirty = true; OnPropertyChanged("DM"); return; } else { m_DM.Value = value; IsDirty = true; OnPropertyChanged("DM"); return; }
            }
        }

        public double TotalAmount
        {
            get
            {
                return m_TotalAmount.Value;
            }

            set
            {
                if ( value == m_TotalAmount.Value ) return; 
                string msg = this.GetType().Name + ".TotalAmount " + value.ToString();
                if (UndoVisible) { m_TotalAmount.Value = value; IsDirty = true; OnPropertyChanged("TotalAmount"); return; } else { m_TotalAmount.Value = value; IsDirty = true; OnPropertyChanged("TotalAmount"); return; }
            }
        }

        public string Units
        {
            get
            {
                return m_Units.Value;
            }

            // Null becomes "", not the "none" that the field, Mapper and Validate use as the
            // default.
            set
            {
                if ( value == m_Units.Value ) return; 
                string val = (value ?? "");
                string msg = this.GetType().Name + ".Units " + val;
                if (UndoVisible) { m_Units.Value = val; IsDirty = true; OnPropertyChanged("Units"); return; } else { m_Units.Value = val; IsDirty = true; OnPropertyChanged("Units"); return; }
            }
        }

        public string AnalysisDate
        {
            get
            {
                return m_AnalysisDate.Value;
            }

            // Kept as free text; neither this setter nor Mapper parses a date, so any string the
            // row holds is stored as it is.
            set
            {
                if ( value == m_AnalysisDate.Value ) return; 
                string val = (value ?? "");
                string msg = this.GetType().Name + ".AnalysisDate " + val;
                if (UndoVisible) { m_AnalysisDate.Value = val; IsDirty = true; OnPropertyChanged("AnalysisDate"); return; } else { m_AnalysisDate.Value = val; IsDirty = true; OnPropertyChanged("AnalysisDate"); return; }
            }
        }

        #endregion

        #region [ Mapper ]

        /// <summary>
        /// Builds one NutrientSources per row. Each column read has its own try, so a column name
        /// the record lacks makes the indexer throw and falls back to a default instead of failing
        /// the row.
        /// </summary>
        private class Mapper : MapperBase<NutrientSources>
        {
            protected override NutrientSources Map(IDataRecord record)
            {
                try
                {
                    // Made by the default constructor, so it starts with a random ID, UndoVisible
                    // true and IsDirty false; the setters below then mark it dirty as values
                    // change.
                    NutrientSources item = new NutrientSources();
                    string val = null;
                    Guid gid;
                    // DBNull's ToString gives "", which is shorter than 36 characters and so
                    // becomes the empty Guid; a missing column instead gets a fresh random Guid.
                    // Only text of at least 36 characters, the length of the hyphenated Guid form,
                    // is parsed as read, and if TryParse fails the constructor's ID stays.
                    try { val = record["ID"].ToString(); }
                    catch { val =  (Guid.NewGuid()).ToString(); }
                    if (val.Length < 36) { val = ( new Guid()).ToString(); }
                    if (Guid.TryParse(val, out gid)) { item.ID = gid; }
                    // farmID and nutrientID follow the same length rule but fall back to the empty
                    // Guid when the column is missing, so such rows keep the field default.
                    try { val = record["farmID"].ToString(); }
                    catch { val =  ( new Guid()).ToString(); }
                    if (val.Length < 36) { val = ( new Guid()).ToString(); }
                    if (Guid.TryParse(val, out gid)) { item.farmID = gid; }
                    try { val = record["nutrientID"].ToString(); }
                    catch { val =  ( new Guid()).ToString(); }
                    if (val.Length < 36) { val = ( new Guid()).ToString(); }
                    if (Guid.TryParse(val, out gid)) { item.nutrientID = gid; }
                    // String columns take ToString as is, so DBNull gives ""; only a missing
                    // column uses the literal fallback.
                    try { val = record["nutrientName"].ToString(); } catch { val = "";  }
                    item.nutrientName = val;
                    try { val = record["nutrientType"].ToString(); } catch { val = "";  }
                    item.nutrientType = val;
                    // If the column is present but DBNull, ToString gives "", which is mapped to
                    // "0" like the double columns below.
                    try { val = record["CropYear"].ToString(); } catch { val = "0";  }
                    if (val == "") { val = "0"; }
                    // Convert.ToInt32 throws on text that is not an integer, such as "2020.5"; the
                    // outer catch rethrows, so the whole read stops rather than skipping the row.
                    item.CropYear = System.Convert.ToInt32(val);
                    // A missing column means active. Convert.ToBoolean accepts "True" or "False"
                    // in any letter case, which is what a boolean column's ToString produces.
                    try { val = record["IsActive"].ToString(); } catch { val = "true";  }
                    item.IsActive = System.Convert.ToBoolean(val);
                    // A blank or missing IsSolid becomes "false" before Convert.ToBoolean sees it.
                    try { val = record["IsSolid"].ToString(); } catch { val = "false";  }
                    if (val == "") { val = "false"; }
                    item.IsSolid = System.Convert.ToBoolean(val);
                    try { val = record["N"].ToString(); } catch { val = "0";  }
                    if (val == "") { val = "0"; }
                    item.N = System.Convert.ToDouble(val);
                    try { val = record["NIncorp"].ToString(); } catch { val = "0";  }
                    if (val == "") { val = "0"; }
                    item.NIncorp = System.Convert.ToDouble(val);
                    try { val = record["NInject"].ToString(); } catch { val = "0";  }
                    if (val == "") { val = "0"; }
                    item.NInject = System.Convert.ToDouble(val);
                    try { val = record["P2O5"].ToString(); } catch { val = "0";  }
                    if (val == "") { val = "0"; }
                    item.P2O5 = System.Convert.ToDouble(val);
                    try { val = record["K2O"].ToString(); } catch { val = "0";  }
                    if (val == "") { val = "0"; }
                    item.K2O = System.Convert.ToDouble(val);
                    try { val = record["S"].ToString(); } catch { val = "0";  }
                    if (val == "") { val = "0"; }
                    item.S = System.Convert.ToDouble(val);
                    try { val = record["DM"].ToString(); } catch { val = "0";  }
                    if (val == "") { val = "0"; }
                    item.DM = System.Convert.ToDouble(val);
                    try { val = record["TotalAmount"].ToString(); } catch { val = "0";  }
                    if (val == "") { val = "0"; }
                    item.TotalAmount = System.Convert.ToDouble(val);
                    // A missing Units column gives "none", but a DBNull one gives "".
                    try { val = record["Units"].ToString(); } catch { val = "none";  }
                    item.Units = val;
                    try { val = record["AnalysisDate"].ToString(); } catch { val = "";  }
                    item.AnalysisDate = val;
                    // Must come last: the setters above marked the item dirty whenever a value
                    // differed from its default, and a freshly read row has to start clean.
                    item.IsDirty = false;
                    return item;
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// Reads rows until Read returns false, passing the reader itself as the current
            /// record. An empty result gives an empty list; an exception from any row propagates
            /// and the rows mapped so far are not returned.
            /// </summary>
            public UndoRedoList<NutrientSources> MapAll(IDataReader reader)
            {
                var list = new UndoRedoList<NutrientSources>();
                while (reader.Read())
                {
                    try
                    {
                        list.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return list;
            }

        }

        #endregion

        #region [ Reader ]

        /// <summary>
        /// Supplies the private Mapper to SnapPlusReaderBase; the parameterless form sets no
        /// connection string of its own.
        /// </summary>
        public class Reader : SnapPlusReaderBase<NutrientSources>
        {
            protected override MapperBase<NutrientSources> GetMapper()
            {
                return new NutrientSources.Mapper();
            }

            public Reader() { }

            public Reader(string connectionString)
            {
                 base.ConnectionString = connectionString;
            }

        }

        #endregion

        #region [ CRUD Functions ] 

        /// <summary>
        /// Puts default text back into any string property whose getter returns null. Units gets
        /// "none", matching its field default, where assigning null directly would store "". Each
        /// replacement goes through the setter, so it marks the record dirty.
        /// </summary>
        public void Validate()
        {
            if (nutrientName == null) { nutrientName = ""; }
            if (nutrientType == null) { nutrientType = ""; }
            if (Units == null) { Units = "none"; }
            if (AnalysisDate == null) { AnalysisDate = ""; }
        }

		/// <summary>
		/// Upserts obj into DataAccess.Data.NutrientSourcesList by ID; the instance this is called
		/// on plays no part. With no match obj itself is added. With matches, obj's values are
		/// copied onto the first one, which stays in the list while obj does not, every further
		/// match is passed to Delete and NutrientSources is saved. Returns true only when obj was
		/// added.
		/// </summary>
		public bool AddToList(NutrientSources obj, bool save)
		{
			List<NutrientSources> found = DataAccess.Data.NutrientSourcesList.FindAll(delegate(NutrientSources f) { return f.ID.Equals(obj.ID); });

			int CountFound = found.Count;
			if (CountFound == 0)
			{
				DataAccess.Data.NutrientSourcesList.Add(obj);
			}
			else
			{
				NutrientSources o = found[0];
				// CopyTo changes o in place; the reassignment only updates the local variable.
				// Every match shares obj's ID, so passing o.ID leaves the ID as it was.
				o = obj.CopyTo(o.ID, o);
			}

			if (CountFound > 0)
			{
				// Starts at 1 so the entry just updated survives; with three matches, found[1] and
				// found[2] are deleted and found[0] is kept.
				for(int i = 1; i < CountFound; i++)
				{
					DataAccess.Data.Delete ( found[i] );
				}
				// This save runs whenever a match was found, whatever save says; with save true
				// and a match, Save is called twice.
				DataAccess.Data.Save(typeof(NutrientSources), false);
			}

			if (save)
			{
				DataAccess.Data.Save(typeof(NutrientSources), false);
			}

			return  ( CountFound == 0 );
		}

        /// <summary>
        /// Writes every property of this onto obj, making a new default instance when obj is null,
        /// and returns it. Each assignment goes through obj's setter, so only changed values mark
        /// obj dirty and raise events. A non-empty objID then replaces the copied ID; Guid.Empty
        /// keeps this.ID, so CopyTo(Guid.Empty, null) gives a copy with the same ID.
        /// </summary>
        public NutrientSources CopyTo(Guid objID, NutrientSources obj)
        {
            if (obj == null) { obj = new NutrientSources(); }

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.nutrientID = this.nutrientID;
            obj.nutrientName = this.nutrientName;
            obj.nutrientType = this.nutrientType;
            obj.CropYear = this.CropYear;
            obj.IsActive = this.IsActive;
            obj.IsSolid = this.IsSolid;
            obj.N = this.N;
            obj.NIncorp = this.NIncorp;
            obj.NInject = this.NInject;
            obj.P2O5 = this.P2O5;
            obj.K2O = this.K2O;
            obj.S = this.S;
            obj.DM = this.DM;
            obj.TotalAmount = this.TotalAmount;
            obj.Units = this.Units;
            obj.AnalysisDate = this.AnalysisDate;

            if (!objID.Equals(Guid.Empty) ) { obj.ID = objID; }

            return obj;
        }

        /// <summary>
        /// Requires the exact same runtime type, then compares all eighteen stored values with ==;
        /// strings compare by content and doubles must match exactly. UndoVisible and IsDirty take
        /// no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) { return false; }

            NutrientSources o = (NutrientSources)obj;
            return
                ID == o.ID &&
                farmID == o.farmID &&
                nutrientID == o.nutrientID &&
                nutrientName == o.nutrientName &&
                nutrientType == o.nutrientType &&
                CropYear == o.CropYear &&
                IsActive == o.IsActive &&
                IsSolid == o.IsSolid &&
                N == o.N &&
                NIncorp == o.NIncorp &&
                NInject == o.NInject &&
                P2O5 == o.P2O5 &&
                K2O == o.K2O &&
                S == o.S &&
                DM == o.DM &&
                TotalAmount == o.TotalAmount &&
                Units == o.Units &&
                AnalysisDate == o.AnalysisDate;
        }

        /// <summary>
        /// Uses ID only, which fits Equals because equal records share an ID. ID is settable, so
        /// changing it while the object is a key in a hashed collection leaves it under its old
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

    }

    #endregion

    #endregion

}
