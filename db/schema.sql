-- Tables of the designer's database (shop) and of the shop on the server (shop_server).
-- Run again, each table is built anew empty; db/seed.sql fills them. The business layer maps
-- them in Shop/BusinessLayer/BusinessConfig.xml. A Version column is raised by every update.
SET NAMES utf8mb4;
SET FOREIGN_KEY_CHECKS = 0;

-- The designer's settings (SQLConfig).
DROP TABLE IF EXISTS DSG_SQLConfig;
CREATE TABLE DSG_SQLConfig (
  Section VARCHAR(200) NOT NULL,
  ValueName VARCHAR(200) NOT NULL,
  Value TEXT NULL,
  PRIMARY KEY (Section, ValueName)
);

-- Files kept in the database (SQLFileSystem): CSS files at level 4 under the hash of their path,
-- images at level 3.
DROP TABLE IF EXISTS DSG_SQLFiles;
CREATE TABLE DSG_SQLFiles (
  ID VARCHAR(64) NOT NULL PRIMARY KEY,
  Level INT NOT NULL,
  LevelID INT NOT NULL,
  OriginalFileName VARCHAR(260) NULL,
  OriginalExtension VARCHAR(20) NULL,
  OriginalPath VARCHAR(1000) NULL,
  FileDescription VARCHAR(1000) NULL,
  Data LONGBLOB NULL,
  Thumbnail LONGBLOB NULL,
  DataWidth INT NOT NULL DEFAULT 0,
  DataHeight INT NOT NULL DEFAULT 0,
  Size INT NOT NULL DEFAULT 0,
  ImageType INT NOT NULL DEFAULT 0,
  KEY IX_DSG_SQLFiles_Level (Level, LevelID)
);

