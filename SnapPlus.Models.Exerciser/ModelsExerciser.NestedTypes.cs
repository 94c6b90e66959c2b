/*
 * Nested data types that a model-exercising form uses to gather inputs, compute phosphorus and
 * potassium recommendations, and hold batch run parameters and results. TUWRecsInput pulls a
 * field's soil, soil test, crop, subsoil group and interpretation values from the lookup and data
 * layers, and flags IsValidData false when a required piece is missing. TInputsP2O5 and TInputsK2O
 * read one crop slot (1 or 2) from that input and look up a recommendation, leaving NaN when it
 * cannot be computed. TUWRecsOutput builds both slots for each nutrient and sums them. The batch
 * source types, ParamBundle, NutrientP_Spec and TBatchMerged hold batch parameters and result
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using SnapPlus.Utility;
using SnapPlus.Models;
using SnapPlus.Models.DisplayResults;

namespace SnapPlus.Models.Exerciser
{
	public partial class ModelsExerciser : System.Windows.Forms.Form
	{
		/// <summary>
		/// Adds no members of its own, so everything it offers comes from AbstractSnapPlus.
		/// </summary>
		private class Const : SnapPlus.Abstract.AbstractSnapPlus
		{
			public Const()
			{
			}
			
		}
		/// <summary>
		/// One field and crop year's recommendation row; values stay NaN wherever nothing was
		/// computed, so missing results can be told apart from a real zero.
		/// </summary>
		public class TUWRecsOutput
		{
			public int CropYear { get; set; }
			public string FieldName { get; set; }
			public string CropName { get; set; }
			public double RecN { get; set; }
			public double RecP { get; set; }
			public double RecK { get; set; }
			public double RecN1 { get; set; }
			public double RecP1 { get; set; }
			public double RecK1 { get; set; }
			public double RecN2 { get; set; }
			public double RecP2 { get; set; }
			public double RecK2 { get; set; }
			
			public double nCreditToCrop2 { get; set; }
			public string YieldGoalLow1 { get; set; }
			public string YieldGoalLow2 { get; set; }
			public string YieldPotential1 { get; set; }
			public string YieldPotential2 { get; set; }
			public double AllowableN { get; set; }
			public double AllowableN2 { get; set; }
			public bool IsIrrigated { get; set; }
			
			public TUWRecsOutput()
			{
				Init();
			}
			
			/// <summary>
			/// Copies identity and yield data from the input, then builds P2O5 and K2O calculators
			/// for both crop slots. Only the P and K totals are filled here; every N value keeps
			/// the NaN set by Init.
			/// </summary>
			public TUWRecsOutput(ModelsExerciser.TUWRecsInput inputs)
			{
				Init();
				FieldName        = inputs.Field.Name;
				CropYear         = inputs.CropYear;
				CropName          = inputs.thisCropYear.CropName;
				IsIrrigated      = inputs.thisCropYear.IsIrrigated;

				YieldGoalLow1    = inputs.YieldGoalLow1;
				YieldGoalLow2    = inputs.YieldGoalLow2;
				// Both yield potentials come from the same soil record, so the two slots always
				// match.
				YieldPotential1  = inputs.Soil.YieldPotential;
				YieldPotential2  = inputs.Soil.YieldPotential;
				
				var p2o5_1 =  new ModelsExerciser.TInputsP2O5(inputs, 1);
				var p2o5_2 =  new ModelsExerciser.TInputsP2O5(inputs, 2);
				var k2o_1  =  new ModelsExerciser.TInputsK2O(inputs, 1);
				var k2o_2  =  new ModelsExerciser.TInputsK2O(inputs, 2);

				double v;
				
				// The total starts as crop 1's value and adds crop 2 only when crop 2 is a number.
				// For example, 40 and 20 give 60, and 40 and NaN give 40. A NaN for crop 1 keeps
				// the total NaN whatever crop 2 is.
				RecP = v = p2o5_1.Recommendation;
				RecP1 = v;
				RecP2 = p2o5_2.Recommendation;
				if (!Double.IsNaN(RecP2)) RecP += RecP2;
				
				RecK = v = k2o_1.Recommendation;
				RecK1 = v;
				RecK2 = k2o_2.Recommendation;
				if (!Double.IsNaN(RecK2)) RecK += RecK2;
				
			}
			
			/// <summary>
			/// Marks every recommendation and credit as NaN, and the second low yield goal as "na",
			/// until real values replace them.
			/// </summary>
			private void Init()
			{
				YieldGoalLow2    = "na";
				
				RecN             = double.NaN;
				RecP             = double.NaN;
				RecK             = double.NaN;
				
				RecN1            = double.NaN;
				RecP1            = double.NaN;
				RecK1            = double.NaN;
				RecN2            = double.NaN;
				RecP2            = double.NaN;
				RecK2            = double.NaN;

				nCreditToCrop2   = double.NaN;
			}
		}
		
		/// <summary>
		/// Gathers everything the P and K calculators need for one crop year. IsValidData starts
		/// true and is cleared by any failed lookup. Callers must check it, because some failures
		/// return early and leave later properties unset.
		/// </summary>
		public class TUWRecsInput
		{
			public bool                          IsValidData                  { get; set; }
			public int                           CropYear                     { get; set; }
			public SnapPlus.DejaDAL.Fields           Field                        { get; set; }
			public SnapPlus.DejaDAL.FieldPlans       FieldPlan                    { get; set; }
			public SnapPlus.LookupDAL.SoilsData_A2809MapUnits Soil                         { get; set; }
			public SnapPlus.DejaDAL.SoilTests        SoilTest                     { get; set; }
			
			public SnapPlus.DejaDAL.CropYears        thisCropYear                 { get; set; }
			
			public string                        SubsoilGroup                 { get; set; }
			public string                        SubsoilGroupP                { get; set; }
			public string                        A2809Crop1                   { get; set; }
			public string                        A2809Crop2                   { get; set; }
			
			public int                           pkCropDemand1                { get; set; }
			public string                        pInterp1                     { get; set; }
			public string                        kInterp1                     { get; set; }
			public int                           pkCropDemand2                { get; set; }
			public string                        pInterp2                     { get; set; }
			public string                        kInterp2                     { get; set; }
			public string                        prevA2809Crop                { get; set; }
			public string                        YieldGoal1                   { get; set; }
			public string                        YieldGoal2                   { get; set; }
			public string                        YieldGoalLow1                { get; set; }
			public string                        YieldGoalLow2                { get; set; }
			
			public bool                          isCorn1                      { get; set; }
			public bool                          isWheat1                     { get; set; }
			public bool                          isCorn2                      { get; set; }
			public bool                          isWheat2                     { get; set; }
			
			public bool                          gddOverride                  { get; set; }
			
			public bool                          isInTiledYieldPotentialCounties { get; set; }
			public bool                          isSecondCropSeeding          { get; set; }
			
			/// <summary>
			/// Works on new Fields and CropYears instances filled by Classes.CopyTo rather than on
			/// the passed objects. prevA2809Crop is set to empty before GetInputs runs, so it stays
			/// empty if GetInputs returns early.
			/// </summary>
			public TUWRecsInput(SnapPlus.DejaDAL.Fields field, SnapPlus.DejaDAL.CropYears cropyear, List<SnapPlus.DejaDAL.CropYears> rotCropYears)
			{
				IsValidData = true;
				Field = new SnapPlus.DejaDAL.Fields();
				Classes.CopyTo(field, Field);
				thisCropYear = new SnapPlus.DejaDAL.CropYears();
				Classes.CopyTo(cropyear, thisCropYear);
				prevA2809Crop = "";
				
				GetInputs(rotCropYears);
			}
			
			/// <summary>
			/// Fills the properties in a fixed order, and each step depends on the ones before it.
			/// Soil must exist before the subsoil groups are looked up, and the soil test must
			/// exist before the P and K interpretations, since they use its averages. A missing
			/// soil or soil test clears IsValidData and returns at once.
			/// </summary>
			private void GetInputs(List<SnapPlus.DejaDAL.CropYears> rotCropYears)
			{
				CropYear = thisCropYear.CropYear;
				Guid farmID = Field.farmID;
				Guid fieldID = Field.ID;
				
				if (Field != null)
				{
					FieldPlan = GetData.Data.getFieldPlans(farmID, fieldID);
					Soil = GetLookup.Data.getSoilsMapUnitData(Field.County, Field.SoilSymbolAg, Field.SoilSeriesAg);
					if (Soil == null)
					{
						IsValidData = false;
						return;
					}
					
					// gddOverride is true only when the field's stored override value is negative.
					gddOverride = GetData.Data.getGDDOverrideByField(Field) < 0;
				}
				else
					IsValidData = false;

				if (thisCropYear != null)
				{
					//Crop
					A2809Crop1 = GetLookup.Data.getA2809Crop(thisCropYear.CropName, thisCropYear.CropYear, 1);
					A2809Crop2 = GetLookup.Data.getA2809Crop(thisCropYear.CropName, thisCropYear.CropYear, 2);
					
					//SoilTest
					SoilTest = DataAccess.Data.SoilTestsList.Find(s => s.ID.Equals(thisCropYear.soilTestID));
					if (SoilTest == null)
					{
						IsValidData = false;
						return;
					}
					
					//SubsoilGroups
					SubsoilGroup = GetLookup.Data.getSoilsData_SubsoilGroup(Field.StateAbbr, Field.County, Field.SoilSeriesAg, Field.SoilSymbolAg, CropYear);
					// The P subsoil group also depends on the soil-test P and on irrigation,
					// unlike the K group above.
					SubsoilGroupP = GetLookup.Data.getSoilsData_SubSoilGroupP(Field.StateAbbr, Field.County, Field.SoilSeriesAg, Field.SoilSymbolAg, CropYear, SoilTest.AvgP, thisCropYear.IsIrrigated);
					
					//phosphorus critical levels
					bool firstInFieldRotation = (rotCropYears.Find(f => f.ID.Equals(thisCropYear.ID)) != null);
					
					// When this crop year is in the rotation list, the demand is the largest one
					// across the whole rotation (see getPKDemand). Otherwise it is crop 1's own
					// demand for this year.
					pkCropDemand1 = firstInFieldRotation ? getPKDemand(rotCropYears) : GetLookup.Data.getCropData_PKDemand(A2809Crop1, thisCropYear.CropYear);
					pInterp1 = GetLookup.Data.getMiscData_PKInterp(thisCropYear.CropYear, pkCropDemand1, SubsoilGroupP, "P", SoilTest.AvgP);
					kInterp1 = GetLookup.Data.getMiscData_PKInterp(thisCropYear.CropYear, pkCropDemand1, SubsoilGroup, "K", SoilTest.AvgK);

					// A blank P or K interpretation marks the data invalid but does not stop the
					// method, so the remaining properties are still filled.
					if (String.IsNullOrWhiteSpace(pInterp1) || String.IsNullOrWhiteSpace(kInterp1))
					{
						IsValidData = false;
					}

					// A second crop counts only when its name is non-blank and not "none" in any
					// casing. Its interpretations are looked up only when its demand is positive,
					// so pInterp2 and kInterp2 stay null otherwise.
					bool isDoubleCrop = !String.IsNullOrWhiteSpace(A2809Crop2) && !A2809Crop2.Equals("none", StringComparison.OrdinalIgnoreCase);
					if (isDoubleCrop)
					{
						pkCropDemand2 = GetLookup.Data.getCropData_PKDemand(A2809Crop2, thisCropYear.CropYear);
						if (pkCropDemand2 > 0)
						{
							pInterp2 = GetLookup.Data.getMiscData_PKInterp(thisCropYear.CropYear, pkCropDemand2, SubsoilGroupP, "P", SoilTest.AvgP);
							kInterp2 = GetLookup.Data.getMiscData_PKInterp(thisCropYear.CropYear, pkCropDemand2, SubsoilGroup, "K", SoilTest.AvgK);
							if (String.IsNullOrWhiteSpace(pInterp2) || String.IsNullOrWhiteSpace(kInterp2))
							{
								IsValidData = false;
							}
						}
					}
					
					isCorn1  = GetLookup.Data.getCropData_UsesCornMRTN(A2809Crop1, CropYear);
					isWheat1 = GetLookup.Data.getCropData_UsesWheatMRTN(A2809Crop1, CropYear);
					isCorn2  = GetLookup.Data.getCropData_UsesCornMRTN(A2809Crop2, CropYear);
					isWheat2 = GetLookup.Data.getCropData_UsesWheatMRTN(A2809Crop2, CropYear);
					
					YieldGoal1 = Utility.Parsers.Data.getYieldGoalData(thisCropYear.YieldGoal).Crop1.Ave;
					YieldGoal2 = Utility.Parsers.Data.getYieldGoalData(thisCropYear.YieldGoal).Crop2.Ave;
					
					// The text before the first '-' is crop 1's low goal. When a '/' separates two
					// crops, the part after it is split the same way. For example, "150-170/3-4"
					// gives "150" and "3". Without a '/', YieldGoalLow2 is never set here.
					string[] lowYield = thisCropYear.YieldGoal.Split(new char[] {'-'});
					YieldGoalLow1 = lowYield[0];
					
					string[] crop2 = thisCropYear.YieldGoal.Split(new char[] {'/'});
					if (crop2.Length > 1)
					{
						lowYield = crop2[1].Split(new char[] {'-'} );
						YieldGoalLow2 = lowYield[0];
					}

					bool hasTile = (Field.ArtificalDrainage > 0);
					// True when the field's county appears exactly in the tiled yield potential
					// county list.
					isInTiledYieldPotentialCounties = Utility.Lists.Data.TiledYieldPotentialCounties.Exists((item) => item == Field.County );
					
					isSecondCropSeeding = GetLookup.Data.IsSecondCropSeeding(thisCropYear.CropName);
					
				}
				else
					IsValidData = false;
				
				// The previous crop is the crop year with the same farm and field ids and a year
				// one lower. Its first-crop name is used, or empty when there is none.
				var prevCropYear = DataAccess.Data.CropYearsList.Find(f => (f.farmID.Equals(farmID) && f.fieldID.Equals(fieldID) && f.CropYear.Equals(CropYear - 1)));
                if (prevCropYear != null)
                {
                    prevA2809Crop = GetLookup.Data.getA2809Crop(prevCropYear.CropName, prevCropYear.CropYear, 1);
                }
                else
                {
                    prevA2809Crop = "";
                }
			}
			
			/// <summary>
			/// Takes the largest P/K demand over both crop slots of every crop year in the
			/// rotation, always looking up demand for year 2013. If that maximum is 1 and any crop
			/// year is irrigated, it is raised to 2. For example, demands of 1 and 0 with one
			/// irrigated year return 2. An empty list returns 0.
			/// </summary>
			private int getPKDemand(List<SnapPlus.DejaDAL.CropYears> cropYears)
			{
				int greatest = 0;
				bool IsIrr = false;
				foreach (SnapPlus.DejaDAL.CropYears item in cropYears)
				{
					greatest = Math.Max(greatest, GetLookup.Data.getCropData_PKDemand(GetLookup.Data.getA2809Crop(item.CropName, item.CropYear, 1), 2013));
					greatest = Math.Max(greatest, GetLookup.Data.getCropData_PKDemand(GetLookup.Data.getA2809Crop(item.CropName, item.CropYear, 2), 2013));
					
					IsIrr |= item.IsIrrigated;
				}
				
				if (greatest == 1 && IsIrr)
					greatest = 2;
				
				return greatest;
			}
		}
		
		/// <summary>
		/// Computes one crop slot's P2O5 recommendation from a TUWRecsInput. Recommendation stays
		/// NaN unless every condition below holds.
		/// </summary>
		public class TInputsP2O5
		{
			public int    CropYear       { get; set; }
			public string A2809Crop      { get; set; }
			public string YieldGoalLow   { get; set; }
			public double Recommendation = double.NaN;
			public int    pkCropDemand   { get; set; }
			public string pInterp        { get; set; }
			public string SubsoilGroupP  { get; set; }
			public double AvgP2O5        { get; set; }
		
			public TInputsP2O5(ModelsExerciser.TUWRecsInput inputs, int cropNumber)
			{
				Recommendation = double.NaN;
				CropYear = inputs.CropYear;
				SubsoilGroupP = inputs.SubsoilGroupP;
				AvgP2O5 = inputs.SoilTest.AvgP;
				// Uses the larger demand of the two crops for either slot, so a slot can pass the
				// demand check on the other crop's demand.
				pkCropDemand = Math.Max(inputs.pkCropDemand1, inputs.pkCropDemand2);

				if (cropNumber.Equals(1))
				{
					A2809Crop = inputs.A2809Crop1;
					YieldGoalLow = inputs.YieldGoalLow1;
					pInterp = inputs.pInterp1;
				}
				else
				{
					A2809Crop = inputs.A2809Crop2;
					YieldGoalLow = inputs.YieldGoalLow2;
					pInterp = inputs.pInterp2;
				}

				// A recommendation is looked up only for a named crop other than "None", with
				// positive demand and a non-blank interpretation. A lookup result of -999999 is
				// treated as no value and leaves NaN.
				if (!String.IsNullOrEmpty(A2809Crop) && !A2809Crop.Equals("None", StringComparison.OrdinalIgnoreCase))
				{
					if (pkCropDemand > 0 && !String.IsNullOrWhiteSpace(pInterp))
					{
						double value1 = GetLookup.Data.getCropData_P2O5rec(A2809Crop, CropYear, YieldGoalLow, SubsoilGroupP, pInterp);
						if (!value1.Equals(-999999))
							Recommendation = value1;
					}
				}
			}
		}
		
		/// <summary>
		/// Mirrors TInputsP2O5 for K2O, using the K subsoil group, the soil-test K average and the
		/// K interpretation of the chosen slot.
		/// </summary>
		public class TInputsK2O
		{
			public int    CropYear      { get; set; }
			public string A2809Crop     { get; set; }
			public string YieldGoalLow  { get; set; }
			public double Recommendation = double.NaN;
			public int    pkCropDemand  { get; set; }
			public string kInterp       { get; set; }
			public string SubsoilGroup  { get; set; }
			public double AvgK2O        { get; set; }
			
			public TInputsK2O(ModelsExerciser.TUWRecsInput inputs, int cropNumber)
			{
				Recommendation = double.NaN;
				CropYear = inputs.CropYear;
				SubsoilGroup = inputs.SubsoilGroup;
				AvgK2O = inputs.SoilTest.AvgK;
				// Like the P2O5 calculator, takes the larger of the two crops' demands for
				// whichever slot is built.
				pkCropDemand = Math.Max(inputs.pkCropDemand1, inputs.pkCropDemand2);
				
				if (cropNumber.Equals(1))
				{
					A2809Crop = inputs.A2809Crop1;
					YieldGoalLow = inputs.YieldGoalLow1;
					kInterp = inputs.kInterp1;
				}
				else
				{
					A2809Crop = inputs.A2809Crop2;
					YieldGoalLow = inputs.YieldGoalLow2;
					kInterp = inputs.kInterp2;
				}
				
				// Same conditions as for P2O5: a named crop other than "None", positive demand and
				// an interpretation. The -999999 lookup result leaves Recommendation as NaN.
				if (!String.IsNullOrEmpty(A2809Crop) && !A2809Crop.Equals("None", StringComparison.OrdinalIgnoreCase))
				{
					if (pkCropDemand > 0 && !String.IsNullOrWhiteSpace(kInterp))
					{
						double value1 = GetLookup.Data.getCropData_K2Orec(A2809Crop, CropYear, YieldGoalLow, SubsoilGroup, kInterp);
						if (!value1.Equals(-999999))
							Recommendation = value1;
					}
				}
			}
		}
		
		/// <summary>
		/// One soil row of a batch run.
		/// </summary>
		public class TBatchSoilSource
		{
			public string County { get; set; }
			public string MapSymbol { get; set; }
			public string SoilSeries { get; set; }

			public double SlopeLength { get; set; }
			public double SlopeMin { get; set; }
			public double Slope { get; set; }
			public double SlopeMax { get; set; }
			public double InitialP { get; set; }
			public double OM { get; set; }
			public string Notes { get; set; }
			
			/// <summary>
			/// Text fields start empty, slope length is 200, slopes are 2, 4 and 6 for the minimum,
			/// typical and maximum, and OM is 0. InitialP keeps its default of 0.
			/// </summary>
			public TBatchSoilSource()
			{
				County = "";
				MapSymbol = "";
				SoilSeries = "";
				
				SlopeLength = 200;
				SlopeMin = 2;
				Slope = 4;
				SlopeMax = 6;
				
				OM = 0;
			}
		}
		
		/// <summary>
		/// Plain holder of soil file details and the OM and slope values; the constructor sets
		/// nothing.
		/// </summary>
		public class TSoils 
		{
			public string path { get; set; }
			public string name { get; set; }
			public string data { get; set; }
			public string filename { get; set; }
			
			public string componentKey { get; set; }
			public string date { get; set; }
			public string owner { get; set; }
			public string password { get; set; }
			public string prot { get; set; }
			public double OM { get; set; }
			public double slope { get; set; }
			
			public TSoils()
			{

			}
		}
		
		/// <summary>
		/// One crop entry of a batch rotation. The empty constructor leaves every property at its
		/// default.
		/// </summary>
		public class TBatchCropSource
		{
			public string CropSystem { get; set; }
			public string CropName { get; set; }
			public string Tillage { get; set; }
			public string CropYield { get; set; }
			public int LegumeCredit { get; set; }
			public double NeedsN { get; set; }
			public double NeedsP { get; set; }
			public double GrazedManureAmt { get; set; }
			public bool GrazedFallOnly { get; set; }
			public string Notes { get; set; }
			
			public TBatchCropSource()
			{
				
			}
			
			public TBatchCropSource(string system, string cropName, string tillage, string yield, int legumeCredit, double needsN, double needsP, double grazedAmount, bool fallOnly)
			{
				CropSystem = system;
				CropName = cropName;
				Tillage = tillage;
				CropYield = yield;
				LegumeCredit = legumeCredit;
				NeedsN = needsN;
				NeedsP = needsP;
				// The grazed manure amount passes through float before it is stored as a double,
				// so only single-precision digits survive.
				GrazedManureAmt = (float)grazedAmount;
				GrazedFallOnly = fallOnly;
			}
		}
		
		/// <summary>
		/// A named batch rotation made of an ordered list of crop entries.
		/// </summary>
		public class TBatchRotationSource
		{
			public string RotationName { get; set; }
			public string RotationAbbr { get; set; }
			public string Notes { get; set; }
			public double P2O5Fertilizer { get; set; }
			
			public List<ModelsExerciser.TBatchCropSource> CropRotation = new List<ModelsExerciser.TBatchCropSource>();
			
			public TBatchRotationSource()
			{
				RotationName = "";
				RotationAbbr = "";
				Notes = "";
				CropRotation = new List<ModelsExerciser.TBatchCropSource>();
			}
			
			/// <summary>
			/// Blank names and abbreviations get a new Guid appended, so each such rotation still
			/// gets distinct values. For example, a blank abbreviation becomes "na_na_na_" plus the
			/// Guid text. The crop list is copied with ToList, so later changes to the caller's
			/// list do not change this rotation's list, though the crop entries themselves are
			/// shared.
			/// </summary>
			public TBatchRotationSource(string cropSystem, string abbr, string notes, List<ModelsExerciser.TBatchCropSource> rotation)
			{
				Guid g = Guid.NewGuid();
				if (String.IsNullOrWhiteSpace(cropSystem))
					cropSystem = "missing " + g.ToString();
				if (String.IsNullOrWhiteSpace(abbr))
					abbr = "na_na_na_" + g.ToString();
				if (String.IsNullOrWhiteSpace(notes))
					notes = "";

				RotationName = cropSystem;
				RotationAbbr = abbr;
				Notes = notes;
				if (rotation == null)
					CropRotation = new List<ModelsExerciser.TBatchCropSource>();
				else
					CropRotation = rotation.ToList();
			}
		}
		
		/// <summary>
		/// Manure and synthetic percentages, plus optional manure rates.
		/// </summary>
		public class NutrientP_Spec
		{
			public float percManure;
			public float percSynthetic;
			public List<float> rateManure;

			public NutrientP_Spec(float manure, float synth)
			{
				this.percManure = manure;
				this.percSynthetic = synth;
				
				this.rateManure = new List<float>();
			}	
			
			/// <summary>
			/// Stores the two rates in rateManure with the liquid rate first and the solid rate
			/// second.
			/// </summary>
			public NutrientP_Spec(float rate_liquid_manure, float rate_solid_manure, float perc_synthetic)
			{
				if (rate_liquid_manure == 0)
					this.percManure = Math.Max(rate_liquid_manure, rate_solid_manure);
				this.percSynthetic = perc_synthetic;
				
				this.rateManure = new List<float>();
				this.rateManure.Add(rate_liquid_manure);
				this.rateManure.Add(rate_solid_manure);
			}
		}
		
		/// <summary>
		/// Soil and slope parameters for one batch run.
		/// </summary>
		public class ParamBundle
		{
			public string county;
			public string soilSymbol;
			public string soilSeries;
			public float slopeLen;
			public float[] slopes;
			
			public float om;
			private float[] initialP;
			/// <summary>
			/// A null value is replaced by the shared static default array. Every bundle built with
			/// null therefore holds the same array instance, and changing one changes them all.
			/// </summary>
			public float[] InitialP { get { return this.initialP; } set { this.initialP = value == null ? defaultInitialP : value; } }
			private static float[] defaultInitialP = { 25.0f, 100.0f, 175.0f };

			/// <summary>
			/// Assigns initial P through the property, so passing null yields the default values
			/// 25, 100 and 175.
			/// </summary>
			public ParamBundle(string county, string soilSymbol, string soilSeries, float slopeLen, float[] slopes, float[] initalP, float OM)
			{
				this.county = county;
				this.soilSymbol = soilSymbol;
				this.soilSeries = soilSeries;
				this.slopeLen = slopeLen;
				this.slopes = slopes;
				
				this.om = OM;
				
				this.InitialP = initalP;
			}
		}
		
		/// <summary>
		/// One merged batch result row, combining soil, crop and management inputs with the
		/// computed model outputs. isValid marks whether the row holds usable results.
		/// </summary>
		public class TBatchMerged
		{
			public bool isValid { get; set; }
			public int manure { get; set; }
			public int synthetic { get; set; }
			public string county { get; set; }
			public string mapsymbol { get; set; }
			public string soilseries { get; set; }
			public string crop { get; set; }
			public string cover { get; set; }
			public string tillage { get; set; }
			public string density { get; set; }
			public string rotational { get; set; }
			
			public double initialP { get; set; }
			public double slope { get; set; }
			public double OM { get; set; }
			public double erosion { get; set; }
			public double soilT { get; set; }
			public double solublePI { get; set; }
			public double PI { get; set; }
			public double SCI { get; set; }
			public double ffCN { get; set; }
			public int contour { get; set; }
			
			public TBatchMerged()
			{
				
			}
		}
	}
}
