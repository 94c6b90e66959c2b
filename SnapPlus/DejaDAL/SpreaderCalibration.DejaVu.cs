/*
 * An undoable record of one spreader calibration. Each data value lives in an UndoRedo wrapper,
 * and each property setter that gets a changed value writes it inside an UndoRedoManager
 * transaction, sets IsDirty and then raises a property-changed notification. UndoVisible picks the
 * transaction kind: Start when the change should count for the undo and redo buttons,
 * StartInvisible when it should not. The constructor subscribes to the manager's UndoRedoDone
 * event. Validate fills in empty or null text through the same setters. Equals compares all eleven
 * data fields, while GetHashCode uses only ID.
 */
using DejaVu;
using DejaDAL.Abstract;
using SnapPlus.SQL;
using SnapPlus.Utility;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SnapPlus.DejaDAL
{
    public partial class SpreaderCalibration: SnapPlusBase<SpreaderCalibration>
    {
        // declare private backing fields and initialize the UndoRedo objects with the default values.
        private bool m_isDirty = true;
        /// <summary>
        /// A new object gets a fresh random ID here. The other wrappers start at the empty Guid,
        /// true, 0, "tons", 0.0 and 10.0, which match the column defaults in the CREATE TABLE
        /// statement of the SQL class. Initializers write the wrappers directly, so they set no
        /// dirty flag and record no undo step.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());
        private UndoRedo<Guid> m_spreaderID = new UndoRedo<Guid>("spreaderID", new Guid());
        private UndoRedo<string> m_spreaderName = new UndoRedo<string>("spreaderName", "");
        private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true);
        private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear", 0);
        private UndoRedo<string> m_StorageUnits = new UndoRedo<string>("StorageUnits", "tons");
        private UndoRedo<double> m_StorageSize = new UndoRedo<double>("StorageSize", 0.0);
        private UndoRedo<double> m_CalibrationRate = new UndoRedo<double>("CalibrationRate", 10.0);
        private UndoRedo<string> m_CalibrationDate = new UndoRedo<string>("CalibrationDate", "");
        private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");

        ///<summary>
        /// Creates a SpreaderCalibration object, in the same way as the default no parameter constructor. Sets the UndoVisible value.
        ///</summary>
        public SpreaderCalibration() : this(true) { }

        ///<summary>
        /// Creates a SpreaderCalibration object, in the same way as the base no parameter constructor, but sets the UndoVisible value depending on the type parameter.
        ///</summary>
        ///<param name="type">The initial visibility of the undo and redo buttons. True will show the buttons, false will hide them</param>
        public SpreaderCalibration(bool type)
        {
            // Both public constructors end here, so UndoVisible, IsDirty and the event
            // subscription are set up the same way whichever one is called.
            _SpreaderCalibration(type);
        }

        private void _SpreaderCalibration(bool type)
        {
            // Overrides the true from the m_isDirty initializer, so a freshly built object counts
            // as unchanged until a setter writes a new value.
            IsDirty = false;
            UndoVisible = type;

            // Runs the handler after each undo or redo the manager performs. The object stays
            // subscribed for as long as the manager's event holds it.
            UndoRedoManager.UndoRedoDone += new EventHandler<UndoRedoDoneEventArgs>(OnUndoRedoManager_UndoRedoDone);
        }


        /* ************************************************** Public Properties ****************************************************/

        ///<summary>
        /// Determines whether the undo and redo buttons are visible or not. True makes them visible.
        ///</summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool UndoVisible { get; set; }

        ///<summary>
        /// Whether the item has changed since the last DB write. True means it has changed (is dirty).
        ///</summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IsDirty
        {
            get { return m_isDirty; }
            // A plain assignment with no transaction, so changing IsDirty directly is never an
            // undo step.
            set { m_isDirty = value; }
        }

        /// <summary>
        /// Gets the ID for the spreader calibration.
        /// </summary>
        [DataMember]
        [DisplayOrder(0, "Calibration Attributes")]
        [DisplayName("Calibration ID"), Description("The ID of this spreader calibration.")]
        [IsReadOnly(true), Browsable(false)]
        public Guid ID
        {
            // Reads the wrapper's current value, so after an undo or redo the getter returns
            // whatever the manager restored.
            get { return m_ID.Value; }
            set
            {
                // Assigning the value already held does nothing: no transaction, no dirty flag, no
                // notification.
                if (value != m_ID.Value)
                {
                    // The Guid is turned into text once, used in the event label and for the
                    // empty-Guid test, then parsed back when stored.
                    string strValue = value.ToString();
                    // The label is the runtime type name, ".ID " and the Guid text, for example
                    // "SpreaderCalibration.ID " followed by the 36-character Guid.
                    string strEvent = this.GetType().Name + ".ID " + strValue;
                    // Setting the empty Guid always takes the invisible branch, even when
                    // UndoVisible is true, so clearing the ID never shows as an undoable step.
                    if (UndoVisible && (strValue!=Guid.Empty.ToString()))
                    {
                        // The value change, the dirty flag and Commit all happen inside one using
                        // block, so the wrapper change is recorded as a single named transaction.
                        using (UndoRedoManager.Start(strEvent))
                        {
                            // Guid.Parse reads back the text made from value a few lines above, so
                            // the stored Guid equals the one assigned.
                            m_ID.Value = Guid.Parse(strValue);
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        // The notification is raised only after the transaction block has closed,
                        // so listeners read the committed value.
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        // Used when undo is hidden or when the new ID is the empty Guid. The
                        // change is still committed and still marks the object dirty.
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_ID.Value = Guid.Parse(strValue);
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("ID");
                    }
                }
            }
        }

        ///<summary>
        /// The farm ID of the farm on which this spreader calibration was entered.
        ///</summary>
        [DataMember]
        [DisplayOrder(3, "Calibration Attributes")]
        [DisplayName("Farm"), Description("The unique ID of the farm on which the product will be applied.")]
        [IsReadOnly(true), Browsable(false)]
        public Guid farmID
        {
            get { return m_farmID.Value; }
            set
            {
                // Same flow as ID: only a different farm Guid is written, and nothing happens
                // otherwise.
                if (value != m_farmID.Value)
                {
                    string strValue = value.ToString();
                    string strEvent = this.GetType().Name + ".farmID " + strValue;
                    // As with ID, setting the empty Guid is always kept out of the visible undo
                    // history.
                    if (UndoVisible && (strValue != Guid.Empty.ToString()))
                    {
                        using (UndoRedoManager.Start(strEvent))
                        {
                            m_farmID.Value = Guid.Parse(strValue);
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_farmID.Value = Guid.Parse(strValue);
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }

        ///<summary>
        /// The ID for the item being applied.
        ///</summary>
        [DataMember]
        [DisplayOrder(3, "Calibration Attributes")]
        [DisplayName("Spreader ID"), Description("The unique ID of the spreader item on which the rate will be applied.")]
        [IsReadOnly(true), Browsable(false)]
        public Guid spreaderID
        {
            get { return m_spreaderID.Value; }
            set
            {
                // Follows the same pattern as farmID, including the empty-Guid rule at the visible
                // or invisible choice below.
                if (value != m_spreaderID.Value)
                {
                    string strValue = value.ToString();
                    string strEvent = this.GetType().Name + ".spreaderID " + strValue;
                    if (UndoVisible && (strValue != Guid.Empty.ToString()))
                    {
                        using (UndoRedoManager.Start(strEvent))
                        {
                            m_spreaderID.Value = Guid.Parse(strValue);
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("spreaderID");
                    }
                    else
                    {
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_spreaderID.Value = Guid.Parse(strValue);
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("spreaderID");
                    }
                }
            }
        }

        ///<summary>
        /// The name of the spreader.
        ///</summary>
        [DataMember]
        [DisplayOrder(0, "Variety Attributes")]
        [DisplayName("Spreader Name"), Description("The name of the seeder item that will have this rate applied.")]
        public string spreaderName
        {
            get { return m_spreaderName.Value; }
            set
            {
                // The check uses the raw value. So assigning null while the stored name is ""
                // still passes, stores "" again and marks the object dirty.
                if (value != m_spreaderName.Value)
                {
                    // Null becomes an empty string, so the stored name is never null after a write
                    // through this setter.
                    string strValue = value ?? "";
                    string strEvent = this.GetType().Name + ".spreaderName " + strValue;
                    // Text properties have no empty-value exception; only UndoVisible decides the
                    // transaction kind.
                    if (UndoVisible)
                    {
                        using (UndoRedoManager.Start(strEvent))
                        {
                            m_spreaderName.Value = strValue;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("spreaderName");
                    }
                    else
                    {
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_spreaderName.Value = strValue;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("spreaderName");
                    }
                }
            }
        }

        ///<summary>
        /// Whether the calibration is selectable or not.
        ///</summary>
        [DataMember]
        [DisplayOrder(3, "Calibration Attributes")]
        [DisplayName("Is Active"), Description("Active calibrations may be selected when used, inactive calibrations will not be chosen.")]
        [IsReadOnly(false), Browsable(true)]
        public bool IsActive
        {
            get { return m_IsActive.Value; }
            set
            {
                if (value != m_IsActive.Value)
                {
                    // A bool adds "True" or "False" to the label, for example
                    // "SpreaderCalibration.IsActive False".
                    string strEvent = this.GetType().Name + ".IsActive " + value;

                    if (UndoVisible)
                    {
                        using (UndoRedoManager.Start(strEvent))
                        {
                            m_IsActive.Value = value;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("IsActive");
                    }
                    else
                    {
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_IsActive.Value = value;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("IsActive");
                    }
                }
            }
        }

        ///<summary>
        /// The crop year in which the product was applied.
        ///</summary>
        [DataMember]
        [DisplayOrder(1, "Calibration Attributes")]
        [DisplayName("Crop Year"), Description("The year in which the last crop crown and was (or will be) harvested.")]
        [IsReadOnly(false), Browsable(true)]
        public int CropYear
        {
            get { return m_CropYear.Value; }
            set
            {
                // Assigning the current crop year is ignored, so reloading the same value adds no
                // undo step.
                if (value != m_CropYear.Value)
                {
                    // The integer is appended as text; for example, a value of 3 gives
                    // "SpreaderCalibration.CropYear 3".
                    string strEvent = this.GetType().Name + ".CropYear " + value;

                    if (UndoVisible)
                    {
                        using (UndoRedoManager.Start(strEvent))
                        {
                            m_CropYear.Value = value;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("CropYear");
                    }
                    else
                    {
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_CropYear.Value = value;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("CropYear");
                    }
                }
            }
        }

        ///<summary>
        /// The units that rates are stated in. For example, 'tons'.
        ///</summary>
        [DataMember]
        [DisplayOrder(5, "Calibration Attributes")]
        [DisplayName("Storage Units"), Description("The units in which the thing storage will be measured in. I.e. tons, bags, etc.")]
        [IsReadOnly(false), Browsable(true)]
        public string StorageUnits
        {
            get { return m_StorageUnits.Value; }
            set
            {
                // As with spreaderName, the check runs before null is replaced, so null against a
                // stored "" still counts as a change.
                if (value != m_StorageUnits.Value)
                {
                    // Null is stored as "" here, not as "tons"; Validate is what later turns an
                    // empty unit into "tons".
                    string strValue = value ?? "";
                    string strEvent = this.GetType().Name + ".StorageUnits " + strValue;
                    if (UndoVisible)
                    {
                        using (UndoRedoManager.Start(strEvent))
                        {
                            m_StorageUnits.Value = strValue;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("StorageUnits");
                    }
                    else
                    {
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_StorageUnits.Value = strValue;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("StorageUnits");
                    }
                }
            }
        }

        ///<summary>
        /// The size of the spreader items container that holds the thing being spread.
        ///</summary>
        [DataMember]
        [DisplayOrder(6, "Calibration Attributes")]
        [DisplayName("Storage Size"), Description("The number of Storage Units that the tank holds.")]
        [IsReadOnly(false), Browsable(true), TypeConverter(typeof(CultureInvariantDoubleConverter))]
        public double StorageSize
        {
            get { return m_StorageSize.Value; }
            set
            {
                // The test is exact double equality, so any tiny difference in the value counts as
                // a change and adds a transaction.
                if (value != m_StorageSize.Value)
                {
                    // The double is formatted with the current culture in the label only; the
                    // stored value is the double itself.
                    string strEvent = this.GetType().Name + ".StorageSize " + value;
                    if (UndoVisible)
                    {
                        using (UndoRedoManager.Start(strEvent))
                        {
                            m_StorageSize.Value = value;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("StorageSize");
                    }
                    else
                    {
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_StorageSize.Value = value;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("StorageSize");
                    }
                }
            }
        }

        ///<summary>
        /// The calibration rate.
        ///</summary>
        [DataMember]
        [DisplayOrder(3, "Calibration Attributes")]
        [DisplayName("Calibration Rate"), Description("The spread rate in StorageUnits/hour-ha.")]
        [IsReadOnly(false), Browsable(true), TypeConverter(typeof(CultureInvariantDoubleConverter))]
        public double CalibrationRate
        {
            get { return m_CalibrationRate.Value; }
            set
            {
                // Same exact-equality rule as StorageSize; the field default is 10.0.
                if (value != m_CalibrationRate.Value)
                {
                    // As with StorageSize, only the label text depends on the current culture.
                    string strEvent = this.GetType().Name + ".CalibrationRate " + value;

                    if (UndoVisible)
                    {
                        using (UndoRedoManager.Start(strEvent))
                        {
                            m_CalibrationRate.Value = value;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("CalibrationRate");
                    }
                    else
                    {
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_CalibrationRate.Value = value;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("CalibrationRate");
                    }
                }
            }
        }

        ///<summary>
        /// The date that the calibration was performed (or created).
        ///</summary>
        [DataMember]
        [DisplayOrder(2, "Calibration Attributes")]
        [DisplayName("Calibration Date"), Description("The date the spreader was calibrated.")]
        public string CalibrationDate
        {
            get { return m_CalibrationDate.Value; }
            set
            {
                // CalibrationDate is free text with no date parsing, so any string, including "",
                // is stored as given.
                if (value != m_CalibrationDate.Value)
                {
                    // Null becomes "", matching the field default.
                    string strValue = value ?? "";
                    string strEvent = this.GetType().Name + ".CalibrationDate " + strValue;
                    if (UndoVisible)
                    {
                        using (UndoRedoManager.Start(strEvent))
                        {
                            m_CalibrationDate.Value = strValue;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("CalibrationDate");
                    }
                    else
                    {
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_CalibrationDate.Value = strValue;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("CalibrationDate");
                    }
                }
            }
        }

        ///<summary>
        /// Any notes added by the operator of the spreader.
        ///</summary>
        [DataMember]
        [DisplayOrder(2, "Calibration Attributes")]
        [DisplayName("Notes"), Description("Operator notes describing the conditions in which the calibration took place.")]
        public string Notes
        {
            get { return m_Notes.Value; }
            set
            {
                // Same change test and null handling as the other text properties.
                if (value != m_Notes.Value)
                {
                    // Null notes are stored as "".
                    string strValue = value ?? "";
                    string strEvent = this.GetType().Name + ".Notes " + strValue;
                    if (UndoVisible)
                    {
                        using (UndoRedoManager.Start(strEvent))
                        {
                            m_Notes.Value = strValue;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("Notes");
                    }
                    else
                    {
                        using (UndoRedoManager.StartInvisible(strEvent))
                        {
                            m_Notes.Value = strValue;
                            this.IsDirty = true;
                            UndoRedoManager.Commit();
                        }
                        OnPropertyChanged("Notes");
                    }
                }
            }
        }
        
         /* ***************************************************** Methods ****************************************************/

        ///<summary>
        /// Sets null strings to be empty.
        ///</summary>
        public void Validate()
        {
            // Each fix goes through the property setters, so any replacement it makes marks the
            // object dirty and, when UndoVisible is true, appears as an undoable step.
            if (spreaderName == null)
                spreaderName = "";

            // A null unit and an empty unit both end as "tons". For example, an object whose
            // StorageUnits was set to null holds "", and the next check here changes it to "tons".
            if (StorageUnits == null)
                StorageUnits = "tons";
            // Runs after the null check, so by this point StorageUnits is never null and reading
            // Length is safe.
            if (StorageUnits.Length == 0)
                StorageUnits = "tons";
            
            // The setters already store null as "", so these checks only change something if a
            // wrapper holds null another way.
            if (CalibrationDate == null)
                CalibrationDate = "";

            if (Notes == null)
                Notes = "";
            
        }

        ///<summary>
        /// Determines whether the current object is the same as the given one.
        ///</summary>
        public override bool Equals(Object obj)
        {
            //for two SpreaderCalibration objects to be equal, all of their fields must be the same
            if (obj == null || this.GetType() != obj.GetType()) return false;

            // Equal objects must match on all eleven fields, ID included. Strings compare by exact
            // characters and doubles by exact value, so 10.0 and 10.000000001 differ.
            bool blnReturn = (this.ID == ((SpreaderCalibration)obj).ID &&
                this.farmID == ((SpreaderCalibration)obj).farmID &&
                this.spreaderID == ((SpreaderCalibration)obj).spreaderID &&
                this.spreaderName == ((SpreaderCalibration)obj).spreaderName &&
                this.IsActive == ((SpreaderCalibration)obj).IsActive &&
                this.CropYear == ((SpreaderCalibration)obj).CropYear &&
                this.StorageUnits == ((SpreaderCalibration)obj).StorageUnits &&
                this.StorageSize == ((SpreaderCalibration)obj).StorageSize &&
                this.CalibrationRate == ((SpreaderCalibration)obj).CalibrationRate &&
                this.CalibrationDate == ((SpreaderCalibration)obj).CalibrationDate &&
                this.Notes == ((SpreaderCalibration)obj).Notes);
            
            // Because ID is one of the compared fields, equal objects always have the same ID and
            // therefore the same ID-based hash code.
            return blnReturn;
        }

        ///<summary>
        /// Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a hash table.
        ///</summary>
        public override int GetHashCode()
        {
            //only check for ID equality, since checking string fields is too intensive, and we're only interested if objects fields are the same
            return this.ID.GetHashCode();
        }
    }

}
