namespace SnapPlus.SharedDAL
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using SnapPlus.SQL;

    /// <summary>
    /// Defines a base class from which SharedDAL objects inherit.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SnapPlusBase<T>
    {
        public List<T> List;

        public SnapPlusBase()
        { 
        }

        // Needed to get rid of FxCop warnings for violating rule CA1013: Overload operator equals on overriding value type 
        // still not clear why if this is empty it has to be public, but it works
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        // Needed to get rid of FxCop warnings for violating rule CA1013: Overload operator equals on overriding value type 
        // still not clear why if this is empty it has to be public, but it works
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }


}
