using System;
using System.Collections.Generic;
using System.Linq;
using DejaDAL;
using DejaVu;
using DejaVu.Collections.Generic;
using System.Data;
using DejaDAL.Abstract;
using System.Xml.Serialization;

namespace SnapPlus.DejaDAL
{
	/// <summary>
	/// One field's yearly erosion and runoff results. Every value sits in an UndoRedo wrapper so
	/// edits join the DejaVu undo history, and each setter marks the record dirty and raises a
	/// change notice only when the value really differs.
	/// </summary>
	public class ModelResultsR2 : SnapPlusBase<ModelResultsR2>
	{
		#region Private members and default values.

		/// <summary>
		/// Starts true but both constructors clear it, so a new record is not dirty until a
		/// property changes.
		/// </summary>
		private bool m_isDirty = true;
		/// <summary>
		/// A new record gets a fresh random ID. The mapper overwrites it when a row is loaded, and
		/// CopyTo overwrites it when a target ID is given.
		/// </summary>
		private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
		private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
		private UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", Guid.Empty);
		private UndoRedo<Guid> m_cropYearID = new UndoRedo<Guid>("cropYearID", Guid.Empty);
		private UndoRedo<int> m_cropYear = new UndoRedo<int>("cropYear", 0);
		/// <summary>
		/// -9999 is the default for every model result. The mapper also uses it when a column is
		/// missing, but an empty column value maps to 0 instead.
		/// </summary>
		private UndoRedo<double> m_FrostFreeCN = new UndoRedo<double>("FrostFreeCN", -9999);
		private UndoRedo<double> m_FallCN = new UndoRedo<double>("FallCN", -9999);
		private UndoRedo<double> m_SpringCN = new UndoRedo<double>("SpringCN", -9999);
		private UndoRedo<double> m_SummerCN = new UndoRedo<double>("SummerCN", -9999);
		private UndoRedo<double> m_SoilLoss = new UndoRedo<double>("SoilLoss", -9999);
		private UndoRedo<double> m_SedDeliveryTotal = new UndoRedo<double>("SedDeliveryTotal", -9999);
		private UndoRedo<double> m_SedDeliveryClay = new UndoRedo<double>("SedDeliveryClay", -9999);
		private UndoRedo<double> m_SedDeliverySilt = new UndoRedo<double>("SedDeliverySilt", -9999);
		private UndoRedo<double> m_SedDeliverySand = new UndoRedo<double>("SedDeliverySand", -9999);
		private UndoRedo<double> m_SedDeliverySmallAgg = new UndoRedo<double>("SedDeliverySmallAgg", -9999);
		private UndoRedo<double> m_SedDeliveryLargeAgg = new UndoRedo<double>("SedDeliveryLargeAgg", -9999);
		private UndoRedo<double> m_FallSurfaceCover = new UndoRedo<double>("FallSurfaceCover", -9999);
		private UndoRedo<double> m_SpringSurfaceCover = new UndoRedo<double>("SpringSurfaceCover", -9999);
		private UndoRedo<double> m_SummerSurfaceCover = new UndoRedo<double>("SummerSurfaceCover", -9999);
		private UndoRedo<double> m_FallCanopyCover = new UndoRedo<double>("FallCanopyCover", -9999);
		private UndoRedo<double> m_SpringCanopyCover = new UndoRedo<double>("SpringCanopyCover", -9999);
		private UndoRedo<double> m_SummerCanopyCover = new UndoRedo<double>("SummerCanopyCover", -9999);
		private UndoRedo<double> m_SpringSurfaceResidueCover = new UndoRedo<double>("SpringSurfaceResidueCover", -9999);
		/// <summary>
		/// A new record is flagged invalid until results are stored with this set to false.
		/// </summary>
		private UndoRedo<bool> m_InvalidModel = new UndoRedo<bool>("InvalidModel", true);
		/// <summary>
		/// Validate restores this same default when the date is empty.
		/// </summary>
		private UndoRedo<string> m_ModelUpdateDate = new UndoRedo<string>("ModelUpdateDate", "1980-01-01");
		private UndoRedo<string> m_SoilSymbol = new UndoRedo < string > ("SoilSymbol", "");

		#endregion Private members and default values.

