/*
 * Builds P-trade results from PI results by copying public fields by name, then adds PTP, which
 * the manager fills in as phosphorus for the whole field.
 */
using System;
using System.Reflection;
using SnapPlus.DejaDAL;

namespace SnapPlus.Models
{
    public class PTradeResultParams : PIResultParams
    {
        /// <summary>
        /// Pounds per field: TotalPI (lb/ac) times field acres, set by the manager after the copy.
        /// </summary>
        public double PTP;

        public PTradeResultParams() : base()
        { 
        
        }  // end constructor


        public PTradeResultParams(PIResultParams resultParams) : this()
        {
            Type pTradeParamType = this.GetType();

            foreach( FieldInfo fieldInfo in resultParams.GetType().GetFields() )
            {
                if( fieldInfo.Name == "Input" )
                {
                    continue;
                }

                object fieldValue = fieldInfo.GetValue( resultParams );

                FieldInfo thisFieldInfo = pTradeParamType.GetField( fieldInfo.Name );
                try
                {
                    thisFieldInfo.SetValue( this, fieldValue );
                }
                catch(Exception e)
                {
                    string msg = e.Message;
                    continue;
                }

            }  // end field loop


            // Input is skipped in the loop and set here from Clone of the source's input, instead
            // of sharing the source's reference.
            this.Input = (PIInputParams)resultParams.Input.Clone();
            
        }  // end constructor

    }  // end class

}  // end namespace
