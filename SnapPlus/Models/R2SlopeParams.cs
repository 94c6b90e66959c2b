/*
 * Holds one slope segment's slope, length, roughness and depth as a serializable value set, filled
 * by copying the matching fields of a SlopeRec.
 */
using System;
using System.Windows.Forms;
using SnapPlus.Abstract;

namespace SnapPlus.Models
{
	[Serializable()]
	public class R2SlopeParams
	{
		public double SegmentSlope { get; set; }
		public double SegmentLength { get; set; }
		public double SegmentRoughness { get; set; }
		public double SegmentDepth { get; set; }

		/// <summary>
		/// Overwrites all four properties from the record, so earlier values are not kept.
		/// </summary>
		public void ImportSlopeRec(AbstractSnapPlus.SlopeRec slope)
        {
			SegmentSlope = slope.SegmentSlope;
			SegmentDepth = slope.SegmentDepth;
			SegmentLength = slope.SegmentLength;
			SegmentRoughness = slope.SegmentRoughness;
		}
	}
}
