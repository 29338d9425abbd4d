-- A small demo shop, loaded into both databases (shop and shop_server).
SET NAMES utf8mb4;

INSERT INTO Currencies (IDCurrency, Name, RootCurrencyExchangeRate, IsRoot) VALUES
  (1, 'Kč', 1, 1);

INSERT INTO Languages (IDLanguage, Name, Code, IDCurrency, IsDefault) VALUES
  (1, 'Čeština', 'cs', 1, 1),
  (2, 'English', 'en', 1, 0);

INSERT INTO Levels (IDLevel, IDParentLevel, TextID) VALUES
  (1, NULL, 'obleceni'),
  (2, 1, 'trika'),
  (3, 1, 'mikiny'),
  (4, NULL, 'doplnky');

INSERT INTO LevelLangAttrs (IDLevel, IDLanguage, Name) VALUES
  (1, 1, 'Oblečení'), (1, 2, 'Clothing'),
  (2, 1, 'Trika'), (2, 2, 'T-shirts'),
  (3, 1, 'Mikiny'), (3, 2, 'Sweatshirts'),
  (4, 1, 'Doplňky'), (4, 2, 'Accessories');

INSERT INTO Manufacturers (IDManufacturer, Name) VALUES
  (1, 'Horal'),
  (2, 'Modrá Lhota');

INSERT INTO Products (IDProduct, IDLevel, IDManufacturer, CatalogueNumber, Name, Price) VALUES
  (1, 2, 1, 'TR-001', 'Tričko bílé', 249),
  (2, 2, 1, 'TR-002', 'Tričko černé', 249),
  (3, 2, 2, 'TR-003', 'Tričko s potiskem', 399),
  (4, 3, 1, 'MK-001', 'Mikina s kapucí', 899),
  (5, 3, 2, 'MK-002', 'Mikina na zip', 999),
  (6, 4, 2, 'DP-001', 'Čepice', 299);

-- The layout library: one profile in Czech (default) and English, two template sets, the
-- built-in schema "Modrá" and the own schema "Moje zelená" (layouts A and B each; their
-- stylesheets are in DSG_SQLFiles), images of three identifiers, two skins.
INSERT INTO Profiles (IDProfile, IDDefaultLevel, TextID, BuiltIn) VALUES
  (1, 1, 'Výchozí profil', 1);

INSERT INTO ProfileLanguages (IDProfileLanguage, IDProfile, IDLanguage, IsDefault) VALUES
  (1, 1, 1, 1),
  (2, 1, 2, 0);

INSERT INTO TemplateSets (IDTemplateSet, Name) VALUES
  (1, 'Základní šablony'),
  (2, 'Dvousloupcové šablony');

INSERT INTO Schemata (IDSchema, TextID, BuiltIn, Directory, SelectedLayout, FilesPath) VALUES
  (1, 'Modrá', 1, 'modra', 0, 'layout_a.css'),
  (2, 'Moje zelená', 0, 'moje_zelena', 0, 'layout_a.css');

INSERT INTO SchemaLayouts (IDSchemaLayout, IDSchema, Layout, FileName) VALUES
  (1, 1, 0, 'layout_a.css'),
  (2, 1, 1, 'layout_b.css'),
  (3, 2, 0, 'layout_a.css'),
  (4, 2, 1, 'layout_b.css');

INSERT INTO TemplateSetSchemata (IDTemplateSetSchema, IDTemplateSet, IDSchema) VALUES
  (1, 1, 1),
  (2, 1, 2),
  (3, 2, 1);

INSERT INTO Skins (IDSkin, TextID, BuiltIn, Name, IDTemplateSet, IDDefaultTemplateSet, IDSchema, IDDefaultSchema) VALUES
  (1, 'Modrý obchod', 1, 'Modrý obchod', 1, 1, 1, 1),
  (2, 'Můj zelený obchod', 0, 'Můj zelený obchod', 1, 1, 2, 1);

INSERT INTO SkinUsageConditions (IDSkinUsageCondition, IDProfile, IDSkin, IsDefault) VALUES
  (1, 1, 1, 1);

-- Priorities: 2 without link, 3 with link, 4 video (see the Priority enum).
INSERT INTO ImageIdentifiers (IDImageIdentifier, Name, Description, Priority) VALUES
  (1, 'logo', 'Logo obchodu', 2),
  (2, 'banner', 'Úvodní banner', 3),
  (3, 'pozadi', 'Pozadí stránky', 4);

-- Guid: the ID of the image's file in DSG_SQLFiles.
INSERT INTO LayoutImages (IDImage, TextID, BuiltIn, Guid, Path, IDSchema) VALUES
  (1, 'logo', 1, 'img-logo', 'logo.png', 1),
  (2, 'banner', 1, 'img-banner', 'banner.jpg', 1),
  (3, 'pozadi', 1, 'img-background', 'pozadi.png', 1);

INSERT INTO ImageAssignments (IDSchema, IDImageIdentifier, IDLanguage, IDImage) VALUES
  (1, 1, 1, 1), (1, 2, 1, 2), (1, 3, 1, 3),
  (1, 1, 2, 1), (1, 2, 2, 2), (1, 3, 2, 3),
  (2, 1, 1, 1), (2, 2, 1, 2), (2, 3, 1, 3),
  (2, 1, 2, 1), (2, 2, 2, 2), (2, 3, 2, 3);

