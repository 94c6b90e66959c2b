/*
 * Passes tillage-name and management-string lookups through to GetLookup.Data, and decides from
 * fixed crop names whether a crop counts as perennial.
 */
using System;
using System.Collections.Generic;

namespace SnapPlus.Models {

	internal class R2CropMap : AbstractSnapPlusModel {

		public List<String> getTillageNameListForCrop(String r2CropName, int theZone) {
			return GetLookup.Data.getTillageNameListForCrop(r2CropName, theZone);
		}
		public String getR2ManagementString(String theCrop, String theTillage, String theZone) {
			return GetLookup.Data.getR2ManagementString(theCrop, theTillage, theZone);

		}
		/// <summary>
		/// Names are matched exactly and case-sensitively, except Idle Land, which ignores case;
		/// any name containing Red Clover counts unless it also contains seeding, so "Red Clover
		/// seeding" returns false.
		/// </summary>
		public bool isPerennial(String theCrop) {
			bool thePerennialBool = false;
			if(((theCrop == "Alfalfa") || (theCrop == "Alfalfa/Brome") || (theCrop == "Alfalfa (grassy, yr 3+)"))) {
				thePerennialBool = true;
			}
			if((theCrop.Contains("Red Clover") && !theCrop.Contains("seeding"))) {
				thePerennialBool = true;
			}
			if((theCrop == "CRP") || (theCrop.Equals("Idle Land", StringComparison.OrdinalIgnoreCase))) {
				thePerennialBool = true;
			}
			if((theCrop == "Grass Hay") || ((theCrop == ("Pasture/dry lot, sparse grass")))) {
				thePerennialBool = true;
			}

			return thePerennialBool;
		}
	}
}
