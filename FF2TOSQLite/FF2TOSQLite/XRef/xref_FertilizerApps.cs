/*
 * Maps legacy fertilizer application records to application rows, normalizing rate units and
 * season text and deriving a season code. Unlike the other converters here, a year of 0 is
 * accepted.
 */
using System;
using System.Collections.Generic;
namespace FF2TOSQLite.XRef
{
	internal class xref_FertilizerApps : IDisposable
	{
		~xref_FertilizerApps()
		{
			GC.SuppressFinalize(this);
		}
		public xref_FertilizerApps()
		{
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		public bool GetInsertObjList(List<SnapPlus.SnapPlusV1DAL.SnapFertilizerApps> dbObjList, out List<SnapPlus.BasicDAL.FertilizerApps> dbObjs)
		{
			string empty = Guid.Empty.ToString();
			dbObjs = new List<SnapPlus.BasicDAL.FertilizerApps>();
			foreach (SnapPlus.SnapPlusV1DAL.SnapFertilizerApps current in dbObjList)
			{
				if (!current.clientID.Equals(empty) && !current.farmID.Equals(empty) && !current.fieldID.Equals(empty) && current.seasonYear >= 0)
				{
					SnapPlus.BasicDAL.FertilizerApps fertilizerApps = new SnapPlus.BasicDAL.FertilizerApps
					{
						farmID = new Guid(current.farmID),
						fieldID = new Guid(current.fieldID)
					};
					// No source link is made here: sourceID stays the empty GUID and every row is
					// marked non-solid.
					fertilizerApps.sourceID = Guid.Empty;
					fertilizerApps.sourceName = current.fertName;
					fertilizerApps.CropYear = current.seasonYear;
					fertilizerApps.Incorp = current.fertAppIncorp;
					fertilizerApps.IsSolid = false;
					fertilizerApps.Rate = current.fertAppRate;
					fertilizerApps.RateUnits = current.fertAppRateUnits;
					// These are case-sensitive substring swaps, so "Tons" becomes "tons/acre" but
					// "tons" is left unchanged.
					fertilizerApps.RateUnits = fertilizerApps.RateUnits.Replace("Tons", "tons/acre");
					fertilizerApps.RateUnits = fertilizerApps.RateUnits.Replace("Gallons", "gals/acre");
					// "winter" in any case is stored as "Fall". Other text, such as "Early
					// spring", is kept as written but gets the FALL code below, because only exact
					// fall, spring and summer names are matched.
					fertilizerApps.Season = (current.fertAppDate.ToLower().Equals("winter") ? "Fall" : current.fertAppDate);
					string seasonName = fertilizerApps.Season.ToLower();
					if (seasonName.Equals("fall") || seasonName.Equals("winter"))
					{
						fertilizerApps.SeasonCode = SnapPlus.Utility.Const.FALL;
					}
					else if (seasonName.Equals("spring"))
					{
						fertilizerApps.SeasonCode = SnapPlus.Utility.Const.SPRING;
					}
					else if (seasonName.Equals("summer"))
					{
						fertilizerApps.SeasonCode = SnapPlus.Utility.Const.SUMMER;
					}
					else
					{
						fertilizerApps.SeasonCode = SnapPlus.Utility.Const.FALL;
					}
					// The applied rate starts equal to the entered rate over the whole field.
					// Total and acres are set to -1.0 rather than computed.
					fertilizerApps.AppliedRate = fertilizerApps.Rate;
					fertilizerApps.PercentOfField = 100.0;
					fertilizerApps.TotalApplied = -1.0;
					fertilizerApps.AppliedAcres = -1.0;
					dbObjs.Add(fertilizerApps);
				}
			}
			return true;
		}
	}
}