INSERT INTO TagGroups (IDTagGroup, TextID) VALUES
  (1, 'EmailCommunication'),
  (2, 'Heureka'),
  (3, 'Newsletter');

INSERT INTO Tags (IDTag, IDTagGroup, TextID) VALUES
  (1, 1, 'MailBasic'),
  (2, 2, 'Heureka');

-- Default values (IDLanguage NULL); ProfileEnabled only declares its type.
INSERT INTO TagValues (IDTag, Name, Value, ValueType) VALUES
  (1, 'RecipientAddress', 'obchod@example.cz', 'System.String'),
  (1, 'SenderAddress', 'info@example.cz', 'System.String'),
  (2, 'ID', '', 'System.String'),
  (2, 'Enabled', 'False', 'System.Boolean'),
  (2, 'OrderInfo', 'False', 'System.Boolean'),
  (2, 'AskCustomer', 'False', 'System.Boolean'),
  (2, 'WidgetCode', '', 'System.String'),
  (2, 'WidgetEnabled', 'False', 'System.Boolean'),
  (2, 'Requestserver', 'heureka.cz', 'System.String'),
  (2, 'ConversionKey', '', 'System.String'),
  (2, 'ConversionEnabled', 'False', 'System.Boolean'),
  (2, 'ProfileEnabled', NULL, 'System.String');

INSERT INTO TextGroups (IDTextGroup, TextID) VALUES
  (1, 'Heureka'),
  (2, '4B8DA840-B0E3-45D6-A032-9BAEB3C90D20');

INSERT INTO UserTexts (IDUserText, IDTextGroup, TextID, BuiltIn) VALUES
  (1, NULL, 'ShopName', 1),
  (2, 1, 'Heureka_ID', 1),
  (3, 1, 'Heureka_Requestserver', 1),
  (4, 1, 'Heureka_CustomerConfirm', 1),
  (5, 2, 'Newsletter_Subject', 1),
  (6, 2, 'Newsletter_Footer', 1);

INSERT INTO UserLanguageTexts (IDUserText, IDProfile, IDLanguage, Text, UseUserText) VALUES
  (1, 1, 1, 'Ukázkový obchod', 1),
  (1, 1, 2, 'Sample shop', 1),
  (4, 1, 1, 'Souhlasím se zařazením do průzkumu Heureka.cz - ověřeno zákazníky', 0),
  (4, 1, 2, 'I agree to the inclusion in the survey Heureka.cz - Verified Customers', 0),
  (5, 1, 1, 'Novinky z našeho obchodu', 1),
  (6, 1, 1, 'Odběr novinek zrušíte na stránce Můj účet.', 1);

