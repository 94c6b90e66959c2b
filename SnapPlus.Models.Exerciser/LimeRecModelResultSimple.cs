/*
 * Holds one result row as auto-properties with no behaviour of their own. Field, CropYear and
 * Status identify the row, and TargetPH and the lime figures hold the values. LastLimeYear and
 * HasPotatoes describe the field, followed by Notes and the Time, CPU and Mem measurements.
 */
using System;

namespace SnapPlus.Models.Exerciser
{
    //---------------------------------------------------------------------------------
    // A class to store the results of a LimeRec test case
    //---------------------------------------------------------------------------------
    public class LimeRecModelResultSimple
    {
        public String Field { get; set; }
        public int CropYear { get; set; }
        public String Status { get; set; }
        public double TargetPH { get; set; }
        public double AdjLimeRec { get; set; }
        public double AppNI65 { get; set; }
        public double BalNI65 { get; set; }
        public double RecNI65 { get; set; }
        public double FieldLimeRec { get; set; }
        public int LastLimeYear { get; set; }
        public bool HasPotatoes { get; set; }
        public String Notes { get; set; }
        public double Time { get; set; }
        public double CPU { get; set; }
        public double Mem { get; set; }
    }
}
