namespace SnapPlus.DejaDAL
{
	using System;
	using System.Data;
	using System.Data.Common;
	using DejaVu;
	using DejaVu.Collections.Generic;
	using global::DejaDAL.Abstract;

	/// <summary>
	/// This class encapsulates <see cref="NutrientAnalysis" /> records stored in a Nutrient Analysis table in
	/// a data storage repository.
	/// </summary>
	public class NutrientAnalysis : SnapPlusBase<NutrientAnalysis>
	{
		#region Members and Properties...

		/// <summary>
		/// The field starts true, but every constructor path clears it through _NutrientAnalysis.
		/// </summary>
		private bool m_isDirty = true;
		/// <summary>
		/// Each new instance gets a fresh random ID until the mapper or a caller replaces it.
		/// </summary>
		private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
		private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
		private UndoRedo<Guid> m_sourceID = new UndoRedo<Guid>("sourceID", Guid.Empty);
		private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear", 0);
		private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true);
		private UndoRedo<bool> m_IsSolid = new UndoRedo<bool>("IsSolid", true);
		private UndoRedo<string> m_AnalysisLab = new UndoRedo<string>("AnalysisLab", "missing");
		/// <summary>
		/// Callers expect this text to be in yyyy-MM-dd form; it is stored as a string, not as a
		/// DateTime.
		/// </summary>
		private UndoRedo<string> m_AnalysisDate = new UndoRedo<string>("AnalysisDate", "1980-01-01"); // iso format yyyy-MM-dd
		private UndoRedo<string> m_SampleDate = new UndoRedo<string>("SampleDate", "1980-01-01"); // iso format yyyy-MM-dd
		private UndoRedo<double> m_N = new UndoRedo<double>("N", 0.0);
		private UndoRedo<double> m_NIncorp = new UndoRedo<double>("NIncorp", 0.0);
		private UndoRedo<double> m_NInject = new UndoRedo<double>("NInject", 0.0);
		private UndoRedo<double> m_P2O5 = new UndoRedo<double>("P2O5", 0.0);
		private UndoRedo<double> m_K2O = new UndoRedo<double>("K2O", 0.0);
		private UndoRedo<double> m_S = new UndoRedo<double>("S", 0.0);
		private UndoRedo<double> m_DM = new UndoRedo<double>("DM", 0.0);
		private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");

		/// <summary>
		/// Get/Set the dirty flag to indicate that the data has been modified so that it should be persisted.
		/// </summary>
		public bool IsDirty
		{
			get{return m_isDirty;}
			set{m_isDirty = value;}
		}

