/*
 * Holds one set of restriction flags, integer masks and texts tied to a field and a farm by Guid,
 * keeping each value in a DejaVu UndoRedo cell, and moves those values between database rows,
 * copies and the shared DataAccess.Data.FieldRestrictionsList. Every property setter ignores a
 * value equal to the stored one; otherwise it stores it, sets IsDirty and calls OnPropertyChanged
 * with the property name, and the string setters store null as empty text. The nested Mapper turns
 * each IDataRecord into an instance, falling back to defaults for columns it cannot read, then
 * clears IsDirty, and the nested Reader supplies that Mapper to SnapPlusReaderBase. AddToList
 * merges an instance into the shared list by matching on ID or fieldID, updating at most one match
 * in place through CopyTo and deleting the other matches before saving. Equals compares all the
 * UndoRedo-backed values, while GetHashCode uses ID alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DejaVu;
using DejaVu.Collections.Generic;
namespace SnapPlus.DejaDAL
{
	/// <summary>
	/// Instances come either from the constructors below or from the nested Mapper. UndoVisible and
	/// IsDirty live outside the UndoRedo cells, so Equals does not compare them and CopyTo does not
	/// copy them.
	/// </summary>
	public class FieldRestrictions : SnapPlusBase<FieldRestrictions>
	{
        #region Properities

        /// <summary>
        /// The value lives in a DejaVu UndoRedo cell created with the property name and a default,
        /// here false. The getter and setter both go through its Value, and each property below
        /// follows the same pattern with its own name and default.
        /// </summary>
        UndoRedo<bool> m_CafoSWQMA = new UndoRedo<bool>("CafoSWQMA", false);

        /// <summary>
        /// CopyTo, Equals and Mapper.Map each list this property by hand. A new property of this
        /// kind needs a line in all three, as well as a backing field and a setter shaped like this
        /// one.
        /// </summary>
        public bool CafoSWQMA
        {
            get { return this.m_CafoSWQMA.Value; }
            set
            {
                // An equal value leaves at once. Assigning the current value therefore neither
                // marks the object dirty nor raises a notification, so when CopyTo or Mapper.Map
                // write a value the target already holds, nothing changes.
                if (value != this.m_CafoSWQMA.Value)
                {
                    string logMsg = GetType().Name + ".CafoSWQMA " + value.ToString();

                    if (this.UndoVisible)
                    {
                        // The value is stored first, then IsDirty is set, then OnPropertyChanged
                        // is called, so any handler of the notification already sees both the new
                        // value and the dirty flag.
                        this.m_CafoSWQMA.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CafoSWQMA");
                    }
                    else
                    {
                        this.m_CafoSWQMA.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CafoSWQMA");
                    }
                }
            }
        }

        UndoRedo<bool> m_CafoDrainsTo303dWaters = new UndoRedo<bool>("CafoDrainsTo303dWaters", false);

        public bool CafoDrainsTo303dWaters
        {
            get { return this.m_CafoDrainsTo303dWaters.Value; }
            set
            {
                if (value != this.m_CafoDrainsTo303dWaters.Value)
                {
                    string logMsg = GetType().Name + ".CafoDrainsTo303dWaters " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_CafoDrainsTo303dWaters.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CafoDrainsTo303dWaters");
                    }
                    else
                    {
                        this.m_CafoDrainsTo303dWaters.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CafoDrainsTo303dWaters");
                    }
                }
            }
        }

        UndoRedo<bool> m_CafoRSoils = new UndoRedo<bool>("CafoRSoils", false);

        public bool CafoRSoils
        {
            get { return this.m_CafoRSoils.Value; }
            set
            {
                if (value != this.m_CafoRSoils.Value)
                {
                    string logMsg = GetType().Name + ".CafoRSoils " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_CafoRSoils.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CafoRSoils");
                    }
                    else
                    {
                        this.m_CafoRSoils.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CafoRSoils");
                    }
                }
            }
        }

        UndoRedo<bool> m_CafoWSoils = new UndoRedo<bool>("CafoWSoils", false);

        public bool CafoWSoils
        {
            get { return this.m_CafoWSoils.Value; }
            set
            {
                if (value != this.m_CafoWSoils.Value)
                {
                    string logMsg = GetType().Name + ".CafoWSoils " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_CafoWSoils.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CafoWSoils");
                    }
                    else
                    {
                        this.m_CafoWSoils.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CafoWSoils");
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to the text None, while the other strings default to empty text. Validate and
        /// Mapper.Map fall back to the same None when they replace a null or a missing column for
        /// either soil symbol.
        /// </summary>
        UndoRedo<string> m_CafoNRestrictionSoilSymbol = new UndoRedo<string>("CafoNRestrictionSoilSymbol", "None");

        public string CafoNRestrictionSoilSymbol
        {
            get { return this.m_CafoNRestrictionSoilSymbol.Value; }
            set
            {
                if (value != this.m_CafoNRestrictionSoilSymbol.Value)
                {
                    // Null is stored as empty text. The inequality test above runs on the raw
                    // value, so assigning null while the stored text is already empty still passes
                    // that test. The setter then writes the same empty text, sets IsDirty and
                    // raises the notification.
                    string logValue = value ?? string.Empty;
                    string logMsg = GetType().Name + ".CafoNRestrictionSoilSymbol " + logValue;

                    if (this.UndoVisible)
                    {
                        this.m_CafoNRestrictionSoilSymbol.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("CafoNRestrictionSoilSymbol");
                    }
                    else
                    {
                        this.m_CafoNRestrictionSoilSymbol.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("CafoNRestrictionSoilSymbol");
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to empty text. Mapper.Map and Validate use the same empty fallback, so a new
        /// instance and one read without this column hold the same value.
        /// </summary>
        UndoRedo<string> m_CafoNRestriction = new UndoRedo<string>("CafoNRestriction", string.Empty);

        public string CafoNRestriction
        {
            get { return this.m_CafoNRestriction.Value; }
            set
            {
                if (value != this.m_CafoNRestriction.Value)
                {
                    string logValue = value ?? string.Empty;
                    string logMsg = GetType().Name + ".CafoNRestriction " + logValue;

                    if (this.UndoVisible)
                    {
                        this.m_CafoNRestriction.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("CafoNRestriction");
                    }
                    else
                    {
                        this.m_CafoNRestriction.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("CafoNRestriction");
                    }
                }
            }
        }

        UndoRedo<bool> m_WinterSlope = new UndoRedo<bool>("WinterSlope", false);

        public bool WinterSlope
        {
            get { return this.m_WinterSlope.Value; }
            set
            {
                if (value != this.m_WinterSlope.Value)
                {
                    string logMsg = GetType().Name + ".WinterSlope " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_WinterSlope.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("WinterSlope");
                    }
                    else
                    {
                        this.m_WinterSlope.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("WinterSlope");
                    }
                }
            }
        }

        UndoRedo<bool> m_Well200 = new UndoRedo<bool>("Well200", false);

        public bool Well200
        {
            get { return this.m_Well200.Value; }
            set
            {
                if (value != this.m_Well200.Value)
                {
                    string logMsg = GetType().Name + ".Well200 " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_Well200.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Well200");
                    }
                    else
                    {
                        this.m_Well200.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Well200");
                    }
                }
            }
        }

        UndoRedo<bool> m_Well50 = new UndoRedo<bool>("Well50", false);

        public bool Well50
        {
            get { return this.m_Well50.Value; }
            set
            {
                if (value != this.m_Well50.Value)
                {
                    string logMsg = GetType().Name + ".Well50 " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_Well50.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Well50");
                    }
                    else
                    {
                        this.m_Well50.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Well50");
                    }
                }
            }
        }

        UndoRedo<bool> m_Sinkhole = new UndoRedo<bool>("Sinkhole", false);

        public bool Sinkhole
        {
            get { return this.m_Sinkhole.Value; }
            set
            {
                if (value != this.m_Sinkhole.Value)
                {
                    string logMsg = GetType().Name + ".Sinkhole " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_Sinkhole.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Sinkhole");
                    }
                    else
                    {
                        this.m_Sinkhole.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Sinkhole");
                    }
                }
            }
        }

        UndoRedo<bool> m_NonMetallicMine = new UndoRedo<bool>("NonMetallicMine", false);

        public bool NonMetallicMine
        {
            get { return this.m_NonMetallicMine.Value; }
            set
            {
                if (value != this.m_NonMetallicMine.Value)
                {
                    string logMsg = GetType().Name + ".NonMetallicMine " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_NonMetallicMine.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NonMetallicMine");
                    }
                    else
                    {
                        this.m_NonMetallicMine.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NonMetallicMine");
                    }
                }
            }
        }

        UndoRedo<bool> m_OtherConduit = new UndoRedo<bool>("OtherConduit", false);

        public bool OtherConduit
        {
            get { return this.m_OtherConduit.Value; }
            set
            {
                if (value != this.m_OtherConduit.Value)
                {
                    string logMsg = GetType().Name + ".OtherConduit " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_OtherConduit.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("OtherConduit");
                    }
                    else
                    {
                        this.m_OtherConduit.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("OtherConduit");
                    }
                }
            }
        }

        UndoRedo<bool> m_LocalProhibition = new UndoRedo<bool>("LocalProhibition", false);

        public bool LocalProhibition
        {
            get { return this.m_LocalProhibition.Value; }
            set
            {
                if (value != this.m_LocalProhibition.Value)
                {
                    string logMsg = GetType().Name + ".LocalProhibition " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_LocalProhibition.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("LocalProhibition");
                    }
                    else
                    {
                        this.m_LocalProhibition.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("LocalProhibition");
                    }
                }
            }
        }

        UndoRedo<bool> m_FracBedrock = new UndoRedo<bool>("FracBedrock", false);

        public bool FracBedrock
        {
            get { return this.m_FracBedrock.Value; }
            set
            {
                if (value != this.m_FracBedrock.Value)
                {
                    string logMsg = GetType().Name + ".FracBedrock " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_FracBedrock.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FracBedrock");
                    }
                    else
                    {
                        this.m_FracBedrock.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FracBedrock");
                    }
                }
            }
        }

        UndoRedo<bool> m_ConcentratedFlow = new UndoRedo<bool>("ConcentratedFlow", false);

        public bool ConcentratedFlow
        {
            get { return this.m_ConcentratedFlow.Value; }
            set
            {
                if (value != this.m_ConcentratedFlow.Value)
                {
                    string logMsg = GetType().Name + ".ConcentratedFlow " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_ConcentratedFlow.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ConcentratedFlow");
                    }
                    else
                    {
                        this.m_ConcentratedFlow.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("ConcentratedFlow");
                    }
                }
            }
        }

        UndoRedo<bool> m_SWQMA = new UndoRedo<bool>("SWQMA", false);

        public bool SWQMA
        {
            get { return this.m_SWQMA.Value; }
            set
            {
                if (value != this.m_SWQMA.Value)
                {
                    string logMsg = GetType().Name + ".SWQMA " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_SWQMA.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SWQMA");
                    }
                    else
                    {
                        this.m_SWQMA.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SWQMA");
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other flags, this one defaults to true. Mapper.Map also falls back to true
        /// when its column cannot be read, so a new instance and one read without that column
        /// agree.
        /// </summary>
        UndoRedo<bool> m_RefreshSoilData = new UndoRedo<bool>("RefreshSoilData", true);

        public bool RefreshSoilData
        {
            get { return this.m_RefreshSoilData.Value; }
            set
            {
                if (value != this.m_RefreshSoilData.Value)
                {
                    string logMsg = GetType().Name + ".RefreshSoilData " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_RefreshSoilData.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RefreshSoilData");
                    }
                    else
                    {
                        this.m_RefreshSoilData.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RefreshSoilData");
                    }
                }
            }
        }

        /// <summary>
        /// The five RestrictionMask integers default to 0 and are copied and compared like the
        /// flags. Mapper.Map parses their column text with Convert.ToInt32, so a stored mask must
        /// be plain integer text.
        /// </summary>
        UndoRedo<int> m_RestrictionMaskWinter = new UndoRedo<int>("RestrictionMaskWinter", 0);

        public int RestrictionMaskWinter
        {
            get { return this.m_RestrictionMaskWinter.Value; }
            set
            {
                if (value != this.m_RestrictionMaskWinter.Value)
                {
                    string logMsg = GetType().Name + ".RestrictionMaskWinter " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_RestrictionMaskWinter.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionMaskWinter");
                    }
                    else
                    {
                        this.m_RestrictionMaskWinter.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionMaskWinter");
                    }
                }
            }
        }

        UndoRedo<int> m_RestrictionMaskConduitsCafo = new UndoRedo<int>("RestrictionMaskConduitsCafo", 0);

        public int RestrictionMaskConduitsCafo
        {
            get { return this.m_RestrictionMaskConduitsCafo.Value; }
            set
            {
                if (value != this.m_RestrictionMaskConduitsCafo.Value)
                {
                    string logMsg = GetType().Name + ".RestrictionMaskConduitsCafo " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_RestrictionMaskConduitsCafo.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionMaskConduitsCafo");
                    }
                    else
                    {
                        this.m_RestrictionMaskConduitsCafo.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionMaskConduitsCafo");
                    }
                }
            }
        }

        UndoRedo<int> m_RestrictionMaskConduits = new UndoRedo<int>("RestrictionMaskConduits", 0);

        public int RestrictionMaskConduits
        {
            get { return this.m_RestrictionMaskConduits.Value; }
            set
            {
                if (value != this.m_RestrictionMaskConduits.Value)
                {
                    string logMsg = GetType().Name + ".RestrictionMaskConduits " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_RestrictionMaskConduits.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionMaskConduits");
                    }
                    else
                    {
                        this.m_RestrictionMaskConduits.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionMaskConduits");
                    }
                }
            }
        }

        UndoRedo<int> m_RestrictionMaskCafo = new UndoRedo<int>("RestrictionMaskCafo", 0);

        public int RestrictionMaskCafo
        {
            get { return this.m_RestrictionMaskCafo.Value; }
            set
            {
                if (value != this.m_RestrictionMaskCafo.Value)
                {
                    string logMsg = GetType().Name + ".RestrictionMaskCafo " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_RestrictionMaskCafo.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionMaskCafo");
                    }
                    else
                    {
                        this.m_RestrictionMaskCafo.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionMaskCafo");
                    }
                }
            }
        }

        UndoRedo<int> m_RestrictionMask590 = new UndoRedo<int>("RestrictionMask590", 0);

        public int RestrictionMask590
        {
            get { return this.m_RestrictionMask590.Value; }
            set
            {
                if (value != this.m_RestrictionMask590.Value)
                {
                    string logMsg = GetType().Name + ".RestrictionMask590 " + value.ToString();

                    if (this.UndoVisible)
                    {
                        this.m_RestrictionMask590.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionMask590");
                    }
                    else
                    {
                        this.m_RestrictionMask590.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionMask590");
                    }
                }
            }
        }

        UndoRedo<string> m_RestrictionExplanations = new UndoRedo<string>("RestrictionExplanations", string.Empty);

        public string RestrictionExplanations
        {
            get { return this.m_RestrictionExplanations.Value; }
            set
            {
                if (value != this.m_RestrictionExplanations.Value)
                {
                    string logValue = value ?? string.Empty;
                    string logMsg = GetType().Name + ".RestrictionExplanations " + logValue;

                    if (this.UndoVisible)
                    {
                        this.m_RestrictionExplanations.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionExplanations");
                    }
                    else
                    {
                        this.m_RestrictionExplanations.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionExplanations");
                    }
                }
            }
        }

        UndoRedo<string> m_RestrictionProblems = new UndoRedo<string>("RestrictionProblems", string.Empty);

        public string RestrictionProblems
        {
            get { return this.m_RestrictionProblems.Value; }
            set
            {
                if (value != this.m_RestrictionProblems.Value)
                {
                    string logValue = value ?? string.Empty;
                    string logMsg = GetType().Name + ".RestrictionProblems " + logValue;

                    if (this.UndoVisible)
                    {
                        this.m_RestrictionProblems.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionProblems");
                    }
                    else
                    {
                        this.m_RestrictionProblems.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("RestrictionProblems");
                    }
                }
            }
        }

        UndoRedo<string> m_NRestrictionSoilSymbol = new UndoRedo<string>("NRestrictionSoilSymbol", "None");

        public string NRestrictionSoilSymbol
        {
            get { return this.m_NRestrictionSoilSymbol.Value; }
            set
            {
                if (value != this.m_NRestrictionSoilSymbol.Value)
                {
                    string logValue = value ?? string.Empty;
                    string logMsg = GetType().Name + ".NRestrictionSoilSymbol " + logValue;

                    if (this.UndoVisible)
                    {
                        this.m_NRestrictionSoilSymbol.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("NRestrictionSoilSymbol");
                    }
                    else
                    {
                        this.m_NRestrictionSoilSymbol.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("NRestrictionSoilSymbol");
                    }
                }
            }
        }

        UndoRedo<string> m_NRestriction = new UndoRedo<string>("NRestriction", string.Empty);

        public string NRestriction
        {
            get { return this.m_NRestriction.Value; }
            set
            {
                if (value != this.m_NRestriction.Value)
                {
                    string logValue = value ?? string.Empty;
                    string logMsg = GetType().Name + ".NRestriction " + logValue;

                    if (this.UndoVisible)
                    {
                        this.m_NRestriction.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("NRestriction");
                    }
                    else
                    {
                        this.m_NRestriction.Value = logValue;
                        IsDirty = true;
                        OnPropertyChanged("NRestriction");
                    }
                }
            }
        }

        /// <summary>
        /// fieldID and farmID default to Guid.Empty, which new Guid() produces. AddToList matches
        /// records on fieldID, so an instance whose fieldID was never assigned matches any other
        /// record still holding the default.
        /// </summary>
        UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", new Guid());
		public Guid fieldID
		{
			get { return this.m_fieldID.Value; }
			set
			{
                if (value != this.m_fieldID.Value)
				{
                    // The new Guid is formatted with ToString and parsed back with Guid.Parse
                    // before it is stored. That round trip returns the same Guid, so the stored
                    // value equals the one assigned.
                    string logValue = value.ToString();
                    string logMsg = GetType().Name + ".fieldID " + logValue;

                    if (this.UndoVisible && logValue != Guid.Empty.ToString())
                    {
                        this.m_fieldID.Value = Guid.Parse(logValue);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                    else
                    {
                        this.m_fieldID.Value = Guid.Parse(logValue);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
					}
				}
			}
		}
        /// <summary>
        /// Like fieldID, this defaults to Guid.Empty. No method in this class uses farmID to match
        /// records; CopyTo, Equals and Mapper.Map carry it along with the other values.
        /// </summary>
        UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());
        public Guid farmID
        {
            get { return this.m_farmID.Value; }
            set
            {
                if (value != this.m_farmID.Value)
                {
                    string logValue = value.ToString();
                    string logMsg = GetType().Name + ".farmID " + logValue;

                    if (this.UndoVisible && logValue != Guid.Empty.ToString())
                    {
                        this.m_farmID.Value = Guid.Parse(logValue);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        this.m_farmID.Value = Guid.Parse(logValue);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }
        /// <summary>
        /// The default Guid.NewGuid() is evaluated for each instance, so every new object starts
        /// with its own random ID until one is assigned. This includes the one CopyTo creates for a
        /// null target and the one Mapper.Map builds before reading the ID column.
        /// </summary>
        UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
		public Guid ID
		{
			get { return this.m_ID.Value; }
			set
			{
                if (value != this.m_ID.Value)
				{
                    string logValue = value.ToString();
                    string logMsg = GetType().Name + ".ID " + logValue;

                    if (this.UndoVisible && logValue != Guid.Empty.ToString())
                    {
                        this.m_ID.Value = Guid.Parse(logValue);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        this.m_ID.Value = Guid.Parse(logValue);
                        IsDirty = true;
                        OnPropertyChanged("ID");
					}
				}
			}
		}

        #endregion

        #region Constructors

        /// <summary>
        ///  Default Class Constructor
        /// </summary>
        public FieldRestrictions()
		{
            // Sets UndoVisible to true. Mapper.Map uses this constructor, so instances read from
            // the database also have UndoVisible true.
            _FieldRestrictions(true);
		}

        /// <summary>
        ///  Class Constructor - used by the reader object
        /// </summary>
        public FieldRestrictions(bool type)
        {
            // Lets the caller choose the UndoVisible value that the property setters consult; the
            // rest of the setup is the same as in the parameterless constructor.
            _FieldRestrictions(type);
        }

        /// <summary>
        /// _FieldRestrictions - private constructor to set the class
        /// </summary>
        private void _FieldRestrictions(bool type)
        {
            // Field initializers run before the constructor body, so m_isDirty starts true and is
            // cleared here. A freshly constructed instance is clean until a setter changes a
            // value.
            IsDirty = false;
            this.UndoVisible = type;
        }

        /// <summary>
        /// UndoVisible
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// IsDirty
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Every property setter that changes a value sets this flag. Only the constructors and
        /// Mapper.Map clear it within this class; Validate, CopyTo and AddToList leave it set when
        /// they assign new values.
        /// </summary>
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        #endregion

        #region UI Visible Methods

        /// <summary>
        /// Validate - ensure object is complete and valid
        /// </summary>
        public void Validate()
		{
            // Replaces a null with the default its field initializer uses: empty text for
            // NRestriction, RestrictionProblems, RestrictionExplanations and CafoNRestriction, and
            // None for both soil symbols. Each replacement goes through the setter and so marks
            // the object dirty, while non-null values are left alone.
            if (NRestriction == null) NRestriction = string.Empty;
            if (NRestrictionSoilSymbol == null) NRestrictionSoilSymbol = "None";
            if (RestrictionProblems == null) RestrictionProblems = string.Empty;
            if (RestrictionExplanations == null) RestrictionExplanations = string.Empty;
            if (CafoNRestriction == null) CafoNRestriction = string.Empty;
            if (CafoNRestrictionSoilSymbol == null) CafoNRestrictionSoilSymbol = "None";
		}

        /// <summary>
        /// AddToList - override the base.
        /// </summary>
        public bool AddToList(FieldRestrictions obj, bool save)
        {
            // Saved Objects == obj
            List<FieldRestrictions> objs = DataAccess.Data.FieldRestrictionsList.FindAll(f => f.ID.Equals(obj.ID) || f.fieldID.Equals(obj.fieldID));
            // objs holds every listed record whose ID or whose fieldID equals the incoming one, so
            // a single field can yield several rows. An example is an older record for the same
            // field stored under a different ID. count is the size of that match set.
            int count = objs.Count;
            // keep is an index into objs, not into the shared list. It stays -1 unless a record is
            // updated in place, and the deletion loop below skips only that index.
            int keep = -1;

            // With no match, the object itself, not a copy, goes into the shared list. The method
            // then returns true, and nothing is saved unless save is true.
            if (count == 0)
            {
                // Not found - Insert new
                DataAccess.Data.FieldRestrictionsList.Add(obj);
            }
            else
            {
                // Looks for a record matching on both ID and fieldID. For example, the list holds
                // A (ID 1, field F) and B (ID 2, field F). Incoming ID 1 with field F gives objs
                // [A, B] and i 0, so A is updated and B deleted. Incoming ID 3 with field F gives
                // i -1, so the object is added and both A and B are deleted.
                int i = objs.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // A match that is null or whose ID is Guid.Empty counts as no match. The incoming
                // object is then added as a new entry, and keep stays -1, so every record in objs
                // is passed to Delete below.
                if (i < 0 || objs[i] == null || objs[i].ID.Equals(Guid.Empty))
                {
                    // No record matches on both keys, so the object is added and the records that
                    // matched on one key are deleted below.
                    DataAccess.Data.FieldRestrictionsList.Add(obj);
                }
                else
                {
                    FieldRestrictions objToSave = objs[i];
                    // CopyTo writes every value of obj into the record already in the shared list,
                    // passing that record's own ID so it keeps it. The list keeps the same
                    // instance, the incoming obj is not added, and the record becomes dirty
                    // wherever a value differed.
                    objToSave = obj.CopyTo(objToSave.ID, objToSave);
                    // Marks this match as the survivor so the loop below does not delete the
                    // record that was just updated.
                    keep = i;
                }
            }

            // Found more than 1 or updated 1 but other's exist - these should not be saved.
            if (count > 0)
            {
                // If the Field.ID is the same but the FieldRestrictions.ID are different, ignore it and delete the row.
                for (int i = 0; i < count; i++)
                {
                    // Every match is deleted except the record updated in place, if any.
                    if (i != keep) DataAccess.Data.Delete(objs[i]);
                }
                // Runs whenever any record matched, whether or not save is true. The deletions,
                // and the in-place update or the new entry, are therefore passed to
                // DataAccess.Data.Save for this type straight away.
                DataAccess.Data.Save(typeof(FieldRestrictions), false);
            }

            // Global save
            if (save)
            {
                // When nothing matched, this is the only save, and it happens only if the caller
                // asked for one. When a match existed, Save has already run above and is called a
                // second time here.
                DataAccess.Data.Save(typeof(FieldRestrictions), false);
            }

            // Returns true only when nothing matched and obj was added as a brand-new entry.
            // Adding obj beside deleted partial matches, or updating an existing record, both
            // return false.
            return count == 0;
        }

        /// <summary>
        /// Copy from this object to the input object.  Allow a new ID if not empty
        /// </summary>
        public FieldRestrictions CopyTo(Guid objID, FieldRestrictions obj)
        {
            // A null target is replaced by a new instance from the parameterless constructor. That
            // instance starts with UndoVisible true and its own random ID, which the copy below
            // overwrites.
            if (obj == null) obj = new FieldRestrictions();

            // Values go through the target's setters, so only values that differ mark the target
            // dirty and raise notifications. The ID is copied first and may be replaced at the
            // end.
            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.NRestriction = NRestriction;
            obj.NRestrictionSoilSymbol = NRestrictionSoilSymbol;
            obj.RestrictionProblems = RestrictionProblems;
            obj.RestrictionExplanations = RestrictionExplanations;
            obj.RestrictionMask590 = RestrictionMask590;
            obj.RestrictionMaskCafo = RestrictionMaskCafo;
            obj.RestrictionMaskConduits = RestrictionMaskConduits;
            obj.RestrictionMaskConduitsCafo = RestrictionMaskConduitsCafo;
            obj.RestrictionMaskWinter = RestrictionMaskWinter;
            obj.RefreshSoilData = RefreshSoilData;
            obj.SWQMA = SWQMA;
            obj.ConcentratedFlow = ConcentratedFlow;
            obj.FracBedrock = FracBedrock;
            obj.LocalProhibition = LocalProhibition;
            obj.OtherConduit = OtherConduit;
            obj.NonMetallicMine = NonMetallicMine;
            obj.Sinkhole = Sinkhole;
            obj.Well50 = Well50;
            obj.Well200 = Well200;
            obj.WinterSlope = WinterSlope;
            obj.CafoNRestriction = CafoNRestriction;
            obj.CafoNRestrictionSoilSymbol = CafoNRestrictionSoilSymbol;
            obj.CafoWSoils = CafoWSoils;
            obj.CafoRSoils = CafoRSoils;
            obj.CafoDrainsTo303dWaters = CafoDrainsTo303dWaters;
            obj.CafoSWQMA = CafoSWQMA;

            // A non-empty objID overrides the copied ID. For example, a.CopyTo(Guid.Empty, null)
            // returns a new object carrying a's ID. a.CopyTo(g, b) writes a's values into b and
            // leaves b with ID g.
            if (!objID.Equals(Guid.Empty)) obj.ID = objID;

            return obj;
        }

        /// <summary>
        /// Equals == overriden to compare this object with input
        /// </summary>
        public override bool Equals(object obj)
        {
            // Comparing with GetType rather than a type test means an instance of a derived type
            // never equals a plain FieldRestrictions. A null argument is never equal.
            if ((obj == null) || !(GetType() == obj.GetType()))
            {
                return false;
            }
            else
            {
                // Compares every UndoRedo-backed value, including ID, so two records with
                // identical data but different IDs are unequal. Strings compare by content with
                // ==, and UndoVisible and IsDirty play no part.
                return ID == ((FieldRestrictions)obj).ID
                    && farmID == ((FieldRestrictions)obj).farmID
                    && fieldID == ((FieldRestrictions)obj).fieldID
                    && NRestriction == ((FieldRestrictions)obj).NRestriction
                    && NRestrictionSoilSymbol == ((FieldRestrictions)obj).NRestrictionSoilSymbol
                    && RestrictionProblems == ((FieldRestrictions)obj).RestrictionProblems
                    && RestrictionExplanations == ((FieldRestrictions)obj).RestrictionExplanations
                    && RestrictionMask590 == ((FieldRestrictions)obj).RestrictionMask590
                    && RestrictionMaskCafo == ((FieldRestrictions)obj).RestrictionMaskCafo
                    && RestrictionMaskConduits == ((FieldRestrictions)obj).RestrictionMaskConduits
                    && RestrictionMaskConduitsCafo == ((FieldRestrictions)obj).RestrictionMaskConduitsCafo
                    && RestrictionMaskWinter == ((FieldRestrictions)obj).RestrictionMaskWinter
                    && RefreshSoilData == ((FieldRestrictions)obj).RefreshSoilData
                    && SWQMA == ((FieldRestrictions)obj).SWQMA
                    && ConcentratedFlow == ((FieldRestrictions)obj).ConcentratedFlow
                    && FracBedrock == ((FieldRestrictions)obj).FracBedrock
                    && LocalProhibition == ((FieldRestrictions)obj).LocalProhibition
                    && OtherConduit == ((FieldRestrictions)obj).OtherConduit
                    && NonMetallicMine == ((FieldRestrictions)obj).NonMetallicMine
                    && Sinkhole == ((FieldRestrictions)obj).Sinkhole
                    && Well50 == ((FieldRestrictions)obj).Well50
                    && Well200 == ((FieldRestrictions)obj).Well200
                    && WinterSlope == ((FieldRestrictions)obj).WinterSlope
                    && CafoNRestriction == ((FieldRestrictions)obj).CafoNRestriction
                    && CafoNRestrictionSoilSymbol == ((FieldRestrictions)obj).CafoNRestrictionSoilSymbol
                    && CafoWSoils == ((FieldRestrictions)obj).CafoWSoils
                    && CafoRSoils == ((FieldRestrictions)obj).CafoRSoils
                    && CafoDrainsTo303dWaters == ((FieldRestrictions)obj).CafoDrainsTo303dWaters
                    && CafoSWQMA == ((FieldRestrictions)obj).CafoSWQMA;
            }
        }

        /// <summary>
        /// GetHashCode == overriden - required due to overriding Equals()
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes only ID. This stays consistent with Equals because equal objects always share
            // an ID. Changing ID while the object sits in a hash-based collection changes its
            // hash, and the collection can then no longer find it.
            return this.ID.GetHashCode();
        }

        #endregion

        #region Model Builder

        /// <summary>
        /// Map the record to the type object.
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<FieldRestrictions>
        {
            /// <summary>
            /// Builds one instance from the current row. Each column is read inside its own try
            /// block, so a column the record cannot supply falls back to a default instead of
            /// stopping the row. Text that fails to convert to an int or a bool still throws out of
            /// the method.
            /// </summary>
            protected override FieldRestrictions Map(IDataRecord record)
            {
                try
                {
                    // The parameterless constructor gives UndoVisible true and a random ID. The ID
                    // column replaces that ID only when its text survives the length check and
                    // parses.
                    FieldRestrictions obj = new FieldRestrictions();
                    string tmpStr;
                    Guid tmpGuid;

                    // A column the record cannot supply gives a fresh random ID. A database NULL,
                    // whose ToString is empty, is shorter than 36 characters and so becomes the
                    // empty Guid.
                    try { tmpStr = record["ID"].ToString(); }
                    catch { tmpStr = Guid.NewGuid().ToString(); }
                    // Any text shorter than the 36 characters of the hyphenated Guid format is
                    // replaced by the empty Guid, so a 32-digit value without hyphens maps to
                    // Guid.Empty. Longer text that fails TryParse leaves the property at its
                    // current value.
                    if (tmpStr.Length < 36) tmpStr = new Guid().ToString();
                    if (Guid.TryParse(tmpStr, out tmpGuid))
                    {
                        obj.ID = tmpGuid;
                    }

                    // farmID falls back to the empty Guid in all three cases: a missing column, a
                    // NULL, or text that is too short.
                    try { tmpStr = record["farmID"].ToString(); }
                    catch { tmpStr = new Guid().ToString(); }
                    if (tmpStr.Length < 36) tmpStr = new Guid().ToString();
                    if (Guid.TryParse(tmpStr, out tmpGuid))
                    {
                        obj.farmID = tmpGuid;
                    }

                    // fieldID follows the same rules as farmID. A row whose fieldID maps to
                    // Guid.Empty will match any other record with an empty fieldID when it later
                    // passes through AddToList.
                    try { tmpStr = record["fieldID"].ToString(); }
                    catch { tmpStr = new Guid().ToString(); }
                    if (tmpStr.Length < 36) tmpStr = new Guid().ToString();
                    if (Guid.TryParse(tmpStr, out tmpGuid))
                    {
                        obj.fieldID = tmpGuid;
                    }

                    // String columns keep their raw text. A NULL becomes empty text through
                    // DBNull's ToString, and only a column the record cannot supply reaches the
                    // catch default.
                    try { tmpStr = record["NRestriction"].ToString(); }
                    catch { tmpStr = ""; }
                    obj.NRestriction = tmpStr;

                    // A missing column gives None, but a NULL column gives empty text rather than
                    // None, because the catch is never reached.
                    try { tmpStr = record["NRestrictionSoilSymbol"].ToString(); }
                    catch { tmpStr = "None"; }
                    obj.NRestrictionSoilSymbol = tmpStr;

                    try { tmpStr = record["RestrictionProblems"].ToString(); }
                    catch { tmpStr = ""; }
                    obj.RestrictionProblems = tmpStr;

                    try { tmpStr = record["RestrictionExplanations"].ToString(); }
                    catch { tmpStr = ""; }
                    obj.RestrictionExplanations = tmpStr;

                    // Convert.ToInt32 on text throws FormatException for empty or non-numeric text
                    // and OverflowException beyond the int range. A NULL mask column therefore
                    // ends the whole mapping, while a missing column maps to 0.
                    try { tmpStr = record["RestrictionMask590"].ToString(); }
                    catch { tmpStr = "0"; }
                    obj.RestrictionMask590 = Convert.ToInt32(tmpStr);

                    try { tmpStr = record["RestrictionMaskCafo"].ToString(); }
                    catch { tmpStr = "0"; }
                    obj.RestrictionMaskCafo = Convert.ToInt32(tmpStr);

                    try { tmpStr = record["RestrictionMaskConduits"].ToString(); }
                    catch { tmpStr = "0"; }
                    obj.RestrictionMaskConduits = Convert.ToInt32(tmpStr);

                    try { tmpStr = record["RestrictionMaskConduitsCafo"].ToString(); }
                    catch { tmpStr = "0"; }
                    obj.RestrictionMaskConduitsCafo = Convert.ToInt32(tmpStr);

                    try { tmpStr = record["RestrictionMaskWinter"].ToString(); }
                    catch { tmpStr = "0"; }
                    obj.RestrictionMaskWinter = Convert.ToInt32(tmpStr);

                    // A missing column falls back to true, matching the field default.
                    // Convert.ToBoolean on text accepts only True or False in any case, so a NULL,
                    // which gives empty text, or a stored 1 or 0 throws FormatException.
                    try { tmpStr = record["RefreshSoilData"].ToString(); }
                    catch { tmpStr = "true"; }
                    obj.RefreshSoilData = Convert.ToBoolean(tmpStr);

                    // This and the remaining boolean columns fall back to false when missing and
                    // follow the same conversion rule as RefreshSoilData.
                    try { tmpStr = record["SWQMA"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.SWQMA = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["ConcentratedFlow"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.ConcentratedFlow = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["FracBedrock"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.FracBedrock = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["LocalProhibition"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.LocalProhibition = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["OtherConduit"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.OtherConduit = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["NonMetallicMine"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.NonMetallicMine = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["Sinkhole"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.Sinkhole = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["Well50"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.Well50 = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["Well200"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.Well200 = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["WinterSlope"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.WinterSlope = Convert.ToBoolean(tmpStr);

                    // The two Cafo texts use the same fallbacks as NRestriction and
                    // NRestrictionSoilSymbol: empty text and None respectively, and NULL in either
                    // column gives empty text.
                    try { tmpStr = record["CafoNRestriction"].ToString(); }
                    catch { tmpStr = ""; }
                    obj.CafoNRestriction = tmpStr;

                    try { tmpStr = record["CafoNRestrictionSoilSymbol"].ToString(); }
                    catch { tmpStr = "None"; }
                    obj.CafoNRestrictionSoilSymbol = tmpStr;

                    try { tmpStr = record["CafoWSoils"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.CafoWSoils = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["CafoRSoils"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.CafoRSoils = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["CafoDrainsTo303dWaters"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.CafoDrainsTo303dWaters = Convert.ToBoolean(tmpStr);

                    try { tmpStr = record["CafoSWQMA"].ToString(); }
                    catch { tmpStr = "false"; }
                    obj.CafoSWQMA = Convert.ToBoolean(tmpStr);

                    // Every assignment above went through a setter and could set IsDirty, so the
                    // flag is cleared last to leave a freshly read row clean. An assignment placed
                    // after this line would leave the row dirty.
                    obj.IsDirty = false;

                    return obj;
                }
                catch
                {
                    // Rethrows unchanged, so a conversion failure produces no half-built object
                    // and reaches MapAll with its original stack trace.
                    throw;
                }
            }
            /// <summary>
            /// Map every record of the reader.
            /// </summary>
            public UndoRedoList<FieldRestrictions> MapAll(IDataReader reader)
            {
                // The result is a DejaVu UndoRedoList, and a reader with no rows gives an empty
                // list.
                UndoRedoList<FieldRestrictions> list = new UndoRedoList<FieldRestrictions>();

                // Reads until Read returns false, handing the reader itself to Map as the current
                // record. The first row that throws stops the loop, and the partly filled list
                // never reaches the caller.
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

        #region DAO

        /// <summary>
        /// Concrete implementation of the DAO Class.  Instantiate the Reader object.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FieldRestrictions>
        {
            /// <summary>
            /// Returns a new Mapper on each call, which is how the reader base class gets the
            /// row-to-object conversion for this type.
            /// </summary>
            protected override global::DejaDAL.Abstract.MapperBase<FieldRestrictions> GetMapper()
            {
                return new Mapper();
            }
            public Reader() : base() { }
            /// <summary>
            /// The parameterless constructor keeps the base default connection string; this one
            /// assigns ConnectionString after base() has run.
            /// </summary>
            public Reader(string connectionString) : base()
            {
                base.ConnectionString = connectionString;
            }
        }

        #endregion


    }
}