-- Stylesheets of the two schemata in the SQL file system: level 4, LevelID = the hash that the
-- designer (String.GetHashCode under Mono) computes for "<directory>/<file>". The original
-- files hold the full stylesheet with its XML config comment, each schema's own file the changes.
INSERT INTO DSG_SQLFiles (ID, Level, LevelID, OriginalFileName, OriginalExtension, OriginalPath, FileDescription, Data, Size) VALUES
  ('css-original-layout_a', 4, -200687492, 'layout_a', '.css', 'original', 'Soubor CSS', '/*<?xml version="1.0" encoding="UTF-8"?><css><levels><level name="Stránka" description="Celá stránka"><elements><element name="Písmo stránky" description="Rodina písma textu" stylename="body" elementname="font-family" defaultvalue="Arial, sans-serif" mode="1" /><element name="Velikost písma" stylename="body" elementname="font-size" defaultvalue="13px" mode="1" /><element name="Barva textu" stylename="body" elementname="color" defaultvalue="#333333" mode="1" /><element name="Styl písma" stylename="body" elementname="font-style" defaultvalue="normal" mode="2" /><element name="Okraje stránky" stylename="body" elementname="margin" defaultvalue="0" mode="2" /></elements><levels><level name="Hlavička" description="Záhlaví s logem"><elements><element name="Pozadí hlavičky" stylename="#header" elementname="background-image" defaultvalue="none" mode="1" /><element name="Opakování pozadí" stylename="#header" elementname="background-repeat" defaultvalue="no-repeat" mode="2" allowedvalues="repeat, repeat-x, repeat-y, no-repeat" /><element name="Umístění pozadí" stylename="#header" elementname="background-position" defaultvalue="left top" mode="2" /><element name="Výška hlavičky" stylename="#header" elementname="height" defaultvalue="120px" mode="1" /><element name="Zarovnání" stylename="#header" elementname="text-align" defaultvalue="left" mode="2" allowedvalues="left, center, right" /><element name="Umístění loga" stylename="#logo" elementname="position" defaultvalue="relative" mode="2" allowedvalues="absolute, relative" /><element name="Odsazení loga shora" stylename="#logo" elementname="top" defaultvalue="10px" mode="2" /><element name="Odsazení loga zleva" stylename="#logo" elementname="left" defaultvalue="20px" mode="2" /></elements></level></levels></level><level name="Navigace" description="Menu kategorií"><elements><element name="Odrážky" stylename="#menu li" elementname="list-style-type" defaultvalue="none" mode="2" /><element name="Svislé zarovnání" stylename="#menu li" elementname="vertical-align" defaultvalue="middle" mode="2" /><element name="Podtržení odkazů" stylename="#menu a" elementname="text-decoration" defaultvalue="none" mode="2" /></elements></level><level name="Produkty" description="Výpis produktů"><elements><element name="Šířka sloupce" stylename=".product" elementname="width" defaultvalue="30%" mode="1" /><element name="Obtékání" stylename=".product" elementname="float" defaultvalue="left" mode="2" allowedvalues="left, right, none" /><element name="Vnitřní okraje" stylename=".product" elementname="padding" defaultvalue="8px" mode="1" /><element name="Tučnost názvu" stylename=".product h2" elementname="font-weight" defaultvalue="bold" mode="2" allowedvalues="normal, bold" /></elements></level></levels></css>*/\nbody {\n  font-family: Arial, sans-serif;\n  font-size: 13px;\n  color: #333333;\n  font-style: normal;\n  margin: 0;\n}\n#header {\n  background-image: none;\n  background-repeat: no-repeat;\n  background-position: left top;\n  height: 120px;\n  text-align: left;\n}\n#logo {\n  position: relative;\n  top: 10px;\n  left: 20px;\n}\n#menu li {\n  list-style-type: none;\n  vertical-align: middle;\n}\n#menu a {\n  text-decoration: none;\n}\n.product {\n  width: 30%;\n  float: left;\n  padding: 8px;\n}\n.product h2 {\n  font-weight: bold;\n}\n', 3335),
  ('css-original-layout_b', 4, 1262073201, 'layout_b', '.css', 'original', 'Soubor CSS', '/*<?xml version="1.0" encoding="UTF-8"?><css><levels><level name="Stránka" description="Celá stránka"><elements><element name="Písmo stránky" description="Rodina písma textu" stylename="body" elementname="font-family" defaultvalue="Arial, sans-serif" mode="1" /><element name="Velikost písma" stylename="body" elementname="font-size" defaultvalue="13px" mode="1" /><element name="Barva textu" stylename="body" elementname="color" defaultvalue="#333333" mode="1" /><element name="Styl písma" stylename="body" elementname="font-style" defaultvalue="normal" mode="2" /><element name="Okraje stránky" stylename="body" elementname="margin" defaultvalue="0" mode="2" /></elements><levels><level name="Hlavička" description="Záhlaví s logem"><elements><element name="Pozadí hlavičky" stylename="#header" elementname="background-image" defaultvalue="none" mode="1" /><element name="Opakování pozadí" stylename="#header" elementname="background-repeat" defaultvalue="no-repeat" mode="2" allowedvalues="repeat, repeat-x, repeat-y, no-repeat" /><element name="Umístění pozadí" stylename="#header" elementname="background-position" defaultvalue="left top" mode="2" /><element name="Výška hlavičky" stylename="#header" elementname="height" defaultvalue="120px" mode="1" /><element name="Zarovnání" stylename="#header" elementname="text-align" defaultvalue="left" mode="2" allowedvalues="left, center, right" /><element name="Umístění loga" stylename="#logo" elementname="position" defaultvalue="relative" mode="2" allowedvalues="absolute, relative" /><element name="Odsazení loga shora" stylename="#logo" elementname="top" defaultvalue="10px" mode="2" /><element name="Odsazení loga zleva" stylename="#logo" elementname="left" defaultvalue="20px" mode="2" /></elements></level></levels></level><level name="Navigace" description="Menu kategorií"><elements><element name="Odrážky" stylename="#menu li" elementname="list-style-type" defaultvalue="none" mode="2" /><element name="Svislé zarovnání" stylename="#menu li" elementname="vertical-align" defaultvalue="middle" mode="2" /><element name="Podtržení odkazů" stylename="#menu a" elementname="text-decoration" defaultvalue="none" mode="2" /></elements></level><level name="Produkty" description="Výpis produktů"><elements><element name="Šířka sloupce" stylename=".product" elementname="width" defaultvalue="45%" mode="1" /><element name="Obtékání" stylename=".product" elementname="float" defaultvalue="left" mode="2" allowedvalues="left, right, none" /><element name="Vnitřní okraje" stylename=".product" elementname="padding" defaultvalue="8px" mode="1" /><element name="Tučnost názvu" stylename=".product h2" elementname="font-weight" defaultvalue="bold" mode="2" allowedvalues="normal, bold" /></elements></level></levels></css>*/\nbody {\n  font-family: Arial, sans-serif;\n  font-size: 13px;\n  color: #333333;\n  font-style: normal;\n  margin: 0;\n}\n#header {\n  background-image: none;\n  background-repeat: no-repeat;\n  background-position: left top;\n  height: 120px;\n  text-align: left;\n}\n#logo {\n  position: relative;\n  top: 10px;\n  left: 20px;\n}\n#menu li {\n  list-style-type: none;\n  vertical-align: middle;\n}\n#menu a {\n  text-decoration: none;\n}\n.product {\n  width: 45%;\n  float: left;\n  padding: 8px;\n}\n.product h2 {\n  font-weight: bold;\n}\n', 3335),
  ('css-modra-layout_a', 4, 48668044, 'layout_a', '.css', 'modra', 'Soubor CSS', '/*<?xml version="1.0" encoding="UTF-8"?><css></css>*/\n/*<OPTIONS><FONTS></FONTS></OPTIONS>*/\nbody {\n  color: #1f3f8f;\n}\n#header {\n  background-image: url(../images/header.png);\n}\n', 179),
  ('css-modra-layout_b', 4, -221477256, 'layout_b', '.css', 'modra', 'Soubor CSS', '/*<?xml version="1.0" encoding="UTF-8"?><css></css>*/\n/*<OPTIONS><FONTS></FONTS></OPTIONS>*/\nbody {\n  color: #1f3f8f;\n}\n#header {\n  background-image: url(../images/header.png);\n}\n', 179),
  ('css-moje_zelena-layout_a', 4, 1170021545, 'layout_a', '.css', 'moje_zelena', 'Soubor CSS', '/*<?xml version="1.0" encoding="UTF-8"?><css></css>*/\n/*<OPTIONS><FONTS></FONTS></OPTIONS>*/\nbody {\n  color: #1f6f2f;\n}\n#header {\n  background-image: url(../images/header.png);\n}\n', 179),
  ('css-moje_zelena-layout_b', 4, 855497698, 'layout_b', '.css', 'moje_zelena', 'Soubor CSS', '/*<?xml version="1.0" encoding="UTF-8"?><css></css>*/\n/*<OPTIONS><FONTS></FONTS></OPTIONS>*/\nbody {\n  color: #1f6f2f;\n}\n#header {\n  background-image: url(../images/header.png);\n}\n', 179);

