-- The SQL Server stand-in's database setup on PostgreSQL (run by .ci/run, see README).
-- RetExecSqlProc belongs to the database NAV's SQL Server holds: in its plainest form it runs
-- procedure proc for company with the parameter string and returns that procedure's rows, each as a
-- JSON object whose fields the TDS stand-in gives as columns.
CREATE OR REPLACE FUNCTION retexecsqlproc(company text, proc text, paramstr text) RETURNS SETOF json
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY EXECUTE format('SELECT row_to_json(r) FROM %I($1, $2) r', proc) USING company, paramstr;
END
$$;
