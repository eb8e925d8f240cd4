using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Globalization;

namespace CynoRio
{
    /// <summary>
    /// Wraps one connection, one command and one reader for callers that cannot catch exceptions;
    /// methods report failure by return value and leave the text in LastError and a code in
    /// ErrorCode (0 none, 1 usage or state, 2 exception from SQL client).
    /// </summary>
    public class ElreLioutionWrapper : IDisposable
    {
        private SqlConnection myCon;
        private SqlCommand myCommand;
        private SqlDataReader myReader;

        private String _connectionString;
        private String _lastError;
        private String _stackTrace;
        private int _errorCode;

        public ElreLioutionWrapper()
        {
            _connectionString = String.Empty;
            _lastError = String.Empty;
            myCon = null;
            myCommand = null;
            ResetError();
        }
        public Int32 ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
        public String LastError
        {
            get { return _lastError; }
            set { _lastError = value; }
        }
        /// <summary>
        /// Every public call starts here, so LastError and ErrorCode describe only the most recent
        /// call.
        /// </summary>
        private void ResetError()
        {
            _lastError = String.Empty;
            _stackTrace = String.Empty;
            _errorCode = 0;
        }
        /// <summary>
        /// connectionString set to embedded
        /// Context=Connection in case of SQL CLR or
        /// to Connection String needed in case of NAV
        /// </summary>
        public String ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        /// <summary>
        /// Open the connection to the database
        /// </summary>
        public Boolean OpenConnection()
        {
            this.ResetError();
            // An empty string is rejected before SqlConnection is built, giving code 1 instead of
            // an exception's code 2.
            if (_connectionString.Length == 0)
            {
                _lastError = "ConnectionString not set";
                _errorCode = 1;
                return false;
            }
            try
            {
                // A new connection replaces any earlier one without closing it, so call
                // CloseConnection first when reopening.
                myCon = new SqlConnection(_connectionString);
                myCon.Open();
            }
            catch (Exception e)
            {
                _lastError = e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                return false;
            }
            return true;
        }
        /// <summary>
        /// close the connection to the database
        /// </summary>
        public Boolean CloseConnection()
        {
            this.ResetError();
            try
            {
                // Close is skipped for Closed or Broken states; either way the reference is
                // dropped below and the call returns true.
                if (myCon.State != ConnectionState.Closed && myCon.State != ConnectionState.Broken)
                {
                    myCon.Close();
                }
            }
            catch (Exception e)
            {
                _lastError = "CloseConnection: " + e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                return false;
            }
            // Reached only when no exception occurred; after a failed close myCon stays set.
            myCon = null;
            return true;
        }
        /// <summary>
        /// Close and delete the current SQLCommand object
        /// </summary>
        public Boolean ResetCommand()
        {
            this.ResetError();
            if (myCommand != null)
            {
                myCommand.Dispose();
                myCommand = null;
            }

            // An already closed reader is left referenced; only an open one is closed and cleared.
            if (myReader != null && !myReader.IsClosed)
            {
                myReader.Close();
                myReader.Dispose();
                myReader = null;
            }
            return true;
        }
        /// <summary>
        /// Executes the SQL statement provided by the C/AL code
        /// assumes that the SQL statement could be committed
        /// the return value determines if any error occoured
        /// </summary>
        public Boolean ExecuteSQLCommand(Int32 conTimeOut, String commandText, Boolean ExecuteNoResult)
        {
            this.ResetError();
            try
            {
                // Any previous command and open reader are released first, because a connection
                // can serve only one open reader at a time.
                ResetCommand();
            }
            catch (Exception e)
            {
                _lastError = "ExecuteSQLCommand - ResetCommand failed. " + e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                return false;
            }
            // Checked after the reset so an earlier reader is freed even when the call then fails.
            if (myCon == null)
            {
                _lastError = "Connection is not open";
                _errorCode = 1;
                return false;
            }
            try
            {
                myCommand = myCon.CreateCommand();
                myCommand.CommandTimeout = conTimeOut;
                myCommand.CommandText = commandText;
                // With ExecuteNoResult true the affected row count is discarded and no reader is
                // created.
                if (ExecuteNoResult == true)
                    myCommand.ExecuteNonQuery();
                else
                    myReader = myCommand.ExecuteReader();
            }
            catch (Exception e)
            {
                // The full statement text is placed in the error message.
                _lastError = "ExecuteSQLCommand " + commandText + " failed.\n" + e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                return false;
            }
            // Disposing the command here does not close the reader it produced; the reader stays
            // usable for the calls below.
            myCommand.Dispose();
            return true;
        }
        /// <summary>
        /// Determines if the last executed SQL statement did return results
        /// It assumes, that an SQL statement was committed before.
        /// </summary>
        public Boolean HasRows()
        {
            // Returns false both for an empty result and for a missing or closed reader; only an
            // exception sets an error.
            Boolean hasRow = true;

            this.ResetError();
            if (myReader == null)
            {
                return false;
            }
            if (myReader.IsClosed == true)
            {
                return false;
            }
            try
            {
                hasRow = myReader.HasRows;
            }
            catch (Exception e)
            {
                this._lastError = "HasRows failed. " + e.Message;
                this._errorCode = 1;
                return false;
            }

            return hasRow;
        }

