-- VMGold non-life database schema (SQLite). Dates are TEXT 'yyyy-MM-dd', amounts REAL.

-- Masters shared by the policy, claim and premium parts
CREATE TABLE InsuMast (
    InsuID INTEGER PRIMARY KEY,
    InsuName TEXT
);

CREATE TABLE ProdMast (
    ProdID INTEGER PRIMARY KEY,
    InsuID INTEGER,
    ProdName TEXT
);

CREATE TABLE GrouMast (
    GrouID INTEGER PRIMARY KEY,
    GrouCode TEXT,
    GrouName TEXT
);

CREATE TABLE MembMast (
    MembID INTEGER PRIMARY KEY,
    GrouID INTEGER,
    MembName TEXT
);

CREATE TABLE PoliMast (
    PoliID INTEGER PRIMARY KEY,
    PoliNo TEXT,
    MembID INTEGER,
    GrouID INTEGER,
    InsuID INTEGER,
    ProdID INTEGER,
    StartDate TEXT,
    EndDate TEXT,
    Premium REAL
);

CREATE TABLE ClaimMast (
    ClaimID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    MembID INTEGER,
    ClaimDate TEXT,
    ClaimAmou REAL
);

-- Third-party administrators, surveyors and TPA contacts
CREATE TABLE TPAMast (
    TPAID INTEGER PRIMARY KEY,
    TPAName TEXT,
    Addr TEXT,
    PhonNo TEXT,
    EmaiID TEXT
);

CREATE TABLE SurvMast (
    SurvID INTEGER PRIMARY KEY,
    SurvName TEXT,
    Addr TEXT,
    PhonNo TEXT,
    MobiNo TEXT,
    EmaiID TEXT
);

CREATE TABLE TPACont (
    TPAContID INTEGER PRIMARY KEY,
    TPAID INTEGER,
    ContName TEXT,
    Desig TEXT,
    PhonNo TEXT,
    MobiNo TEXT,
    EmaiID TEXT
);
