/*
 * Creates P-trade input parameters as a copy of PI model inputs, so the P-trade manager can hand
 * PI inputs to its own model types.
 */
using System;
using System.Reflection;
using SnapPlus.DejaDAL;

namespace SnapPlus.Models
{
    public class PTradeInputParams : PIInputParams
    {
        public PTradeInputParams() : base()
        {
            return;
        }  // end constructor


        public PTradeInputParams(PIInputParams inputParams) : this()
        {
            Type pTradeInputParamsType = this.GetType();

            // Copies public fields by name; properties are not copied, and reference values such
            // as lists are shared with the source.
            foreach (FieldInfo fieldInfo in inputParams.GetType().GetFields())
            {
                if (fieldInfo.Name == "Input")
                {
                    continue;
                }
                if (fieldInfo.Name == "R2AnnualResult")
                {
                    continue;
                }

                object fieldValue = fieldInfo.GetValue(inputParams);

                FieldInfo thisFieldInfo = pTradeInputParamsType.GetField(fieldInfo.Name);
                // A name missing here or a type mismatch makes SetValue throw; the error is
                // ignored and that field keeps its default.
                try
                {
                    thisFieldInfo.SetValue(this, fieldValue);
                }
                catch (Exception e)
                {
                    string msg = e.Message;
                }

            }  

        }  // end constructor


    }  // end class

}  // end namespace
