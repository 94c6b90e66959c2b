using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.SharedDAL;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus
{
    /// <summary>
    /// Single shared accessor over the shared database lists held by SharedDataAccess.Data:
    /// fertilizer sources, rotations and the farm/file cross-reference.
    /// </summary>
    public class GetShared
    {
        // singleton pattern
        private static readonly GetShared instance = new GetShared();

        private const string className = "GetShared: ";

        private GetShared()
        {
        }

        public static GetShared Data
        {
            get { return instance; }
        }

        /// <summary>
        /// The standard fertilizers, one comma-separated line each: name, solid flag, density
        /// (lb/gal, liquids only), then N, P2O5, K2O, S, Mg, Ca, B, Mn and Zn in percent.
        /// </summary>
        public List<string> standardFertilizers = new List<string>()
        {
            "Ammonium nitrate (34-0-0),true,1,34,0,0,0,0,0,0,0,0",
            "Ammonium sulfate (21-0-0-24S),true,1,21,0,0,24,0,0,0,0,0",
            "Anhydrous ammonia (82-0-0),false,5.15,82,0,0,0,0,0,0,0,0",
            "Diammonium phosphate (18-46-0),true,1,18,46,0,0,0,0,0,0,0",
            "Monoammonium phosphate (11-52-0),true,1,11,52,0,0,0,0,0,0,0",
            "Potash (0-0-60),true,1,0,0,60,0,0,0,0,0,0",
            "Triple superphosphate (0-46-0),true,1,0,46,0,0,0,0,0,0,0",
            "UAN (28-0-0),false,10.67,28,0,0,0,0,0,0,0,0",
            "Urea (46-0-0),true,1,46,0,0,0,0,0,0,0,0"
        };

        /// <summary>
        /// Names of fertilizers that are no longer offered and are never added to the shared list.
        /// </summary>
        public List<string> obsoleteFertilizers = new List<string>();

        #region fertilizers

        public List<FertilizerSources> getFertilizers()
        {
            return SharedDataAccess.Data.FertilizerSourcesList;
        }

        /// <summary>
        /// Index of the name in the shared fertilizer list, ignoring case; -1 when not listed.
        /// </summary>
        public int IndexOfFertilizerName(string theName)
        {
            if (Parsers.Data.TrimIt(ref theName)) return -1;
            return SharedDataAccess.Data.FertilizerSourcesList.FindIndex(f => f.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
        }

        public bool isStandardFertilizer(string theName)
        {
            if (string.IsNullOrWhiteSpace(theName)) return false;
            return standardFertilizers.FindIndex(s => s.Split(',')[0].Trim().Equals(theName.Trim(), StringComparison.OrdinalIgnoreCase)) >= 0;
        }

        /// <summary>
        /// The shared record of that name, or null when there is none.
        /// </summary>
        public FertilizerSources getFertilizerByName(string theName)
        {
            int ii = IndexOfFertilizerName(theName);
            return ii < 0 ? null : SharedDataAccess.Data.FertilizerSourcesList[ii];
        }

        /// <summary>
        /// The shared record of that name; a new record with an empty ID when there is none.
        /// </summary>
        public FertilizerSources getFertilizerSource(string theName)
        {
            return getFertilizerSource(IndexOfFertilizerName(theName));
        }

        /// <summary>
        /// The shared record at that index of the list; a new record with an empty ID when the
        /// index is outside the list.
        /// </summary>
        public FertilizerSources getFertilizerSource(int index)
        {
            List<FertilizerSources> list = SharedDataAccess.Data.FertilizerSourcesList;
            if (index >= 0 && index < list.Count) return list[index];
            FertilizerSources src = new FertilizerSources();
            src.ID = Guid.Empty;
            return src;
        }

        /// <summary>
        /// A copy of the shared record of that name (ID included); an empty-ID record when there
        /// is none.
        /// </summary>
        public FertilizerSources getFertilizerSourceCopy(string theName)
        {
            return getFertilizerSourceCopy(IndexOfFertilizerName(theName));
        }

        public FertilizerSources getFertilizerSourceCopy(int index)
        {
            FertilizerSources copy = new FertilizerSources();
            copyFertilizerSource(getFertilizerSource(index), copy);
            return copy;
        }

        /// <summary>
        /// Copies the shared record of that name into target and returns true; when there is
        /// none, target gets the values of an empty record and false is returned.
        /// </summary>
        public bool getFertilizerSourceCopy(string theName, FertilizerSources target)
        {
            if (target == null) return false;
            FertilizerSources src = getFertilizerSource(theName);
            copyFertilizerSource(src, target);
            return !src.ID.Equals(Guid.Empty);
        }

        private void copyFertilizerSource(FertilizerSources src, FertilizerSources dst)
        {
            dst.ID = src.ID;
            dst.Name = src.Name;
            dst.IsSolid = src.IsSolid;
            dst.Nitrification = src.Nitrification;
            dst.SlowRelease = src.SlowRelease;
            dst.LiquidDensity = src.LiquidDensity;
            dst.N = src.N;
            dst.P2O5 = src.P2O5;
            dst.K2O = src.K2O;
            dst.S = src.S;
            dst.Mg = src.Mg;
            dst.Ca = src.Ca;
            dst.B = src.B;
            dst.Mn = src.Mn;
            dst.Zn = src.Zn;
            dst.IsDirty = src.IsDirty;
        }

        /// <summary>
        /// Copies the analysis of a shared fertilizer into a farm fertilizer source.
        /// </summary>
        public DejaDAL.FertilizerSources GetSharedSourceAnalysis(DejaDAL.FertilizerSources farmSource, FertilizerSources sharedSource)
        {
            farmSource.IsSolid = sharedSource.IsSolid;
            farmSource.Nitrification = sharedSource.Nitrification;
            farmSource.SlowRelease = sharedSource.SlowRelease;
            farmSource.LiquidDensity = sharedSource.LiquidDensity;
            farmSource.N = sharedSource.N;
            farmSource.P2O5 = sharedSource.P2O5;
            farmSource.K2O = sharedSource.K2O;
            farmSource.S = sharedSource.S;
            farmSource.Mg = sharedSource.Mg;
            farmSource.Ca = sharedSource.Ca;
            farmSource.B = sharedSource.B;
            farmSource.Mn = sharedSource.Mn;
            farmSource.Zn = sharedSource.Zn;
            return farmSource;
        }

        /// <summary>
        /// Names of the shared liquid (isLiquid) or solid fertilizers; their formulations are
        /// appended to theFormulation in the same order.
        /// </summary>
        public List<string> fillFertilizerNamesList(bool isLiquid, bool prefix, int decimals, ref List<string> theFormulation)
        {
            List<string> theList = new List<string>();
            if (theFormulation == null) theFormulation = new List<string>();
            foreach (FertilizerSources fert in SharedDataAccess.Data.FertilizerSourcesList.FindAll(f => f.IsSolid != isLiquid).OrderBy(o => o.Name))
            {
                if (string.IsNullOrWhiteSpace(fert.Name) || theList.Find(f => f.Equals(fert.Name, StringComparison.OrdinalIgnoreCase)) != null) continue;
                theList.Add(fert.Name);
                theFormulation.Add(Parsers.Data.getFormulation(fert.Name, fert.N, fert.P2O5, fert.K2O, fert.S, fert.Mg, fert.Ca, prefix, decimals));
            }
            return theList;
        }

        /// <summary>
        /// Removes the shared fertilizer at that index of the list and saves the deletion.
        /// </summary>
        public bool DeleteFertilizerFromDatabase(int index)
        {
            List<FertilizerSources> list = SharedDataAccess.Data.FertilizerSourcesList;
            if (index < 0 || index >= list.Count) return false;
            bool success = DeleteFromDatabase(list[index]);
            SaveToDatabase(typeof(FertilizerSources));
            return success;
        }
        #endregion

        #region rotations

        public List<RotationNames> getRotations()
        {
            return SharedDataAccess.Data.RotationNamesList.OrderBy(o => o.Name).ToList();
        }

        public List<string> getRotationNames()
        {
            return getRotations().Select(r => r.Name).ToList();
        }

        public List<RotationCropData> getRotationData(RotationNames rotation)
        {
            return SharedDataAccess.Data.RotationCropDataList.FindAll(d => d.rotationID.Equals(rotation.ID)).OrderBy(o => o.RotYear).ToList();
        }

        public List<RotationApplications> getRotationApps(RotationNames rotation)
        {
            return SharedDataAccess.Data.RotationApplicationsList.FindAll(a => a.rotationID.Equals(rotation.ID));
        }

        /// <summary>
        /// The applications of one crop (RotationCropData ID) of a rotation.
        /// </summary>
        public List<RotationApplications> getRotationApps(Guid rotationID, Guid rotYearID)
        {
            return SharedDataAccess.Data.RotationApplicationsList.FindAll(a => a.rotationID.Equals(rotationID) && a.rotYearID.Equals(rotYearID));
        }
        #endregion

        #region farm cross reference

        /// <summary>
        /// The cross-reference of the farm in that database file, or null when there is none; a
        /// changed map farm ID is stored in it and saved.
        /// </summary>
        public mapFarmXRef getFarmXRef(Guid farmID, string databaseFile, string mapFarmID)
        {
            string fileName = System.IO.Path.GetFileName(databaseFile);
            string filePath = System.IO.Path.GetDirectoryName(databaseFile);
            mapFarmXRef xref = SharedDataAccess.Data.mapFarmXRefList.Find(x => x.farmID.Equals(farmID)
                && x.FileName.Equals(fileName, StringComparison.OrdinalIgnoreCase) && x.FilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase));
            if (xref != null && !string.IsNullOrEmpty(mapFarmID) && !xref.SnapMapFarmID.Equals(mapFarmID))
            {
                xref.SnapMapFarmID = mapFarmID;
                xref.UpdateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                xref.UpdateBy = Environment.UserName;
                SaveToDatabase(typeof(mapFarmXRef));
            }
            return xref;
        }

        public void AddFarmXRef(Guid farmID, string databaseFile, string farmName, string ownerName, string mapFarmID)
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            mapFarmXRef xref = new mapFarmXRef();
            xref.farmID = farmID;
            xref.FileName = System.IO.Path.GetFileName(databaseFile);
            xref.FilePath = System.IO.Path.GetDirectoryName(databaseFile);
            xref.FarmName = farmName;
            xref.OwnerName = ownerName;
            xref.SnapMapFarmID = mapFarmID;
            xref.CreationDate = now;
            xref.UpdateDate = now;
            xref.UpdateBy = Environment.UserName;
            AddToList(xref);
        }

        /// <summary>
        /// Every cross-reference of the farm (same farm ID, or same farm name), in whichever file.
        /// </summary>
        public List<mapFarmXRef> getFarmXRefs(Guid farmID, string databaseFile, string farmName)
        {
            return SharedDataAccess.Data.mapFarmXRefList.FindAll(x => x.farmID.Equals(farmID)
                || (!string.IsNullOrWhiteSpace(farmName) && x.FarmName.Equals(farmName, StringComparison.OrdinalIgnoreCase)));
        }
        #endregion

        #region list and database

        /// <summary>
        /// Adds a shared record to the list of its type; saved by SaveToDatabase.
        /// </summary>
        public bool AddToList(object dbObj)
        {
            if (dbObj == null || !SharedDAL.DataList.GetList.Lookup.ContainsKey(dbObj.GetType())) return false;
            System.Collections.IList list = (System.Collections.IList)SharedDAL.DataList.GetList.Lookup[dbObj.GetType()];
            if (list == null) return false;
            list.Add(dbObj);
            return true;
        }

        public int SaveToDatabase()
        {
            int retval = 0;
            try
            {
                retval = SharedDataAccess.Data.Save();
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, className + "SaveToDatabase()", Log.Warning);
            }
            return retval;
        }

        public int SaveToDatabase(Type dataType)
        {
            int retval = 0;
            try
            {
                retval = SharedDataAccess.Data.Save(dataType);
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, className + "SaveToDatabase(dataType)", Log.Warning);
            }
            return retval;
        }

        public bool DeleteFromDatabase(object dbObj)
        {
            if (dbObj == null) return false;
            try
            {
                return SharedDataAccess.Data.Delete(dbObj);
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, className + "DeleteFromDatabase:" + dbObj.GetType().Name, Log.Error);
                return false;
            }
        }
        #endregion
    }
}
