-- The user database of TPLSecureFormsApp: schema version, accounts and the Activity Log.
-- The program makes the database file from this script when the file named by its setting
-- UserDatabase is missing; @AdminName and @AdminPassword are the administrator's name and its
-- first password, stored as the program stores passwords. That password must be changed at the
-- first sign-in (PasswordUpdate).
CREATE TABLE Version (CurrentVersion INT NOT NULL);
INSERT INTO Version (CurrentVersion) VALUES (4);

CREATE TABLE Users (
    Username VARCHAR(32) NOT NULL PRIMARY KEY,
    Password VARCHAR(128),
    Enabled BOOLEAN NOT NULL,
    Role VARCHAR(32),
    TimeStamp DATETIME,
    UserId INT NOT NULL DEFAULT 0,
    PasswordUpdate BOOLEAN NOT NULL);
INSERT INTO Users (Username, Password, Enabled, Role, TimeStamp, UserId, PasswordUpdate)
    VALUES (@AdminName, @AdminPassword, 1, 'Admin', datetime('now', 'localtime'), 0, 1);

CREATE TABLE Logs (
    Username VARCHAR(32),
    Action VARCHAR(1024),
    TimeStamp DATETIME NOT NULL DEFAULT (datetime('now', 'localtime')));
