// Replacement for the SimpleSQL plug-in: a component that hands its queries on to sqlite-net; a new database file first gets the app's schema (Resources/schema.sql).
using System;
using System.Collections.Generic;
using System.IO;
using SQLite;
using UnityEngine;

namespace SimpleSQL
{
    public class SimpleSQLManager : MonoBehaviour
    {
        /// <summary>The database file; the scene sets it.</summary>
        public string databaseFile = "valdalor.db";

        SQLiteConnection connection;
        string openPath;

        SQLiteConnection Connection()
        {
            if (connection != null && openPath == databaseFile) return connection;
            connection?.Close();
            bool fresh = !File.Exists(databaseFile);
            connection = new SQLiteConnection(databaseFile);
            openPath = databaseFile;
            if (fresh)
                foreach (var statement in File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "schema.sql")).Split(';'))
                    if (statement.Trim().Length > 0) connection.Execute(statement);
            return connection;
        }

        public List<T> Query<T>(string sql, params object[] args) where T : new() { return Connection().Query<T>(sql, args); }
        public int Execute(string sql, params object[] args) { return Connection().Execute(sql, args); }
        public void CreateTable<T>() { Connection().CreateTable(typeof(T)); }

        void OnDestroy() { connection?.Close(); connection = null; }
    }
}
