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
    ProdType TEXT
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
    Premium REAL,
    IsTemp INTEGER DEFAULT 0,
    PrevPoliID INTEGER,
    QuotID INTEGER,
    RenewalNo TEXT,
    ODPrem REAL,
    LiabPrem REAL,
    ServTax REAL,
    NetPrem REAL
);

CREATE TABLE ClaimMast (
    ClaimID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    MembID INTEGER,
    ClaimDate TEXT,
    ClaimAmou REAL,
    SurvID INTEGER,
    LossDesc TEXT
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

-- Motor policies I: vehicles, rates, loadings and discounts, add-ons, claims, endorsements (ServTaxMast as in the premium part, PoliEndo as in the company part, PoliMembDeta shared)
CREATE TABLE VehiTypeMast (
    VehiTypeID INTEGER PRIMARY KEY,
    VehiTypeName TEXT
);

CREATE TABLE VehiMast (
    VehiID INTEGER PRIMARY KEY,
    VehiTypeID INTEGER,
    VehiName TEXT,
    CC INTEGER,
    SeatCap INTEGER,
    FuelType TEXT
);

CREATE TABLE MotoPoliDeta (
    MotoPoliID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    VehiTypeID INTEGER,
    RegiNo TEXT,
    VehiID INTEGER,
    RegiDate TEXT,
    Zone TEXT,
    CC INTEGER,
    IDV REAL,
    Segment INTEGER
);

CREATE TABLE ODRateMast (
    ODRateID INTEGER PRIMARY KEY,
    VehiTypeID INTEGER,
    Zone TEXT,
    AgeFrom REAL,
    AgeTo REAL,
    CCFrom INTEGER,
    CCTo INTEGER,
    StartDate TEXT,
    ODRate REAL
);

CREATE TABLE LiabPremMast (
    LiabPremID INTEGER PRIMARY KEY,
    VehiTypeID INTEGER,
    CCFrom INTEGER,
    CCTo INTEGER,
    StartDate TEXT,
    Premium REAL
);

CREATE TABLE NCBMast (
    NCBID INTEGER PRIMARY KEY,
    NoOfYear INTEGER,
    Discount REAL
);

CREATE TABLE VoluDeduMast (
    VoluDeduID INTEGER PRIMARY KEY,
    VehiTypeID INTEGER,
    DeduAmou INTEGER,
    Discount REAL
);

CREATE TABLE DepreRateMast (
    DepreRateID INTEGER PRIMARY KEY,
    AgeFrom REAL,
    AgeTo REAL,
    DepreRate REAL
);

CREATE TABLE IF NOT EXISTS ServTaxMast (
    ServTaxID INTEGER PRIMARY KEY,
    StartDate TEXT,
    ServTax REAL
);

CREATE TABLE LoadDiscMast (
    LoadDiscID INTEGER PRIMARY KEY,
    LoadDesc TEXT,
    LoadType TEXT
);

CREATE TABLE LoadDiscRate (
    LoadDiscRateID INTEGER PRIMARY KEY,
    LoadDiscID INTEGER,
    ValuFrom REAL,
    ValuTo REAL,
    Rate REAL
);

CREATE TABLE PoliPremLoadDisc (
    PoliPremLoadDiscID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    LoadDiscID INTEGER,
    Rate REAL,
    Amou REAL
);

CREATE TABLE AddOnMast (
    AddOnID INTEGER PRIMARY KEY,
    InsuID INTEGER,
    ProdID INTEGER,
    VehiTypeID INTEGER,
    AddOnName TEXT
);

CREATE TABLE AddOnRate (
    AddOnRateID INTEGER PRIMARY KEY,
    AddOnID INTEGER,
    Segment INTEGER,
    AgeFrom REAL,
    AgeTo REAL,
    Rate REAL
);

CREATE TABLE PoliAddOnDeta (
    PoliAddOnID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    AddOnID INTEGER,
    Rate REAL,
    Premium REAL
);

CREATE TABLE IF NOT EXISTS PoliEndo (
    EndoID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    EndoNo TEXT,
    EndoDate TEXT,
    EndoDesc TEXT,
    Premium REAL
);

CREATE TABLE IF NOT EXISTS PoliMembDeta (
    PoliMembID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    MembID INTEGER
);

CREATE TABLE UNPoliDeta (
    UNPoliDetaID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    PersCate TEXT,
    NoOfPers INTEGER,
    SumInsu REAL,
    Premium REAL
);

CREATE TABLE ClaimDocu (
    ClaimDocuID INTEGER PRIMARY KEY,
    ClaimID INTEGER,
    DocuName TEXT,
    RecvDate TEXT
);