-- The images of the image identifiers: level 3, id 0; blank placeholders.
INSERT INTO DSG_SQLFiles (ID, Level, LevelID, OriginalFileName, OriginalExtension, OriginalPath, FileDescription, Data, Thumbnail, DataWidth, DataHeight, Size, ImageType) VALUES
  ('img-logo', 3, 0, 'logo', '.png', NULL, 'Soubor PNG', X'89504e470d0a1a0a0000000d49484452000000780000003c0806000000adad7ea8000000324944415478daedc1010d000000c2a0f74f6d0f0714000000000000000000000000000000000000000000000000000000f06c70bc0001fb7af6790000000049454e44ae426082', X'89504e470d0a1a0a0000000d49484452000000780000003c0806000000adad7ea8000000324944415478daedc1010d000000c2a0f74f6d0f0714000000000000000000000000000000000000000000000000000000f06c70bc0001fb7af6790000000049454e44ae426082', 120, 60, 107, 0),
  ('img-banner', 3, 0, 'banner', '.jpg', NULL, 'Soubor JPG', X'89504e470d0a1a0a0000000d494844520000012c0000006408060000003c010dc00000008b4944415478daedc13101000000c2a0f54f6d0c1fa00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000781bd533000109e754d70000000049454e44ae426082', X'89504e470d0a1a0a0000000d494844520000012c0000006408060000003c010dc00000008b4944415478daedc13101000000c2a0f54f6d0c1fa00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000781bd533000109e754d70000000049454e44ae426082', 300, 100, 196, 0),
  ('img-background', 3, 0, 'pozadi', '.png', NULL, 'Soubor PNG', X'89504e470d0a1a0a0000000d4948445200000040000000400806000000aa6971de000000274944415478daedc1010d000000c2a0f74f6d0e37a000000000000000000000000000000080770340400001af7a0ee80000000049454e44ae426082', X'89504e470d0a1a0a0000000d4948445200000040000000400806000000aa6971de000000274944415478daedc1010d000000c2a0f74f6d0e37a000000000000000000000000000000080770340400001af7a0ee80000000049454e44ae426082', 64, 64, 96, 0);

-- The grid of the skin usage conditions (SkinUsageConditionCodebook computes the values).
INSERT INTO DSG_GridColumns (Codebook, Position, Name, NameTextID, PropertyFullName, Width, MassReplaceDisabled) VALUES
  ('SkinUsageConditionCodebook', 0, 'level', 1114, NULL, 220, 1),
  ('SkinUsageConditionCodebook', 1, 'manufacturer', 1115, NULL, 160, 1),
  ('SkinUsageConditionCodebook', 2, 'language', 1116, NULL, 120, 1),
  ('ManufacturersCodebook', 0, 'name', 4060, 'Name', 240, 0),
  ('LanguagesCodebook', 0, 'name', 4061, 'Name', 200, 0),
  ('LanguagesCodebook', 1, 'code', 4062, 'Code', 80, 0);

-- No licence and no restriction rows: nothing is granted.

-- The shop site: countries and the shop's own texts
INSERT INTO Countries (IDCountry, Code, Position) VALUES
  (1, 'CZ', 1),
  (2, 'SK', 2),
  (3, 'DE', 3),
  (4, 'AT', 4);

INSERT INTO CountryLangAttrs (IDCountry, IDLanguage, Name) VALUES
  (1, 1, 'Česká republika'), (1, 2, 'Czech Republic'),
  (2, 1, 'Slovensko'), (2, 2, 'Slovakia'),
  (3, 1, 'Německo'), (3, 2, 'Germany'),
  (4, 1, 'Rakousko'), (4, 2, 'Austria');

-- Heureka_CustomerConfirm has user texts that are not used (UseUserText 0): these are shown.
INSERT INTO ShopTexts (TextID, IDLanguage, Text) VALUES
  ('Welcome', 1, 'Vítejte v našem obchodě'),
  ('Welcome', 2, 'Welcome to our shop'),
  ('PricesNote', 1, 'Ceny jsou uvedeny <b>včetně DPH</b>.'),
  ('PricesNote', 2, 'Prices <b>include VAT</b>.'),
  ('Terms', 1, 'Obchodní podmínky & reklamace'),
  ('Terms', 2, 'Terms & complaints'),
  ('Heureka_CustomerConfirm', 1, 'Souhlasím s dotazníkem spokojenosti Heureka.cz'),
  ('Heureka_CustomerConfirm', 2, 'I agree to the Heureka.cz satisfaction survey'),
  ('ShopName', 1, 'E-shop'),
  ('OnlyCzech', 1, 'Text jen v češtině');

