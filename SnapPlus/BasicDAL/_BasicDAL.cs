/*
 * Defines three record classes: a version record, a farm-to-field link and a farm plan. Each keeps
 * its column values in fields whose setters mark the object dirty. Each class's AddToList merges
 * an incoming object into its matching in-memory list on BasicDataAccess.Data, deletes any extra
 * matches through Data.Delete and asks Data to save that type. It updates the surviving entry
 * through CopyTo. A private Mapper per class turns one IDataRecord row into an object, using
 * fallback values when a column cannot be read, and clears IsDirty last; a public nested Reader
 * hands that mapper to SnapPlusReaderBase.
 */
namespace SnapPlus.BasicDAL
{
	/// <summary>
	/// Holds one version row. The defaults in the field initializers are repeated as literals in
	/// Validate and in the Mapper, so changing one default means changing it in all three places.
	/// </summary>
	public class dbVersion : SnapPlusBase<dbVersion> 
	{
		/// <summary>
		/// Starts true so a newly constructed object counts as unsaved; the Mapper sets it to false
		/// once a row has been loaded.
		/// </summary>
		private bool m_isDirty = true;
		/// <summary>
		/// Each new instance gets a random ID, which the Mapper or CopyTo may overwrite.
		/// </summary>
		private System.Guid m_ID = System.Guid.NewGuid();
		private string m_Filename = "missing";
		private string m_FilePath = "missing";
		private string m_R2MosesVersionDate = "2.4.1.0";
		private string m_A2809VersionDate = "2012-11-15";
		private string m_Version = "1.132.6";
		private string m_Build = "0";
		private string m_UpdateDate = "1980-01-01";
		private string m_UpdateBy = "missing";
		private string m_SnapPlusVersion = "1980-01-01";
		private string m_ReportTreeViewState = "";
		
		public dbVersion()
		{
		}
		
		public bool IsDirty
		{
			get { return this.m_isDirty; }
			set { this.m_isDirty = value; }
		}
		
		public System.Guid ID
		{
			set {
				// The Guid is turned into a string and parsed back before storing, so the stored
				// value equals the one given. Every assignment, even of the same value, marks the
				// object dirty.
				string tempValue = value.ToString();
				this.m_ID = System.Guid.Parse(tempValue);
				this.IsDirty = true;
			}
			get { return this.m_ID; }
		}
		
		public string Filename
		{
			set {
				// Null is stored as an empty string, so the getter never returns null; every
				// string property below uses the same coalescing.
				string tempValue = value ?? "";
				this.m_Filename = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_Filename; }
		}
		
		public string FilePath
		{
			set {
				string tempValue = value ?? "";
				this.m_FilePath = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_FilePath; }
		}
		
		public string R2MosesVersionDate
		{
			set {
				string tempValue = value ?? "";
				this.m_R2MosesVersionDate = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_R2MosesVersionDate; }
		}
		
		public string A2809VersionDate
		{
			set {
				string tempValue = value ?? "";
				this.m_A2809VersionDate = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_A2809VersionDate; }
		}
		
		public string Version
		{
			set {
				string tempValue = value ?? "";
				this.m_Version = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_Version; }
		}
		
		public string Build
		{
			set {
				string tempValue = value ?? "";
				this.m_Build = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_Build; }
		}
		
		public string UpdateDate
		{
			set {
				string tempValue = value ?? "";
				this.m_UpdateDate = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_UpdateDate; }
		}
		
		public string UpdateBy
		{
			set {
				string tempValue = value ?? "";
				this.m_UpdateBy = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_UpdateBy; }
		}
		
		public string SnapPlusVersion
		{
			set {
				string tempValue = value ?? "";
				this.m_SnapPlusVersion = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_SnapPlusVersion; }
		}
		
		public string ReportTreeViewState
		{
			set {
				string tempValue = value ?? "";
				this.m_ReportTreeViewState = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_ReportTreeViewState; }
		}
		
		/// <summary>
		/// Replaces empty strings with the same defaults the fields start with. Because the setters
		/// already turn null into an empty string, the length checks are what restore a default.
		/// For example, Version set to null reads back as empty, and Validate turns it into
		/// 1.132.6. Each replacement goes through a setter and so marks the object dirty.
		/// </summary>
		public void Validate()
		{
			if (this.Filename == null) this.Filename = "missing";
			if (this.Filename.Length == 0) this.Filename = "missing";
			
			if (this.FilePath == null) this.FilePath = "missing";
			if (this.FilePath.Length == 0) this.FilePath = "missing";
			
			if (this.R2MosesVersionDate == null) this.R2MosesVersionDate = "2.4.1.0";
			if (this.R2MosesVersionDate.Length == 0) this.R2MosesVersionDate = "2.4.1.0";
			
			if (this.A2809VersionDate == null) this.A2809VersionDate = "2012-11-15";
			if (this.A2809VersionDate.Length == 0) this.A2809VersionDate = "2012-11-15";
			
			if (this.Version == null) this.Version = "1.132.6";
			if (this.Version.Length == 0) this.Version = "1.132.6";
			
			if (this.Build == null) this.Build = "0";
			if (this.Build.Length == 0) this.Build = "0";
			
			if (this.UpdateDate == null) this.UpdateDate = "1980-01-01";
			if (this.UpdateDate.Length == 0) this.UpdateDate = "1980-01-01";
			
			if (this.UpdateBy == null) this.UpdateBy = "missing";
			if (this.UpdateBy.Length == 0) this.UpdateBy = "missing";
			
			if (this.SnapPlusVersion == null) this.SnapPlusVersion = "1980-01-01";
			if (this.SnapPlusVersion.Length == 0) this.SnapPlusVersion = "1980-01-01";
			
			// This default is itself empty, so an empty value is written back unchanged, though
			// the setter still marks the object dirty.
			if (this.ReportTreeViewState == null) this.ReportTreeViewState = "";
			if (this.ReportTreeViewState.Length == 0) this.ReportTreeViewState = "";
		}
		
