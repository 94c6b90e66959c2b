/*
 * Names the topic IDs of the program's help and opens a chosen topic. Each public constant holds
 * one topic ID as a string. SnapPlusHelp passes such an ID to Help.ShowHelp, and if that throws it
 * logs the error and returns the message instead of letting the exception escape. SnapHelpTopics
 * is a map from topic name to ID that the whole process shares. InitializeHelpTopics rebuilds it
 * from one of two hard-coded lists; the map is empty until that method runs, and each later call
 * replaces what the earlier call put there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Syslog = SnapPlus.Logging.Syslog;


namespace SnapPlus.Utility
{
    /// <summary>
    /// The only state is SnapHelpTopics; everything else is a const. Because C# bakes const values
    /// into the code that uses them at compile time, changing an ID here reaches other assemblies
    /// only after they are rebuilt.
    /// </summary>
    public static class HelpTopics
    {
        // ReSharper disable InconsistentNaming
        public const string IntroWhatIsSnapPlus = "101";
        /// <summary>
        /// IDs are kept as strings and passed unchanged as the topic object for
        /// HelpNavigator.TopicId. Their order in this file is not numeric: "113" comes before
        /// "141", which comes before "114". So don't assume the list is sorted when adding a new
        /// value.
        /// </summary>
        public const string IntroContactInformation = "102";
        public const string IntroMinimumRequirements = "103";
        public const string IntroSnapPlusBasics = "104";
        public const string IntroSnapPlusMenuItems = "105";
        public const string IntroHowToManageSnapPlusFiles = "106";
        public const string IntroTwelveStepsToDevelopingAPlan = "107";
        public const string IntroAboutSnapPlusFiles = "108";
        public const string IntroTheSevenSnapPlusScreens = "109";
        public const string IntroWhatToDoFirst = "110";
        public const string IntroSnapPlusMenuItemsSnapshot = "113";
        public const string IntroNewInThisVersion = "141";
        public const string IntroSnapPlusMenuImportExport = "142";
        /// <summary>
        /// This name lacks the Intro prefix but holds a 1xx value like its neighbours. Lookups in
        /// SnapHelpTopics match the exact key text, so a name's prefix matters only to readers.
        /// </summary>
        public const string SnapPlusUseInterface = "114";
        public const string IntroRotationWizardQuickGuide = "122";
        /// <summary>
        /// Both fill methods add this under the exact key "IntroRotationWizardQuickGuid2", so a
        /// caller must use that spelling to find it in SnapHelpTopics.
        /// </summary>
        public const string IntroRotationWizardQuickGuid2 = "123";
        public const string IntroChangeExistingCropDataOrApplications = "124";
        public const string IntroDeleteCropDataAndApplications = "125";
        public const string IntroEditRotationalSettingsForField = "126";
        public const string IntroEditMRTNDataForFields = "127";
        public const string IntroScreenByScreenNewFeatures = "128";
        public const string IntroSnapPlusMenuItemsSplitAField = "132";
        public const string IntroConvertSnapPlusDatabase = "134";
        public const string IntroHowToOpenASnapPlusDatabase = "135";
        /// <summary>
        /// From here to SetActualApplications the names have no Intro prefix, yet the values stay
        /// in the 1xx range ("139" to "149", plus "160" below). A value's block and a name's prefix
        /// don't always agree.
        /// </summary>
        public const string NutrientApplicationsBySeason = "139";
        public const string ManureAllocationWizard = "143";
        public const string FertilizerBlendCalculator = "144";
        /// <summary>
        /// "160" sits between "144" and "146" and is the highest 1xx value here. Nothing in this
        /// class requires the values to be contiguous or in order.
        /// </summary>
        public const string QuickFertilizerBlendCalculator = "160";
        public const string PIndexChart = "146";
        public const string SetActualApplications = "149";

        /// <summary>
        /// The Farm names use "201" to "204". All four are added to SnapHelpTopics by both fill
        /// methods under their own names.
        /// </summary>
        public const string FarmTheScreen = "201";
        public const string FarmUsingTheScreen = "202";
        public const string FarmNoteAboutCrops = "203";
        public const string FarmNoteAboutConcentratedFlow = "204";

        /// <summary>
        /// Field values run from "300" to "345" but are not in order; for example, "344" is
        /// assigned before "343". Check the whole 3xx range, including the SnapMap names below,
        /// before picking a new value.
        /// </summary>
        public const string FieldTheScreen = "300";
        public const string FieldEnteringFieldByHand = "301";
        public const string FieldEnteringFieldsWithSoilTest = "302";
        public const string FieldHowToAccessAndUseMaps = "305";
        public const string FieldHowToAccessAndUseMapsForWhatAreGeoPDFs = "306";
        public const string FieldSpreadingRestrictions = "328";
        public const string FieldSubFarmsAndGroups = "331";
        public const string FieldTableInformation = "332";
        public const string FieldUsingTheSubFarmsScreen = "333";
        public const string FieldUsingTheGroupsScreen = "334";
        /// <summary>
        /// Both fill methods add this constant under the key "FieldUsingTheScreenTiled", not under
        /// its own name. A lookup by nameof(FieldUsingTheScreenDrained) therefore finds no entry in
        /// SnapHelpTopics, while the key as written works in either mode.
        /// </summary>
        public const string FieldUsingTheScreenDrained = "335";
        public const string FieldUsingEasyGroupBuilder = "337";
        /// <summary>
        /// Neither fill method adds FieldSpreadableAcresScreen, FieldProblemsScreen,
        /// FieldSpreadableAcresVerified, FieldWhatIsDrained, FieldWhatIsVerified or
        /// FieldImportSpreadableAcres. To show one of them, pass the constant directly to
        /// SnapPlusHelp.
        /// </summary>
        public const string FieldSpreadableAcresScreen = "338";
        public const string FieldProblemsScreen = "339";
        public const string FieldUsingTheScreenVerified = "340";
        /// <summary>
        /// FieldSpreadableAcresVerified and FieldWhatIsVerified both hold "344", so both open the
        /// same topic. Any reverse table from ID to name would have to allow more than one name per
        /// ID.
        /// </summary>
        public const string FieldSpreadableAcresVerified = "344";
        public const string FieldWhatIsDrained = "343";
        public const string FieldWhatIsVerified = "344";
        public const string FieldImportSpreadableAcres = "345";

        /// <summary>
        /// SnapMap values fill "350" to "394" and share the 3xx range with the Field names above.
        /// The fill methods add most of them as one run, but SnapMapAcresTab is placed among the
        /// Farm entries.
        /// </summary>
        public const string SnapMapTheScreen = "350";
        public const string SnapMapsTab = "351";
        public const string SnapMapUsingTheSnapMapsTab = "352";
        public const string SnapMapImportingDataIntoSnapPlus = "353";
        public const string SnapMapFieldsTab = "354";
        public const string SnapMapSoilsTab = "355";
        public const string SnapMapRestrictionsTab = "356";
        public const string SnapMapFeaturesTab = "357";
        public const string SnapMapUnpinningTheSnapMapsTab = "358";
        public const string SnapMapTabControls = "359";
        public const string SnapMapAcresTab = "360";
        /// <summary>
        /// Neither fill method adds SnapMapAcresCAFOTab or SnapMapWhatIsLocked to SnapHelpTopics.
        /// They can be shown only by passing the constant straight to SnapPlusHelp.
        /// </summary>
        public const string SnapMapAcresCAFOTab = "361";
        public const string SnapMapWhatIsLocked = "362";
        public const string SnapMapTheSite = "375";
        public const string SnapMapUsingTheSnapMapsSite = "376";
        public const string SnapMapTheMap = "377";
        public const string SnapMapMapNavigation = "378";
        public const string SnapMapUsingTheTRSSearchTool = "379";
        public const string SnapMapUsingTheSoilIdentify = "380";
        public const string SnapMapLayerOptionsAndMeanings = "381";
        public const string SnapMap5FtContours = "382";
        public const string SnapMapCreatingAPDFOfTheMap = "383";
        public const string SnapMapFields = "384";
        public const string SnapMapMovingFieldsBetweenFarms = "385";
        public const string SnapMapDrawingFields = "386";
        public const string SnapMapEditingFields = "387";
        public const string SnapMapDeletingFields = "388";
        public const string SnapMapFeatures = "389";
        public const string SnapMapFeatureIcons = "390";
        public const string SnapMapDrawingFeatures = "391";
        public const string SnapMapDeletingFeatures = "392";
        public const string SnapMapEnablingJavascript = "393";
        public const string SnapMapSiteControls = "394";

        /// <summary>
        /// Soil test values jump from "406" to "426", and "402" is not assigned. The two fill
        /// methods add this group in different orders but with the same keys.
        /// </summary>
        public const string SoilTestTheScreen = "400";
        public const string SoilTestEnteringDataByHand = "401";
        public const string SoilTestImportData = "403";
        public const string SoilTestImportDataFromSpreadSheet = "404";
        public const string SoilTestImportDataFromTextFile = "405";
        public const string SoilTestTheDatabase = "406";
        public const string SoilTestUsingTheScreen = "426";
        public const string SoilTestImportDataEditing = "427";

        /// <summary>
        /// Besides the Nutrients names, the 5xx range holds the Grazing names ("529" to "531") and
        /// FertilizerCostCalculator ("537"). A new 5xx value has to be checked against all of
        /// these, not just the Nutrients prefix.
        /// </summary>
        public const string NutrientsTheScreen = "500";
        public const string NutrientsManureProductionEstimator = "504";
        public const string NutrientsNutrientSources = "507";
        public const string NutrientsAnimalUnitsCalculator = "508";
        public const string NutrientsEnteringBiosolids = "509";
        public const string NutrientsLivestockEstimator = "510";
        public const string NutrientsUsingTheScreen = "511";
        public const string NutrientsIntroEditManureSource = "523";
        public const string GrazingHerdSetup = "529";
        public const string GrazingAddHerd = "530";
        public const string GrazingEstimator = "531";

        /// <summary>
        /// The values here are not in order: "532", then "540", then "533". Keep each new one
        /// distinct from the rest of the 5xx range unless two names should open the same topic.
        /// </summary>
        public const string NutrientsCopyNutrientSources = "532";
        public const string NutrientsCopyManureProduction = "540";
        /// <summary>
        /// Only the by-index list adds NutrientsEditSharedFertilizers. After
        /// InitializeHelpTopics(false), SnapHelpTopics has no entry for it.
        /// </summary>
        public const string NutrientsEditSharedFertilizers = "533";
        public const string FertilizerCostCalculator = "537";
        public const string NutrientsEditManureNames = "535";
        public const string NutrientsManureAnalysis = "536";

        public const string NutrientSystems = "538";
        /// <summary>
        /// Neither fill method adds NutrientAddSource, NutrientsAddManure or
        /// NutrientEditMergeManureBiosolid. NutrientsLiquidWasteStorage ("544") is added only by
        /// the by-topic-ID list.
        /// </summary>
        public const string NutrientAddSource = "542";
        public const string NutrientsLiquidWasteStorage = "544";
        public const string NutrientsAddManure = "545";
        public const string NutrientEditMergeManureBiosolid = "546";

        /// <summary>
        /// The 6xx range holds the Cropping names along with ManagingLimeSources and
        /// LimeApplications. Several values in it are shared by two names, as noted below.
        /// </summary>
        public const string CroppingTheScreen = "600";
        public const string CroppingGettingStarted = "601";

        public const string CroppingTillageExplanations = "602";
        /// <summary>
        /// CroppingCropExplanations holds the same "601" as CroppingGettingStarted. Both fill
        /// methods add the literal "601" for these two keys rather than the constants, so changing
        /// either constant would leave the map entries unchanged.
        /// </summary>
        public const string CroppingCropExplanations = "601";
        public const string CroppingMRTNInformation = "603";
        public const string CroppingRotationWizard = "604";
        public const string CroppingRecommendation = "606";
        public const string CroppingRotationEditorAddNewSource = "607";
        public const string Cropping1stand2ndYearLegumeCredit = "608";
        public const string Cropping2ndAnd3rdYearManureCredit = "609";
        public const string CroppingAdjustedRecommendation = "610";
        public const string CroppingThisYearsManure = "611";
        public const string CroppingThisYearsFertilizer = "612";
        public const string CroppingTotalCreditsAndApplications = "613";
        public const string CroppingOverAndUnderUWRecommendation = "614";
        public const string CroppingAnnualTotalPI = "615";
        public const string CroppingAddCropAndNutrientsToField = "616";
        public const string CroppingChangeExistingCropsOrNutrients = "617";
        public const string CroppingDeleteCropAndNutrientsForField = "618";
        public const string CroppingEditRotationalSettingsForField = "619";
        public const string CroppingMRTNEditDataForField = "620";
        public const string CroppingUsingRotationEditor = "621";
        public const string CroppingUsingAddRotationNutrient = "622";
        public const string CroppingMRTNInformationGuidelinesForRatesCorn = "623";
        public const string CroppingGrazingNutrientRateCalculator = "624";
        public const string CroppingLimeRecommendation = "625";
        public const string CroppingRotationSummarySettings = "626";
        public const string CroppingP2O5AndK20Balance = "627";
        public const string CroppingIdentifyExcessiveNitrogen = "628";
        public const string CroppingManageInformationByRotation = "629";

        public const string CroppingMRTNInformationTable = "631";
        public const string CroppingExcessiveNitrogenOtherCrops = "632";
        public const string CroppingExcessiveNitrogenCornMaxNRate = "633";
        public const string CroppingExcessiveNitrogenLegumeCropMaxNRate = "634";
        public const string CroppingExcessiveNitrogenAvoidSummerFallN = "635";
        public const string CroppingContouringAndFilterStrips = "636";
        public const string CroppingContouringAndFilterStripsFilterStrips = "637";
        public const string CroppingRestrictionFlagging = "638";
        public const string CroppingUsingTheScreen = "639";
        public const string CroppingRestrictionFlaggingApplicationPlannerNote = "658";
        /// <summary>
        /// "679" is also held by CroppingGridInsertDeleteYearsAlt. The map entry for
        /// CroppingIntroAddDeleteCropYears uses the literal "679", not this constant, so the two
        /// can drift apart if one is edited.
        /// </summary>
        public const string CroppingIntroAddDeleteCropYears = "679";
        public const string CroppingAGuideToCropAbbreviations = "660";


        public const string CroppingMRTNInformationTableWheat = "661";
        public const string CroppingBiosolidApplicationRate = "668";
        /// <summary>
        /// These two lime names carry no Cropping prefix but hold 6xx values ("669", "670"). Both
        /// fill methods add them among the 1xx entries, ahead of the Farm group.
        /// </summary>
        public const string ManagingLimeSources = "669";
        public const string LimeApplications = "670";
        public const string CroppingGridEdit = "671";
        public const string CroppingGridInsertDeleteYears = "672";
        /// <summary>
        /// Neither fill method adds this name. It opens the same topic as
        /// CroppingIntroAddDeleteCropYears because both resolve to "679".
        /// </summary>
        public const string CroppingGridInsertDeleteYearsAlt = "679";
        public const string CroppingWinterSpreadingPractices = "694";
        /// <summary>
        /// Reports values are "700" and "720" to "725". All five are added by both fill methods
        /// under their own names.
        /// </summary>
        public const string ReportsSnapPlusReports = "700";
        public const string ReportsUsingSnapPlusReports = "720";
        public const string ReportsSnapPlusReportsNutrientMgmtSuite = "721";
        public const string ReportsSnapPlusReportsFarmMgmtSuite = "722";
        public const string ReportsHowToUseScreen = "725";

        /// <summary>
        /// Daily log values run from "801" to "804". Both fill methods add each of them under its
        /// own name.
        /// </summary>
        public const string DailyLogTheScreen = "801";
        public const string DailyLogUsingTheScreen = "802";
        public const string DailyLogImportData = "803";
        public const string DailyLogEnteringDataByHand = "804";

        /// <summary>
        /// The only 9xx value here. Both fill methods add it last.
        /// </summary>
        public const string SelectApplicationArea = "901";

        // ReSharper restore InconsistentNaming



        public static string SnapPlusHelp(Control parent, string topicID)
        {
            // Starts empty so that a successful call returns "". Callers can then tell success
            // from failure by testing string.IsNullOrEmpty on the result.
            string message = "";
            // With HelpNavigator.TopicId, ShowHelp opens the help source named by
            // References.SnapPlusHelp at the topic whose ID is topicID, with parent as the owner
            // of the help window. topicID is passed through unchecked, so how a null or unknown ID
            // is handled is left to ShowHelp.
            try { Help.ShowHelp(parent, References.SnapPlusHelp, HelpNavigator.TopicId, topicID); }
            catch (Exception ex)
            {
                // Only the exception's message is kept. Its type and stack trace appear neither in
                // the return value nor in the log entry.
                message = ex.Message;
                // The second argument tags the log entry with the topic; for
                // CroppingThisYearsManure the tag is "Help:Topic-611". If topicID is null,
                // concatenation gives just "Help:Topic-". This call is not itself guarded, so an
                // exception thrown by WriteEntry reaches the caller.
                Syslog.Log.WriteEntry(message, "Help:Topic-" + topicID, Syslog.Log.Error);
            }
            // Returns "" when ShowHelp succeeds and the exception text when it fails. Exceptions
            // from ShowHelp never propagate past this method.
            return message;
        }

        /// <summary>
        /// A single map from topic name to ID, shared by the whole process. It is public, static
        /// and not readonly, so any code can add or remove entries, and the next
        /// InitializeHelpTopics call wipes those changes out. It stays empty until
        /// InitializeHelpTopics has run at least once.
        /// </summary>
        public static Dictionary<string, string> SnapHelpTopics = new Dictionary<string, string>();

        /// <summary>
        /// Refills SnapHelpTopics in place, keeping the same Dictionary object, so references held
        /// elsewhere see the new contents. Passing true loads the by-index list and false the
        /// by-topic-ID list. The two lists hold mostly the same name/ID pairs in a different order;
        /// a few entries appear in only one of them.
        /// </summary>
        public static void InitializeHelpTopics(bool byIndex)
        {
            // Each fill method clears the map again on entry. Either clear alone is enough to make
            // the result independent of what the map held before.
            SnapHelpTopics.Clear();
            // The choice is made on every call, so switching modes only takes another call with
            // the other flag. For example, true then false leaves exactly the by-topic-ID entries.
            if (byIndex) InitializeHelpTopicsByIndex();
            else InitializeHelpTopicsByTopicID();
        }

        /// <summary>
        /// Adds the Intro entries first, then the 1xx and 6xx tool entries, then Farm, Field,
        /// SnapMap, Soil test, Nutrients, Cropping, Reports and Daily log. Dictionary.Add throws
        /// ArgumentException on a repeated key. A key added twice here would stop the fill partway
        /// and leave only the entries added before it.
        /// </summary>
        private static void InitializeHelpTopicsByTopicID()
        {
            // Clearing first keeps Add from colliding with keys left by the other fill method,
            // since both lists share most of their keys.
            SnapHelpTopics.Clear();
            // In most lines the key is the constant's own name as text, so a lookup with nameof on
            // that constant finds the entry. The exceptions are the literal-valued and renamed
            // keys noted further down.
            SnapHelpTopics.Add("IntroWhatIsSnapPlus", IntroWhatIsSnapPlus);
            SnapHelpTopics.Add("IntroContactInformation", IntroContactInformation);
            SnapHelpTopics.Add("IntroTwelveStepsToDevelopingAPlan", IntroTwelveStepsToDevelopingAPlan);
            SnapHelpTopics.Add("IntroMinimumRequirements", IntroMinimumRequirements);
            SnapHelpTopics.Add("IntroSnapPlusBasics", IntroSnapPlusBasics);
            SnapHelpTopics.Add("IntroSnapPlusMenuItems", IntroSnapPlusMenuItems);
            SnapHelpTopics.Add("IntroHowToManageSnapPlusFiles", IntroHowToManageSnapPlusFiles);
            SnapHelpTopics.Add("IntroAboutSnapPlusFiles", IntroAboutSnapPlusFiles);
            SnapHelpTopics.Add("IntroTheSevenSnapPlusScreens", IntroTheSevenSnapPlusScreens);
            SnapHelpTopics.Add("IntroWhatToDoFirst", IntroWhatToDoFirst);
            SnapHelpTopics.Add("IntroSnapPlusMenuItemsSnapshot", IntroSnapPlusMenuItemsSnapshot);
            SnapHelpTopics.Add("IntroNewInThisVersion", IntroNewInThisVersion);
            SnapHelpTopics.Add("IntroSnapPlusMenuImportExport", IntroSnapPlusMenuImportExport);
            SnapHelpTopics.Add("SnapPlusUseInterface", SnapPlusUseInterface);
            SnapHelpTopics.Add("IntroRotationWizardQuickGuide", IntroRotationWizardQuickGuide);
            SnapHelpTopics.Add("IntroRotationWizardQuickGuid2", IntroRotationWizardQuickGuid2);
            SnapHelpTopics.Add("IntroChangeExistingCropDataOrApplications", IntroChangeExistingCropDataOrApplications);
            SnapHelpTopics.Add("IntroDeleteCropDataAndApplications", IntroDeleteCropDataAndApplications);
            SnapHelpTopics.Add("IntroEditRotationalSettingsForField", IntroEditRotationalSettingsForField);
            SnapHelpTopics.Add("IntroEditMRTNDataForFields", IntroEditMRTNDataForFields);
            SnapHelpTopics.Add("IntroScreenByScreenNewFeatures", IntroScreenByScreenNewFeatures);
            SnapHelpTopics.Add("IntroSnapPlusMenuItemsSplitAField", IntroSnapPlusMenuItemsSplitAField);
            // IntroHowToOpenASnapPlusDatabase ("135") is not added in this list, though the
            // by-index list adds it. In this mode a lookup of that name finds nothing.
            SnapHelpTopics.Add("IntroConvertSnapPlusDatabase", IntroConvertSnapPlusDatabase);
            // From here to CroppingWinterSpreadingPractices the entries with 1xx and 6xx values
            // sit together ahead of the Farm group. Their position has no effect on lookups by
            // key.
            SnapHelpTopics.Add("NutrientApplicationsBySeason", NutrientApplicationsBySeason);
            SnapHelpTopics.Add("ManureAllocationWizard", ManureAllocationWizard);
            SnapHelpTopics.Add("FertilizerBlendCalculator", FertilizerBlendCalculator);
            SnapHelpTopics.Add("QuickFertilizerBlendCalculator", QuickFertilizerBlendCalculator);
            SnapHelpTopics.Add("PIndexChart", PIndexChart);
            SnapHelpTopics.Add("ManagingLimeSources", ManagingLimeSources);
            SnapHelpTopics.Add("LimeApplications", LimeApplications);
            SnapHelpTopics.Add("CroppingGridEdit", CroppingGridEdit);
            SnapHelpTopics.Add("CroppingGridInsertDeleteYears", CroppingGridInsertDeleteYears);
            SnapHelpTopics.Add("CroppingWinterSpreadingPractices", CroppingWinterSpreadingPractices);
            SnapHelpTopics.Add("FarmTheScreen", FarmTheScreen);
            SnapHelpTopics.Add("FarmUsingTheScreen", FarmUsingTheScreen);
            SnapHelpTopics.Add("FarmNoteAboutCrops", FarmNoteAboutCrops);
            SnapHelpTopics.Add("FarmNoteAboutConcentratedFlow", FarmNoteAboutConcentratedFlow);
            // SnapMapAcresTab is placed among the Farm entries here and in the by-index list, not
            // with the other SnapMap names. The key and value are the same either way.
            SnapHelpTopics.Add("SnapMapAcresTab", SnapMapAcresTab);
            SnapHelpTopics.Add("SetActualApplications", SetActualApplications);
            SnapHelpTopics.Add("FieldTheScreen", FieldTheScreen);
            SnapHelpTopics.Add("FieldEnteringFieldByHand", FieldEnteringFieldByHand);
            SnapHelpTopics.Add("FieldEnteringFieldsWithSoilTest", FieldEnteringFieldsWithSoilTest);
            SnapHelpTopics.Add("FieldHowToAccessAndUseMaps", FieldHowToAccessAndUseMaps);
            SnapHelpTopics.Add("FieldHowToAccessAndUseMapsForWhatAreGeoPDFs", FieldHowToAccessAndUseMapsForWhatAreGeoPDFs);
            SnapHelpTopics.Add("FieldSubFarmsAndGroups", FieldSubFarmsAndGroups);
            SnapHelpTopics.Add("FieldSpreadingRestrictions", FieldSpreadingRestrictions);
            SnapHelpTopics.Add("FieldTableInformation", FieldTableInformation);
            SnapHelpTopics.Add("FieldUsingTheGroupsScreen", FieldUsingTheGroupsScreen);
            SnapHelpTopics.Add("FieldUsingTheSubFarmsScreen", FieldUsingTheSubFarmsScreen);
            SnapHelpTopics.Add("FieldUsingEasyGroupBuilder", FieldUsingEasyGroupBuilder);
            // The key text "FieldUsingTheScreenTiled" differs from the constant name
            // FieldUsingTheScreenDrained. Callers must look it up by this exact text. Both lists
            // use the same key, so it is found in either mode.
            SnapHelpTopics.Add("FieldUsingTheScreenTiled", FieldUsingTheScreenDrained);
            SnapHelpTopics.Add("FieldUsingTheScreenVerified", FieldUsingTheScreenVerified);
            SnapHelpTopics.Add("SnapMapTheScreen", SnapMapTheScreen);
            SnapHelpTopics.Add("SnapMapsTab", SnapMapsTab);
            SnapHelpTopics.Add("SnapMapUsingTheSnapMapsTab", SnapMapUsingTheSnapMapsTab);
            SnapHelpTopics.Add("SnapMapImportingDataIntoSnapPlus", SnapMapImportingDataIntoSnapPlus);
            SnapHelpTopics.Add("SnapMapFieldsTab", SnapMapFieldsTab);
            SnapHelpTopics.Add("SnapMapSoilsTab", SnapMapSoilsTab);
            SnapHelpTopics.Add("SnapMapRestrictionsTab", SnapMapRestrictionsTab);
            SnapHelpTopics.Add("SnapMapFeaturesTab", SnapMapFeaturesTab);
            SnapHelpTopics.Add("SnapMapUnpinningTheSnapMapsTab", SnapMapUnpinningTheSnapMapsTab);
            SnapHelpTopics.Add("SnapMapTabControls", SnapMapTabControls);
            SnapHelpTopics.Add("SnapMapTheSite", SnapMapTheSite);
            SnapHelpTopics.Add("SnapMapUsingTheSnapMapsSite", SnapMapUsingTheSnapMapsSite);
            SnapHelpTopics.Add("SnapMapTheMap", SnapMapTheMap);
            SnapHelpTopics.Add("SnapMapMapNavigation", SnapMapMapNavigation);
            SnapHelpTopics.Add("SnapMapUsingTheTRSSearchTool", SnapMapUsingTheTRSSearchTool);
            SnapHelpTopics.Add("SnapMapUsingTheSoilIdentify", SnapMapUsingTheSoilIdentify);
            SnapHelpTopics.Add("SnapMapLayerOptionsAndMeanings", SnapMapLayerOptionsAndMeanings);
            SnapHelpTopics.Add("SnapMap5FtContours", SnapMap5FtContours);
            SnapHelpTopics.Add("SnapMapCreatingAPDFOfTheMap", SnapMapCreatingAPDFOfTheMap);
            SnapHelpTopics.Add("SnapMapFields", SnapMapFields);
            SnapHelpTopics.Add("SnapMapMovingFieldsBetweenFarms", SnapMapMovingFieldsBetweenFarms);
            SnapHelpTopics.Add("SnapMapDrawingFields", SnapMapDrawingFields);
            SnapHelpTopics.Add("SnapMapEditingFields", SnapMapEditingFields);
            SnapHelpTopics.Add("SnapMapDeletingFields", SnapMapDeletingFields);
            SnapHelpTopics.Add("SnapMapFeatures", SnapMapFeatures);
            SnapHelpTopics.Add("SnapMapFeatureIcons", SnapMapFeatureIcons);
            SnapHelpTopics.Add("SnapMapDrawingFeatures", SnapMapDrawingFeatures);
            SnapHelpTopics.Add("SnapMapDeletingFeatures", SnapMapDeletingFeatures);
            SnapHelpTopics.Add("SnapMapEnablingJavascript", SnapMapEnablingJavascript);
            SnapHelpTopics.Add("SnapMapSiteControls", SnapMapSiteControls);
            SnapHelpTopics.Add("SoilTestTheScreen", SoilTestTheScreen);
            SnapHelpTopics.Add("SoilTestEnteringDataByHand", SoilTestEnteringDataByHand);
            SnapHelpTopics.Add("SoilTestImportData", SoilTestImportData);
            SnapHelpTopics.Add("SoilTestImportDataFromSpreadSheet", SoilTestImportDataFromSpreadSheet);
            SnapHelpTopics.Add("SoilTestImportDataFromTextFile", SoilTestImportDataFromTextFile);
            SnapHelpTopics.Add("SoilTestTheDatabase", SoilTestTheDatabase);
            SnapHelpTopics.Add("SoilTestUsingTheScreen", SoilTestUsingTheScreen);
            SnapHelpTopics.Add("SoilTestImportDataEditing", SoilTestImportDataEditing);
            SnapHelpTopics.Add("NutrientsTheScreen", NutrientsTheScreen);
            SnapHelpTopics.Add("NutrientsManureProductionEstimator", NutrientsManureProductionEstimator);
            SnapHelpTopics.Add("NutrientsNutrientSources", NutrientsNutrientSources);
            SnapHelpTopics.Add("NutrientsAnimalUnitsCalculator", NutrientsAnimalUnitsCalculator);
            SnapHelpTopics.Add("NutrientsEnteringBiosolids", NutrientsEnteringBiosolids);
            SnapHelpTopics.Add("NutrientsLivestockEstimator", NutrientsLivestockEstimator);
            SnapHelpTopics.Add("NutrientsUsingTheScreen", NutrientsUsingTheScreen);
            // NutrientsLiquidWasteStorage is added only in this list. After
            // InitializeHelpTopics(true) there is no entry for it.
            SnapHelpTopics.Add("NutrientsLiquidWasteStorage", NutrientsLiquidWasteStorage);
            SnapHelpTopics.Add("NutrientsIntroEditManureSource", NutrientsIntroEditManureSource);
            SnapHelpTopics.Add("NutrientsCopyManureProduction", NutrientsCopyManureProduction);
            SnapHelpTopics.Add("NutrientsCopyNutrientSources", NutrientsCopyNutrientSources);
            SnapHelpTopics.Add("NutrientsEditManureNames", NutrientsEditManureNames);
            SnapHelpTopics.Add("NutrientsManureAnalysis", NutrientsManureAnalysis);
            SnapHelpTopics.Add("FertilizerCostCalculator", FertilizerCostCalculator);
            SnapHelpTopics.Add("GrazingHerdSetup", GrazingHerdSetup);
            SnapHelpTopics.Add("GrazingAddHerd", GrazingAddHerd);
            SnapHelpTopics.Add("GrazingEstimator", GrazingEstimator);
            SnapHelpTopics.Add("NutrientSystems", NutrientSystems);
            SnapHelpTopics.Add("CroppingTheScreen", CroppingTheScreen);
            // The literal "601" currently equals CroppingGettingStarted. Because the constant
            // isn't used here, editing that constant would not change this entry.
            SnapHelpTopics.Add("CroppingGettingStarted", "601");
            SnapHelpTopics.Add("CroppingTillageExplanations", CroppingTillageExplanations);
            // The same literal goes in for a second key, so CroppingGettingStarted and
            // CroppingCropExplanations both map to "601". Dictionary allows repeated values; only
            // keys have to differ.
            SnapHelpTopics.Add("CroppingCropExplanations", "601");
            SnapHelpTopics.Add("CroppingMRTNInformation", CroppingMRTNInformation);
            SnapHelpTopics.Add("CroppingRotationWizard", CroppingRotationWizard);
            SnapHelpTopics.Add("CroppingRecommendation", CroppingRecommendation);
            SnapHelpTopics.Add("CroppingRotationEditorAddNewSource", CroppingRotationEditorAddNewSource);
            SnapHelpTopics.Add("Cropping1stand2ndYearLegumeCredit", Cropping1stand2ndYearLegumeCredit);
            SnapHelpTopics.Add("Cropping2ndAnd3rdYearManureCredit", Cropping2ndAnd3rdYearManureCredit);
            SnapHelpTopics.Add("CroppingAdjustedRecommendation", CroppingAdjustedRecommendation);
            SnapHelpTopics.Add("CroppingThisYearsManure", CroppingThisYearsManure);
            SnapHelpTopics.Add("CroppingThisYearsFertilizer", CroppingThisYearsFertilizer);
            SnapHelpTopics.Add("CroppingTotalCreditsAndApplications", CroppingTotalCreditsAndApplications);
            SnapHelpTopics.Add("CroppingOverAndUnderUWRecommendation", CroppingOverAndUnderUWRecommendation);
            SnapHelpTopics.Add("CroppingAnnualTotalPI", CroppingAnnualTotalPI);
            SnapHelpTopics.Add("CroppingAddCropAndNutrientsToField", CroppingAddCropAndNutrientsToField);
            SnapHelpTopics.Add("CroppingChangeExistingCropsOrNutrients", CroppingChangeExistingCropsOrNutrients);
            SnapHelpTopics.Add("CroppingDeleteCropAndNutrientsForField", CroppingDeleteCropAndNutrientsForField);
            SnapHelpTopics.Add("CroppingEditRotationalSettingsForField", CroppingEditRotationalSettingsForField);
            SnapHelpTopics.Add("CroppingMRTNEditDataForField", CroppingMRTNEditDataForField);
            SnapHelpTopics.Add("CroppingUsingRotationEditor", CroppingUsingRotationEditor);
            SnapHelpTopics.Add("CroppingUsingAddRotationNutrient", CroppingUsingAddRotationNutrient);
            SnapHelpTopics.Add("CroppingMRTNInformationGuidelinesForRatesCorn", CroppingMRTNInformationGuidelinesForRatesCorn);
            SnapHelpTopics.Add("CroppingGrazingNutrientRateCalculator", CroppingGrazingNutrientRateCalculator);
            SnapHelpTopics.Add("CroppingLimeRecommendation", CroppingLimeRecommendation);
            SnapHelpTopics.Add("CroppingRotationSummarySettings", CroppingRotationSummarySettings);
            SnapHelpTopics.Add("CroppingP2O5AndK20Balance", CroppingP2O5AndK20Balance);
            SnapHelpTopics.Add("CroppingIdentifyExcessiveNitrogen", CroppingIdentifyExcessiveNitrogen);
            SnapHelpTopics.Add("CroppingManageInformationByRotation", CroppingManageInformationByRotation);
            SnapHelpTopics.Add("CroppingMRTNInformationTable", CroppingMRTNInformationTable);
            SnapHelpTopics.Add("CroppingMRTNInformationTableWheat", CroppingMRTNInformationTableWheat);
            SnapHelpTopics.Add("CroppingBiosolidApplicationRate", CroppingBiosolidApplicationRate);
            SnapHelpTopics.Add("CroppingExcessiveNitrogenOtherCrops", CroppingExcessiveNitrogenOtherCrops);
            SnapHelpTopics.Add("CroppingExcessiveNitrogenCornMaxNRate", CroppingExcessiveNitrogenCornMaxNRate);
            SnapHelpTopics.Add("CroppingExcessiveNitrogenLegumeCropMaxNRate", CroppingExcessiveNitrogenLegumeCropMaxNRate);
            SnapHelpTopics.Add("CroppingExcessiveNitrogenAvoidSummerFallN", CroppingExcessiveNitrogenAvoidSummerFallN);
            SnapHelpTopics.Add("CroppingContouringAndFilterStrips", CroppingContouringAndFilterStrips);
            SnapHelpTopics.Add("CroppingContouringAndFilterStripsFilterStrips", CroppingContouringAndFilterStripsFilterStrips);
            SnapHelpTopics.Add("CroppingRestrictionFlagging", CroppingRestrictionFlagging);
            SnapHelpTopics.Add("CroppingUsingTheScreen", CroppingUsingTheScreen);
            SnapHelpTopics.Add("CroppingRestrictionFlaggingApplicationPlannerNote", CroppingRestrictionFlaggingApplicationPlannerNote);
            // The literal "679" stands in the place of the constant
            // CroppingIntroAddDeleteCropYears. That constant, and
            // CroppingGridInsertDeleteYearsAlt, hold the same text today, so editing either one
            // leaves this entry at "679".
            SnapHelpTopics.Add("CroppingIntroAddDeleteCropYears", "679");
            SnapHelpTopics.Add("CroppingAGuideToCropAbbreviations", CroppingAGuideToCropAbbreviations);
            SnapHelpTopics.Add("ReportsSnapPlusReports", ReportsSnapPlusReports);
            SnapHelpTopics.Add("ReportsUsingSnapPlusReports", ReportsUsingSnapPlusReports);
            SnapHelpTopics.Add("ReportsSnapPlusReportsNutrientMgmtSuite", ReportsSnapPlusReportsNutrientMgmtSuite);
            SnapHelpTopics.Add("ReportsSnapPlusReportsFarmMgmtSuite", ReportsSnapPlusReportsFarmMgmtSuite);
            SnapHelpTopics.Add("ReportsHowToUseScreen", ReportsHowToUseScreen);
            SnapHelpTopics.Add("DailyLogTheScreen", DailyLogTheScreen);
            SnapHelpTopics.Add("DailyLogUsingTheScreen", DailyLogUsingTheScreen);
            SnapHelpTopics.Add("DailyLogImportData", DailyLogImportData);
            SnapHelpTopics.Add("DailyLogEnteringDataByHand", DailyLogEnteringDataByHand);
            // SelectApplicationArea closes both lists. If it is present, every Add in this method
            // has completed.
            SnapHelpTopics.Add("SelectApplicationArea", SelectApplicationArea);
        }

        /// <summary>
        /// Fills the same map as the by-topic-ID method, starting with the new-version,
        /// import/export and screen-by-screen topics. After that come the rest of the Intro entries
        /// and the sections from Farm through Daily log. Dictionary does not document its
        /// enumeration order, so any display built by enumerating SnapHelpTopics relies on
        /// insertion order being kept.
        /// </summary>
        private static void InitializeHelpTopicsByIndex()
        {
            // As in the other fill method, clearing first lets this run right after a by-topic-ID
            // fill without Add throwing on the many shared keys.
            SnapHelpTopics.Clear();
            SnapHelpTopics.Add("IntroNewInThisVersion", IntroNewInThisVersion);
            SnapHelpTopics.Add("IntroSnapPlusMenuImportExport", IntroSnapPlusMenuImportExport);
            SnapHelpTopics.Add("IntroScreenByScreenNewFeatures", IntroScreenByScreenNewFeatures);
            SnapHelpTopics.Add("IntroWhatIsSnapPlus", IntroWhatIsSnapPlus);
            SnapHelpTopics.Add("IntroContactInformation", IntroContactInformation);
            SnapHelpTopics.Add("IntroTwelveStepsToDevelopingAPlan", IntroTwelveStepsToDevelopingAPlan);
            SnapHelpTopics.Add("IntroSnapPlusBasics", IntroSnapPlusBasics);
            SnapHelpTopics.Add("IntroMinimumRequirements", IntroMinimumRequirements);
            SnapHelpTopics.Add("IntroWhatToDoFirst", IntroWhatToDoFirst);
            SnapHelpTopics.Add("IntroSnapPlusMenuItems", IntroSnapPlusMenuItems);
            // IntroHowToOpenASnapPlusDatabase ("135") is added only in this list, so a lookup of
            // it succeeds only after InitializeHelpTopics(true).
            SnapHelpTopics.Add("IntroHowToOpenASnapPlusDatabase", IntroHowToOpenASnapPlusDatabase);
            SnapHelpTopics.Add("IntroSnapPlusMenuItemsSnapshot", IntroSnapPlusMenuItemsSnapshot);
            SnapHelpTopics.Add("IntroConvertSnapPlusDatabase", IntroConvertSnapPlusDatabase);
            SnapHelpTopics.Add("IntroSnapPlusMenuItemsSplitAField", IntroSnapPlusMenuItemsSplitAField);
            SnapHelpTopics.Add("IntroTheSevenSnapPlusScreens", IntroTheSevenSnapPlusScreens);
            SnapHelpTopics.Add("IntroHowToManageSnapPlusFiles", IntroHowToManageSnapPlusFiles);
            SnapHelpTopics.Add("IntroAboutSnapPlusFiles", IntroAboutSnapPlusFiles);
            SnapHelpTopics.Add("NutrientApplicationsBySeason", NutrientApplicationsBySeason);
            SnapHelpTopics.Add("ManureAllocationWizard", ManureAllocationWizard);
            SnapHelpTopics.Add("FertilizerBlendCalculator", FertilizerBlendCalculator);
            SnapHelpTopics.Add("QuickFertilizerBlendCalculator", QuickFertilizerBlendCalculator);
            SnapHelpTopics.Add("PIndexChart", PIndexChart);
            SnapHelpTopics.Add("ManagingLimeSources", ManagingLimeSources);
            SnapHelpTopics.Add("LimeApplications", LimeApplications);
            SnapHelpTopics.Add("CroppingGridEdit", CroppingGridEdit);
            SnapHelpTopics.Add("CroppingGridInsertDeleteYears", CroppingGridInsertDeleteYears);
            SnapHelpTopics.Add("CroppingWinterSpreadingPractices", CroppingWinterSpreadingPractices);
            SnapHelpTopics.Add("IntroRotationWizardQuickGuide", IntroRotationWizardQuickGuide);
            SnapHelpTopics.Add("IntroRotationWizardQuickGuid2", IntroRotationWizardQuickGuid2);
            SnapHelpTopics.Add("IntroChangeExistingCropDataOrApplications", IntroChangeExistingCropDataOrApplications);
            SnapHelpTopics.Add("IntroDeleteCropDataAndApplications", IntroDeleteCropDataAndApplications);
            SnapHelpTopics.Add("IntroEditRotationalSettingsForField", IntroEditRotationalSettingsForField);
            SnapHelpTopics.Add("IntroEditMRTNDataForFields", IntroEditMRTNDataForFields);
            SnapHelpTopics.Add("FarmTheScreen", FarmTheScreen);
            SnapHelpTopics.Add("FarmUsingTheScreen", FarmUsingTheScreen);
            SnapHelpTopics.Add("FarmNoteAboutCrops", FarmNoteAboutCrops);
            SnapHelpTopics.Add("FarmNoteAboutConcentratedFlow", FarmNoteAboutConcentratedFlow);
            SnapHelpTopics.Add("SnapMapAcresTab", SnapMapAcresTab);
            SnapHelpTopics.Add("SetActualApplications", SetActualApplications);
            SnapHelpTopics.Add("FieldTheScreen", FieldTheScreen);
            SnapHelpTopics.Add("FieldTableInformation", FieldTableInformation);
            // Same renamed key as in the by-topic-ID list, so "FieldUsingTheScreenTiled" resolves
            // to "335" in both modes.
            SnapHelpTopics.Add("FieldUsingTheScreenTiled", FieldUsingTheScreenDrained);
            SnapHelpTopics.Add("FieldUsingTheScreenVerified", FieldUsingTheScreenVerified);
            SnapHelpTopics.Add("FieldUsingTheSubFarmsScreen", FieldUsingTheSubFarmsScreen);
            SnapHelpTopics.Add("FieldUsingTheGroupsScreen", FieldUsingTheGroupsScreen);
            SnapHelpTopics.Add("FieldEnteringFieldByHand", FieldEnteringFieldByHand);
            // The key here includes the text " (???)", while the by-topic-ID list uses plain
            // "FieldSubFarmsAndGroups". So "331" is reached by different keys in the two modes,
            // and a lookup of the plain name succeeds only after a by-topic-ID fill.
            SnapHelpTopics.Add("FieldSubFarmsAndGroups (???)", FieldSubFarmsAndGroups);
            SnapHelpTopics.Add("FieldEnteringFieldsWithSoilTest", FieldEnteringFieldsWithSoilTest);
            SnapHelpTopics.Add("FieldSpreadingRestrictions", FieldSpreadingRestrictions);
            SnapHelpTopics.Add("FieldHowToAccessAndUseMaps", FieldHowToAccessAndUseMaps);
            SnapHelpTopics.Add("FieldHowToAccessAndUseMapsForWhatAreGeoPDFs", FieldHowToAccessAndUseMapsForWhatAreGeoPDFs);
            SnapHelpTopics.Add("FieldUsingEasyGroupBuilder", FieldUsingEasyGroupBuilder);
            SnapHelpTopics.Add("SnapMapTheScreen", SnapMapTheScreen);
            SnapHelpTopics.Add("SnapMapsTab", SnapMapsTab);
            SnapHelpTopics.Add("SnapMapUsingTheSnapMapsTab", SnapMapUsingTheSnapMapsTab);
            SnapHelpTopics.Add("SnapMapImportingDataIntoSnapPlus", SnapMapImportingDataIntoSnapPlus);
            SnapHelpTopics.Add("SnapMapFieldsTab", SnapMapFieldsTab);
            SnapHelpTopics.Add("SnapMapSoilsTab", SnapMapSoilsTab);
            SnapHelpTopics.Add("SnapMapRestrictionsTab", SnapMapRestrictionsTab);
            SnapHelpTopics.Add("SnapMapFeaturesTab", SnapMapFeaturesTab);
            SnapHelpTopics.Add("SnapMapUnpinningTheSnapMapsTab", SnapMapUnpinningTheSnapMapsTab);
            SnapHelpTopics.Add("SnapMapTabControls", SnapMapTabControls);
            SnapHelpTopics.Add("SnapMapTheSite", SnapMapTheSite);
            SnapHelpTopics.Add("SnapMapUsingTheSnapMapsSite", SnapMapUsingTheSnapMapsSite);
            SnapHelpTopics.Add("SnapMapTheMap", SnapMapTheMap);
            SnapHelpTopics.Add("SnapMapMapNavigation", SnapMapMapNavigation);
            SnapHelpTopics.Add("SnapMapUsingTheTRSSearchTool", SnapMapUsingTheTRSSearchTool);
            SnapHelpTopics.Add("SnapMapUsingTheSoilIdentify", SnapMapUsingTheSoilIdentify);
            SnapHelpTopics.Add("SnapMapLayerOptionsAndMeanings", SnapMapLayerOptionsAndMeanings);
            SnapHelpTopics.Add("SnapMap5FtContours", SnapMap5FtContours);
            SnapHelpTopics.Add("SnapMapCreatingAPDFOfTheMap", SnapMapCreatingAPDFOfTheMap);
            SnapHelpTopics.Add("SnapMapFields", SnapMapFields);
            SnapHelpTopics.Add("SnapMapMovingFieldsBetweenFarms", SnapMapMovingFieldsBetweenFarms);
            SnapHelpTopics.Add("SnapMapDrawingFields", SnapMapDrawingFields);
            SnapHelpTopics.Add("SnapMapEditingFields", SnapMapEditingFields);
            SnapHelpTopics.Add("SnapMapDeletingFields", SnapMapDeletingFields);
            SnapHelpTopics.Add("SnapMapFeatures", SnapMapFeatures);
            SnapHelpTopics.Add("SnapMapFeatureIcons", SnapMapFeatureIcons);
            SnapHelpTopics.Add("SnapMapDrawingFeatures", SnapMapDrawingFeatures);
            SnapHelpTopics.Add("SnapMapDeletingFeatures", SnapMapDeletingFeatures);
            SnapHelpTopics.Add("SnapMapEnablingJavascript", SnapMapEnablingJavascript);
            SnapHelpTopics.Add("SnapMapSiteControls", SnapMapSiteControls);
            SnapHelpTopics.Add("SoilTestTheScreen", SoilTestTheScreen);
            // Within the Soil test group this list adds the using-the-screen and import entries
            // before hand entry. The other list has a different order, but the same keys and
            // values.
            SnapHelpTopics.Add("SoilTestUsingTheScreen", SoilTestUsingTheScreen);
            SnapHelpTopics.Add("SoilTestImportData", SoilTestImportData);
            SnapHelpTopics.Add("SoilTestImportDataFromSpreadSheet", SoilTestImportDataFromSpreadSheet);
            SnapHelpTopics.Add("SoilTestImportDataFromTextFile", SoilTestImportDataFromTextFile);
            SnapHelpTopics.Add("SoilTestImportDataEditing", SoilTestImportDataEditing);
            SnapHelpTopics.Add("SoilTestEnteringDataByHand", SoilTestEnteringDataByHand);
            SnapHelpTopics.Add("NutrientsTheScreen", NutrientsTheScreen);
            SnapHelpTopics.Add("NutrientsUsingTheScreen", NutrientsUsingTheScreen);
            SnapHelpTopics.Add("NutrientsNutrientSources", NutrientsNutrientSources);
            SnapHelpTopics.Add("NutrientsEnteringBiosolids", NutrientsEnteringBiosolids);
            SnapHelpTopics.Add("NutrientsLivestockEstimator", NutrientsLivestockEstimator);
            SnapHelpTopics.Add("NutrientsCopyManureProduction", NutrientsCopyManureProduction);
            SnapHelpTopics.Add("NutrientsCopyNutrientSources", NutrientsCopyNutrientSources);
            SnapHelpTopics.Add("NutrientsManureAnalysis", NutrientsManureAnalysis);
            // NutrientsEditSharedFertilizers ("533") is added only here.
            // NutrientsLiquidWasteStorage is not added anywhere in this list.
            SnapHelpTopics.Add("NutrientsEditSharedFertilizers", NutrientsEditSharedFertilizers);
            SnapHelpTopics.Add("NutrientsEditManureNames", NutrientsEditManureNames);
            SnapHelpTopics.Add("FertilizerCostCalculator", FertilizerCostCalculator);
            SnapHelpTopics.Add("NutrientsAnimalUnitsCalculator", NutrientsAnimalUnitsCalculator);
            SnapHelpTopics.Add("GrazingHerdSetup", GrazingHerdSetup);
            SnapHelpTopics.Add("GrazingEstimator", GrazingEstimator);
            SnapHelpTopics.Add("GrazingAddHerd", GrazingAddHerd);
            SnapHelpTopics.Add("NutrientsIntroEditManureSource", NutrientsIntroEditManureSource);
            SnapHelpTopics.Add("NutrientSystems", NutrientSystems);
            SnapHelpTopics.Add("CroppingTheScreen", CroppingTheScreen);
            SnapHelpTopics.Add("CroppingUsingTheScreen", CroppingUsingTheScreen);
            // As in the other list, the literal "601" is used rather than the constant, so this
            // entry does not follow later edits to CroppingGettingStarted.
            SnapHelpTopics.Add("CroppingGettingStarted", "601");
            SnapHelpTopics.Add("CroppingTillageExplanations", CroppingTillageExplanations);
            // This second key also maps to "601", so in this mode too the two names open one
            // topic.
            SnapHelpTopics.Add("CroppingCropExplanations", "601");
            SnapHelpTopics.Add("CroppingLimeRecommendation", CroppingLimeRecommendation);
            SnapHelpTopics.Add("CroppingMRTNInformation", CroppingMRTNInformation);
            SnapHelpTopics.Add("CroppingRecommendation", CroppingRecommendation);
            SnapHelpTopics.Add("CroppingAdjustedRecommendation", CroppingAdjustedRecommendation);
            SnapHelpTopics.Add("Cropping1stand2ndYearLegumeCredit", Cropping1stand2ndYearLegumeCredit);
            SnapHelpTopics.Add("Cropping2ndAnd3rdYearManureCredit", Cropping2ndAnd3rdYearManureCredit);
            SnapHelpTopics.Add("CroppingThisYearsManure", CroppingThisYearsManure);
            // CroppingGrazingNutrientRateCalculator sits between the manure and fertilizer entries
            // here but elsewhere in the other list. Position has no effect on key lookups.
            SnapHelpTopics.Add("CroppingGrazingNutrientRateCalculator", CroppingGrazingNutrientRateCalculator);
            SnapHelpTopics.Add("CroppingThisYearsFertilizer", CroppingThisYearsFertilizer);
            SnapHelpTopics.Add("CroppingRestrictionFlagging", CroppingRestrictionFlagging);
            SnapHelpTopics.Add("CroppingRestrictionFlaggingApplicationPlannerNote", CroppingRestrictionFlaggingApplicationPlannerNote);
            SnapHelpTopics.Add("CroppingIdentifyExcessiveNitrogen", CroppingIdentifyExcessiveNitrogen);
            SnapHelpTopics.Add("CroppingExcessiveNitrogenOtherCrops", CroppingExcessiveNitrogenOtherCrops);
            SnapHelpTopics.Add("CroppingExcessiveNitrogenCornMaxNRate", CroppingExcessiveNitrogenCornMaxNRate);
            SnapHelpTopics.Add("CroppingExcessiveNitrogenLegumeCropMaxNRate", CroppingExcessiveNitrogenLegumeCropMaxNRate);
            SnapHelpTopics.Add("CroppingExcessiveNitrogenAvoidSummerFallN", CroppingExcessiveNitrogenAvoidSummerFallN);
            SnapHelpTopics.Add("CroppingTotalCreditsAndApplications", CroppingTotalCreditsAndApplications);
            SnapHelpTopics.Add("CroppingOverAndUnderUWRecommendation", CroppingOverAndUnderUWRecommendation);
            SnapHelpTopics.Add("CroppingAnnualTotalPI", CroppingAnnualTotalPI);
            SnapHelpTopics.Add("CroppingRotationSummarySettings", CroppingRotationSummarySettings);
            SnapHelpTopics.Add("CroppingContouringAndFilterStrips", CroppingContouringAndFilterStrips);
            SnapHelpTopics.Add("CroppingContouringAndFilterStripsFilterStrips", CroppingContouringAndFilterStripsFilterStrips);
            SnapHelpTopics.Add("CroppingP2O5AndK20Balance", CroppingP2O5AndK20Balance);
            SnapHelpTopics.Add("CroppingManageInformationByRotation", CroppingManageInformationByRotation);
            SnapHelpTopics.Add("CroppingUsingRotationEditor", CroppingUsingRotationEditor);
            SnapHelpTopics.Add("CroppingRotationEditorAddNewSource", CroppingRotationEditorAddNewSource);
            SnapHelpTopics.Add("CroppingAGuideToCropAbbreviations", CroppingAGuideToCropAbbreviations);
            SnapHelpTopics.Add("CroppingRotationWizard", CroppingRotationWizard);
            SnapHelpTopics.Add("CroppingAddCropAndNutrientsToField", CroppingAddCropAndNutrientsToField);
            SnapHelpTopics.Add("CroppingUsingAddRotationNutrient", CroppingUsingAddRotationNutrient);
            SnapHelpTopics.Add("CroppingChangeExistingCropsOrNutrients", CroppingChangeExistingCropsOrNutrients);
            SnapHelpTopics.Add("CroppingDeleteCropAndNutrientsForField", CroppingDeleteCropAndNutrientsForField);
            SnapHelpTopics.Add("CroppingEditRotationalSettingsForField", CroppingEditRotationalSettingsForField);
            SnapHelpTopics.Add("CroppingMRTNEditDataForField", CroppingMRTNEditDataForField);
            SnapHelpTopics.Add("CroppingMRTNInformationGuidelinesForRatesCorn", CroppingMRTNInformationGuidelinesForRatesCorn);
            SnapHelpTopics.Add("CroppingMRTNInformationTable", CroppingMRTNInformationTable);
            // The literal "679" again takes the place of the constant. It matches
            // CroppingIntroAddDeleteCropYears and CroppingGridInsertDeleteYearsAlt only while
            // their values are unchanged.
            SnapHelpTopics.Add("CroppingIntroAddDeleteCropYears", "679");
            SnapHelpTopics.Add("CroppingMRTNInformationTableWheat", CroppingMRTNInformationTableWheat);
            SnapHelpTopics.Add("CroppingBiosolidApplicationRate", CroppingBiosolidApplicationRate);
            SnapHelpTopics.Add("ReportsUsingSnapPlusReports", ReportsUsingSnapPlusReports);
            SnapHelpTopics.Add("ReportsHowToUseScreen", ReportsHowToUseScreen);
            SnapHelpTopics.Add("ReportsSnapPlusReports", ReportsSnapPlusReports);
            SnapHelpTopics.Add("ReportsSnapPlusReportsNutrientMgmtSuite", ReportsSnapPlusReportsNutrientMgmtSuite);
            SnapHelpTopics.Add("ReportsSnapPlusReportsFarmMgmtSuite", ReportsSnapPlusReportsFarmMgmtSuite);
            SnapHelpTopics.Add("DailyLogTheScreen", DailyLogTheScreen);
            SnapHelpTopics.Add("DailyLogUsingTheScreen", DailyLogUsingTheScreen);
            SnapHelpTopics.Add("DailyLogImportData", DailyLogImportData);
            SnapHelpTopics.Add("DailyLogEnteringDataByHand", DailyLogEnteringDataByHand);
            // Last entry of this list, matching the end of the other one. If it is present, the
            // by-index fill has completed.
            SnapHelpTopics.Add("SelectApplicationArea", SelectApplicationArea);
        }
    }
}
