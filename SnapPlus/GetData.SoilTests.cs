using System;
using System.Collections.Generic;
using System.Linq;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;

namespace SnapPlus {
    /// <summary>
    /// SNAPData class. (holds all of the SNAP data)
    /// </summary>
    public partial class GetData : AbstractSnapPlus {

        /// <summary>
        /// gets the last soil test.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="cropYear">The crop year.</param>
        /// <returns>the latest SoilTests</returns>
        public SoilTests getLastSoilTest(Guid farmID, Guid fieldID, int cropYear) {
            // A crop year below 1981 is read as no year limit, so every test valid up to 2099 is
            // considered. For example, 0 becomes 2099.
            if (cropYear < 1981) {
                cropYear = 2099;
            }
            farmID = getFarmID(farmID);
            //get the soil test, filtered by the farm and field IDs also ensure that we have a valid year
            var theTests = DataAccess.Data.SoilTestsList.FindAll(f => f.farmID.Equals(farmID) &&
                                                                      f.fieldID.Equals(fieldID) &&
                                                                      f.FirstValidYear >= 00 &&
                                                                      f.FirstValidYear <= cropYear).OrderByDescending(o => o.TestDate).ToList();

            // The tests are ordered by the TestDate string, so the first one is the newest only
            // while dates are stored as year-month-day text, such as 2015-04-30.
            SoilTests theTest = null;
            if (theTests.Count > 0) {
                theTest = theTests[0];
            }
            // Callers always get an object back, never null. When nothing matches, it is a
            // placeholder with ID Guid.Empty and an empty TestDate.
            if (theTest == null) {
                theTest = new SoilTests();
                theTest.ID = Guid.Empty;
                theTest.TestDate = "";
            }
            return theTest;
        }

        /// <summary>
        /// Gets the last soil test.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="startYear">The start year.</param>
        /// <param name="endYear">The end year.</param>
        /// <returns>
        /// The SoilTests.
        /// </returns>
        public SoilTests getLastSoilTest(Guid farmID, Guid fieldID, int startYear, int endYear) {
            farmID = getFarmID(farmID);
            // When neither year is 1981 or later, passing 0 makes the single-year overload search
            // up to 2099.
            if (startYear < 1981 && endYear < 1981) {
                return getLastSoilTest(farmID, fieldID, 0);
            }
            // When only one year is 1981 or later, that year alone becomes the upper limit for
            // FirstValidYear.
            if (startYear < 1981) {
                return getLastSoilTest(farmID, fieldID, endYear);
            }
            if (endYear < 1981) {
                return getLastSoilTest(farmID, fieldID, startYear);
            }

            // The range filter below expects startYear to be no greater than endYear.
            SnapMath.getMinMax(ref startYear, ref endYear);
            //get the soil tests, filtered by the farm and field IDs and which must be >= to the startYear and <= to the endYear or between the startYear and endYear
            var theTests = DataAccess.Data.SoilTestsList.FindAll(f => f.farmID.Equals(farmID) &&
                                                                      f.fieldID.Equals(fieldID) &&
                                                                      f.FirstValidYear >= startYear &&
                                                                      f.FirstValidYear <= endYear).OrderByDescending(o => o.TestDate).ToList();
            //we want to get the newest soil test which will be the first element when ordered by descending date, otherwise
            //an empty soil test is returned.
            SoilTests theTest = null;
            if (theTests.Count > 0) {
                theTest = theTests[0];
            }
            // When nothing matches, the same placeholder as the single-year overload is returned:
            // ID Guid.Empty and an empty TestDate.
            if (theTest == null) {
                theTest = new SoilTests();
                theTest.ID = Guid.Empty;
                theTest.TestDate = "";
            }
            return theTest;
        }

