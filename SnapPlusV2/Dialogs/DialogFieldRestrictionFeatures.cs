/*
 * Provides a modal dialog for viewing and editing the spreading restriction features of one field
 * at a time: the N-restricted soil choices, the SWQMA, wetland, well, bedrock and winter flags,
 * and the conduit-to-groundwater flags. Init copies the farm, field, plan and restriction records
 * into a TRestrictions working copy (MyEdit) and a SaveRestrictions snapshot, lays out the CAFO or
 * non-CAFO variant, binds the checkboxes and recomputes the bit masks RestrictionMask590,
 * RestrictionMaskCafo and RestrictionMaskWinter. Click and state handlers keep those masks in step
 * with the boxes while the user works. Accept and the field-navigation buttons write the control
 * values back into the record, save it, and mark the plan's N-application models invalid when
 * IsDirty or a conduit box was touched. The Load handler reads MyEdit, so Init has to run before
 * the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using SnapPlusV2.Tabs;
using static SnapPlus.GetData;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using UpdateData = SnapPlus.UpdateData;
using GetLookup = SnapPlus.GetLookup;
using DataAccess = SnapPlus.DataAccess;
using Utility = SnapPlus.Utility;

namespace SnapPlusV2.Dialogs
{
  /// <summary>
  /// Holds the dialog state: MyEdit is the record being edited, SaveRestrictions is the baseline
  /// IsDirty compares against, and changedFields collects fields whose changes are handed to
  /// FieldsTab on Accept or navigation.
  /// </summary>
  public class DialogFieldRestrictionFeatures : Form
  {
    /// <summary>
    /// Working copy of one field's context. The bool properties back the mask-derived checkboxes
    /// through data binding. They are read from the masks once, in the constructor, and binding
    /// does not write them back into any mask; the click handlers, VerifyRestrictionCode and
    /// UpdateFieldRestrictions do that.
    /// </summary>
    public class TRestrictions
    {
      public bool FebMarchLiquidManureProhibition { get; set; }
      public bool TileLines { get; set; }
      public bool MunicipalWell { get; set; }
      public bool PublicWell { get; set; }
      public bool IrrigationWell { get; set; }
      public bool LessThan5FtToBedrock { get; set; }
      public bool Wetlands { get; set; }
      /// <summary>
      /// Each of these four references is replaced in the constructor by a fresh instance, so after
      /// construction none of them is null, even when the matching argument was null.
      /// </summary>
      public Farms farm = null;
      public Fields field = null;
      public FieldPlans fieldplan = null;
      public FieldRestrictions fieldRestrictions = null;
      /// <summary>
      /// Set by checkBoxConduit_CheckStateChange on any conduit box change; UpdateRestrictions
      /// treats it like a dirty record and saves even when IsDirty reports no difference.
      /// </summary>
      public bool conduitClicked = false;

      /// <summary>
      /// A null argument leaves the matching member as a default-constructed object, because CopyTo
      /// is only called for non-null inputs.
      /// </summary>
      public TRestrictions(Farms theFarm, Fields theField, FieldPlans thePlan, FieldRestrictions r)
      {
        farm = new Farms();
        field = new Fields();
        fieldplan = new FieldPlans();
        fieldRestrictions = new FieldRestrictions();
        if (theFarm != null) Utility.Classes.CopyTo(theFarm, farm);
        if (theField != null) Utility.Classes.CopyTo(theField, field);
        if (thePlan != null) Utility.Classes.CopyTo(thePlan, fieldplan);
        if (r != null) Utility.Classes.CopyTo(r, fieldRestrictions);
        // The object returned by the copy routine replaces fieldRestrictions, so every flag below
        // is read from that returned object.
        fieldRestrictions = UpdateData.Data.FieldRestrictionsCopy(r, fieldRestrictions);
        // Feb/March starts from key 4 of the 590 mask. On CAFO farms, key 256 of the CAFO mask
        // also turns it on: a CAFO mask with 256 set and a 590 mask without 4 still gives true.
        FebMarchLiquidManureProhibition = fieldRestrictions.RestrictionMask590.isMaskKeySet(4);
        if (farm.IsCafo) FebMarchLiquidManureProhibition |= fieldRestrictions.RestrictionMaskCafo.isMaskKeySet(256);
        LessThan5FtToBedrock = fieldRestrictions.RestrictionMask590.isMaskKeySet(32);
        TileLines = fieldRestrictions.RestrictionMask590.isMaskKeySet(64);
        IrrigationWell = fieldRestrictions.RestrictionMask590.isMaskKeySet(128);
        MunicipalWell = fieldRestrictions.RestrictionMask590.isMaskKeySet(1);
        PublicWell = fieldRestrictions.RestrictionMask590.isMaskKeySet(2);
        // Wetlands is read from key 4 of the CAFO mask, not the 590 mask; the same key number
        // means different things in the two masks.
        Wetlands = fieldRestrictions.RestrictionMaskCafo.isMaskKeySet(4);
      }
    }

    /// <summary>
    /// Null until Init runs, and replaced on every Init, including field switches. Because the
    /// checkbox bindings point at this object and its fieldRestrictions, BindCheckboxes must run
    /// again after each replacement.
    /// </summary>
    public TRestrictions MyEdit;
    /// <summary>
    /// Fields touched by SetChangesMade, kept unique by ID; SaveChangesMade hands them to FieldsTab
    /// and empties the list.
    /// </summary>
    private List<Fields> changedFields = new List<Fields>();
    /// <summary>
    /// Set by the caller; when true, SaveChangesMade also runs the non-erosion models and
    /// UpdateRestrictions.
    /// </summary>
    public bool RunModels = false;
    /// <summary>
    /// Overwritten in the constructor with the form's actual height. Init subtracts the CAFO group
    /// height from it to shrink the form for non-CAFO farms.
    /// </summary>
    private int DefaultHeight = 740;
    private int DefaultGroupBoxFallNHeight = 135;
    private int DefaultGroupBoxConduits = 135;
    /// <summary>
    /// Baseline taken at Init and reset after navigation saves; IsDirty compares
    /// MyEdit.fieldRestrictions against it.
    /// </summary>
    private FieldRestrictions SaveRestrictions = new FieldRestrictions(); //used when accept is clicked to verify changes made
    /// <summary>
    /// Row of the field in the FieldsTab grid, or -1 when the field is not in the grid. A value of
    /// -1 hides the field selector, skips VerifyRestrictionCode during soil loading and sends Init
    /// through the Fields overload of UpdateFieldRestrictions.
    /// </summary>
    private int fieldIndex = -1;
    /// <summary>
    /// Copied from Init's updateModels argument; UpdateRestrictions runs UpdateNonErosionModels
    /// only when this is true.
    /// </summary>
    private bool UpdateTheModels = false;

    private bool SameCounty = false;
    /// <summary>
    /// Map features within the 300 ft buffer, loaded in Init. The conduit handler looks up a
    /// feature here by restriction code to write a notes line when its box is unchecked.
    /// </summary>
    private List<mapRestrictions> theMapRestrictions = new List<mapRestrictions>();

    /// <summary>
    /// Set to true by SetChangesMade; callers read it after the dialog closes.
    /// </summary>
    public bool RestrictionsChangesMade = false;
    private bool InitComplete = false;// During initialization the check boxes are set with form scope, after that - local.
    /// <summary>
    /// Set by UpdateRestrictions to show whether UpdateNonErosionModels ran on its last save.
    /// </summary>
    public bool ModelsUpdated = false;

    /// <summary>
    /// Records the layout sizes produced by InitializeComponent so later height changes can be
    /// computed from a fixed base.
    /// </summary>
    public DialogFieldRestrictionFeatures()
    {
      InitializeComponent();
      DefaultHeight = this.Height;
      DefaultGroupBoxFallNHeight = groupBoxFallN.Height;
      DefaultGroupBoxConduits = groupBoxConduitsToGroundWater.Height;
    }

    /// <summary>
    /// Finds the field's row in the FieldsTab grid by ID and passes that index, or -1, to the main
    /// Init.
    /// </summary>
    public bool Init(Fields inField, FieldPlans inPlan, FieldRestrictions fldRestrict,  bool updateModels)
    {
      ActiveControl = buttonAccept; // prevent the text box from having the initial focus
      // FindIndex gives -1 when no grid row carries this field's ID, for example for the results
      // field.
      var index = FieldsTab.Data.GridDataSource.ToList().FindIndex(Item => Item.ID.Equals(inField.ID));
      // if the field from the plan, has an empty guid, it must be the results field, and we need a default field structure.
      if (index < 0)
      {
        Farms farm = SnapPlus.GetData.Data.getFarmByID(inField.farmID);
        MyEdit = new TRestrictions(farm,inField,inPlan,fldRestrict);
        MyEdit.field.ID = Guid.Empty; // signifies the current field has not been saved to the database
      }
      // When the field was not in the grid, the -1 index reaches the overload below, which hides
      // the selector panel and updates FieldsTab through the field object instead of the row.
      return Init(index, inField, inPlan, fldRestrict, updateModels);
    }
    /// <summary>
    /// Sets up the dialog for one field and returns true only if every step ran without an
    /// exception. The result enables or disables Accept. The steps are: snapshot, working copy,
    /// field selector, masks, FieldsTab update, SWQMA and CAFO layout, winter slope, binding,
    /// explicit checkbox states, soil lists, and finally reattaching the SWQMA handlers.
    /// </summary>
    public bool Init(int fldIndex, Fields inField, FieldPlans inPlan, FieldRestrictions rest, bool updateModels)
    {
      bool result = false;
      toolTip1.SetToolTip(groupBoxFallN, ""); //remove the tip on the groupbox, the checkbox has a different tip.

      // After the first Init the text no longer contains "than 24 inches", so repeated Init calls
      // from field switches do not add further line breaks.
      checkBoxCafoRRestriction.Text = checkBoxCafoRRestriction.Text.Replace("than 24 inches", "than\r\n24 inches");

      UpdateTheModels = updateModels;
      Farms farm = SnapPlus.GetData.Data.getFarmByID(inField.farmID);
      // This field is looked up by the restriction's own farm and field IDs. It supplies the
      // labels, slope and soil data and may be a different object from inField.
      Fields field = SnapPlus.GetData.Data.getFieldByID(rest.farmID,rest.fieldID);

      try
      {
        // The snapshot gets the restriction ID first and then the copied contents; it is the
        // baseline for IsDirty.
        SaveRestrictions = new FieldRestrictions();
        SaveRestrictions.ID = rest.ID;
        SaveRestrictions = UpdateData.Data.FieldRestrictionsCopy(rest, SaveRestrictions);

        fieldIndex = fldIndex;
        // The working copy is built, then overwritten from the snapshot, so both start with the
        // same values and IsDirty starts false.
        MyEdit = new TRestrictions(farm,inField,inPlan,rest);
        MyEdit.fieldRestrictions.ID = rest.ID;
        MyEdit.fieldRestrictions = UpdateData.Data.FieldRestrictionsCopy(SaveRestrictions, MyEdit.fieldRestrictions);

        // Existing bindings must go before BindCheckboxes adds new ones, because WinForms rejects
        // a second binding on the same control property.
        ClearDataBindings() ;
        textBoxRestrictionNotes.Text = "";

        // This only sets the starting state; the name-list block below can make the panel visible
        // again when the field's name is in the list.
        if (fieldIndex < 0 || (field.ID.Equals(Guid.Empty) || MyEdit.fieldRestrictions.ID.Equals(Guid.Empty)))    // the results field is $Results, and there are no restrictions for it
          panelSelectField.Visible = false;
        // The handler is removed while the list is refilled and added back only when there are two
        // or more names; with zero or one name it stays detached.
        comboBoxFieldNames.SelectionChangeCommitted -= comboBoxFieldNames_SelectionChangeCommitted;
        List<string> allFieldNames = FieldsTab.Data.GetFieldNames();
        comboBoxFieldNames.Items.Clear();
        // With one name or none there is nowhere to navigate, so the selector panel is hidden.
        if (allFieldNames.Count > 1)
        {
          foreach (string nm in allFieldNames)
            comboBoxFieldNames.Items.Add(nm);
          comboBoxFieldNames.DropDownWidth = Utility.Controls.GetDropDownWidth(comboBoxFieldNames);
          // if this field is in the list -> name exists
          if (allFieldNames.IndexOf(inField.Name) >= 0)
          {
            panelSelectField.Visible = true;
            comboBoxFieldNames.SelectedItem = inField.Name;
          }
          else
            panelSelectField.Visible = false;

          comboBoxFieldNames.SelectionChangeCommitted += comboBoxFieldNames_SelectionChangeCommitted;
        }
        else
          panelSelectField.Visible = false;

        // The masks are recomputed from the caller's record (rest), not from the working copy, and
        // replace the values the constructor read its flags from.
        MyEdit.fieldRestrictions.RestrictionMask590 = SnapPlus.GetData.Data.get590Mask(rest);
        MyEdit.fieldRestrictions.RestrictionMaskCafo = SnapPlus.GetData.Data.getCafoMask(rest);

        // Map features farther than this many feet are dropped: a feature at 250 ft is kept, one
        // at 350 ft is not.
        int conduitBuffer = 300;

        if (!farm.IsCafo)
        {
          // Non-CAFO farms never keep CAFO conduit bits.
          MyEdit.fieldRestrictions.RestrictionMaskConduitsCafo = 0;
        }

        theMapRestrictions = SnapPlus.GetData.Data.getMapRestrictions(inField.ID, "").FindAll(f => f.DistanceToField <= conduitBuffer);
        // With no map feature inside the buffer, both conduit masks are zeroed, so stored conduit
        // bits are kept only while some mapped feature lies within 300 ft.
        if (theMapRestrictions.Count.Equals(0))
        {
          MyEdit.fieldRestrictions.RestrictionMaskConduits = 0;
          MyEdit.fieldRestrictions.RestrictionMaskConduitsCafo = 0;
        }

        // The fallback aliases inField, so setting the ID here also changes the caller's Fields
        // object.
        if (field.ID.Equals(Guid.Empty))
        {
          field = inField;
          field.ID = SaveRestrictions.fieldID;
        }
        // The row overload is used when the field is in the grid; otherwise the field-object
        // overload is used.
        if (!(fldIndex < 0))
          FieldsTab.Data.UpdateFieldRestrictions(fldIndex, MyEdit.fieldRestrictions);  // fill in the fields table for the current field so slope, swath, headlands will be correct
        else
        {
          // tempRest is a second reference to the same record; if the callee reassigns the ref
          // argument, MyEdit.fieldRestrictions still points at the old object.
          var tempRest = MyEdit.fieldRestrictions;
          FieldsTab.Data.UpdateFieldRestrictions(field, ref tempRest);
        }

        // When the call returns true, SWQMA is forced on and the 590 SWQMA box is disabled, so the
        // user cannot clear a SWQMA status that SetFieldSWQMA derived from the field's slope
        // length to water.
        bool cafoCheckBoxState = FieldsTab.Data.SetFieldSWQMA(ref MyEdit.fieldRestrictions, field.SlopeLengthToWater); //check for swqma
        if (cafoCheckBoxState)
          MyEdit.fieldRestrictions.SWQMA = true;
        checkBoxSWQMA.Checked = MyEdit.fieldRestrictions.SWQMA;
        checkBoxSWQMA.Enabled = !cafoCheckBoxState;

        // The wetlands and CAFO SWQMA boxes only appear on CAFO farms.
        checkBoxWetlands.Visible = MyEdit.farm.IsCafo;
        checkBoxCafoSWQMA.Visible = MyEdit.farm.IsCafo;

        if (!MyEdit.farm.IsCafo)
        {
          groupBoxNRestrictionsCafo.Visible = false;
          // The form shrinks by exactly the hidden CAFO group's height. With a base of 700 and a
          // 125-high group, it becomes 575.
          Height = DefaultHeight - groupBoxNRestrictionsCafo.Height; 
          checkBoxCafoSWQMA.Enabled = false;
          checkBoxWetlands.Enabled = false;
        }
        else
        {
          Height = DefaultHeight;
          // The label is rewritten only once: after the first rewrite it contains " CAFO ", so
          // later Init calls from field switches leave it alone.
          if (!labelNote.Text.Contains(" CAFO "))
          {
            labelNote.Text = labelNote.Text.Replace("\r\n", "");
            labelNote.Text = labelNote.Text.Replace("N restricted", "N restricted or CAFO manure restricted").Replace("SWQMA,", "\r\nSWQMA or within 200 ft of wetlands, ");
            labelNote.Refresh();
          }
          // The CAFO SWQMA flag stays on once any source sets it: the SWQMA call result, the 590
          // SWQMA flag, or a saved CAFO SWQMA value.
          MyEdit.fieldRestrictions.CafoSWQMA = cafoCheckBoxState || MyEdit.fieldRestrictions.SWQMA || MyEdit.fieldRestrictions.CafoSWQMA;
          checkBoxCafoSWQMA.Enabled = !cafoCheckBoxState;
          checkBoxWetlands.Enabled = true;

          if (!checkBoxSWQMA.Enabled)
          {
            // The SWQMA explanation tooltip is set only on CAFO farms; the winter-slope block
            // below appends to whatever tip the group box has.
            toolTip1.SetToolTip(groupBoxFallN, "Field in SWQMA disabled while distance to water is " + field.SlopeLengthToWater.ToString());
          }
        }

        // The N restrictions are pushed to FieldsTab before the CAFO W and R boxes are evaluated.
        FieldsTab.Data.UpdateNRestrictions(field, MyEdit.fieldRestrictions);

        // Enabling depends on CafoNRestriction as it stands now; the soil-list loaders further
        // down can recompute it.
        setCafoWandRsoilEnabled();

        checkBoxDrainsTo303dWaters.Visible = MyEdit.farm.IsCafo;
        checkBoxDrainsTo303dWaters.BackColor = SystemColors.Control;

        bool winterSlope = FieldsTab.Data.isRestrictionWinterSlope(field);
        // The OR keeps a winter-slope flag set by the user even when the field slope alone does
        // not require it. When the slope does require it, the box is locked.
        MyEdit.fieldRestrictions.WinterSlope |= winterSlope;
        checkBoxWinterSlope.Enabled = !winterSlope;
        if (!checkBoxWinterSlope.Enabled)
        {
          // A blank line separates the slope note from an existing SWQMA tip; without an existing
          // tip the slope note stands alone.
          string tip = toolTip1.GetToolTip(groupBoxFallN);
          if (!string.IsNullOrWhiteSpace(tip))
            tip += "\r\n\r\n";

          toolTip1.SetToolTip(groupBoxFallN, tip+"Slope restrictions disabled - field slope is " + field.Slope.ToString());
        }

        // Binding happens after the computed values above, so the bound boxes show them.
        BindCheckboxes();
        // These boxes are bound to TRestrictions properties that were read before the masks were
        // recomputed, so they are set straight from the current 590 mask instead.
        checkBoxTileLines.Checked = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(64);
        checkBoxMunicipalWell.Checked = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(1);
        checkBoxPublicWell.Checked = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(2);
        checkBoxIrrigationWell.Checked = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(128);
        checkBoxLessThan5FtToBedrock.Checked = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(32);
        // Building the Feb/March tooltip also rewrites mask bits, so it must come after the masks
        // are recomputed.
        setFebMarTooltip(checkBoxFebruaryMarchLiquid);

        // Each assignment that changes the box state raises CheckedChanged, whose handler sets
        // winter key 256 to match. That puts Well200 into key 256 before SetConduitWell reads it
        // on the next line.
        checkBoxConduitWell.Checked = MyEdit.fieldRestrictions.Well200;
        checkBoxConduitWell.Checked = SetConduitWell();

        // Restricted soils and manure combo lists
        comboBoxRestrictedSoil.Enabled = true;
        comboBoxRestrictedSoil.Items.Clear();

        comboBoxRestrictedSoilCafo.Enabled = true;
        comboBoxRestrictedSoilCafo.Items.Clear();

        // Labels and tooltips that binding does not cover are refreshed for the farm type.
        RefreshCheckboxes();
       
        // May check and lock the conduit-well box when key 8192 is set in the winter or conduit
        // mask.
        VerifyConduitWell();        
        load590SoilList(field, fieldIndex); // determines enabled and sets codes
        // Both soil loaders share the SelectionChangeCommitted handler, and each detaches and
        // reattaches it around its own refill.
        loadCafoSoilList(field, fieldIndex);
        // All three are removed before being added back, so repeated Init calls never attach the
        // handler twice. Removing a handler that is not attached does nothing, and this also
        // removes the one attached to the CAFO SWQMA box in InitializeComponent.
        checkBoxSWQMA.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;
        checkBoxCafoSWQMA.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;
        checkBoxWetlands.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;
        checkBoxSWQMA.CheckStateChanged += checkBoxSWQMA_CheckStateChanged;
        // The CAFO SWQMA and wetlands boxes get the handler back only on CAFO farms.
        if (farm.IsCafo)
        {
          checkBoxCafoSWQMA.CheckStateChanged += checkBoxSWQMA_CheckStateChanged;
          checkBoxWetlands.CheckStateChanged += checkBoxSWQMA_CheckStateChanged;
        }
        result = true;
      }
      catch (Exception e)
      {
        labelFieldSoils590.Text = "Field soils:        NA        NA";
        // Only the message is logged. result stays false, so Accept ends up disabled.
        Log.WriteEntry(e.Message, "DialogFieldRestrictionFeatures - Init()", Log.Error);

      }
      finally
      {
        // Runs on both paths, so the field name and soil labels are always refreshed, including
        // after an exception.
        labelField.Text = "Field name: " + field.Name;
        labelFieldSoils590.Text = "Field soils        Dominant critical: " + field.SoilSymbol + "        Predominant: " + field.SoilSymbolAg;
        labelField.Refresh();
        labelFieldSoils590.Refresh();
        textBoxRestrictionNotes.Refresh();
        checkBoxCafoRRestriction.Refresh();
       }

      // A failed Init leaves the dialog open but prevents Accept; Cancel still works.
      buttonAccept.Enabled = result;
      // Nothing in this class sets the flag back to false, so on later Init calls from field
      // switches VerifyRestrictionCode takes the Feb/March state from the checkbox alone.
      InitComplete = true;
      return (result);
    }

    /// <summary>
    /// Re-derives the Feb/March tooltip and label and the concentrated-flow wording from the farm
    /// type, since these texts are not data-bound.
    /// </summary>
    private void RefreshCheckboxes()
    {
      setFebMarTooltip(checkBoxFebruaryMarchLiquid);
      // Check boxes don't rebind so do it by hand
      if (MyEdit.farm.IsCafo)
      {
        checkBoxConcentratedFlow.Text = "Conc. flow channel (non-SWQMA) within 200 ft";
      }
      else
      {
        checkBoxConcentratedFlow.Text = "Concentrated flow channel";
      }
    }

    /// <summary>
    /// Removes every data binding Init and the soil loaders create but leaves event handlers
    /// attached; BindCheckboxes and Init call it before rebinding.
    /// </summary>
    private void ClearDataBindings()
    {
      // Text boxes
      textBoxRestrictionCodeCafo.DataBindings.Clear();
      comboBoxRestrictedSoilCafo.DataBindings.Clear();
      checkBoxCafoWRestriction.DataBindings.Clear();
      checkBoxCafoRRestriction.DataBindings.Clear();
      checkBoxDrainsTo303dWaters.DataBindings.Clear();

      checkBoxCafoSWQMA.DataBindings.Clear();
      checkBoxWetlands.DataBindings.Clear();

      textBoxRestrictionCode.DataBindings.Clear();
      textBoxRestrictionNotes.DataBindings.Clear();
      comboBoxRestrictedSoil.DataBindings.Clear();

      // Check boxes
      checkBoxSWQMA.DataBindings.Clear();
      checkBoxFracturedBedrock.DataBindings.Clear();
      checkBoxWinterLocal.DataBindings.Clear();
      checkBoxOtherConduit.DataBindings.Clear();
      checkBoxWinterSlope.DataBindings.Clear();
      checkBoxWell50.DataBindings.Clear();
      checkBoxSinkhole.DataBindings.Clear();
      checkBoxConduitWell.DataBindings.Clear();
      checkBoxNonMetallicMine.DataBindings.Clear();
      checkBoxConcentratedFlow.DataBindings.Clear();
      checkBoxFebruaryMarchLiquid.DataBindings.Clear();
      checkBoxTileLines.DataBindings.Clear();
      checkBoxMunicipalWell.DataBindings.Clear();
      checkBoxPublicWell.DataBindings.Clear();
      checkBoxIrrigationWell.DataBindings.Clear();
      checkBoxLessThan5FtToBedrock.DataBindings.Clear();
      checkBoxWetlands.DataBindings.Clear();
    }

    /// <summary>
    /// Binds each checkbox to a property named by string, either on the restriction record or on
    /// the TRestrictions wrapper. Renaming one of those properties breaks binding at run time, not
    /// at build time.
    /// </summary>
    private void BindCheckboxes()
    {
      ClearDataBindings();
      // The W and R acknowledgment boxes and the 303(d) box write straight into the record's
      // bools.
      checkBoxCafoWRestriction.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "CafoWSoils");
      checkBoxCafoRRestriction.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "CafoRSoils");
      checkBoxDrainsTo303dWaters.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "CafoDrainsTo303dWaters");

      textBoxRestrictionNotes.DataBindings.Add("Text", MyEdit.fieldRestrictions, "RestrictionExplanations");
      checkBoxCafoSWQMA.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "CafoSWQMA");
      checkBoxSWQMA.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "SWQMA");
      checkBoxFracturedBedrock.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "FracBedrock");
      checkBoxWinterLocal.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "LocalProhibition");
      checkBoxOtherConduit.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "OtherConduit");
      checkBoxWinterSlope.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "WinterSlope");
      checkBoxWell50.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "Well50");
      checkBoxSinkhole.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "Sinkhole");
      checkBoxNonMetallicMine.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "NonMetallicMine");
      checkBoxConcentratedFlow.DataBindings.Add("Checked", MyEdit.fieldRestrictions, "ConcentratedFlow");
      // Mask-derived boxes bind to the wrapper's bools, which are not mask bits. Clicking them
      // changes the masks only through checkBoxMask_Click or the Feb/March click handler.
      checkBoxFebruaryMarchLiquid.DataBindings.Add("Checked", MyEdit, "FebMarchLiquidManureProhibition");
      checkBoxTileLines.DataBindings.Add("Checked", MyEdit, "TileLines");
      checkBoxMunicipalWell.DataBindings.Add("Checked", MyEdit, "MunicipalWell");
      checkBoxPublicWell.DataBindings.Add("Checked", MyEdit, "PublicWell");
      checkBoxIrrigationWell.DataBindings.Add("Checked", MyEdit, "IrrigationWell");
      checkBoxLessThan5FtToBedrock.DataBindings.Add("Checked", MyEdit, "LessThan5FtToBedrock");
      checkBoxWetlands.DataBindings.Add("Checked", MyEdit, "Wetlands");
    }

    /// <summary>
    /// Fills the 590 soil combo with "None" plus the county's restricted soils, leaving out the
    /// field's own two soil symbols, then selects the saved symbol or falls back to "None". For a
    /// field with soils A and B and county list A, B, C, the items are None and C.
    /// </summary>
    private void load590SoilList(Fields theField, int fieldIndex)
    {
      var cbs = comboBoxRestrictedSoil;
      cbs.SelectionChangeCommitted -= comboBoxRestrictedSoil_SelectionChangeCommitted;
      SameCounty = false;  //false sets enabled to false and gets soil info from database
      // If the site can have "W or R" restricted soils then: Load the county soils, the ones not on this field into the list
      if (!SameCounty)
      {
        cbs.Items.Clear();
        // if the common no manure on selected restricted soils, like high slope fields, then the list will Only be "None"
        cbs.Items.Add("None");
        // This loader passes true as the last argument; loadCafoSoilList passes false.
        List<string> CountyRestrictions = GetLookup.Data.getR2TechNoteSoilRestrictions(theField.StateAbbr, theField.County, true);
        foreach (string soil in CountyRestrictions)
        {
          if (soil.Equals(theField.SoilSymbol) || soil.Equals(theField.SoilSymbolAg))
            continue;
          cbs.Items.Add(soil);
        }
        cbs.SelectedItem = cbs.Items[0];    // Type can use "None" OR "W" or "R" soils.

      }
      SameCounty = false;

      // Set code and text box
      if (!(fieldIndex < 0))
        VerifyRestrictionCode();

      // A saved symbol that is not in the list, such as one of the field's own skipped soils,
      // falls back to "None", and "None" is written back into the record.
      int index = cbs.Items.IndexOf(MyEdit.fieldRestrictions.NRestrictionSoilSymbol);
      if (index >= 0)
      {
        cbs.SelectedItem = cbs.Items[index];
      }
      else
      {
        cbs.SelectedItem = cbs.Items[0];
        MyEdit.fieldRestrictions.NRestrictionSoilSymbol = cbs.Items[0].ToString();   // by default if the field has no N Rest soils, then there is none
      }

      // if it is enabled, then it will bind all the time, but since the verifyrestrictioncode is called above, the MyEdit.restrictions should be up to date.
      if (cbs.Enabled)
      {
        // With the Text binding in place, later selections write NRestrictionSoilSymbol directly.
        // The code box is filled from the record rather than recomputed.
        cbs.DataBindings.Add("Text", MyEdit.fieldRestrictions, "NRestrictionSoilSymbol");
        textBoxRestrictionCode.Text = MyEdit.fieldRestrictions.NRestriction;    //don't call the UpdateFieldRestrictions(false) method
        textBoxRestrictionCode.Refresh();
      }

      // Reattached only after the programmatic selection above has finished.
      cbs.SelectionChangeCommitted += comboBoxRestrictedSoil_SelectionChangeCommitted;
    }

    /// <summary>
    /// Builds the CAFO soil combo the same way as the 590 list, but first clears a saved CAFO
    /// symbol that equals one of the field's own soils.
    /// </summary>
    private void loadCafoSoilList(Fields theField, int fieldIndex)
    {
      var cbs = comboBoxRestrictedSoilCafo;
      cbs.SelectionChangeCommitted -= comboBoxRestrictedSoil_SelectionChangeCommitted;

      SameCounty = false;  //false sets enabled to false and gets soil info from database
      // If the site can have "W or R" restricted soils then: Load the county soils, the ones not on this field into the list
      if (!SameCounty)
      {
        cbs.Items.Clear();
        // if the common no manure on selected restricted soils, like high slope fields, then the list will Only be "None"
        cbs.Items.Add("None");
        List<string> CountyRestrictions = GetLookup.Data.getR2TechNoteSoilRestrictions(theField.StateAbbr, theField.County, false);   //false -> not to include the major counties

        // always choose none when entering the screen - otherwise R would check off irrigation wells, and W wouldn't ...
        bool savedRich = MyEdit.fieldRestrictions.CafoNRestrictionSoilSymbol.Equals(theField.SoilSymbol) || MyEdit.fieldRestrictions.CafoNRestrictionSoilSymbol.Equals(theField.SoilSymbolAg);
        if (savedRich)
          MyEdit.fieldRestrictions.CafoNRestrictionSoilSymbol = cbs.Items[0].ToString(); // a Rich or alfalfa soil found, clear it

        foreach (string soil in CountyRestrictions)
        {
          if (soil.Equals(theField.SoilSymbol) || soil.Equals(theField.SoilSymbolAg))
            continue;
          cbs.Items.Add(soil);
        }
        cbs.SelectedItem = cbs.Items[0];    // Type can use "None" OR "W" or "R" soils.

      }
      SameCounty = false;
      // Any saved symbol that is not in the list falls back to the first item, "None", and that is
      // stored.
      int index = cbs.Items.IndexOf(MyEdit.fieldRestrictions.CafoNRestrictionSoilSymbol);
      if (index >= 0)
      {
        cbs.SelectedItem = cbs.Items[index];
      }
      else
      {
        cbs.SelectedItem = cbs.Items[0];
        MyEdit.fieldRestrictions.CafoNRestrictionSoilSymbol = cbs.SelectedItem.ToString(); // first time through, combo may not be needed
      }

      // if it is enabled, then it will bind all the time, but since the verifyrestrictioncode is called above, the MyEdit.restrictions should be up to date.
      if (cbs.Enabled)
      {
        // Binds the combo text to the CAFO symbol and shows the current CAFO code; the code itself
        // is not recomputed here.
        cbs.DataBindings.Add("Text", MyEdit.fieldRestrictions, "CafoNRestrictionSoilSymbol");
        textBoxRestrictionCodeCafo.Text = MyEdit.fieldRestrictions.CafoNRestriction;    //don't call the UpdateFieldRestrictions(false) method
        textBoxRestrictionCodeCafo.Refresh();
      }
      cbs.SelectionChangeCommitted += comboBoxRestrictedSoil_SelectionChangeCommitted;
    }

    /// <summary>
    /// Returns the Feb/March tooltip text and rewrites mask bits along the way, so calling it is
    /// never read-only. Non-CAFO farms get the default text, and key 256 in both masks is made to
    /// match 590 key 4. CAFO farms get text from mapped features, or from user-set bits when no
    /// mapped feature or shallow-Silurian bit is found.
    /// </summary>
    private string getFebMarTooltip(CheckBox control)
    {
      string retValue = "";
      string tooltip = "This field has no shallow Silurian or well compensation features.";
      string dbg = "";
      bool was590ShallowSilurian = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(4);
      bool was590wellcomp = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(16);
      bool was590WetLands = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(8);
      bool shallowSilurian = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(16);
      Farms farm = SnapPlus.GetData.Data.getCurrentFarm();
      if (!farm.IsCafo)
      {
        // Keys 4, 16 and 8 are written back with their own current values. Only the two key-256
        // writes below can change anything.
        MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(4, was590ShallowSilurian, ref dbg);
        MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(16, was590wellcomp, ref dbg);
        MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(8, was590WetLands, ref dbg);
        MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(256, was590ShallowSilurian, ref dbg);  // they will be set together thereafter to preseve the origianl features also set by the user
        MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(256, was590ShallowSilurian, ref dbg);
      }
      else
      {
        // On CAFO farms the shallow flag also comes from key 16 of the CAFO mask.
        shallowSilurian |= MyEdit.fieldRestrictions.RestrictionMaskCafo.isMaskKeySet(16);
        // CAFO key 256 is first set from was590wellcomp, i.e. 590 key 16; the branches below can
        // still turn it on.
        MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(256, was590wellcomp, ref dbg);
        var isSilurian = SnapPlus.GetData.Data.getMapRestrictions(MyEdit.field.ID, "").Find(f => f.RestrictionCode.Equals(42));  // these may have been set (from mapRestrictions) but may not have been saved
        var isNlt20 = SnapPlus.GetData.Data.getMapRestrictions(MyEdit.field.ID, "").Find(f => f.RestrictionCode.Equals(41));
        var silurian = SnapPlus.GetData.Data.getMapRestrictions(MyEdit.field.ID, "").Find(f => f.RestrictionCode.Equals(256));

        // If any mapped or mask-derived shallow source is present, the "mapped" text is built;
        // otherwise the 590 mask bits 16 and 8 decide the "user set" text.
        if (shallowSilurian || isSilurian != null || isNlt20 != null || silurian != null)
        {
          if (shallowSilurian || isSilurian != null)
          {
            MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(4, true, ref dbg);
            MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(16, true, ref dbg);
            MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(256, true, ref dbg);
            retValue += "Shallow silurian";
          }
          else if (shallowSilurian || silurian != null)
          {
            dbg = "";
            MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(256, true, ref dbg);
            retValue += "< 20 ft. to Silurian bedrock";
          }
          // Well compensation is independent of the Silurian branches. With isSilurian and isNlt20
          // both found, the text reads "This field has mapped Shallow silurian and Well
          // compensation features."
          if (isNlt20 != null)
          {
            dbg = "";
            MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(4, true, ref dbg);
            MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(8, true, ref dbg);
            if (!string.IsNullOrWhiteSpace(retValue))
              retValue += " and ";
            retValue += "Well compensation";
          }
          
            if (!string.IsNullOrWhiteSpace(retValue))
            {
              tooltip = "This field has mapped " + retValue + " features.";
            }
        }
        else
        {
          // Without mapped features, the text comes from 590 keys 16 and 8, which the user can set
          // through the feature-type checklist.
          bool bShallowSilurian = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(16);
          bool wellComp = MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(8);
          if (bShallowSilurian) retValue += "Shallow silurian";
          if (wellComp)
          {
            if (bShallowSilurian)  retValue += " and "; 
            retValue += "Well compensation";
          }
          if (!string.IsNullOrWhiteSpace(retValue))
          {
            tooltip = "This field has user set " + retValue + " features.";
          }
        }
      }
      // When nothing matched, the default "no features" sentence from the start of the method is
      // returned.
      return tooltip;
    }

    /// <summary>
    /// Clears and then resets the Feb/March tooltip, since the masks may have changed, and switches
    /// the checkbox caption between its CAFO and non-CAFO wording.
    /// </summary>
    private string setFebMarTooltip(CheckBox control)
    {
      string retValue = "";

      toolTip1.SetToolTip(control, "");  //clear the tip since the file my have changed - and so have the restrictions
      retValue = getFebMarTooltip(control);
      toolTip1.SetToolTip(control, retValue);

      if (MyEdit.farm.IsCafo)
        control.Text = "Less than 20 ft. to Silurian bedrock";
      else
        control.Text = "February/March prohibition on liquid manure";
      return retValue;
    }
   
    /// <summary>
    /// Enables the W and R acknowledgment boxes only on CAFO farms whose CAFO code contains the
    /// matching letter, and forces a disabled box and its record flag to false. A code of "R"
    /// enables R and clears W; a code containing both letters enables both.
    /// </summary>
    private void setCafoWandRsoilEnabled()
    {
      Farms theFarm = FarmsTab.Data.CurrentFarm;
      // Enabling reads the farm from FarmsTab.Data.CurrentFarm, while the mask update at the end
      // uses MyEdit.farm.IsCafo.
      checkBoxCafoWRestriction.Enabled = (theFarm.IsCafo && (MyEdit.fieldRestrictions.CafoNRestriction.Contains("W")));
      if (checkBoxCafoWRestriction.Enabled)
      {
        checkBoxCafoWRestriction.BackColor = SystemColors.Info;
      }
      else
      {
        MyEdit.fieldRestrictions.CafoWSoils = false;
        checkBoxCafoWRestriction.Checked = false;
        checkBoxCafoWRestriction.BackColor = SystemColors.Control;
      }
      checkBoxCafoRRestriction.Enabled = (theFarm.IsCafo && (MyEdit.fieldRestrictions.CafoNRestriction.Contains("R")));
      if (checkBoxCafoRRestriction.Enabled)
      {
        checkBoxCafoRRestriction.BackColor = SystemColors.Info;
      }
      else
      {
        MyEdit.fieldRestrictions.CafoRSoils = false;
        checkBoxCafoRRestriction.Checked = false;
        checkBoxCafoRRestriction.BackColor = SystemColors.Control;
      }

      // Called last, so the mask is rebuilt from the W and R flags after any forced false values
      // have been applied.
      UpdateData.Data.UpdateCafoWandRrestrictionMask(MyEdit.farm.IsCafo, ref MyEdit.fieldRestrictions);

    }

    /// <summary>
    /// Unlike ClearDataBindings, this also detaches the SWQMA handlers. Nothing in this method
    /// reattaches them; Init restores them.
    /// </summary>
    private void clearDataBindings()
    {
      checkBoxSWQMA.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;  // avoid check state change loop
      checkBoxCafoSWQMA.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;
      checkBoxWetlands.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;

      // After the bindings are removed, code can write to the record without the controls pushing
      // their values back over it.
      checkBoxSWQMA.DataBindings.Clear();
      checkBoxWell50.DataBindings.Clear();
      checkBoxWinterLocal.DataBindings.Clear();
      checkBoxWinterSlope.DataBindings.Clear();
      checkBoxConcentratedFlow.DataBindings.Clear();
      checkBoxSinkhole.DataBindings.Clear();
      checkBoxConduitWell.DataBindings.Clear();
      checkBoxFracturedBedrock.DataBindings.Clear();
      checkBoxNonMetallicMine.DataBindings.Clear();
      checkBoxOtherConduit.DataBindings.Clear();
      checkBoxFebruaryMarchLiquid.DataBindings.Clear();
      checkBoxTileLines.DataBindings.Clear();
      checkBoxMunicipalWell.DataBindings.Clear();
      checkBoxPublicWell.DataBindings.Clear();
      checkBoxIrrigationWell.DataBindings.Clear();
      checkBoxLessThan5FtToBedrock.DataBindings.Clear();
      comboBoxRestrictedSoil.DataBindings.Clear();
      textBoxRestrictionCode.DataBindings.Clear();
      textBoxRestrictionNotes.DataBindings.Clear();
      checkBoxWetlands.DataBindings.Clear();
      checkBoxCafoSWQMA.DataBindings.Clear();

      //Cafo controls
      checkBoxCafoWRestriction.DataBindings.Clear();
      checkBoxDrainsTo303dWaters.DataBindings.Clear();
      checkBoxCafoRRestriction.DataBindings.Clear();
      comboBoxRestrictedSoilCafo.DataBindings.Clear();
      textBoxRestrictionCodeCafo.DataBindings.Clear();

    }

    /// <summary>
    /// Returns the working record itself, not a copy. It first unbinds, sets Well200, recomputes
    /// the codes and masks, stores IsDirty, and then clears the key-8192 and key-1 conduit and
    /// winter bits when Well50 or Sinkhole is off.
    /// </summary>
    public FieldRestrictions GetResults()
    {
      clearDataBindings();

      // Winter key 256 keeps Well200 on even when the conduit-well box is unchecked.
      bool winterConduitWell = MyEdit.fieldRestrictions.RestrictionMaskWinter.isMaskKeySet(256);

      MyEdit.fieldRestrictions.Well200 = checkBoxConduitWell.Checked || winterConduitWell; // but not set by databinding to check the result for differences
      VerifyRestrictionCode();  // if changes made in the checkboxes recalculate the code
      // Dirty is measured before the well and sinkhole cleanup below, so that cleanup alone never
      // marks the record dirty.
      MyEdit.fieldRestrictions.IsDirty = IsDirty(); //must be done after 'clearing' databinding.

     // cleanup wells and sinkholes
      if (MyEdit.fieldRestrictions.Well50 == false)
      {
        string dbg = "";
        // With Well50 off, key 8192 is cleared in both the conduit and winter masks.
        MyEdit.fieldRestrictions.RestrictionMaskConduits = MyEdit.fieldRestrictions.RestrictionMaskConduits.SetMaskKey(8192, false, ref dbg);
        MyEdit.fieldRestrictions.RestrictionMaskWinter = MyEdit.fieldRestrictions.RestrictionMaskWinter.SetMaskKey(8192, false, ref dbg);
        if (!string.IsNullOrWhiteSpace(dbg))
          Log.WriteEntry(dbg, "DialogFieldRestrictions::GetResults", SnapPlus.Logging.Syslog.Log.Warning);
      }

      if (MyEdit.fieldRestrictions.Sinkhole == false)
      {
        string dbg = "";
        // With Sinkhole off, key 1 is cleared in both the conduit and winter masks.
        MyEdit.fieldRestrictions.RestrictionMaskConduits = MyEdit.fieldRestrictions.RestrictionMaskConduits.SetMaskKey(1, false, ref dbg);
        MyEdit.fieldRestrictions.RestrictionMaskWinter = MyEdit.fieldRestrictions.RestrictionMaskWinter.SetMaskKey(1, false, ref dbg);
        if (!string.IsNullOrWhiteSpace(dbg))
          Log.WriteEntry(dbg, "DialogFieldRestrictions::GetResults", SnapPlus.Logging.Syslog.Log.Warning);
      }

      return MyEdit.fieldRestrictions;
    }

    /// <summary>
    /// Delegates to GetData with the current working record, including any unsaved edits.
    /// </summary>
    public bool AreRestrictions()
    {
      return SnapPlus.GetData.Data.AreRestrictions( MyEdit.fieldRestrictions);
    }

    /// <summary>
    /// Recomputes the 590 and CAFO N restriction codes and symbols from GetData. It then rebuilds
    /// RestrictionMask590 from zero using the checkboxes and lets get590Mask and getCafoMask
    /// normalize both masks.
    /// </summary>
    private void VerifyRestrictionCode()
    {
      string symbol = "";
      // load the data switches for the Field restrictions with default of true (would OR) with false(winter count, etc) to 
      //  determine what may let the slope of a winter application happen, length to sw, etc.

      comboBoxRestrictedSoil.Enabled = true;
      // For a saved field whose record has no ID yet, a temporary GUID is assigned for the lookup
      // and removed afterwards, so callers still see the record as unsaved.
      if (!MyEdit.field.ID.Equals(Guid.Empty) && MyEdit.fieldRestrictions.ID.Equals(Guid.Empty))
      { // get the restrictions as if they didn't exist
        MyEdit.fieldRestrictions.ID = System.Guid.NewGuid();

        MyEdit.fieldRestrictions.NRestriction = SnapPlus.GetData.Data.getNRestrictedSoilRestrictions(MyEdit.field, MyEdit.fieldRestrictions, true, false, out symbol);
        MyEdit.fieldRestrictions.NRestrictionSoilSymbol = symbol;
        MyEdit.fieldRestrictions.ID = Guid.Empty; // put the original back since they were not found in updateion
      }
      else
      {
       MyEdit.fieldRestrictions.NRestriction = SnapPlus.GetData.Data.getNRestrictedSoilSymbols(MyEdit.field, true, out symbol );

        MyEdit.fieldRestrictions.NRestrictionSoilSymbol = symbol;
      }

      // A code of "None" in any letter case, such as "NONE", is stored as an empty string.
      if (MyEdit.fieldRestrictions.NRestriction.Equals("None", StringComparison.OrdinalIgnoreCase))
        MyEdit.fieldRestrictions.NRestriction = "";

      // Repeat for CAFO restricted soils

      comboBoxRestrictedSoil.Enabled = true;
      // The ID was reset to empty above, so this test chooses the same branch as the first block,
      // but without a temporary GUID.
      if (!MyEdit.field.ID.Equals(Guid.Empty) && MyEdit.fieldRestrictions.ID.Equals(Guid.Empty))
      { // get the restrictions as if they didn't exist
        MyEdit.fieldRestrictions.CafoNRestriction = SnapPlus.GetData.Data.getNRestrictedSoilRestrictions(MyEdit.field, MyEdit.fieldRestrictions, false, false, out symbol);
        MyEdit.fieldRestrictions.CafoNRestrictionSoilSymbol = symbol;
      }
      else
      {
        MyEdit.fieldRestrictions.CafoNRestriction = SnapPlus.GetData.Data.getNRestrictedSoilSymbols(MyEdit.field, false, out symbol);
        MyEdit.fieldRestrictions.CafoNRestrictionSoilSymbol = symbol;
      }

      // Winter tests
      bool FebMarch = checkBoxFebruaryMarchLiquid.Checked;
      // Before the first Init finishes, the checkbox may not yet show the stored state, so the 590
      // key-4 bit and the wrapper flag are ORed in.
      if (!InitComplete)    // init or clearing databinding sets these to FALSE, use them when populating/binding the dialog
      {

        FebMarch |= MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(4);
        FebMarch |= MyEdit.FebMarchLiquidManureProhibition;  // checked when reset check boxes, and just in case
      }

      bool shallowSilurian = SnapPlus.GetData.Data.isSilurianRestriction(MyEdit.fieldRestrictions);
      // Well compensation survives only while Feb/March is on: with key 8 set but the box
      // unchecked after Init, key 8 is cleared below.
      bool wellComp = FebMarch && MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(8);

      // special
      bool lessThan5 = checkBoxLessThan5FtToBedrock.Checked;
      bool tileLines = checkBoxTileLines.Checked;
      bool irrigationWell = checkBoxIrrigationWell.Checked;
      bool municipalWell = checkBoxMunicipalWell.Checked;
      bool publicWell = checkBoxPublicWell.Checked;

      //clean up from initial reading
      string dbg = "";
      // Starting from zero drops every bit not rewritten below. Only keys 1, 2, 4, 8, 16, 32, 64
      // and 128 are set again, so for example key 256 from getFebMarTooltip is gone until
      // get590Mask runs.
      MyEdit.fieldRestrictions.RestrictionMask590 = 0;
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(4, FebMarch, ref dbg);    // feb=march (well colmp same 590 and CAFO)
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(8, wellComp, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(16, shallowSilurian, ref dbg); // could have been set by map but the map wasn't checked - so set it the same as the map would have set it.
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(32, lessThan5, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(64, tileLines, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(128, irrigationWell, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(1, municipalWell, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(2, publicWell, ref dbg);
      // Messages from every SetMaskKey call are collected in dbg and logged once as a warning.
      if (!string.IsNullOrWhiteSpace(dbg)) Log.WriteEntry(dbg, "DialogFieldRestrictions::VerifyRestrictionCode", SnapPlus.Logging.Syslog.Log.Warning);

      // The CAFO code is normalized the same way as the 590 code.
      if (MyEdit.fieldRestrictions.CafoNRestriction.Equals("None", StringComparison.OrdinalIgnoreCase))
        MyEdit.fieldRestrictions.CafoNRestriction = "";

      MyEdit.fieldRestrictions.RestrictionMask590 = SnapPlus.GetData.Data.get590Mask(MyEdit.fieldRestrictions);

      MyEdit.fieldRestrictions.RestrictionMaskCafo = SnapPlus.GetData.Data.getCafoMask(MyEdit.fieldRestrictions);
    }

    /// <summary>
    /// Returns true when 590 key 128 or key 2 is set, the public or irrigation well box is checked,
    /// or winter key 256 is set. A mask with key 128 set therefore gives true even when the
    /// irrigation box is unchecked.
    /// </summary>
    private bool SetConduitWell()
    {
     bool irrigationWell = checkBoxIrrigationWell.Checked;
     bool publicWell = checkBoxPublicWell.Checked;

      bool conduitWell = ((MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(128) || MyEdit.fieldRestrictions.RestrictionMask590.isMaskKeySet(2) || publicWell)
        || irrigationWell);

      conduitWell |= MyEdit.fieldRestrictions.RestrictionMaskWinter.isMaskKeySet(256);
      return (conduitWell);
    }

    /// <summary>
    /// Locks the conduit-well box as checked when key 8192 is set in the winter or conduit mask.
    /// Otherwise the box is enabled unless the public or irrigation well box is checked.
    /// </summary>
    private void VerifyConduitWell()
    {
      Guid fieldID = MyEdit.fieldRestrictions.fieldID;
      bool winterSet = MyEdit.fieldRestrictions.RestrictionMaskWinter.isMaskKeySet(8192) || MyEdit.fieldRestrictions.RestrictionMaskConduits.isMaskKeySet(8192);
      checkBoxConduitWell.Enabled = true;
      if (winterSet)
      {
        checkBoxConduitWell.Checked = true;
        checkBoxConduitWell.Enabled = false;
      }
      else
      {
        var winterWell = SnapPlus.GetData.Data.getMapRestrictions(fieldID, "").Find(f => f.RestrictionCode.Equals(4));
        winterSet = winterSet && winterWell != null;
        // The box is disabled while either well box is checked.
        checkBoxConduitWell.Enabled = !((checkBoxPublicWell.Checked || checkBoxIrrigationWell.Checked) | winterSet);
      }
    }

    // This method is done before any changes are made in the GetResults above - so the restrictinos on the form and this one differ if changes were made ...
    public bool IsDirty()
    {
      // Compares the working record with the snapshot through GetData. Because navigation resets
      // the snapshot, "dirty" means changed since Init or since the last navigation save.
      return !SnapPlus.GetData.Data.AreRestrictionsEqual(MyEdit.fieldRestrictions, SaveRestrictions);
    }

    /// <summary>
    /// Applies a 590 soil selection: takes the selected item, or the typed text when nothing is
    /// selected, asks GetData for both codes, and shows them. The symbol is written again after the
    /// call, so the chosen symbol is what remains in the record whatever the lookup does to it.
    /// </summary>
    private void set590RestrictedSoils(ComboBox control)
    {
      string symbol = control.Text;
      if (control.SelectedItem != null)
        symbol = control.SelectedItem.ToString();

      MyEdit.fieldRestrictions.NRestrictionSoilSymbol = symbol;
      string CodeStr = "";
      string CodeStrCafo = "";
      SnapPlus.GetData.Data.getNRestrictedSoilRestrictions(MyEdit.farm, MyEdit.field, MyEdit.fieldRestrictions, out CodeStr, out CodeStrCafo);
      MyEdit.fieldRestrictions.NRestrictionSoilSymbol = symbol;
      textBoxRestrictionCode.Text = CodeStr;
      MyEdit.fieldRestrictions.NRestriction = CodeStr;
      // The CAFO code from this lookup is applied only on CAFO farms.
      if (MyEdit.farm.IsCafo)
      {
        textBoxRestrictionCodeCafo.Text = CodeStrCafo; //this is set on select, need to check for these in verify, save etc.
        MyEdit.fieldRestrictions.CafoNRestriction = CodeStrCafo;
      }
    }

    /// <summary>
    /// Applies a CAFO soil selection. Unlike the 590 version, both codes are updated without
    /// checking the farm type.
    /// </summary>
    private void setCafoRestrictedSoil(ComboBox control)
    {
      string symbol = control.Text;
     
      if (control.SelectedItem != null)
        symbol = control.SelectedItem.ToString();

      MyEdit.fieldRestrictions.CafoNRestrictionSoilSymbol = symbol;
      string CodeStr = "";
      string CodeStrCafo = "";
      SnapPlus.GetData.Data.getNRestrictedSoilRestrictions(MyEdit.farm, MyEdit.field, MyEdit.fieldRestrictions, out CodeStr, out CodeStrCafo);
      MyEdit.fieldRestrictions.CafoNRestrictionSoilSymbol = symbol;
      textBoxRestrictionCodeCafo.Text = CodeStrCafo;
      MyEdit.fieldRestrictions.CafoNRestriction = CodeStrCafo;
      textBoxRestrictionCode.Text = CodeStr; // this is a N code in CAFO land, 
      MyEdit.fieldRestrictions.NRestriction = CodeStr;
    }

    // shallow silurian lt 20 only for CAFO
    private string CheckBoxCafoSilurianLT20Ft(CheckBox control, bool isCafo)
    {
      string dbg = "";
      if (!isCafo)
        return (dbg);
      bool check = control.Checked;
      MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(4, false, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(16, false, ref dbg);   //all are silurain will be checked based of the restiction map
      MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(8, false, ref dbg);

      var isNlt20 = SnapPlus.GetData.Data.getMapRestrictions(MyEdit.field.ID, "").Find(f => f.RestrictionCode.Equals(256));
      if (isNlt20 != null)
      {
        check = true;
        string message = getFebMarTooltip(control);// to preserve the message 'well Comp' might be there
        MessageBox.Show(this, message);
      }
      // The click handler is removed while the state is set from code and added back right after.
      control.Click -= checkBoxFebruaryMarchLiquid_Click;
      if (check)
        control.CheckState = CheckState.Checked;
      else
        control.CheckState = CheckState.Unchecked;
      control.Click += checkBoxFebruaryMarchLiquid_Click;

      MyEdit.FebMarchLiquidManureProhibition = check;
      MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(256, check, ref dbg);
      // The CAFO mask is normalized through getCafoMask after key 256 is written.
      MyEdit.fieldRestrictions.RestrictionMaskCafo = SnapPlus.GetData.Data.getCafoMask(MyEdit.fieldRestrictions);

      return (dbg);
    }

    // isSilurian, isNlt20 for non cafo only, is lt 20 included in CAFO mask. - if so treat it like it was in the 590 mask Silurain as well as well Comp - other wise Nlt20 regulations
    // this will set mask bits in the  RestrictionMask590 and as needed in the RestrictionMaskCafo masks - call the get mask at the end to make sure they are consistently set
    private string CheckBox590FebMarProhibition(CheckBox control, bool isCafo)
    {
      string dbg = "";
      if (isCafo)
        return (dbg);

      bool check = control.Checked;
      var isSilurian = SnapPlus.GetData.Data.getMapRestrictions(MyEdit.field.ID, "").Find(f => f.RestrictionCode.Equals(42));  // these may have been set (from mapRestrictions) but may not have been saved
      var isNlt20 = SnapPlus.GetData.Data.getMapRestrictions(MyEdit.field.ID, "").Find(f => f.RestrictionCode.Equals(41));
      if (isSilurian != null || isNlt20 != null)
      {
        check = true;
        string message = getFebMarTooltip(control);// to preserve the message 'well Comp' might be there
        MessageBox.Show(this, message);
      }
      
      bool ShallowSilurian = false;
      bool WellComp = false;

      // Checking only "Well compensation" gives WellComp true and ShallowSilurian false;
      // cancelling the picker gives ShallowSilurian true.
      if (check)
      {
        DialogCheckListBox dlg = new DialogCheckListBox();
        List<string> items = new List<string>();

        items.Add("Shallow Silurian");
        items.Add("Well compensation");

        dlg.Init("Select feature types", checkBoxFebruaryMarchLiquid.Text, items);
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          // Keys 8 and 16 are cleared only when the picker returns OK; both are written again a
          // few lines below either way.
          MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(8, false, ref dbg);
          MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(16, false, ref dbg);
          List<string> results = dlg.GetResults();
          ShallowSilurian = results.Contains("Shallow Silurian");
          WellComp = results.Contains("Well compensation");
        }
        if (!ShallowSilurian && !WellComp)  // no buttons hit or neither were selected, must be one of them 
          ShallowSilurian = true;
      }

      // update the checkbox without recursively calling click
       control.Click -= checkBoxFebruaryMarchLiquid_Click;
       if (check)
        control.CheckState = CheckState.Checked;
      else
        control.CheckState = CheckState.Unchecked;
      control.Click += checkBoxFebruaryMarchLiquid_Click;
      
      MyEdit.FebMarchLiquidManureProhibition = check; // this will be reported this way for unchecked manaully 
      // When the box is unchecked, both feature flags stay false, so keys 4, 16 and 8 are all
      // cleared.
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(4, check, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(16, ShallowSilurian, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(8, WellComp, ref dbg);
      // The 590 mask is normalized through get590Mask after the three keys are written.
      MyEdit.fieldRestrictions.RestrictionMask590 = SnapPlus.GetData.Data.get590Mask(MyEdit.fieldRestrictions);

      return (dbg);
    }

    // Form events

    private void DialogFieldRestrictionFeatures_Load(object sender, EventArgs e)
    {
      // Reads MyEdit, so it depends on Init having run; any exception is logged and the form still
      // opens.
      try
      {
        if (MyEdit.farm != null)
        {
          if (!MyEdit.farm.IsCafo)
          {
            checkBoxCafoSWQMA.Visible = false;
            checkBoxCafoSWQMA.Enabled = false;
            // Non-CAFO farms lose the CAFO SWQMA and wetlands handlers, including the one attached
            // in InitializeComponent.
            checkBoxCafoSWQMA.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;
            checkBoxWetlands.Visible = false;
            checkBoxWetlands.Enabled = false;
            checkBoxWetlands.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;
            // Replace changes the caption only when the other distance is present, so the Well50
            // label always ends up with the distance for the current farm type.
            checkBoxWell50.Text = checkBoxWell50.Text.Replace("100 ft", "50 ft");
          }
          else
          {
            checkBoxCafoSWQMA.Visible = true;
            checkBoxCafoSWQMA.Enabled = true; //will be reset by call to the data switch reader on exit init method
            checkBoxWetlands.Visible = true;
            checkBoxWetlands.Enabled = true;
            checkBoxWell50.Text = checkBoxWell50.Text.Replace("50 ft", "100 ft");
            checkBoxIrrigationWell.Text = checkBoxIrrigationWell.Text.Replace("8 ft", "100 ft");
            toolTip1.SetToolTip(checkBoxWell50, "Within 100 ft of edge of field");
            toolTip1.SetToolTip(checkBoxIrrigationWell, "Within 100 ft of edge of field");
            // Chooses the SWQMA tooltip from the checked and enabled state that Init set from the
            // SWQMA call.
            if (checkBoxSWQMA.Checked && !checkBoxSWQMA.Enabled)
              toolTip1.SetToolTip(checkBoxSWQMA, "Disabled because the distance to water is 0-300");
            else
              toolTip1.SetToolTip(checkBoxSWQMA, "Checked if this field is in a 590 SWQMA");
            toolTip1.SetToolTip(checkBoxCafoSWQMA, "Checked if this field is in a CAFO SWQMA");
            toolTip1.SetToolTip(checkBoxWetlands, "Checked if this field is w/in 200ft of Wetlands");
          }

         // After the captions are refreshed, the selector panel is moved to the top of the bottom
         // panel so it sits to the left of the Accept and Cancel buttons.
         RefreshCheckboxes();
          // CAFO check/uncheck will shift the y values
         panelSelectField.Top = panelBottom.Top;
         
        }
      }
      catch (Exception ex)
      {
        // Errors are logged under the form's Name.
        Log.WriteEntry(ex.Message, Name, Log.Error);
      }
    }
    private void DialogFieldRestrictionFeatures_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The topic ID string is passed unchanged to the help helper.
      string HelpTopic = "328";
      Utility.HelpTopics.SnapPlusHelp(this, HelpTopic);
    }

    /// <summary>
    /// Shared by both definition links; the sender decides which list is shown.
    /// </summary>
    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (sender == linkLabelNRestrictionDefinitions)
      {
        DialogShowList dlg = new DialogShowList();
        dlg.Init("SnapPlus - 590 soil data information", Utility.Lists.Data.SoilDataInfoHeader, Utility.Lists.Data.SoilDataInfo);
        dlg.ShowDialog(this);
        dlg.Dispose();
      }
      else if (sender == linkLabelNRestrictionDefinitionsCafo)
      {
        // The CAFO definitions are built here as a list of lines rather than loaded from
        // Utility.Lists.
        string header = "CAFO Manure application prohibited - NR243 2009";
        List<string> restrictionDesctiption = new List<string>();
        restrictionDesctiption.Add("Definition of symbols:");
        restrictionDesctiption.Add("R: Soil may have bedrock within 24 inches of soil surface.");
        restrictionDesctiption.Add("W: Soil may have water table within 24 inches of soil surface.");
        restrictionDesctiption.Add("+ - This map unit may have both of the manure prohibition features, however an on-site investigation is needed to identify which restrictions may actually be present.");
        restrictionDesctiption.Add("");
        restrictionDesctiption.Add("NR 243.14(2)(b)(7)");
        restrictionDesctiption.Add("    Requires that CAFO manure or processed wastewater may NOT be applied on areas of the field with depth to groundwater or bedrock of less than 24 inches.");
        restrictionDesctiption.Add("");
        restrictionDesctiption.Add("NOTE: The 'W' soils depth to groundwater may vary seasonally.");
        DialogShowList dlg = new DialogShowList();
        dlg.Init("SnapPlus - CAFO soil data information", header, restrictionDesctiption);
        dlg.ShowDialog(this);
        dlg.Dispose();
      }
      else
      {
        // A click from any other sender only writes an error log entry.
        Log.WriteEntry("Field Restriction Features dialog: click received from unknown link label line 503 DialogFieldRestrictionFeatures.cs", SnapPlus.Logging.Syslog.Log.Error);
      }
    }

    /// <summary>
    /// First copies the control values into the record and saves the stored row, then hands the
    /// changed fields to FieldsTab, then marks the models and saves the tables when dirty. Setting
    /// DialogResult closes the modal dialog with OK.
    /// </summary>
    private void buttonAccept_Click(object sender, EventArgs e)
    {
      // save the data bindings so RestrictionsChangesMade is correct.
      UpdateFieldRestrictions();
      SaveChangesMade();
      UpdateRestrictions("Restriction changes accepted");
      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Shared by both soil combos. The handler is removed from the sender while it updates and
    /// added back afterwards. A change in the CAFO combo is applied only on CAFO farms.
    /// </summary>
    private void comboBoxRestrictedSoil_SelectionChangeCommitted(object sender, EventArgs e)
    {
      var cb = sender as ComboBox;
      cb.SelectionChangeCommitted -= comboBoxRestrictedSoil_SelectionChangeCommitted;
      if (cb == comboBoxRestrictedSoil)
      {
        set590RestrictedSoils(cb);
      }
      else if (MyEdit.farm.IsCafo)
      {
        setCafoRestrictedSoil(cb);
      }
      // The W and R enabling is recalculated after reattaching, since either code may have
      // changed.
      cb.SelectionChangeCommitted += comboBoxRestrictedSoil_SelectionChangeCommitted;
      
      //checking for enabling should come before clearing the checkbox value
      setCafoWandRsoilEnabled();
    }

    /// <summary>
    /// Shared by the 590 SWQMA, CAFO SWQMA and wetlands boxes. A checked 590 SWQMA on a CAFO farm
    /// forces CAFO SWQMA on, and CAFO SWQMA cannot be cleared while 590 SWQMA is checked. The
    /// record flags and CAFO key 4 are then copied from the boxes.
    /// </summary>
    private void checkBoxSWQMA_CheckStateChanged(object sender, EventArgs e)
    {
      var chk = sender as CheckBox;
      checkBoxSWQMA.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;  // avoid loop sending check state changed event
      checkBoxCafoSWQMA.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;
      checkBoxWetlands.CheckStateChanged -= checkBoxSWQMA_CheckStateChanged;
      if (chk == checkBoxSWQMA) // SWQMA button can't be clicked by the user anymore because the field has the method to determine, thus it can only be set programically at field load
      {
        if (SnapPlus.GetData.Data.isFarmCAFO() && (chk.Checked))
        {  // if cafo then the swqma flag will be set
          checkBoxCafoSWQMA.Checked = true;
        }
      }
      else if (chk == checkBoxCafoSWQMA)
      {
        // If the user unchecks CAFO SWQMA while 590 SWQMA is checked, CAFO SWQMA is checked again.
        if (checkBoxSWQMA.Checked)
        {
          checkBoxCafoSWQMA.Checked = true;
        }
      }
      else if (chk == checkBoxWetlands)
      {
        if (checkBoxWetlands.Checked)
        {
          checkBoxWetlands.Checked = true;
        }
      }
      MyEdit.fieldRestrictions.SWQMA = checkBoxSWQMA.Checked;
      MyEdit.fieldRestrictions.CafoSWQMA = checkBoxCafoSWQMA.Checked;
      string dbg = "";
      // CAFO key 4 follows the wetlands box, the same key the TRestrictions constructor reads
      // Wetlands from.
      MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(4, checkBoxWetlands.Checked, ref dbg);
      checkBoxSWQMA.CheckStateChanged += checkBoxSWQMA_CheckStateChanged;
      // The CAFO SWQMA and wetlands boxes get the handler back only while they are visible.
      if (checkBoxCafoSWQMA.Visible)
        checkBoxCafoSWQMA.CheckStateChanged += checkBoxSWQMA_CheckStateChanged;
      if (checkBoxWetlands.Visible)
        checkBoxWetlands.CheckStateChanged += checkBoxSWQMA_CheckStateChanged;
    }

    /// <summary>
    /// Keeps winter key 256 equal to the conduit-well box state; warnings from the mask update are
    /// logged.
    /// </summary>
    private void checkBoxConduitWell_CheckedChanged(object sender, EventArgs e)
    {
      string dbg = "";
      if (!checkBoxConduitWell.Checked)
      {
        checkBoxConduitWell.Checked = false;
        MyEdit.fieldRestrictions.RestrictionMaskWinter = MyEdit.fieldRestrictions.RestrictionMaskWinter.SetMaskKey(256, false, ref dbg);
      }
      MyEdit.fieldRestrictions.RestrictionMaskWinter = MyEdit.fieldRestrictions.RestrictionMaskWinter.SetMaskKey(256, checkBoxConduitWell.Checked, ref dbg);

      if (!string.IsNullOrWhiteSpace(dbg))
        Log.WriteEntry(dbg, "DialogFieldRestrictions::checkBoxConduitWell_CheckedChanged", SnapPlus.Logging.Syslog.Log.Warning);
    }

    /// <summary>
    /// Wired to the sinkhole, fractured bedrock, non-metallic mine and other conduit boxes. On
    /// uncheck, a matching map feature inside the buffer covering more than 0.5 acre adds a notes
    /// line, so the mapped restriction stays recorded. A feature 0 ft away covering 2.34 acres
    /// gives "... in the field. No winter manure on 2.3 acres."
    /// </summary>
    private void checkBoxConduit_CheckStateChange(object sender, EventArgs e)
    {
      CheckBox cb = sender as CheckBox;

      MyEdit.conduitClicked = true; // winter restrictions are calculated from the map file as well as the user setting ...

      // Only unchecking adds an explanation; checking just sets conduitClicked.
      if (!cb.Checked)
      {
        int restrictKey = 0;
        if (cb.Equals(checkBoxSinkhole))
          restrictKey = 20;
        else if (cb.Equals(checkBoxFracturedBedrock))
          restrictKey = 22;
        else if (cb.Equals(checkBoxNonMetallicMine))
          restrictKey = 23;
        else if (cb.Equals(checkBoxOtherConduit))
          restrictKey = 24;

        // A sender without a known code leaves restrictKey at 0, and nothing is added to the
        // notes.
        if (restrictKey > 0)
        {
          string restrictStr = Utility.Lists.Data.MapRestrictionFeaturesStr[restrictKey];
          mapRestrictions mr = theMapRestrictions.Find(r => r.RestrictionCode == restrictKey);
          if (mr != null)
          {
            // The acreage is rounded to one decimal before the threshold test: 0.56 becomes 0.6
            // and passes, 0.54 becomes 0.5 and is skipped.
            double ac = Math.Round(mr.Acres, 1, MidpointRounding.AwayFromZero);

            if (ac > 0.5)
            {
              string msg = "SnapMaps has a " + restrictStr + " ";
              // Distance 0 gives "in", 1 to 9 gives "near", and larger distances print the number,
              // so 150.4 prints as "150 feet from".
              if (mr.DistanceToField == 0)
                msg += "in";
              else if (mr.DistanceToField < 10)
                msg += "near";
              else
                msg += mr.DistanceToField.ToString("###") + " feet from";
              msg += " the field. No winter manure on " + mr.Acres.ToString("####0.#") + " acres.";
              // A rounded value of exactly 1 switches the text to the singular "acre".
              if (ac == 1)
                msg = msg.Replace("acres", "acre");

              // The Contains test keeps repeated unchecks from adding the same sentence twice.
              if (!MyEdit.fieldRestrictions.RestrictionExplanations.Contains(msg))
                MyEdit.fieldRestrictions.RestrictionExplanations += msg + "\r\n";
            }
          }
        }
      }
    }

    private void textBoxRestrictionNotes_Leave(object sender, EventArgs e)
    {
      // Copies the notes into the record when the box loses focus, alongside the Text binding set
      // up in BindCheckboxes.
      MyEdit.fieldRestrictions.RestrictionExplanations = textBoxRestrictionNotes.Text;
    }

    private void checkBoxFebruaryMarchLiquid_Click(object sender, EventArgs e)
    {
     
      var cb = sender as CheckBox;
      // Clicks from any other sender are ignored.
      if (cb != checkBoxFebruaryMarchLiquid)
        return; // programmically setting it (EG - map restrictions reset it in clearing databinding) 
      // The field is recorded as changed before the masks are touched.
      SetChangesMade();
      string dbg = "";

      // Both handlers are called; each returns at once when the farm type does not apply, so only
      // one of them changes anything.
      dbg += CheckBoxCafoSilurianLT20Ft(cb, MyEdit.farm.IsCafo);
      dbg += CheckBox590FebMarProhibition(cb, MyEdit.farm.IsCafo);
      // The tooltip is rebuilt after the masks change. Building it also rewrites mask bits, so
      // this has to stay after the two handlers.
      setFebMarTooltip(cb); //update the tips if the cb's change value
      
      if (!string.IsNullOrWhiteSpace(dbg))
        Log.WriteEntry(dbg, "DialogFieldRestrictions::checkBoxFebruaryMarchLiquid_Click", SnapPlus.Logging.Syslog.Log.Warning);
    }

    /// <summary>
    /// Writes the clicked box's key into both the 590 and CAFO masks, and also into the winter mask
    /// for the wetlands and Feb/March entries. Checking the public well (key 2) also sets Well200,
    /// checks the conduit-well box and re-runs VerifyConduitWell, which then disables that box.
    /// </summary>
    private void checkBoxMask_Click(object sender, EventArgs e)
    {
      var cb = sender as CheckBox;
      bool check = cb.Checked;
      bool restrict = false;
      string dbg = "";
      int key = 0;

      if (cb.Equals(checkBoxTileLines))
      {
        key = 64;
        MyEdit.TileLines = check;
      }
      else if (cb.Equals(checkBoxMunicipalWell))
      {
        key = 1;
        MyEdit.MunicipalWell = check;
      }
      else if (cb.Equals(checkBoxPublicWell))
      {
        key = 2;
        MyEdit.PublicWell = check;
      }
      else if (cb.Equals(checkBoxIrrigationWell))
      {
        key = 128;
        MyEdit.IrrigationWell = check;
      }
      else if (cb.Equals(checkBoxLessThan5FtToBedrock))
      {
        key = 32;
      }
      else if (cb.Equals(checkBoxWetlands))
      {
        key = 4;
        restrict = true;
      }
      else if (cb.Equals(checkBoxConcentratedFlow))
      {
        key = 8; // the user has told us - still can't manure these areas
      }
      else if (cb.Equals(checkBoxFebruaryMarchLiquid))
      {
        key = 4; // the 590 still prohibited -- another clicked event is called with CAFO to handler that restriction !
        restrict = true;
      }

      // An unlisted sender leaves key at 0, and no mask changes.
      if (key > 0)
      {
        if (restrict)
          MyEdit.fieldRestrictions.RestrictionMaskWinter = MyEdit.fieldRestrictions.RestrictionMaskWinter.SetMaskKey(key, check, ref dbg);
        MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(key, check, ref dbg);
        MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(key, check, ref dbg);
        if(!string.IsNullOrWhiteSpace(dbg))
          Log.WriteEntry(dbg, "DialogFieldRestrictions::checkBoxMask_Click", SnapPlus.Logging.Syslog.Log.Warning);

        // Only checking a public or irrigation well forces Well200; unchecking leaves Well200 as
        // it was and only re-evaluates whether the conduit-well box is enabled.
        if (key.Equals(2) || key.Equals(128)) // for the 100/200 ft wells check - if it is checked but the well200 restriction wasn't set, then the user wants it set (if it waxs set, then the RestrictionMaskWinter will handle it)
        {
          if (check)
          {
            MyEdit.fieldRestrictions.Well200 = true;
            checkBoxConduitWell.Checked = true;
          }
          VerifyConduitWell();
        }
      }
    }

    // Local methods
    private void UpdateRestrictions(string title)
    {
      // Records without an ID were never saved, so they are skipped here apart from the final
      // unbinding.
      if (!MyEdit.fieldRestrictions.ID.Equals(Guid.Empty))
      {
        if (IsDirty() || MyEdit.conduitClicked) // if dirty GetResults was called and the field and field restrictions already updated
        {
          string dbg = "";
          // if the restrictrions have been modified, need to run the previously invalid models
          MyEdit.fieldplan.InvalidModel = MyEdit.fieldplan.InvalidModel.SetMaskKey(4, true, ref dbg);   // N app this may be needed if Table 133/134 retrictions change, but MAPSAP model will have been rm until updateNonErosion() method
          MyEdit.fieldplan.InvalidModel = MyEdit.fieldplan.InvalidModel.SetMaskKey(8, true, ref dbg);   // N app
          MyEdit.fieldplan.InvalidModel = MyEdit.fieldplan.InvalidModel.SetMaskKey(16, true, ref dbg);   // 590 N app masks but no CAFO ones.
          // When this plan is FieldsTab's current plan, the same bits are ORed into it so that
          // copy matches.
          if (FieldsTab.Data.CurrentFieldPlan.ID.Equals(MyEdit.fieldplan.ID))
            FieldsTab.Data.CurrentFieldPlan.InvalidModel |= MyEdit.fieldplan.InvalidModel;

          // The field is recorded as changed before both tables are saved.
          SetChangesMade();

          // Saves the restrictions table and then the plans table.
          UpdateData.Data.SaveToDatabase(typeof(FieldRestrictions));
          UpdateData.Data.SaveToDatabase(typeof(FieldPlans));

          // The models run only when Init was asked to update them; otherwise ModelsUpdated
          // reports false.
          if (UpdateTheModels)
          {
            // if the restriction file was not loaded clear models will return w/out clearing models
            FieldsTab.Data.UpdateNonErosionModels(title);
            ModelsUpdated = true;
          }
          else
            ModelsUpdated = false;

        }
      }
      clearDataBindings(); //rebinding slows things down by a recalulation resets for each mask, during form initialization, reset binding at end of init
    }

    /// <summary>
    /// Saves the current field, asks for confirmation when the setting is on, loads the named
    /// field's plan and restrictions, and re-runs Init on it. The current field is saved before the
    /// question, so cancelling still keeps that save.
    /// </summary>
    private void UpdateFieldSelection(string name)
    {
      UpdateRestrictions("Restrictions update field selection");

      FieldRestrictions saveRestrictions;
      FieldPlans saveFieldPlans;
      Fields saveField;
      if (SnapPlusV2.Properties.Settings.Default.ConfirmDelete)
      {
        string Msg = "Changing to restrictions for field:" + name + ".";
        string cap = "Change restriction field"; // can't set this in the dialog file - local strings
        if (MessageBox.Show(this, Msg, cap, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
          return;
      }

      saveField = SnapPlus.GetData.Data.getFieldByName(Guid.Empty, name); // can't call FieldsTab.Data == this will reset the states
      saveFieldPlans = SnapPlus.GetData.Data.getFieldPlans(saveField.farmID,saveField.ID);
      saveRestrictions = SnapPlus.GetData.Data.getFieldRestrictions(saveField.farmID, saveField.ID);
      // If the named field or its restrictions have no ID, the method returns and no new field is
      // loaded.
      if (saveField.ID.Equals(Guid.Empty) || saveRestrictions.ID.Equals(Guid.Empty))
        return;

      SameCounty = MyEdit.field.County.Equals(saveField.County);
      // The Fields overload is used so Init looks up the grid index itself; models are always
      // updated after a switch.
      Init(saveField, saveFieldPlans, saveRestrictions,true);

    }

    /// <summary>
    /// A commit with no selected item is ignored.
    /// </summary>
    private void comboBoxFieldNames_SelectionChangeCommitted(object sender, EventArgs e)
    {
      ComboBox comboBox = sender as ComboBox;
      if (comboBox.SelectedItem == null)
        return;
      string name = comboBox.SelectedItem.ToString();
      UpdateFieldSelection(name);
    }

    /// <summary>
    /// Moves the selection with the first, last, previous and next buttons. With item 3 of 5
    /// selected, Next gives 4. Next on the last item gives 5, which is out of range and ignored.
    /// First on item 0 gives the same index, so the method returns early.
    /// </summary>
    private void bottonFieldSelector_Click(object sender, EventArgs e)
    {
      // With one name or none there is nowhere to move.
      if (comboBoxFieldNames.Items.Count <= 1)
        return;
      Button button = sender as Button;
      int index = comboBoxFieldNames.SelectedIndex;
      if (button.Equals(buttonFirstField))
        index = 0;
      else if (button.Equals(buttonLastField))
        index = comboBoxFieldNames.Items.Count - 1;
      else if (button.Equals(buttonPrevField))
        index--;
      else if (button.Equals(buttonNextField))
        index++;
      if (index.Equals(comboBoxFieldNames.SelectedIndex))
        return; // first or last field selected

      if (index >= 0 && index < comboBoxFieldNames.Items.Count)
      { // if changes were made update the previous field restrictions (by the method called in FieldSelection Method)
        // Copies the controls into the record and saves the stored row before any other record is
        // loaded.
        UpdateFieldRestrictions();
        // The stored row is read again by the record's farm and field IDs; a missing or unsaved
        // row skips the copy and the snapshot reset.
        FieldRestrictions rest = SnapPlus.GetData.Data.getFieldRestrictions(MyEdit.fieldRestrictions.farmID, MyEdit.fieldRestrictions.fieldID);
        // this is not the saved value, because if dirty, then the bindings have occurred during this session and will be updated.
        // copy the changes made, since they can be made back and forth on each selection ...Setting bindings to save restrictions to the database will slow UI Responsiveness.
        if (rest != null && !rest.ID.Equals(Guid.Empty))
        {
          UpdateFieldRestrictions();
          rest = UpdateData.Data.FieldRestrictionsCopy(MyEdit.fieldRestrictions, rest);
          DataAccess.Data.Save(typeof(FieldRestrictions), false); // save changes made, that were made by the binding ---RestrictionsTab.Data.databaseConnected =false, for this table only, just update the previous field/ValueStream so the changes are kept.
          SaveRestrictions = UpdateData.Data.FieldRestrictionsCopy(MyEdit.fieldRestrictions, SaveRestrictions); // reset restiction data here, don't revert them in the get results (the save button may be cancelled and these must not be reverted)
        }
        clearDataBindings(); //needed prior to field selection
        string name = comboBoxFieldNames.Items[index].ToString();
        UpdateFieldSelection(name);  // call to init reads the field restriction file and resets the binding
        SaveChangesMade(); //update fields tha field restrictions and fieldplans were saved

      }
    }

    /// <summary>
    /// Copies every checkbox and text control into the working record and its mask keys, then
    /// copies the record into the stored row and saves when that row exists. On non-CAFO farms the
    /// Feb/March box sets 590 keys 4, 16 and 8 together; on CAFO farms it sets CAFO key 256.
    /// </summary>
    private void UpdateFieldRestrictions()
    {
      // All control states are read into locals first, before any record property changes.
      bool LessThan5 = checkBoxLessThan5FtToBedrock.Checked;
      bool SWQMA = checkBoxSWQMA.Checked;
      bool Well50 = checkBoxWell50.Checked;
      bool WinterLocal = checkBoxWinterLocal.Checked;
      bool WinterSlope = checkBoxWinterSlope.Checked;
      bool ConcentratedFlow = checkBoxConcentratedFlow.Checked;

      // Checkboxes
      bool FebMarch = checkBoxFebruaryMarchLiquid.Checked;
      bool Sinkhole = checkBoxSinkhole.Checked;
      bool FracturedBedrock = checkBoxFracturedBedrock.Checked;
      bool NonMetallicMine = checkBoxNonMetallicMine.Checked;
      bool OtherConduit = checkBoxOtherConduit.Checked;
      bool PublicWell = checkBoxPublicWell.Checked;
      bool MunicipalWell = checkBoxMunicipalWell.Checked;
      bool IrrigationWell = checkBoxIrrigationWell.Checked;
      bool TileLines = checkBoxTileLines.Checked;
      bool conduitWell = checkBoxConduitWell.Checked;

      MyEdit.fieldRestrictions.SWQMA = SWQMA;
      //         fieldRestrictions.WorstCase - is not changed by this dialog
      MyEdit.fieldRestrictions.Well50 = Well50;
      MyEdit.fieldRestrictions.LocalProhibition = WinterLocal;
      MyEdit.fieldRestrictions.WinterSlope = WinterSlope;
      MyEdit.fieldRestrictions.ConcentratedFlow = ConcentratedFlow;
      MyEdit.fieldRestrictions.Sinkhole = Sinkhole;
      MyEdit.fieldRestrictions.FracBedrock = FracturedBedrock;
      MyEdit.fieldRestrictions.NonMetallicMine = NonMetallicMine;
      MyEdit.fieldRestrictions.OtherConduit = OtherConduit;
      MyEdit.fieldRestrictions.Well200 = conduitWell;

      string dbg = "";
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(64, TileLines, ref dbg);   //never set by the map restriction file
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(1, MunicipalWell, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(2, PublicWell, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(128, IrrigationWell, ref dbg);
      MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(32, LessThan5, ref dbg);  //same as the map - but not the same as a conduit well

      // The text bindings are bound to the checkboxes
      MyEdit.fieldRestrictions.NRestrictionSoilSymbol = comboBoxRestrictedSoil.Text;
      MyEdit.fieldRestrictions.NRestriction = textBoxRestrictionCode.Text;
      MyEdit.fieldRestrictions.RestrictionExplanations = textBoxRestrictionNotes.Text;
      if (!MyEdit.farm.IsCafo)
      {
        MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(4, FebMarch, ref dbg);
        MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(16, FebMarch, ref dbg);
        MyEdit.fieldRestrictions.RestrictionMask590 = MyEdit.fieldRestrictions.RestrictionMask590.SetMaskKey(8, FebMarch, ref dbg);
      }
      else
      {
        // CAFO symbol, code, SWQMA, W and R flags and the 303(d) flag are copied only on CAFO
        // farms.
        MyEdit.fieldRestrictions.CafoNRestrictionSoilSymbol = comboBoxRestrictedSoilCafo.Text;
        MyEdit.fieldRestrictions.CafoNRestriction = textBoxRestrictionCodeCafo.Text;
        bool SWQMACafo = checkBoxCafoSWQMA.Checked;
        bool wetlands = checkBoxWetlands.Checked;
        bool WorstCase = checkBoxCafoWRestriction.Checked;
        bool R = checkBoxCafoRRestriction.Checked;
        bool drains303dWaters = checkBoxDrainsTo303dWaters.Checked;
        MyEdit.fieldRestrictions.CafoSWQMA = SWQMACafo;
        MyEdit.fieldRestrictions.CafoWSoils = WorstCase;
        MyEdit.fieldRestrictions.CafoRSoils = R;
        MyEdit.fieldRestrictions.CafoDrainsTo303dWaters = drains303dWaters;
        // always only for Cafo fields ...
        MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(256, FebMarch, ref dbg);
        // CAFO key 4 follows the wetlands box, as in the SWQMA handler.
        MyEdit.fieldRestrictions.RestrictionMaskCafo = MyEdit.fieldRestrictions.RestrictionMaskCafo.SetMaskKey(4, wetlands, ref dbg);
      }
      // The stored row is looked up by farm and field ID. A row with an empty fieldID means there
      // is nothing stored, and the save is skipped.
      FieldRestrictions stored = SnapPlus.GetData.Data.getFieldRestrictions(MyEdit.farm.ID, MyEdit.field.ID);
      if (!stored.fieldID.Equals(Guid.Empty))
      {
        // The working record takes the stored row's ID so later comparisons and saves refer to the
        // same row.
        MyEdit.fieldRestrictions.ID = stored.ID;
        stored = UpdateData.Data.FieldRestrictionsCopy(MyEdit.fieldRestrictions, stored); //Only copy over what was bound, otherwise when setting it into the farms tab, the UI becomes unresponsive
        DataAccess.Data.Save(typeof(FieldRestrictions), false);// don't get a savedata enabled error - just don't save the data. 
      }
    }

    // Cafo controls
    private void checkBoxCafoRestrictions_CheckedChanged(object sender, EventArgs e)
    {
      if (MyEdit.farm.IsCafo) // on the initial load, there are no saved values manually set by the user.
        SetChangesMade();
    }

    private void AddToChangedFields(int index, Fields field)
    {
      // Entries are unique by field ID: adding the same field twice keeps one entry.
      if (changedFields.FindIndex(f => f.ID.Equals(field.ID)) < 0)
      {
        changedFields.Add(field);
      }
    }

    /// <summary>
    /// Records the field as changed, pushes the record to FieldsTab row fieldIndex, marks the
    /// plan's N models invalid and raises the public changes flag.
    /// </summary>
    private void SetChangesMade()
    {
      AddToChangedFields(fieldIndex, MyEdit.field);  // change the by nature of the fieldIndex - since the fieldRestriction ID isn't passed in 
      FieldsTab.Data.UpdateFieldRestrictions(fieldIndex, MyEdit.fieldRestrictions);
      // The OR keeps any other invalid-model bits that are already set on the plan.
      MyEdit.fieldplan.InvalidModel |= 28; // 0000 0001 1100  16 8 4 N app
      RestrictionsChangesMade = true;
    }

    /// <summary>
    /// Hands each changed field to both FieldsTab change lists, then empties the local list so a
    /// later call does not hand them over again.
    /// </summary>
    private void SaveChangesMade()
    {
      foreach (Fields fld in changedFields)
      {
        FieldsTab.Data.AddToChangedFields(fld);
        FieldsTab.Data.AddToChangedFieldRestrictions(fld);
      }
      changedFields.Clear();

      // Only callers that set RunModels get the model run and the extra restriction save here.
      if (RunModels)
      {
        FieldsTab.Data.UpdateNonErosionModels("FieldRestrictions");

        UpdateRestrictions("Restriction changes accepted");
      }
    }

    ///<summary>
    /// Clean up any resources being used.
    ///</summary>
    protected override void Dispose(bool disposing)
    {
      // The components container owns toolTip1, so disposing it also disposes the tooltip.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Container created in InitializeComponent; toolTip1 is registered with it and released in
    /// Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Panel panelBottom;
    private Button buttonAccept;
    private Button buttonCancel;
    private Panel panelTop;
    private Label labelNote;
    private Label labelField;
    private Label labelTitle;
    private ToolTip toolTip1;
    private Label labelFieldSoils590;
    private GroupBox groupBoxNRestrictionsCafo;
    private TextBox textBoxRestrictionCodeCafo;
    private CheckBox checkBoxDrainsTo303dWaters;
    private LinkLabel linkLabelNRestrictionDefinitionsCafo;
    private Label labelCodeCafo;
    private ComboBox comboBoxRestrictedSoilCafo;
    private Label labelNRestrictedCafo;
    private GroupBox groupBoxNRestrictions590;
    private TextBox textBoxRestrictionCode;
    private LinkLabel linkLabelNRestrictionDefinitions;
    private Label labelCode590;
    private ComboBox comboBoxRestrictedSoil;
    private Label labelNRestricted590;
    private GroupBox groupBoxFallN;
    private CheckBox checkBoxCafoSWQMA;
    private CheckBox checkBoxWinterSlope;
    private CheckBox checkBoxWinterLocal;
    private CheckBox checkBoxWell50;
    private CheckBox checkBoxSWQMA;
    private GroupBox groupBoxConduitsToGroundWater;
    private CheckBox checkBoxNonMetallicMine;
    private CheckBox checkBoxOtherConduit;
    private CheckBox checkBoxFracturedBedrock;
    private CheckBox checkBoxConduitWell;
    private CheckBox checkBoxSinkhole;
    private Label labelNotes;
    private TextBox textBoxRestrictionNotes;
    private CheckBox checkBoxCafoWRestriction;
    private Label labelCafoSeperator;
    private CheckBox checkBoxConcentratedFlow;
    private CheckBox checkBoxFebruaryMarchLiquid;
    private CheckBox checkBoxTileLines;
    private CheckBox checkBoxMunicipalWell;
    private CheckBox checkBoxPublicWell;
    private CheckBox checkBoxLessThan5FtToBedrock;
    private CheckBox checkBoxIrrigationWell;
    private CheckBox checkBoxCafoRRestriction;
    private Panel panelSelectField;
    private Label labelFieldSelected;
    private ComboBox comboBoxFieldNames;
    private Button buttonLastField;
    private Button buttonNextField;
    private Button buttonPrevField;
    private Button buttonFirstField;
    private CheckBox checkBoxWetlands;

    /// <summary>
    /// Builds and docks the controls and wires the handlers. The mask boxes use Click and go to
    /// checkBoxMask_Click, the conduit boxes use CheckStateChanged, and the Feb/March box has its
    /// own Click handler. Accept sets DialogResult in its handler, while Cancel closes through its
    /// DialogResult property and runs no save code.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogFieldRestrictionFeatures));
      this.panelBottom = new Panel();
      this.buttonAccept = new Button();
      this.buttonCancel = new Button();
      this.panelTop = new Panel();
      this.labelFieldSoils590 = new Label();
      this.labelNote = new Label();
      this.labelField = new Label();
      this.labelTitle = new Label();
      this.toolTip1 = new ToolTip(this.components);
      this.labelCodeCafo = new Label();
      this.labelCode590 = new Label();
      this.checkBoxWell50 = new CheckBox();
      this.checkBoxMunicipalWell = new CheckBox();
      this.checkBoxPublicWell = new CheckBox();
      this.checkBoxIrrigationWell = new CheckBox();
      this.buttonLastField = new Button();
      this.buttonNextField = new Button();
      this.buttonPrevField = new Button();
      this.buttonFirstField = new Button();
      this.groupBoxNRestrictionsCafo = new GroupBox();
      this.checkBoxCafoRRestriction = new CheckBox();
      this.checkBoxCafoWRestriction = new CheckBox();
      this.labelCafoSeperator = new Label();
      this.textBoxRestrictionCodeCafo = new TextBox();
      this.checkBoxDrainsTo303dWaters = new CheckBox();
      this.linkLabelNRestrictionDefinitionsCafo = new LinkLabel();
      this.comboBoxRestrictedSoilCafo = new ComboBox();
      this.labelNRestrictedCafo = new Label();
      this.groupBoxNRestrictions590 = new GroupBox();
      this.checkBoxLessThan5FtToBedrock = new CheckBox();
      this.textBoxRestrictionCode = new TextBox();
      this.linkLabelNRestrictionDefinitions = new LinkLabel();
      this.comboBoxRestrictedSoil = new ComboBox();
      this.labelNRestricted590 = new Label();
      this.groupBoxFallN = new GroupBox();
      this.checkBoxWetlands = new CheckBox();
      this.checkBoxTileLines = new CheckBox();
      this.checkBoxFebruaryMarchLiquid = new CheckBox();
      this.checkBoxConcentratedFlow = new CheckBox();
      this.checkBoxCafoSWQMA = new CheckBox();
      this.checkBoxWinterSlope = new CheckBox();
      this.checkBoxWinterLocal = new CheckBox();
      this.checkBoxSWQMA = new CheckBox();
      this.groupBoxConduitsToGroundWater = new GroupBox();
      this.checkBoxNonMetallicMine = new CheckBox();
      this.checkBoxOtherConduit = new CheckBox();
      this.checkBoxFracturedBedrock = new CheckBox();
      this.checkBoxConduitWell = new CheckBox();
      this.checkBoxSinkhole = new CheckBox();
      this.labelNotes = new Label();
      this.textBoxRestrictionNotes = new TextBox();
      this.panelSelectField = new Panel();
      this.labelFieldSelected = new Label();
      this.comboBoxFieldNames = new ComboBox();
      this.panelBottom.SuspendLayout();
      this.panelTop.SuspendLayout();
      this.groupBoxNRestrictionsCafo.SuspendLayout();
      this.groupBoxNRestrictions590.SuspendLayout();
      this.groupBoxFallN.SuspendLayout();
      this.groupBoxConduitsToGroundWater.SuspendLayout();
      this.panelSelectField.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelBottom
      // 
      this.panelBottom.Controls.Add(this.buttonAccept);
      this.panelBottom.Controls.Add(this.buttonCancel);
      this.panelBottom.Dock = DockStyle.Bottom;
      this.panelBottom.Location = new Point(0, 624);
      this.panelBottom.Name = "panelBottom";
      this.panelBottom.Size = new System.Drawing.Size(611, 37);
      this.panelBottom.TabIndex = 6;
      // 
      // buttonAccept
      // 
      this.buttonAccept.BackColor = SystemColors.Control;
      this.buttonAccept.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.buttonAccept.Location = new Point(379, 6);
      this.buttonAccept.Name = "buttonAccept";
      this.buttonAccept.Size = new System.Drawing.Size(75, 25);
      this.buttonAccept.TabIndex = 0;
      this.buttonAccept.Text = "Accept";
      this.buttonAccept.UseVisualStyleBackColor = false;
      this.buttonAccept.Click += new EventHandler(this.buttonAccept_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.BackColor = SystemColors.Control;
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.buttonCancel.Location = new Point(510, 6);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 25);
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = false;
      // 
      // panelTop
      // 
      this.panelTop.Controls.Add(this.labelFieldSoils590);
      this.panelTop.Controls.Add(this.labelNote);
      this.panelTop.Controls.Add(this.labelField);
      this.panelTop.Controls.Add(this.labelTitle);
      this.panelTop.Dock = DockStyle.Top;
      this.panelTop.Location = new Point(0, 0);
      this.panelTop.Name = "panelTop";
      this.panelTop.Size = new System.Drawing.Size(611, 100);
      this.panelTop.TabIndex = 5;
      // 
      // labelFieldSoils590
      // 
      this.labelFieldSoils590.Dock = DockStyle.Bottom;
      this.labelFieldSoils590.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.labelFieldSoils590.Location = new Point(0, 76);
      this.labelFieldSoils590.Name = "labelFieldSoils590";
      this.labelFieldSoils590.Padding = new System.Windows.Forms.Padding(8, 5, 5, 5);
      this.labelFieldSoils590.Size = new System.Drawing.Size(611, 24);
      this.labelFieldSoils590.TabIndex = 3;
      this.labelFieldSoils590.Text = "Field soils:";
      // 
      // labelNote
      // 
      this.labelNote.Dock = DockStyle.Top;
      this.labelNote.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.labelNote.Location = new Point(0, 41);
      this.labelNote.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.labelNote.Name = "labelNote";
      this.labelNote.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
      this.labelNote.Size = new System.Drawing.Size(611, 38);
      this.labelNote.TabIndex = 2;
      this.labelNote.Text = "Note: If any part of the field has an N restricted soil or is in a SWQMA,\r\nthen it should be marked as such below.";
      this.labelNote.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // labelField
      // 
      this.labelField.Dock = DockStyle.Top;
      this.labelField.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.labelField.Location = new Point(0, 21);
      this.labelField.Name = "labelField";
      this.labelField.Size = new System.Drawing.Size(611, 20);
      this.labelField.TabIndex = 1;
      this.labelField.Text = "Field name: ";
      this.labelField.TextAlign = ContentAlignment.TopCenter;
      // 
      // labelTitle
      // 
      this.labelTitle.Dock = DockStyle.Top;
      this.labelTitle.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.labelTitle.Location = new Point(0, 0);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new System.Drawing.Size(611, 21);
      this.labelTitle.TabIndex = 0;
      this.labelTitle.Text = "Spreading Restriction Features";
      this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // labelCodeCafo
      // 
      this.labelCodeCafo.AutoSize = true;
      this.labelCodeCafo.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.labelCodeCafo.Location = new Point(366, 20);
      this.labelCodeCafo.Name = "labelCodeCafo";
      this.labelCodeCafo.Size = new System.Drawing.Size(42, 16);
      this.labelCodeCafo.TabIndex = 1;
      this.labelCodeCafo.Text = "Code:";
      this.toolTip1.SetToolTip(this.labelCodeCafo, "N Restriction code");
      // 
      // labelCode590
      // 
      this.labelCode590.AutoSize = true;
      this.labelCode590.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.labelCode590.Location = new Point(366, 24);
      this.labelCode590.Name = "labelCode590";
      this.labelCode590.Size = new System.Drawing.Size(42, 16);
      this.labelCode590.TabIndex = 1;
      this.labelCode590.Text = "Code:";
      this.toolTip1.SetToolTip(this.labelCode590, "N Restriction code");
      // 
      // checkBoxWell50
      // 
      this.checkBoxWell50.AutoSize = true;
      this.checkBoxWell50.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxWell50.Location = new Point(34, 33);
      this.checkBoxWell50.Name = "checkBoxWell50";
      this.checkBoxWell50.Size = new System.Drawing.Size(298, 19);
      this.checkBoxWell50.TabIndex = 2;
      this.checkBoxWell50.Text = "Drinking water well or conduit to groundwater 50 ft";
      this.toolTip1.SetToolTip(this.checkBoxWell50, "Within 50 ft of edge of field");
      this.checkBoxWell50.UseVisualStyleBackColor = true;
      // 
      // checkBoxMunicipalWell
      // 
      this.checkBoxMunicipalWell.AutoSize = true;
      this.checkBoxMunicipalWell.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxMunicipalWell.Location = new Point(336, 69);
      this.checkBoxMunicipalWell.Name = "checkBoxMunicipalWell";
      this.checkBoxMunicipalWell.Size = new System.Drawing.Size(178, 19);
      this.checkBoxMunicipalWell.TabIndex = 10;
      this.checkBoxMunicipalWell.Text = "Municipal well within 1000 ft";
      this.toolTip1.SetToolTip(this.checkBoxMunicipalWell, "Within 1,000 ft of edge of field");
      this.checkBoxMunicipalWell.UseVisualStyleBackColor = true;
      this.checkBoxMunicipalWell.Click += new EventHandler(this.checkBoxMask_Click);
      // 
      // checkBoxPublicWell
      // 
      this.checkBoxPublicWell.AutoSize = true;
      this.checkBoxPublicWell.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxPublicWell.Location = new Point(336, 51);
      this.checkBoxPublicWell.Name = "checkBoxPublicWell";
      this.checkBoxPublicWell.Size = new System.Drawing.Size(153, 19);
      this.checkBoxPublicWell.TabIndex = 11;
      this.checkBoxPublicWell.Text = "Public well within 100 ft";
      this.toolTip1.SetToolTip(this.checkBoxPublicWell, "Within 100 ft of edge of field");
      this.checkBoxPublicWell.UseVisualStyleBackColor = true;
      this.checkBoxPublicWell.Click += new EventHandler(this.checkBoxMask_Click);
      // 
      // checkBoxIrrigationWell
      // 
      this.checkBoxIrrigationWell.AutoSize = true;
      this.checkBoxIrrigationWell.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxIrrigationWell.Location = new Point(336, 87);
      this.checkBoxIrrigationWell.Name = "checkBoxIrrigationWell";
      this.checkBoxIrrigationWell.Size = new System.Drawing.Size(153, 19);
      this.checkBoxIrrigationWell.TabIndex = 12;
      this.checkBoxIrrigationWell.Text = "Irrigation well within 8 ft";
      this.toolTip1.SetToolTip(this.checkBoxIrrigationWell, "Within 8 ft of edge of field");
      this.checkBoxIrrigationWell.UseVisualStyleBackColor = true;
      this.checkBoxIrrigationWell.Click += new EventHandler(this.checkBoxMask_Click);
      // 
      // buttonLastField
      // 
      this.buttonLastField.BackgroundImage = ((Image)(resources.GetObject("buttonLastField.BackgroundImage")));
      this.buttonLastField.BackgroundImageLayout = ImageLayout.Center;
      this.buttonLastField.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.buttonLastField.Location = new Point(324, 8);
      this.buttonLastField.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonLastField.Name = "buttonLastField";
      this.buttonLastField.Size = new System.Drawing.Size(42, 22);
      this.buttonLastField.TabIndex = 4;
      this.toolTip1.SetToolTip(this.buttonLastField, "Last field");
      this.buttonLastField.UseVisualStyleBackColor = true;
      this.buttonLastField.Click += new EventHandler(this.bottonFieldSelector_Click);
      // 
      // buttonNextField
      // 
      this.buttonNextField.BackgroundImageLayout = ImageLayout.Center;
      this.buttonNextField.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.buttonNextField.Image = ((Image)(resources.GetObject("buttonNextField.Image")));
      this.buttonNextField.Location = new Point(280, 8);
      this.buttonNextField.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonNextField.Name = "buttonNextField";
      this.buttonNextField.Size = new System.Drawing.Size(40, 22);
      this.buttonNextField.TabIndex = 3;
      this.toolTip1.SetToolTip(this.buttonNextField, "Next field");
      this.buttonNextField.UseVisualStyleBackColor = true;
      this.buttonNextField.Click += new EventHandler(this.bottonFieldSelector_Click);
      // 
      // buttonPrevField
      // 
      this.buttonPrevField.BackgroundImageLayout = ImageLayout.Center;
      this.buttonPrevField.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.buttonPrevField.Image = ((Image)(resources.GetObject("buttonPrevField.Image")));
      this.buttonPrevField.Location = new Point(236, 8);
      this.buttonPrevField.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonPrevField.Name = "buttonPrevField";
      this.buttonPrevField.Size = new System.Drawing.Size(40, 22);
      this.buttonPrevField.TabIndex = 2;
      this.toolTip1.SetToolTip(this.buttonPrevField, "Previous field");
      this.buttonPrevField.UseVisualStyleBackColor = true;
      this.buttonPrevField.Click += new EventHandler(this.bottonFieldSelector_Click);
      // 
      // buttonFirstField
      // 
      this.buttonFirstField.BackgroundImage = ((Image)(resources.GetObject("buttonFirstField.BackgroundImage")));
      this.buttonFirstField.BackgroundImageLayout = ImageLayout.Center;
      this.buttonFirstField.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.buttonFirstField.Location = new Point(191, 8);
      this.buttonFirstField.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonFirstField.Name = "buttonFirstField";
      this.buttonFirstField.Size = new System.Drawing.Size(40, 22);
      this.buttonFirstField.TabIndex = 1;
      this.toolTip1.SetToolTip(this.buttonFirstField, "First field");
      this.buttonFirstField.UseVisualStyleBackColor = true;
      this.buttonFirstField.Click += new EventHandler(this.bottonFieldSelector_Click);
      // 
      // groupBoxNRestrictionsCafo
      // 
      this.groupBoxNRestrictionsCafo.Controls.Add(this.checkBoxCafoRRestriction);
      this.groupBoxNRestrictionsCafo.Controls.Add(this.checkBoxCafoWRestriction);
      this.groupBoxNRestrictionsCafo.Controls.Add(this.labelCafoSeperator);
      this.groupBoxNRestrictionsCafo.Controls.Add(this.textBoxRestrictionCodeCafo);
      this.groupBoxNRestrictionsCafo.Controls.Add(this.checkBoxDrainsTo303dWaters);
      this.groupBoxNRestrictionsCafo.Controls.Add(this.linkLabelNRestrictionDefinitionsCafo);
      this.groupBoxNRestrictionsCafo.Controls.Add(this.labelCodeCafo);
      this.groupBoxNRestrictionsCafo.Controls.Add(this.comboBoxRestrictedSoilCafo);
      this.groupBoxNRestrictionsCafo.Controls.Add(this.labelNRestrictedCafo);
      this.groupBoxNRestrictionsCafo.Dock = DockStyle.Top;
      this.groupBoxNRestrictionsCafo.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.groupBoxNRestrictionsCafo.Location = new Point(0, 165);
      this.groupBoxNRestrictionsCafo.Name = "groupBoxNRestrictionsCafo";
      this.groupBoxNRestrictionsCafo.Size = new System.Drawing.Size(611, 125);
      this.groupBoxNRestrictionsCafo.TabIndex = 2;
      this.groupBoxNRestrictionsCafo.TabStop = false;
      this.groupBoxNRestrictionsCafo.Text = "CAFO Manure Restrictions";
      // 
      // checkBoxCafoRRestriction
      // 
      this.checkBoxCafoRRestriction.AutoSize = true;
      this.checkBoxCafoRRestriction.BackColor = SystemColors.Info;
      this.checkBoxCafoRRestriction.FlatAppearance.BorderColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.checkBoxCafoRRestriction.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxCafoRRestriction.Location = new Point(29, 65);
      this.checkBoxCafoRRestriction.Name = "checkBoxCafoRRestriction";
      this.checkBoxCafoRRestriction.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
      this.checkBoxCafoRRestriction.Size = new System.Drawing.Size(509, 34);
      this.checkBoxCafoRRestriction.TabIndex = 19;
      this.checkBoxCafoRRestriction.Text = " Depth to bedrock has been measured for this field and all areas with bedrock less than\r\n24 inches from the surface are drawn as Nutrient prohibited areas in SnapMaps";
      this.checkBoxCafoRRestriction.UseVisualStyleBackColor = false;
      this.checkBoxCafoRRestriction.CheckedChanged += new EventHandler(this.checkBoxCafoRestrictions_CheckedChanged);
      // 
      // checkBoxCafoWRestriction
      // 
      this.checkBoxCafoWRestriction.AutoSize = true;
      this.checkBoxCafoWRestriction.BackColor = SystemColors.Info;
      this.checkBoxCafoWRestriction.FlatAppearance.BorderColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.checkBoxCafoWRestriction.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxCafoWRestriction.Location = new Point(29, 42);
      this.checkBoxCafoWRestriction.Name = "checkBoxCafoWRestriction";
      this.checkBoxCafoWRestriction.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
      this.checkBoxCafoWRestriction.Size = new System.Drawing.Size(416, 19);
      this.checkBoxCafoWRestriction.TabIndex = 2;
      this.checkBoxCafoWRestriction.Text = " Acknowledge use of proper techniques for W soil manure applications";
      this.checkBoxCafoWRestriction.UseVisualStyleBackColor = false;
      this.checkBoxCafoWRestriction.CheckedChanged += new EventHandler(this.checkBoxCafoRestrictions_CheckedChanged);
      // 
      // labelCafoSeperator
      // 
      this.labelCafoSeperator.AutoSize = true;
      this.labelCafoSeperator.Font = new Font("Arial", 9.75F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
      this.labelCafoSeperator.Location = new Point(26, 90);
      this.labelCafoSeperator.Name = "labelCafoSeperator";
      this.labelCafoSeperator.Size = new System.Drawing.Size(424, 16);
      this.labelCafoSeperator.TabIndex = 18;
      this.labelCafoSeperator.Text = "                                                                                                        ";
      // 
      // textBoxRestrictionCodeCafo
      // 
      this.textBoxRestrictionCodeCafo.Location = new Point(407, 18);
      this.textBoxRestrictionCodeCafo.Name = "textBoxRestrictionCodeCafo";
      this.textBoxRestrictionCodeCafo.ReadOnly = true;
      this.textBoxRestrictionCodeCafo.Size = new System.Drawing.Size(45, 22);
      this.textBoxRestrictionCodeCafo.TabIndex = 2;
      // 
      // checkBoxDrainsTo303dWaters
      // 
      this.checkBoxDrainsTo303dWaters.AutoSize = true;
      this.checkBoxDrainsTo303dWaters.BackColor = SystemColors.Control;
      this.checkBoxDrainsTo303dWaters.FlatAppearance.BorderColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.checkBoxDrainsTo303dWaters.Font = new Font("Arial", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxDrainsTo303dWaters.Location = new Point(29, 105);
      this.checkBoxDrainsTo303dWaters.Name = "checkBoxDrainsTo303dWaters";
      this.checkBoxDrainsTo303dWaters.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
      this.checkBoxDrainsTo303dWaters.Size = new System.Drawing.Size(338, 19);
      this.checkBoxDrainsTo303dWaters.TabIndex = 3;
      this.checkBoxDrainsTo303dWaters.Text = "Field drains to 303 (d) or outstanding/exceptional waters";
      this.checkBoxDrainsTo303dWaters.UseVisualStyleBackColor = false;
      // 
      // linkLabelNRestrictionDefinitionsCafo
      // 
      this.linkLabelNRestrictionDefinitionsCafo.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.linkLabelNRestrictionDefinitionsCafo.Location = new Point(455, 11);
      this.linkLabelNRestrictionDefinitionsCafo.Name = "linkLabelNRestrictionDefinitionsCafo";
      this.linkLabelNRestrictionDefinitionsCafo.Size = new System.Drawing.Size(81, 35);
      this.linkLabelNRestrictionDefinitionsCafo.TabIndex = 3;
      this.linkLabelNRestrictionDefinitionsCafo.TabStop = true;
      this.linkLabelNRestrictionDefinitionsCafo.Text = "CAFO W && R definitions";
      this.linkLabelNRestrictionDefinitionsCafo.TextAlign = ContentAlignment.TopRight;
      this.linkLabelNRestrictionDefinitionsCafo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
      // 
      // comboBoxRestrictedSoilCafo
      // 
      this.comboBoxRestrictedSoilCafo.FormattingEnabled = true;
      this.comboBoxRestrictedSoilCafo.Location = new Point(258, 17);
      this.comboBoxRestrictedSoilCafo.Name = "comboBoxRestrictedSoilCafo";
      this.comboBoxRestrictedSoilCafo.Size = new System.Drawing.Size(75, 24);
      this.comboBoxRestrictedSoilCafo.TabIndex = 0;
      this.comboBoxRestrictedSoilCafo.SelectionChangeCommitted += new EventHandler(this.comboBoxRestrictedSoil_SelectionChangeCommitted);
      // 
      // labelNRestrictedCafo
      // 
      this.labelNRestrictedCafo.AutoSize = true;
      this.labelNRestrictedCafo.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.labelNRestrictedCafo.Location = new Point(10, 20);
      this.labelNRestrictedCafo.Name = "labelNRestrictedCafo";
      this.labelNRestrictedCafo.Size = new System.Drawing.Size(241, 16);
      this.labelNRestrictedCafo.TabIndex = 5;
      this.labelNRestrictedCafo.Text = "Restricted soil other than selected soils:";
      // 
      // groupBoxNRestrictions590
      // 
      this.groupBoxNRestrictions590.Controls.Add(this.checkBoxLessThan5FtToBedrock);
      this.groupBoxNRestrictions590.Controls.Add(this.textBoxRestrictionCode);
      this.groupBoxNRestrictions590.Controls.Add(this.linkLabelNRestrictionDefinitions);
      this.groupBoxNRestrictions590.Controls.Add(this.labelCode590);
      this.groupBoxNRestrictions590.Controls.Add(this.comboBoxRestrictedSoil);
      this.groupBoxNRestrictions590.Controls.Add(this.labelNRestricted590);
      this.groupBoxNRestrictions590.Dock = DockStyle.Top;
      this.groupBoxNRestrictions590.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.groupBoxNRestrictions590.Location = new Point(0, 100);
      this.groupBoxNRestrictions590.Name = "groupBoxNRestrictions590";
      this.groupBoxNRestrictions590.Size = new System.Drawing.Size(611, 65);
      this.groupBoxNRestrictions590.TabIndex = 1;
      this.groupBoxNRestrictions590.TabStop = false;
      this.groupBoxNRestrictions590.Text = "N Restrictions";
      // 
      // checkBoxLessThan5FtToBedrock
      // 
      this.checkBoxLessThan5FtToBedrock.AutoSize = true;
      this.checkBoxLessThan5FtToBedrock.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxLessThan5FtToBedrock.Location = new Point(34, 43);
      this.checkBoxLessThan5FtToBedrock.Name = "checkBoxLessThan5FtToBedrock";
      this.checkBoxLessThan5FtToBedrock.Size = new System.Drawing.Size(160, 19);
      this.checkBoxLessThan5FtToBedrock.TabIndex = 13;
      this.checkBoxLessThan5FtToBedrock.Text = "Less than 5 ft to bedrock";
      this.checkBoxLessThan5FtToBedrock.UseVisualStyleBackColor = true;
      this.checkBoxLessThan5FtToBedrock.Click += new EventHandler(this.checkBoxMask_Click);
      // 
      // textBoxRestrictionCode
      // 
      this.textBoxRestrictionCode.Location = new Point(407, 22);
      this.textBoxRestrictionCode.Name = "textBoxRestrictionCode";
      this.textBoxRestrictionCode.ReadOnly = true;
      this.textBoxRestrictionCode.Size = new System.Drawing.Size(45, 22);
      this.textBoxRestrictionCode.TabIndex = 2;
      // 
      // linkLabelNRestrictionDefinitions
      // 
      this.linkLabelNRestrictionDefinitions.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.linkLabelNRestrictionDefinitions.Location = new Point(455, 15);
      this.linkLabelNRestrictionDefinitions.Name = "linkLabelNRestrictionDefinitions";
      this.linkLabelNRestrictionDefinitions.Size = new System.Drawing.Size(81, 35);
      this.linkLabelNRestrictionDefinitions.TabIndex = 3;
      this.linkLabelNRestrictionDefinitions.TabStop = true;
      this.linkLabelNRestrictionDefinitions.Text = "N Restriction definitions";
      this.linkLabelNRestrictionDefinitions.TextAlign = ContentAlignment.TopRight;
      this.linkLabelNRestrictionDefinitions.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
      // 
      // comboBoxRestrictedSoil
      // 
      this.comboBoxRestrictedSoil.FormattingEnabled = true;
      this.comboBoxRestrictedSoil.Location = new Point(258, 21);
      this.comboBoxRestrictedSoil.Name = "comboBoxRestrictedSoil";
      this.comboBoxRestrictedSoil.Size = new System.Drawing.Size(75, 24);
      this.comboBoxRestrictedSoil.TabIndex = 0;
      this.comboBoxRestrictedSoil.SelectionChangeCommitted += new EventHandler(this.comboBoxRestrictedSoil_SelectionChangeCommitted);
      // 
      // labelNRestricted590
      // 
      this.labelNRestricted590.AutoSize = true;
      this.labelNRestricted590.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.labelNRestricted590.Location = new Point(10, 24);
      this.labelNRestricted590.Name = "labelNRestricted590";
      this.labelNRestricted590.Size = new System.Drawing.Size(249, 16);
      this.labelNRestricted590.TabIndex = 10;
      this.labelNRestricted590.Text = "N restricted soil other than selected soils:";
      // 
      // groupBoxFallN
      // 
      this.groupBoxFallN.Controls.Add(this.checkBoxWetlands);
      this.groupBoxFallN.Controls.Add(this.checkBoxIrrigationWell);
      this.groupBoxFallN.Controls.Add(this.checkBoxPublicWell);
      this.groupBoxFallN.Controls.Add(this.checkBoxMunicipalWell);
      this.groupBoxFallN.Controls.Add(this.checkBoxTileLines);
      this.groupBoxFallN.Controls.Add(this.checkBoxFebruaryMarchLiquid);
      this.groupBoxFallN.Controls.Add(this.checkBoxConcentratedFlow);
      this.groupBoxFallN.Controls.Add(this.checkBoxCafoSWQMA);
      this.groupBoxFallN.Controls.Add(this.checkBoxWinterSlope);
      this.groupBoxFallN.Controls.Add(this.checkBoxWinterLocal);
      this.groupBoxFallN.Controls.Add(this.checkBoxWell50);
      this.groupBoxFallN.Controls.Add(this.checkBoxSWQMA);
      this.groupBoxFallN.Dock = DockStyle.Top;
      this.groupBoxFallN.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.groupBoxFallN.Location = new Point(0, 290);
      this.groupBoxFallN.Name = "groupBoxFallN";
      this.groupBoxFallN.Size = new System.Drawing.Size(611, 128);
      this.groupBoxFallN.TabIndex = 3;
      this.groupBoxFallN.TabStop = false;
      this.groupBoxFallN.Text = "Field Restrictions";
      // 
      // checkBoxWetlands
      // 
      this.checkBoxWetlands.AutoSize = true;
      this.checkBoxWetlands.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxWetlands.Location = new Point(336, 33);
      this.checkBoxWetlands.Name = "checkBoxWetlands";
      this.checkBoxWetlands.Size = new System.Drawing.Size(146, 19);
      this.checkBoxWetlands.TabIndex = 13;
      this.checkBoxWetlands.Text = "Wetlands within 200 ft";
      this.checkBoxWetlands.UseVisualStyleBackColor = true;
      this.checkBoxWetlands.Click += new EventHandler(this.checkBoxMask_Click);
      // 
      // checkBoxTileLines
      // 
      this.checkBoxTileLines.AutoSize = true;
      this.checkBoxTileLines.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxTileLines.Location = new Point(336, 105);
      this.checkBoxTileLines.Name = "checkBoxTileLines";
      this.checkBoxTileLines.Size = new System.Drawing.Size(160, 19);
      this.checkBoxTileLines.TabIndex = 7;
      this.checkBoxTileLines.Text = "Tile lines present in field";
      this.checkBoxTileLines.UseVisualStyleBackColor = true;
      this.checkBoxTileLines.Click += new EventHandler(this.checkBoxMask_Click);
      // 
      // checkBoxFebruaryMarchLiquid
      // 
      this.checkBoxFebruaryMarchLiquid.AutoSize = true;
      this.checkBoxFebruaryMarchLiquid.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxFebruaryMarchLiquid.Location = new Point(34, 105);
      this.checkBoxFebruaryMarchLiquid.Name = "checkBoxFebruaryMarchLiquid";
      this.checkBoxFebruaryMarchLiquid.Size = new System.Drawing.Size(267, 19);
      this.checkBoxFebruaryMarchLiquid.TabIndex = 6;
      this.checkBoxFebruaryMarchLiquid.Text = "February/March prohibition on liquid manure";
      this.checkBoxFebruaryMarchLiquid.UseVisualStyleBackColor = true;
      this.checkBoxFebruaryMarchLiquid.Click += new EventHandler(this.checkBoxFebruaryMarchLiquid_Click);
      // 
      // checkBoxConcentratedFlow
      // 
      this.checkBoxConcentratedFlow.AutoSize = true;
      this.checkBoxConcentratedFlow.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxConcentratedFlow.Location = new Point(34, 87);
      this.checkBoxConcentratedFlow.Name = "checkBoxConcentratedFlow";
      this.checkBoxConcentratedFlow.Size = new System.Drawing.Size(172, 19);
      this.checkBoxConcentratedFlow.TabIndex = 5;
      this.checkBoxConcentratedFlow.Text = "Concentrated flow channel";
      this.checkBoxConcentratedFlow.UseVisualStyleBackColor = true;
      // 
      // checkBoxCafoSWQMA
      // 
      this.checkBoxCafoSWQMA.AutoSize = true;
      this.checkBoxCafoSWQMA.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxCafoSWQMA.Location = new Point(336, 15);
      this.checkBoxCafoSWQMA.Name = "checkBoxCafoSWQMA";
      this.checkBoxCafoSWQMA.Size = new System.Drawing.Size(149, 19);
      this.checkBoxCafoSWQMA.TabIndex = 1;
      this.checkBoxCafoSWQMA.Text = "Field in CAFO SWQMA";
      this.checkBoxCafoSWQMA.UseVisualStyleBackColor = true;
      this.checkBoxCafoSWQMA.Visible = false;
      this.checkBoxCafoSWQMA.CheckStateChanged += new EventHandler(this.checkBoxSWQMA_CheckStateChanged);
      // 
      // checkBoxWinterSlope
      // 
      this.checkBoxWinterSlope.AutoSize = true;
      this.checkBoxWinterSlope.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxWinterSlope.Location = new Point(34, 69);
      this.checkBoxWinterSlope.Name = "checkBoxWinterSlope";
      this.checkBoxWinterSlope.Size = new System.Drawing.Size(238, 19);
      this.checkBoxWinterSlope.TabIndex = 4;
      this.checkBoxWinterSlope.Text = "Slope restriction for winter applications";
      this.checkBoxWinterSlope.UseVisualStyleBackColor = true;
      // 
      // checkBoxWinterLocal
      // 
      this.checkBoxWinterLocal.AutoSize = true;
      this.checkBoxWinterLocal.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxWinterLocal.Location = new Point(34, 51);
      this.checkBoxWinterLocal.Name = "checkBoxWinterLocal";
      this.checkBoxWinterLocal.Size = new System.Drawing.Size(247, 19);
      this.checkBoxWinterLocal.TabIndex = 3;
      this.checkBoxWinterLocal.Text = "Local prohibitions for winter applications";
      this.checkBoxWinterLocal.UseVisualStyleBackColor = true;
      // 
      // checkBoxSWQMA
      // 
      this.checkBoxSWQMA.AutoSize = true;
      this.checkBoxSWQMA.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxSWQMA.Location = new Point(34, 15);
      this.checkBoxSWQMA.Name = "checkBoxSWQMA";
      this.checkBoxSWQMA.Size = new System.Drawing.Size(137, 19);
      this.checkBoxSWQMA.TabIndex = 0;
      this.checkBoxSWQMA.Text = "Field in 590 SWQMA";
      this.checkBoxSWQMA.UseVisualStyleBackColor = true;
      this.checkBoxSWQMA.CheckStateChanged += new EventHandler(this.checkBoxSWQMA_CheckStateChanged);
      // 
      // groupBoxConduitsToGroundWater
      // 
      this.groupBoxConduitsToGroundWater.Controls.Add(this.checkBoxNonMetallicMine);
      this.groupBoxConduitsToGroundWater.Controls.Add(this.checkBoxOtherConduit);
      this.groupBoxConduitsToGroundWater.Controls.Add(this.checkBoxFracturedBedrock);
      this.groupBoxConduitsToGroundWater.Controls.Add(this.checkBoxConduitWell);
      this.groupBoxConduitsToGroundWater.Controls.Add(this.checkBoxSinkhole);
      this.groupBoxConduitsToGroundWater.Dock = DockStyle.Top;
      this.groupBoxConduitsToGroundWater.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.groupBoxConduitsToGroundWater.Location = new Point(0, 418);
      this.groupBoxConduitsToGroundWater.Name = "groupBoxConduitsToGroundWater";
      this.groupBoxConduitsToGroundWater.Size = new System.Drawing.Size(611, 93);
      this.groupBoxConduitsToGroundWater.TabIndex = 4;
      this.groupBoxConduitsToGroundWater.TabStop = false;
      this.groupBoxConduitsToGroundWater.Text = "Winter - Conduits to groundwater within 300 ft of field";
      // 
      // checkBoxNonMetallicMine
      // 
      this.checkBoxNonMetallicMine.AutoSize = true;
      this.checkBoxNonMetallicMine.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxNonMetallicMine.Location = new Point(34, 51);
      this.checkBoxNonMetallicMine.Name = "checkBoxNonMetallicMine";
      this.checkBoxNonMetallicMine.Size = new System.Drawing.Size(324, 19);
      this.checkBoxNonMetallicMine.TabIndex = 3;
      this.checkBoxNonMetallicMine.Text = "Non-metallic mine (a gravel or sand mine for example)";
      this.checkBoxNonMetallicMine.UseVisualStyleBackColor = true;
      this.checkBoxNonMetallicMine.CheckStateChanged += new EventHandler(this.checkBoxConduit_CheckStateChange);
      // 
      // checkBoxOtherConduit
      // 
      this.checkBoxOtherConduit.AutoSize = true;
      this.checkBoxOtherConduit.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxOtherConduit.Location = new Point(34, 69);
      this.checkBoxOtherConduit.Name = "checkBoxOtherConduit";
      this.checkBoxOtherConduit.Size = new System.Drawing.Size(217, 19);
      this.checkBoxOtherConduit.TabIndex = 4;
      this.checkBoxOtherConduit.Text = "Other direct conduit to groundwater";
      this.checkBoxOtherConduit.UseVisualStyleBackColor = true;
      this.checkBoxOtherConduit.CheckStateChanged += new EventHandler(this.checkBoxConduit_CheckStateChange);
      // 
      // checkBoxFracturedBedrock
      // 
      this.checkBoxFracturedBedrock.AutoSize = true;
      this.checkBoxFracturedBedrock.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxFracturedBedrock.Location = new Point(34, 33);
      this.checkBoxFracturedBedrock.Name = "checkBoxFracturedBedrock";
      this.checkBoxFracturedBedrock.Size = new System.Drawing.Size(182, 19);
      this.checkBoxFracturedBedrock.TabIndex = 2;
      this.checkBoxFracturedBedrock.Text = "Fractured bedrock at surface";
      this.checkBoxFracturedBedrock.UseVisualStyleBackColor = true;
      this.checkBoxFracturedBedrock.CheckStateChanged += new EventHandler(this.checkBoxConduit_CheckStateChange);
      // 
      // checkBoxConduitWell
      // 
      this.checkBoxConduitWell.AutoSize = true;
      this.checkBoxConduitWell.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxConduitWell.Location = new Point(336, 15);
      this.checkBoxConduitWell.Name = "checkBoxConduitWell";
      this.checkBoxConduitWell.Size = new System.Drawing.Size(138, 19);
      this.checkBoxConduitWell.TabIndex = 1;
      this.checkBoxConduitWell.Text = "Any well within 300 ft";
      this.checkBoxConduitWell.UseVisualStyleBackColor = true;
      this.checkBoxConduitWell.CheckedChanged += new EventHandler(this.checkBoxConduitWell_CheckedChanged);
      // 
      // checkBoxSinkhole
      // 
      this.checkBoxSinkhole.AutoSize = true;
      this.checkBoxSinkhole.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxSinkhole.Location = new Point(34, 15);
      this.checkBoxSinkhole.Name = "checkBoxSinkhole";
      this.checkBoxSinkhole.Size = new System.Drawing.Size(81, 19);
      this.checkBoxSinkhole.TabIndex = 0;
      this.checkBoxSinkhole.Text = "Sinkholes";
      this.checkBoxSinkhole.UseVisualStyleBackColor = true;
      this.checkBoxSinkhole.CheckStateChanged += new EventHandler(this.checkBoxConduit_CheckStateChange);
      // 
      // labelNotes
      // 
      this.labelNotes.Dock = DockStyle.Top;
      this.labelNotes.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.labelNotes.Location = new Point(0, 511);
      this.labelNotes.Name = "labelNotes";
      this.labelNotes.Size = new System.Drawing.Size(611, 25);
      this.labelNotes.TabIndex = 5;
      this.labelNotes.Text = "  Notes";
      this.labelNotes.TextAlign = ContentAlignment.BottomLeft;
      // 
      // textBoxRestrictionNotes
      // 
      this.textBoxRestrictionNotes.Dock = DockStyle.Fill;
      this.textBoxRestrictionNotes.Location = new Point(0, 536);
      this.textBoxRestrictionNotes.Multiline = true;
      this.textBoxRestrictionNotes.Name = "textBoxRestrictionNotes";
      this.textBoxRestrictionNotes.Size = new System.Drawing.Size(611, 88);
      this.textBoxRestrictionNotes.TabIndex = 5;
      this.textBoxRestrictionNotes.Leave += new EventHandler(this.textBoxRestrictionNotes_Leave);
      // 
      // panelSelectField
      // 
      this.panelSelectField.Controls.Add(this.labelFieldSelected);
      this.panelSelectField.Controls.Add(this.comboBoxFieldNames);
      this.panelSelectField.Controls.Add(this.buttonLastField);
      this.panelSelectField.Controls.Add(this.buttonNextField);
      this.panelSelectField.Controls.Add(this.buttonPrevField);
      this.panelSelectField.Controls.Add(this.buttonFirstField);
      this.panelSelectField.Location = new Point(0, 624);
      this.panelSelectField.Name = "panelSelectField";
      this.panelSelectField.Size = new System.Drawing.Size(367, 34);
      this.panelSelectField.TabIndex = 2;
      // 
      // labelFieldSelected
      // 
      this.labelFieldSelected.AutoSize = true;
      this.labelFieldSelected.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.labelFieldSelected.Location = new Point(9, 10);
      this.labelFieldSelected.Name = "labelFieldSelected";
      this.labelFieldSelected.Size = new System.Drawing.Size(43, 16);
      this.labelFieldSelected.TabIndex = 5;
      this.labelFieldSelected.Text = "Field:";
      // 
      // comboBoxFieldNames
      // 
      this.comboBoxFieldNames.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxFieldNames.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxFieldNames.FormattingEnabled = true;
      this.comboBoxFieldNames.Location = new Point(56, 7);
      this.comboBoxFieldNames.Name = "comboBoxFieldNames";
      this.comboBoxFieldNames.Size = new System.Drawing.Size(121, 24);
      this.comboBoxFieldNames.TabIndex = 0;
      this.comboBoxFieldNames.SelectionChangeCommitted += new EventHandler(this.comboBoxFieldNames_SelectionChangeCommitted);
      // 
      // DialogFieldRestrictionFeatures
      // 
      this.AutoScaleDimensions = new SizeF(7F, 16F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(611, 661);
      this.Controls.Add(this.panelSelectField);
      this.Controls.Add(this.textBoxRestrictionNotes);
      this.Controls.Add(this.labelNotes);
      this.Controls.Add(this.groupBoxConduitsToGroundWater);
      this.Controls.Add(this.groupBoxFallN);
      this.Controls.Add(this.groupBoxNRestrictionsCafo);
      this.Controls.Add(this.groupBoxNRestrictions590);
      this.Controls.Add(this.panelTop);
      this.Controls.Add(this.panelBottom);
      this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.Icon = SnapPlusV2.Properties.Resources.SnapPlus;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DialogFieldRestrictionFeatures";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Setup Field Restriction Features";
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogFieldRestrictionFeatures_HelpButtonClicked);
      this.Load += new EventHandler(this.DialogFieldRestrictionFeatures_Load);
      this.panelBottom.ResumeLayout(false);
      this.panelTop.ResumeLayout(false);
      this.groupBoxNRestrictionsCafo.ResumeLayout(false);
      this.groupBoxNRestrictionsCafo.PerformLayout();
      this.groupBoxNRestrictions590.ResumeLayout(false);
      this.groupBoxNRestrictions590.PerformLayout();
      this.groupBoxFallN.ResumeLayout(false);
      this.groupBoxFallN.PerformLayout();
      this.groupBoxConduitsToGroundWater.ResumeLayout(false);
      this.groupBoxConduitsToGroundWater.PerformLayout();
      this.panelSelectField.ResumeLayout(false);
      this.panelSelectField.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
