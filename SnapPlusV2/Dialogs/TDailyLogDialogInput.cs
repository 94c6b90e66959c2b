/*
 * Carries what the daily log dialog is given: the IsCafo flag, the application date, the lists
 * that fill its choices, and upper limits for acres, spreader volume and loads. With no
 * constructor, every list starts null until the caller sets it.
 */
using SnapPlus.DejaDAL;
using System.Collections.Generic;

namespace SnapPlusV2.Dialogs
{
    public class TDailyLogDialogInput
    {
        public bool IsCafo { get; set; }

		//1. DailyLog Values/Lists
        public string ApplicationDate { get; set; }
		public List<string> DriverList { get; set; }
		public List<string> FieldList { get; set; }
		public List<double> FieldAcresList { get; set; }
        public double AcresAppliedMax { get; set; }
        public List<string> ManureSourceList { get; set; }
        public double SpreaderVolumeMax { get; set; }
        public double LoadsMax { get; set; } 
		public List<string> SoilConditionsList { get; set; }
		public List<string> ApplicationList { get; set; }
	}

}
