using System.Linq;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The grazing herd job's lookups, made as the Grazing tab makes them: the animal types of a
    /// Dairy herd (solid manure in lbs), the daily manure rate and the animal-unit factor of the type picked.
    /// </summary>
    public class GrazingTests
    {
        [Fact]
        public void ADairyHerdListsAnimalTypesWithTheirDailyManure()
        {
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
            var types = GetLookup.Data.fillAnimalTypeListFromGroup("Dairy", true, "lbs", true);
            Assert.NotEmpty(types);
            string heifers = types.Single(t => t.Contains("Heifers"));
            Assert.Equal(65.0, GetLookup.Data.getAnimalManureProductionRate(heifers, true, "lbs/day"));
            Assert.Equal(0.6, GetLookup.Data.getAnimalUnitsByType(heifers).EqFactorNR243);   // the AU column: head x factor
        }
    }
}
