/*
 * Fills a LocalReport passed in by the caller with one of four farm reports. Each method gathers
 * lists from Util and GetData, adds them as DataSetN sources, points the report at an embedded
 * RDLC layout, sets its parameters and writes the shared fileName field. The DataSetN names must
 * match the datasets declared in the chosen RDLC file. When isBulk is false, the same lists are
 * also bound to the form's BindingSource members, and two of the reports record worksheet names in
 * reportWorkSheetNames. Only ComplianceCheck can stop early: it returns false before touching the
 * report when the plan year check fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using SnapPlus.Reports;
using SnapPlus.ReportDAL;
using SnapPlus.Models;
using System.Windows.Forms;
using DejaDAL = SnapPlus.DejaDAL;

namespace SnapPlus.Reports
{
    public partial class SnapPlusReports : Form
    {
        /// <summary>
        /// Builds the narrative and crops report for years sy to ey. rptMode and collectionName
        /// pick the fields passed to each Util query, while collectionIsSubfarm only shapes the
        /// SubFarm label.
        /// </summary>
        public void NarrativeAndCrops(LocalReport report, int sy, int ey, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk)
        {
            // getSubFarmGroup turns the collection into the label printed in the SubFarm
            // parameter.
            string _Collection = getSubFarmGroup(collectionIsSubfarm, collectionName);

            // ReportParameter values are strings, so the PrintBW setting is converted with
            // ToString.
            ReportParameter PrintBW = new ReportParameter("PrintBW", SnapPlus.Reports.Properties.Settings.Default.PrintBW.ToString());
            ReportParameter SubFarm = new ReportParameter("SubFarm", _Collection);
            ReportParameter FarmName = new ReportParameter("FarmName", fName);

 
            //Calibration message
            String msg = GetData.Data.getCalibrationMessage(',');
            // This report always asks for the calibration message, whereas ComplianceCheck asks
            // only when the farm's RateCalibrationMask is 0.
            ReportParameter Calibration = new ReportParameter("Calibration", msg);

            
        
            // Crop years, annual notes and NM1 totals cover sy through ey, but the manure sources
            // list below is built from the start year sy alone.
            List<CropYearsField> m_cropYearFieldList = Util.createCropYearsFieldData(sy, ey, rptMode, collectionName);
            List<ManureSourcesApps> m_manureAppsSourcesList = Util.getManureSourcesandApp(sy, rptMode, collectionName);
            List<AnnualCropNotes> m_AnnualNotesList = Util.getCropYearsWithAnnualNotes(sy, ey, rptMode, collectionName);
            List<NM1TotalNumbers> m_NM1TotalNumbersList = Util.getNM1TotalNumbers(sy, ey, rptMode, collectionName);

            ReportDataSource reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1"; //Name of the report dataset in our .RDLC file
            reportDataSource1.Value = m_cropYearFieldList;
            report.DataSources.Add(reportDataSource1);

            ReportDataSource reportDataSource2 = new ReportDataSource();
            reportDataSource2.Name = "DataSet2"; //Name of the report dataset in our .RDLC file
            reportDataSource2.Value = m_manureAppsSourcesList;
            report.DataSources.Add(reportDataSource2);

            ReportDataSource reportDataSource3 = new ReportDataSource();
            reportDataSource3.Name = "DataSet3"; //Name of the report dataset in our .RDLC file
            reportDataSource3.Value = m_AnnualNotesList;
            report.DataSources.Add(reportDataSource3);

            ReportDataSource reportDataSource4 = new ReportDataSource();
            reportDataSource4.Name = "DataSet4"; //Name of the report dataset in our .RDLC file
            reportDataSource4.Value = m_NM1TotalNumbersList;
            report.DataSources.Add(reportDataSource4);

            // The form's binding sources are filled only for an interactive run, so a bulk run
            // leaves the form's controls as they were.
            if (!isBulk)
            {
                ReportAccessBindingSource.DataSource = m_cropYearFieldList;
                TotalFarmAcreBindingSource.DataSource = m_manureAppsSourcesList;
            }
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.NarrativeCrops.rdlc";

            // The parameter names must exist in NarrativeCrops.rdlc, and SetParameters comes after
            // ReportEmbeddedResource so that it applies to that layout.
            report.SetParameters(new ReportParameter[] { SubFarm, FarmName, Calibration, PrintBW});
            // For example, fName "Farm" and sy 2022 give "Farm.2022.NarrativeAndCrops.Report",
            // which also becomes the report's display name.
            fileName = fName + "." + sy.ToString() + ".NarrativeAndCrops.Report";
            report.DisplayName = fileName;
        }

        /// <summary>
        /// Builds the compliance check report and returns true. It returns false, having added no
        /// data sources or parameters, when checkPlanyearInRotation rejects plan year py for the
        /// selected fields' plans. STPorPI is passed only to the rotational field data query.
        /// </summary>
        public bool ComplianceCheck(LocalReport report, int sy, int ey, int py, string fName, int rptMode,
            bool collectionIsSubfarm, string collectionName, string compliance, int STPorPI, bool isBulk)
        {

            // The label and the field filtering below use the isSubFarm and subFarmGroupName
            // members, while collectionName still feeds every Util query further down.
            string _Collection = getSubFarmGroup(isSubFarm, subFarmGroupName);
            var farm = GetData.Data.getCurrentFarm();

            // The list starts with every field of the current farm; a collection of "All" keeps
            // all of them.
            var fieldList = GetData.Data.getFields(farm.ID, true);
            // A named subfarm keeps the fields whose subFarmName equals the group name. Any other
            // named collection replaces the list with the group's fields from getFieldsInGroup.
            if (_Collection != "All" && isSubFarm)
            {

                fieldList = fieldList.FindAll(delegate(DejaDAL.Fields f)
                {
                    return f.subFarmName.Equals(subFarmGroupName);
                });
            }
            else if (_Collection != "All")
            {
                fieldList = GetData.Data.getFieldsInGroup(farm.ID, subFarmGroupName);
            }

            // Keeps only the plans whose fieldID matches the ID of a field in fieldList; the inner
            // Find scans the whole field list for each plan.
            var plans = DataAccess.Data.FieldPlansList.FindAll(delegate (DejaDAL.FieldPlans f)
            {
                return fieldList.Find(delegate (DejaDAL.Fields x)
                {
                    return x.ID.Equals(f.fieldID);
                }) != null;
            });

            if (!checkPlanyearInRotation(plans, py, "Compliance Check"))
            {
                return false;
            }

            ReportParameter PrintBW = new ReportParameter("PrintBW", SnapPlus.Reports.Properties.Settings.Default.PrintBW.ToString());
            // complianceMode is a member, not a local, so the parameter object stays on the form
            // after this call.
            complianceMode = new ReportParameter("ComplianceMode", compliance);
            ReportParameter ReportYear = new ReportParameter("ReportYear", sy.ToString());
            ReportParameter EndYear = new ReportParameter("EndYear", ey.ToString());
            ReportParameter SubFarm = new ReportParameter("SubFarm", _Collection);
            ReportParameter FarmName = new ReportParameter("FarmName", fName);
            ReportParameter PlanYear = new ReportParameter("PlanYear", py.ToString());

            var currentFarm = GetData.Data.getCurrentFarm();
            string msg = "";
            // The calibration message is fetched only when RateCalibrationMask is 0. Otherwise msg
            // stays empty, which also keeps "Missing Cal" out of the worksheet names below.
            if (currentFarm.RateCalibrationMask.Equals(0))
            {
                msg = GetData.Data.getCalibrationMessage(',');
            }
            ReportParameter Calibration = new ReportParameter("Calibration", msg);
            // The rotational list is rebuilt only when sy is after 1955. Otherwise a message is
            // shown and DataSet1 is bound to whatever m_ComplianceCheckFieldList already holds.
            if (sy > 1955)
            {
                m_ComplianceCheckFieldList = Util.createComplianceCheckFieldData(sy, ey, py, STPorPI, rptMode, collectionName);
            }
            else
            {
                MessageBox.Show("Missing rotation or season data");
            }
            ReportDataSource reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1"; //Name of the report dataset in our .RDLC file
            reportDataSource1.Value = m_ComplianceCheckFieldList;
            report.DataSources.Add(reportDataSource1);

            // App restrictions span sy to ey, while the soil test problems below take sy and the
            // plan year py.
            m_ComplianceCheckAppResList = Util.getComplianceAppRestriction(sy, ey, rptMode, collectionName);
            ReportDataSource reportDataSource2 = new ReportDataSource();
            reportDataSource2.Name = "DataSet2"; //Name of the report dataset in our .RDLC file
            reportDataSource2.Value = m_ComplianceCheckAppResList;
            report.DataSources.Add(reportDataSource2);

            m_ComplianceSoilTestProblemsList = Util.getSoilTestProblemsList(sy, py, rptMode, collectionName);
            ReportDataSource reportDataSource3 = new ReportDataSource();
            reportDataSource3.Name = "DataSet3"; //Name of the report dataset in our .RDLC file
            reportDataSource3.Value = m_ComplianceSoilTestProblemsList;
            report.DataSources.Add(reportDataSource3);

            // Narrows the inputProblems member in place to the inclusive range sy to ey. With sy
            // 2020 and ey 2023, years 2020 and 2023 stay and 2024 is dropped for good.
            if (inputProblems != null)
            {
                inputProblems = inputProblems.FindAll((item) =>
                    {
                        return sy <= item.Year && item.Year <= ey;
                    }
                 );
            }
            // Starts a new list on every call, copying FieldName, Year and Message from each
            // non-null problem. It stays empty when inputProblems is null or has no entries.
            missingInputProblems = new List<MissingInputs>();
            if (inputProblems != null && inputProblems.Count > 0)
            {
                foreach (var m in inputProblems)
                {
                    if (m != null)
                    { 
                        MissingInputs mi = new MissingInputs()
                        {
                            FieldName = m.FieldName,
                            Year = m.Year,
                            Message = m.Message
                        };

                        missingInputProblems.Add(mi);
                    }
                }
            }
            // OrderBy is stable, so entries sharing a field name keep the order they had in
            // inputProblems.
            missingInputProblems = missingInputProblems.OrderBy(x => x.FieldName).ToList();

            ReportDataSource reportDataSource5 = new ReportDataSource();
            reportDataSource5.Name = "DataSet5"; //Name of the report dataset in our .RDLC file
            reportDataSource5.Value = missingInputProblems;
            report.DataSources.Add(reportDataSource5);

            // This list has no year limits; it depends only on rptMode and collectionName.
            List<ListManureAppWSoilFields> m_ManureAppWSoilFieldNames = Util.getManureAppWSoilsFieldsList(rptMode, collectionName);
            wSoilsFieldsWithManureAppSrc.DataSource = m_ManureAppWSoilFieldNames;

            // DataSet6 is added to the report after the SWQMA list is fetched. The SWQMA list gets
            // no report data source of its own; it is only bound to
            // SWQMAfieldsWithManureBindingSrc and decides the "SWQMA Manure" worksheet.
            ReportDataSource reportDataSource6 = new ReportDataSource();
            reportDataSource6.Name = "DataSet6"; //Name of the report dataset in our .RDLC file
            reportDataSource6.Value = m_ManureAppWSoilFieldNames;
            

            var m_SWQMAList = Util.getManureAppSWQMAFieldsList(sy, ey, rptMode, collectionName);
            SWQMAfieldsWithManureBindingSrc.DataSource = m_SWQMAList;
            report.DataSources.Add(reportDataSource6);

            // One list from getFieldsWithLessThan20ToBedrock serves three uses: DataSet7,
            // SilurianBindingSource, and the SilurianFieldNames text parameter built from it just
            // below.
            var m_SilurianList = Util.getFieldsWithLessThan20ToBedrock(rptMode, collectionName);
            ReportDataSource reportDataSource7 = new ReportDataSource();
            reportDataSource7.Name = "DataSet7"; //Name of the report dataset in our .RDLC file
            reportDataSource7.Value = m_SilurianList;
            SilurianBindingSource.DataSource = m_SilurianList;
            report.DataSources.Add(reportDataSource7);

            var fieldNamelst = Util.convertFieldListToString(m_SilurianList);
            ReportParameter SilFieldNameLst = new ReportParameter("SilurianFieldNames", fieldNamelst);

            // After clearing reportWorkSheetNames, adds one name for each non-empty result in a
            // fixed order: Missing Cal, Rotational, Apps, Soil Test, Missing Inputs, SWQMA Manure.
            // For example, an empty msg with only apps and soil test rows gives ["Apps", "Soil
            // Test"].
            if (!isBulk)
            {
                complianceCheckbindingSource.DataSource = m_ComplianceCheckFieldList;
                complianceAppRestrnbindingSource.DataSource = m_ComplianceCheckAppResList;
                ComplianceSoilTestPbmsBindingSrc.DataSource = m_ComplianceSoilTestProblemsList;
                // Binds a second, deferred OrderBy over the already sorted list, which the binding
                // source enumerates when it reads it.
                MissingInputsBindingSrc.DataSource = missingInputProblems.OrderBy(x => x.FieldName);
                reportWorkSheetNames.Clear();
                if (!String.IsNullOrEmpty(msg))
                {
                    reportWorkSheetNames.Add("Missing Cal");
                }
                if (m_ComplianceCheckFieldList.Count > 0)
                {
                    reportWorkSheetNames.Add("Rotational");
                }
                if (m_ComplianceCheckAppResList.Count > 0)
                {
                    reportWorkSheetNames.Add("Apps");
                }
                if (m_ComplianceSoilTestProblemsList.Count > 0)
                {
                    reportWorkSheetNames.Add("Soil Test");
                }
                if (missingInputProblems.Count > 0)
                {
                    reportWorkSheetNames.Add("Missing Inputs");
                }
                if (m_SWQMAList.Count > 0)
                {
                    reportWorkSheetNames.Add("SWQMA Manure");
                }
            }
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.ComplianceCheck.rdlc";

            // All nine parameters, SilurianFieldNames included, must be declared in
            // ComplianceCheck.rdlc.
            report.SetParameters(new ReportParameter[] { ReportYear, EndYear, PlanYear, complianceMode, Calibration, SubFarm, FarmName, PrintBW, SilFieldNameLst });
            fileName = fName + "." + sy.ToString() + ".ComplianceCheck.Report";
            report.DisplayName = fileName;
            return true;

        }

        /// <summary>
        /// Builds the field data and 590 assessment report. It takes no years, so every list
        /// depends only on rptMode and collectionName, and fieldNotes only sets the
        /// IncludeFieldNotes parameter.
        /// </summary>
        public void FieldDataAnd590Assessment(LocalReport report, string fName, 
            int rptMode, bool collectionIsSubfarm, string collectionName, bool fieldNotes, bool isBulk)
        {
            string _Collection = getSubFarmGroup(collectionIsSubfarm, collectionName);

            ReportParameter PrintBW = new ReportParameter("PrintBW", SnapPlus.Reports.Properties.Settings.Default.PrintBW.ToString());
            ReportParameter SubFarm = new ReportParameter("SubFarm", _Collection);
            ReportParameter IncFieldNotes = new ReportParameter("IncludeFieldNotes", fieldNotes.ToString());
            ReportParameter FarmName = new ReportParameter("FarmName", fName);

            m_FieldList = Util.getFieldData(rptMode, collectionName);
            // The acres are summed and formatted with "n0", which rounds to whole acres with the
            // current culture's group separator. For example, 1200.4 + 34.3 = 1234.7 gives "1,235"
            // under en-US.
            var totalAcres = m_FieldList.Sum(t => t.acres).ToString("n0");
            ReportParameter TotalFarmAcres = new ReportParameter("TotalFarmAcres", totalAcres);

            ReportDataSource reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1"; 
            reportDataSource1.Value = m_FieldList;
            report.DataSources.Add(reportDataSource1);

            List<LookUpDataField> tillageAbbvList;
            List<LookUpCropDataField> cropAbbvList;

            // Both abbreviation lists are filled through the out parameters and go to DataSet2 and
            // DataSet3.
            setTillageAndCropAbbrLists(out tillageAbbvList, out cropAbbvList);

            ReportDataSource reportDataSource2 = new ReportDataSource();
            reportDataSource2.Name = "DataSet2"; //Name of the report dataset in our .RDLC file
            reportDataSource2.Value = tillageAbbvList;
            report.DataSources.Add(reportDataSource2);

            ReportDataSource reportDataSource3 = new ReportDataSource();
            reportDataSource3.Name = "DataSet3"; //Name of the report dataset in our .RDLC file
            reportDataSource3.Value = cropAbbvList;
            report.DataSources.Add(reportDataSource3);

            List<FieldNotes> m_FieldNotes = Util.getFieldNotes(rptMode, collectionName);
            ReportDataSource reportDataSource4 = new ReportDataSource();
            // The notes are registered under the name DataSet5; the layout binds to that name, not
            // to the variable name reportDataSource4.
            reportDataSource4.Name = "DataSet5";
            reportDataSource4.Value = m_FieldNotes;
            report.DataSources.Add(reportDataSource4);
            // The field notes list is bound to calculateExcessNApps for the interactive view.
            if (!isBulk)
            {
                fieldPlan590bindingSource.DataSource = m_FieldList;
                tillageAbbrvbindingSource.DataSource = tillageAbbvList;
                cropAbbrvbindingSource.DataSource = cropAbbvList;
                calculateExcessNApps.DataSource = m_FieldNotes;
            }
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.FieldDataAnd590AssessmentPlan.rdlc";

            report.SetParameters(new ReportParameter[] { SubFarm, IncFieldNotes, FarmName, TotalFarmAcres, PrintBW });
            // The name carries no year, for example "Farm.Fields590.Report".
            fileName = fName + ".Fields590.Report";
            report.DisplayName = fileName;
        }

        /// <summary>
        /// Builds the manure tracking report. Nutrient sources and planned acres cover sy through
        /// ey, while animals, pits and spreaders are read for the pit year py alone. ey is not
        /// passed as a report parameter.
        /// </summary>
        public void ManureTracking(LocalReport report, int sy, int ey, int py, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk)
        {
            string _Collection = getSubFarmGroup(collectionIsSubfarm, collectionName);

            ReportParameter PrintBW = new ReportParameter("PrintBW", SnapPlus.Reports.Properties.Settings.Default.PrintBW.ToString());
            ReportParameter SubFarm = new ReportParameter("SubFarm", _Collection);
            ReportParameter FarmName = new ReportParameter("FarmName", fName);
            ReportParameter PitYear = new ReportParameter("PitYear", py.ToString());
            ReportParameter StartYear = new ReportParameter("StartYear", sy.ToString());
            
            
            List<ManureTrackingNutrientSources> m_NutrientSourcesList = Util.createManureTrackingNutrientSources(sy, ey, rptMode, collectionName);

            
            // These three lists take only py, so the collection selection does not narrow them.
            List<AnimalsPitsAndSpreaders> m_Animals = Util.createAnimalsPitsAndSpreadersData(py);
            List<PitSourcesList> m_pits = Util.createPitSourcesListData(py);
            List<SpreaderSourcesList> m_spreaders = Util.createSpreaderSourcesListData(py);
            var m_FieldsList = Util.getFieldList(rptMode, collectionName);
            // Totals the planned acres for each year from sy to ey over the fields selected by
            // rptMode and collectionName.
            var AcresPerYearList = Util.getTotalAcresPlndEachYearNonCAFO(sy, ey, m_FieldsList);

            ReportDataSource reportDataSource1 = new ReportDataSource();
            reportDataSource1.Name = "DataSet1"; //Name of the report dataset in our .RDLC file
            reportDataSource1.Value = m_NutrientSourcesList;
            report.DataSources.Add(reportDataSource1);

            ReportDataSource reportDataSource2 = new ReportDataSource();
            reportDataSource2.Name = "DataSet2"; //Name of the report dataset in our .RDLC file
            reportDataSource2.Value = m_Animals;
            report.DataSources.Add(reportDataSource2);

            ReportDataSource pitReportDataSource3 = new ReportDataSource();
            pitReportDataSource3.Name = "DataSet3"; //Name of the report dataset in our .RDLC file
            pitReportDataSource3.Value = m_pits;
            report.DataSources.Add(pitReportDataSource3);

            ReportDataSource spreaderReportDataSource4 = new ReportDataSource();
            spreaderReportDataSource4.Name = "DataSet4"; //Name of the report dataset in our .RDLC file
            spreaderReportDataSource4.Value = m_spreaders;
            report.DataSources.Add(spreaderReportDataSource4);

            ReportDataSource acresPerYearReportDataSource5 = new ReportDataSource();
            acresPerYearReportDataSource5.Name = "DataSet5"; //Name of the report dataset in our .RDLC file
            acresPerYearReportDataSource5.Value = AcresPerYearList;
            report.DataSources.Add(acresPerYearReportDataSource5);

            // The worksheet checks read Count from the binding sources just assigned. A name is
            // appended, in the order Acres, Source, Livestock, Storage, Spreader, only for those
            // with rows.
            if (!isBulk)
            {
                manureTrackingbindingSource.DataSource = m_NutrientSourcesList;
                animalbindingSource.DataSource = m_Animals;
                pitsbindingSource.DataSource = m_pits;
                spreaderbindingSource.DataSource = m_spreaders;
                getAcresPerYear.DataSource = AcresPerYearList;
                
                if (getAcresPerYear.Count > 0) { reportWorkSheetNames.Add("Acres"); }
                if(manureTrackingbindingSource.Count>0){reportWorkSheetNames.Add("Source");}
                if(animalbindingSource.Count>0){reportWorkSheetNames.Add("Livestock");}
                if(pitsbindingSource.Count>0){reportWorkSheetNames.Add("Storage");}
                if(spreaderbindingSource.Count>0){reportWorkSheetNames.Add("Spreader");}
            }
    
            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.ManureTracking.rdlc";
            
            report.SetParameters(new ReportParameter[] { SubFarm, FarmName, PitYear, PrintBW, StartYear});
            // For example, fName "Farm" and sy 2021 give "Farm.2021.ManureTracking.Report".
            fileName = fName + "." + sy.ToString() + ".ManureTracking.Report";
            report.DisplayName = fileName;
        }
    }
}
