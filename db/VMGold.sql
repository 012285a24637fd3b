-- VMGold non-life database schema (SQLite). Dates are TEXT 'yyyy-MM-dd', amounts REAL.

-- Masters shared by the policy, claim and premium parts
CREATE TABLE InsuMast (
    InsuID INTEGER PRIMARY KEY,
    InsuName TEXT
);

CREATE TABLE ProdMast (
    ProdID INTEGER PRIMARY KEY,
    InsuID INTEGER,
    ProdName TEXT,
    PageType TEXT
);

CREATE TABLE GrouMast (
    GrouID INTEGER PRIMARY KEY,
    GrouCode TEXT,
    GrouName TEXT
);

CREATE TABLE MembMast (
    MembID INTEGER PRIMARY KEY,
    GrouID INTEGER,
    MembName TEXT,
    MobiNo TEXT,
    EmaiID TEXT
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
    Premium REAL,
    AgenID INTEGER,
    IsTemp INTEGER,
    PrevPoliID INTEGER
);

CREATE TABLE ClaimMast (
    ClaimID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    MembID INTEGER,
    ClaimDate TEXT,
    ClaimAmou REAL,
    ClaimStat TEXT,
    Remarks TEXT,
    StatDate TEXT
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

-- Renewals, claim status, pre-existing diseases, filters, commission rates
CREATE TABLE PoliMembDeta (
    PoliMembID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    MembID INTEGER,
    SumInsu REAL,
    Premium REAL
);

CREATE TABLE AgenMast (
    AgenID INTEGER PRIMARY KEY,
    AgenName TEXT
);

CREATE TABLE CommRate (
    CommID INTEGER PRIMARY KEY,
    InsuID INTEGER,
    AgenID INTEGER,
    ProdID INTEGER,
    CommPerc REAL
);

CREATE TABLE PreDiseDeta (
    PreDiseID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    MembID INTEGER,
    DiseName TEXT,
    CoveDate TEXT
);

CREATE TABLE MotoSett (
    MotoSettID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    VehiAge INTEGER,
    Discount REAL
);
