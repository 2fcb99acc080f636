using System.Collections.Generic;

namespace Obmeno.Fwk.Business.Models
{
    /// <summary>
    /// Represents a list of meta query column model.
    /// </summary>
    public class MetaQueryColumnModelCollection : List<MetaQueryColumnModel>
    {
        /// <summary>
        /// Initializes a new instance of the MetaQueryColumnModelCollection class.
        /// </summary>
        public MetaQueryColumnModelCollection() : base()
        { }

        /// <summary>
        /// Initializes a new instance of the MetaQueryColumnModelCollection class.
        /// </summary>
        /// <param name="collection">The collection of column model.</param>
        public MetaQueryColumnModelCollection(IEnumerable<MetaQueryColumnModel> collection) : base(collection)
        { }

        /// <summary>
        /// Initializes a new instance of the MetaQueryColumnModelCollection class.
        /// </summary>
        /// <param name="list">The collection of column model.</param>
        public MetaQueryColumnModelCollection(List<MetaQueryColumnModel> list) : base(list)
        { }

        /// <summary>
        /// Return the list of database column names that belong to the key.
        /// </summary>
        public BusinessKeyCollection KeyColumns
        {
            // A new BusinessKeyCollection is built on every get, so changes to it never reach this
            // list. Keys keep the order of the columns in the list. The result is empty when no
            // column has IsPrimaryKey set.
            get
            {
                var collection = new BusinessKeyCollection();
                foreach (MetaQueryColumnModel col in this)
                {
                    // Column names are not de-duplicated. Two key rows with the same name give two
                    // BusinessKey entries.
                    if (col.IsPrimaryKey)
                    {
                        var key = new BusinessKey(col.ColumnName);
                        collection.Add(key);
                    }
                }

                return collection;
            }
        }
    }
}
