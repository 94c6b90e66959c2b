/*
 * Holds one record of identifiers, a crop year and numeric, boolean and text result values, loads
 * such records from database rows, and merges them into the shared list under DataAccess.Data.
 * Each value lives in an UndoRedo wrapper that is read and written through its Value property.
 * Every public setter ignores an unchanged value; otherwise it stores the new one, sets IsDirty
 * and raises PropertyChanged through the base class's OnPropertyChanged. The nested Mapper builds
 * each instance from an IDataRecord through those same setters and then clears IsDirty, and the
 * nested Reader hands that Mapper to its reader base. AddToList uses CopyTo to overwrite a
 * matching entry in place, then deletes the other matches and saves.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// Instances compare by value over all their stored properties but hash by ID alone, and
    /// IsDirty and UndoVisible take part in neither.
    /// </summary>
    public class ModelResultsR2PTrade : SnapPlusBase<ModelResultsR2PTrade>
    {
        /// <summary>
        /// Starts true, but every constructor clears it, so a fresh instance stays clean until a
        /// setter changes a value; the Mapper clears it again after loading a row.
        /// </summary>
        private bool m_isDirty = true;

        /// <summary>
        /// Each new instance gets a fresh random ID. The Mapper overwrites it from the row, or with
        /// Guid.Empty when the stored text is shorter than 36 characters.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        /// <summary>
        /// new Guid() equals Guid.Empty, so farmID, fieldID and cropYearID start as Guid.Empty
        /// until they are set.
        /// </summary>
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());
        private UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", new Guid());
        private UndoRedo<Guid> m_cropYearID = new UndoRedo<Guid>("cropYearID", new Guid());
        /// <summary>
        /// Starts at 0. AddToList matches entries on fieldID together with this value.
        /// </summary>
        private UndoRedo<int> m_cropYear = new UndoRedo<int>("cropYear", 0);
        /// <summary>
        /// All eighteen double results start at -9999, the same value the Mapper uses when a column
        /// cannot be read, whereas a NULL column loads as 0.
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
        /// Starts true, and the Mapper also falls back to true when the column is NULL or
        /// unreadable.
        /// </summary>
        private UndoRedo<bool> m_InvalidModel = new UndoRedo<bool>("InvalidModel", true);
        /// <summary>
        /// Validate restores this same default text whenever the property is empty.
        /// </summary>
        private UndoRedo<string> m_ModelUpdateDate = new UndoRedo<string>("ModelUpdateDate", "1980-01-01");
        private UndoRedo<string> m_SoilSymbol = new UndoRedo<string>("SoilSymbol", "");

        /// <summary>
        /// Parameterless form used by CopyTo and the Mapper; it leaves UndoVisible on.
        /// </summary>
        public ModelResultsR2PTrade()
        {
            _ModelResultsR2PTrade(true);
        }
        /// <summary>
        /// type becomes UndoVisible. Each setter below stores the value, marks the record dirty and
        /// notifies whether UndoVisible is true or false.
        /// </summary>
        public ModelResultsR2PTrade(bool type)
        {
            _ModelResultsR2PTrade(type);
        }
        /// <summary>
        /// Runs after the field initializers, so the IsDirty = false set here wins over the initial
        /// true in m_isDirty.
        /// </summary>
        private void _ModelResultsR2PTrade(bool type)
        {
            this.IsDirty = false;
            this.UndoVisible = type;
        }

        /// <summary>
        /// Read only by the setters' branch conditions. Equals does not compare it and CopyTo does
        /// not copy it, so a CopyTo target keeps its own setting.
        /// </summary>
        public bool UndoVisible { get; set; }
        /// <summary>
        /// Set to true by every property setter that changes a value, and cleared by the
        /// constructors and by Map; Equals ignores it.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public Guid ID
        {
            get { return m_ID.Value; }
            // Round-trips the value through ToString and Guid.Parse, which gives back the same
            // Guid, then stores it, marks the record dirty and raises PropertyChanged for ID.
            // Assigning the value already held does nothing.
            set {
                if (value != this.m_ID.Value)
                {
                   string v = value.ToString();
                   string msg = this.GetType().Name + ".ID " + v.ToString();
				
                   if (UndoVisible && v != Guid.Empty.ToString())
                   {
                       this.m_ID.Value = Guid.Parse(v);
                       this.IsDirty = true;
                       OnPropertyChanged("ID");
                   }
                   else
                   {
                       this.m_ID.Value = Guid.Parse(v);
                       this.IsDirty = true;
                       OnPropertyChanged("ID");
                   }
                }
            }
        }
        /// <summary>
        /// Follows the same store, mark-dirty and notify steps as ID. Guid.Empty is stored like any
        /// other value, which is how the Mapper loads a short or NULL farmID.
        /// </summary>
        public Guid farmID
        {
            get { return m_farmID.Value; }
            set {
                if (value != this.m_farmID.Value)
                {
                   string v = value.ToString();
                   string msg = this.GetType().Name + ".farmID " + v.ToString();
				
                   if (UndoVisible && v != Guid.Empty.ToString())
                   {
                       this.m_farmID.Value = Guid.Parse(v);
                       this.IsDirty = true;
                       OnPropertyChanged("farmID");
                   }
                   else
                   {
                       this.m_farmID.Value = Guid.Parse(v);
                       this.IsDirty = true;
                       OnPropertyChanged("farmID");
                   }
                }
            }
        }
        /// <summary>
        /// fieldID together with cropYear is the key AddToList uses to find clashing entries.
        /// Changing either one on an entry already in the shared list changes which later additions
        /// replace it.
        /// </summary>
        public Guid fieldID
        {
            get { return m_fieldID.Value; }
            set {
                if (value != this.m_fieldID.Value)
                {
                   string v = value.ToString();
                   string msg = this.GetType().Name + ".fieldID " + v.ToString();
				
                   if (UndoVisible && v != Guid.Empty.ToString())
                   {
                       this.m_fieldID.Value = Guid.Parse(v);
                       this.IsDirty = true;
                       OnPropertyChanged("fieldID");
                   }
                   else
                   {
                       this.m_fieldID.Value = Guid.Parse(v);
                       this.IsDirty = true;
                       OnPropertyChanged("fieldID");
                   }
                }
            }
        }
        /// <summary>
        /// AddToList matches on cropYear rather than on this ID, so two entries with different
        /// cropYearID but the same fieldID and cropYear still clash.
        /// </summary>
        public Guid cropYearID
        {
            get { return m_cropYearID.Value; }
            set {
                if (value != this.m_cropYearID.Value)
                {
                   string v = value.ToString();
                   string msg = this.GetType().Name + ".cropYearID " + v.ToString();
				
                   if (UndoVisible && v != Guid.Empty.ToString())
                   {
                       this.m_cropYearID.Value = Guid.Parse(v);
                       this.IsDirty = true;
                       OnPropertyChanged("cropYearID");
                   }
                   else
                   {
                       this.m_cropYearID.Value = Guid.Parse(v);
                       this.IsDirty = true;
                       OnPropertyChanged("cropYearID");
                   }
                }
            }
        }
        /// <summary>
        /// Integer setter; 0 is stored like any other value and is also what a fresh instance
        /// holds.
        /// </summary>
        public int cropYear
        {
            get { return m_cropYear.Value; }
            set {
                if (value != this.m_cropYear.Value)
                {
                   string msg = this.GetType().Name + ".cropYear " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_cropYear.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("cropYear");
                   }
                   else
                   {
                       this.m_cropYear.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("cropYear");
                   }
                }
            }
        }
        /// <summary>
        /// The double setters compare with !=. Because NaN != NaN is true, assigning NaN while NaN
        /// is stored still counts as a change, sets IsDirty and raises PropertyChanged every time.
        /// </summary>
        public double FrostFreeCN
        {
            get { return m_FrostFreeCN.Value; }
            set {
                if (value != this.m_FrostFreeCN.Value)
                {
                   string msg = this.GetType().Name + ".FrostFreeCN " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_FrostFreeCN.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("FrostFreeCN");
                   }
                   else
                   {
                       this.m_FrostFreeCN.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("FrostFreeCN");
                   }
                }
            }
        }
        public double FallCN
        {
            get { return m_FallCN.Value; }
            set {
                if (value != this.m_FallCN.Value)
                {
                   string msg = this.GetType().Name + ".FallCN " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_FallCN.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("FallCN");
                   }
                   else
                   {
                       this.m_FallCN.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("FallCN");
                   }
                }
            }
        }
        public double SpringCN
        {
            get { return m_SpringCN.Value; }
            set {
                if (value != this.m_SpringCN.Value)
                {
                   string msg = this.GetType().Name + ".SpringCN " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SpringCN.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SpringCN");
                   }
                   else
                   {
                       this.m_SpringCN.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SpringCN");
                   }
                }
            }
        }
        public double SummerCN
        {
            get { return m_SummerCN.Value; }
            set {
                if (value != this.m_SummerCN.Value)
                {
                   string msg = this.GetType().Name + ".SummerCN " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SummerCN.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SummerCN");
                   }
                   else
                   {
                       this.m_SummerCN.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SummerCN");
                   }
                }
            }
        }
        public double SoilLoss
        {
            get { return m_SoilLoss.Value; }
            set {
                if (value != this.m_SoilLoss.Value)
                {
                   string msg = this.GetType().Name + ".SoilLoss " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SoilLoss.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SoilLoss");
                   }
                   else
                   {
                       this.m_SoilLoss.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SoilLoss");
                   }
                }
            }
        }
        /// <summary>
        /// Like the other double setters, this one stores -9999, 0 and negative values exactly as
        /// given; no range is enforced on any of these values.
        /// </summary>
        public double SedDeliveryTotal
        {
            get { return m_SedDeliveryTotal.Value; }
            set {
                if (value != this.m_SedDeliveryTotal.Value)
                {
                   string msg = this.GetType().Name + ".SedDeliveryTotal " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SedDeliveryTotal.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliveryTotal");
                   }
                   else
                   {
                       this.m_SedDeliveryTotal.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliveryTotal");
                   }
                }
            }
        }
        public double SedDeliveryClay
        {
            get { return m_SedDeliveryClay.Value; }
            set {
                if (value != this.m_SedDeliveryClay.Value)
                {
                   string msg = this.GetType().Name + ".SedDeliveryClay " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SedDeliveryClay.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliveryClay");
                   }
                   else
                   {
                       this.m_SedDeliveryClay.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliveryClay");
                   }
                }
            }
        }
        public double SedDeliverySilt
        {
            get { return m_SedDeliverySilt.Value; }
            set {
                if (value != this.m_SedDeliverySilt.Value)
                {
                   string msg = this.GetType().Name + ".SedDeliverySilt " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SedDeliverySilt.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliverySilt");
                   }
                   else
                   {
                       this.m_SedDeliverySilt.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliverySilt");
                   }
                }
            }
        }
        public double SedDeliverySand
        {
            get { return m_SedDeliverySand.Value; }
            set {
                if (value != this.m_SedDeliverySand.Value)
                {
                   string msg = this.GetType().Name + ".SedDeliverySand " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SedDeliverySand.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliverySand");
                   }
                   else
                   {
                       this.m_SedDeliverySand.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliverySand");
                   }
                }
            }
        }
        public double SedDeliverySmallAgg
        {
            get { return m_SedDeliverySmallAgg.Value; }
            set {
                if (value != this.m_SedDeliverySmallAgg.Value)
                {
                   string msg = this.GetType().Name + ".SedDeliverySmallAgg " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SedDeliverySmallAgg.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliverySmallAgg");
                   }
                   else
                   {
                       this.m_SedDeliverySmallAgg.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliverySmallAgg");
                   }
                }
            }
        }
        public double SedDeliveryLargeAgg
        {
            get { return m_SedDeliveryLargeAgg.Value; }
            set {
                if (value != this.m_SedDeliveryLargeAgg.Value)
                {
                   string msg = this.GetType().Name + ".SedDeliveryLargeAgg " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SedDeliveryLargeAgg.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliveryLargeAgg");
                   }
                   else
                   {
                       this.m_SedDeliveryLargeAgg.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SedDeliveryLargeAgg");
                   }
                }
            }
        }
        public double FallSurfaceCover
        {
            get { return m_FallSurfaceCover.Value; }
            set {
                if (value != this.m_FallSurfaceCover.Value)
                {
                   string msg = this.GetType().Name + ".FallSurfaceCover " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_FallSurfaceCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("FallSurfaceCover");
                   }
                   else
                   {
                       this.m_FallSurfaceCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("FallSurfaceCover");
                   }
                }
            }
        }
        public double SpringSurfaceCover
        {
            get { return m_SpringSurfaceCover.Value; }
            set {
                if (value != this.m_SpringSurfaceCover.Value)
                {
                   string msg = this.GetType().Name + ".SpringSurfaceCover " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SpringSurfaceCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SpringSurfaceCover");
                   }
                   else
                   {
                       this.m_SpringSurfaceCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SpringSurfaceCover");
                   }
                }
            }
        }
        public double SummerSurfaceCover
        {
            get { return m_SummerSurfaceCover.Value; }
            set {
                if (value != this.m_SummerSurfaceCover.Value)
                {
                   string msg = this.GetType().Name + ".SummerSurfaceCover " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SummerSurfaceCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SummerSurfaceCover");
                   }
                   else
                   {
                       this.m_SummerSurfaceCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SummerSurfaceCover");
                   }
                }
            }
        }
        public double FallCanopyCover
        {
            get { return m_FallCanopyCover.Value; }
            set {
                if (value != this.m_FallCanopyCover.Value)
                {
                   string msg = this.GetType().Name + ".FallCanopyCover " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_FallCanopyCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("FallCanopyCover");
                   }
                   else
                   {
                       this.m_FallCanopyCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("FallCanopyCover");
                   }
                }
            }
        }
        public double SpringCanopyCover
        {
            get { return m_SpringCanopyCover.Value; }
            set {
                if (value != this.m_SpringCanopyCover.Value)
                {
                   string msg = this.GetType().Name + ".SpringCanopyCover " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SpringCanopyCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SpringCanopyCover");
                   }
                   else
                   {
                       this.m_SpringCanopyCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SpringCanopyCover");
                   }
                }
            }
        }
        public double SummerCanopyCover
        {
            get { return m_SummerCanopyCover.Value; }
            set {
                if (value != this.m_SummerCanopyCover.Value)
                {
                   string msg = this.GetType().Name + ".SummerCanopyCover " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SummerCanopyCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SummerCanopyCover");
                   }
                   else
                   {
                       this.m_SummerCanopyCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SummerCanopyCover");
                   }
                }
            }
        }
        public double SpringSurfaceResidueCover
        {
            get { return m_SpringSurfaceResidueCover.Value; }
            set {
                if (value != this.m_SpringSurfaceResidueCover.Value)
                {
                   string msg = this.GetType().Name + ".SpringSurfaceResidueCover " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_SpringSurfaceResidueCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SpringSurfaceResidueCover");
                   }
                   else
                   {
                       this.m_SpringSurfaceResidueCover.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("SpringSurfaceResidueCover");
                   }
                }
            }
        }
        /// <summary>
        /// Toggling it marks the record dirty like any other property. No other member shown here
        /// reads InvalidModel.
        /// </summary>
        public bool InvalidModel
        {
            get { return m_InvalidModel.Value; }
            set {
                if (value != this.m_InvalidModel.Value)
                {
                   string msg = this.GetType().Name + ".InvalidModel " + value.ToString();
				
                   if (UndoVisible)
                   {
                       this.m_InvalidModel.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("InvalidModel");
                   }
                   else
                   {
                       this.m_InvalidModel.Value = value;
                       this.IsDirty = true;
                       OnPropertyChanged("InvalidModel");
                   }
                }
            }
        }
        public string ModelUpdateDate
        {
            get { return m_ModelUpdateDate.Value; }
            set {
                // The comparison uses the incoming value before null is mapped to empty text. With
                // "" stored, assigning null passes this test, sets IsDirty and raises
                // PropertyChanged, even though "" is stored again.
                if (value != this.m_ModelUpdateDate.Value)
                {
                   // null is stored as empty text, so the getter never returns null once this
                   // setter has run; Validate then turns empty text into the default date.
                   string v = (value == null) ? "" : value;
                   string msg = this.GetType().Name + ".ModelUpdateDate " + v;
				
                   if (UndoVisible)
                   {
                       this.m_ModelUpdateDate.Value = v;
                       this.IsDirty = true;
                       OnPropertyChanged("ModelUpdateDate");
                   }
                   else
                   {
                       this.m_ModelUpdateDate.Value = v;
                       this.IsDirty = true;
                       OnPropertyChanged("ModelUpdateDate");
                   }
                }
            }
        }
        public string SoilSymbol
        {
            get { return m_SoilSymbol.Value; }
            set {
                // SoilSymbol follows the same rule: null becomes "", and an empty symbol is kept
                // as is, with no default put in its place.
                if (value != this.m_SoilSymbol.Value)
                {
                   string v = (value == null) ? "" : value;
                   string msg = this.GetType().Name + ".SoilSymbol " + v;
				
                   if (UndoVisible)
                   {
                       this.m_SoilSymbol.Value = v;
                       this.IsDirty = true;
                       OnPropertyChanged("SoilSymbol");
                   }
                   else
                   {
                       this.m_SoilSymbol.Value = v;
                       this.IsDirty = true;
                       OnPropertyChanged("SoilSymbol");
                   }
                }
            }
        }

        /// <summary>
        /// Normalises the two text properties through their setters, so any replacement marks the
        /// record dirty. Example: a row whose ModelUpdateDate column was NULL loads as "", and
        /// Validate then writes the default date back and sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (ModelUpdateDate == null) { ModelUpdateDate = "1980-01-01"; }
            // Checked after the null test so that Length is never read on null.
            if (ModelUpdateDate.Length == 0) { ModelUpdateDate = "1980-01-01"; }
            if (SoilSymbol == null) { SoilSymbol = ""; }
        }

        /// <summary>
        /// Keeps at most one entry per field and crop year in the shared list. Entries are matched
        /// when they share either the ID or the fieldID and cropYear with obj. Returns true only
        /// when no entry matched and obj was simply appended.
        /// </summary>
        public bool AddToList(ModelResultsR2PTrade obj, bool save)
        {
            // Collects every entry that clashes on ID or on fieldID and cropYear. Example: an entry
            // with a different ID for the same field and year is caught here.
            List<ModelResultsR2PTrade> list = DataAccess.Data.ModelResultsR2PTradeList.FindAll(delegate(ModelResultsR2PTrade f) { return (f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear)); });
            // The number of clashing entries before any change; it later drives both the delete
            // loop and the return value.
            int count = list.Count;
            // Index within the clash list of the entry updated in place. -1 means none was kept,
            // so every clashing entry is deleted.
            int keep = -1;

            if (count == 0)
            {                	
                // With no clash, obj itself joins the shared list rather than a copy, so later
                // changes to obj show in the list.
                DataAccess.Data.ModelResultsR2PTradeList.Add(obj);
            }
            else
            {
                // Searches only the clash list for an entry with both obj's ID and obj's fieldID.
                // An entry that matches only on fieldID and cropYear, or has the same ID on
                // another field, is not reused.
                int i = list.FindIndex(delegate(ModelResultsR2PTrade f) { return (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)); });

                // If no such entry exists, obj is appended and keep stays -1. Example: obj has ID
                // X on field F, year Y, and the list holds only an entry with ID W on F, year Y.
                // That entry is collected, i is -1, obj is appended, the old entry is deleted
                // below and the method returns false.
                if (i < 0 || list[i] == null || list[i].ID.Equals(Guid.Empty))
                {
                    DataAccess.Data.ModelResultsR2PTradeList.Add(obj);
                }
                else
                {
                    ModelResultsR2PTrade thisObj = list[i];
                    // CopyTo writes into the existing instance, so the entry already in the shared
                    // list is updated in place and obj is not added. Example: with E1 (ID X, field
                    // F, year Z), E2 (ID W, field F, year Y) and obj (ID X, field F, year Y), both
                    // entries are collected, E1 is found and takes obj's values including year Y,
                    // and E2 is deleted.
                    thisObj = obj.CopyTo(thisObj.ID, thisObj);
                    keep = i;
                }
            }

            // When any clash was found, every collected entry other than the one updated in place
            // is deleted and the type is saved at once, whatever the save argument says.
            if (count > 0)
            {
                // Deletes go through DataAccess.Data one entry at a time. Entries appended by this
                // call are not in the clash list, so they are never deleted here.
                for (int i = 0; i < count; i++) { if (i != keep) { DataAccess.Data.Delete(list[i]); } }
                DataAccess.Data.Save(typeof(ModelResultsR2PTrade),false);
            }

            // The requested save. When a clash was handled, this is a second Save of the same
            // type.
            if (save) { DataAccess.Data.Save(typeof(ModelResultsR2PTrade),false); }
            return (count == 0);
        }

        /// <summary>
        /// Copies every stored property from this instance into obj through its setters, so obj is
        /// marked dirty and raises PropertyChanged for each value that differs. Returns obj, or a
        /// new instance when obj is null.
        /// </summary>
        public ModelResultsR2PTrade CopyTo(Guid objID, ModelResultsR2PTrade obj)
        {
            // A new target has UndoVisible on and starts clean, then becomes dirty as the copies
            // below change its values.
            if (obj == null) { obj = new ModelResultsR2PTrade(); }

            // ID is copied first, so a Guid.Empty objID leaves obj holding this.ID; the two
            // instances then share an ID, and GetHashCode returns the same value for both.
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

            // A non-empty objID overrides the copied ID, so the target keeps the identity the
            // caller chooses. Example: AddToList passes the existing entry's ID, so that entry
            // keeps its ID while taking every other value from the source.
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            return obj;
        }


        /// <summary>
        /// Value equality over every stored property, with a strict type match. IsDirty and
        /// UndoVisible are left out, so a freshly loaded record and a dirty copy of it still
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Comparing GetType exactly means an instance of a derived type is never equal to a
            // base instance, which keeps the test symmetric.
            if ((obj == null) || this.GetType() != obj.GetType()) { return false; }

            // Doubles compare with ==, so two records holding NaN in the same property are
            // unequal, while -9999 in both compares equal like any other number. Strings compare
            // by content.
            return (this.ID == ((ModelResultsR2PTrade)obj).ID
                && this.farmID == ((ModelResultsR2PTrade)obj).farmID
                && this.fieldID == ((ModelResultsR2PTrade)obj).fieldID
                && this.cropYearID == ((ModelResultsR2PTrade)obj).cropYearID
                && this.cropYear == ((ModelResultsR2PTrade)obj).cropYear
                && this.FrostFreeCN == ((ModelResultsR2PTrade)obj).FrostFreeCN
                && this.FallCN == ((ModelResultsR2PTrade)obj).FallCN
                && this.SpringCN == ((ModelResultsR2PTrade)obj).SpringCN
                && this.SummerCN == ((ModelResultsR2PTrade)obj).SummerCN
                && this.SoilLoss == ((ModelResultsR2PTrade)obj).SoilLoss
                && this.SedDeliveryTotal == ((ModelResultsR2PTrade)obj).SedDeliveryTotal
                && this.SedDeliveryClay == ((ModelResultsR2PTrade)obj).SedDeliveryClay
                && this.SedDeliverySilt == ((ModelResultsR2PTrade)obj).SedDeliverySilt
                && this.SedDeliverySand == ((ModelResultsR2PTrade)obj).SedDeliverySand
                && this.SedDeliverySmallAgg == ((ModelResultsR2PTrade)obj).SedDeliverySmallAgg
                && this.SedDeliveryLargeAgg == ((ModelResultsR2PTrade)obj).SedDeliveryLargeAgg
                && this.FallSurfaceCover == ((ModelResultsR2PTrade)obj).FallSurfaceCover
                && this.SpringSurfaceCover == ((ModelResultsR2PTrade)obj).SpringSurfaceCover
                && this.SummerSurfaceCover == ((ModelResultsR2PTrade)obj).SummerSurfaceCover
                && this.FallCanopyCover == ((ModelResultsR2PTrade)obj).FallCanopyCover
                && this.SpringCanopyCover == ((ModelResultsR2PTrade)obj).SpringCanopyCover
                && this.SummerCanopyCover == ((ModelResultsR2PTrade)obj).SummerCanopyCover
                && this.SpringSurfaceResidueCover == ((ModelResultsR2PTrade)obj).SpringSurfaceResidueCover
                && this.InvalidModel == ((ModelResultsR2PTrade)obj).InvalidModel
                && this.ModelUpdateDate == ((ModelResultsR2PTrade)obj).ModelUpdateDate
                && this.SoilSymbol == ((ModelResultsR2PTrade)obj).SoilSymbol);
        }

        /// <summary>
        /// Hashes the ID only, which stays consistent with Equals because equal records have equal
        /// IDs. Setting ID changes the hash, so the ID of an instance held in a hashed collection
        /// should not be changed.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        /// <summary>
        /// Builds instances from IDataRecord rows. It is private, so it is reached only through
        /// Reader.GetMapper.
        /// </summary>
        private class Mapper : MapperBase<ModelResultsR2PTrade>
        {
            /// <summary>
            /// Reads each column by name and falls back to a fixed default when the read throws. It
            /// then converts the text and assigns it through the public setters, in the order the
            /// fields are declared. A conversion that throws ends the row and passes the exception
            /// to the caller.
            /// </summary>
            protected override ModelResultsR2PTrade Map(IDataRecord record)
            {
                try
                {
                    // The new instance has a random ID and UndoVisible on. The ID is replaced
                    // below unless the row's ID text is at least 36 characters long and still
                    // fails to parse.
                    ModelResultsR2PTrade obj = new ModelResultsR2PTrade();
                    string value = null;
                    Guid g;

                    // A failed read of ID yields fresh random Guid text, so the record still gets
                    // a non-empty ID.
                    try { value = record["ID"].ToString(); }
                    catch { value = Guid.NewGuid().ToString(); }
                    
                    // Guid.ToString gives 36 characters, so anything shorter is replaced by
                    // Guid.Empty and stored as the ID. That includes "" from a NULL column and the
                    // 32-digit form without hyphens.
                    if (value.Length < 36) { value = Guid.Empty.ToString(); }
                    // When TryParse fails on longer text, the constructor's random ID stays in
                    // place and nothing throws.
                    if (Guid.TryParse(value, out g)) { obj.ID = g; }
                    
                    // farmID, fieldID and cropYearID follow the same steps as ID but fall back to
                    // Guid.Empty when unreadable. Since a fresh instance already holds Guid.Empty,
                    // that assignment changes nothing.
                    try { value = record["farmID"].ToString(); }
                    catch { value = Guid.Empty.ToString(); }
                    
                    if (value.Length < 36) { value = Guid.Empty.ToString(); }
                    if (Guid.TryParse(value, out g)) { obj.farmID = g; }
                    
                    try { value = record["fieldID"].ToString(); }
                    catch { value = Guid.Empty.ToString(); }
                    
                    if (value.Length < 36) { value = Guid.Empty.ToString(); }
                    if (Guid.TryParse(value, out g)) { obj.fieldID = g; }
                    
                    try { value = record["cropYearID"].ToString(); }
                    catch { value = Guid.Empty.ToString(); }
                    
                    if (value.Length < 36) { value = Guid.Empty.ToString(); }
                    if (Guid.TryParse(value, out g)) { obj.cropYearID = g; }
                    
                    // cropYear falls back to "0" when the column cannot be read.
                    try { value = record["cropYear"].ToString(); }
                    catch { value = "0"; }
					
					// No empty-text test comes first, so a NULL cropYear gives "", and
					// Convert.ToInt32 throws. That fails the row and the whole MapAll.
					obj.cropYear = Convert.ToInt32(value);
                    // Each double column falls back to "-9999" when the read throws, while a NULL
                    // column, whose text is "", becomes "0". Example: a missing FrostFreeCN column
                    // stores -9999, and a NULL one stores 0.
                    try { value = record["FrostFreeCN"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.FrostFreeCN = Convert.ToDouble(value);
                    try { value = record["FallCN"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.FallCN = Convert.ToDouble(value);
                    try { value = record["SpringCN"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SpringCN = Convert.ToDouble(value);
                    try { value = record["SummerCN"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SummerCN = Convert.ToDouble(value);
                    try { value = record["SoilLoss"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SoilLoss = Convert.ToDouble(value);
                    try { value = record["SedDeliveryTotal"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SedDeliveryTotal = Convert.ToDouble(value);
                    try { value = record["SedDeliveryClay"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SedDeliveryClay = Convert.ToDouble(value);
                    try { value = record["SedDeliverySilt"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SedDeliverySilt = Convert.ToDouble(value);
                    try { value = record["SedDeliverySand"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SedDeliverySand = Convert.ToDouble(value);
                    try { value = record["SedDeliverySmallAgg"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SedDeliverySmallAgg = Convert.ToDouble(value);
                    try { value = record["SedDeliveryLargeAgg"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SedDeliveryLargeAgg = Convert.ToDouble(value);
                    try { value = record["FallSurfaceCover"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.FallSurfaceCover = Convert.ToDouble(value);
                    try { value = record["SpringSurfaceCover"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SpringSurfaceCover = Convert.ToDouble(value);
                    try { value = record["SummerSurfaceCover"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SummerSurfaceCover = Convert.ToDouble(value);
                    try { value = record["FallCanopyCover"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.FallCanopyCover = Convert.ToDouble(value);
                    try { value = record["SpringCanopyCover"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SpringCanopyCover = Convert.ToDouble(value);
                    try { value = record["SummerCanopyCover"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SummerCanopyCover = Convert.ToDouble(value);
                    try { value = record["SpringSurfaceResidueCover"].ToString(); }
                    catch { value = "-9999"; }
                    
                    if (value == "") { value = "0"; }
					
					obj.SpringSurfaceResidueCover = Convert.ToDouble(value);
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case. Any
                    // other text throws and fails the row; "" from a NULL column takes the default.
                    try { value = record["InvalidModel"].ToString(); }
                    catch { value = "true"; }
                    
                    // A NULL column loads as true, matching the field's default.
                    if (value == "") { value = "true"; }
					
					obj.InvalidModel = Convert.ToBoolean(value);
                    try { value = record["ModelUpdateDate"].ToString(); }
                    catch { value = "1980-01-01"; }
                    
                    // Stored as read, with no date parsing. A NULL column gives "" here, which
                    // Validate later replaces with the default date.
                    obj.ModelUpdateDate = value;
                    try { value = record["SoilSymbol"].ToString(); }
                    catch { value = ""; }
                    
                    // Stored as read; a NULL column gives "", which matches the default.
                    obj.SoilSymbol = value;
                    // Cleared last because each setter above sets IsDirty whenever it changes a
                    // value, so a freshly loaded record starts clean.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }
            }
            /// <summary>
            /// Reads rows until the reader is exhausted. If Map throws for any row, the exception
            /// leaves MapAll and the rows already mapped are not returned.
            /// </summary>
            public UndoRedoList<ModelResultsR2PTrade> MapAll(IDataReader reader)
            {
                // Rows are collected in an UndoRedoList in reader order.
                UndoRedoList<ModelResultsR2PTrade> mlist = new UndoRedoList<ModelResultsR2PTrade>();
                while (reader.Read())
                {
                    try { mlist.Add(Map(reader)); }
                    catch { throw; }
                }
                return mlist;
            }
        }

        /// <summary>
        /// The public entry point for loading. It supplies the private Mapper to its
        /// SnapPlusReaderBase base through GetMapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<ModelResultsR2PTrade>
        {
            /// <summary>
            /// Returns a new Mapper on each call, so no mapper instance is shared between reads.
            /// </summary>
            protected override MapperBase<ModelResultsR2PTrade> GetMapper() { return new ModelResultsR2PTrade.Mapper(); }
            public Reader() { }
            /// <summary>
            /// Stores the given connection string in the base's ConnectionString property; the
            /// parameterless form does not set it.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }
    }
}
