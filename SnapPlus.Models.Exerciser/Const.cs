using SnapPlus.Utility;
using SnapPlus.Abstract;

namespace SnapPlus.Models.Exerciser
{
	// SNAPSim class handling constants
	class Const : AbstractSnapPlus
	{


		/// <summary>
		/// constructor to create this simulator SNAPSim
		/// </summary>
		public Const()
			: base()
		{
		}
	}
}