		#region Public members and get/set methods.

		/// <summary>
		/// The parameterless form turns UndoVisible on.
		/// </summary>
		public ModelResultsR2()
		{
            _ModelResultsR2(true);
		}

        /// <summary>
        /// The flag only sets UndoVisible. Both branches of every setter do the same work, so the
        /// flag does not change what a setter stores.
        /// </summary>
        public ModelResultsR2(bool type)
        {
            _ModelResultsR2(type);
        }

        /// <summary>
        /// Clears IsDirty after field setup so that building the object does not count as an edit.
        /// </summary>
        private void _ModelResultsR2(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }

        public bool UndoVisible
        {
            get;
            set;
        }

		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}
		
		public Guid ID
		{
			get	{ return m_ID.Value; }
			set
			{
				// Equal values are skipped, so assigning the same Guid raises no notice and leaves
				// IsDirty alone. The value round-trips through its string form before it is
				// stored.
				if (value != m_ID.Value)
				{
					// old value is not same as new value, update.
					string str = value.ToString();
					if (UndoVisible && !(str == null || str == Guid.Empty.ToString())) 
					{
						m_ID.Value = Guid.Parse(str);
						IsDirty = true;
						this.OnPropertyChanged("ID");
					}
					else
					{ 
						m_ID.Value = Guid.Parse(str);
						IsDirty = true;
						this.OnPropertyChanged("ID");
					}
				}
			} // end set
		} // end ID property

		public Guid farmID
		{
			get	{ return m_farmID.Value; }
			set
			{
				if (value != m_farmID.Value)
				{
					// old value is not same as new value, update.
					string str = value.ToString();
					if (UndoVisible && !(str == null || str == Guid.Empty.ToString())) 
					{
						m_farmID.Value = Guid.Parse(str);
						IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
					else
					{ 
						m_farmID.Value = Guid.Parse(str);
						IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
				}
			} // end set
		} // end farmID property

		public Guid fieldID
		{
			get	{ return m_fieldID.Value; }
			set
			{
				if (value != m_fieldID.Value)
				{
					// old value is not same as new value, update.
					string str = value.ToString();
					if (UndoVisible && !(str == null || str == Guid.Empty.ToString())) 
					{
						m_fieldID.Value = Guid.Parse(str);
						IsDirty = true;
						this.OnPropertyChanged("fieldID");
					}
					else
					{ 
						m_fieldID.Value = Guid.Parse(str);
						IsDirty = true;
						this.OnPropertyChanged("fieldID");
					}
				}
			} // end set
		} // end fieldID property

		public Guid cropYearID
		{
			get	{ return m_cropYearID.Value; }
			set
			{
				if (value != m_cropYearID.Value)
				{
					// old value is not same as new value, update.
					string str = value.ToString();
					if (UndoVisible && !(str == null || str == Guid.Empty.ToString())) 
					{
						m_cropYearID.Value = Guid.Parse(str);
						IsDirty = true;
						this.OnPropertyChanged("cropYearID");
					}
					else
					{ 
						m_cropYearID.Value = Guid.Parse(str);
						IsDirty = true;
						this.OnPropertyChanged("cropYearID");
					}
				}
			} // end set
		} // end cropYearID property

		public int cropYear
		{
			get	{ return m_cropYear.Value; }
			set
			{
				if (value != m_cropYear.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_cropYear.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("cropYear");
					}
					else
					{ 
						m_cropYear.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("cropYear");
					}
				}
			} // end set
		} // end cropYear property

		public double FrostFreeCN
		{
			get	{ return m_FrostFreeCN.Value; }
			set
			{
				if (value != m_FrostFreeCN.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_FrostFreeCN.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("FrostFreeCN");
					}
					else
					{ 
						m_FrostFreeCN.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("FrostFreeCN");
					}
				}
			} // end set
		} // end FrostFreeCN property

