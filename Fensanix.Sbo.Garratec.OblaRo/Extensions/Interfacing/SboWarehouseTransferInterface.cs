using System;
using System.Collections.Generic;
using Fensanix.Foundation.Collections;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.Extensions.Interfacing
{
    /// <summary>
    /// Warehouse transfer interfacing helpers.
    /// </summary>
    public class SboWarehouseTransferInterface
    {
        /// <summary>
        /// Maps each numeric logical unit id to the custom batch name stored on it; ids that are not numbers or
        /// have no custom batch are left out.
        /// </summary>
        public static TordeniaDictionary<Int32, String> GetCustomBatchNumbers(String[] logicalUnitsId, TordeniaDbConnection conn)
        {
            var result = new TordeniaDictionary<Int32, String>();
            var ids = new List<Int32>();
            foreach (String id in logicalUnitsId)
            {
                Int32 value;
                if (Int32.TryParse(id, out value))
                {
                    ids.Add(value);
                }
            }
            if (ids.Count == 0)
            {
                return result;
            }
            using (var cmd = conn.CreateCommand(String.Format("SELECT \"{0}\", \"{1}\" FROM \"{2}\" WHERE \"{0}\" = ANY(@ids) AND COALESCE(\"{1}\", '') <> ''",
                TordeniaLogisticUnitIDTableMov.Columns.InternalKey.NAME, TordeniaLogisticUnitIDTableMov.Columns.CustomBatch.NAME, TordeniaLogisticUnitIDTableMov.NAME)))
            {
                cmd.Parameters.AddWithValue("ids", ids.ToArray());
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result[reader.GetInt32(0)] = reader.GetString(1);
                    }
                }
            }
            return result;
        }
    }
}
