/*
 * Runs ElreLioutionWrapper and ElreLio against a local SQL Server protocol server; xUnit creates
 * one test-class instance per test, so each test gets its own server, disposed with the instance.
 * The wrapper tests open a connection built from the server's DataSource, run SQL, walk result
 * sets and read columns by index as text, integer, decimal, date and boolean. They also check that
 * bad reads and failed calls set ErrorCode and LastError without throwing. The ElreLio test
 * assembles commands from parts, calls a table function and checks Open's return code on a wrong
 * password.
 */
using System;
using StandIns;
using Xunit;

namespace Tests
{
    // SQL Server parts (023, 027) against the TDS stand-in in front of PostgreSQL (database navdb, login
    // nav/navpw, set up by .ci/run). 023 keeps its settings in static fields, so these tests share one
    // class.
    public class SqlServerTests : IDisposable
    {
        /// <summary>
        /// Start returns the server itself, so it can be created and started in the field
        /// initializer.
        /// </summary>
        readonly SqlServerStandIn server = new SqlServerStandIn().Start(0);

        public void Dispose()
        {
            server.Dispose();
        }

        CynoRio.ElreLioutionWrapper Wrapper(string password = "navpw")
        {
            var sql = new CynoRio.ElreLioutionWrapper();
            // Pooling=false makes each OpenConnection log in anew instead of reusing a pooled
            // connection.
            sql.ConnectionString = "Data Source=" + server.DataSource + ";Initial Catalog=navdb;User ID=nav;Password=" + password + ";Pooling=false";
            return sql;
        }

        [Fact]
        public void ElreLioutionWrapper_RunsSqlAndReadsTypedValues()
        {
            // A random suffix gives each run its own table name.
            string table = "items_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var sql = Wrapper())
            {
                Assert.True(sql.OpenConnection(), sql.LastError);
                // The last argument is true for statements whose rows are not read and false for
                // the SELECTs read afterwards.
                Assert.True(sql.ExecuteSQLCommand(30, "CREATE TABLE " + table + " (no varchar(20), descr text, qty smallint, cnt int, big bigint, price numeric(10,2), weight float, posted timestamp, blocked boolean)", true), sql.LastError);
                Assert.True(sql.ExecuteSQLCommand(30, "INSERT INTO " + table + " VALUES ('1000', 'Bicycle', 3, 120000, 9000000000, 4999.95, 12.5, '2026-12-14 14:30:05', true), ('1001', NULL, NULL, NULL, NULL, NULL, NULL, NULL, false)", true), sql.LastError);

                // Two statements yield two result sets, walked with NextRecord and then
                // NextResultSet.
                Assert.True(sql.ExecuteSQLCommand(30, "SELECT * FROM " + table + " ORDER BY no; SELECT count(*) AS n, '1,5' AS t FROM " + table, false), sql.LastError);
                Assert.True(sql.HasRows());
                Assert.True(sql.NextRecord());
                // Field numbers are zero-based ordinals; an unknown name gives -1.
                Assert.Equal(1, sql.GetFieldNo("descr"));
                Assert.Equal(-1, sql.GetFieldNo("nope"));
                Assert.Equal("price", sql.GetFieldName(5));
                Assert.Equal("1000", sql.GetTextValue(0));
                Assert.Equal("Bicycle", sql.GetTextValue(1));
                Assert.Equal(3, sql.GetIntegerValue(2));
                Assert.Equal(120000, sql.GetIntegerValue(3));
                Assert.Equal(9000000000m, sql.GetDecimalValue(4));
                // out of Int32's range, and a field the row lacks, give 0 with an error
                Assert.Equal(0, sql.GetIntegerValue(4));
                Assert.Equal(2, sql.ErrorCode);
                Assert.Equal(0, sql.GetIntegerValue(99));
                Assert.Equal(2, sql.ErrorCode);
                Assert.Equal(0m, sql.GetDecimalValue(99));
                Assert.Equal(2, sql.ErrorCode);
                Assert.Equal(4999.95m, sql.GetDecimalValue(5));
                Assert.Equal(12.5m, sql.GetDecimalValue(6));
                Assert.Equal(new DateTime(2026, 12, 14, 14, 30, 5), sql.GetDateTimeValue(7));
                Assert.True(sql.GetBooleanValue(8));
                Assert.True(sql.NextRecord());
                // In the second row NULL text reads as an empty string and false stays false.
                Assert.Equal("", sql.GetTextValue(1));
                Assert.False(sql.GetBooleanValue(8));
                Assert.False(sql.NextRecord());
                // After the first set's last row NextRecord returns false; NextResultSet moves on
                // to the count query.
                Assert.True(sql.NextResultSet());
                Assert.True(sql.NextRecord());
                Assert.Equal(2, sql.GetIntegerValue(0));
                // a decimal comma is an error, not a thousands separator
                Assert.Equal(0m, sql.GetDecimalValue(1));
                Assert.Equal(2, sql.ErrorCode);
                Assert.Equal(0, sql.GetIntegerValue(1));
                Assert.True(sql.ExecuteSQLCommand(30, "DROP TABLE " + table, true), sql.LastError);
                Assert.True(sql.CloseConnection());
            }
        }

