using System;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Events
{
    // --- FIELDS ---
    // Tirggered when any changes are made to a field
    // ie name, area, soil symbol, slope, slope to water, restriction features, tiling
    // listeners wishing to hear about it should subscribe to the FieldsChanged event on the Events class
    public class FieldsChangedEventArgs : EventArgs
    {

        public Guid ID;
        public double Acres;
        public string SoilSymbol;
        public string SoilSeries;
        public string SoilSymbolAg;
        public string SoilSeriesAg;
        public double Slope;
        public double SlopeLength;
        public string SlopeToWater;
        public string SlopeLengthToWater;
        public string RestrictionFeatures;
        /// <summary>
        /// -9999 marks tiling as not given, so it is not confused with a real drainage value.
        /// </summary>
        public Int32 Tiled = -9999;

        /// <summary>
        /// With this constructor the strings stay null, not "". ModelData.Update compares
        /// SoilSymbol and SlopeLengthToWater with "", so null counts as changed there and triggers
        /// a rerun.
        /// </summary>
        public FieldsChangedEventArgs()
        {
        }

        /// <summary>
        /// constructor that accept a field object. use when slope changes
        /// or when loading data to a display
        /// </summary>
        /// <param name="field"></param>
        public FieldsChangedEventArgs(Fields field)
        {
            this.ID = field.ID;
            this.Acres = field.Acres;
            this.RestrictionFeatures = field.RestrictionFeatures;
            this.Slope = field.Slope;
            this.SlopeLength = field.SlopeLength;
            this.SlopeToWater = field.SlopeToWater;
            this.SlopeLengthToWater = field.SlopeLengthToWater;
            this.SoilSeries = field.SoilSeries;
            this.SoilSeriesAg = field.SoilSeriesAg;
            this.SoilSymbol = field.SoilSymbol;
            this.SoilSymbolAg = field.SoilSymbolAg;
            this.Tiled = field.ArtificalDrainage;
        }
    }
}