		/// <summary>
		/// Merges obj into the shared dbVersionList by ID and returns true only when obj was added
		/// as a new entry. When matches exist, the first match keeps its object reference and
		/// receives obj's values, and every further match is deleted before the type is saved.
		/// Example: three entries sharing obj's ID leave one updated entry, two Delete calls and
		/// one Save, and the method returns false; with save true, a second Save follows.
		/// </summary>
		public bool AddToList(dbVersion obj, bool save)
		{
			//since this object type uses the interface for add form, we need to handle save here
			System.Collections.Generic.List<dbVersion> list= BasicDataAccess.Data.dbVersionList.FindAll(f => f.ID.Equals(obj.ID));
			// n is taken before anything changes, so both the cleanup below and the return value
			// reflect the list as it was found.
			int n = list.Count;
			if (n == 0)
			{
				// obj itself is placed in the list, so later edits to obj are seen through the
				// list too.
				BasicDataAccess.Data.dbVersionList.Add(obj);
			}
			else
			{
				//update the in memory one, swap ID's
				dbVersion temp = list[0];
				// CopyTo writes into temp in place and returns it, so the entry already in the
				// list is the one updated. Passing temp.ID keeps that entry's ID, which here
				// equals obj.ID because the match was by ID.
				temp = obj.CopyTo(temp.ID,temp);
			}
			
			// Any merge saves straight away, whether or not save was requested.
			if (n > 0)
			{
				for(int i=1;i<n;i++)
				{
					BasicDataAccess.Data.Delete(list[i]);
				}
				BasicDataAccess.Data.Save(typeof(dbVersion));
			}
			
			// When a merge has already saved above, this issues a second Save for the same type.
			if (save == true){ BasicDataAccess.Data.Save(typeof(dbVersion)); }
			
			return (n==0);
		}
		
		
		/// <summary>
		/// Copies every stored value onto obj, creating a new object when obj is null, and returns
		/// it. The ID is copied from this first and then replaced by objID unless objID is
		/// Guid.Empty. So CopyTo(Guid.Empty, null) yields a duplicate carrying the same ID. Every
		/// setter runs, so the target ends up dirty.
		/// </summary>
		public dbVersion CopyTo(System.Guid objID, dbVersion obj)
		{
			if (obj == null) obj = new dbVersion();
			
			obj.ID = this.ID;
			obj.Filename = this.Filename;
			obj.FilePath = this.FilePath;
			obj.R2MosesVersionDate = this.R2MosesVersionDate;
			obj.A2809VersionDate = this.A2809VersionDate;
			obj.Version = this.Version;
			obj.Build = this.Build;
			obj.UpdateDate = this.UpdateDate;
			obj.UpdateBy = this.UpdateBy;
			obj.SnapPlusVersion = this.SnapPlusVersion;
			obj.ReportTreeViewState = this.ReportTreeViewState;
			
			if (!objID.Equals(System.Guid.Empty))
			{
				obj.ID = objID;
			}
			
			return obj;
		}
		
		/// <summary>
		/// Requires the exact same runtime type, so a subclass instance never equals a dbVersion.
		/// Compares ID and every stored value, but not IsDirty. A freshly loaded object and an
		/// edited one with identical values therefore compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
		    if( obj == null || this.GetType() != obj.GetType())
		    {
		        return false;
		    }
		    return(this.ID == ((dbVersion)obj).ID &&
		    this.Filename == ((dbVersion)obj).Filename &&
		    this.FilePath == ((dbVersion)obj).FilePath &&
		    this.R2MosesVersionDate == ((dbVersion)obj).R2MosesVersionDate &&
		    this.A2809VersionDate == ((dbVersion)obj).A2809VersionDate &&
		    this.Version == ((dbVersion)obj).Version &&
		    this.Build == ((dbVersion)obj).Build &&
		    this.UpdateDate == ((dbVersion)obj).UpdateDate &&
		    this.UpdateBy == ((dbVersion)obj).UpdateBy &&
		    this.SnapPlusVersion == ((dbVersion)obj).SnapPlusVersion &&
		    this.ReportTreeViewState == ((dbVersion)obj).ReportTreeViewState);
		}
		