		public double FallCN
		{
			get	{ return m_FallCN.Value; }
			set
			{
				if (value != m_FallCN.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_FallCN.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("FallCN");
					}
					else
					{ 
						m_FallCN.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("FallCN");
					}
				}
			} // end set
		} // end FallCN property

		public double SpringCN
		{
			get	{ return m_SpringCN.Value; }
			set
			{
				if (value != m_SpringCN.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SpringCN.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SpringCN");
					}
					else
					{ 
						m_SpringCN.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SpringCN");
					}
				}
			} // end set
		} // end SpringCN property

		public double SummerCN
		{
			get	{ return m_SummerCN.Value; }
			set
			{
				if (value != m_SummerCN.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SummerCN.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SummerCN");
					}
					else
					{ 
						m_SummerCN.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SummerCN");
					}
				}
			} // end set
		} // end SummerCN property

		public double SoilLoss
		{
			get	{ return m_SoilLoss.Value; }
			set
			{
				if (value != m_SoilLoss.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SoilLoss.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SoilLoss");
					}
					else
					{ 
						m_SoilLoss.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SoilLoss");
					}
				}
			} // end set
		} // end SoilLoss property

		public double SedDeliveryTotal
		{
			get	{ return m_SedDeliveryTotal.Value; }
			set
			{
				if (value != m_SedDeliveryTotal.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SedDeliveryTotal.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliveryTotal");
					}
					else
					{ 
						m_SedDeliveryTotal.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliveryTotal");
					}
				}
			} // end set
		} // end SedDeliveryTotal property

		public double SedDeliveryClay
		{
			get	{ return m_SedDeliveryClay.Value; }
			set
			{
				if (value != m_SedDeliveryClay.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SedDeliveryClay.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliveryClay");
					}
					else
					{ 
						m_SedDeliveryClay.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliveryClay");
					}
				}
			} // end set
		} // end SedDeliveryClay property

		public double SedDeliverySilt
		{
			get	{ return m_SedDeliverySilt.Value; }
			set
			{
				if (value != m_SedDeliverySilt.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SedDeliverySilt.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliverySilt");
					}
					else
					{ 
						m_SedDeliverySilt.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliverySilt");
					}
				}
			} // end set
		} // end SedDeliverySilt property

		public double SedDeliverySand
		{
			get	{ return m_SedDeliverySand.Value; }
			set
			{
				if (value != m_SedDeliverySand.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SedDeliverySand.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliverySand");
					}
					else
					{ 
						m_SedDeliverySand.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliverySand");
					}
				}
			} // end set
		} // end SedDeliverySand property

		public double SedDeliverySmallAgg
		{
			get	{ return m_SedDeliverySmallAgg.Value; }
			set
			{
				if (value != m_SedDeliverySmallAgg.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SedDeliverySmallAgg.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliverySmallAgg");
					}
					else
					{ 
						m_SedDeliverySmallAgg.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliverySmallAgg");
					}
				}
			} // end set
		} // end SedDeliverySmallAgg property

		public double SedDeliveryLargeAgg
		{
			get	{ return m_SedDeliveryLargeAgg.Value; }
			set
			{
				if (value != m_SedDeliveryLargeAgg.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SedDeliveryLargeAgg.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliveryLargeAgg");
					}
					else
					{ 
						m_SedDeliveryLargeAgg.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SedDeliveryLargeAgg");
					}
				}
			} // end set
		} // end SedDeliveryLargeAgg property

		public double FallSurfaceCover
		{
			get	{ return m_FallSurfaceCover.Value; }
			set
			{
				if (value != m_FallSurfaceCover.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_FallSurfaceCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("FallSurfaceCover");
					}
					else
					{ 
						m_FallSurfaceCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("FallSurfaceCover");
					}
				}
			} // end set
		} // end FallSurfaceCover property

		public double SpringSurfaceCover
		{
			get	{ return m_SpringSurfaceCover.Value; }
			set
			{
				if (value != m_SpringSurfaceCover.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SpringSurfaceCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SpringSurfaceCover");
					}
					else
					{ 
						m_SpringSurfaceCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SpringSurfaceCover");
					}
				}
			} // end set
		} // end SpringSurfaceCover property

		public double SummerSurfaceCover
		{
			get	{ return m_SummerSurfaceCover.Value; }
			set
			{
				if (value != m_SummerSurfaceCover.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SummerSurfaceCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SummerSurfaceCover");
					}
					else
					{ 
						m_SummerSurfaceCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SummerSurfaceCover");
					}
				}
			} // end set
		} // end SummerSurfaceCover property

		public double FallCanopyCover
		{
			get	{ return m_FallCanopyCover.Value; }
			set
			{
				if (value != m_FallCanopyCover.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_FallCanopyCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("FallCanopyCover");
					}
					else
					{ 
						m_FallCanopyCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("FallCanopyCover");
					}
				}
			} // end set
		} // end FallCanopyCover property

		public double SpringCanopyCover
		{
			get	{ return m_SpringCanopyCover.Value; }
			set
			{
				if (value != m_SpringCanopyCover.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SpringCanopyCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SpringCanopyCover");
					}
					else
					{ 
						m_SpringCanopyCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SpringCanopyCover");
					}
				}
			} // end set
		} // end SpringCanopyCover property

		public double SummerCanopyCover
		{
			get	{ return m_SummerCanopyCover.Value; }
			set
			{
				if (value != m_SummerCanopyCover.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SummerCanopyCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SummerCanopyCover");
					}
					else
					{ 
						m_SummerCanopyCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SummerCanopyCover");
					}
				}
			} // end set
		} // end SummerCanopyCover property

		public double SpringSurfaceResidueCover
		{
			get	{ return m_SpringSurfaceResidueCover.Value; }
			set
			{
				if (value != m_SpringSurfaceResidueCover.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_SpringSurfaceResidueCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SpringSurfaceResidueCover");
					}
					else
					{ 
						m_SpringSurfaceResidueCover.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SpringSurfaceResidueCover");
					}
				}
			} // end set
		} // end SpringSurfaceResidueCover property

		public bool InvalidModel
		{
			get	{ return m_InvalidModel.Value; }
			set
			{
				if (value != m_InvalidModel.Value)
				{
					// old value is not same as new value, update.
					if (UndoVisible) 
					{
						m_InvalidModel.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("InvalidModel");
					}
					else
					{ 
						m_InvalidModel.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("InvalidModel");
					}
				}
			} // end set
		} // end InvalidModel property

		public string ModelUpdateDate
		{
			get	{ return m_ModelUpdateDate.Value; }
			set
			{
				// A null value differs from the stored text, so it gets past this check and is
				// stored as "". The property never holds null after a set.
				if (value != m_ModelUpdateDate.Value)
				{
					// old value is not same as new value, update.
					string str = value ?? "";
					if (UndoVisible) 
					{
						m_ModelUpdateDate.Value = str;
						IsDirty = true;
						this.OnPropertyChanged("ModelUpdateDate");
					}
					else
					{ 
						m_ModelUpdateDate.Value = str;
						IsDirty = true;
						this.OnPropertyChanged("ModelUpdateDate");
					}
				}
			} // end set
		} // end ModelUpdateDate property

		public string SoilSymbol
		{
			get	{ return m_SoilSymbol.Value; }
			set
			{
				// Null is stored as "" here as well, so the null test in Validate cannot fire
				// after a set.
				if (value != m_SoilSymbol.Value)
				{
					// old value is not same as new value, update.
					string str = value ?? "";
					if (UndoVisible)
					{
						m_SoilSymbol.Value = str;
						IsDirty = true;
						this.OnPropertyChanged("SoilSymbol");
					}
					else
					{
						m_SoilSymbol.Value = str;
						IsDirty = true;
						this.OnPropertyChanged("SoilSymbol");
					}
				}
			} // end set
		} // end SoilSymbol property

		/// <summary>
		/// this method is not Auto generated and provided to be used to 
		/// validate the entity before saving data.
		/// </summary>
		public void Validate()
		{
			//preceeding - if string field has null then initialize to default
			if (this.ModelUpdateDate == null) { this.ModelUpdateDate = "1980-01-01"; }
			//Considering whitespace is same as empty
			if (this.ModelUpdateDate.Length == 0) { this.ModelUpdateDate = "1980-01-01"; }
			//preceeding - if string field has null then initialize to blank
			if (this.SoilSymbol == null) { this.SoilSymbol = ""; }
		}

        /// <summary>
        /// Merges obj into the shared list, keyed by its own ID or by its fieldID and cropYear.
        /// Returns true only when nothing matched and obj was appended.
        /// </summary>
        public bool AddToList(ModelResultsR2 obj, bool save)
        {
            // Any record that shares either the ID or the field and crop year counts as a match.
            // This means a field year with a new result ID still matches its older record.
            List<ModelResultsR2> recs = DataAccess.Data.ModelResultsR2List.FindAll(
                delegate(ModelResultsR2 f)
                { return f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear); });
            
            int count   = recs.Count;
            int kept    = -1;
            if (count == 0)
            {
                DataAccess.Data.ModelResultsR2List.Add(obj);
            }
            else
	        {
		        // Within the matches, looks for one that shares both ID and fieldID. Only such a
		        // record is updated in place; otherwise obj is appended and older matches are removed below.
		        int     index   = recs.FindIndex(
                        delegate (ModelResultsR2 f)
                        { 
                            return  f.ID.Equals    (obj.ID) && 
                                    f.fieldID.Equals(obj.fieldID); 
                        });
		             
		        if (index !=   -1  && recs[index]   !=   null    && 
                    !recs[index].ID.Equals(Guid.Empty))
		        {
			        // Copies obj's values into the stored instance and keeps that instance's own
			        // ID, so existing references to it see the new values.
			        ModelResultsR2      rec =   recs[index];
			        rec             =   obj.CopyTo(rec.ID, rec);
			        kept            =   index;
		        }
		        else
		        {
			        DataAccess.Data.ModelResultsR2List.Add(obj);
		        }
	        }                
            // Deletes every match except the record updated in place and saves, so only one
            // record is kept for the field and crop year.
            if (count > 0)
            {
                for (int i = 0; i < count; i++) 
                { 
                    if (i != kept) DataAccess.Data.Delete(recs[i]); 
                }
                DataAccess.Data.Save(typeof(ModelResultsR2), false);
            }

            // When save is true and there were matches, this is a second save after the one above.
            if (save) DataAccess.Data.Save(typeof(ModelResultsR2), false);

            return (count == 0);	
        }


		/// <returns>target ModelResultsR2</returns>
		public ModelResultsR2 CopyTo (Guid objID, ModelResultsR2 obj)
		{
			// A null target gets a new instance, which is returned. Callers must use the return
			// value in that case.
			if (obj  == null)
				obj = new ModelResultsR2();

			// Every value goes through the target's setters, so only values that differ raise
			// notices and mark the target dirty. Copying onto an identical record leaves it clean.
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.fieldID = this.fieldID;
			obj.cropYearID = this.cropYearID;
			obj.cropYear = this.cropYear;
			obj.FrostFreeCN = this.FrostFreeCN;
			obj.FallCN = this.FallCN;
			obj.SpringCN = this.SpringCN;
			obj.SummerCN = this.SummerCN;
			obj.SoilLoss = this.SoilLoss;
			obj.SedDeliveryTotal = this.SedDeliveryTotal;
			obj.SedDeliveryClay = this.SedDeliveryClay;
			obj.SedDeliverySilt = this.SedDeliverySilt;
			obj.SedDeliverySand = this.SedDeliverySand;
			obj.SedDeliverySmallAgg = this.SedDeliverySmallAgg;
			obj.SedDeliveryLargeAgg = this.SedDeliveryLargeAgg;
			obj.FallSurfaceCover = this.FallSurfaceCover;
			obj.SpringSurfaceCover = this.SpringSurfaceCover;
			obj.SummerSurfaceCover = this.SummerSurfaceCover;
			obj.FallCanopyCover = this.FallCanopyCover;
			obj.SpringCanopyCover = this.SpringCanopyCover;
			obj.SummerCanopyCover = this.SummerCanopyCover;
			obj.SpringSurfaceResidueCover = this.SpringSurfaceResidueCover;
			obj.InvalidModel = this.InvalidModel;
			obj.ModelUpdateDate = this.ModelUpdateDate;
			obj.SoilSymbol = this.SoilSymbol;

			// overwrite the ID if a value is specified.
			if (!objID.Equals (Guid.Empty))
				obj.ID = objID;
				
			return obj;
		}

		/// <summary>
		/// Compares every stored value, including the doubles with exact ==. Two untouched records
		/// match only if their IDs match, because each gets its own random ID.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType()) return false;

			return (
				this.ID == ((ModelResultsR2)obj).ID &&
				this.farmID == ((ModelResultsR2)obj).farmID &&
				this.fieldID == ((ModelResultsR2)obj).fieldID &&
				this.cropYearID == ((ModelResultsR2)obj).cropYearID &&
				this.cropYear == ((ModelResultsR2)obj).cropYear &&
				this.FrostFreeCN == ((ModelResultsR2)obj).FrostFreeCN &&
				this.FallCN == ((ModelResultsR2)obj).FallCN &&
				this.SpringCN == ((ModelResultsR2)obj).SpringCN &&
				this.SummerCN == ((ModelResultsR2)obj).SummerCN &&
				this.SoilLoss == ((ModelResultsR2)obj).SoilLoss &&
				this.SedDeliveryTotal == ((ModelResultsR2)obj).SedDeliveryTotal &&
				this.SedDeliveryClay == ((ModelResultsR2)obj).SedDeliveryClay &&
				this.SedDeliverySilt == ((ModelResultsR2)obj).SedDeliverySilt &&
				this.SedDeliverySand == ((ModelResultsR2)obj).SedDeliverySand &&
				this.SedDeliverySmallAgg == ((ModelResultsR2)obj).SedDeliverySmallAgg &&
				this.SedDeliveryLargeAgg == ((ModelResultsR2)obj).SedDeliveryLargeAgg &&
				this.FallSurfaceCover == ((ModelResultsR2)obj).FallSurfaceCover &&
				this.SpringSurfaceCover == ((ModelResultsR2)obj).SpringSurfaceCover &&
				this.SummerSurfaceCover == ((ModelResultsR2)obj).SummerSurfaceCover &&
				this.FallCanopyCover == ((ModelResultsR2)obj).FallCanopyCover &&
				this.SpringCanopyCover == ((ModelResultsR2)obj).SpringCanopyCover &&
				this.SummerCanopyCover == ((ModelResultsR2)obj).SummerCanopyCover &&
				this.SpringSurfaceResidueCover == ((ModelResultsR2)obj).SpringSurfaceResidueCover &&
				this.InvalidModel == ((ModelResultsR2)obj).InvalidModel &&
				this.ModelUpdateDate == ((ModelResultsR2)obj).ModelUpdateDate &&
				this.SoilSymbol == ((ModelResultsR2)obj).SoilSymbol
			);
		}

		/// <summary>
		/// Hashes the ID only. Equal records always share an ID, so they always share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		class Mapper : MapperBase<ModelResultsR2>
		{
			/// <summary>
			/// Builds one record from a row. A column that cannot be read falls back to the field's
			/// default, but a value that is present and not numeric or boolean makes Convert throw.
			/// Any exception is rethrown to the caller.
			/// </summary>
			protected override ModelResultsR2 Map(IDataRecord record)
			{
				try
				{
					ModelResultsR2 obj = new ModelResultsR2();

				// start automated code - be careful of manual changes
				string val = null;
				 Guid gVal;

				// primary key should be first
				try { val = record ["ID"].ToString(); }  
				catch  { val = Guid.NewGuid().ToString(); }
				// blank Guid's may have length a lt the guid.
				if (val.Length < 36) { val = Guid.Empty.ToString(); }
				// If the text is 36 characters but not a Guid, the parse fails and the ID
				// generated by the constructor stays in place.
				if (Guid.TryParse (val, out gVal)) { obj.ID = gVal; }
				try { val = record ["farmID"].ToString(); }  
				catch  { val = Guid.Empty.ToString(); }
				// blank Guid's may have length a lt the guid.
				if (val.Length < 36) { val = Guid.Empty.ToString(); }
				if (Guid.TryParse (val, out gVal)) { obj.farmID = gVal; }
				try { val = record ["fieldID"].ToString(); }  
				catch  { val = Guid.Empty.ToString(); }
				// blank Guid's may have length a lt the guid.
				if (val.Length < 36) { val = Guid.Empty.ToString(); }
				if (Guid.TryParse (val, out gVal)) { obj.fieldID = gVal; }
				try { val = record ["cropYearID"].ToString(); }  
				catch  { val = Guid.Empty.ToString(); }
				// blank Guid's may have length a lt the guid.
				if (val.Length < 36) { val = Guid.Empty.ToString(); }
				if (Guid.TryParse (val, out gVal)) { obj.cropYearID = gVal; }
				try { val = record ["cropYear"].ToString(); }  
				catch  { val = "0"; }
				// An empty cropYear value (for example a null column) loads as 0, as a missing
				// column does.
				if (val == "")  { val = "0"; }
				obj.cropYear = Convert.ToInt32 (val);
				try { val = record ["FrostFreeCN"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.FrostFreeCN = Convert.ToDouble (val);
				try { val = record ["FallCN"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.FallCN = Convert.ToDouble (val);
				try { val = record ["SpringCN"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SpringCN = Convert.ToDouble (val);
				try { val = record ["SummerCN"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SummerCN = Convert.ToDouble (val);
				try { val = record ["SoilLoss"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SoilLoss = Convert.ToDouble (val);
				try { val = record ["SedDeliveryTotal"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SedDeliveryTotal = Convert.ToDouble (val);
				try { val = record ["SedDeliveryClay"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SedDeliveryClay = Convert.ToDouble (val);
				try { val = record ["SedDeliverySilt"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SedDeliverySilt = Convert.ToDouble (val);
				try { val = record ["SedDeliverySand"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SedDeliverySand = Convert.ToDouble (val);
				try { val = record ["SedDeliverySmallAgg"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SedDeliverySmallAgg = Convert.ToDouble (val);
				try { val = record ["SedDeliveryLargeAgg"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SedDeliveryLargeAgg = Convert.ToDouble (val);
				try { val = record ["FallSurfaceCover"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.FallSurfaceCover = Convert.ToDouble (val);
				try { val = record ["SpringSurfaceCover"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SpringSurfaceCover = Convert.ToDouble (val);
				try { val = record ["SummerSurfaceCover"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SummerSurfaceCover = Convert.ToDouble (val);
				try { val = record ["FallCanopyCover"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.FallCanopyCover = Convert.ToDouble (val);
				try { val = record ["SpringCanopyCover"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SpringCanopyCover = Convert.ToDouble (val);
				try { val = record ["SummerCanopyCover"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SummerCanopyCover = Convert.ToDouble (val);
				try { val = record ["SpringSurfaceResidueCover"].ToString(); }  
				catch  { val = "-9999"; }
				// handle database conversion issue
				if (val == "")  { val = "0"; }
				obj.SpringSurfaceResidueCover = Convert.ToDouble (val);
				try { val = record ["InvalidModel"].ToString(); }  
				catch  { val = "true"; }
				// A null column reads as empty text and takes the same default. Otherwise only
				// "True" or "False" text (in any case) loads.
				if (val == "")  { val = "true"; }
				obj.InvalidModel = Convert.ToBoolean (val);
				try { val = record ["ModelUpdateDate"].ToString(); }  
				catch  { val = "1980-01-01"; }
				// A missing column gets the same default date that Validate uses. An empty column
				// loads as "".
				obj.ModelUpdateDate = val;
				try { val = record ["SoilSymbol"].ToString(); }  
				catch  { val = ""; }
				obj.SoilSymbol = val;
				// end auto generated block
				
				// set dirty after setting properties.
				obj.IsDirty = false;
				return obj;
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Maps all records from the reader.
			/// </summary>
			public UndoRedoList<ModelResultsR2> MapAll(IDataReader reader)
			{
				// Rows go into an UndoRedoList so that later adds and removes join the undo
				// history.
				UndoRedoList<ModelResultsR2> results = new UndoRedoList<ModelResultsR2>();
				while (reader.Read())
				{	try 
					{
                        // One bad row aborts the whole read. No partial list is returned.
                        results.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
				}
				return results;
			}


		} // end Mapper class
		
		/// <summary>
		/// Reads records through this class's Mapper. The second constructor only sets the
		/// connection string before use.
		/// </summary>
		public class Reader : SnapPlusReaderBase<ModelResultsR2>
		{
			protected override MapperBase<ModelResultsR2> GetMapper()
			{
				return new Mapper();
			}

			public Reader() : base () {	}
			public Reader(string connectionString) : base () { base.ConnectionString = connectionString; }
		} // end Reader class
		
		#endregion Public members and get/set methods.
	}
}
