/*
 * Holds one row of manure nutrient lookup data and builds such rows from database records. The
 * nested Reader supplies the private Mapper through GetMapper, and Map reads every column by name,
 * substitutes a default for a missing or empty column, then converts the text to Guid, bool or
 * double through the matching property. Every property setter raises IsDirty, so Map clears the
 * flag as its very last step to hand back a row that reads as unchanged. Equals compares ID and
 * every data field, while GetHashCode uses ID alone.
 */
#region namespaces

using System;
using System.Data;
using BasicDAL.Abstract;


#endregion

namespace SnapPlus.LookupDAL
{
    /// <summary>
    /// This class represents one record of the 2013 manure nutrient lookup data. 
    /// </summary>
    public class MiscData_ManureNutrient2013 : SnapPlusBase<MiscData_ManureNutrient2013>
    {
        #region instance variables

        /// <summary>
        /// Starts true so a newly constructed row counts as changed until it is read from storage.
        /// The mapper clears it after a read.
        /// </summary>
        bool m_isDirty = true;
        /// <summary>
        /// Filled by Map from the IsSolid column; a missing or empty column leaves it false, which
        /// is also its default on a new row.
        /// </summary>
        bool m_IsSolid;
        /// <summary>
        /// Every instance gets a fresh random ID. The mapper overwrites it only when the record
        /// holds a parseable GUID.
        /// </summary>
        Guid m_ID = Guid.NewGuid();
        /// <summary>
        /// This and every other double field below start at 0 and are filled by Map from the column
        /// whose name matches its property, so a missing or empty column leaves 0.
        /// </summary>
        double m_pctDryMatter;
        double m_r2DryMatterCorrection;
        /// <summary>
        /// The N_ fields are a total followed by Frac and Avail pairs: Inject, LT72, 2 and 3 under
        /// Incorp, then 1, 2 and 3 under Unincorp. A new field appears in Map or Equals only if a
        /// property, a Map block and an Equals clause are each written for it.
        /// </summary>
        double m_N_Total;
        double m_N_IncorpFracInject;
        double m_N_IncorpAvailInject;
        double m_N_IncorpFracLT72;
        double m_N_IncorpAvailLT72;
        double m_N_IncorpFrac2;
        double m_N_IncorpAvail2;
        double m_N_IncorpFrac3;
        double m_N_IncorpAvail3;
        double m_N_UnincorpFrac1;
        double m_N_UnincorpAvail1;
        double m_N_UnincorpFrac2;
        double m_N_UnincorpAvail2;
        double m_N_UnincorpFrac3;
        double m_N_UnincorpAvail3;
        /// <summary>
        /// P2O5 has a total and P2O5_PctSoluble, beside only one incorporated and one
        /// unincorporated Frac and Avail pair.
        /// </summary>
        double m_P2O5_Total;
        double m_P2O5_PctSoluble;
        double m_P2O5_IncorpFrac1;
        double m_P2O5_IncorpAvail1;
        double m_P2O5_UnincorpFrac1;
        double m_P2O5_UnincorpAvail1;
        /// <summary>
        /// K2O has a total and one incorporated and one unincorporated Frac and Avail pair, with no
        /// soluble share.
        /// </summary>
        double m_K2O_Total;
        double m_K2O_IncorpFrac1;
        double m_K2O_IncorpAvail1;
        double m_K2O_UnincorpFrac1;
        double m_K2O_UnincorpAvail1;
        /// <summary>
        /// The text fields start as empty strings, so their getters never return null, even on a
        /// new row that Map has not filled.
        /// </summary>
        string m_ManureGroup = "";
        string m_ManureType = "";
        string m_Form = "";
        string m_Units = "";
        /// <summary>
        /// The S_ fields have the N_ layout without Inject and LT72: a total, then Frac and Avail
        /// pairs 1 to 3 under Incorp and 1 to 3 under Unincorp, thirteen fields in all.
        /// </summary>
        double m_S_Total;
        double m_S_IncorpFrac1;
        double m_S_IncorpAvail1;
        double m_S_IncorpFrac2;
        double m_S_IncorpAvail2;
        double m_S_IncorpFrac3;
        double m_S_IncorpAvail3;
        double m_S_UnincorpFrac1;
        double m_S_UnincorpAvail1;
        double m_S_UnincorpFrac2;
        double m_S_UnincorpAvail2;
        double m_S_UnincorpFrac3;
        double m_S_UnincorpAvail3;
        #endregion

