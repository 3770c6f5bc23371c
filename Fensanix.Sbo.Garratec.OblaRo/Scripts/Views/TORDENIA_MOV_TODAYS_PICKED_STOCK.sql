-- Stock picked today from a storage location, per item and batch.
CREATE OR REPLACE VIEW "TORDENIA_MOV_TODAYS_PICKED_STOCK" AS
SELECT T0."ItemCode", T1."ItemName" AS "Dscription", T0."BatchNumber", COALESCE(T0."ItemTransactionalInfoKey", 0) AS "ItemTransactionalInfoKey",
	T0."SrcStorLocCode", T0."CardCode", T2."CardName", T0."UpdateTime"
FROM "TORDENIA_PICKED" T0
	INNER JOIN "OITM" T1 ON T1."ItemCode" = T0."ItemCode"
	LEFT JOIN "OCRD" T2 ON T2."CardCode" = T0."CardCode"
WHERE T0."UpdateTime" >= CURRENT_DATE AND T0."UpdateTime" < CURRENT_DATE + 1;
