/*
 * Builds the reports window: a left pane with a toolbar and two report trees, and a right pane
 * whose viewer opens on an embedded front page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;


using Microsoft.Reporting.WinForms;

namespace SnapPlus.Reports

{
    /// <summary>
    /// The top level class for running reports.
    /// </summary>
    public partial class SnapPlusReports : Form
    {
        /// <summary>
        /// Every BeginInit or SuspendLayout is matched by EndInit or ResumeLayout at the end, so
        /// the settings in between take effect together.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SnapPlusReports));
            ReportDataSource reportDataSource1 = new ReportDataSource();
            TreeNode treeNode1 = new TreeNode("NM1 Narrative and Crops");
            TreeNode treeNode2 = new TreeNode("NM2 Compliance Check");
            TreeNode treeNode3 = new TreeNode("NM3 Field Data and 590 Assessment");
            TreeNode treeNode4 = new TreeNode("NM4 Manure Tracking");
            TreeNode treeNode5 = new TreeNode("NM5 Spreading and NM Sorted By Crop");
            TreeNode treeNode6 = new TreeNode("NM6 Winter Spreading Plan");
            TreeNode treeNode7 = new TreeNode("NM7 Implementation Guidance");
            TreeNode treeNode8 = new TreeNode("NM8 590 Checklist");
            TreeNode treeNode9 = new TreeNode("CNM1 DNR CAFO Annual Spreading");
            TreeNode treeNode10 = new TreeNode("CNM2 Animal Units");
            TreeNode treeNode11 = new TreeNode("CNM3 DNR Daily Log");
            TreeNode treeNode12 = new TreeNode("CNM4 DNR CAFO Nutrient Mass Balance");
            TreeNode treeNode13 = new TreeNode("CNM5 CAFO Emergency Spreading");
            TreeNode treeNode14 = new TreeNode("CNM6 Liquid Waste Storage");
            TreeNode treeNode15 = new TreeNode("CAFO", new TreeNode[] { treeNode9, treeNode10, treeNode11, treeNode12, treeNode13, treeNode14 });
            TreeNode treeNode16 = new TreeNode("Nutrient Management Plan", new TreeNode[] { treeNode1, treeNode2, treeNode3, treeNode4, treeNode5, treeNode6, treeNode7, treeNode8, treeNode15 });
            TreeNode treeNode17 = new TreeNode("FM1 Annual Manure Production");
            TreeNode treeNode18 = new TreeNode("FM2 Applications Summary");
            TreeNode treeNode19 = new TreeNode("FM3 Producers Plan");
            TreeNode treeNode20 = new TreeNode("FM4 Crop Production Trends");
            TreeNode treeNode21 = new TreeNode("FM5 Lime Report");
            TreeNode treeNode22 = new TreeNode("FM6 Soil Test Summary");
            TreeNode treeNode23 = new TreeNode("FM7 Soil Test - Sample Log");
            TreeNode treeNode24 = new TreeNode("FM8 $Spreading Plan");
            TreeNode treeNode25 = new TreeNode("FM9 Nutrient Management Plan");
            TreeNode treeNode26 = new TreeNode("FM10 Annual PI");
            TreeNode treeNode27 = new TreeNode("Farm Management", new TreeNode[] { treeNode17, treeNode18, treeNode19, treeNode20, treeNode21, treeNode22, treeNode23, treeNode24, treeNode25, treeNode26 });
            TreeNode treeNode28 = new TreeNode("SL1 Soil Conservation");
            TreeNode treeNode29 = new TreeNode("SL2 Annual Soil Loss");
            TreeNode treeNode30 = new TreeNode("SL3 Transect Survey");
            TreeNode treeNode31 = new TreeNode("Soil Loss", new TreeNode[] { treeNode28, treeNode29, treeNode30 });
            TreeNode treeNode32 = new TreeNode("WQ1 P Trade");
            TreeNode treeNode33 = new TreeNode("WQ2 Sediment Trade");
            TreeNode treeNode34 = new TreeNode("Water Quality", new TreeNode[] { treeNode32, treeNode33 });
            TreeNode treeNode35 = new TreeNode("DD1 Annual Cropping Data");
            TreeNode treeNode36 = new TreeNode("DD2 Applications Data");
            TreeNode treeNode37 = new TreeNode("DD3 Precision Recommendations");
            TreeNode treeNode38 = new TreeNode("Data Dump", new TreeNode[] { treeNode35, treeNode36, treeNode37 });
            TreeNode treeNode39 = new TreeNode("Soil Test P By Field Acres - Pie Chart");
            TreeNode treeNode40 = new TreeNode("Soil Test P By Field Acres - Column Chart");
            TreeNode treeNode41 = new TreeNode("Charts", new TreeNode[] { treeNode39, treeNode40 });
            TreeNode treeNode42 = new TreeNode("DrillDownSoilTestSummarySamples");
            TreeNode treeNode43 = new TreeNode("EZSpreadingReport");
            TreeNode treeNode44 = new TreeNode("DrillDown Reports", new TreeNode[] { treeNode42, treeNode43 });
            TreeNode treeNode45 = new TreeNode("Experimental", new TreeNode[] { treeNode41, treeNode44 });
            ReportAccessBindingSource = new BindingSource(components);
            panelReports = new Panel();
            splitContainerReports = new SplitContainer();
            splitContainer1 = new SplitContainer();
            panelToolBar = new Panel();
            btnBulkReports = new Button();
            btnExcel = new Button();
            buttonListReports = new Button();
            btnSaveAs = new Button();
            btnViewReports = new Button();
            splitButton1 = new wyDay.Controls.SplitButton();
            contextMenuStrip1 = new ContextMenuStrip(components);
            printBW = new ToolStripMenuItem();
            reportViewer1 = new ReportViewer();
            toolTipCalcAll = new ToolTip(components);
            toolTip1 = new ToolTip(components);
            ChartSoilTestPBSrc = new BindingSource(components);
            pitsbindingSource = new BindingSource(components);
            spreaderbindingSource = new BindingSource(components);
            manureProductionBindingSource = new BindingSource(components);
            manureStorageBindingSource = new BindingSource(components);
            winterSpreadingBindingSource = new BindingSource(components);
            winterNoRestrictionsBindingSource = new BindingSource(components);
            cropAbbrvbindingSource = new BindingSource(components);
            tillageAbbrvbindingSource = new BindingSource(components);
            manureSrcAppsbindingSource = new BindingSource(components);
            groupedCropQuantitybindingSource = new BindingSource(components);
            ContactNamesFieldBindingSource = new BindingSource(components);
            PreparedForBindingSource = new BindingSource(components);
            getYearBindingSource = new BindingSource(components);
            calculateExcessNApps = new BindingSource(components);
            TotalFarmAcreBindingSource = new BindingSource(components);
            ExcessNAppsBindingSource = new BindingSource(components);
            complianceCheckbindingSource = new BindingSource(components);
            complianceAppRestrnbindingSource = new BindingSource(components);
            manureTrackingbindingSource = new BindingSource(components);
            animalbindingSource = new BindingSource(components);
            CAFOAnnualSpreadingSource = new BindingSource(components);
            CAFODailyLog = new BindingSource(components);
            getAcresPerYear = new BindingSource(components);
            animalUnitsList = new BindingSource(components);
            nutrientmgtandSpreadingbindingSource = new BindingSource(components);
            dataDumpAnnualCroppingDatabindingSrc = new BindingSource(components);
            dataDumpAnnualApplicationsDatabindingSrc = new BindingSource(components);
            fieldPlan590bindingSource = new BindingSource(components);
            annualManureProdBindingSource = new BindingSource(components);
            cropProdTrendsbindingSrc = new BindingSource(components);
            producersPlanBindingSource = new BindingSource(components);
            ApplicationsSummarySource = new BindingSource(components);
            AnnualSoilLossSummarySource = new BindingSource(components);
            AnnualPISummarySource = new BindingSource(components);
            getSoilTstSummaryBindingSource = new BindingSource(components);
            soilTstSummaryShortBindingSrc = new BindingSource(components);
            getSoilTstSummaryShort = new BindingSource(components);
            getSoilTstSummaryLongWithSamples = new BindingSource(components);
            soilTstSummaryLogbindingSrc = new BindingSource(components);
            nonResponsiveFieldsBindingSrc = new BindingSource(components);
            spreadingPlanBindingSource = new BindingSource(components);
            getFertilizerSrcSummaryBindingSrc = new BindingSource(components);
            getManureApps = new BindingSource(components);
            getFertilizerApps = new BindingSource(components);
            getLimeSrcSummaryBindingSrc = new BindingSource(components);
            nutMgtPlanBindingSrc = new BindingSource(components);
            otherCropsbindingSource = new BindingSource(components);
            firstYearCornGrainbindingSource = new BindingSource(components);
            firstYearCornSilagebindingSource = new BindingSource(components);
            cornOnCornbindingSource = new BindingSource(components);
            alfalfabindingSource = new BindingSource(components);
            soybeanbindingSource = new BindingSource(components);
            alfalfaSeedingbindingSource = new BindingSource(components);
            soilConservationbindingSource = new BindingSource(components);
            LimebindingSource = new BindingSource(components);
            restrictionsListBindingSrc = new BindingSource(components);
            SWQMAfieldsWithManureBindingSrc = new BindingSource(components);
            ComplianceSoilTestPbmsBindingSrc = new BindingSource(components);
            ComplianceSpreaderCalibratedSrc = new BindingSource(components);
            MissingInputsBindingSrc = new BindingSource(components);
            calculateExcessNAppsbindingSource = new BindingSource(components);
            ExcessNAppsInfoBindingSource = new BindingSource(components);
            precisionRecsSource = new BindingSource(components);
            pTradeBindingSource = new BindingSource(components);
            winterSpreadingBindingSrc = new BindingSource(components);
            cropTabSummarySrc = new BindingSource(components);
            TransectSurveySource = new BindingSource(components);
            pTradeIneligibleBindingSource = new BindingSource(components);
            FieldsWithOverDueSoilTestForNextYear = new BindingSource(components);
            validSoilTestsSrc = new BindingSource(components);
            wSoilsFieldsWithManureAppSrc = new BindingSource(components);
            ezRptBindingSrc = new BindingSource(components);
            WSPTotalsBindingSrc = new BindingSource(components);
            WSPTotalsGrazingBindingSrc = new BindingSource(components);
            SilurianBindingSource = new BindingSource(components);
            myTreeViewMain = new global::MyTreeView();
            myTreeViewExperimental = new global::MyTreeView();
            ((ISupportInitialize)ReportAccessBindingSource).BeginInit();
            panelReports.SuspendLayout();
            ((ISupportInitialize)splitContainerReports).BeginInit();
            splitContainerReports.Panel1.SuspendLayout();
            splitContainerReports.Panel2.SuspendLayout();
            splitContainerReports.SuspendLayout();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panelToolBar.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)ChartSoilTestPBSrc).BeginInit();
            ((ISupportInitialize)pitsbindingSource).BeginInit();
            ((ISupportInitialize)spreaderbindingSource).BeginInit();
            ((ISupportInitialize)manureProductionBindingSource).BeginInit();
            ((ISupportInitialize)manureStorageBindingSource).BeginInit();
            ((ISupportInitialize)winterSpreadingBindingSource).BeginInit();
            ((ISupportInitialize)winterNoRestrictionsBindingSource).BeginInit();
            ((ISupportInitialize)cropAbbrvbindingSource).BeginInit();
            ((ISupportInitialize)tillageAbbrvbindingSource).BeginInit();
            ((ISupportInitialize)manureSrcAppsbindingSource).BeginInit();
            ((ISupportInitialize)groupedCropQuantitybindingSource).BeginInit();
            ((ISupportInitialize)ContactNamesFieldBindingSource).BeginInit();
            ((ISupportInitialize)PreparedForBindingSource).BeginInit();
            ((ISupportInitialize)getYearBindingSource).BeginInit();
            ((ISupportInitialize)calculateExcessNApps).BeginInit();
            ((ISupportInitialize)TotalFarmAcreBindingSource).BeginInit();
            ((ISupportInitialize)ExcessNAppsBindingSource).BeginInit();
            ((ISupportInitialize)complianceCheckbindingSource).BeginInit();
            ((ISupportInitialize)complianceAppRestrnbindingSource).BeginInit();
            ((ISupportInitialize)manureTrackingbindingSource).BeginInit();
            ((ISupportInitialize)animalbindingSource).BeginInit();
            ((ISupportInitialize)CAFOAnnualSpreadingSource).BeginInit();
            ((ISupportInitialize)CAFODailyLog).BeginInit();
            ((ISupportInitialize)getAcresPerYear).BeginInit();
            ((ISupportInitialize)animalUnitsList).BeginInit();
            ((ISupportInitialize)nutrientmgtandSpreadingbindingSource).BeginInit();
            ((ISupportInitialize)dataDumpAnnualCroppingDatabindingSrc).BeginInit();
            ((ISupportInitialize)dataDumpAnnualApplicationsDatabindingSrc).BeginInit();
            ((ISupportInitialize)fieldPlan590bindingSource).BeginInit();
            ((ISupportInitialize)annualManureProdBindingSource).BeginInit();
            ((ISupportInitialize)cropProdTrendsbindingSrc).BeginInit();
            ((ISupportInitialize)producersPlanBindingSource).BeginInit();
            ((ISupportInitialize)ApplicationsSummarySource).BeginInit();
            ((ISupportInitialize)AnnualSoilLossSummarySource).BeginInit();
            ((ISupportInitialize)AnnualPISummarySource).BeginInit();
            ((ISupportInitialize)getSoilTstSummaryBindingSource).BeginInit();
            ((ISupportInitialize)soilTstSummaryShortBindingSrc).BeginInit();
            ((ISupportInitialize)getSoilTstSummaryShort).BeginInit();
            ((ISupportInitialize)getSoilTstSummaryLongWithSamples).BeginInit();
            ((ISupportInitialize)soilTstSummaryLogbindingSrc).BeginInit();
            ((ISupportInitialize)nonResponsiveFieldsBindingSrc).BeginInit();
            ((ISupportInitialize)spreadingPlanBindingSource).BeginInit();
            ((ISupportInitialize)getFertilizerSrcSummaryBindingSrc).BeginInit();
            ((ISupportInitialize)getManureApps).BeginInit();
            ((ISupportInitialize)getFertilizerApps).BeginInit();
            ((ISupportInitialize)getLimeSrcSummaryBindingSrc).BeginInit();
            ((ISupportInitialize)nutMgtPlanBindingSrc).BeginInit();
            ((ISupportInitialize)otherCropsbindingSource).BeginInit();
            ((ISupportInitialize)firstYearCornGrainbindingSource).BeginInit();
            ((ISupportInitialize)firstYearCornSilagebindingSource).BeginInit();
            ((ISupportInitialize)cornOnCornbindingSource).BeginInit();
            ((ISupportInitialize)alfalfabindingSource).BeginInit();
            ((ISupportInitialize)soybeanbindingSource).BeginInit();
            ((ISupportInitialize)alfalfaSeedingbindingSource).BeginInit();
            ((ISupportInitialize)soilConservationbindingSource).BeginInit();
            ((ISupportInitialize)LimebindingSource).BeginInit();
            ((ISupportInitialize)restrictionsListBindingSrc).BeginInit();
            ((ISupportInitialize)SWQMAfieldsWithManureBindingSrc).BeginInit();
            ((ISupportInitialize)ComplianceSoilTestPbmsBindingSrc).BeginInit();
            ((ISupportInitialize)ComplianceSpreaderCalibratedSrc).BeginInit();
            ((ISupportInitialize)MissingInputsBindingSrc).BeginInit();
            ((ISupportInitialize)calculateExcessNAppsbindingSource).BeginInit();
            ((ISupportInitialize)ExcessNAppsInfoBindingSource).BeginInit();
            ((ISupportInitialize)precisionRecsSource).BeginInit();
            ((ISupportInitialize)pTradeBindingSource).BeginInit();
            ((ISupportInitialize)winterSpreadingBindingSrc).BeginInit();
            ((ISupportInitialize)cropTabSummarySrc).BeginInit();
            ((ISupportInitialize)TransectSurveySource).BeginInit();
            ((ISupportInitialize)pTradeIneligibleBindingSource).BeginInit();
            ((ISupportInitialize)FieldsWithOverDueSoilTestForNextYear).BeginInit();
            ((ISupportInitialize)validSoilTestsSrc).BeginInit();
            ((ISupportInitialize)wSoilsFieldsWithManureAppSrc).BeginInit();
            ((ISupportInitialize)ezRptBindingSrc).BeginInit();
            ((ISupportInitialize)WSPTotalsBindingSrc).BeginInit();
            ((ISupportInitialize)WSPTotalsGrazingBindingSrc).BeginInit();
            ((ISupportInitialize)SilurianBindingSource).BeginInit();
            this.SuspendLayout();
            // 
            // panelReports
            // 
            panelReports.Controls.Add(splitContainerReports);
            panelReports.Dock = DockStyle.Fill;
            panelReports.Location = new Point(0, 0);
            panelReports.Margin = new Padding(4, 5, 4, 5);
            panelReports.Name = "panelReports";
            panelReports.Size = new Size(1378, 858);
            panelReports.TabIndex = 8;
            // 
            // splitContainerReports
            // 
            splitContainerReports.BackColor = SystemColors.Control;
            splitContainerReports.BorderStyle = BorderStyle.Fixed3D;
            splitContainerReports.Dock = DockStyle.Fill;
            splitContainerReports.FixedPanel = FixedPanel.Panel1;
            splitContainerReports.Location = new Point(0, 0);
            splitContainerReports.Margin = new Padding(4, 5, 4, 5);
            splitContainerReports.Name = "splitContainerReports";
            splitContainerReports.Panel1.Controls.Add(splitContainer1);
            splitContainerReports.Panel1.Controls.Add(panelToolBar);
            splitContainerReports.Panel2.Controls.Add(splitButton1);
            splitContainerReports.Panel2.Controls.Add(reportViewer1);
            splitContainerReports.Size = new Size(1378, 858);
            splitContainerReports.SplitterDistance = 260;
            splitContainerReports.SplitterWidth = 6;
            splitContainerReports.TabIndex = 13;
            toolTip1.SetToolTip(splitContainerReports, "Resize panel");
            splitContainerReports.SplitterMoved += new SplitterEventHandler(splitContainerReports_SplitterMoved);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 125);
            splitContainer1.Margin = new Padding(0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(myTreeViewMain);
            splitContainer1.Panel1MinSize = 100;
            splitContainer1.Panel2.Controls.Add(myTreeViewExperimental);
            splitContainer1.Panel2MinSize = 50;
            splitContainer1.Size = new Size(256, 729);
            splitContainer1.SplitterDistance = 468;
            splitContainer1.SplitterWidth = 6;
            splitContainer1.TabIndex = 14;
            // 
            // panelToolBar
            // 
            panelToolBar.Controls.Add(btnBulkReports);
            panelToolBar.Controls.Add(btnExcel);
            panelToolBar.Controls.Add(buttonListReports);
            panelToolBar.Controls.Add(btnSaveAs);
            panelToolBar.Controls.Add(btnViewReports);
            panelToolBar.Dock = DockStyle.Top;
            panelToolBar.Location = new Point(0, 0);
            panelToolBar.Margin = new Padding(4, 5, 4, 5);
            panelToolBar.Name = "panelToolBar";
            panelToolBar.Size = new Size(256, 125);
            panelToolBar.TabIndex = 12;
            panelToolBar.VisibleChanged += new EventHandler(panelToolBar_VisibleChanged);
            // 
            // btnBulkReports
            // 
            btnBulkReports.Location = new Point(12, 85);
            btnBulkReports.Margin = new Padding(4, 5, 4, 5);
            btnBulkReports.Name = "btnBulkReports";
            btnBulkReports.Size = new Size(366, 35);
            btnBulkReports.TabIndex = 15;
            btnBulkReports.Text = "Bulk Reports";
            btnBulkReports.UseVisualStyleBackColor = true;
            btnBulkReports.Click += new EventHandler(btnBulkReports_Click);
            // 
            // btnExcel
            // 
            btnExcel.BackColor = Color.White;
            btnExcel.BackgroundImage = SnapPlus.Reports.Properties.Resources.Excel_15;
            btnExcel.BackgroundImageLayout = ImageLayout.Zoom;
            btnExcel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnExcel.ForeColor = SystemColors.ControlText;
            btnExcel.Location = new Point(110, 8);
            btnExcel.Margin = new Padding(4, 5, 4, 5);
            btnExcel.Name = "btnExcel";
            btnExcel.Size = new Size(75, 72);
            btnExcel.TabIndex = 14;
            toolTipCalcAll.SetToolTip(btnExcel, "Saves and Opens current report as Excel");
            btnExcel.UseCompatibleTextRendering = true;
            btnExcel.UseVisualStyleBackColor = false;
            btnExcel.Click += new EventHandler(btnExcel_Click);
            // 
            // buttonListReports
            // 
            buttonListReports.BackColor = SystemColors.ControlLightLight;
            buttonListReports.BackgroundImage = SnapPlus.Reports.Properties.Resources.open_folder;
            buttonListReports.BackgroundImageLayout = ImageLayout.Zoom;
            buttonListReports.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            buttonListReports.ForeColor = SystemColors.WindowText;
            buttonListReports.Location = new Point(303, 8);
            buttonListReports.Margin = new Padding(4, 5, 4, 5);
            buttonListReports.Name = "buttonListReports";
            buttonListReports.Size = new Size(75, 72);
            buttonListReports.TabIndex = 13;
            toolTipCalcAll.SetToolTip(buttonListReports, "Open folder with saved reports");
            buttonListReports.UseVisualStyleBackColor = false;
            buttonListReports.Click += new EventHandler(buttonListReports_Click);
            // 
            // btnSaveAs
            // 
            btnSaveAs.BackColor = SystemColors.ControlLightLight;
            btnSaveAs.BackgroundImage = SnapPlus.Reports.Properties.Resources.SaveAs_01;
            btnSaveAs.BackgroundImageLayout = ImageLayout.Zoom;
            btnSaveAs.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnSaveAs.ForeColor = SystemColors.WindowText;
            btnSaveAs.Location = new Point(207, 8);
            btnSaveAs.Margin = new Padding(4, 5, 4, 5);
            btnSaveAs.Name = "btnSaveAs";
            btnSaveAs.Size = new Size(75, 72);
            btnSaveAs.TabIndex = 12;
            toolTipCalcAll.SetToolTip(btnSaveAs, "Save as Word, PDF");
            btnSaveAs.UseVisualStyleBackColor = false;
            btnSaveAs.Click += new EventHandler(btnSaveAs_Click);
            // 
            // btnViewReports
            // 
            btnViewReports.BackColor = SystemColors.ControlLightLight;
            btnViewReports.BackgroundImage = SnapPlus.Reports.Properties.Resources.pdficon_large;
            btnViewReports.BackgroundImageLayout = ImageLayout.Center;
            btnViewReports.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnViewReports.ForeColor = SystemColors.ControlText;
            btnViewReports.Location = new Point(12, 8);
            btnViewReports.Margin = new Padding(4, 5, 4, 5);
            btnViewReports.Name = "btnViewReports";
            btnViewReports.Size = new Size(75, 72);
            btnViewReports.TabIndex = 11;
            btnViewReports.TextAlign = ContentAlignment.BottomCenter;
            toolTipCalcAll.SetToolTip(btnViewReports, "Save and Open current report as PDF");
            btnViewReports.UseVisualStyleBackColor = false;
            btnViewReports.Click += new EventHandler(btnViewReports_Click);
            // 
            // splitButton1
            // 
            splitButton1.AutoSize = true;
            splitButton1.ContextMenuStrip = contextMenuStrip1;
            splitButton1.Image = ((Image)(resources.GetObject("splitButton1.Image")));
            splitButton1.Location = new Point(912, 2);
            splitButton1.Margin = new Padding(4, 5, 4, 5);
            splitButton1.Name = "splitButton1";
            splitButton1.Size = new Size(60, 35);
            splitButton1.SplitMenuStrip = contextMenuStrip1;
            splitButton1.TabIndex = 5;
            toolTip1.SetToolTip(splitButton1, "Right click to see customizable user settings");
            splitButton1.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.ImageScalingSize = new Size(28, 28);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { printBW });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(226, 34);
            // 
            // printBW
            // 
            printBW.CheckOnClick = true;
            printBW.Name = "printBW";
            printBW.Size = new Size(225, 30);
            printBW.Text = "Run in B/W mode";
            printBW.ToolTipText = "Run and Print Reports in B/W mode";
            printBW.CheckedChanged += new EventHandler(printBW_CheckedChanged);
            // 
            // reportViewer1
            // 
            reportViewer1.AutoSize = true;
            reportViewer1.Dock = DockStyle.Fill;
            reportDataSource1.Name = "DataSet2";
            reportDataSource1.Value = ReportAccessBindingSource;
            reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.FrontPage.rdlc";
            reportViewer1.Location = new Point(0, 0);
            reportViewer1.Margin = new Padding(4, 5, 4, 5);
            reportViewer1.Name = "reportViewer1";
            reportViewer1.ShowExportButton = false;
            reportViewer1.Size = new Size(1108, 854);
            reportViewer1.TabIndex = 4;
            reportViewer1.ZoomMode = ZoomMode.PageWidth;
            reportViewer1.ReportRefresh += new CancelEventHandler(reportViewer1_ReportRefresh);
            reportViewer1.Leave += new EventHandler(reportViewer1_Leave);
            // 
            // myTreeViewMain
            // 
            myTreeViewMain.Dock = DockStyle.Fill;
            myTreeViewMain.DrawMode = TreeViewDrawMode.OwnerDrawText;
            myTreeViewMain.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            myTreeViewMain.Location = new Point(0, 0);
            myTreeViewMain.Margin = new Padding(4, 5, 4, 5);
            myTreeViewMain.Name = "myTreeViewMain";
            treeNode1.Name = "Narrative and Crops";
            treeNode1.Text = "NM1 Narrative and Crops";
            treeNode2.Name = "Compliance Check";
            treeNode2.Text = "NM2 Compliance Check";
            treeNode3.Name = "Field Data and 590 Assessment";
            treeNode3.Text = "NM3 Field Data and 590 Assessment";
            treeNode4.Name = "Manure Tracking";
            treeNode4.Text = "NM4 Manure Tracking";
            treeNode5.Name = "Spreading and NM Sorted By Crop";
            treeNode5.Text = "NM5 Spreading and NM Sorted By Crop";
            treeNode6.Name = "Winter Spreading Plan";
            treeNode6.Text = "NM6 Winter Spreading Plan";
            treeNode7.Name = "Guidance";
            treeNode7.Text = "NM7 Implementation Guidance";
            treeNode8.Name = "Checklist";
            treeNode8.Text = "NM8 590 Checklist";
            treeNode9.Name = "DNR CAFO Annual Spreading";
            treeNode9.Text = "CNM1 DNR CAFO Annual Spreading";
            treeNode10.Name = "Animal Units";
            treeNode10.Text = "CNM2 Animal Units";
            treeNode11.Name = "DNR Daily Log";
            treeNode11.Text = "CNM3 DNR Daily Log";
            treeNode12.Name = "DNR CAFO Nutrient Mass Balance";
            treeNode12.Text = "CNM4 DNR CAFO Nutrient Mass Balance";
            treeNode13.Name = "CAFO Emergency Spreading";
            treeNode13.Text = "CNM5 CAFO Emergency Spreading";
            treeNode14.Name = "Liquid Waste Storage";
            treeNode14.Text = "CNM6 Liquid Waste Storage";
            treeNode15.Name = "CAFO";
            treeNode15.Text = "CAFO";
            treeNode16.Name = "Nutrient Management Plan";
            treeNode16.Text = "Nutrient Management Plan";
            treeNode17.Name = "Annual Manure Production";
            treeNode17.Text = "FM1 Annual Manure Production";
            treeNode18.Name = "Applications Summary";
            treeNode18.Text = "FM2 Applications Summary";
            treeNode19.Name = "Producers Plan";
            treeNode19.Text = "FM3 Producers Plan";
            treeNode20.Name = "Crop Production Trends";
            treeNode20.Text = "FM4 Crop Production Trends";
            treeNode21.Name = "Lime Report";
            treeNode21.Text = "FM5 Lime Report";
            treeNode22.Name = "Soil Test Summary";
            treeNode22.Text = "FM6 Soil Test Summary";
            treeNode23.Name = "Soil Test - Sample Log";
            treeNode23.Text = "FM7 Soil Test - Sample Log";
            treeNode24.Name = "$Spreading Plan";
            treeNode24.Text = "FM8 $Spreading Plan";
            treeNode25.Name = "Nutrient Management Plan";
            treeNode25.Text = "FM9 Nutrient Management Plan";
            treeNode26.Name = "Annual PI";
            treeNode26.Text = "FM10 Annual PI";
            treeNode27.Name = "Farm Management";
            treeNode27.Text = "Farm Management";
            treeNode28.Name = "Soil Conservation";
            treeNode28.Text = "SL1 Soil Conservation";
            treeNode29.Name = "Annual Soil Loss";
            treeNode29.Text = "SL2 Annual Soil Loss";
            treeNode30.Name = "Transect Survey";
            treeNode30.Text = "SL3 Transect Survey";
            treeNode31.Name = "Soil Loss";
            treeNode31.Text = "Soil Loss";
            treeNode32.Name = "P Trade";
            treeNode32.Text = "WQ1 P Trade";
            treeNode33.Name = "Sediment Trade";
            treeNode33.Text = "WQ2 Sediment Trade";
            treeNode34.Name = "Water Quality";
            treeNode34.Text = "Water Quality";
            treeNode35.Name = "Annual Cropping Data";
            treeNode35.Text = "DD1 Annual Cropping Data";
            treeNode36.Name = "Applications Data";
            treeNode36.Text = "DD2 Applications Data";
            treeNode37.Name = "Precision Recommendations";
            treeNode37.Text = "DD3 Precision Recommendations";
            treeNode38.Name = "Data Dump";
            treeNode38.Text = "Data Dump";
            myTreeViewMain.Nodes.AddRange(new TreeNode[] { treeNode16, treeNode27, treeNode31, treeNode34, treeNode38 });
            myTreeViewMain.Size = new Size(256, 468);
            myTreeViewMain.TabIndex = 6;
            myTreeViewMain.AfterCollapse += new TreeViewEventHandler(myTreeViewMain_AfterCollapse);
            myTreeViewMain.AfterExpand += new TreeViewEventHandler(myTreeViewMain_AfterExpand);
            myTreeViewMain.MouseDown += new MouseEventHandler(myTreeView1_MouseDown);
            // 
            // myTreeViewExperimental
            // 
            myTreeViewExperimental.Dock = DockStyle.Fill;
            myTreeViewExperimental.DrawMode = TreeViewDrawMode.OwnerDrawText;
            myTreeViewExperimental.Location = new Point(0, 0);
            myTreeViewExperimental.Margin = new Padding(4, 5, 4, 5);
            myTreeViewExperimental.Name = "myTreeViewExperimental";
            treeNode39.Name = "Soil Test P By Field Acres - Pie Chart";
            treeNode39.Text = "Soil Test P By Field Acres - Pie Chart";
            treeNode40.Name = "Soil Test P By Field Acres - Column Chart";
            treeNode40.Text = "Soil Test P By Field Acres - Column Chart";
            treeNode41.Name = "Charts";
            treeNode41.Text = "Charts";
            treeNode42.Name = "DrillDownSoilTestSummarySamples";
            treeNode42.Text = "DrillDownSoilTestSummarySamples";
            treeNode43.Name = "EZSpreadingReport";
            treeNode43.Text = "EZSpreadingReport";
            treeNode44.Name = "DrillDown Reports";
            treeNode44.Text = "DrillDown Reports";
            treeNode45.Name = "Experimental";
            treeNode45.Text = "Experimental";
            myTreeViewExperimental.Nodes.AddRange(new TreeNode[] { treeNode45 });
            myTreeViewExperimental.Size = new Size(256, 255);
            myTreeViewExperimental.TabIndex = 13;
            myTreeViewExperimental.AfterSelect += new TreeViewEventHandler(myTreeViewExperimental_AfterSelect);
            myTreeViewExperimental.MouseDown += new MouseEventHandler(myTreeViewExperimental_MouseDown);
            // 
            // SnapPlusReports
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1378, 858);
            this.Controls.Add(panelReports);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "SnapPlusReports";
            this.Text = " SnapPlus Reports";
            this.FormClosing += new FormClosingEventHandler(SnapPlusReports_FormClosing);
            this.Load += new EventHandler(Reports_Load);
            this.Enter += new EventHandler(SnapPlusReports_Enter);
            this.Leave += new EventHandler(Reports_Leave);
            ((ISupportInitialize)ReportAccessBindingSource).EndInit();
            panelReports.ResumeLayout(false);
            splitContainerReports.Panel1.ResumeLayout(false);
            splitContainerReports.Panel2.ResumeLayout(false);
            splitContainerReports.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainerReports).EndInit();
            splitContainerReports.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            panelToolBar.ResumeLayout(false);
            contextMenuStrip1.ResumeLayout(false);
            ((ISupportInitialize)ChartSoilTestPBSrc).EndInit();
            ((ISupportInitialize)pitsbindingSource).EndInit();
            ((ISupportInitialize)spreaderbindingSource).EndInit();
            ((ISupportInitialize)manureProductionBindingSource).EndInit();
            ((ISupportInitialize)manureStorageBindingSource).EndInit();
            ((ISupportInitialize)winterSpreadingBindingSource).EndInit();
            ((ISupportInitialize)winterNoRestrictionsBindingSource).EndInit();
            ((ISupportInitialize)cropAbbrvbindingSource).EndInit();
            ((ISupportInitialize)tillageAbbrvbindingSource).EndInit();
            ((ISupportInitialize)manureSrcAppsbindingSource).EndInit();
            ((ISupportInitialize)groupedCropQuantitybindingSource).EndInit();
            ((ISupportInitialize)ContactNamesFieldBindingSource).EndInit();
            ((ISupportInitialize)PreparedForBindingSource).EndInit();
            ((ISupportInitialize)getYearBindingSource).EndInit();
            ((ISupportInitialize)calculateExcessNApps).EndInit();
            ((ISupportInitialize)TotalFarmAcreBindingSource).EndInit();
            ((ISupportInitialize)ExcessNAppsBindingSource).EndInit();
            ((ISupportInitialize)complianceCheckbindingSource).EndInit();
            ((ISupportInitialize)complianceAppRestrnbindingSource).EndInit();
            ((ISupportInitialize)manureTrackingbindingSource).EndInit();
            ((ISupportInitialize)animalbindingSource).EndInit();
            ((ISupportInitialize)CAFOAnnualSpreadingSource).EndInit();
            ((ISupportInitialize)CAFODailyLog).EndInit();
            ((ISupportInitialize)getAcresPerYear).EndInit();
            ((ISupportInitialize)animalUnitsList).EndInit();
            ((ISupportInitialize)nutrientmgtandSpreadingbindingSource).EndInit();
            ((ISupportInitialize)dataDumpAnnualCroppingDatabindingSrc).EndInit();
            ((ISupportInitialize)dataDumpAnnualApplicationsDatabindingSrc).EndInit();
            ((ISupportInitialize)fieldPlan590bindingSource).EndInit();
            ((ISupportInitialize)annualManureProdBindingSource).EndInit();
            ((ISupportInitialize)cropProdTrendsbindingSrc).EndInit();
            ((ISupportInitialize)producersPlanBindingSource).EndInit();
            ((ISupportInitialize)ApplicationsSummarySource).EndInit();
            ((ISupportInitialize)AnnualSoilLossSummarySource).EndInit();
            ((ISupportInitialize)AnnualPISummarySource).EndInit();
            ((ISupportInitialize)getSoilTstSummaryBindingSource).EndInit();
            ((ISupportInitialize)soilTstSummaryShortBindingSrc).EndInit();
            ((ISupportInitialize)getSoilTstSummaryShort).EndInit();
            ((ISupportInitialize)getSoilTstSummaryLongWithSamples).EndInit();
            ((ISupportInitialize)soilTstSummaryLogbindingSrc).EndInit();
            ((ISupportInitialize)nonResponsiveFieldsBindingSrc).EndInit();
            ((ISupportInitialize)spreadingPlanBindingSource).EndInit();
            ((ISupportInitialize)getFertilizerSrcSummaryBindingSrc).EndInit();
            ((ISupportInitialize)getManureApps).EndInit();
            ((ISupportInitialize)getFertilizerApps).EndInit();
            ((ISupportInitialize)getLimeSrcSummaryBindingSrc).EndInit();
            ((ISupportInitialize)nutMgtPlanBindingSrc).EndInit();
            ((ISupportInitialize)otherCropsbindingSource).EndInit();
            ((ISupportInitialize)firstYearCornGrainbindingSource).EndInit();
            ((ISupportInitialize)firstYearCornSilagebindingSource).EndInit();
            ((ISupportInitialize)cornOnCornbindingSource).EndInit();
            ((ISupportInitialize)alfalfabindingSource).EndInit();
            ((ISupportInitialize)soybeanbindingSource).EndInit();
            ((ISupportInitialize)alfalfaSeedingbindingSource).EndInit();
            ((ISupportInitialize)soilConservationbindingSource).EndInit();
            ((ISupportInitialize)LimebindingSource).EndInit();
            ((ISupportInitialize)restrictionsListBindingSrc).EndInit();
            ((ISupportInitialize)SWQMAfieldsWithManureBindingSrc).EndInit();
            ((ISupportInitialize)ComplianceSoilTestPbmsBindingSrc).EndInit();
            ((ISupportInitialize)ComplianceSpreaderCalibratedSrc).EndInit();
            ((ISupportInitialize)MissingInputsBindingSrc).EndInit();
            ((ISupportInitialize)calculateExcessNAppsbindingSource).EndInit();
            ((ISupportInitialize)ExcessNAppsInfoBindingSource).EndInit();
            ((ISupportInitialize)precisionRecsSource).EndInit();
            ((ISupportInitialize)pTradeBindingSource).EndInit();
            ((ISupportInitialize)winterSpreadingBindingSrc).EndInit();
            ((ISupportInitialize)cropTabSummarySrc).EndInit();
            ((ISupportInitialize)TransectSurveySource).EndInit();
            ((ISupportInitialize)pTradeIneligibleBindingSource).EndInit();
            ((ISupportInitialize)FieldsWithOverDueSoilTestForNextYear).EndInit();
            ((ISupportInitialize)validSoilTestsSrc).EndInit();
            ((ISupportInitialize)wSoilsFieldsWithManureAppSrc).EndInit();
            ((ISupportInitialize)ezRptBindingSrc).EndInit();
            ((ISupportInitialize)WSPTotalsBindingSrc).EndInit();
            ((ISupportInitialize)WSPTotalsGrazingBindingSrc).EndInit();
            ((ISupportInitialize)SilurianBindingSource).EndInit();
            this.ResumeLayout(false);
        }
    }
}
