-- The call history database (callhistory.db) for PostgreSQL; the setup loads it once as postgres.
CREATE ROLE phone_user LOGIN PASSWORD 'sql';
CREATE DATABASE callhistory OWNER phone_user;
\connect callhistory
SET ROLE phone_user;
CREATE SCHEMA phone;
CREATE TABLE phone.CallHistory (
    StartTime timestamp,
    EndTime timestamp,
    IsConnected smallint,
    IsEnded smallint,
    IsOutgoing smallint,
    IsRoaming smallint,
    CallerID integer,
    CallerName varchar,
    CallerNumber varchar
);
-- The web service root: the calls in StartTime order.
CREATE VIEW phone.root AS SELECT * FROM phone.CallHistory ORDER BY StartTime;
