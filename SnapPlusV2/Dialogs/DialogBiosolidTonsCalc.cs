/*
 * A dialog that turns a dry-tons-per-acre figure into a rate of the solid biosolid source in the
 * source's own units. The constructor derives one conversion factor and uses it to seed the
 * spinner from the application's current rate. From then on, every spinner change runs Calculate,
 * which divides by the same factor and updates both applicationUnitsRate and the result label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Biosolid rate calculator: turns a rate of dry tons per acre into the application rate of
    /// the solid biosolid source, in the source's units, from the analysis' percent solids.
    /// </summary>
    public class DialogBiosolidTonsCalc : Form
    {
        private readonly BiosolidSources biosolid;
        private readonly string units;
        /// <summary>
        /// The value ConvertToTonsPerAcre returns for a rate of 1 in the source's units. Rates
        /// become dry tons by multiplying by it, and dry tons become rates by dividing by it.
        /// </summary>
        private readonly double dryTonsPerUnit;
        private Label labelSource = new Label();
        private Label labelDryTons = new Label();
        private NumericUpDown numericUpDownDryTons = new NumericUpDown();
        private Label labelResult = new Label();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        /// <summary>The application rate (source units per acre) for the dry tons entered.</summary>
        public double applicationUnitsRate { get; private set; }

        public DialogBiosolidTonsCalc(Fields field, NutrientSources source, BiosolidSources biosolidSource, NutrientApps app)
        {
            biosolid = biosolidSource;
            units = source.Units;
            dryTonsPerUnit = SnapPlus.Utility.SnapMath.ConvertToTonsPerAcre(1.0, biosolid.PctSolids, units);
            InitializeComponent();
            labelSource.Text = "Field: " + field.Name + "    Source: " + source.nutrientName + "    Solids: " + biosolid.PctSolids.ToString("0.##") + "%";
            applicationUnitsRate = app.Rate;
            // Rate times factor gives dry tons, for example rate 8 with factor 0.25 gives 2. The
            // result is clamped to 0..Maximum because NumericUpDown rejects out-of-range values.
            // Maximum (1000) is set in InitializeComponent, so that call must come first.
            numericUpDownDryTons.Value = (decimal)Math.Min((double)numericUpDownDryTons.Maximum, Math.Max(0, app.Rate * dryTonsPerUnit));
            // Subscribed only after seeding, so the seeding does not fire it. The explicit call
            // below does the first calculation and replaces the app.Rate stored above with the
            // round trip of the clamped value.
            numericUpDownDryTons.ValueChanged += (s, e) => Calculate();
            Calculate();
        }

        private void Calculate()
        {
            // The inverse of the seeding, rounded to 2 places: for example 2 dry tons at factor
            // 0.25 gives 8.
            applicationUnitsRate = Math.Round((double)numericUpDownDryTons.Value / dryTonsPerUnit, 2);
            labelResult.Text = "Application rate: " + applicationUnitsRate.ToString("0.##") + " " + units;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelSource.SetBounds(12, 12, 400, 21);
            labelDryTons.SetBounds(12, 44, 160, 21);
            labelDryTons.Text = "Dry tons per acre:";
            numericUpDownDryTons.SetBounds(176, 42, 100, 21);
            numericUpDownDryTons.DecimalPlaces = 2;
            numericUpDownDryTons.Increment = 0.1M;
            numericUpDownDryTons.Maximum = 1000;
            labelResult.SetBounds(12, 76, 400, 21);
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(246, 110, 80, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(332, 110, 80, 25);
            this.ClientSize = new Size(424, 146);
            this.Controls.AddRange(new Control[] { labelSource, labelDryTons, numericUpDownDryTons, labelResult, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Biosolid Rate Calculator";
            this.ResumeLayout(false);
        }
    }
}