		/// <summary>
		/// Hashes the ID alone, which agrees with Equals because equal objects always share an ID.
		/// </summary>
		public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
		
		
		#region #### DAL - READ METHODS ####

		/// <summary>
		/// Each column is read inside its own try block, so an unreadable column yields a fallback
		/// value instead of failing the whole row.
		/// </summary>
		private class Mapper : global::BasicDAL.Abstract.MapperBase<dbVersion>
		{
			protected override dbVersion Map(System.Data.IDataRecord record)
			{
				try
				{
					dbVersion temp = new dbVersion();
					
					System.Guid outValue;
					string tempValue = null;
					try
					{
						// A NULL ID reads as an empty string, which the length check below turns
						// into Guid.Empty.
						tempValue = record["ID"].ToString();
					}
					catch
					{
						// A missing ID column gives a fresh random ID rather than Guid.Empty.
						tempValue = System.Guid.NewGuid().ToString();
					}
					// 36 is the length of a hyphenated Guid string. A shorter value, such as the
					// 32-character form without hyphens or the empty string from NULL, becomes
					// Guid.Empty. A string of 36 or more characters that fails TryParse leaves the
					// random ID from the constructor in place.
					if (tempValue.Length < 36)
					{
						tempValue = System.Guid.Empty.ToString();
					}
					if (System.Guid.TryParse(tempValue, out outValue))
					{
						temp.ID = outValue;
					}
					
					try
					{
						// A NULL column reads as an empty string and is kept as empty; only an
						// unreadable column falls back to the default. Empty values become
						// defaults only if Validate runs afterward.
						tempValue = record["Filename"].ToString();
					}
					catch
					{
						tempValue = "missing";
					}
					temp.Filename = tempValue;
					
					try
					{
						tempValue = record["FilePath"].ToString();
					}
					catch
					{
						tempValue = "missing";
					}
					temp.FilePath = tempValue;
					
					try
					{
						tempValue = record["R2MosesVersionDate"].ToString();
					}
					catch
					{
						tempValue = "2.4.1.0";
					}
					temp.R2MosesVersionDate = tempValue;
					
					try
					{
						tempValue = record["A2809VersionDate"].ToString();
					}
					catch
					{
						tempValue = "2012-11-15";
					}
					temp.A2809VersionDate = tempValue;
					
					try
					{
						tempValue = record["Version"].ToString();
					}
					catch
					{
						tempValue = "1.132.6";
					}
					temp.Version = tempValue;
					
					try
					{
						tempValue = record["Build"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					temp.Build = tempValue;
					
					try
					{
						tempValue = record["UpdateDate"].ToString();
					}
					catch
					{
						tempValue = "1980-01-01";
					}
					temp.UpdateDate = tempValue;
					
					try
					{
						tempValue = record["UpdateBy"].ToString();
					}
					catch
					{
						tempValue = "missing";
					}
					temp.UpdateBy = tempValue;
					
					try
					{
						tempValue = record["SnapPlusVersion"].ToString();
					}
					catch
					{
						tempValue = "1980-01-01";
					}
					temp.SnapPlusVersion = tempValue;
					
					try
					{
						tempValue = record["ReportTreeViewState"].ToString();
					}
					catch
					{
						tempValue = "";
					}
					temp.ReportTreeViewState = tempValue;
					
					// Set last because every setter above marked the object dirty; a freshly
					// loaded object starts out unchanged.
					temp.IsDirty = false;
					return temp;
				}
				catch
				{ throw; }
			}
		}
		
		/// <summary>
		/// Connects this type's Mapper to SnapPlusReaderBase; each GetMapper call creates a new
		/// Mapper.
		/// </summary>
		public class Reader : SnapPlusReaderBase<dbVersion>
		{
			protected override global::BasicDAL.Abstract.MapperBase<dbVersion> GetMapper()
			{
				return new Mapper();
			}
			
			public Reader()
			{
			}
			
			/// <summary>
			/// Stores the given connection string on the base reader; the parameterless constructor
			/// leaves whatever the base class sets.
			/// </summary>
			public Reader(string connectionString)
			{
				base.ConnectionString = connectionString;
			}
		}
		
		#endregion DAL - READ METHODS
		
				
	}//end Class
}//end BasicDAL namespace


namespace SnapPlus.BasicDAL
{
	/// <summary>
	/// Links a farm ID to a field ID; both start as Guid.Empty until set.
	/// </summary>
	public class FarmFieldsXref : SnapPlusBase<FarmFieldsXref>
	{
		private System.Guid m_farmID;
		private System.Guid m_fieldID;
		private bool m_isDirty = true;
		private System.Guid m_ID = System.Guid.NewGuid();
		
		public FarmFieldsXref()
		{
		}
		