        /// <summary>
        /// Gets the soil tests.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="soilTestDate">The soil test date.</param>
        /// <returns>
        /// The soil tests.
        /// </returns>
        public SoilTests getSoilTests(Guid farmID, Guid fieldID, string soilTestDate) {
            // Returns null while the database is inactive, unlike the placeholder returned when no
            // test matches.
            if (!Data.isDatabaseActive()) {
                return null;
            }
            //get the soil test, filtered by the field ID and the soilTestDate
            var theTest = DataAccess.Data.SoilTestsList.Find(f => f.fieldID.Equals(fieldID) && f.TestDate.Equals(soilTestDate));
            farmID = getFarmID(farmID);
            // The placeholder keeps the resolved farm ID so it can later be saved against the
            // right farm. The match itself uses only the field ID and the exact TestDate text.
            if (theTest == null) {
                theTest = new SoilTests();
                theTest.ID = Guid.Empty;
                theTest.farmID = farmID;
            }
            return theTest;
        }


        /// <summary>
        /// Gets the soil tests.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <returns>
        /// The soil tests.
        /// </returns>
        public List<SoilTests> getSoilTests(Guid farmID) {
            farmID = getFarmID(farmID);
            // The date bounds are compared as text, which matches calendar order only for
            // year-month-day strings. Dates outside 1981-01-01 to 2099-12-31 are dropped.
            return DataAccess.Data.SoilTestsList.FindAll(f =>
                                                          f.farmID.Equals(farmID) &&
                                                         string.Compare(f.TestDate, "1981-01-01") >= 0 &&
                                                         string.Compare(f.TestDate, "2099-12-31") <= 0
                                                         ).OrderByDescending(f => f.TestDate).ToList();
        }

        /// <summary>
        /// Gets the soil tests.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="startYear">The start year.</param>
        /// <param name="endYear">The end year.</param>
        /// <param name="ascending">if set to <c>true</c> [ascending].</param>
        /// <returns></returns>
        public List<SoilTests> getSoilTests(Guid farmID, Guid fieldID, int startYear, int endYear, bool ascending) {

            farmID = getFarmID(farmID);
            // The range filter below expects startYear to be no greater than endYear.
            SnapMath.getMinMax(ref startYear, ref endYear);

            //get the soil tests, filtered by the farm and field IDs and whose first valid year lies between the startYear and endYear
            var theTests = DataAccess.Data.SoilTestsList.FindAll(f =>
                                                                    f.farmID.Equals(farmID) &&
                                                                    f.fieldID.Equals(fieldID) &&
                                                                    f.FirstValidYear >= startYear &&
                                                                    f.FirstValidYear <= endYear
                                                                  ).OrderBy(Item => Item.TestDate).ToList();
            // The list from the query is already ascending, so only the descending case changes
            // its order.
            if (ascending) {
                theTests = theTests.OrderBy(Item => Item.TestDate).ToList();
            } else {
                theTests = theTests.OrderByDescending(Item => Item.TestDate).ToList();
            }
            return theTests;
        }

        /// <summary>
        /// Gets the soil tests.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <returns>
        /// The soil tests.
        /// </returns>
        public List<SoilTests> getSoilTests(Guid farmID, Guid fieldID) {
            farmID = getFarmID(farmID);
            // Same inclusive text-date bounds as the farm-wide overload, narrowed to a single
            // field.
            return DataAccess.Data.SoilTestsList.FindAll(f =>
                                                         f.farmID.Equals(farmID) &&
                                                         f.fieldID.Equals(fieldID) &&
                                                         string.Compare(f.TestDate, "1981-01-01") >= 0 &&
                                                         string.Compare(f.TestDate, "2099-12-31") <= 0
                                                         ).OrderByDescending(o => o.TestDate).ToList();

        }

        /// <summary>
        /// Gets the soil tests.
        /// </summary>
        /// <param name="farmID">Farm ID.</param>
        /// <param name="year">Year.</param>
        /// <returns>SoilTests, filtered</returns>
        public List<SoilTests> getSoilTests(Guid farmID, int year) {
            farmID = getFarmID(farmID);
            // The year is matched anywhere in the TestDate text, not only as the leading year
            // part.
            return DataAccess.Data.SoilTestsList.FindAll(f =>
                                                         f.farmID.Equals(farmID) &&
                                                         f.TestDate.Contains(year.ToString())
                                                         ).OrderByDescending(o => o.TestDate).ToList();
        }

