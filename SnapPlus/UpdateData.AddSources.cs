/*
 * Adds records of many kinds to the in-memory lists held by DataAccess.Data, optionally saving
 * each kind's table at once. Each single-object overload works the same way: it acts only while
 * the database is active, normalizes farmID with ValidateFarmID, and rejects null objects and
 * empty IDs. Year-bearing kinds also need a CropYear from 1981 to 2099. Duplicates are rejected by
 * ID, and some kinds also by name or by source and year; the object is then appended and the
 * result reports whether the list grew. Each list overload starts from the negated item count and
 * feeds every item to the single-object overload with commit false, then saves once if asked, so 0
 * means every item was added. Exceptions thrown while adding or saving are written to Syslog and
 * turn into a false or short result instead of reaching the caller.
 */
using SnapPlus.DejaDAL;
using System;
using System.Collections.Generic;
using System.Linq;
using DejaVu.Collections.Generic;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Logging;

namespace SnapPlus
{
	public partial class UpdateData : Abstract.AbstractSnapPlus
	{
		#region Fertilizer
		/// <summary>
		/// Returns true only when obj was appended to FertilizerSourcesList; every rejection,
		/// including a duplicate, looks the same to the caller as false.
		/// </summary>
		public Boolean AddToList(FertilizerSources obj, Boolean commit)
		{
			Boolean ret = false;

			// When the database is inactive the method returns false without touching obj, not
			// even its farmID.
			if (GetData.Data.isDatabaseActive())
			{
				// farmID is rewritten before the null and ID checks, so an object rejected further
				// down may still leave with a changed farmID.
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(FertilizerSources));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				// Both bounds are inclusive: a CropYear of 1980 is rejected and 2099 is accepted.
				if (obj.CropYear < 1981 || obj.CropYear > 2099) return ret;

				var objList = DataAccess.Data.FertilizerSourcesList;

				// The duplicate check runs outside the try, so nothing it throws is logged here.
				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					// The count snapshot taken before the add is what decides the return value
					// below.
					int count = objList.Count;

					// With commit the whole FertilizerSources table is saved after this single
					// add; without it the object stays in memory until some later save of this
					// type, as the list overload does once for a batch.
					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(FertilizerSources));
					}
					else
					{
						objList.Add(obj);
					}

					// Success means the list grew, e.g. 10 items before and 11 after gives true.
					// If SaveToDatabase throws, control jumps to the catch first, so obj stays in
					// the list while false is returned.
					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Returns added minus submitted: 5 items with 2 rejected start at -5 and end at -2. An
		/// empty list returns 0, an inactive database returns -5 untouched, and a null list throws
		/// before any check.
		/// </summary>
		public Int32 AddToList(List<FertilizerSources> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					// Both branches run the same loop with commit false; the only difference is
					// one save after the loop, so n items cost one save instead of n.
					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(FertilizerSources));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					// If an item throws partway, the earlier items stay appended and unsaved, and
					// the result counts only those added before the throw.
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Applies the same checks as FertilizerSources, and fills values on obj through GetData
		/// before appending it to FertilizerAppsList.
		/// </summary>
		public Boolean AddToList(FertilizerApps obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(FertilizerApps));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				if (obj.CropYear < 1981 || obj.CropYear > 2099) return ret;

