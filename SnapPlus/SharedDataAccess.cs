/*
 * Keeps one process-wide copy of the shared database's lists in memory and writes changes back to
 * the database as SQL. Init sets the database file and loads every type listed in
 * SharedDAL.Data.Types through Refresh, which finds each type's nested Reader class by reflection.
 * The typed list properties read and write the same DataList.GetList.Lookup table that Save and
 * Delete use. Delete removes an item from memory and queues its delete SQL in DeleteID. Save then
 * sends the inserts for changed lists and the queued deletes in one transaction, and Close empties
 * the lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Linq;
using SnapPlus.SharedDAL;

using System.CodeDom;
using SnapPlus.Logging;

namespace SnapPlus
{
	public sealed class SharedDataAccess
	{
		/// <summary>
		/// The explicit static constructor below keeps the type from being marked beforefieldinit,
		/// so this single instance is created when the class is first used.
		/// </summary>
		private static readonly SharedDataAccess instance = new SharedDataAccess();
		private string dbFile = "";
		public static List<System.Type> SharedDataTypes = new List<System.Type>();
		public int DebugLevel;
		public bool IsActive = false;
		/// <summary>
		/// For each data type, maps an object's ID to the delete SQL queued for it. Deleting the
		/// same ID again replaces its entry instead of adding a second one.
		/// </summary>
		public Dictionary<Type, Dictionary<Guid, string>> DeleteID = new Dictionary<Type, Dictionary<Guid, string>>();

		#region construct/destruct
		static SharedDataAccess()
		{
		}

		private SharedDataAccess()
		{
		}

		~SharedDataAccess()
		{

		}
		#endregion
		#region Properties
		public static SharedDataAccess Data { get { return instance; } }
		public List<mapFarmXRef> mapFarmXRefList
		{ 
			// The cast throws if the lookup holds a list of another type. After Close the stored
			// value is null, so the getter returns null.
			get { return (List<mapFarmXRef>)DataList.GetList.Lookup[typeof(mapFarmXRef)]; } 
			set { DataList.GetList.Lookup[typeof(mapFarmXRef)] = value; }
		}
		public List<MyContacts> MyContactsList
		{ 
			get { return (List<MyContacts>)DataList.GetList.Lookup[typeof(MyContacts)]; }
			set { DataList.GetList.Lookup[typeof(MyContacts)] = value; }
		}
		public List<FertilizerSources> FertilizerSourcesList
		{ 
			get { return (List<FertilizerSources>)DataList.GetList.Lookup[typeof(FertilizerSources)]; }
			set { DataList.GetList.Lookup[typeof(FertilizerSources)] = value; }
		}
		public List<CFactorLookup> CFactorLookupList
		{ 
			get { return (List<CFactorLookup>)DataList.GetList.Lookup[typeof(CFactorLookup)]; }
			set { DataList.GetList.Lookup[typeof(CFactorLookup)] = value; }
		}
		public List<RotationNames> RotationNamesList
		{ 
			get { return (List<RotationNames>)DataList.GetList.Lookup[typeof(RotationNames)]; }
			set { DataList.GetList.Lookup[typeof(RotationNames)] = value; }
		}
		public List<RotationApplications> RotationApplicationsList
		{ 
			get { return (List<RotationApplications>)DataList.GetList.Lookup[typeof(RotationApplications)]; }
			set { DataList.GetList.Lookup[typeof(RotationApplications)] = value; }
		}
		public List<RotationCropData> RotationCropDataList
		{ 
			get { return (List<RotationCropData>)DataList.GetList.Lookup[typeof(RotationCropData)]; }
			set { DataList.GetList.Lookup[typeof(RotationCropData)] = value; }
		}
		public string DBFile {
			get { return dbFile; }
		}
		string dbDataSource {
			// Builds the SQLite connection string for the current file, with a 60-second
			// connection timeout.
			get {return "DATA SOURCE=" + dbFile + ";Connection Timeout=60;";}
		}
		public string DataSource {
			get {return dbDataSource;}
		}
		#endregion

		public event EventHandler<DataAccessEventArgs> SaveEvent;
		public void OnSaveEvent(DataAccessEventArgs e)
		{
			SaveEvent?.Invoke(this, e);
		}

		#region Init/Refresh/Close

		public bool Init( string databaseFile )
		{
			bool success = false;
			// When already active on the same file nothing is reloaded; a different file closes
			// the current data first.
			if (IsActive)
			{
				if (databaseFile == dbFile)
				{
					success = true;
					return success;
				}
				Close();
			}
			dbFile = databaseFile;
			// A missing file leaves IsActive false but still stores the path in dbFile. IsActive
			// becomes true whenever the file exists, even if Refresh reports a failure.
			if (File.Exists(databaseFile))
			{
				success = Refresh();
				IsActive = true;
			}
			else
			{
				Syslog.Log.WriteEntry("Shared database " + databaseFile + " not found", DebugLevel, Syslog.Log.Warning);
			}
			return success;
		}

		private object getList(Type t)
		{
			if (!File.Exists(dbFile)) return null;

			// This needs a parameterless constructor on t. The instance is used only to get the
			// type name for the log message.
			string ty = Activator.CreateInstance(t).GetType().ToString();
			try
			{
				Type[] tArray = t.Module.FindTypes(Module.FilterTypeName, "Reader");
				Type readerType = null;
				foreach (Type tData in tArray)
				{
					// Only a class nested directly in t counts. If none matches, readerType stays
					// null, CreateInstance throws, and the catch returns null.
					if (tData.FullName == t.FullName + "+Reader")
					{
						readerType = tData;
					}
				}
				object reader = Activator.CreateInstance(readerType, new object[] { dbDataSource });
				string sql = SharedDAL.SQL.SQLookup.GetSql.Lookup[t].OrderBy();
				// The reader's ExecuteWhere(string) is called with the type's ordered SQL, and its
				// result is stored as the type's list.
				var list = readerType.GetMethod("ExecuteWhere", new Type[] { typeof(string) }).Invoke(reader, new object[] { sql });
				return list;
			}
			catch (Exception ex)
			{
				Syslog.Log.WriteEntry("Problem reading " + ty + "getList:" + ex.Message, DebugLevel, Syslog.Log.Warning);
				return null;
			}
		}

		public bool Refresh(Type dataType)
		{
			bool success = false;
			if (File.Exists(dbFile))
			{
				try
				{
					object list = getList(dataType);
					// The result is stored even when getList returned null, and success is still
					// true, because getList handles its own errors.
					DataList.GetList.Lookup[dataType] = list;
					success = true;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry("Problem refreshing SharedDAL " + dataType + ":" + ex.Message, Syslog.Log.Error);
					success = false;
				}
			}
			return success;
		}

		public bool Refresh()
		{
			bool success = false;
			try
			{
				foreach (Type dType in SharedDAL.Data.Types)
				{
					// Each pass overwrites success, so the logged and returned result is the one
					// for the last type in the list.
					success = Refresh(dType);
				}
				if (success)
				{
					Syslog.Log.WriteEntry("Refreshed Shared database " + dbFile, 3);

				}
				else
				{
					Syslog.Log.WriteEntry("Problem refreshing Shared database " + dbFile, Syslog.Log.Error);
				}
			}
			catch (Exception ex)
			{
				Syslog.Log.WriteEntry("Problem refreshing SharedDAL: " + ex.Message, Syslog.Log.Error);
				success = false;
			}
			return success;
		}
		#endregion

		#region Save

		private string getSaveSql(Type dataType)
		{
			string sql = "";
			var list = DataList.GetList.Lookup[dataType];

			try
			{
				// Insert receives the whole list, not only its dirty items. If it throws, the
				// result holds only the queued deletes.
				sql += SharedDAL.SQL.SQLookup.GetSql.Lookup[dataType].Insert((object)list);
			}
			catch (Exception ex)
			{
				Syslog.Log.WriteEntry("getSaveSql :" + ex.Message, Syslog.Log.Error);
			}

			if (DeleteID.ContainsKey(dataType))
			{
				foreach (string s in DeleteID[dataType].Values)
				{
					sql += s;
				}
			}
			return sql;
		}
		public int getCountIsDirty(Type dataType)
		{
			int counter = -1;
			// -1 means the type has no list in the lookup, which callers treat as an error
			// rather than as "nothing to save".
			if (!DataList.GetList.Lookup.ContainsKey(dataType) || DataList.GetList.Lookup[dataType] == null) return counter;
			var lst = (System.Collections.IEnumerable)DataList.GetList.Lookup[dataType];

			counter = 0;
			foreach (var l in lst)
			{
				// Any pending deletion makes every item in the list count. Otherwise only items
				// whose IsDirty property is true count. For example, with 3 items, 1 of them
				// dirty, and no deletions, the result is 1. With 2 queued deletions it is 3 + 2 =
				// 5.
				if(DeleteID.ContainsKey(dataType) && DeleteID[dataType].Count > 0)
				{
					counter++;
				}
				else
				{
					// Every item type must expose a bool IsDirty property, or this cast or lookup
					// throws.
					if ((bool)dataType.GetProperty("IsDirty").GetValue(l, null)) counter++;
				}
			}
			counter += DeleteID.ContainsKey(dataType)? DeleteID[dataType].Count : 0;
			return counter;
		}
		public int Save(Type dataType)
		{
			int insert = 0;
			int counter = getCountIsDirty(dataType);
			if (counter < 0) return -1;
			if (counter == 0) return 0;

			try
			{
				string sql = getSaveSql(dataType);
				SQLTransaction sqt = new SQLTransaction();
				insert = sqt.Execute(dbDataSource, sql);
				if (insert < 0) Syslog.Log.WriteEntry("Error saving SharedDAL list " + dataType, Syslog.Log.Error);
				else if (insert > 0) Syslog.Log.WriteEntry("Saved " + dataType + " with " + insert + " records", "DB Save", 1);
				// The queue is cleared whenever Execute returns without throwing, including when
				// it returns a negative result.
				if (DeleteID.ContainsKey(dataType)) DeleteID[dataType].Clear();
			}
			catch (Exception ex)
			{
				insert = -1;
				Syslog.Log.WriteEntry("Error saving SharedDAL list " + dataType + ":" + ex.Message, Syslog.Log.Error);
			}
			return insert;
		}


		/// <summary>
		/// Saves all changed lists and pending deletions to the database, then clears the pending deletions.
		/// </summary>
		/// <returns></returns>
		public int Save()
		{
			int insert = 0;
			string sql = "";
			var allTypes = SharedDAL.Data.Types;
			int maxprog = allTypes.Count;
			try
			{
				foreach (var dataType in allTypes)
				{
					// A type whose list is null or missing is logged and skipped, and the
					// remaining types are still saved.
					int counter = getCountIsDirty(dataType);

					if (counter < 0)
					{
						Syslog.Log.WriteEntry("Error saving SnapPlus database " + dbFile + " type " + dataType.Name, Syslog.Log.Error);

					}
					else if (counter > 0)
					{
						sql += getSaveSql(dataType);
						// insert is used here as a progress counter of types with changes,
						// starting at 0, against the total type count. The transaction result
						// replaces it afterwards.
						OnSaveEvent(new DataAccessEventArgs(insert++, maxprog));
					}
				}
				SQLTransaction sqt = new SQLTransaction();
				// All collected SQL runs as one transaction, even when no type had changes and the
				// script is empty.
				insert = sqt.Execute(dbDataSource, sql);
				if (insert < 0)
				{
					Syslog.Log.WriteEntry("Error saving shared database " + dbFile, Syslog.Log.Error);

				}
				else if (insert > 0 || Syslog.Log.Verbosity > 2)
				{
					Syslog.Log.WriteEntry("Saving shared database " + dbFile + " with " + insert + " records");
				}
			}
			catch (Exception ex)
			{
				insert = -1;
				Syslog.Log.WriteEntry("Error saving shared database " + dbFile + ":" + ex.Message, Syslog.Log.Error);
			}
			// Pending deletions are cleared for every type with a list once the SQL has run; after a
			// failure, or for a type whose list is missing, they stay queued for the next save.
			if (insert < 0) return insert;
			try
			{
				foreach (var dataType in allTypes)
				{
					if (DeleteID.ContainsKey(dataType) && getCountIsDirty(dataType) >= 0) DeleteID[dataType].Clear();
				}
			}
			catch (Exception ex)
			{
				Syslog.Log.WriteEntry("Error clearing DeleteID :" + ex.Message, Syslog.Log.Error);
			}
			return insert;
		}



		public bool Delete(object dbObj)
		{
			Type dataType = dbObj.GetType();
			// The object must have a Guid property named ID. Its runtime type selects both the SQL
			// builder and the list.
			Guid id = (Guid)dataType.GetProperty("ID").GetValue(dbObj, null);
			string sql = SharedDAL.SQL.SQLookup.GetSql.Lookup[dataType].DeleteAllByID(dbObj);

			if (!DeleteID.ContainsKey(dataType)) DeleteID[dataType] = new Dictionary<Guid, string>();
			DeleteID[dataType][id] = sql;

			object list = DataList.GetList.Lookup[dataType];
			Type listType = typeof(List<>);
			Type fullType = listType.MakeGenericType(dataType);
			// List<T>.Remove is called through reflection because the element type is only known
			// at runtime. It returns false if the object was not in the list, but the delete stays
			// queued either way.
			return (bool)fullType.GetMethod("Remove").Invoke(list, new object[] { dbObj });
		}

		#endregion

		#region Close

		public bool Close()
		{
			bool success = true;
			foreach (var dataType in SharedDAL.Data.Types)
			{
				// After this, getCountIsDirty returns -1 for every type, so Save skips them all.
				// DeleteID itself is not cleared here.
				DataList.GetList.Lookup[dataType] = null;
			}
			IsActive = false;
			dbFile = "";
			return success;
		}

		#endregion


	}
}
