// Stand-in for NAV's server assembly Microsoft.Dynamics.Nav.Runtime: the current thread's session as
// 027 (QuaneRa) reads it. The stand-in server session (NavSession) is entered on a thread with Enter.
using System;

namespace Microsoft.Dynamics.Nav.Runtime
{
    public class NavDatabaseServer
    {
        public string ServerName { get; set; }
    }

    public class NavDatabase
    {
        public NavDatabaseServer DatabaseServer { get; set; }

        public string DatabaseName { get; set; }

        public string ConnectionString { get; set; }
    }

    public class NavSession
    {
        public NavSession(string serverName, string databaseName, string connectionString)
        {
            AppDatabase = new NavDatabase
            {
                DatabaseServer = new NavDatabaseServer { ServerName = serverName },
                DatabaseName = databaseName,
                ConnectionString = connectionString
            };
        }

        public NavDatabase AppDatabase { get; private set; }
    }

    public static class NavCurrentThread
    {
        [ThreadStatic]
        static NavSession session;

        [ThreadStatic]
        static string userName;

        [ThreadStatic]
        static int sessionId;

        public static NavSession Session
        {
            get { return session; }
        }

        public static string UserName
        {
            get { return userName; }
        }

        public static int SessionId
        {
            get { return sessionId; }
        }

        /// <summary>Runs the current thread in this session, as NAV's server does for C/AL code.</summary>
        public static void Enter(NavSession navSession, string navUserName, int navSessionId)
        {
            session = navSession;
            userName = navUserName;
            sessionId = navSessionId;
        }
    }
}
