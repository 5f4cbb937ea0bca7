using Microsoft.VisualBasic;
using MelroVan.My;
using Mono.Data.Sqlite;
using SolidWorks.Interop.sldworks;
using System;
using System.IO;
using System.Windows.Forms;

namespace MelroVan
{
    public partial class FormNest01 : Form
    {
        public SldWorks swApp;
        public IModelDoc2 IswModel;
        public IDrawingDoc IswDrawing;
        // 1 Teil, 2 Baugruppe, 3 Zeichnung
        public int ActDocTyp;
        public string strBereichPub = "";
        public object[] objSelObj = new object[0];
        public long[] lngSelectedType = new long[0];
        public SolidWorks.Interop.sldworks.View[] ArrViews = new SolidWorks.Interop.sldworks.View[0];
        public string[] strBlatt = new string[0];

        private void FormNest01_Load(object sender, EventArgs e)
        {
            swApp = (SldWorks)Interaction.CreateObject("SldWorks.Application");
            ConnString = "Data Source=" + Path.Combine(MyProject.Application.Info.DirectoryPath, "MelroVan.db");
            TabellenErstellen();
            MakroKettenAnzeigen();
        }

        private void btnGrundmakros_Click(object sender, EventArgs e)
        {
            ErweiterteMakrosErstellen();
            MakroKettenAnzeigen();
        }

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
