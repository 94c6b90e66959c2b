/*
 * Serializable record of one erosion run: input and output file names, core name, integer status.
 */
using System;
using System.Xml.Serialization;

namespace RunErosionModel
{
	/// <summary>
	/// ModelRun
	/// </summary>
	[Serializable]
	public class ModelRun
	{
		#region Public variables

		public string inFile;
		public string outFile;
		public string coreName;
		public int status;

		#endregion
	}
}