        [Fact]
        public void ElreLioutionWrapper_ErrorsInsteadOfExceptions()
        {
            using (var sql = Wrapper())
            {
                // Executing before OpenConnection fails with ErrorCode 1, while errors reported by
                // the server give 2.
                Assert.True(sql.ExecuteSQLCommand(30, "SELECT 1", false) == false && sql.ErrorCode == 1);
                Assert.True(sql.OpenConnection());
                Assert.False(sql.ExecuteSQLCommand(30, "SELECT * FROM no_such_table", false));
                Assert.Equal(2, sql.ErrorCode);
                Assert.Contains("no_such_table", sql.LastError);
            }
            using (var sql = Wrapper("wrong"))
            {
                // A wrong password fails at open with ErrorCode 2 and the server's login message.
                Assert.False(sql.OpenConnection());
                Assert.Equal(2, sql.ErrorCode);
                Assert.Contains("Login failed", sql.LastError);
            }
        }

        [Fact]
        public void ElreLio_ExecutesCommandAndProcedure()
        {
            using (var setup = Wrapper())
            {
                Assert.True(setup.OpenConnection());
                // The function returns a one-row table with columns NextNo and Company, so
                // ExecuteProc can pick a column by name.
                Assert.True(setup.ExecuteSQLCommand(30, "CREATE OR REPLACE FUNCTION getnextno(company text, paramstr text) RETURNS TABLE(\"NextNo\" text, \"Company\" text) LANGUAGE sql AS $$ SELECT paramstr || '-0001', company $$", true), setup.LastError);
                setup.CloseConnection();
            }
            using (var elre = new CynoRio.TelvoTor.ElreLio())
            {
                elre.Servername = server.DataSource;
                elre.Databasename = "navdb";
                elre.UserId = "nav";
                elre.Password = "navpw";
                // Open returns 0 on success and non-zero on failure.
                Assert.Equal(0, elre.Open());
                string table = "log_" + Guid.NewGuid().ToString("N").Substring(0, 8);
                elre.ResetCommand();
                // The parts are joined into one statement; the first ends with a space before the
                // column list.
                elre.AddCommandPart("CREATE TABLE " + table + " ");
                elre.AddCommandPart("(entry text)");
                Assert.Equal(0, elre.Execute());
                elre.ResetCommand();
                // Each new statement begins with ResetCommand.
                elre.AddCommandPart("INSERT INTO no_such_table VALUES (1)");
                Assert.NotEqual(0, elre.Execute());
                Assert.Contains("no_such_table", elre.ErrorMessage);

                // With SALES as parameter the function yields SALES-0001 in NextNo and the first
                // argument CRONUS in Company.
                Assert.Equal("SALES-0001", elre.ExecuteProc("CRONUS", "getnextno", "SALES", "NextNo"));
                Assert.Equal("CRONUS", elre.ExecuteProc("CRONUS", "getnextno", "SALES", "Company"));
                elre.ResetCommand();
                elre.AddCommandPart("DROP TABLE " + table);
                Assert.Equal(0, elre.Execute());
                elre.Close();

                elre.Password = "wrong";
                // Reopening with a wrong password returns non-zero and puts the login failure in
                // ErrorMessage.
                Assert.NotEqual(0, elre.Open());
                Assert.Contains("Login failed", elre.ErrorMessage);
            }
        }
    }
}
