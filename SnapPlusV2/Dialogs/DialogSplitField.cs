/*
 * Runs the split-field dialog. Load calls Init, which fills the combo box with the farm's sorted
 * field names and preselects the current Fields-tab field; each selection change reloads
 * SplitField and shows its acres. Apply either records the split count and closes with OK, leaving
 * Count and SplitField for the caller to read, or, in copy mode, appends copies of the selected
 * field with their soil test and samples and saves. Close returns DialogResult.Ignore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FieldsTab = SnapPlusV2.Tabs.FieldsTab;
using static SnapPlus.GetData;
using SnapPlus.Utility;
using SnapPlus.DejaDAL;
using DataAccess = SnapPlus.DataAccess;
using UpdateData = SnapPlus.UpdateData;
using Parsers = SnapPlus.Utility.Parsers;


namespace SnapPlusV2.Dialogs
{

	/// <summary>
	/// Dialog to split a field.
	/// </summary>
	public partial class DialogSplitField : Form
	{ 
		#region field declarations
		private Guid FarmID;
		private Guid FieldID;
		/// <summary>
		/// Starts as a copy of the current field but is replaced by the selection handler on every
		/// combo box change; an empty ID marks "no valid field".
		/// </summary>
		public Fields SplitField = new Fields();

		/// <summary>
		/// Holds the chosen number of fields after a split; stays 0 unless Apply runs in split
		/// mode.
		/// </summary>
		public int Count = 0;

		private Panel panelFooter;
		private Button buttonClose;
		private Panel panelRight;
		private Panel panelInfo;
		private Label labelInfo;
		private Panel panelLeft;
		private Panel panelApply;
		private Button buttonApply;
		private Label labelSplit;
		private NumericUpDown numericUpDownSplit;
		private Label labelSize;
		private Label labelAcres;
		private Label labelSelect;
		private ComboBox comboBoxName;
		private Label labelFarm;
		private Label labelBackup;
		private CheckBox checkBoxCopyField;
		private Label labelCopy;
		#endregion

		#region initializing and closing
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DialogSplitField()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initializes the form fields.
		/// </summary>
		private void Init()
		{
			// The copy-mode checkbox is reset on each load and shown only when IsUserMe returns
			// true.
			checkBoxCopyField.Checked = false;
			checkBoxCopyField.Visible = false;
			if (SnapPlus.GetData.Data.IsUserMe("DialogSplitField", "", false))
			{
				checkBoxCopyField.Visible = true;
			}

			this.ActiveControl = buttonClose;

			// Get the farmID.
			FarmID = SnapPlus.GetData.Data.getCurrentFarmID();

			// Get current field and make a copy.
			FieldID = FieldsTab.Data.GetCurrentID();
			// Cleared first so the field reads as invalid if the farm has no current field or no
			// field names.
			SplitField.ID = Guid.Empty;

			// Get all field names.
			List<string> fieldNames = SnapPlus.GetData.Data.fillAllFieldsList(FarmID);

			if (!FieldID.Equals(Guid.Empty) && fieldNames.Count > 0)
			{
				// Make a copy because we might not save!
				Classes.CopyTo(FieldsTab.Data.CurrentField, SplitField);

				// Sort and populate combobox.
				fieldNames = Parsers.Data.SortNumericList(fieldNames);
				comboBoxName.Items.Clear();
				foreach (string fieldname in fieldNames)
					comboBoxName.Items.Add(fieldname);

				// Set combobox.
				comboBoxName.SelectedItem = SplitField.Name;
				// Setting the selection raises comboBoxName_SelectedIndexChanged, which reloads
				// SplitField from the data and fills labelSize.
				comboBoxName.SelectedIndex = fieldNames.IndexOf(SplitField.Name);

				// Info Label.
				labelInfo.Text = "Splitting will create a copy of a field in the farm. "
					+ "After splitting a field, go to the Fields page to edit the Field Name, Size, Soil Map Symbol and "
					+ "any other field data that is not correct for the original or copied field. \r\n\r\n"
					+ "Update spreadable acres using SnapMaps to draw the split fields or use the 'Spreadable Acres' button on the Fields Screen.\r\n\r\n"
					+ "All soil tests and samples will be copied to the new field. "
					+ "Edit the sample lists on the Soil Test page so that soil samples are correctly assigned to each of the split fields.";

				panelLeft.Enabled = true;
			}
			else
			{
				// Info Label.
				labelInfo.Text = "The farm is not initialized.";
				// Disabling the left panel blocks Apply and the combo box, so only Close remains
				// usable.
				panelLeft.Enabled = false;
			}
		}

		/// <summary>
		/// Calls init() method.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DialogSplitField_Load(object sender, EventArgs e)
		{
			Init();
		}
		#endregion


		/// <summary>
		/// In split mode this sets Count and closes with OK; in copy mode it does the copying
		/// itself and leaves the dialog open.
		/// </summary>
		private void buttonApply_Click(object sender, EventArgs e)
		{
			if (FieldID.Equals(Guid.Empty) && !checkBoxCopyField.Checked)
			{
				MessageBox.Show("No field is selected.");
				return;
			}
			if (checkBoxCopyField.Checked)
			{
				// Get the original copy field List
				Fields copyfield = DataAccess.Data.FieldsList.Find(f => f.Name.Equals(comboBoxName.Text));
				// The matching field also guarantees FieldsList is non-empty, so fieldList[0]
				// below has an entry.
				if (copyfield == null) return;
				SoilTests copysoiltests = DataAccess.Data.SoilTestsList.Find(f => f.fieldID.Equals(copyfield.ID));
				SoilTestSamples copysoiltestsamples = DataAccess.Data.SoilTestSamplesList.Find(f => f.fieldID.Equals(copyfield.ID));

				// Ask how many fields to make
				DialogInputBox InputBox = new DialogInputBox("Enter the number of copies to make.", "5", 0, 500);
				// Cancelling the input box leaves the data unchanged.
				if (!InputBox.ShowDialog().Equals(DialogResult.OK)) return;
				int fieldsToMake = InputBox.getIntegerValue();
				labelCopy.Visible = true;
				labelCopy.Text = "Making " + fieldsToMake + " copies of field '" + copyfield + "'.";

				List<Fields> fieldList = DataAccess.Data.FieldsList.OrderByDescending(o => o.DisplayIndex).ToList();
				// New copies are numbered after the highest DisplayIndex; for example, if that is
				// 12, three copies get indexes 13, 14 and 15 and the names "0013", "0014" and
				// "0015".
				int newIndex1 = fieldList[0].DisplayIndex;
				// Refresh repaints the label at once, because the loop runs on the UI thread and
				// would otherwise show no progress.
				labelCopy.Refresh();
				for (int ct = 0; ct < fieldsToMake; ct++)
				{
					labelCopy.Text = "Copying " + (ct + 1) + " of " + fieldsToMake + ".";
					labelCopy.Refresh();
					newIndex1++;
					Fields newField = new Fields();
					Classes.CopyTo(copyfield, newField);
					newField.ID = Guid.NewGuid();
					newField.DisplayIndex = newIndex1;
					newField.Name = newIndex1.ToString("0000");
					newField.AlphaNumericName = Parsers.Data.GetAlphaNumericString(newField.Name);
					UpdateData.Data.AddToList(newField, 2020, false);

					// Copy the soiltesttable, create new
					SoilTests newSoilTest = new SoilTests();
					// Each copy gets fresh IDs, and its soil test points at the new field; only
					// the first soil test and the first sample set found for the source field are
					// copied.
					Classes.CopyTo(copysoiltests, newSoilTest);
					newSoilTest.ID = Guid.NewGuid();
					newSoilTest.fieldID = newField.ID;
					UpdateData.Data.AddToList(newSoilTest, false);

					// Copy the soil test samples
					SoilTestSamples newSoilTestSamples = new SoilTestSamples();
					Classes.CopyTo(copysoiltestsamples, newSoilTestSamples);
					// The sample set is linked to the new soil test and the new field, not to the
					// source records.
					newSoilTestSamples.testID = newSoilTest.ID;
					newSoilTestSamples.ID = Guid.NewGuid();
					newSoilTestSamples.fieldID = newSoilTest.fieldID;
					UpdateData.Data.AddToList(newSoilTestSamples, false);

				}
				// All copies are added to the lists first and then saved together after the loop.
				DataAccess.Data.Save(typeof(Fields), false);
				DataAccess.Data.Save(false);
				labelCopy.Text = "Copy complete.";
				// The IDs are cleared and Count reset to 0, so a later Close reports no split.
				FieldID = Guid.Empty;
				SplitField.ID = Guid.Empty;
				Count = 0;
			}
			else
			{
				// Set the count and get out.
				Count = Convert.ToInt32(numericUpDownSplit.Value);
				// Setting DialogResult closes the modal dialog; the count is limited to 2–10 by
				// the numeric control's range.
				DialogResult = DialogResult.OK;
			}
		}

		private void comboBoxName_SelectedIndexChanged(object sender, EventArgs e)
		{
			string selectedName = comboBoxName.SelectedItem.ToString();

			// Get the selected Field and check that it is valid.
			SplitField = SnapPlus.GetData.Data.getFieldByName(FarmID, selectedName);
			// getFieldByName returns a field whose ID is empty when the name is not found in the
			// farm.
			if (!SplitField.ID.Equals(Guid.Empty))
			{
				labelSize.Text = SplitField.Acres.ToString("F2");
			}
			else
			{
				labelSize.Text = "  ?  ";
				MessageBox.Show("Field '" + selectedName + "' not found in the farm.");
			}
		}

		/// <summary>
		/// The title-bar help button and the F1 key both open the same help topic.
		/// </summary>
		private void DialogSplitField_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			string helpId = "132";
			HelpTopics.SnapPlusHelp(this, helpId);
		}

		private void DialogSplitField_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			string helpId = "132";
			HelpTopics.SnapPlusHelp(this, helpId);
		}

	}
}
