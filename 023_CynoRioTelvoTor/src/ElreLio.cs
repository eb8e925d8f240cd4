/*
 * Wraps a SQL Server connection for two jobs: running text commands built up in pieces, and
 * calling a fixed stored procedure that returns one string field. Connection settings, command
 * text and the last error live in static fields, so all instances share them, while each instance
 * holds its own connection. Callers set the server, database and credentials and call Open. They
 * then either call ResetCommand, AddCommandPart and Execute, or call ExecuteProc. Open and Execute
 * report SQL failures through the returned code and ErrorMessage instead of throwing.
 */
using System;
using System.Data.SqlClient;
using System.Data;

/// <summary>
/// Exposes SQL Execution functionality to LORROLIO
/// </summary>
namespace CynoRio.TelvoTor
{
    public class ElreLio : System.IDisposable
    {
        #region Fields
        /// <summary>
        /// Static, so a value set through one instance's property is what Open on any other
        /// instance uses.
        /// </summary>
        private static string servername;
        private static string databasename;
        private static string userid;
        private static string password;
        /// <summary>
        /// Starts out null; C# string concatenation treats null as empty, so the first
        /// AddCommandPart works even without ResetCommand.
        /// </summary>
        private static string command;
        /// <summary>
        /// Cleared to zero at the start of Open and Execute and set to the SqlException's ErrorCode
        /// on failure.
        /// </summary>
        private static int error;
        /// <summary>
        /// Not cleared on success, so after a later success it still holds the previous failure's
        /// text; check Error first.
        /// </summary>
        private static string errorMessage;
        private static bool useIntegratedSecurity;
        private bool disposed;
        private SqlConnection theConnection;
        #endregion

        #region Properties
        public string UserId
        {
            get
            {
                return ElreLio.userid;
            }
            set
            {
                ElreLio.userid = value;
            }
        }

        public string Password
        {
            get
            {
                return ElreLio.password;
            }
            set
            {
                ElreLio.password = value;
            }
        }

        public string Servername
        {
            get
            {
                return servername;
            }
            set
            {
                ElreLio.servername = value;
            }
        }

        public string Databasename
        {
            get
            {
                return databasename;
            }
            set
            {
                ElreLio.databasename = value;
            }
        }

        public bool UseIntegratedSecurity
        {
            get
            {
                return useIntegratedSecurity;
            }
            set
            {
                ElreLio.useIntegratedSecurity = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                // Caps the text at 245 characters, so a 300-character message returns only its
                // first 245.
                if (errorMessage != null && errorMessage.Length > 245)
                {
                    return errorMessage.Substring(0, 245);
                }
                else
                {
                    return errorMessage;
                }
            }
        }

        public int Error
        {
            get
            {
                return error;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns 0 when the connection opens. Only SqlException is caught, so any other exception
        /// reaches the caller.
        /// </summary>
        public int Open()
        {
            error = 0;
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            sqlBuilder.IntegratedSecurity = ElreLio.useIntegratedSecurity;
            // Under integrated security the user and password are left unset, so the Windows
            // identity is used instead.
            if (!ElreLio.useIntegratedSecurity)
            {
                sqlBuilder.UserID = ElreLio.userid;
                sqlBuilder.Password = ElreLio.password;
            }
            sqlBuilder.DataSource = ElreLio.servername;
            sqlBuilder.InitialCatalog = ElreLio.databasename;
            String theConnectionString = sqlBuilder.ConnectionString;
            try
            {
                theConnection = new SqlConnection(theConnectionString);
                theConnection.Open();
            }
            catch (SqlException sqlE)
            {
                // Handle error
                error = sqlE.ErrorCode;
                errorMessage = sqlE.Message;
            }
            return error;
        }

        /// <summary>
        /// Clearing the field means a later Execute runs with no connection, which ADO.NET rejects
        /// with an exception that Execute does not catch.
        /// </summary>
        public void Close()
        {
            if (theConnection != null)
            {
                theConnection.Close();
            }

            theConnection = null;
        }

        /// <summary>
        /// Needed before building a new statement, because AddCommandPart always appends to the
        /// shared text.
        /// </summary>
        public void ResetCommand()
        {
            command = String.Empty;
        }

        public void AddCommandPart(String part)
        {
            command = command + part;
        }

        /// <summary>
        /// Runs the accumulated text as a non-query on this instance's connection. The text is kept
        /// afterwards, so calling again reruns the same statement.
        /// </summary>
        public int Execute()
        {
            error = 0;
            SqlCommand sqlCommand = new SqlCommand();
            sqlCommand.CommandText = ElreLio.command;
            sqlCommand.CommandType = System.Data.CommandType.Text;
            sqlCommand.Connection = theConnection;
            try
            {
                sqlCommand.ExecuteNonQuery();
            }
            catch (SqlException sqlE)
            {
                // Handle error
                error = sqlE.ErrorCode;
                errorMessage = sqlE.Message;
            }
            return error;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // When reached from a finalizer (disposing false), the managed connection is not
                // touched.
                if (disposing && theConnection != null)
                {
                    theConnection.Dispose();
                    theConnection = null;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Calls RetExecSqlProc with the company, procedure name and parameter string as varchar
        /// parameters, and reads only the first row. Returns that row's named column, or empty when
        /// there is no row or the value is DBNull. Unlike Execute, it neither catches exceptions
        /// nor sets Error.
        /// </summary>
        public String ExecuteProc(String sCompany, String sProcName, String parms, String sReturnFieldName)
        {
            SqlCommand sqlCommand = new SqlCommand();
            sqlCommand.Connection = theConnection;
            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            sqlCommand.CommandText = "RetExecSqlProc";

            SqlParameter param = sqlCommand.CreateParameter();
            param.ParameterName = "@company";
            param.SqlDbType = SqlDbType.VarChar;
            param.Value = sCompany;
            sqlCommand.Parameters.Add(param);

            param = sqlCommand.CreateParameter();
            param.ParameterName = "@proc";
            param.SqlDbType = SqlDbType.VarChar;
            param.Value = sProcName;
            sqlCommand.Parameters.Add(param);

            param = sqlCommand.CreateParameter();
            param.ParameterName = "@paramstr";
            param.SqlDbType = SqlDbType.VarChar;
            param.Value = parms;
            sqlCommand.Parameters.Add(param);

            SqlDataReader sqlReader = sqlCommand.ExecuteReader();
            String retValue;
            if (sqlReader.Read())
            {
                // GetOrdinal throws if the result has no column with this name.
                if (sqlReader.IsDBNull(sqlReader.GetOrdinal(sReturnFieldName)))
                {
                    retValue = String.Empty;
                }
                else
                {
                    // The cast throws if the column holds a non-string type.
                    retValue = ((String)sqlReader[sReturnFieldName]);
                }
            }
            else
            {
                retValue = String.Empty;
            }
            sqlReader.Close();
            sqlCommand.Dispose();
            return retValue;
        }
        #endregion
    }
}
