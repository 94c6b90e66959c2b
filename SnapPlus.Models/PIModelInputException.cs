/*
 * Signals a problem with PI model inputs; each constructor only passes its arguments to
 * ApplicationException, and the protected one rebuilds the exception from serialized data.
 */
using System;
using SnapPlus.Utility;
using SnapPlus.Abstract;

namespace SnapPlus.Models
{
    public class PIModelInputException : ApplicationException

    {
        public PIModelInputException()
        {
        }
        public PIModelInputException(string message)
            : base(message)
        {
        }
        public PIModelInputException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected PIModelInputException(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
