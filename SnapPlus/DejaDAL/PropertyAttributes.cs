using System;
using System.ComponentModel;
using System.Globalization;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// Place of a property in its category when a record is shown in a property grid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayOrderAttribute : Attribute
    {
        public DisplayOrderAttribute(int order, string category)
        {
            Order = order;
            Category = category;
        }

        public int Order { get; }
        public string Category { get; }
    }

    /// <summary>
    /// Whether a property may be edited when a record is shown in a property grid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IsReadOnlyAttribute : Attribute
    {
        public IsReadOnlyAttribute(bool isReadOnly)
        {
            IsReadOnly = isReadOnly;
        }

        public bool IsReadOnly { get; }
    }

    /// <summary>
    /// Converts a double to and from text with the invariant culture (decimal point), whatever the
    /// culture of the caller.
    /// </summary>
    public class CultureInvariantDoubleConverter : DoubleConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return base.ConvertFrom(context, CultureInfo.InvariantCulture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return base.ConvertTo(context, CultureInfo.InvariantCulture, value, destinationType);
        }
    }
}
