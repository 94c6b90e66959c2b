/*
 * Holds one process-wide instance that opens a database file and loads a list of records for each
 * data type into the shared DataList lookup. Init stores the file path and calls Refresh, which
 * builds a connection string and reloads every type; Refresh(Type) reloads one type through
 * getList. getList finds the type's nested Reader class by reflection, constructs it with the
 * connection string and runs its ExecuteWhere with the type's order-by SQL. The typed list
 * properties read and write the same lookup entries, so they only give data after a Refresh has
 * stored an entry for their type.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SnapPlus.Logging.Syslog;
using SnapPlus.SnapPlusV1DAL;
using SQLookup = SnapPlus.SnapPlusV1DAL.SQL.SQLookup;

namespace SnapPlus
{
	public sealed class V1DataAccess
	{
		public static V1DataAccess Data { get { return instance; } }

		/// <summary>
		/// Passed as the level argument when getList logs a failed load.
		/// </summary>
		public int DebugLevel { get { return p_debugLevel; } set { p_debugLevel = value; } }
		private const string exceptionHeader = "Object list not loaded.";
		private const string className = "DataAccess: ";

		/// <summary>
		/// Created once when the class is first used; the private constructor leaves Data as the
		/// only way to reach it.
		/// </summary>
		private static readonly V1DataAccess instance = new V1DataAccess();
		private int p_debugLevel;
		/// <summary>
		/// DB_File is the checked database path and DB_DataSource the connection string that each
		/// Refresh builds from it.
		/// </summary>
		private string DB_File = "";
		private string DB_DataSource = "";

		private V1DataAccess()
		{
		}

		~V1DataAccess()
		{
		}

		public bool Init(string DatabaseFile)
		{
			string m = "DataAccess:  Init(" + DatabaseFile + ")";

			bool isOpen = false;

			// Both are cleared first, so a missing file leaves the object with no path; every
			// Refresh then returns false and getList returns null.
			DB_File = "";
			DB_DataSource = "";

			if (File.Exists(DatabaseFile))
			{
				DB_File = DatabaseFile;
				// The result is true only if every type loaded; a file that exists but fails to
				// load returns false.
				isOpen = Refresh();
			}

			return isOpen;
		}

		private object getList(System.Type t)
		{
			if (!File.Exists(DB_File))
			{
				return null;
			}

			// Needs a public parameterless constructor on t; this call sits outside the try, so
			// its exception goes to the caller, and Refresh(Type) catches it and turns it into
			// false.
			var myObj = System.Activator.CreateInstance(t);
			var myType = myObj.GetType().ToString();

			try
			{
				// Reflection names a nested class with a plus sign, so for
				// SnapPlus.SnapPlusV1DAL.FarmVersion the match is
				// SnapPlus.SnapPlusV1DAL.FarmVersion+Reader; other classes called Reader in the
				// module are skipped.
				var filtered = t.Module.FindTypes(System.Reflection.Module.FilterTypeName, "Reader");
				System.Type myReader = null;
				foreach (var f in filtered)
				{
					if (f.FullName == t.FullName + "+Reader")
					{
						myReader = f;
					}
				}

				// Picks the Reader constructor that takes one string, here the connection string.
				var reader = System.Activator.CreateInstance(myReader, DB_DataSource);
				// The SQL passed to ExecuteWhere is the order-by text from the SQLookup entry for
				// t, so a type with no entry fails at the lookup and lands in the catch.
				var sql = SQLookup.GetSql.Lookup[t].OrderBy();
				var readerExec = myReader.GetMethod("ExecuteWhere", new[] {typeof(string)});

				var type = typeof(List<>).MakeGenericType(t);
				System.Activator.CreateInstance(type);

				// The object returned is whatever ExecuteWhere gives back; the list properties
				// below cast it to a List of the matching type.
				return readerExec.Invoke(reader, new object[] {sql});
			}
			catch
			{
				// Any reflection or database error is logged as a warning and reported to Refresh
				// as a null list.
				Logging.Syslog.Log.WriteEntry("Problem reading " + myType + "getList", DebugLevel, Logging.Syslog.Log.Warning);
				return null;
			}
		}

		/// <summary>
		/// Reloads one record type into the shared lookup; a failed load stores null for that type
		/// and returns false, since getList catches its own errors and returns null.
		/// </summary>
		public bool Refresh(System.Type dataType)
		{
			bool isOpen = false;

			if (File.Exists(DB_File))
			{
				try
				{
					// Rebuilt on every call from the current DB_File, for example DATA
					// SOURCE=farm.db;Connection Timeout=60; so the Reader always gets the path set
					// by the last Init.
					DB_DataSource = "DATA SOURCE=" + DB_File + ";Connection Timeout=60;";
					var list = getList(dataType);
					// The indexer adds or replaces the entry, so a reload overwrites the earlier
					// list for this type.
					DataList.GetList.Lookup[dataType] = list;

					isOpen = list != null;
				}
				catch
				{
					isOpen = false;
				}
			}

			return isOpen;
		}

		/// <summary>
		/// Reloads every type in Data.Types in order; the result is false if any type failed to load.
		/// </summary>
		public bool Refresh()
		{
			bool isOpen = false;

			if (File.Exists(DB_File))
			{
				try
				{
					DB_DataSource = "DATA SOURCE=" + DB_File + ";Connection Timeout=60;";

					bool failed = false;
					foreach (var i in SnapPlusV1DAL.Data.Types)
					{
						// The loop does not stop at a failure, so every type is reloaded even
						// after an earlier one fails.
						isOpen = Refresh(i);
						if (!isOpen)
						{
							failed = true;
						}
					}
					// isOpen alone holds only the last type's result; if type A fails and type B
					// loads it would be true, and failed turns that into false.
					if (failed)
					{
						isOpen = false;
					}
				}
				catch
				{
					isOpen = false;
				}
			}

			return isOpen;
		}

		#region Types and Properties

		/// <summary>
		/// Each list property reads the DataList entry for its type; the dictionary indexer throws
		/// KeyNotFoundException if no Refresh or setter has stored that type yet, and a stored null
		/// reads as null.
		/// </summary>
		public List<FarmVersion> FarmVersionList
		{
			get
			{
				return (List<FarmVersion>) DataList.GetList.Lookup[typeof(FarmVersion)];
			}
			// Replaces the shared entry, so every later reader of this property or the lookup sees
			// the new list until the next Refresh.
			set
			{
				DataList.GetList.Lookup[typeof(FarmVersion)] = value;
			}
		}
		public List<SnapClients> SnapClientsList
		{
			get
			{
				return (List<SnapClients>) DataList.GetList.Lookup[typeof(SnapClients)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapClients)] = value;
			}
		}
		public List<SnapFarms> SnapFarmsList
		{
			get
			{
				return (List<SnapFarms>) DataList.GetList.Lookup[typeof(SnapFarms)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapFarms)] = value;
			}
		}
		public List<SnapFields> SnapFieldsList
		{
			get
			{
				return (List<SnapFields>) DataList.GetList.Lookup[typeof(SnapFields)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapFields)] = value;
			}
		}
		public List<SnapRotations> SnapRotationsList
		{
			get
			{
				return (List<SnapRotations>) DataList.GetList.Lookup[typeof(SnapRotations)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapRotations)] = value;
			}
		}
		public List<SnapRotationApps> SnapRotationAppsList
		{
			get
			{
				return (List<SnapRotationApps>) DataList.GetList.Lookup[typeof(SnapRotationApps)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapRotationApps)] = value;
			}
		}
		public List<SnapRotationData> SnapRotationDataList
		{
			get
			{
				return (List<SnapRotationData>) DataList.GetList.Lookup[typeof(SnapRotationData)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapRotationData)] = value;
			}
		}
		public List<SnapAnimalUnits> SnapAnimalUnitsList
		{
			get
			{
				return (List<SnapAnimalUnits>) DataList.GetList.Lookup[typeof(SnapAnimalUnits)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapAnimalUnits)] = value;
			}
		}
		public List<SnapBioSolidSource> SnapBioSolidSourceList
		{
			get
			{
				return (List<SnapBioSolidSource>) DataList.GetList.Lookup[typeof(SnapBioSolidSource)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapBioSolidSource)] = value;
			}
		}
		public List<SnapContacts> SnapContactsList
		{
			get
			{
				return (List<SnapContacts>) DataList.GetList.Lookup[typeof(SnapContacts)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapContacts)] = value;
			}
		}
		public List<SnapFertilizerSources> SnapFertilizerSourcesList
		{
			get
			{
				return (List<SnapFertilizerSources>) DataList.GetList.Lookup[typeof(SnapFertilizerSources)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapFertilizerSources)] = value;
			}
		}
		public List<SnapFertilizerApps> SnapFertilizerAppsList
		{
			get
			{
				return (List<SnapFertilizerApps>) DataList.GetList.Lookup[typeof(SnapFertilizerApps)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapFertilizerApps)] = value;
			}
		}
		public List<SnapFieldPlans> SnapFieldPlansList
		{
			get
			{
				return (List<SnapFieldPlans>) DataList.GetList.Lookup[typeof(SnapFieldPlans)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapFieldPlans)] = value;
			}
		}
		public List<SnapGrazingData> SnapGrazingDataList
		{
			get
			{
				return (List<SnapGrazingData>) DataList.GetList.Lookup[typeof(SnapGrazingData)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapGrazingData)] = value;
			}
		}
		public List<SnapLimeApps> SnapLimeAppsList
		{
			get
			{
				return (List<SnapLimeApps>) DataList.GetList.Lookup[typeof(SnapLimeApps)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapLimeApps)] = value;
			}
		}
		public List<SnapManureCollected> SnapManureCollectedList
		{
			get
			{
				return (List<SnapManureCollected>) DataList.GetList.Lookup[typeof(SnapManureCollected)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapManureCollected)] = value;
			}
		}
		public List<SnapNutrientStorage> SnapNutrientStorageList
		{
			get
			{
				return (List<SnapNutrientStorage>) DataList.GetList.Lookup[typeof(SnapNutrientStorage)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapNutrientStorage)] = value;
			}
		}
		public List<SnapNutrientApps> SnapNutrientAppsList
		{
			get
			{
				return (List<SnapNutrientApps>) DataList.GetList.Lookup[typeof(SnapNutrientApps)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapNutrientApps)] = value;
			}
		}
		public List<SnapNutrientProduction> SnapNutrientProductionList
		{
			get
			{
				return (List<SnapNutrientProduction>) DataList.GetList.Lookup[typeof(SnapNutrientProduction)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapNutrientProduction)] = value;
			}
		}
		public List<SnapNutrientValue> SnapNutrientValueList
		{
			get
			{
				return (List<SnapNutrientValue>) DataList.GetList.Lookup[typeof(SnapNutrientValue)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapNutrientValue)] = value;
			}
		}
		public List<SnapPlans> SnapPlansList
		{
			get
			{
				return (List<SnapPlans>) DataList.GetList.Lookup[typeof(SnapPlans)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapPlans)] = value;
			}
		}
		public List<SnapPreparers> SnapPreparersList
		{
			get
			{
				return (List<SnapPreparers>) DataList.GetList.Lookup[typeof(SnapPreparers)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapPreparers)] = value;
			}
		}
		public List<SnapSeasons> SnapSeasonsList
		{
			get
			{
				return (List<SnapSeasons>) DataList.GetList.Lookup[typeof(SnapSeasons)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapSeasons)] = value;
			}
		}
		public List<SnapSelectedCounties> SnapSelectedCountiesList
		{
			get
			{
				return (List<SnapSelectedCounties>) DataList.GetList.Lookup[typeof(SnapSelectedCounties)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapSelectedCounties)] = value;
			}
		}
		public List<SnapSelectedCrops> SnapSelectedCropsList
		{
			get
			{
				return (List<SnapSelectedCrops>) DataList.GetList.Lookup[typeof(SnapSelectedCrops)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapSelectedCrops)] = value;
			}
		}
		public List<SnapSlopes> SnapSlopesList
		{
			get
			{
				return (List<SnapSlopes>) DataList.GetList.Lookup[typeof(SnapSlopes)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapSlopes)] = value;
			}
		}
		public List<SnapSoilTests> SnapSoilTestsList
		{
			get
			{
				return (List<SnapSoilTests>) DataList.GetList.Lookup[typeof(SnapSoilTests)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapSoilTests)] = value;
			}
		}
		public List<SnapSoilSamples> SnapSoilSamplesList
		{
			get
			{
				return (List<SnapSoilSamples>) DataList.GetList.Lookup[typeof(SnapSoilSamples)];
			}
			set
			{
				DataList.GetList.Lookup[typeof(SnapSoilSamples)] = value;
			}
		}
		public static List<System.Type> SnapDataTypes = new List<System.Type>();

		#endregion
	}
}
