/*
 * Declares callback signatures for field selection and county name lists, returning int.
 */
using System.Collections.Generic;
using SnapPlus.DejaDAL;
namespace SnapPlusV2.Tabs
{
    public delegate int SnapMapControlCallbackSelectField(Fields theField);

    public delegate int SnapMapControlCallbackCounties(List<string> countyNames);

}
