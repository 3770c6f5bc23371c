-- Open production orders with the warehouse their product moves to.
CREATE OR REPLACE VIEW "TORDENIA_MOV_PRODUCTION_MOVE" AS
SELECT T0."DocEntry", T0."DocNum", T0."ItemCode", T1."ItemName", T0."PlannedQty" AS "Quantity", T0."Warehouse", T0."CardCode", T0."DueDate"
FROM "OWOR" T0 INNER JOIN "OITM" T1 ON T1."ItemCode" = T0."ItemCode"
WHERE T0."Status" IN ('P', 'R');
