-- LorbeLia database schema (SQLite): a table per stored model class; new ids come from Stream.
CREATE TABLE Stream (CTableName TEXT PRIMARY KEY, IMaxID INTEGER NOT NULL);
CREATE TABLE Department (Id INTEGER PRIMARY KEY, Pid INTEGER NOT NULL, DName TEXT, Description TEXT);
CREATE TABLE Employees (Id INTEGER PRIMARY KEY, EmpCode TEXT NOT NULL UNIQUE, EmpName TEXT, EmpSex TEXT, EmpAge INTEGER, EmpBirthDay DATETIME,
    EmpCardNo TEXT, EmpPosition TEXT, EmpTelephone TEXT, EmpAddress TEXT, Password TEXT, Description TEXT, Did INTEGER NOT NULL, IsAdmin TEXT);
CREATE TABLE GroupRoles (Id INTEGER PRIMARY KEY, RoleName TEXT);
CREATE TABLE RoleMembers (Rid INTEGER NOT NULL, Eid INTEGER NOT NULL, PRIMARY KEY (Rid, Eid));
CREATE TABLE FileDir (Id INTEGER PRIMARY KEY, DirName TEXT, ParentId INTEGER NOT NULL, Description TEXT, OrderNo DECIMAL);
CREATE TABLE FileInfo (Id INTEGER PRIMARY KEY, DirId INTEGER NOT NULL, FileName TEXT, FileUrl TEXT, FileSize INTEGER, FileExtension TEXT, ContentType TEXT,
    Creator TEXT, CreatorId INTEGER, CreateDate DATETIME, LatestMender TEXT, LatestUpdateDate DATETIME, OrderNo DECIMAL, Description TEXT);
CREATE TABLE DirRight (Id INTEGER PRIMARY KEY, Did INTEGER NOT NULL, Rid INTEGER NOT NULL, Rights INTEGER NOT NULL);
CREATE TABLE FileRight (Id INTEGER PRIMARY KEY, Fid INTEGER NOT NULL, Rid INTEGER NOT NULL, Rights INTEGER NOT NULL);
CREATE TABLE PersonalDirectory (Id INTEGER PRIMARY KEY, Pid INTEGER NOT NULL, DirectoryName TEXT, Description TEXT, OrderNo DECIMAL, Eid INTEGER NOT NULL);
CREATE TABLE PersonalDirectoryShare (Did INTEGER NOT NULL, Oid INTEGER NOT NULL);
CREATE TABLE PersonalFile (Id INTEGER PRIMARY KEY, DirId INTEGER NOT NULL, FileName TEXT, FileUrl TEXT, FileSize INTEGER, FileExtension TEXT, ContentType TEXT,
    CreateDate DATETIME, Type TEXT, Target TEXT);
CREATE TABLE PersonalFileShare (Fid INTEGER NOT NULL, Oid INTEGER NOT NULL);

INSERT INTO Stream (CTableName, IMaxID) VALUES ('Department', 0);
INSERT INTO Stream (CTableName, IMaxID) VALUES ('Employees', 1);
INSERT INTO Stream (CTableName, IMaxID) VALUES ('GroupRoles', 0);
INSERT INTO Stream (CTableName, IMaxID) VALUES ('FileDir', 0);
INSERT INTO Stream (CTableName, IMaxID) VALUES ('FileInfo', 0);
INSERT INTO Stream (CTableName, IMaxID) VALUES ('DirRight', 0);
INSERT INTO Stream (CTableName, IMaxID) VALUES ('FileRight', 0);
INSERT INTO Stream (CTableName, IMaxID) VALUES ('PersonalDirectory', 0);
INSERT INTO Stream (CTableName, IMaxID) VALUES ('PersonalFile', 0);

INSERT INTO Employees (Id, EmpCode, EmpName, Password, Did, IsAdmin) VALUES (1, 'admin', '管理员', 'admin', 0, 'y');
