/*
 * Allocates batch stock to sales-order lines that still need quantity. AllocateBatches opens a
 * transaction, reads every pending line from the batch allocation view into memory, and calls
 * AllocateLine for each one. AllocateLine takes the batches in OBTQ, less what earlier sales-order
 * allocations in OITL/ITL1 already hold, and writes one OITL row plus one ITL1 row per chosen
 * batch. Each line's inserts are visible to the next line's free-stock query, so lines earlier in
 * ship-date order get the first claim on a batch. All lines commit together, or none do.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Transactions;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views;
using Npgsql;

namespace Fensanix.Sbo.Garratec.OblaRo.Providers
{
    /// <summary>
    /// Allocates batches to the open sales-order lines of TORDENIA_MOV_BATCH_ALLOCATION: batches with free stock
    /// in the line's warehouse, first-expiring first, until the line's quantity is covered. One batch must cover
    /// the line unless AllowMultipleBatches is set; unless AllowShelfLife is set, a batch expiring before the
    /// ship date is passed over. The allocations are kept as sales-order (17) entries of OITL/ITL1.
    /// </summary>
    public class TordeniaBatchAllocationProviderOblaRo
    {
        #region Private Members

        /// <summary>
        /// Used both to total the existing allocations and to tag the new OITL rows; the two uses
        /// must agree, or allocations made here would not reduce free stock.
        /// </summary>
        private const int SALES_ORDER_DOC_TYPE = 17;

        private static readonly ILog s_log = LogProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly TordeniaDbConnection m_conn;

        #endregion

        /// <summary>
        /// The connection is kept for every query and insert, and AllocateBatches enlists it in its
        /// transaction.
        /// </summary>
        public TordeniaBatchAllocationProviderOblaRo(TordeniaDbConnection conn)
        {
            m_conn = conn;
        }

        /// <summary>
        /// Allocates batches to every line still uncovered, all in one transaction.
        /// </summary>
        public void AllocateBatches()
        {
            // If any line throws, Complete is never reached, and disposing the scope rolls back
            // every insert.
            using (TransactionScope scope = TordeniaDbConnection.GetNewTransactionScope())
            {
                // Enlisting makes the commands of m_conn join the transaction that the scope has
                // just created.
                m_conn.EnlistTransaction(Transaction.Current);
                // All pending lines are buffered first so that the reader is closed before
                // AllocateLine runs its own commands on the same connection.
                var lines = new List<object[]>();
                // Only lines with a positive quantity are read. They are ordered by earliest ship
                // date, then document, then line, which sets the order in which lines compete for
                // the same batches.
                using (var cmd = m_conn.CreateCommand(string.Format("SELECT \"{0}\", \"{1}\", \"{2}\", \"{3}\", \"{4}\", \"{5}\", \"{6}\", \"{7}\" FROM \"{8}\" WHERE \"{4}\" > 0 ORDER BY \"{5}\", \"{0}\", \"{1}\"",
                    TordeniaBravetorBatchAllocationViewDefinition.Columns.DocEntry.NAME, TordeniaBravetorBatchAllocationViewDefinition.Columns.LineNum.NAME,
                    TordeniaBravetorBatchAllocationViewDefinition.Columns.ItemCode.NAME, TordeniaBravetorBatchAllocationViewDefinition.Columns.SboWhsCode.NAME,
                    TordeniaBravetorBatchAllocationViewDefinition.Columns.Quantity.NAME, TordeniaBravetorBatchAllocationViewDefinition.Columns.ShipDate.NAME,
                    TordeniaBravetorBatchAllocationViewDefinition.Columns.AllowMultipleBatches.NAME, TordeniaBravetorBatchAllocationViewDefinition.Columns.AllowShelfLife.NAME,
                    TordeniaBravetorBatchAllocationViewDefinition.NAME)))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // GetValues copies the row in SELECT order, so indexes 0 to 7 below follow
                        // the column order of the query.
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        lines.Add(values);
                    }
                }
                foreach (object[] line in lines)
                {
                    // A flag counts as set only for the text "Y"; anything else, including DBNull,
                    // is false. A DBNull ship date becomes null through the as cast.
                    AllocateLine(Convert.ToInt32(line[0]), Convert.ToInt32(line[1]), (string)line[2], (string)line[3], Convert.ToDecimal(line[4]),
                        line[5] as DateTime?, Convert.ToString(line[6]) == "Y", Convert.ToString(line[7]) == "Y");
                }
                scope.Complete();
            }
        }

        /// <summary>
        /// Chooses batches for one line and inserts the allocation; when no batch qualifies, it
        /// logs at debug level and writes nothing.
        /// </summary>
        private void AllocateLine(int docEntry, int lineNum, string itemCode, string whsCode, decimal quantity, DateTime? shipDate, bool allowMultipleBatches, bool allowShelfLife)
        {
            var batches = new List<Tuple<int, int, decimal>>();
            // Free stock per batch is its OBTQ quantity in the warehouse minus all sales-order
            // AllocQty for that batch in that warehouse. The expiry test is skipped when
            // allowShelfLife is true or either date is null; otherwise the batch must expire on or
            // after the ship date. Batches are ordered by earliest expiry, with those without an
            // expiry last and ties broken by DistNumber.
            using (var cmd = m_conn.CreateCommand("SELECT Q.\"MdAbsEntry\", Q.\"SysNumber\", Q.\"Quantity\" - COALESCE((SELECT SUM(L1.\"AllocQty\") FROM \"OITL\" L0 " +
                "INNER JOIN \"ITL1\" L1 ON L1.\"LogEntry\" = L0.\"LogEntry\" WHERE L0.\"DocType\" = @docType AND L0.\"LocCode\" = Q.\"WhsCode\" AND L1.\"MdAbsEntry\" = Q.\"MdAbsEntry\"), 0) AS \"Free\" " +
                "FROM \"OBTQ\" Q INNER JOIN \"OBTN\" N ON N.\"AbsEntry\" = Q.\"MdAbsEntry\" " +
                "WHERE Q.\"ItemCode\" = @itemCode AND Q.\"WhsCode\" = @whsCode AND (@allowShelfLife OR N.\"ExpDate\" IS NULL OR @shipDate IS NULL OR N.\"ExpDate\" >= @shipDate) " +
                "ORDER BY N.\"ExpDate\" NULLS LAST, N.\"DistNumber\""))
            {
                cmd.Parameters.AddWithValue("docType", SALES_ORDER_DOC_TYPE);
                cmd.Parameters.AddWithValue("itemCode", itemCode);
                cmd.Parameters.AddWithValue("whsCode", whsCode);
                cmd.Parameters.AddWithValue("allowShelfLife", allowShelfLife);
                // The parameter is typed explicitly so that DBNull still binds as a timestamp for
                // the IS NULL and >= comparisons.
                cmd.Parameters.Add(new NpgsqlParameter("shipDate", NpgsqlTypes.NpgsqlDbType.Timestamp) { Value = (object)shipDate ?? DBNull.Value });
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Batches with zero or negative free stock, fully taken by earlier
                        // allocations, are skipped.
                        if (reader.GetDecimal(2) > 0)
                        {
                            batches.Add(Tuple.Create(reader.GetInt32(0), reader.GetInt32(1), reader.GetDecimal(2)));
                        }
                    }
                }
            }

            var allocations = new List<Tuple<int, int, decimal>>();
            // Walks the ordered batches and takes the smaller of the remaining quantity and the
            // batch's free stock. For example, quantity 10 with free stock 4, 3 and 8 takes 4, 3
            // and 3. If stock runs out first, the partial allocation is still written.
            if (allowMultipleBatches)
            {
                foreach (var batch in batches)
                {
                    if (quantity <= 0)
                    {
                        break;
                    }
                    decimal take = Math.Min(quantity, batch.Item3);
                    allocations.Add(Tuple.Create(batch.Item1, batch.Item2, take));
                    quantity -= take;
                }
            }
            else
            {
                // Picks the first batch, in expiry order, whose free stock covers the whole
                // quantity. For example, quantity 10 with free stock 4, 12 and 15 picks the 12; a
                // line that no single batch covers gets nothing.
                var batch = batches.Find(b => b.Item3 >= quantity);
                if (batch != null)
                {
                    allocations.Add(Tuple.Create(batch.Item1, batch.Item2, quantity));
                }
            }
            if (allocations.Count == 0)
            {
                s_log.Debug(string.Format("No batch stock for sales order {0} line {1}", docEntry, lineNum));
                return;
            }

            int logEntry;
            // Writes one OITL row per line, dated with the ship date or null; RETURNING hands back
            // the new LogEntry that links the ITL1 rows.
            using (var cmd = m_conn.CreateCommand("INSERT INTO \"OITL\" (\"ItemCode\", \"DocEntry\", \"DocLine\", \"DocType\", \"LocCode\", \"DocDate\", \"CreateDate\") " +
                "VALUES (@itemCode, @docEntry, @lineNum, @docType, @whsCode, @shipDate, now()) RETURNING \"LogEntry\""))
            {
                cmd.Parameters.AddWithValue("itemCode", itemCode);
                cmd.Parameters.AddWithValue("docEntry", docEntry);
                cmd.Parameters.AddWithValue("lineNum", lineNum);
                cmd.Parameters.AddWithValue("docType", SALES_ORDER_DOC_TYPE);
                cmd.Parameters.AddWithValue("whsCode", whsCode);
                cmd.Parameters.Add(new NpgsqlParameter("shipDate", NpgsqlTypes.NpgsqlDbType.Timestamp) { Value = (object)shipDate ?? DBNull.Value });
                logEntry = Convert.ToInt32(cmd.ExecuteScalar());
            }
            // Writes one ITL1 row per chosen batch, so the free-stock query for later lines in the
            // same transaction sees these quantities as taken.
            foreach (var allocation in allocations)
            {
                using (var cmd = m_conn.CreateCommand("INSERT INTO \"ITL1\" (\"LogEntry\", \"ItemCode\", \"SysNumber\", \"MdAbsEntry\", \"AllocQty\") VALUES (@logEntry, @itemCode, @sysNumber, @absEntry, @quantity)"))
                {
                    cmd.Parameters.AddWithValue("logEntry", logEntry);
                    cmd.Parameters.AddWithValue("itemCode", itemCode);
                    cmd.Parameters.AddWithValue("sysNumber", allocation.Item2);
                    cmd.Parameters.AddWithValue("absEntry", allocation.Item1);
                    cmd.Parameters.AddWithValue("quantity", allocation.Item3);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