		public bool IsDirty
		{
			get { return this.m_isDirty; }
			set { this.m_isDirty = value; }
		}
		
		public System.Guid ID
		{
			set {
				string tempValue = value.ToString();
				this.m_ID = System.Guid.Parse(tempValue);
				this.IsDirty = true;
			}
			get { return this.m_ID; }
		}
		
		public System.Guid farmID
		{
			set {
				string tempValue = value.ToString();
				this.m_farmID = System.Guid.Parse(tempValue);
				this.IsDirty = true;
			}
			get { return this.m_farmID; }
		}
		
		public System.Guid fieldID
		{
			set {
				string tempValue = value.ToString();
				this.m_fieldID = System.Guid.Parse(tempValue);
				this.IsDirty = true;
			}
			get { return this.m_fieldID; }
		}
		
		/// <summary>
		/// Nothing is checked here; all three values are Guids, which the setters always accept.
		/// </summary>
		public void Validate()
		{
		}
		
		/// <summary>
		/// Matches existing links by ID or by fieldID. A link for a field that already has one
		/// usually overwrites that link rather than adding a second. Example: existing entry E with
		/// ID A, field F and farm 1, plus obj with ID B, field F and farm 2. No entry matches both
		/// ID and field, so E takes farm 2, keeps ID A, and the method returns false.
		/// </summary>
		public bool AddToList(FarmFieldsXref obj, bool save)
		{
			//since this object type uses the interface for add form, we need to handle save here
			System.Collections.Generic.List<FarmFieldsXref> list= BasicDataAccess.Data.FarmFieldsXrefList.FindAll(f => f.ID.Equals(obj.ID) || f.fieldID.Equals(obj.fieldID));
			int n = list.Count;
			if (n == 0)
			{
				BasicDataAccess.Data.FarmFieldsXrefList.Add(obj);
			}
			else
			{
				//update the in memory one, swap ID's
				int idx = list.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
				if (idx < 0) idx = 0;
				// Because idx was clamped to 0 above, the choice here rests on whether the chosen
				// entry is null or has Guid.Empty as its ID. In that case obj is added as a
				// separate entry, yet the method still returns false and still deletes the matches
				// after the first.
				if (idx < 0 || list[idx] == null || list[idx].ID.Equals(System.Guid.Empty))
				{
					BasicDataAccess.Data.FarmFieldsXrefList.Add(obj);
				}
				else
				{
					FarmFieldsXref temp = list[idx];
					temp = obj.CopyTo(temp.ID,temp);
					// Swaps the updated entry into position 0 of the local match list, so the
					// delete loop below, which starts at 1, keeps it. Only this local list is
					// reordered, not FarmFieldsXrefList. When idx is already 0 the swap changes
					// nothing.
					list[idx] = list[0];
					list[0] = temp;
				}
			}
			
			if (n > 0)
			{
				for(int i=1;i<n;i++)
				{
					BasicDataAccess.Data.Delete(list[i]);
				}
				BasicDataAccess.Data.Save(typeof(FarmFieldsXref));
			}
			
			if (save == true){ BasicDataAccess.Data.Save(typeof(FarmFieldsXref)); }
			
			// True only when no existing entry matched by either ID or fieldID.
			return (n==0);
		}
		
		
		/// <summary>
		/// Same contract as dbVersion.CopyTo: farmID and fieldID are always copied, and the ID is
		/// replaced by objID unless objID is Guid.Empty.
		/// </summary>
		public FarmFieldsXref CopyTo(System.Guid objID, FarmFieldsXref obj)
		{
			if (obj == null) obj = new FarmFieldsXref();
			
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.fieldID = this.fieldID;
			
			if (!objID.Equals(System.Guid.Empty))
			{
				obj.ID = objID;
			}
			
			return obj;
		}
		
		public override bool Equals(object obj)
		{
		    if( obj == null || this.GetType() != obj.GetType())
		    {
		        return false;
		    }
		    // All three Guids must match. Two links for the same farm and field but with different
		    // IDs are not equal.
		    return(this.ID == ((FarmFieldsXref)obj).ID &&
		    this.farmID == ((FarmFieldsXref)obj).farmID &&
		    this.fieldID == ((FarmFieldsXref)obj).fieldID);
		}
		
		public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
		
		
		#region #### DAL - READ METHODS ####