        /// <summary>
        /// Gets the soil tests.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldIDs">The field I ds.</param>
        /// <param name="firstYear">The first year.</param>
        /// <param name="lastYear">The last year.</param>
        /// <returns>
        /// The soil tests.
        /// </returns>
        public List<SoilTests> getSoilTests(Guid farmID, List<Guid> fieldIDs, int firstYear, int lastYear) {
            farmID = getFarmID(farmID);
            Utility.SnapMath.getMinMax(ref firstYear, ref lastYear);
            // A test is kept when its field appears anywhere in fieldIDs. The farm ID is not part
            // of this filter, and an empty fieldIDs list returns nothing.
            return DataAccess.Data.SoilTestsList.FindAll(f =>
                                                         fieldIDs.IndexOf(f.fieldID) >= 0 &&
                                                         f.FirstValidYear >= firstYear &&
                                                         f.FirstValidYear <= lastYear                                                         
                                                         ).OrderByDescending(o => o.TestDate).ToList();
        }
        /// <summary>
        /// Gets the soil tests.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldIDs">The field I ds.</param>
        /// <param name="firstDate">The first date.</param>
        /// <param name="lastDate">The last date.</param>
        /// <returns>
        /// The soil tests.
        /// </returns>
        public List<SoilTests> getSoilTests(Guid farmID, List<Guid> fieldIDs, string firstDate, string lastDate) {
            farmID = getFarmID(farmID);
            // Both date bounds are inclusive and compared as text, so firstDate and lastDate must
            // use the same year-month-day form as TestDate.
            return DataAccess.Data.SoilTestsList.FindAll(f =>
                                                         fieldIDs.IndexOf(f.fieldID) >= 0 &&
                                                         string.Compare(f.TestDate, firstDate) >= 0 &&
                                                         string.Compare(f.TestDate, lastDate) <= 0
                                                         ).OrderByDescending(o => o.TestDate).ToList();
        }

        /// <summary>
        /// Gets the soil sample source data.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <returns>
        /// The soil sample source data.
        /// </returns>
        /// <remarks>For fresh SNAP Plus samples. There is no unique source data file so we file one for SoilSampleImporter lookups</remarks>
        public string getSoilSampleSourceData(SoilTestSamples sample) {
            // Produces the source text that sample lookups expect, filling in identifying details
            // when the sample has none of its own.
            string sourceData = sample.SourceData;
            try {
                //check for a SNAPPlus type sample and update the sourceData field if we don't have unique data for it.
                if (!sourceData.Contains("Lab number: ")) {
                    Fields field = Data.getFieldByID(sample.farmID, sample.fieldID);
                    SoilTests theTest = Data.getSoilTestByID(sample.testID);
                    sourceData = sourceData + "Lab number: " + theTest.LabNumber +
                            "\u0007Lab name: " + theTest.LabName +
                            "\u0007Test date: " + theTest.TestDate +
                            "\u0007Sample name: " + sample.Name +
                            "\u0007Field name: " + field.Name +
                            "\u0007";
                }
            }
            catch (Exception) {
            }
            return sourceData;
        }

        /// <summary>
        /// Gets the soil sample.
        /// </summary>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="cropYear">The crop year.</param>
        /// <param name="theName">The name.</param>
        /// <returns>
        /// The soil sample.
        /// </returns>
        public SoilTestSamples getSoilSample(Guid fieldID, int cropYear, string theName) {
            Guid farmID = getFarmID();
            //get the soil test and the samples
            List<SoilTests> theTests = Data.getSoilTests(farmID, fieldID, 0, cropYear, false);
            if (theTests.Count.Equals(0)) {
                return null;
            }
            SoilTests theTest = theTests[0];
            // Returns null when that newest test has no sample with this exact name.
            return DataAccess.Data.SoilTestSamplesList.Find(f => f.testID.Equals(theTest.ID) && f.Name.Equals(theName));
        }

