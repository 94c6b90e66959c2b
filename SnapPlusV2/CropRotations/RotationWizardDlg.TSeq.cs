/*
 * Adds a private nested enumeration, TSeq, to the rotation wizard form; being a partial class, it
 * shares its scope with the form's other members, and nothing shown here reads or sets it.
 */
using System.Windows.Forms;
using SnapPlus.DAL;
using SnapPlus.DAL.Controls;
using SnapPlus.DAL.Properties;
using SnapPlus.DejaDAL;
using SnapPlus.Models.Exerciser;
using SnapPlus.Models.LimeRec;
using SnapPlus.Models.ModelBase;
using SnapPlus.Models.NutBal;
using SnapPlus.Models.Util;
using SnapPlus.Syslog;
using SnapPlus.Utility;
using SnapPlusV2.CropRotations;
using SnapPlusV2.Tabs;
using SW.Entities;
using TurboReportsV4;
using SnapPlus.Models.ModelBase.IO;
using SnapPlus.Models.ModelBase.Models;
using SnapPlus.DataBases;
using SnapPlusV2.Events;
using SnapPlus.Events;
using SnapPlus.UtilityDBConverter.Test;
using System.Net.Mail;
using System.Net.Mime;
using SnapPlus.Models.DisplayResults;
using SnapPlus.Models.Results;
using SnapPlus.UI.Util;
using SystemData;
using static SnapPlusV2.CropRotations.PropertiesDlg;
using System.Runtime.Remoting.Messaging;
using System.IO.Compression;
using Common_Core_Classes;
using SnapPlusV2.Validations;
using ReusableCode;

namespace SnapPlusV2.CropRotations {
    public partial class RotationWizardDlg : Form {
    /// <summary>
    /// Unknown comes first, so it has the value 0 and is what default(TSeq) or an unset field
    /// holds; the rest follow as 1 through 6 in order, so reordering them changes any stored or
    /// cast integer values.
    /// </summary>
    private enum TSeq { Unknown, AddData, ChangeData, CopyCropping, DeleteData, EditData, EditMRTN }
    }
}
