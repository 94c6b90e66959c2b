using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using DejaVu;
using DejaVu.Collections.Generic;
using System.Data;

namespace SnapPlus.DejaDAL
{
    public partial class CFactorLookup : SnapPlusBase<CFactorLookup>
    {
        private bool m_isDirty = true;

        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        private UndoRedo<string> m_Crops = new UndoRedo<string>("Crops", "");
        private UndoRedo<string> m_YieldGoal = new UndoRedo<string>("YieldGoal", "");
        private UndoRedo<string> m_Tillage = new UndoRedo<string>("Tillage", "");
        private UndoRedo<string> m_Manure = new UndoRedo<string>("Manure", "");
        private UndoRedo<string> m_Slurry = new UndoRedo<string>("Slurry", "");
        private UndoRedo<string> m_Bedding = new UndoRedo<string>("Bedding", "");
        private UndoRedo<double> m_CFactor = new UndoRedo<double>("CFactor", -9999);

        #region Constructors
        /// <summary>
        /// Creates a new instance of the CFactorLookup type. This call initializes all
        /// the fields with their default values.
        /// </summary>
        public CFactorLookup()
        {
            _CFactorLookup(true);
        }

        /// <summary>
        /// Creates a new instance of the CFactorLookup type. This call initializes all
        /// the fields with their default values.
        /// </summary>
        /// <param name="type">If true this is normal operating type. If false this is the Undo/Redo List Type.</param>
        public CFactorLookup(bool type)
        {
            _CFactorLookup(type);
        }

        private void _CFactorLookup(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }
        #endregion

        #region Properties
        public bool UndoVisible { get; set; }

        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }

