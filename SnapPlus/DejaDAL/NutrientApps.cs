/*
 * Holds one nutrient application record, keeps it in step with DataAccess.Data.NutrientAppsList,
 * and builds it from database rows. Every value sits in a DejaVu UndoRedo wrapper behind a
 * property. A property's setter acts only when the value really changes: it stores the value, sets
 * IsDirty, then raises OnPropertyChanged with the property name. CopyTo pushes all values through
 * those setters onto another instance, and AddToList uses it to update the first list entry that
 * shares an ID, deleting the other matches and saving. The nested Mapper turns each IDataRecord
 * into an instance, putting a default in place of any column it cannot read and clearing IsDirty
 * last, and Reader hands that Mapper to SnapPlusReaderBase.
 */
using System;
using System.Collections.Generic;
using DejaVu.Collections.Generic;


namespace SnapPlus.DejaDAL
{
	/// <summary>
	/// Each instance is one application entry. The field initializers below set its starting
	/// values, and Map's fallbacks for missing columns repeat most of them.
	/// </summary>
	public class NutrientApps : SnapPlusBase<NutrientApps>
	{
			/// <summary>
			/// Starts true, but both constructors clear it, so a new instance begins clean. Any
			/// property change that takes effect sets it again.
			/// </summary>
			bool m_isDirty = true;
			/// <summary>
			/// Each instance gets a fresh random ID, so unsaved objects do not share one; every
			/// other Guid field starts as Guid.Empty.
			/// </summary>
			DejaVu.UndoRedo<Guid> m_ID = new DejaVu.UndoRedo<Guid>("ID", Guid.NewGuid());
			DejaVu.UndoRedo<Guid> m_farmID = new DejaVu.UndoRedo<Guid>("farmID", new Guid());
			DejaVu.UndoRedo<Guid> m_fieldID = new DejaVu.UndoRedo<Guid>("fieldID", new Guid());
			DejaVu.UndoRedo<Guid> m_sourceID = new DejaVu.UndoRedo<Guid>("sourceID", new Guid());
			DejaVu.UndoRedo<string> m_sourceName = new DejaVu.UndoRedo<string>("sourceName", "");
			DejaVu.UndoRedo<Int32> m_CropYear = new DejaVu.UndoRedo<Int32>("CropYear", 0);
			DejaVu.UndoRedo<Int32> m_SeasonCode = new DejaVu.UndoRedo<Int32>("SeasonCode", 0);
			DejaVu.UndoRedo<string> m_Season = new DejaVu.UndoRedo<string>("Season", "");
			/// <summary>
			/// AcresCode starts at -1, not 0, and Map also uses -1 when the column is missing or
			/// empty.
			/// </summary>
			DejaVu.UndoRedo<Int32> m_AcresCode = new DejaVu.UndoRedo<Int32>("AcresCode", -1);
			DejaVu.UndoRedo<Int32> m_TimingCode = new DejaVu.UndoRedo<Int32>("TimingCode", 0);
			/// <summary>
			/// IsSolid and IsActive start true; Map uses "True" for both when their columns cannot
			/// be read.
			/// </summary>
			DejaVu.UndoRedo<bool> m_IsSolid = new DejaVu.UndoRedo<bool>("IsSolid", true);
			DejaVu.UndoRedo<bool> m_IsFrozenGround = new DejaVu.UndoRedo<bool>("IsFrozenGround", false);
			DejaVu.UndoRedo<bool> m_Nitrification = new DejaVu.UndoRedo<bool>("Nitrification", false);
			DejaVu.UndoRedo<Int32> m_Incorp = new DejaVu.UndoRedo<Int32>("Incorp", 0);
			DejaVu.UndoRedo<double> m_Rate = new DejaVu.UndoRedo<double>("Rate", 0.0);
			DejaVu.UndoRedo<string> m_RateUnits = new DejaVu.UndoRedo<string>("RateUnits", "");
			DejaVu.UndoRedo<double> m_TotalApplied = new DejaVu.UndoRedo<double>("TotalApplied", 0.0);
			DejaVu.UndoRedo<double> m_AppliedRate = new DejaVu.UndoRedo<double>("AppliedRate", 0.0);
			DejaVu.UndoRedo<double> m_AppliedAcres = new DejaVu.UndoRedo<double>("AppliedAcres", 0.0);
			/// <summary>
			/// PercentOfField starts at 100, and Map uses 100 only when the column is missing.
			/// </summary>
			DejaVu.UndoRedo<double> m_PercentOfField = new DejaVu.UndoRedo<double>("PercentOfField", 100.0);
			DejaVu.UndoRedo<string> m_appTime = new DejaVu.UndoRedo<string>("appTime", "");
			DejaVu.UndoRedo<string> m_Notes = new DejaVu.UndoRedo<string>("Notes", "");
			DejaVu.UndoRedo<bool> m_IsActual = new DejaVu.UndoRedo<bool>("IsActual", false);
			DejaVu.UndoRedo<bool> m_IsActive = new DejaVu.UndoRedo<bool>("IsActive", true);


		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public NutrientApps()
		{
			// CopyTo and Map also use this parameterless form, so their new instances have
			// UndoVisible on.
			_NutrientApps(true);
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public NutrientApps(bool type)
		{
			// Passing false turns UndoVisible off. Either way, the setters store the value, set
			// the flag and raise the event in the same way.
			_NutrientApps(type);
		}

		/// <summary>
		/// Sets the initial state shared by the constructors.
		/// </summary>
		void _NutrientApps(bool type)
		{
			// The field initializers have already run by now, so this overrides m_isDirty's
			// starting value of true.
			this.IsDirty = false;
			this.UndoVisible = type;
		}

		/// <summary>
		/// to set type TRUE (with undo), FALSE (no undo)
		/// </summary>
		public bool UndoVisible { get; set; }

		/// <summary>
		/// Every setter that changes a value sets this. The constructors clear it, and so does the
		/// end of Map.
		/// </summary>
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}
		
