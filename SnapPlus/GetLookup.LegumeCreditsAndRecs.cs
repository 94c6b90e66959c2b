/*
 * Looks up agronomic values in the in-memory lists of LookupDataAccess.Data: legume nitrogen
 * credits, crop abbreviations and names, R2 management strings and yield factors, crop
 * restrictions, and N and P2O5 recommendations. Most methods first trim their string inputs with
 * TrimIt, then search a list with case-insensitive name matches and take the first hit. Where
 * isA2809_2013 is true for the year, the 2013 tables are used instead of the older ones. Misses
 * are logged and returned as 0, an empty string, -999999.0 or -9999.0. getA2809LegumeCredit
 * converts numeric stand and regrowth codes and then calls getLegumeCredit, and getCropData_Nrec
 * can hand off to getCropData_MRTNrec.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;
using SnapPlus.LookupDAL;
using SnapPlus.Utility;

namespace SnapPlus
{
	public partial class GetLookup : AbstractSnapPlus
	{
		#region Public Methods and Operators
		public double getLegumeCredit(string theCrop, int cropYear, string theStand, bool theRegrowth, bool firstYearCredit, bool sandysoil)
		{
			// Int32.MinValue marks "no row found"; only notOverMin is tested later, so a matched
			// row is assumed to fill all three values.
			double LegumeCredit = 0, notOverMin = Int32.MinValue, overMin = Int32.MinValue, secondyear = Int32.MinValue;
			
			TrimIt(ref theCrop);
			TrimIt(ref theStand);
			
			// The year selects which legume table is searched; a row must match legume name, stand
			// density and the sandy flag, and only the first matching row is used.
			if (isA2809_2013(cropYear))
			{
				// check sandy also
				List<CropData_Legumes2013> c = LookupDataAccess.Data.CropData_Legumes2013List.FindAll(
					delegate(CropData_Legumes2013 Item) { return  Item.Legume.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Density.Equals(theStand,StringComparison.OrdinalIgnoreCase) && Item.IsSandy.Equals(sandysoil); });
				
				if (c.Count > 0)
				{
					notOverMin = c[0].NotOverMin;
					overMin = c[0].OverMin;
					secondyear = c[0].SecondYear;
				}
				
			}
			else
			{
				List<CropData_Legumes> c = LookupDataAccess.Data.CropData_LegumesList.FindAll(
					delegate(CropData_Legumes Item) { return  Item.Legume.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Density.Equals(theStand,StringComparison.OrdinalIgnoreCase) && Item.IsSandy.Equals(sandysoil); });
				
				if (c.Count > 0)
				{
					notOverMin = c[0].NotOverMin;
					overMin = c[0].OverMin;
					secondyear = c[0].SecondYear;
				}
			}
			
			// With no matching row the credit stays 0. Otherwise a first-year credit uses overMin
			// when theRegrowth is true and notOverMin when it is false, and a later-year credit
			// uses secondyear.
			if (!notOverMin.Equals(Int32.MinValue))
			{
				if (firstYearCredit)
				{
					if (theRegrowth)
						LegumeCredit = overMin;
					else
						LegumeCredit = notOverMin;
				}
				else
				{
					LegumeCredit = secondyear;
				}
			}
			
			return LegumeCredit;
		}
		
		public double getA2809LegumeCredit(string theCrop, int theYear, int theStand, int theRegrowth, bool firstYearCredit, string subsoilGroup)
		{
			TrimIt(ref theCrop);
			TrimIt(ref subsoilGroup);
			
			// Non-hay legumes are forced to stand code 0 and regrowth code 0, so they are treated
			// as a "good" stand with rgr true.
			if (Data.IsNotHayLegume(theCrop,theYear))
			{
				theStand = 0;
				theRegrowth = 0;
			}
			
			string theStandStr = "";
			// Codes 0, 1 and 2 map to "good", "fair" and "poor"; any other value, such as -1 or 5,
			// falls back to "good".
			switch (theStand)
			{
				case 0:
				    theStandStr = "good";
					break;
				case 1:
					theStandStr = "fair";
					break;
				case 2:
					theStandStr = "poor";
					break;
				default:
					theStandStr = "good";
					break;
			}
			
			// rgr is true only for regrowth code 0. For example, theRegrowth 1 gives false, so a
			// first-year credit reads the notOverMin column.
			bool rgr = ( theRegrowth.Equals(0));
			
			bool sandy;
			// The subsoil letter that counts as sandy depends on the table era, and the comparison
			// is exact and case-sensitive, so "s" is not sandy.
			if (isA2809_2013(theYear))
				sandy = subsoilGroup.Equals("S"); // Coarse & Medium Textures
			else
				sandy = subsoilGroup.Equals("E");		// Group E, Sands
			

			return getLegumeCredit(theCrop, theYear, theStandStr, rgr, firstYearCredit, sandy);
		}
		
		public string getCropAbbrev(string theCrop)
		{
			string cropAbbrev = "";
			// When TrimIt returns true, the empty abbreviation is returned without searching.
			if (TrimIt(ref theCrop))
				return cropAbbrev;
			
			var idx = LookupDataAccess.Data.CropData_R2ManagementList.FindIndex(
				delegate(CropData_R2Management r) { return  r.CropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase); });
			// Only the first row whose crop name matches is used, even when several zone or
			// tillage rows share that name. A miss is logged only for names that are not empty or
			// none.
			if (idx >= 0)
			{
				cropAbbrev = LookupDataAccess.Data.CropData_R2ManagementList[idx].CropAbbr;
			}
			else if (!Parsers.Data.isEmptyOrNone(theCrop))
			{
				string prob = "getCropAbbrev('" + theCrop + "') - Can't find crop abbreviation.";
				Log.WriteEntry(prob, DebugLevel, Log.Warning);
			}
			
			return cropAbbrev;
		}
		
		public string getCropNameFromAbbrev(string theAbbr)
		{
			string cropName = "";
			TrimIt(ref theAbbr);
			
		// Rows are filtered by abbreviation without regard to case and grouped by CropName,
		// keeping the first row of each group, so the list holds one entry per distinct crop name.
		var list = (from r in LookupDataAccess.Data.CropData_R2ManagementList.FindAll(
				item => item.CropAbbr.Equals(theAbbr, StringComparison.OrdinalIgnoreCase))
		                    group r by r.CropName into g
		                    select g.First()).ToList();
		
			
			int list_count = list.Count;
			if (list_count > 0)
			{
				int whichOne = 0;

				if (list_count > 1)
				{
					var index = list.FindIndex(z => z.Equals(theAbbr));
					if (index >= 0)
					{
						whichOne = index;
					}
				}
				
				cropName = list[whichOne].CropName;
			
				// When several distinct crop names share the abbreviation, the count and the
				// chosen index are logged at Info level so that the choice can be traced.
				if (list_count > 1)
				{
					string prb = "GetLookup::getCropNameFromAbbrev('" + theAbbr + "') - " + list_count + " matches.";
					string des = "Using [" + whichOne + "] " + cropName;
					Log.WriteEntry(prb, des, Log.Info);
				}
				
			}
			else
			{
				string prob = "Can't find a crop name using the abbreviation '" + theAbbr + "'";
				Log.WriteEntry(prob, "getCropNameFromAbbrev('" + theAbbr + "')", 2, Log.Info);
			}
			
			return cropName;
		}
		
		public string getLegumeCoverCrop(string theCrop)
		{
			string cropAbbrev = "";
			// An input that TrimIt reports on returns an empty string without calling
			// getA2809Crop.
			if (TrimIt(ref theCrop))
				return cropAbbrev;
			
			cropAbbrev = getA2809Crop(theCrop, 2018,3);  // get the abbreviation for a legume cover

			return cropAbbrev;
		}
		
		
		public string getR2ManagementString(string theCrop, string theTillage, string theZone)
		{
			string r2ManageStr = "";
			TrimIt(ref theCrop);
			TrimIt(ref theTillage);
			TrimIt(ref theZone);
			// A zone that cannot be parsed becomes 0, so the search then matches only rows whose
			// Zone is 0.
			int.TryParse(theZone, out int intZone);
			
			// Crop, zone and tillage must all match. The first such row supplies the string, and a
			// miss is logged and leaves the result empty.
			var r = LookupDataAccess.Data.CropData_R2ManagementList.Find(Item => Item.CropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Zone.Equals(intZone) && Item.Tillage.Equals(theTillage, StringComparison.OrdinalIgnoreCase));
			if (r != null)
			{
				r2ManageStr = r.R2String;
			}
			else
			{
				string prob = "getR2ManagementString(Crop:'" + theCrop + "', Tillage:'" + theTillage + "', Zone:'" + theZone + "') - Can't find R2 management string.";
				Log.WriteEntry(prob, DebugLevel, Log.Warning);
			}
			return r2ManageStr;
		}
		
		public CropData_R2Management getCropData_R2Management(string theCrop)
		{
			// This match does not trim the input and is case-sensitive, unlike the other crop-name
			// lookups here. List.Find returns null when no row matches.
			return LookupDataAccess.Data.CropData_R2ManagementList.Find(f => f.CropName.Equals(theCrop));
		}
		
		public List<CropData_R2Management> getCropData_R2Managements(int theZone)
		{
			List<CropData_R2Management> retList = new List<CropData_R2Management>();
			
			// For zones 1 and 4, only that zone's rows are returned, sorted by crop name and
			// tillage. Any other zone returns every row, sorted also by the two A2809 crop fields.
			if (theZone.Equals(1) || theZone.Equals(4))
			{
				 retList = (from l in LookupDataAccess.Data.CropData_R2ManagementList.FindAll(f => f.Zone.Equals(theZone)) orderby l.CropName, l.Tillage select l).ToList();
			}
			else
			{
				 retList = (from l in LookupDataAccess.Data.CropData_R2ManagementList orderby l.CropName, l.A2809Crop, l.A2809Crop2, l.Tillage   select l).ToList();
			}
			
			return retList;
		}
		
		public List<CropData_R2Management> getCropData_R2Management(string[] myList)
		{
			// Rows are kept when their CropAbbr is exactly one of the given strings
			// (case-sensitive) and are sorted by abbreviation; an empty array yields an empty
			// list.
			return (from l in LookupDataAccess.Data.CropData_R2ManagementList.FindAll(f => myList.Contains(f.CropAbbr)) orderby l.CropAbbr  select l).ToList<CropData_R2Management>();
		}
		
		public double getR2ManagementYieldFactor(string theCrop, string theTillage, string theZone, int cropNum)
		{
			double r2yieldFac = 0;
			TrimIt(ref theCrop);
			TrimIt(ref theTillage);
			TrimIt(ref theZone);
			int.TryParse(theZone, out int intZone);
			var r = LookupDataAccess.Data.CropData_R2ManagementList.Find(Item => Item.CropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Zone.Equals(intZone) && Item.Tillage.Equals(theTillage, StringComparison.OrdinalIgnoreCase));
			if (r != null)
			{
				// cropNum 1 selects YieldFactor1, and every other value, including 0, selects
				// YieldFactor2.
				r2yieldFac = (cropNum == 1) ? r.YieldFactor1 : r.YieldFactor2;
			}
			else
			{
				string prob = "getR2ManagementYieldFactor(Crop:'" + theCrop + "', Tillage:'" + theTillage + "', Zone:'" + theZone + "') - Can't find R2 management string.";
				Log.WriteEntry(prob, DebugLevel, Log.Warning);
			}
			return r2yieldFac;
		}
		
		public double getR2YieldFactor(string theCrop, int whichCrop)
		{
			double r2Factor = 0.0;
			TrimIt(ref theCrop);

			// Unlike getR2ManagementYieldFactor, this ignores zone and tillage and reads the first
			// row with the crop name. whichCrop 1 selects YieldFactor1, and any other value
			// selects YieldFactor2.
			int idx = LookupDataAccess.Data.CropData_R2ManagementList.FindIndex(
				delegate(CropData_R2Management r) { return  r.CropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase); });
			if (idx >= 0)
			{
				if (whichCrop == 1)
					r2Factor = LookupDataAccess.Data.CropData_R2ManagementList[idx].YieldFactor1;
				else
					r2Factor = LookupDataAccess.Data.CropData_R2ManagementList[idx].YieldFactor2;
			}
			else
			{
				string err = "Problem getting R2 yield goal for " + theCrop + "[" + whichCrop + "]";
				Log.WriteEntry(err, Log.Error);
			} 
			
			return r2Factor;
			
		}
		
		public List<CropData_Restrictions> getCropData_Restrictions()
		{
			// All restriction rows are returned, ordered by Name.
			return (from l in LookupDataAccess.Data.CropData_RestrictionsList orderby l.Name select l).ToList<CropData_Restrictions>();
		}
		
		
		
		public double getCropData_Nrec(string theCrop, int cropYear, string prevCrop, string yieldGoalLow, bool isIrrigated, string yieldPotential, string subsoilGroup, double OM, double priceRatio, int MRTNRange)
		{
			// -999999.0 is returned when the crop or the yield goal is missing or no table row
			// fits. A missing organic matter value returns -9999.0 instead.
			double Nrec = -999999.0;
			
			if (TrimIt(ref theCrop))
			{
				string err = "Problem cannot lookup N rec, missing crop.";
				Log.WriteEntry(err, 3);
				return Nrec;
			}
			
			TrimIt(ref prevCrop);
			TrimIt(ref yieldGoalLow);
			TrimIt(ref yieldPotential);
			TrimIt(ref subsoilGroup);
			
			if (Parsers.Data.isEmptyOrNone(theCrop))
			{
				return -999999.0;
			}
			
			if (Parsers.Data.isEmptyOrNone(yieldGoalLow))
			{
				string err = "getCropData_Nrec::Missing yield goal " + theCrop + ":" + cropYear;
				Log.WriteEntry(err, Log.Error);
				return Nrec;
			}
			double ygLow = 0;
			double.TryParse(yieldGoalLow, out ygLow);
			// Both the yield goal and the organic matter are rounded to one decimal, with
			// midpoints away from zero, before the range tests; for example, 150.25 becomes 150.3
			// and 3.25 becomes 3.3.
			ygLow = Math.Round(ygLow, 1,MidpointRounding.AwayFromZero);
			OM = Math.Round(OM, 1,MidpointRounding.AwayFromZero);
			
				// 2013-era years for MRTN crops use the MRTN rate. Years before MRTN_FIRST_YEAR
				// and non-MRTN crops use the tables. Any remaining case is an MRTN crop outside
				// the 2013 check, and it also goes to MRTN.
				if (isA2809_2013(cropYear) && getCropData_UsesMRTN(theCrop, cropYear))
				{
					Nrec = getCropData_MRTNrec(theCrop, cropYear, priceRatio, MRTNRange, prevCrop, isIrrigated, yieldPotential, subsoilGroup);
				}
				else if (cropYear < MRTN_FIRST_YEAR || !getCropData_UsesMRTN(theCrop, cropYear))
				{
				
					string cropN = theCrop.ToLower();
					// Irrigated grain corn on a subsoil group without "E" is forced to yield
					// potential "1". This test lowercases the name, but the hasPotential test
					// below is case-sensitive.
					if (cropN.Contains("corn") && !cropN.Contains("sweet") && !subsoilGroup.Contains("E") && isIrrigated ){
						yieldPotential = "1";
					}
					
					// Only names containing "Corn" with a capital C and not containing "popcorn"
					// or "sweet" get the yield-class filtering below.
					bool hasPotential = theCrop.Contains("Corn") && !theCrop.Contains("popcorn") && !theCrop.Contains("sweet");
					string classStr = "";
					
					if (isA2809_2013(cropYear))
					{
						if (OM <= 0)
						{
							string err = "Problem cannot lookup N rec, bad or missing organic matter value " + OM + " for " + theCrop + ":" + cropYear;
							Log.WriteEntry(err, Log.Warning);
							return -9999.0;
						}

						// In the 2013 table the yield range is inclusive at both ends, while
						// organic matter must fall in the half-open range from SoilOMLow up to but
						// not including SoilOMHigh.
						var l = LookupDataAccess.Data.CropData_NRec2013List.FindAll(
								delegate(CropData_NRec2013 Item) { return  Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && ygLow <= Item.High && Item.SoilOMLow <= OM && OM < Item.SoilOMHigh ;});
						if (l.Count <= 0)
						{
						    l = LookupDataAccess.Data.CropData_NRec2013List.FindAll(
								delegate(CropData_NRec2013 Item) { return  Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && ygLow <= Item.High && Item.SoilOMLow <= OM && OM < Item.SoilOMHigh ;});
						}

						if (l.Count > 0)
							Nrec = l[0].Value;
					}
					else
					{
						if (OM <= 0)
						{
							string err = "Problem cannot lookup N rec, bad or missing organic matter value " + OM + " for " + theCrop + ":" + cropYear;
							Log.WriteEntry(err, Log.Warning);
							return -9999.0;
						}

						// The older table first requires the yield goal to fall below High and the
						// row's subsoil group to contain the given one. The fallback includes High
						// and drops the subsoil test; for example, a yield goal exactly equal to a
						// row's High is found only by the fallback.
						var l = LookupDataAccess.Data.CropData_NRecList.FindAll(
								delegate(CropData_NRec Item) { return  Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && ygLow < Item.High && Item.SoilOMLow <= OM && OM < Item.SoilOMHigh
									   && Item.SubsoilGroup.Contains(subsoilGroup);})  ;
						
						if (l.Count <= 0)
						{
						    l = LookupDataAccess.Data.CropData_NRecList.FindAll(
								delegate(CropData_NRec Item) { return  Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && ygLow <= Item.High && Item.SoilOMLow <= OM && OM < Item.SoilOMHigh ;});
						}

						if (hasPotential)
						{
							// On group E subsoils, corn rows are chosen by the irrigation flag,
							// stored as the text "true" or "false".
							if (subsoilGroup.Equals("E"))  // corn sands are by irrigated ect
							{
								classStr = (isIrrigated ? "true" : "false");
								l = l.FindAll(
									delegate(CropData_NRec Item) {return Item.YieldClass.Equals(classStr); });
							}
							else		// other corns are by yield potential
							{
								int iyp = 0;
								int.TryParse(yieldPotential, out iyp);
								if (String.IsNullOrWhiteSpace(yieldPotential))
									yieldPotential = "1";
								
								// A yield potential that cannot be parsed becomes 0 and selects
								// class "1,2". Values of 3 or more select "3,4"; for example, "3"
								// gives "3,4".
								classStr = (iyp <= 2 ? "1,2" : "3,4");
								l =  l.FindAll( delegate(CropData_NRec Item) {return Item.YieldClass.Equals(classStr); });
							}
						}
						
						// If the class filter removes every row, Nrec keeps its -999999.0
						// sentinel.
						if (l.Count > 0)
							Nrec = l[0].Value;
					}
					
				}
				else
				{
					Nrec = getCropData_MRTNrec(theCrop, cropYear, priceRatio, MRTNRange, prevCrop, isIrrigated, yieldPotential, subsoilGroup);
				}
			return Nrec;
		}

		public double getCropData_P2O5rec(string theCrop, int cropYear, string yieldGoalLow, string subsoilGroup, string PInterp)
		{
			
			double P2O5Rec = 0;
			// TrimIt returning true means there is no crop, so the method logs the problem and
			// returns the -999999.0 sentinel.
			if (TrimIt(ref theCrop))
			{
				string err = "Missing crop.";
				Log.WriteEntry(err, 3);
				return -999999.0;
			}
			
			TrimIt(ref yieldGoalLow);
			TrimIt(ref subsoilGroup);
			TrimIt(ref PInterp);
			
			if (Parsers.Data.isEmptyOrNone(theCrop))
			{
				return -999999.0;
			}
			
			if (Parsers.Data.isEmptyOrNone(yieldGoalLow))
			{
				string err = "getCropData_P2O5rec::Missing yield goal " + theCrop + ":" + cropYear + ".";
				Log.WriteEntry(err, Log.Error);
				return -999999.0;
			}
			
			double ygLow = -1;
			try
			{
				ygLow = 0;
				double.TryParse(yieldGoalLow, out ygLow);
				ygLow = Math.Round(ygLow, 1,MidpointRounding.AwayFromZero);
				// After rounding, a yield goal must lie between 0 and 9999.99; an out-of-range
				// value is logged and returns the sentinel.
				if ((ygLow < 0) || (ygLow > 9999.99))
				{
					string err = cropYear + ":" + theCrop + " Bad yield goal low value - " + yieldGoalLow;
					Log.WriteEntry(err,Log.Error);
					return -999999.0;
				}
				
				
			} catch {
				string err = cropYear + ":" + theCrop + " Bad yield goal low format - " + yieldGoalLow;
				Log.WriteEntry(err,Log.Error);
				return -999999.0;
			}
			
			if (isA2809_2013(cropYear))
			{
				// In the 2013 table the rows must match the crop name and the P soil-test level
				// exactly, with the yield goal inclusive between Low and High.
				var cd = LookupDataAccess.Data.CropData_P2O5Rec2013List.FindAll(
					delegate(CropData_P2O5Rec2013 Item) { return  Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && Item.High >= ygLow && Item.SoilTestLevel.Equals(PInterp); });
				if (cd.Count <= 0)
				{
					cd = LookupDataAccess.Data.CropData_P2O5Rec2013List.FindAll(
					delegate(CropData_P2O5Rec2013 Item) { return  Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && ygLow <= Item.High && Item.SoilTestLevel.Equals(PInterp); });
					if (cd.Count <= 0)
					{
						string err = "Problem " + cropYear + ":" + theCrop + ":" + PInterp + "  cannot get P recommendation. Check yield goal range with low end " + yieldGoalLow + ".";
						Log.WriteEntry(err, Log.Error);
						return -999999.0;
					}
				}
				// The first matching row's value is converted to an integer before it is stored as
				// the recommendation.
				P2O5Rec = Convert.ToInt32(cd[0].Value);
			}
			else
			{
				// The older table searches first with a half-open yield range and then with an
				// inclusive one, both filtered by subsoil group. It then falls back to the 2013
				// table without a subsoil filter.
				var cd = LookupDataAccess.Data.CropData_P2O5RecList.FindAll(
					delegate(CropData_P2O5Rec Item) { return  Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && ygLow < Item.High && Item.SoilTestLevel.Equals(PInterp) && Item.SubsoilGroup.Contains(subsoilGroup); });
				
				List<CropData_P2O5Rec2013> cd2013 = new List<CropData_P2O5Rec2013>();
				if (cd.Count <= 0)
				{
					cd = LookupDataAccess.Data.CropData_P2O5RecList.FindAll(
					    delegate(CropData_P2O5Rec Item) { return  Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && ygLow <= Item.High && Item.SoilTestLevel.Equals(PInterp) && Item.SubsoilGroup.Contains(subsoilGroup); });
				
					if (cd.Count <= 0)
					{
						cd2013 = LookupDataAccess.Data.CropData_P2O5Rec2013List.FindAll(
							delegate(CropData_P2O5Rec2013 Item) { return  Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && Item.High >= ygLow && Item.SoilTestLevel.Equals(PInterp); });
						if (cd2013.Count > 0)
						{
							// A value taken from the 2013 fallback returns at once, so it skips
							// the clamp to zero below.
							P2O5Rec = Convert.ToInt32(cd2013[0].Value);
							return P2O5Rec;
						}
						string err = "Problem " + cropYear + ":" + theCrop + ":" + PInterp + ":" + subsoilGroup + ", cannot get P recommendation. Check yield goal range with low end " + yieldGoalLow + ".";
						Log.WriteEntry(err, Log.Error);
						return -999999.0;
					}
				}
				P2O5Rec = Convert.ToInt32(cd[0].Value);
			}
			
			// Negative recommendations from the tables are clamped to 0.
			if (P2O5Rec < 0) P2O5Rec = 0;
			
			return P2O5Rec;
		}
	     #endregion
	}
}