		/// <summary>
		/// Same per-column pattern as the dbVersion Mapper, applied to three Guid columns.
		/// </summary>
		private class Mapper : global::BasicDAL.Abstract.MapperBase<FarmFieldsXref>
		{
			protected override FarmFieldsXref Map(System.Data.IDataRecord record)
			{
				try
				{
					SnapPlus.BasicDAL.FarmFieldsXref temp = new SnapPlus.BasicDAL.FarmFieldsXref();
					
					System.Guid outValue;
					string tempValue = null;
					try
					{
						tempValue = record["ID"].ToString();
					}
					catch
					{
						tempValue = System.Guid.NewGuid().ToString();
					}
					if (tempValue.Length < 36)
					{
						tempValue = System.Guid.Empty.ToString();
					}
					if (System.Guid.TryParse(tempValue, out outValue))
					{
						temp.ID = outValue;
					}
					
					try
					{
						tempValue = record["farmID"].ToString();
					}
					catch
					{
						// Unlike the ID column, a missing farmID or fieldID column yields
						// Guid.Empty rather than a fresh random Guid.
						tempValue = System.Guid.Empty.ToString();
					}
					if (tempValue.Length < 36)
					{
						tempValue = System.Guid.Empty.ToString();
					}
					if (System.Guid.TryParse(tempValue, out outValue))
					{
						temp.farmID = outValue;
					}
					
					try
					{
						tempValue = record["fieldID"].ToString();
					}
					catch
					{
						tempValue = System.Guid.Empty.ToString();
					}
					if (tempValue.Length < 36)
					{
						tempValue = System.Guid.Empty.ToString();
					}
					if (System.Guid.TryParse(tempValue, out outValue))
					{
						temp.fieldID = outValue;
					}
					
					temp.IsDirty = false;
					return temp;
				}
				catch
				{ throw; }
			}
		}
		
		public class Reader : SnapPlusReaderBase<FarmFieldsXref>
		{
			protected override global::BasicDAL.Abstract.MapperBase<FarmFieldsXref> GetMapper()
			{
				return new Mapper();
			}
			
			public Reader()
			{
			}
			
			public Reader(string connectionString)
			{
				base.ConnectionString = connectionString;
			}
		}
		
		#endregion DAL - READ METHODS
		
				
	}//end Class
}//end BasicDAL namespace


namespace SnapPlus.BasicDAL
{
	/// <summary>
	/// Holds plan values for a farm: the preparer, notes, and liquid-waste and hauling figures.
	/// LiqWasteTotal is stored as given; nothing in this class computes it from the other LiqWaste
	/// fields.
	/// </summary>
	public class FarmPlans : SnapPlusBase<FarmPlans>
	{
		private System.Guid m_farmID;
		private System.Guid m_preparerID;
		private string m_preparerName = "";
		/// <summary>
		/// Same default crop year as the Mapper's fallback for a missing or NULL CropYear column.
		/// </summary>
		private int m_CropYear = 2016;
		private string m_ConcFlowNotes = "";
		private string m_Notes = "";
		private string m_NotesRtf = "";
		private int m_LiqWasteManure;
		private int m_LiqWasteWastewater;
		private int m_LiqWasteLeachate;
		private int m_LiqWasteStorageRunoff;
		private int m_LiqWasteFeedlotRunoff;
		private int m_LiqWastePrecip;
		private int m_LiqWasteStackRunoff;
		private int m_LiqWasteOffsite;
		private int m_LiqWasteOther;
		private int m_LiqWasteTotal;
		private int m_HaulGallonsApplied;
		private int m_HaulAverageYearlyAUs;
		private double m_HaulGalPerAUs;
		private double m_HaulCurrentYearAUs;
		private double m_HaulTotalAnnualLiquidWaste;
		private bool m_isDirty = true;
		private System.Guid m_ID = System.Guid.NewGuid();
		
		public FarmPlans()
		{
		}
		
		public bool IsDirty
		{
			get { return this.m_isDirty; }
			set { this.m_isDirty = value; }
		}
		
		public System.Guid ID
		{
			set {
				string tempValue = value.ToString();
				this.m_ID = System.Guid.Parse(tempValue);
				this.IsDirty = true;
			}
			get { return this.m_ID; }
		}
		
		public System.Guid farmID
		{
			set {
				string tempValue = value.ToString();
				this.m_farmID = System.Guid.Parse(tempValue);
				this.IsDirty = true;
			}
			get { return this.m_farmID; }
		}
		
		public System.Guid preparerID
		{
			set {
				string tempValue = value.ToString();
				this.m_preparerID = System.Guid.Parse(tempValue);
				this.IsDirty = true;
			}
			get { return this.m_preparerID; }
		}
		
		public string preparerName
		{
			set {
				string tempValue = value ?? "";
				this.m_preparerName = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_preparerName; }
		}
		
		public int CropYear
		{
			// Numeric setters store the value without range checks; zero and negative numbers are
			// accepted and still mark the object dirty.
			set { this.m_CropYear = value; this.IsDirty = true; }
			get { return this.m_CropYear; }
		}
		
		public string ConcFlowNotes
		{
			set {
				string tempValue = value ?? "";
				this.m_ConcFlowNotes = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_ConcFlowNotes; }
		}
		
		public string Notes
		{
			set {
				string tempValue = value ?? "";
				this.m_Notes = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_Notes; }
		}
		
		public string NotesRtf
		{
			set {
				string tempValue = value ?? "";
				this.m_NotesRtf = tempValue;
				this.IsDirty = true;
			}
			get { return this.m_NotesRtf; }
		}
		
