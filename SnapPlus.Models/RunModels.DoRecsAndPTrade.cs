/*
 * Runs the precision recs and PTrade models for offline farm fields and returns each field's
 * results. Each call builds a new model manager in a class-level field, copies the partial class's
 * settings onto it (ForceUpdate or the passed update type, PlanYear, SoilLossOnlyMode),
 * initialises it for the farm and field, runs an update, and then takes the field's entry from the
 * manager's Results by field ID. If no entry is found, the caller gets an empty dictionary. The
 * PTrade list overload repeats the single-field run for each field.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Syslog = SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus.Models
{
    /// <summary>
    /// This class provides the interface for all the individual calcs for running snapplus.
    /// </summary>
    public partial class RunModels : AbstractSnapPlusModel
    {
        #region "Model Running"

        #region PrecisionRecs

        /// <summary>
        /// Run Precision Recs for an offline single field
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="field"></param>
        public Dictionary<int, SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>> DoPrecisionRecsModel(DejaDAL.Farms farm, DejaDAL.Fields field)
        {
            // Stays empty unless the manager produces a result for this field, so every early
            // return hands back an empty dictionary.
            Dictionary<int, SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>> res = new Dictionary<int, SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>>();

            // The manager is replaced on every call, so after this method the field holds only
            // this field's run.
            precisionRecsModelManager = new PrecisionRecsModelManager();
            // Settings go on before ModelInit and UpdateAll so that both see them.
            precisionRecsModelManager.ForceUpdate = ForceUpdate;
            precisionRecsModelManager.PlanYear = PlanYear;

            // Logging context for init failures; this dereferences farm.Name and field.Name before
            // any try, so a null farm or field throws to the caller.
            string fn = "DoPrecisionRecsModel(" + farm.Name + ", " + field.Name + ")";
            string fieldName = "na";
            try
            {
                fieldName = field.Name;
                precisionRecsModelManager.ModelInit(farm, field);
            }
            catch (Exception e)
            {
                // A failed init is logged and the empty result returned; UpdateAll is never run on
                // a half-initialised manager.
                Syslog.Log.WriteEntry(e.Message, fn, Syslog.Log.Error);
                return res;
            }
            try
            {
                List<DejaDAL.Fields> fields = new List<DejaDAL.Fields>();
                fields.Add(field);
                // UpdateAll takes a list, so the single field is wrapped in a one-item list.
                precisionRecsModelManager.UpdateAll(farm, fields);

                // Results is keyed by field ID; a missing key is logged but is not an exception,
                // and the empty dictionary is returned.
                if (precisionRecsModelManager.Results.ContainsKey(field.ID))
                {
                    res = precisionRecsModelManager.Results[field.ID];
                }
                else
                {
                    Syslog.Log.WriteEntry(field.Name + ": result not found-" + field.ID, "DoPrecisionRecsModel(farm, field)", Syslog.Log.Error);
                }
            }

            catch (Exception ex)
            {
                // Update failures are logged with the field name and swallowed.
                Syslog.Log.WriteEntry(ex.Message, "DoPrecisionRecsModel:: UpdateAll(" + fieldName + ")", Syslog.Log.Error);
                return res;
            }

            return res;
        }

        /// <summary>
        /// A simple pass through method
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="field"></param>
        /// <param name="forceUpdate"></param>
        /// <returns></returns>
        public Dictionary<int, SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>> DoPrecisionRecsModel(DejaDAL.Farms farm, DejaDAL.Fields field, ModelUpdateType forceUpdate)
        {
            Dictionary<int, SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>> res = new Dictionary<int, SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>>();

            // As in the other overload, PlanYear is copied onto this manager.
            precisionRecsModelManager = new PrecisionRecsModelManager();
            // Uses the passed update type instead of the class's ForceUpdate setting.
            precisionRecsModelManager.ForceUpdate = forceUpdate;
            precisionRecsModelManager.PlanYear = PlanYear;
            // Outside the try, so an exception from ModelInit reaches the caller instead of being
            // logged.
            precisionRecsModelManager.ModelInit(farm, field);

            try
            {
                List<DejaDAL.Fields> fields = new List<DejaDAL.Fields>();
                fields.Add(field);
                precisionRecsModelManager.UpdateAll(farm, fields);

                if (precisionRecsModelManager.Results.ContainsKey(field.ID))
                {
                    res = precisionRecsModelManager.Results[field.ID];
                }
                else
                {
                    Syslog.Log.WriteEntry(field.Name + ": result not found-" + field.ID, "DoPrecisionRecsModel(farm, field, forceUpdate)", Syslog.Log.Error);
                }
            }

            catch (Exception ex)
            {
                // Unlike the other overload there is no early return here, but both paths end by
                // returning res.
                Syslog.Log.WriteEntry(ex.Message, "DoPrecisionRecsModel(farm, field, forceUpdate)", Syslog.Log.Error);
            }

            return res;

        }

        #endregion

        #region PTrade

        /// <summary>
        /// Run PTrade for a list of offline fields from the start year
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="fields"></param>
        /// <param name="startYear"></param>
        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>> DoPTradeModel(DejaDAL.Farms farm, List<DejaDAL.Fields> fields, int startYear)
        {
            // An empty field list gives an empty dictionary; fields sharing an ID overwrite
            // earlier entries, so the last one wins.
            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>> res = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>>();

            foreach (DejaDAL.Fields f in fields) 
            {
                // Each field gets its own manager run, so pTradeModelManager ends up holding the
                // last field's manager.
                res[f.ID] = DoPTradeModel(farm, f, startYear);            
            }

            return res;
        }


        /// <summary>
        /// Run PTrade for an offline single field from the start year
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="field"></param>
        /// <param name="startYear"></param>
        public Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> DoPTradeModel(DejaDAL.Farms farm, DejaDAL.Fields field, int startYear)
        {
            Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> res = new Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>();

            // The start year is passed both to the constructor and to ModelInit.
            pTradeModelManager = new PTradeModelManager(startYear);
            pTradeModelManager.ModelInit(farm, field, startYear);

            // Unlike precision recs, these settings are applied after ModelInit and before Update.
            pTradeModelManager.ForceUpdate = ForceUpdate;
            pTradeModelManager.SoilLossOnlyMode = SoilLossOnlyMode;

            // There is no try here, so exceptions from ModelInit or Update reach the caller, and
            // from the list overload they stop the loop.
            pTradeModelManager.Update();

            if (pTradeModelManager.Results.ContainsKey(field.ID))
            {
                res = pTradeModelManager.Results[field.ID];
            }

            return res;
        }

        #endregion
        #endregion
    }

	/// <summary>
	/// Signature for handlers that receive a ModelCountChangedEventArgs with the sending object.
	/// </summary>
	public delegate void ModelCountChangedEventHandler(object sender, ModelCountChangedEventArgs e);


}