        /// <summary>
        /// Gets the soil sample.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="testID">The test ID.</param>
        /// <param name="theName">The name.</param>
        /// <returns>
        /// The soil sample.
        /// </returns>
        /// <remarks>
        /// WARNING NO CHECKS ARE PERFORMED AS TO WHETHER THE TEST ID IS VALID. WE ONLY CHECK FOR FARM AND FIELD
        /// </remarks>
        public SoilTestSamples getSoilSample(Guid farmID, Guid fieldID, Guid testID, string theName) {
            farmID = getFarmID(farmID);
            //get the soil test and the samples
            SoilTestSamples theSample = DataAccess.Data.SoilTestSamplesList.Find(f => f.fieldID.Equals(fieldID) && f.testID.Equals(testID) && f.Name.Equals(theName));
            if (theSample == null) {
                theSample = new SoilTestSamples();
                theSample.ID = Guid.Empty;
                theSample.farmID = farmID;
            }
            return theSample;
        }

        /// <summary>
        /// Gets the soil samples.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="testID">The test ID.</param>
        /// <returns>
        /// The soil samples.
        /// </returns>
        public List<SoilTestSamples> getSoilSamples(Guid farmID, Guid fieldID, Guid testID) {
            farmID = getFarmID(farmID);
            return getSoilSamplesList(farmID, fieldID, testID);
        }

        /// <summary>
        /// Gets the soil samples list.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="testID">The test ID.</param>
        /// <returns>
        /// The soil samples list.
        /// </returns>
        public List<SoilTestSamples> getSoilSamplesList(Guid farmID, Guid fieldID, Guid testID) {
            farmID = getFarmID(farmID);
            // Filters by field and test only. The farm ID is resolved but not used in the filter.
            return DataAccess.Data.SoilTestSamplesList.FindAll(f => f.fieldID.Equals(fieldID) && f.testID.Equals(testID));
        }

        /// <summary>
        /// Gets the soil samples list.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="testID">The test ID.</param>
        /// <returns>
        /// The soil samples list.
        /// </returns>
        public List<SoilTestSamples> getValidSoilSamplesList(Guid farmID, Guid fieldID, Guid testID) {
            farmID = getFarmID(farmID);
            // A sample counts as valid only when its pH is at least 2 and its OM, P and K are all
            // above zero. getSoilTestSampleCount uses the same rule.
            return DataAccess.Data.SoilTestSamplesList.FindAll(f => f.fieldID.Equals(fieldID) && f.testID.Equals(testID) && f.pH >= 2 && f.OM > 0 && f.P > 0 && f.K > 0);
        }

        /// <summary>
        /// Gets the soil samples.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <returns>List<SoilTestSamples></returns>
        public List<SoilTestSamples> getSoilSamples(Guid farmID, Guid fieldID) {
            farmID = getFarmID(farmID);
            return DataAccess.Data.SoilTestSamplesList.FindAll(f => f.fieldID.Equals(fieldID));
        }

        /// <summary>
        /// Gets the soil test smaples.
        /// </summary>
        /// <param name="testID">The test ID.</param>
        /// <returns>
        /// The soil test smaples.
        /// </returns>
        public List<SoilTestSamples> getSoilTestSamples(Guid testID) {
            return DataAccess.Data.SoilTestSamplesList.FindAll(f => f.testID.Equals(testID));
        }

        /// <summary>
        /// Gets the soil test date.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="cropYear">The crop year.</param>
        /// <returns>
        /// The soil test date.
        /// </returns>
        public string getSoilTestDate(Guid farmID, Guid fieldID, int cropYear) {
            string theDate = "";
            farmID = getFarmID(farmID);
            // Crop years after 1981 read the date saved on the crop-year record and return "" if
            // none exists. Crop year 1981 and earlier fall back to the newest soil test.
            if (cropYear > 1981) {
                CropYears theYear = DataAccess.Data.CropYearsList.Find(Item => Item.farmID.Equals(farmID) && Item.fieldID.Equals(fieldID) && Item.CropYear.Equals(cropYear) && !string.IsNullOrWhiteSpace(Item.soilTestDate));
                if (theYear != null) {
                    theDate = theYear.soilTestDate.Trim();
                }
            }
            else {
                // For years below 1981, getLastSoilTest searches up to 2099. Crop year 1981 itself
                // limits FirstValidYear to 1981.
                theDate = getLastSoilTest(farmID, fieldID, cropYear).TestDate;
            }
            return theDate;
        }