		public int LiqWasteManure
		{
			set { this.m_LiqWasteManure = value; this.IsDirty = true; }
			get { return this.m_LiqWasteManure; }
		}
		
		public int LiqWasteWastewater
		{
			set { this.m_LiqWasteWastewater = value; this.IsDirty = true; }
			get { return this.m_LiqWasteWastewater; }
		}
		
		public int LiqWasteLeachate
		{
			set { this.m_LiqWasteLeachate = value; this.IsDirty = true; }
			get { return this.m_LiqWasteLeachate; }
		}
		
		public int LiqWasteStorageRunoff
		{
			set { this.m_LiqWasteStorageRunoff = value; this.IsDirty = true; }
			get { return this.m_LiqWasteStorageRunoff; }
		}
		
		public int LiqWasteFeedlotRunoff
		{
			set { this.m_LiqWasteFeedlotRunoff = value; this.IsDirty = true; }
			get { return this.m_LiqWasteFeedlotRunoff; }
		}
		
		public int LiqWastePrecip
		{
			set { this.m_LiqWastePrecip = value; this.IsDirty = true; }
			get { return this.m_LiqWastePrecip; }
		}
		
		public int LiqWasteStackRunoff
		{
			set { this.m_LiqWasteStackRunoff = value; this.IsDirty = true; }
			get { return this.m_LiqWasteStackRunoff; }
		}
		
		public int LiqWasteOffsite
		{
			set { this.m_LiqWasteOffsite = value; this.IsDirty = true; }
			get { return this.m_LiqWasteOffsite; }
		}
		
		public int LiqWasteOther
		{
			set { this.m_LiqWasteOther = value; this.IsDirty = true; }
			get { return this.m_LiqWasteOther; }
		}
		
		public int LiqWasteTotal
		{
			set { this.m_LiqWasteTotal = value; this.IsDirty = true; }
			get { return this.m_LiqWasteTotal; }
		}
		
		public int HaulGallonsApplied
		{
			set { this.m_HaulGallonsApplied = value; this.IsDirty = true; }
			get { return this.m_HaulGallonsApplied; }
		}
		
		public int HaulAverageYearlyAUs
		{
			set { this.m_HaulAverageYearlyAUs = value; this.IsDirty = true; }
			get { return this.m_HaulAverageYearlyAUs; }
		}
		
		public double HaulGalPerAUs
		{
			set { this.m_HaulGalPerAUs = value; this.IsDirty = true; }
			get { return this.m_HaulGalPerAUs; }
		}
		
		public double HaulCurrentYearAUs
		{
			set { this.m_HaulCurrentYearAUs = value; this.IsDirty = true; }
			get { return this.m_HaulCurrentYearAUs; }
		}
		
		public double HaulTotalAnnualLiquidWaste
		{
			set { this.m_HaulTotalAnnualLiquidWaste = value; this.IsDirty = true; }
			get { return this.m_HaulTotalAnnualLiquidWaste; }
		}
		
		/// <summary>
		/// Only the four string properties are checked, and each one defaults to empty. So these
		/// assignments never change a value, but they mark the object dirty whenever any of the
		/// four is empty.
		/// </summary>
		public void Validate()
		{
			if (this.preparerName == null) this.preparerName = "";
			if (this.preparerName.Length == 0) this.preparerName = "";
			
			if (this.ConcFlowNotes == null) this.ConcFlowNotes = "";
			if (this.ConcFlowNotes.Length == 0) this.ConcFlowNotes = "";
			
			if (this.Notes == null) this.Notes = "";
			if (this.Notes.Length == 0) this.Notes = "";
			
			if (this.NotesRtf == null) this.NotesRtf = "";
			if (this.NotesRtf.Length == 0) this.NotesRtf = "";
		}
		
