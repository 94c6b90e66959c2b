using System;
using System.ComponentModel;
using System.Windows.Forms;
using SnapPlusV2.Properties;
using SnapPlus.Utility;

namespace SnapPlusV2.ImportExport
{
    /// <summary>
    /// This class allows the user to change a default prefix,
    /// cancel or accept a prefix that has been changed from the default settings.
    /// End Product - Prefix change on import (or no change).
    /// </summary>
    public partial class DialogFarmPrefix : Form
    {
        #region Constructors
        /// <summary>
        /// This is the constructor of the DialogFarmPrefix Class.
        /// </summary>
        public DialogFarmPrefix()
        {
            InitializeComponent();
         
        }
        #endregion

        #region External Methods
        /// <summary>
        /// This method returns the farm prefix and the chosen field prefix options.
        /// </summary>
        /// <returns>The trimmed farm prefix.</returns>
        public string getResults (out bool UseSubfarm, out bool UseTract, out bool UseFarmPrefix)
        {
            // The prefix is read from the box as typed and trimmed in place, so any leading or
            // trailing spaces are not returned.
            string result = textBoxFarmPrefix.Text;
            SnapPlus.Utility.Parsers.Data.TrimIt(ref result);
            // The radio buttons share one group box, so at most one of these is true. When None is
            // checked, all three are false.
            UseSubfarm = radioButtonSubfarm.Checked;
            UseTract = radioButtonFsaTract.Checked;
            UseFarmPrefix = radioButtonFarmPrefix.Checked;
            return result;
        }
        #endregion

        #region Event Handler Methods
        /// <summary>
        /// This method is the handler for the DialogFarmPrefix Form Load event.
        /// </summary>
        /// <param name="sender">The calling object.</param>
        /// <param name="e">The arguments.</param>
        private void DialogFarmPrefix_Load(object sender, System.EventArgs e)
        {
            labelRequired.Text = labelRequired.Text.Replace("name.", "name.\n\r");
        }


        /// <summary>
        /// Accepts the results and continues with the import.
        /// </summary>
        /// <param name="sender">The calling object.</param>
        /// <param name="e">The arguments.</param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // If not empty
            if (!String.IsNullOrWhiteSpace(textBoxFarmPrefix.Text))
            {
                // OK is set only for a prefix that is not blank. An empty or whitespace-only
                // prefix leaves the dialog open with no message.
                this.DialogResult = DialogResult.OK;
                Close();
            }
            // Cancel closes the dialog through its DialogResult property, without this handler.
            return;
        }

        /// <summary>
        /// This method is the handler for the DialogFarmPrefix HelpButtonClicked event.
        /// </summary>
        /// <param name="sender">The calling object.</param>
        /// <param name="e">The arguments.</param>
        private void DialogFarmPrefix_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The help topic is chosen by the string identifier "142".
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, "142");
        }
    }
  
    #endregion
}
