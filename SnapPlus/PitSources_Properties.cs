/*
 * Exposes each column of a pit source as a property backed by an UndoRedo<T> field, which is
 * created with the column name and a default value. Every setter follows one pattern. It does
 * nothing when the new value equals the stored one; otherwise it stores the value through the
 * wrapper, sets IsDirty and raises OnPropertyChanged with the property name. Mapper, CopyTo and
 * Validate all write through these setters, so any of them can mark an object dirty and raise
 * change events. String setters store a null as empty text.
 */
using System;
using System.Linq;
using DejaVu;
using DejaVu.Collections.Generic;

namespace SnapPlus
{
	namespace DejaDAL
	{
		public partial class PitSources
		{
			/// <summary>
			/// The default comes from m_ID, which holds a new Guid for each instance, so freshly
			/// built objects get different IDs until one is assigned.
			/// </summary>
			public Guid ID
			{
				get { return m_ID.Value; }
				set
				{
					// Assigning the current value changes nothing: IsDirty keeps its state and no
					// event fires. For example, CopyTo(ID, this) on an unchanged object leaves it
					// clean.
					if ( value != m_ID.Value )
					{
						{
							// The Guid is turned into its 36-character text and parsed back with
							// Guid.Parse, which yields the same value for every Guid, Guid.Empty
							// included.
							var	s = value.ToString();

							String.Concat( this.GetType().Name, ".ID ", s );
							// Both branches store the value, set IsDirty and raise the event, so
							// neither UndoVisible nor the empty-Guid test changes what this setter
							// does.
							if	( UndoVisible && s != Guid.Empty.ToString() )
							{
								{
									m_ID.Value	=	Guid.Parse(s);

									IsDirty = true;
									OnPropertyChanged( "ID" );
								}
							}
							else
							{
								{
									m_ID.Value	=	Guid.Parse(s);

									IsDirty = true;
									OnPropertyChanged( "ID" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Starts as Guid.Empty, the same value Mapper uses when the farmID column is missing,
			/// null or shorter than a Guid.
			/// </summary>
			public Guid farmID
			{
				get { return m_farmID.Value; }
				set
				{
					if ( value != m_farmID.Value )
					{
						{
							var	s = value.ToString();

							String.Concat( this.GetType().Name, ".farmID ", s );
							if	( UndoVisible && s != Guid.Empty.ToString() )
							{
								{
									m_farmID.Value	=	Guid.Parse(s);

									IsDirty = true;
									OnPropertyChanged( "farmID" );
								}
							}
							else
							{
								{
									m_farmID.Value	=	Guid.Parse(s);

									IsDirty = true;
									OnPropertyChanged( "farmID" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Follows the same path as ID, but the default is Guid.Empty rather than a fresh Guid.
			/// </summary>
			public Guid pitID
			{
				get { return m_pitID.Value; }
				set
				{
					if ( value != m_pitID.Value )
					{
						{
							var	s = value.ToString();

							String.Concat( this.GetType().Name, ".pitID ", s );
							if	( UndoVisible && s != Guid.Empty.ToString() )
							{
								{
									m_pitID.Value	=	Guid.Parse(s);

									IsDirty = true;
									OnPropertyChanged( "pitID" );
								}
							}
							else
							{
								{
									m_pitID.Value	=	Guid.Parse(s);

									IsDirty = true;
									OnPropertyChanged( "pitID" );
								}
							}
						}
					}
				}
			}
			public string pitName
			{
				get { return m_pitName.Value; }
				set
				{
					// The comparison runs before null is turned into empty text. So assigning null
					// to an empty name still counts as a change: it stores empty text again, sets
					// IsDirty and raises the event.
					if ( value != m_pitName.Value )
					{
						{
							var	s =	value ??	"";

							String.Concat( this.GetType().Name, ".pitName ", s );
							if	( UndoVisible )
							{
								{
									m_pitName.Value	=	s;

									IsDirty = true;
									OnPropertyChanged( "pitName" );
								}
							}
							else
							{
								{
									m_pitName.Value	=	s;

									IsDirty = true;
									OnPropertyChanged( "pitName" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Defaults to true, matching what Mapper uses when the IsActive column is missing or
			/// empty.
			/// </summary>
			public bool IsActive
			{
				get { return m_IsActive.Value; }
				set
				{
					if ( value != m_IsActive.Value )
					{
						{
							String.Concat( this.GetType().Name, ".IsActive ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_IsActive.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "IsActive" );
								}
							}
							else
							{
								{
									m_IsActive.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "IsActive" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Holds 0 until it is set, and Mapper also writes 0 for a missing or empty CropYear
			/// column, so a row with no year reads back as 0.
			/// </summary>
			public int CropYear
			{
				get { return m_CropYear.Value; }
				set
				{
					if ( value != m_CropYear.Value )
					{
						{
							String.Concat( this.GetType().Name, ".CropYear ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_CropYear.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "CropYear" );
								}
							}
							else
							{
								{
									m_CropYear.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "CropYear" );
								}
							}
						}
					}
				}
			}
			public double N
			{
				get { return m_N.Value; }
				set
				{
					// Doubles are compared exactly. For example, 0.1 + 0.2 differs from 0.3 and
					// marks the object dirty, and a NaN always counts as a change because NaN
					// never equals itself.
					if ( value != m_N.Value )
					{
						{
							String.Concat( this.GetType().Name, ".N ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_N.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "N" );
								}
							}
							else
							{
								{
									m_N.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "N" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Uses the same exact-compare setter as N, and its default of 0.0 matches Mapper's
			/// value for a missing or empty column.
			/// </summary>
			public double NIncorp
			{
				get { return m_NIncorp.Value; }
				set
				{
					if ( value != m_NIncorp.Value )
					{
						{
							String.Concat( this.GetType().Name, ".NIncorp ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_NIncorp.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "NIncorp" );
								}
							}
							else
							{
								{
									m_NIncorp.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "NIncorp" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// A new value reaches IsDirty and PropertyChanged only when it differs from the stored
			/// double, just as for N.
			/// </summary>
			public double NInject
			{
				get { return m_NInject.Value; }
				set
				{
					if ( value != m_NInject.Value )
					{
						{
							String.Concat( this.GetType().Name, ".NInject ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_NInject.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "NInject" );
								}
							}
							else
							{
								{
									m_NInject.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "NInject" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Mapper reads this from the P205 column, and Equals compares it with ==, so a
			/// rounding difference makes two otherwise identical sources unequal.
			/// </summary>
			public double P205
			{
				get { return m_P205.Value; }
				set
				{
					if ( value != m_P205.Value )
					{
						{
							String.Concat( this.GetType().Name, ".P205 ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_P205.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "P205" );
								}
							}
							else
							{
								{
									m_P205.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "P205" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// CopyTo assigns this through the setter, so copying an equal K2O leaves the target's
			/// dirty flag and listeners untouched.
			/// </summary>
			public double K2O
			{
				get { return m_K2O.Value; }
				set
				{
					if ( value != m_K2O.Value )
					{
						{
							String.Concat( this.GetType().Name, ".K2O ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_K2O.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "K2O" );
								}
							}
							else
							{
								{
									m_K2O.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "K2O" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Same pattern as N; 0.0 is both the field default and Mapper's fallback.
			/// </summary>
			public double S
			{
				get { return m_S.Value; }
				set
				{
					if ( value != m_S.Value )
					{
						{
							String.Concat( this.GetType().Name, ".S ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_S.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "S" );
								}
							}
							else
							{
								{
									m_S.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "S" );
								}
							}
						}
					}
				}
			}
			public double DM
			{
				get { return m_DM.Value; }
				set
				{
					if ( value != m_DM.Value )
					{
						{
							String.Concat( this.GetType().Name, ".DM ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_DM.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "DM" );
								}
							}
							else
							{
								{
									m_DM.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "DM" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Defaults to false, which is also Mapper's value for a missing or empty IsSolid
			/// column.
			/// </summary>
			public bool IsSolid
			{
				get { return m_IsSolid.Value; }
				set
				{
					if ( value != m_IsSolid.Value )
					{
						{
							String.Concat( this.GetType().Name, ".IsSolid ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_IsSolid.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "IsSolid" );
								}
							}
							else
							{
								{
									m_IsSolid.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "IsSolid" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Defaults to Guid.Empty, and Mapper leaves it there when the SourceID column is
			/// missing or null.
			/// </summary>
			public Guid SourceID
			{
				get { return m_SourceID.Value; }
				set
				{
					if ( value != m_SourceID.Value )
					{
						{
							var	s = value.ToString();

							String.Concat( this.GetType().Name, ".SourceID ", s );
							if	( UndoVisible && s != Guid.Empty.ToString() )
							{
								{
									m_SourceID.Value	=	Guid.Parse(s);

									IsDirty = true;
									OnPropertyChanged( "SourceID" );
								}
							}
							else
							{
								{
									m_SourceID.Value	=	Guid.Parse(s);

									IsDirty = true;
									OnPropertyChanged( "SourceID" );
								}
							}
						}
					}
				}
			}
			public string StorageType
			{
				get { return m_StorageType.Value; }
				set
				{
					if ( value != m_StorageType.Value )
					{
						{
							var	s =	value ??	"";

							String.Concat( this.GetType().Name, ".StorageType ", s );
							if	( UndoVisible )
							{
								{
									m_StorageType.Value	=	s;

									IsDirty = true;
									OnPropertyChanged( "StorageType" );
								}
							}
							else
							{
								{
									m_StorageType.Value	=	s;

									IsDirty = true;
									OnPropertyChanged( "StorageType" );
								}
							}
						}
					}
				}
			}
			public string StorageUnits
			{
				get { return m_StorageUnits.Value; }
				set
				{
					if ( value != m_StorageUnits.Value )
					{
						{
							// Same null handling as StorageType: empty text is stored, and Gallons
							// comes only from the field default, Mapper's missing-column case and
							// Validate.
							var	s =	value ??	"";

							String.Concat( this.GetType().Name, ".StorageUnits ", s );
							if	( UndoVisible )
							{
								{
									m_StorageUnits.Value	=	s;

									IsDirty = true;
									OnPropertyChanged( "StorageUnits" );
								}
							}
							else
							{
								{
									m_StorageUnits.Value	=	s;

									IsDirty = true;
									OnPropertyChanged( "StorageUnits" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// A plain stored double; the setter neither checks its range nor touches any related
			/// value.
			/// </summary>
			public double StorageSize
			{
				get { return m_StorageSize.Value; }
				set
				{
					if ( value != m_StorageSize.Value )
					{
						{
							String.Concat( this.GetType().Name, ".StorageSize ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_StorageSize.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "StorageSize" );
								}
							}
							else
							{
								{
									m_StorageSize.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "StorageSize" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Changing this does not update TotalPerYear; each property has its own setter and
			/// change event.
			/// </summary>
			public double LoadsPerYear
			{
				get { return m_LoadsPerYear.Value; }
				set
				{
					if ( value != m_LoadsPerYear.Value )
					{
						{
							String.Concat( this.GetType().Name, ".LoadsPerYear ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_LoadsPerYear.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LoadsPerYear" );
								}
							}
							else
							{
								{
									m_LoadsPerYear.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LoadsPerYear" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Stored as given; the setter does not recompute it from LoadsPerYear or StorageSize.
			/// </summary>
			public double TotalPerYear
			{
				get { return m_TotalPerYear.Value; }
				set
				{
					if ( value != m_TotalPerYear.Value )
					{
						{
							String.Concat( this.GetType().Name, ".TotalPerYear ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_TotalPerYear.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "TotalPerYear" );
								}
							}
							else
							{
								{
									m_TotalPerYear.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "TotalPerYear" );
								}
							}
						}
					}
				}
			}
			public string Notes
			{
				get { return m_Notes.Value; }
				set
				{
					if ( value != m_Notes.Value )
					{
						{
							// A null becomes empty text, and Validate leaves empty notes as they
							// are, so Notes has no non-empty default.
							var	s =	value ??	"";

							String.Concat( this.GetType().Name, ".Notes ", s );
							if	( UndoVisible )
							{
								{
									m_Notes.Value	=	s;

									IsDirty = true;
									OnPropertyChanged( "Notes" );
								}
							}
							else
							{
								{
									m_Notes.Value	=	s;

									IsDirty = true;
									OnPropertyChanged( "Notes" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// The Liq values are int, so Mapper rejects fractional column text, and a caller must
			/// round a value before assigning it here.
			/// </summary>
			public int LiqTotalVol
			{
				get { return m_LiqTotalVol.Value; }
				set
				{
					if ( value != m_LiqTotalVol.Value )
					{
						{
							String.Concat( this.GetType().Name, ".LiqTotalVol ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_LiqTotalVol.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqTotalVol" );
								}
							}
							else
							{
								{
									m_LiqTotalVol.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqTotalVol" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Same integer pattern as LiqTotalVol, with a default of 0.
			/// </summary>
			public int LiqSolidsStorage
			{
				get { return m_LiqSolidsStorage.Value; }
				set
				{
					if ( value != m_LiqSolidsStorage.Value )
					{
						{
							String.Concat( this.GetType().Name, ".LiqSolidsStorage ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_LiqSolidsStorage.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqSolidsStorage" );
								}
							}
							else
							{
								{
									m_LiqSolidsStorage.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqSolidsStorage" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Integer setter. Setting the stored value again raises no event.
			/// </summary>
			public int LiqPrecip
			{
				get { return m_LiqPrecip.Value; }
				set
				{
					if ( value != m_LiqPrecip.Value )
					{
						{
							String.Concat( this.GetType().Name, ".LiqPrecip ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_LiqPrecip.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqPrecip" );
								}
							}
							else
							{
								{
									m_LiqPrecip.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqPrecip" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Integer setter with a default of 0, matching Mapper's fallback for a missing or
			/// empty column.
			/// </summary>
			public int LiqRunoff
			{
				get { return m_LiqRunoff.Value; }
				set
				{
					if ( value != m_LiqRunoff.Value )
					{
						{
							String.Concat( this.GetType().Name, ".LiqRunoff ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_LiqRunoff.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqRunoff" );
								}
							}
							else
							{
								{
									m_LiqRunoff.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqRunoff" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Same integer setter pattern; any change sets IsDirty and names LiqFreeboard in the
			/// event.
			/// </summary>
			public int LiqFreeboard
			{
				get { return m_LiqFreeboard.Value; }
				set
				{
					if ( value != m_LiqFreeboard.Value )
					{
						{
							String.Concat( this.GetType().Name, ".LiqFreeboard ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_LiqFreeboard.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqFreeboard" );
								}
							}
							else
							{
								{
									m_LiqFreeboard.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqFreeboard" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// This is the last of the 27 columns. Mapper, CopyTo and Equals each handle every one
			/// of them, so a new column needs a property, a field and an entry in all three.
			/// </summary>
			public int LiqMOL
			{
				get { return m_LiqMOL.Value; }
				set
				{
					if ( value != m_LiqMOL.Value )
					{
						{
							String.Concat( this.GetType().Name, ".LiqMOL ", value.ToString() );
							if	( UndoVisible )
							{
								{
									m_LiqMOL.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqMOL" );
								}
							}
							else
							{
								{
									m_LiqMOL.Value	=	value;

									IsDirty = true;
									OnPropertyChanged( "LiqMOL" );
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Each wrapper is named after its property and holds the value a new object shows.
			/// These defaults match Mapper's missing-column values and Validate's fallbacks, and
			/// m_ID alone gets a fresh Guid per instance.
			/// </summary>
			private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid()); 
			private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid()); 
			private UndoRedo<Guid> m_pitID = new UndoRedo<Guid>("pitID", new Guid()); 
			private UndoRedo<string> m_pitName = new UndoRedo<string>("pitName", ""); 
			private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true); 
			private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear", 0); 
			private UndoRedo<double> m_N = new UndoRedo<double>("N", 0.0); 
			private UndoRedo<double> m_NIncorp = new UndoRedo<double>("NIncorp", 0.0); 
			private UndoRedo<double> m_NInject = new UndoRedo<double>("NInject", 0.0); 
			private UndoRedo<double> m_P205 = new UndoRedo<double>("P205", 0.0); 
			private UndoRedo<double> m_K2O = new UndoRedo<double>("K2O", 0.0); 
			private UndoRedo<double> m_S = new UndoRedo<double>("S", 0.0); 
			private UndoRedo<double> m_DM = new UndoRedo<double>("DM", 0.0); 
			private UndoRedo<bool> m_IsSolid = new UndoRedo<bool>("IsSolid", false); 
			private UndoRedo<Guid> m_SourceID = new UndoRedo<Guid>("SourceID", new Guid()); 
			private UndoRedo<string> m_StorageType = new UndoRedo<string>("StorageType", "<none>"); 
			private UndoRedo<string> m_StorageUnits = new UndoRedo<string>("StorageUnits", "Gallons"); 
			private UndoRedo<double> m_StorageSize = new UndoRedo<double>("StorageSize", 0.0); 
			private UndoRedo<double> m_LoadsPerYear = new UndoRedo<double>("LoadsPerYear", 0.0); 
			private UndoRedo<double> m_TotalPerYear = new UndoRedo<double>("TotalPerYear", 0.0); 
			private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", ""); 
			private UndoRedo<int> m_LiqTotalVol = new UndoRedo<int>("LiqTotalVol", 0); 
			private UndoRedo<int> m_LiqSolidsStorage = new UndoRedo<int>("LiqSolidsStorage", 0); 
			private UndoRedo<int> m_LiqPrecip = new UndoRedo<int>("LiqPrecip", 0); 
			private UndoRedo<int> m_LiqRunoff = new UndoRedo<int>("LiqRunoff", 0); 
			private UndoRedo<int> m_LiqFreeboard = new UndoRedo<int>("LiqFreeboard", 0); 
			private UndoRedo<int> m_LiqMOL = new UndoRedo<int>("LiqMOL", 0); 
		}
	}
}
