-- Open sales-order lines of batch-managed items with the quantity that no batch covers yet
-- (Quantity), the batches already allocated (BatchNumber) and the customer's allocation flags.
CREATE OR REPLACE VIEW "TORDENIA_MOV_BATCH_ALLOCATION" AS
SELECT T0."DocEntry", T1."LineNum", T0."ObjType", T0."CardCode", T0."CardName", T1."ItemCode", T1."WhsCode" AS "SboWhsCode",
	T1."Quantity" - COALESCE(A."AllocQty", 0) AS "Quantity", COALESCE(T1."ShipDate", T0."DocDueDate") AS "ShipDate", A."BatchNumber",
	COALESCE(T3."U_TORDENIA_MOV_MBAT", 'N') AS "AllowMultipleBatches", COALESCE(T3."U_TORDENIA_MOV_SHLF", 'N') AS "AllowShelfLife"
FROM "ORDR" T0
	INNER JOIN "RDR1" T1 ON T1."DocEntry" = T0."DocEntry"
	INNER JOIN "OITM" T2 ON T2."ItemCode" = T1."ItemCode"
	INNER JOIN "OCRD" T3 ON T3."CardCode" = T0."CardCode"
	LEFT JOIN (SELECT L0."DocEntry", L0."DocLine", SUM(L1."AllocQty") AS "AllocQty", STRING_AGG(B."DistNumber", ',' ORDER BY B."DistNumber") AS "BatchNumber"
		FROM "OITL" L0 INNER JOIN "ITL1" L1 ON L1."LogEntry" = L0."LogEntry" INNER JOIN "OBTN" B ON B."AbsEntry" = L1."MdAbsEntry"
		WHERE L0."DocType" = 17 GROUP BY L0."DocEntry", L0."DocLine") A ON A."DocEntry" = T1."DocEntry" AND A."DocLine" = T1."LineNum"
WHERE T0."DocStatus" = 'O' AND T1."LineStatus" = 'O' AND T2."ManBtchNum" = 'Y';
