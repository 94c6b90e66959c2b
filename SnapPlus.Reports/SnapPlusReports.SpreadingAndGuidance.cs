/*
 * Fills a Microsoft LocalReport for each of three farm reports: spreading and nutrient management
 * sorted by crop, the winter spreading plan, and seasonal guidance. A fourth method sets up a
 * placeholder report and hands off to Checklist. Each report method follows the same order:
 * resolve the subfarm name, fetch lists from ReportDAL.Util, add them as DataSets numbered to
 * match its RDLC, and set the embedded RDLC and its parameters. It then writes the class-level
 * fileName and the report's DisplayName. Outside bulk runs, the crop and winter methods also bind
 * their lists to the class's BindingSources and add entries to reportWorkSheetNames for export
 * sheets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using static SnapPlus.Models.NutBalModel;
using SnapPlus.Utility;
using DocumentFormat.OpenXml;

namespace SnapPlus.Reports
{
    public partial class SnapPlusReports
    {
        //**** Spreading And N-M by Crop *****
        public void SpreadingAndNMbyCrop(Microsoft.Reporting.WinForms.LocalReport report, int sy, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk)
        {
            //Get SubFarm name
            string groupName = getSubFarmGroup(collectionIsSubfarm, collectionName);

            // Report parameters
            Microsoft.Reporting.WinForms.ReportParameter printBlankRptParam = new Microsoft.Reporting.WinForms.ReportParameter("PrintBW", SnapPlus.Reports.Properties.Settings.Default.PrintBW.ToString());

            // The SubFarm parameter shows whatever getSubFarmGroup returned for this collection.
            Microsoft.Reporting.WinForms.ReportParameter subFarmParam = new Microsoft.Reporting.WinForms.ReportParameter("SubFarm", groupName);

            Microsoft.Reporting.WinForms.ReportParameter farmName = new Microsoft.Reporting.WinForms.ReportParameter("FarmName", fName);

            // Get  list of nutrient appped fields

            m_NutrientAppsFieldList = ReportDAL.Util.getNutrientSourcesList(sy, rptMode, collectionName);


            // Get Total Acres

            var fieldsAcreList = m_NutrientAppsFieldList.Where(c => !c.CropName.Contains("missing")).Select(b => new { b.Name, b.Acres }).Distinct().ToList();

            // Rows whose crop name contains "missing" are left out, and Distinct on the anonymous
            // {Name, Acres} pair compares by value. So a field listed on several application rows
            // counts once.
            string totalPlanAcres = "";

            // Worked example: field A at 40 acres on three rows and field B at 25 acres on one row
            // give 40 + 25 = 65, formatted with "n0" as "65".
            totalPlanAcres = fieldsAcreList.Sum(t => t.Acres).ToString("n0");

            Microsoft.Reporting.WinForms.ReportParameter totalPlanAcresParam = new Microsoft.Reporting.WinForms.ReportParameter("TotalPlandAcres", totalPlanAcres);



            // Create Sorted By Crop List   - added ######################################

            quantityByCropList.Clear();

            //Order and group crop totals
            //__________First Year Corn Grain__________
            List<ReportDAL.NutrientAppsField> firstYearCornGrainList = m_NutrientAppsFieldList.Where(c =>c.CropName.StartsWith("Corn", StringComparison.OrdinalIgnoreCase) && !c.CropName.ToLower().Contains("silage") && !c.CropName.Contains("missing") && !c.CropName.ToLower().Contains("winter rye") && (c.priorCropName.ToLower().Contains("sweet corn") || !c.priorCropName.ToLower().Contains("corn"))).ToList();
            // First-year corn grain: the crop starts with "Corn" in any case, is not silage or
            // winter rye, and the prior crop is sweet corn or contains no "corn". So "Corn grain"
            // after "Soybean" lands here, while "Corn grain" after "Corn grain" goes to Corn on
            // Corn. quantityByCropList is cleared before these calls so that entries from an
            // earlier run of this method do not reach DataSet2.
            GetProductQuantityNeededByCrop(firstYearCornGrainList, "First Year Corn Grain");
            //__________Corn on Corn__________
            List<ReportDAL.NutrientAppsField> cornOnCornList = m_NutrientAppsFieldList.Where(c =>  c.CropName.ToLower().Contains("corn") && c.priorCropName.ToLower().Contains("corn") && !c.CropName.ToLower().Contains("sweet corn") && !c.priorCropName.ToLower().Contains("sweet corn") && !c.CropName.Contains("missing") && !c.CropName.ToLower().Contains("winter rye") && !c.CropName.ToLower().Contains("1st cut")).ToList();
            // Corn on Corn needs "corn" in both the crop and the prior crop, with neither being
            // sweet corn. Silage is not excluded here, so "Corn silage" after "Corn grain" falls
            // in this group rather than in first-year silage.
            GetProductQuantityNeededByCrop(cornOnCornList, "Corn on Corn");
            //__________First year Corn Silage__________
            List<ReportDAL.NutrientAppsField> firstYearCornSilageList = m_NutrientAppsFieldList.Where(c => c.CropName.ToLower().Contains("corn") && c.CropName.ToLower().Contains("silage") && (c.priorCropName.ToLower().Contains("sweet corn") || !c.priorCropName.ToLower().Contains("corn")) && !c.CropName.Contains("missing") && !c.CropName.ToLower().Contains("winter rye")).ToList();
            // First-year silage mirrors first-year grain but requires "silage" in the crop name.
            // The sweet-corn-or-not-corn test on the prior crop is what separates it from Corn on
            // Corn.
            GetProductQuantityNeededByCrop(firstYearCornSilageList, "First year Corn Silage");
            //__________SoyBean__________
            List<ReportDAL.NutrientAppsField> soyBeanList = m_NutrientAppsFieldList.Where(c => c.CropName.ToLower().Contains("soy") && !c.CropName.Contains("missing") && !c.CropName.ToLower().Contains("winter rye")).ToList();
            // Any crop containing "soy" counts, whatever the prior crop was; only "missing" and
            // winter rye rows are excluded.
            GetProductQuantityNeededByCrop(soyBeanList, "SoyBean");
            //__________Alfalfa__________
            List<ReportDAL.NutrientAppsField> alfalfaList = m_NutrientAppsFieldList.Where(c => c.CropName.ToLower().Contains("alfalfa") && !c.CropName.ToLower().Contains("seeding") && !c.CropName.ToLower().Contains("missing") && !c.CropName.ToLower().Contains("1st cut") && !c.CropName.ToLower().Contains("winter rye")).ToList();
            // Alfalfa excludes seeding and "1st cut" crops. Its "missing" test runs on the
            // lowercased name, unlike the corn groups, so it matches in any case.
            GetProductQuantityNeededByCrop(alfalfaList, "Alfalfa");
            //__________Alfalfa Seeding__________
            List<ReportDAL.NutrientAppsField> alfalfaSeedList = m_NutrientAppsFieldList.Where(c => c.CropName.ToLower().Contains("alfalfa") && c.CropName.ToLower().Contains("seeding") && !c.CropName.ToLower().Contains("missing") && !c.CropName.ToLower().Contains("1st cut") && !c.CropName.ToLower().Contains("winter rye")).ToList();
            // Alfalfa Seeding needs both "alfalfa" and "seeding" in the name, under the same
            // exclusions as the Alfalfa group.
            GetProductQuantityNeededByCrop(alfalfaSeedList, "Alfalfa Seeding");
            //__________Other Crops__________
            List<ReportDAL.NutrientAppsField> otherCropsList = m_NutrientAppsFieldList.Where(c => (c.CropName.ToLower().Contains("alfalfa (1st cut)") || c.CropName.ToLower().StartsWith("winter rye") || c.CropName.ToLower().StartsWith("sweet corn") || c.CropName.ToLower().StartsWith("wheat")) || 
                                                                                                  ((!c.CropName.ToLower().StartsWith("corn grain") && !c.CropName.Contains("missing") && !c.CropName.Contains("baled stalks")) && 
                                                                                                  !c.CropName.ToLower().Contains("soy") && 
                                                                                                  !c.CropName.ToLower().Contains("alfalfa") && 
                                                                                                  !c.CropName.ToLower().Contains("corn silage") && 
                                                                                                  !c.CropName.ToLower().Contains("corn grain"))
                                                                                            ).ToList();
            // Other Crops takes, unconditionally, any crop containing "alfalfa (1st cut)" or
            // starting with "winter rye", "sweet corn" or "wheat". It also takes any crop that
            // names no soy, alfalfa, corn silage or corn grain and has no "missing" or "baled
            // stalks". For example, "Sweet corn" fails the StartsWith("Corn") and non-sweet-corn
            // tests above and is picked up here.
            GetProductQuantityNeededByCrop(otherCropsList, "Other Crops"); 
             

            List<ReportDAL.SortedByCrop> sorted = quantityByCropList.OrderBy(x => x.groupedCropName).ToList();

            //************************** end of sorted by crop list ********************

            List<ReportDAL.LookUpDataField> tillageAbbrvList;
            // Fills the tillage abbreviation list through the out parameter; it becomes DataSet9.
            setTillageListForNutrientApps(out tillageAbbrvList);

            // Manure sources and their applications for the year, narrowed by report mode and
            // collection; bound as DataSet10.
            List<ReportDAL.ManureSourcesApps> manSrcsAppsList = ReportDAL.Util.getManureSourcesandApp(sy, rptMode, collectionName);


            // lst of OverDue Soil Test for next year 
            List<ReportDAL.SoilTestSummaryLog> OverDueSoilTestFieldsForNextYeartList = ReportDAL.Util.getOverDueSoilTestsLog(sy, rptMode, collectionName);


            // Each ReportDataSource name must match a dataset name inside
            // SpreadingSortedByCrop.rdlc; DataSet1 carries every nutrient-applied field row.
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_1 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_1.Name = "DataSet1";
            reportDataSource_1.Value = m_NutrientAppsFieldList;
            report.DataSources.Add(reportDataSource_1);


            //_*********___________ new data sources added for  guidance specific reports  ******_________**********************************___________
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_2 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_2.Name = "DataSet2";
            // DataSet2 gets quantityByCropList itself, the collection cleared earlier in this
            // method before the GetProductQuantityNeededByCrop calls.
            reportDataSource_2.Value = quantityByCropList;
            report.DataSources.Add(reportDataSource_2);


            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_3 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_3.Name = "DataSet3";
            // The DataSet numbers do not follow the order the crop lists were built in. The
            // mapping (3 seeding, 4 corn on corn, 5 first-year grain, 6 first-year silage, 7
            // soybean, 8 other, 11 alfalfa) is fixed by the RDLC.
            reportDataSource_3.Value = alfalfaSeedList;
            report.DataSources.Add(reportDataSource_3);



            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_4 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_4.Name = "DataSet4";
            reportDataSource_4.Value = cornOnCornList;
            report.DataSources.Add(reportDataSource_4);



            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_5 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_5.Name = "DataSet5";
            reportDataSource_5.Value = firstYearCornGrainList;
            report.DataSources.Add(reportDataSource_5);



            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_6 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_6.Name = "DataSet6";
            reportDataSource_6.Value = firstYearCornSilageList;
            report.DataSources.Add(reportDataSource_6);



            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_7 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_7.Name = "DataSet7";
            reportDataSource_7.Value = soyBeanList;
            report.DataSources.Add(reportDataSource_7);

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_8 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_8.Name = "DataSet8";
            reportDataSource_8.Value = otherCropsList;
            report.DataSources.Add(reportDataSource_8);



            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_9 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_9.Name = "DataSet9";
            reportDataSource_9.Value = tillageAbbrvList;
            report.DataSources.Add(reportDataSource_9);

            // Man srcs and apps
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_10 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_10.Name = "DataSet10";
            reportDataSource_10.Value = manSrcsAppsList;
            report.DataSources.Add(reportDataSource_10);


            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_11 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_11.Name = "DataSet11";
            reportDataSource_11.Value = alfalfaList;
            report.DataSources.Add(reportDataSource_11);


            //________________FieldsWithOverDueSoilTestForNextYear_________________

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_12 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_12.Name = "DataSet12";
            reportDataSource_12.Value = OverDueSoilTestFieldsForNextYeartList;
            report.DataSources.Add(reportDataSource_12);

            //_*********___________ new data sources added for  guidance specific reports  ******_________**********************************___________

            //// bind list to the BindingSource   - these need to be set - The BindingSource is that datadource in Localreport.
            if (!isBulk)
            {
                // In bulk runs this block is skipped, so the BindingSources keep their previous
                // contents and reportWorkSheetNames gets no entries here.
                nutrientmgtandSpreadingbindingSource.DataSource = m_NutrientAppsFieldList;
                groupedCropQuantitybindingSource.DataSource = quantityByCropList;
                alfalfaSeedingbindingSource.DataSource = alfalfaSeedList;
                cornOnCornbindingSource.DataSource = cornOnCornList;
                firstYearCornGrainbindingSource.DataSource = firstYearCornGrainList;
                firstYearCornSilagebindingSource.DataSource = firstYearCornSilageList;
                soybeanbindingSource.DataSource = soyBeanList;
                otherCropsbindingSource.DataSource = otherCropsList;
                tillageAbbrvbindingSource.DataSource = tillageAbbrvList;
                manureSrcAppsbindingSource.DataSource = manSrcsAppsList;
                alfalfabindingSource.DataSource = alfalfaList;
                FieldsWithOverDueSoilTestForNextYear.DataSource = OverDueSoilTestFieldsForNextYeartList;

                // A sheet name is added only when its binding source has rows. With no manure
                // applications, for instance, "ManureUse" is not listed. The order of these checks
                // sets the order of the names.
                if (nutrientmgtandSpreadingbindingSource.Count > 0)
                {
                    reportWorkSheetNames.Add("SortedByCrop");
                }
                if (groupedCropQuantitybindingSource.Count > 0)
                {
                    reportWorkSheetNames.Add("ProductQuantityByCrop");
                }
                if (manureSrcAppsbindingSource.Count > 0)
                {
                    reportWorkSheetNames.Add("ManureUse");
                }
                if (FieldsWithOverDueSoilTestForNextYear.Count > 0)
                {
                    reportWorkSheetNames.Add("FieldsNeedSoilTests");
                }
            }

            // The report definition is set before SetParameters because LocalReport checks
            // parameter names against the loaded definition.
            report.ReportEmbeddedResource = string.Format("SnapPlus.Reports.Rdlc.Reports.SpreadingSortedByCrop.rdlc");

            // Add reporting parameters
            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { subFarmParam, farmName, totalPlanAcresParam, printBlankRptParam });

            // For example, fName "Home" and sy 7 give "Home.7.SortedByCrop.Report". This also
            // updates the class-level fileName, not just the DisplayName.
            fileName = fName + "." + sy.ToString() + "." + "SortedByCrop.Report";
            report.DisplayName = fileName;
        }


        //********************** End Of Spreading and NM  by Crop **************************

        //********************** Start of Export to Excel Winter Spreading Plan ************************
        public void WinterSpreadingPlan(Microsoft.Reporting.WinForms.LocalReport report, int dy, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk)
        {
            //Get SubFarm name
            string groupName = getSubFarmGroup(collectionIsSubfarm, collectionName);

            // Report parameters
            int _year = dy;
            // PrintBW passes the saved black-and-white print setting to the report as text.
            Microsoft.Reporting.WinForms.ReportParameter printBlankingRptParam = new Microsoft.Reporting.WinForms.ReportParameter("PrintBW", SnapPlus.Reports.Properties.Settings.Default.PrintBW.ToString());

            // StorageYear shows the same dy year that every data query below uses.
            Microsoft.Reporting.WinForms.ReportParameter storageYearParam = new Microsoft.Reporting.WinForms.ReportParameter("StorageYear", dy.ToString());

            Microsoft.Reporting.WinForms.ReportParameter farmNameParam = new Microsoft.Reporting.WinForms.ReportParameter("FarmName", fName);

            Microsoft.Reporting.WinForms.ReportParameter subFarmParam = new Microsoft.Reporting.WinForms.ReportParameter("SubFarm", groupName);
            ;


            // getWinterApps is called twice with the same year: false here for all winter
            // applications, true below for the grazed figures. Neither call takes the report mode
            // or collection.
            ReportDAL.WSPWinterSpreadingTotals wsTotals = ReportDAL.Util.getWinterApps(_year, false);
            // The "###,###,##0.#" format keeps at most one decimal and always at least one integer
            // digit: 1234.56 becomes "1,234.6" and 0 becomes "0".
            Microsoft.Reporting.WinForms.ReportParameter acresParam = new Microsoft.Reporting.WinForms.ReportParameter("Acres", wsTotals.acres.ToString("###,###,##0.#"));
            Microsoft.Reporting.WinForms.ReportParameter solidParam = new Microsoft.Reporting.WinForms.ReportParameter("Solid", wsTotals.winterSolid.ToString("###,###,##0.#"));
            Microsoft.Reporting.WinForms.ReportParameter liquidParam = new Microsoft.Reporting.WinForms.ReportParameter("Liquid", wsTotals.winterLiquid.ToString("###,###,##0.#"));

            // From the grazed totals only acres and winterSolid are shown; the liquid total is not
            // passed to the report.
            ReportDAL.WSPWinterSpreadingTotals wsGRZTotals = ReportDAL.Util.getWinterApps(_year, true);
            Microsoft.Reporting.WinForms.ReportParameter acresFLGrazedParam = new Microsoft.Reporting.WinForms.ReportParameter("GrazedAcres", wsGRZTotals.acres.ToString("###,###,##0.#"));
            Microsoft.Reporting.WinForms.ReportParameter solidFLGrazedParam = new Microsoft.Reporting.WinForms.ReportParameter("GrazedTons", wsGRZTotals.winterSolid.ToString("###,###,##0.#"));


            // Manure production and storage lists take only the year, so they are not narrowed to
            // the selected collection the way the two field lists below are.
            List<ReportDAL.WSPWinterSpreadingPlan> manProdList = ReportDAL.Util.getManureProduction(_year);

            List<ReportDAL.WSPManureStorage> manStorageList = ReportDAL.Util.getManureStorage(_year);

            // Fields spread in winter are narrowed by report mode and collection.
            List<ReportDAL.WSPFieldsWinterSpread> FieldsWinterSpreadList = ReportDAL.Util.getFieldsSpreadWinter(_year, rptMode, collectionName);

            // Each row of this list holds up to eight field-name slots, field0 to field7, which
            // the loop below flattens into one string.
            List<ReportDAL.WSPFieldsWithNoRestrictions> winterNoRestrictionsList = ReportDAL.Util.getFieldsWithNoRestrictions(_year, rptMode, collectionName);


            // DataSet names 1 to 4 must match WinterSpreadingPlan.rdlc: production, storage,
            // winter-spread fields, and fields with no restrictions.
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            reportDataSource_1.Name = "DataSet1";
            reportDataSource_1.Value = manProdList;
            report.DataSources.Add(reportDataSource_1);

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            reportDataSource_2.Name = "DataSet2";
            reportDataSource_2.Value = manStorageList;
            report.DataSources.Add(reportDataSource_2);

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            reportDataSource_3.Name = "DataSet3";
            reportDataSource_3.Value = FieldsWinterSpreadList;
            report.DataSources.Add(reportDataSource_3);

            // ***** NO Restrictions *******
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            reportDataSource_4.Name = "DataSet4";
            reportDataSource_4.Value = winterNoRestrictionsList;
            report.DataSources.Add(reportDataSource_4);

            // Accumulators for the FieldNames, FieldCount and FieldAcres parameters built from the
            // no-restriction rows.
            string field_name = "";
            int x = 0;
            double acres = 0;
            string sep = ", ";

            // Every non-blank slot is appended with ", " and counted. For example, row 1 with
            // field0 "A" and field1 "B", plus row 2 with field0 "C", gives "A, B, C, " and x = 3.
            foreach (ReportDAL.WSPFieldsWithNoRestrictions row in winterNoRestrictionsList)
            {
                if (!String.IsNullOrWhiteSpace(row.field0))
                {
                    field_name += row.field0 + sep;
                    x++;
                }
                if (!String.IsNullOrWhiteSpace(row.field1))
                {
                    field_name += row.field1 + sep;
                    x++;
                }
                if (!String.IsNullOrWhiteSpace(row.field2))
                {
                    field_name += row.field2 + sep;
                    x++;
                }
                if (!String.IsNullOrWhiteSpace(row.field3))
                {
                    field_name += row.field3 + sep;
                    x++;
                }
                if (!String.IsNullOrWhiteSpace(row.field4))
                {
                    field_name += row.field4 + sep;
                    x++;
                }
                if (!String.IsNullOrWhiteSpace(row.field5))
                {
                    field_name += row.field5 + sep;
                    x++;
                }
                if (!String.IsNullOrWhiteSpace(row.field6))
                {
                    field_name += row.field6 + sep;
                    x++;
                }
                if (!String.IsNullOrWhiteSpace(row.field7))
                {
                    field_name += row.field7 + sep;
                    x++;
                }
            }

            if (winterNoRestrictionsList.Count > 0)
            {
                // FieldAcres takes the acres of the first row alone; later rows are not added in.
                // With no rows it stays 0.
                acres = winterNoRestrictionsList[0].acres;
            }

            // A non-blank field_name has had at least one name plus separator appended, so it
            // always ends in ", ". Stripping sep.Length characters turns "A, B, C, " into "A, B,
            // C". With no names the text becomes "none found".
            if (String.IsNullOrWhiteSpace(field_name))
            {
                field_name = "none found";
            }
            else
            {
                field_name = field_name.Remove(field_name.Length - sep.Length);
            }

            Microsoft.Reporting.WinForms.ReportParameter fieldNamesParam = new Microsoft.Reporting.WinForms.ReportParameter("FieldNames", field_name);

            Microsoft.Reporting.WinForms.ReportParameter fieldCountParam = new Microsoft.Reporting.WinForms.ReportParameter("FieldCount", x.ToString());

            // This format has no decimal part, so 120.6 acres is shown rounded as "121".
            Microsoft.Reporting.WinForms.ReportParameter fieldAcresParam = new Microsoft.Reporting.WinForms.ReportParameter("FieldAcres", acres.ToString("###,###,##0"));

            //// bind list to the BindingSource - these need to be set - The BindingSource is that datadource in Localreport.

            if(!isBulk)
            {
                // Outside bulk runs all four sheet names are added whether or not their lists have
                // rows, unlike the conditional names in the crop report.
                WSPTotalsBindingSrc.DataSource = wsTotals;
                WSPTotalsGrazingBindingSrc.DataSource = wsGRZTotals;
                manureProductionBindingSource.DataSource = manProdList;
                manureStorageBindingSource.DataSource = manStorageList;
                winterSpreadingBindingSource.DataSource = FieldsWinterSpreadList;
                winterNoRestrictionsBindingSource.DataSource = winterNoRestrictionsList;

                reportWorkSheetNames.Add("Manure Production");
                reportWorkSheetNames.Add("Manure Storage");
                reportWorkSheetNames.Add("Fields w Mech Spreading");
                reportWorkSheetNames.Add("Fields wo Restrictions");
            }

            // Like the crop report, the RDLC is set before SetParameters so that the twelve
            // parameters can be matched to the definition.
            report.ReportEmbeddedResource = string.Format("SnapPlus.Reports.Rdlc.Reports.WinterSpreadingPlan.rdlc");

            // Add reporting parameters
            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { farmNameParam, subFarmParam, printBlankingRptParam, storageYearParam, acresParam, solidParam, liquidParam, acresFLGrazedParam, solidFLGrazedParam, fieldNamesParam, fieldCountParam, fieldAcresParam });

            // For example, fName "Home" with dy 7 gives "Home.7.WinterSpreadingPlan.Report", also
            // stored in the class-level fileName.
            fileName = fName + "." + dy.ToString() + "." + "WinterSpreadingPlan.Report";
            report.DisplayName = fileName;
        }

        //********************** End OF WinterSpreadingPlan ************************


        //********************** Guidance and comments for Fert/Man/Lime/Tillage report ************************


        public void Guidance(Microsoft.Reporting.WinForms.LocalReport report, int sy, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk)
        {
            //Get SubFarm name
            string groupName = getSubFarmGroup(collectionIsSubfarm, collectionName);

            // Report parameters
            Microsoft.Reporting.WinForms.ReportParameter printBlankRptParam = new Microsoft.Reporting.WinForms.ReportParameter("PrintBW", SnapPlus.Reports.Properties.Settings.Default.PrintBW.ToString());
            ;
            Microsoft.Reporting.WinForms.ReportParameter subFarmParam = new Microsoft.Reporting.WinForms.ReportParameter("SubFarm", groupName);

            Microsoft.Reporting.WinForms.ReportParameter farmName = new Microsoft.Reporting.WinForms.ReportParameter("FarmName", fName);

            // CropYear shows the sy year that getGuidance and the advisory query use.
            Microsoft.Reporting.WinForms.ReportParameter cropYearParam = new Microsoft.Reporting.WinForms.ReportParameter("CropYear", sy.ToString());

            // Guidance rows are fetched by year only; report mode and collection are applied only
            // to the advisory messages below.
            List<ReportDAL.Guidance> GuidanceFieldsList = ReportDAL.Util.getGuidance(sy);

            //  seperate Seasons 
            List<ReportDAL.Guidance> springGuidanceFieldsList = GuidanceFieldsList.FindAll(delegate(ReportDAL.Guidance g) { return g.GuidanceSpring != null && g.GuidanceSpring.Length > 0; });

            // Each seasonal list keeps the rows whose text for that season is non-null and
            // non-empty. A row with text in several seasons appears in each of those lists, and
            // whitespace-only text still counts as present.
            List<ReportDAL.Guidance> summerGuidanceFieldsList = GuidanceFieldsList.FindAll(delegate(ReportDAL.Guidance g) { return g.GuidanceSummer != null && g.GuidanceSummer.Length > 0; });

            List<ReportDAL.Guidance> fallGuidanceFieldsList = GuidanceFieldsList.FindAll(delegate(ReportDAL.Guidance g) { return g.GuidanceFall != null && g.GuidanceFall.Length > 0; });

            List<ReportDAL.Guidance> winterGuidanceFieldsList = GuidanceFieldsList.FindAll(delegate(ReportDAL.Guidance g) { return g.GuidanceWinter != null && g.GuidanceWinter.Length > 0; });

            // Rows with text in GuidanceAll form their own list; this one becomes DataSet1, ahead
            // of the seasons.
            List<ReportDAL.Guidance> allGuidanceFieldsList = GuidanceFieldsList.FindAll(delegate(ReportDAL.Guidance g) { return g.GuidanceAll != null && g.GuidanceAll.Length > 0; });


            // create complanceadvisory messages list (guidance messages)

            List<ReportDAL.ComplianceAdvisoryMessages> guidanceAdvisoryMessagesList = ReportDAL.Util.getGuidanceAdvisoryMessages(sy, rptMode, collectionName, 2100);


            // DataSets 1 to 6 map to all-season, spring, summer, fall and winter guidance, then
            // advisory messages, as Guidance.rdlc expects.
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_1 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_1.Name = "DataSet1";
            reportDataSource_1.Value = allGuidanceFieldsList;
            report.DataSources.Add(reportDataSource_1);

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_2 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_2.Name = "DataSet2";
            reportDataSource_2.Value = springGuidanceFieldsList;
            report.DataSources.Add(reportDataSource_2);

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_3 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_3.Name = "DataSet3";
            reportDataSource_3.Value = summerGuidanceFieldsList;
            report.DataSources.Add(reportDataSource_3);

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_4 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_4.Name = "DataSet4";
            reportDataSource_4.Value = fallGuidanceFieldsList;
            report.DataSources.Add(reportDataSource_4);

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_5 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_5.Name = "DataSet5";
            reportDataSource_5.Value = winterGuidanceFieldsList;
            report.DataSources.Add(reportDataSource_5);


            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_6 = new Microsoft.Reporting.WinForms.ReportDataSource();

            reportDataSource_6.Name = "DataSet6";
            reportDataSource_6.Value = guidanceAdvisoryMessagesList;
            report.DataSources.Add(reportDataSource_6);



            // This method touches no BindingSource or reportWorkSheetNames; it only fills the
            // LocalReport itself.
            report.ReportEmbeddedResource = string.Format("SnapPlus.Reports.Rdlc.Reports.Guidance.rdlc");

            // Add reporting parameters
            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { subFarmParam, farmName, printBlankRptParam, cropYearParam });

            // For example, fName "Home" and sy 7 give "Home.7.Guidance.Report".
            fileName = fName + "." + sy.ToString() + "." + "Guidance.Report";
            report.DisplayName = fileName;
        }

        //********************** END OF Guidance and comments for Fert/Man/Lime/Tillage report ************************

        public bool ChecklistDummy(Microsoft.Reporting.WinForms.LocalReport report, string filename, int sy)
        {
            // Holds the full path of the checklist file that the placeholder report displays.
            string networkOrLocalPath;

            // The reportName parameter is fixed text; this placeholder report shows only a name
            // and a file location.
            Microsoft.Reporting.WinForms.ReportParameter reportName = new Microsoft.Reporting.WinForms.ReportParameter("reportName", "590 Checklist");

            // This is plain concatenation with no separator inserted, so myReportsDirPath needs
            // its own trailing separator for the path to be well formed.
            networkOrLocalPath = myReportsDirPath + filename;

            Microsoft.Reporting.WinForms.ReportParameter summaryResultsFileNamearam = new Microsoft.Reporting.WinForms.ReportParameter("fileLocation", networkOrLocalPath);
            
            // Dummy.rdlc is loaded before SetParameters so that reportName and fileLocation can be
            // matched to its definition.
            report.ReportEmbeddedResource = string.Format("SnapPlus.Reports.Rdlc.Reports.Dummy.rdlc");

            // Add reporting parameters
            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { reportName, summaryResultsFileNamearam });

            report.DisplayName = fileName;

            // The returned bool is whatever Checklist returns for the same directory, file name
            // and year, called with false as its last argument.
            return Checklist(myReportsDirPath,filename,sy,false);

        }

    }

}
