-- CallcentermaskeCY database schema (MariaDB); dates are INT yyyymmdd and times INT hhmmss unless DATETIME.

CREATE TABLE IF NOT EXISTS UserLevels (
  UserLevelID INT NOT NULL PRIMARY KEY,
  UserLevelName VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS UserLevelPermissions (
  UserLevelID INT NOT NULL,
  UserLevelTableName VARCHAR(255) NOT NULL,
  UserLevelPermission INT DEFAULT 0,
  PRIMARY KEY (UserLevelID, UserLevelTableName)
);

CREATE TABLE IF NOT EXISTS Admins (
  AdminsID INT AUTO_INCREMENT PRIMARY KEY,
  AdminsName VARCHAR(255),
  AdminsNickname VARCHAR(255),
  AdminsUser VARCHAR(255),
  AdminsPass VARCHAR(255),
  AdminsLevel INT DEFAULT 0,
  AdminsActive TINYINT DEFAULT 0,
  AdminsCallType INT DEFAULT 0,
  AdminsCallcenter INT DEFAULT 0,
  AdminsCampaign INT DEFAULT 0,
  AdminsParentID INT DEFAULT 0,
  AdminsDate INT DEFAULT 0,
  AdminsEmail VARCHAR(255),
  AdminsPhone VARCHAR(255),
  AdminsHandy VARCHAR(255),
  AdminsAddress VARCHAR(255),
  AdminsBank VARCHAR(255),
  AdminsBankCode VARCHAR(255),
  AdminsAccount VARCHAR(255),
  AdminsBirthDate INT DEFAULT 0,
  AdminsBranches VARCHAR(255),
  AdminsCommission TINYINT DEFAULT 0,
  AdminsSSKNumber VARCHAR(255),
  AdminsSSKStartDate INT DEFAULT 0,
  AdminsSSKEndDate INT DEFAULT 0,
  AdminsTCKimlik VARCHAR(255),
  AdminsProfile LONGTEXT
);

CREATE TABLE IF NOT EXISTS AuditTrail (
  xId INT AUTO_INCREMENT PRIMARY KEY,
  xDateTime DATETIME,
  xScript VARCHAR(255),
  xUser VARCHAR(255),
  xAction VARCHAR(255),
  xTable VARCHAR(255),
  xField VARCHAR(255),
  xKeyValue VARCHAR(255),
  xOldValue LONGTEXT,
  xNewValue LONGTEXT
);

CREATE TABLE IF NOT EXISTS Callcenters (
  CallcentersID INT AUTO_INCREMENT PRIMARY KEY,
  CallcentersName VARCHAR(255),
  CallcentersCode VARCHAR(255),
  CallcentersPerson VARCHAR(255),
  CallcentersPhone VARCHAR(255),
  CallcentersEmail VARCHAR(255),
  CallcentersAddress VARCHAR(255),
  CallcentersBank VARCHAR(255),
  CallcentersBankCode VARCHAR(255),
  CallcentersAccount VARCHAR(255),
  CallcentersActive TINYINT DEFAULT 0,
  CallcentersAdmin INT DEFAULT 0,
  CallcentersParentID INT DEFAULT 1,
  CallcentersDate INT DEFAULT 0
);

CREATE TABLE IF NOT EXISTS CallTypes (
  CallTypesID INT AUTO_INCREMENT PRIMARY KEY,
  CallTypesType VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS Campaigns (
  CampaignsID INT AUTO_INCREMENT PRIMARY KEY,
  CampaignsName VARCHAR(255),
  CampaignsActive TINYINT DEFAULT 0,
  CampaignsAdmin INT DEFAULT 0
);

CREATE TABLE IF NOT EXISTS FreePlusNe (
  FreeOnly TINYINT DEFAULT 0
);

INSERT INTO FreePlusNe (FreeOnly) SELECT 0 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM FreePlusNe);

CREATE TABLE IF NOT EXISTS Products (
  ProductsID INT AUTO_INCREMENT PRIMARY KEY,
  ProductsName VARCHAR(255),
  ProductsCode VARCHAR(255),
  ProductsPrice DECIMAL(18,2) DEFAULT 0,
  ProductsCommission DECIMAL(18,2) DEFAULT 0,
  ProductsActive TINYINT DEFAULT 0,
  ProductsCallcenters VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS ProductHistory (
  ProductHistoryID INT AUTO_INCREMENT PRIMARY KEY,
  ProductHistoryCustomer INT DEFAULT 0,
  ProductHistoryCallcenter INT DEFAULT 0,
  ProductHistoryProduct VARCHAR(255),
  ProductHistoryDate INT DEFAULT 0,
  ProductHistoryAdmin INT DEFAULT 0
);

CREATE TABLE IF NOT EXISTS PayAmounts (
  PayAmountsID INT AUTO_INCREMENT PRIMARY KEY,
  PayActive TINYINT DEFAULT 0,
  PayPrice DECIMAL(18,2) DEFAULT 0,
  PayCallTypes VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS Banks (
  BanksID INT AUTO_INCREMENT PRIMARY KEY,
  BanksName VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS BankHistory (
  BankHistoryID INT AUTO_INCREMENT PRIMARY KEY,
  BankHistoryCustomer INT DEFAULT 0,
  BankHistoryCallcenter INT DEFAULT 0,
  BankHistoryCampaign INT DEFAULT 0,
  BankHistoryCallType INT DEFAULT 0,
  BankHistoryProduct VARCHAR(255),
  BankHistoryAgent INT DEFAULT 0,
  BankHistoryAdmin INT DEFAULT 0,
  BankHistoryBank INT DEFAULT 0,
  BankHistoryStatus INT DEFAULT 0,
  BankHistoryReason TEXT,
  BankHistoryAGDate INT DEFAULT 0,
  BankHistoryEndDate INT DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Customers (
  CustomersID INT AUTO_INCREMENT PRIMARY KEY,
  CustomersCallType INT DEFAULT 0,
  CustomersProduct VARCHAR(255),
  CustomersCampaign INT DEFAULT 0,
  CustomersOrigin VARCHAR(255),
  CustomersGender INT DEFAULT 0,
  CustomersTitle VARCHAR(255),
  CustomersFirstname VARCHAR(255),
  CustomersLastname VARCHAR(255),
  CustomersBirthDate INT DEFAULT 0,
  CustomersStreet VARCHAR(255),
  CustomersZipCode VARCHAR(255),
  CustomersState VARCHAR(255),
  CustomersCountry VARCHAR(255),
  CustomersAreaCode VARCHAR(255),
  CustomersPhone VARCHAR(255),
  CustomersPhoneNumber VARCHAR(255),
  CustomersEmail VARCHAR(255),
  CustomersPass VARCHAR(255),
  CustomersBankName VARCHAR(255),
  CustomersBankCode VARCHAR(255),
  CustomersAccountNumber VARCHAR(255),
  CustomersAccountOwner VARCHAR(255),
  CustomersIDNumber VARCHAR(255),
  CustomersIDCity VARCHAR(255),
  CustomersIDDate INT DEFAULT 0,
  CustomersHasDog TINYINT DEFAULT 0,
  CustomersDogsName VARCHAR(255),
  CustomersLotto VARCHAR(255),
  CustomersIsLocked TINYINT DEFAULT 0,
  CustomersArchive TINYINT DEFAULT 0,
  CustomersWashed TINYINT DEFAULT 0,
  CustomersAddedDate INT DEFAULT 0,
  CustomersLastIP VARCHAR(255),
  CustomersCallcenter INT DEFAULT 0,
  CustomersCCAdmin INT DEFAULT 0,
  CustomersAGAgent INT DEFAULT 0,
  CustomersAGResult INT DEFAULT 0,
  CustomersAGCallDate INT DEFAULT 0,
  CustomersAGCallTime INT DEFAULT 0,
  CustomersAGAgainDate INT DEFAULT 0,
  CustomersAGAgainTime INT DEFAULT 0,
  CustomersAGRemarks TEXT,
  CustomersQCAgent INT DEFAULT 0,
  CustomersQCResult INT DEFAULT 0,
  CustomersQCCallDate INT DEFAULT 0,
  CustomersQCCallTime INT DEFAULT 0,
  CustomersQCAgainDate INT DEFAULT 0,
  CustomersQCAgainTime INT DEFAULT 0,
  CustomersQCRemarks TEXT,
  CustomersVoiceFile VARCHAR(255),
  CustomersVoiceFile2 VARCHAR(255),
  CustomersBookDate INT DEFAULT 0,
  CustomersCancelDate INT DEFAULT 0,
  CustomersPayAmount DECIMAL(18,2) DEFAULT 0,
  CustomersPayMonthPeriod INT DEFAULT 0,
  CustomersBankOK INT DEFAULT 0,
  CustomersOpenedBy INT DEFAULT 0,
  CustomersOpenDateTime DATETIME,
  CustomersModifiedBy INT DEFAULT 0,
  CustomersModifiedDateTime DATETIME
);

CREATE TABLE IF NOT EXISTS AGCall (
  AGCallID INT AUTO_INCREMENT PRIMARY KEY,
  AGCallCustomer INT DEFAULT 0,
  AGCallType INT DEFAULT 0,
  AGCallCallcenter INT DEFAULT 0,
  AGCallCampaign INT DEFAULT 0,
  AGCallProduct VARCHAR(255),
  AGCallAgent INT DEFAULT 0,
  AGCallAdmin INT DEFAULT 0,
  AGCallResult INT DEFAULT 0,
  AGCallDate INT DEFAULT 0,
  AGCallTime INT DEFAULT 0,
  AGCallRemarks TEXT
);

CREATE TABLE IF NOT EXISTS QCCall (
  QCCallID INT AUTO_INCREMENT PRIMARY KEY,
  QCCallCustomer INT DEFAULT 0,
  QCCallCallType INT DEFAULT 0,
  QCCallCallcenter INT DEFAULT 0,
  QCCallCampaign INT DEFAULT 0,
  QCCallProduct VARCHAR(255),
  QCCallAGAgent INT DEFAULT 0,
  QCCallAGDate INT DEFAULT 0,
  QCCallAgent INT DEFAULT 0,
  QCCallAdmin INT DEFAULT 0,
  QCCallResult INT DEFAULT 0,
  QCCallDate INT DEFAULT 0,
  QCCallTime INT DEFAULT 0,
  QCCallBookDate INT DEFAULT 0,
  QCCallRemarks TEXT,
  QCCallVoiceFile VARCHAR(255),
  QCCallVoiceFile2 VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS ExcelFiles (
  ExcelFilesID INT AUTO_INCREMENT PRIMARY KEY,
  ExcelFilesName VARCHAR(255),
  ExcelFilesType VARCHAR(255),
  ExcelFilesContent LONGBLOB,
  ExcelFilesDescription VARCHAR(255),
  ExcelFilesDate INT DEFAULT 0,
  ExcelFilesAdmin INT DEFAULT 0
);

CREATE TABLE IF NOT EXISTS BlacklistFiles (
  BlacklistFilesID INT AUTO_INCREMENT PRIMARY KEY,
  BlacklistFilesName VARCHAR(255),
  BlacklistFilesDescription VARCHAR(255),
  BlacklistFilesDate INT DEFAULT 0,
  BlacklistFilesAdmin INT DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Sperrliste (
  SperrlisteID INT AUTO_INCREMENT PRIMARY KEY,
  Telefonnummer VARCHAR(255)
);

-- AdminsLevel: 1 callcenter admin, 3/8 QC agent, 5 CC agent.
CREATE OR REPLACE VIEW CCAdmins AS SELECT * FROM Admins WHERE AdminsLevel = 1;

CREATE OR REPLACE VIEW QCAgents AS SELECT * FROM Admins WHERE AdminsLevel IN (3, 8);

CREATE OR REPLACE VIEW CCAgents AS SELECT * FROM Admins WHERE AdminsLevel = 5;

CREATE OR REPLACE VIEW CCAgentCampaigns AS SELECT * FROM Admins WHERE AdminsLevel = 5;

-- Employees: the levels the CCEmployees add page offers.
CREATE OR REPLACE VIEW CCEmployees AS SELECT * FROM Admins WHERE AdminsLevel > 1 AND AdminsLevel NOT IN (3, 5, 8, 9);

-- Results: AG 1 OK, 2 NE, 3 KI, 4 FN, 5 WV; QC 1 OK, 2 NE, 3 ST, 4 WV, 5 EV.
CREATE OR REPLACE VIEW AddressPool AS SELECT * FROM Customers WHERE CustomersCallcenter = 0 AND CustomersArchive = 0;

CREATE OR REPLACE VIEW TransferBack AS SELECT * FROM Customers WHERE CustomersCallcenter <> 0;

CREATE OR REPLACE VIEW CustomersExport AS SELECT * FROM Customers;

CREATE OR REPLACE VIEW AGOKKunden AS SELECT * FROM Customers WHERE CustomersAGResult = 1;

CREATE OR REPLACE VIEW NeueVorlagen AS SELECT * FROM Customers WHERE CustomersAGResult = 5;

-- New customers of a callcenter: never called, plus NE ones unless FreePlusNe.FreeOnly = 1.
CREATE OR REPLACE VIEW NeueKunden AS SELECT * FROM Customers
  WHERE CustomersCallcenter <> 0 AND CustomersArchive = 0
    AND (CustomersAGResult = 0 OR (CustomersAGResult = 2 AND NOT EXISTS (SELECT 1 FROM FreePlusNe WHERE FreeOnly = 1)));

CREATE OR REPLACE VIEW QualityCall AS SELECT * FROM Customers WHERE CustomersAGResult = 1;

CREATE OR REPLACE VIEW QualityVorlagen AS SELECT * FROM Customers WHERE CustomersQCResult = 4;

-- One row per agent, AG call date and campaign; QC and bank counts are for the customers that agent called that day.
CREATE OR REPLACE VIEW CCAgentsCalls AS
SELECT ad.AdminsID, ad.AdminsName, ad.AdminsCallcenter, ad.AdminsParentID,
  a.AGCallDate, a.AGCallCampaign,
  COUNT(*) AS TotalCalls,
  COUNT(CASE WHEN a.AGCallResult = 1 THEN 1 END) AS OKCalls,
  COUNT(CASE WHEN a.AGCallResult = 2 THEN 1 END) AS NECalls,
  COUNT(CASE WHEN a.AGCallResult = 3 THEN 1 END) AS KICalls,
  COUNT(CASE WHEN a.AGCallResult = 4 THEN 1 END) AS FNCalls,
  COUNT(CASE WHEN a.AGCallResult = 5 THEN 1 END) AS WVCalls,
  (SELECT COUNT(*) FROM QCCall q WHERE q.QCCallAGAgent = ad.AdminsID AND q.QCCallAGDate = a.AGCallDate AND q.QCCallCampaign = a.AGCallCampaign AND q.QCCallResult = 1) AS QCOK,
  (SELECT COUNT(*) FROM QCCall q WHERE q.QCCallAGAgent = ad.AdminsID AND q.QCCallAGDate = a.AGCallDate AND q.QCCallCampaign = a.AGCallCampaign AND q.QCCallResult = 2) AS QCNE,
  (SELECT COUNT(*) FROM QCCall q WHERE q.QCCallAGAgent = ad.AdminsID AND q.QCCallAGDate = a.AGCallDate AND q.QCCallCampaign = a.AGCallCampaign AND q.QCCallResult = 3) AS QCST,
  (SELECT COUNT(*) FROM QCCall q WHERE q.QCCallAGAgent = ad.AdminsID AND q.QCCallAGDate = a.AGCallDate AND q.QCCallCampaign = a.AGCallCampaign AND q.QCCallResult = 4) AS QCWV,
  (SELECT COUNT(*) FROM QCCall q WHERE q.QCCallAGAgent = ad.AdminsID AND q.QCCallAGDate = a.AGCallDate AND q.QCCallCampaign = a.AGCallCampaign AND q.QCCallResult = 5) AS QCEV,
  (SELECT COUNT(*) FROM BankHistory b WHERE b.BankHistoryAgent = ad.AdminsID AND b.BankHistoryAGDate = a.AGCallDate AND b.BankHistoryCampaign = a.AGCallCampaign AND b.BankHistoryStatus = 1) AS BankOK,
  (SELECT COUNT(*) FROM BankHistory b WHERE b.BankHistoryAgent = ad.AdminsID AND b.BankHistoryAGDate = a.AGCallDate AND b.BankHistoryCampaign = a.AGCallCampaign AND b.BankHistoryStatus IN (2, 3)) AS WDR,
  (SELECT COUNT(*) FROM BankHistory b WHERE b.BankHistoryAgent = ad.AdminsID AND b.BankHistoryAGDate = a.AGCallDate AND b.BankHistoryCampaign = a.AGCallCampaign AND b.BankHistoryStatus = 4) AS RLS
FROM AGCall a JOIN Admins ad ON ad.AdminsID = a.AGCallAgent
GROUP BY ad.AdminsID, ad.AdminsName, ad.AdminsCallcenter, ad.AdminsParentID, a.AGCallDate, a.AGCallCampaign;

-- One row per QC agent and QC call date; WaitingQC counts AG-OK customers of the agent's callcenter not yet QC-checked.
CREATE OR REPLACE VIEW QCAgentCalls AS
SELECT ad.AdminsID, ad.AdminsName, ad.AdminsCallcenter, ad.AdminsParentID,
  q.QCCallDate,
  (SELECT COUNT(*) FROM Customers c WHERE c.CustomersCallcenter = ad.AdminsCallcenter AND c.CustomersAGResult = 1 AND c.CustomersQCResult = 0) AS WaitingQC,
  COUNT(*) AS TotalCalls,
  COUNT(CASE WHEN q.QCCallResult = 1 THEN 1 END) AS OKCalls,
  COUNT(CASE WHEN q.QCCallResult = 2 THEN 1 END) AS NECalls,
  COUNT(CASE WHEN q.QCCallResult = 3 THEN 1 END) AS STCalls,
  COUNT(CASE WHEN q.QCCallResult = 4 THEN 1 END) AS WVCalls,
  COUNT(CASE WHEN q.QCCallResult = 5 THEN 1 END) AS EVCalls
FROM QCCall q JOIN Admins ad ON ad.AdminsID = q.QCCallAgent
GROUP BY ad.AdminsID, ad.AdminsName, ad.AdminsCallcenter, ad.AdminsParentID, q.QCCallDate;

-- One row per campaign, callcenter, agent and AG call date; Unbe/Frei/Vert count the campaign's customers in that callcenter, Pool/Total in all.
CREATE OR REPLACE VIEW CampaignReports AS
SELECT cp.CampaignsID, cp.CampaignsName, cp.CampaignsAdmin,
  a.AGCallCallcenter AS CallcentersID, a.AGCallCallcenter, a.AGCallAgent, a.AGCallDate,
  COUNT(CASE WHEN a.AGCallResult = 1 THEN 1 END) AS OKCount,
  COUNT(CASE WHEN a.AGCallResult = 2 THEN 1 END) AS NECount,
  COUNT(CASE WHEN a.AGCallResult = 3 THEN 1 END) AS KICount,
  COUNT(CASE WHEN a.AGCallResult = 4 THEN 1 END) AS FNCount,
  COUNT(CASE WHEN a.AGCallResult = 5 THEN 1 END) AS WVCount,
  (SELECT COUNT(*) FROM QCCall q WHERE q.QCCallCampaign = cp.CampaignsID AND q.QCCallCallcenter = a.AGCallCallcenter AND q.QCCallAGAgent = a.AGCallAgent AND q.QCCallAGDate = a.AGCallDate AND q.QCCallResult = 1) AS QCCount,
  (SELECT COUNT(*) FROM Customers c WHERE c.CustomersCampaign = cp.CampaignsID AND c.CustomersCallcenter = a.AGCallCallcenter AND c.CustomersAGResult = 0) AS UnbeCount,
  (SELECT COUNT(*) FROM Customers c WHERE c.CustomersCampaign = cp.CampaignsID AND c.CustomersCallcenter = a.AGCallCallcenter AND c.CustomersAGResult = 0 AND c.CustomersOpenedBy = 0) AS FreiCount,
  (SELECT COUNT(*) FROM Customers c WHERE c.CustomersCampaign = cp.CampaignsID AND c.CustomersCallcenter = 0) AS PoolCount,
  (SELECT COUNT(*) FROM Customers c WHERE c.CustomersCampaign = cp.CampaignsID AND c.CustomersCallcenter = a.AGCallCallcenter) AS VertCount,
  (SELECT COUNT(*) FROM Customers c WHERE c.CustomersCampaign = cp.CampaignsID) AS TotalCount
FROM AGCall a JOIN Campaigns cp ON cp.CampaignsID = a.AGCallCampaign
GROUP BY cp.CampaignsID, cp.CampaignsName, cp.CampaignsAdmin, a.AGCallCallcenter, a.AGCallAgent, a.AGCallDate;
