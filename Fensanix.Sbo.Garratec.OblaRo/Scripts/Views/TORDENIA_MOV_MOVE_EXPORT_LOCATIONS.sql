-- Source and destination storage locations of stock transfer lines.
CREATE OR REPLACE VIEW "TORDENIA_MOV_MOVE_EXPORT_LOCATIONS" AS
SELECT T0."DocEntry", T0."LineNum", T0."FromWhsCod" AS "SourceStorageLocation", T0."WhsCode" AS "DestinationStorageLocation"
FROM "WTR1" T0;
