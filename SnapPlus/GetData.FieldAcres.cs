/*
 * Answers field-level questions about names, restriction flags, spreadable acres, applied acres
 * and application rates, reading only the in-memory lists on DataAccess.Data and the helpers on
 * Data. Each spreadable-acres record belongs to one field and has a season code. CAFO farms read
 * codes 13, 14, 16, 17 and 19, other farms 18, 20 and 21, and both use 12. getSpreadableAcres
 * supplies a field's records newest crop year first, so each Find returns the latest year's
 * record. getFarmedAcres reads the code-12 record and falls back to field.Acres. getFieldAcres
 * turns a season index into a code, and most acre, rate and winter-manure methods build on these
 * two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
	{
		/// <summary>
		/// Returns 0 when the name matches a field in FieldsList, -1 when it matches only a map
		/// field, and 1 when it matches neither; both checks ignore case.
		/// </summary>
		public int isValidFieldName(string name)
		{
			var itemNum = 1;
			if (DataAccess.Data.FieldsList.Find(Item => Item.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) != null) itemNum = 0;
			else if (DataAccess.Data.mapFieldsList.Find(Item => Item.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) != null) itemNum = -1;
			return itemNum;
		}
		/// <summary>
		/// Keeps duplicate names and orders them with the default string comparison.
		/// </summary>
		public List<string> fillFieldNamesList(bool isActive)
		{
			var theList = new List<string>();
			DataAccess.Data.FieldsList.FindAll(f => f.IsActive.Equals(isActive))
				.OrderBy(o => o.Name).ToList()
				.ForEach(s => theList.Add(s.Name));
			return theList;
		}
		/// <summary>
		/// True if any of three tests holds: a map restriction with code 42 for the field, key 4 in
		/// RestrictionMask590, or key 256 in either mask.
		/// </summary>
		public bool isSilurianRestriction(FieldRestrictions restrictions)
		{
			var silurianRestriction = Data.getMapRestrictions(restrictions.fieldID, "").Find(f => f.RestrictionCode.Equals(42)) != null;
			var restriction = (SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 4));
			var Restrictions403_a1 = (SnapMath.isMaskKeySet(restrictions.RestrictionMaskCafo, 256))
				|| (SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 256));
			// Key 16 of the 590 mask counts only on non-CAFO farms.
			if (!Data.getCurrentFarm().IsCafo)
			{
				Restrictions403_a1 |= (SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 16));
			}
			return restriction || silurianRestriction || Restrictions403_a1;
		}
		/// <summary>
		/// With inactive data or no match, returns a new record with ID Guid.Empty and the resolved
		/// farm ID. The lookup matches only fieldID, so a match may carry a different farmID.
		/// </summary>
		public FieldRestrictions getFieldRestrictions(Guid farmID, Guid fieldID)
		{
			farmID = getFarmID(farmID);
			var theItem = new FieldRestrictions { ID = Guid.Empty, farmID = farmID };
			if (DataAccess.Data.IsActive)
			{
				var item = DataAccess.Data.FieldRestrictionsList.Find(Item => Item.fieldID.Equals(fieldID));
				if (item != null)
				{
					theItem = item;
				}
			}
			return theItem;
		}
		/// <summary>
		/// Filters on the farm ID after getFarmID has resolved it.
		/// </summary>
		public List<FieldRestrictions> getFieldRestrictions(Guid farmID)
		{
			farmID = getFarmID(farmID);
			return DataAccess.Data.FieldRestrictionsList.FindAll(f => f.farmID.Equals(farmID));
		}
		/// <summary>
		/// Counts over every field and crop year.
		/// </summary>
		public int getNutrientAppsRateZero()
		{
			return DataAccess.Data.NutrientAppsList.FindAll(n => n.Rate <= 0).Count;
		}
		public int getFertilizerAppsRateZero()
		{
			return DataAccess.Data.FertilizerAppsList.FindAll(n => n.Rate <= 0).Count;
		}
		/// <summary>
		/// Lists fields that have an application with AppliedRate above 0 but no positive acres
		/// under the codes checked. A field named A gives the line "\t Is active\tA", and the two
		/// out counts tally active and inactive fields.
		/// </summary>
		public List<string> getFieldsWithSpreadableAcres(out int activeZero, out int inactiveZero)
		{
			activeZero = 0;
			inactiveZero = 0;
			var noSpreadableAcres = new List<string>();
			var farm = Data.getCurrentFarm();
			foreach (var field in DataAccess.Data.FieldsList)
			{
				// Applications from every crop year count here.
				var nutrientApp = DataAccess.Data.NutrientAppsList.FindAll(n => n.fieldID.Equals(field.ID) && (n.AppliedRate > 0)).Count;
				var fertilizerApps = DataAccess.Data.FertilizerAppsList.FindAll(n => n.fieldID.Equals(field.ID) && (n.AppliedRate > 0)).Count;
				if ((nutrientApp == 0) && (fertilizerApps == 0)) continue;
				bool noAcres;
				// Holds records from all crop years, and Find takes the first match in list order.
				var items = DataAccess.Data.FieldSpreadableAcresList.FindAll(a => a.fieldID.Equals(field.ID));
				if (farm.IsCafo)
				{
					var allYear = items.Find(z => z.SeasonCode.Equals(13));
					var summer = items.Find(z => z.SeasonCode.Equals(16));
					var winter = items.Find(z => z.SeasonCode.Equals(19));
					// A missing record for code 13, 16 or 19 counts as no acres for that code.
					noAcres = (((allYear == null) || (allYear.Acres <= 0)) && ((summer == null) || (summer.Acres <= 0)) && ((winter == null) || (winter.Acres <= 0)));
				}
				else
				{
					var farmed = items.Find(z => z.SeasonCode.Equals(21));
					var nonWinter = items.Find(z => z.SeasonCode.Equals(18));
					noAcres = (((farmed == null) || (farmed.Acres <= 0)) && ((nonWinter == null) || (nonWinter.Acres <= 0)));
				}
				if (noAcres)
				{
					var line = "\t" + field.Name;
					if (field.IsActive)
					{
						activeZero += 1;
						line = "\t Is active" + line;
					}
					else
					{
						inactiveZero += 1;
						line = "\tNOT active" + line;
					}
					noSpreadableAcres.Add(line);
				}
			}
			return noSpreadableAcres;
		}
		/// <summary>
		/// isOK stays true, so each "|=" only raises isAcre. The result is true when any code
		/// checked has positive acres.
		/// </summary>
		public bool areSpreadableAcres(bool isCafo, Fields field)
		{
			var isOK = true;
			var isAcre = false;
			var items = Data.getSpreadableAcres(field);
			FieldSpreadableAcres item;
			if (isCafo)
			{
				item = items.Find(a => a.SeasonCode == 16);
				if ((item != null) && (item.Acres > 0)) isAcre |= isOK;
				item = items.Find(a => a.SeasonCode == 13);
				if ((item != null) && (item.Acres > 0)) isAcre |= isOK;
				item = items.Find(a => a.SeasonCode == 19);
				if ((item != null) && (item.Acres > 0)) isAcre |= isOK;
			}
			else
			{
				item = items.Find(a => a.SeasonCode == 21);
				if ((item != null) && (item.Acres > 0)) isAcre |= isOK;
				item = items.Find(a => a.SeasonCode == 18);
				if ((item != null) && (item.Acres > 0)) isAcre |= isOK;
			}
			return isAcre;
		}
		/// <summary>
		/// Sums applied acres per active field for one crop year. Each nutrient application lands
		/// in exactly one of biosolid, grazing or manure, and also in the field's total. Each
		/// per-field sum is capped at the field's acres. Example: on a 40-acre field, manure of 30
		/// and grazing of 30 give manure 30, grazing 30 and a total of 40. The fertilizer and lime
		/// sums are not added to the returned total.
		/// </summary>
		public double getAppliedAcres(List<Fields> theFields, int cropYear, out double manure, out double grazing,
			out double biosolid, out double fertilizer, out double lime, out double totalFarmed)
		{
			var res = 0.0;
			// FindAll builds a new list, so the caller's list is not changed.
			theFields = theFields.FindAll(f => f.IsActive);
			totalFarmed = 0.0;
			var theNApps = DataAccess.Data.NutrientAppsList.FindAll(n => (n.CropYear == cropYear));
			manure = 0.0;
			grazing = 0.0;
			biosolid = 0.0;
			var theFApps = DataAccess.Data.FertilizerAppsList.FindAll(n => (n.CropYear == cropYear));
			fertilizer = 0.0;
			var theLApps = DataAccess.Data.LimeAppsList.FindAll(n => (n.CropYear == cropYear));
			lime = 0.0;
			foreach (var field in theFields)
			{
				var acres = getFarmedAcres(field);
				// Crop years before 2017 use the field's own Acres instead of the code-12 record.
				if (cropYear < 2017) acres = field.Acres;
				totalFarmed += acres;
				var fieldApplied = 0.0;
				var fieldManure = 0.0;
				var fieldGrazing = 0.0;
				var fieldBiosolid = 0.0;
				var nApps = theNApps.FindAll(n => n.fieldID.Equals(field.ID));
				foreach (var nApp in nApps)
				{
					// Biosolid is tested first, so an application that passes both tests counts as
					// biosolid.
					if (getIsBiosolid(nApp))
					{
						fieldBiosolid += nApp.AppliedAcres;
					}
					else if (getIsGrazing(nApp))
					{
						fieldGrazing += nApp.AppliedAcres;
					}
					else
					{
						fieldManure += nApp.AppliedAcres;
					}
					fieldApplied += nApp.AppliedAcres;
				}
				if (fieldApplied > acres) fieldApplied = acres;
				if (fieldManure > acres) fieldManure = acres;
				if (fieldGrazing > acres) fieldGrazing = acres;
				if (fieldBiosolid > acres) fieldBiosolid = acres;
				res += fieldApplied;
				manure += fieldManure;
				grazing += fieldGrazing;
				biosolid += fieldBiosolid;
				var theFertilizerApps = 0.0;
				var fApps = theFApps.FindAll(n => n.fieldID.Equals(field.ID));
				foreach (var fApp in fApps)
				{
					theFertilizerApps += fApp.AppliedAcres;
				}
				if (theFertilizerApps > acres) theFertilizerApps = acres;
				fertilizer += theFertilizerApps;
				var theLimeApps = 0.0;
				var lApps = theLApps.FindAll(l => l.fieldID.Equals(field.ID));
				foreach (var lApp in lApps)
				{
					theLimeApps += lApp.AppliedAcres;
				}
				if (theLimeApps > acres) theLimeApps = acres;
				lime += theLimeApps;
			}
			// The category outputs are rounded to whole acres, while the total and totalFarmed
			// keep two decimals.
			biosolid = Math.Round(biosolid, 0, MidpointRounding.AwayFromZero);
			grazing = Math.Round(grazing, 0, MidpointRounding.AwayFromZero);
			manure = Math.Round(manure, 0, MidpointRounding.AwayFromZero);
			fertilizer = Math.Round(fertilizer, 0, MidpointRounding.AwayFromZero);
			lime = Math.Round(lime, 0, MidpointRounding.AwayFromZero);
			res = Math.Round(res, 2, MidpointRounding.AwayFromZero);
			totalFarmed = Math.Round(totalFarmed, 2, MidpointRounding.AwayFromZero);
			return res;
		}
		public mapPolygonFeatures getMapPolygonFeature(Guid featureID)
		{
			// Returns null when no feature has that ID.
			return DataAccess.Data.mapPolygonFeaturesList.Find(f => f.ID.Equals(featureID));
		}
		/// <summary>
		/// Season 0, 1 and 2 map to codes 12, 20 and 18, and any other value is used as the code
		/// itself. On CAFO farms, season 1 becomes 17 when the field is SWQMA and key 2 of the
		/// spreading mask is unset, and 14 otherwise. Season 2 becomes 19 on CAFO farms.
		/// </summary>
		public FieldSpreadableAcres getFieldAcres(Fields field, int season)
		{
			var farm = Data.getCurrentFarm();
			var acresCode = season;
			if (season == 0)
			{
				acresCode = 12;
			}
			else if (season == 1)
			{
				acresCode = 20;
			}
			else if (season == 2)
			{
				acresCode = 18;
			}
			if (farm.IsCafo)
			{
				var theFieldRestrictions = Data.getFieldRestrictions(field.farmID, field.ID);
				var isSWQMA = theFieldRestrictions.SWQMA || theFieldRestrictions.CafoSWQMA;
				if (season == 1)
				{
					if (isSWQMA)
					{
						if (SnapMath.isMaskKeySet(farm.SWQMASpreadingStrategyMask, 2))
						{
							acresCode = 14;
						}
						else
						{
							acresCode = 17;
						}
					}
					else
					{
						acresCode = 14;
					}
				}
				else if (season == 2)
				{
					acresCode = 19;
				}
			}
			// Sorting newest crop year first makes Find return the latest year's record for a
			// code.
			var items = DataAccess.Data.FieldSpreadableAcresList.FindAll(f => f.fieldID.Equals(field.ID))
				.OrderByDescending(o => o.cropYear).ThenBy(o => o.SeasonCode).ToList();
			var item = items.Find(f => f.SeasonCode.Equals(acresCode));
			// When the mapped code has no record, the raw season value is tried as a code.
			if ((item == null) && (items.Count > 0))
			{
				item = items.Find(f => f.SeasonCode.Equals(season));
			}
			// For season 2 a found record only gates the result; the acres come from
			// getNoWinterManureAcres. That call passes code 18 or 19 back here, which is not 2, so
			// the recursion stops.
			if ((item != null) && (season == 2))
			{
				return new FieldSpreadableAcres { Acres = getNoWinterManureAcres(field, false) };
			}
			if (item == null)
			{
				item = new FieldSpreadableAcres();
				// With no record, the restricted codes get a blank record, and other codes get the
				// farmed acres. Example: a CAFO, SWQMA field with key 2 unset, season 1, and no
				// code-17 or code-1 record returns a blank record.
				if (!acresCode.Equals(12) && 
					!acresCode.Equals(20) && 
					!acresCode.Equals(14) && 
					!acresCode.Equals(17) && 
					!acresCode.Equals(18) && 
					!acresCode.Equals(19))
				{
					item.Acres = getFarmedAcres(field);
				}
			}
			return item;
		}
		public double getSpreadableAcres(Guid fieldID, int season)
		{
			// Looks the field up with Guid.Empty as the farm ID.
			var field = getFieldByID(Guid.Empty, fieldID);
			return getFieldAcres(field, season).Acres;
		}
		public List<FieldSpreadableAcres> getSpreadableAcres(Fields field)
		{
			var items = new List<FieldSpreadableAcres>();
			// A null field or an empty ID returns the records of every field, sorted by season
			// code only.
			if ((field == null) || field.ID.Equals(Guid.Empty))
			{
				items = DataAccess.Data.FieldSpreadableAcresList
					.FindAll(f => !f.fieldID.Equals(Guid.Empty))
					.OrderBy(o => o.SeasonCode).ToList();
				return items;
			}
			items = DataAccess.Data.FieldSpreadableAcresList.FindAll(f => f.fieldID.Equals(field.ID))
				.OrderByDescending(o => o.cropYear).ThenBy(o => o.SeasonCode).ToList();
			// A field with more than 12 records is passed to RepairFieldSpreadableAcres, and that
			// list is returned instead.
			if (items.Count > 12)
			{
				items = UpdateData.Data.RepairFieldSpreadableAcres(field);
			}
			return items;
		}
		/// <summary>
		/// Builds a new, unsaved record for the current crop year. It uses code 21, or 13 on CAFO
		/// farms, starts from the farmed acres, and takes a stored record's acres when the field
		/// has positive Acres and the record's value is not NaN.
		/// </summary>
		public FieldSpreadableAcres getDefaultSpreadableAcres(Guid fieldID)
		{
			var farm = Data.getCurrentFarm();
			var field = Data.getFieldByID(farm.ID, fieldID);
			var farmedAcres = getFarmedAcres(field);
			var item = new FieldSpreadableAcres
			{
				farmID = farm.ID,
				fieldID = fieldID,
				cropYear = Parsers.Data.getCropYear(),
				Acres = farmedAcres,
				SeasonCode = 21
			};
			if (farm.IsCafo)
			{
				item.SeasonCode = 13;
			}
			if (field.Acres <= 0) return item;
			var item2 = getSpreadableAcres(field).Find(f =>
				f.fieldID.Equals(fieldID) && f.SeasonCode.Equals(item.SeasonCode));
			if ((item2 != null) && !double.IsNaN(item2.Acres))
			{
				item.Acres = item2.Acres;
			}
			return item;
		}
		/// <summary>
		/// A null field or an empty ID gives 0. Otherwise field.Acres applies unless the newest
		/// code-12 record for the same farm and field holds a non-NaN value.
		/// </summary>
		public double getFarmedAcres(Fields field)
		{
			if ((field == null) || field.ID.Equals(Guid.Empty)) return 0.0;
			var acres = field.Acres;
			const int code = 12;
			var item = getSpreadableAcres(field).Find(f =>
				f.farmID.Equals(field.farmID) && f.fieldID.Equals(field.ID) && f.SeasonCode.Equals(code));
			if ((item != null) && !double.IsNaN(item.Acres))
			{
				acres = item.Acres;
			}
			return acres;
		}
		public double getFarmedAcres(Guid fieldID)
		{
			var field = Data.getFieldByID(Guid.Empty, fieldID);
			return getFarmedAcres(field);
		}
		/// <summary>
		/// The code goes through getFieldAcres as a season, so 0, 1 and 2 are remapped there.
		/// </summary>
		public double getNoManureAcres(Fields field, int code)
		{
			return getFieldAcres(field, code).Acres;
		}
		/// <summary>
		/// Subtracts the winter acres under code 18, or 19 on CAFO farms, from the farmed acres.
		/// For manure, the result is also capped at the code-21 or code-13 acres minus the winter
		/// acres. Example: farmed 100, winter 30 and code-21 acres 90 give min(70, 60) = 60.
		/// Negative results become 0.
		/// </summary>
		public double getNoWinterManureAcres(Fields field, bool isManure)
		{
			var isCafo = getCurrentFarm().IsCafo;
			var acres = getFarmedAcres(field);
			var index = 18;
			if (isCafo)
			{
				index = 19;
			}
			var winterAcres = getFieldAcres(field, index).Acres;
			var restrictedAcres = Math.Round(acres - winterAcres, 2, MidpointRounding.AwayFromZero);
			if (isManure)
			{
				var theFieldAcres = getFieldAcres(field, 21);
				if (isCafo)
				{
					theFieldAcres = getFieldAcres(field, 13);
				}
				if (theFieldAcres != null)
				{
					restrictedAcres = Math.Min(theFieldAcres.Acres - winterAcres, restrictedAcres);
				}
			}
			restrictedAcres = Math.Round(restrictedAcres, 2, MidpointRounding.AwayFromZero);
			return Math.Max(restrictedAcres, 0);
		}
		/// <summary>
		/// Works like the two-argument overload, except that a CAFO farm takes the manure code from
		/// getCafoSWQMAApplicationStrategyBuffer. When the application is outside season 1, is
		/// valid as Practice C in winter and has AcresCode 2, half the winter acres are added back.
		/// Example: 80 − 20 = 60, plus 10 gives 70.
		/// </summary>
		public double getNoWinterManureAcres(Fields field, bool isManure, NutrientApps app)
		{
			var farm = getCurrentFarm();
			var isCafo = farm.IsCafo;
			var acres = getFarmedAcres(field);
			var code = 18;
			if (isCafo)
			{
				code = 19;
			}
			var winterAcres = getFieldAcres(field, code).Acres;
			var restrictedAcres = Math.Round(acres - winterAcres, 2, MidpointRounding.AwayFromZero);
			if (isManure)
			{
				var theFieldAcres = getFieldAcres(field, 21);
				if (!isCafo)
				{
					restrictedAcres = Math.Round(theFieldAcres.Acres - winterAcres, 2, MidpointRounding.AwayFromZero);
				}
				else
				{
					code = getCafoSWQMAApplicationStrategyBuffer(farm, field, null, null, app);
					theFieldAcres = getFieldAcres(field, code);
				}
				if (theFieldAcres != null)
				{
					restrictedAcres = theFieldAcres.Acres - winterAcres;
					if (!app.SeasonCode.Equals(1))
					{
						// Season and name are changed on a new object, so the caller's application
						// keeps its own season.
						var theNApp1 = new NutrientApps();
						Utility.Classes.CopyTo(app, theNApp1);
						theNApp1.SeasonCode = 1;
						theNApp1.Season = "Winter";
						if (Data.isPracticeC_Valid(theNApp1))
						{
							if (app.AcresCode.Equals(2))
							{
								restrictedAcres += winterAcres * 0.5;
							}
						}
					}
				}
			}
			restrictedAcres = Math.Round(restrictedAcres, 2, MidpointRounding.AwayFromZero);
			return Math.Max(restrictedAcres, 0);
		}
		public double getWinterManureAcres(Fields field)
		{
			getFarmedAcres(field);
			var acresCode = 18;
			// CAFO farms read code 19 and other farms code 18. Neither value is 0–2, so
			// getFieldAcres uses it directly.
			if (getCurrentFarm().IsCafo)
			{
				acresCode = 19;
			}
			return getFieldAcres(field, acresCode).Acres;
		}
		public double getWinterManureAcres(Guid fieldID)
		{
			var field = getFieldByID(Guid.Empty, fieldID);
			return getWinterManureAcres(field);
		}
		/// <summary>
		/// The code out value tells which season code supplied the result. Non-CAFO farms return
		/// the positive code-20 acres, or 0. On CAFO farms the code-14 acres are raised to at least
		/// the code-20 acres, and the code-17 acres are the default result.
		/// </summary>
		public double getManureProhibitedAcres(Fields field, bool isManure, int CropYear, out int code) { 
			var farm = getCurrentFarm();
			var items = getSpreadableAcres(field);
			code = 20;
			var noManureAcres = 0.0;
			var item = items.Find(f => f.SeasonCode.Equals(20));
			if (item != null && !double.IsNaN(item.Acres) && item.Acres > 0)
			{
				noManureAcres = item.Acres;
			}
			if (!farm.IsCafo)
			{
				return noManureAcres;
			}
			var nosManureAcres = 0.0;
			item = items.Find(f => f.SeasonCode.Equals(14));
			if (item != null && !double.IsNaN(item.Acres) && item.Acres > 0)
			{
				nosManureAcres = item.Acres;
			}
			if (nosManureAcres < noManureAcres)
			{
				nosManureAcres = noManureAcres;
			}
			var swqmaManureAcres = 0.0;
			item = items.Find(f => f.SeasonCode.Equals(17));
			if (item != null && !double.IsNaN(item.Acres) && item.Acres > 0)
			{
				swqmaManureAcres = item.Acres;
			}
			var returnAcres = swqmaManureAcres;
			code = 17;
			var is137 = SnapMath.isMaskKeySet(farm.SWQMASpreadingStrategyMask, 4);
			var isSurfaceBan = SnapMath.isMaskKeySet(farm.SWQMASpreadingStrategyMask, 2);
			// With neither key 4 nor key 2 of the spreading mask set, the code-17 acres stand.
			if (!is137 && !isSurfaceBan)
			{
				return returnAcres;
			}
			var theNutrientApps = new List<NutrientApps>();
			// Gathers this year's non-winter, positive-rate, non-grazing applications only when
			// isManure is false. For manure the list stays empty, so every "none found" test below
			// passes.
			if (!isManure)
			{
				theNutrientApps = Data.getNutrientApps(field.farmID, field.ID, CropYear).FindAll(m =>
					!m.SeasonCode.Equals(1) && m.AppliedRate > 0 && !getIsGrazing(m));
			}
			var item2 = getCropYear(field.farmID, field.ID, CropYear);
			// For long-term no-till, code 14 applies only with key 4 set and no application having
			// Incorp 1. Otherwise code 14 needs no application with Incorp 0, positive code-14
			// acres and the surface-ban key. Example: key 2 set, not no-till, manure, code-14
			// acres 15 and code-20 acres 10 return 15 with code 14.
			if (Data.isLongTermNoTill(item2))
			{
				if ((theNutrientApps.Find(m => m.Incorp.Equals(1)) == null) & is137)
				{
					returnAcres = nosManureAcres;
					code = 14;
				}
				else
				{
					returnAcres = swqmaManureAcres;
					code = 17;
				}
			}
			else if (theNutrientApps.Find(m => m.Incorp.Equals(0)) == null &&
				 nosManureAcres > 0)
			{
				if (isSurfaceBan)
				{
					returnAcres = nosManureAcres;
					code = 14;
				}
				else
				{
					returnAcres = swqmaManureAcres;
					code = 17;
				}
			}
			else
			{
				returnAcres = swqmaManureAcres;
				code = 17;
			}
			return returnAcres;
		}
		/// <summary>
		/// Planned applications zero applied acres of 0.001 or less. When the field has no farmed
		/// acres they get a percent of 0 and a total of 0, and an unset percent is derived from
		/// applied acres over farmed acres. Example: 20 of 80 acres at rate 2 gives 25%, Rate 0.5
		/// and TotalApplied 40. Actual applications keep their stored percent, and a positive
		/// stored percent is never recomputed.
		/// </summary>
		public double getRate(ref LimeApps app)
		{
			var isOK = 1.0;
			if (!app.IsActual)
			{
				var farmedAcres = getFarmedAcres(app.fieldID);
				if (app.AppliedAcres <= 0.001) app.AppliedAcres = 0.0;
				if (farmedAcres <= 0.001)
				{
					isOK = 0.0;
					app.PercentOfField = 0.0;
				}
				else if (app.AppliedAcres <= 0.001)
				{
					app.PercentOfField = 0.0;
				}
				else if (app.PercentOfField <= 0)
				{
					var fieldPercent = app.AppliedAcres / farmedAcres;
					app.PercentOfField = fieldPercent * 100.0;
				}
			}
			app.Rate = app.AppliedRate * (app.PercentOfField / 100.0);
			app.TotalApplied = app.AppliedAcres * app.AppliedRate * isOK;
			return app.Rate;
		}
		/// <summary>
		/// Applies the same steps as the lime overload to a nutrient application, writing Rate,
		/// PercentOfField and TotalApplied back through ref.
		/// </summary>
		public double getRate(ref NutrientApps app)
		{
			var hasFarmedAcres = 1.0;
			if (!app.IsActual)
			{
				var farmedAcres = getFarmedAcres(app.fieldID);
				if (app.AppliedAcres <= 0.001) app.AppliedAcres = 0.0;
				if (farmedAcres <= 0.001)
				{
					app.PercentOfField = 0.0;
					hasFarmedAcres = 0.0;
				}
				else if (app.AppliedAcres <= 0.001)
				{
					app.PercentOfField = 0.0;
				}
				else if (app.PercentOfField <= 0)
				{
					var fieldPercent = app.AppliedAcres / farmedAcres;
					app.PercentOfField = fieldPercent * 100.0;
				}
			}
			app.Rate = app.AppliedRate * (app.PercentOfField / 100.0);
			app.TotalApplied = app.AppliedAcres * app.AppliedRate * hasFarmedAcres;
			return app.Rate;
		}
	}
}