		/// <summary>
		/// Same merge as dbVersion.AddToList: matches by ID only, updates the first match in place,
		/// deletes the rest, saves, and returns true only when obj is added as a new plan.
		/// </summary>
		public bool AddToList(FarmPlans obj, bool save)
		{
			//since this object type uses the interface for add form, we need to handle save here
			System.Collections.Generic.List<FarmPlans> list= BasicDataAccess.Data.FarmPlansList.FindAll(f => f.ID.Equals(obj.ID));
			int n = list.Count;
			if (n == 0)
			{
				BasicDataAccess.Data.FarmPlansList.Add(obj);
			}
			else
			{
				//update the in memory one, swap ID's
				FarmPlans temp = list[0];
				// The list entry keeps its object reference and ID while obj's values are copied
				// into it.
				temp = obj.CopyTo(temp.ID,temp);
			}
			
			if (n > 0)
			{
				for(int i=1;i<n;i++)
				{
					BasicDataAccess.Data.Delete(list[i]);
				}
				BasicDataAccess.Data.Save(typeof(FarmPlans));
			}
			
			if (save == true){ BasicDataAccess.Data.Save(typeof(FarmPlans)); }
			
			return (n==0);
		}
		
		
		/// <summary>
		/// Copies every value, including the doubles exactly, so Equals on the result compares
		/// equal to this apart from an ID replaced by objID.
		/// </summary>
		public FarmPlans CopyTo(System.Guid objID, FarmPlans obj)
		{
			if (obj == null) obj = new FarmPlans();
			
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.preparerID = this.preparerID;
			obj.preparerName = this.preparerName;
			obj.CropYear = this.CropYear;
			obj.ConcFlowNotes = this.ConcFlowNotes;
			obj.Notes = this.Notes;
			obj.NotesRtf = this.NotesRtf;
			obj.LiqWasteManure = this.LiqWasteManure;
			obj.LiqWasteWastewater = this.LiqWasteWastewater;
			obj.LiqWasteLeachate = this.LiqWasteLeachate;
			obj.LiqWasteStorageRunoff = this.LiqWasteStorageRunoff;
			obj.LiqWasteFeedlotRunoff = this.LiqWasteFeedlotRunoff;
			obj.LiqWastePrecip = this.LiqWastePrecip;
			obj.LiqWasteStackRunoff = this.LiqWasteStackRunoff;
			obj.LiqWasteOffsite = this.LiqWasteOffsite;
			obj.LiqWasteOther = this.LiqWasteOther;
			obj.LiqWasteTotal = this.LiqWasteTotal;
			obj.HaulGallonsApplied = this.HaulGallonsApplied;
			obj.HaulAverageYearlyAUs = this.HaulAverageYearlyAUs;
			obj.HaulGalPerAUs = this.HaulGalPerAUs;
			obj.HaulCurrentYearAUs = this.HaulCurrentYearAUs;
			obj.HaulTotalAnnualLiquidWaste = this.HaulTotalAnnualLiquidWaste;
			
			if (!objID.Equals(System.Guid.Empty))
			{
				obj.ID = objID;
			}
			
			return obj;
		}
		
		/// <summary>
		/// Doubles are compared with ==, so values that differ only by rounding count as different.
		/// For example, a value computed as 0.1 + 0.2 does not equal one stored as 0.3.
		/// </summary>
		public override bool Equals(object obj)
		{
		    if( obj == null || this.GetType() != obj.GetType())
		    {
		        return false;
		    }
		    return(this.ID == ((FarmPlans)obj).ID &&
		    this.farmID == ((FarmPlans)obj).farmID &&
		    this.preparerID == ((FarmPlans)obj).preparerID &&
		    this.preparerName == ((FarmPlans)obj).preparerName &&
		    this.CropYear == ((FarmPlans)obj).CropYear &&
		    this.ConcFlowNotes == ((FarmPlans)obj).ConcFlowNotes &&
		    this.Notes == ((FarmPlans)obj).Notes &&
		    this.NotesRtf == ((FarmPlans)obj).NotesRtf &&
		    this.LiqWasteManure == ((FarmPlans)obj).LiqWasteManure &&
		    this.LiqWasteWastewater == ((FarmPlans)obj).LiqWasteWastewater &&
		    this.LiqWasteLeachate == ((FarmPlans)obj).LiqWasteLeachate &&
		    this.LiqWasteStorageRunoff == ((FarmPlans)obj).LiqWasteStorageRunoff &&
		    this.LiqWasteFeedlotRunoff == ((FarmPlans)obj).LiqWasteFeedlotRunoff &&
		    this.LiqWastePrecip == ((FarmPlans)obj).LiqWastePrecip &&
		    this.LiqWasteStackRunoff == ((FarmPlans)obj).LiqWasteStackRunoff &&
		    this.LiqWasteOffsite == ((FarmPlans)obj).LiqWasteOffsite &&
		    this.LiqWasteOther == ((FarmPlans)obj).LiqWasteOther &&
		    this.LiqWasteTotal == ((FarmPlans)obj).LiqWasteTotal &&
		    this.HaulGallonsApplied == ((FarmPlans)obj).HaulGallonsApplied &&
		    this.HaulAverageYearlyAUs == ((FarmPlans)obj).HaulAverageYearlyAUs &&
		    this.HaulGalPerAUs == ((FarmPlans)obj).HaulGalPerAUs &&
		    this.HaulCurrentYearAUs == ((FarmPlans)obj).HaulCurrentYearAUs &&
		    this.HaulTotalAnnualLiquidWaste == ((FarmPlans)obj).HaulTotalAnnualLiquidWaste);
		}
		
		public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
		
		
		#region #### DAL - READ METHODS ####