				var objList = DataAccess.Data.FertilizerAppsList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					// These calls take obj by ref, run after the duplicate check and inside the
					// try, so a throw here is logged and nothing is appended.
					GetData.Data.getRate(ref obj);
					GetData.Data.getDefaultSpreadableAcres(null, ref obj);

					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(FertilizerApps));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Every item goes through the rate and spreadable-acre calls of the single overload, even
		/// though the table is saved once at the end.
		/// </summary>
		public Int32 AddToList(List<FertilizerApps> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(FertilizerApps));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;
		}
		#endregion

		#region Lime
		/// <summary>
		/// LimeNames carry no CropYear; they are checked by name instead, and there is no list
		/// overload for them.
		/// </summary>
		public Boolean AddToList(LimeNames obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(LimeNames));

				// A blank name or the literal "missing" in any case, e.g. "Missing", is rejected.
				if (obj == null || obj.ID.Equals(Guid.Empty) || String.IsNullOrWhiteSpace(obj.Name) || obj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase)) return ret;

				var objList = DataAccess.Data.LimeNamesList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;
				// Names must be unique across the whole list, compared without case and without
				// regard to farmID, so "Ag Lime" blocks "ag lime".
				if (objList.Find(f => f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(LimeNames));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Appends to LimeSourcesList; on commit it first makes sure a matching LimeNames entry
		/// exists.
		/// </summary>
		public Boolean AddToList(LimeSources obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(LimeSources));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				if (obj.CropYear < 1981 || obj.CropYear > 2099) return ret;

				var objList = DataAccess.Data.LimeSourcesList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					int count = objList.Count;

					// Name resolution happens only on this commit path, so sources added with
					// commit false never create LimeNames entries.
					if (commit)
					{
						// The lookup goes by limeName first and falls back to limeID when nothing,
						// or only an empty-ID result, is found.
						LimeNames limeNames = GetData.Data.getLimeName(Guid.Empty, obj.limeName);
						if ((limeNames == null || limeNames.ID.Equals(Guid.Empty)))
							limeNames = GetData.Data.getLimeName(Guid.Empty, obj.limeID);
						if ((limeNames == null || limeNames.ID.Equals(Guid.Empty)))
						{
							// When neither lookup succeeds, a new name entry is built from the
							// source's farmID and limeName.
							limeNames = new LimeNames();
							limeNames.farmID = obj.farmID;
							limeNames.Name = obj.limeName;
							// limeID is pointed at the new entry before it is added, and the
							// result of AddToList below is not checked. The link is therefore set
							// even when the name is rejected, e.g. because limeName is blank or
							// already used.
							obj.limeID = limeNames.ID;
							// This nested call commits, so the LimeNames table is saved here as
							// well as two lines below.
							AddToList(limeNames, true);
						}

						objList.Add(obj);
						SaveToDatabase(typeof(LimeNames));
						// LimeNames is saved before LimeSources, so a newly created name reaches
						// the database before the source that refers to it.
						SaveToDatabase(typeof(LimeSources));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Items go in with commit false, which skips the LimeNames resolution of the single
		/// overload; only the LimeSources table is saved afterwards.
		/// </summary>
		public Int32 AddToList(List<LimeSources> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(LimeSources));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Applies the same checks as LimeSources but resolves no lime name; it only fills values
		/// through getRate before appending.
		/// </summary>
		public Boolean AddToList(LimeApps obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(LimeApps));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				if (obj.CropYear < 1981 || obj.CropYear > 2099) return ret;

				var objList = DataAccess.Data.LimeAppsList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					// Unlike FertilizerApps, only getRate runs here; no default spreadable acres
					// are applied.
					GetData.Data.getRate(ref obj);

					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(LimeApps));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// The result follows the same added-minus-submitted rule, with one LimeApps save when
		/// commit is set.
		/// </summary>
		public Int32 AddToList(List<LimeApps> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(LimeApps));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;

		}
		#endregion

		#region NutrientProduction
		/// <summary>
		/// Uses the standard checks, CropYear bounds included, with ID as the only uniqueness rule.
		/// </summary>
		public Boolean AddToList(NutrientProduction obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(NutrientProduction));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				if (obj.CropYear < 1981 || obj.CropYear > 2099) return ret;

				var objList = DataAccess.Data.NutrientProductionList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(NutrientProduction));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// The batch is saved once after all items have gone through the single-object checks.
		/// </summary>
		public Int32 AddToList(List<NutrientProduction> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(NutrientProduction));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// NutrientCosts skip the CropYear check, so any year value is accepted; only null, an
		/// empty ID and a duplicate ID are rejected.
		/// </summary>
		public Boolean AddToList(NutrientCosts obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(NutrientCosts));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				var objList = DataAccess.Data.NutrientCostsList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(NutrientCosts));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// The result follows the added-minus-submitted rule of the other list overloads.
		/// </summary>
		public Int32 AddToList(List<NutrientCosts> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(NutrientCosts));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;
		}
		#endregion

		#region Pit!Q
		/// <summary>
		/// Unlike LimeNames, no name rules apply here; only ID presence and ID uniqueness are
		/// checked.
		/// </summary>
		public Boolean AddToList(PitNames obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(PitNames));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				var objList = DataAccess.Data.PitNamesList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(PitNames));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Has no CropYear bounds and no name checks; any object with a new, non-empty ID is
		/// appended.
		/// </summary>
		public Boolean AddToList(PitSources obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(PitSources));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				var objList = DataAccess.Data.PitSourcesList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(PitSources));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Items are appended unsaved and the PitSources table is written once when commit is set.
		/// </summary>
		public Int32 AddToList(List<PitSources> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(PitSources));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;
		}
		#endregion

		#region Spreader
		/// <summary>
		/// Checks only ID presence and uniqueness; a duplicate or blank name is accepted.
		/// </summary>
		public Boolean AddToList(SpreaderNames obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(SpreaderNames));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				var objList = DataAccess.Data.SpreaderNamesList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(SpreaderNames));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Follows the same ID-only rules as SpreaderNames.
		/// </summary>
		public Boolean AddToList(SpreaderSources obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(SpreaderSources));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				var objList = DataAccess.Data.SpreaderSourcesList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(SpreaderSources));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// The result follows the added-minus-submitted rule, with one SpreaderSources save when
		/// commit is set.
		/// </summary>
		public Int32 AddToList(List<SpreaderSources> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(SpreaderSources));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Follows the same ID-only rules, without CropYear bounds.
		/// </summary>
		public Boolean AddToList(SpreaderCalibrationInfo obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(SpreaderCalibrationInfo));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				var objList = DataAccess.Data.SpreaderCalibrationInfoList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(SpreaderCalibrationInfo));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Each item is checked by the single overload and the table is saved once afterwards.
		/// </summary>
		public Int32 AddToList(List<SpreaderCalibrationInfo> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(SpreaderCalibrationInfo));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;
		}
		#endregion

		#region Manure
		/// <summary>
		/// Applies the CropYear bounds and checks ID uniqueness, like FertilizerSources.
		/// </summary>
		public Boolean AddToList(ManureAnalysis obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(ManureAnalysis));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				if (obj.CropYear < 1981 || obj.CropYear > 2099) return ret;

				var objList = DataAccess.Data.ManureAnalysisList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(ManureAnalysis));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// The result follows the added-minus-submitted rule of the other list overloads.
		/// </summary>
		public Int32 AddToList(List<ManureAnalysis> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(ManureAnalysis));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Follows the LimeNames name rules and also requires a NutrientType; there is no list
		/// overload for it.
		/// </summary>
		public Boolean AddToList(NutrientNames obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(NutrientNames));

				if (obj == null || obj.ID.Equals(Guid.Empty) || String.IsNullOrWhiteSpace(obj.Name) || obj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase)) return ret;

				// A blank NutrientType rejects the object even when its name is valid.
				if (String.IsNullOrWhiteSpace(obj.NutrientType)) return ret;

				var objList = DataAccess.Data.NutrientNamesList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;
				// Name uniqueness is case-insensitive over the whole list, so "Dairy" blocks
				// "DAIRY" whatever its NutrientType.
				if (objList.Find(f => f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(NutrientNames));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}
		#endregion

		#region Biosolids
		/// <summary>
		/// Besides ID uniqueness, only one entry is allowed per source and crop year.
		/// </summary>
		public Boolean AddToList(BiosolidSources obj, Boolean commit)
		{
			Boolean ret = false;

			if (GetData.Data.isDatabaseActive())
			{
				if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(BiosolidSources));

				if (obj == null || obj.ID.Equals(Guid.Empty)) return ret;

				if (obj.CropYear < 1981 || obj.CropYear > 2099) return ret;

				var objList = DataAccess.Data.BiosolidSourcesList;

				if (objList.Find(f => f.ID.Equals(obj.ID)) != null) return ret;
				// An entry with the same sourceID and CropYear is a duplicate even under a new ID:
				// a second record for a given source in 2020 is rejected, while the same source in
				// 2021 is accepted.
				if (objList.Find(f => f.sourceID.Equals(obj.sourceID) && f.CropYear.Equals(obj.CropYear)) != null) return ret;

				try
				{
					int count = objList.Count;

					if (commit)
					{
						objList.Add(obj);
						SaveToDatabase(typeof(BiosolidSources));
					}
					else
					{
						objList.Add(obj);
					}

					ret = (objList.Count > count) ? true : false;
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Because each item is checked against the list as it grows, two items sharing a sourceID
		/// and CropYear let only the first in, leaving the result at -1 or lower.
		/// </summary>
		public Int32 AddToList(List<BiosolidSources> objs, Boolean commit)
		{
			int ret = -(objs.Count);

			if (GetData.Data.isDatabaseActive())
			{
				try
				{

					if (commit)
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
						SaveToDatabase(typeof(BiosolidSources));
					}
					else
					{
						foreach (var obj in objs)
						{
							if (AddToList(obj, false)) ret++;
						}
					}
				}
				catch (Exception ex)
				{
					Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
				}
			}

			return ret;
		}
		#endregion
	}
}
