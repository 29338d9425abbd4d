-- Stored procedures that the code calls by name. Loaded into both databases.

DROP PROCEDURE IF EXISTS DSG_LayoutModule_CloneSchemeFiles;
DELIMITER //
-- Copies the stylesheets kept under the hash of one schema's file path (level 4) to the hash of
-- its clone's path; a copy that was there before is replaced.
CREATE PROCEDURE DSG_LayoutModule_CloneSchemeFiles(IN oldfid INT, IN newfid INT)
BEGIN
  DELETE FROM DSG_SQLFiles WHERE Level = 4 AND LevelID = newfid;
  INSERT INTO DSG_SQLFiles (ID, Level, LevelID, OriginalFileName, OriginalExtension, OriginalPath,
      FileDescription, Data, Thumbnail, DataWidth, DataHeight, Size, ImageType)
    SELECT UUID(), Level, newfid, OriginalFileName, OriginalExtension, OriginalPath,
      FileDescription, Data, Thumbnail, DataWidth, DataHeight, Size, ImageType
    FROM DSG_SQLFiles WHERE Level = 4 AND LevelID = oldfid;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS DSG_Filters_ModuleConstraintsExists;
DELIMITER //
-- 1 when the module (its GUID) has constraints to filter by, else 0.
CREATE PROCEDURE DSG_Filters_ModuleConstraintsExists(IN moduleID VARCHAR(38))
BEGIN
  SELECT CASE WHEN EXISTS (SELECT 1 FROM DSG_ModuleConstraints
      WHERE ModuleID = LOWER(TRIM(BOTH '{' FROM TRIM(BOTH '}' FROM moduleID)))) THEN 1 ELSE 0 END AS ConstraintsExists;
END //
DELIMITER ;

-- Shop listing: product couplings and counts
DROP FUNCTION IF EXISTS SHOP_fn_ProductCountInLevel;
DELIMITER //
-- The products of the level itself (constraint ProductCountInLevels).
CREATE FUNCTION SHOP_fn_ProductCountInLevel(idLevel INT) RETURNS INT
  READS SQL DATA
BEGIN
  RETURN (SELECT COUNT(*) FROM Products p WHERE p.IDLevel = idLevel);
END //
DELIMITER ;

DROP FUNCTION IF EXISTS SHOP_fn_ProductsAllCountInLevel;
DELIMITER //
-- The products of the level and of all levels under it (constraint ProductsAllICountInLevel).
CREATE FUNCTION SHOP_fn_ProductsAllCountInLevel(idLevel INT) RETURNS INT
  READS SQL DATA
BEGIN
  RETURN (WITH RECURSIVE sublevels (IDLevel) AS (
      SELECT idLevel
      UNION ALL
      SELECT l.IDLevel FROM Levels l JOIN sublevels s ON l.IDParentLevel = s.IDLevel)
    SELECT COUNT(*) FROM Products p JOIN sublevels s ON p.IDLevel = s.IDLevel);
END //
DELIMITER ;

-- Data exchange, orders, newsletter, scheduler
DROP PROCEDURE IF EXISTS EXCH_sp_read_last_Mailing;
DELIMITER //
-- The last mailing: its id, message, date, state, number of recipients and number of recipients
-- sent to.
CREATE PROCEDURE EXCH_sp_read_last_Mailing()
BEGIN
  SELECT IDMailing, COALESCE(Message, '') AS Message, DateCreated, State, TotalCount, SentCount
    FROM EXCH_Mailings ORDER BY DateCreated DESC, IDMailing DESC LIMIT 1;
END //
DELIMITER ;
