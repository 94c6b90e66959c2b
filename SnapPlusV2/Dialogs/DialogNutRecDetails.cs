/*
 * Shows a crop year's nutrient recommendation as a grid of N, P2O5 and K2O rows, lets the user
 * enter adjustments in one editable row, and returns the rounded adjustments and an explanation
 * through MyOutputs. The constructor only stores the inputs and outputs, and nothing is read from
 * them until the Load event runs Init. Init lays out rows for one of three cases: a single crop, a
 * double crop, or a double crop whose first crop is a legume. It then fills the adjustment row
 * from the crop year, and refreshGrid writes the recommendation rows and sums them into the total
 * row. Each edit of the adjustment row re-rounds the cell, rebuilds the grid and shows or hides
 * the explanation panel, which changes the form height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using static SnapPlusV2.Tabs.FieldsTab;
using SnapPlusV2.Properties;

namespace SnapPlusV2.Dialogs {
	public class DialogNutRecDetails : Form {
		#region "variables"
		private const string STR_ADJUSTMENTS = "Adjustments to recommendation";
		private const string STR_UW_RECOMMENDATION = "ELSARIA recommendation";
		private const string STR_NA = "N/A";
		private const string STR_BLANK = "";
		private const string STR_ADJUSTED_RECOMMENDATION = "Adjusted recommendation";
		private const string STR_EXPLAIN_NOTE_PROMPT = "Please explain adjustments to recommendations";
		/// <summary>
		/// Set while code writes grid cells so dataGridViewRecDetails_CellValueChanged ignores
		/// those writes. Without it, writing the label cell of the adjustment row would be handled
		/// as a user edit of that row.
		/// </summary>
		private bool DisableChanged = false;
		/// <summary>
		/// Also checked on Accept: an explanation equal to this text after TrimIt is treated as
		/// missing.
		/// </summary>
		public string STR_OTHER_EXPLAIN = "Other (explain):";
		public string STR_OTHER_EXPLAIN_MISSING = " <missing>";
		Guid farmID;
		Guid fieldID;
		Fields dbField = new Fields();
		string fieldName = "Unspecified";
		CropYears dbCropYear = new CropYears();
		string crop1;
		string crop2;
		/// <summary>
		/// Column indices matching the designer order RowLabel, NRec, P2O5Rec, K2ORec.
		/// </summary>
		int labelCol = 0;
		int NCol = 1;
		int P2O5Col = 2;
		int K2OCol = 3;
		/// <summary>
		/// Row indices assigned by GridSetup. crop1LegCreditRow is -1 when there is no legume
		/// credit row, and crop2Row is only assigned for a double crop.
		/// </summary>
		int crop1Row;
		int crop2Row;
		int crop1LegCreditRow;
		int specialNeedsRow;
		int totalNeedsRow;
		/// <summary>
		/// Captured in the constructor before Init changes anything: formHeight includes
		/// panelBottom, and maxGridHeight caps the grid height in GridSetup.
		/// </summary>
		private int formHeight { get; set; }
		private int maxGridHeight { get; set; }
		ModelResultsNM nutModelResults;
        #endregion
        #region "properties"

        /// <summary>
        /// Filled in by buttonOK_Click with the rounded adjustments and, when accepted, the
        /// explanation text.
        /// </summary>
        public TNutRecDetailOutputs MyOutputs { get; set; }

		public TNutRecDetailInputs MyInputs { get; set; }

		#endregion
		#region "Constructor"
		/// <summary>
		/// Only stores arguments and designer sizes. The inputs are read later, in Init on Load, so
		/// they must be complete before the dialog is shown.
		/// </summary>
		public DialogNutRecDetails(Guid _farmID, TNutRecDetailInputs theInputs, TNutRecDetailOutputs theOutputs) {
			InitializeComponent();
			MyInputs = theInputs;
			MyOutputs = theOutputs;
			formHeight = this.Height;
			maxGridHeight = dataGridViewRecDetails.Height;
			farmID = _farmID;
		}
		#endregion
		#region Event Handlers

		#region Format inputs
		/// <summary>
		/// Order matters here. GridSetup must assign row indices before any cell is written, and
		/// the adjustment cells must be filled before refreshGrid sums them. isAdjustments then
		/// reads those cells to decide panel visibility before SetFormHeight runs. Stored
		/// adjustments use "###0.#", so 12.34 shows as "12.3" and 0 as "0". An exception is logged
		/// and the dialog still opens with whatever was filled.
		/// </summary>
		private void Init() {
			try {
				this.ActiveControl = buttonOK;
				fieldID = MyInputs.Field.ID;
				dbField = MyInputs.Field;
				fieldName = dbField.Name;
				dbCropYear = MyInputs.CropYear;
				crop1 = MyInputs.Crop1;
				crop2 = MyInputs.Crop2;
				FillComboStandardAdjustments();
				labelHeaderText.Text = "Field: " + fieldName + " Year: " + dbCropYear.CropYear.ToString();
				GridSetup();
				nutModelResults = MyInputs.ResultsNM;
				DisableChanged = true;
				dataGridViewRecDetails[labelCol, specialNeedsRow].Value = STR_ADJUSTMENTS;
				dataGridViewRecDetails[NCol, specialNeedsRow].Value = dbCropYear.SpecialN.ToString("###0.#");
				dataGridViewRecDetails[P2O5Col, specialNeedsRow].Value = dbCropYear.SpecialP2O5.ToString("###0.#");
				dataGridViewRecDetails[K2OCol, specialNeedsRow].Value = dbCropYear.SpecialK2O.ToString("###0.#");
				DisableChanged = false;                
                refreshGrid();
				panelBottom.Visible = isAdjustments();
				SetFormHeight();
				textBoxExplainAdjustments.Text = MyInputs.CropYear.SpecialNeedsNote;
			} catch (Exception e) {
				Log.WriteEntry(e.Message, "DialogNutRecDetails:Init()", Log.Error);
			}
			// Reset again so an exception part-way through does not leave user edits ignored.
			DisableChanged = false;
		}

		/// <summary>
		/// Row layouts: a single crop uses 0 crop 1, 1 adjustments, 2 total. A double crop uses 0
		/// crop 1, 1 crop 2, 2 adjustments, 3 total. A legume first crop puts its credit at row 2,
		/// pushing adjustments to 3 and total to 4. Only the adjustment row's numeric cells stay
		/// editable.
		/// </summary>
		private void GridSetup() {
			crop1Row = 0;
			if (Parsers.Data.isEmptyOrNone(crop2)) {
				dataGridViewRecDetails.RowCount = 3;
				crop1LegCreditRow = -1;
				specialNeedsRow = 1;
				totalNeedsRow = 2;
				labelCreditMessage.Hide();				
			} else {
				crop2Row = 1;
				labelCreditMessage.Show();
				if (MyInputs.Crop1IsLegume) {
					dataGridViewRecDetails.RowCount = 5;
					crop1LegCreditRow = 2;
					dataGridViewRecDetails.Rows[crop1LegCreditRow].ReadOnly = true;
					specialNeedsRow = 3;
					totalNeedsRow = 4;
				} else {
					dataGridViewRecDetails.RowCount = 4;
					crop1LegCreditRow = -1;
					specialNeedsRow = 2;
					totalNeedsRow = 3;
				}
				dataGridViewRecDetails.Rows[crop2Row].ReadOnly = true;				
			}
			dataGridViewRecDetails.Rows[crop1Row].ReadOnly = true;			
			// Cell 0 is the label. The three numeric cells get window colours so they look
			// editable against the grey Control default style.
			dataGridViewRecDetails.Rows[specialNeedsRow].ReadOnly = false;
			dataGridViewRecDetails.Rows[specialNeedsRow].Cells[0].ReadOnly = true;
			dataGridViewRecDetails.Rows[specialNeedsRow].Cells[1].Style.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewRecDetails.Rows[specialNeedsRow].Cells[2].Style.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewRecDetails.Rows[specialNeedsRow].Cells[3].Style.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewRecDetails.Rows[specialNeedsRow].Cells[1].Style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewRecDetails.Rows[specialNeedsRow].Cells[1].Style.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewRecDetails.Rows[specialNeedsRow].Cells[2].Style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewRecDetails.Rows[specialNeedsRow].Cells[2].Style.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewRecDetails.Rows[specialNeedsRow].Cells[3].Style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewRecDetails.Rows[specialNeedsRow].Cells[3].Style.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewRecDetails.Rows[totalNeedsRow].ReadOnly = true;
			// Fits the grid to its rows plus header and 4 pixels, capped at the designer height.
			// For example, 22-pixel rows and a 24-pixel header give 5 × 22 + 24 + 4 = 138 for five
			// rows.
			int height = dataGridViewRecDetails.RowTemplate.Height * dataGridViewRecDetails.RowCount + dataGridViewRecDetails.ColumnHeadersHeight + 4;
			if (height > maxGridHeight) height = maxGridHeight;
			dataGridViewRecDetails.Height = height;			
		}

		private void SetFormHeight() {
			// The height is set here, so the form does not size itself (Mono laid out an AutoSize
			// form's docked panels as if the hidden adjustment panel were there, leaving the
			// buttons below the shrunk form).
			AutoSize = false;
			// formHeight was taken with panelBottom shown, so hiding the panel removes its height,
			// 183 pixels in the designer layout.
			if (panelBottom.Visible) {
				this.Height = formHeight;
			} else {
				this.Height = formHeight - panelBottom.Height;
			}
		}

		/// <summary>
		/// These entries are appended to the explanation by
		/// comboBoxStandardAdjustments_SelectedIndexChanged. Init calls this once, and any further
		/// call would add them again.
		/// </summary>
		private void FillComboStandardAdjustments() {
			comboBoxStandardAdjustments.Items.Add("Tissue test");
			comboBoxStandardAdjustments.Items.Add("Soil nitrate test");
			comboBoxStandardAdjustments.Items.Add(STR_OTHER_EXPLAIN);
		}

		/// <summary>
		/// True when at least one adjustment is above zero. Values that are zero or negative in all
		/// three columns count as no adjustment; for example, N -20 with P2O5 and K2O 0 hides the
		/// explanation panel and skips the check on Accept.
		/// </summary>
		private bool isAdjustments() {
			bool ret = true;
			double tmpN;
			double tmpP;
			double tmpK;
			GridControl.getCellValueDouble(dataGridViewRecDetails[NCol, specialNeedsRow], 0F, out tmpN);
			GridControl.getCellValueDouble(dataGridViewRecDetails[P2O5Col, specialNeedsRow], 0F, out tmpP);
			GridControl.getCellValueDouble(dataGridViewRecDetails[K2OCol, specialNeedsRow], 0F, out tmpK);
			if (tmpN <= 0 && tmpP <= 0 && tmpK <= 0) ret = false;
			return ret;
		}

		/// <summary>
		/// Sums every row except the last, the total row itself, column by column, so it must run
		/// after all other rows are written. The legume credit row's N is subtracted rather than
		/// added. Each column read is guarded on its own so one failing cell does not stop the
		/// others. For example, crop 1 N 120, crop 2 N 40, credit 40 and adjustment 10 give 120 +
		/// 40 - 40 + 10 = 130.
		/// </summary>
		private AbstractSnapPlus.TNPKValues getTotalNeeds() {
			AbstractSnapPlus.TNPKValues ret = new AbstractSnapPlus.TNPKValues();

			for (int r = 0; r < dataGridViewRecDetails.RowCount - 1; r++) {
				double val;
                try {
                    if (GridControl.getCellValueDouble(dataGridViewRecDetails[NCol, r], 0.0, out val)) {
                        if (r.Equals(crop1LegCreditRow) && !MyInputs.Crop1IsLegume.Equals(0)) ret.N -= val;
						else ret.N += val;
                    }
                } catch { }
                try {
                    if (GridControl.getCellValueDouble(dataGridViewRecDetails[P2O5Col, r], 0.0, out val)) {
                        ret.P2O5 += val;
                    }
                } catch { }
                try {
                    if (GridControl.getCellValueDouble(dataGridViewRecDetails[K2OCol, r], 0.0, out val)) {
                        ret.K2O += val;
                    }
                } catch { }
			}
			
			return ret;
		}
		private void refreshGrid() {

			// When all three model recommendations are negative, the result counts as unavailable:
			// every value cell shows "N/A" and no total is computed.
			bool isNA = nutModelResults.RecN < 0.0 && nutModelResults.RecP2O5 < 0 && nutModelResults.RecK2O < 0;
			DisableChanged = true;
			double legCredit = MyInputs.Crop1NCredit;
			// A legume credit larger than crop 2's N recommendation is shown and subtracted as
			// capped at that recommendation. For example, a credit of 60 against a crop 2 recommendation
			// of 40 contributes 40, so the footnote's "excess not included" holds.
			if (MyInputs.isDoubleCrop && legCredit > 0) {
				if (legCredit > MyInputs.Crop2NRec) legCredit = MyInputs.Crop2NRec;				
			}
			dataGridViewRecDetails[labelCol, crop1Row].Value = crop1 + " " + STR_UW_RECOMMENDATION;
			if (isNA) {
				dataGridViewRecDetails[NCol, crop1Row].Value = STR_NA;
				dataGridViewRecDetails[P2O5Col, crop1Row].Value = STR_NA;
				dataGridViewRecDetails[K2OCol, crop1Row].Value = STR_NA;
			} else {
				double tmpN = MyInputs.Crop1NRec;
				// Crop 1's P2O5 and K2O are the model totals minus crop 2's share. For example,
				// RecP2O5 50 with RecCrop2P2O5 20 shows 30 for crop 1.
				double tmpP = nutModelResults.RecP2O5 - nutModelResults.RecCrop2P2O5;
				double tmpK = nutModelResults.RecK2O - nutModelResults.RecCrop2K2O;
				dataGridViewRecDetails[NCol, crop1Row].Value = tmpN.ToString("###0.#");
				dataGridViewRecDetails[P2O5Col, crop1Row].Value = tmpP.ToString("###0.#");
				dataGridViewRecDetails[K2OCol, crop1Row].Value = tmpK.ToString("###0.#");
			}
			if (MyInputs.isDoubleCrop) {
				// GridSetup never places the legume credit at row 0, so a positive index means
				// that row exists.
				if (crop1LegCreditRow > 0) {
					if (isNA) {
						dataGridViewRecDetails[NCol, crop1LegCreditRow].Value = STR_NA;
						dataGridViewRecDetails[P2O5Col, crop1LegCreditRow].Value = STR_BLANK;
						dataGridViewRecDetails[K2OCol, crop1LegCreditRow].Value = STR_BLANK;
					} else {
						labelCreditMessage.Show();
						dataGridViewRecDetails[labelCol, crop1LegCreditRow].Value = "Legume credit to " + crop2 + "*";
						dataGridViewRecDetails[NCol, crop1LegCreditRow].Value = legCredit.ToString("###0.#");
						dataGridViewRecDetails[P2O5Col, crop1LegCreditRow].Value = STR_BLANK;
						dataGridViewRecDetails[K2OCol, crop1LegCreditRow].Value = STR_BLANK;
					}
				} else labelCreditMessage.Hide();
				dataGridViewRecDetails[labelCol, crop2Row].Value = crop2 + " " + STR_UW_RECOMMENDATION;
				if (isNA) {
					dataGridViewRecDetails[NCol, crop2Row].Value = STR_NA;
					dataGridViewRecDetails[P2O5Col, crop2Row].Value = STR_NA;
					dataGridViewRecDetails[K2OCol, crop2Row].Value = STR_NA;
				} else {
					double tmpN = MyInputs.Crop2NRec;
					if (!MyInputs.isDoubleCrop) tmpN = 0;
					dataGridViewRecDetails[NCol, crop2Row].Value = tmpN.ToString("###0.#");
					dataGridViewRecDetails[P2O5Col, crop2Row].Value = nutModelResults.RecCrop2P2O5.ToString("###0.#");
					dataGridViewRecDetails[K2OCol, crop2Row].Value = nutModelResults.RecCrop2K2O.ToString("###0.#");
				}
			}
			dataGridViewRecDetails[labelCol, specialNeedsRow].Value = STR_ADJUSTMENTS;
			// One grey style shared by the total row's cells to set them apart from the rows
			// above.
			DataGridViewCellStyle cs = new DataGridViewCellStyle();			
			cs.BackColor = Color.LightGray;
			dataGridViewRecDetails[labelCol, totalNeedsRow].Value = STR_ADJUSTED_RECOMMENDATION;
			dataGridViewRecDetails[labelCol, totalNeedsRow].Style = cs;
			if (isNA) {
				dataGridViewRecDetails[NCol, totalNeedsRow].Value = STR_NA;
				dataGridViewRecDetails[P2O5Col, totalNeedsRow].Value = STR_NA;
				dataGridViewRecDetails[K2OCol, totalNeedsRow].Value = STR_NA;
			} else {
				AbstractSnapPlus.TNPKValues totalNeeds = new AbstractSnapPlus.TNPKValues();
				totalNeeds = getTotalNeeds();

				dataGridViewRecDetails[NCol, totalNeedsRow].Value = totalNeeds.N.ToString("###0.#");
				dataGridViewRecDetails[NCol, totalNeedsRow].Style = cs;
				dataGridViewRecDetails[P2O5Col, totalNeedsRow].Value = totalNeeds.P2O5.ToString("###0.#");
				dataGridViewRecDetails[P2O5Col, totalNeedsRow].Style = cs;
				dataGridViewRecDetails[K2OCol, totalNeedsRow].Value = totalNeeds.K2O.ToString("###0.#");
				dataGridViewRecDetails[K2OCol, totalNeedsRow].Style = cs;
			}
			// Cleared here, so a caller that set DisableChanged before calling refreshGrid must
			// set it again if it writes more cells afterwards.
			DisableChanged = false;			
			dataGridViewRecDetails.Refresh();
		}
		#endregion

		#region Events

		/// <summary>
		/// Init runs on Load rather than in the constructor, so MyInputs and MyOutputs can still be
		/// replaced through their public setters before the dialog is shown.
		/// </summary>
		private void DialogNutRecDetails_Load(object sender, EventArgs e) {
			Init();
		}

		/// <summary>
		/// Empty adjustment cells become "0". Each value is parsed, rounded half away from zero
		/// (12.5 becomes 13, -12.5 becomes -13), stored in MyOutputs and written back in "N0" form.
		/// If any adjustment is positive and the trimmed explanation is blank or only the "Other"
		/// prompt text, a message is shown. DialogResult then stays unset, so the dialog remains
		/// open, though NPKAdjustments already holds the new values.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e) {
			if (dataGridViewRecDetails[NCol, specialNeedsRow].Value == null) dataGridViewRecDetails[NCol, specialNeedsRow].Value = "0";
			if (dataGridViewRecDetails[P2O5Col, specialNeedsRow].Value == null) dataGridViewRecDetails[P2O5Col, specialNeedsRow].Value = "0";
			if (dataGridViewRecDetails[K2OCol, specialNeedsRow].Value == null) dataGridViewRecDetails[K2OCol, specialNeedsRow].Value = "0";

			double tmp = 0f;
			double val = 0f;
			if (!double.TryParse(dataGridViewRecDetails[NCol, specialNeedsRow].Value.ToString(), out tmp)) tmp = 0;
			val = Math.Round(tmp, 0, MidpointRounding.AwayFromZero);
			MyOutputs.NPKAdjustments.N = val;
			dataGridViewRecDetails[NCol, specialNeedsRow].Value = val.ToString("N0");

			if (!double.TryParse(dataGridViewRecDetails[P2O5Col, specialNeedsRow].Value.ToString(), out tmp)) tmp = 0;
			val = Math.Round(tmp, 0, MidpointRounding.AwayFromZero);
			MyOutputs.NPKAdjustments.P2O5 = val;
			dataGridViewRecDetails[P2O5Col, specialNeedsRow].Value = val.ToString("N0");

			if (!double.TryParse(dataGridViewRecDetails[K2OCol, specialNeedsRow].Value.ToString(), out tmp)) tmp = 0;
			val = Math.Round(tmp, 0, MidpointRounding.AwayFromZero);
			MyOutputs.NPKAdjustments.K2O = val;
			dataGridViewRecDetails[K2OCol, specialNeedsRow].Value = val.ToString("N0");

			string tmpStr = textBoxExplainAdjustments.Text;
			Parsers.Data.TrimIt(ref tmpStr);
			if (isAdjustments() && (String.IsNullOrWhiteSpace(tmpStr) || tmpStr.Equals(STR_OTHER_EXPLAIN) || tmpStr.Equals(STR_OTHER_EXPLAIN_MISSING))) {
				MessageBox.Show(STR_EXPLAIN_NOTE_PROMPT);
			} else {
				MyOutputs.explainAdjustments = textBoxExplainAdjustments.Text;
				DialogResult = DialogResult.OK;
			}
			// Runs on both paths, after a refused Accept as well as an accepted one.
			SnapPlusV2.Tabs.FieldsTab.Data.InvalidateComplianceModel(dbField);
		}

		/// <summary>
		/// Only edits in the adjustment row are handled. The cell is rounded and written back while
		/// DisableChanged is set, so that write does not re-enter this handler, and refreshGrid
		/// then recomputes the total. Making all adjustments zero or negative hides the panel and
		/// clears the explanation text.
		/// </summary>
		private void dataGridViewRecDetails_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			if (DisableChanged) return;
			DataGridView gridView = sender as DataGridView;
			if (!GridControl.isValidGridRowColunm(gridView, e.RowIndex, e.ColumnIndex)) return;
			if (e.RowIndex == specialNeedsRow) {
				DisableChanged = true;
				double tmp;
				DataGridViewCell thisCell = dataGridViewRecDetails[e.ColumnIndex, specialNeedsRow];
				// A value that cannot be read as a number is replaced by "0".
				if (!GridControl.getCellValueDouble(thisCell, 0F, out tmp)) {
					thisCell.Value = "0";
					tmp = 0F;
				}
				double val = Math.Round(tmp, 0, MidpointRounding.AwayFromZero);
				thisCell.Value = val.ToString("N0");
				refreshGrid();
				if (isAdjustments()) panelBottom.Visible = true;
				else {
					panelBottom.Visible = false;
					textBoxExplainAdjustments.Clear();
				}
				DisableChanged = false;
			}
		}

		/// <summary>
		/// Wired to SelectionChangeCommitted, so only user choices append. Each choice adds its
		/// text and a space to the end of the explanation, even if chosen before.
		/// </summary>
		private void comboBoxStandardAdjustments_SelectedIndexChanged(object sender, EventArgs e) {
			textBoxExplainAdjustments.AppendText(comboBoxStandardAdjustments.SelectedItem.ToString() + " ");
		}

		/// <summary>
		/// Keeps the form height in step with each panel toggle made by
		/// dataGridViewRecDetails_CellValueChanged. Init sets the height itself, so nothing is lost
		/// when the form is not yet visible.
		/// </summary>
		private void panelBottom_VisibleChanged(object sender, System.EventArgs e) {
			if (this.Visible) {
				SetFormHeight();
			}
		}

		#endregion

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Owns toolTip1, so Dispose releases it.
		/// </summary>
		private IContainer components = null;
		private Panel panelOtherRec;
		private Label labelHeaderText;
		private DataGridView dataGridViewRecDetails;
		private Label labelCreditMessage;
		private Panel panelBottom;
		private Panel panelAdjustments;
		private ComboBox comboBoxStandardAdjustments;
		private Label label2;
		private Label labelExplanation;
		private TextBox textBoxExplainAdjustments;
		private Panel panelFooter;
		private Button buttonCancel;
		private Button buttonOK;
		private DataGridViewTextBoxColumn RowLabel;
		private DataGridViewTextBoxColumn NRec;
		private DataGridViewTextBoxColumn P2O5Rec;
		private DataGridViewTextBoxColumn K2ORec;
		private ToolTip toolTip1;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The three panels are docked to the top and added footer first, so the last added,
		/// panelOtherRec, docks at the top, then panelBottom, then panelFooter. The numeric columns
		/// show "0" for null values and format with "N0". Cancel closes the dialog through its own
		/// DialogResult, while Accept sets the result in code.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle nStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle p2o5Style = new DataGridViewCellStyle();
			DataGridViewCellStyle k2oStyle = new DataGridViewCellStyle();
			this.panelOtherRec = new Panel();
			this.labelHeaderText = new Label();
			this.dataGridViewRecDetails = new DataGridView();
			this.RowLabel = new DataGridViewTextBoxColumn();
			this.NRec = new DataGridViewTextBoxColumn();
			this.P2O5Rec = new DataGridViewTextBoxColumn();
			this.K2ORec = new DataGridViewTextBoxColumn();
			this.labelCreditMessage = new Label();
			this.panelBottom = new Panel();
			this.panelAdjustments = new Panel();
			this.comboBoxStandardAdjustments = new ComboBox();
			this.label2 = new Label();
			this.labelExplanation = new Label();
			this.textBoxExplainAdjustments = new TextBox();
			this.panelFooter = new Panel();
			this.buttonCancel = new Button();
			this.buttonOK = new Button();
			this.toolTip1 = new ToolTip(this.components);
			this.panelOtherRec.SuspendLayout();
			((ISupportInitialize)(this.dataGridViewRecDetails)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.panelAdjustments.SuspendLayout();
			this.panelFooter.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelOtherRec
			// 
			this.panelOtherRec.Controls.Add(this.labelHeaderText);
			this.panelOtherRec.Controls.Add(this.dataGridViewRecDetails);
			this.panelOtherRec.Controls.Add(this.labelCreditMessage);
			this.panelOtherRec.Dock = DockStyle.Top;
			this.panelOtherRec.Location = new Point(0, 0);
			this.panelOtherRec.Name = "panelOtherRec";
			this.panelOtherRec.Size = new Size(674, 225);
			this.panelOtherRec.TabIndex = 0;
			// 
			// labelHeaderText
			// 
			this.labelHeaderText.Dock = DockStyle.Top;
			this.labelHeaderText.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelHeaderText.Location = new Point(0, 0);
			this.labelHeaderText.Name = "labelHeaderText";
			this.labelHeaderText.Padding = new Padding(0, 5, 0, 0);
			this.labelHeaderText.Size = new Size(674, 28);
			this.labelHeaderText.TabIndex = 2;
			this.labelHeaderText.Text = "labelHeader";
			this.labelHeaderText.TextAlign = ContentAlignment.TopCenter;
			// 
			// dataGridViewRecDetails
			// 
			this.dataGridViewRecDetails.AllowUserToAddRows = false;
			this.dataGridViewRecDetails.AllowUserToDeleteRows = false;
			this.dataGridViewRecDetails.AllowUserToResizeColumns = false;
			this.dataGridViewRecDetails.AllowUserToResizeRows = false;
			headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			headerStyle.BackColor = SystemColors.Control;
			headerStyle.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			headerStyle.ForeColor = SystemColors.WindowText;
			headerStyle.SelectionBackColor = SystemColors.Highlight;
			headerStyle.SelectionForeColor = SystemColors.HighlightText;
			headerStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridViewRecDetails.ColumnHeadersDefaultCellStyle = headerStyle;
			this.dataGridViewRecDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewRecDetails.Columns.AddRange(new DataGridViewColumn[] {
				this.RowLabel,
				this.NRec,
				this.P2O5Rec,
				this.K2ORec});
			defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			defaultStyle.BackColor = SystemColors.Control;
			defaultStyle.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			defaultStyle.ForeColor = SystemColors.ControlText;
			defaultStyle.SelectionBackColor = SystemColors.Control;
			defaultStyle.SelectionForeColor = SystemColors.ControlText;
			defaultStyle.WrapMode = DataGridViewTriState.False;
			this.dataGridViewRecDetails.DefaultCellStyle = defaultStyle;
			this.dataGridViewRecDetails.Location = new Point(75, 32);
			this.dataGridViewRecDetails.Margin = new Padding(3, 4, 3, 4);
			this.dataGridViewRecDetails.Name = "dataGridViewRecDetails";
			this.dataGridViewRecDetails.RowHeadersVisible = false;
			this.dataGridViewRecDetails.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.dataGridViewRecDetails.Size = new Size(540, 160);
			this.dataGridViewRecDetails.TabIndex = 2;
			this.dataGridViewRecDetails.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewRecDetails_CellValueChanged);
			// 
			// RowLabel
			// 
			this.RowLabel.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.RowLabel.HeaderText = "";
			this.RowLabel.Name = "RowLabel";
			this.RowLabel.Resizable = DataGridViewTriState.False;
			this.RowLabel.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// NRec
			// 
			this.NRec.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			nStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			nStyle.Format = "N0";
			nStyle.NullValue = "0";
			this.NRec.DefaultCellStyle = nStyle;
			this.NRec.HeaderText = "N";
			this.NRec.Name = "NRec";
			this.NRec.Resizable = DataGridViewTriState.False;
			this.NRec.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.NRec.Width = 80;
			// 
			// P2O5Rec
			// 
			this.P2O5Rec.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			p2o5Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			p2o5Style.Format = "N0";
			p2o5Style.NullValue = "0";
			this.P2O5Rec.DefaultCellStyle = p2o5Style;
			this.P2O5Rec.HeaderText = "P2O5";
			this.P2O5Rec.Name = "P2O5Rec";
			this.P2O5Rec.Resizable = DataGridViewTriState.False;
			this.P2O5Rec.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.P2O5Rec.Width = 80;
			// 
			// K2ORec
			// 
			this.K2ORec.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			k2oStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			k2oStyle.Format = "N0";
			k2oStyle.NullValue = "0";
			this.K2ORec.DefaultCellStyle = k2oStyle;
			this.K2ORec.HeaderText = "K2O";
			this.K2ORec.Name = "K2ORec";
			this.K2ORec.Resizable = DataGridViewTriState.False;
			this.K2ORec.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.K2ORec.Width = 80;
			// 
			// labelCreditMessage
			// 
			this.labelCreditMessage.Dock = DockStyle.Bottom;
			this.labelCreditMessage.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.labelCreditMessage.Location = new Point(0, 201);
			this.labelCreditMessage.Name = "labelCreditMessage";
			this.labelCreditMessage.Size = new Size(674, 24);
			this.labelCreditMessage.TabIndex = 4;
			this.labelCreditMessage.Text = "* Credit given by crop1 and used by crop2. Credit in excess of crop2 rec is not included in sum.";
			this.labelCreditMessage.TextAlign = ContentAlignment.TopCenter;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.panelAdjustments);
			this.panelBottom.Dock = DockStyle.Top;
			this.panelBottom.Location = new Point(0, 225);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new Size(674, 183);
			this.panelBottom.TabIndex = 1;
			this.panelBottom.VisibleChanged += new EventHandler(this.panelBottom_VisibleChanged);
			// 
			// panelAdjustments
			// 
			this.panelAdjustments.Controls.Add(this.comboBoxStandardAdjustments);
			this.panelAdjustments.Controls.Add(this.label2);
			this.panelAdjustments.Controls.Add(this.labelExplanation);
			this.panelAdjustments.Controls.Add(this.textBoxExplainAdjustments);
			this.panelAdjustments.Location = new Point(32, 9);
			this.panelAdjustments.Margin = new Padding(3, 4, 3, 4);
			this.panelAdjustments.Name = "panelAdjustments";
			this.panelAdjustments.Size = new Size(611, 165);
			this.panelAdjustments.TabIndex = 10;
			// 
			// comboBoxStandardAdjustments
			// 
			this.comboBoxStandardAdjustments.FormattingEnabled = true;
			this.comboBoxStandardAdjustments.Location = new Point(183, 26);
			this.comboBoxStandardAdjustments.Margin = new Padding(3, 4, 3, 4);
			this.comboBoxStandardAdjustments.Name = "comboBoxStandardAdjustments";
			this.comboBoxStandardAdjustments.Size = new Size(163, 24);
			this.comboBoxStandardAdjustments.TabIndex = 3;
			this.comboBoxStandardAdjustments.SelectionChangeCommitted += new EventHandler(this.comboBoxStandardAdjustments_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new Point(8, 27);
			this.label2.Name = "label2";
			this.label2.Size = new Size(168, 28);
			this.label2.TabIndex = 11;
			this.label2.Text = "Standard adjustments";
			this.label2.TextAlign = ContentAlignment.TopRight;
			// 
			// labelExplanation
			// 
			this.labelExplanation.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelExplanation.Location = new Point(8, 3);
			this.labelExplanation.Name = "labelExplanation";
			this.labelExplanation.Size = new Size(232, 17);
			this.labelExplanation.TabIndex = 10;
			this.labelExplanation.Text = "Explanation of adjustments";
			this.labelExplanation.TextAlign = ContentAlignment.TopCenter;
			// 
			// textBoxExplainAdjustments
			// 
			this.textBoxExplainAdjustments.Location = new Point(3, 55);
			this.textBoxExplainAdjustments.Margin = new Padding(3, 4, 3, 4);
			this.textBoxExplainAdjustments.Multiline = true;
			this.textBoxExplainAdjustments.Name = "textBoxExplainAdjustments";
			this.textBoxExplainAdjustments.Size = new Size(607, 105);
			this.textBoxExplainAdjustments.TabIndex = 4;
			// 
			// panelFooter
			// 
			this.panelFooter.Controls.Add(this.buttonCancel);
			this.panelFooter.Controls.Add(this.buttonOK);
			this.panelFooter.Dock = DockStyle.Top;
			this.panelFooter.Location = new Point(0, 408);
			this.panelFooter.Name = "panelFooter";
			this.panelFooter.Size = new Size(674, 40);
			this.panelFooter.TabIndex = 2;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(443, 8);
			this.buttonCancel.Margin = new Padding(3, 4, 3, 4);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 25);
			this.buttonCancel.TabIndex = 20;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new Point(156, 8);
			this.buttonOK.Margin = new Padding(3, 4, 3, 4);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 25);
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "Accept";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// DialogNutRecDetails
			// 
			this.AutoScaleDimensions = new SizeF(7F, 16F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new Size(674, 448);
			this.Controls.Add(this.panelFooter);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelOtherRec);
			this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = Resources.SnapPlus;
			this.Margin = new Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogNutRecDetails";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Nutrient Recommendation Details";
			this.Load += new EventHandler(this.DialogNutRecDetails_Load);
			this.panelOtherRec.ResumeLayout(false);
			((ISupportInitialize)(this.dataGridViewRecDetails)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.panelAdjustments.ResumeLayout(false);
			this.panelAdjustments.PerformLayout();
			this.panelFooter.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
