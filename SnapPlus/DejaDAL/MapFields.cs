/*
 * Represents one mapped field record as a set of undoable values and moves it between database
 * rows, the shared in-memory list and other instances. Each public property reads and writes an
 * UndoRedo wrapper, and every real change sets IsDirty and raises OnPropertyChanged. The nested
 * Mapper turns each IDataRecord row into an instance, fills absent or empty columns with defaults
 * and clears IsDirty last; Reader hands that Mapper to its base reader. AddToList merges an
 * instance into DataAccess.Data.mapFieldsList by ID or fieldID, uses CopyTo for in-place updates,
 * deletes other matches and saves. Validate replaces null strings with defaults before storage.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DejaVu.Collections.Generic;
using DejaVu;
using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// SnapPlusBase&lt;mapFields&gt; supplies OnPropertyChanged, which every property setter calls
    /// after storing a new value.
    /// </summary>
    public class mapFields : SnapPlusBase<mapFields>
    {
	#region ********** Constructors **********
	/// <summary>
	/// The parameterless constructor turns UndoVisible on. Mapper.Map and CopyTo both build new
	/// instances through it.
	/// </summary>
	public mapFields() : base() { _mapFields(true); } // Primary to populate object

	// Default 
	public mapFields(bool type) : base() { _mapFields(type); }        // Primary constructor to populate object
	
	// Constructor private to handle construction values
	private void _mapFields(bool type)
	{
	    // This overrides the field initializer's true, so a new instance starts clean. The setters
	    // below set IsDirty again on the first real change.
	    IsDirty = false;
	    // Both constructors pass their flag here, and the parameterless one passes true.
	    UndoVisible = type;

	}
	#endregion

	#region ********** Non-DJObject Getters and Setters **********
 	// Getter and Setters for object not related to DejaVu library	
	bool m_isDirty = true;
	/// <summary>
	/// Tracks unsaved edits. Property setters set it, while the constructor and Mapper.Map clear
	/// it. It takes no part in Equals or CopyTo.
	/// </summary>
	public bool IsDirty
	{
	    get { return m_isDirty; }
	    set { m_isDirty = value; }
	}
	#endregion

	#region ********** Private Fields **********
	/// <summary>
	/// Every instance gets a fresh random ID, so a new record starts with a non-empty ID.
	/// Mapper.Map and CopyTo overwrite it when they have a value to use.
	/// </summary>
	private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
	/// <summary>
	/// farmID and fieldID start as Guid.Empty. AddToList matches entries on fieldID, so two records
	/// that both still hold Guid.Empty there match each other.
	/// </summary>
	private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
	private UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", Guid.Empty);
	private UndoRedo<string> m_SnapMapFarmID = new UndoRedo<string>("SnapMapFarmID", "");
	private UndoRedo<string> m_SnapMapFieldID = new UndoRedo<string>("SnapMapFieldID", "");
	/// <summary>
	/// IsActive starts true and IsLocked false. Mapper.Map falls back to the same values when a
	/// column is absent or empty.
	/// </summary>
	private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true);
	private UndoRedo<bool> m_IsLocked = new UndoRedo<bool>("IsLocked", false);
	/// <summary>
	/// HasChanged starts true, and Mapper.Map uses true as its fallback for an absent or empty
	/// column.
	/// </summary>
	private UndoRedo<bool> m_HasChanged = new UndoRedo<bool>("HasChanged", true);
	private UndoRedo<string> m_Name = new UndoRedo<string>("Name", "");
	private UndoRedo<string> m_SubfarmName = new UndoRedo<string>("SubfarmName", "");
	private UndoRedo<string> m_SoilSymbol = new UndoRedo<string>("SoilSymbol", "");
	private UndoRedo<string> m_SoilSymbolAg = new UndoRedo<string>("SoilSymbolAg", "");
	private UndoRedo<string> m_Label = new UndoRedo<string>("Label", "");
	private UndoRedo<string> m_LabelNameAcres = new UndoRedo<string>("LabelNameAcres", "");
	private UndoRedo<string> m_LabelCropYield = new UndoRedo<string>("LabelCropYield", "");
	private UndoRedo<string> m_LabelCropTillage = new UndoRedo<string>("LabelCropTillage", "");
	private UndoRedo<string> m_County = new UndoRedo<string>("County", "");
	private UndoRedo<string> m_Huc12ID = new UndoRedo<string>("Huc12ID", "");
	private UndoRedo<string> m_Huc12Name = new UndoRedo<string>("Huc12Name", "");
	private UndoRedo<string> m_Impaired303dWaters = new UndoRedo<string>("Impaired303dWaters", "");
	private UndoRedo<string> m_OEResourceWaters = new UndoRedo<string>("OEResourceWaters", "");
	/// <summary>
	/// Acres starts at 0, the same value Mapper.Map uses when the column is absent or empty.
	/// </summary>
	private UndoRedo<double> m_Acres = new UndoRedo<double>("Acres", (double)0.0);
	/// <summary>
	/// SlopeToWaterPercent starts at 50 and DistToWaterFeet at 1000. Mapper.Map uses the same
	/// numbers when the column is absent.
	/// </summary>
	private UndoRedo<double> m_SlopeToWaterPercent = new UndoRedo<double>("SlopeToWaterPercent", (double)50);
	private UndoRedo<double> m_DistToWaterFeet = new UndoRedo<double>("DistToWaterFeet", (double)1000);
	/// <summary>
	/// These two strings start as "Missing" rather than empty. Validate and Mapper.Map's
	/// absent-column fallback use the same word.
	/// </summary>
	private UndoRedo<string> m_BelowFieldSlopeToWater = new UndoRedo<string>("BelowFieldSlopeToWater", "Missing");
	private UndoRedo<string> m_DistanceToPerennialWater = new UndoRedo<string>("DistanceToPerennialWater", "Missing");
	private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");
	private UndoRedo<string> m_GeoFeature = new UndoRedo<string>("GeoFeature", "");

	#endregion

	#region ********** Public Properties **********
	public bool UndoVisible{ get; set; }
	public Guid ID
	{
	    get { return m_ID.Value; }
	    set
	    {
		// The equality guard stops a repeated assignment of the current value from marking the
		// record dirty or raising the event. So CopyTo onto an identical target changes nothing.
		if(value != m_ID.Value) 
		{
		    // The Guid is turned into its text form and parsed back, which yields the same value
		    // that was passed in.
		    string val = value.ToString();
		    string logMsg = GetType().Name + ".ID " + val;   

		    // Whichever branch runs, the new value is stored, IsDirty is set and OnPropertyChanged
		    // receives the property name.
		    if(UndoVisible && !val.Equals(Guid.Empty.ToString()))
		    { 
			m_ID.Value = Guid.Parse(val);
			IsDirty = true;
			OnPropertyChanged("ID"); 
		    }
		    else
		    {
			m_ID.Value = Guid.Parse(val);
			IsDirty = true;
			OnPropertyChanged("ID"); 
		    }
		}
	    }
	}
	/// <summary>
	/// This follows the same pattern as ID. Assigning Guid.Empty is allowed and counts as a change
	/// when the current value differs.
	/// </summary>
	public Guid farmID
	{
	    get { return m_farmID.Value; }
	    set
	    {
		if(value != m_farmID.Value) 
		{
		    string val = value.ToString();
		    string logMsg = GetType().Name + ".farmID " + val;   

		    if(UndoVisible && !val.Equals(Guid.Empty.ToString()))
		    { 
			m_farmID.Value = Guid.Parse(val);
			IsDirty = true;
			OnPropertyChanged("farmID"); 
		    }
		    else
		    {
			m_farmID.Value = Guid.Parse(val);
			IsDirty = true;
			OnPropertyChanged("farmID"); 
		    }
		}
	    }
	}
	/// <summary>
	/// AddToList uses this value, together with ID, to find existing copies of a record in the
	/// shared list.
	/// </summary>
	public Guid fieldID
	{
	    get { return m_fieldID.Value; }
	    set
	    {
		if(value != m_fieldID.Value) 
		{
		    string val = value.ToString();
		    string logMsg = GetType().Name + ".fieldID " + val;   

		    if(UndoVisible && !val.Equals(Guid.Empty.ToString()))
		    { 
			m_fieldID.Value = Guid.Parse(val);
			IsDirty = true;
			OnPropertyChanged("fieldID"); 
		    }
		    else
		    {
			m_fieldID.Value = Guid.Parse(val);
			IsDirty = true;
			OnPropertyChanged("fieldID"); 
		    }
		}
	    }
	}
	/// <summary>
	/// String setters compare the raw value before turning null into "". So assigning null to a
	/// field holding "" passes the guard, stores "" again, sets IsDirty and raises the event.
	/// Values set through this property are never null.
	/// </summary>
	public string SnapMapFarmID
	{
	    get { return m_SnapMapFarmID.Value; }
	    set
	    {
		if(value != m_SnapMapFarmID.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".SnapMapFarmID " + val;   

		    if(UndoVisible)
		    { 
			m_SnapMapFarmID.Value = val;
			IsDirty = true;
			OnPropertyChanged("SnapMapFarmID"); 
		    }
		    else
		    {
			m_SnapMapFarmID.Value = val;        
			IsDirty = true;
			OnPropertyChanged("SnapMapFarmID"); 
		    }
		}
	    }
	}
	/// <summary>
	/// Mapper.Map passes the column text through unchanged, so a DBNull column arrives here as an
	/// empty string.
	/// </summary>
	public string SnapMapFieldID
	{
	    get { return m_SnapMapFieldID.Value; }
	    set
	    {
		if(value != m_SnapMapFieldID.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".SnapMapFieldID " + val;   

		    if(UndoVisible)
		    { 
			m_SnapMapFieldID.Value = val;
			IsDirty = true;
			OnPropertyChanged("SnapMapFieldID"); 
		    }
		    else
		    {
			m_SnapMapFieldID.Value = val;        
			IsDirty = true;
			OnPropertyChanged("SnapMapFieldID"); 
		    }
		}
	    }
	}
	/// <summary>
	/// Boolean setters have no null case, and the inequality guard alone decides whether IsDirty is
	/// set.
	/// </summary>
	public bool IsActive
	{
	    get { return m_IsActive.Value; }
	    set
	    {
		if(value != m_IsActive.Value) 
		{
		    string logMsg = GetType().Name + ".IsActive " + value;   

		    if(UndoVisible)
		    { 
			m_IsActive.Value = value;
			IsDirty = true;
			OnPropertyChanged("IsActive"); 
		    }
		    else
		    {
			m_IsActive.Value = value;
			IsDirty = true;
			OnPropertyChanged("IsActive"); 
		    }
		}
	    }
	}
	public bool IsLocked
	{
	    get { return m_IsLocked.Value; }
	    set
	    {
		if(value != m_IsLocked.Value) 
		{
		    string logMsg = GetType().Name + ".IsLocked " + value;   

		    if(UndoVisible)
		    { 
			m_IsLocked.Value = value;
			IsDirty = true;
			OnPropertyChanged("IsLocked"); 
		    }
		    else
		    {
			m_IsLocked.Value = value;
			IsDirty = true;
			OnPropertyChanged("IsLocked"); 
		    }
		}
	    }
	}
	/// <summary>
	/// HasChanged is an ordinary stored value. Changing other properties does not update it, and
	/// setting it marks the object dirty like any other property.
	/// </summary>
	public bool HasChanged
	{
	    get { return m_HasChanged.Value; }
	    set
	    {
		if(value != m_HasChanged.Value) 
		{
		    string logMsg = GetType().Name + ".HasChanged " + value;   

		    if(UndoVisible)
		    { 
			m_HasChanged.Value = value;
			IsDirty = true;
			OnPropertyChanged("HasChanged"); 
		    }
		    else
		    {
			m_HasChanged.Value = value;
			IsDirty = true;
			OnPropertyChanged("HasChanged"); 
		    }
		}
	    }
	}
	/// <summary>
	/// Name is copied, compared in Equals and checked by Validate like the other strings. Nothing
	/// in this class requires it to be non-empty.
	/// </summary>
	public string Name
	{
	    get { return m_Name.Value; }
	    set
	    {
		if(value != m_Name.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".Name " + val;   

		    if(UndoVisible)
		    { 
			m_Name.Value = val;
			IsDirty = true;
			OnPropertyChanged("Name"); 
		    }
		    else
		    {
			m_Name.Value = val;        
			IsDirty = true;
			OnPropertyChanged("Name"); 
		    }
		}
	    }
	}
	public string SubfarmName
	{
	    get { return m_SubfarmName.Value; }
	    set
	    {
		if(value != m_SubfarmName.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".SubfarmName " + val;   

		    if(UndoVisible)
		    { 
			m_SubfarmName.Value = val;
			IsDirty = true;
			OnPropertyChanged("SubfarmName"); 
		    }
		    else
		    {
			m_SubfarmName.Value = val;        
			IsDirty = true;
			OnPropertyChanged("SubfarmName"); 
		    }
		}
	    }
	}
	public string SoilSymbol
	{
	    get { return m_SoilSymbol.Value; }
	    set
	    {
		if(value != m_SoilSymbol.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".SoilSymbol " + val;   

		    if(UndoVisible)
		    { 
			m_SoilSymbol.Value = val;
			IsDirty = true;
			OnPropertyChanged("SoilSymbol"); 
		    }
		    else
		    {
			m_SoilSymbol.Value = val;        
			IsDirty = true;
			OnPropertyChanged("SoilSymbol"); 
		    }
		}
	    }
	}
	public string SoilSymbolAg
	{
	    get { return m_SoilSymbolAg.Value; }
	    set
	    {
		if(value != m_SoilSymbolAg.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".SoilSymbolAg " + val;   

		    if(UndoVisible)
		    { 
			m_SoilSymbolAg.Value = val;
			IsDirty = true;
			OnPropertyChanged("SoilSymbolAg"); 
		    }
		    else
		    {
			m_SoilSymbolAg.Value = val;        
			IsDirty = true;
			OnPropertyChanged("SoilSymbolAg"); 
		    }
		}
	    }
	}
	public string Label
	{
	    get { return m_Label.Value; }
	    set
	    {
		if(value != m_Label.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".Label " + val;   

		    if(UndoVisible)
		    { 
			m_Label.Value = val;
			IsDirty = true;
			OnPropertyChanged("Label"); 
		    }
		    else
		    {
			m_Label.Value = val;        
			IsDirty = true;
			OnPropertyChanged("Label"); 
		    }
		}
	    }
	}
	public string LabelNameAcres
	{
	    get { return m_LabelNameAcres.Value; }
	    set
	    {
		if(value != m_LabelNameAcres.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".LabelNameAcres " + val;   

		    if(UndoVisible)
		    { 
			m_LabelNameAcres.Value = val;
			IsDirty = true;
			OnPropertyChanged("LabelNameAcres"); 
		    }
		    else
		    {
			m_LabelNameAcres.Value = val;        
			IsDirty = true;
			OnPropertyChanged("LabelNameAcres"); 
		    }
		}
	    }
	}
	public string LabelCropYield
	{
	    get { return m_LabelCropYield.Value; }
	    set
	    {
		if(value != m_LabelCropYield.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".LabelCropYield " + val;   

		    if(UndoVisible)
		    { 
			m_LabelCropYield.Value = val;
			IsDirty = true;
			OnPropertyChanged("LabelCropYield"); 
		    }
		    else
		    {
			m_LabelCropYield.Value = val;        
			IsDirty = true;
			OnPropertyChanged("LabelCropYield"); 
		    }
		}
	    }
	}
	public string LabelCropTillage
	{
	    get { return m_LabelCropTillage.Value; }
	    set
	    {
		if(value != m_LabelCropTillage.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".LabelCropTillage " + val;   

		    if(UndoVisible)
		    { 
			m_LabelCropTillage.Value = val;
			IsDirty = true;
			OnPropertyChanged("LabelCropTillage"); 
		    }
		    else
		    {
			m_LabelCropTillage.Value = val;        
			IsDirty = true;
			OnPropertyChanged("LabelCropTillage"); 
		    }
		}
	    }
	}
	public string County
	{
	    get { return m_County.Value; }
	    set
	    {
		if(value != m_County.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".County " + val;   

		    if(UndoVisible)
		    { 
			m_County.Value = val;
			IsDirty = true;
			OnPropertyChanged("County"); 
		    }
		    else
		    {
			m_County.Value = val;        
			IsDirty = true;
			OnPropertyChanged("County"); 
		    }
		}
	    }
	}
	/// <summary>
	/// Huc12ID is stored as free text, and no format is checked when it is set.
	/// </summary>
	public string Huc12ID
	{
	    get { return m_Huc12ID.Value; }
	    set
	    {
		if(value != m_Huc12ID.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".Huc12ID " + val;   

		    if(UndoVisible)
		    { 
			m_Huc12ID.Value = val;
			IsDirty = true;
			OnPropertyChanged("Huc12ID"); 
		    }
		    else
		    {
			m_Huc12ID.Value = val;        
			IsDirty = true;
			OnPropertyChanged("Huc12ID"); 
		    }
		}
	    }
	}
	public string Huc12Name
	{
	    get { return m_Huc12Name.Value; }
	    set
	    {
		if(value != m_Huc12Name.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".Huc12Name " + val;   

		    if(UndoVisible)
		    { 
			m_Huc12Name.Value = val;
			IsDirty = true;
			OnPropertyChanged("Huc12Name"); 
		    }
		    else
		    {
			m_Huc12Name.Value = val;        
			IsDirty = true;
			OnPropertyChanged("Huc12Name"); 
		    }
		}
	    }
	}
	public string Impaired303dWaters
	{
	    get { return m_Impaired303dWaters.Value; }
	    set
	    {
		if(value != m_Impaired303dWaters.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".Impaired303dWaters " + val;   

		    if(UndoVisible)
		    { 
			m_Impaired303dWaters.Value = val;
			IsDirty = true;
			OnPropertyChanged("Impaired303dWaters"); 
		    }
		    else
		    {
			m_Impaired303dWaters.Value = val;        
			IsDirty = true;
			OnPropertyChanged("Impaired303dWaters"); 
		    }
		}
	    }
	}
	public string OEResourceWaters
	{
	    get { return m_OEResourceWaters.Value; }
	    set
	    {
		if(value != m_OEResourceWaters.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".OEResourceWaters " + val;   

		    if(UndoVisible)
		    { 
			m_OEResourceWaters.Value = val;
			IsDirty = true;
			OnPropertyChanged("OEResourceWaters"); 
		    }
		    else
		    {
			m_OEResourceWaters.Value = val;        
			IsDirty = true;
			OnPropertyChanged("OEResourceWaters"); 
		    }
		}
	    }
	}
	public double Acres
	{
	    get { return m_Acres.Value; }
	    set
	    {
		if(value != m_Acres.Value) 
		{
		    string logMsg = GetType().Name + ".Acres " + value;   

		    if(UndoVisible)
		    { 
			m_Acres.Value = value;
			IsDirty = true;
			OnPropertyChanged("Acres"); 
		    }
		    else
		    {
			m_Acres.Value = value;        
			IsDirty = true;
			OnPropertyChanged("Acres"); 
		    }
		}
	    }
	}
	public double SlopeToWaterPercent
	{
	    get { return m_SlopeToWaterPercent.Value; }
	    set
	    {
		if(value != m_SlopeToWaterPercent.Value) 
		{
		    string logMsg = GetType().Name + ".SlopeToWaterPercent " + value;   

		    if(UndoVisible)
		    { 
			m_SlopeToWaterPercent.Value = value;
			IsDirty = true;
			OnPropertyChanged("SlopeToWaterPercent"); 
		    }
		    else
		    {
			m_SlopeToWaterPercent.Value = value;        
			IsDirty = true;
			OnPropertyChanged("SlopeToWaterPercent"); 
		    }
		}
	    }
	}
	public double DistToWaterFeet
	{
	    get { return m_DistToWaterFeet.Value; }
	    set
	    {
		if(value != m_DistToWaterFeet.Value) 
		{
		    string logMsg = GetType().Name + ".DistToWaterFeet " + value;   

		    if(UndoVisible)
		    { 
			m_DistToWaterFeet.Value = value;
			IsDirty = true;
			OnPropertyChanged("DistToWaterFeet"); 
		    }
		    else
		    {
			m_DistToWaterFeet.Value = value;        
			IsDirty = true;
			OnPropertyChanged("DistToWaterFeet"); 
		    }
		}
	    }
	}
	/// <summary>
	/// A null assignment stores "", not the "Missing" starting value, because the setter's null
	/// rule applies.
	/// </summary>
	public string BelowFieldSlopeToWater
	{
	    get { return m_BelowFieldSlopeToWater.Value; }
	    set
	    {
		if(value != m_BelowFieldSlopeToWater.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".BelowFieldSlopeToWater " + val;   

		    if(UndoVisible)
		    { 
			m_BelowFieldSlopeToWater.Value = val;
			IsDirty = true;
			OnPropertyChanged("BelowFieldSlopeToWater"); 
		    }
		    else
		    {
			m_BelowFieldSlopeToWater.Value = val;        
			IsDirty = true;
			OnPropertyChanged("BelowFieldSlopeToWater"); 
		    }
		}
	    }
	}
	public string DistanceToPerennialWater
	{
	    get { return m_DistanceToPerennialWater.Value; }
	    set
	    {
		if(value != m_DistanceToPerennialWater.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".DistanceToPerennialWater " + val;   

		    if(UndoVisible)
		    { 
			m_DistanceToPerennialWater.Value = val;
			IsDirty = true;
			OnPropertyChanged("DistanceToPerennialWater"); 
		    }
		    else
		    {
			m_DistanceToPerennialWater.Value = val;        
			IsDirty = true;
			OnPropertyChanged("DistanceToPerennialWater"); 
		    }
		}
	    }
	}
	public string Notes
	{
	    get { return m_Notes.Value; }
	    set
	    {
		if(value != m_Notes.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".Notes " + val;   

		    if(UndoVisible)
		    { 
			m_Notes.Value = val;
			IsDirty = true;
			OnPropertyChanged("Notes"); 
		    }
		    else
		    {
			m_Notes.Value = val;        
			IsDirty = true;
			OnPropertyChanged("Notes"); 
		    }
		}
	    }
	}
	/// <summary>
	/// GeoFeature is held as plain text, and Mapper.Map copies the column's text form into it
	/// unchanged.
	/// </summary>
	public string GeoFeature
	{
	    get { return m_GeoFeature.Value; }
	    set
	    {
		if(value != m_GeoFeature.Value) 
		{
		    string val = (null == value) ? "" : value;
		    
		    string logMsg = GetType().Name + ".GeoFeature " + val;   

		    if(UndoVisible)
		    { 
			m_GeoFeature.Value = val;
			IsDirty = true;
			OnPropertyChanged("GeoFeature"); 
		    }
		    else
		    {
			m_GeoFeature.Value = val;        
			IsDirty = true;
			OnPropertyChanged("GeoFeature"); 
		    }
		}
	    }
	}



	#endregion

 	#region ********** Validator **********
	/// <summary>
	/// Validate object's properties before inserting or updating in database.  Good place to place breakpoint to find validation
	/// problems.
	/// </summary>
	public void Validate()
	{
	    // Walks the string properties in declaration order and assigns a default wherever the
	    // getter returns null. Each such assignment goes through the setter, so it sets IsDirty
	    // and raises OnPropertyChanged. The doubles, flags and Guids are not checked.
	    if(SnapMapFarmID == null)
	    {
		SnapMapFarmID = "";
	    }

	    if(SnapMapFieldID == null)
	    {
		SnapMapFieldID = "";
	    }

	    if(Name == null)
	    {
		Name = "";
	    }
	    if(Name.Length == 0)
	    {
		Name = "";
	    }
	    if(SubfarmName == null)
	    {
		SubfarmName = "";
	    }


	    if(SoilSymbol == null)
	    {
		SoilSymbol = "";
	    }

	    if(SoilSymbolAg == null)
	    {
		SoilSymbolAg = "";
	    }


	    if(Label == null)
	    {
		Label = "";
	    }


	    if(LabelNameAcres == null)
	    {
		LabelNameAcres = "";
	    }


	    if(LabelCropYield == null)
	    {
		LabelCropYield = "";
	    }


	    if(LabelCropTillage == null)
	    {
		LabelCropTillage = "";
	    }


	    if(County == null)
	    {
		County = "";
	    }

	    if(Huc12ID == null)
	    {
		Huc12ID = "";
	    }

	    if(Huc12ID.Length == 0)
	    {
		Huc12ID = "";
	    }
	    if(Huc12Name == null)
	    {
		Huc12Name = "";
	    }

	    if(Huc12Name.Length == 0)
	    {
		Huc12Name = "";
	    }
	    if(Impaired303dWaters == null)
	    {
		Impaired303dWaters = "";
	    }

	    if(Impaired303dWaters.Length == 0)
	    {
		Impaired303dWaters = "";
	    }
	    if(OEResourceWaters == null)
	    {
		OEResourceWaters = "";
	    }

	    if(OEResourceWaters.Length == 0)
	    {
		OEResourceWaters = "";
	    }




	    // These two fall back to "Missing", matching their field initializers and Mapper.Map's
	    // absent-column value.
	    if(BelowFieldSlopeToWater == null)
	    {
		BelowFieldSlopeToWater = "Missing";
	    }

	    if(DistanceToPerennialWater == null)
	    {
		DistanceToPerennialWater = "Missing";
	    }

	    if(Notes == null)
	    {
		Notes = "";
	    }

	    if(Notes.Length == 0)
	    {
		Notes = "";
	    }
	    if(GeoFeature == null)
	    {
		GeoFeature = "";
	    }

	    if(GeoFeature.Length == 0)
	    {
		GeoFeature = "";
	    }
	}
	#endregion

 	#region ********** AddEdit **********
	/// <summary>
	/// Use AddToList only when saving a single record and the linq table does not contain records
	/// saving the underlying list will remove records stored on the serializer file out of sync
	/// </summary>
	public bool AddToList(mapFields obj, bool save)
	{
	    // on save redirect to try to prevent duplicate entries 
	    List<mapFields> existingList = DataAccess.Data.mapFieldsList.FindAll(f => f.ID.Equals(obj.ID) || f.fieldID.Equals(obj.fieldID));
	    // Works only on obj and the shared DataAccess.Data.mapFieldsList; the instance the method
	    // is called on is not read. existingList holds every entry that shares obj's ID or its
	    // fieldID, so count is how many such entries the list held before this call.
	    int count = existingList.Count;
	    // keep stays -1 unless an entry is updated in place. It is an index into existingList, not
	    // into the shared list.
	    int keep = -1;
	    
	    // When no entry shares either key, obj itself is appended, so the list then holds that
	    // same instance and not a copy.
	    if (count == 0)
	    {
	    	DataAccess.Data.mapFieldsList.Add(obj);
	    }
	    else
	    {
		// Only an entry matching both ID and fieldID is updated in place. Example: the list holds
		// A(ID 1, field X) and B(ID 2, field X), and obj is (ID 1, field X). existingList is [A,
		// B] and exindex is 0, so A takes obj's values, B is deleted and the method returns false.
		int exindex = existingList.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
		
		// obj is appended instead when there is no both-keys match, when the match is null, or
		// when its ID is Guid.Empty. With keep still -1, the loop below then deletes every earlier
		// match, including the one found here.
		if (exindex < 0 || existingList[exindex] == null || existingList[exindex].ID.Equals(Guid.Empty))
		{		
		    DataAccess.Data.mapFieldsList.Add(obj);
		}
		else
		{
	    		mapFields e = existingList[exindex];
	    		keep = exindex;
	    		// CopyTo fills e itself and returns it. Passing e.ID keeps the stored entry's
	    		// identity, and e's setters mark it dirty only for values that differ.
	    		e = obj.CopyTo(e.ID, e);
		}
	    }

	    // Every match other than the entry updated in place is deleted and the change is saved at
	    // once. When obj was appended, all matches are deleted. This save runs
	    // whatever the save argument says.
	    if (count > 0)
	    {
	  	// The loop indexes existingList, a separate list built by FindAll, so deleting from the
	  	// shared list does not shift these positions.
	  	for (int i = 0; i < count; i++)
	  	    if (i != keep) DataAccess.Data.Delete(existingList[i]);
	  	DataAccess.Data.Save(typeof(mapFields), false);
	    }
			
	    // When count is 0 and save is false, obj is only added in memory and nothing is written.
	    if (save)
	    {
		DataAccess.Data.Save(typeof(mapFields), false);
	    }
	    //return true object IS NOT already in list, and false if object IS already in list
	    return count == 0;
	}
	public mapFields CopyTo(Guid objID, mapFields obj)
	{
	    // A null target yields a new instance with UndoVisible on. So CopyTo(Guid.Empty, null)
	    // returns a second object carrying this object's ID.
	    if (obj == null) obj = new mapFields();
	    // Each value goes through the target's setters, so the target becomes dirty and raises one
	    // event for each property that actually differs. IsDirty and UndoVisible themselves are
	    // not copied.
	    obj.ID = this.ID;
	    obj.farmID = this.farmID;
	    obj.fieldID = this.fieldID;
	    obj.SnapMapFarmID = this.SnapMapFarmID;
	    obj.SnapMapFieldID = this.SnapMapFieldID;
	    obj.IsActive = this.IsActive;
	    obj.IsLocked = this.IsLocked;
	    obj.HasChanged = this.HasChanged;
	    obj.Name = this.Name;
	    obj.SubfarmName = this.SubfarmName;
	    obj.SoilSymbol = this.SoilSymbol;
	    obj.SoilSymbolAg = this.SoilSymbolAg;
	    obj.Label = this.Label;
	    obj.LabelNameAcres = this.LabelNameAcres;
	    obj.LabelCropYield = this.LabelCropYield;
	    obj.LabelCropTillage = this.LabelCropTillage;
	    obj.County = this.County;
	    obj.Huc12ID = this.Huc12ID;
	    obj.Huc12Name = this.Huc12Name;
	    obj.Impaired303dWaters = this.Impaired303dWaters;
	    obj.OEResourceWaters = this.OEResourceWaters;
	    obj.Acres = this.Acres;
	    obj.SlopeToWaterPercent = this.SlopeToWaterPercent;
	    obj.DistToWaterFeet = this.DistToWaterFeet;
	    obj.BelowFieldSlopeToWater = this.BelowFieldSlopeToWater;
	    obj.DistanceToPerennialWater = this.DistanceToPerennialWater;
	    obj.Notes = this.Notes;
	    obj.GeoFeature = this.GeoFeature;
	    // A non-empty objID replaces the copied ID last, while Guid.Empty keeps this object's ID.
	    // Example: AddToList passes the stored entry's ID, so the entry keeps its identity while
	    // taking every other value.
	    if (!objID.Equals(Guid.Empty))
	       obj.ID = objID;
	    return obj;
	}
	public override bool Equals(object obj)
	{
	    // An exact type match is required, so an instance of a derived type never equals a
	    // mapFields.
	    if (obj == null || GetType() != obj.GetType()) return false;
	    // All 28 stored values take part, but IsDirty and UndoVisible do not. Strings compare by
	    // content.
	    return (ID == (obj as mapFields).ID) && (farmID == (obj as mapFields).farmID) && (fieldID == (obj as mapFields).fieldID) && (SnapMapFarmID == (obj as mapFields).SnapMapFarmID) && (SnapMapFieldID == (obj as mapFields).SnapMapFieldID) && (IsActive == (obj as mapFields).IsActive) && (IsLocked == (obj as mapFields).IsLocked) && (HasChanged == (obj as mapFields).HasChanged) && (Name == (obj as mapFields).Name) && (SubfarmName == (obj as mapFields).SubfarmName) && (SoilSymbol == (obj as mapFields).SoilSymbol) && (SoilSymbolAg == (obj as mapFields).SoilSymbolAg) && (Label == (obj as mapFields).Label) && (LabelNameAcres == (obj as mapFields).LabelNameAcres) && (LabelCropYield == (obj as mapFields).LabelCropYield) && (LabelCropTillage == (obj as mapFields).LabelCropTillage) && (County == (obj as mapFields).County) && (Huc12ID == (obj as mapFields).Huc12ID) && (Huc12Name == (obj as mapFields).Huc12Name) && (Impaired303dWaters == (obj as mapFields).Impaired303dWaters) && (OEResourceWaters == (obj as mapFields).OEResourceWaters) && (Acres == (obj as mapFields).Acres) && (SlopeToWaterPercent == (obj as mapFields).SlopeToWaterPercent) && (DistToWaterFeet == (obj as mapFields).DistToWaterFeet) && (BelowFieldSlopeToWater == (obj as mapFields).BelowFieldSlopeToWater) && (DistanceToPerennialWater == (obj as mapFields).DistanceToPerennialWater) && (Notes == (obj as mapFields).Notes) && (GeoFeature == (obj as mapFields).GeoFeature);
	}
	public override int GetHashCode()
	{
	    // Hashing on ID alone agrees with Equals, because equal objects share an ID. Changing ID
	    // while the object sits in a hash-based collection changes its hash.
	    return ID.GetHashCode();
	}
	#endregion

 	#region ********** Mapper **********
	/// <summary>
	/// Converts one data row into a mapFields. Each column is read by name inside its own try, so
	/// an indexer failure, such as an absent column, falls back to a default instead of stopping
	/// the row.
	/// </summary>
	private class Mapper : MapperBase<mapFields>
	{
	    protected override mapFields Map(IDataRecord record)
	    {
		try
		{
		    // The new instance starts with UndoVisible on and a random ID. Every assignment below
		    // goes through the setters and marks it dirty.
		    mapFields item = new mapFields();
		    string newVal = null;
		    Guid parsedGuid;

		    try
		    {
		       newVal = record["ID"].ToString();
		    }
		    catch
		    {
		    		// An absent ID column keeps a fresh random ID, while farmID and fieldID fall
		    		// back to Guid.Empty.
		    		newVal = Guid.NewGuid().ToString();
		    }
		    // Any text shorter than the 36-character hyphenated GUID form becomes Guid.Empty.
		    // Example: a null ID column gives "", length 0, so item.ID ends up Guid.Empty instead
		    // of its random starting value.
		    if (newVal.Length < "d0f7e54a-5cac-4329-a75b-3d83f9671dd8".Length)
		    {
		    	newVal = Guid.Empty.ToString();
		    }

		    // Text of 36 or more characters that is not a GUID fails TryParse and leaves the
		    // property at its starting value.
		    if(Guid.TryParse(newVal, out parsedGuid))
			item.ID = parsedGuid;
		    try
		    {
		       newVal = record["farmID"].ToString();
		    }
		    catch
		    {
		    		newVal = Guid.Empty.ToString();
		    }
		    if (newVal.Length < "d0f7e54a-5cac-4329-a75b-3d83f9671dd8".Length)
		    {
		    	newVal = Guid.Empty.ToString();
		    }

		    if(Guid.TryParse(newVal, out parsedGuid))
			item.farmID = parsedGuid;
		    try
		    {
		       newVal = record["fieldID"].ToString();
		    }
		    catch
		    {
		    		newVal = Guid.Empty.ToString();
		    }
		    if (newVal.Length < "d0f7e54a-5cac-4329-a75b-3d83f9671dd8".Length)
		    {
		    	newVal = Guid.Empty.ToString();
		    }

		    if(Guid.TryParse(newVal, out parsedGuid))
			item.fieldID = parsedGuid;

		    try
		    {
		       newVal = record["SnapMapFarmID"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    // DBNull.ToString() is "", so null string columns arrive here as empty strings and
		    // never as null.
		    item.SnapMapFarmID = newVal;



		    try
		    {
		       newVal = record["SnapMapFieldID"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.SnapMapFieldID = newVal;



		    try
		    {
		       newVal = record["IsActive"].ToString();
		    }
		    catch
		    {
		    		newVal = "true";
		    }

		    // Convert.ToBoolean accepts "True" or "False" in any case. An empty string, as from a
		    // null column, falls back to the column's default.
		    if (newVal == "")
			newVal = "true";
		    // Any other text, such as "1", makes Convert.ToBoolean throw FormatException, which
		    // the outer catch rethrows.
		    item.IsActive = Convert.ToBoolean(newVal);
		    try
		    {
		       newVal = record["IsLocked"].ToString();
		    }
		    catch
		    {
		    		newVal = "false";
		    }

		    if (newVal == "")
			newVal = "false";
		    item.IsLocked = Convert.ToBoolean(newVal);
		    try
		    {
		       newVal = record["HasChanged"].ToString();
		    }
		    catch
		    {
		    		newVal = "true";
		    }

		    if (newVal == "")
			newVal = "true";
		    item.HasChanged = Convert.ToBoolean(newVal);

		    try
		    {
		       newVal = record["Name"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.Name = newVal;



		    try
		    {
		       newVal = record["SubfarmName"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.SubfarmName = newVal;



		    try
		    {
		       newVal = record["SoilSymbol"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.SoilSymbol = newVal;



		    try
		    {
		       newVal = record["SoilSymbolAg"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.SoilSymbolAg = newVal;



		    try
		    {
		       newVal = record["Label"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.Label = newVal;



		    try
		    {
		       newVal = record["LabelNameAcres"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.LabelNameAcres = newVal;



		    try
		    {
		       newVal = record["LabelCropYield"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.LabelCropYield = newVal;



		    try
		    {
		       newVal = record["LabelCropTillage"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.LabelCropTillage = newVal;



		    try
		    {
		       newVal = record["County"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.County = newVal;



		    try
		    {
		       newVal = record["Huc12ID"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.Huc12ID = newVal;



		    try
		    {
		       newVal = record["Huc12Name"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.Huc12Name = newVal;



		    try
		    {
		       newVal = record["Impaired303dWaters"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.Impaired303dWaters = newVal;



		    try
		    {
		       newVal = record["OEResourceWaters"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.OEResourceWaters = newVal;



		    try
		    {
		       newVal = record["Acres"].ToString();
		    }
		    catch
		    {
		    		newVal = "0";
		    }
		    if (newVal == "")
			newVal = "0";

		    item.Acres = Convert.ToDouble(newVal);
		    try
		    {
		       newVal = record["SlopeToWaterPercent"].ToString();
		    }
		    catch
		    {
		    		// An absent column gives 50, the same as the field's starting value.
		    		// DistToWaterFeet below uses 1000 the same way.
		    		newVal = "50";
		    }
		    if (newVal == "")
			newVal = "0";

		    item.SlopeToWaterPercent = Convert.ToDouble(newVal);
		    try
		    {
		       newVal = record["DistToWaterFeet"].ToString();
		    }
		    catch
		    {
		    		newVal = "1000";
		    }
		    if (newVal == "")
			newVal = "0";

		    item.DistToWaterFeet = Convert.ToDouble(newVal);

		    try
		    {
		       newVal = record["BelowFieldSlopeToWater"].ToString();
		    }
		    catch
		    {
		    		newVal = "Missing";
		    }
		    // This column has no empty-string fallback, so a DBNull column stores "" in place of
		    // "Missing".
		    item.BelowFieldSlopeToWater = newVal;



		    try
		    {
		       newVal = record["DistanceToPerennialWater"].ToString();
		    }
		    catch
		    {
		    		newVal = "Missing";
		    }
		    item.DistanceToPerennialWater = newVal;



		    try
		    {
		       newVal = record["Notes"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.Notes = newVal;



		    try
		    {
		       newVal = record["GeoFeature"].ToString();
		    }
		    catch
		    {
		    		newVal = "";
		    }
		    item.GeoFeature = newVal;


		    // This must come last, because every setter above set IsDirty. It makes a freshly
		    // loaded row read as unchanged.
		    item.IsDirty = false;
		    return item;
		}
		catch
		{
		    throw;
		}
	    }

	    /// <summary>
	    /// Reads rows until the reader is exhausted and maps each one through Map, since an
	    /// IDataReader is also an IDataRecord. An empty result set gives an empty list. The first
	    /// failing row rethrows, and the rows mapped so far are discarded.
	    /// </summary>
	    public UndoRedoList<mapFields> MapAll(IDataReader reader)
	    {
		UndoRedoList<mapFields> results = new UndoRedoList<mapFields>();
		while (reader.Read())
		{
		    try
		    {
			results.Add(Map(reader));
		    }
		    catch 
		    {
			throw;
		    }
		}
		return results;
	    }
	}
        #endregion

 	#region ********** Reader **********
	/// <summary>
	/// Lets the base reader build mapFields lists through the private Mapper above.
	/// </summary>
	public class Reader : SnapPlusReaderBase<mapFields>
	{
	    protected override MapperBase<mapFields> GetMapper()
	    {
		return new Mapper();
	    }
	    public Reader()
		: base()
	    {

	    }	    
	    /// <summary>
	    /// Stores the connection string on the inherited ConnectionString property after the base
	    /// constructor runs.
	    /// </summary>
	    public Reader(string connectionString)
		: base()
	    {
		this.ConnectionString = connectionString;
	    }

	}
	#endregion
    }
}
