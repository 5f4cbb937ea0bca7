// Stand-in for the running SOLIDWORKS program, which is not rebuilt here. Created through
// Interaction.CreateObject("SldWorks.Application"), it opens the document described in the plain
// text file named by the environment variable SLDWORKS_DOKUMENT (none set: no document is open).
// One line per entry, fields separated by tabs, lines starting with # left out:
//   Dokument   <Typ 1 Teil, 2 Baugruppe, 3 Zeichnung>  <Pfad>
//   Blatt      <Name>
//   Ansicht    <Name> <Modell> <Konfiguration> <Orientierung> <Stückliste oder -> <Anzeigestatus> <True/False sichtbar>
//   Bemassung  <Name> [Ausgewählt]
// Ansicht belongs to the last Blatt, Bemassung to the last Ansicht. The documents keep what is
// set on them; macros are not run, RunMacro2 only says whether the macro file is there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.sldworks
{
    [ProgId("SldWorks.Application")]
    public class SldWorksStandIn : SldWorks
    {
        private readonly Dokument objDokument;

        public SldWorksStandIn()
        {
            string strDatei = Environment.GetEnvironmentVariable("SLDWORKS_DOKUMENT");
            if (!string.IsNullOrEmpty(strDatei))
                objDokument = Dokument.Laden(strDatei);
        }

        public object ActiveDoc => objDokument;
        public bool CommandInProgress { get; set; }

        public bool RunMacro2(string FilePathName, string ModuleName, string ProcedureName, int Options, out int Error)
        {
            // 1: die Makrodatei fehlt
            Error = File.Exists(FilePathName) ? 0 : 1;
            return Error == 0;
        }

        /// <summary>
        /// SOLIDWORKS returns a MathUtility object here; this stub gives null. CloseDoc,
        /// ActivateDoc2 and OpenDoc6 neither close, activate nor open anything, and the latter two
        /// return null.
        /// </summary>
        public object GetMathUtility() => null;
        public void CloseDoc(string Name) { }
        public object ActivateDoc2(string Name, bool Silent, ref int Errors) => null;
        public ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings) => null;
    }

    public class Dokument : ModelDoc2, IDrawingDoc, ISelectionMgr
    {
        public const int swSelDIMENSIONS = 14;
        private readonly int intTyp;
        private readonly string strPfad;
        private readonly Konfiguration objKonfiguration;
        public readonly List<Blatt> Blaetter = new List<Blatt>();
        public readonly List<Bemassung> Auswahl = new List<Bemassung>();
        public readonly Dictionary<int, bool> Einstellungen = new Dictionary<int, bool>();
        private Blatt objAktivesBlatt;
        private Ansicht objAktiveAnsicht;

        public Dokument(int intDokTyp, string strDokPfad, string strKonfiguration)
        {
            intTyp = intDokTyp;
            strPfad = strDokPfad;
            objKonfiguration = new Konfiguration(strKonfiguration);
        }

        public static Dokument Laden(string strDatei)
        {
            Dokument objDok = null;
            foreach (string strZeile in File.ReadAllLines(strDatei))
            {
                string[] arrFeld = strZeile.Split('\t');
                switch (arrFeld[0])
                {
                    case "Dokument":
                        objDok = new Dokument(int.Parse(arrFeld[1]), arrFeld[2], "Standard");
                        break;
                    case "Blatt":
                        objDok.Blaetter.Add(new Blatt(arrFeld[1]));
                        break;
                    case "Ansicht":
                        Blatt objBlatt = objDok.Blaetter.Last();
                        objBlatt.Ansichten.Add(new Ansicht(arrFeld[1], objBlatt, new Dokument(1, arrFeld[2], arrFeld[3]), arrFeld[3], arrFeld[4], arrFeld[5], arrFeld[6], bool.Parse(arrFeld[7])));
                        break;
                    case "Bemassung":
                        var objBemassung = new Bemassung(arrFeld[1]);
                        objDok.Blaetter.Last().Ansichten.Last().Bemassungen.Add(objBemassung);
                        if (arrFeld.Length > 2 && arrFeld[2] == "Ausgewählt")
                            objDok.Auswahl.Add(objBemassung);
                        break;
                }
            }
            return objDok;
        }

        int IModelDoc2.GetType() => intTyp;
        public string GetTitle() => strPfad.Substring(strPfad.LastIndexOf('\\') + 1);
        public string GetPathName() => strPfad;
        public object SelectionManager => this;
        public object GetActiveConfiguration() => objKonfiguration;

        public bool SetUserPreferenceToggle(int UserPreferenceValue, bool OnFlag)
        {
            Einstellungen[UserPreferenceValue] = OnFlag;
            return true;
        }

        public void ClearSelection2(bool All) => Auswahl.Clear();
        /// <summary>
        /// Unlike SOLIDWORKS, GraphicsRedraw2 does nothing and EditRebuild3 reports true without
        /// rebuilding.
        /// </summary>
        public void GraphicsRedraw2() { }
        public bool EditRebuild3() => true;

        public bool IsOpenedReadOnly() => false;
        /// <summary>
        /// SaveAs3 writes no file and returns 0. FirstFeature, ConfigurationManager, FeatureManager
        /// and Extension give null, where SOLIDWORKS returns the document's own objects.
        /// </summary>
        public int SaveAs3(string NewName, int SaveAsVersion, int Options) => 0;
        public object FirstFeature() => null;
        public ConfigurationManager ConfigurationManager => null;
        public FeatureManager FeatureManager => null;
        public ModelDocExtension Extension => null;

        public object GetViews() => Blaetter.Select(b => (object)new object[] { b.Blattansicht }.Concat(b.Ansichten).ToArray()).ToArray();

        public bool ActivateSheet(string Name)
        {
            objAktivesBlatt = Blaetter.FirstOrDefault(b => b.GetName() == Name);
            return objAktivesBlatt != null;
        }

        public bool ActivateView(string ViewName)
        {
            objAktiveAnsicht = objAktivesBlatt?.Ansichten.FirstOrDefault(a => a.GetName2() == ViewName);
            return objAktiveAnsicht != null;
        }

        public View ActiveDrawingView => objAktiveAnsicht;

        public int GetSelectedObjectCount2(int Mark) => Auswahl.Count;
        public object GetSelectedObject6(int Index, int Mark) => Auswahl[Index - 1];
        /// <summary>
        /// Every selected object is reported as swSelDIMENSIONS, and all three selection methods
        /// ignore Mark. SOLIDWORKS gives each object's own type and filters by mark.
        /// </summary>
        public int GetSelectedObjectType3(int Index, int Mark) => swSelDIMENSIONS;
    }

    public class Konfiguration : Configuration
    {
        public Konfiguration(string strName) { Name = strName; }
        public string Name { get; }
        public bool IsDerived() => false;
    }

    public class Blatt : Sheet
    {
        private readonly string strName;
        public readonly List<Ansicht> Ansichten = new List<Ansicht>();
        public readonly Ansicht Blattansicht;

        public Blatt(string strBlattName)
        {
            strName = strBlattName;
            Blattansicht = new Ansicht(strBlattName, this, null, "", "", "-", "", true);
        }

        public string GetName() => strName;
    }

    public class Ansicht : View
    {
        private readonly string strName, strOrientierung, strStueckliste;
        public readonly List<Bemassung> Bemassungen = new List<Bemassung>();
        private readonly bool bolSichtbar;

        public Ansicht(string strAnsicht, Blatt objBlatt, Dokument objModell, string strKonfiguration, string strOrient, string strStkl, string strAnzeige, bool bolSichtbarkeit)
        {
            strName = strAnsicht;
            Sheet = objBlatt;
            ReferencedDocument = objModell;
            ReferencedConfiguration = strKonfiguration;
            strOrientierung = strOrient;
            strStueckliste = strStkl;
            DisplayState = strAnzeige;
            bolSichtbar = bolSichtbarkeit;
        }

        public string GetName2() => strName;
        public Sheet Sheet { get; }
        public ModelDoc2 ReferencedDocument { get; }
        public string ReferencedConfiguration { get; }
        public string DisplayState { get; }
        public string GetOrientationName() => strOrientierung;
        public bool GetVisible() => bolSichtbar;
        public bool GetKeepLinkedToBOM() => strStueckliste != "-";
        public string GetKeepLinkedToBOMName() => strStueckliste;
        public object GetDisplayDimensions() => Bemassungen.Count == 0 ? null : Bemassungen.ToArray();
    }

    // Bemaßung, Maß und Toleranz in einem: die Toleranz bleibt so, wie sie gesetzt wurde.
    public class Bemassung : IDisplayDimension, Dimension, DimensionTolerance
    {
        private readonly string strName;
        public double MinWert, MaxWert;
        public string Bohrung, Welle;

        public Bemassung(string strBemassung) { strName = strBemassung; }

        public string GetNameForSelection() => strName;
        /// <summary>
        /// Index is ignored, and one object serves as display dimension, dimension and tolerance;
        /// SOLIDWORKS returns separate objects.
        /// </summary>
        public Dimension GetDimension2(int Index) => this;
        public DimensionTolerance Tolerance => this;
        public int Type { get; set; }
        public int FitDisplayStyle { get; set; }
        public bool ShowParenthesis { get; set; }

        public bool SetValues(double MinValue, double MaxValue)
        {
            MinWert = MinValue;
            MaxWert = MaxValue;
            return true;
        }

        public bool SetFitValues(string HoleFit, string ShaftFit)
        {
            Bohrung = HoleFit;
            Welle = ShaftFit;
            return true;
        }
    }
}