		private class Mapper : global::BasicDAL.Abstract.MapperBase<FarmPlans>
		{
			/// <summary>
			/// Guid columns follow the ID pattern from the other mappers, text columns fall back to
			/// empty, and numeric columns fall back to a default before being converted.
			/// </summary>
			protected override FarmPlans Map(System.Data.IDataRecord record)
			{
				try
				{
					SnapPlus.BasicDAL.FarmPlans temp = new SnapPlus.BasicDAL.FarmPlans();
					
					System.Guid outValue;
					string tempValue = null;
					try
					{
						tempValue = record["ID"].ToString();
					}
					catch
					{
						tempValue = System.Guid.NewGuid().ToString();
					}
					if (tempValue.Length < 36)
					{
						tempValue = System.Guid.Empty.ToString();
					}
					if (System.Guid.TryParse(tempValue, out outValue))
					{
						temp.ID = outValue;
					}
					
					try
					{
						tempValue = record["farmID"].ToString();
					}
					catch
					{
						// A missing farmID or preparerID column gives Guid.Empty, not a random
						// Guid as for ID.
						tempValue = System.Guid.Empty.ToString();
					}
					if (tempValue.Length < 36)
					{
						tempValue = System.Guid.Empty.ToString();
					}
					if (System.Guid.TryParse(tempValue, out outValue))
					{
						temp.farmID = outValue;
					}
					
					try
					{
						tempValue = record["preparerID"].ToString();
					}
					catch
					{
						tempValue = System.Guid.Empty.ToString();
					}
					if (tempValue.Length < 36)
					{
						tempValue = System.Guid.Empty.ToString();
					}
					if (System.Guid.TryParse(tempValue, out outValue))
					{
						temp.preparerID = outValue;
					}
					
					try
					{
						tempValue = record["preparerName"].ToString();
					}
					catch
					{
						tempValue = "";
					}
					temp.preparerName = tempValue;
					
					try
					{
						tempValue = record["CropYear"].ToString();
					}
					catch
					{
						tempValue = "2016";
					}
					// A missing column or a NULL CropYear falls back to 2016.
					if (tempValue == "") tempValue = "2016";
					// Convert.ToInt32 throws on text that is not a whole number or does not fit in
					// an int, such as 2016.5 or 3000000000. The exception leaves Map through the
					// outer catch, which rethrows it.
					temp.CropYear = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["ConcFlowNotes"].ToString();
					}
					catch
					{
						tempValue = "";
					}
					temp.ConcFlowNotes = tempValue;
					
					try
					{
						tempValue = record["Notes"].ToString();
					}
					catch
					{
						tempValue = "";
					}
					temp.Notes = tempValue;
					
					try
					{
						tempValue = record["NotesRtf"].ToString();
					}
					catch
					{
						tempValue = "";
					}
					temp.NotesRtf = tempValue;
					
					try
					{
						tempValue = record["LiqWasteManure"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					// As with CropYear, the integer columns default to 0 when the column is
					// absent or the value is NULL.
					if (tempValue == "") tempValue = "0";
					// The same conversion rules as CropYear apply to each integer column below, so
					// one bad value fails the whole row.
					temp.LiqWasteManure = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["LiqWasteWastewater"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.LiqWasteWastewater = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["LiqWasteLeachate"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.LiqWasteLeachate = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["LiqWasteStorageRunoff"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.LiqWasteStorageRunoff = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["LiqWasteFeedlotRunoff"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.LiqWasteFeedlotRunoff = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["LiqWastePrecip"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.LiqWastePrecip = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["LiqWasteStackRunoff"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.LiqWasteStackRunoff = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["LiqWasteOffsite"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.LiqWasteOffsite = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["LiqWasteOther"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.LiqWasteOther = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["LiqWasteTotal"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.LiqWasteTotal = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["HaulGallonsApplied"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.HaulGallonsApplied = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["HaulAverageYearlyAUs"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.HaulAverageYearlyAUs = System.Convert.ToInt32(tempValue);
					
					try
					{
						tempValue = record["HaulGalPerAUs"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.HaulGalPerAUs = System.Convert.ToDouble(tempValue);
					
					try
					{
						tempValue = record["HaulCurrentYearAUs"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.HaulCurrentYearAUs = System.Convert.ToDouble(tempValue);
					
					try
					{
						tempValue = record["HaulTotalAnnualLiquidWaste"].ToString();
					}
					catch
					{
						tempValue = "0";
					}
					if (tempValue == "") tempValue = "0";
					temp.HaulTotalAnnualLiquidWaste = System.Convert.ToDouble(tempValue);
					
					// Cleared after all setters have run, as in the other mappers, so a loaded
					// plan starts out unchanged.
					temp.IsDirty = false;
					return temp;
				}
				catch
				{ throw; }
			}
		}
		
		/// <summary>
		/// Supplies a new FarmPlans Mapper to SnapPlusReaderBase on each GetMapper call.
		/// </summary>
		public class Reader : SnapPlusReaderBase<FarmPlans>
		{
			protected override global::BasicDAL.Abstract.MapperBase<FarmPlans> GetMapper()
			{
				return new Mapper();
			}
			
			public Reader()
			{
			}
			
			public Reader(string connectionString)
			{
				// Stores the connection string on the base reader; the parameterless constructor
				// leaves the base class's value untouched.
				base.ConnectionString = connectionString;
			}
		}
		
		#endregion DAL - READ METHODS
		
				
	}//end Class
}//end BasicDAL namespace
