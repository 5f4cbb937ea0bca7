/*
 * Drives FormNest01 the way the application does and reads back what it stored. Starten passes the
 * document path through an environment variable before the form loads. Antworten runs a button
 * click while a WinForms timer answers each message box that the click opens and collects their
 * texts; Grundmakros and Ausfuehren are thin wrappers around it. Abfrage, Anzahl, Parameter and
 * Wert query the SQLite database through the form's connection string.
 */
using MelroVan;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MelroVan.Tests
{
    // Startet das Hauptfenster wie Main und beantwortet dessen Meldungen.
    internal static class Programm
    {
        // Load verbindet sich mit dem SOLIDWORKS-Stand-in, der strDokument öffnet (null: kein Dokument).
        public static FormNest01 Starten(string strDokument)
        {
            // Setting the variable to null removes it, so the form sees no document.
            Environment.SetEnvironmentVariable("SLDWORKS_DOKUMENT", strDokument);
            var frm = new FormNest01();
            // Show raises Load, which is where the form connects and opens the document.
            frm.Show();
            return frm;
        }

        // Schreibt ein Stand-in-Dokument und gibt seinen Pfad.
        public static string Dokument(params string[] arrZeile)
        {
            // Each call creates a new empty temporary file, so tests do not overwrite each other's
            // documents.
            string strDatei = Path.GetTempFileName();
            File.WriteAllLines(strDatei, arrZeile);
            return strDatei;
        }

        // Beantwortet jede MessageBox, die objAktion zeigt, mit objAntwort; gibt ihre Texte.
        public static List<string> Antworten(DialogResult objAntwort, Action objAktion)
        {
            var lstText = new List<string>();
            // A WinForms timer ticks on the UI thread, and the modal message loop of a message box
            // keeps those ticks running while the click is blocked.
            var tmr = new Timer { Interval = 50 };
            tmr.Tick += (s, e) =>
            {
                // The list is copied first, because answering a box closes it and changes
                // OpenForms while the loop is running.
                foreach (Form frmBox in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Checking for DialogResult.None skips a box that has already been answered
                    // but is not yet closed, so its text is not collected twice.
                    if (frmBox.GetType().Name == "MessageBoxForm" && frmBox.DialogResult == DialogResult.None)
                    {
                        // The text comes from a non-public field; if that field does not exist,
                        // GetField returns null and the call throws.
                        lstText.Add((string)frmBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frmBox));
                        // Setting DialogResult on a modal form closes it, and the message box call
                        // then returns this answer.
                        frmBox.DialogResult = objAntwort;
                    }
                }
            };
            tmr.Start();
            try
            {
                objAktion();
            }
            finally
            {
                // Disposing stops the timer even if the action throws, so message boxes shown
                // later are not answered by mistake.
                tmr.Dispose();
            }
            return lstText;
        }

        public static List<string> Grundmakros(FormNest01 frm)
        {
            return Antworten(DialogResult.Yes, frm.btnGrundmakros.PerformClick);
        }

        // Wählt die Makrokette und drückt Start; gibt die Texte der Meldungen.
        public static List<string> Ausfuehren(FormNest01 frm, string strKette)
        {
            frm.lstMakroKette.SelectedItem = strKette;
            return Antworten(DialogResult.OK, frm.btnStart.PerformClick);
        }

        public static List<object[]> Abfrage(FormNest01 frm, string strSql, params object[] arrWert)
        {
            var lstZeile = new List<object[]>();
            using (var objConn = new SqliteConnection(frm.ConnString))
            {
                objConn.Open();
                // The values are bound as @p0, @p1 and so on, in the order they are passed.
                var objCmd = new SqliteCommand(strSql, objConn);
                for (int i = 0; i < arrWert.Length; i++)
                    objCmd.Parameters.AddWithValue("@p" + i, arrWert[i]);
                using (SqliteDataReader objReader = objCmd.ExecuteReader())
                {
                    while (objReader.Read())
                    {
                        var arrFeld = new object[objReader.FieldCount];
                        // Values come back as the provider types them; for example COUNT gives a
                        // long, which is why the tests compare against 2L.
                        objReader.GetValues(arrFeld);
                        lstZeile.Add(arrFeld);
                    }
                }
            }
            return lstZeile;
        }

        public static long Anzahl(FormNest01 frm, string strTabelle)
        {
            // The table name is joined into the SQL text, and COUNT always returns exactly one
            // row, so [0][0] holds the count.
            return (long)Abfrage(frm, "SELECT COUNT(*) FROM " + strTabelle)[0][0];
        }

        // Name, Wert und Typ der Parameter des Befehls intBefehl (0: der erste) der Makrokette strKette
        public static List<object[]> Parameter(FormNest01 frm, string strKette, int intBefehl = 0)
        {
            // OFFSET picks the command by ID order, so intBefehl 1 gives the second command; if no
            // chain has this name, the subquery is NULL and no rows are returned.
            return Abfrage(frm, "SELECT e.NameX, e.Wert, e.Typ FROM tblMakroKetteCommandEnum e WHERE e.CommandID = " +
                "(SELECT c.ID FROM tblMakroKetteCommand c JOIN tblMakroKette k ON k.ID = c.MakroKetteID WHERE k.Name = @p0 ORDER BY c.ID LIMIT 1 OFFSET @p1) ORDER BY e.ID", strKette, intBefehl);
        }

        public static string Wert(FormNest01 frm, string strKette, string strName, int intBefehl = 0)
        {
            // Single throws when the parameter name is missing or appears more than once.
            return (string)Parameter(frm, strKette, intBefehl).Single(z => (string)z[0] == strName)[1];
        }
    }
}