		/// <summary>
		/// AddToList matches entries on ID and GetHashCode hashes only ID, so changing it on an
		/// instance already held in a hashed collection changes its hash.
		/// </summary>
		public Guid ID
		{
			get { return m_ID.Value; }
			set
			{
				// Assigning the current value does nothing: IsDirty keeps its state and no change
				// event fires.
				if (value != m_ID.Value)
				{
					// The Guid is turned into text and parsed back, so the stored value equals the
					// value assigned. An empty Guid takes the same path as any other.
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".ID " + "" + cNewValue;
					
					// Both branches store, set IsDirty and then raise the event, in that order, so
					// handlers already see IsDirty as true.
					if (this.UndoVisible && cNewValue != Guid.Empty.ToString())
					{
						m_ID.Value = Guid.Parse(cNewValue);
						this.IsDirty = true;
						this.OnPropertyChanged("ID");
					}
					else
					{
						m_ID.Value = Guid.Parse(cNewValue);
						this.IsDirty = true;
						this.OnPropertyChanged("ID");
					}
				} // end if 
			}
		} // end property
		
		public Guid farmID
		{
			get { return m_farmID.Value; }
			set
			{
				if (value != m_farmID.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".farmID " + "" + cNewValue;
					
					if (this.UndoVisible && cNewValue != Guid.Empty.ToString())
					{
						m_farmID.Value = Guid.Parse(cNewValue);
						this.IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
					else
					{
						m_farmID.Value = Guid.Parse(cNewValue);
						this.IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
				} // end if 
			}
		} // end property
		
		public Guid fieldID
		{
			get { return m_fieldID.Value; }
			set
			{
				if (value != m_fieldID.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".fieldID " + "" + cNewValue;
					
					if (this.UndoVisible && cNewValue != Guid.Empty.ToString())
					{
						m_fieldID.Value = Guid.Parse(cNewValue);
						this.IsDirty = true;
						this.OnPropertyChanged("fieldID");
					}
					else
					{
						m_fieldID.Value = Guid.Parse(cNewValue);
						this.IsDirty = true;
						this.OnPropertyChanged("fieldID");
					}
				} // end if 
			}
		} // end property
		
		public Guid sourceID
		{
			get { return m_sourceID.Value; }
			set
			{
				if (value != m_sourceID.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".sourceID " + "" + cNewValue;
					
					if (this.UndoVisible && cNewValue != Guid.Empty.ToString())
					{
						m_sourceID.Value = Guid.Parse(cNewValue);
						this.IsDirty = true;
						this.OnPropertyChanged("sourceID");
					}
					else
					{
						m_sourceID.Value = Guid.Parse(cNewValue);
						this.IsDirty = true;
						this.OnPropertyChanged("sourceID");
					}
				} // end if 
			}
		} // end property
		
		public string sourceName
		{
			get { return m_sourceName.Value; }
			set
			{
				// The comparison runs before null is turned into empty text. So assigning null
				// while the stored value is empty still counts as a change: it stores empty text,
				// sets IsDirty and raises the event.
				if (value != m_sourceName.Value)
				{
					string cNewValue = value ?? "";
					string logMsg = this.GetType().Name + ".sourceName " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_sourceName.Value = cNewValue;
						this.IsDirty = true;
						this.OnPropertyChanged("sourceName");
					}
					else
					{
						m_sourceName.Value = cNewValue;
						this.IsDirty = true;
						this.OnPropertyChanged("sourceName");
					}
				} // end if 
			}
		} // end property
		
		public Int32 CropYear
		{
			get { return m_CropYear.Value; }
			set
			{
				if (value != m_CropYear.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".CropYear " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_CropYear.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("CropYear");
					}
					else
					{
						m_CropYear.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("CropYear");
					}
				} // end if 
			}
		} // end property
		
