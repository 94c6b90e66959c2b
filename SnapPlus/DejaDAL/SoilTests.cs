/*
 * Holds one soil test record, with its ID, farm and field IDs, lab details and averaged soil
 * readings, and maps it to and from database rows. Each value sits in a named UndoRedo wrapper.
 * Its public property setter ignores an unchanged value; otherwise it stores the new one, sets
 * IsDirty and raises a change notification. The nested Mapper turns each IDataRecord into a
 * SoilTests, filling in defaults for missing or blank columns, and Reader hands that Mapper to the
 * shared reader base. AddToList merges an instance into DataAccess.Data.SoilTestsList by ID and
 * can save that list.
 */
using System;
using System.Data;
using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
	///<summary>The object class for SoilTests.</summary>
	public class SoilTests : SnapPlusBase<SoilTests>
	{
		/// <summary>
		/// Starts true, but both constructors clear it through _SoilTests, so a new instance begins
		/// clean; any later setter call that changes a value sets it again.
		/// </summary>
		private bool m_isDirty = true;
	
		/// <summary>
		/// Each instance gets its own random ID at construction. The Mapper and CopyTo overwrite it
		/// when they load or copy a record.
		/// </summary>
		private DejaVu.UndoRedo<System.Guid> m_ID = new DejaVu.UndoRedo<System.Guid>("ID", Guid.NewGuid());
		private DejaVu.UndoRedo<System.Guid> m_farmID = new DejaVu.UndoRedo<System.Guid>("farmID", default(Guid));
		private DejaVu.UndoRedo<System.Guid> m_fieldID = new DejaVu.UndoRedo<System.Guid>("fieldID", default(Guid));
		/// <summary>
		/// The date is kept as text. This default is the same value that Validate and the Mapper
		/// fall back to, so an unset date always reads the same way.
		/// </summary>
		private DejaVu.UndoRedo<string> m_TestDate = new DejaVu.UndoRedo<string>("TestDate", "1980-01-01");
		private DejaVu.UndoRedo<string> m_LabName = new DejaVu.UndoRedo<string>("LabName", "");
		private DejaVu.UndoRedo<string> m_LabNumber = new DejaVu.UndoRedo<string>("LabNumber", "");
		/// <summary>
		/// Each numeric reading starts at zero. The Mapper also turns a blank or missing column
		/// into zero, so a zero cannot tell an absent reading from a measured one.
		/// </summary>
		private DejaVu.UndoRedo<double> m_SampleDensity = new DejaVu.UndoRedo<double>("SampleDensity", 0);
		private DejaVu.UndoRedo<double> m_PlowDepth = new DejaVu.UndoRedo<double>("PlowDepth", 0.00);
		private DejaVu.UndoRedo<double> m_AvgpH = new DejaVu.UndoRedo<double>("AvgpH", 0.00);
		private DejaVu.UndoRedo<double> m_AvgOM = new DejaVu.UndoRedo<double>("AvgOM", 0.00);
		private DejaVu.UndoRedo<double> m_AvgP = new DejaVu.UndoRedo<double>("AvgP", 0.00);
		private DejaVu.UndoRedo<double> m_AvgP_Raw = new DejaVu.UndoRedo<double>("AvgP_Raw", 0.00);
		private DejaVu.UndoRedo<double> m_AvgK = new DejaVu.UndoRedo<double>("AvgK", 0.00);
		private DejaVu.UndoRedo<double> m_AvgCa = new DejaVu.UndoRedo<double>("AvgCa", 0.00);
		private DejaVu.UndoRedo<double> m_AvgMg = new DejaVu.UndoRedo<double>("AvgMg", 0.00);
		private DejaVu.UndoRedo<double> m_AvgCEC = new DejaVu.UndoRedo<double>("AvgCEC", 0.00);
		private DejaVu.UndoRedo<double> m_AvgB = new DejaVu.UndoRedo<double>("AvgB", 0.00);
		private DejaVu.UndoRedo<double> m_AvgMn = new DejaVu.UndoRedo<double>("AvgMn", 0.00);
		private DejaVu.UndoRedo<double> m_AvgZn = new DejaVu.UndoRedo<double>("AvgZn", 0.00);
		private DejaVu.UndoRedo<double> m_AvgS = new DejaVu.UndoRedo<double>("AvgS", 0.00);
		private DejaVu.UndoRedo<double> m_AvgCu = new DejaVu.UndoRedo<double>("AvgCu", 0.00);
		private DejaVu.UndoRedo<double> m_AvgFe = new DejaVu.UndoRedo<double>("AvgFe", 0.00);
		private DejaVu.UndoRedo<double> m_AvgBpH = new DejaVu.UndoRedo<double>("AvgBpH", 0.00);
		private DejaVu.UndoRedo<double> m_AdjLimeRec = new DejaVu.UndoRedo<double>("AdjLimeRec", 0.00);
		private DejaVu.UndoRedo<double> m_FieldLimeRec = new DejaVu.UndoRedo<double>("FieldLimeRec", 0.00);
		private DejaVu.UndoRedo<bool> m_HasPotatoes = new DejaVu.UndoRedo<bool>("HasPotatoes", false);
		private DejaVu.UndoRedo<int> m_LastLimeYear = new DejaVu.UndoRedo<int>("LastLimeYear", 0);
		private DejaVu.UndoRedo<double> m_MinApp = new DejaVu.UndoRedo<double>("MinApp", 0.00);
		private DejaVu.UndoRedo<double> m_TargetpH = new DejaVu.UndoRedo<double>("TargetpH", 0.00);
		private DejaVu.UndoRedo<string> m_Notes = new DejaVu.UndoRedo<string>("Notes", "");
		private DejaVu.UndoRedo<int> m_FirstValidYear = new DejaVu.UndoRedo<int>("FirstValidYear", 0);
		private DejaVu.UndoRedo<string> m_SpecialNotes = new DejaVu.UndoRedo<string>("SpecialNotes", "");

		///<summary>Normally this shouldn't be used. It's implemented for XMLSerializer.</summary>
		public SoilTests()
		{
			// The parameterless path makes UndoVisible true. CopyTo and the Mapper both build new
			// instances this way.
			_SoilTests(true);
		}

		public SoilTests(bool type)
		{
			_SoilTests(type);
		}

		/// <summary>
		/// Shared by both constructors: it marks the instance clean and records the flag that the
		/// setters branch on.
		/// </summary>
		private void _SoilTests(bool type)
		{
			this.IsDirty = false;
			this.UndoVisible = type;
		}

		/// <summary>
		/// Every setter checks this flag, but both of its branches store the value, set IsDirty and
		/// raise the notification in the same order, so the flag does not change what ends up
		/// stored.
		/// </summary>
		public bool UndoVisible { get; set; }

		///<summary>Required by SnapPlusBase.</summary>
		public bool IsDirty
		{
			// Plain backing flag. Only the setters, the constructors and the Mapper write it, and
			// nothing in this class clears it after a change.
			get => m_isDirty;
			set => m_isDirty = value;
		}

		/// <summary>
		/// Setting the ID does not touch DataAccess.Data.SoilTestsList. AddToList and Equals look
		/// entries up by this value, and GetHashCode is built from it.
		/// </summary>
		public System.Guid ID
		{
			get => m_ID.Value;
			set
			{
				// Guid equality is by value, so assigning the same ID again stores nothing, leaves
				// IsDirty as it was and raises no notification.
				if (!value.Equals(this.m_ID.Value))
				{
					// The Guid is formatted and parsed back, which yields the same Guid, so the
					// stored value equals the one passed in.
					string newVal = value.ToString();
					
					// Guid.Empty is stored as well: the else branch takes it and runs the same
					// three steps.
					if (this.UndoVisible && (newVal != Guid.Empty.ToString()))
					{
						this.m_ID.Value = Guid.Parse(newVal);
						
						this.IsDirty = true;
						this.OnPropertyChanged("ID");
					}
					else
					{
						this.m_ID.Value = Guid.Parse(newVal);
						
						this.IsDirty = true;
						this.OnPropertyChanged("ID");
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as ID. The Mapper sets the empty Guid when the farmID column is blank or
		/// missing.
		/// </summary>
		public System.Guid farmID
		{
			get => m_farmID.Value;
			set
			{
				if (!value.Equals(this.m_farmID.Value))
				{
					string newVal = value.ToString();
					
					if (this.UndoVisible && (newVal != Guid.Empty.ToString()))
					{
						this.m_farmID.Value = Guid.Parse(newVal);
						
						this.IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
					else
					{
						this.m_farmID.Value = Guid.Parse(newVal);
						
						this.IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
				}
			}
		}

		public System.Guid fieldID
		{
			get => m_fieldID.Value;
			set
			{
				if (!value.Equals(this.m_fieldID.Value))
				{
					string newVal = value.ToString();
					
					if (this.UndoVisible && (newVal != Guid.Empty.ToString()))
					{
						this.m_fieldID.Value = Guid.Parse(newVal);
						
						this.IsDirty = true;
						this.OnPropertyChanged("fieldID");
					}
					else
					{
						this.m_fieldID.Value = Guid.Parse(newVal);
						
						this.IsDirty = true;
						this.OnPropertyChanged("fieldID");
					}
				}
			}
		}

		public string TestDate
		{
			get => m_TestDate.Value;
			set
			{
				if (value != this.m_TestDate.Value)
				{
					// A null becomes an empty string before storing. If the stored date is already
					// empty, setting null still passes the != check (null differs from ""), so it
					// stores "" again, sets IsDirty and raises TestDate, even though the value
					// does not change.
					string newVal = (value ?? "");
					
					if (this.UndoVisible)
					{
						this.m_TestDate.Value = newVal;
						
						this.IsDirty = true;
						this.OnPropertyChanged("TestDate");
					}
					else
					{
						this.m_TestDate.Value = newVal;
						
						this.IsDirty = true;
						this.OnPropertyChanged("TestDate");
					}
				}
			}
		}

		/// <summary>
		/// Same null-to-empty handling as TestDate, so the getter never returns null through this
		/// setter.
		/// </summary>
		public string LabName
		{
			get => m_LabName.Value;
			set
			{
				if (value != this.m_LabName.Value)
				{
					string newVal = (value ?? "");
					
					if (this.UndoVisible)
					{
						this.m_LabName.Value = newVal;
						
						this.IsDirty = true;
						this.OnPropertyChanged("LabName");
					}
					else
					{
						this.m_LabName.Value = newVal;
						
						this.IsDirty = true;
						this.OnPropertyChanged("LabName");
					}
				}
			}
		}

		public string LabNumber
		{
			get => m_LabNumber.Value;
			set
			{
				if (value != this.m_LabNumber.Value)
				{
					string newVal = (value ?? "");
					
					if (this.UndoVisible)
					{
						this.m_LabNumber.Value = newVal;
						
						this.IsDirty = true;
						this.OnPropertyChanged("LabNumber");
					}
					else
					{
						this.m_LabNumber.Value = newVal;
						
						this.IsDirty = true;
						this.OnPropertyChanged("LabNumber");
					}
				}
			}
		}

		/// <summary>
		/// Double setters compare with !=. Setting NaN always passes that check, because NaN is
		/// never equal to itself, so each such assignment sets IsDirty and raises a notification.
		/// </summary>
		public double SampleDensity
		{
			get => m_SampleDensity.Value;
			set
			{
				if (value != this.m_SampleDensity.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_SampleDensity.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("SampleDensity");
					}
					else
					{
						this.m_SampleDensity.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("SampleDensity");
					}
				}
			}
		}

		public double PlowDepth
		{
			get => m_PlowDepth.Value;
			set
			{
				if (value != this.m_PlowDepth.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_PlowDepth.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("PlowDepth");
					}
					else
					{
						this.m_PlowDepth.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("PlowDepth");
					}
				}
			}
		}

		public double AvgpH
		{
			get => m_AvgpH.Value;
			set
			{
				if (value != this.m_AvgpH.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgpH.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgpH");
					}
					else
					{
						this.m_AvgpH.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgpH");
					}
				}
			}
		}

		public double AvgOM
		{
			get => m_AvgOM.Value;
			set
			{
				if (value != this.m_AvgOM.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgOM.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgOM");
					}
					else
					{
						this.m_AvgOM.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgOM");
					}
				}
			}
		}

		public double AvgP
		{
			get => m_AvgP.Value;
			set
			{
				if (value != this.m_AvgP.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgP.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgP");
					}
					else
					{
						this.m_AvgP.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgP");
					}
				}
			}
		}

		public double AvgP_Raw
		{
			get => m_AvgP_Raw.Value;
			set
			{
				if (value != this.m_AvgP_Raw.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgP_Raw.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgP_Raw");
					}
					else
					{
						this.m_AvgP_Raw.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgP_Raw");
					}
				}
			}
		}

		public double AvgK
		{
			get => m_AvgK.Value;
			set
			{
				if (value != this.m_AvgK.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgK.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgK");
					}
					else
					{
						this.m_AvgK.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgK");
					}
				}
			}
		}

		public double AvgCa
		{
			get => m_AvgCa.Value;
			set
			{
				if (value != this.m_AvgCa.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgCa.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgCa");
					}
					else
					{
						this.m_AvgCa.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgCa");
					}
				}
			}
		}

		public double AvgMg
		{
			get => m_AvgMg.Value;
			set
			{
				if (value != this.m_AvgMg.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgMg.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgMg");
					}
					else
					{
						this.m_AvgMg.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgMg");
					}
				}
			}
		}

		public double AvgCEC
		{
			get => m_AvgCEC.Value;
			set
			{
				if (value != this.m_AvgCEC.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgCEC.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgCEC");
					}
					else
					{
						this.m_AvgCEC.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgCEC");
					}
				}
			}
		}

		public double AvgB
		{
			get => m_AvgB.Value;
			set
			{
				if (value != this.m_AvgB.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgB.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgB");
					}
					else
					{
						this.m_AvgB.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgB");
					}
				}
			}
		}

		public double AvgMn
		{
			get => m_AvgMn.Value;
			set
			{
				if (value != this.m_AvgMn.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgMn.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgMn");
					}
					else
					{
						this.m_AvgMn.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgMn");
					}
				}
			}
		}

		public double AvgZn
		{
			get => m_AvgZn.Value;
			set
			{
				if (value != this.m_AvgZn.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgZn.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgZn");
					}
					else
					{
						this.m_AvgZn.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgZn");
					}
				}
			}
		}

		public double AvgS
		{
			get => m_AvgS.Value;
			set
			{
				if (value != this.m_AvgS.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgS.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgS");
					}
					else
					{
						this.m_AvgS.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgS");
					}
				}
			}
		}

		public double AvgCu
		{
			get => m_AvgCu.Value;
			set
			{
				if (value != this.m_AvgCu.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgCu.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgCu");
					}
					else
					{
						this.m_AvgCu.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgCu");
					}
				}
			}
		}

		public double AvgFe
		{
			get => m_AvgFe.Value;
			set
			{
				if (value != this.m_AvgFe.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgFe.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgFe");
					}
					else
					{
						this.m_AvgFe.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgFe");
					}
				}
			}
		}

		public double AvgBpH
		{
			get => m_AvgBpH.Value;
			set
			{
				if (value != this.m_AvgBpH.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AvgBpH.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgBpH");
					}
					else
					{
						this.m_AvgBpH.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AvgBpH");
					}
				}
			}
		}

		public double AdjLimeRec
		{
			get => m_AdjLimeRec.Value;
			set
			{
				if (value != this.m_AdjLimeRec.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_AdjLimeRec.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AdjLimeRec");
					}
					else
					{
						this.m_AdjLimeRec.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("AdjLimeRec");
					}
				}
			}
		}

		public double FieldLimeRec
		{
			get => m_FieldLimeRec.Value;
			set
			{
				if (value != this.m_FieldLimeRec.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_FieldLimeRec.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("FieldLimeRec");
					}
					else
					{
						this.m_FieldLimeRec.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("FieldLimeRec");
					}
				}
			}
		}

		/// <summary>
		/// Bool and int setters compare with Equals instead of !=. For these types the result is
		/// the same.
		/// </summary>
		public bool HasPotatoes
		{
			get => m_HasPotatoes.Value;
			set
			{
				if (!value.Equals(this.m_HasPotatoes.Value))
				{
					
					
					if (this.UndoVisible)
					{
						this.m_HasPotatoes.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("HasPotatoes");
					}
					else
					{
						this.m_HasPotatoes.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("HasPotatoes");
					}
				}
			}
		}

		public int LastLimeYear
		{
			get => m_LastLimeYear.Value;
			set
			{
				if (!value.Equals(this.m_LastLimeYear.Value))
				{
					
					
					if (this.UndoVisible)
					{
						this.m_LastLimeYear.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("LastLimeYear");
					}
					else
					{
						this.m_LastLimeYear.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("LastLimeYear");
					}
				}
			}
		}

		public double MinApp
		{
			get => m_MinApp.Value;
			set
			{
				if (value != this.m_MinApp.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_MinApp.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("MinApp");
					}
					else
					{
						this.m_MinApp.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("MinApp");
					}
				}
			}
		}

		public double TargetpH
		{
			get => m_TargetpH.Value;
			set
			{
				if (value != this.m_TargetpH.Value)
				{
					
					
					if (this.UndoVisible)
					{
						this.m_TargetpH.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("TargetpH");
					}
					else
					{
						this.m_TargetpH.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("TargetpH");
					}
				}
			}
		}

		/// <summary>
		/// A null Notes is stored as "", the same as for the other string properties.
		/// </summary>
		public string Notes
		{
			get => m_Notes.Value;
			set
			{
				if (value != this.m_Notes.Value)
				{
					string newVal = (value ?? "");
					
					if (this.UndoVisible)
					{
						this.m_Notes.Value = newVal;
						
						this.IsDirty = true;
						this.OnPropertyChanged("Notes");
					}
					else
					{
						this.m_Notes.Value = newVal;
						
						this.IsDirty = true;
						this.OnPropertyChanged("Notes");
					}
				}
			}
		}

		public int FirstValidYear
		{
			get => m_FirstValidYear.Value;
			set
			{
				if (!value.Equals(this.m_FirstValidYear.Value))
				{
					
					
					if (this.UndoVisible)
					{
						this.m_FirstValidYear.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("FirstValidYear");
					}
					else
					{
						this.m_FirstValidYear.Value = value;
						
						this.IsDirty = true;
						this.OnPropertyChanged("FirstValidYear");
					}
				}
			}
		}

		public string SpecialNotes
		{
			get => m_SpecialNotes.Value;
			set
			{
				if (value != this.m_SpecialNotes.Value)
				{
					string newVal = (value ?? "");
					
					if (this.UndoVisible)
					{
						this.m_SpecialNotes.Value = newVal;
						
						this.IsDirty = true;
						this.OnPropertyChanged("SpecialNotes");
					}
					else
					{
						this.m_SpecialNotes.Value = newVal;
						
						this.IsDirty = true;
						this.OnPropertyChanged("SpecialNotes");
					}
				}
			}
		}

		/// <summary>Make sure none of the important string fields are null.</summary>
		public void Validate()
		{
			// Testing for TestDate
			if (TestDate == null)
			{
				TestDate = "1980-01-01"; 
			}
			// A null date is already replaced by the default just above. An empty date gets the
			// default here, and because the value changes, the setter sets IsDirty.
			if (TestDate.Length == 0)
			{
				TestDate = "1980-01-01";
			}
		
			// Testing for LabName
			if (LabName == null)
			{
				LabName = ""; 
			}
		
			// Testing for LabNumber
			if (LabNumber == null)
			{
				LabNumber = ""; 
			}
		
			// Testing for Notes
			if (Notes == null)
			{
				Notes = ""; 
			}
			// Setting "" onto an empty string matches the stored value, so the setter returns
			// without setting IsDirty.
			if (Notes.Length == 0)
			{
				Notes = "";
			}
		
			// Testing for SpecialNotes
			if (SpecialNotes == null)
			{
				SpecialNotes = ""; 
			}
			if (SpecialNotes.Length == 0)
			{
				SpecialNotes = "";
			}
		
		}

		// List
		public bool AddToList(SoilTests obj, bool save)
		{
			// A match is an entry sharing the ID, so the field's other soil tests are not matches.
			var lst = DataAccess.Data.SoilTestsList.FindAll(f => (f.ID.Equals(obj.ID)));
			// Number of entries already in the shared list with obj's ID. The return value and the
			// clean-up below both depend on this count.
			var cnt = lst.Count;

			// No entry shares the ID, so obj itself, not a copy, joins the shared list.
			if (cnt == 0)
			{
				DataAccess.Data.SoilTestsList.Add(obj);
			}
			else
			{
				// Searches only within the entries that share the ID, and also requires the same
				// fieldID. An entry with that ID under a different field does not count here.
				var indx = lst.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)));

				// No match on field, a null entry, or a matched entry with the empty ID means obj
				// is added beside the existing entries instead of being copied into one of them.
				if ((indx < 0) || (lst[indx] == null) || (lst[indx].ID.Equals(Guid.Empty)))
				{
					DataAccess.Data.SoilTestsList.Add(obj);
				}
				else
				{
					var itm = lst[indx];
					// CopyTo writes obj's values into the existing entry in place and returns that
					// same entry, so the list entry is updated. Passing itm.ID keeps the entry's
					// own ID.
					itm = obj.CopyTo(itm.ID, itm);
				}
			}

			if (cnt > 0)
			{
				// Starts at 1, so the first entry found with this ID stays and every later one is
				// deleted. Example: three entries share the ID, cnt is 3, and lst[1] and lst[2]
				// are deleted.
				for (int i = 1; i < cnt; i++)
				{
					DataAccess.Data.Delete(lst[i]);
				}

				// Runs whenever the ID already existed, even when save is false, so a merge always
				// persists the list.
				DataAccess.Data.Save(typeof(SoilTests), false);
			}

			if (save)
			{
				// With save true and an existing ID, this is a second save of the same type right
				// after the one above.
				DataAccess.Data.Save(typeof(SoilTests), false);
			}

			// True only when obj was new to the list. An update or merge returns false.
			return cnt == 0;
		}

		// CopyTo
		public SoilTests CopyTo(System.Guid objID, SoilTests obj)
		{
			// A null target gets a fresh instance from the parameterless constructor, so
			// UndoVisible is true on it.
			if (obj == null)
			{
				obj = new SoilTests();
			}

			// Each value goes through the target's setters. Only the properties whose values
			// differ set the target's IsDirty and raise notifications.
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.fieldID = this.fieldID;
			obj.TestDate = this.TestDate;
			obj.LabName = this.LabName;
			obj.LabNumber = this.LabNumber;
			obj.SampleDensity = this.SampleDensity;
			obj.PlowDepth = this.PlowDepth;
			obj.AvgpH = this.AvgpH;
			obj.AvgOM = this.AvgOM;
			obj.AvgP = this.AvgP;
			obj.AvgP_Raw = this.AvgP_Raw;
			obj.AvgK = this.AvgK;
			obj.AvgCa = this.AvgCa;
			obj.AvgMg = this.AvgMg;
			obj.AvgCEC = this.AvgCEC;
			obj.AvgB = this.AvgB;
			obj.AvgMn = this.AvgMn;
			obj.AvgZn = this.AvgZn;
			obj.AvgS = this.AvgS;
			obj.AvgCu = this.AvgCu;
			obj.AvgFe = this.AvgFe;
			obj.AvgBpH = this.AvgBpH;
			obj.AdjLimeRec = this.AdjLimeRec;
			obj.FieldLimeRec = this.FieldLimeRec;
			obj.HasPotatoes = this.HasPotatoes;
			obj.LastLimeYear = this.LastLimeYear;
			obj.MinApp = this.MinApp;
			obj.TargetpH = this.TargetpH;
			obj.Notes = this.Notes;
			obj.FirstValidYear = this.FirstValidYear;
			// Strings are reference types, so the target shares the same string instances as the
			// source. Strings cannot be changed in place, so this cannot leak changes between the
			// two.
			obj.SpecialNotes = this.SpecialNotes;
			
			// An empty objID keeps the source's ID, copied above. Any other objID replaces it.
			// Example: CopyTo(Guid.Empty, null) makes a duplicate with the same ID, while
			// CopyTo(x, null) makes a copy whose ID is x.
			if (!objID.Equals(Guid.Empty))
			{
				obj.ID = objID;
			}
			
			return obj;
		}

		public override bool Equals(object obj)
		{
			// Exact runtime type match is required, so an instance of a derived type never equals
			// a SoilTests.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			// Compares every property by value. Strings compare by content. Doubles use ==, so any
			// NaN reading makes two otherwise identical records unequal.
			return ((this.ID == ((SoilTests)obj).ID) && (this.farmID == ((SoilTests)obj).farmID) && (this.fieldID == ((SoilTests)obj).fieldID) && (this.TestDate == ((SoilTests)obj).TestDate) && (this.LabName == ((SoilTests)obj).LabName) && (this.LabNumber == ((SoilTests)obj).LabNumber) && (this.SampleDensity == ((SoilTests)obj).SampleDensity) && (this.PlowDepth == ((SoilTests)obj).PlowDepth) && (this.AvgpH == ((SoilTests)obj).AvgpH) && (this.AvgOM == ((SoilTests)obj).AvgOM) && (this.AvgP == ((SoilTests)obj).AvgP) && (this.AvgP_Raw == ((SoilTests)obj).AvgP_Raw) && (this.AvgK == ((SoilTests)obj).AvgK) && (this.AvgCa == ((SoilTests)obj).AvgCa) && (this.AvgMg == ((SoilTests)obj).AvgMg) && (this.AvgCEC == ((SoilTests)obj).AvgCEC) && (this.AvgB == ((SoilTests)obj).AvgB) && (this.AvgMn == ((SoilTests)obj).AvgMn) && (this.AvgZn == ((SoilTests)obj).AvgZn) && (this.AvgS == ((SoilTests)obj).AvgS) && (this.AvgCu == ((SoilTests)obj).AvgCu) && (this.AvgFe == ((SoilTests)obj).AvgFe) && (this.AvgBpH == ((SoilTests)obj).AvgBpH) && (this.AdjLimeRec == ((SoilTests)obj).AdjLimeRec) && (this.FieldLimeRec == ((SoilTests)obj).FieldLimeRec) && (this.HasPotatoes == ((SoilTests)obj).HasPotatoes) && (this.LastLimeYear == ((SoilTests)obj).LastLimeYear) && (this.MinApp == ((SoilTests)obj).MinApp) && (this.TargetpH == ((SoilTests)obj).TargetpH) && (this.Notes == ((SoilTests)obj).Notes) && (this.FirstValidYear == ((SoilTests)obj).FirstValidYear) && (this.SpecialNotes == ((SoilTests)obj).SpecialNotes));
		}

		public override int GetHashCode()
		{
			// Uses the ID alone. Equal records always share an ID, so this stays consistent with
			// Equals, and records that differ only in readings share a hash.
			return ID.GetHashCode();
		}
	
		/// <summary>
		/// Reads a row column by column. A missing column is handled by catching the exception from
		/// the indexer and using a default, so older tables without some columns still load.
		/// </summary>
		private class Mapper : global::DejaDAL.Abstract.MapperBase<SoilTests>
		{
			protected override SoilTests Map(IDataRecord record)
			{
				try
				{
					// The new instance already has a random ID. The ID column below replaces it
					// unless that column is missing.
					var retObj = new SoilTests();

					string tmp = null;
					Guid outID;
					
					// ID
					try
					{
						// A DBNull value turns into an empty string through ToString, and the
						// length check below then handles it.
						tmp = record["ID"].ToString();
					}
					catch
					{
						// When there is no ID column at all, the random Guid text is parsed back,
						// so the record gets a new random identity instead of the empty one.
						tmp = Guid.NewGuid().ToString();
					}
					// Text shorter than 36 characters cannot be a hyphenated Guid, so it is
					// replaced with the empty Guid's text. Example: a NULL ID column gives "",
					// which becomes the empty Guid, and retObj.ID is set to Guid.Empty.
					if (tmp.Length < 36) tmp = new Guid().ToString();
					// Text of 36 characters or more that still fails to parse leaves the ID as it
					// was, here the random constructor value.
					if (Guid.TryParse(tmp, out outID))
					{
						retObj.ID = outID;
					}
					
					// farmID
					try
					{
						tmp = record["farmID"].ToString();
					}
					catch
					{
						// Unlike ID, a missing farmID column falls back to the empty Guid.
						tmp = new Guid().ToString();
					}
					if (tmp.Length < 36) tmp = new Guid().ToString();
					if (Guid.TryParse(tmp, out outID))
					{
						retObj.farmID = outID;
					}
					
					// fieldID
					try
					{
						tmp = record["fieldID"].ToString();
					}
					catch
					{
						tmp = new Guid().ToString();
					}
					if (tmp.Length < 36) tmp = new Guid().ToString();
					if (Guid.TryParse(tmp, out outID))
					{
						retObj.fieldID = outID;
					}
					
					// TestDate
					try
					{
						// A missing column yields the default date, but a NULL value gives "".
						// Validate later restores the default for that empty string.
						tmp = record["TestDate"].ToString();
					}
					catch
					{
						tmp = "1980-01-01";
					}
					retObj.TestDate = tmp;

					// LabName
					try
					{
						tmp = record["LabName"].ToString();
					}
					catch
					{
						tmp = "";
					}
					// NULL and missing columns both end up as an empty string, so LabName is never
					// null after mapping.
					retObj.LabName = tmp;

					// LabNumber
					try
					{
						tmp = record["LabNumber"].ToString();
					}
					catch
					{
						tmp = "";
					}
					retObj.LabNumber = tmp;
					
					// SampleDensity
					try
					{
						tmp = record["SampleDensity"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					// A NULL number arrives as "" and is treated as zero. Other text that cannot
					// be parsed is not caught and aborts the whole row.
					if (tmp == "") tmp = "0";
					retObj.SampleDensity = Convert.ToDouble(tmp);
					
					// PlowDepth
					try
					{
						tmp = record["PlowDepth"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.PlowDepth = Convert.ToDouble(tmp);
					
					// AvgpH
					try
					{
						tmp = record["AvgpH"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgpH = Convert.ToDouble(tmp);
					
					// AvgOM
					try
					{
						tmp = record["AvgOM"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgOM = Convert.ToDouble(tmp);
					
					// AvgP
					try
					{
						tmp = record["AvgP"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgP = Convert.ToDouble(tmp);
					
					// AvgP_Raw
					try
					{
						tmp = record["AvgP_Raw"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgP_Raw = Convert.ToDouble(tmp);
					
					// AvgK
					try
					{
						tmp = record["AvgK"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgK = Convert.ToDouble(tmp);
					
					// AvgCa
					try
					{
						tmp = record["AvgCa"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgCa = Convert.ToDouble(tmp);
					
					// AvgMg
					try
					{
						tmp = record["AvgMg"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgMg = Convert.ToDouble(tmp);
					
					// AvgCEC
					try
					{
						tmp = record["AvgCEC"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgCEC = Convert.ToDouble(tmp);
					
					// AvgB
					try
					{
						tmp = record["AvgB"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgB = Convert.ToDouble(tmp);
					
					// AvgMn
					try
					{
						tmp = record["AvgMn"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgMn = Convert.ToDouble(tmp);
					
					// AvgZn
					try
					{
						tmp = record["AvgZn"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgZn = Convert.ToDouble(tmp);
					
					// AvgS
					try
					{
						tmp = record["AvgS"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgS = Convert.ToDouble(tmp);
					
					// AvgCu
					try
					{
						tmp = record["AvgCu"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgCu = Convert.ToDouble(tmp);
					
					// AvgFe
					try
					{
						tmp = record["AvgFe"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgFe = Convert.ToDouble(tmp);
					
					// AvgBpH
					try
					{
						tmp = record["AvgBpH"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AvgBpH = Convert.ToDouble(tmp);
					
					// AdjLimeRec
					try
					{
						tmp = record["AdjLimeRec"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.AdjLimeRec = Convert.ToDouble(tmp);
					
					// FieldLimeRec
					try
					{
						tmp = record["FieldLimeRec"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.FieldLimeRec = Convert.ToDouble(tmp);
					
					// HasPotatoes
					try
					{
						tmp = record["HasPotatoes"].ToString();
					}
					catch
					{
						tmp = "false";
					}
					if (tmp == "") tmp = "false";
					// Convert.ToBoolean on a string accepts only "true" or "false", ignoring case
					// and surrounding white space. Text such as "1" throws a FormatException,
					// which ends the mapping.
					retObj.HasPotatoes = Convert.ToBoolean(tmp);
					
					// LastLimeYear
					try
					{
						tmp = record["LastLimeYear"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					// Year columns are parsed as whole numbers. Text such as "2010.0" throws
					// instead of being rounded.
					retObj.LastLimeYear = Convert.ToInt32(tmp);
					
					// MinApp
					try
					{
						tmp = record["MinApp"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.MinApp = Convert.ToDouble(tmp);
					
					// TargetpH
					try
					{
						tmp = record["TargetpH"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.TargetpH = Convert.ToDouble(tmp);
					
					// Notes
					try
					{
						tmp = record["Notes"].ToString();
					}
					catch
					{
						tmp = "";
					}
					// As with the lab fields, NULL and missing both become "", which Validate
					// leaves unchanged.
					retObj.Notes = tmp;

					// FirstValidYear
					try
					{
						tmp = record["FirstValidYear"].ToString();
					}
					catch
					{
						tmp = "0";
					}
					if (tmp == "") tmp = "0";
					retObj.FirstValidYear = Convert.ToInt32(tmp);
					
					// SpecialNotes
					try
					{
						tmp = record["SpecialNotes"].ToString();
					}
					catch
					{
						tmp = "";
					}
					retObj.SpecialNotes = tmp;
					

					// Every setter above has set IsDirty, so it is cleared last to mark the
					// freshly loaded record clean. Moving this earlier would leave loaded records
					// looking edited.
					retObj.IsDirty = false;
					return retObj;
				}
				catch
				{
					// A bare throw rethrows the exception with its stack trace unchanged, so a bad
					// column reaches the caller of Map or MapAll.
					throw;
				}
			}
	
			/// <summary>
			/// Maps rows in reader order into an undo-aware list. One row that fails to map ends
			/// the whole load, so no partial list is returned.
			/// </summary>
			public DejaVu.Collections.Generic.UndoRedoList<SoilTests> MapAll(IDataReader reader)
			{
				var retObj = new DejaVu.Collections.Generic.UndoRedoList<SoilTests>();

				while (reader.Read())
				{
					try
					{
						// The reader itself serves as the current row's IDataRecord, so Map must
						// finish with a row before Read moves to the next one.
						retObj.Add(this.Map(reader));
					}
					catch
					{
						throw;
					}
				}

				return retObj;
			}
		}

		public class Reader : SnapPlusReaderBase<SoilTests>
		{
			/// <summary>
			/// Each call returns a new Mapper, so no mapping state is shared between reads.
			/// </summary>
			protected override global::DejaDAL.Abstract.MapperBase<SoilTests> GetMapper()
			{
				return new SoilTests.Mapper();
			}
			
			public Reader() {}
		
			public Reader(string connectionString)
			{
				// Stores the connection string on the base reader. The parameterless constructor
				// leaves it to be set some other way.
				base.ConnectionString = connectionString;
			}
		}
	}
}
