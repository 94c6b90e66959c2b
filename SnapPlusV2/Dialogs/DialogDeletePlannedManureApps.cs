/*
 * Asks which planned application classes and which seasons to remove for a crop year, and which to
 * keep. The caller builds it with the year, calls Init with the class index before showing it,
 * then reads the Remove flags and GetDeleteSeasonResults after it closes with OK. Init sets which
 * season boxes are visible and stores the class index. The Load handler then uses that index to
 * show the class boxes and to rewrite the header and explanation text. Shared click handlers keep
 * "Delete All Seasons" in step with the visible season boxes and update the footer note as class
 * boxes change.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace SnapPlusV2.Dialogs
  {
  public partial class DialogDeletePlannedManureApps : Form
    {
    /// <summary>
    /// These flags are set only in buttonOK_Click, so they stay false unless OK is confirmed.
    /// </summary>
    public bool RemoveManure = false;
    public bool RemoveGrazing = false;
    public bool RemoveBiosolid = false;
    public bool RemoveFertilizer = false;
    public bool RemoveLime = false;
    private int CurrentCropYear = 0;
    /// <summary>
    /// ShowAll and ClassIndex come from Init and are read when the form loads.
    /// </summary>
    private bool ShowAll = false;
    private int ClassIndex = -1;
    private string ClassName = "";

    public DialogDeletePlannedManureApps(int cropYear)
      {
      InitializeComponent();
      this.CurrentCropYear = cropYear;
      }

    private void DialogDeletePlannedManureApps_Load(object sender, System.EventArgs e)
      {
      // With no class index given, for example when Init was never called, the form falls back to
      // showing every class.
      if (!this.ShowAll && this.ClassIndex < 0)
          this.ShowAll = true;

      this.checkBoxAll.Visible = this.ShowAll;

      string sOrig = "";
      string sNew = "";
      if (this.ShowAll)
        {
        this.checkBoxManure.Visible = this.ShowAll;
        this.checkBoxBiosolid.Visible = this.ShowAll;
        this.checkBoxGrazing.Visible = this.ShowAll;
        this.checkBoxFertilizer.Visible = this.ShowAll;
        this.checkBoxLime.Visible = this.ShowAll;
        sOrig = "manure applications";
        sNew = "manure, grazing, biosolid, fertilizer and lime applications";
        }
      else
        {
        // Index 0 shows manure together with biosolids, 1 fertilizer, 2 lime, 3 grazing and 4
        // biosolids alone.
        this.checkBoxManure.Visible = this.ClassIndex.Equals(0);
        this.checkBoxBiosolid.Visible = this.ClassIndex.Equals(4) || this.checkBoxManure.Visible;
        this.checkBoxGrazing.Visible = this.ClassIndex.Equals(3);
        this.checkBoxFertilizer.Visible = this.ClassIndex.Equals(1);
        this.checkBoxLime.Visible = this.ClassIndex.Equals(2);
        sOrig = "manure applications";
        // A class name of "Fertilizer" turns every "manure applications" in the texts into
        // "fertilizer applications"; an index with no entry in the lookup gives "na applications".
        sNew = this.ClassName.ToLower() + " applications";

        this.checkBoxManure.Visible = this.ClassIndex.Equals(0);
        this.checkBoxBiosolid.Visible = this.ClassIndex.Equals(4) || this.checkBoxManure.Visible;
        // Moves the single-class boxes into the manure box's top-left slot, so whichever one is
        // visible does not leave a gap.
        this.checkBoxGrazing.Location = this.checkBoxManure.Location;
        this.checkBoxFertilizer.Location = this.checkBoxManure.Location;
        this.checkBoxLime.Location = this.checkBoxManure.Location;
        }

      textBoxPlans.Text = textBoxPlans.Text.Replace("Because", "\r\n\r\nBecause");  // require extra line feed for text wrap

      textBoxHeader.Text = textBoxHeader.Text.Replace(sOrig, sNew);
      textBoxPlans.Text = textBoxPlans.Text.Replace(sOrig, sNew);
      }

    private void DialogDeletePlannedManureApps_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
      {
      string targetHelp = "802";
      SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, targetHelp);
      }


    /// <summary>
    /// Must run before the form loads, because the Load handler reads ShowAll and ClassIndex. Every
    /// season box is hidden first, then only the seasons for classes 0, 1 and 2 are shown again.
    /// </summary>
    public void Init(bool showAll, int tabIndex)
      {
      this.ShowAll = showAll;
      this.ClassIndex = tabIndex;
      if (SnapPlus.Utility.Lists.Data.DailyLogClassesStr.ContainsKey(this.ClassIndex))
        ClassName = SnapPlus.Utility.Lists.Data.DailyLogClassesStr[this.ClassIndex];
      else
        ClassName = "na";

      this.checkBoxDeleteFall.Visible = false;
      this.checkBoxDeleteWinter.Visible = false;
      this.checkBoxDeleteSpring.Visible = false;
      this.checkBoxDeleteSummer.Visible = false;
      this.checkBoxDeleteGrazing.Visible = false;
      if (this.ClassIndex == 2)
        {
        this.checkBoxDeleteWinter.Visible = true;
        this.checkBoxDeleteGrazing.Visible = true;
        // Moves the grazing season box into the column of the hidden Fall box.
        this.checkBoxDeleteGrazing.Left = this.checkBoxDeleteFall.Left;
        }
      else if (this.ClassIndex == 0)
        {
        this.checkBoxDeleteFall.Visible = true;
        this.checkBoxDeleteWinter.Visible = true;
        this.checkBoxDeleteSpring.Visible = true;
        this.checkBoxDeleteSummer.Visible = true;
        }
      else if (this.ClassIndex == 1)
        {
        this.checkBoxDeleteFall.Visible = true;
        this.checkBoxDeleteSpring.Visible = true;
        this.checkBoxDeleteSummer.Visible = true;
        }
      }

    /// <summary>
    /// Returns five flags in a fixed order: fall, winter, spring, summer, grazing. Hidden boxes are
    /// never ticked by the all-seasons handler, so they report false unless they were checked
    /// earlier.
    /// </summary>
    public List<bool> GetDeleteSeasonResults()
      {
      List<bool> lResult = new List<bool>();
      lResult.AddRange(Enumerable.Repeat(false, 5));

      lResult[0] = this.checkBoxDeleteFall.Checked;
      lResult[1] = this.checkBoxDeleteWinter.Checked;
      lResult[2] = this.checkBoxDeleteSpring.Checked;
      lResult[3] = this.checkBoxDeleteSummer.Checked;
      lResult[4] = this.checkBoxDeleteGrazing.Checked;

      return lResult;
      }


    private void buttonOK_Click(object sender, System.EventArgs e)
      {
      this.RemoveManure = this.checkBoxManure.Checked;
      this.RemoveGrazing = this.checkBoxGrazing.Checked;
      this.RemoveBiosolid = this.checkBoxBiosolid.Checked;
      this.RemoveFertilizer = this.checkBoxFertilizer.Checked;
      this.RemoveLime = this.checkBoxLime.Checked;

      // If no class is ticked, the user is asked to confirm; Cancel returns here and leaves the
      // dialog open.
      bool bCheck = this.RemoveManure || this.RemoveGrazing || (this.RemoveBiosolid || this.RemoveFertilizer) || this.RemoveLime;
      if (!bCheck)
        {
        string msg2 = "No nutrient class has been selected for deleting your plans.  \r\n\tContinue?";
        DialogResult dialogResult = MessageBox.Show(this, msg2, "Delete planned applications", MessageBoxButtons.OKCancel);
        if (dialogResult == DialogResult.Cancel)
          return;
        }

      // Setting DialogResult closes the modal dialog with OK.
      DialogResult = DialogResult.OK;
      }

    private void checkBoxAll_CheckedChanged(object sender, System.EventArgs e)
      {
      // Each assignment that changes a box raises checkBoxManure_CheckedChanged, so the footer
      // note ends up describing the last box changed.
      bool bChecked = this.checkBoxAll.Checked;
      this.checkBoxBiosolid.Checked = bChecked;
      this.checkBoxGrazing.Checked = bChecked;
      this.checkBoxManure.Checked = bChecked;
      this.checkBoxFertilizer.Checked = bChecked;
      this.checkBoxLime.Checked = bChecked;
      }

    /// <summary>
    /// Click fires after the box has toggled, so oCB.Checked is already the new state. Only visible
    /// seasons are set. Setting Checked in code does not raise Click, so the per-season handler is
    /// not re-entered.
    /// </summary>
    private void checkBoxDeleteAllSeasons_Click(object sender, System.EventArgs e)
      {
      CheckBox oCB = sender as CheckBox;
      if (this.checkBoxDeleteFall.Visible)
        this.checkBoxDeleteFall.Checked = oCB.Checked;
      if (this.checkBoxDeleteWinter.Visible)
        this.checkBoxDeleteWinter.Checked = oCB.Checked;
      if (this.checkBoxDeleteSpring.Visible)
        this.checkBoxDeleteSpring.Checked = oCB.Checked;
      if (this.checkBoxDeleteSummer.Visible)
        this.checkBoxDeleteSummer.Checked = oCB.Checked;
      if (this.checkBoxDeleteGrazing.Visible)
        this.checkBoxDeleteGrazing.Checked = oCB.Checked;
      }

    private void checkBoxGrazing_CheckedChanged(object sender, System.EventArgs e)
      {

      }

    /// <summary>
    /// All five season boxes share this handler. While "Delete All Seasons" is off, it is turned on
    /// once every visible season is checked. For example, for class 1, checking Fall, Spring and
    /// Summer is enough. While it is on, unchecking any season turns it off.
    /// </summary>
    private void checkBoxDeleteFall_Click(object sender, System.EventArgs e)
      {
      if (sender == null)
        return;

      CheckBox oCB = sender as CheckBox;
      if (!this.checkBoxDeleteAllSeasons.Checked)
        {
        bool bAlleSelected = true;
        if (!this.checkBoxDeleteFall.Checked && this.checkBoxDeleteFall.Visible)
          bAlleSelected = false;
        if (!this.checkBoxDeleteWinter.Checked && this.checkBoxDeleteWinter.Visible)
          bAlleSelected = false;
        if (!this.checkBoxDeleteSpring.Checked && this.checkBoxDeleteSpring.Visible)
          bAlleSelected = false;
        if (!this.checkBoxDeleteSummer.Checked && this.checkBoxDeleteSummer.Visible)
          bAlleSelected = false;
        if (!this.checkBoxDeleteGrazing.Checked && this.checkBoxDeleteGrazing.Visible)
          bAlleSelected = false;

        if (bAlleSelected && !this.checkBoxDeleteAllSeasons.Checked)
          {
          this.checkBoxDeleteAllSeasons.Checked = true;
          }
        }
      else
        {
        if (!oCB.Checked)
          {
          this.checkBoxDeleteAllSeasons.Checked = false;
          }
        }
      }

    /// <summary>
    /// All five class boxes share this handler. Manure and biosolids are described together. Any
    /// other box describes only itself, so unchecking it shows the no-selection message even if
    /// another box is still checked.
    /// </summary>
    private void checkBoxManure_CheckedChanged(object sender, System.EventArgs e)
      {
      CheckBox oCB = sender as CheckBox;
      this.labelNote.Text = "";

      string sMsg1 = "No delete source type selection made.";
      string sTextAll = "Delete ALL ";
      string sTextEnd = " source applications in " + this.CurrentCropYear.ToString() + "?";
      if (oCB.Equals(this.checkBoxManure) || oCB.Equals(this.checkBoxBiosolid))
        {
        if (this.checkBoxManure.Checked && this.checkBoxBiosolid.Checked)
          this.labelNote.Text = sTextAll + this.checkBoxManure.Text + " and biosolid" + sTextEnd;
        else if (this.checkBoxManure.Checked)
          this.labelNote.Text = sTextAll + this.checkBoxManure.Text + sTextEnd;
        else if (this.checkBoxBiosolid.Checked)
          this.labelNote.Text = sTextAll + this.checkBoxBiosolid.Text + sTextEnd;
        else
          this.labelNote.Text = sMsg1;

        }
      else if (oCB.Checked)
        {
        this.labelNote.Text = sTextAll + oCB.Text+ sTextEnd;
        }
      else
        this.labelNote.Text = sMsg1;

      // With manure and biosolids both ticked in 2021, the note reads "Delete ALL planned
      // mechanical manure and biosolid source applications in 2021?".
      this.labelNote.Text = this.labelNote.Text.Replace("Planned", "planned");

      }
    }
  }
