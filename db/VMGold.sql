-- VMGold non-life database schema (SQLite). Dates are TEXT 'yyyy-MM-dd', amounts REAL.

-- Masters shared by the policy, claim and premium parts
CREATE TABLE InsuMast (
    InsuID INTEGER PRIMARY KEY,
    InsuName TEXT,
    InsuCode TEXT,
    Addr TEXT,
    City TEXT,
    PhonNo TEXT,
    EmaiID TEXT,
    IsOwnAgen INTEGER
);

CREATE TABLE ProdMast (
    ProdID INTEGER PRIMARY KEY,
    InsuID INTEGER,
    ProdName TEXT,
    MultYearCalc TEXT,
    ProdType TEXT,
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
    BirtDate TEXT,
    BankName TEXT,
    BankBrnc TEXT,
    BankAcco TEXT,
    MICRCode TEXT,
    IFSCCode TEXT,
    BankCity TEXT,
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
    CommAmou REAL,
    Renewed INTEGER,
    HealReviDate TEXT,
    AgenID INTEGER,
    IsTemp INTEGER,
    PrevPoliID INTEGER,
    QuotID INTEGER,
    RenewalNo TEXT,
    ODPrem REAL,
    LiabPrem REAL,
    ServTax REAL,
    NetPrem REAL,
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
    ClaimAmou REAL,
    ClaimNo TEXT,
    ClaimStat TEXT,
    Remarks TEXT,
    StatDate TEXT,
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

-- Insurer documents, policy details, claim letters, cover notes, float accounts and task follow-up (CompanyDAL)
CREATE TABLE DocuDeta (
    DocuID INTEGER PRIMARY KEY,
    DocuRelaTo INTEGER,
    RelaID INTEGER,
    DocuName TEXT NOT NULL,
    FilePath TEXT,
    Remarks TEXT
);

CREATE TABLE PoliMembDeta (
    PoliMembID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    MembID INTEGER,
    SumInsu REAL,
    Premium REAL
);

CREATE TABLE PoliEndo (
    EndoID INTEGER PRIMARY KEY,
    PoliID INTEGER,
    EndoNo TEXT,
    EndoDate TEXT,
    EndoDesc TEXT,
    Premium REAL
);

CREATE TABLE LICQuot (
    LICQuotID INTEGER PRIMARY KEY,
    MembID INTEGER,
    PlanNo TEXT,
    Term INTEGER,
    SumAssu REAL,
    Premium REAL,
    QuotDate TEXT
);

CREATE TABLE ClaimCoveLett (
    CCLID INTEGER PRIMARY KEY,
    Title TEXT,
    Subj TEXT,
    CoveLtr TEXT
);

CREATE TABLE CoveNoteBook (
    CoveNoteBookID INTEGER PRIMARY KEY,
    InsuID INTEGER,
    CateID INTEGER,
    StartNo INTEGER,
    EndNo INTEGER,
    RetuOn INTEGER
);

CREATE TABLE CoveNoteDeta (
    CoveNoteID INTEGER PRIMARY KEY,
    CoveNoteBookID INTEGER,
    CoveNoteNo INTEGER,
    PoliID INTEGER,
    Remarks TEXT
);

CREATE TABLE FloaAccoMast (
    FloaAccoID INTEGER PRIMARY KEY,
    InsuID INTEGER,
    AccoNo TEXT,
    AccoName TEXT,
    OpenDate TEXT,
    OpenBala REAL
);

CREATE TABLE FloaAccoTran (
    TranID INTEGER PRIMARY KEY,
    FloaAccoID INTEGER,
    TranDate TEXT,
    Amou REAL,
    PoliID INTEGER,
    Remarks TEXT
);

CREATE TABLE TaskTypeMast (
    TID INTEGER PRIMARY KEY,
    TaskType TEXT
);

CREATE TABLE TaskStatMast (
    SID INTEGER PRIMARY KEY,
    TaskStat TEXT
);

CREATE TABLE TaskFollUp (
    FID INTEGER PRIMARY KEY,
    TID INTEGER,
    SID INTEGER,
    MembID INTEGER,
    PoliID INTEGER,
    FollDate TEXT,
    Remarks TEXT
);

-- Premium calculation: zones, calculation steps, discounts, rates, service tax
CREATE TABLE ZoneMast (
    ZoneID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    ZoneName TEXT
);

CREATE TABLE PremCalcStep (
    PremCalcStepID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    StepNo INTEGER,
    ActiID INTEGER,
    ApplOn TEXT
);

CREATE TABLE VoluDeduDisc (
    VoluDeduDiscID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    Deduct REAL,
    Discount REAL
);

CREATE TABLE CoPayDisc (
    CoPayDiscID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    CoPay REAL,
    Discount REAL
);

CREATE TABLE FamiDisc (
    FamiDiscID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    NoOfMemb INTEGER,
    Discount REAL
);

CREATE TABLE DiscOfferMast (
    DiscOfferID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    NoOfYear INTEGER,
    Discount REAL,
    DiscOnTota INTEGER
);

CREATE TABLE IndiPremRate (
    IndiPremRateID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    PlanID INTEGER,
    ZoneID INTEGER,
    AgeFrom INTEGER,
    AgeTo INTEGER,
    SumInsu REAL,
    NoOfYear INTEGER,
    VoluDedu REAL,
    WEDate TEXT,
    Premium REAL,
    ServTax REAL
);

CREATE TABLE FlotPremRate (
    FlotPremRateID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    PlanID INTEGER,
    ZoneID INTEGER,
    AgeFrom INTEGER,
    AgeTo INTEGER,
    SumInsu REAL,
    AdulMemb INTEGER,
    ChilMemb INTEGER,
    NoOfYear INTEGER,
    Dedu REAL,
    TotMemb INTEGER,
    DailyCashAmt REAL,
    WEDate TEXT,
    Premium REAL,
    ServTax REAL
);

CREATE TABLE HealAddOnRate (
    HealAddOnRateID INTEGER PRIMARY KEY,
    AddOnID INTEGER,
    RateType INTEGER,
    AgeFrom INTEGER,
    AgeTo INTEGER,
    SumInsu REAL,
    AdulMemb INTEGER,
    ChilMemb INTEGER,
    Premium REAL
);

CREATE TABLE ClaiFreeDisc (
    ClaiFreeDiscID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    AgeFrom INTEGER,
    AgeTo INTEGER,
    SumFrom REAL,
    SumTo REAL,
    DiscPerYear INTEGER,
    MaxDisc INTEGER
);

CREATE TABLE EntrLoad (
    EntrLoadID INTEGER PRIMARY KEY,
    ProdID INTEGER,
    AgeFrom INTEGER,
    AgeTo INTEGER,
    SumFrom REAL,
    SumTo REAL,
    Load INTEGER
);

CREATE TABLE ServTaxMast (
    ServTaxID INTEGER PRIMARY KEY,
    StartDate TEXT,
    ServTax REAL
);

-- Renewals, claim status, pre-existing diseases, filters, commission rates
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

-- Motor policies I: vehicles, rates, loadings and discounts, add-ons, claims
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
