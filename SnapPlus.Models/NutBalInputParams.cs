/*
 * Holds the inputs for one nutrient balance run: crop and yield values, soil test numbers, credit
 * amounts, lists of crop years and of manure and fertilizer applications, and a soil test record.
 * DumpToText turns all of it into aligned text by reading the public fields through reflection. It
 * then adds a section each for the lists and the soil test, and works out a credit for each
 * application as it prints. Clone gives a shallow copy, so the copy and the original share the
 * same lists and SoilTest object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;

namespace SnapPlus.Models
{
    public class NutBalInputParams : AbstractSnapPlusModel
    {
        public bool isCafo;
        public bool hasPotatoes = false;
        public List<CropYears> CropYears;
        public List<NutrientApps> ManureApps;
        public List<FertilizerApps> FertApps;
        public SoilTests SoilTest;

        public string CropName,
                            a2809Crop1,
                            a2809Crop2,
                            prevA2809Crop,
                            yieldGoalLow1,
                            yieldGoalLow2,
                            yieldGoal1,
                            yieldGoal2,
                            yieldPotential1,
                            yieldPotential2;
        public int pkCropDemand1,
                            pkCropDemand2;
        public string pInterp1,
                            pInterp2,
                            kInterp1,
                            kInterp2;

        public double soilTestP,
                            soilTestK,
                            soilTestOM;

        public string SoilSymbol,
            SoilSeries,
            SubsoilGroup,
            SubsoilGroupP;

        public int LegumeCreditDensity, 
                            LegumeCreditRegrowth;

        public double SpecialN,
                            SpecialP2O5,
                            SpecialK2O,
                            PlanManureCreditN,
                            PlanManureCreditP2O5,
                            PlanManureCreditK2O,
                            PlanFertCreditN,
                            PlanFertCreditP2O5,
                            PlanFertCreditK2O,
                            Prior1LegumeCreditN,
                            Prior1ManureCreditN,
                            Prior1ManureCreditP2O5,
                            Prior1ManureCreditK2O,
                            Prior2ManureCreditN,
                            Prior2ManureCreditP2O5,
                            Prior2ManureCreditK2O,
                            CarryoverP2O5 = 0,
                            CarryoverK2O = 0;

        public NutBalInputParams()
        {
        }

        public string DumpToText()
        {
            string s = "";
            string br = "\r\n";
            // GetFields with no binding flags returns public fields only; every field declared
            // here is public, so all of them are listed.
            FieldInfo[] myFieldInfo = this.GetType().GetFields();
            int width = 0;
            foreach (FieldInfo fi in myFieldInfo)
            {
                // The longest field name sets the pad width for the right-aligned "{0,width}"
                // format; if that name is Prior2ManureCreditP2O5 (22 characters), isCafo (6) gets
                // 16 leading spaces.
                width = Math.Max(width, fi.Name.Length);
            }

            foreach (FieldInfo fi in myFieldInfo)
            {
                // Any exception from reading a field is swallowed, so that field is left out of
                // the text without notice.
                try
                {
                    object v = fi.GetValue(this);
                    // These four fields are skipped here because they get their own sections
                    // below.
                    if (fi.Name == "ManureApps" || fi.Name == "FertApps" || fi.Name == "CropYears" || fi.Name == "SoilTest")
                        continue;
                    string n = String.Format("{0," + width.ToString() + "} ", fi.Name);
                    // A field holding null prints no line at all, while value-type fields always
                    // print, even as false or 0.
                    if (v != null)
                        s += n + (v != null ? v.ToString() : null) + br;
                }
                catch { }
            }

            // need special handling for ManureApps, FertApps and SoilTest
            {
                if (CropYears != null)
                {
                    s += "::  CropYears  ::" + br;
                    // An empty list still prints its header plus "Count = 0", which tells it apart
                    // from a null list; the manure and fertilizer sections print no such count
                    // line.
                    if (CropYears.Count == 0) s += "Count = 0" + br;
                    foreach (CropYears cy in CropYears)
                        s += cy.CropYear + ":" + cy.CropName + ":" + cy.soilTestDate + br;
                }
                if (ManureApps != null)
                {
                    s += "::  ManureApps  ::" + br;
                    foreach (NutrientApps h in ManureApps)
                    {
                        // Each manure credit is computed while dumping and shown through the
                        // ToString of NPKValues.
                        AbstractSnapPlus.NPKValues v = CalcManureCredit(h);
                        s += h.CropYear + ":" + h.sourceName + ":" + h.Season + ":" + h.Incorp + ":" + h.Rate + ":" + h.RateUnits + ":" + v + br;
                    }
                }
                if (FertApps != null)
                {
                    s += "::  FertApps  ::" + br;
                    foreach (FertilizerApps h in FertApps)
                    {
                        // Every fertilizer application is passed to calcFertilizerCredit with the
                        // same fixed first argument, 4.
                        AbstractSnapPlus.NPKValues v = calcFertilizerCredit(4, h);
                        s += h.CropYear + ":" + h.sourceName + ":" + h.Season + ":" + h.Incorp + ":" + h.Rate + ":" + h.RateUnits + ":" + v + br;
                    }
                }
                if (SoilTest != null)
                {
                    s += "::  SoilTest  ::" + br;
                    // The soil test is dumped by its public properties rather than its fields,
                    // leaving out the five names checked below, and it reuses the field-name
                    // width, so a longer property name is simply not padded.
                    foreach (PropertyInfo p in SoilTest.GetType().GetProperties())
                    {
                        if (p.Name != "UndoVisible"
                            && p.Name != "farmID"
                            && p.Name != "fieldID"
                            && p.Name != "IsDirty"
                            && p.Name != "UndoRedoInvisible")
                        {
                            object v = p.GetValue(SoilTest, null);
                            string n = String.Format("{0," + width.ToString() + "} ", p.Name);
                            if (v != null)
                                s += n + (v != null ? v.ToString() : null) + br;
                        }
                    }
                }
                // Each entry in the returned text ends with a CRLF pair.
                return s;
            }
        }

        public object Clone()
        {
            // MemberwiseClone copies field values only, so changing a list through the clone also
            // changes it in the original.
            return MemberwiseClone();
        }
    }
}
