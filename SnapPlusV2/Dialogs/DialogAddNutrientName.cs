/*
 * A modal form that asks for a new nutrient source name and a group for it. The constructor keeps
 * the caller's name and group lists and fills the drop-down with the groups. Accept trims the
 * typed name and runs the general name validation, then checks the name case-insensitively against
 * the existing names. The dialog ends with OK only when both checks pass, and the caller then
 * reads SourceName and ManureGroup.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlusV2.Dialogs
{
    public class DialogAddNutrientName : System.Windows.Forms.Form
	{
        #region Private

        private List<string> listOfNames;
        private List<string> listOfGroups;

        private TextBox textBox1;
        private ComboBox comboBox1;
        private Panel panelSave;
        private Button buttonOK;
        private Button buttonClose;
        private Label label1;
        private Label label2;

        #endregion

        #region Properties

        /// <summary>
        /// Source name.
        /// </summary>
        public string SourceName { get; set; }
        /// <summary>
        /// Manure group.
        /// </summary>
        public string ManureGroup { get; set; }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
		{
			textBox1 = new TextBox();
			comboBox1 = new ComboBox();
			panelSave = new Panel();
			buttonOK = new Button();
			buttonClose = new Button();
			label1 = new Label();
			label2 = new Label();
			panelSave.SuspendLayout();
			SuspendLayout();
			// 
			// textBox1
			// 
			textBox1.Location = new System.Drawing.Point(51, 48);
			textBox1.Name = "textBox1";
			textBox1.Size = new System.Drawing.Size(215, 22);
			textBox1.TabIndex = 0;
			// 
			// comboBox1
			// 
			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox1.FormattingEnabled = true;
			comboBox1.Location = new System.Drawing.Point(51, 119);
			comboBox1.Name = "comboBox1";
			comboBox1.Size = new System.Drawing.Size(215, 24);
			comboBox1.TabIndex = 1;
			// 
			// panelSave
			// 
			panelSave.Controls.Add(buttonOK);
			panelSave.Controls.Add(buttonClose);
			panelSave.Dock = DockStyle.Bottom;
			panelSave.Location = new System.Drawing.Point(0, 207);
			panelSave.Margin = new Padding(3, 4, 3, 4);
			panelSave.Name = "panelSave";
			panelSave.Size = new System.Drawing.Size(315, 40);
			panelSave.TabIndex = 4;
			// 
			// buttonOK
			// 
			buttonOK.AllowDrop = true;
			buttonOK.Location = new System.Drawing.Point(120, 8);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new System.Drawing.Size(75, 25);
			buttonOK.TabIndex = 10;
			buttonOK.Text = "Accept";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			// 
			// buttonClose
			// 
			buttonClose.AllowDrop = true;
			buttonClose.DialogResult = DialogResult.Cancel;
			buttonClose.Location = new System.Drawing.Point(228, 8);
			buttonClose.Name = "buttonClose";
			buttonClose.Size = new System.Drawing.Size(75, 25);
			buttonClose.TabIndex = 20;
			buttonClose.Text = "Cancel";
			buttonClose.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(51, 29);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(215, 16);
			label1.TabIndex = 5;
			label1.Text = "Enter nutrient source name";
			label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(51, 100);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(215, 16);
			label2.TabIndex = 6;
			label2.Text = "Select nutrient group";
			label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// DialogAddNutrientName
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(315, 247);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(panelSave);
			Controls.Add(comboBox1);
			Controls.Add(textBox1);
			Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = Properties.Resources.SnapPlus;
			Margin = new Padding(3, 4, 3, 4);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "DialogAddNutrientName";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Add Nutrient Name";
			Load += new System.EventHandler(DialogAddNutrientName_Load);
			panelSave.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The lists are stored by reference, so the duplicate check reads whatever listOfNames
		/// holds when Accept is clicked.
		/// </summary>
		public DialogAddNutrientName(List<string> names, List<string> groups)
		{
			InitializeComponent();
			listOfNames = names;
			listOfGroups = groups;
			// Init failures are logged rather than thrown, so the dialog can still open with an
			// empty group list.
			try
			{
				Init();
			}
			catch (System.Exception exc)
			{
				Log.WriteEntry(exc.Message, Name, Log.Error);
			}
		}

        /// <summary>
        /// Both outputs start empty, but every Accept click overwrites them, even when validation
        /// then fails.
        /// </summary>
        private void Init()
        {
            SourceName = "";
            ManureGroup = "";

            comboBox1.Items.Clear();
            foreach (string group in listOfGroups)
                comboBox1.Items.Add(group);
        }

		#endregion

		private void DialogAddNutrientName_Load(object sender, EventArgs e)
		{
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			string name = textBox1.Text;
			// The trimmed name is what both checks see and what the caller receives.
			Parsers.Data.TrimIt(ref name);
			SourceName = name;
			// DropDownList style means the text is empty until the user picks a group; the group
			// is not validated here.
			ManureGroup = comboBox1.Text;

			string message = "";
			bool isValid = Validity.isValidName(SourceName, out message);
			// A name rejected only because its message mentions "date/time format" is still
			// accepted; any other validation message is shown and the dialog stays open.
			if (!isValid)
			    isValid = message.Contains("date/time format");
			if(!isValid)
            {
				MessageBox.Show(this, message);
            }
			else
				if(validName(SourceName))
				    this.DialogResult = DialogResult.OK;
			    else
				    this.DialogResult = DialogResult.Cancel;

		}

		/// <summary>
		/// Shows the message and stops at the first match. An empty listOfNames accepts any name.
		/// </summary>
		private bool validName(string theName)
		{
			bool isValid = true;

			foreach (string name in listOfNames)
			{
				// Matching ignores case, so "Dairy" collides with an existing "dairy".
				if (theName.Equals(name, StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show(this, "Source name is already in use.");
					isValid = false;
					break;
				}
			}

			return isValid;
		}
	}
}
