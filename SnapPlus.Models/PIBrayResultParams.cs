/*
 * Holds the results of one PIBray run: derived buffer capacities, surface and plow-layer P values,
 * timing and memory figures, status and log, and the inputs that produced them.
 */
using System;

namespace SnapPlus.Models
{
    public class PIBrayResultParams : ICloneable
    {
        public double BufferCapacity;
        public double SurfaceBufferCapacity;
        public double InitialSurfaceBrayP1;
        public double InitialSurfaceTotalP;
        public double TotalAddedSurfaceP;
        public double FallTotalAddedSurfaceP;
        public double BulkSoilTotalP;
        public double AdjSurfaceBrayP1;
        public double AdjFallSurfaceBrayP1;
        public double AdjPlowBrayP1 = -9999;

        //Used to error check - paired with RunLog - the log holds the messages, run time has the data
        public double RunTime;
        public double ProcessorTime;
        public long PeakMemory;
        public RunStatusType RunStatus;
        public string RunLog;
        public PIBrayInputParams Inputs;

        /// <summary>
        /// Inputs must be non-null here; the copy gets its own inputs object, but that object is
        /// itself shallow, so both still share the manure and fertilizer lists.
        /// </summary>
        public object Clone()
        {
            PIBrayResultParams copy = (PIBrayResultParams)this.MemberwiseClone();
            copy.Inputs = (PIBrayInputParams)this.Inputs.Clone();
            return copy;
        }
    }
}