        /// <summary>
        /// Gets the soil test dates.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <returns>
        /// The soil test dates.
        /// </returns>
        public List<string> getSoilTestDates(Guid farmID, Guid fieldID) {
            List<string> theList = new List<string>();
            farmID = getFarmID(farmID);

            // The strict comparison with "1980-01-01" keeps only dates after that day.
            foreach (SoilTests test in DataAccess.Data.SoilTestsList.FindAll(f => f.farmID.Equals(farmID) && f.fieldID.Equals(fieldID) && string.Compare(f.TestDate, 1980 + "-01-01") > 0)) {
                theList.Add(test.TestDate);
            }
            theList = Parsers.Data.SortNumericList(theList);
            return theList;
        }

        /// <summary>
        /// Gets the distinct soil tests from crop years.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <returns>
        /// The distinct soil tests from crop years.
        /// </returns>
        public List<string> getDistinctSoilTestsFromCropYears(Guid farmID) {
            farmID = getFarmID(farmID);
            // Drops blank dates, any date starting with "19", and exactly "1981-01-01". Grouping
            // by date and taking the first record leaves each date once, newest first.
            List<CropYears> theRawList = DataAccess.Data.CropYearsList
                                                   .FindAll(s => !string.IsNullOrWhiteSpace(s.soilTestDate) &&
                                                            s.soilTestDate.StartsWith("19").Equals(false) &&
                                                            s.soilTestDate.Equals("1981-01-01").Equals(false))
                                                   .GroupBy(x => x.soilTestDate)
                                                   .Select(g => g.First())
                                                   .OrderByDescending(s => s.soilTestDate)
                                                   .ToList();
            List<string> retVal = new List<string>();
            foreach (CropYears theCropYear in theRawList) {
                retVal.Add(theCropYear.soilTestDate);
            }
            return retVal;
        }

        /// <summary>
        /// Gets the distinct soil tests from crop years.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="cropYear">The crop year.</param>
        /// <returns>
        /// The distinct soil tests from crop years.
        /// </returns>
        public List<string> getDistinctSoilTestsFromCropYears(Guid farmID, string cropYear) {
            List<string> retVal = new List<string>();
            // A blank or non-numeric crop year yields an empty list rather than an error.
            if (string.IsNullOrWhiteSpace(cropYear)) {
                return retVal;
            }
            int year = 0;
            if (!int.TryParse(cropYear, out year)) {
                return retVal;
            }

            farmID = getFarmID(farmID);

            // Matches the year anywhere in soilTestDate. Records with a null soilTestDate are
            // skipped.
            List<CropYears> theList = DataAccess.Data.CropYearsList
                                                   .FindAll(s => s.soilTestDate != null && s.soilTestDate.Contains(year.ToString()))
                                                   .GroupBy(x => x.soilTestDate)
                                                   .Select(g => g.First())
                                                   .OrderByDescending(s => s.soilTestDate)
                                                   .ToList();
            foreach (CropYears theCropYear in theList) {
                retVal.Add(theCropYear.soilTestDate);
            }
            return retVal;
        }

