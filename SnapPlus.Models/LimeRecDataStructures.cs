/*
 * Plain data holders with public fields and defaults, plus one method that turns a
 * LimeRecInputParams instance into a multi-line text dump using reflection over its own fields and
 * the soil test's properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SnapPlus.Models
{
	public class BioApps
	{
		public double Rate = 0;     // tons/acre
		public double PctSolid = 0;
		public int SeasonCode = 0;
		public int CropYear = 0;
		public string RangeNI = "0-39";
		public string Units = "tons/acre";

	}

	public class BioAppsResults
	{
		public double NI = 0;
		public double Rate = 0;
		public int LastSeasonCode = 0;
		public int LastCropYear = 0;
	}
	public class LimeRecCoeff
	{
		/// <summary>
		/// Fixed length of four, all zero until filled.
		/// </summary>
		public double[] Coef = new double[4];
		public double PlowDepthCoef = 0;
	}

	public class LimeRecDiff
	{
		public int index = 0;
		public double diff = 0;
		public string diffStr;
	}

	public class LimeRecInputParams
	{


		public bool isValid = false;
		public int CropYear = 0;

		public SnapPlus.DejaDAL.Fields theField;
		public SnapPlus.DejaDAL.FieldPlans theFieldPlans;
		public List<SnapPlus.DejaDAL.CropYears> CropYearsList;
		public List<SnapPlus.DejaDAL.LimeApps> LimeAppsList;
		public List<BioApps> BioAppsList;
		public SnapPlus.DejaDAL.SoilTests SoilTest;
		public List<SnapPlus.DejaDAL.SoilTestSamples> SamplesList;

		/// <summary>
		/// Each line ends with CRLF; field lines come first, then one headed section per non-null
		/// list and the soil test.
		/// </summary>
		public string DumpToText()
		{
			string s = "";
			string cr = "\r\n";

			System.Reflection.FieldInfo[] fields = this.GetType().GetFields();

			// The longest public field name sets the label width so field names right-align. For
			// example, "CropYearsList" is 13 characters, so the format becomes "{0,13} " and
			// "isValid" is padded with six leading spaces. Soil test property names reuse this
			// width, so longer ones are not padded.
			int maxLen = 0;
			foreach (System.Reflection.FieldInfo fld in fields)
			{
				maxLen = Math.Max(maxLen, fld.Name.Length);
			}
			foreach (System.Reflection.FieldInfo fld in fields)
			{
				// A field whose read or ToString throws is silently left out.
				try
				{
					object val = fld.GetValue(this);
					// LimeAppsList, BioAppsList and SoilTest get their own sections below, so they
					// are skipped here.
					if (fld.Name == "LimeAppsList" || fld.Name == "BioAppsList" || fld.Name == "CropYears" || fld.Name == "SoilTest") continue;
					string lbl = string.Format("{0," + maxLen.ToString() + "} ", fld.Name);
					// Null fields produce no line at all.
					if (val != null) s += lbl + (val != null ? val.ToString() : "") + cr;
				}
				catch
				{ }

			}

			if (CropYearsList != null)
			{
				s += "::  CropYears  ::" + cr;
				foreach (SnapPlus.DejaDAL.CropYears cropYearRec in CropYearsList)
				{
					s = s + cropYearRec.CropYear + ":" + cropYearRec.CropName + ":" + cropYearRec.soilTestDate + cr;
				}
			}

			if (LimeAppsList != null)
			{
				s += "::  LimeApps  ::" + cr;
				foreach (SnapPlus.DejaDAL.LimeApps limeRec in LimeAppsList)
				{
					s = s + limeRec.CropYear + ":" + limeRec.sourceName + ":" + limeRec.Season + ":" + limeRec.Rate + cr;
				}
			}

			if (BioAppsList != null)
			{
				s += "::  BioApps  ::" + cr;
				foreach (BioApps bioRec in BioAppsList)
				{
					s = s + bioRec.CropYear.ToString() + ":" + bioRec.SeasonCode.ToString() + ":" + bioRec.Rate.ToString() + cr;
				}
			}


			if (SoilTest != null)
			{
				s += "::  SoilTest  ::" + cr;
				// The soil test is dumped through its public properties, not fields, minus the
				// five names excluded below.
				System.Reflection.PropertyInfo[] props = SoilTest.GetType().GetProperties();
				foreach (System.Reflection.PropertyInfo prop in props)
				{
					if (prop.Name == "UndoVisible") continue;
					if (prop.Name == "farmID") continue;
					if (prop.Name == "fieldID") continue;
					if (prop.Name == "IsDirty") continue;
					if (prop.Name == "UndoRedoInvisible") continue;

					object val = prop.GetValue(SoilTest, null);
					string lbl = string.Format("{0," + maxLen.ToString() + "} ", prop.Name);
					if (val != null) s += lbl + (val != null ? val.ToString() : "") + cr;
				}
			}

			return s;
		}
	}
}
