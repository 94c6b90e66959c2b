/*
 * Carries the farm, field and year identity plus the model-specific parameters that together
 * determine one model result. DumpToText uses reflection to render it as "name: value" lines and
 * then asks Params to render itself. Clone gives a shallow copy that a result can store.
 */
using System;
using SnapPlus.DejaDAL;

namespace SnapPlus.Models
{
    /// <summary>
    /// Put all the inputs in this object that generate a unieque result
    /// </summary>
    public class SnapPlusModelInput<Tinput> : AbstractSnapPlusModel
    {
        public String FarmName;
        public Guid FarmID;
        public String FieldName;
        public Guid FieldID;
        public int Year;
        public bool InRotation;
        public Guid CropYearID;
        public Tinput Params;
        public SnapPlusModelInput() { }
        public virtual SnapPlusModelInput<Tinput> GetModelInput() { return new SnapPlusModelInput<Tinput>(); }
        /// <summary>
        /// Both overloads build a new empty input instead of copying this one; the second only
        /// attaches the given parameters.
        /// </summary>
        public virtual SnapPlusModelInput<Tinput> GetModelInput(Tinput theParams)
        {
            SnapPlusModelInput<Tinput> mi;
            mi = new SnapPlusModelInput<Tinput>();
            mi.Params = theParams;
            return mi;
        }
        public virtual String DumpToText()
        {
            String resultText = "";
            String crlf = "\r\n";
            System.Reflection.FieldInfo[] fields = this.GetType().GetFields();
            int i = 0;
            foreach (System.Reflection.FieldInfo field in fields)
            {
                //------------------------------
                // skip the param collection
                //------------------------------
                if (field.Name == "Params" ||
                    field.Name == "FarmID" ||
                    field.Name == "FieldID" ||
                    field.Name == "CropYearID")
                    continue;

                object val = field.GetValue(this);
                // i stays 0, so the alignment {0,0} adds no padding and each line reads like
                // "FieldName: value".
                String paddedFieldName = String.Format("{0," + i.ToString() + "}: ", field.Name);
                // Only null strings are skipped; value fields such as Year and InRotation always
                // print, even when they are 0 or False.
                if (val != null)
                {
                    resultText += paddedFieldName + val.ToString() + crlf;
                }
            }
            if (Params != null)
            {
                // Tinput must expose a public parameterless DumpToText. Otherwise GetMethod
                // returns null and Invoke throws NullReferenceException.
                System.Reflection.MethodInfo miParamDumpToText = Params.GetType().GetMethod("DumpToText");
                resultText += miParamDumpToText.Invoke(Params, null) + crlf;
            }

            return resultText;
        }
        public virtual object Clone()
        {
            // Shallow copy: Params and the name strings are shared references between the original
            // and the copy.
            return this.MemberwiseClone();
        }
    }

}