        /// <summary>
        /// Advances execution to the next result set, if exists
        /// </summary>
        public Boolean NextResultSet()
        {
            this.ResetError();
            if (myReader == null)
            {
                _lastError = "NextRS: No Open Reader";
                _errorCode = 1;
                return false;
            }
            if (myReader.IsClosed == true)
            {
                _lastError = "NextRS: Closed Reader";
                _errorCode = 1;
                return false;
            }
            try
            {
                // Moves to the next result set of a batch; the reader sits before that set's first
                // row, so NextRecord is needed before reading fields.
                if (myReader.NextResult() == true)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                _lastError = "NextRS failed. " + e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                return false;
            }
        }
        /// <summary>
        /// Advances call to the next record in a (last) result set, if exists
        /// </summary>
        public Boolean NextRecord()
        {
            this.ResetError();
            try
            {
                // Must be called once before the first field read, since the reader starts before
                // the first row.
                if (myReader.Read() == true)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                _lastError = "NextRecord failed. " + e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                return false;
            }
        }
        /// <summary>
        /// Returns the index number for a fielname in a (last) result set
        /// </summary>
        /// <param name="FieldName"></param>
        /// <returns>-99 on error; -1 if fieldname could not be found</returns>
        public Int32 GetFieldNo(String FieldName)
        {
            this.ResetError();

            Int32 ret = -99;
            try
            {
                // GetOrdinal raises IndexOutOfRangeException for an unknown name, turned into -1
                // with no error set; other failures give -99.
                ret = myReader.GetOrdinal(FieldName);
            }
            catch (IndexOutOfRangeException)
            {
                return -1;
            }
            catch (Exception e)
            {
                _lastError = "GetFieldNo failed. " + e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                return -99;
            }
            return ret;
        }
        /// <summary>
        /// Returns the field name for a fieldno in a (last) result set
        /// </summary>
        /// <returns>"-99" on error; empty if the field could not be found</returns>
        public String GetFieldName(Int32 Ordinal)
        {
            this.ResetError();
            String ret = String.Empty;

            try
            {
                // An ordinal outside the column range gives an empty string with no error; other
                // failures give "-99".
                ret = myReader.GetName(Ordinal);
            }
            catch (IndexOutOfRangeException)
            {
                return String.Empty;
            }
            catch (Exception e)
            {
                _lastError = "GetFieldName failed for field " + Ordinal.ToString() + ". Error: " + e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                return "-99";
            }
            return ret;
        }
        /// <summary>
        /// Gets the Text Value of a specific (numeric or string) field in the current record of the last result set
        /// </summary>
        public String GetTextValue(Int32 fieldNo)
        {
            this.ResetError();

            String ret = String.Empty;
            try
            {
                if (myReader.GetFieldType(fieldNo) == typeof(String))
                {
                    ret = myReader.GetString(fieldNo);
                }
                else
                {
                    // Non-text values use their default ToString, so numbers and dates follow the
                    // server thread's current culture.
                    ret = myReader[fieldNo].ToString();
                }
            }
            catch (Exception e)
            {
                _lastError = "GetTextValue failed. " + e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                ret = String.Empty;
            }
            return ret;
        }
        /// <summary>
        /// Gets the Integer Value of a specific (numeric or string) field in the current record of the last result set
        /// </summary>
        public Int32 GetIntegerValue(Int32 fieldno)
        {
            this.ResetError();

            Int32 ret = 0;
            try
            {
                if (myReader.GetFieldType(fieldno) == typeof(Int16))
                {
                    ret = myReader.GetInt16(fieldno);
                }
                else if (myReader.GetFieldType(fieldno) == typeof(Int32))
                {
                    ret = myReader.GetInt32(fieldno);
                }
                else if (myReader.GetFieldType(fieldno) == typeof(Int64))
                {
                    // A value outside Int32 throws OverflowException, caught below as code 2.
                    ret = checked((Int32)myReader.GetInt64(fieldno));
                }
                else if (myReader.GetFieldType(fieldno) == typeof(string))
                {
                    string s = myReader.GetString(fieldno);
                    // A text with a separator goes through GetDecimalValue and is truncated, e.g.
                    // "12.9" gives 12; a comma fails there because only a decimal point is allowed.
                    if (s.Contains('.') | s.Contains(','))
                    {
                        // This nested call resets and may set the error fields itself; an error
                        // there still returns 0 here with its message kept.
                        ret = (int)GetDecimalValue(fieldno);
                    }
                    else
                    {
                        ret = int.Parse(s); 
                    }                                       
                }
                else
                {
                    throw new InvalidCastException(String.Format("Cannot cast field {0} from {1} to Integer", fieldno, myReader.GetFieldType(fieldno).ToString()));
                }
            }
            catch (Exception e)
            {
                _lastError = String.Format("Field: {0}, GetIntegerValue failed. ", fieldno) + e.Message;
                if (e.InnerException != null)
                    _lastError = _lastError + "Inner: " + e.InnerException.Message;
                // The field type is only added for a field that the open reader has, so a bad field
                // number or a missing reader still returns 0.
                if (myReader != null && !myReader.IsClosed && fieldno >= 0 && fieldno < myReader.FieldCount)
                    _lastError = _lastError + "Type: " + myReader.GetFieldType(fieldno).ToString();
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                ret = 0;
            }
            return ret;
        }
        /// <summary>
        /// Gets the Decimal Value of a specific (numeric or string) field in the current record of the last result set
        /// </summary>
        public Decimal GetDecimalValue(Int32 fieldno)
        {
            this.ResetError();

            Decimal ret = new Decimal(0);
            try
            {
                if (myReader.GetFieldType(fieldno) == typeof(Double))
                {
                    // Double to decimal throws OverflowException for values beyond decimal range
                    // or NaN, caught below as code 2.
                    ret = (Decimal)myReader.GetDouble(fieldno);
                }
                else if (myReader.GetFieldType(fieldno) == typeof(Decimal))
                {
                    ret = myReader.GetDecimal(fieldno);
                }
                else if (myReader.GetFieldType(fieldno) == typeof(int))
                {
                    ret = myReader.GetInt32(fieldno);
                }
                else if (myReader.GetFieldType(fieldno) == typeof(Int64))
                {
                    ret = myReader.GetInt64(fieldno);
                }
                else if (myReader.GetFieldType(fieldno) == typeof(string))
                {
                    // Invariant culture without thousands separators: "1.5" parses, "1,5" fails.
                    ret = decimal.Parse(myReader.GetString(fieldno), NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
                }
                else
                {
                    throw new InvalidCastException(String.Format("Cannot cast field {0} from {1} to Decimal", fieldno, myReader.GetFieldType(fieldno).ToString()));
                }
            }
            catch (Exception e)
            {
                // As in GetIntegerValue, the type is only added for a field the open reader has.
                _lastError = "GetDecimalValue failed. " + e.Message;
                if (myReader != null && !myReader.IsClosed && fieldno >= 0 && fieldno < myReader.FieldCount)
                    _lastError = _lastError + " type: " + myReader.GetFieldType(fieldno).ToString();
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Get the DatTime value of a specifi field in the current record
        /// </summary>
        /// <param name="fieldno"></param>
        public DateTime GetDateTimeValue(Int32 fieldno)
        {
            ResetError();
            DateTime dt = DateTime.MinValue;
            try
            {
                if (myReader.GetFieldType(fieldno) == typeof(DateTime))
                {
                    dt = myReader.GetDateTime(fieldno);
                }
                else if (myReader.GetFieldType(fieldno) == typeof(string))
                {
                    string dtstring = myReader.GetString(fieldno);
                    if (dtstring.Length == 0)
                    {
                        // An empty text becomes SqlDateTime.MinValue, not DateTime.MinValue, so it
                        // can be written back to SQL Server.
                        dt = (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue;
                    }
                    else
                    {
                        // Matches dd-MM-yyyy with day limits per month and 29-02 only in leap
                        // years, e.g. "29-02-2024" but not "29-02-1900".
                        string dtpattern = @"(((0[1-9]|[12][0-9]|3[01])([-])(0[13578]|10|12)([-])(\d{4}))|(([0][1-9]|[12][0-9]|30)([-])(0[469]|11)([-])(\d{4}))|((0[1-9]|1[0-9]|2[0-8])([-])(02)([-])(\d{4}))|((29)([-])(02)([-])([02468][048]00))|((29)([-])(02)([-])([13579][26]00))|((29)([-])(02)([-])([0-9][0-9][0][48]))|((29)([-])(02)([-])([0-9][0-9][2468][048]))|((29)([-])(02)([-])([0-9][0-9][13579][26])))";
                        // Match is not anchored, so the fixed substrings below read positions 0 to
                        // 9 and assume the date starts the string.
                        if (Regex.Match(dtstring, dtpattern, RegexOptions.IgnoreCase).Success)
                        {
                            Int32 day = Int32.Parse(dtstring.Substring(0, 2));
                            Int32 month = Int32.Parse(dtstring.Substring(3, 2));
                            Int32 year = Int32.Parse(dtstring.Substring(6, 4));
                            dt = new DateTime(year, month, day);
                        }
                        else
                            dt = DateTime.Parse(dtstring, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    // The message says Decimal although the target is DateTime.
                    throw new InvalidCastException(String.Format("Cannot cast field {0} from {1} to Decimal", fieldno, myReader.GetFieldType(fieldno).ToString()));
                }
            }
            catch (Exception e)
            {
                _lastError = "GetDateTimeValue failed. " + e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                // On failure the caller gets DateTime.MinValue, which differs from the empty text
                // result above.
                dt = DateTime.MinValue;
            }
            return dt;

        }

        /// <summary>
        /// Get the Boolean value of a specifi field in the current record
        /// </summary>
        /// <param name="fieldno"></param>
        public Boolean GetBooleanValue(Int32 fieldno)
        {
            ResetError();
            Boolean ret = false;
            try
            {
                // GetBoolean accepts only bit columns; anything else, including NULL, gives false
                // with code 2.
                ret = myReader.GetBoolean(fieldno);
            }
            catch (Exception e)
            {
                _lastError = "GetBooleanValue failed. " + e.Message;
                _stackTrace = e.StackTrace;
                _errorCode = 2;
                ret = false;
            }
            return ret;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the connection is disposed; command and reader are released only through
        /// ResetCommand.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            if (myCon != null)
            {
                myCon.Dispose();
                myCon = null;
            }
        }
    }
}
