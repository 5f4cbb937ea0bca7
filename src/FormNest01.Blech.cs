using Microsoft.VisualBasic;
using SolidWorks.Interop.sldworks;
using System;
using System.Windows.Forms;

namespace MelroVan
{
    public partial class FormNest01 : Form
    {
        // Ablaufdatum für BlechStepSave ("Autorisiert durch" = EspDate)
        public bool bolEspired = true;
        public int intEspMonth;
        public int intEspJahr;

        // True, wenn heute nach dem Monat intMonat des Jahres intJahr liegt.
        public bool Espired(int intMonat, int intJahr)
        {
            return DateAndTime.Now.Year * 12 + DateAndTime.Now.Month > intJahr * 12 + intMonat;
        }

        // True, wenn der Laser die Bohrung nicht schneiden kann: ein Gewinde oder enger als die Blechdicke.
        public bool BolFeatHoleWzd(IFeature swFeat, IWizardHoleFeatureData2 swHoleData, double Blechdicke, string strLogFile)
        {
            int intTyp = swHoleData.Type;
            // swWzdHoleTypes_e: 31 bis 42 Gewinde und Rohrgewinde, 46 bis 56 Gewinde mit Gewindedarstellung
            bool bolGewinde = (intTyp >= 31 && intTyp <= 42) || (intTyp >= 46 && intTyp <= 56);
            if (strLogFile == "True")
                lstMelroVan.Items.Add("HoleWizard: " + swFeat.Name + "  Typ: " + intTyp + "  Durchmesser: " + swHoleData.HoleDiameter + "  Blechdicke: " + Blechdicke);
            return bolGewinde || swHoleData.HoleDiameter < Blechdicke;
        }

        // True, wenn die Fase oder Rundung eine Schräge ist, die der Laser nicht schneiden kann: eine ihrer
        // Flächen hat keine gerade Kante, die in Richtung einer Flanschnormale durch die ganze Blechdicke läuft.
        public bool BolFeatChamferFillet(IFeature swFeat, double[,] dblNormale, string[] arrStepBendName, int intFlange, double Blechdicke, bool bolListe, object objReserve)
        {
            foreach (Face2 swFace in (object[])swFeat.GetFaces())
            {
                bool bolDurch = false;
                foreach (Edge swEdge in (object[])swFace.GetEdges())
                {
                    var swStart = (Vertex)swEdge.GetStartVertex();
                    var swEnde = (Vertex)swEdge.GetEndVertex();
                    if (swStart == null || swEnde == null)
                        continue;
                    var dblA = (double[])swStart.GetPoint();
                    var dblB = (double[])swEnde.GetPoint();
                    double dblLaenge = Math.Sqrt(Math.Pow(dblB[0] - dblA[0], 2) + Math.Pow(dblB[1] - dblA[1], 2) + Math.Pow(dblB[2] - dblA[2], 2));
                    for (int intN = 0; intN <= intFlange; intN++)
                    {
                        double dblSkalar = 0;
                        for (int intK = 0; intK <= 2; intK++)
                            dblSkalar += (dblB[intK] - dblA[intK]) * dblNormale[intK, intN];
                        // parallel zur Normale und so lang wie die Blechdicke
                        if (Math.Abs(Math.Abs(dblSkalar) - dblLaenge) < 0.00001 && Math.Abs(dblLaenge - Blechdicke) < 0.00001)
                            bolDurch = true;
                    }
                }
                if (!bolDurch)
                {
                    if (bolListe)
                        lstMelroVan.Items.Add("Fillet/Chamfer: " + swFeat.Name + " - Schräge, nicht durch die Blechdicke");
                    return true;
                }
            }
            return false;
        }
    }
}
