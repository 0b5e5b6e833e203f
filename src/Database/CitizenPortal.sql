-- The CitizenPortal database behind GrievanceDAL, for PostgreSQL: the tables, one function per
-- stored procedure and a small seed of master data. A procedure's parameters are named as the DAL
-- names them without the "@", and every value arrives as text.
CREATE SCHEMA dbo;
SET search_path = dbo;

-- The DAL's given SQL calls ISNULL(a, b).
CREATE FUNCTION isnull(a anyelement, b anyelement) RETURNS anyelement
AS $$ SELECT coalesce(a, b) $$ LANGUAGE sql IMMUTABLE;

-------------------------------------------------------------------------------------------------
-- Places
-------------------------------------------------------------------------------------------------
CREATE TABLE StateTb (
    statecode text PRIMARY KEY,
    statename text NOT NULL
);

CREATE FUNCTION GetStateSP() RETURNS TABLE (statecode text, statename text)
AS $$ SELECT statecode, statename FROM StateTb ORDER BY statename $$ LANGUAGE sql;

INSERT INTO StateTb VALUES ('01', 'Jammu and Kashmir'), ('02', 'Ladakh');