        #region Class methods




        #region properties

        /// <summary>
        /// Does no work of its own: the field initializers have already given the row a random ID,
        /// empty text, false, zeros and a raised IsDirty flag, and that is the state Map starts
        /// from.
        /// </summary>
        public MiscData_ManureNutrient2013()
        {
        }

        /// <summary>
        /// Every property setter sets this to true, even when it assigns the value already held.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return this.m_isDirty;
            }
            // Only the property setters raise the flag. The field initializers do not pass through
            // them, which is why the field starts true on its own. The setter is public so that
            // Map can clear the flag after filling a row.
            set
            {
                this.m_isDirty = value;
            }
        }

        /// <summary>
        /// The identity that Equals checks first and that GetHashCode uses alone. A new row holds a
        /// random value until Map assigns one from the record.
        /// </summary>
        public Guid ID
        {
            set
            {
                // The value is round-tripped through its string form; Guid.Parse of a Guid's own
                // ToString output always succeeds. Any assignment marks the row dirty, even when
                // the value is unchanged.
                string strTemp = value.ToString();
                this.m_ID = Guid.Parse(strTemp);
                this.IsDirty = true;
            }
            get
            {
                return this.m_ID; 
            }
        }

        /// <summary>
        /// Mapped from the ManureGroup column. A null column and a missing column both arrive here
        /// as an empty string.
        /// </summary>
        public string ManureGroup
        {
            get
            {
                return this.m_ManureGroup;
            }
            set
            {
				// Null is stored as an empty string, so the text properties never return null.
				string _value = value ?? "";
                this.m_ManureGroup = _value;
                this.IsDirty = true;
            }
        }

        public string ManureType
        {
            get
            {
                return this.m_ManureType;
            }
            set
            {
				// Because null becomes an empty string here, Equals treats a row given null and a
				// row given "" as having the same ManureType.
				string _value = value ?? "";
                this.m_ManureType = _value;
                this.IsDirty = true;
            }
        }

        public string Form
        {
            get
            {
                return this.m_Form;
            }
            set
            {
				// Equals compares this with ordinal, case-sensitive string equality, so rows whose
				// Form is "A" and "a" are unequal.
				string _value = value ?? "";
                this.m_Form = _value;
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Map sets this only through Convert.ToBoolean, so the column must read as True or False
        /// text. A column whose ToString gives "1" makes Map throw.
        /// </summary>
        public bool IsSolid
        {
            get
            {
                return this.m_IsSolid;
            }
            set
            {
                this.m_IsSolid = value;
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// The numeric properties are held exactly as read; nothing in this class converts them by
        /// unit.
        /// </summary>
        public string Units
        {
            get
            {
                return this.m_Units;
            }
            set
            {
				string _value = value ?? "";
                this.m_Units = _value;
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Read from the pctDryMatter column; an empty or missing column gives 0.
        /// </summary>
        public double pctDryMatter
        {
            get
            {
                return this.m_pctDryMatter;
            }
            set
            {
                this.m_pctDryMatter = value;
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Like every double here, the setter accepts any value, negative numbers and NaN included;
        /// no range is enforced.
        /// </summary>
        public double r2DryMatterCorrection
        {
            get
            {
                return this.m_r2DryMatterCorrection;
            }
            set
            {
                this.m_r2DryMatterCorrection = value;
                this.IsDirty = true;
            }
        }
		public double N_Total
        {
            get
            {
                return this.m_N_Total;
            }
            set
            {
                this.m_N_Total = value;
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Paired with N_IncorpAvailInject. The two come from separate columns, and nothing here
        /// ties one to the other or checks that they agree.
        /// </summary>
        public double N_IncorpFracInject
        {
            get
            {
                return this.m_N_IncorpFracInject;
            }
            set
            {
                this.m_N_IncorpFracInject = value;
                this.IsDirty = true;
            }
        }

        public double N_IncorpAvailInject
        {
            get
            {
                return this.m_N_IncorpAvailInject;
            }
            set
            {
                this.m_N_IncorpAvailInject = value;
                this.IsDirty = true;
            }
        }

        public double N_IncorpFracLT72
        {
            get
            {
                return this.m_N_IncorpFracLT72;
            }
            set
            {
                this.m_N_IncorpFracLT72 = value;
                this.IsDirty = true;
            }
        }

        public double N_IncorpAvailLT72
        {
            get
            {
                return this.m_N_IncorpAvailLT72;
            }
            set
            {
                this.m_N_IncorpAvailLT72 = value;
                this.IsDirty = true;
            }
        }

        public double N_IncorpFrac2
        {
            get
            {
                return this.m_N_IncorpFrac2;
            }
            set
            {
                this.m_N_IncorpFrac2 = value;
                this.IsDirty = true;
            }
        }

        public double N_IncorpAvail2
        {
            get
            {
                return this.m_N_IncorpAvail2;
            }
            set
            {
                this.m_N_IncorpAvail2 = value;
                this.IsDirty = true;
            }
        }
        
        public double N_IncorpFrac3
        {
            get
            {
                return this.m_N_IncorpFrac3;
            }
            set
            {
                this.m_N_IncorpFrac3 = value;
                this.IsDirty = true;
            }
        }

        public double N_IncorpAvail3
        {
            get
            {
                return this.m_N_IncorpAvail3;
            }
            set
            {
                this.m_N_IncorpAvail3 = value;
                this.IsDirty = true;
            }
        }

        public double N_UnincorpFrac1
        {
            get
            {
                return this.m_N_UnincorpFrac1;
            }
            set
            {
                this.m_N_UnincorpFrac1 = value;
                this.IsDirty = true;
            }
        }

        public double N_UnincorpAvail1
        {
            get
            {
                return this.m_N_UnincorpAvail1;
            }
            set
            {
                this.m_N_UnincorpAvail1 = value;
                this.IsDirty = true;
            }
        }

        public double N_UnincorpFrac2
        {
            get
            {
                return this.m_N_UnincorpFrac2;
            }
            set
            {
                this.m_N_UnincorpFrac2 = value;
                this.IsDirty = true;
            }
        }

        public double N_UnincorpAvail2
        {
            get
            {
                return this.m_N_UnincorpAvail2;
            }
            set
            {
                this.m_N_UnincorpAvail2 = value;
                this.IsDirty = true;
            }
        }

        public double N_UnincorpFrac3
        {
            get
            {
                return this.m_N_UnincorpFrac3;
            }
            set
            {
                this.m_N_UnincorpFrac3 = value;
                this.IsDirty = true;
            }
        }

        public double N_UnincorpAvail3
        {
            get
            {
                return this.m_N_UnincorpAvail3;
            }
            set
            {
                this.m_N_UnincorpAvail3 = value;
                this.IsDirty = true;
            }
        }

        public double P2O5_Total
        {
            get
            {
                return this.m_P2O5_Total;
            }
            set
            {
                this.m_P2O5_Total = value;
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Held as read, with no check that it lies in any range such as 0 to 100.
        /// </summary>
        public double P2O5_PctSoluble
        {
            get
            {
                return this.m_P2O5_PctSoluble;
            }
            set
            {
                this.m_P2O5_PctSoluble = value;
                this.IsDirty = true;
            }
        }

        public double P2O5_IncorpFrac1
        {
            get
            {
                return this.m_P2O5_IncorpFrac1;
            }
            set
            {
                this.m_P2O5_IncorpFrac1 = value;
                this.IsDirty = true;
            }
        }

        public double P2O5_IncorpAvail1
        {
            get
            {
                return this.m_P2O5_IncorpAvail1;
            }
            set
            {
                this.m_P2O5_IncorpAvail1 = value;
                this.IsDirty = true;
            }
        }

        public double P2O5_UnincorpFrac1
        {
            get
            {
                return this.m_P2O5_UnincorpFrac1;
            }
            set
            {
                this.m_P2O5_UnincorpFrac1 = value;
                this.IsDirty = true;
            }
        }

        public double P2O5_UnincorpAvail1
        {
            get
            {
                return this.m_P2O5_UnincorpAvail1;
            }
            set
            {
                this.m_P2O5_UnincorpAvail1 = value;
                this.IsDirty = true;
            }
        }

        public double K2O_Total
        {
            get
            {
                return this.m_K2O_Total;
            }
            set
            {
                this.m_K2O_Total = value;
                this.IsDirty = true;
            }
        }

        public double K2O_IncorpFrac1
        {
            get
            {
                return this.m_K2O_IncorpFrac1;
            }
            set
            {
                this.m_K2O_IncorpFrac1 = value;
                this.IsDirty = true;
            }
        }

        public double K2O_IncorpAvail1
        {
            get
            {
                return this.m_K2O_IncorpAvail1;
            }
            set
            {
                this.m_K2O_IncorpAvail1 = value;
                this.IsDirty = true;
            }
        }

        public double K2O_UnincorpFrac1
        {
            get
            {
                return this.m_K2O_UnincorpFrac1;
            }
            set
            {
                this.m_K2O_UnincorpFrac1 = value;
                this.IsDirty = true;
            }
        }

        public double K2O_UnincorpAvail1
        {
            get
            {
                return this.m_K2O_UnincorpAvail1;
            }
            set
            {
                this.m_K2O_UnincorpAvail1 = value;
                this.IsDirty = true;
            }
        }
       
        /// <summary>
        /// Nothing in this class derives a total from its parts or the reverse. S_Total and each S_
        /// pair are independent values, each read from its own column.
        /// </summary>
        public double S_Total
        {
            get
            {
                return this.m_S_Total;
            }
            set
            {
                this.m_S_Total = value;
                this.IsDirty = true;
            }
        }

        public double S_IncorpFrac1
        {
            get
            {
                return this.m_S_IncorpFrac1;
            }
            set
            {
                this.m_S_IncorpFrac1 = value;
                this.IsDirty = true;
            }
        }

        public double S_IncorpAvail1
        {
            get
            {
                return this.m_S_IncorpAvail1;
            }
            set
            {
                this.m_S_IncorpAvail1 = value;
                this.IsDirty = true;
            }
        }

        public double S_IncorpFrac2
        {
            get
            {
                return this.m_S_IncorpFrac2;
            }
            set
            {
                this.m_S_IncorpFrac2 = value;
                this.IsDirty = true;
            }
        }

        public double S_IncorpAvail2
        {
            get
            {
                return this.m_S_IncorpAvail2;
            }
            set
            {
                this.m_S_IncorpAvail2 = value;
                this.IsDirty = true;
            }
        }

        public double S_IncorpFrac3
        {
            get
            {
                return this.m_S_IncorpFrac3;
            }
            set
            {
                this.m_S_IncorpFrac3 = value;
                this.IsDirty = true;
            }
        }

        public double S_IncorpAvail3
        {
            get
            {
                return this.m_S_IncorpAvail3;
            }
            set
            {
                this.m_S_IncorpAvail3 = value;
                this.IsDirty = true;
            }
        }

        public double S_UnincorpFrac1
        {
            get
            {
                return this.m_S_UnincorpFrac1;
            }
            set
            {
                this.m_S_UnincorpFrac1 = value;
                this.IsDirty = true;
            }
        }

        public double S_UnincorpAvail1
        {
            get
            {
                return this.m_S_UnincorpAvail1;
            }
            set
            {
                this.m_S_UnincorpAvail1 = value;
                this.IsDirty = true;
            }
        }

        public double S_UnincorpFrac2
        {
            get
            {
                return this.m_S_UnincorpFrac2;
            }
            set
            {
                this.m_S_UnincorpFrac2 = value;
                this.IsDirty = true;
            }
        }

        public double S_UnincorpAvail2
        {
            get
            {
                return this.m_S_UnincorpAvail2;
            }
            set
            {
                this.m_S_UnincorpAvail2 = value;
                this.IsDirty = true;
            }
        }

        public double S_UnincorpFrac3
        {
            get
            {
                return this.m_S_UnincorpFrac3;
            }
            set
            {
                this.m_S_UnincorpFrac3 = value;
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// The last field Map assigns; only after this setter runs does Map clear IsDirty.
        /// </summary>
        public double S_UnincorpAvail3
        {
            get
            {
                return this.m_S_UnincorpAvail3;
            }
            set
            {
                this.m_S_UnincorpAvail3 = value;
                this.IsDirty = true;
            }
        }


        #endregion

        #endregion

        #region methods

        /// <summary>
        /// Checks to see if there are any required fields that aren't 
        /// filled in properly and assigns a value where appropriate. 
        /// </summary>
        public void Validate()
        {
            // The setters already turn null into an empty string, so these checks find nothing to
            // replace while values go through the properties.
            if (this.ManureGroup == null)
                this.ManureGroup = "";
            // The fields also start as empty strings, so these branches stay skipped even on a row
            // never assigned, and Validate leaves IsDirty as it was.
            if (this.ManureType == null)
                this.ManureType = "";
            if (this.Form == null)
                this.Form = "";
            if (this.Units == null)
                this.Units = "";
        }

#endregion


		#region overrides

		/// <summary>
		/// IsDirty is not compared, so a row edited back to its loaded values equals a freshly
		/// loaded copy. Doubles are compared with ==, under which 0.0 and -0.0 count as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// This runs before GetType, so obj.GetType() is never called on a null reference and a
			// null argument gives false rather than an exception.
			if (obj == null) return false;
			// The types must match exactly, so an instance of a derived type never equals a base
			// instance.
			if (this.GetType() != obj.GetType()) return false;

			// All fields must match, including ID, so two rows with identical nutrient values but
			// different IDs are not equal. Doubles are compared with ==, so a field holding NaN
			// makes the row unequal even to itself.
			return ((this.ID == ((MiscData_ManureNutrient2013)obj).ID) &&
					(this.ManureGroup == ((MiscData_ManureNutrient2013)obj).ManureGroup) &&
					(this.ManureType == ((MiscData_ManureNutrient2013)obj).ManureType) &&
					(this.Form == ((MiscData_ManureNutrient2013)obj).Form) &&
					(this.IsSolid == ((MiscData_ManureNutrient2013)obj).IsSolid) &&
					(this.Units == ((MiscData_ManureNutrient2013)obj).Units) &&
					(this.pctDryMatter == ((MiscData_ManureNutrient2013)obj).pctDryMatter) &&
					(this.r2DryMatterCorrection == ((MiscData_ManureNutrient2013)obj).r2DryMatterCorrection) &&
					(this.N_Total == ((MiscData_ManureNutrient2013)obj).N_Total) &&
					(this.N_IncorpFracInject == ((MiscData_ManureNutrient2013)obj).N_IncorpFracInject) &&
					(this.N_IncorpAvailInject == ((MiscData_ManureNutrient2013)obj).N_IncorpAvailInject) &&
					(this.N_IncorpFracLT72 == ((MiscData_ManureNutrient2013)obj).N_IncorpFracLT72) &&
					(this.N_IncorpAvailLT72 == ((MiscData_ManureNutrient2013)obj).N_IncorpAvailLT72) &&
					(this.N_IncorpFrac2 == ((MiscData_ManureNutrient2013)obj).N_IncorpFrac2) &&
					(this.N_IncorpAvail2 == ((MiscData_ManureNutrient2013)obj).N_IncorpAvail2) &&
					(this.N_IncorpFrac3 == ((MiscData_ManureNutrient2013)obj).N_IncorpFrac3) &&
					(this.N_IncorpAvail3 == ((MiscData_ManureNutrient2013)obj).N_IncorpAvail3) &&
					(this.N_UnincorpFrac1 == ((MiscData_ManureNutrient2013)obj).N_UnincorpFrac1) &&
					(this.N_UnincorpAvail1 == ((MiscData_ManureNutrient2013)obj).N_UnincorpAvail1) &&
					(this.N_UnincorpFrac2 == ((MiscData_ManureNutrient2013)obj).N_UnincorpFrac2) &&
					(this.N_UnincorpAvail2 == ((MiscData_ManureNutrient2013)obj).N_UnincorpAvail2) &&
					(this.N_UnincorpFrac3 == ((MiscData_ManureNutrient2013)obj).N_UnincorpFrac3) &&
					(this.N_UnincorpAvail3 == ((MiscData_ManureNutrient2013)obj).N_UnincorpAvail3) &&
					(this.P2O5_Total == ((MiscData_ManureNutrient2013)obj).P2O5_Total) &&
					(this.P2O5_PctSoluble == ((MiscData_ManureNutrient2013)obj).P2O5_PctSoluble) &&
					(this.P2O5_IncorpFrac1 == ((MiscData_ManureNutrient2013)obj).P2O5_IncorpFrac1) &&
					(this.P2O5_IncorpAvail1 == ((MiscData_ManureNutrient2013)obj).P2O5_IncorpAvail1) &&
					(this.P2O5_UnincorpFrac1 == ((MiscData_ManureNutrient2013)obj).P2O5_UnincorpFrac1) &&
					(this.P2O5_UnincorpAvail1 == ((MiscData_ManureNutrient2013)obj).P2O5_UnincorpAvail1) &&
					(this.K2O_Total == ((MiscData_ManureNutrient2013)obj).K2O_Total) &&
					(this.K2O_IncorpFrac1 == ((MiscData_ManureNutrient2013)obj).K2O_IncorpFrac1) &&
					(this.K2O_IncorpAvail1 == ((MiscData_ManureNutrient2013)obj).K2O_IncorpAvail1) &&
					(this.K2O_UnincorpFrac1 == ((MiscData_ManureNutrient2013)obj).K2O_UnincorpFrac1) &&
					(this.K2O_UnincorpAvail1 == ((MiscData_ManureNutrient2013)obj).K2O_UnincorpAvail1) &&
					(this.S_Total == ((MiscData_ManureNutrient2013)obj).S_Total) &&
					(this.S_IncorpFrac1 == ((MiscData_ManureNutrient2013)obj).S_IncorpFrac1) &&
					(this.S_IncorpAvail1 == ((MiscData_ManureNutrient2013)obj).S_IncorpAvail1) &&
					(this.S_IncorpFrac2 == ((MiscData_ManureNutrient2013)obj).S_IncorpFrac2) &&
					(this.S_IncorpAvail2 == ((MiscData_ManureNutrient2013)obj).S_IncorpAvail2) &&
					(this.S_IncorpFrac3 == ((MiscData_ManureNutrient2013)obj).S_IncorpFrac3) &&
					(this.S_IncorpAvail3 == ((MiscData_ManureNutrient2013)obj).S_IncorpAvail3) &&
					(this.S_UnincorpFrac1 == ((MiscData_ManureNutrient2013)obj).S_UnincorpFrac1) &&
					(this.S_UnincorpAvail1 == ((MiscData_ManureNutrient2013)obj).S_UnincorpAvail1) &&
					(this.S_UnincorpFrac2 == ((MiscData_ManureNutrient2013)obj).S_UnincorpFrac2) &&
					(this.S_UnincorpAvail2 == ((MiscData_ManureNutrient2013)obj).S_UnincorpAvail2) &&
					(this.S_UnincorpFrac3 == ((MiscData_ManureNutrient2013)obj).S_UnincorpFrac3) &&
					(this.S_UnincorpAvail3 == ((MiscData_ManureNutrient2013)obj).S_UnincorpAvail3) 
					);
		}

		/// <summary>
		/// Two rows with the same ID but different values hash alike yet are unequal, so a
		/// hash-based collection still tells them apart through Equals.
		/// </summary>
		public override int GetHashCode()
		{
			// Only ID is hashed. This stays consistent with Equals because equal rows always share
			// an ID. Changing ID while the row sits in a hash-based collection leaves it filed
			// under the old hash.
			return this.ID.GetHashCode(); 
		}

		#endregion

		#region inner classes

		/// <summary>
		/// This class maps one record from the result set to a 
		/// MiscData_ManureNutrient2013 instance. 
		/// </summary>
		private class Mapper : global::BasicDAL.Abstract.MapperBase<MiscData_ManureNutrient2013>
		{
			/// <summary>
			/// Builds one row from a data record. Every column is optional: a missing column falls
			/// back to a default (a random ID, empty text, false or 0). A value that is present but
			/// cannot be converted throws to the caller.
			/// </summary>
			protected override MiscData_ManureNutrient2013 Map(IDataRecord record)
			{
				// The outer try only rethrows, so a failure at any point discards newData and the
				// caller never receives a half-filled row.
				try
				{
					// Every assignment below goes through a property setter, so text null becomes
					// an empty string and IsDirty is raised again each time.
					MiscData_ManureNutrient2013 newData = new MiscData_ManureNutrient2013();
					// Reused for every column. Each block overwrites it before use, so a value
					// never carries over from the column before.
					string strValue = null;
					// Serves both as the holder for a generated Guid and as the TryParse output.
					Guid gValue;
					
                    // The indexer throws when the column is absent, and each field below follows
                    // the same try, fallback and convert steps.
                    try 
                    { 
                        // A missing ID column throws and falls back to a fresh random Guid, so
                        // each such row gets a different identity.
                        strValue = record["ID"].ToString();
                    }
					catch 
					{ 
                        gValue = System.Guid.NewGuid();
                        strValue = gValue.ToString();
                    }
                    // A value shorter than 36 characters cannot be a hyphenated GUID, so it is
                    // replaced with Guid.Empty. An empty string, which is what a database null
                    // gives through ToString, takes this path too.
                    if (strValue.Length < 36)
                    {
                        // Worked cases: a 32-digit ID written without hyphens would parse, but its
                        // length is 32, so it is replaced here; a 38-character braced value passes
                        // this check and goes on to TryParse, which accepts the braces.
                        gValue = new Guid();
                        strValue = gValue.ToString();
                    }
					// If parsing fails, the ID keeps the random Guid assigned in the constructor.
					if (Guid.TryParse(strValue, out gValue))
					{
						// Reached for any text of 36 or more characters that TryParse accepts. A
						// 36-character value with a letter outside 0 to 9 and a to f passes the
						// length check, fails TryParse and never gets here.
						newData.ID = gValue;
					}
					try
					{
						// A missing column becomes an empty string, matching the setters, which
						// never store null.
						strValue = record["ManureGroup"].ToString();
					}
					catch
					{
						strValue = "";
					}
					// Columns that are not text are accepted as well: ToString turns a number such
					// as 5 into "5", and that text is stored.
					newData.ManureGroup = strValue;
					try
					{
						strValue = record["ManureType"].ToString();
					}
					catch
					{
						strValue = "";
					}
					newData.ManureType = strValue;
                    try
                    {
                        strValue = record["Form"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    newData.Form = strValue;
                    try
					{
						// A missing IsSolid column falls back to false.
						strValue = record["IsSolid"].ToString();
					}
					catch
					{
						// bool.FalseString is "False", which Convert.ToBoolean accepts, so a
						// missing column converts cleanly to false.
						strValue = bool.FalseString;
					}
					// Convert.ToBoolean accepts only "True" or "False", in any case and with
					// surrounding white space. A null column gives an empty string, which reads
					// as false.
					if (strValue.Equals("")) strValue = bool.FalseString;
					// A value such as "1", "yes" or "T" makes Convert.ToBoolean throw a
					// FormatException here, which reaches the caller through the outer catch.
					newData.IsSolid = Convert.ToBoolean(strValue);

                    try
                    {
                        strValue = record["Units"].ToString();
                    }
                    catch
                    {
                        strValue = "";
                    }
                    newData.Units = strValue;

                    try
                    {
                        strValue = record["pctDryMatter"].ToString();
                    }
                    catch
                    {
                        // (0.0).ToString() gives "0" in any culture, the same text as the literal
                        // used just below for an empty value.
                        strValue = (0.0).ToString();
                    }
                    
                    if (strValue.Equals("")) strValue = "0";
					newData.pctDryMatter = Convert.ToDouble(strValue);
					try
					{
						strValue = record["r2DryMatterCorrection"].ToString();
					}
					catch
					{
                        strValue = (0.0).ToString();
					}
                    
                    if (strValue.Equals("")) strValue = "0";
                    // Any numeric column type works if its ToString output parses back, so an
                    // integer or decimal column gives the same double as a float column holding
                    // that value.
                    newData.r2DryMatterCorrection = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_Total"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    // An integer column holding 40 reads as "40" and parses to 40.0. A non-numeric
                    // text value such as "n/a" throws a FormatException out of Map.
                    newData.N_Total = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_IncorpFracInject"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_IncorpFracInject = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_IncorpAvailInject"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }
                    
                    if (strValue.Equals("")) strValue = "0";
                    newData.N_IncorpAvailInject = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_IncorpFracLT72"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_IncorpFracLT72 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_IncorpAvailLT72"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_IncorpAvailLT72 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_IncorpFrac2"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_IncorpFrac2 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_IncorpAvail2"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_IncorpAvail2 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_IncorpFrac3"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_IncorpFrac3 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_IncorpAvail3"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_IncorpAvail3 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_UnincorpFrac1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_UnincorpFrac1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_UnincorpAvail1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_UnincorpAvail1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_UnincorpFrac2"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_UnincorpFrac2 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_UnincorpAvail2"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_UnincorpAvail2 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_UnincorpFrac3"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_UnincorpFrac3 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["N_UnincorpAvail3"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.N_UnincorpAvail3 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["P2O5_Total"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    // Each column is looked up by name, so the order of these blocks and the order
                    // of columns in the query do not affect the result.
                    newData.P2O5_Total = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["P2O5_PctSoluble"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.P2O5_PctSoluble = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["P2O5_IncorpFrac1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.P2O5_IncorpFrac1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["P2O5_IncorpAvail1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.P2O5_IncorpAvail1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["P2O5_UnincorpFrac1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.P2O5_UnincorpFrac1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["P2O5_UnincorpAvail1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.P2O5_UnincorpAvail1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["K2O_Total"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    // A column that is present but null gives 0 here, the same as a column the
                    // query omits, so a stored 0 cannot tell the two apart.
                    newData.K2O_Total = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["K2O_IncorpFrac1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.K2O_IncorpFrac1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["K2O_IncorpAvail1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.K2O_IncorpAvail1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["K2O_UnincorpFrac1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.K2O_UnincorpFrac1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["K2O_UnincorpAvail1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.K2O_UnincorpAvail1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_Total"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    // A query that omits every S_ column still maps without error, leaving all
                    // thirteen S_ values at 0.
                    newData.S_Total = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_IncorpFrac1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.S_IncorpFrac1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_IncorpAvail1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.S_IncorpAvail1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_IncorpFrac2"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.S_IncorpFrac2 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_IncorpAvail2"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }
                    
                    if (strValue.Equals("")) strValue = "0";
                    newData.S_IncorpAvail2 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_IncorpFrac3"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }
                    
                    if (strValue.Equals("")) strValue = "0";
                    newData.S_IncorpFrac3 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_IncorpAvail3"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.S_IncorpAvail3 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_UnincorpFrac1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.S_UnincorpFrac1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_UnincorpAvail1"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.S_UnincorpAvail1 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_UnincorpFrac2"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.S_UnincorpFrac2 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_UnincorpAvail2"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.S_UnincorpAvail2 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_UnincorpFrac3"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.S_UnincorpFrac3 = Convert.ToDouble(strValue);
                    try
                    {
                        strValue = record["S_UnincorpAvail3"].ToString();
                    }
                    catch
                    {
                        strValue = (0.0).ToString();
                    }

                    if (strValue.Equals("")) strValue = "0";
                    newData.S_UnincorpAvail3 = Convert.ToDouble(strValue);
                    // Every setter above marks the row dirty, so the flag is cleared only after
                    // the last field is assigned. A freshly read row therefore starts unchanged,
                    // and any later edit marks it changed again.
                    newData.IsDirty = false;
					// Reached only when every column converted. The row has an ID taken from the
					// record, a generated one, or the value chosen by the length and parse steps
					// above.
					return newData;
				}
				catch
				{
					// The exception is rethrown unchanged, so callers see the original failure and
					// its stack trace.
					throw;
				}
			}
		}
		/// <summary>
		/// This class "automates" the reading of manure nutrient records from
		/// the database and handles such problems as connecting 
		/// to the database, creating the necessary object, and such.  
		/// </summary>
		public class Reader : SnapPlusReaderBase<MiscData_ManureNutrient2013>
		{
			/// <summary>
			/// The reader uses the private Mapper, which makes it the only path from a record to
			/// this type.
			/// </summary>
			protected override global::BasicDAL.Abstract.MapperBase<MiscData_ManureNutrient2013> GetMapper()
			{
				// Mapper declares no fields of its own, so every new instance behaves the same and
				// creating one per call changes nothing about the rows it builds.
				return new MiscData_ManureNutrient2013.Mapper();
			}

			/// <summary>
			/// Sets no connection string itself and leaves ConnectionString to the base
			/// constructor.
			/// </summary>
			public Reader(): base()
			{
			}


			/// <summary>
			/// Stores the given connection string. The reader's other setup is left to the base
			/// class.
			/// </summary>
			public Reader(string connectionString)
			{
				// With no explicit base call, C# runs the base class's parameterless constructor
				// first. This assignment then replaces whatever connection string it set. The
				// value is stored as given, and null or empty text is not checked here.
				this.ConnectionString = connectionString;
			}
		}

		#endregion
	}
}
