/*
 * A generic base that gives derived records a public List<T> field, initially null. Its Equals and
 * GetHashCode simply defer to object's reference-based versions.
 */
using System.Collections.Generic;

namespace SnapPlus.LookupDAL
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
