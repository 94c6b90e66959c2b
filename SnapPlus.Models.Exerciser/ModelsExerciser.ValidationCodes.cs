/*
 * Adds to the ModelsExerciser form a private enum whose explicit values 0 to 5 number the
 * validation categories.
 */
using System.Windows.Forms;


namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : Form
    {
        private enum TValidationCodes
        {
            Soils = 0,
            Rotations = 1,
            Seasons = 2,
            ManureSoild = 3,
            ManureLiquid = 4,
            FertilizerSolid = 5
        }
    }
}
