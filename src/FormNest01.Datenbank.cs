/*
 * Keeps macro chains in a SQLite file with three linked tables: chains with per-document-type
 * flags, their commands, and each command's parameters. Every method opens its own connection and
 * disposes it, so ConnString must be set before any call; the form's load handler sets it and then
 * runs TabellenErstellen. A chain is written with MakroKetteSave, and BefehlInsert then appends
 * commands to it by name. FunArrEnumWert and SetTingsText read fixed data outside the database: a
 * tab-separated command catalog and appSettings.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using MelroVan.My;
using Mono.Data.Sqlite;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MelroVan
{
    // Die Blattformate stehen in App.config unter appSettings.
    public enum setTing { VorlageA0, VorlageA1, VorlageA2, VorlageA3, VorlageA4_H, VorlageA4_V }

    public partial class FormNest01 : Form
    {
        /// <summary>
        /// SQLite connection string that every method here except DeleteFromTable uses to open a
        /// fresh connection.
        /// </summary>
        public string ConnString;
        /// <summary>
        /// Name of the chain last written by MakroKetteSave; it is set only after the insert has
        /// run without an exception.
        /// </summary>
        public string MakroKetteNamePub;

        /// <summary>
        /// All three statements use IF NOT EXISTS, so running this at every start keeps existing
        /// data. The tables are linked by plain integer columns with no declared foreign keys:
        /// tblMakroKetteCommand.MakroKetteID to tblMakroKette.ID, and
        /// tblMakroKetteCommandEnum.CommandID to tblMakroKetteCommand.ID.
        /// </summary>
        private void TabellenErstellen()
        {
            using (var objConn = new SqliteConnection(ConnString))
            {
                objConn.Open();
                new SqliteCommand("CREATE TABLE IF NOT EXISTS tblMakroKette (ID INTEGER PRIMARY KEY, Name TEXT, SLDPRT TEXT, SLDASM TEXT, SLDDRW TEXT, Bereich TEXT, Zusatz TEXT);" +
                    "CREATE TABLE IF NOT EXISTS tblMakroKetteCommand (ID INTEGER PRIMARY KEY, MakroKetteID INTEGER, Befehl TEXT);" +
                    "CREATE TABLE IF NOT EXISTS tblMakroKetteCommandEnum (ID INTEGER PRIMARY KEY, CommandID INTEGER, NameX TEXT, Wert TEXT, Beschreibung TEXT, WertListe TEXT, Typ TEXT)", objConn).ExecuteNonQuery();
            }
        }

        // strFeld "-x-": alle Zeilen
        public void DeleteFromTable(string strTable, string strFeld, string strWert, string strConn)
        {
            using (var objConn = new SqliteConnection(strConn))
            {
                objConn.Open();
                // Table and column names go into the SQL text as given; only the compared value is
                // bound as a parameter. Without the WHERE clause below, every row of the table is
                // deleted.
                var objCmd = new SqliteCommand("DELETE FROM " + strTable, objConn);
                if (strFeld != "-x-")
                {
                    objCmd.CommandText += " WHERE " + strFeld + " = @Wert";
                    objCmd.Parameters.AddWithValue("@Wert", strWert);
                }
                objCmd.ExecuteNonQuery();
            }
        }

        // lngID 0: neue Makrokette
        public void MakroKetteSave(long lngID, string strName, string strSLDPRT, string strSLDASM, string strSLDDRW, string strBereich, string strZusatz)
        {
            using (var objConn = new SqliteConnection(ConnString))
            {
                objConn.Open();
                // ID is an INTEGER PRIMARY KEY, so a NULL ID makes SQLite assign a new rowid. A
                // given ID replaces the row with that ID in all columns. Example: lngID 5
                // overwrites chain 5, and its commands, which hold MakroKetteID 5, stay linked.
                var objCmd = new SqliteCommand("INSERT OR REPLACE INTO tblMakroKette (ID, Name, SLDPRT, SLDASM, SLDDRW, Bereich, Zusatz) VALUES (@ID, @Name, @SLDPRT, @SLDASM, @SLDDRW, @Bereich, @Zusatz)", objConn);
                // A value of 0 becomes NULL, which is what turns the call into a new insert.
                objCmd.Parameters.AddWithValue("@ID", lngID == 0 ? (object)DBNull.Value : lngID);
                objCmd.Parameters.AddWithValue("@Name", strName);
                objCmd.Parameters.AddWithValue("@SLDPRT", strSLDPRT);
                objCmd.Parameters.AddWithValue("@SLDASM", strSLDASM);
                objCmd.Parameters.AddWithValue("@SLDDRW", strSLDDRW);
                objCmd.Parameters.AddWithValue("@Bereich", strBereich);
                objCmd.Parameters.AddWithValue("@Zusatz", strZusatz);
                objCmd.ExecuteNonQuery();
            }
            MakroKetteNamePub = strName;
        }

        // Hängt den Befehl an die Makrokette an, je Parameter eine Zeile: NameX hält "Name÷Wert÷Beschreibung".
        public void BefehlInsert(string strMakroKette, string strBefehl, Array NameX, Array Wert, Array Typ)
        {
            using (var objConn = new SqliteConnection(ConnString))
            {
                objConn.Open();
                // The command row and all of its parameter rows commit together. If any row
                // throws, the transaction is disposed without Commit and nothing from this call is
                // kept.
                using (SqliteTransaction objTrans = objConn.BeginTransaction())
                {
                    // The SELECT uses an aggregate without GROUP BY, so it always yields exactly
                    // one row. The command therefore attaches to the highest chain ID carrying
                    // that name, or gets a NULL MakroKetteID if no chain has the name. Example:
                    // two chains named "A" with IDs 3 and 7 give MakroKetteID 7.
                    var objCmd = new SqliteCommand("INSERT INTO tblMakroKetteCommand (MakroKetteID, Befehl) SELECT MAX(ID), @Befehl FROM tblMakroKette WHERE Name = @Name", objConn, objTrans);
                    objCmd.Parameters.AddWithValue("@Befehl", strBefehl);
                    objCmd.Parameters.AddWithValue("@Name", strMakroKette);
                    objCmd.ExecuteNonQuery();
                    // This must run before the parameter inserts, because each of them changes
                    // last_insert_rowid on this connection.
                    long lngCommandID = (long)new SqliteCommand("SELECT last_insert_rowid()", objConn, objTrans).ExecuteScalar();
                    // NameX is walked from index 0 to its upper bound. Wert and Typ are read at
                    // the same index, so they need at least as many elements.
                    for (int i = 0; i <= NameX.GetUpperBound(0); i++)
                    {
                        // Example: "Toleranz÷0.1÷Obere Grenze" gives three parts. An entry with
                        // fewer than three parts throws at arrTeil[2] and rolls back the whole
                        // command; parts beyond the third are ignored.
                        string[] arrTeil = Strings.Split(Conversions.ToString(NameX.GetValue(i)), "÷");
                        objCmd = new SqliteCommand("INSERT INTO tblMakroKetteCommandEnum (CommandID, NameX, Wert, Beschreibung, WertListe, Typ) VALUES (@CommandID, @NameX, @Wert, @Beschreibung, @WertListe, @Typ)", objConn, objTrans);
                        objCmd.Parameters.AddWithValue("@CommandID", lngCommandID);
                        objCmd.Parameters.AddWithValue("@NameX", arrTeil[0]);
                        objCmd.Parameters.AddWithValue("@Wert", arrTeil[1]);
                        objCmd.Parameters.AddWithValue("@Beschreibung", arrTeil[2]);
                        objCmd.Parameters.AddWithValue("@WertListe", Wert.GetValue(i));
                        objCmd.Parameters.AddWithValue("@Typ", Typ.GetValue(i));
                        objCmd.ExecuteNonQuery();
                    }
                    objTrans.Commit();
                }
            }
        }

        // Liest den Befehlskatalog MakroBefehle.txt neben dem Programm; lngBefehlID 0: die Vorgaben des Katalogs.
        // strArt "ArrEnum": Name÷Wert÷Beschreibung, "ArrEnumWert": erlaubte Werte, "ArrTyp": Typ je Parameter.
        public Array FunArrEnumWert(string strBefehl, long lngBefehlID, string strArt)
        {
            // Picks the catalog column to return. Column 0 holds the command name; any strArt
            // other than the two cases below, including "ArrTyp", reads column 3.
            int intFeld = 3;
            switch (strArt)
            {
                case "ArrEnum":
                    intFeld = 1;
                    break;
                case "ArrEnumWert":
                    intFeld = 2;
                    break;
            }
            // The catalog file is read again on every call. A command with no matching line gives
            // an empty array, and a matching line with too few tab fields throws.
            return File.ReadAllLines(Path.Combine(MyProject.Application.Info.DirectoryPath, "MakroBefehle.txt"))
                .Select(strZeile => strZeile.Split('\t'))
                .Where(arrFeld => arrFeld[0] == strBefehl)
                .Select(arrFeld => arrFeld[intFeld])
                .ToArray();
        }

        public string SetTingsText(setTing objSetTing)
        {
            // The enum member's name is the appSettings key, for example setTing.VorlageA4_H reads
            // key "VorlageA4_H". A key missing from App.config gives null.
            return ConfigurationManager.AppSettings[objSetTing.ToString()];
        }
    }
}
