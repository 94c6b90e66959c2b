/*
 * Holds one crop rotation for batch runs: an ID, a name and abbreviation, a crop list that starts
 * empty and is filled by callers, and a P2O5 amount in pounds per acre.
 */
using System.Collections.Generic;

namespace SnapPlus.Models.Exerciser.BatchProcesssing
{
    public class BatchRotation
    {
        public int ID { get; set; }
        public string RotationName { get; set; }
        public string RotationAbbr { get; set; }
        public List<BatchCrop> RotationCrops { get; set; }
        public double P2O5LbsPerAcre { get; set; }

        public BatchRotation(int n, string rotationname, string rotationabbr)
        {
            ID = n;
            RotationName = rotationname;
            RotationAbbr = rotationabbr;
            RotationCrops = new List<BatchCrop>();
            P2O5LbsPerAcre = 0.0;
        }

        /// <summary>
        /// Same as the three-argument constructor, except that the P2O5 pounds per acre come from
        /// the caller instead of starting at 0.0.
        /// </summary>
        public BatchRotation(int n, string rotationname, string rotationabbr, double P2O5pounds)
        {
            ID = n;
            RotationName = rotationname;
            RotationAbbr = rotationabbr;
            RotationCrops = new List<BatchCrop>();
            P2O5LbsPerAcre = P2O5pounds;
        }
    }
}
