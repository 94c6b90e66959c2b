/*
 * Generic base giving a record type a public List of that type; Equals and GetHashCode defer to
 * the object defaults.
 */
using System.Collections.Generic;

namespace SnapPlus.BasicDAL
{
    public class SnapPlusBase<T>
    {
        public List<T> List;

        public SnapPlusBase()
        {
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