		/// <summary>
		/// Get/Set the unique instance ID.
		/// </summary>
		public Guid ID
		{
			get
			{
				return m_ID.Value;
			}
			set
			{
				// Setting the same value does nothing, so no undo step, dirty flag or change event
				// is produced.
				if(value != m_ID.Value)
				{
					string val = value.ToString();
					string actionName = this.GetType().Name + ".ID " + val;
					// A value equal to Guid.Empty is always recorded as an invisible undo step,
					// even when UndoVisible is set.
					if(UndoVisible && val != Guid.Empty.ToString())
						using(UndoRedoManager.Start(actionName))
						{
							// Record for undo, parse the guid passed in as value.
							m_ID.Value = Guid.Parse(val);
							// Set the dirty flag inside the same undo transaction as the value,
							// before Commit.
							IsDirty = true;
							UndoRedoManager.Commit();
							// The change event is raised after Commit, so listeners see the
							// committed value.
							OnPropertyChanged("ID");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							// Record for undo, parse the guid passed in as value.
							m_ID.Value = Guid.Parse(val);
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("ID");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the farmID.
		/// </summary>
		public Guid farmID
		{
			get
			{
				return m_farmID.Value;
			}
			set
			{
				if(value != m_farmID.Value)
				{
					string val = value.ToString();
					string actionName = this.GetType().Name + ".farmID " + val;
					// Assigning Guid.Empty, which clears the link, is always recorded as an
					// invisible undo step.
					if(UndoVisible && val != Guid.Empty.ToString())
						using(UndoRedoManager.Start(actionName))
						{
							// Record for undo, parse the guid passed in as value.
							m_farmID.Value = Guid.Parse(val);
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("farmID");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							// Record for undo, parse the guid passed in as value.
							m_farmID.Value = Guid.Parse(val);
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("farmID");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the sourceID.
		/// </summary>
		public Guid sourceID
		{
			get
			{
				return m_sourceID.Value;
			}
			set
			{
				if(value != m_sourceID.Value)
				{
					string val = value.ToString();
					string actionName = this.GetType().Name + ".sourceID " + val;
					// Assigning Guid.Empty is always recorded as an invisible undo step, whatever
					// UndoVisible says.
					if(UndoVisible && val != Guid.Empty.ToString())
						using(UndoRedoManager.Start(actionName))
						{
							// Record for undo, parse the guid passed in as value.
							m_sourceID.Value = Guid.Parse(val);
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("sourceID");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							// Record for undo, parse the guid passed in as value.
							m_sourceID.Value = Guid.Parse(val);
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("sourceID");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the Year timestamp of when the item was recorded.
		/// </summary>
		public int CropYear
		{
			get
			{
				return m_CropYear.Value;
			}
			set
			{
				if(value != m_CropYear.Value)
				{
					string actionName = string.Concat(this.GetType().Name, ".CropYear ", value);
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_CropYear.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("CropYear");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_CropYear.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("CropYear");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the user input of this Nutrient Analysis record's active/inactive status.
		/// </summary>
		public bool IsActive
		{
			get
			{
				return m_IsActive.Value;
			}
			set
			{
				if(value != m_IsActive.Value)
				{
					string actionName = string.Concat(this.GetType().Name, ".IsActive ", value);
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_IsActive.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("IsActive");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_IsActive.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("IsActive");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the user input to indicate if the analys sample is soild or liquid.
		/// </summary>
		public bool IsSolid
		{
			get
			{
				return m_IsSolid.Value;
			}
			set
			{
				if(value != m_IsSolid.Value)
				{
					string actionName = string.Concat(this.GetType().Name, ".IsSolid ", value);
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_IsSolid.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("IsSolid");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_IsSolid.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("IsSolid");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the AnalysisLab.
		/// </summary>
		public string AnalysisLab
		{
			get
			{
				return m_AnalysisLab.Value;
			}
			set
			{
				if(value != m_AnalysisLab.Value)
				{
					// A null value is stored as an empty string, so the getter never returns null
					// after a set. Setting null over a current empty string is still recorded as a
					// change, because null differs from "".
					string val = value != null ? value : "";
					string actionName = this.GetType().Name + ".AnalysisLab " + val;
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_AnalysisLab.Value = val;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("AnalysisLab");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_AnalysisLab.Value = val;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("AnalysisLab");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the AnalysisDate.
		/// </summary>
		public string AnalysisDate
		{
			get
			{
				return m_AnalysisDate.Value;
			}
			set
			{
				if(value != m_AnalysisDate.Value)
				{
					// Null is stored as "". No check is made that the text is a date in yyyy-MM-dd
					// form.
					string val = value != null ? value : "";
					string actionName = this.GetType().Name + ".AnalysisDate " + val;
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_AnalysisDate.Value = val;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("AnalysisDate");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_AnalysisDate.Value = val;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("AnalysisDate");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the SampleDate.
		/// </summary>
		public string SampleDate
		{
			get
			{
				return m_SampleDate.Value;
			}
			set
			{
				if(value != m_SampleDate.Value)
				{
					string val = value != null ? value : "";
					string actionName = this.GetType().Name + ".SampleDate " + val;
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_SampleDate.Value = val;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("SampleDate");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_SampleDate.Value = val;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("SampleDate");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the N.
		/// </summary>
		public double N
		{
			get
			{
				return m_N.Value;
			}
			set
			{
				// The check uses exact double equality, so a value that differs only by rounding
				// still counts as an edit. Setting NaN is always recorded, because NaN never
				// equals itself.
				if(value != m_N.Value)
				{
					// The action name carries the formatted number, for example
					// "NutrientAnalysis.N 2.5", and the number's format depends on the current
					// culture.
					string actionName = string.Concat(this.GetType().Name, ".N ", value);
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_N.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("N");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_N.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("N");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the NIncorp.
		/// </summary>
		public double NIncorp
		{
			get
			{
				return m_NIncorp.Value;
			}
			set
			{
				if(value != m_NIncorp.Value)
				{
					string actionName = string.Concat(this.GetType().Name, ".NIncorp ", value);
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_NIncorp.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("NIncorp");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_NIncorp.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("NIncorp");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the NInject.
		/// </summary>
		public double NInject
		{
			get
			{
				return m_NInject.Value;
			}
			set
			{
				if(value != m_NInject.Value)
				{
					string actionName = string.Concat(this.GetType().Name, ".NInject ", value);
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_NInject.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("NInject");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_NInject.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("NInject");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the P2O5.
		/// </summary>
		public double P2O5
		{
			get
			{
				return m_P2O5.Value;
			}
			set
			{
				if(value != m_P2O5.Value)
				{
					string actionName = string.Concat(this.GetType().Name, ".P2O5 ", value);
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_P2O5.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("P2O5");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_P2O5.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("P2O5");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the K2O.
		/// </summary>
		public double K2O
		{
			get
			{
				return m_K2O.Value;
			}
			set
			{
				if(value != m_K2O.Value)
				{
					string actionName = string.Concat(this.GetType().Name, ".K2O ", value);
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_K2O.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("K2O");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_K2O.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("K2O");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the S.
		/// </summary>
		public double S
		{
			get
			{
				return m_S.Value;
			}
			set
			{
				if(value != m_S.Value)
				{
					string actionName = string.Concat(this.GetType().Name, ".S ", value);
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_S.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("S");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_S.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("S");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the DM.
		/// </summary>
		public double DM
		{
			get
			{
				return m_DM.Value;
			}
			set
			{
				if(value != m_DM.Value)
				{
					string actionName = string.Concat(this.GetType().Name, ".DM ", value);
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_DM.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("DM");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_DM.Value = value;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("DM");
						}
				}
			}
		}

		/// <summary>
		/// Get/Set the Notes.
		/// </summary>
		public string Notes
		{
			get
			{
				return m_Notes.Value;
			}
			set
			{
				if(value != m_Notes.Value)
				{
					string val = value != null ? value : "";
					string actionName = this.GetType().Name + ".Notes " + val;
					if(UndoVisible)
						using(UndoRedoManager.Start(actionName))
						{
							m_Notes.Value = val;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("Notes");
						}
					else
						using(UndoRedoManager.StartInvisible(actionName))
						{
							m_Notes.Value = val;
							IsDirty = true;
							UndoRedoManager.Commit();
							OnPropertyChanged("Notes");
						}
				}
			}
		}
		#endregion

		#region Setup/Teardown...

        /// <summary>
        /// When true, setters record named undo steps that the user can see; when false, they use
        /// StartInvisible.
        /// </summary>
        bool m_undoVisible;
        public bool UndoVisible {
                get { return m_undoVisible; }
                set { m_undoVisible = value; }
        }

		/// <summary>
		/// Initializes an object in the current state.
		/// </summary>
        public NutrientAnalysis()
		{
			_NutrientAnalysis(true);
		}
		/// <summary>
		/// Initializes an object in the specified state.
		/// </summary>
		public NutrientAnalysis(bool type)
		{
			_NutrientAnalysis(type);
		}

		/// <summary>
		/// The object subscribes to the static UndoRedoManager.UndoRedoDone event here and never
		/// unsubscribes, so every instance stays reachable through that event.
		/// </summary>
		private void _NutrientAnalysis(bool type)
		{
			// Setting all dirty flags to false ensures that we only save the modified fields to the database.
			IsDirty = false;
			UndoVisible = type;
			UndoRedoManager.UndoRedoDone += new EventHandler<UndoRedoDoneEventArgs>(OnUndoRedoManager_UndoRedoDone);
		}
		#endregion

		/// <summary>
		/// Validate the instance's properties, set defaults for strings.
		/// </summary>
		public void Validate()
		{
			// These assignments go through the setters, so they create undo steps and mark the
			// record dirty. Null cannot actually occur after a set, because the setters store ""
			// for null.
			if(AnalysisLab == null) AnalysisLab = "missing";
			if(AnalysisLab.Length == 0) AnalysisLab = "missing";
			if(AnalysisDate == null) AnalysisDate = "1980-01-01";
			if(AnalysisDate.Length == 0) AnalysisDate = "1980-01-01";
			if(SampleDate == null) SampleDate = "1980-01-01";
			if(SampleDate.Length == 0) SampleDate = "1980-01-01";
			// Notes has no non-empty default, so an empty Notes value is allowed.
			if(Notes == null) Notes = "";
		}

		#region Business & static methods

		/// <summary>
		/// Test to see if the object being passed in is equal to this object.
		/// </summary>
		/// <param name="obj">object being tested</param>
		/// <returns>true if the objects being compared against have the same value</returns>
		public override bool Equals(System.Object obj)
		{
			// If parameter is null return false.
			if (obj == null) 
				return false;

			// If parameter is not of the same Type return false.
			if (this.GetType() != obj.GetType()) 
				return false;
			else
			{
				// The doubles are compared with exact ==. A NaN in any numeric field makes a
				// record unequal even to itself.
				bool equal = 
					this.ID == ((NutrientAnalysis)obj).ID &&
					this.farmID == ((NutrientAnalysis)obj).farmID &&
					this.sourceID == ((NutrientAnalysis)obj).sourceID &&
					this.CropYear == ((NutrientAnalysis)obj).CropYear &&
					this.IsActive == ((NutrientAnalysis)obj).IsActive &&
					this.IsSolid == ((NutrientAnalysis)obj).IsSolid &&
					this.AnalysisLab == ((NutrientAnalysis)obj).AnalysisLab &&
					this.AnalysisDate == ((NutrientAnalysis)obj).AnalysisDate &&
					this.SampleDate == ((NutrientAnalysis)obj).SampleDate &&
					this.N == ((NutrientAnalysis)obj).N &&
					this.NIncorp == ((NutrientAnalysis)obj).NIncorp &&
					this.NInject == ((NutrientAnalysis)obj).NInject &&
					this.P2O5 == ((NutrientAnalysis)obj).P2O5 &&
					this.K2O == ((NutrientAnalysis)obj).K2O &&
					this.S == ((NutrientAnalysis)obj).S &&
					this.DM == ((NutrientAnalysis)obj).DM &&
					this.Notes == ((NutrientAnalysis)obj).Notes;

				// Equal records always share an ID, which keeps this consistent with GetHashCode.
				// Because ID is mutable, changing it while the object sits in a hashed collection
				// loses the entry.
				return equal;
			}
		}

		/// <summary>
		/// Unique hashCode for the instance.
		/// </summary>
		/// <returns>returns the hash code for this instance</returns>
		public override int GetHashCode()
		{
			// The ID is unique to the record, so it is used for hashing.
			return ID.GetHashCode();
		}
		#endregion

		#region Nested helper classes: - Mapper

		/// <summary>
		/// Maps a <see cref="IDataRecord"/> instance onto a <see cref="NutrientAnalysis"/> object.
		/// </summary>
		private class Mapper : MapperBase<NutrientAnalysis>
		{
			protected override NutrientAnalysis Map(IDataRecord record)
			{
				try
				{
					// The parameterless constructor turns undo recording on, so each assignment
					// below is recorded as a visible undo step; IsDirty is reset at the end so a
					// freshly loaded record does not count as modified.
					NutrientAnalysis NutrientAnalysisObj = new NutrientAnalysis();
					string strCastField = null;
                    Guid tmpGuid;

					// If the column is missing, the fallback is a new random GUID, not Guid.Empty,
					// so the loaded record still gets a distinct ID.
					try {strCastField = record["ID"].ToString();}
                    catch {strCastField = Guid.NewGuid().ToString();}
					// Any text shorter than a full 36-character GUID, including an empty string
					// from a DBNull column, becomes Guid.Empty. The ID setter ignores a value
					// equal to the current one, so a record with no valid ID keeps the new random
					// ID made at construction.
					if(strCastField.Length < 36) {strCastField = Guid.Empty.ToString();}
                    // TryParse guards against 36-or-more-character text that is not a GUID; on
                    // failure the property keeps its current value instead of throwing.
                    if(Guid.TryParse(strCastField, out tmpGuid)) NutrientAnalysisObj.ID = tmpGuid;

					try {strCastField = record["farmID"].ToString();}
                    catch {strCastField = Guid.Empty.ToString();}
					if(strCastField.Length < 36) {strCastField = Guid.Empty.ToString();}
                    if(Guid.TryParse(strCastField, out tmpGuid)) NutrientAnalysisObj.farmID = tmpGuid;

					try {strCastField = record["sourceID"].ToString();}
                    catch {strCastField = Guid.Empty.ToString();}
					if(strCastField.Length < 36) {strCastField = Guid.Empty.ToString();}
                    if(Guid.TryParse(strCastField, out tmpGuid)) NutrientAnalysisObj.sourceID = tmpGuid;

					try {strCastField = record["CropYear"].ToString();}
					catch {strCastField = "0";}
					// Convert.ToInt32 throws on an empty string, so a DBNull CropYear fails the
					// whole row. Only a missing column falls back to "0".
					NutrientAnalysisObj.CropYear = Convert.ToInt32(strCastField);

					try {strCastField = record["IsActive"].ToString();}
					catch {strCastField = "true";}
					// Convert.ToBoolean accepts only "True" or "False" in any letter case. A
					// DBNull value gives an empty string and throws, and so does a numeric "1" or
					// "0" from the database.
					NutrientAnalysisObj.IsActive = Convert.ToBoolean(strCastField);

					try {strCastField = record["IsSolid"].ToString();}
					catch {strCastField = "true";}
					NutrientAnalysisObj.IsSolid = Convert.ToBoolean(strCastField);

					try {strCastField = record["AnalysisLab"].ToString();}
					catch {strCastField = "missing";}
					// A DBNull lab gives an empty string, not "missing"; only Validate replaces an
					// empty value with the default.
					NutrientAnalysisObj.AnalysisLab = strCastField;

					try {strCastField = record["AnalysisDate"].ToString();}
					catch {strCastField = "1980-01-01";} // iso format yyyy-MM-dd
					NutrientAnalysisObj.AnalysisDate = strCastField;

					try {strCastField = record["SampleDate"].ToString();}
					catch {strCastField = "1980-01-01";} // iso format yyyy-MM-dd
					NutrientAnalysisObj.SampleDate = strCastField;

					try {strCastField = record["N"].ToString();}
					catch {strCastField = "0";}
					NutrientAnalysisObj.N = Convert.ToDouble(strCastField);

					try {strCastField = record["NIncorp"].ToString();}
					catch {strCastField = "0";}
					NutrientAnalysisObj.NIncorp = Convert.ToDouble(strCastField);

					try {strCastField = record["NInject"].ToString();}
					catch {strCastField = "0";}
					NutrientAnalysisObj.NInject = Convert.ToDouble(strCastField);

					try {strCastField = record["P2O5"].ToString();}
					catch {strCastField = "0";}
					NutrientAnalysisObj.P2O5 = Convert.ToDouble(strCastField);

					try {strCastField = record["K2O"].ToString();}
					catch {strCastField = "0";}
					NutrientAnalysisObj.K2O = Convert.ToDouble(strCastField);

					try {strCastField = record["S"].ToString();}
					catch {strCastField = "0";}
					NutrientAnalysisObj.S = Convert.ToDouble(strCastField);

					try {strCastField = record["DM"].ToString();}
					catch {strCastField = "0";}
					NutrientAnalysisObj.DM = Convert.ToDouble(strCastField);

					try {strCastField = record["Notes"].ToString();}
					catch {strCastField = "";}
					NutrientAnalysisObj.Notes = strCastField;
					// Clear the flag last, because every setter call above marked the object
					// dirty.
					NutrientAnalysisObj.IsDirty = false;
					return NutrientAnalysisObj;
				}
				catch
				{
					// Rethrowing here keeps the original stack trace.
					throw;
				}
			}

			/// <summary>
			/// Maps all records in an <see cref="IDataReader"/> onto a <see cref="UndoRedoList{NutrientAnalysis}"/> list.
			/// </summary>
			public UndoRedoList<NutrientAnalysis> MapAll(IDataReader reader)
			{
				UndoRedoList<NutrientAnalysis> NutrientAnalysisList = new UndoRedoList<NutrientAnalysis>();

				while(reader.Read())
				{
					try
					{
						// One row that cannot be mapped stops the whole load and discards the
						// partial list.
						NutrientAnalysisList.Add(this.Map(reader));
					}
					catch
					{
						throw;
					}
				}
				return NutrientAnalysisList;
			}
		}
		#endregion

		#region - ORMapper designed for reading records

		/// <summary>
		/// Mapping strategy class based on the Strategy design pattern used for plugging in a 
		/// mapper that maps <see cref="IDataRecord"/> into a <see cref="NutrientAnalysis"/>.
		/// </summary>
		public class Reader : SnapPlusReaderBase<NutrientAnalysis>
		{
			#region Abstract factory methods..

			/// <summary>
			/// Strategy pattern implementation for mapping an <see cref="IDataRecord"/>
			/// to a <see cref="NutrientAnalysis"/> object.
			/// </summary>
			protected override MapperBase<NutrientAnalysis> GetMapper()
			{
				// A new Mapper is created on every call, and it holds no state.
				return new Mapper();
			}
			#endregion

			#region Constructors..

			/// <summary>
			/// Construct the reader with the default connection string. 
			/// </summary>
			public Reader(){}
			/// <summary>
			/// Constructs the reader with a specific connection string. 
			/// </summary>
			public Reader(string connectionString)
			{
				// Replaces the default connection string used by the parameterless constructor.
				this.ConnectionString = connectionString;
			}
			#endregion
		}
		#endregion
	}
}
