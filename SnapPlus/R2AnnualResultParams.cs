/*
 * Holds the results returned for one field and crop year as public fields, and renders them as a
 * text block for logging. DumpToText reads every public field by reflection, so a field added to
 * the class shows up in the dump with no other change.
 */
using System;
using System.Linq;

namespace SnapPlus
{
    [Serializable]
    public class R2AnnualResultParams
    {   // This structure is just the array of output results that are returned by the model 
        //   via the output parameter arg.  This is also a convenient place to store the values.
        public string Dates;
        public int CropYear;
        public Guid FieldID;
        public string SoilSymbol;
        public double SoilLoss;
        public string SedDeliveryNotes;
        public double SedDeliveryTotal;
        public double SedDeliveryClay;
        public double SedDeliverySilt;
        public double SedDeliverySand;
        public double SedDeliverySmallAgg;
        public double SedDeliveryLargeAgg;
        public double Residue;
        public double FrostFreeCN;
        public double FallCN;
        public double SpringCN;
        public double SummerCN;
        public double FallSurfaceCover;
        public double SpringSurfaceCover;
        public double SummerSurfaceCover;
        public double FallCanopyCover;
        public double SpringCanopyCover;
        public double SummerCanopyCover;
        public double SpringSurfaceResCov;

        public string DumpToText()
        {
            String retval = "";
            String CRLF = "\r\n";
            String pad = "\t";
            Type myType = this.GetType();
            string ClassName = this.GetType().Name;
            string Spaces = "";
            // Builds an underline of '=' as long as the class name, which is 20 characters for
            // this class.
            for (int i = 0; i < ClassName.Length; i++)
                Spaces += "=";
            retval += ("*** " + ClassName + " ***" + CRLF);
            retval += ("    " + Spaces + "    " + CRLF);
            retval += CRLF;
            retval += ("    R E S U L T S" + CRLF);
            retval += ("    =============" + CRLF);
            // GetFields with no binding flags returns only public fields, which here are all the
            // result fields.
            System.Reflection.FieldInfo[] fi = myType.GetFields();
            // Width is the longest field name, 19 for names such as SedDeliverySmallAgg, so the
            // {0,19} format right-aligns every name; Dates gets 14 leading spaces.
            int width = 0;
            foreach (System.Reflection.FieldInfo field in fi)
                width = Math.Max(width, field.Name.Length);
            foreach (System.Reflection.FieldInfo field in fi)
            {
                if (field.Name != "Input")                          // exclude the Input record from being output again
                {
                    object thatVal = field.GetValue(this);
                    ClassName = String.Format("{0," + width.ToString() + "}", field.Name);          // right justified
                    // Only the string fields Dates, SoilSymbol and SedDeliveryNotes can be null
                    // and be left out; the doubles, the int and the Guid always print, zero values
                    // included.
                    if (thatVal != null)
                        retval += ClassName + pad + (thatVal != null ? thatVal.ToString() : null) + CRLF;
                }
            }
            //we are done
            return retval;
        }
    } // EOClass
} // EONamespace
