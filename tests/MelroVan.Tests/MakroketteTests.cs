/*
 * Runs macro chains built by the base-macro button against documents described in small text
 * files, then checks the changed document, the lines in the output list and the message texts.
 * MitGrundmakros rebuilds the chains and empties the output list, so that Zeilen returns only the
 * lines written by the chain run. Dok and Bemassungen read the dimensions back from the active
 * document, walking sheet by sheet and view by view. Some tests start a fresh form before each
 * chain, because the earlier run changed the document.
 */
using SolidWorks.Interop.sldworks;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace MelroVan.Tests
{
    public class MakroketteTests
    {
        private static FormNest01 MitGrundmakros(string strDokument)
        {
            var frm = Programm.Starten(strDokument);
            Programm.Grundmakros(frm);
            // Clearing the list here means the first line after a run is the chain's own heading,
            // which is why later checks use Skip(1).
            frm.lstMelroVan.Items.Clear();
            return frm;
        }

        private static Dokument Dok(FormNest01 frm) => (Dokument)frm.swApp.ActiveDoc;

        /// <summary>
        /// The order is sheets, then views, then dimensions, so the array positions match the fixed
        /// positions in the assertions.
        /// </summary>
        private static Bemassung[] Bemassungen(FormNest01 frm) =>
            Dok(frm).Blaetter.SelectMany(b => b.Ansichten).SelectMany(a => a.Bemassungen).ToArray();

        /// <summary>
        /// Empty list items become null, so callers test for null before calling Contains.
        /// </summary>
        private static string[] Zeilen(FormNest01 frm) => frm.lstMelroVan.Items.Cast<object>().Select(o => o?.ToString()).ToArray();

        [Fact]
        public void BemassungToleranz_AendertDieGewaehltenBemassungen_BereichBlattAlle()
        {
            var frm = MitGrundmakros("Beispielzeichnung.txt");
            Programm.Ausfuehren(frm, "Bemassung Toleranz ±1");
            var arrBem = Bemassungen(frm);
            // Of three dimensions, only the first and the third are changed, because only those
            // two are selected in the example drawing.
            Assert.Equal(new[] { 4, 0, 4 }, arrBem.Select(b => b.Type));
            // An entry of 1 is stored as 0.001, so values are divided by 1000; for the next chain,
            // 0.8 becomes 0.0008.
            Assert.Equal(new[] { 0.001, 0, 0.001 }, arrBem.Select(b => b.MaxWert));
            Assert.Equal(new[] { 0.001, 0, 0.001 }, arrBem.Select(b => b.MinWert));
            // One such line is written for each dimension that was changed.
            Assert.Equal(2, Zeilen(frm).Count(z => z == " bolMinMaxValue = True"));
            // The selection is empty after the run.
            Assert.Empty(Dok(frm).Auswahl);
            frm.Close();

            // der Stand-in öffnet das Dokument neu: wieder zwei gewählt
            frm = Programm.Starten("Beispielzeichnung.txt");
            Programm.Ausfuehren(frm, "Bemassung Toleranz -0.5 +0.8");
            Assert.Equal(new[] { 0.0005, 0, 0.0005 }, Bemassungen(frm).Select(b => b.MinWert));
            Assert.Equal(new[] { 0.0008, 0, 0.0008 }, Bemassungen(frm).Select(b => b.MaxWert));
            frm.Close();
            frm = Programm.Starten("Beispielzeichnung.txt");
            Programm.Ausfuehren(frm, "Bemassung Toleranz Bohrung H7");
            Assert.Equal(new[] { 7, 0, 7 }, Bemassungen(frm).Select(b => b.Type));
            // A hole fit sets type 7 and fills only Bohrung, while Welle stays null.
            Assert.Equal(new[] { "H7", null, "H7" }, Bemassungen(frm).Select(b => b.Bohrung));
            Assert.Equal(new string[] { null, null, null }, Bemassungen(frm).Select(b => b.Welle));

            // This is the catalogue's default parameter array for the command; entries 0 and 4 are
            // replaced with name÷value÷ text, the same ÷ layout as the parameter file.
            Array NameX = frm.FunArrEnumWert("Bemassung Toleranz", 0, "ArrEnum");
            NameX.SetValue("Toleranz Typ÷4÷ .", 0);
            NameX.SetValue("Max Wert÷0.2÷ .", 4);
            // The new chain uses the Blatt range, and the command is then added with the changed
            // names and with the catalogue's values and types.
            frm.MakroKetteSave(0L, "Toleranz Blatt", "No", "No", "Yes", "Blatt", "0");
            frm.BefehlInsert(frm.MakroKetteNamePub, "Bemassung Toleranz", NameX, frm.FunArrEnumWert("Bemassung Toleranz", 0, "ArrEnumWert"), frm.FunArrEnumWert("Bemassung Toleranz", 0, "ArrTyp"));
            // The chain is added to the list by hand, so that Ausfuehren can select it by name.
            frm.lstMakroKette.Items.Add("Toleranz Blatt");
            Programm.Ausfuehren(frm, "Toleranz Blatt");
            // With the sheet range, all three dimensions change, including the middle one that was
            // not selected.
            Assert.All(Bemassungen(frm), b => Assert.Equal(4, b.Type));
            // An entry of 0.2 divided by 1000 gives 0.0002, and the comparison allows 10 decimal
            // digits of floating-point error.
            Assert.All(Bemassungen(frm), b => Assert.Equal(0.0002, b.MaxWert, 10));
            frm.Close();
        }

        /// <summary>
        /// Each text is right-aligned in 40 characters after four spaces, which builds one output
        /// row of the structure report.
        /// </summary>
        private static string Spalten(params string[] arrText) => string.Concat(arrText.Select(s => string.Format("    {0,40}", s)));

        [Fact]
        public void ZeichnungStruktur_EineZeileJeSichtbareAnsichtAllerBlaetter()
        {
            // The lines are tab-separated; the last field of each view line is its visibility
            // flag, and the Hilfe view is set to False.
            var frm = MitGrundmakros(Programm.Dokument(
                "Dokument\t3\tC:\\Z\\Welle.SLDDRW",
                "Blatt\tBlatt1",
                "Ansicht\tVorne\tWelle.SLDPRT\tLang\t*Vorderseite\t-\tSchattiert\tTrue",
                "Ansicht\tHilfe\tWelle.SLDPRT\tLang\t*Oben\t-\tSchattiert\tFalse",
                "Blatt\tBlatt2",
                "Ansicht\tDetail\tNabe.SLDPRT\tKurz\t*Rechts\tStückliste2\tDrahtmodell\tTrue"));
            Programm.Ausfuehren(frm, "Zeichnung Struktur");
            // Only the rows for views contain a part file name, so filtering on .SLDPRT leaves
            // exactly the view rows.
            string[] arrZeile = Zeilen(frm).Where(z => z != null && z.Contains(".SLDPRT")).ToArray();
            // The hidden Hilfe view is missing from the result, and a - entry in the file is shown
            // as "  -  ".
            Assert.Equal(new[] { Spalten("Blatt1", "Vorne", "  -  ", "Welle.SLDPRT", "Lang (saved)", "Schattiert", "*Vorderseite", "Lang (in View)"),
                Spalten("Blatt2", "Detail", "Stückliste2", "Nabe.SLDPRT", "Kurz (saved)", "Drahtmodell", "*Rechts", "Kurz (in View)") }, arrZeile);
            frm.Close();
        }

        [Fact]
        public void Einblenden_Ausblenden_UndDieSchalterDerKette()
        {
            var frm = MitGrundmakros("Beispielzeichnung.txt");
            Programm.Ausfuehren(frm, "Dokument Ausblenden Alles");
            // Hiding everything switches setting 198 on, and showing everything switches it off
            // again.
            Assert.True(Dok(frm).Einstellungen[198]);
            Programm.Ausfuehren(frm, "Dokument Einblenden Alles");
            Assert.False(Dok(frm).Einstellungen[198]);

            // These settings are preset, so the combined chain's result can be compared against a
            // known starting state.
            Dok(frm).Einstellungen[19] = true;
            Dok(frm).Einstellungen[198] = true;
            Programm.Ausfuehren(frm, "Dokument ausblenden einblenden");
            Assert.Equal(new[] { false, false, true, false, true, true, false },
                new[] { 4, 5, 6, 7, 13, 19, 198 }.Select(t => Dok(frm).Einstellungen[t]));
            frm.Close();
        }

        [Fact]
        public void AnzeigestatusNormal_SchreibtDieParameterdatei_MeldetDasFehlendeMakro()
        {
            var frm = MitGrundmakros(Programm.Dokument("Dokument\t2\tC:\\B\\Anlage.SLDASM"));
            var lstMeldung = Programm.Ausfuehren(frm, "Anzeigestatus - Normal");
            // The chain writes its parameters to a text file under Macros next to the program
            // assembly, and that file is then read back.
            string strDatei = Path.Combine(Path.GetDirectoryName(typeof(FormNest01).Assembly.Location), "Macros", "AnzeigestatusNormteile", "AnzeigestatusNormteile.txt");
            string[] arrDatei = File.ReadAllLines(strDatei);
            Assert.Equal(8, arrDatei.Length);
            Assert.Equal("Parameter 0÷0~0÷String", arrDatei[0]);
            Assert.Equal("Anzeigestatus Aktiv÷1÷Integer", arrDatei[6]);
            Assert.Equal("Anzeigestatus Teile÷AnzSt1÷String", arrDatei[7]);
            // Apart from the heading, the output list repeats the file line by line.
            Assert.Equal(arrDatei, Zeilen(frm).Skip(1));
            Assert.Single(lstMeldung);
            Assert.StartsWith("Makro: ", lstMeldung[0]);
            // The macro library for this chain is not found, and that is reported in a single
            // message box.
            Assert.EndsWith("AnzeigestatusNormteile.dll Run Not:  1", lstMeldung[0]);
            frm.Close();
        }

        [Fact]
        public void Blechteil_MeldetInEntwicklung()
        {
            var frm = MitGrundmakros(Programm.Dokument("Dokument\t1\tC:\\T\\Blech.SLDPRT"));
            // This chain shows only its in-development message and nothing else.
            Assert.Equal(new[] { "Noch nicht - Makro ist in Entwicklung!" }, Programm.Ausfuehren(frm, "Blechteil ohne bearbeitung speichern"));
            frm.Close();
        }

        [Fact]
        public void KetteLaeuftNurAufIhremDokumenttyp_OhneDokumentNicht_BefehlOhneMakroWirdGemeldet()
        {
            var frm = MitGrundmakros(Programm.Dokument("Dokument\t1\tC:\\T\\Blech.SLDPRT"));
            Programm.Ausfuehren(frm, "Bemassung Toleranz ±1");
            // A drawing chain run on a part file writes its heading and the refusal, and no other
            // lines.
            Assert.Equal(new[] { "Makrokette: Bemassung Toleranz ±1", "Makrokette nicht für diesen Dokumenttyp: Blech.SLDPRT" }, Zeilen(frm));
            frm.Close();

            // Without any document, the chain stops and writes a final line saying no document is
            // open.
            frm = Programm.Starten(null);
            Programm.Ausfuehren(frm, "Zeichnung Struktur");
            Assert.Equal("Kein Dokument geöffnet!", Zeilen(frm).Last());
            frm.Close();

            frm = MitGrundmakros("Beispielzeichnung.txt");
            Programm.Ausfuehren(frm, "Zeichnung meine Einstellungen");
            string[] arrZeile = Zeilen(frm);
            // The three commands with no macro in this program are reported in order, directly
            // after the heading.
            Assert.Equal(new[] { "Befehl ohne Makro in diesem Programm: Ansicht Tangentiale Kante", "Befehl ohne Makro in diesem Programm: Bemassung Pfeilseite", "Befehl ohne Makro in diesem Programm: Bemassung Text zentrieren" }, arrZeile.Skip(1).Take(3));
            // The chain's other commands still run, and they write two lines for the part shown in
            // the drawing.
            Assert.Equal(2, arrZeile.Count(z => z != null && z.Contains("Halter.SLDPRT")));
            frm.Close();
        }
    }
}
