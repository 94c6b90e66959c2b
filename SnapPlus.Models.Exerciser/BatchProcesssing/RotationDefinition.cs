/*
 * Builds one rotation from a batch input DataRow. Column 0 is the name, column 1 the abbreviation,
 * and columns 2 to 9 hold up to eight crop names. Notes are read from the position of "Notes" in
 * columnNames. Exceptions are logged, and properties read before the failure are kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.Models.Exerciser.BatchProcesssing
{
    //---------------------------------------
    public class RotationDefinition
    {
        public int ID { get; set; }
        public string RotationName { get; set; }
        public string RotationAbbr { get; set; }
        public List<string> CropNames { get; set; }
        public string Notes { get; set; }
        private List<string> columnNames = new List<string>() { "RotationName", "RotationAbbr", "Crop1", "Crop2", "Crop3", "Crop4", "Crop5", "Crop6", "Crop7", "Crop8", "Notes" };


        public RotationDefinition(int id, DataRow dr)
        {
            ID = id;
            int colIndex = -1;

            try
            {
                if (dr[++colIndex] != null) RotationName = dr[colIndex].ToString();
                if (dr[++colIndex] != null) RotationAbbr = dr[colIndex].ToString();

                CropNames = new List<string>();
                // Stops at the first blank crop column, so crops after a gap are not read and
                // CropNames holds only the leading run.
                for (int i = 0; i < 8; i++)
                {
                    String s;
                    if (dr[++colIndex] == null) { break; }
                    s = dr[colIndex].ToString();
                    if (string.IsNullOrWhiteSpace(s)) { break; }
                    CropNames.Add(s);
                }

                // Resolves to index 10, so notes are read from that column however many crops the
                // loop took.
                int ns = columnNames.FindIndex(f => (f.Equals("Notes")));
                if (ns > 0 && dr[ns] != null) Notes = dr[ns].ToString();

            }
            catch (Exception ex)
            {
                // A row with fewer than eleven columns throws from the indexer and reaches this
                // log, so Notes stays null.
                Log.WriteEntry("BatchInputFiles::RotationDefinition()", ex.Message, Log.Error);
            }
        }
    }
    //------------------------
}