-- Codebooks: accounts and products
INSERT INTO Roles (IDRole, RoleType, Name) VALUES
  (1, 1, 'Zákazník');

-- A person and a firm.
INSERT INTO ContactAddresses (IDContactAddress, FirstName, Surname, Street, City, ZIP, Email, Phone) VALUES
  (1, 'Jana', 'Nováková', 'Dlouhá 12', 'Praha', '110 00', 'jana.novakova@example.cz', '+420 601 111 222'),
  (2, 'Petr', 'Svoboda', 'Náměstí 3', 'Brno', '602 00', 'objednavky@textil-svoboda.example.cz', '+420 541 333 444');

INSERT INTO Firms (IDFirm, CompanyName, CompanyID, VATID) VALUES
  (1, 'Textil Svoboda s.r.o.', '12345678', 'CZ12345678');

INSERT INTO Subjects (IDSubject, IDContactAddress, IDFirm) VALUES
  (1, 1, NULL),
  (2, 2, 1);

INSERT INTO Accounts (IDAccount, IDSubject, IDRole, Username) VALUES
  (1, 1, 1, 'novakova'),
  (2, 2, 1, 'textil-svoboda');

INSERT INTO VATRates (IDVATRate, Name, Rate) VALUES
  (1, 'Základní sazba', 21),
  (2, 'Snížená sazba', 12);

INSERT INTO Properties (IDProperty, Name) VALUES
  (1, 'Barva'),
  (2, 'Materiál'),
  (3, 'Velikost'),
  (4, 'Potisk');

INSERT INTO PropertyTextValues (IDPropertyTextValue, IDProperty, Value) VALUES
  (1, 1, 'bílá'), (2, 1, 'černá'), (3, 1, 'modrá'),
  (4, 2, 'bavlna'), (5, 2, 'polyester'),
  (6, 3, 'S'), (7, 3, 'M'), (8, 3, 'L'), (9, 3, 'XL');

INSERT INTO ProductParameters (IDProductParameter, IDProduct, IDProperty) VALUES
  (1, 1, 1), (2, 1, 2),
  (3, 2, 1), (4, 2, 2),
  (5, 4, 2);

INSERT INTO ProductPropertyTextValueRefinements (IDProductParameter, IDPropertyTextValue) VALUES
  (1, 1), (2, 4),
  (3, 2), (4, 4),
  (5, 4), (5, 5);

INSERT INTO ProductPropertyRefinements (IDProduct, IDProperty) VALUES
  (1, 3), (2, 3), (3, 3), (4, 3), (5, 3);

INSERT INTO ProductSelectableProps (IDProduct, IDProperty) VALUES
  (3, 4);

-- Products 5 and 6 are new, the others were created three months ago.
UPDATE Products SET IDVATRate = 1, DateCreated = DATE_SUB(NOW(), INTERVAL 90 DAY)
  WHERE IDProduct BETWEEN 1 AND 4;
UPDATE Products SET IDVATRate = 1, DateCreated = DATE_SUB(NOW(), INTERVAL 5 DAY)
  WHERE IDProduct IN (5, 6);
UPDATE Products SET Description = '<p>Klasické tričko z české bavlny.</p>' WHERE IDProduct = 1;
UPDATE Products SET Description = '<p>Tričko s potiskem podle <b>vlastního návrhu</b>.</p>',
  EnhancedDescription = '<p>Potisk vydrží praní na 40 °C.</p>' WHERE IDProduct = 3;

