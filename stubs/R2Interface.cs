// Plain stand-in for the RUSLE2 engine wrapper (R2_Rusle_Lib.R2Interface, R2RunStatus). The engine
// is a host program with its own science database that is not served here; this stand-in lets the
// erosion model run. It keeps every attribute the code sets: the profile attributes (climate, soil,
// slope, contour/strip systems, rotation builder) and, per opened management file, the operation
// rows (OP_DATE, OP_PTR, RES_ADDED, EXT_RES_PTR, MAN_OP_VEG_NUM_HARV_UNITS). A management file it
// opens gets operations made from the words of its name (crop, tillage, cover crop), dated in
// rotation-year form ("10/25/1", "5/5/2"). The base management (#RD:MAN_BASE_PTR:...) is the chain of
// the rotation-builder managements, year n shifted by its place in the rotation.
// run() answers from those inputs with the plain soil-loss formula A = R * K * LS * C * P
// (tons/acre/year), per rotation year:
//   R  = 120, the erosivity used for every climate;
//   K  = soil erodibility from the texture words of SOIL_PTR (see TextureK);
//   LS = USLE slope length and steepness factor from SLOPE_HYPOT (ft) and SLOPE_STEEP (%):
//        (L / 72.6)^m * (65.41 sin^2 t + 4.56 sin t + 0.065), m = 0.5 (s >= 5), 0.4 (>= 3.5), 0.3 (>= 1), 0.2;
//   C  = crop factor of that year's management times its tillage factor (0.8 with a cover crop,
//        0.9 when manure was added);
//   P  = 1, 0.6 with a contour system, times 0.75 with strip cropping or 0.8 with a buffer strip.
// Sediment delivery is A times 0.5 with an edge-of-field filter strip segment, else A. Size
// classes split the delivery by texture; STIR sums the tillage intensity of the operations;
// SCI = 0.4 - 0.008 STIR - 0.05 A; curve numbers start from the texture's hydrologic group and
// rise with C and fall with canopy. Numbers are returned as strings, blank when not set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace R2_Rusle_Lib
{
    /// <summary>Exit and run codes of the engine.</summary>
    public enum R2RunStatus
    {
        SOE_Success = 0,
        SOE_Fail_Other = -1,
        SOE_Fail_DBIntegrity = -2,
        SOE_Fail_DBProblem = -3,
        SOE_Fail_NoData = -4,
    }

    public class R2Interface : IDisposable
    {
        const double R = 120.0;
        const string BASE = "#RD:MAN_BASE_PTR:";
        static readonly string[] OpRow = { "OP_DATE", "OP_PTR", "RES_ADDED", "EXT_RES_PTR", "MAN_OP_VEG_NUM_HARV_UNITS" };

        class Mgmt
        {
            public string Name;
            public Dictionary<string, List<string>> Attrs = new Dictionary<string, List<string>>();
        }

        readonly string dirRoot;
        readonly string dbFile;
        Dictionary<string, List<string>> profile = new Dictionary<string, List<string>>();
        Dictionary<string, List<string>> results = new Dictionary<string, List<string>>();
        readonly Dictionary<UIntPtr, Mgmt> files = new Dictionary<UIntPtr, Mgmt>();
        readonly Dictionary<string, Mgmt> byName = new Dictionary<string, Mgmt>();
        readonly Dictionary<UIntPtr, string> errors = new Dictionary<UIntPtr, string>();
        uint nextHandle = 1;

        public bool isConnected { get; private set; }

        public R2Interface(string dirRoot, string dbFile) : this(null, dirRoot, dbFile) { }

        public R2Interface(string dllPath, string dirRoot, string dbFile)
        {
            this.dirRoot = dirRoot;
            this.dbFile = dbFile;
            isConnected = true;
        }

        public void Dispose()
        {
            files.Clear();
            byName.Clear();
            isConnected = false;
        }

        public int getR2ScienceVersion() { return 1; }
        public string getR2DatabaseName() { return dbFile ?? ""; }
        public string getR2DatabaseDate() { return ""; }
        public string GetLastError(UIntPtr mgtPtr) { return errors.TryGetValue(mgtPtr, out var e) ? e : ""; }

        /// <summary>Starts a new profile: the attributes and results of the last run are dropped.</summary>
        public bool FlushProfile()
        {
            profile = new Dictionary<string, List<string>>();
            results = new Dictionary<string, List<string>>();
            return isConnected;
        }

        public UIntPtr OpenR2File(string name)
        {
            if (!isConnected || string.IsNullOrWhiteSpace(name)) return UIntPtr.Zero;
            var m = new Mgmt { Name = name };
            foreach (var a in OpRow) m.Attrs[a] = new List<string>();
            if (name.StartsWith("managements", StringComparison.OrdinalIgnoreCase)) buildOperations(m);
            var h = new UIntPtr(nextHandle++);
            files[h] = m;
            byName[name] = m;
            return h;
        }

        public bool CloseR2File(UIntPtr h)
        {
            if (!files.TryGetValue(h, out var m)) return false;
            files.Remove(h);
            if (byName.TryGetValue(m.Name, out var n) && n == m) byName.Remove(m.Name);
            return true;
        }

        // ----- attributes of a management file -----
        public string GetAttrValue(UIntPtr h, string item, short index)
        {
            return files.TryGetValue(h, out var m) ? get(m.Attrs, item, index) : "";
        }

        public int GetAttrSize(UIntPtr h, string item)
        {
            return files.TryGetValue(h, out var m) && m.Attrs.TryGetValue(item, out var l) ? l.Count : 0;
        }

        public short SetAttrValue(UIntPtr h, string item, string value, short index)
        {
            if (!files.TryGetValue(h, out var m)) { errors[h] = "No open file for handle " + h; return -1; }
            return set(m.Attrs, item, value, index, OpRow.Contains(item) ? OpRow : null);
        }

        public short SetAttrSize(UIntPtr h, string item, short size)
        {
            if (!files.TryGetValue(h, out var m)) return -1;
            return resize(m.Attrs, item, size);
        }

        // ----- attributes of the profile -----
        public string GetAttrValue(string item, short index)
        {
            if (results.ContainsKey(item)) return get(results, item, index);
            if (item.StartsWith(BASE) && OpRow.Contains(item.Substring(BASE.Length)))
            {
                var rows = baseRows(item.Substring(BASE.Length));
                return index >= 0 && index < rows.Count ? rows[index] : "";
            }
            return get(profile, item, index);
        }

        public int GetAttrSize(string item)
        {
            if (results.TryGetValue(item, out var r)) return r.Count;
            if (item.StartsWith(BASE) && OpRow.Contains(item.Substring(BASE.Length))) return baseRows(item.Substring(BASE.Length)).Count;
            if (item == "MAN_LAYER" && !profile.ContainsKey(item)) return 1;
            return profile.TryGetValue(item, out var l) ? l.Count : 0;
        }

        public short SetAttrValue(string item, string value, short index)
        {
            if (item.EndsWith("NUM_ROTATION_BUILDER_MANS") && value == "#INSERT")
                return set(profile, "#RD:SLOPE_ROT_BUILD_SUB_OBJ_PTR:ROTATION_BUILDER_MAN_PTRS", value, index, null);
            return set(profile, item, value, index, null);
        }

        public short SetAttrSize(string item, short size)
        {
            return resize(profile, item, size);
        }

        static string get(Dictionary<string, List<string>> attrs, string item, short index)
        {
            return attrs.TryGetValue(item, out var l) && index >= 0 && index < l.Count ? l[index] ?? "" : "";
        }

        /// <summary>"#INSERT" inserts an empty row at index (into every attribute of the row group).</summary>
        static short set(Dictionary<string, List<string>> attrs, string item, string value, short index, string[] group)
        {
            if (index < 0 || item == null) return -1;
            if (value == "#INSERT")
            {
                foreach (var a in group ?? new[] { item })
                {
                    if (!attrs.TryGetValue(a, out var g)) attrs[a] = g = new List<string>();
                    while (g.Count < index) g.Add("");
                    g.Insert(index, "");
                }
                return 0;
            }
            if (!attrs.TryGetValue(item, out var l)) attrs[item] = l = new List<string>();
            while (l.Count <= index) l.Add("");
            l[index] = value ?? "";
            return 0;
        }

        static short resize(Dictionary<string, List<string>> attrs, string item, short size)
        {
            if (size < 0) return -1;
            if (!attrs.TryGetValue(item, out var l)) attrs[item] = l = new List<string>();
            while (l.Count < size) l.Add("");
            if (l.Count > size) l.RemoveRange(size, l.Count - size);
            return 0;
        }

        // ----- managements -----

        /// <summary>The managements of the rotation in order: the rotation builder list, else MAN_BASE_PTR.</summary>
        List<Mgmt> rotation()
        {
            var list = new List<Mgmt>();
            if (profile.TryGetValue("#RD:SLOPE_ROT_BUILD_SUB_OBJ_PTR:ROTATION_BUILDER_MAN_PTRS", out var names) && names.Count > 0)
                foreach (var n in names) { if (n != null && byName.TryGetValue(n, out var m)) list.Add(m); }
            if (list.Count == 0 && profile.TryGetValue("MAN_BASE_PTR", out var b) && b.Count > 0 && byName.TryGetValue(b[0], out var mb))
                list.Add(mb);
            return list;
        }

        /// <summary>One attribute of the chained base management; management i has its dates moved i years on.</summary>
        List<string> baseRows(string attr)
        {
            var rows = new List<string>();
            var rot = rotation();
            for (int i = 0; i < rot.Count; i++)
            {
                var l = rot[i].Attrs[attr];
                foreach (var v in l) rows.Add(attr == "OP_DATE" ? shiftYear(v, i) : v);
            }
            return rows;
        }

        static string shiftYear(string date, int years)
        {
            var p = (date ?? "").Split('/');
            if (years == 0 || p.Length != 3 || !int.TryParse(p[2], out int y)) return date;
            return p[0] + "/" + p[1] + "/" + (y + years);
        }

        static List<string> words(string s)
        {
            return (s ?? "").ToLowerInvariant().Split(new[] { ' ', '\\', '/', ';', ',', '-', '.', '(', ')', '#', '_' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        static bool any(List<string> w, params string[] keys) { return keys.Any(k => w.Contains(k)); }

        enum Crop { Corn, Silage, Soybean, SmallGrain, Hay, Other }

        static Crop cropOf(List<string> w)
        {
            if (w.Contains("silage")) return Crop.Silage;
            if (any(w, "corn", "cg", "sweet")) return Crop.Corn;
            if (any(w, "soybean", "soybeans", "sb", "beans")) return Crop.Soybean;
            if (any(w, "alfalfa", "hay", "grass", "pasture", "clover", "meadow", "crp", "timothy", "brome")) return Crop.Hay;
            if (any(w, "oat", "oats", "wheat", "barley", "rye", "triticale", "grain", "sg")) return Crop.SmallGrain;
            return Crop.Other;
        }

        /// <summary>Tillage of the management name: plow, chisel, disk, cultivator or none.</summary>
        static string tillageOf(List<string> w)
        {
            if (any(w, "moldboard", "mp", "plow", "smp", "fmp")) return "operations\\Plow, moldboard";
            if (any(w, "chisel", "fc", "fch", "sc", "sch", "fcd", "fcnd", "scd", "scnd", "cp")) return "operations\\Chisel, st. pt.";
            if (any(w, "disk", "d", "td", "fvt", "vt", "svt")) return "operations\\Disk, tandem";
            if (any(w, "cult", "fcult", "ffc", "sfc", "scu", "fcu", "cultivate", "cultivator")) return "operations\\Cultivator, field";
            return "";
        }

        static void addOp(Mgmt m, string date, string op, string yield)
        {
            m.Attrs["OP_DATE"].Add(date);
            m.Attrs["OP_PTR"].Add(op);
            m.Attrs["RES_ADDED"].Add("");
            m.Attrs["EXT_RES_PTR"].Add("");
            m.Attrs["MAN_OP_VEG_NUM_HARV_UNITS"].Add(yield);
        }

        /// <summary>Operations of one crop year (10/15/1 to 10/14/2) made from the management name.</summary>
        static void buildOperations(Mgmt m)
        {
            var w = words(m.Name.Split('#')[0]);
            var crop = cropOf(w);
            var till = tillageOf(w);
            bool fallTill = any(w, "fc", "fch", "fcu", "fmp", "fcd", "fcnd", "fvt", "fall");
            if (till != "" && fallTill) addOp(m, "10/25/1", till, "");
            if (crop == Crop.Hay)
            {
                addOp(m, "5/1/2", "operations\\Begin growth", "4");
                addOp(m, "6/5/2", "operations\\Harvest, hay", "");
                addOp(m, "7/15/2", "operations\\Harvest, hay", "");
                addOp(m, "8/25/2", "operations\\Harvest, hay", "");
            }
            else
            {
                if (till != "" && !fallTill) addOp(m, "4/25/2", till, "");
                string plant = crop == Crop.SmallGrain ? "4/15/2" : crop == Crop.Soybean ? "5/15/2" : "5/5/2";
                string harvest = crop == Crop.SmallGrain ? "7/25/2" : crop == Crop.Silage ? "9/15/2" : crop == Crop.Soybean ? "10/1/2" : "10/10/2";
                string yield = crop == Crop.Corn ? "150" : crop == Crop.Silage ? "20" : crop == Crop.Soybean ? "50" : crop == Crop.SmallGrain ? "70" : "100";
                addOp(m, plant, "operations\\Planter, double disk opnr", yield);
                addOp(m, harvest, crop == Crop.Silage ? "operations\\Harvest, silage" : "operations\\Harvest, killing crop 50pct standing stubble", "");
                if (any(w, "cvr", "dcvr", "ntcvr", "cover"))
                    addOp(m, harvest == "10/10/2" ? "10/12/2" : "9/20/2", "operations\\Drill or air seeder, double disk", "1");
            }
        }

        // ----- soil -----
        static string texture(string soil)
        {
            var s = (soil ?? "").ToLowerInvariant();
            foreach (var t in new[] { "silty clay loam", "silty clay", "sandy clay loam", "clay loam", "loamy sand", "sandy loam", "silt loam", "muck", "peat", "clay", "sand", "loam" })
                if (s.Contains(t)) return t;
            return "loam";
        }

        /// <summary>Erodibility K by texture.</summary>
        static double TextureK(string t)
        {
            switch (t)
            {
                case "silt loam": return 0.37;
                case "silty clay loam": return 0.32;
                case "silty clay": return 0.26;
                case "clay loam": return 0.28;
                case "sandy clay loam": return 0.20;
                case "clay": return 0.22;
                case "sandy loam": return 0.20;
                case "loamy sand": return 0.10;
                case "sand": return 0.05;
                case "muck":
                case "peat": return 0.10;
                default: return 0.30;
            }
        }

        /// <summary>Curve number of the hydrologic group of the texture (row crop, fair condition).</summary>
        static double TextureCN(string t)
        {
            if (t.Contains("sand") && !t.Contains("clay")) return t == "sandy loam" ? 72 : 67;
            if (t.Contains("clay")) return 85;
            if (t == "silt loam") return 80;
            return 78;
        }

        /// <summary>Size class fractions clay, silt, sand, small and large aggregates of the delivered sediment.</summary>
        static double[] Fractions(string t)
        {
            if (t.Contains("sand") && !t.Contains("clay")) return new[] { 0.02, 0.08, 0.60, 0.15, 0.15 };
            if (t.Contains("clay")) return new[] { 0.15, 0.20, 0.05, 0.35, 0.25 };
            if (t.Contains("silt")) return new[] { 0.05, 0.25, 0.10, 0.35, 0.25 };
            return new[] { 0.05, 0.20, 0.15, 0.35, 0.25 };
        }

        public double getSoilK(string soil) { return string.IsNullOrWhiteSpace(soil) ? 0 : TextureK(texture(soil)); }
        public double getSoilT(string soil) { var t = texture(soil); return string.IsNullOrWhiteSpace(soil) ? 0 : (t.Contains("sand") && !t.Contains("clay") ? 3 : 5); }
        public string getSoilTexture(string soil) { return string.IsNullOrWhiteSpace(soil) ? "" : texture(soil); }

        /// <summary>Middle of the slope range in the soil name ("2-6%" gives 4), else 3.</summary>
        public double getDefaultSlope(string soil)
        {
            var m = System.Text.RegularExpressions.Regex.Match(soil ?? "", @"(\d+)\s*(?:-|to)\s*(\d+)\s*(?:%|percent)");
            return m.Success ? (double.Parse(m.Groups[1].Value) + double.Parse(m.Groups[2].Value)) / 2 : 3;
        }

        /// <summary>Steeper slopes are shorter: 300 ft at 1 %, down to 100 ft at 15 % and more.</summary>
        public double getDefaultSlopeLength(string soil, bool inMeters)
        {
            double s = getDefaultSlope(soil);
            double ft = Math.Max(100, 300 - (s - 1) * 200 / 14);
            return inMeters ? ft * 0.3048 : ft;
        }

        // ----- run -----
        static double num(string s, double dflt)
        {
            return double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out double v) ? v : dflt;
        }

        static string str(double v) { return v.ToString("0.######", CultureInfo.CurrentCulture); }

        static double LS(double lengthFt, double slopePct)
        {
            double t = Math.Atan(slopePct / 100);
            double m = slopePct >= 5 ? 0.5 : slopePct >= 3.5 ? 0.4 : slopePct >= 1 ? 0.3 : 0.2;
            return Math.Pow(lengthFt / 72.6, m) * (65.41 * Math.Sin(t) * Math.Sin(t) + 4.56 * Math.Sin(t) + 0.065);
        }

        static double cropC(Crop c)
        {
            switch (c)
            {
                case Crop.Corn: return 0.35;
                case Crop.Silage: return 0.50;
                case Crop.Soybean: return 0.40;
                case Crop.SmallGrain: return 0.20;
                case Crop.Hay: return 0.02;
                default: return 0.30;
            }
        }

        static double opStir(string op)
        {
            var o = (op ?? "").ToLowerInvariant();
            if (o.Contains("moldboard")) return 45;
            if (o.Contains("chisel")) return 30;
            if (o.Contains("disk, tandem")) return 20;
            if (o.Contains("cultivator")) return 10;
            if (o.Contains("injector") || o.Contains("knife")) return 5;
            if (o.Contains("planter") || o.Contains("drill")) return 2;
            if (o.Contains("harvest")) return 0.2;
            return 0;
        }

        /// <summary>Day of year of the first operation whose name holds the word, else the default.</summary>
        static int opDoy(Mgmt m, string word, int dflt)
        {
            var ops = m.Attrs["OP_PTR"];
            for (int k = 0; k < ops.Count; k++)
                if ((ops[k] ?? "").ToLowerInvariant().Contains(word) && DateTime.TryParse(m.Attrs["OP_DATE"][k], out DateTime d)) return d.DayOfYear;
            return dflt;
        }

        /// <summary>Runs the profile. False (with the reason in GetLastError) when soil, slope or managements are missing.</summary>
        public bool run()
        {
            string fail = null;
            var rot = rotation();
            string soil = get(profile, "SOIL_PTR", 0);
            double steep = num(get(profile, "SLOPE_STEEP", 0), -1);
            double length = num(get(profile, "SLOPE_HYPOT", 0), -1);
            if (!isConnected) fail = "Not connected";
            else if (string.IsNullOrWhiteSpace(soil)) fail = "No soil";
            else if (steep < 0 || length <= 0) fail = "No slope";
            else if (rot.Count == 0) fail = "No management";
            if (fail != null) { errors[UIntPtr.Zero] = fail; return false; }

            results = new Dictionary<string, List<string>>();
            int n = rot.Count;
            string tex = texture(soil);
            double k = TextureK(tex);
            double ls = LS(length, steep);
            double p = get(profile, "CONTOUR_SYSTEM_PTR", 0) != "" ? 0.6 : 1.0;
            string strip = get(profile, "STRIP_BARRIER_SYSTEM_PTR", 0).ToLowerInvariant();
            if (strip.Contains("strip cropping")) p *= 0.75;
            else if (strip.Contains("buffer")) p *= 0.8;
            bool edgeStrip = profile.TryGetValue("MAN_PTR", out var manPtr) && manPtr.Skip(1).Any(v => v != "");
            double dr = edgeStrip ? 0.5 : 1.0;
            double[] frac = Fractions(tex);
            double cn0 = TextureCN(tex);

            var c = new double[n];
            var a = new double[n];
            var stir = new double[n];
            var canopyPeak = new double[n];
            var plantDoy = new int[n];
            var harvestDoy = new int[n];
            var residue = new double[n];
            for (int i = 0; i < n; i++)
            {
                var w = words(rot[i].Name.Split('#')[0]);
                var crop = cropOf(w);
                var till = tillageOf(w).ToLowerInvariant();
                double tf = till.Contains("moldboard") ? 1.3 : till.Contains("chisel") ? 1.0 : till.Contains("disk") ? 0.9 : till.Contains("cultivator") ? 0.8 : 0.5;
                c[i] = cropC(crop) * (crop == Crop.Hay ? 1.0 : tf);
                if (any(w, "cvr", "dcvr", "ntcvr", "cover")) c[i] *= 0.8;
                if (rot[i].Attrs["RES_ADDED"].Any(v => num(v, 0) > 0)) c[i] *= 0.9;
                a[i] = R * k * ls * c[i] * p;
                stir[i] = rot[i].Attrs["OP_PTR"].Sum(opStir);
                canopyPeak[i] = crop == Crop.Hay ? 0.95 : crop == Crop.SmallGrain ? 0.85 : 0.9;
                plantDoy[i] = opDoy(rot[i], "planter", 110);
                harvestDoy[i] = crop == Crop.Hay ? 305 : opDoy(rot[i], "harvest", 280);
                residue[i] = crop == Crop.Hay ? 0.9 : till.Contains("moldboard") ? 0.05 : till.Contains("chisel") ? 0.3 : till.Contains("disk") ? 0.25 : till.Contains("cultivator") ? 0.35 : 0.7;
            }
            double avgA = a.Average();
            double avgC = c.Average();
            double avgStir = stir.Average();

            int blocks = Math.Max(3, GetAttrSize("MAN_LAYER") + 1);
            var segLoss = new string[blocks * n];
            var segDel = new string[blocks * n];
            var classYr = new string[5 * n];
            var cnYr = new string[n];
            var dates = new string[n];
            for (int i = 0; i < n; i++)
            {
                for (int b = 0; b < blocks; b++)
                {
                    bool last = b == blocks - 1;
                    segLoss[b * n + i] = str(edgeStrip && last ? a[i] * 0.05 : a[i]);
                    segDel[b * n + i] = str(last ? a[i] * dr : a[i]);
                }
                for (int s = 0; s < 5; s++) classYr[s * n + i] = str(a[i] * dr * frac[s]);
                cnYr[i] = str(Math.Min(98, Math.Max(30, cn0 + 10 * (c[i] - 0.2))));
                dates[i] = "10/15/" + (i + 1);
            }
            results["SLOPE_DEGRAD"] = new List<string> { str(avgA) };
            results["SLOPE_DELIVERY"] = new List<string> { str(avgA * dr) };
            results["MAN_PIECE_SED_DELIVERY"] = Enumerable.Range(0, blocks).Select(b => str(b == blocks - 1 ? avgA * dr : avgA)).ToList();
            results["MAN_DURATION"] = new List<string> { str(n * 365) };
            results["NET_C_FACTOR"] = new List<string> { str(avgC) };
            results["#RD:WI_SNAP_PTR:WI_SNAP_FROST_FREE_CN"] = new List<string> { str(Math.Min(98, Math.Max(30, cn0 + 10 * (avgC - 0.2)))) };
            results["#RD:WI_SNAP_PTR:WI_SNAP_FROST_FREE_YEARLY_CN"] = cnYr.ToList();
            results["#RD:SOIL_COND_INDEX_PTR:SOIL_COND_INDEX_STIR_VAL"] = new List<string> { str(avgStir) };
            results["#RD:SOIL_COND_INDEX_PTR:SOIL_COND_INDEX_RESULT"] = new List<string> { str(Math.Max(-1, Math.Min(1, 0.4 - 0.008 * avgStir - 0.05 * avgA))) };
            results["SLOPE_NET_SIZE_CLASS_MASS_P_AREA"] = frac.Select(f => str(avgA * dr * f)).ToList();
            results["SLOPE_YEARLY_NET_SIZE_CLASS_MASS_P_AREA"] = classYr.ToList();
            results["SEG_YEARLY_SED_CLASS_MASS_P_AREA"] = classYr.ToList();
            results["SEG_YEARLY_SOIL_LOSS"] = segLoss.ToList();
            results["SEG_YEARLY_DEGRAD"] = segLoss.ToList();
            results["SEG_YEARLY_SED_DEL"] = segDel.ToList();
            results["SLOPE_YEARLY_DEGRAD"] = a.Select(str).ToList();
            results["YEARLY_DATES"] = dates.ToList();

            // Daily values: day d counts from the first base operation; crop year i runs 10/15/(i+1) to 10/14/(i+2).
            DateTime start;
            var firstOp = baseRows("OP_DATE").FirstOrDefault();
            if (!DateTime.TryParse(firstOp, out start)) start = new DateTime(2001, 10, 15);
            var cnDay = new List<string>(); var surf = new List<string>(); var canopy = new List<string>();
            for (int d = 0; d <= n * 365; d++)
            {
                var day = start.AddDays(d);
                int yr = day.Year % 100;
                int i = Math.Max(0, Math.Min(n - 1, (day.Month > 10 || (day.Month == 10 && day.Day >= 15)) ? yr - 1 : yr - 2));
                int doy = day.DayOfYear;
                // Canopy grows for 60 days from planting (begin growth) to its peak and is gone
                // after harvest; a perennial (hay) keeps 0.2 over winter.
                double can = doy < plantDoy[i] || doy > harvestDoy[i] ? 0 : Math.Min(1, (doy - plantDoy[i]) / 60.0) * canopyPeak[i];
                if (canopyPeak[i] >= 0.95 && can < 0.2) can = 0.2;
                canopy.Add(str(can));
                surf.Add(str(residue[i] * (1 - 0.3 * can)));
                cnDay.Add(str(Math.Min(98, Math.Max(30, cn0 + 10 * (c[i] - 0.2) - 8 * can))));
            }
            results["SEG_SIM_DAY_CN"] = cnDay;
            results["SEG_SIM_DAY_NET_SURF_COV"] = surf;
            results["SEG_SIM_DAY_NET_CANOPY_COVER"] = canopy;
            return true;
        }
    }
}
