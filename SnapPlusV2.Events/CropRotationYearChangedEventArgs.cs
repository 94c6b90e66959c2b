/*
 * Describes a change to one crop year of a field's rotation. Inside CropRotationChangedEventArgs,
 * any non-null instance makes ModelData.Update choose the erosion model.
 */
using System;

namespace SnapPlusV2.Events
{
    /// <summary>
    /// types of events that happen in the grid on the main form
    /// </summary>
    public class CropRotationYearChangedEventArgs : EventArgs
    {

        public Guid FieldID;
        public int Year;
        public string CropName;
        public string YieldGoal;
        public string Tillage;
        public string IrrigationChanged;
        public string SoilTestDates;
        public bool NutrientApp;
        public bool ManureApp;
        public bool NutRec;
        public bool LegumeCredit;
        public bool Deleted;
        public bool UpdateModelsResults;

        /// <summary>
        /// Leaves every string null and every flag false until the sender sets them.
        /// </summary>
        public CropRotationYearChangedEventArgs(Guid fieldID, int year)
        {
            this.FieldID = fieldID;
            this.Year = year;
        }

        /// <summary>
        /// Copies the grid values. IrrigationChanged stays null, and every flag except NutrientApp
        /// stays false.
        /// </summary>
        public CropRotationYearChangedEventArgs(Guid fieldID, int cropYear, string cropNames, string yieldGoals, string tillages, string soilTestDates, bool nutrientApp)
        {
            this.FieldID = fieldID;
            this.Year = cropYear;
            this.CropName = cropNames;
            this.YieldGoal = yieldGoals;
            this.Tillage = tillages;
            this.SoilTestDates = soilTestDates;
            this.NutrientApp = nutrientApp;
        }
    }
}
