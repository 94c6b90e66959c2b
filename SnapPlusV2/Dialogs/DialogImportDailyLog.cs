namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// The import dialog of the older daily log control (UserControlDailyLog), which imports
    /// manure logs only: DialogImportDailyLogPlus set to the manure class.
    /// </summary>
    public class DialogImportDailyLog : DialogImportDailyLogPlus
    {
        public DailyLogCafoStatusBarTextCallbackType callbackDailyLogImport
        {
            get { return callbackDailyLogPlusImport; }
            set { callbackDailyLogPlusImport = value; }
        }

        /// <param name="grazing">True imports grazing logs instead of manure logs.</param>
        public DialogImportDailyLog(bool grazing)
        {
            SetDefaultType(grazing ? 3 : 0);
        }
    }
}
