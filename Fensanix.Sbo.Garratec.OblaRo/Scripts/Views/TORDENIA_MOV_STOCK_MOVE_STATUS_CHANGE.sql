-- Quality status changes booked by goods receipts.
CREATE OR REPLACE VIEW "TORDENIA_MOV_STOCK_MOVE_STATUS_CHANGE" AS
SELECT T0."DocEntry", T1."LineNum", T0."Ref2" AS "GRNRefNum", T1."U_TORDENIA_QYSC" AS "QualityStatusTo"
FROM "OIGN" T0 INNER JOIN "IGN1" T1 ON T1."DocEntry" = T0."DocEntry"
WHERE COALESCE(T1."U_TORDENIA_QYSC", '') <> '';
