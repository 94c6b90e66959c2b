using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SnapPlus.DejaDAL;

namespace SnapPlusV2
{
    // The callbacks the screens call on their host (MainForm).

    /// <summary>A subfarm was added, deleted or changed.</summary>
    public delegate void SubfarmControlCallbackType(SubFarmNames subfarm);

    /// <summary>The fields of a subfarm were changed to the given field names.</summary>
    public delegate void SubfarmControlCallbackTypeUpdate(SubFarmNames subfarm, List<string> fieldNames);

    /// <summary>A group was added, deleted or changed.</summary>
    public delegate void GroupControlCallbackType(GroupNames group);

    /// <summary>The fields of a group were changed.</summary>
    public delegate void GroupControlCallbackTypeUpdate(GroupNames group);

    /// <summary>A status bar text from the daily log.</summary>
    public delegate void DailyLogCafoStatusBarTextCallbackType(string text);

    /// <summary>A status bar text from the soil test import.</summary>
    public delegate void SoilTestImportStatusBarTextCallbackType(string text);

    /// <summary>The model results of the shown crop year changed.</summary>
    public delegate void ModelResultsChangedCallbackType();

    /// <summary>Progress of a field import: the file being read and the percent done.</summary>
    public delegate void CallFieldImportProgress(string text, int percent);

    /// <summary>The soil test date of a crop year changed.</summary>
    public delegate void SoilTestDateChangedCallbackType(int cropYear, SoilTests soilTest);

    /// <summary>UserControlField asks for the name of the current subfarm (true) or group (false).</summary>
    public delegate string FieldControlCallbackCollectionNamesType(bool subfarm);

    /// <summary>UserControlField asks to make a group of the fields selected in the grid.</summary>
    public delegate void FieldControlCallbackCreateGroupType(DataGridView grid, List<Guid> fieldIDs);

    /// <summary>UserControlField asks to show the rotation status of the fields.</summary>
    public delegate void FieldControlCallbackDisplayRotationStatusType();
}