            set
            {
                m_isDirty = value;
            }
        }


        /// <summary>
        /// Gets or sets the ID property.
        /// </summary>
        public Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                if (value != m_ID.Value)
                {
                    string val = value.ToString();
                    string desc = GetType().Name + ".ID " + val;
                    if ((UndoVisible == true) && (val != Guid.Empty.ToString()))
                    {
                        m_ID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Crops property.
        /// </summary>
        public string Crops
        {
            get
            {
                return m_Crops.Value;
            }
            set
            {
                if (value != m_Crops.Value)
                {
                    string val = value ?? "";
                    string desc = GetType().Name + ".Crops " + val;
                    if (UndoVisible == true)
                    {
                        m_Crops.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Crops");
                    }
                    else
                    {
                        m_Crops.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Crops");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the YieldGoal property.
        /// </summary>
        public string YieldGoal
        {
            get
            {
                return m_YieldGoal.Value;
            }
            set
            {
                if (value != m_YieldGoal.Value)
                {
                    string val = value ?? "";
                    string desc = GetType().Name + ".YieldGoal " + val;
                    if (UndoVisible == true)
                    {
                        m_YieldGoal.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("YieldGoal");
                    }
                    else
                    {
                        m_YieldGoal.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("YieldGoal");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Tillage property.
        /// </summary>
        public string Tillage
        {
            get
            {
                return m_Tillage.Value;
            }
            set
            {
                if (value != m_Tillage.Value)
                {
                    string val = value ?? "";
                    string desc = GetType().Name + ".Tillage " + val;
                    if (UndoVisible == true)
                    {
                        m_Tillage.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Tillage");
                    }
                    else
                    {
                        m_Tillage.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Tillage");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Manure property.
        /// </summary>
        public string Manure
        {
            get
            {
                return m_Manure.Value;
            }
            set
            {
                if (value != m_Manure.Value)
                {
                    string val = value ?? "";
                    string desc = GetType().Name + ".Manure " + val;
                    if (UndoVisible == true)
                    {
                        m_Manure.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Manure");
                    }
                    else
                    {
                        m_Manure.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Manure");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Slurry property.
        /// </summary>
        public string Slurry
        {
            get
            {
                return m_Slurry.Value;
            }
            set
            {
                if (value != m_Slurry.Value)
                {
                    string val = value ?? "";
                    string desc = GetType().Name + ".Slurry " + val;
                    if (UndoVisible == true)
                    {
                        m_Slurry.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Slurry");
                    }
                    else
                    {
                        m_Slurry.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Slurry");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Bedding property.
        /// </summary>
        public string Bedding
        {
            get
            {
                return m_Bedding.Value;
            }
            set
            {
                if (value != m_Bedding.Value)
                {
                    string val = value ?? "";
                    string desc = GetType().Name + ".Bedding " + val;
                    if (UndoVisible == true)
                    {
                        m_Bedding.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Bedding");
                    }
                    else
                    {
                        m_Bedding.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("Bedding");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the CFactor property.
        /// </summary>
        public double CFactor
        {
            get
            {
                return m_CFactor.Value;
            }
            set
            {
                if (value != m_CFactor.Value)
                {
                    string val = value.ToString();
                    string desc = GetType().Name + ".CFactor " + val;
                    if (UndoVisible == true)
                    {
                        m_CFactor.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CFactor");
                    }
                    else
                    {
                        m_CFactor.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CFactor");
                    }
                }
            }
        }

        #endregion

        #region Methods

        public void Validate()
        {
            if(Crops == null)
            {
                Crops = "";
            }
            if(YieldGoal == null)
            {
                YieldGoal = "";
            }
            if(Tillage == null)
            {
                Tillage = "";
            }
            if(Manure == null)
            {
                Manure = "";
            }
            if(Slurry == null)
            {
                Slurry = "";
            }
            if(Bedding == null)
            {
                Bedding = "";
            }
        }

        public bool AddToList(CFactorLookup obj, bool save)
        {
            List<CFactorLookup> objs = DataAccess.Data.CFactorLookupList.FindAll(delegate (CFactorLookup f) { return f.ID.Equals(obj.ID); });
            int total = objs.Count;
            if (total == 0)
                DataAccess.Data.CFactorLookupList.Add(obj);
            else
            {
                CFactorLookup t = objs[0] as CFactorLookup;
                t = obj.CopyTo(t.ID, t);
            }
            if (total > 0)
            {
                for (int i = (1); i < total; i++)
                {
                    DataAccess.Data.Delete(objs[i]);
                }

                DataAccess.Data.Save(typeof(CFactorLookup), false);
            }

            if (save == true)
                DataAccess.Data.Save(typeof(CFactorLookup), false);

            if (total == 0)
                return true;

            return false;
        }

        public CFactorLookup CopyTo(Guid objID, CFactorLookup obj)
        {
            if(obj == null)
            {
                obj = new SnapPlus.DejaDAL.CFactorLookup();
            }
                        obj.ID = this.ID; 
            obj.Crops = this.Crops; 
            obj.YieldGoal = this.YieldGoal; 
            obj.Tillage = this.Tillage; 
            obj.Manure = this.Manure; 
            obj.Slurry = this.Slurry; 
            obj.Bedding = this.Bedding; 
            obj.CFactor = this.CFactor; 

            if(!objID.Equals(System.Guid.Empty)) 
                obj.ID = objID;
            return obj;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (this.GetType() != obj.GetType()) return false;
            return (this.ID == ((CFactorLookup)obj).ID)
                && (this.Crops == ((CFactorLookup)obj).Crops)
                && (this.YieldGoal == ((CFactorLookup)obj).YieldGoal)
                && (this.Tillage == ((CFactorLookup)obj).Tillage)
                && (this.Manure == ((CFactorLookup)obj).Manure)
                && (this.Slurry == ((CFactorLookup)obj).Slurry)
                && (this.Bedding == ((CFactorLookup)obj).Bedding)
                && (this.CFactor == ((CFactorLookup)obj).CFactor);
        }
        /// <summary>
        /// Custom GetHashCode method, uses the primary key to return a hash code.
        /// </summary>
        /// <returns>a hashcode.</returns>
        public override int GetHashCode()
        {
            return (this.ID).GetHashCode();
        }
        #endregion

        #region Inner Classes
        private class Mapper : global::DejaDAL.Abstract.MapperBase<CFactorLookup>
        {
            protected override CFactorLookup Map(IDataRecord record)
            {
                try
                {
                    CFactorLookup newObject = new CFactorLookup();
                    string val = null;
        
                                        Guid tempID;
                    try
                    {
                        val = record["ID"].ToString();
                    }
                    catch
                    {
                        tempID = Guid.NewGuid();
                        val = tempID.ToString();
                    }
                    if(val.Length < 36)
                    {
                        tempID = Guid.Empty;
                        val = tempID.ToString();
                    }
                    if (Guid.TryParse(val, out tempID))
                    {
                        newObject.ID = tempID;
                    }
                                        
                    try
                    {
                        val = record["Crops"].ToString();
                    }
                    catch
                    {
                        val = "";
                    }
                    newObject.Crops = val as string;
                    
                    try
                    {
                        val = record["YieldGoal"].ToString();
                    }
                    catch
                    {
                        val = "";
                    }
                    newObject.YieldGoal = val as string;
                    
                    try
                    {
                        val = record["Tillage"].ToString();
                    }
                    catch
                    {
                        val = "";
                    }
                    newObject.Tillage = val as string;
                    
                    try
                    {
                        val = record["Manure"].ToString();
                    }
                    catch
                    {
                        val = "";
                    }
                    newObject.Manure = val as string;
                    
                    try
                    {
                        val = record["Slurry"].ToString();
                    }
                    catch
                    {
                        val = "";
                    }
                    newObject.Slurry = val as string;
                    
                    try
                    {
                        val = record["Bedding"].ToString();
                    }
                    catch
                    {
                        val = "";
                    }
                    newObject.Bedding = val as string;
                    
                    try
                    {
                        val = record["CFactor"].ToString();
                    }
                    catch
                    {
                        val = "-9999";
                    }
                    if (val == "") val = "0";
                    newObject.CFactor = Convert.ToDouble(val);
                    
                    newObject.IsDirty = false;
                    return newObject;
                }
                catch
                {
                    throw;
                }
            }

            public UndoRedoList<CFactorLookup> MapAll(IDataReader reader)
            {
                UndoRedoList<CFactorLookup> newObjects = new UndoRedoList<CFactorLookup>();
                while (reader.Read())
                {
                    try
                    {
                        newObjects.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return newObjects;
            }
        }

        public class Reader : SnapPlusReaderBase<CFactorLookup>
        {
            protected override global::DejaDAL.Abstract.MapperBase<CFactorLookup>  GetMapper()
            {
                return new CFactorLookup.Mapper();
            }
            
            public Reader() : base() { }
            public Reader(string connectionString) { base.ConnectionString = connectionString; }
        }
        #endregion
    }
}
