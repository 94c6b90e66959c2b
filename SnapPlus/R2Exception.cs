/*
 * Defines a serializable exception with the standard constructors; the protected one rebuilds it
 * from SerializationInfo during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace SnapPlus
{
    [Serializable]
    public class R2Exception : Exception
    {
        public R2Exception()
            : base()
        {

        }

        public R2Exception(String message)
            : base(message)
        {

        }

        public R2Exception(String message, Exception inner)
            : base(message, inner)
        {

        }

        protected R2Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }  // EOC
}