DROP TABLE IF EXISTS Currencies;
CREATE TABLE Currencies (
  IDCurrency INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  RootCurrencyExchangeRate DOUBLE NOT NULL DEFAULT 1,
  IsRoot BOOL NOT NULL DEFAULT 0,
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS Languages;
CREATE TABLE Languages (
  IDLanguage INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  Code VARCHAR(10) NOT NULL,
  IDCurrency INT NULL,
  IsDefault BOOL NOT NULL DEFAULT 0,
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS Levels;
CREATE TABLE Levels (
  IDLevel INT AUTO_INCREMENT PRIMARY KEY,
  IDParentLevel INT NULL,
  TextID VARCHAR(200) NULL,
  BuiltIn BOOL NOT NULL DEFAULT 0,
  ExternalID VARCHAR(200) NULL,
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS LevelLangAttrs;
CREATE TABLE LevelLangAttrs (
  IDLevelLangAttr INT AUTO_INCREMENT PRIMARY KEY,
  IDLevel INT NOT NULL,
  IDLanguage INT NOT NULL,
  Name VARCHAR(200) NOT NULL
);

DROP TABLE IF EXISTS Manufacturers;
CREATE TABLE Manufacturers (
  IDManufacturer INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS Products;
CREATE TABLE Products (
  IDProduct INT AUTO_INCREMENT PRIMARY KEY,
  IDLevel INT NOT NULL,
  IDManufacturer INT NULL,
  CatalogueNumber VARCHAR(50) NOT NULL,
  Name VARCHAR(200) NOT NULL,
  Price DECIMAL(12,2) NOT NULL DEFAULT 0,
  IDVATRate INT NULL,
  Description TEXT NULL,
  EnhancedDescription TEXT NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Version INT NOT NULL DEFAULT 0
);

-- The layout library (Quaretix.InShop.LayoutModule): profiles, skins, template sets, colour
-- schemata with their layouts and images, tags and user texts.
DROP TABLE IF EXISTS Profiles;
CREATE TABLE Profiles (
  IDProfile INT AUTO_INCREMENT PRIMARY KEY,
  IDDefaultLevel INT NULL,
  TextID VARCHAR(200) NULL,
  BuiltIn BOOL NOT NULL DEFAULT 0,
  ExternalID VARCHAR(200) NULL,
  Version INT NOT NULL DEFAULT 0
);

-- The languages of a profile; one is its default.
DROP TABLE IF EXISTS ProfileLanguages;
CREATE TABLE ProfileLanguages (
  IDProfileLanguage INT AUTO_INCREMENT PRIMARY KEY,
  IDProfile INT NOT NULL,
  IDLanguage INT NOT NULL,
  IsDefault BOOL NOT NULL DEFAULT 0,
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS TemplateSets;
CREATE TABLE TemplateSets (
  IDTemplateSet INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Version INT NOT NULL DEFAULT 0
);

-- Colour schemata: the stylesheets of a schema's layouts are kept in DSG_SQLFiles (level 4)
-- under the hash of Directory + '/' + the layout's FileName; SelectedLayout is a Layout (A = 0).
DROP TABLE IF EXISTS Schemata;
CREATE TABLE Schemata (
  IDSchema INT AUTO_INCREMENT PRIMARY KEY,
  TextID VARCHAR(200) NULL,
  BuiltIn BOOL NOT NULL DEFAULT 0,
  ExternalID VARCHAR(200) NULL,
  Directory VARCHAR(200) NOT NULL,
  SelectedLayout INT NOT NULL DEFAULT 0,
  FilesPath VARCHAR(260) NULL,
  Version INT NOT NULL DEFAULT 0
);

-- The layouts of a schema and their stylesheet files, in the order of IDSchemaLayout;
-- InsertedCss: the layout's whole stylesheet was imported, so it has no original to change.
DROP TABLE IF EXISTS SchemaLayouts;
CREATE TABLE SchemaLayouts (
  IDSchemaLayout INT AUTO_INCREMENT PRIMARY KEY,
  IDSchema INT NOT NULL,
  Layout INT NOT NULL,
  FileName VARCHAR(260) NOT NULL,
  InsertedCss BOOL NOT NULL DEFAULT 0
);

-- The schemata recommended for a template set.
DROP TABLE IF EXISTS TemplateSetSchemata;
CREATE TABLE TemplateSetSchemata (
  IDTemplateSetSchema INT AUTO_INCREMENT PRIMARY KEY,
  IDTemplateSet INT NOT NULL,
  IDSchema INT NOT NULL
);

DROP TABLE IF EXISTS Skins;
CREATE TABLE Skins (
  IDSkin INT AUTO_INCREMENT PRIMARY KEY,
  TextID VARCHAR(200) NULL,
  BuiltIn BOOL NOT NULL DEFAULT 0,
  ExternalID VARCHAR(200) NULL,
  Name VARCHAR(200) NULL,
  IDTemplateSet INT NULL,
  IDDefaultTemplateSet INT NULL,
  IDSchema INT NULL,
  IDDefaultSchema INT NULL,
  Version INT NOT NULL DEFAULT 0
);

-- When a skin is used in a profile: by default, or for a level, manufacturer or language
-- (NULL: any).
DROP TABLE IF EXISTS SkinUsageConditions;
CREATE TABLE SkinUsageConditions (
  IDSkinUsageCondition INT AUTO_INCREMENT PRIMARY KEY,
  IDProfile INT NOT NULL,
  IDSkin INT NOT NULL,
  IsDefault BOOL NOT NULL DEFAULT 0,
  IDLevel INT NULL,
  IDManufacturer INT NULL,
  IDLanguage INT NULL,
  Version INT NOT NULL DEFAULT 0
);

-- Named places for images in the pages (Name is the stylesheets' background-image-ident).
DROP TABLE IF EXISTS ImageIdentifiers;
CREATE TABLE ImageIdentifiers (
  IDImageIdentifier INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description VARCHAR(1000) NULL,
  Priority INT NOT NULL DEFAULT 0
);

-- Images: Guid is the ID of the image's file in DSG_SQLFiles; Width/Height NULL: the file's own.
DROP TABLE IF EXISTS LayoutImages;
CREATE TABLE LayoutImages (
  IDImage INT AUTO_INCREMENT PRIMARY KEY,
  TextID VARCHAR(200) NULL,
  BuiltIn BOOL NOT NULL DEFAULT 0,
  ExternalID VARCHAR(200) NULL,
  Guid VARCHAR(64) NULL,
  Path VARCHAR(1000) NULL,
  IDSchema INT NULL,
  Width INT NULL,
  Height INT NULL,
  Version INT NOT NULL DEFAULT 0
);

-- The image of an identifier in a schema and a language.
DROP TABLE IF EXISTS ImageAssignments;
CREATE TABLE ImageAssignments (
  IDImageAssignment INT AUTO_INCREMENT PRIMARY KEY,
  IDSchema INT NOT NULL,
  IDImageIdentifier INT NOT NULL,
  IDLanguage INT NOT NULL,
  IDImage INT NOT NULL,
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS TagGroups;
CREATE TABLE TagGroups (
  IDTagGroup INT AUTO_INCREMENT PRIMARY KEY,
  TextID VARCHAR(200) NOT NULL,
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS Tags;
CREATE TABLE Tags (
  IDTag INT AUTO_INCREMENT PRIMARY KEY,
  IDTagGroup INT NOT NULL,
  TextID VARCHAR(200) NOT NULL,
  Version INT NOT NULL DEFAULT 0
);

-- The values of a tag: IDLanguage NULL is the default value, a language's row overrides it.
-- Value is invariant text of the .NET type named by ValueType (e.g. System.Boolean).
DROP TABLE IF EXISTS TagValues;
CREATE TABLE TagValues (
  IDTagValue INT AUTO_INCREMENT PRIMARY KEY,
  IDTag INT NOT NULL,
  Name VARCHAR(200) NOT NULL,
  IDLanguage INT NULL,
  Value TEXT NULL,
  ValueType VARCHAR(100) NOT NULL DEFAULT 'System.String',
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS TextGroups;
CREATE TABLE TextGroups (
  IDTextGroup INT AUTO_INCREMENT PRIMARY KEY,
  TextID VARCHAR(200) NOT NULL,
  Version INT NOT NULL DEFAULT 0
);

-- Texts of the shop that the user may write; TextID is the text's identifier.
DROP TABLE IF EXISTS UserTexts;
CREATE TABLE UserTexts (
  IDUserText INT AUTO_INCREMENT PRIMARY KEY,
  IDTextGroup INT NULL,
  TextID VARCHAR(200) NULL,
  BuiltIn BOOL NOT NULL DEFAULT 0,
  ExternalID VARCHAR(200) NULL,
  Version INT NOT NULL DEFAULT 0
);

-- A user text in one profile and language; UseUserText 0: the shop's default text is shown.
DROP TABLE IF EXISTS UserLanguageTexts;
CREATE TABLE UserLanguageTexts (
  IDUserLanguageText INT AUTO_INCREMENT PRIMARY KEY,
  IDUserText INT NOT NULL,
  IDProfile INT NOT NULL,
  IDLanguage INT NOT NULL,
  Text TEXT NULL,
  UseUserText BOOL NOT NULL DEFAULT 1,
  Version INT NOT NULL DEFAULT 0
);

-- Codebooks (the designer's grid agendas): grid definitions, saved filters, the constraints a
-- module may filter by, and the licence restrictions.

-- The columns of a codebook's grid, by the codebook's class name (BaseCodebook.PrepareGUI).
-- Position is the column's index; NameTextID the text id of its heading; PropertyFullName the
-- property (a dotted path) of the row's object that the column shows, empty when the codebook
-- computes the value itself. MassReplaceDisabled: the column's value may not be copied to
-- other rows (mass replace).
DROP TABLE IF EXISTS DSG_GridColumns;
CREATE TABLE DSG_GridColumns (
  Codebook VARCHAR(200) NOT NULL,
  Position INT NOT NULL,
  Name VARCHAR(100) NOT NULL,
  NameTextID INT NOT NULL DEFAULT 0,
  PropertyFullName VARCHAR(200) NULL,
  Width INT NOT NULL DEFAULT 100,
  MassReplaceDisabled BOOL NOT NULL DEFAULT 0,
  PRIMARY KEY (Codebook, Position)
);

-- The constraints (named SQL expressions of the business configuration) that the filters of a
-- module may use, with the .NET type of their values. ModuleID is the module's GUID in the
-- form xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx.
DROP TABLE IF EXISTS DSG_ModuleConstraints;
CREATE TABLE DSG_ModuleConstraints (
  ModuleID CHAR(36) NOT NULL,
  ConstraintName VARCHAR(200) NOT NULL,
  DataType VARCHAR(100) NOT NULL DEFAULT 'System.String',
  PRIMARY KEY (ModuleID, ConstraintName)
);

-- Saved filters of a module (FilterManager). IDAccount 0: the filter is everyone's; otherwise
-- that account's. A fast filter is offered in the filter bar's own menu.
DROP TABLE IF EXISTS DSG_Filters;
CREATE TABLE DSG_Filters (
  IDFilter INT AUTO_INCREMENT PRIMARY KEY,
  ModuleID CHAR(36) NOT NULL,
  IDAccount INT NOT NULL DEFAULT 0,
  Name VARCHAR(200) NOT NULL,
  IsFastFilter BOOL NOT NULL DEFAULT 0,
  KEY IX_DSG_Filters_ModuleID (ModuleID)
);

-- The levels of a filter: a level joins its conditions with LogicalOperator (and, andNot, or,
-- orNot); a level with IDParentLevel is a child level of that level.
DROP TABLE IF EXISTS DSG_FilterLevels;
CREATE TABLE DSG_FilterLevels (
  IDFilterLevel INT AUTO_INCREMENT PRIMARY KEY,
  IDFilter INT NOT NULL,
  IDParentLevel INT NULL,
  Position INT NOT NULL DEFAULT 0,
  LogicalOperator VARCHAR(10) NOT NULL DEFAULT 'and',
  KEY IX_DSG_FilterLevels_IDFilter (IDFilter)
);

-- The conditions of a level: constraint, SearchOperator (contain, corresponds, different,
-- equal, greater, greaterOrEqual, less, lessOrEqual, notContain, notCorrespond,
-- insideLastXDays, outsideLastXDays) and the value as text (invariant culture; a number of
-- days for the last-X-days operators).
DROP TABLE IF EXISTS DSG_FilterConditions;
CREATE TABLE DSG_FilterConditions (
  IDFilterCondition INT AUTO_INCREMENT PRIMARY KEY,
  IDFilterLevel INT NOT NULL,
  Position INT NOT NULL DEFAULT 0,
  ConstraintName VARCHAR(200) NOT NULL,
  SearchOperator VARCHAR(30) NOT NULL,
  Value VARCHAR(1000) NULL,
  KEY IX_DSG_FilterConditions_IDFilterLevel (IDFilterLevel)
);

-- The licence of this installation (MSRestrictions): at most one row. Without a row there is
-- no licence and no demo.
DROP TABLE IF EXISTS DSG_Licence;
CREATE TABLE DSG_Licence (
  Licence VARCHAR(200) NOT NULL,
  IsDemo BOOL NOT NULL DEFAULT 0
);

-- The limits the licence grants, by key (e.g. skinconditions_count), and the licence that
-- grants each. Without a row nothing is granted.
DROP TABLE IF EXISTS DSG_Restrictions;
CREATE TABLE DSG_Restrictions (
  RestrictionKey VARCHAR(100) NOT NULL PRIMARY KEY,
  Value INT NOT NULL,
  Licence VARCHAR(200) NOT NULL
);

-- The shop site: countries and the shop's own texts
-- Countries that the shop delivers to (CountrySelect); Position is the shop's own order.
DROP TABLE IF EXISTS Countries;
CREATE TABLE Countries (
  IDCountry INT AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(10) NOT NULL,
  Position INT NOT NULL DEFAULT 0,
  Version INT NOT NULL DEFAULT 0
);

-- The names of a country per language.
DROP TABLE IF EXISTS CountryLangAttrs;
CREATE TABLE CountryLangAttrs (
  IDCountryLangAttr INT AUTO_INCREMENT PRIMARY KEY,
  IDCountry INT NOT NULL,
  IDLanguage INT NOT NULL,
  Name VARCHAR(200) NOT NULL
);

-- The shop's own texts per language (GetText): shown where the user's text (UserTexts) is
-- missing or not used.
DROP TABLE IF EXISTS ShopTexts;
CREATE TABLE ShopTexts (
  IDShopText INT AUTO_INCREMENT PRIMARY KEY,
  TextID VARCHAR(200) NOT NULL,
  IDLanguage INT NOT NULL,
  Text TEXT NULL,
  KEY IX_ShopTexts_TextID (TextID)
);

-- Codebooks: accounts and products
-- Accounts of the shop (the address book): each account is a subject, a person (its contact
-- address) or a firm (a firm and its contact person's address), in a role (Roles.RoleType is an
-- EnumRole: 1 customers). ToSend: the account is to be sent to the shop on the server.
DROP TABLE IF EXISTS Roles;
CREATE TABLE Roles (
  IDRole INT AUTO_INCREMENT PRIMARY KEY,
  RoleType INT NOT NULL,
  Name VARCHAR(100) NOT NULL,
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS ContactAddresses;
CREATE TABLE ContactAddresses (
  IDContactAddress INT AUTO_INCREMENT PRIMARY KEY,
  FirstName VARCHAR(100) NULL,
  Surname VARCHAR(100) NULL,
  Street VARCHAR(200) NULL,
  City VARCHAR(100) NULL,
  ZIP VARCHAR(20) NULL,
  Email VARCHAR(200) NULL,
  Phone VARCHAR(50) NULL,
  Version INT NOT NULL DEFAULT 0
);

-- CompanyID: the firm's registration number (IČ); VATID its VAT number (DIČ).
DROP TABLE IF EXISTS Firms;
CREATE TABLE Firms (
  IDFirm INT AUTO_INCREMENT PRIMARY KEY,
  CompanyName VARCHAR(200) NOT NULL,
  CompanyID VARCHAR(20) NULL,
  VATID VARCHAR(20) NULL,
  Version INT NOT NULL DEFAULT 0
);

-- A person (IDFirm NULL) or a firm.
DROP TABLE IF EXISTS Subjects;
CREATE TABLE Subjects (
  IDSubject INT AUTO_INCREMENT PRIMARY KEY,
  IDContactAddress INT NULL,
  IDFirm INT NULL,
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS Accounts;
CREATE TABLE Accounts (
  IDAccount INT AUTO_INCREMENT PRIMARY KEY,
  IDSubject INT NULL,
  IDRole INT NOT NULL,
  Username VARCHAR(100) NOT NULL,
  ToSend BOOL NOT NULL DEFAULT 0,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Version INT NOT NULL DEFAULT 0,
  UNIQUE KEY UX_Accounts_Username (Username)
);

-- VAT rates of the products (Rate in per cent).
DROP TABLE IF EXISTS VATRates;
CREATE TABLE VATRates (
  IDVATRate INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(100) NOT NULL,
  Rate DECIMAL(5,2) NOT NULL DEFAULT 0,
  Version INT NOT NULL DEFAULT 0
);

-- Properties of products (e.g. colour) and the texts that a property's values may be.
DROP TABLE IF EXISTS Properties;
CREATE TABLE Properties (
  IDProperty INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Version INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS PropertyTextValues;
CREATE TABLE PropertyTextValues (
  IDPropertyTextValue INT AUTO_INCREMENT PRIMARY KEY,
  IDProperty INT NOT NULL,
  Value VARCHAR(200) NOT NULL,
  Version INT NOT NULL DEFAULT 0
);

-- The properties of a product: its parameters (with the text values that apply to it,
-- ProductPropertyTextValueRefinements), the properties by which its variants are refined and
-- those that the customer selects when ordering.
DROP TABLE IF EXISTS ProductParameters;
CREATE TABLE ProductParameters (
  IDProductParameter INT AUTO_INCREMENT PRIMARY KEY,
  IDProduct INT NOT NULL,
  IDProperty INT NOT NULL
);

DROP TABLE IF EXISTS ProductPropertyTextValueRefinements;
CREATE TABLE ProductPropertyTextValueRefinements (
  IDProductPropertyTextValueRefinement INT AUTO_INCREMENT PRIMARY KEY,
  IDProductParameter INT NOT NULL,
  IDPropertyTextValue INT NOT NULL
);

DROP TABLE IF EXISTS ProductPropertyRefinements;
CREATE TABLE ProductPropertyRefinements (
  IDProductPropertyRefinement INT AUTO_INCREMENT PRIMARY KEY,
  IDProduct INT NOT NULL,
  IDProperty INT NOT NULL
);

DROP TABLE IF EXISTS ProductSelectableProps;
CREATE TABLE ProductSelectableProps (
  IDProductSelectableProp INT AUTO_INCREMENT PRIMARY KEY,
  IDProduct INT NOT NULL,
  IDProperty INT NOT NULL
);

-- Shop listing: product couplings and counts
-- Products offered with a product (CouplingType e.g. 'alternative', 'accessory'): the values of
-- their parameters are offered for the search (GetParamSearchValuesForCoupledProducts).
DROP TABLE IF EXISTS ProductCouplings;
CREATE TABLE ProductCouplings (
  IDProductCoupling INT AUTO_INCREMENT PRIMARY KEY,
  IDProduct INT NOT NULL,
  IDCoupledProduct INT NOT NULL,
  CouplingType VARCHAR(50) NOT NULL
);

-- URL references, slider, Heureka
-- The page under which the shop shows an object (the business object URLReference): the owner's
-- ObjectType and primary key (IDObject), the kind of page (ReferenceType, 1: a level's catalogue
-- page), the page's address or the key of a standard page (URLAddress, e.g. 'CATALOGUE'), the
-- page's own files (FileList, separated by ';'); LangInDependent: the same page in every language.
DROP TABLE IF EXISTS URLReferences;
CREATE TABLE URLReferences (
  IDURLReference INT AUTO_INCREMENT PRIMARY KEY,
  ObjectType VARCHAR(100) NOT NULL,
  IDObject INT NOT NULL,
  LangInDependent BOOL NOT NULL DEFAULT 1,
  ReferenceType SMALLINT NOT NULL,
  URLAddress VARCHAR(1000) NULL,
  FileList TEXT NULL,
  Version INT NOT NULL DEFAULT 0,
  KEY IX_URLReferences_Object (ObjectType, IDObject)
);

-- Data exchange, orders, newsletter, scheduler
SET NAMES utf8mb4;

-- When a row was last written. The exchange sends or fetches "only the changes" as the rows
-- whose Modified is later than the start of the last exchange of their agenda. The exchange
-- copies the value with the row, so a copied row does not count as changed on the other side.
ALTER TABLE Currencies ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Languages ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Levels ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE LevelLangAttrs ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Manufacturers ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Products ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE VATRates ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Properties ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE PropertyTextValues ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE ProductParameters ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE ProductPropertyTextValueRefinements ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE ProductPropertyRefinements ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE ProductSelectableProps ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Roles ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE ContactAddresses ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Firms ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Subjects ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Accounts ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
-- Newsletter: the customer wants the shop's newsletter.
ALTER TABLE Accounts ADD COLUMN IF NOT EXISTS Newsletter BOOL NOT NULL DEFAULT 0;
ALTER TABLE Countries ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE CountryLangAttrs ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE ShopTexts ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE TagGroups ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Tags ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE TagValues ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE TextGroups ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE UserTexts ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE UserLanguageTexts ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Profiles ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE ProfileLanguages ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE TemplateSets ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Schemata ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE SchemaLayouts ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE TemplateSetSchemata ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE Skins ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE SkinUsageConditions ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE ImageIdentifiers ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE LayoutImages ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE ImageAssignments ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
ALTER TABLE DSG_SQLFiles ADD COLUMN IF NOT EXISTS Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);

-- Orders placed in the shop on the server and their items.
DROP TABLE IF EXISTS Orders;
CREATE TABLE Orders (
  IDOrder INT AUTO_INCREMENT PRIMARY KEY,
  OrderNumber VARCHAR(50) NOT NULL,
  IDAccount INT NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Total DECIMAL(12,2) NOT NULL DEFAULT 0,
  Note TEXT NULL,
  Version INT NOT NULL DEFAULT 0,
  Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

DROP TABLE IF EXISTS OrderItems;
CREATE TABLE OrderItems (
  IDOrderItem INT AUTO_INCREMENT PRIMARY KEY,
  IDOrder INT NOT NULL,
  IDProduct INT NULL,
  Name VARCHAR(200) NOT NULL,
  Quantity INT NOT NULL DEFAULT 1,
  Price DECIMAL(12,2) NOT NULL DEFAULT 0,
  Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

-- Subscribers of the newsletter who have no account (the newsletter agenda's tab "emailNews").
DROP TABLE IF EXISTS NewsletterSubscribers;
CREATE TABLE NewsletterSubscribers (
  IDNewsletterSubscriber INT AUTO_INCREMENT PRIMARY KEY,
  Email VARCHAR(200) NOT NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Modified DATETIME(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6),
  UNIQUE KEY UX_NewsletterSubscribers_Email (Email)
);

-- The exchanges that the designer ran (kept in the designer's database): Agendas holds the
-- bits of the agendas done (1 catalogue, 2 customers, 4 web configuration, 8 settings,
-- 16 orders); StartTime is the database's time when the exchange began.
DROP TABLE IF EXISTS EXCH_Exchanges;
CREATE TABLE EXCH_Exchanges (
  IDExchange INT AUTO_INCREMENT PRIMARY KEY,
  Method VARCHAR(50) NOT NULL,
  Agendas INT NOT NULL DEFAULT 0,
  ExchangeMode INT NOT NULL DEFAULT 0,
  StartTime DATETIME(6) NOT NULL,
  EndTime DATETIME(6) NULL,
  Result VARCHAR(50) NOT NULL,
  RowsUploaded INT NOT NULL DEFAULT 0,
  RowsDownloaded INT NOT NULL DEFAULT 0
);

-- Newsletter mailings (EnumMailMessageStatuses: 0 created, 1 sending, 2 sending finished and
-- waiting for completing, 3 completed) and their recipients. The server holds both; the
-- designer's database a copy of each mailing, which EXCH_sp_read_last_Mailing reads.
DROP TABLE IF EXISTS EXCH_Mailings;
CREATE TABLE EXCH_Mailings (
  IDMailing INT AUTO_INCREMENT PRIMARY KEY,
  Message TEXT NULL,
  DateCreated DATETIME NOT NULL,
  State INT NOT NULL DEFAULT 0,
  TotalCount INT NOT NULL DEFAULT 0,
  SentCount INT NOT NULL DEFAULT 0
);

DROP TABLE IF EXISTS EXCH_MailingRecipients;
CREATE TABLE EXCH_MailingRecipients (
  IDMailingRecipient INT AUTO_INCREMENT PRIMARY KEY,
  IDMailing INT NOT NULL,
  Email VARCHAR(200) NOT NULL,
  IDAccount INT NULL,
  Sent BOOL NOT NULL DEFAULT 0,
  KEY IX_EXCH_MailingRecipients_IDMailing (IDMailing)
);

-- Past runs of the scheduler's tasks: the task (its ident and fields as TaskBase has them) and
-- the context of its result (a log folder or protocol file name).
DROP TABLE IF EXISTS DSG_ScheduledTaskRuns;
CREATE TABLE DSG_ScheduledTaskRuns (
  IDRunTask INT AUTO_INCREMENT PRIMARY KEY,
  TaskIdent VARCHAR(100) NOT NULL,
  Str1 VARCHAR(200) NULL,
  Str2 VARCHAR(200) NULL,
  Num1 INT NULL,
  Num2 INT NULL,
  Num3 INT NULL,
  RunDate DATETIME NOT NULL,
  ResultContext VARCHAR(260) NULL
);