		public Int32 SeasonCode
		{
			get { return m_SeasonCode.Value; }
			set
			{
				if (value != m_SeasonCode.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".SeasonCode " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_SeasonCode.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("SeasonCode");
					}
					else
					{
						m_SeasonCode.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("SeasonCode");
					}
				} // end if 
			}
		} // end property
		
		public string Season
		{
			get { return m_Season.Value; }
			set
			{
				if (value != m_Season.Value)
				{
					string cNewValue = value ?? "";
					string logMsg = this.GetType().Name + ".Season " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_Season.Value = cNewValue;
						this.IsDirty = true;
						this.OnPropertyChanged("Season");
					}
					else
					{
						m_Season.Value = cNewValue;
						this.IsDirty = true;
						this.OnPropertyChanged("Season");
					}
				} // end if 
			}
		} // end property
		
		public Int32 AcresCode
		{
			get { return m_AcresCode.Value; }
			set
			{
				if (value != m_AcresCode.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".AcresCode " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_AcresCode.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("AcresCode");
					}
					else
					{
						m_AcresCode.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("AcresCode");
					}
				} // end if 
			}
		} // end property
		
		public Int32 TimingCode
		{
			get { return m_TimingCode.Value; }
			set
			{
				if (value != m_TimingCode.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".TimingCode " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_TimingCode.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("TimingCode");
					}
					else
					{
						m_TimingCode.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("TimingCode");
					}
				} // end if 
			}
		} // end property
		
		public bool IsSolid
		{
			get { return m_IsSolid.Value; }
			set
			{
				if (value != m_IsSolid.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".IsSolid " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_IsSolid.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("IsSolid");
					}
					else
					{
						m_IsSolid.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("IsSolid");
					}
				} // end if 
			}
		} // end property
		
		public bool IsFrozenGround
		{
			get { return m_IsFrozenGround.Value; }
			set
			{
				if (value != m_IsFrozenGround.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".IsFrozenGround " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_IsFrozenGround.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("IsFrozenGround");
					}
					else
					{
						m_IsFrozenGround.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("IsFrozenGround");
					}
				} // end if 
			}
		} // end property
		
		public bool Nitrification
		{
			get { return m_Nitrification.Value; }
			set
			{
				if (value != m_Nitrification.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".Nitrification " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_Nitrification.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Nitrification");
					}
					else
					{
						m_Nitrification.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Nitrification");
					}
				} // end if 
			}
		} // end property
		
		public Int32 Incorp
		{
			get { return m_Incorp.Value; }
			set
			{
				if (value != m_Incorp.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".Incorp " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_Incorp.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Incorp");
					}
					else
					{
						m_Incorp.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Incorp");
					}
				} // end if 
			}
		} // end property
		
		/// <summary>
		/// The comparison uses exact double equality. Assigning 0.1 + 0.2 over a stored 0.3 counts
		/// as a change, since the sum is 0.30000000000000004, and NaN never equals itself.
		/// </summary>
		public double Rate
		{
			get { return m_Rate.Value; }
			set
			{
				if (value != m_Rate.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".Rate " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_Rate.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Rate");
					}
					else
					{
						m_Rate.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("Rate");
					}
				} // end if 
			}
		} // end property
		
		public string RateUnits
		{
			get { return m_RateUnits.Value; }
			set
			{
				if (value != m_RateUnits.Value)
				{
					string cNewValue = value ?? "";
					string logMsg = this.GetType().Name + ".RateUnits " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_RateUnits.Value = cNewValue;
						this.IsDirty = true;
						this.OnPropertyChanged("RateUnits");
					}
					else
					{
						m_RateUnits.Value = cNewValue;
						this.IsDirty = true;
						this.OnPropertyChanged("RateUnits");
					}
				} // end if 
			}
		} // end property
		
		public double TotalApplied
		{
			get { return m_TotalApplied.Value; }
			set
			{
				if (value != m_TotalApplied.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".TotalApplied " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_TotalApplied.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("TotalApplied");
					}
					else
					{
						m_TotalApplied.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("TotalApplied");
					}
				} // end if 
			}
		} // end property
		
		public double AppliedRate
		{
			get { return m_AppliedRate.Value; }
			set
			{
				if (value != m_AppliedRate.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".AppliedRate " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_AppliedRate.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("AppliedRate");
					}
					else
					{
						m_AppliedRate.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("AppliedRate");
					}
				} // end if 
			}
		} // end property
		
		public double AppliedAcres
		{
			get { return m_AppliedAcres.Value; }
			set
			{
				if (value != m_AppliedAcres.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".AppliedAcres " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_AppliedAcres.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("AppliedAcres");
					}
					else
					{
						m_AppliedAcres.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("AppliedAcres");
					}
				} // end if 
			}
		} // end property
		
		public double PercentOfField
		{
			get { return m_PercentOfField.Value; }
			set
			{
				if (value != m_PercentOfField.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".PercentOfField " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_PercentOfField.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("PercentOfField");
					}
					else
					{
						m_PercentOfField.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("PercentOfField");
					}
				} // end if 
			}
		} // end property
		
		public string appTime
		{
			get { return m_appTime.Value; }
			set
			{
				if (value != m_appTime.Value)
				{
					string cNewValue = value ?? "";
					string logMsg = this.GetType().Name + ".appTime " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_appTime.Value = cNewValue;
						this.IsDirty = true;
						this.OnPropertyChanged("appTime");
					}
					else
					{
						m_appTime.Value = cNewValue;
						this.IsDirty = true;
						this.OnPropertyChanged("appTime");
					}
				} // end if 
			}
		} // end property
		
		public string Notes
		{
			get { return m_Notes.Value; }
			set
			{
				if (value != m_Notes.Value)
				{
					string cNewValue = value ?? "";
					string logMsg = this.GetType().Name + ".Notes " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_Notes.Value = cNewValue;
						this.IsDirty = true;
						this.OnPropertyChanged("Notes");
					}
					else
					{
						m_Notes.Value = cNewValue;
						this.IsDirty = true;
						this.OnPropertyChanged("Notes");
					}
				} // end if 
			}
		} // end property
		
		public bool IsActual
		{
			get { return m_IsActual.Value; }
			set
			{
				if (value != m_IsActual.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".IsActual " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_IsActual.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("IsActual");
					}
					else
					{
						m_IsActual.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("IsActual");
					}
				} // end if 
			}
		} // end property
		
		public bool IsActive
		{
			get { return m_IsActive.Value; }
			set
			{
				if (value != m_IsActive.Value)
				{
					string cNewValue = value.ToString();
					string logMsg = this.GetType().Name + ".IsActive " + "" + cNewValue;
					
					if (this.UndoVisible)
					{
						m_IsActive.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("IsActive");
					}
					else
					{
						m_IsActive.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("IsActive");
					}
				} // end if 
			}
		} // end property
		
		
		
		/// <summary>
		/// Replaces null in the five text properties with empty text through the normal setters, so
		/// any such replacement marks the object dirty and raises its event.
		/// </summary>
		public void Validate()
		{
			if (sourceName == null)
			{
				sourceName = "";
			}
			// Assigning empty text over empty text is stopped by the setter's equality check, so
			// this leaves IsDirty and events untouched.
			if (sourceName.Length == 0)
			{
				sourceName = "";
			}


			if (Season == null)
			{
				Season = "";
			}


			if (RateUnits == null)
			{
				RateUnits = "";
			}


			if (appTime == null)
			{
				appTime = "";
			}
			if (appTime.Length == 0)
			{
				appTime = "";
			}


			if (Notes == null)
			{
				Notes = "";
			}

		} //end of function Validate
		

		/// <summary>
		/// Merges obj into the shared list. Entries match on the same ID, so one ID keeps a
		/// single entry. Returns true only when nothing matched and obj was
		/// appended as a new entry.
		/// </summary>
		public bool AddToList(NutrientApps obj, bool save)
		{
			List<NutrientApps> lits;
			int iCount;
			// The test collects every entry with obj's ID; iCount is taken from this set and
			// drives both the return value and the deletions below.
			lits = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f) { return f.ID.Equals(obj.ID); });
			// iCount is taken before the list changes, so an entry appended below is not counted
			// in it.
			iCount = lits.Count;

			// With no match, obj itself joins the list, not a copy, so later changes to obj are
			// visible through the list.
			if (iCount == 0)
			{
				DataAccess.Data.NutrientAppsList.Add(obj);
			}
			else
			{
				// The first entry with the same ID is updated in place.
				int iFind = lits.FindIndex(delegate(NutrientApps f) { return f.ID.Equals(obj.ID); });
				// FindIndex runs on lits, whose entries all passed the same test, so iFind is 0
				// whenever lits is non-empty. If obj's ID is Guid.Empty, the matches are other
				// empty-ID entries, and obj is appended next to them instead of merged.
				if (iFind < 0 || lits[iFind] == null || lits[iFind].ID.Equals(Guid.Empty))
				{
					DataAccess.Data.NutrientAppsList.Add(obj);
				}
				else
				{
					// CopyTo writes obj's values onto the object already in the list, through its
					// setters, and keeps that entry's ID. The returned reference is that same
					// object, so the list sees the update without reinserting it.
					NutrientApps Tobj = lits[iFind];
					Tobj = obj.CopyTo(Tobj.ID, Tobj);
				}
			}

			// Example: three entries share obj's ID, so iCount is 3. Entry 0 is updated, entries 1
			// and 2 go to DataAccess.Data.Delete, the type is saved, and the method returns false.
			// If save is also true, Save runs a second time.
			if (iCount > 0)
			{
				for (int i = 1; i < iCount; i++)
				{
					DataAccess.Data.Delete(lits[i]);
				}
				DataAccess.Data.Save(typeof(NutrientApps), false);
			}

			if (save)
			{
				DataAccess.Data.Save(typeof(NutrientApps), false);
			}

			return iCount == 0;
		} // end of function AddToList

		/// <summary>
		/// Copies every property from this instance onto obj through its setters, so each field
		/// that differs marks obj dirty and raises its event, while equal fields raise nothing.
		/// When obj is null, a new instance is filled and returned.
		/// </summary>
		public NutrientApps CopyTo(Guid objID, NutrientApps obj)
		{
			if (obj == null)
			{
				obj = new NutrientApps();
			}
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.fieldID = this.fieldID;
			obj.sourceID = this.sourceID;
			obj.sourceName = this.sourceName;
			obj.CropYear = this.CropYear;
			obj.SeasonCode = this.SeasonCode;
			obj.Season = this.Season;
			obj.AcresCode = this.AcresCode;
			obj.TimingCode = this.TimingCode;
			obj.IsSolid = this.IsSolid;
			obj.IsFrozenGround = this.IsFrozenGround;
			obj.Nitrification = this.Nitrification;
			obj.Incorp = this.Incorp;
			obj.Rate = this.Rate;
			obj.RateUnits = this.RateUnits;
			obj.TotalApplied = this.TotalApplied;
			obj.AppliedRate = this.AppliedRate;
			obj.AppliedAcres = this.AppliedAcres;
			obj.PercentOfField = this.PercentOfField;
			obj.appTime = this.appTime;
			obj.Notes = this.Notes;
			obj.IsActual = this.IsActual;
			obj.IsActive = this.IsActive;

			// ID is copied first and then replaced by objID unless objID is empty. Passing
			// Guid.Empty gives an exact copy that includes this.ID, while AddToList passes the
			// target's own ID so the target keeps it.
			if (!objID.Equals(Guid.Empty))
			{
				obj.ID = objID;
			}

			return obj;
		} // end of function CopyTo

		/// <summary>
		/// Compares all 24 data properties by value, but not IsDirty or UndoVisible. Strings
		/// compare by content and doubles exactly, and the types must match exactly, so an instance
		/// of a subclass never equals one of this class.
		/// </summary>
		public override bool Equals(object obj)
		{
			// If parameter is null return false.
			if (obj == null)
			{
				return false;
			}
			
			// If parameter is not a NutrientApps return false.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			
			// Return true if the fields match:
			return ID == ((NutrientApps)obj).ID 
			&& farmID == ((NutrientApps)obj).farmID 
			&& fieldID == ((NutrientApps)obj).fieldID 
			&& sourceID == ((NutrientApps)obj).sourceID 
			&& sourceName == ((NutrientApps)obj).sourceName 
			&& CropYear == ((NutrientApps)obj).CropYear 
			&& SeasonCode == ((NutrientApps)obj).SeasonCode 
			&& Season == ((NutrientApps)obj).Season 
			&& AcresCode == ((NutrientApps)obj).AcresCode 
			&& TimingCode == ((NutrientApps)obj).TimingCode 
			&& IsSolid == ((NutrientApps)obj).IsSolid 
			&& IsFrozenGround == ((NutrientApps)obj).IsFrozenGround 
			&& Nitrification == ((NutrientApps)obj).Nitrification 
			&& Incorp == ((NutrientApps)obj).Incorp 
			&& Rate == ((NutrientApps)obj).Rate 
			&& RateUnits == ((NutrientApps)obj).RateUnits 
			&& TotalApplied == ((NutrientApps)obj).TotalApplied 
			&& AppliedRate == ((NutrientApps)obj).AppliedRate 
			&& AppliedAcres == ((NutrientApps)obj).AppliedAcres 
			&& PercentOfField == ((NutrientApps)obj).PercentOfField 
			&& appTime == ((NutrientApps)obj).appTime 
			&& Notes == ((NutrientApps)obj).Notes 
			&& IsActual == ((NutrientApps)obj).IsActual 
			&& IsActive == ((NutrientApps)obj).IsActive;
		} //end of function Equals

		/// <summary>
		/// Hashes only ID. Instances that are equal under Equals share an ID and so share a hash.
		/// Two entries with the same ID but different values get the same hash and are then told
		/// apart by Equals.
		/// </summary>
		public override int GetHashCode() 
		{ 
			return ID.GetHashCode(); 
		}// end of function GetHashCode

		#region SQLMapper

		/// <summary>
		/// Private to this class; in this file it is reached only through Reader.GetMapper.
		/// </summary>
		class Mapper : global::DejaDAL.Abstract.MapperBase<NutrientApps>
		{
			protected override NutrientApps Map(System.Data.IDataRecord record)
			{
				try
				{
					// Starts from a new instance, so any field left unset keeps its initial value,
					// including a random ID.
					NutrientApps item = new NutrientApps();
			

					string cTemp = null;
					Guid wGuid;

					// A missing ID column yields a fresh random Guid. A NULL column reads as empty
					// text, which is shorter than 36 characters and becomes Guid.Empty, so the row
					// maps to an empty ID. The 36-character test also turns the 32-digit form
					// without hyphens into Guid.Empty.
					try { cTemp = record["ID"].ToString(); }
					catch { cTemp = Guid.NewGuid().ToString(); }
					if (cTemp.Length < 36) { cTemp = new Guid().ToString(); }
					if (Guid.TryParse(cTemp, out wGuid)) { item.ID = wGuid; }
					// The other Guid columns become Guid.Empty whether they are missing, NULL or
					// too short. Text that fails TryParse leaves the instance's empty default.
					try { cTemp = record["farmID"].ToString(); }
					catch { cTemp = new Guid().ToString(); }
					if (cTemp.Length < 36) { cTemp = new Guid().ToString(); }
					if (Guid.TryParse(cTemp, out wGuid)) { item.farmID = wGuid; }
					try { cTemp = record["fieldID"].ToString(); }
					catch { cTemp = new Guid().ToString(); }
					if (cTemp.Length < 36) { cTemp = new Guid().ToString(); }
					if (Guid.TryParse(cTemp, out wGuid)) { item.fieldID = wGuid; }
					try { cTemp = record["sourceID"].ToString(); }
					catch { cTemp = new Guid().ToString(); }
					if (cTemp.Length < 36) { cTemp = new Guid().ToString(); }
					if (Guid.TryParse(cTemp, out wGuid)) { item.sourceID = wGuid; }
					try { cTemp = record["sourceName"].ToString(); }
					catch { cTemp = ""; }
					// Text columns are taken as read, and a NULL column becomes empty text because
					// DBNull converts to an empty string.
					item.sourceName = cTemp;
					try { cTemp = record["CropYear"].ToString(); }
					catch { cTemp = "0"; }
					// An empty value, such as a NULL column, reads as the default; a non-numeric
					// string still throws and the outer catch rethrows it.
					if (cTemp == "") cTemp = "0";
					item.CropYear = Convert.ToInt32(cTemp);
					try { cTemp = record["SeasonCode"].ToString(); }
					catch { cTemp = "0"; }
					if (cTemp == "") cTemp = "0";
					item.SeasonCode = Convert.ToInt32(cTemp);
					try { cTemp = record["Season"].ToString(); }
					catch { cTemp = ""; }
					item.Season = cTemp;
					try { cTemp = record["AcresCode"].ToString(); }
					catch { cTemp = "-1"; }
					if (cTemp == "") cTemp = "-1";
					// AcresCode keeps -1 for both a missing and an empty column, which matches the
					// field's starting value.
					item.AcresCode = Convert.ToInt32(cTemp);
					try { cTemp = record["TimingCode"].ToString(); }
					catch { cTemp = "0"; }
					if (cTemp == "") cTemp = "0";
					item.TimingCode = Convert.ToInt32(cTemp);
					try { cTemp = record["IsSolid"].ToString(); }
					catch { cTemp = "True"; }
					// Convert.ToBoolean accepts only the words True or False, in any case and with
					// surrounding spaces. A NULL column, read as empty text, or text such as "1"
					// throws, and the exception leaves Map.
					item.IsSolid = Convert.ToBoolean(cTemp);
					try { cTemp = record["IsFrozenGround"].ToString(); }
					catch { cTemp = "False"; }
					item.IsFrozenGround = Convert.ToBoolean(cTemp);
					try { cTemp = record["Nitrification"].ToString(); }
					catch { cTemp = "False"; }
					item.Nitrification = Convert.ToBoolean(cTemp);
					try { cTemp = record["Incorp"].ToString(); }
					catch { cTemp = "0"; }
					if (cTemp == "") cTemp = "0";
					item.Incorp = Convert.ToInt32(cTemp);
					try { cTemp = record["Rate"].ToString(); }
					catch { cTemp = "0"; }
					if (cTemp == "") cTemp = "0";
					item.Rate = Convert.ToDouble(cTemp);
					try { cTemp = record["RateUnits"].ToString(); }
					catch { cTemp = ""; }
					item.RateUnits = cTemp;
					try { cTemp = record["TotalApplied"].ToString(); }
					catch { cTemp = "0"; }
					if (cTemp == "") cTemp = "0";
					item.TotalApplied = Convert.ToDouble(cTemp);
					try { cTemp = record["AppliedRate"].ToString(); }
					catch { cTemp = "0"; }
					if (cTemp == "") cTemp = "0";
					item.AppliedRate = Convert.ToDouble(cTemp);
					try { cTemp = record["AppliedAcres"].ToString(); }
					catch { cTemp = "0"; }
					if (cTemp == "") cTemp = "0";
					item.AppliedAcres = Convert.ToDouble(cTemp);
					try { cTemp = record["PercentOfField"].ToString(); }
					catch { cTemp = "100"; }
					// A missing column gives 100, but an empty value gives 0.
					if (cTemp == "") cTemp = "0";
					item.PercentOfField = Convert.ToDouble(cTemp);
					try { cTemp = record["appTime"].ToString(); }
					catch { cTemp = ""; }
					item.appTime = cTemp;
					try { cTemp = record["Notes"].ToString(); }
					catch { cTemp = ""; }
					item.Notes = cTemp;
					try { cTemp = record["IsActual"].ToString(); }
					catch { cTemp = "False"; }
					item.IsActual = Convert.ToBoolean(cTemp);
					try { cTemp = record["IsActive"].ToString(); }
					catch { cTemp = "True"; }
					item.IsActive = Convert.ToBoolean(cTemp);

					// have to set after values are set
					item.IsDirty = false;
					return item;
				}
				catch
				{
					// Rethrows with the original stack, so one bad row ends the whole read instead
					// of producing a partly filled item.
					throw;
				}
			} // end of function Map
			
			/// <summary>
			/// Reads rows until the reader runs out, mapping each one in order. An exception from
			/// any row propagates, and the partly filled list is lost. Each item comes out with
			/// IsDirty false.
			/// </summary>
			public DejaVu.Collections.Generic.UndoRedoList<NutrientApps> MapAll(System.Data.IDataReader reader)
			{
				DejaVu.Collections.Generic.UndoRedoList<NutrientApps> wlist = new DejaVu.Collections.Generic.UndoRedoList<NutrientApps>();
				while (reader.Read()) { try { wlist.Add(Map(reader)); } catch { throw; } }
				return wlist;
			} // end of function MapAll
		} // end of class Mapper
		
		/// <summary>
		/// The public way to load rows: it hands the private Mapper to SnapPlusReaderBase. The
		/// string constructor sets ConnectionString, and the parameterless one leaves it unchanged.
		/// </summary>
		public class Reader : SnapPlusReaderBase<NutrientApps>
		{
			protected override global::DejaDAL.Abstract.MapperBase<NutrientApps> GetMapper() { return new NutrientApps.Mapper(); }
			public Reader() { }
			public Reader(string connectionString) { this.ConnectionString = connectionString; }
		}
		
		#endregion
	}
}
