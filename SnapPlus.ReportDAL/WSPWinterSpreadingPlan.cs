/*
 * Row types for the winter spreading plan report. They cover per-animal manure amounts, per-year
 * acreage and winter totals, storage entries, per-field winter spreading details, and a ten-column
 * list of fields without restrictions. Constructors set numbers to zero and most text to "na" or
 * empty. Where a type has cropYear, it starts at the same fixed default year.
 */
using System;
using SnapPlus.BasicDAL;


namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// One animal type's solid and liquid amounts for a crop year. Each quantity comes as a solid
    /// and liquid pair at several scales: perDay, forteen, season, annual and winter.
    /// </summary>
    public class WSPWinterSpreadingPlan
    {
        public int cropYear { get; set; }

        public string AnimalType { get; set; }
        public int numberOfHead { get; set; }

        public double percentSolid { get; set; }
        public double percentLiquid { get; set; }

        public double perDaySolid { get; set; }
        public double perDayLiquid { get; set; }

        public double forteenSolid { get; set; }
        public double forteenLiquid { get; set; }

        public double seasonSolid { get; set; }
        public double seasonLiquid { get; set; }

        public double annualSolid { get; set; }
        public double annualLiquid { get; set; }

        public double winterSolid { get; set; }
        public double winterLiquid { get; set; }

        public WSPWinterSpreadingPlan ()
        {
            cropYear = 1952;

            AnimalType = "na";
            numberOfHead = 0;

            percentSolid = 0;
            percentLiquid = 0;
            
            perDaySolid= 0;
            perDayLiquid = 0;

            forteenSolid= 0;
            forteenLiquid= 0;

            seasonSolid = 0;
            seasonLiquid = 0;

            annualSolid= 0;
            annualLiquid = 0;

            winterSolid = 0;
            winterLiquid = 0;

        }


    }

    /// <summary>
    /// Per crop year acreage, split into solid and liquid acres, with the winter solid and liquid
    /// amounts for the same year.
    /// </summary>
    public class WSPWinterSpreadingTotals
    {
        public int cropYear { get; set; }

        public double acres { get; set; }

        public double acresSolid { get; set; }
        public double acresLiquid { get; set; }
        
        public double winterSolid { get; set; }
        public double winterLiquid { get; set; }

        public WSPWinterSpreadingTotals ()
        {
            cropYear = 1952;

            acres = 0;
            acresLiquid = 0;
            acresSolid = 0;
            
            winterSolid = 0;
            winterLiquid = 0;
        }
    }

    /// <summary>
    /// One storage or nutrient entry for a crop year with its annual solid and liquid amounts; the
    /// constructor does not set storageName, so it stays null.
    /// </summary>
    public class WSPManureStorage
    {
        public int cropYear { get; set; }

        public string nutrientName { get; set; }

        public string nutrientType { get; set; }

        public string storageName { get; set; }
        public string DMgt16 { get; set; }

        public double annualSolid { get; set; }
        public double annualLiquid { get; set; }

        public WSPManureStorage()
        {
            cropYear = 1952;
            nutrientName = "na";
            nutrientType = "na";
            DMgt16 = "";
            annualSolid = 0;
            annualSolid = 0;
        }
    }

    /// <summary>
    /// Per field and crop year winter spreading details. getGuidanceTextFromPerYear and
    /// getRateFromPerYear in Util find rows by fieldID and cropYear and take the first match.
    /// </summary>
    public class WSPFieldsWinterSpread
    {
        public Guid       fieldID            { get; set; }

        public int        cropYear           { get; set; }
        public string     fieldName          { get; set; }
        public string     alphaNumericName   { get; set; }  // Guidance Report name
        public double     acres              { get; set; }
        public double     slope              { get; set; }
        public double     rate               { get; set; }
        public string     rateUnits          { get; set; }
        public double     rateSolid          { get; set; }
        public double     rateLiquid         { get; set; }
        public double     solid              { get; set; }
        public double     liquid             { get; set; }
        public string     concFlow           { get; set; }
        public string     winterSpreadingPractices { get; set; }
        public string     complianceProblems { get; set; }
        public string     explainProblems    { get; set; }


        public WSPFieldsWinterSpread ()
        {
            // The constructor leaves concFlow and winterSpreadingPractices unset, so they stay
            // null until filled.
            fieldID             = Guid.Empty;

            cropYear            = 1952;
            fieldName           = "na";
            alphaNumericName    = "na";
            complianceProblems  = "na";

            explainProblems     = "";
            acres               = 0;
            slope               = 0;
            rate                = 0;
            rateUnits           = "na";
            rateSolid           = 0;
            rateLiquid          = 0;
            solid               = 0;
            liquid              = 0;
        }
    }

    /// <summary>
    /// Ten text columns, field0 to field9, plus an acreage figure; each column starts as an empty
    /// string rather than null.
    /// </summary>
    public class WSPFieldsWithNoRestrictions
    {
        public double acres { get; set; }
        public string field0 { get; set; }
        public string field1 { get; set; }
        public string field2 { get; set; }
        public string field3 { get; set; }
        public string field4 { get; set; }
        public string field5 { get; set; }
        public string field6 { get; set; }
        public string field7 { get; set; }
        public string field8 { get; set; }
        public string field9 { get; set; }

        public WSPFieldsWithNoRestrictions()
        {
            acres = 0;
            field0 = "";
            field1 = "";
            field2 = "";
            field3 = "";
            field4 = "";
            field5 = "";
            field6 = "";
            field7 = "";
            field8 = "";
            field9 = "";

        }
    }

}
