-- Despatch data of production orders made for a sales order.
CREATE OR REPLACE VIEW "TORDENIA_MOV_DSP_PROD" AS
SELECT T0."DocEntry", T0."CardCode" AS "localPrincipalID", T0."DocNum"::varchar AS "deliveryNoteNumber", T2."DocNum"::varchar AS "orderNumber",
	0 AS "orderLineNumber", 0 AS "batchLineNumber", T0."ItemCode" AS "sku", T1."ItemName" AS "itemDescription", T0."PlannedQty" AS "quantity",
	T1."InvntryUom" AS "uom", NULL::varchar AS "batch", NULL::timestamp AS "expiryDate", T0."DueDate" AS "despatchDate",
	T2."DocDueDate" AS "scheduledDeliveryDate", T2."CardCode" AS "shipToCustomerNumber", T0."Comments" AS "comments",
	NULL::varchar AS "name2", NULL::varchar AS "address2", NULL::varchar AS "extraRemarks", NULL::varchar AS "trackingNumber",
	1 AS "numberOfPackages", NULL::varchar AS "supplierPalletID", NULL::varchar AS "SerialNumberList",
	NULL::varchar AS "TextField1", NULL::varchar AS "TextField2", NULL::varchar AS "TextField3", NULL::varchar AS "TextField4", NULL::varchar AS "TextField5",
	NULL::varchar AS "TextField6", NULL::varchar AS "TextField7", NULL::varchar AS "TextField8", NULL::varchar AS "TextField9", NULL::varchar AS "TextField10"
FROM "OWOR" T0 INNER JOIN "OITM" T1 ON T1."ItemCode" = T0."ItemCode" LEFT JOIN "ORDR" T2 ON T2."DocEntry" = T0."OriginNum";
