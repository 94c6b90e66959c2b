/*
 * Loads the tables of a lookup database into shared in-memory lists and exposes them as typed
 * properties on one process-wide instance. Init records the file path. Then, for each record type
 * in LookupDAL.Data.Types, it calls getList, which uses reflection to build that type's nested
 * Reader with a connection string and run its ExecuteWhere with the SQL that SQLookup supplies for
 * the type. Every result, or null on failure, is stored in DataList.GetList.Lookup keyed by the
 * type, and the properties below read and replace those same entries. Init must run against an
 * existing file before the properties hold loaded data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SnapPlus.LookupDAL;
using SnapPlus.Logging;

namespace SnapPlus
{
	/// <summary>
	/// Reads every lookup table (LookupDAL.Data.Types) of the lookup database into
	/// LookupDAL.DataList and serves each as a list.
	/// </summary>
	public sealed class LookupDataAccess
	{
		/// <summary>
		/// The single shared instance, created when the class is first used; together with the
		/// private constructor this means all callers reach the same dbFile and DebugLevel through
		/// Data.
		/// </summary>
		private static readonly LookupDataAccess instance = new LookupDataAccess();
		/// <summary>
		/// Path of the last file passed to Init, kept even when that file was missing; empty until
		/// Init runs, which leaves dbDataSource with an empty data source.
		/// </summary>
		private string dbFile = "";
		/// <summary>
		/// Level passed to the log with the success message at the end of Init; the not-found and
		/// read-failure messages use the error level instead. It stays 0 unless a caller sets it
		/// before Init.
		/// </summary>
		public int DebugLevel;

		private LookupDataAccess()
		{
		}

		/// <summary>
		/// Entry point to the singleton; code reaches every list as LookupDataAccess.Data followed
		/// by the property name.
		/// </summary>
		public static LookupDataAccess Data { get { return instance; } }

		public string DBFile { get { return dbFile; } }

		/// <summary>
		/// Built afresh on each read, so it always reflects the current dbFile; for a path of
		/// lookup.db it yields DATA SOURCE=lookup.db;Connection Timeout=60;. This string is the
		/// only constructor argument handed to every Reader.
		/// </summary>
		string dbDataSource { get { return "DATA SOURCE=" + dbFile + ";Connection Timeout=60;"; } }

		/// <summary>
		/// Loads all lookup tables from databaseFile and returns the number of rows read; 0 when the
		/// file does not exist. A table that cannot be read is logged and left null.
		/// </summary>
		public int Init(string databaseFile)
		{
			// Running total of rows over all tables that were read; a table whose read failed adds
			// nothing.
			int count = 0;
			// Stored before the existence check so DBFile reports the requested path even when
			// loading stops early.
			dbFile = databaseFile;
			// A missing file returns 0 without touching DataList, so lists from an earlier Init
			// stay in place.
			if (!File.Exists(databaseFile))
			{
				Syslog.Log.WriteEntry("Lookup database " + databaseFile + " not found", Syslog.Log.Error);
				return count;
			}
			// Tables load one after another in the order of Data.Types; a failure in one does not
			// stop the rest, because getList catches its own exceptions.
			foreach (Type t in LookupDAL.Data.Types)
			{
				System.Collections.IList list = getList(t);
				// The entry is written even when list is null, replacing any list loaded before;
				// the matching property then returns null for that type.
				DataList.GetList.Lookup[t] = list;
				// Example: three tables yielding 120 rows, 0 rows and a failed read give a count
				// of 120.
				if (list != null) count += list.Count;
			}
			Syslog.Log.WriteEntry("Read lookup database " + databaseFile + " with " + count + " records", DebugLevel);
			return count;
		}

		/// <summary>
		/// Reads one table through the nested Reader class of its record type.
		/// </summary>
		private System.Collections.IList getList(Type t)
		{
			try
			{
				// Each record type is expected to carry a nested class named Reader with a
				// constructor taking the connection string; if there is none, GetNestedType yields
				// null and CreateInstance throws, which lands in the catch below and marks the
				// table as failed.
				object reader = Activator.CreateInstance(t.GetNestedType("Reader"), new object[] { dbDataSource });
				// The query comes from the SQL lookup registered for the same type, and the result
				// of its OrderBy method is the text handed to ExecuteWhere.
				string sql = LookupDAL.SQL.SQLookup.GetSql.Lookup[t].OrderBy();
				// ExecuteWhere is located by its single string parameter and called by reflection;
				// a missing method or a result that cannot be cast to IList throws here and the
				// table is treated as failed.
				return (System.Collections.IList)reader.GetType().GetMethod("ExecuteWhere", new Type[] { typeof(string) }).Invoke(reader, new object[] { sql });
			}
			catch (Exception ex)
			{
				// Exceptions thrown inside a method called through Invoke arrive wrapped, so the
				// inner exception's message is logged when there is one, with the table named by
				// its type name.
				Syslog.Log.WriteEntry("Problem reading lookup " + t.Name + ": " + (ex.InnerException ?? ex).Message, Syslog.Log.Error);
				// Null tells Init to add no rows for this type while still storing the null entry.
				return null;
			}
		}

		#region Lists
		/// <summary>
		/// Each property below follows one pattern: the getter casts the entry stored under its
		/// record type to the concrete List of that type, and the setter replaces that entry. A
		/// null entry left by a failed read comes back as null, and an entry holding some other
		/// IList type makes the cast throw. Setting a property changes the shared DataList, so
		/// every later reader of that type sees the new list.
		/// </summary>
		public List<ClimateData_ByCounty_AveRainfall> ClimateData_ByCounty_AveRainfallList
		{
			get { return (List<ClimateData_ByCounty_AveRainfall>)DataList.GetList.Lookup[typeof(ClimateData_ByCounty_AveRainfall)]; }
			set { DataList.GetList.Lookup[typeof(ClimateData_ByCounty_AveRainfall)] = value; }
		}
		public List<ClimateData_ByCounty_Rainbins> ClimateData_ByCounty_RainbinsList
		{
			get { return (List<ClimateData_ByCounty_Rainbins>)DataList.GetList.Lookup[typeof(ClimateData_ByCounty_Rainbins)]; }
			set { DataList.GetList.Lookup[typeof(ClimateData_ByCounty_Rainbins)] = value; }
		}
		/// <summary>
		/// Year-suffixed record types such as this one are distinct keys from their unsuffixed
		/// counterparts, so each is loaded, counted, logged on failure and replaced on its own.
		/// </summary>
		public List<CropData_Crops2013> CropData_Crops2013List
		{
			get { return (List<CropData_Crops2013>)DataList.GetList.Lookup[typeof(CropData_Crops2013)]; }
			set { DataList.GetList.Lookup[typeof(CropData_Crops2013)] = value; }
		}
		public List<CropData_Crops> CropData_CropsList
		{
			get { return (List<CropData_Crops>)DataList.GetList.Lookup[typeof(CropData_Crops)]; }
			set { DataList.GetList.Lookup[typeof(CropData_Crops)] = value; }
		}
		public List<CropData_K2ORec2013> CropData_K2ORec2013List
		{
			get { return (List<CropData_K2ORec2013>)DataList.GetList.Lookup[typeof(CropData_K2ORec2013)]; }
			set { DataList.GetList.Lookup[typeof(CropData_K2ORec2013)] = value; }
		}
		public List<CropData_K2ORec> CropData_K2ORecList
		{
			get { return (List<CropData_K2ORec>)DataList.GetList.Lookup[typeof(CropData_K2ORec)]; }
			set { DataList.GetList.Lookup[typeof(CropData_K2ORec)] = value; }
		}
		public List<CropData_Legumes2013> CropData_Legumes2013List
		{
			get { return (List<CropData_Legumes2013>)DataList.GetList.Lookup[typeof(CropData_Legumes2013)]; }
			set { DataList.GetList.Lookup[typeof(CropData_Legumes2013)] = value; }
		}
		public List<CropData_Legumes> CropData_LegumesList
		{
			get { return (List<CropData_Legumes>)DataList.GetList.Lookup[typeof(CropData_Legumes)]; }
			set { DataList.GetList.Lookup[typeof(CropData_Legumes)] = value; }
		}
		public List<CropData_MRTN2007> CropData_MRTN2007List
		{
			get { return (List<CropData_MRTN2007>)DataList.GetList.Lookup[typeof(CropData_MRTN2007)]; }
			set { DataList.GetList.Lookup[typeof(CropData_MRTN2007)] = value; }
		}
		public List<CropData_MRTN2011> CropData_MRTN2011List
		{
			get { return (List<CropData_MRTN2011>)DataList.GetList.Lookup[typeof(CropData_MRTN2011)]; }
			set { DataList.GetList.Lookup[typeof(CropData_MRTN2011)] = value; }
		}
		public List<CropData_MRTN2013> CropData_MRTN2013List
		{
			get { return (List<CropData_MRTN2013>)DataList.GetList.Lookup[typeof(CropData_MRTN2013)]; }
			set { DataList.GetList.Lookup[typeof(CropData_MRTN2013)] = value; }
		}
		public List<CropData_NRec2013> CropData_NRec2013List
		{
			get { return (List<CropData_NRec2013>)DataList.GetList.Lookup[typeof(CropData_NRec2013)]; }
			set { DataList.GetList.Lookup[typeof(CropData_NRec2013)] = value; }
		}
		public List<CropData_NRec> CropData_NRecList
		{
			get { return (List<CropData_NRec>)DataList.GetList.Lookup[typeof(CropData_NRec)]; }
			set { DataList.GetList.Lookup[typeof(CropData_NRec)] = value; }
		}
		public List<CropData_NRemoval2013> CropData_NRemoval2013List
		{
			get { return (List<CropData_NRemoval2013>)DataList.GetList.Lookup[typeof(CropData_NRemoval2013)]; }
			set { DataList.GetList.Lookup[typeof(CropData_NRemoval2013)] = value; }
		}
		public List<CropData_P2O5Rec2013> CropData_P2O5Rec2013List
		{
			get { return (List<CropData_P2O5Rec2013>)DataList.GetList.Lookup[typeof(CropData_P2O5Rec2013)]; }
			set { DataList.GetList.Lookup[typeof(CropData_P2O5Rec2013)] = value; }
		}
		public List<CropData_P2O5Rec> CropData_P2O5RecList
		{
			get { return (List<CropData_P2O5Rec>)DataList.GetList.Lookup[typeof(CropData_P2O5Rec)]; }
			set { DataList.GetList.Lookup[typeof(CropData_P2O5Rec)] = value; }
		}
		public List<CropData_R2Management> CropData_R2ManagementList
		{
			get { return (List<CropData_R2Management>)DataList.GetList.Lookup[typeof(CropData_R2Management)]; }
			set { DataList.GetList.Lookup[typeof(CropData_R2Management)] = value; }
		}
		public List<CropData_Restrictions> CropData_RestrictionsList
		{
			get { return (List<CropData_Restrictions>)DataList.GetList.Lookup[typeof(CropData_Restrictions)]; }
			set { DataList.GetList.Lookup[typeof(CropData_Restrictions)] = value; }
		}
		public List<CropData_SmallGrainList> CropData_SmallGrainListList
		{
			get { return (List<CropData_SmallGrainList>)DataList.GetList.Lookup[typeof(CropData_SmallGrainList)]; }
			set { DataList.GetList.Lookup[typeof(CropData_SmallGrainList)] = value; }
		}
		public List<CropData_Tillage> CropData_TillageList
		{
			get { return (List<CropData_Tillage>)DataList.GetList.Lookup[typeof(CropData_Tillage)]; }
			set { DataList.GetList.Lookup[typeof(CropData_Tillage)] = value; }
		}
		public List<CropData_TillageSeasons> CropData_TillageSeasonsList
		{
			get { return (List<CropData_TillageSeasons>)DataList.GetList.Lookup[typeof(CropData_TillageSeasons)]; }
			set { DataList.GetList.Lookup[typeof(CropData_TillageSeasons)] = value; }
		}
		public List<CropData_YieldGoals2013> CropData_YieldGoals2013List
		{
			get { return (List<CropData_YieldGoals2013>)DataList.GetList.Lookup[typeof(CropData_YieldGoals2013)]; }
			set { DataList.GetList.Lookup[typeof(CropData_YieldGoals2013)] = value; }
		}
		public List<CropData_YieldGoals> CropData_YieldGoalsList
		{
			get { return (List<CropData_YieldGoals>)DataList.GetList.Lookup[typeof(CropData_YieldGoals)]; }
			set { DataList.GetList.Lookup[typeof(CropData_YieldGoals)] = value; }
		}
		public List<LimeRec_Crops> LimeRec_CropsList
		{
			get { return (List<LimeRec_Crops>)DataList.GetList.Lookup[typeof(LimeRec_Crops)]; }
			set { DataList.GetList.Lookup[typeof(LimeRec_Crops)] = value; }
		}
		public List<LimeRec_PlowDepth> LimeRec_PlowDepthList
		{
			get { return (List<LimeRec_PlowDepth>)DataList.GetList.Lookup[typeof(LimeRec_PlowDepth)]; }
			set { DataList.GetList.Lookup[typeof(LimeRec_PlowDepth)] = value; }
		}
		public List<LimeRec_TargetPH> LimeRec_TargetPHList
		{
			get { return (List<LimeRec_TargetPH>)DataList.GetList.Lookup[typeof(LimeRec_TargetPH)]; }
			set { DataList.GetList.Lookup[typeof(LimeRec_TargetPH)] = value; }
		}
		public List<MiscData_AnimalUnits> MiscData_AnimalUnitsList
		{
			get { return (List<MiscData_AnimalUnits>)DataList.GetList.Lookup[typeof(MiscData_AnimalUnits)]; }
			set { DataList.GetList.Lookup[typeof(MiscData_AnimalUnits)] = value; }
		}
		public List<MiscData_ManureNutrient2013> MiscData_ManureNutrient2013List
		{
			get { return (List<MiscData_ManureNutrient2013>)DataList.GetList.Lookup[typeof(MiscData_ManureNutrient2013)]; }
			set { DataList.GetList.Lookup[typeof(MiscData_ManureNutrient2013)] = value; }
		}
		public List<MiscData_ManureNutrient> MiscData_ManureNutrientList
		{
			get { return (List<MiscData_ManureNutrient>)DataList.GetList.Lookup[typeof(MiscData_ManureNutrient)]; }
			set { DataList.GetList.Lookup[typeof(MiscData_ManureNutrient)] = value; }
		}
		public List<MiscData_ManureProduction> MiscData_ManureProductionList
		{
			get { return (List<MiscData_ManureProduction>)DataList.GetList.Lookup[typeof(MiscData_ManureProduction)]; }
			set { DataList.GetList.Lookup[typeof(MiscData_ManureProduction)] = value; }
		}
		public List<MiscData_SnapFertilizer> MiscData_SnapFertilizerList
		{
			get { return (List<MiscData_SnapFertilizer>)DataList.GetList.Lookup[typeof(MiscData_SnapFertilizer)]; }
			set { DataList.GetList.Lookup[typeof(MiscData_SnapFertilizer)] = value; }
		}
		public List<MiscData_SoilTestInterpretation2013> MiscData_SoilTestInterpretation2013List
		{
			get { return (List<MiscData_SoilTestInterpretation2013>)DataList.GetList.Lookup[typeof(MiscData_SoilTestInterpretation2013)]; }
			set { DataList.GetList.Lookup[typeof(MiscData_SoilTestInterpretation2013)] = value; }
		}
		public List<MiscData_SoilTestInterpretation> MiscData_SoilTestInterpretationList
		{
			get { return (List<MiscData_SoilTestInterpretation>)DataList.GetList.Lookup[typeof(MiscData_SoilTestInterpretation)]; }
			set { DataList.GetList.Lookup[typeof(MiscData_SoilTestInterpretation)] = value; }
		}
		public List<NutBal_StratFactor> NutBal_StratFactorList
		{
			get { return (List<NutBal_StratFactor>)DataList.GetList.Lookup[typeof(NutBal_StratFactor)]; }
			set { DataList.GetList.Lookup[typeof(NutBal_StratFactor)] = value; }
		}
		public List<NutBal_SubsoilFertilityGroupFactors> NutBal_SubsoilFertilityGroupFactorsList
		{
			get { return (List<NutBal_SubsoilFertilityGroupFactors>)DataList.GetList.Lookup[typeof(NutBal_SubsoilFertilityGroupFactors)]; }
			set { DataList.GetList.Lookup[typeof(NutBal_SubsoilFertilityGroupFactors)] = value; }
		}
		public List<PConfig_AcuteLossFractionLeftOnSurface> PConfig_AcuteLossFractionLeftOnSurfaceList
		{
			get { return (List<PConfig_AcuteLossFractionLeftOnSurface>)DataList.GetList.Lookup[typeof(PConfig_AcuteLossFractionLeftOnSurface)]; }
			set { DataList.GetList.Lookup[typeof(PConfig_AcuteLossFractionLeftOnSurface)] = value; }
		}
		public List<PConfig_FallSoilConditionFactors> PConfig_FallSoilConditionFactorsList
		{
			get { return (List<PConfig_FallSoilConditionFactors>)DataList.GetList.Lookup[typeof(PConfig_FallSoilConditionFactors)]; }
			set { DataList.GetList.Lookup[typeof(PConfig_FallSoilConditionFactors)] = value; }
		}
		public List<PConfig_ParticulateP> PConfig_ParticulatePList
		{
			get { return (List<PConfig_ParticulateP>)DataList.GetList.Lookup[typeof(PConfig_ParticulateP)]; }
			set { DataList.GetList.Lookup[typeof(PConfig_ParticulateP)] = value; }
		}
		public List<PConfig_SoilSolubleP> PConfig_SoilSolublePList
		{
			get { return (List<PConfig_SoilSolubleP>)DataList.GetList.Lookup[typeof(PConfig_SoilSolubleP)]; }
			set { DataList.GetList.Lookup[typeof(PConfig_SoilSolubleP)] = value; }
		}
		public List<PConfig_Tpdf> PConfig_TpdfList
		{
			get { return (List<PConfig_Tpdf>)DataList.GetList.Lookup[typeof(PConfig_Tpdf)]; }
			set { DataList.GetList.Lookup[typeof(PConfig_Tpdf)] = value; }
		}
		public List<SoilsData_A2809MapUnits> SoilsData_A2809MapUnitsList
		{
			get { return (List<SoilsData_A2809MapUnits>)DataList.GetList.Lookup[typeof(SoilsData_A2809MapUnits)]; }
			set { DataList.GetList.Lookup[typeof(SoilsData_A2809MapUnits)] = value; }
		}
		public List<SoilsData_A2809SoilName> SoilsData_A2809SoilNameList
		{
			get { return (List<SoilsData_A2809SoilName>)DataList.GetList.Lookup[typeof(SoilsData_A2809SoilName)]; }
			set { DataList.GetList.Lookup[typeof(SoilsData_A2809SoilName)] = value; }
		}
		public List<SoilsData_R2Soils> SoilsData_R2SoilsList
		{
			get { return (List<SoilsData_R2Soils>)DataList.GetList.Lookup[typeof(SoilsData_R2Soils)]; }
			set { DataList.GetList.Lookup[typeof(SoilsData_R2Soils)] = value; }
		}
		/// <summary>
		/// Init writes this entry only when StateData appears in LookupDAL.Data.Types; a list
		/// assigned here stays until a later Init that reads an existing file and includes this
		/// type overwrites it.
		/// </summary>
		public List<StateData> StateDataList
		{
			get { return (List<StateData>)DataList.GetList.Lookup[typeof(StateData)]; }
			set { DataList.GetList.Lookup[typeof(StateData)] = value; }
		}
		#endregion
	}
}
