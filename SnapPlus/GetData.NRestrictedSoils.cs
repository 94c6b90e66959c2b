/*
 * Works out a field's nitrogen-restriction code (a subset of the letters W, R and P, emitted in
 * that order) and the soil symbol that set it off. It also checks whether a FieldRestrictions
 * record carries any restriction, flags leftover manure for a crop year, and supplies filtered
 * lookups between related farm records. On the main path, getNRestrictedSoilRestrictions builds
 * soil lists with GetMapSoils and GetSelectedSoils. It passes each list to
 * getNRestrictedSoilCodes, which looks soils up and collects codes, and GetNRestrictionCode merges
 * those codes. The FieldRestrictions object passed in is changed in place: codes, soil symbols,
 * the RefreshSoilData flag and, in AreRestrictions, the lazily computed masks are written onto it.
 * Data comes from the in-memory lists in DataAccess.Data and LookupDataAccess.Data and from the
 * current farm.
 */
namespace SnapPlus
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using SnapPlus.Utility;
    using SnapPlus.Logging;
    using SnapPlus.DejaDAL;
    using SnapPlus.LookupDAL;
    using SnapPlus.Abstract;
    using static SnapPlus.Logging.Syslog;

    public partial class GetData : AbstractSnapPlus
    {
        #region GetData DEFINITIONS
        // Manure Limit flag
        public int getManureforYearLeftforCheckList(int year, List<Fields> fields)
        {
            NutrientSources source;
            NutrientApps app;
            double totalApplied;

            // Returns a flag from the current farm's nutrient sources for the given year. It
            // returns 2 as soon as a source has a TotalAmount of zero, 0 as soon as a source's
            // unapplied remainder exceeds 10 percent of what was applied, and 1 when every source
            // passes or there are no sources. The first source that meets either test decides, so
            // list order matters.
            List<NutrientSources> theSources = DataAccess.Data.NutrientSourcesList.FindAll(s => ((s.CropYear == year) && (s.farmID.Equals(Data.getCurrentFarmID()))));

            for (int i = 0; i < theSources.Count; i++)
            {
                source = theSources[i];
                // Reset per source so applied amounts never carry over from one source to the
                // next.
                totalApplied = 0;
                // Sums TotalApplied over every application of this source on the current farm.
                List<NutrientApps> theApps = DataAccess.Data.NutrientAppsList.FindAll(p => (p.sourceID.Equals(source.ID) && p.farmID.Equals(Data.getCurrentFarmID())));
                for (int j = 0; j < theApps.Count; j++)
                {
                    app = theApps[j];
                    totalApplied += app.TotalApplied;
                }
                if (source.TotalAmount == 0)
                {
                    return 2; //no source manure for year 
                }
                // Remainder as a percent of the applied amount. TotalAmount 1200 against 1000
                // applied gives (200 / 1000) * 100 = 20, which is above 10, so 0 is returned; 1050
                // against 1000 gives 5 and the loop moves on. Applying more than TotalAmount gives
                // a negative value, which never meets this test.
                if (((source.TotalAmount - totalApplied) / totalApplied) * 100.0 > 10)
                {
                    return 0;
                }
            }
            return 1;
        }

        public string getNRestrictedSoilRestrictions(Fields field, FieldRestrictions rest, bool for590, bool clearCodes, out string nSoil)
        {
            // A missing restriction record yields an empty code and an empty soil; nothing else is
            // read or written.
            if (rest == null)
            {
                nSoil = "";
                return "";
            }

            string nRestrictionCode;//W=Waterways,R=Riparian
            // Two soil lists feed two passes: thePolySoils holds the field's mapped soils sorted
            // by area, and theNRestrictedSoils, built next, holds the field's own two symbols plus
            // the stored 590 and CAFO symbols.
            List<TNRestrictedSoil> thePolySoils = GetMapSoils(field);
            string unknown = "None";
            List<TNRestrictedSoil> theNRestrictedSoils;
            Farms farm = getCurrentFarm();

            nSoil = "";
            theNRestrictedSoils = GetSelectedSoils(field, rest, farm.IsCafo, thePolySoils);
            // First pass, over the selected soils. changed is true when any restriction code was
            // found, and nSoil is the first restricted soil that differs from both field symbols
            // and the stored symbol for this mode.
            bool changed = getNRestrictedSoilCodes(farm.IsCafo, field, rest, theNRestrictedSoils, for590, out nSoil,  out nRestrictionCode);
            // An empty soil becomes the literal None here, so the checks below compare against
            // None rather than an empty string.
            if (SnapPlus.Utility.Parsers.Data.isEmptyOrNone(nSoil))
                nSoil = unknown;
            bool bDEL = SnapPlus.Utility.Parsers.Data.isEmptyOrNone(nSoil);
            FieldRestrictions resti = new FieldRestrictions();
            resti = UpdateData.Data.FieldRestrictionsCopy(rest, resti);

            string nRestrictionCodeCafo = "";
            string nSoilCafo = "";
            // Second pass, on resti, which FieldRestrictionsCopy fills from rest. It scans every
            // mapped soil in descending area order instead of the selected list, so its nSoilCafo
            // is the largest new restricted soil on the map.
            bool changed2 = getNRestrictedSoilCodes(farm.IsCafo, field, resti, thePolySoils, for590, out nSoilCafo, out nRestrictionCodeCafo);
            if (String.IsNullOrWhiteSpace(nSoilCafo))
                nSoilCafo = unknown;
            bool bDEL2 = SnapPlus.Utility.Parsers.Data.isEmptyOrNone(nSoilCafo);
            // The second pass's code is appended only when it is non-blank; otherwise changed2
            // stays false and cannot set RefreshSoilData on its own.
            if (String.IsNullOrWhiteSpace(nRestrictionCodeCafo))
            {
                nRestrictionCodeCafo = "";
                changed2 = false;
            }
            else
                nRestrictionCode += nRestrictionCodeCafo;

            // Normalizes the combined string. For example, R from the first pass plus WR from the
            // second gives RWR, which becomes WR.
            nRestrictionCode = GetNRestrictionCode(nRestrictionCode);

            string soil1 = field.SoilSymbol;
            string soil2 = field.SoilSymbolAg;
            // The two branches mirror each other: for590 writes the 590 fields of rest and checks
            // against the stored CAFO symbol, while the other branch writes the CAFO fields and
            // checks against the stored 590 symbol.
            if (for590)
            {
                // The new code is stored before the clearCodes decision, so rest.NRestriction
                // holds it in both outcomes and the else branch below still returns this same
                // code.
                rest.NRestriction = nRestrictionCode;
                string rd = rest.NRestriction;

                string soil3 = rest.NRestrictionSoilSymbol;
                string soil4 = rest.CafoNRestrictionSoilSymbol;
                // When no 590 soil symbol is stored yet and the found soil is new (equal to
                // neither field symbol nor the stored CAFO symbol), the caller's clearCodes is
                // overridden to true so that the found soil gets recorded.
                if (SnapPlus.Utility.Parsers.Data.isEmptyOrNone(soil3) && (!nSoil.Equals(soil1)) && (!nSoil.Equals(soil2)) && (!soil4.Equals(nSoil)))
                {
                    clearCodes = true;
                }
                //store the new value if it has been cleared
                if (clearCodes)
                {
                    // Prefers the first-pass soil and falls back to the mapped-soil pass, whose
                    // soil is then also handed back through nSoil. If isEmptyOrNone rejects both,
                    // the stored symbol is left unchanged.
                    if (!SnapPlus.Utility.Parsers.Data.isEmptyOrNone(nSoil))
                    {
                        rest.NRestrictionSoilSymbol = nSoil;
                    }
                    else if (!SnapPlus.Utility.Parsers.Data.isEmptyOrNone(nSoilCafo))
                    {
                        rest.NRestrictionSoilSymbol = nSoilCafo;
                        nSoil = nSoilCafo;
                    }
                }
                else
                {
                    // Without clearing, the stored symbol wins and is returned through nSoil;
                    // nRestrictionCode reads back the value assigned just above.
                    nSoil = rest.NRestrictionSoilSymbol;
                    nRestrictionCode = rest.NRestriction;
                }
            }
            else
            {
                // CAFO counterpart of the 590 branch, with the same override and the same fallback
                // order, but it writes CafoNRestriction and CafoNRestrictionSoilSymbol.
                rest.CafoNRestriction = nRestrictionCode;
                string rd2 = rest.CafoNRestriction;
                string soil5 = rest.CafoNRestrictionSoilSymbol;
                string soil6 = rest.NRestrictionSoilSymbol;
                if (SnapPlus.Utility.Parsers.Data.isEmptyOrNone(soil5) && !nSoil.Equals(soil1) && !nSoil.Equals(soil2) && (!soil6.Equals(nSoil)))
                {
                    clearCodes = true;
                }
                //store the new value if it has been cleared
                if (clearCodes)
                {
                    if (!SnapPlus.Utility.Parsers.Data.isEmptyOrNone(nSoil))
                    {
                        rest.CafoNRestrictionSoilSymbol = nSoil;
                    }
                    else if (!SnapPlus.Utility.Parsers.Data.isEmptyOrNone(nSoilCafo))
                    {
                        rest.CafoNRestrictionSoilSymbol = nSoilCafo;
                        nSoil = nSoilCafo;
                    }
                }
                else
                {
                    nSoil = rest.CafoNRestrictionSoilSymbol;
                    nRestrictionCode = rest.CafoNRestriction;
                }
            }
            // Flags the record for a soil-data refresh when either pass produced a code or
            // clearCodes was set by the caller or by the override above.
            rest.RefreshSoilData = changed || changed2 || clearCodes;
            return nRestrictionCode;
        }

        private List<TNRestrictedSoil> GetMapSoils(Fields field)
        { // REV 2.0 CHANGE
            // Merges the field's mapped soil polygons by symbol. Entries whose PercentOfField is
            // below 0.999999 and blank symbols are dropped, duplicate symbols have their percents
            // summed, and the result is sorted largest first. For example, A at 20 and 15 plus B
            // at 30 give A at 35, then B at 30.
            List<TNRestrictedSoil> thePolySoils = new List<TNRestrictedSoil>();
            List<mapFieldSoils> theFieldSoils = getMapFieldSoilsList(field.ID);
            theFieldSoils = theFieldSoils.FindAll(f => f.PercentOfField >= 0.999999);
            foreach (mapFieldSoils soil in theFieldSoils)
            {
                if (String.IsNullOrWhiteSpace(soil.SoilSymbol)) continue;
                TNRestrictedSoil s = thePolySoils.Find(p => p.SoilName.Equals(soil.SoilSymbol));

                if (s == null)
                {
                    s = new TNRestrictedSoil();
                    s.SoilName = soil.SoilSymbol;
                    s.PercentOfField = soil.PercentOfField;
                    thePolySoils.Add(s);
                }
                else
                {
                    s.PercentOfField += soil.PercentOfField;
                }
            }
            thePolySoils = thePolySoils.OrderByDescending(o => o.PercentOfField).ToList();
            return thePolySoils;
        }

        private bool getNRestrictedSoilCodes(bool isCafo, Fields field, FieldRestrictions rest, List<TNRestrictedSoil> theNRestrictedSoils, bool for590, out string nSoil, out string nCode)
        {
            // Collects restriction codes for every soil in list order and picks at most one new
            // soil: the first restricted soil that is neither field symbol nor the stored symbol
            // for this mode. The mode symbol is the 590 symbol when for590 is set, the CAFO symbol
            // on a CAFO farm, and empty otherwise. Returns true when any code was found.
            string unknown = "None";
            string soilSymbol = "";
            if (for590) //if the data is for 590 decision tree, check the 590 restrictions
                soilSymbol = rest.NRestrictionSoilSymbol;
            else if (isCafo)
                soilSymbol = rest.CafoNRestrictionSoilSymbol;

            nSoil = "";
            nCode = "";
            List<string> delNSoils = new List<string>();
            List<string> nCodes = new List<string>();

            foreach (TNRestrictedSoil t in theNRestrictedSoils)
            {
                // Names are trimmed before the lookup and the comparisons; blank names and the
                // exact string None are skipped.
                string tempnSoil = t.SoilName.Trim();
                if (!String.IsNullOrWhiteSpace(tempnSoil))
                {
                    if (tempnSoil.Equals(unknown))
                        continue;
                    // The lookup is keyed by state, county, soil and the 590/CAFO choice, and its
                    // result is upper-cased. A result of + or blank means no restriction, and that
                    // soil is ignored entirely, even as a candidate for nSoil.
                    string tempNRestriction = GetLookup.Data.getR2TechNoteSoilRestriction(field.StateAbbr, field.County, tempnSoil, for590).ToUpper();
                    if (tempNRestriction == "+" || String.IsNullOrWhiteSpace(tempNRestriction))
                        continue;
                    // Each distinct code string is kept once; its letters are merged later by
                    // GetNRestrictionCode.
                    if (nCodes.IndexOf(tempNRestriction) < 0)
                        nCodes.Add(tempNRestriction);
                    //if the soil is the same as soil 1 (for590) or soil 2 (for590cafo) then we don't want to use it... because
                    //there is no need to change the N restricitons to the same thing they already are
                    if (!tempnSoil.Equals(field.SoilSymbol) && !tempnSoil.Equals(field.SoilSymbolAg) && (!tempnSoil.Equals(soilSymbol)) && !delNSoils.Contains(tempnSoil))
                    {
                        // Only the first qualifying soil sets nSoil. Later ones are still recorded
                        // in delNSoils, so a repeated symbol is never considered twice.
                        if (nSoil.Equals(unknown, StringComparison.OrdinalIgnoreCase) || String.IsNullOrWhiteSpace(nSoil))
                            nSoil = tempnSoil;
                        delNSoils.Add(tempnSoil);
                    }
                }
            }
            nCode = GetNRestrictionCode(nCodes);
            if (String.IsNullOrWhiteSpace(nSoil) && delNSoils.Count == 1)
            {
                nSoil = delNSoils[0];
            }
            // A soil equal to either field symbol is reported as None rather than as a new soil.
            if (nSoil.Equals(field.SoilSymbol) || nSoil.Equals(field.SoilSymbolAg))
            {
                nSoil = unknown;
            }
            return !String.IsNullOrWhiteSpace(nCode);
        }

        public string GetNRestrictionCode(List<string> theCodes)
        {
            // Takes the union of the letters W, R and P found in any code and emits them in the
            // fixed order W, R, P; duplicates and every other character are dropped. For example,
            // the list P and RW gives WRP, and an empty list gives an empty string.
            bool W = false;
            bool R = false;
            bool P = false;
            string nCode;
            for (int i = 0; i < theCodes.Count; ++i)
            {
                string nRestrictionCode = theCodes[i];
                if (nRestrictionCode.Contains("W")) W = true;
                if (nRestrictionCode.Contains("R")) R = true;
                if (nRestrictionCode.Contains("P")) P = true;
            }
            nCode = "";
            if (W) nCode += "W";
            if (R) nCode += "R";
            if (P) nCode += "P";
            return nCode;
        }
        public string GetNRestrictionCode(string nCode)
        { //had to reorder the string in the correct order
            // Same normalization for a single string, so RPW becomes WRP and WRW becomes WR.
            bool W = false;
            bool R = false;
            bool P = false;
            if (nCode.Contains("W")) W = true;
            if (nCode.Contains("R")) R = true;
            if (nCode.Contains("P")) P = true;
            nCode = "";
            if (W) nCode += "W";
            if (R) nCode += "R";
            if (P) nCode += "P";
            return nCode;
        }

        public void getNRestrictedSoilRestrictions(Farms farm, Fields field, FieldRestrictions rest, out string codes590, out string codesCafo)
        {
            // Computes both the 590 and the CAFO code straight from the county soil table, without
            // the exclusions that getNRestrictedSoilCodes applies. Every mapped soil, both field
            // symbols, any stored 590 symbol and, on a CAFO farm, the stored CAFO symbol are
            // looked up; rest is only read.
            List<TNRestrictedSoil> thePolySoils = GetMapSoils(field);
            string soil1 = field.SoilSymbolAg;
            TNRestrictedSoil t1 = thePolySoils.Find(f => f.SoilName.Equals(soil1));
            // Symbols missing from the mapped soils are appended so they are still looked up; a
            // symbol already in the list is not added twice.
            if (t1 == null)
            {
                t1 = new TNRestrictedSoil();
                t1.PercentOfField = 50;
                t1.SoilName = soil1;
                thePolySoils.Add(t1);
            }

            string soil2 = field.SoilSymbol;
            TNRestrictedSoil t2 = thePolySoils.Find(f => f.SoilName.Equals(soil2));
            if (t2 == null)
            {
                t2 = new TNRestrictedSoil();
                t2.PercentOfField = 10;
                t2.SoilName = soil2;
                thePolySoils.Add(t2);
            }

            string soilRs = rest.NRestrictionSoilSymbol;
            if (!SnapPlus.Utility.Parsers.Data.isEmptyOrNone(soilRs))
            {
                TNRestrictedSoil tRs = thePolySoils.Find(f => f.SoilName.Equals(soilRs));
                if (tRs == null)
                {
                    tRs = new TNRestrictedSoil();
                    tRs.PercentOfField = 10;
                    tRs.SoilName = soilRs;
                    thePolySoils.Add(tRs);
                }
            }

            string soilCafo = rest.CafoNRestrictionSoilSymbol;
            if (farm.IsCafo && !SnapPlus.Utility.Parsers.Data.isEmptyOrNone(soilCafo))
            {
                TNRestrictedSoil tCafo = thePolySoils.Find(f => f.SoilName.Equals(soilCafo));
                if (tCafo == null)
                {
                    tCafo = new TNRestrictedSoil();
                    tCafo.PercentOfField = 10;
                    tCafo.SoilName = soilCafo;
                    thePolySoils.Add(tCafo);
                }
            }

            codes590 = "";
            codesCafo = "";
            // Filters rows by county only, then matches each soil by MapSymbol with Find, so the
            // first row for a symbol is the one used. Every matched row adds its 590 and CAFO
            // strings whatever the farm's CAFO status, and both results are then normalized; for
            // example, R plus WR gives WR.
            List<SoilsData_R2Soils> theR2RestrictedSoils = LookupDataAccess.Data.SoilsData_R2SoilsList.FindAll(f => f.County.Equals(field.County));
            foreach (TNRestrictedSoil nsoil in thePolySoils)
            {
                SoilsData_R2Soils r2 = theR2RestrictedSoils.Find(f => f.MapSymbol.Equals(nsoil.SoilName));
                if (r2 != null)
                {
                    if (!String.IsNullOrWhiteSpace(r2.TechNoteRestrictions))
                        codes590 += r2.TechNoteRestrictions;
                    if (!String.IsNullOrWhiteSpace(r2.TechNoteRestrictionsCAFO))
                        codesCafo += r2.TechNoteRestrictionsCAFO;
                }
            }
            codes590 = GetNRestrictionCode(codes590);
            codesCafo = GetNRestrictionCode(codesCafo);
        }

        private List<TNRestrictedSoil> GetSelectedSoils(Fields field, FieldRestrictions rest, bool isCafo, List<TNRestrictedSoil> theMapSoils)
        {
            // Builds the candidate list in a fixed order: the Ag symbol, the field symbol, the
            // stored 590 symbol and, for CAFO farms, the stored CAFO symbol. Each takes its mapped
            // percent when that is above zero, otherwise a default of 40, 15, 10 and 10. The list
            // is not sorted, so this order decides which soil getNRestrictedSoilCodes picks first.
            // Equal symbols merge: if the Ag and field symbols are both X with no map entry, the
            // list holds one X at 55.
            List<TNRestrictedSoil> theNRestrictedSoils = new List<TNRestrictedSoil>();
            double defaultP = 40;
            TNRestrictedSoil t = theMapSoils.Find(s => s.SoilName.Equals(field.SoilSymbolAg));
            if (t != null && t.PercentOfField > 0)
                defaultP = t.PercentOfField;
            AddToNRestrictedSoilList(field.SoilSymbolAg, defaultP, ref theNRestrictedSoils);

            defaultP = 15;
            t = theMapSoils.Find(s => s.SoilName.Equals(field.SoilSymbol));
            if (t != null && t.PercentOfField > 0)
                defaultP = t.PercentOfField;
            AddToNRestrictedSoilList(field.SoilSymbol, defaultP, ref theNRestrictedSoils);

            defaultP = 10;
            t = theMapSoils.Find(s => s.SoilName.Equals(rest.NRestrictionSoilSymbol));
            if (t != null && t.PercentOfField > 0)
                defaultP = t.PercentOfField;
            AddToNRestrictedSoilList(rest.NRestrictionSoilSymbol, defaultP, ref theNRestrictedSoils);

            if (isCafo)
            {
                defaultP = 10;
                t = theMapSoils.Find(s => s.SoilName.Equals(rest.CafoNRestrictionSoilSymbol));
                if (t != null && t.PercentOfField > 0)
                    defaultP = t.PercentOfField;
                AddToNRestrictedSoilList(rest.CafoNRestrictionSoilSymbol, defaultP, ref theNRestrictedSoils);
            }
            return theNRestrictedSoils;
        }

        private bool AddToNRestrictedSoilList(string soilSymbol, double percent, ref List<TNRestrictedSoil> theNRestrictedSoils)
        {
            // Skips symbols that isEmptyOrNone rejects; an existing symbol has its percent
            // increased instead of being added again. Returns true only when a new entry was
            // created.
            bool added = false;
            if (!SnapPlus.Utility.Parsers.Data.isEmptyOrNone(soilSymbol))
            {
                TNRestrictedSoil t = theNRestrictedSoils.Find(s => s.SoilName.Equals(soilSymbol));
                //add the soil symbol and associated amount
                if (t == null)
                {
                    t = new TNRestrictedSoil();
                    t.SoilName = soilSymbol;
                    t.PercentOfField = percent;
                    theNRestrictedSoils.Add(t);
                    added = true;
                }
                else
                {
                    t.PercentOfField += percent;
                }
            }
            return added;
        }

        public string getNRestrictedSoilSymbols(Fields field, bool for590, out string nSoil)
        {
            // Loads the stored restrictions for the field and runs the main calculation without
            // forcing a clear; a missing record comes back as empty values through the null check
            // in getNRestrictedSoilRestrictions.
            nSoil = "";
            FieldRestrictions r = getFieldRestrictions(field.farmID, field.ID);
            return getNRestrictedSoilRestrictions(field, r, for590, false, out nSoil);
        }

        public bool AreRestrictions(FieldRestrictions obj)
        {
            Farms farm = getCurrentFarm();

            // A missing current farm is treated as non-CAFO.
            bool isCafo = false;
            if (farm != null)
                isCafo = farm.IsCafo;
            // The starting answer comes from the 590 restricted-soil check. Nothing below ever
            // sets it back to false, so the chain can only turn it on.
            bool needsrestrictions = CheckData.Data.hasNRestrictedSoil(obj, true);

            // A negative mask is replaced by the result of get590Mask or getCafoMask and written
            // back onto obj, so this check also updates the record it is given.
            if (obj.RestrictionMask590 < 0)
                obj.RestrictionMask590 = get590Mask(obj);
            if (obj.RestrictionMaskCafo < 0)
                obj.RestrictionMaskCafo = getCafoMask(obj);

            // The else-if chain stops at the first condition that holds. The CAFO block is reached
            // only when none of the 590 conditions matched, and the final mask-1024 check runs
            // only on non-CAFO farms.
            if (obj.RestrictionMask590 > 0)
                needsrestrictions = true;
            else if (obj.FracBedrock)
                needsrestrictions = true;
            else if (obj.LocalProhibition)
                needsrestrictions = true;
            else if (!String.IsNullOrWhiteSpace(obj.NRestriction))
                needsrestrictions = true;
            else if (!obj.NRestrictionSoilSymbol.Equals("None") && !String.IsNullOrWhiteSpace(obj.NRestrictionSoilSymbol))
                needsrestrictions = true;
            else if (obj.OtherConduit)
                needsrestrictions = true;
            else if (obj.Sinkhole)
                needsrestrictions = true;
            else if (obj.SWQMA)
                needsrestrictions = true;
            else if (obj.Well200)
                needsrestrictions = true;
            else if (obj.Well50)
                needsrestrictions = true;
            else if (obj.WinterSlope)
                needsrestrictions = true;
            else if (obj.NonMetallicMine)
                needsrestrictions = true;
            else if (obj.ConcentratedFlow)
                needsrestrictions = true;
            else if (SnapMath.isMaskKeySet(obj.RestrictionMask590, 4))
                needsrestrictions = true;
            else if (SnapMath.isMaskKeySet(obj.RestrictionMask590, 32))
                needsrestrictions = true;
            else if (SnapMath.isMaskKeySet(obj.RestrictionMask590, 64))
                needsrestrictions = true;
            else if (SnapMath.isMaskKeySet(obj.RestrictionMask590, 1))
                needsrestrictions = true;
            else if (SnapMath.isMaskKeySet(obj.RestrictionMask590, 128))
                needsrestrictions = true;
            else if (SnapMath.isMaskKeySet(obj.RestrictionMask590, 2))
                needsrestrictions = true;
            else if (isCafo)
            {
                // CAFO conditions: a positive CAFO mask, the CAFO flags, a CAFO restricted soil, a
                // W or R code whose matching soils flag is off, any CAFO code, a stored CAFO soil
                // symbol other than None, or mask key 256.
                if (obj.RestrictionMaskCafo > 0)
                    needsrestrictions = true;
                else if (obj.CafoSWQMA)
                    needsrestrictions = true;
                else if (obj.CafoDrainsTo303dWaters)
                    needsrestrictions = true;
                else if (CheckData.Data.hasNRestrictedSoil(obj, false))
                    needsrestrictions = true;
                else if (obj.CafoNRestriction.Contains("W") && !obj.CafoWSoils)
                {
                    needsrestrictions = true;
                }
                else if (obj.CafoNRestriction.Contains("R") && !obj.CafoRSoils)
                {
                    needsrestrictions = true;
                }
                else if (!String.IsNullOrWhiteSpace(obj.CafoNRestriction))
                    needsrestrictions = true;
                else if (!obj.CafoNRestrictionSoilSymbol.Equals("None") && !String.IsNullOrWhiteSpace(obj.CafoNRestrictionSoilSymbol))
                    needsrestrictions = true;
                else if (SnapMath.isMaskKeySet(obj.RestrictionMaskCafo, 256))
                    needsrestrictions = true;
            }
            else if (SnapMath.isMaskKeySet(obj.RestrictionMask590, 1024))
                needsrestrictions = true;
            return needsrestrictions;
        }

        public bool AreRestrictionsEqual(FieldRestrictions fr1, FieldRestrictions fr)
        {
            // Returns false when either record is null, including when both are.
            if (fr1 == null || fr == null)
                return false;
            bool bNotEqual = false;

            // CAFO fields are compared only when the current farm is CAFO; the shared fields below
            // are always compared. Strings are compared with ordinal, case-sensitive Equals.
            if (Data.getCurrentFarm().IsCafo)
            {
                bNotEqual = !fr1.CafoDrainsTo303dWaters.Equals(fr.CafoDrainsTo303dWaters)
              || !fr1.CafoNRestriction.Equals(fr.CafoNRestriction) || !fr1.CafoNRestrictionSoilSymbol.Equals(fr.CafoNRestrictionSoilSymbol)
              || !fr1.CafoSWQMA.Equals(fr.CafoSWQMA) || !fr1.CafoWSoils.Equals(fr.CafoWSoils)
              || !fr1.RestrictionMaskCafo.Equals(fr.RestrictionMaskCafo) 
              || !fr1.RestrictionMaskConduitsCafo.Equals(fr.RestrictionMaskConduitsCafo);
            }

            bNotEqual = bNotEqual || !fr1.ConcentratedFlow.Equals(fr.ConcentratedFlow)
          || !fr1.FracBedrock.Equals(fr.FracBedrock) || !fr1.LocalProhibition.Equals(fr.LocalProhibition)
          || !fr1.NonMetallicMine.Equals(fr.NonMetallicMine) || !fr1.NRestriction.Equals(fr.NRestriction) || !fr1.NRestrictionSoilSymbol.Equals(fr.NRestrictionSoilSymbol)
          || !fr1.OtherConduit.Equals(fr.OtherConduit) 
          || !fr1.RestrictionMask590.Equals(fr.RestrictionMask590)
          || !fr1.RestrictionMaskConduits.Equals(fr.RestrictionMaskConduits)   || !fr1.RestrictionMaskWinter.Equals(fr.RestrictionMaskWinter)   
          || !fr1.Sinkhole.Equals(fr.Sinkhole) || !fr1.SWQMA.Equals(fr.SWQMA) || !fr1.Well200.Equals(fr.Well200)
          || !fr1.Well50.Equals(fr.Well50) || !fr1.WinterSlope.Equals(fr.WinterSlope);

            return !bNotEqual;
        }
        #endregion

        #region RELATIONSHIPS
        /// <summary>
        /// Each relationship getter filters an in-memory DataAccess list by the keys given in its
        /// comment; FindAll returns a new list, which is empty when nothing matches.
        /// </summary>
        public List<SnapPlus.DejaDAL.FarmFieldsXref> GetFromXRefList(Fields obj)
        {
            //<getter name="FarmFieldXrefList" collection="List" type="FarmFieldsXref" filter="f.fieldID.Equals(obj.ID)" relType="XRef" myKey="ID" theirKey="fieldID" />
            return DataAccess.Data.FarmFieldsXrefList.FindAll(f => f.fieldID.Equals(obj.ID));
        }

        public List<SnapPlus.DejaDAL.GroupFieldsXref> GetFromGroupXRefList(Fields obj)
        {
            //<getter name="GroupFieldXrefList" collection="List" type="GroupFieldsXref" filter="f.fieldID.Equals(obj.ID)" relType="XRef" myKey="ID" theirKey="fieldID" />
            return DataAccess.Data.GroupFieldsXrefList.FindAll(f => f.fieldID.Equals(obj.ID));
        }

        public List<SnapPlus.DejaDAL.CropCategoriesXref> GetFromXRefList(CropCategories obj)
        {
            //<getter name="CropCategoriesXrefList" collection="List" type="CropCategoriesXref" filter="f.cropCategoryID.Equals(obj.ID)" relType="XRef" myKey="ID" theirKey="cropCategoryID" />
            return DataAccess.Data.CropCategoriesXrefList.FindAll(f => f.cropCategoryID.Equals(obj.ID));
        }

        public List<SnapPlus.DejaDAL.NutrientDailyLogXref> GetFromXRefList(NutrientDailyLog obj)
        {
            //<getter name="NutrientDailyLogXrefList" collection="List" type="NutrientDailyLogXref" filter="f.dailyLogID.Equals(obj.ID)" relType="XRef" myKey="ID" theirKey="dailyLogID" />
            return DataAccess.Data.NutrientDailyLogXrefList.FindAll(f => f.dailyLogID.Equals(obj.ID));
        }

        public bool isDailyLogApp(Guid appID)
        {
            // Looks the xref up by the application ID alone, with Guid.Empty as the other key; any
            // match counts as a daily-log application.
            NutrientDailyLogXref xref = Data.getDailyLogXrefByAppID(Guid.Empty, appID);
            if (xref == null)
                return false;
            return true;
        }

        public bool isManureWinter(NutrientApps app)
        {
            // Winter manure means season code 1 and a source whose nutrient type is outside the
            // grazing group; this overload does not test the source class.
            NutrientSources s = getNutrientSource(app.farmID, app.sourceID);
            return app.SeasonCode.Equals(1) && !GetLookup.Data.isGrazingGroup(s.nutrientType);
        }
        public bool isManureWinter(string sourceClass, int seasonCode, Guid sourceID)
        {
            // Only source class code 0 can be winter manure; any other class returns false before
            // the source is loaded.
            int s = SnapPlus.Utility.Lists.Data.getSourceClassCode(sourceClass);
            if (!s.Equals(0))
                return false;

            NutrientSources src = getNutrientSource(getCurrentFarmID(), sourceID);
            return seasonCode.Equals(1) && !GetLookup.Data.isGrazingGroup(src.nutrientType);
        }

        public bool isManureWinter(RotationApps app)
        {
            // Same test as the overload above, using the rotation app's own source class, farm and
            // source.
            int s = SnapPlus.Utility.Lists.Data.getSourceClassCode(app.SourceClass);
            if (!s.Equals(0))
                return false;
            NutrientSources src = getNutrientSource(app.farmID, app.sourceID);
            return app.SeasonCode.Equals(1) && !GetLookup.Data.isGrazingGroup(src.nutrientType);
        }

        public List<SnapPlus.DejaDAL.FertilizerSources> GetFromSourceList(FertilizerNames obj)
        {
            //<getter name="SourceList" collection="List" type="FertilizerSources" filter="f.farmID.Equals(obj.farmID) &amp;&amp; f.fertilizerID.Equals(obj.ID)" relType="Child" myKey="ID" theirKey="fertilizerID" />
            return DataAccess.Data.FertilizerSourcesList.FindAll(f => (f.farmID.Equals(obj.farmID) && f.fertilizerID.Equals(obj.ID)));
        }

        public List<SnapPlus.DejaDAL.FertilizerApps> GetFromAppsList(FertilizerSources obj)
        {
            //<getter name="AppsList" collection="List" type="FertilizerApps" filter="f.farmID.Equals(obj.farmID) && f.sourceID.Equals(obj.ID)" relType="Child" myKey="ID" theirKey="sourceID" />
            return DataAccess.Data.FertilizerAppsList.FindAll(f => (f.farmID.Equals(obj.farmID) && f.sourceID.Equals(obj.ID)));
        }

        public List<SnapPlus.DejaDAL.BiosolidSources> GetFromBioList(NutrientSources obj)
        {
            //<getter name="BioList" collection="List" type="BiosolidSources" filter="f.farmID.Equals(obj.farmID) && f.sourceID.Equals(obj.ID)" relType="Child" myKey="ID" theirKey="sourceID" />
            return DataAccess.Data.BiosolidSourcesList.FindAll(f => (f.farmID.Equals(obj.farmID) && f.sourceID.Equals(obj.ID)));
        }

        public List<SnapPlus.DejaDAL.NutrientSources> GetFromSourceList(NutrientNames obj)
        {
            //<getter name="SourceList" collection="List" type="NutrientSources" filter="f.farmID.Equals(obj.farmID) &amp;&amp; f.nutrientID.Equals(obj.ID)" relType="Child" myKey="ID" theirKey="nutrientID" />
            return DataAccess.Data.NutrientSourcesList.FindAll(f => (f.farmID.Equals(obj.farmID) && f.nutrientID.Equals(obj.ID)));
        }

        public List<SnapPlus.DejaDAL.NutrientApps> GetFromAppsList(NutrientSources obj)
        {
            //<getter name="AppsList" collection="List" type="NutrientApps" filter="f.farmID.Equals(obj.farmID) &amp;&amp; f.sourceID.Equals(obj.ID)" relType="Child" myKey="ID" theirKey="sourceID" />
            return DataAccess.Data.NutrientAppsList.FindAll(f => (f.farmID.Equals(obj.farmID) && f.sourceID.Equals(obj.ID)));
        }

        /// <summary>
        /// Daily-log entries are matched by their sourceID against the xref's nutrientAppID.
        /// </summary>
        public List<SnapPlus.DejaDAL.NutrientDailyLog> GetFromLogList(NutrientDailyLogXref obj)
        {
            //<getter name="LogList" collection="List" type="NutrientDailyLog" filter="f.farmID.Equals(obj.farmID) &amp;&amp; f.sourceID.Equals(obj.nutrientAppID)" relType="Child" myKey="ID" theirKey="sourceID" />
            return DataAccess.Data.NutrientDailyLogList.FindAll(f => (f.farmID.Equals(obj.farmID) && f.sourceID.Equals(obj.nutrientAppID)));
        }

        public List<SnapPlus.DejaDAL.SoilTestSamples> GetFromTestList(SoilTests obj)
        {
            //<getter name="TestList" collection="List" type="SoilTestSamples" filter="f.farmID.Equals(obj.farmID) &amp;&amp; f.testID.Equals(obj.ID)" relType="Parent" myKey="ID" theirKey="testID" />
            return DataAccess.Data.SoilTestSamplesList.FindAll(f => (f.farmID.Equals(obj.farmID) && f.testID.Equals(obj.ID)));
        }

        /// <summary>
        /// These name lookups return the first entry that matches on both farm and ID, or any entry
        /// with the same Name on any farm, because &amp;&amp; binds tighter than ||; they return
        /// null when nothing matches.
        /// </summary>
        public SnapPlus.DejaDAL.FertilizerNames GetFromNamesList(FertilizerSources obj)
        {
            //<getter name="NamesList" collection="List" type="FertilizerNames" filter="f.farmID.Equals(obj.farmID) &amp;&amp; f.ID.Equals(obj.fertilizerID) || f.Name.Equals(obj.fertilizerName)" relType="XRef" myKey="fertilizerID" theirKey="ID" />
            return DataAccess.Data.FertilizerNamesList.Find(f => ((f.farmID.Equals(obj.farmID) && f.ID.Equals(obj.fertilizerID)) || (f.Name.Equals(obj.fertilizerName))));
        }
        public LimeNames GetFromNamesList(LimeSources obj)
        {
            //<getter name="NamesList" collection="List" type="LimeNames" filter="f.farmID.Equals(obj.farmID) &amp;&amp; f.ID.Equals(obj.limeID) || f.Name.Equals(obj.limeName)" relType="XRef" myKey="limeID" theirKey="ID" />
            return DataAccess.Data.LimeNamesList.Find(f => ((f.farmID.Equals(obj.farmID) && f.ID.Equals(obj.limeID)) || (f.Name.Equals(obj.limeName))));
        }

        public SnapPlus.DejaDAL.NutrientNames GetFromNamesList(NutrientSources obj)
        {
            //<getter name="NamesList" collection="List" type="NutrientNames" filter="f.farmID.Equals(obj.farmID) &amp;&amp; f.ID.Equals(obj.nutrientID) || f.Name.Equals(obj.nutrientName)" relType="XRef" myKey="nutrientID" theirKey="ID" />
            return DataAccess.Data.NutrientNamesList.Find(f => ((f.farmID.Equals(obj.farmID) && f.ID.Equals(obj.nutrientID)) || (f.Name.Equals(obj.nutrientName))));
        }

        public List<SnapPlus.DejaDAL.RotationApps> GetFromRotAppsListIfLast(FertilizerSources obj)
        {
            List<SnapPlus.DejaDAL.RotationApps> objList = new List<SnapPlus.DejaDAL.RotationApps>();
            //first make sure this is the last fert with that name in the farm - if so, then we can delete rotation apps
            List<FertilizerSources> theSrcs = DataAccess.Data.FertilizerSourcesList.FindAll(f => f.farmID.Equals(obj.farmID) && f.fertilizerName.Equals(obj.fertilizerName));
            // Rotation apps are returned only when at most one fertilizer source in the farm has
            // this name; otherwise the empty list is returned, since other sources still use that
            // name.
            if (theSrcs.Count > 1) return objList;

            // Selects rotation apps on this farm whose SourceClass equals entry 1 of
            // NutrientClassStr and that refer to this source by ID or by fertilizer name.
            string sourceClass = SnapPlus.Utility.Lists.Data.NutrientClassStr[1];
            objList = DataAccess.Data.RotationAppsList.FindAll(f => (f.farmID.Equals(obj.farmID) && f.SourceClass.Equals(sourceClass) && (f.sourceID.Equals(obj.ID) || f.sourceName.Equals(obj.fertilizerName))));
            return objList;
        }
        #endregion
    }
}