        /// <summary>
        /// Gets the fields with eSoil test.
        /// </summary>
        /// <param name="theYear">The the year.</param>
        /// <param name="theDate">The the date.</param>
        /// <param name="operation">The operation.</param>
        /// <returns></returns>
        public List<string> GetFieldsWitheSoilTest(int theYear, string theDate, int operation) {

            List<string> theList = new List<string>();
            List<CropYears> theCropYearsList = new List<CropYears>();

            // The operation codes are 0 for not equal, 1 for less than, 2 for less than or equal,
            // 3 for equal, 4 for greater than or equal and 5 for greater than. Any other code
            // leaves the list empty.
            switch (operation) {
                //Equal To?
                case 3:
                    theCropYearsList = DataAccess.Data.CropYearsList.FindAll(f => f.CropYear.Equals(theYear) && string.Equals(f.soilTestDate, theDate)); 
                    break;
                //Not Equal to?
                case 0:
                    theCropYearsList = DataAccess.Data.CropYearsList.FindAll(f => f.CropYear.Equals(theYear) && !string.Equals(f.soilTestDate, theDate));
                    break;
                //Less Than?
                case 1: 
                    // Dates are compared as text, so theDate must use the same year-month-day form
                    // as soilTestDate.
                    theCropYearsList = DataAccess.Data.CropYearsList.FindAll(f => f.CropYear.Equals(theYear) && string.Compare(f.soilTestDate, theDate) < 0);
                    break;
                //Greater Than?
                case 5: 
                    theCropYearsList = DataAccess.Data.CropYearsList.FindAll(f => f.CropYear.Equals(theYear) && string.Compare(f.soilTestDate, theDate) > 0); 
                    break;
                //Less than or equal to?
                case 2:
                    theCropYearsList = DataAccess.Data.CropYearsList.FindAll(f => f.CropYear.Equals(theYear) && string.Compare(f.soilTestDate, theDate) <= 0);
                    break;
                //Greater than or equal to? // ">=":
                case 4:
                    theCropYearsList = DataAccess.Data.CropYearsList.FindAll(f => f.CropYear.Equals(theYear) && string.Compare(f.soilTestDate, theDate) >= 0);
                    break;
            }

            if (theCropYearsList.Count == 0) {
                return theList;
            }

            // Field names are returned, not IDs. Fields that share a name appear once per field.
            DataAccess.Data.FieldsList.FindAll(f => theCropYearsList.Find(cy=> cy.fieldID == f.ID) != null).ForEach(i => {theList.Add(i.Name); });
            theList = Parsers.Data.SortNumericList(theList);
            return theList;
        }

        /// <summary>
        /// Fills the soil test dates.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <returns>
        /// filled Soil Test dates
        /// </returns>
        public List<string> fillSoilTestDates(Guid farmID, Guid fieldID) {
            // This name is only used in the log entry.
            string methodName = "getSoilTestDates";
            List<string> theList = new List<string>();
            farmID = getFarmID(farmID);
            try {
                // The strict lower bound excludes tests dated exactly 1981-01-01, while 2099-12-31
                // is still included.
                foreach (SoilTests test in DataAccess.Data.SoilTestsList.FindAll(f => f.fieldID.Equals(fieldID)
                        && string.Compare(f.TestDate, "1981-01-01") > 0
                        && string.Compare(f.TestDate, "2099-12-31") <= 0)
                        .OrderByDescending(f => f.TestDate)
                        .ToList()) {
                    // Each stored date/time is reduced to its date part before the check, so only
                    // the date is listed.
                    string theDate = Parsers.Data.getDateFromDateTime(test.TestDate);
                    if (string.Compare(theDate, 1980 + "-01-01") > 0) {
                        theList.Add(theDate);
                    }
                }
                theList = Parsers.Data.SortNumericList(theList);
            }
            catch (Exception e) {
                string theMessage = e.Message;
                Log.WriteEntry(theMessage, className + methodName, Log.Error);
            }
            return theList;
        }

        /// <summary>
        /// Indexes the of soil test.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="ID">The ID.</param>
        /// <returns>
        /// The of soil test.
        /// </returns>
        public int IndexOfSoilTest(Guid farmID, Guid ID) {
            farmID = getFarmID(farmID);
            // The index refers to the whole SoilTestsList, not to this farm, and is -1 when the ID
            // is absent.
            return DataAccess.Data.SoilTestsList.FindIndex(f => f.ID.Equals(ID));
        }

        /// <summary>
        /// Indexes the of soil test sample.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="ID">The ID.</param>
        /// <returns>the index</returns>
        public int IndexOfSoilTestSample(Guid farmID, Guid ID) {
            farmID = getFarmID(farmID);
            // The index refers to the whole SoilTestSamplesList and is -1 when the ID is absent.
            return DataAccess.Data.SoilTestSamplesList.FindIndex(f => f.ID.Equals(ID));
        }

