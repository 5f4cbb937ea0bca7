// Stand-in for the SOLIDWORKS interop assembly: only the types and members that MelroVan calls.
// Not the real API; SldWorksStandIn.cs holds the stand-in program that implements them.
namespace SolidWorks.Interop.sldworks
{
    /// <summary>
    /// Declares only a few members; the SOLIDWORKS SldWorks interface has many more.
    /// </summary>
    public interface SldWorks
    {
        object ActiveDoc { get; }
        bool CommandInProgress { get; set; }
        bool RunMacro2(string FilePathName, string ModuleName, string ProcedureName, int Options, out int Error);
        object GetMathUtility();
        void CloseDoc(string Name);
        object ActivateDoc2(string Name, bool Silent, ref int Errors);
        ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings);
    }

    public interface IModelDoc2
    {
        // 1 Teil, 2 Baugruppe, 3 Zeichnung
        int GetType();
        string GetTitle();
        string GetPathName();
        bool IsOpenedReadOnly();
        object SelectionManager { get; }
        object GetActiveConfiguration();
        bool SetUserPreferenceToggle(int UserPreferenceValue, bool OnFlag);
        void ClearSelection2(bool All);
        void GraphicsRedraw2();
        bool EditRebuild3();
        int SaveAs3(string NewName, int SaveAsVersion, int Options);
        object FirstFeature();
        ConfigurationManager ConfigurationManager { get; }
        FeatureManager FeatureManager { get; }
        ModelDocExtension Extension { get; }
    }

    public interface ModelDoc2 : IModelDoc2 { }

    public interface IPartDoc
    {
        IFeature IFirstFeature();
    }

    public interface IDrawingDoc
    {
        // je Blatt ein object[]: zuerst die Blattansicht, dann die Ansichten des Blattes
        object GetViews();
        bool ActivateSheet(string Name);
        bool ActivateView(string ViewName);
        View ActiveDrawingView { get; }
    }

    public interface ISelectionMgr
    {
        int GetSelectedObjectCount2(int Mark);
        object GetSelectedObject6(int Index, int Mark);
        int GetSelectedObjectType3(int Index, int Mark);
    }

    public interface ISheet
    {
        string GetName();
    }

    public interface Sheet : ISheet { }

    public interface IView
    {
        string GetName2();
        Sheet Sheet { get; }
        ModelDoc2 ReferencedDocument { get; }
        string ReferencedConfiguration { get; }
        string DisplayState { get; }
        string GetOrientationName();
        bool GetVisible();
        bool GetKeepLinkedToBOM();
        string GetKeepLinkedToBOMName();
        object GetDisplayDimensions();
    }

    public interface View : IView { }

    public interface IDisplayDimension
    {
        string GetNameForSelection();
        Dimension GetDimension2(int Index);
    }

    public interface IDimension
    {
        DimensionTolerance Tolerance { get; }
    }

    public interface Dimension : IDimension { }

    public interface IDimensionTolerance
    {
        int Type { get; set; }
        int FitDisplayStyle { get; set; }
        bool ShowParenthesis { get; set; }
        bool SetValues(double MinValue, double MaxValue);
        bool SetFitValues(string HoleFit, string ShaftFit);
    }

    public interface DimensionTolerance : IDimensionTolerance { }

    public interface Configuration
    {
        string Name { get; }
        bool IsDerived();
    }

    public interface ConfigurationManager
    {
        Configuration ActiveConfiguration { get; }
        Configuration AddConfiguration(string Name, string Comment, string AlternateName, int Options, string ParentConfigName, string Description);
    }

    public interface FeatureManager
    {
        bool EditFreeze2(int Type, string FeatureName, bool FlagRebuild, bool UpdateAllConfig);
    }

    public interface ModelDocExtension { }

    public interface IFeature
    {
        string Name { get; }
        string GetTypeName();
        string GetTypeName2();
        object GetNextFeature();
        object GetFirstSubFeature();
        object GetNextSubFeature();
        object GetSpecificFeature2();
        object GetDefinition();
        object IGetDefinition();
        object GetFaces();
    }

    public interface Feature : IFeature { }

    public interface Entity { }

    public interface Face2
    {
        object GetEdges();
    }

    public interface Edge
    {
        object GetStartVertex();
        object GetEndVertex();
    }

    public interface Vertex
    {
        object GetPoint();
    }

    public interface ISketch
    {
        object GetReferenceEntity(ref int RefType);
    }

    public interface RefPlane
    {
        MathTransform Transform { get; }
    }

    public interface RefPlaneFeatureData
    {
        object this[int Index] { get; }
        bool AccessSelections(object TopDoc, object Component);
        void ReleaseSelectionAccess();
    }

    public interface IBaseFlangeFeatureData
    {
        double Thickness { get; }
    }

    public interface IWizardHoleFeatureData2
    {
        // swWzdHoleTypes_e
        int Type { get; }
        double HoleDiameter { get; }
    }

    public interface MathUtility
    {
        object CreatePoint(object ArrayDataIn);
        object CreateVector(object ArrayDataIn);
    }

    public interface MathTransform { }

    public interface MathPoint
    {
        object MultiplyTransform(MathTransform Transform);
    }

    public interface MathVector
    {
        object MultiplyTransform(MathTransform Transform);
        object ArrayData { get; }
    }
}
