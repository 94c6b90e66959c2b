// this is the formerly nutrient grazing tab
namespace SnapPlusV2.Tabs
{
    /// <summary>
    /// Single shared instance, reached through Data.
    /// </summary>
    class NutrientGrazingHerdTab : SnapPlus.Abstract.AbstractSnapPlus
    {
        private bool Initialized = false;

        private const string exceptionHeader = "NutrientGrazingHerdTab exception: ";
        private const string className = "NutrientGrazingHerdTab: ";
        private static readonly NutrientGrazingHerdTab instance = new NutrientGrazingHerdTab();

        /// <summary>
        /// The constructor is private.
        /// </summary>
        private NutrientGrazingHerdTab()
        {
        }

        /// <summary>
        /// <para>The instance of SnapPlus class is using a getter method to return the instance.</para>
        /// <para>SnapPlus.Data.</para>
        /// </summary>
        /// <value>C# get accessor for SnapPlus.Data interface.</value>
        public static NutrientGrazingHerdTab Data
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Initializes the tab once and returns whether it is initialized.
        /// </summary>
        public bool Init()
        {
            // Only the first call sets the flag. Every call returns true.
            if (!Initialized)
            {

                Initialized = true;
            }

            return Initialized;
        }
    }
}
