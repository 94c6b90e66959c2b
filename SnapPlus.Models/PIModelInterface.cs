using System.Collections.Generic;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.Models
{
    #region class PIModelInterface

    /// <summary>
    /// Static facade over one shared PIModel; every caller in the process sees the same model
    /// state, errors and CSV output.
    /// </summary>
    public static class PIModelInterface
    {
        #region Private members

        /// <summary>
        /// Stays non-null after the static constructor because no member assigns null again.
        /// </summary>
        private static PIModel p_PI = null;

        #endregion

        #region Constructor

        static PIModelInterface()
        {
            // Manual constructor
            p_PI = null;
            // Assigned here before any member runs, so the forwarding methods can use the instance
            // directly; checkPIModel is never called by them.
            p_PI = new PIModel();
        }

        #endregion

        #region Private methods

        private static void checkPIModel()
        {
            // Create the model instance if required
            if (p_PI == null) p_PI = new PIModel();
        }

        #endregion

        #region Public methods

        // Calculation of Adjusted Bray P1
        public static PIBrayResultParams calcAdjBrayP1(PIBrayInputParams inputs)
        {
            // Forward to local object
            return p_PI.calcAdjBrayP1(inputs);
        }

        // Initialisation (needs to be public)
        public static bool ModelInit(string DatabaseFile)
        {
            // Forward to local object
            return p_PI.Init(DatabaseFile);
        }

        // Set debug level manually
        public static void setDebugLevel(int theLevel)
        {
            // Verbosity is a global logging setting, so it affects all logging, not only this
            // model.
            Log.Verbosity = theLevel; // Manually set debug mode
        }

        // Error-handling methods
        public static string getPIModelErrorString(bool clearErrors)
        {
            // Forward to local object
            return p_PI.getPIModelErrorString(clearErrors);
        }      
        /// <summary>
        /// Passing true for clearErrors asks the model to clear its errors as well as return them.
        /// </summary>
        public static  List<string> getPIModelErrorList(bool clearErrors)
        {
            // Forward to local object
            return p_PI.getPIModelErrorList(clearErrors);
        }   

        // Access to PI's CSV output   
        public static  List<string> getCSVOutputList(bool clearErrors)
        {
            // Forward to local object
            return p_PI.getCSVOutputList(clearErrors);
        }   

        // Clear debug string
        public static void ClearDebugOutput()
        {
            // Forward to local object
            p_PI.ClearDebugOutput();
        }
        
        #endregion
    }
}
#endregion
