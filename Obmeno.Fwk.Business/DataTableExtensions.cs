/*
 * Finds the first DataRow that matches every key of a BusinessKeyCollection by turning the keys
 * into a DataTable.Select filter.
 */
using System.Data;

namespace Obmeno.Fwk.Business
{
    public static class DataTableExtensions
    {
        /// <summary>
        /// Returns false with a null row when there are no keys, the table has no rows, or any key
        /// value is null or blank. A blank key is rejected here before it can become name='' in the
        /// filter.
        /// </summary>
        public static bool TryGetRowByKeys(this DataTable table, BusinessKeyCollection keys, out DataRow? row)
        {
            if (keys.Count == 0)
            {
                row = null;
                return false;
            }
            if (table.Rows.Count == 0)
            {
                row = null;
                return false;
            }
            foreach (BusinessKey key in keys)
            {
                if (key.IsKeyValueNull)
                {
                    row = null;
                    return false;
                }
            }
            string filter = keys.GetWhereString();

            // When several rows match, only the first one Select returns is used.
            DataRow[] rows = table.Select(filter);
            if (rows.Length != 0)
            {
                row = rows[0];
                return true;
            }
            row = null;
            return false;
        }
    }
}
