/*
 * Extends Farms with three plainly stored values, an ID, a farm name and an IsCafo value kept as a
 * string, which the setters store and getters return unchanged.
 */
using System;
using SnapPlus.BasicDAL;

namespace SnapPlus.ReportDAL
{
    
    public class FarmsList : Farms
    {
        #region Constructor
        /// <summary>
        /// Only runs the Farms constructor, so ID starts as Guid.Empty and the two strings start as
        /// null.
        /// </summary>
        public FarmsList():base()
		{}
        #endregion

        #region Custom Fields
        private Guid id;
        public Guid ID
        {
            get { return this.id; }
            set { this.id = value; }
        }
        private String name;
        /// <summary>
        /// Reads and writes the private field name.
        /// </summary>
        public String farmName
        {
            get { return this.name; }
            set
            {
                this.name = value;
            }
        }
        private String isCafo;
        public String IsCafo
        {
            get { return this.isCafo; }
            set
            {
                this.isCafo = value;

            }
        }
        #endregion
    }
}
