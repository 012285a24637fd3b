-- VMGold non-life database schema (SQLite). Dates are TEXT 'yyyy-MM-dd', amounts REAL.

-- Masters shared by the policy, claim and premium parts
CREATE TABLE InsuMast (
    InsuID INTEGER PRIMARY KEY,
    InsuName TEXT,
    InsuCode TEXT,
    IsOwnAgen INTEGER
);

CREATE TABLE ProdMast (
    ProdID INTEGER PRIMARY KEY,
    InsuID INTEGER,
    ProdName TEXT,
    PageType TEXT,
    ProdCateID INTEGER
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
    Addr TEXT,
    MobiNo TEXT,
    EmaiID TEXT,
    CustType TEXT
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
    IsTemp INTEGER DEFAULT 0,
    PrevPoliID INTEGER,
    AgenID INTEGER,
    Renewed INTEGER,
    SumInsu REAL,
    ChanName TEXT,
    SalesExecID INTEGER,
    DispDate TEXT,
    RegiRema TEXT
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

-- Motor policies II: renewals, reports, policy register and pickers
CREATE TABLE PoliMembDeta (
    PoliMembID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    MembID INTEGER,
    SumInsu REAL,
    Premium REAL
);

CREATE TABLE VehiTypeMast (
    VehiTypeID INTEGER PRIMARY KEY,
    VehiTypeName TEXT
);

CREATE TABLE MotoPoliDeta (
    MotoPoliID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    VehiTypeID INTEGER,
    RegiNo TEXT
);

CREATE TABLE LoadDiscMast (
    LoadDiscID INTEGER PRIMARY KEY,
    LoadDesc TEXT
);

CREATE TABLE PoliPremLoadDisc (
    PoliPremLoadDiscID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    LoadDiscID INTEGER
);

CREATE TABLE AddOnMast (
    AddOnID INTEGER PRIMARY KEY,
    InsuID INTEGER,
    ProdID INTEGER,
    VehiTypeID INTEGER,
    AddOnName TEXT
);

CREATE TABLE PoliAddOnDeta (
    PoliAddOnID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    AddOnID INTEGER
);

CREATE TABLE AgenMast (
    AgenID INTEGER PRIMARY KEY,
    AgenName TEXT
);

CREATE TABLE UserMast (
    UserID INTEGER PRIMARY KEY,
    UserName TEXT,
    SignText TEXT,
    IsSalesExec INTEGER
);

CREATE TABLE ProdCateMast (
    ProdCateID INTEGER PRIMARY KEY,
    ProdCateName TEXT
);
