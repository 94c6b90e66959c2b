/*
 * Marks a failure to set up P-trade model input: ModelInit wraps any setup error in it, and
 * UpdateAll catches it to record that field as failed and go on.
 */
using System;
using System.Runtime.Serialization;

namespace SnapPlus.Models
{
    public class PTradeModelInputException : ApplicationException
    {
        public PTradeModelInputException() : base()
        {

        }  // end constructor

        public PTradeModelInputException(string message) : base(message)
        {

        }  // end constructor

        public PTradeModelInputException(string message, Exception inner) : base(message, inner)
        {

        }  // end constructor

        protected PTradeModelInputException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }  // end constructor

    }  // end class

}  // end namespace
