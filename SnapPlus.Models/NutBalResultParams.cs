/*
 * Holds the results of a nutrient balance as public fields: N, P2O5 and K2O amounts, plus three
 * integer fields. The input constructor seeds only the carryover values, and the other fields
 * start at zero. DumpToText lists every public field by reflection as aligned name/value lines,
 * and Clone returns a shallow copy.
 */
using System;
using System.Linq;

namespace SnapPlus.Models
{
    public class NutBalResultParams
    {
        public double RecN;
        public double RecP2O5;
        public double RecK2O;
        public double RecCrop2N;
        public double RecCrop2P2O5;
        public double RecCrop2K2O;
        public double PriorCarryoverP2O5;
        public double PriorCarryoverK2O;
        public double CropRemovalN;
        public double CropRemovalP2O5;
        public double CropRemovalK2O;
        public double BalP2O5;
        public double BalK2O;
        public double Prior1LegumeCreditN;
        public double Prior2ManureCreditN;
        public double Prior2ManureCreditP2O5;
        public double Prior2ManureCreditK2O;
        public double Prior1ManureCreditN;
        public double Prior1ManureCreditP2O5;
        public double Prior1ManureCreditK2O;
        public double PlanManureCreditN;
        public double PlanManureCreditP2O5;
        public double PlanManureCreditK2O;
        public double PlanFertCreditN;
        public double PlanFertCreditP2O5;
        public double PlanFertCreditK2O;
        public double TotalNeedsN;
        public double TotalNeedsP2O5;
        public double TotalNeedsK2O;
        public double TotalCreditsN;
        public double TotalCreditsP2O5;
        public double TotalCreditsK2O;
        public double NetRecN;
        public double NetRecP2O5;
        public double NetRecK2O;
        public double CarryoverP2O5;
        public double CarryoverK2O;
        public int CropDemandPK;
        public int SoilInterpK;
        public int SoilInterpP;

        public NutBalResultParams() { }

        /// <summary>
        /// Only the two carryover fields are copied from the input parameters; every other field
        /// keeps its default of zero.
        /// </summary>
        public NutBalResultParams(SnapPlusModelInput<NutBalInputParams> input)
        {
            this.CarryoverP2O5 = input.Params.CarryoverP2O5;
            this.CarryoverK2O = input.Params.CarryoverK2O;
        }

        public string DumpToText()
        {
            string output = "";

            string newLine = "\r\n";
            // GetFields with no binding flags returns the public fields, and the reflection API
            // does not promise that they come back in declaration order.
            System.Reflection.FieldInfo[] fi = (this.GetType()).GetFields();
            // Holds the length of the longest field name; here that is "Prior2ManureCreditP2O5",
            // at 22 characters.
            int maxWidth = 0;
            foreach (System.Reflection.FieldInfo fld in fi)
            {
                maxWidth = Math.Max(maxWidth, fld.Name.Length);
            }
            foreach (System.Reflection.FieldInfo fld in fi)
            {
                object val = fld.GetValue(this);
                // A positive width right-aligns the name, so "RecN" is padded with 18 leading
                // spaces to 22 characters, and the trailing space separates it from the value.
                string key = String.Format("{0," + maxWidth.ToString() + "} ", fld.Name);

                if (val != null)
                {
                    output += key + ((val != null) ? val.ToString() : "") + newLine;
                }
            }
            return output;
        }

        public object Clone()
        {
            // The copy is shallow, but every field is a double or an int, so changing the copy
            // leaves the original unchanged.
            return this.MemberwiseClone();
        }
    }
}
