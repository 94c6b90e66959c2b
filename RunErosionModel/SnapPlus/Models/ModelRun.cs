/*
 * Serializable record of one run's input and output files, name and integer status.
 */
using System;

namespace SnapPlus.Models
{
	[System.Serializable()]
	public class ModelRun
	{
		public string inFile;
		public string outFile;
		public string coreName;
		public int status;
	}
}
