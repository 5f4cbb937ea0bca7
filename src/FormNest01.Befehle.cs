using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using MelroVan.My;
using SolidWorks.Interop.sldworks;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MelroVan
{
    public partial class FormNest01 : Form
    {
        /// <summary>
        /// Applies one tolerance setup to dimensions of the active drawing: either the preselected
        /// ones or every dimension in the views listed in ArrViews. ArrEnumName and ArrEnumWert are
        /// parallel, so the value for a name sits at the same index. Errors are logged to the list
        /// and not rethrown. Dimensions changed before an error stay changed, and no rebuild
        /// follows.
        /// </summary>
        private void BemassungToleranz(Array ArrEnumName, Array ArrEnumWert, Array ArrEnumbol)
        {
            bool bolShowParenthesis = default;
            // Only document type 3 is handled. Any other type gets a notice and nothing is
            // changed.
            if (ActDocTyp != 3)
                lstMelroVan.Items.Add("Nur für SLDDRW !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            else
            {
                IswDrawing = (IDrawingDoc)IswModel;
                try
                {
                    // The flag is raised only if it is not already set, but it is lowered on both
                    // exit paths regardless. A flag set by the caller therefore ends up cleared.
                    if (!swApp.CommandInProgress)
                        swApp.CommandInProgress = true;
                    string strTolerance_Typ = "";
                    string strHolefitmin = "";
                    string strHolefitmax = "";
                    string strMinWert = "";
                    string strMaxWert = "";
                    string strAnzeige_Art = "";
                    string strKlammern = "";
                    int i;
                    int num = ArrEnumName.GetUpperBound(0);
                    // Names are matched case-sensitively. When a name occurs more than once, the
                    // last occurrence wins.
                    for (i = 0; i <= num; ++i)
                    {
                        if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumName, new object[] { i }, null), "Toleranz Typ", false))
                            strTolerance_Typ = Conversions.ToString(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null));
                        if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumName, new object[] { i }, null), "Bohrung", false))
                            strHolefitmin = Conversions.ToString(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null));
                        if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumName, new object[] { i }, null), "Welle", false))
                            strHolefitmax = Conversions.ToString(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null));
                        if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumName, new object[] { i }, null), "Min Wert", false))
                            strMinWert = Strings.Replace(Conversions.ToString(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null)), ".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                        if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumName, new object[] { i }, null), "Max Wert", false))
                            strMaxWert = Strings.Replace(Conversions.ToString(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null)), ".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                        if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumName, new object[] { i }, null), "Anpassen der Anzeigeart", false))
                            strAnzeige_Art = Conversions.ToString(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null));
                        if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumName, new object[] { i }, null), "Klammern anzeigen", false))
                            strKlammern = Conversions.ToString(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null));
                    }

                    // All four conversions run for every tolerance type. A missing "Toleranz Typ",
                    // "Min Wert", "Max Wert" or "Anpassen der Anzeigeart" entry leaves an empty
                    // string, and the conversion throws. The call then ends in the catch before
                    // any dimension is touched.
                    int intType = Conversions.ToInteger(strTolerance_Typ);
                    double dblMin = Conversions.ToDouble(strMinWert);
                    double dblMax = Conversions.ToDouble(strMaxWert);
                    int intFitStyle = Conversions.ToInteger(strAnzeige_Art);
                    // Only the exact strings "True" and "False" count. Anything else leaves the
                    // parentheses off.
                    if (Operators.CompareString(strKlammern, "True", TextCompare: false) == 0)
                        bolShowParenthesis = true;

                    if (Operators.CompareString(strKlammern, "False", TextCompare: false) == 0)
                        bolShowParenthesis = false;

                    string strBereich = strBereichPub;

                    int j;

                    // Any range other than "Selected" falls through to all listed views.
                    if (Operators.CompareString(strBereich, "Selected", TextCompare: false) == 0)
                    {
                        // objSelObj and lngSelectedType are parallel. Only entries of selection
                        // type 14 are cast to display dimensions; the rest are just logged.
                        int num2 = objSelObj.GetUpperBound(0);
                        for (j = 0; j <= num2; ++j)
                        {
                            lstMelroVan.Items.Add(lngSelectedType[j]);
                            if (lngSelectedType[j] == 14)
                            {
                                IDisplayDimension swDispDim = (IDisplayDimension)objSelObj[j];
                                lstMelroVan.Items.Add(" DispDim.GetNameForSelection:   " + swDispDim.GetNameForSelection());
                                // Only the first dimension behind the display dimension is
                                // changed.
                                IDimension swDim = swDispDim.GetDimension2(0);
                                IDimensionTolerance swTol = swDim.Tolerance;
                                // The type is written for every case. Types outside 0 to 9 get no
                                // values, but still receive fit style and parentheses below.
                                swTol.Type = intType;
                                switch (intType)
                                {
                                    case 0:
                                        lstMelroVan.Items.Add("bolMinMaxValue = " + Conversions.ToString(swTol.SetValues(0.0, 0.0)));
                                        lstMelroVan.Items.Add("bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(null, null)));
                                        break;
                                    case 1:
                                        lstMelroVan.Items.Add("bolMinMaxValue = " + Conversions.ToString(swTol.SetValues(0.0, 0.0)));
                                        lstMelroVan.Items.Add("bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(null, null)));
                                        break;
                                    case 2:
                                    case 3:
                                    case 4:
                                        // The API takes lengths in metres, so the millimetre input
                                        // is divided by 1000: 0.05 becomes 0.00005.
                                        lstMelroVan.Items.Add(" bolMinMaxValue = " + Conversions.ToString(swTol.SetValues(dblMin / 1000.0, dblMax / 1000.0)));
                                        break;
                                    case 5:
                                    case 6:
                                        lstMelroVan.Items.Add(" bolMinMaxValue = " + Conversions.ToString(swTol.SetValues(0.0, 0.0)));
                                        break;
                                    case 7:
                                        // "0~0" marks an unused fit side and is passed as null.
                                        // The variables stay null for every later dimension in
                                        // this call, which gives the same result each time.
                                        if (Operators.CompareString(strHolefitmin, "0~0", TextCompare: false) == 0)
                                            strHolefitmin = null;
                                        if (Operators.CompareString(strHolefitmax, "0~0", TextCompare: false) == 0)
                                            strHolefitmax = null;
                                        lstMelroVan.Items.Add("  bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(strHolefitmin, strHolefitmax)));
                                        break;
                                    case 8:
                                    case 9:
                                        // Types 8 and 9 need exactly one side set to "0~0". If
                                        // neither side is "0~0", the fits are cleared and a
                                        // message follows. If both are "0~0", only the message
                                        // follows. Each message appears once per dimension, so a
                                        // large selection shows it repeatedly.
                                        if (Operators.CompareString(strHolefitmin, "0~0", TextCompare: false) != 0 & Operators.CompareString(strHolefitmax, "0~0", TextCompare: false) != 0)
                                        {
                                            lstMelroVan.Items.Add("  bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(null, null)));
                                            MessageBox.Show("Für Toleranz Typ 8 und 9 eine Wert muss '0~0' sein!");
                                        }

                                        if (Operators.CompareString(strHolefitmin, "0~0", TextCompare: false) == 0 & Operators.CompareString(strHolefitmax, "0~0", TextCompare: false) == 0)
                                            MessageBox.Show("Für Toleranz Typ 8 und 9 eine Wert darf nich '0~0' sein!");
                                        if (Operators.CompareString(strHolefitmin, "0~0", TextCompare: false) != 0 & Operators.CompareString(strHolefitmax, "0~0", TextCompare: false) == 0)
                                            lstMelroVan.Items.Add("  bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(strHolefitmin, null)));
                                        if (Operators.CompareString(strHolefitmin, "0~0", TextCompare: false) == 0 & Operators.CompareString(strHolefitmax, "0~0", TextCompare: false) != 0)
                                            lstMelroVan.Items.Add("  bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(null, strHolefitmax)));
                                        break;
                                }

                                // Applied after the switch so it holds for every type, including
                                // those that set no values.
                                swTol.FitDisplayStyle = intFitStyle;
                                swTol.ShowParenthesis = bolShowParenthesis;
                            }
                        }
                    }
                    else
                    {
                        int num3 = ArrViews.GetUpperBound(0);
                        for (int i2 = 0; i2 <= num3; ++i2)
                        {
                            // strBlatt is parallel to ArrViews. The view's sheet is activated
                            // first, then the view by name, and the active view is read back. A
                            // view that cannot be activated is skipped.
                            IswDrawing.ActivateSheet(strBlatt[i2]);
                            if (IswDrawing.ActivateView(ArrViews[i2].GetName2()))
                            {
                                IView CurView = (IView)IswDrawing.ActiveDrawingView;
                                object oDispDim = CurView.GetDisplayDimensions();
                                // A view without dimensions returns nothing here, so the count is
                                // taken only when something came back.
                                if (!Information.IsNothing(oDispDim))
                                {
                                    int num4 = Information.UBound((Array)oDispDim);
                                    for (j = 0; j <= num4; ++j)
                                    {
                                        IDisplayDimension swDispDim = (IDisplayDimension)NewLateBinding.LateIndexGet(oDispDim, new object[] { j }, null);
                                        IDimension swDim = swDispDim.GetDimension2(0);
                                        IDimensionTolerance swTol = swDim.Tolerance;
                                        // Same per-type handling as for the selected dimensions
                                        // above. A change to one branch has to be repeated in the
                                        // other.
                                        swTol.Type = intType;
                                        switch (intType)
                                        {
                                            case 0:
                                                lstMelroVan.Items.Add("bolMinMaxValue = " + Conversions.ToString(swTol.SetValues(0.0, 0.0)));
                                                lstMelroVan.Items.Add("bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(null, null)));
                                                break;
                                            case 1:
                                                lstMelroVan.Items.Add("bolMinMaxValue = " + Conversions.ToString(swTol.SetValues(0.0, 0.0)));
                                                lstMelroVan.Items.Add("bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(null, null)));
                                                break;
                                            case 2:
                                            case 3:
                                            case 4:
                                                lstMelroVan.Items.Add(" bolMinMaxValue = " + Conversions.ToString(swTol.SetValues(dblMin / 1000.0, dblMax / 1000.0)));
                                                break;
                                            case 5:
                                            case 6:
                                                lstMelroVan.Items.Add(" bolMinMaxValue = " + Conversions.ToString(swTol.SetValues(0.0, 0.0)));
                                                break;
                                            case 7:
                                                if (Operators.CompareString(strHolefitmin, "0~0", TextCompare: false) == 0)
                                                    strHolefitmin = null;
                                                if (Operators.CompareString(strHolefitmax, "0~0", TextCompare: false) == 0)
                                                    strHolefitmax = null;
                                                lstMelroVan.Items.Add("  bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(strHolefitmin, strHolefitmax)));
                                                break;
                                            case 8:
                                            case 9:
                                                if (Operators.CompareString(strHolefitmin, "0~0", TextCompare: false) != 0 & Operators.CompareString(strHolefitmax, "0~0", TextCompare: false) != 0)
                                                {
                                                    lstMelroVan.Items.Add("  bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(null, null)));
                                                    MessageBox.Show("Für Toleranz Typ 8 und 9 eine Wert muss '0~0' sein!");
                                                }

                                                if (Operators.CompareString(strHolefitmin, "0~0", TextCompare: false) == 0 & Operators.CompareString(strHolefitmax, "0~0", TextCompare: false) == 0)
                                                    MessageBox.Show("Für Toleranz Typ 8 und 9 eine Wert darf nich '0~0' sein!");
                                                if (Operators.CompareString(strHolefitmin, "0~0", TextCompare: false) != 0 & Operators.CompareString(strHolefitmax, "0~0", TextCompare: false) == 0)
                                                    lstMelroVan.Items.Add("  bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(strHolefitmin, null)));
                                                if (Operators.CompareString(strHolefitmin, "0~0", TextCompare: false) == 0 & Operators.CompareString(strHolefitmax, "0~0", TextCompare: false) != 0)
                                                    lstMelroVan.Items.Add("  bolHoleFit = " + Conversions.ToString(swTol.SetFitValues(null, strHolefitmax)));
                                                break;
                                        }

                                        swTol.FitDisplayStyle = intFitStyle;
                                        swTol.ShowParenthesis = bolShowParenthesis;
                                    }
                                }
                            }
                        }
                    }

                    // Redraw, deselect and rebuild run only after all dimensions are done, so the
                    // tolerances are rebuilt once.
                    IswModel.GraphicsRedraw2();
                    IswModel.ClearSelection2(true);
                    IswModel.EditRebuild3();
                    if (swApp.CommandInProgress)
                        swApp.CommandInProgress = false;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    if (swApp.CommandInProgress)
                        swApp.CommandInProgress = false;
                    lstMelroVan.Items.Add("BemassungToleranz: ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::  " + ex.Message);
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Hands the parameters to an external macro through a text file and lists what the file
        /// holds afterwards. The file is deleted first because the writer appends; otherwise lines
        /// from an earlier run would remain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void AnzeigestatusNormteileXXX(Array ArrEnumName, Array ArrEnumWert, Array ArrEnumbol)
        {
            try
            {
                string strFile = MyProject.Application.Info.DirectoryPath + "\\Macros\\AnzeigestatusNormteile\\AnzeigestatusNormteile.txt";
                string strMacro = MyProject.Application.Info.DirectoryPath + "\\Macros\\AnzeigestatusNormteile\\AnzeigestatusNormteile.dll";
                if (File.Exists(strFile))
                    FileSystem.Kill(strFile);

                StreamWriter objFilewriter = MyProject.Computer.FileSystem.OpenTextFileWriter(strFile, append: true);
                int i = ArrEnumName.GetUpperBound(0);
                // One line per parameter, with name, value and third field separated by "÷".
                // ArrEnumWert and ArrEnumbol must be at least as long as ArrEnumName, or the
                // lookup throws.
                for (int j = 0; j <= i; ++j)
                    objFilewriter.WriteLine(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(NewLateBinding.LateIndexGet(ArrEnumName, new object[] { j }, null), "÷"), NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { j }, null)), "÷"), NewLateBinding.LateIndexGet(ArrEnumbol, new object[] { j }, null)));

                objFilewriter.Close();
                // The writer is closed before the macro runs, so the macro finds the complete
                // file. On failure the error code is shown and the file is still read back.
                if (!swApp.RunMacro2(strMacro, null, "Main", 1, out int intError))
                    MessageBox.Show("Makro: " + strMacro + " Run Not:  " + Conversions.ToString(intError));

                // This is the same path the parameters were written to. Whatever the macro leaves
                // there is listed; if the file is untouched, the parameters are echoed back.
                string strFileAnzeigestatusNormteile = MyProject.Application.Info.DirectoryPath + "\\Macros\\AnzeigestatusNormteile\\AnzeigestatusNormteile.txt";
                if (File.Exists(strFileAnzeigestatusNormteile))
                {
                    StreamReader objFilereader = new StreamReader(strFileAnzeigestatusNormteile);
                    while (objFilereader.Peek() != -1)
                    {
                        string OneLine = objFilereader.ReadLine();
                        lstMelroVan.Items.Add(OneLine);
                    }

                    // Selecting the last entry scrolls the list to the newest line.
                    lstMelroVan.SelectedIndex = lstMelroVan.Items.Count - 1;
                    objFilereader.Close();
                }
                else
                {
                    lstMelroVan.Items.Add("------------------------------------------------------------------");
                    lstMelroVan.Items.Add("File Does Not Exist:  " + strFileAnzeigestatusNormteile);
                    lstMelroVan.Items.Add("------------------------------------------------------------------");
                    lstMelroVan.SelectedIndex = lstMelroVan.Items.Count - 1;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("AnzeigestatusNormteile \r\n" + ex.Message);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Sets user preference toggle 198 from the "Einblenden Alles" entry, inverted. Only the
        /// exact string "False" switches the toggle on. "True", any other text or a missing entry
        /// switch it off.
        /// </summary>
        private void DisplayAllTypes(Array ArrEnumName, Array ArrEnumWert, Array ArrEnumbol)
        {
            string strEinblendenAlles = "";
            bool bolVerdeckAus = default;
            try
            {
                int i;
                int num = ArrEnumName.GetUpperBound(0);
                for (i = 0; i <= num; ++i)
                {
                    if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumName, new object[] { i }, null), "Einblenden Alles", false))
                        strEinblendenAlles = Conversions.ToString(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null));
                }

                if (Operators.CompareString(strEinblendenAlles, "False", TextCompare: false) == 0)
                    bolVerdeckAus = true;

                long lngToggle = 198L;
                IswModel.SetUserPreferenceToggle((int)lngToggle, bolVerdeckAus);
                IswModel.EditRebuild3();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                lstMelroVan.Items.Add("DisplayAllTypes: ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::  " + ex.Message);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Applies a list of user preference toggles. ArrEnumbol holds the toggle number and
        /// ArrEnumWert the value at the same index.
        /// </summary>
        private void SetDisplay(Array ArrEnumName, Array ArrEnumWert, Array ArrEnumbol)
        {
            bool bolstatus = default;
            long lngToggle;
            bool bolWert = default;
            try
            {
                lngToggle = 198L;
                // bolWert is still false here, so toggle 198 is reset before the list is applied.
                // A later entry for 198 overrides it.
                IswModel.SetUserPreferenceToggle((int)lngToggle, bolWert);
                int num = ArrEnumName.GetUpperBound(0);
                for (int i = 0; i <= num; ++i)
                {
                    // A non-numeric toggle number throws out of the loop to the outer catch, which
                    // skips the remaining entries and the rebuild.
                    lngToggle = Conversions.ToLong(NewLateBinding.LateIndexGet(ArrEnumbol, new object[] { i }, null));
                    // A value other than "True" or "False" keeps bolWert from the previous entry.
                    if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null), "True", false))
                        bolWert = true;
                    if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null), "False", false))
                        bolWert = false;
                    bolstatus = true;
                    try
                    {
                        // "0~0" skips the toggle and counts as success, so it is not reported.
                        if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null), "0~0", false))
                        {
                            bolstatus = IswModel.SetUserPreferenceToggle((int)lngToggle, bolWert);
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        bolstatus = false;
                        ProjectData.ClearProjectError();
                    }

                    // Failures, whether a false return or an exception, are only logged, and the
                    // loop carries on.
                    if (!bolstatus)
                        lstMelroVan.Items.Add(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("SetDisplay: ", NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null)), "  "), bolWert), "  "), lngToggle), "    ----------------------- "));
                }

                IswModel.EditRebuild3();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("SetDisplay:  " + ex.Message);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Lists one row per visible view of the active drawing. Each row holds sheet, view, linked
        /// BOM, model title, active model configuration, display state, orientation and view
        /// configuration.
        /// </summary>
        private void ZeichnungStruktur(Array ArrEnumName, Array ArrEnumWert, Array ArrEnumbol)
        {
            if (ActDocTyp != 3)
                lstMelroVan.Items.Add("Nur für SLDDRW !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            else
            {
                IswDrawing = (IDrawingDoc)IswModel;
                string stBereich = "";
                int i;
                int num = ArrEnumName.GetUpperBound(0);
                for (i = 0; i <= num; ++i)
                {
                    if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(ArrEnumName, new object[] { i }, null), "Bereich", false))
                        stBereich = Conversions.ToString(NewLateBinding.LateIndexGet(ArrEnumWert, new object[] { i }, null));
                }

                ISelectionMgr swSelMgr = (ISelectionMgr)IswModel.SelectionManager;
                int intArrCount = -1;
                string[] stMsg = new string[0];
                try
                {
                    if (!swApp.CommandInProgress)
                        swApp.CommandInProgress = true;
                    IswDrawing = (IDrawingDoc)IswModel;
                    // Each field is right-aligned in 40 characters after four spaces, so a row is
                    // at least 8 × 44 = 352 characters wide. Longer values are not cut and push
                    // the following columns along.
                    string format = "    {0,40}";
                    int num2 = ArrViews.GetUpperBound(0);
                    int i2;
                    for (i2 = 0; i2 <= num2; ++i2)
                    {
                        IswDrawing.ActivateSheet(strBlatt[i2]);
                        if (IswDrawing.ActivateView(ArrViews[i2].GetName2()))
                        {
                            IView CurView = (IView)IswDrawing.ActiveDrawingView;
                            // Hidden views are left out of the list.
                            if (CurView.GetVisible())
                            {
                                intArrCount++;
                                // The array grows by one element per visible view, keeping the
                                // earlier rows.
                                stMsg = (string[])Utils.CopyArray(stMsg, new string[intArrCount + 1]);
                                ISheet CurSheet = CurView.Sheet;
                                IModelDoc2 CurModelDoc = (IModelDoc2)CurView.ReferencedDocument;
                                string strCurConfigModel = "-x-";
                                string strModelTitle = "-x-";
                                // Without a referenced document, the model title and configuration
                                // show "-x-".
                                if (!Information.IsNothing(CurModelDoc))
                                {
                                    Configuration CurConfigModel = (Configuration)CurModelDoc.GetActiveConfiguration();
                                    // The model's active configuration is labelled "(saved)" and
                                    // the view's configuration "(in View)"; the two can differ.
                                    strCurConfigModel = CurConfigModel.Name + " (saved)";
                                    strModelTitle = CurModelDoc.GetTitle();
                                }

                                string strBomName = "  -  ";
                                if (CurView.GetKeepLinkedToBOM())
                                    strBomName = CurView.GetKeepLinkedToBOMName();
                                string strCurConfigView = "  -  ";
                                strCurConfigView = CurView.ReferencedConfiguration + " (in View)";
                                stMsg[intArrCount] = string.Format(format, CurSheet.GetName()) + string.Format(format, CurView.GetName2()) + string.Format(format, strBomName) + string.Format(format, strModelTitle) + string.Format(format, strCurConfigModel) + string.Format(format, CurView.DisplayState) + string.Format(format, CurView.GetOrientationName()) + string.Format(format, strCurConfigView);
                            }
                        }
                    }

                    lstMelroVan.Items.Add(" ");
                    // With no visible view the array stays empty and its upper bound is -1, so
                    // only the two blank lines are added.
                    int num3 = stMsg.GetUpperBound(0);
                    for (int i3 = 0; i3 <= num3; ++i3)
                        lstMelroVan.Items.Add(stMsg[i3]);
                    lstMelroVan.Items.Add(" ");
                    if (swApp.CommandInProgress)
                        swApp.CommandInProgress = false;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    if (swApp.CommandInProgress)
                        swApp.CommandInProgress = false;
                    lstMelroVan.Items.Add("ZeichnungStruktur: ::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::  " + ex.Message);
                    ProjectData.ClearProjectError();
                }
            }
        }
    }
}
