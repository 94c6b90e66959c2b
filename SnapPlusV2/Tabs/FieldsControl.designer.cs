using System.Collections.Generic;
using SnapPlus.DejaDAL;
namespace SnapPlusV2.Tabs
{

    /// <summary>
    /// Defines the callback types for field actions
    /// </summary>
    /// <param name="index">int - the index of the item in the listbox</param>
    /// <param name="oldName">string - the old field name before it was changed</param>
    /// <param name="theField">Fields - The field selected</param>
    public delegate int FieldsControlCallbackFieldNameType(int index, string oldName, Fields theField);
    public delegate int FieldsControlCallbackFieldNamesType(Fields theField, List<string> theNames, bool addNames);

}