        /// <summary>
        /// Gets the soil test sample count.
        /// </summary>
        /// <param name="farmID">The farm ID.</param>
        /// <param name="fieldID">The field ID.</param>
        /// <param name="testID">The test ID.</param>
        /// <param name="onlyValid">if set to <c>true</c> [only valid].</param>
        /// <returns>
        /// The soil test sample count.
        /// </returns>
        public int getSoilTestSampleCount(Guid farmID, Guid fieldID, Guid testID, bool onlyValid) {
            farmID = getFarmID(farmID);
            List<SoilTestSamples> theSamples;
            if (onlyValid) {
                theSamples = DataAccess.Data.SoilTestSamplesList.FindAll(f => f.fieldID.Equals(fieldID) && f.testID.Equals(testID) && f.pH >= 2 && f.OM > 0 && f.P > 0 && f.K > 0);
            }
            else {
                theSamples = DataAccess.Data.SoilTestSamplesList.FindAll(f => f.fieldID.Equals(fieldID) && f.testID.Equals(testID));
            }
            return theSamples.Count;
        }

        /// <summary>
        /// Gets the recommended soil sample count.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>
        /// The recommended soil sample count.
        /// </returns>
        public int getRecommendedSoilSampleCount(Fields field) {
            return getRecSoilSampleCnt(field);
        }


        /// <summary>
        /// Gets the recommended soil sample count.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="isResponsive">if set to <c>true</c> [is responsive].</param>
        /// <returns>
        /// The recommended soil sample count.
        /// </returns>
        public int getRecommendedSoilSampleCount(Fields field, bool isResponsive) {
            return getRecSoilSampleCnt(field, isResponsive);
        }

        /// <summary>
        /// Gets the rec soil sample count.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>
        /// The rec soil sample count.
        /// </returns>
        private int getRecSoilSampleCnt(Fields field) {
            // Responsiveness is computed for the current crop year.
            bool isResponsive = IsSoilResponsive(field, DateTimeUtil.getCropYear()); //we don't cache isSoilResponsive because we don't have a field id in this case so just call the quicker shorter version
            return getRecSoilSampleCnt(field, isResponsive);
        }

        /// <summary>
        /// Gets the rec soil sample count.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="isResponsive">if set to <c>true</c> [is responsive].</param>
        /// <returns>
        /// The rec soil sample count.
        /// </returns>
        private int getRecSoilSampleCnt(Fields field, bool isResponsive) {
            // At least one sample is always recommended, including for zero or negative acreage.
            int theNumSamples = 1;
            // Non-responsive fields of 12.5 acres or more use the size bands below. Every other
            // field gets about one sample per 5 acres.
            if (isResponsive == false && field.Acres >= 12.5) {
                // Acres are rounded half away from zero before banding. For example, 12.5 rounds
                // to 13 and lands in the 3-sample band.
                double d1 = System.Math.Round(field.Acres, System.MidpointRounding.AwayFromZero);

                // Bands up to 80 acres include their upper limit, while from 100 acres up the
                // limit is excluded. For example, 30 acres gives 4, 80 gives 6 and 100 gives 8.
                theNumSamples = d1 < 12.5
                    ? 1
                    : d1 <= 25
                    ? 3
                    : d1 <= 40
                    ? 4
                    : d1 <= 60
                    ? 5
                    : d1 <= 80
                    ? 6
                    : d1 < 100
                    ? 7
                    : d1 < 120
                    ? 8
                    : d1 < 140
                    ? 9
                    : d1 < 160
                    ? 10
                    : d1 < 180
                    ? 11
                    : d1 < 200
                    ? 12
                    : (int)System.Math.Ceiling(System.Math.Round(field.Acres, System.MidpointRounding.AwayFromZero) / 20d + 2d);
            } else {
                // For example, 5.4 acres gives 1, 12.4 acres gives round(2.48) = 2, and 27.5 acres
                // gives round(5.5) = 6 with halves rounded away from zero.
                theNumSamples = (field.Acres < 5.5 ? 1 : (int)System.Math.Round(field.Acres / 5d, System.MidpointRounding.AwayFromZero));
            }
            return theNumSamples;
        }
    }
}
