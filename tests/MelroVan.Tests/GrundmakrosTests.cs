/*
 * Tests the button that rebuilds the base macro chains. Starting the form loads the chains saved
 * in the database and opens the document that was passed in. Pressing the button and answering Yes
 * replaces every chain with 48 base chains, and the test then reads their stored parameters back
 * through SQL. A second Yes run must leave the row counts unchanged, and a No answer must leave
 * the chains as they are.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MelroVan.Tests
{
    public class GrundmakrosTests
    {
        [Fact]
        public void Start_ListetDieKettenDerDatenbankUndVerbindetSolidWorks()
        {
            var frm = Programm.Starten("Beispielzeichnung.txt");
            // The later assertion expects exactly this one chain in the list, so this call is
            // meant to leave none of the older chains behind before the save.
            frm.DeleteFromTable("tblMakroKette", "-x-", "-x-", frm.ConnString);
            frm.MakroKetteSave(0L, "Eigene Kette", "Yes", "No", "No", "Dokument", "0");
            frm.Close();

            // A fresh form runs Load again, which shows that the saved chain came back from the
            // database rather than from the old list.
            frm = Programm.Starten("Beispielzeichnung.txt");
            Assert.Equal(new object[] { "Eigene Kette" }, frm.lstMakroKette.Items.Cast<object>());
            // The title comes from the active document that the form connected to during Load,
            // here the example drawing.
            Assert.Equal("Halter.SLDDRW", ((SolidWorks.Interop.sldworks.IModelDoc2)frm.swApp.ActiveDoc).GetTitle());
            frm.Close();
        }

        [Fact]
        public void Ja_ErsetztDieKettenDurchDie48Grundmakros_NeinLaesstSie()
        {
            // No document is opened, because building the base chains only touches the database
            // and the list.
            var frm = Programm.Starten(null);
            frm.MakroKetteSave(0L, "Eigene Kette", "Yes", "No", "No", "Dokument", "0");

            // The helper returns the text of every message box it answered, so exactly one
            // question was shown and it was answered Yes.
            Assert.Equal(new[] { "Alle vorhandene Makros löschen und Grundmakros erstellen?" }, Programm.Grundmakros(frm));
            Assert.Equal(48, frm.lstMakroKette.Items.Count);
            Assert.DoesNotContain("Eigene Kette", frm.lstMakroKette.Items.Cast<string>());
            // There are 48 chains but 52 command rows, so a few chains hold more than one command.
            Assert.Equal(48, Programm.Anzahl(frm, "tblMakroKette"));
            Assert.Equal(52, Programm.Anzahl(frm, "tblMakroKetteCommand"));

            Assert.Equal("0", Programm.Wert(frm, "Bemassung Toleranz - Keine", "Toleranz Typ"));
            Assert.Equal("4", Programm.Wert(frm, "Bemassung Toleranz ±1", "Toleranz Typ"));
            // The chain stores plain numbers, for example 0.5 and 0.8; the runs in the other test
            // class show these being scaled to 0.0005 and 0.0008.
            Assert.Equal(new[] { "2", "0.5", "0.8" }, new[] { "Toleranz Typ", "Min Wert", "Max Wert" }.Select(n => Programm.Wert(frm, "Bemassung Toleranz -0.5 +0.8", n)));
            Assert.Equal(new[] { "7", "0~0", "h7" }, new[] { "Toleranz Typ", "Bohrung", "Welle" }.Select(n => Programm.Wert(frm, "Bemassung Toleranz Welle h7", n)));
            Assert.Equal(new[] { "0", "2" }, new[] { "Primary", "Dual" }.Select(n => Programm.Wert(frm, "Bemassung Genauigkeit - 0-2-3-6", n)));
            Assert.Equal("Ungebundene", Programm.Wert(frm, "Anmerkungen löschen - Ungebundene", "CenterLine"));
            Assert.Equal(new[] { "True", "False", "True" }, new[] { "CenterMarkSym", "Note", "CenterLine" }.Select(n => Programm.Wert(frm, "Anmerkungen löschen - Mittelkreuze und Mittellinie - Alle", n)));
            Assert.Equal("False", Programm.Wert(frm, "Dokument Ausblenden Alles", "Einblenden Alles"));
            Assert.Equal(@"C:\Vorlagen\Blattformate\A0 - DIN.slddrt", Programm.Wert(frm, "A0", "Blatt Vorlage"));
            // Index 1 selects the chain's second command by ID order, because the first command
            // has a different property name.
            Assert.Equal("Designation", Programm.Wert(frm, "Eig: Blechdicke (nur Blechteile)", "Eigenschaften Name", 1));
            Assert.Equal(new[] { "Werkstoff", "30", "SW-Material@", "0~0" }, new[] { "Eigenschaften Name", "DataTyp", "Wert1", "Text2" }.Select(n => Programm.Wert(frm, "Eig: Werkstoff", n)));
            var lstFarbe = Programm.Parameter(frm, "Bohrungsassistent Farbe nicht aktualisieren");
            // This chain holds 71 parameter rows, and each one stores the value 0~0.
            Assert.Equal(71, lstFarbe.Count);
            Assert.All(lstFarbe, z => Assert.Equal("0~0", z[1]));
            // The third column, Typ, holds the numbers 0 to 70 as text in row ID order.
            Assert.Equal(Enumerable.Range(0, 71).Select(i => i.ToString()), lstFarbe.Select(z => (string)z[2]));
            // The related colour chain must not contain any of these 0~0 values.
            Assert.DoesNotContain(Programm.Parameter(frm, "Bohrungsassistent Farbe"), z => (string)z[1] == "0~0");
            // Bemassung Text zentrieren hat im Katalog keine Parameter: der Befehl steht ohne Zeilen in seinen Ketten
            Assert.Equal(new object[] { 2L, 0L }, Programm.Abfrage(frm, "SELECT COUNT(DISTINCT c.ID), COUNT(e.ID) FROM tblMakroKetteCommand c LEFT JOIN tblMakroKetteCommandEnum e ON e.CommandID = c.ID WHERE c.Befehl = 'Bemassung Text zentrieren'")[0]);
            // Every parameter row has a Typ and a WertListe, so no catalogue entry was left half
            // filled.
            Assert.Equal(0L, Programm.Abfrage(frm, "SELECT COUNT(*) FROM tblMakroKetteCommandEnum WHERE Typ IS NULL OR WertListe IS NULL")[0][0]);
            // The count is kept so that the second Yes run can be shown to rebuild the rows rather
            // than add to them.
            long lngZeilen = Programm.Anzahl(frm, "tblMakroKetteCommandEnum");

            Programm.Grundmakros(frm);
            Assert.Equal(48, Programm.Anzahl(frm, "tblMakroKette"));
            Assert.Equal(lngZeilen, Programm.Anzahl(frm, "tblMakroKetteCommandEnum"));

            // One chain is removed first, so that a No answer can be seen to leave the list at 47
            // instead of rebuilding it.
            frm.DeleteFromTable("tblMakroKette", "Name", "A0", frm.ConnString);
            // Only the confirmation question appears, and the button does nothing further after
            // No.
            Assert.Single(Programm.Antworten(DialogResult.No, frm.btnGrundmakros.PerformClick));
            Assert.Equal(47, frm.lstMakroKette.Items.Count);
            // The command count is checked to stay at 52 after the chain row was deleted and No
            // was answered.
            Assert.Equal(52, Programm.Anzahl(frm, "tblMakroKetteCommand"));
            frm.Close();
        }
    }
}
