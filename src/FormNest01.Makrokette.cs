/*
 * Drives the form at run time. On load it attaches to SOLIDWORKS through its COM ProgID, points
 * ConnString at MelroVan.db in the program directory, makes sure the tables exist and lists the
 * chains. Starting a chain reads the chain's row and checks that it is allowed for the active
 * document's type. It then snapshots the current selection and, for drawings, every view with its
 * sheet into public fields. Finally it runs the stored commands in ID order, passing each its
 * parameters as three parallel arrays; the called macros can read the shared fields set here.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using MelroVan.My;
using Mono.Data.Sqlite;
using SolidWorks.Interop.sldworks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MelroVan
{
    public partial class FormNest01 : Form
    {
        /// <summary>
        /// Created once in the load handler and reused for every chain run.
        /// </summary>
        public SldWorks swApp;
        /// <summary>
        /// Active document taken at the start of each run; the macros work on it.
        /// </summary>
        public IModelDoc2 IswModel;
        /// <summary>
        /// Assigned only when the active document is a drawing; otherwise it keeps its earlier
        /// value.
        /// </summary>
        public IDrawingDoc IswDrawing;
        // 1 Teil, 2 Baugruppe, 3 Zeichnung
        public int ActDocTyp;
        /// <summary>
        /// Bereich column of the chain currently running.
        /// </summary>
        public string strBereichPub = "";
        /// <summary>
        /// objSelObj[i] and lngSelectedType[i] describe the same selected object. They are refilled
        /// at each run before any command executes.
        /// </summary>
        public object[] objSelObj = new object[0];
        public long[] lngSelectedType = new long[0];
        /// <summary>
        /// ArrViews[i] lies on the sheet named strBlatt[i]. Both arrays are reset at each run and
        /// stay empty for parts and assemblies.
        /// </summary>
        public SolidWorks.Interop.sldworks.View[] ArrViews = new SolidWorks.Interop.sldworks.View[0];
        public string[] strBlatt = new string[0];

        /// <summary>
        /// Order matters: ConnString must be set before TabellenErstellen, and the tables must
        /// exist before MakroKettenAnzeigen queries them.
        /// </summary>
        private void FormNest01_Load(object sender, EventArgs e)
        {
            swApp = (SldWorks)Interaction.CreateObject("SldWorks.Application");
            ConnString = "Data Source=" + Path.Combine(MyProject.Application.Info.DirectoryPath, "MelroVan.db");
            TabellenErstellen();
            MakroKettenAnzeigen();
        }

        private void btnGrundmakros_Click(object sender, EventArgs e)
        {
            // The list is reloaded so that the newly created chains appear in it.
            ErweiterteMakrosErstellen();
            MakroKettenAnzeigen();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            MakroKetteStarten(Conversions.ToString(lstMakroKette.SelectedItem));
        }

        // Führt die Befehle der Makrokette in ihrer Reihenfolge mit ihren Parametern auf dem aktiven Dokument aus.
        private void MakroKetteStarten(string strMakroKette)
        {
            lstMelroVan.Items.Add("Makrokette: " + strMakroKette);
            IswModel = (IModelDoc2)swApp.ActiveDoc;
            if (Information.IsNothing(IswModel))
            {
                lstMelroVan.Items.Add("Kein Dokument geöffnet!");
                return;
            }
            // Yields 1, 2 or 3; the value is used directly as a column index below.
            ActDocTyp = IswModel.GetType();
            using (var objConn = new SqliteConnection(ConnString))
            {
                objConn.Open();
                long lngID;
                // No ORDER BY is given, so if several chains share a name, the one read first is
                // not fixed. BefehlInsert, by contrast, attaches to the highest ID for that name.
                var objCmd = new SqliteCommand("SELECT ID, SLDPRT, SLDASM, SLDDRW, Bereich FROM tblMakroKette WHERE Name = @Name", objConn);
                objCmd.Parameters.AddWithValue("@Name", strMakroKette);
                using (SqliteDataReader objReader = objCmd.ExecuteReader())
                {
                    if (!objReader.Read())
                    {
                        lstMelroVan.Items.Add("Keine Makrokette gewählt!");
                        return;
                    }
                    // Spalte 1 SLDPRT, 2 SLDASM, 3 SLDDRW: wie ActDocTyp
                    if (objReader.GetString(ActDocTyp) != "Yes")
                    {
                        lstMelroVan.Items.Add("Makrokette nicht für diesen Dokumenttyp: " + IswModel.GetTitle());
                        return;
                    }
                    lngID = objReader.GetInt64(0);
                    strBereichPub = objReader.GetString(4);
                }

                // The selection is captured before any command runs, so every command sees it as
                // it was at the start, even if an earlier command clears it.
                var swSelMgr = (ISelectionMgr)IswModel.SelectionManager;
                int intAnzahl = swSelMgr.GetSelectedObjectCount2(-1);
                objSelObj = new object[intAnzahl];
                lngSelectedType = new long[intAnzahl];
                for (int i = 0; i < intAnzahl; i++)
                {
                    // The selection manager counts from 1 and the arrays from 0, hence i + 1. Mark
                    // -1 takes the selection regardless of its mark.
                    objSelObj[i] = swSelMgr.GetSelectedObject6(i + 1, -1);
                    lngSelectedType[i] = swSelMgr.GetSelectedObjectType3(i + 1, -1);
                }

                var lstView = new List<SolidWorks.Interop.sldworks.View>();
                var lstBlatt = new List<string>();
                if (ActDocTyp == 3)
                {
                    IswDrawing = (IDrawingDoc)IswModel;
                    // GetViews gives one object[] per sheet.
                    foreach (object[] arrBlattViews in (object[])IswDrawing.GetViews())
                    {
                        // 0 ist die Blattansicht
                        for (int i = 1; i < arrBlattViews.Length; i++)
                        {
                            var swView = (SolidWorks.Interop.sldworks.View)arrBlattViews[i];
                            lstView.Add(swView);
                            lstBlatt.Add(swView.Sheet.GetName());
                        }
                    }
                }
                ArrViews = lstView.ToArray();
                strBlatt = lstBlatt.ToArray();

                // All commands are read into a list first, so this reader is closed before the
                // per-command parameter queries run on the same connection.
                var lstBefehl = new List<object[]>();
                // IDs grow with each BefehlInsert, so the run order is the order in which commands
                // were added.
                objCmd = new SqliteCommand("SELECT ID, Befehl FROM tblMakroKetteCommand WHERE MakroKetteID = @ID ORDER BY ID", objConn);
                objCmd.Parameters.AddWithValue("@ID", lngID);
                using (SqliteDataReader objReader = objCmd.ExecuteReader())
                {
                    while (objReader.Read())
                        lstBefehl.Add(new object[] { objReader.GetInt64(0), objReader.GetString(1) });
                }

                foreach (object[] arrBefehl in lstBefehl)
                {
                    var lstName = new List<string>();
                    var lstWert = new List<string>();
                    var lstTyp = new List<string>();
                    // Ordering by ID keeps the parameters in insertion order, so index i means the
                    // same parameter in all three arrays.
                    objCmd = new SqliteCommand("SELECT NameX, Wert, Typ FROM tblMakroKetteCommandEnum WHERE CommandID = @ID ORDER BY ID", objConn);
                    objCmd.Parameters.AddWithValue("@ID", arrBefehl[0]);
                    using (SqliteDataReader objReader = objCmd.ExecuteReader())
                    {
                        while (objReader.Read())
                        {
                            lstName.Add(objReader.GetString(0));
                            lstWert.Add(objReader.GetString(1));
                            lstTyp.Add(objReader.GetString(2));
                        }
                    }
                    // The arrays hold the name part only (split off at insert), the stored value,
                    // and the type. The list of allowed values is not passed.
                    Array ArrEnumName = lstName.ToArray(), ArrEnumWert = lstWert.ToArray(), ArrEnumbol = lstTyp.ToArray();
                    // Dispatch matches the exact command text. An unknown command is logged and
                    // the chain goes on with the next one; exceptions from a macro are not caught
                    // here.
                    switch ((string)arrBefehl[1])
                    {
                        case "Bemassung Toleranz":
                            BemassungToleranz(ArrEnumName, ArrEnumWert, ArrEnumbol);
                            break;
                        case "Dokument Zeichnung Struktur":
                            ZeichnungStruktur(ArrEnumName, ArrEnumWert, ArrEnumbol);
                            break;
                        case "Dokument Einblenden Alles":
                            DisplayAllTypes(ArrEnumName, ArrEnumWert, ArrEnumbol);
                            break;
                        case "Dokument ausblenden einblenden":
                            SetDisplay(ArrEnumName, ArrEnumWert, ArrEnumbol);
                            break;
                        case "Dokument Anzeigestatus Normteile":
                            AnzeigestatusNormteileXXX(ArrEnumName, ArrEnumWert, ArrEnumbol);
                            break;
                        case "BlechStepSave":
                            BlechStepSave(ArrEnumName, ArrEnumWert, ArrEnumbol);
                            break;
                        default:
                            lstMelroVan.Items.Add("Befehl ohne Makro in diesem Programm: " + arrBefehl[1]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the list from scratch in ID order, so chains appear in the order they were
        /// created.
        /// </summary>
        private void MakroKettenAnzeigen()
        {
            lstMakroKette.Items.Clear();
            using (var objConn = new SqliteConnection(ConnString))
            {
                objConn.Open();
                var objCmd = new SqliteCommand("SELECT Name FROM tblMakroKette ORDER BY ID", objConn);
                using (SqliteDataReader objReader = objCmd.ExecuteReader())
                {
                    while (objReader.Read())
                        lstMakroKette.Items.Add(objReader.GetString(0));
                }
            }
        }
    }
}
