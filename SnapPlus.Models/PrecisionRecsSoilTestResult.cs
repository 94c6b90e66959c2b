/*
 * Holds one soil test's name, date, location, crop, yield range and nutrient values, and the full
 * constructor rounds both NI figures to one decimal place.
 */
using SnapPlus.Abstract;
using SnapPlus.Models;
using System;

namespace SnapPlus.Models
{
	public class PrecisionRecsSoilTestResult : AbstractSnapPlusModel
	{
		public string SoilTestName;
		public string SoilTestDate;
		public double Latitude;
		public double Longitude;

		public string Crop;
		public string YieldRange;
		public int PKCropDemand;

		public SnapPlus.Abstract.AbstractSnapPlus.NPKValues NPK;
		public double NI65;
		public double NI85;

		public PrecisionRecsSoilTestResult()
		{

		}

		/// <summary>
		/// constructor
		/// </summary>
		public PrecisionRecsSoilTestResult(string testName, string testDate, double lat, double longit, 
			string crop, string yieldGoal, int pkCropDemand, 
			AbstractSnapPlus.NPKValues npk, double ni65)
		{
			this.SoilTestName = testName;
			this.SoilTestDate = testDate;
			this.Latitude = lat;
			this.Longitude = longit;
			this.Crop = crop;
			this.YieldRange = yieldGoal;
			this.PKCropDemand = pkCropDemand;
			this.NPK = npk;
			// AwayFromZero moves exact halves away from zero, so 12.25 becomes 12.3 rather than
			// the banker's-rounding 12.2.
			this.NI65 = Math.Round(ni65, 1, MidpointRounding.AwayFromZero);
			// This uses the unrounded input scaled by 65/85, not the rounded NI65, so ni65 = 20
			// gives 15.294 and is stored as 15.3.
			this.NI85 = Math.Round(ni65 * 0.7647058823529411, 1, MidpointRounding.AwayFromZero);
		}
	}
}
