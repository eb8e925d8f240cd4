/*
 * Exposes the current session's database server name, database name, connection string, user name
 * and session id as static read-only properties. Nothing is cached, so each access reads the value
 * again from NavCurrentThread.
 */
using System;
using System.Data.SqlClient;
using Microsoft.Dynamics.Nav.Runtime;

namespace CynoRio
{
    //This class defines all methods for accessing database parameters
    public static class QuaneRa
    {
        public static string ServerName
        {
            get
            {
                return NavCurrentThread.Session.AppDatabase.DatabaseServer.ServerName;
            }
        }
        public static string DatabaseName
        {
            get
            {
                return NavCurrentThread.Session.AppDatabase.DatabaseName;
            }
        }
        /// <summary>
        /// Returns the application database's connection string exactly as the current session
        /// reports it.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                return NavCurrentThread.Session.AppDatabase.ConnectionString;
            }
        }
        public static string UserName
        {
            get
            {
                // A null user name becomes an empty string, so callers can use the result without
                // a null check.
                if (NavCurrentThread.UserName == null)
                {
                    return "";
                }
                else
                {
                    return NavCurrentThread.UserName;
                }
            }
        }
        public static Int32 SessionId
        {
            get
            {
                return NavCurrentThread.SessionId;
            }
        }
    }
}
