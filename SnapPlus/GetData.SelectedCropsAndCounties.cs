/*
 * Answers questions about the in-memory lists held by DataAccess.Data: which crops and counties
 * the user has selected, which field, contact and crop-category names exist, and whether a field's
 * soil still responds to P and K in a given year. Most methods filter one shared list, drop blank
 * or "None" names, and return strings sorted by List.Sort or Parsers.Data.SortNumericList. Several
 * lookups return a placeholder with ID Guid.Empty and the resolved farmID instead of null, so
 * callers test the ID. GetSelectedCropNamesList and GetSelectedCountyNamesList also write, adding
 * selected entries for names found in crop years or fields before reading the selected list back.
 * Many methods check isDatabaseActive() first and return null, -1 or an empty list when it is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Utility;
using System.Data.SQLite;
using SnapPlus.DejaDAL;
using SnapPlus.Abstract;

namespace SnapPlus
{

    public partial class GetData : AbstractSnapPlus
    {
        /**
         * returns true for every year that every field is responsive.
         **/
        public bool IsSoilResponsive(Fields field, int year)
        {
            // The answer starts as responsive; only high P and K readings across the window turn
            // it to false.
            bool theAnswer = true;

            // A field with no farm ID or no field ID counts as not responsive, so no data is read
            // for it.
            if (field.farmID.Equals(Guid.Empty) || field.ID.Equals(Guid.Empty))
                return false;

            /**
             * Get plan type
             **/
            GetData.Data.getFieldPlans(field.farmID, field.ID);


            /**
             * Get latest soil test
             **/
            string theDate = getSoilTestDate(field.farmID, field.ID, year);

            // is soil test up to date?
            DateTime planDateCompare = new DateTime(year - 1, 6, 1);
            // When DateTimeUtil.isSoilTestAgeValid rejects the latest test date against June 1 of
            // the year before the plan year, the field counts as responsive and no model results
            // are read.
            if (!DateTimeUtil.isSoilTestAgeValid(theDate, planDateCompare))
                return true;

            /**Get Crop years
             *
             *  Get all records that are within crop year window.
             **/
            Int32 cropYearStart = year - 4;
            // Crop-year records are requested for the five years from year-4 through year.
            List<CropYears> cropYearsList = getCropYears(
                field.farmID,
                field.ID,
                cropYearStart,
                year);
            try
            {
                // The window start becomes the plan year minus the number of crop-year records
                // found, so for plan year Y with three records the start is Y-3. Any exception
                // here, such as a null list, makes the field responsive.
                cropYearStart = year - cropYearsList.Count;
            }
            catch
            {
                return true;
            }

            /**
             * get model results and the highest soil interpetation values
             * for P and K for the responsive window
             **/
            List<ModelResultsNM> modelResultsNMList = GetData.Data.getModelResultsNM(
                            field.farmID,
                            field.ID,
                            cropYearStart,
                            year);
            // Both maxima start at 0, so with no model results they stay 0 and the field stays
            // responsive.
            Int32 maxP = 0;
            Int32 maxK = 0;
            foreach (ModelResultsNM model in modelResultsNMList)
            {
                maxP = Math.Max(maxP, model.SoilInterpP);
                maxK = Math.Max(maxK, model.SoilInterpK);
            }

            int k = maxK;
            SoilTestInterpretation pPhos = (SoilTestInterpretation)maxP;
            // Both the highest P and the highest K interpretation must reach 4 for a
            // non-responsive answer; P 4 with K 3 stays responsive. The cast to
            // SoilTestInterpretation and back leaves the number unchanged.
            if (k >= 4 && (int)pPhos >= 4)
                theAnswer = false;
            return theAnswer;
        }

        /**
         * Find a county in the list for the user.
         **/
        public SelectedCounties getSelectedCounty(string name)
        {
            // Stays null when the database is not active or no county name matches
            // case-insensitively.
            SelectedCounties item = null;
            if (isDatabaseActive())
            {
                item = DataAccess.Data.SelectedCountiesList.Find(f => f.countyName.Equals(name, StringComparison.OrdinalIgnoreCase));
            }
            return item;
        }

        /**
         * Find a crop in the list for the user.
         **/
        public SelectedCrops getSelectedCrop(string name)
        {
            SelectedCrops item = null;
            if (isDatabaseActive())
            {
                item = DataAccess.Data.SelectedCropsList.Find(f => f.cropName.Equals(name, StringComparison.OrdinalIgnoreCase));
            }
            return item;
        }

        public List<string> getDistinctCrops()
        {
            List<string> theList = new List<string>();
            // GroupBy then First keeps the first crop-year row for each distinct CropName.
            // Grouping is case-sensitive, so "Corn" and "corn" both appear in the sorted result.
            DataAccess.Data.CropYearsList
                .GroupBy(x => x.CropName)
                .Select(g => g.First())
                .ToList().ForEach(f =>
                {
                    theList.Add(f.CropName);
                });
            theList.Sort();
            return theList;
        }

        public List<string> getDistinctCounties()
        {
            List<string> theList = new List<string>();

            // Same distinct-then-sort pattern as getDistinctCrops, keyed on each field's County.
            DataAccess.Data.FieldsList
                .GroupBy(x => x.County)
                .Select(g => g.First())
                .ToList().ForEach(f =>
                {
                    theList.Add(f.County);
                });
            theList.Sort();
            return theList;
        }

        /**
         * Count of the selected counties for the user.
         **/
        public Int32 getSelectedCounties()
        {
            // -1 marks an inactive database, distinct from a real count of 0 selected counties.
            Int32 value = -1;
            if (isDatabaseActive())
            {
                value = DataAccess.Data.SelectedCountiesList.Count;
            }
            return value;
        }

        public List<string> fillSelectedCountiesList()
        {
            List<string> theList = new List<string>();
            // Blank names and "None" in any case are left out, and the rest are ordered by county
            // name.
            List<SelectedCounties> tempList = DataAccess.Data.SelectedCountiesList.FindAll(f => !string.IsNullOrWhiteSpace(f.countyName) && !f.countyName.Equals("None", StringComparison.OrdinalIgnoreCase));
            tempList.OrderBy(o => o.countyName)
                .ToList().ForEach(s =>
                {
                    theList.Add(s.countyName);
                });
            return theList;
        }

        public List<string> fillSelectedCropsList()
        {
            List<string> theList = new List<string>();
            List<SelectedCrops> tempList = DataAccess.Data.SelectedCropsList.FindAll(f => !string.IsNullOrWhiteSpace(f.cropName) && !f.cropName.Equals("None", StringComparison.OrdinalIgnoreCase));
            tempList.OrderBy(o => o.cropName)
                .ToList().ForEach(s =>
                {
                    theList.Add(s.cropName);
                });
            return theList;
        }

        public List<SelectedCounties> getSelectedCountiesList()
        {
            // Same filter and ordering as fillSelectedCountiesList, but returns the
            // SelectedCounties objects instead of their names.
            return DataAccess.Data.SelectedCountiesList.FindAll(f => !string.IsNullOrWhiteSpace(f.countyName) && !f.countyName.Equals("None", StringComparison.OrdinalIgnoreCase)).OrderBy(o => o.countyName).ToList();
        }

        public List<SelectedCrops> getSelectedCropsList()
        {
            return DataAccess.Data.SelectedCropsList.FindAll(f => !string.IsNullOrWhiteSpace(f.cropName) && !f.cropName.Equals("None", StringComparison.OrdinalIgnoreCase)).OrderBy(o => o.cropName).ToList();
        }

        public Int32 indexOfSelectedCountyName(string theName)
        {
            // theName goes to Parsers.Data.TrimIt by ref before the case-insensitive match. The
            // index refers to the unfiltered SelectedCountiesList and is -1 when nothing matches.
            Parsers.Data.TrimIt(ref theName);
            return DataAccess.Data.SelectedCountiesList
                    .FindIndex(Item => Item.countyName.Equals(theName, StringComparison.OrdinalIgnoreCase));
        }

        /**
         * Count of the selected crops for the user.
         **/
        public Int32 getSelectedCrops()
        {
            Int32 value = -1;
            if (isDatabaseActive())
            {
                value = DataAccess.Data.SelectedCropsList.Count;
            }
            return value;
        }

        public Int32 indexOfSelectedCropsName(string theName)
        {
            Parsers.Data.TrimIt(ref theName);
            // Unlike the county version this match is case-sensitive, so a name that differs only
            // in case returns -1.
            return DataAccess.Data.SelectedCropsList
                    .FindIndex(Item => Item.cropName.Equals(theName));
        }

        public List<string> fillCropsList(Guid farmID)
        {
            List<string> theList = new List<string>();
            farmID = getFarmID(farmID);
            // Every selected crop name is added, blank or "None" included, then ordered by
            // Parsers.Data.SortNumericList.
            foreach (SelectedCrops theCrop in DataAccess.Data.SelectedCropsList)
            {
                theList.Add(theCrop.cropName);
            }
            theList = Parsers.Data.SortNumericList(theList);
            return theList;
        }

        public List<string> fillFieldsList(Guid farmID)
        {
            farmID = getFarmID(farmID);
            // Keeps active fields with a non-empty ID from the whole FieldsList.
            List<Fields> tempList = DataAccess.Data.FieldsList.FindAll(f => !f.ID.Equals(Guid.Empty) && f.IsActive);
            List<string> theList = new List<string>();
            foreach (Fields field in tempList)
            {
                theList.Add(field.Name);
            }
            theList = Parsers.Data.SortNumericList(theList);
            return theList;
        }

        public List<string> fillFieldsList(Guid farmID, Boolean inactive)
        {
            List<string> theList = new List<string>();

            if (!isDatabaseActive())
                return theList;
           
            // Fields are ordered by AlphaNumericName here rather than by SortNumericList on Name.
            List<Fields> tempList = DataAccess.Data
                .FieldsList
                .FindAll(f => !f.ID.Equals(Guid.Empty))
                .OrderBy(o=> o.AlphaNumericName)
                .ToList();

            // Inactive fields are dropped only when inactive is false, and the filter keeps the
            // order already set.
            if (!inactive)
                tempList = tempList?.FindAll(f => f.IsActive);

            foreach (Fields field in tempList)
            {
                theList.Add(field.Name);
            }
            return theList;
        }

        public List<string> fillAllFieldsList(Guid farmID)
        {
            List<string> theList = new List<string>();
            farmID = getFarmID(farmID);
            // Unlike the other field-list methods here, this one keeps only fields of the farm
            // returned by getFarmID, and also skips blank names and "missing" in any case.
            DataAccess.Data.FieldsList.FindAll(f => f.farmID.Equals(farmID) && !f.ID.Equals(Guid.Empty) && !String.IsNullOrEmpty(f.Name) && !f.Name.Equals("missing", StringComparison.OrdinalIgnoreCase))
                .ToList().ForEach(s =>
                {
                    theList.Add(s.Name);
                });
            theList = Parsers.Data.SortNumericList(theList);
            return theList;
        }

        public List<string> fillActiveFieldsList(Guid farmID)
        {
            List<Fields> tempList = DataAccess.Data.FieldsList.FindAll(f => !f.ID.Equals(Guid.Empty) && f.IsActive);
            farmID = getFarmID(farmID);
            List<string> theList = new List<string>();
            foreach (Fields field in tempList)
            {
                theList.Add(field.Name);
            }
            theList = Parsers.Data.SortNumericList(theList);
            return theList;
        }

        public List<string> fillContactNamesList(Guid farmID)
        {
            // Contacts with a blank FullName are left out before the names are sorted.
            List<ContactNames> tempList = DataAccess.Data.ContactNamesList.FindAll(f => !string.IsNullOrWhiteSpace(f.FullName));
            farmID = getFarmID(farmID);
            List<string> theList = new List<string>();
            foreach (ContactNames contact in tempList)
            {
                theList.Add(contact.FullName);
            }
            theList = Parsers.Data.SortNumericList(theList);
            return theList;
        }

        public List<string> GetSelectedCropNamesList()
        {
            List<string> theList = new List<string>();
            if (isDatabaseActive())
            {
                // The resolved farm ID is stamped on any SelectedCrops entry created below.
                Guid farmID = getFarmID();
                // A crop-year name is only added to the selection when it also appears in this
                // lookup list.
                List<string> cropNames = GetLookup.Data.fillR2CropList();

                DataAccess.Data.CropYearsList
                    .GroupBy(x => x.CropName)
                    .Select(g => g.First())
                    .ToList()
                    .ForEach(my =>
                    {
                        // The first lookup check ignores case; the IndexOf check in the condition
                        // below is case-sensitive, so a name must also appear in exactly the same
                        // case to pass.
                        int index = cropNames.FindIndex(n => n.Equals(my.CropName, StringComparison.OrdinalIgnoreCase));
                        if (!string.IsNullOrWhiteSpace(my.CropName) &&
                                index >= 0 &&
                                !my.CropName.Equals("None", StringComparison.OrdinalIgnoreCase) &&
                                !my.CropName.Equals("None", StringComparison.OrdinalIgnoreCase) &&
                                cropNames.IndexOf(my.CropName) >= 0)
                        {
                            index = DataAccess.Data.SelectedCropsList.FindIndex(c => c.cropName.Equals(my.CropName, StringComparison.OrdinalIgnoreCase));
                            if (index < 0)
                            {
                                SelectedCrops newCrop = new SelectedCrops();
                                newCrop.farmID = farmID;
                                newCrop.cropName = my.CropName;
                                // New crops go through UpdateData.Data.AddToList with true,
                                // whereas new counties below are appended straight to
                                // SelectedCountiesList.
                                UpdateData.Data.AddToList(newCrop, true);
                            }
                        }
                    });

                // Names are read back from the whole selected list, skipping exact duplicates; the
                // single "None" that can remain is then removed case-sensitively before sorting.
                DataAccess.Data.SelectedCropsList.ForEach(c =>
                {
                    if (theList.IndexOf(c.cropName) < 0)
                        theList.Add(c.cropName);
                });
                theList.Remove("None");
                theList.Sort();
            }
            return theList;
        }

        public List<string> GetSelectedCountyNamesList()
        {
            List<string> theList = new List<string>();
            if (isDatabaseActive())
            {
                Guid farmID = getFarmID();
                List<string> countyNames = GetLookup.Data.fillCountyNamesList();

                DataAccess.Data.FieldsList
                    .GroupBy(x => x.County)
                    .Select(g => g.First())
                    .ToList()
                    .ForEach(my =>
                    {
                        // Each distinct field county must match the county lookup list, ignoring
                        // case, before it can be added.
                        int index = countyNames.FindIndex(n => n.Equals(my.County, StringComparison.OrdinalIgnoreCase));
                        if (!string.IsNullOrWhiteSpace(my.County) &&
                                index >= 0 &&
                                !my.County.Equals("None", StringComparison.OrdinalIgnoreCase) &&
                                !my.County.Equals("None", StringComparison.OrdinalIgnoreCase))
                        {
                            index = DataAccess.Data.SelectedCountiesList.FindIndex(c => c.countyName.Equals(my.County, StringComparison.OrdinalIgnoreCase));
                            if (index < 0)
                            {
                                SelectedCounties newCounty = new SelectedCounties();
                                newCounty.farmID = farmID;
                                newCounty.countyName = my.County;
                                // Adding directly to the shared list means later calls see this
                                // county as already selected and do not add it again.
                                DataAccess.Data.SelectedCountiesList.Add(newCounty);
                            }
                        }
                    });

                DataAccess.Data.SelectedCountiesList.ForEach(c =>
                {
                    // Unlike the crop version, read-back here keeps duplicates and "None" entries.
                    theList.Add(c.countyName);
                });
                theList.Sort();
            }
            return theList;
        }

        public List<string> GetSelectedCropNamesList(string theCrop)
        {
            List<string> theList = new List<string>();
            if (isDatabaseActive())
            {

                // Only a crop string starting with "Multiple" yields names; any other value gives
                // an empty list, and a null value throws.
                if (theCrop.StartsWith("Multiple"))
                {
                    theList = GetSelectedCropNamesList(); 
                }
            }

            return theList;
        }

        /**
         * returns an empty category if theCat is not found.
         **/
        public CropCategories getCropCategoryName(Guid farmID, string theName)
        {
            CropCategories item = null;
            farmID = getFarmID(farmID);
            // The search runs only when Parsers.Data.TrimIt returns false; a true result skips
            // straight to the placeholder.
            if (!Parsers.Data.TrimIt(ref theName))
            {
                item = DataAccess.Data.CropCategoriesList.Find(Item => Item.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
            }


            // An unknown or skipped name yields a placeholder with ID Guid.Empty rather than null.
            if (item == null)
            {
                item = new CropCategories();
                item.ID = Guid.Empty;
                item.farmID = farmID;
            }
            return item;
        }

        /**
         * Gets the whole list of selected crops.
         **/
        public List<SelectedCrops> getSelectedCrops(Guid farmID)
        {
            farmID = getFarmID(farmID);
            // ToList makes a new list holding the same SelectedCrops objects, so adding or
            // removing items leaves the shared list alone but editing an item changes it.
            return DataAccess.Data.SelectedCropsList.ToList();
        }

        public SelectedCrops getSelectedCropsByName(Guid farmID, string theName)
        {
            SelectedCrops item = null;
            farmID = getFarmID(farmID);
            try
            {
                if (!Parsers.Data.TrimIt(ref theName))
                {
                    // Entries whose ID is Guid.Empty are never returned by name, so a placeholder
                    // match falls through to a new placeholder.
                    item = DataAccess.Data.SelectedCropsList.Find(Item => Item.cropName.Equals(theName, StringComparison.OrdinalIgnoreCase) && !Item.ID.Equals(Guid.Empty));
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and the method still returns the Guid.Empty placeholder.
                Logging.Syslog.Log.WriteEntry(ex.Message, "GetData::getSelectedCropsByName()", Logging.Syslog.Log.Error);
            }
            if (item == null)
            {
                item = new SelectedCrops();
                item.ID = Guid.Empty;
                item.farmID = farmID;
            }
            return item;
        }
        /**
         * returns an empty crop if selCropID is not found.
         **/
        public SelectedCrops getSelectedCropsByID(Guid farmID, Guid selCropID)
        {
            SelectedCrops item = null;
            farmID = getFarmID(farmID);
            try
            {
                // A missing ID leaves item null, which is replaced by a placeholder below.
                item = DataAccess.Data.SelectedCropsList.Find(Item => Item.ID.Equals(selCropID));
            }
            catch (Exception ex)
            {
                Logging.Syslog.Log.WriteEntry(ex.Message, "GetData::getSelectedCropsByID()", Logging.Syslog.Log.Error);
            }

            if (item == null)
            {
                item = new SelectedCrops();
                item.ID = Guid.Empty;
                item.farmID = farmID;
            }
            return item;
        }

        public List<string> getCropNamesInCategory(Guid farmID, string catName)
        {
            List<string> theList = new List<string>();
            farmID = getFarmID(farmID);
            if (!string.IsNullOrWhiteSpace(catName))
            {
                // An unknown category name resolves to ID Guid.Empty, which the Guid overload
                // turns into an empty list.
                CropCategories category = getCropCategoryName(farmID, catName);
                theList = getCropNamesInCategory(farmID, category.ID);
            }
            // A blank catName skips the lookup, so the result is an empty list.
            theList = Parsers.Data.SortNumericList(theList);
            return theList;
        }

        public List<string> getCropNamesInCategory(Guid farmID, Guid categoryID)
        {
            string theModule = "getCropNamesInCategory";
            List<string> theList = new List<string>();
            farmID = getFarmID(farmID);
            try
            {
                // An empty category ID gives an empty list here, although getCropsInCropCategory
                // treats the same value as all selected crops.
                if (!categoryID.Equals(Guid.Empty))
                {
                    // Placeholders for cross-reference rows whose crop is missing have ID
                    // Guid.Empty and are filtered out; GroupBy keeps one entry per exact cropName.
                    getCropsInCropCategory(farmID, categoryID).FindAll(f => !f.ID.Equals(Guid.Empty))
                        .GroupBy(x => x.cropName)
                            .Select(g => g.First())
                            .ToList().ForEach(s =>
                            {
                                theList.Add(s.cropName);
                            });
                }
                theList = Parsers.Data.SortNumericList(theList);
            }
            catch (Exception ex)
            {
                string theMessage = ex.Message;
                // The error is logged under className plus the method name, and whatever names
                // were collected before the failure are returned.
                Logging.Syslog.Log.WriteEntry(theMessage, className + theModule, Logging.Syslog.Log.Error);
            }
            return theList;
        }

        public List<SelectedCrops> getCropsInCropCategory(Guid farmID, Guid categoryID)
        {
            List<SelectedCrops> theList = new List<SelectedCrops>();
            farmID = getFarmID(farmID);
            if (categoryID.Equals(Guid.Empty))
            {
                // An empty category ID means every selected crop.
                theList = getSelectedCrops(farmID);
            }
            else
            {
                // Each cross-reference row is resolved by selectedCropID; a missing crop adds a
                // Guid.Empty placeholder instead of being skipped, so the count matches the number
                // of rows.
                List<CropCategoriesXref> catList = DataAccess.Data.CropCategoriesXrefList.FindAll(Item => Item.cropCategoryID.Equals(categoryID));
                foreach (CropCategoriesXref refItem in catList)
                {
                    SelectedCrops theCrop = getSelectedCropsByID(farmID, refItem.selectedCropID);
                    theList.Add(theCrop);
                }
            }
            return theList;
        }

        public List<CropCategoriesXref> getCropCategoryCrops(Guid farmID, Guid cropCatID)
        {
            List<CropCategoriesXref> theList = new List<CropCategoriesXref>();
            // An empty category returns at once; otherwise rows must match both the resolved farm
            // and the category, unlike getCropsInCropCategory, which matches on category alone.
            if (cropCatID.Equals(Guid.Empty)) return theList;
            farmID = getFarmID(farmID);
            theList = DataAccess.Data.CropCategoriesXrefList.FindAll(Item => Item.farmID.Equals(farmID) && Item.cropCategoryID.Equals(cropCatID));
            return theList;
        }

        /**
         * gets a list of crop category names
         **/
        public List<string> fillCropCategoriesList(Guid farmID)
        {
            string theModule = "fillCropCategoriesList";
            List<string> theList = new List<string>();
            farmID = getFarmID(farmID);

            try
            {
                // Every category name is taken, blank ones included, before sorting with
                // Parsers.Data.SortNumericList.
                foreach (CropCategories catItem in DataAccess.Data.CropCategoriesList)
                {
                    theList.Add(catItem.Name);
                }
                theList = Parsers.Data.SortNumericList(theList);
            }
            catch (Exception ex)
            {
                string theMessage = ex.Message;
                // On failure the error is logged and the list built so far is returned.
                Logging.Syslog.Log.WriteEntry(theMessage, className + theModule, Logging.Syslog.Log.Error);
            }
            return theList;
        }
    }
}
