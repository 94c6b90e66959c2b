/*
 * Builds the farm's CAFO, checklist, soil test and related reports for the SnapPlusReports form.
 * Most methods follow the same steps: read the SubFarm label from getSubFarmGroup, query ReportDAL
 * or GetData, add each list to the caller's LocalReport under a fixed DataSetN name, pick an
 * embedded RDLC layout, set parameters, and store a display name in the form's fileName field.
 * When isBulk is false, the same lists are also bound to the form's binding sources, and some
 * methods append worksheet names to reportWorkSheetNames for the lists that are not empty.
 * Checklist and LiquidWasteStorage instead write a .docx or .xlsx file from a template in the docs
 * directory. They return false when the plan year is rejected or no farm plan exists.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Microsoft.Reporting.WinForms;
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using SnapPlus.ReportDAL;
using SnapPlus.Reports.Properties;
using Settings = SnapPlus.Reports.Properties.Settings;
using SnapPlus.Utility;
using SnapPlusV2.ReusableCode.Liquid_Waste;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace SnapPlus.Reports
{
    public partial class SnapPlusReports : Form
    {
        // CHECK LIST
        public bool Checklist(string destFolderPath, string filename, int cy, bool isBulk)
        {
            // The template name is appended straight to Paths.SnapPlusDocsDir with no separator
            // added here, unlike destFolderPath, which is normalised just below.
            var templateFilepath = Paths.SnapPlusDocsDir + "590ChecklistEditable.docx";

            // Ensures the folder ends with a backslash so the concatenation below lands inside it;
            // "C:\Reports" and "Farm1" give "C:\Reports\Farm1.docx" rather than
            // "C:\ReportsFarm1.docx".
            if (!destFolderPath.EndsWith("\\"))
            {
                destFolderPath += "\\";
            }

            var myFile = destFolderPath + filename + ".docx";


            Dictionary<string, string> bookMarkValues = new Dictionary<string, string>();
            SnapPlus.DejaDAL.Farms theFarm = GetData.Data.getCurrentFarm();
            // Starts from the field list returned for the current farm, then narrows it using the
            // form's isSubFarm and subFarmGroupName fields rather than any parameter of this
            // method.
            List<Fields> theFields = GetData.Data.getFields(theFarm.ID, true);
            var groupName = this.getSubFarmGroup(isSubFarm, subFarmGroupName);
            // A label of "All" leaves every field in place. A subfarm selection keeps fields whose
            // subFarmName exactly matches (case-sensitive). Any other named group is fetched again
            // from the data layer instead of being filtered in memory.
            if (groupName != "All" && isSubFarm)
            {
                theFields = theFields.FindAll(f => f.subFarmName.Equals(subFarmGroupName));
            }
            else if (groupName != "All")
            {
                theFields = GetData.Data.getFieldsInGroup(theFarm.ID, subFarmGroupName);
            }
            // Keeps only the annual plans whose fieldID matches a field still in theFields; with
            // fields 3 and 7 and plans for fields 3, 5 and 7, the plans for 3 and 7 remain. The
            // nested Find costs one comparison per field for every plan.
            var fieldSannualPlans = DataAccess.Data.FieldPlansList.FindAll(f => theFields.Find(x => x.ID.Equals(f.fieldID)) != null);
            

            // The year check runs on the filtered plans before any file is created, so a rejected
            // year returns false and leaves no .docx behind.
            if (!checkPlanyearInRotation(fieldSannualPlans, cy, "590 Checklist"))
            {
                return false;
            }
            // Fills bookMarkValues with the compliance values for year cy; these are the values
            // later written into the document's bookmarks.
            GetData.Data.GetChecklistCompliance(theFarm, theFields, cy, out bookMarkValues);

            // The template is opened editable but only read from here. The nested usings dispose
            // the new document before the template.
            using (WordprocessingDocument sourceChecklistTemplate = WordprocessingDocument.Open(templateFilepath, true))
            {
                using (WordprocessingDocument newChecklist = WordprocessingDocument.Create(myFile, WordprocessingDocumentType.Document))
                {
                    // Copies each part related to the template package into the new document under
                    // the same relationship id, so references between the copied parts still
                    // resolve.
                    foreach (var part in sourceChecklistTemplate.Parts)
                    {
                        newChecklist.AddPart(part.OpenXmlPart, part.RelationshipId);
                    }
                    // The bookmark dictionary is read from newChecklist, so it must be built after
                    // the parts are copied. Values are then loaded into it and written out by
                    // createChecklistDoc, and that order has to stay.
                    ReportDAL.CheckListConstruct checklist = new ReportDAL.CheckListConstruct();
                    
                    checklist.InitializebBookMarksDictionary(newChecklist);

                    ReportDAL.Util.loadValsintoBookmarks(ref checklist, bookMarkValues);

                    ReportDAL.Util.createChecklistDoc(newChecklist, ref checklist);

                    // Save writes the filled document to myFile before the using blocks dispose
                    // both packages.
                    newChecklist.Save();
                }
            }
            return true;
        }

        // CAFO
        public void CAFOannualSpreading(LocalReport report, int sy, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk)
        {
            // Get the subfarm group name 
            var farmGroup = this.getSubFarmGroup(collectionIsSubfarm, collectionName);
            // Create report parameters
            ReportParameter printBW = new ReportParameter("PrintBW", Settings.Default.PrintBW.ToString());
            // PrintBW carries the user setting as bool text, "True" or "False"; SubFarm carries
            // the getSubFarmGroup label and FarmName the caller's fName.
            ReportParameter subFarm = new ReportParameter("SubFarm", farmGroup);
            ReportParameter repFarmName = new ReportParameter("FarmName", fName);
            // Query database
            List<CafoAnnualSpreading> theData = ReportDAL.Util.createAnnualSpreadingData(sy, rptMode, collectionName);
            // The crop list is derived from theData, so it has to follow the query; it feeds
            // DataSet2.
            List<LookUpCropDataField> uniqueCropList = this.setCropListForCNM1(theData);
            ReportDataSource reportDataSource1 = new ReportDataSource();
            // These names must match the dataset names declared in the RDLC layout, otherwise
            // LocalReport has nothing to bind those datasets to.
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = theData;
            report.DataSources.Add(reportDataSource1);

            ReportDataSource reportDataSource2 = new ReportDataSource();
            reportDataSource2.Name = "DataSet2";
            reportDataSource2.Value = uniqueCropList;
            report.DataSources.Add(reportDataSource2);
            // If not bulk report setup the CAFOAnnualSpreadingBindingSourceand provide them the data created above
            if (!isBulk)
            {
                // In an interactive run, the form's binding sources point at the same lists the
                // report renders, so both views show identical rows.
                CAFOAnnualSpreadingSource.DataSource = theData;
                cropAbbrvbindingSource.DataSource = uniqueCropList;
            }
            // Set the report to the one with the correct layout 
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.DNRCafoAnnualSpreadingReport.rdlc";
            // Pass the parameters to the report
            report.SetParameters(new ReportParameter[] { subFarm, repFarmName, printBW });

            // Sets the form's fileName field and the report's display name together; fName "Farm1"
            // and sy 2030 give "Farm1.2030.DNRCafo.Report".
            this.fileName = fName + "." + sy.ToString() + ".DNRCafo.Report";
            report.DisplayName = fileName;
        }

        /// <summary>
        /// Unlike the other CAFO builders, this one takes no mode or collection and adds no PrintBW
        /// or SubFarm parameter; the rows come from the current farm's ID and year sy.
        /// </summary>
        public void CAFOanimalUnits(LocalReport report, int sy, string fName, bool isBulk)
        {
            
            // Create report parameters
            ReportParameter repFarmName = new ReportParameter("FarmName", fName);
            // Query database
            List<AnimalUnitsList> theData = ReportDAL.Util.getAnimalUnitsForCropYear(GetData.Data.getCurrentFarmID(), sy);
            ReportDataSource reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = theData;
            report.DataSources.Add(reportDataSource1);
            if (!isBulk)
            {
                // Only interactive runs bind animalUnitsList; bulk runs leave the form's sources
                // as they were.
                animalUnitsList.DataSource = theData;
            }
            // Set the report to the one with the correct layout 
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.AnimalUnitsCalculatorReport.rdlc";
            // Pass the parameters to the report
            report.SetParameters(new ReportParameter[] { repFarmName });

            // fName "Farm1" and sy 2030 give "Farm1.2030.AnimalUnits.Report".
            this.fileName = fName + "." + sy.ToString() + ".AnimalUnits.Report";
            report.DisplayName = fileName;
        }

        /// <summary>
        /// Uses one year, dy, both for the daily log query and as the ReportYear parameter, with
        /// the mode and collection narrowing the rows.
        /// </summary>
        public void DNRdailyLog(LocalReport report, int dy, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk)
        {
            // Get the subfarm group name 
            var farmGroup = this.getSubFarmGroup(collectionIsSubfarm, collectionName);
            // Create report parameters
            ReportParameter printBW = new ReportParameter("PrintBW", Settings.Default.PrintBW.ToString());
            // ReportYear is dy as text, so the heading and the queried rows always refer to the
            // same year.
            ReportParameter reportYear = new ReportParameter("ReportYear", dy.ToString());
            ReportParameter subFarm = new ReportParameter("SubFarm", farmGroup);
            ReportParameter repFarmName = new ReportParameter("FarmName", fName);
            // Query database
            List<DNRCafoDailyLog> theData = ReportDAL.Util.getDailyLogData(dy, rptMode, collectionName);
            ReportDataSource reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = theData;
            report.DataSources.Add(reportDataSource1);
            if (!isBulk)
            {
                // Bound only when a user is viewing; bulk runs feed the report alone.
                CAFODailyLog.DataSource = theData;
            }
            // Set the report to the one with the correct layout 
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.DNRCafoDailyLogReport.rdlc";
            // Pass the parameters to the report
            report.SetParameters(new ReportParameter[] { reportYear, subFarm, repFarmName, printBW });

            // fName "Farm1" and dy 2030 give "Farm1.2030.DNRDailyLog.Report".
            this.fileName = fName + "." + dy.ToString() + ".DNRDailyLog.Report";
            report.DisplayName = fileName;
        }

        /// <summary>
        /// Two year roles drive this report. sy to ey bounds the acres, NPK totals and manure
        /// tracking lists. dy selects manure production, livestock, pits and spreaders, and is
        /// shown as PitYear.
        /// </summary>
        public void CAFOnutrientMassBalance(LocalReport report, int sy, int ey, int dy, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk)
        {
            // Get the subfarm group name 
            var farmGroup = this.getSubFarmGroup(collectionIsSubfarm, collectionName);
            // Create report parameters
            ReportParameter printBW = new ReportParameter("PrintBW", Settings.Default.PrintBW.ToString());
            ReportParameter startYear = new ReportParameter("StartYear", sy.ToString());
            ReportParameter pitYear = new ReportParameter("PitYear", dy.ToString());
            ReportParameter repFarmName = new ReportParameter("FarmName", fName);
            ReportParameter SubFarm = new ReportParameter("SubFarm", farmGroup);
            // Query  the database and retreive the data for each data set
            List<FMAnnualManureProd> dataSet1 = ReportDAL.Util.getAnnualManureProduction(dy);
            // The field list built from rptMode and collectionName is passed only to the acres
            // query; the other six queries receive no field filter.
            List<Fields> fieldList = ReportDAL.Util.getFieldList(rptMode, collectionName);
            List<GetAcresPerYear> dataSet2 = ReportDAL.Util.getTotalAcresPlndEachYear(sy, ey, fieldList);
            List<ModelResultsNutMgt> dataSet3 = ReportDAL.Util.computeTotalAnnualNPK(sy, ey);
            List<ManureTrackingNutrientSources> dataSet4 = ReportDAL.Util.createManureTrackingNutrientSources(sy, ey, 0, "");
            List<AnimalsPitsAndSpreaders> dataSet5 = ReportDAL.Util.createAnimalsPitsAndSpreadersData(dy);
            List<PitSourcesList> dataSet6 = ReportDAL.Util.createPitSourcesListData(dy);
            List<SpreaderSourcesList> dataSet7 = ReportDAL.Util.createSpreaderSourcesListData(dy);
            
            // The seven lists are registered as DataSet1 to DataSet7 in the order they were built,
            // and the layout looks each one up by that name.
            ReportDataSource reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = dataSet1;
            report.DataSources.Add(reportDataSource1);

            ReportDataSource reportDataSource2 = new ReportDataSource();
            reportDataSource2.Name = "DataSet2";
            reportDataSource2.Value = dataSet2;
            report.DataSources.Add(reportDataSource2);

            ReportDataSource reportDataSource3 = new ReportDataSource();
            reportDataSource3.Name = "DataSet3";
            reportDataSource3.Value = dataSet3;
            report.DataSources.Add(reportDataSource3);

            ReportDataSource reportDataSource4 = new ReportDataSource();
            reportDataSource4.Name = "DataSet4";
            reportDataSource4.Value = dataSet4;
            report.DataSources.Add(reportDataSource4);

            ReportDataSource reportDataSource5 = new ReportDataSource();
            reportDataSource5.Name = "DataSet5";
            reportDataSource5.Value = dataSet5;
            report.DataSources.Add(reportDataSource5);

            ReportDataSource reportDataSource6 = new ReportDataSource();
            reportDataSource6.Name = "DataSet6";
            reportDataSource6.Value = dataSet6;
            report.DataSources.Add(reportDataSource6);

            ReportDataSource reportDataSource7 = new ReportDataSource();
            reportDataSource7.Name = "DataSet7";
            reportDataSource7.Value = dataSet7;
            report.DataSources.Add(reportDataSource7);

            if (!isBulk)
            {
                annualManureProdBindingSource.DataSource = dataSet1;
                getAcresPerYear.DataSource = dataSet2;
                ApplicationsSummarySource.DataSource = dataSet3;
                manureTrackingbindingSource.DataSource = dataSet4;
                animalbindingSource.DataSource = dataSet5;
                pitsbindingSource.DataSource = dataSet6;
                spreaderbindingSource.DataSource = dataSet7;
                
                // Worksheet names are appended only for sources with rows, in this fixed order,
                // which differs from the DataSet order: acres comes first. With no manure
                // production rows, the list starts Acres, Apps Summary.
                if (getAcresPerYear.Count > 0)
                {
                    this.reportWorkSheetNames.Add("Acres");
                }
                if (annualManureProdBindingSource.Count > 0)
                {
                    this.reportWorkSheetNames.Add("Manure Prod");
                }
                if (ApplicationsSummarySource.Count > 0)
                {
                    this.reportWorkSheetNames.Add("Apps Summary");
                }
                if (manureTrackingbindingSource.Count > 0)
                {
                    this.reportWorkSheetNames.Add("Nutr Analyis");
                }
                if (animalbindingSource.Count > 0)
                {
                    this.reportWorkSheetNames.Add("Livestock");
                }
                if (pitsbindingSource.Count > 0)
                {
                    this.reportWorkSheetNames.Add("Storage");
                }
                if (spreaderbindingSource.Count > 0)
                {
                    this.reportWorkSheetNames.Add("Spreader");
                }
            }
            // Set the report to the one with the correct layout 
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.NutrientMassBalanceReport.rdlc";
            // Pass the parameters to the report
            report.SetParameters(new ReportParameter[] { repFarmName, printBW, pitYear, startYear, SubFarm });

            // No year appears in this name: fName "Farm1" gives
            // "Farm1-NutrientMassBalance.Report".
            this.fileName = fName + "-NutrientMassBalance.Report";
            report.DisplayName = fileName;
        }

        public void CAFOemergencySpreading(LocalReport report, int dy, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, string sourceName, bool DNRapprovedFields, bool isBulk)
        {
            var farmGroup = this.getSubFarmGroup(collectionIsSubfarm, collectionName);
            Farms theFarm = GetData.Data.getCurrentFarm();
            // With no current farm, the method returns before touching report, so no data source,
            // layout or parameter is set.
            if(theFarm == null)
                { return; }
            ReportParameter printBW = new ReportParameter("PrintBW", Settings.Default.PrintBW.ToString());
            ReportParameter SubFarm = new ReportParameter("SubFarm", farmGroup);
            ReportParameter repFarmName = new ReportParameter("FarmName", fName);
            ReportParameter reportYear = new ReportParameter("CropYear", dy.ToString());
            // IsCafo is passed to the layout as "True" or "False".
            ReportParameter CAFO = new ReportParameter("CAFO", theFarm.IsCafo.ToString());
            List<AcuteWinterLoss> theData = new List<AcuteWinterLoss>();
            // Non-CAFO farms keep the empty list and skip the query, so DataSet1 still exists but
            // has no rows.
            if (theFarm.IsCafo)
            {
                theData = ReportDAL.Util.getAcutePIndexValues(dy, sourceName, rptMode, collectionName);
            }
            // filter to all dnr approved if user selected
            if (DNRapprovedFields)
            {
                // The approved-only filter runs after the query and keeps rows whose
                // isDNRApprovedWinter is true; an empty list stays empty.
                theData = theData.FindAll(f => f.isDNRApprovedWinter == true);
            }
            ReportDataSource reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = theData;
            report.DataSources.Add(reportDataSource1);
            if (!isBulk)
            {
                winterSpreadingBindingSrc.DataSource = theData;
            }
            // The layout is chosen before SetParameters, because the parameter names are checked
            // against the parameters declared in this RDLC.
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.CAFOEmergencySpreading.rdlc";
            report.SetParameters(new ReportParameter[] { SubFarm, repFarmName, printBW, reportYear, CAFO });

            // fName "Farm1" and dy 2030 give "Farm1.2030.CAFOWinterSpreading.Report".
            this.fileName = fName + "." + dy.ToString() + ".CAFOWinterSpreading.Report";
            report.DisplayName = fileName;
        }

        /// <summary>
        /// Gives the viewer a placeholder layout that carries the report name and target path. It
        /// then builds the real spreadsheet in myReportsDirPath as an interactive run, which opens
        /// the file or shows a message box, and returns that call's result.
        /// </summary>
        public bool LiquidWasteStorageDummy(LocalReport report, string fName, int cy)
        {
            ReportParameter theReportName = new ReportParameter("reportName", "Liquid Waste Storage");
            // fileLocation is myReportsDirPath and fName joined as they are, without the ".xlsx"
            // extension that the spreadsheet receives.
            string filePath = myReportsDirPath + fName;
            ReportParameter fileLocation = new ReportParameter("fileLocation", filePath);
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.Dummy.rdlc";
            report.SetParameters(new ReportParameter[] { theReportName, fileLocation });
            report.DisplayName = fileName;
            return this.LiquidWasteStorage(myReportsDirPath, fName, cy, false);
        }

        public bool LiquidWasteStorage(string destFolderPath, string filename, int cy, bool isBulk)
        {
            // The workbook template name is appended directly to the docs directory, like the
            // checklist template.
            var templateFilepath = Paths.SnapPlusDocsDir + "DNR Liquid Waste Storage.xlsx";
            if (!destFolderPath.EndsWith("\\"))
            {
                destFolderPath += "\\";
            }
            var myFile = destFolderPath + filename + ".xlsx";
            // The template is copied first and overwrites any file with the same name. The copy
            // stays in the folder even when no plan is found and false is returned.
            File.Copy(templateFilepath, myFile, true);
            LiquidWasteStorage liquidWasteReport = new LiquidWasteStorage();
            // The farm plan for year cy decides the outcome; a null plan means the liquid waste
            // storage calculator was not set up for that year.
            SnapPlus.DejaDAL.FarmPlans thePlan = GetData.Data.getFarmPlan(cy);
            if (thePlan != null)
            {
                // Fills the copied workbook in place at myFile using the plan's data for year cy.
                liquidWasteReport.createLiquidWasteReport(myFile, thePlan, cy);
                if (!isBulk)
                {
                    // Interactive runs open the finished workbook with whatever application is
                    // associated with .xlsx files.
                    Process.Start(myFile);
                }
                return true;
            }
            // A message box is shown only when a user is present; bulk runs write the same text to
            // the system log, so a batch is not halted by a dialog.
            if (!isBulk)
            {
                MessageBox.Show("This farm has not set up the liquid waste storage calculator for " + cy.ToString() + " so the report was not generated.");
            }
            else
            {
                Logging.Syslog.Log.WriteEntry("This farm has not set up the liquid waste storage calculator for " + cy.ToString() + " so the report was not generated.");
            }
            return false;
        }

        /// <summary>
        /// sy and ey bound the query, but only sy appears in the file name.
        /// </summary>
        public void CropProductionTrends(LocalReport report, int sy, int ey, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk)
        {
            var farmGroup = this.getSubFarmGroup(collectionIsSubfarm, collectionName);
            // Create report parameters
            ReportParameter printBW = new ReportParameter("PrintBW", Settings.Default.PrintBW.ToString());
            ReportParameter SubFarm = new ReportParameter("SubFarm", farmGroup);
            ReportParameter repFarmName = new ReportParameter("FarmName", fName);
            // Query database
            List<CropProductionTrends> theData = ReportDAL.Util.getCropProductionTrends(sy, ey, rptMode, collectionName);
            ReportDataSource reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = theData;
            report.DataSources.Add(reportDataSource1);
            if (!isBulk)
            {
                cropProdTrendsbindingSrc.DataSource = theData;
            }
            // Set the report to the one with the correct layout 
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.CropProductionTrendsReport.rdlc";
            // Pass the parameters to the report
            report.SetParameters(new ReportParameter[] { SubFarm, repFarmName, printBW});

            // fName "Farm1" and sy 2020 give "Farm1.2020.CropTrends.Report" even if ey is later.
            this.fileName = fName + "." + sy.ToString() + ".CropTrends.Report";
            report.DisplayName = fileName;
        }

        /// <summary>
        /// Three flags pick one of four layouts and one of four queries, and the returned
        /// reportType tells the caller which layout was used. Short without samples gives 0, long
        /// without samples 1, short with samples 2, long with samples 3. recentOnly only switches
        /// to the most-recent query and never changes reportType.
        /// </summary>
        public int SoilTestSum(LocalReport report, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool shortVersion, bool recentOnly, bool includeSamples, bool includeSoilTestYear, bool isBulk)
        {
            int reportType = 0;// 0 Just the requirments 1 requirements and exact Ratio 2 info and samples 3 just samples
            var farmGroup = this.getSubFarmGroup(collectionIsSubfarm, collectionName);
            // Create report parameters
            ReportParameter printBW = new ReportParameter("PrintBW", Settings.Default.PrintBW.ToString());
            ReportParameter SubFarm = new ReportParameter("SubFarm", farmGroup);
            ReportParameter repFarmName = new ReportParameter("FarmName", farmName);
            // testBind wraps whichever list a branch produces, so one data source serves both
            // SoilTestSummary and SoilTestSummaryWithSamples rows.
            BindingSource testBind = new BindingSource();
            ReportDataSource reportDataSource1;
            List<SoilTestSummary> listOfsoilTestsNeeded;

            // Example: shortVersion true, includeSamples false and recentOnly true give
            // getSoilTestMostRecentReport, SoilTestSummaryReportShort.rdlc and reportType 0.
            if (shortVersion)
            {
                if (includeSamples)
                {
                    if (recentOnly)
                    {
                        // Query database
                        List<SoilTestSummaryWithSamples> theData = ReportDAL.Util.getSoilTestMostRecentReportWithSamples(rptMode, collectionName);
                        report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestReportWithSamples.rdlc";
                        reportType = 2;
                        testBind.DataSource = theData;
                    }
                    else
                    {
                        // Query database
                        List<SoilTestSummaryWithSamples> theData = ReportDAL.Util.getSoilTestReportWithSamples(rptMode, collectionName);
                        report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestReportWithSamples.rdlc";
                        reportType = 2;
                        testBind.DataSource = theData;
                    }                   
                }
                else
                {
                    if (recentOnly)
                    {
                        // Query database
                        List<SoilTestSummary> theData = ReportDAL.Util.getSoilTestMostRecentReport(rptMode, collectionName);
                        report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestSummaryReportShort.rdlc";
                        reportType = 0;
                        testBind.DataSource = theData;
                    }
                    else
                    {
                        // Query database
                        List<SoilTestSummary> theData = ReportDAL.Util.getSoilTestReport(rptMode, collectionName);
                        report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestSummaryReportShort.rdlc";
                        reportType = 0;
                        testBind.DataSource = theData;
                    }
                }
            }
            else
            {
                // In the long branch the sample layout uses the "(Long)" RDLC, and the summary
                // layout drops the "Short" suffix.
                if (includeSamples)
                {
                    if (recentOnly)
                    {
                        // Query database
                        List<SoilTestSummaryWithSamples> theData = ReportDAL.Util.getSoilTestMostRecentReportWithSamples(rptMode, collectionName);
                        report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestReportWithSamples(Long).rdlc";
                        reportType = 3;
                        testBind.DataSource = theData;
                    }
                    else
                    {
                        // Query database
                        List<SoilTestSummaryWithSamples> theData = ReportDAL.Util.getSoilTestReportWithSamples(rptMode, collectionName);
                        report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestReportWithSamples(Long).rdlc";
                        reportType = 3;
                        testBind.DataSource = theData;
                    }
                }
                else
                {
                    if (recentOnly)
                    {
                        // Query database
                        List<SoilTestSummary> theData = ReportDAL.Util.getSoilTestMostRecentReport(rptMode, collectionName);
                        report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestSummaryReport.rdlc";
                        reportType = 1;
                        testBind.DataSource = theData;
                    }
                    else
                    {
                        // Query database
                        List<SoilTestSummary> theData = ReportDAL.Util.getSoilTestReport(rptMode, collectionName);
                        report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestSummaryReport.rdlc";
                        reportType = 1;
                        testBind.DataSource = theData;
                    }
                }
            }  


            // create the report data source and give it a name of DataSet1 it must be called DataSet1
            reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1";
            // DataSet1 receives the BindingSource rather than the list, and LocalReport reads the
            // rows through it.
            reportDataSource1.Value = testBind;
            // set the data for the report to DataSet1
            report.DataSources.Add(reportDataSource1);

            // Starts empty, so types 2 and 3, which get no DataSet2, still bind an empty list to
            // validSoilTestsSrc and never add a SoilTestNeeded sheet.
            listOfsoilTestsNeeded = new List<SoilTestSummary>();
            
            if ((reportType == 0) || (reportType == 1))
            {
                // Query database to find all neeeded soil tests for the crop year selected
                listOfsoilTestsNeeded = ReportDAL.Util.validCropYearSoilTestList(rptMode, collectionName);
                // With the soil-test-year option off, the list is still fetched and then cleared,
                // so DataSet2 exists for types 0 and 1 but holds no rows.
                if (!includeSoilTestYear)
                {
                    listOfsoilTestsNeeded.Clear();
                }
                ReportDataSource reportDataSource2 = new ReportDataSource();
                reportDataSource2.Name = "DataSet2";
                reportDataSource2.Value = listOfsoilTestsNeeded;
                report.DataSources.Add(reportDataSource2);
            }
            if (!isBulk)
            {
                // The form's summary source gets the underlying list, not testBind, so the form
                // and the report share the same rows.
                getSoilTstSummaryBindingSource.DataSource = testBind.DataSource;
                validSoilTestsSrc.DataSource = listOfsoilTestsNeeded;
                // Sheet names follow the same rule as in the mass balance report: a run with
                // summary rows and needed tests adds Summary, then SoilTestNeeded.
                if (getSoilTstSummaryBindingSource.Count > 0)
                {
                    this.reportWorkSheetNames.Add("Summary");
                }
                if (validSoilTestsSrc.Count > 0)
                {
                    this.reportWorkSheetNames.Add("SoilTestNeeded");
                }
            }

            // pass parameters to the report
            report.SetParameters(new ReportParameter[] { SubFarm, repFarmName, printBW });// Farm name and printBW

            // No year appears in the name: fName "Farm1" gives "Farm1.SoilTests.Report".
            this.fileName = fName + ".SoilTests.Report";
            report.DisplayName = fileName;
            // Callers use this value to tell which of the four layouts, and therefore which row
            // type, the report holds.
            return reportType;
        }

        /// <summary>
        /// Reports P index values for the fields picked by rptMode and collectionName. No year is
        /// passed in, so the file name is just fName plus ".AnnualPI.Report".
        /// </summary>
        public void AnnualPI(LocalReport report, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk)
        {
            var farmGroup = this.getSubFarmGroup(collectionIsSubfarm, collectionName);
            // Create report parameters
            ReportParameter printBW = new ReportParameter("PrintBW", Settings.Default.PrintBW.ToString());
            ReportParameter SubFarm = new ReportParameter("SubFarm", farmGroup);
            ReportParameter repFarmName = new ReportParameter("FarmName", fName);
            // Query database
            List<AnnualPI> theData = ReportDAL.Util.getAnnualPIValues(rptMode, collectionName);
            ReportDataSource reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = theData;
            report.DataSources.Add(reportDataSource1);
            if (!isBulk)
            {
                // Interactive runs bind the same list to the form's AnnualPI summary source.
                AnnualPISummarySource.DataSource = theData;
            }
              
            // The layout is set before SetParameters so that SubFarm, FarmName and PrintBW can be
            // matched to the parameters declared in AnnualPI.rdlc.
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.AnnualPI.rdlc";
            report.SetParameters(new ReportParameter[] { SubFarm, repFarmName, printBW });

            this.fileName = fName + ".AnnualPI.Report";
            report.DisplayName = fileName;
        }
    }
}
