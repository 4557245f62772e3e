-- Stand-in for SQL Server (not to be had here): what PostgreSQL needs to run the rewritten T-SQL.
-- T-SQL joins text with +.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
