/* The add-in's database: tables, stored procedures and the plainest seed data its screens need.
   Procedures that give rows end with SUSPEND; cwDB reads them with SELECT and runs the others,
   and those that give one value, with EXECUTE PROCEDURE. Inputs stand in the order in which the
   callers insert them. */

/* ---- Settings (Mode) ---- */
CREATE TABLE SETTINGS (
    APP_MODE SMALLINT DEFAULT 0 NOT NULL
);

SET TERM ^ ;

CREATE PROCEDURE SETTINGS_GET_MODE_BC
RETURNS (APP_MODE SMALLINT)
AS
BEGIN
    APP_MODE = COALESCE((SELECT FIRST 1 APP_MODE FROM SETTINGS), 0);
    SUSPEND;
END^

CREATE PROCEDURE SETTINGS_SET_MODE_BC (APP_MODE SMALLINT)
AS
BEGIN
    UPDATE SETTINGS SET APP_MODE = :APP_MODE;
    IF (ROW_COUNT = 0) THEN
        INSERT INTO SETTINGS (APP_MODE) VALUES (:APP_MODE);
END^

SET TERM ; ^

/* ---- Groups, URL filter and Copy settings ---- */


/* ---- Internet quota and timer ---- */


/* ---- Block ports and bypass applications ---- */


/* ---- Download filter ---- */


/* ---- Warning messages and client settings ---- */


/* ---- App Blocker ---- */


/* ---- Schedules, Internet and group settings, operators ---- */


COMMIT;
