using System;

namespace SnapPlus.Models {
	/// <summary>
	/// Small data structure for passing information between Havest and Manure Apps
	/// </summary>
	[Serializable]
	public class ManureAppParamsRec {
		public int CropYear;
		public string sourceID;
		public string sourceName;
		public string ManureType;
		public String ApplicationSeason;
		public double TotalP;
		public double PctSolubleP;
		public bool Solid;					// True = solid, False = liquid
		public bool FrozenGround;
		public int Incorp;
		public double pctWater;
		public double pctDryMatter;
		public double totalDryMatter;      
		public double Rate;
		public double TotalAmount;
		public double Ncredits;
		public double P2O5credits;
		public double K2Ocredits;
		public double availN;
		public double availNIncorp;
		public double availP;
		public double availK;
		/// <summary>
		/// Public parameterless constructor leaves every field at its default, so a caller must set
		/// CropYear, source and rates before passing the record on. Solid uses true for solid
		/// manure.
		/// </summary>
		public ManureAppParamsRec() { }
	}
}
