using System;
using System.Linq;
using System.Runtime.Serialization;

namespace SnapPlus.Models
{
    /// <summary>
    /// Derives from ApplicationException, so handlers catching R2Exception do not catch this one.
    /// </summary>
    public class ErosionModelInputException : ApplicationException
    {
        /// <summary>
        /// Stays 0 unless the (message, year) constructor is used, so 0 means no year was given.
        /// </summary>
        public int Year;
        #region ctor
        public ErosionModelInputException() : base() { }
        public ErosionModelInputException(string message) : base(message) { }
        public ErosionModelInputException(string message, System.Exception inner) : base(message, inner) { }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client. 
        protected ErosionModelInputException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public ErosionModelInputException(string message, int year) : base(message)
        {
            this.Year = year;
        }
        #endregion ctor

    }//EOC
} // EONamespace
