using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace MelroVan
{
    public partial class FormNest01 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Replaces every stored macro chain with the built-in set. Each block fetches the default
        /// arrays of one command, saves a chain and inserts the command with those arrays. The
        /// arrays are reused. SetValue calls after an insert change the same arrays, so a following
        /// variant starts from the previous variant's values, not from the defaults, until
        /// FunArrEnumWert is called again. Entries read name÷value÷text, and the variants change
        /// the value between the two ÷ signs. Chain names must stay distinct, because
        /// MakroKetteStarten looks a chain up by exact name and uses only the first row it finds.
        /// </summary>
        public void ErweiterteMakrosErstellen()
        {
            try
            {
                // Answering No returns before the cursor changes and before anything is deleted.
                if (Interaction.MsgBox("Alle vorhandene Makros löschen und Grundmakros erstellen?", MsgBoxStyle.YesNo) == MsgBoxResult.No)
                    return;
                Cursor = Cursors.WaitCursor;
                var NameX = default(Array);
                var Wert = default(Array);
                var Typ = default(Array);

                // Deletion runs from parameter rows to command rows to chains. Parameter rows
                // point to commands by CommandID, and commands point to chains by MakroKetteID, so
                // rows that refer to others go before the rows they refer to.
                DeleteFromTable("tblMakroKetteCommandEnum", "-x-", "-x-", ConnString);
                DeleteFromTable("tblMakroKetteCommand", "-x-", "-x-", ConnString);
                DeleteFromTable("tblMakroKette", "-x-", "-x-", ConnString);

                // blech
                {
                    NameX = FunArrEnumWert("BlechStepSave", 0, "ArrEnum");
                    Wert = FunArrEnumWert("BlechStepSave", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("BlechStepSave", 0, "ArrTyp");
                    MakroKetteSave(0L, "Blechteil ohne bearbeitung speichern", "Yes", "No", "No", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "BlechStepSave", NameX, Wert, Typ);
                }

                // Anmerkungen
                {
                    NameX = FunArrEnumWert("Anmerkungen bearbeiten", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Anmerkungen bearbeiten", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Anmerkungen bearbeiten", 0, "ArrTyp");
                    MakroKetteSave(0L, "Anmerkungen löschen - Ungebundene", "No", "No", "Yes", "Ansicht", "0");
                    BefehlInsert(MakroKetteNamePub, "Anmerkungen bearbeiten", NameX, Wert, Typ);
                }
                {
                    {
                        // Every entry from 1 to 19 has "Ungebundene" replaced by "False", and
                        // entry 0 is left as it is. The loop assumes the array reaches index 19. A
                        // shorter array makes GetValue throw, and the catch below then ends the
                        // whole run with the tables already emptied.
                        int l = 1;
                        do
                        {
                            NameX.SetValue(Strings.Replace(Conversions.ToString(NameX.GetValue(l)), "Ungebundene", "False"), l);
                            l = checked(l + 1);
                        }
                        while (l <= 19);
                    }
                    // Only entries 13 and 15 are switched to True. Strings.Replace changes every
                    // "False" in the entry text, the name part included.
                    NameX.SetValue(Strings.Replace(Conversions.ToString(NameX.GetValue(13)), "False", "True"), 13);
                    NameX.SetValue(Strings.Replace(Conversions.ToString(NameX.GetValue(15)), "False", "True"), 15);
                    MakroKetteSave(0L, "Anmerkungen löschen - Mittelkreuze und Mittellinie - Alle", "No", "No", "Yes", "Ansicht", "0");
                    BefehlInsert(MakroKetteNamePub, "Anmerkungen bearbeiten", NameX, Wert, Typ);
                }

                // Ansicht
                {
                    NameX = FunArrEnumWert("Ansicht Tangentiale Kante", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Ansicht Tangentiale Kante", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Ansicht Tangentiale Kante", 0, "ArrTyp");
                    MakroKetteSave(0L, "Tangentiele Kante", "No", "No", "Yes", "Ansicht", "0");
                    BefehlInsert(MakroKetteNamePub, "Ansicht Tangentiale Kante", NameX, Wert, Typ);
                }

                // bemassung
                {
                    NameX = FunArrEnumWert("Bemassung Genauigkeit", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bemassung Genauigkeit", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bemassung Genauigkeit", 0, "ArrTyp");
                    MakroKetteSave(0L, "Bemassung Genauigkeit - 2-4-3-6", "No", "No", "Yes", "Selected", "0");
                    BefehlInsert(MakroKetteNamePub, "Bemassung Genauigkeit", NameX, Wert, Typ);
                    {
                        // Only entries 1 and 2 change, so the "0-2-3-6" chain keeps the remaining
                        // values of the "2-4-3-6" chain.
                        NameX.SetValue("Primary÷0÷ .", 1);
                        NameX.SetValue("Dual÷2÷ .", 2);
                        MakroKetteSave(0L, "Bemassung Genauigkeit - 0-2-3-6", "No", "No", "Yes", "Selected", "0");
                        BefehlInsert(MakroKetteNamePub, "Bemassung Genauigkeit", NameX, Wert, Typ);
                    }
                }

                {
                    NameX = FunArrEnumWert("Bemassung Pfeilseite", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bemassung Pfeilseite", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bemassung Pfeilseite", 0, "ArrTyp");
                    MakroKetteSave(0L, "Bemassung Pfeilseite", "No", "No", "Yes", "Selected", "0");
                    BefehlInsert(MakroKetteNamePub, "Bemassung Pfeilseite", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Bemassung Pfeile Typ", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bemassung Pfeile Typ", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bemassung Pfeile Typ", 0, "ArrTyp");
                    MakroKetteSave(0L, "Bemassung Pfeile Typ", "No", "No", "Yes", "Blatt", "0");
                    BefehlInsert(MakroKetteNamePub, "Bemassung Pfeile Typ", NameX, Wert, Typ);
                }

                // text
                {
                    NameX = FunArrEnumWert("Bemassung Text", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bemassung Text", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bemassung Text", 0, "ArrTyp");
                    MakroKetteSave(0L, "Bemassung Text", "No", "No", "Yes", "Selected", "0");
                    BefehlInsert(MakroKetteNamePub, "Bemassung Text", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Bemassung Text zentrieren", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bemassung Text zentrieren", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bemassung Text zentrieren", 0, "ArrTyp");
                    MakroKetteSave(0L, "Bemassung Text zentrieren", "No", "No", "Yes", "Selected", "0");
                    BefehlInsert(MakroKetteNamePub, "Bemassung Text zentrieren", NameX, Wert, Typ);
                }

                // Toleranz
                {
                    NameX = FunArrEnumWert("Bemassung Toleranz", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bemassung Toleranz", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bemassung Toleranz", 0, "ArrTyp");
                    MakroKetteSave(0L, "Bemassung Toleranz - Keine", "No", "No", "Yes", "Selected", "0");
                    BefehlInsert(MakroKetteNamePub, "Bemassung Toleranz", NameX, Wert, Typ);
                    {
                        // Entry 0 picks the tolerance type. This variant keeps every other entry
                        // of the "Keine" chain.
                        NameX.SetValue("Toleranz Typ÷4÷ .", 0);
                        MakroKetteSave(0L, "Bemassung Toleranz ±1", "No", "No", "Yes", "Selected", "0");
                        BefehlInsert(MakroKetteNamePub, "Bemassung Toleranz", NameX, Wert, Typ);
                    }
                    {
                        // Type 2 with Min Wert 0.5 and Max Wert 0.8 is saved as the chain named
                        // "-0.5 +0.8". Entries 3 and 4 stay set after this insert, which is why
                        // fresh arrays are fetched below.
                        NameX.SetValue("Toleranz Typ÷2÷ .", 0);
                        NameX.SetValue("Min Wert÷0.5÷ .", 3);
                        NameX.SetValue("Max Wert÷0.8÷ .", 4);
                        MakroKetteSave(0L, "Bemassung Toleranz -0.5 +0.8", "No", "No", "Yes", "Selected", "0");
                        BefehlInsert(MakroKetteNamePub, "Bemassung Toleranz", NameX, Wert, Typ);
                    }
                    // Re-reading the defaults drops the Min Wert and Max Wert of the previous
                    // variant before the H7 fit is set.
                    NameX = FunArrEnumWert("Bemassung Toleranz", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bemassung Toleranz", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bemassung Toleranz", 0, "ArrTyp");
                    {
                        NameX.SetValue("Toleranz Typ÷7÷ .", 0);
                        NameX.SetValue("Bohrung÷H7÷ .", 1);
                        MakroKetteSave(0L, "Bemassung Toleranz Bohrung H7", "No", "No", "Yes", "Selected", "0");
                        BefehlInsert(MakroKetteNamePub, "Bemassung Toleranz", NameX, Wert, Typ);
                    }
                    // Fresh defaults again, so the bore fit H7 in entry 1 does not carry into the
                    // shaft variant, which sets entry 2 instead.
                    NameX = FunArrEnumWert("Bemassung Toleranz", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bemassung Toleranz", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bemassung Toleranz", 0, "ArrTyp");
                    {
                        NameX.SetValue("Toleranz Typ÷7÷ .", 0);
                        NameX.SetValue("Welle÷h7÷ .", 2);
                        MakroKetteSave(0L, "Bemassung Toleranz Welle h7", "No", "No", "Yes", "Selected", "0");
                        BefehlInsert(MakroKetteNamePub, "Bemassung Toleranz", NameX, Wert, Typ);
                    }
                }

                // Zeichnung
                {
                    // One chain holds four commands. No MakroKetteSave comes between these
                    // BefehlInsert calls, and MakroKetteStarten runs a chain's commands in
                    // ascending ID order.
                    MakroKetteSave(0L, "Zeichnung meine Einstellungen", "No", "No", "Yes", "Dokument", "0");
                    NameX = FunArrEnumWert("Ansicht Tangentiale Kante", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Ansicht Tangentiale Kante", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Ansicht Tangentiale Kante", 0, "ArrTyp");
                    BefehlInsert(MakroKetteNamePub, "Ansicht Tangentiale Kante", NameX, Wert, Typ);
                    NameX = FunArrEnumWert("Bemassung Pfeilseite", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bemassung Pfeilseite", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bemassung Pfeilseite", 0, "ArrTyp");
                    BefehlInsert(MakroKetteNamePub, "Bemassung Pfeilseite", NameX, Wert, Typ);
                    NameX = FunArrEnumWert("Bemassung Text zentrieren", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bemassung Text zentrieren", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bemassung Text zentrieren", 0, "ArrTyp");
                    BefehlInsert(MakroKetteNamePub, "Bemassung Text zentrieren", NameX, Wert, Typ);
                    NameX = FunArrEnumWert("Dokument Zeichnung Struktur", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Zeichnung Struktur", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Zeichnung Struktur", 0, "ArrTyp");
                    BefehlInsert(MakroKetteNamePub, "Dokument Zeichnung Struktur", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Dokument Anzeigestatus Normteile", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Anzeigestatus Normteile", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Anzeigestatus Normteile", 0, "ArrTyp");
                    MakroKetteSave(0L, "Anzeigestatus - Normal", "No", "Yes", "No", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Dokument Anzeigestatus Normteile", NameX, Wert, Typ);
                    {
                        // Entries 6 and 7 are always set as a pair. The next variant overwrites
                        // both, so it needs no fresh defaults.
                        NameX.SetValue("Anzeigestatus Aktiv÷2÷ .", 6);
                        NameX.SetValue("Anzeigestatus Teile÷AnzSt2÷ .", 7);
                        MakroKetteSave(0L, "Anzeigestatus - ohne Normteile Muster", "No", "Yes", "No", "Dokument", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Anzeigestatus Normteile", NameX, Wert, Typ);
                    }
                    {
                        NameX.SetValue("Anzeigestatus Aktiv÷3÷ .", 6);
                        NameX.SetValue("Anzeigestatus Teile÷AnzSt3÷ .", 7);
                        MakroKetteSave(0L, "Anzeigestatus - ohne Normteile", "No", "Yes", "No", "Dokument", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Anzeigestatus Normteile", NameX, Wert, Typ);
                    }
                }
                {
                    NameX = FunArrEnumWert("Dokument Einblenden Alles", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Einblenden Alles", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Einblenden Alles", 0, "ArrTyp");
                    MakroKetteSave(0L, "Dokument Einblenden Alles", "Yes", "Yes", "Yes", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Dokument Einblenden Alles", NameX, Wert, Typ);
                    // Same arrays as the chain above, with only entry 0 changed to False.
                    NameX.SetValue("Einblenden Alles÷False÷ .", 0);
                    MakroKetteSave(0L, "Dokument Ausblenden Alles", "Yes", "Yes", "Yes", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Dokument Einblenden Alles", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Dokument ausblenden einblenden", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument ausblenden einblenden", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument ausblenden einblenden", 0, "ArrTyp");
                    MakroKetteSave(0L, "Dokument ausblenden einblenden", "Yes", "Yes", "Yes", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Dokument ausblenden einblenden", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Dokument Zeichnung Struktur", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Zeichnung Struktur", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Zeichnung Struktur", 0, "ArrTyp");
                    MakroKetteSave(0L, "Zeichnung Struktur", "No", "No", "Yes", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Dokument Zeichnung Struktur", NameX, Wert, Typ);
                    // These arrays are fetched before the A0 chain is saved. The Zeichnung
                    // Struktur command above was already inserted with its own arrays.
                    NameX = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrTyp");
                    {
                        // A0 to A3 each overwrite entries 1, 2 and 3, so they can share one fetch.
                        // A2, for example, gets 2 in entries 1 and 2 and the text of
                        // setTing.VorlageA2 in entry 3.
                        NameX.SetValue("Blatt Grosse÷0÷ .", 1);
                        NameX.SetValue("Vorlage Grosse÷0÷ .", 2);
                        NameX.SetValue("Blatt Vorlage÷" + SetTingsText(setTing.VorlageA0) + "÷ .", 3);
                        MakroKetteSave(0L, "A0", "No", "No", "Yes", "Blatt", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Blatt einstellen", NameX, Wert, Typ);
                    }
                    {
                        NameX.SetValue("Blatt Grosse÷1÷ .", 1);
                        NameX.SetValue("Vorlage Grosse÷1÷ .", 2);
                        NameX.SetValue("Blatt Vorlage÷" + SetTingsText(setTing.VorlageA1) + "÷ .", 3);
                        MakroKetteSave(0L, "A1", "No", "No", "Yes", "Blatt", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Blatt einstellen", NameX, Wert, Typ);
                    }
                    {
                        NameX.SetValue("Blatt Grosse÷2÷ .", 1);
                        NameX.SetValue("Vorlage Grosse÷2÷ .", 2);
                        NameX.SetValue("Blatt Vorlage÷" + SetTingsText(setTing.VorlageA2) + "÷ .", 3);
                        MakroKetteSave(0L, "A2", "No", "No", "Yes", "Blatt", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Blatt einstellen", NameX, Wert, Typ);
                    }
                    {
                        NameX.SetValue("Blatt Grosse÷3÷ .", 1);
                        NameX.SetValue("Vorlage Grosse÷3÷ .", 2);
                        NameX.SetValue("Blatt Vorlage÷" + SetTingsText(setTing.VorlageA3) + "÷ .", 3);
                        MakroKetteSave(0L, "A3", "No", "No", "Yes", "Blatt", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Blatt einstellen", NameX, Wert, Typ);
                    }
                    // Each remaining sheet variant starts from fresh defaults.
                    NameX = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrTyp");
                    {
                        NameX.SetValue("Blatt Grosse÷4÷ .", 1);
                        NameX.SetValue("Vorlage Grosse÷4÷ .", 2);
                        NameX.SetValue("Blatt Vorlage÷" + SetTingsText(setTing.VorlageA4_H) + "÷ .", 3);
                        MakroKetteSave(0L, "A4_Horizontal", "No", "No", "Yes", "Blatt", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Blatt einstellen", NameX, Wert, Typ);
                    }
                    NameX = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrTyp");
                    {
                        NameX.SetValue("Blatt Grosse÷5÷ .", 1);
                        NameX.SetValue("Vorlage Grosse÷5÷ .", 2);
                        NameX.SetValue("Blatt Vorlage÷" + SetTingsText(setTing.VorlageA4_V) + "÷ .", 3);
                        MakroKetteSave(0L, "A4_Vertikal", "No", "No", "Yes", "Blatt", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Blatt einstellen", NameX, Wert, Typ);
                    }
                    NameX = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrTyp");
                    {
                        // This variant sets entries 1 to 5. The next one differs only in entry 4,
                        // Verkl instead of Vergr. The double space is part of the chain name,
                        // which MakroKetteStarten matches exactly.
                        NameX.SetValue("Blatt Grosse÷100÷ .", 1);
                        NameX.SetValue("Vorlage Grosse÷100÷ .", 2);
                        NameX.SetValue("Blatt Vorlage÷0~0÷ .", 3);
                        NameX.SetValue("Blattmaßstab anpassen÷Vergr÷ .", 4);
                        NameX.SetValue("Ansichtmaßstab anpassen÷False÷ .", 5);
                        MakroKetteSave(0L, "Blattmaßstab  vergrößern", "No", "No", "Yes", "Blatt", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Blatt einstellen", NameX, Wert, Typ);
                    }
                    NameX = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Blatt einstellen", 0, "ArrTyp");
                    {
                        NameX.SetValue("Blatt Grosse÷100÷ .", 1);
                        NameX.SetValue("Vorlage Grosse÷100÷ .", 2);
                        NameX.SetValue("Blatt Vorlage÷0~0÷ .", 3);
                        NameX.SetValue("Blattmaßstab anpassen÷Verkl÷ .", 4);
                        NameX.SetValue("Ansichtmaßstab anpassen÷False÷ .", 5);
                        MakroKetteSave(0L, "Blattmaßstab  verkleinern", "No", "No", "Yes", "Blatt", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Blatt einstellen", NameX, Wert, Typ);
                    }
                }

                // Blech
                {
                    NameX = FunArrEnumWert("Dokument ExcludeFromCutList", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument ExcludeFromCutList", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument ExcludeFromCutList", 0, "ArrTyp");
                    MakroKetteSave(0L, "Blechteile - ExcludeFromCutList", "Yes", "No", "No", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Dokument ExcludeFromCutList", NameX, Wert, Typ);
                }

                // eigeschafte
                {
                    NameX = FunArrEnumWert("Dokument Eigenschaften", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Eigenschaften", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Eigenschaften", 0, "ArrTyp");
                    MakroKetteSave(0L, "EigenschaftenA", "Yes", "Yes", "Yes", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Dokument Eigenschaften", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Dokument Eigenschaften", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Eigenschaften", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Eigenschaften", 0, "ArrTyp");
                    {
                        // Both commands below go into one chain: first with the name Benennung,
                        // then with entries 6 to 9 changed for Designation. Entries 10, 12 and 13
                        // keep 0~0 in both commands. Entry 7 keeps its default in the first
                        // command and is 30 in the second.
                        NameX.SetValue("Eigenschaften Name÷Benennung÷ .", 6);
                        NameX.SetValue("Text1÷   Platte t= ÷ .", 8);
                        NameX.SetValue("Wert1÷Dicke÷ .", 9);
                        NameX.SetValue("Text2÷0~0÷ .", 10);
                        NameX.SetValue("Text3÷0~0÷ .", 12);
                        NameX.SetValue("Wert3÷0~0÷ .", 13);
                        MakroKetteSave(0L, "Eig: Blechdicke (nur Blechteile)", "Yes", "No", "No", "Dokument", "0");
                        BefehlInsert(MakroKetteNamePub, "Dokument Eigenschaften", NameX, Wert, Typ);
                        NameX.SetValue("Eigenschaften Name÷Designation÷ .", 6);
                        NameX.SetValue("DataTyp÷30÷ .", 7);
                        NameX.SetValue("Text1÷   Plate t= ÷ .", 8);
                        NameX.SetValue("Wert1÷Dicke÷ .", 9);
                        BefehlInsert(MakroKetteNamePub, "Dokument Eigenschaften", NameX, Wert, Typ);
                    }
                }
                {
                    NameX = FunArrEnumWert("Dokument Eigenschaften", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Eigenschaften", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Eigenschaften", 0, "ArrTyp");
                    // The chain is saved before the entries are set. Only the BefehlInsert call
                    // receives the changed arrays.
                    MakroKetteSave(0L, "Eig: Werkstoff", "Yes", "No", "No", "Dokument", "0");
                    {
                        NameX.SetValue("Eigenschaften Name÷Werkstoff÷ .", 6);
                        NameX.SetValue("DataTyp÷30÷ .", 7);
                        NameX.SetValue("Text1÷0~0÷ .", 8);
                        NameX.SetValue("Wert1÷SW-Material@÷ .", 9);
                        BefehlInsert(MakroKetteNamePub, "Dokument Eigenschaften", NameX, Wert, Typ);
                    }
                    // The second chain reuses the same arrays. Entries 6 to 9 are set again, and
                    // all other entries keep the defaults fetched above.
                    MakroKetteSave(0L, "Eig: Werkstoff= -ND-", "Yes", "No", "No", "Dokument", "0");
                    {
                        NameX.SetValue("Eigenschaften Name÷Werkstoff÷ .", 6);
                        NameX.SetValue("DataTyp÷30÷ .", 7);
                        NameX.SetValue("Text1÷-ND-÷ .", 8);
                        NameX.SetValue("Wert1÷0~0÷ .", 9);
                        BefehlInsert(MakroKetteNamePub, "Dokument Eigenschaften", NameX, Wert, Typ);
                    }
                }

                // zeichnug erstellen
                {
                    NameX = FunArrEnumWert("Zeichnung Erstellung", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Zeichnung Erstellung", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Zeichnung Erstellung", 0, "ArrTyp");
                    MakroKetteSave(0L, "Zeichnung Erstellen Auto", "Yes", "Yes", "No", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Zeichnung Erstellung", NameX, Wert, Typ);
                }
                {
                    // These three chains differ from the Auto chain only in entry 1. Each one
                    // overwrites that entry, so no re-fetch is needed between them.
                    NameX.SetValue("Erste Ansicht÷Vorderseite÷ .", 1);
                    MakroKetteSave(0L, "Zeichnung Erstellen Vorne", "Yes", "Yes", "No", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Zeichnung Erstellung", NameX, Wert, Typ);
                    NameX.SetValue("Erste Ansicht÷Rechts÷ .", 1);
                    MakroKetteSave(0L, "Zeichnung Erstellen Rechts", "Yes", "Yes", "No", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Zeichnung Erstellung", NameX, Wert, Typ);
                    NameX.SetValue("Erste Ansicht÷Oben÷ .", 1);
                    MakroKetteSave(0L, "Zeichnung Erstellen Oben", "Yes", "Yes", "No", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Zeichnung Erstellung", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Dokument Eigenschaften aus Tabelle", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Dokument Eigenschaften aus Tabelle", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Dokument Eigenschaften aus Tabelle", 0, "ArrTyp");
                    MakroKetteSave(0L, "Eigenschaften Tabelle A", "Yes", "Yes", "Yes", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Dokument Eigenschaften aus Tabelle", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Stückliste Einfügen", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Stückliste Einfügen", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Stückliste Einfügen", 0, "ArrTyp");
                    MakroKetteSave(0L, "Stückliste Einfügen", "No", "No", "Yes", "Blatt", "0");
                    BefehlInsert(MakroKetteNamePub, "Stückliste Einfügen", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Stückliste mit Ansichten verbinden", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Stückliste mit Ansichten verbinden", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Stückliste mit Ansichten verbinden", 0, "ArrTyp");
                    MakroKetteSave(0L, "Stückliste mit Ansichten verbinden", "No", "No", "Yes", "Blatt", "0");
                    BefehlInsert(MakroKetteNamePub, "Stückliste mit Ansichten verbinden", NameX, Wert, Typ);
                }

                {
                    NameX = FunArrEnumWert("Bohrungsassistent Farbe", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bohrungsassistent Farbe", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bohrungsassistent Farbe", 0, "ArrTyp");
                    MakroKetteSave(0L, "Bohrungsassistent Farbe", "Yes", "Yes", "No", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Bohrungsassistent Farbe", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Bohrungsassistent Farbe", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bohrungsassistent Farbe", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bohrungsassistent Farbe", 0, "ArrTyp");
                    // Entries 0 to 70 (71 entries) keep their name before the first ÷, and value
                    // and text are replaced. For example, "X÷5÷ t" becomes "X÷0~0÷ Farbe nicht
                    // Ändern". This assumes the array has at least 71 entries.
                    int i = 0;
                    do
                    {
                        var Arr = Strings.Split(Conversions.ToString(NameX.GetValue(i)), "÷");
                        NameX.SetValue(Arr[0] + "÷0~0÷ Farbe nicht Ändern", i);
                        i = checked(i + 1);
                    }
                    while (i <= 70);
                    {
                        MakroKetteSave(0L, "Bohrungsassistent Farbe nicht aktualisieren", "Yes", "Yes", "No", "Dokument", "0");
                        BefehlInsert(MakroKetteNamePub, "Bohrungsassistent Farbe", NameX, Wert, Typ);
                    }
                }
                {
                    NameX = FunArrEnumWert("Bohrungsassistent Farbe Löschen", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Bohrungsassistent Farbe Löschen", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Bohrungsassistent Farbe Löschen", 0, "ArrTyp");
                    MakroKetteSave(0L, "Bohrungsassistent Farbe Löschen", "Yes", "Yes", "No", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Bohrungsassistent Farbe Löschen", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("Speichern Schliessen Öffnen", 0, "ArrEnum");
                    Wert = FunArrEnumWert("Speichern Schliessen Öffnen", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("Speichern Schliessen Öffnen", 0, "ArrTyp");
                    MakroKetteSave(0L, "Speichern Schliessen Öffnen", "Yes", "Yes", "Yes", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "Speichern Schliessen Öffnen", NameX, Wert, Typ);
                }
                {
                    NameX = FunArrEnumWert("DokumentPath", 0, "ArrEnum");
                    Wert = FunArrEnumWert("DokumentPath", 0, "ArrEnumWert");
                    Typ = FunArrEnumWert("DokumentPath", 0, "ArrTyp");
                    MakroKetteSave(0L, "Dokument Ordner in Zwischenablage", "Yes", "Yes", "Yes", "Dokument", "0");
                    BefehlInsert(MakroKetteNamePub, "DokumentPath", NameX, Wert, Typ);
                }
                // Reached only when every step succeeded. The catch resets the cursor on failure.
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any failure ends the run here, including the index assumptions above. Chains
                // saved before the failure stay, and the rows deleted at the start are not
                // restored.
                ProjectData.SetProjectError(ex);
                Cursor = Cursors.Default;
                MessageBox.Show("ErweiterteMakrosErstellen:  " + ex.Message);
                ProjectData.ClearProjectError();
            }
        }
    }
}