-- The grids of the codebooks (BaseCodebook: DSG_GridColumns by the codebook's class name).
DELETE FROM DSG_GridColumns WHERE Codebook IN ('AccountsModuleControl', 'ProductsCodebook');
INSERT INTO DSG_GridColumns (Codebook, Position, Name, NameTextID, PropertyFullName, Width, MassReplaceDisabled) VALUES
  ('AccountsModuleControl', 0, 'username', 4120, 'Username', 120, 1),
  ('AccountsModuleControl', 1, 'companyName', 4121, 'Subject.Firm.CompanyName', 180, 1),
  ('AccountsModuleControl', 2, 'surname', 4122, 'Subject.ContactAddress.Surname', 120, 1),
  ('AccountsModuleControl', 3, 'firstName', 4123, 'Subject.ContactAddress.FirstName', 100, 1),
  ('AccountsModuleControl', 4, 'email', 4124, 'Subject.ContactAddress.Email', 180, 1),
  ('AccountsModuleControl', 5, 'city', 4125, 'Subject.ContactAddress.City', 100, 1),
  ('ProductsCodebook', 0, 'catalogueNumber', 4110, 'CatalogueNumber', 100, 1),
  ('ProductsCodebook', 1, 'name', 4111, 'Name', 240, 1),
  ('ProductsCodebook', 2, 'price', 4112, 'Price', 90, 0),
  ('ProductsCodebook', 3, 'vatRate', 4113, 'VATRate', 120, 0);

-- The constraints (Shop/BusinessLayer/BusinessConfig.xml) by which the modules filter: the
-- accounts module {8E3B4F21-6C2A-4D5E-9A71-3B0C5D2E7F10}, the products module
-- {2F6A9C1E-7B3D-4E8F-A5C2-9D1E0B4F6A37}.
DELETE FROM DSG_ModuleConstraints WHERE ModuleID IN ('8e3b4f21-6c2a-4d5e-9a71-3b0c5d2e7f10', '2f6a9c1e-7b3d-4e8f-a5c2-9d1e0b4f6a37');
INSERT INTO DSG_ModuleConstraints (ModuleID, ConstraintName, DataType) VALUES
  ('8e3b4f21-6c2a-4d5e-9a71-3b0c5d2e7f10', 'Username', 'System.String'),
  ('8e3b4f21-6c2a-4d5e-9a71-3b0c5d2e7f10', 'AccountCity', 'System.String'),
  ('8e3b4f21-6c2a-4d5e-9a71-3b0c5d2e7f10', 'AccountCompanyName', 'System.String'),
  ('8e3b4f21-6c2a-4d5e-9a71-3b0c5d2e7f10', 'DateCreated', 'System.DateTime'),
  ('2f6a9c1e-7b3d-4e8f-a5c2-9d1e0b4f6a37', 'Name', 'System.String'),
  ('2f6a9c1e-7b3d-4e8f-a5c2-9d1e0b4f6a37', 'CatalogueNumber', 'System.String'),
  ('2f6a9c1e-7b3d-4e8f-a5c2-9d1e0b4f6a37', 'Price', 'System.Decimal'),
  ('2f6a9c1e-7b3d-4e8f-a5c2-9d1e0b4f6a37', 'DateCreated', 'System.DateTime');

-- Everyone's saved filters and fast filters of both modules; a fast filter's shown name is the
-- text "Normal.<codebook>.FastFilter.<Name>".
DELETE FROM DSG_FilterConditions WHERE IDFilterLevel BETWEEN 601 AND 699;
DELETE FROM DSG_FilterLevels WHERE IDFilter BETWEEN 601 AND 699;
DELETE FROM DSG_Filters WHERE IDFilter BETWEEN 601 AND 699;
INSERT INTO DSG_Filters (IDFilter, ModuleID, IDAccount, Name, IsFastFilter) VALUES
  (601, '2f6a9c1e-7b3d-4e8f-a5c2-9d1e0b4f6a37', 0, 'Trička', 0),
  (602, '2f6a9c1e-7b3d-4e8f-a5c2-9d1e0b4f6a37', 0, 'Expensive', 1),
  (603, '2f6a9c1e-7b3d-4e8f-a5c2-9d1e0b4f6a37', 0, 'New', 1),
  (604, '8e3b4f21-6c2a-4d5e-9a71-3b0c5d2e7f10', 0, 'Pražští zákazníci', 0),
  (605, '8e3b4f21-6c2a-4d5e-9a71-3b0c5d2e7f10', 0, 'Firms', 1),
  (606, '8e3b4f21-6c2a-4d5e-9a71-3b0c5d2e7f10', 0, 'Persons', 1);

INSERT INTO DSG_FilterLevels (IDFilterLevel, IDFilter, IDParentLevel, Position, LogicalOperator) VALUES
  (601, 601, NULL, 0, 'and'),
  (602, 602, NULL, 0, 'and'),
  (603, 603, NULL, 0, 'and'),
  (604, 604, NULL, 0, 'and'),
  (605, 605, NULL, 0, 'and'),
  (606, 606, NULL, 0, 'and');

INSERT INTO DSG_FilterConditions (IDFilterLevel, Position, ConstraintName, SearchOperator, Value) VALUES
  (601, 0, 'CatalogueNumber', 'corresponds', 'TR-'),
  (602, 0, 'Price', 'greater', '500'),
  (603, 0, 'DateCreated', 'insideLastXDays', '30'),
  (604, 0, 'AccountCity', 'equal', 'Praha'),
  (605, 0, 'AccountCompanyName', 'different', NULL),
  (606, 0, 'AccountCompanyName', 'equal', NULL);

-- Shop listing: product couplings and counts
-- Four more T-shirts and a scarf, so that the T-shirts' list (page size 4, web.config) has two
-- pages; with their parameters, sizes among them, and the products coupled with the white
-- T-shirt.
DELETE FROM ProductCouplings;
DELETE FROM ProductPropertyTextValueRefinements WHERE IDProductParameter BETWEEN 101 AND 110;
DELETE FROM ProductParameters WHERE IDProductParameter BETWEEN 101 AND 110;
DELETE FROM Products WHERE IDProduct BETWEEN 7 AND 11;
INSERT INTO Products (IDProduct, IDLevel, IDManufacturer, CatalogueNumber, Name, Price, IDVATRate, Description)
  SELECT t.* FROM (
    SELECT 7 AS IDProduct, 2 AS IDLevel, 1 AS IDManufacturer, 'TR-004' AS CatalogueNumber, 'Tričko modré' AS Name, 249 AS Price, 1 AS IDVATRate, '<p>Tričko v barvě oblohy.</p>' AS Description UNION ALL
    SELECT 8, 2, 1, 'TR-005', 'Tričko s dlouhým rukávem', 349, 1, '<p>Na chladnější dny.</p>' UNION ALL
    SELECT 9, 2, 2, 'TR-006', 'Tričko dětské', 199, 1, '<p>Pro malé i větší děti.</p>' UNION ALL
    SELECT 10, 2, 2, 'TR-007', 'Polo tričko', 449, 1, '<p>Tričko s límečkem.</p>' UNION ALL
    SELECT 11, 4, 1, 'DP-002', 'Šála', 329, 1, '<p>Hřejivá šála.</p>') t;
UPDATE Products SET DateCreated = DATE_SUB(NOW(), INTERVAL 60 DAY) WHERE IDProduct BETWEEN 7 AND 11;

INSERT INTO ProductParameters (IDProductParameter, IDProduct, IDProperty)
  SELECT t.* FROM (
    SELECT 101 AS IDProductParameter, 7 AS IDProduct, 1 AS IDProperty UNION ALL SELECT 102, 7, 2 UNION ALL
    SELECT 103, 8, 1 UNION ALL SELECT 104, 8, 2 UNION ALL
    SELECT 105, 9, 1 UNION ALL SELECT 106, 9, 3 UNION ALL
    SELECT 107, 10, 1 UNION ALL SELECT 108, 10, 2 UNION ALL SELECT 109, 10, 3 UNION ALL
    SELECT 110, 11, 1) t;

INSERT INTO ProductPropertyTextValueRefinements (IDProductParameter, IDPropertyTextValue)
  SELECT t.* FROM (
    SELECT 101 AS IDProductParameter, 3 AS IDPropertyTextValue UNION ALL SELECT 102, 4 UNION ALL
    SELECT 103, 1 UNION ALL SELECT 104, 4 UNION ALL
    SELECT 105, 3 UNION ALL SELECT 106, 6 UNION ALL SELECT 106, 7 UNION ALL
    SELECT 107, 2 UNION ALL SELECT 108, 5 UNION ALL SELECT 109, 8 UNION ALL SELECT 109, 9 UNION ALL
    SELECT 110, 2) t;

INSERT INTO ProductCouplings (IDProduct, IDCoupledProduct, CouplingType)
  SELECT t.* FROM (
    SELECT 1 AS IDProduct, 2 AS IDCoupledProduct, 'alternative' AS CouplingType UNION ALL SELECT 1, 7, 'alternative' UNION ALL SELECT 1, 8, 'alternative' UNION ALL
    SELECT 1, 6, 'accessory' UNION ALL SELECT 1, 11, 'accessory') t;

-- URL references, slider, Heureka
SET NAMES utf8mb4;

-- The home-page slider: two slides. Slide n (its slot, 0-4) is the image of ExternalID
-- SLIDER_SRC_n, whose TextID is its place in the order (slot 1 is shown first), and the user
-- texts Slider_Title_n and Slider_Url_n; its file is in DSG_SQLFiles at level 5 (slUser),
-- LevelID 100.
INSERT INTO DSG_SQLFiles (ID, Level, LevelID, OriginalFileName, OriginalExtension, OriginalPath, FileDescription, Data, Thumbnail, DataWidth, DataHeight, Size, ImageType) VALUES
  ('slide-jaro', 5, 100, 'jaro', '.png', 'obrazky/slider', 'Soubor PNG', X'89504e470d0a1a0a0000000d4948445200000190000000c80802000000497720b5000002134944415478daedd4310d00300c04b1027b74011174055310591ac99211dc70271d80158e04806101181660580086056058806101181680610186056058008605181680610118166058008605605880610118168061018605605800860518168061011816605800860518960a806101181660580086056058806101181680610186056058008605181680610118166058008605605880610118168061018605605800860518168061011816605800860518960a8061011816605800860560588061017c39acba05b082610186056058806101181680610186056058008605181680610118166058008605605880610118168061018605605800860518168061011816605800860560588061011816605812008605605880610118168061018605605800860518168061011816605800860560588061011816806101860560580086051816806101181660580086056058806101181660582a008605605880610118168061018605605800a361a503b082610186056058806101181680610186056058008605181680610118166058008605605880610118168061018605605800860518168061011816605800860560588061011816605812008605605880610118168061018605605800860518168061011816605800860560588061011816806101860560580086051816806101181660580086056058806101181660582a008605605880610118168061018605605800130f32a98fb2b45fac820000000049454e44ae426082', X'89504e470d0a1a0a0000000d4948445200000050000000280802000000e602ea560000004e4944415478daedd7310d004008c04084a10e11afeec5608089954b6ae0c646be3c550003030303030303030303efc0f5eb54c0c0c0c0c0c0c0c0c0c0c04bb03d0406060606060606060606061e6ab2cd85114aae59fc0000000049454e44ae426082', 400, 200, 588, 0),
  ('slide-leto', 5, 100, 'leto', '.png', 'obrazky/slider', 'Soubor PNG', X'89504e470d0a1a0a0000000d4948445200000190000000c80802000000497720b5000002154944415478daedd4410d00200c0031944c1d4aa60e11f30222f66149932ab8c7adca0018614900181680610186056058008605181680610118166058008605605880610118168061018605605800860518168061011816605800860560588061011816806101860560588061a900181680610186056058008605181680610118166058008605605880610118168061018605605800860518168061011816605800860560588061011816806101860560588061a9001816806101860560580086051816c097c3ba67038c60588061011816605800860560588061011816806101860560580086051816806101181660580086056058806101181680610186056058008605181680610118166058008605189604806101181660580086056058806101181680610186056058008605181680610118166058008605605880610118168061018605605800860518168061011816605800860518960a8061011816605800860560588061011816406b5895013082610186056058806101181680610186056058008605181680610118166058008605605880610118168061018605605800860518168061011816605800860560588061011816605812008605605880610118168061018605605800860518168061011816605800860560588061011816806101860560580086051816806101181660580086056058806101181660582a0086056058806101181680610186056058001d0ff0168daa38af35580000000049454e44ae426082', X'89504e470d0a1a0a0000000d4948445200000050000000280802000000e602ea56000000514944415478daedd7311100200c00b12a411d4aaaae22f0020698ba36776f20e3c7c935aa0006060606060606060606ee816fed51010303030303030303030337c1f6101818181818181818181818f8d303573e562c304695c70000000049454e44ae426082', 400, 200, 590, 0);

INSERT INTO LayoutImages (IDImage, TextID, BuiltIn, ExternalID, Guid, Path) VALUES
  (1101, '1', 0, 'SLIDER_SRC_0', 'slide-jaro', 'jaro.png'),
  (1102, '0', 0, 'SLIDER_SRC_1', 'slide-leto', 'leto.png');

INSERT INTO UserTexts (IDUserText, IDTextGroup, TextID, BuiltIn, ExternalID) VALUES
  (1101, NULL, 'Slider_Title_0', 0, 'Slider_Title_0'),
  (1102, NULL, 'Slider_Url_0', 0, 'Slider_Url_0'),
  (1103, NULL, 'Slider_Title_1', 0, 'Slider_Title_1'),
  (1104, NULL, 'Slider_Url_1', 0, 'Slider_Url_1');

INSERT INTO UserLanguageTexts (IDUserText, IDProfile, IDLanguage, Text, UseUserText) VALUES
  (1101, 1, 1, 'Jarní kolekce', 1),
  (1102, 1, 1, '/scripts/shop.aspx?level=1', 1),
  (1103, 1, 1, 'Letní výprodej', 1),
  (1104, 1, 1, '/scripts/shop.aspx?level=4', 1);

-- The Heureka cart's default values (HeurekaCartSettings: CartKey, CartEnabled).
INSERT INTO TagValues (IDTag, Name, Value, ValueType)
  SELECT IDTag, 'CartKey', '', 'System.String' FROM Tags WHERE TextID = 'Heureka';
INSERT INTO TagValues (IDTag, Name, Value, ValueType)
  SELECT IDTag, 'CartEnabled', 'False', 'System.Boolean' FROM Tags WHERE TextID = 'Heureka';

-- Data exchange, orders, newsletter, scheduler
-- The newsletter's settings (tag NewsletterBasic of the group Newsletter).
DELETE FROM TagValues WHERE IDTag IN (SELECT IDTag FROM Tags WHERE TextID = 'NewsletterBasic');
DELETE FROM Tags WHERE TextID = 'NewsletterBasic';
INSERT INTO Tags (IDTagGroup, TextID)
  SELECT IDTagGroup, 'NewsletterBasic' FROM TagGroups WHERE TextID = 'Newsletter';
INSERT INTO TagValues (IDTag, Name, Value, ValueType)
  SELECT IDTag, 'ProductsCount', '10', 'System.Int32' FROM Tags WHERE TextID = 'NewsletterBasic'
  UNION ALL
  SELECT IDTag, 'SendToUnregistered', 'True', 'System.Boolean' FROM Tags WHERE TextID = 'NewsletterBasic';

-- The customer Jana Nováková wants the newsletter, and two people without an account.
UPDATE Accounts SET Newsletter = 1 WHERE IDAccount = 1;
INSERT INTO NewsletterSubscribers (IDNewsletterSubscriber, Email) VALUES
  (1, 'karel.dvorak@example.cz'),
  (2, 'eva.mala@example.cz');

-- An order placed in the shop.
INSERT INTO Orders (IDOrder, OrderNumber, IDAccount, DateCreated, Total) VALUES
  (1, '2024-0001', 1, '2024-02-20 10:15:00', 498);
INSERT INTO OrderItems (IDOrderItem, IDOrder, IDProduct, Name, Quantity, Price) VALUES
  (1, 1, 1, 'Tričko bílé', 2, 249);

-- A mailing that was interrupted: one of its three recipients has it.
INSERT INTO EXCH_Mailings (IDMailing, Message, DateCreated, State, TotalCount, SentCount) VALUES
  (1, 'Novinky z našeho obchodu\n\nMikina na zip (MK-002) 999,00 Kč', '2024-03-01 09:00:00', 1, 3, 1);
INSERT INTO EXCH_MailingRecipients (IDMailing, Email, IDAccount, Sent) VALUES
  (1, 'jana.novakova@example.cz', 1, 1),
  (1, 'karel.dvorak@example.cz', NULL, 0),
  (1, 'eva.mala@example.cz', NULL, 0);

-- Past runs of the scheduler's tasks.
INSERT INTO DSG_ScheduledTaskRuns (IDRunTask, TaskIdent, Str1, Str2, Num1, Num2, Num3, RunDate, ResultContext) VALUES
  (1, 'MoneyS5Exchange', 'MoneyS5Exchange', 'ORDERS_CUSTOMERS', NULL, 1, NULL, '2024-03-05 14:30:00', '05-03-2024-14-30-00'),
  (2, 'RefreshOrders', NULL, NULL, NULL, NULL, NULL, '2024-03-06 08:00:00', 'protokol-06-03-2024.xml'),
  (3, 'ESReport', 'PohodaExchange', NULL, 0, NULL, NULL, '2024-03-07 07:00:00', NULL);
